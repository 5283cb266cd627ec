/*
 * Carries one field's layout, value and print flags between DrawClass and its event handlers. The
 * constructor gives each record one empty text slot, justification off, printing on, and fresh
 * format and condition objects. DrawField can then set only what it needs without null checks.
 */
using System.Drawing;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 印刷項目１つ分の出力内容です。レイアウトから作られ、値と条件が入ってから描かれます。
    /// </summary>
    public class OutRecClass
    {
        public OutRecClass()
        {
            // Single-element arrays; DrawClass reads and writes only index 0.
            Text = new string[] { "" };
            IsJustify = new bool[] { false };
            IsPrint = true;
            // A new StringFormat per record, so changing its alignment affects no other field.
            Position = new StringFormat();
            OutFormat = new OutFormatClass();
            Jyoken = new JyokenClass();
        }

        public FieldNameClass FieldName { get; set; }
        /// <summary>印字範囲 (mm)</summary>
        public RectangleF Range { get; set; }
        public StringFormat Position { get; set; }
        public string[] Text { get; set; }
        /// <summary>文字を幅いっぱいに均等に並べるか</summary>
        public bool[] IsJustify { get; set; }
        /// <summary>
        /// Starts true; OnDataManager or an event handler turns it off to skip the field.
        /// </summary>
        public bool IsPrint { get; set; }
        /// <summary>負数 (△を付けて印字)</summary>
        public bool IsMinus { get; set; }
        public OutFormatClass OutFormat { get; set; }
        public JyokenClass Jyoken { get; set; }
    }

    /// <summary>
    /// 出力形式
    /// </summary>
    public class OutFormatClass
    {
        /// <summary>数値として編集するか</summary>
        public bool 数値 { get; set; }
        /// <summary>
        /// Number of zeros after the decimal point; 0 prints whole numbers only.
        /// </summary>
        public int 小数以下桁数 { get; set; }
    }

    /// <summary>
    /// 印字条件
    /// </summary>
    public class JyokenClass
    {
        /// <summary>"囲み" は文字の代わりに範囲を丸で囲みます。</summary>
        public string 個別判定要素 { get; set; }
        /// <summary>0 でも印字するか</summary>
        public bool ゼロ印刷 { get; set; }
    }
}
