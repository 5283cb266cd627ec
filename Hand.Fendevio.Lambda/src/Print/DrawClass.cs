/*
 * Draws one page of a form from a layout XML embedded in a separately loaded print assembly. Draw
 * switches the Graphics to pixels and draws the title. It then draws each top-level Field once and
 * each Detail's Fields once per row slot of the current page. DrawField builds an OutRecClass from
 * each field's layout attributes, lets OnDataManager fill in the value and the two events adjust
 * it, then draws text, spaced-out text or an ellipse. DataRows and CurPageNo must be set before
 * Draw is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 描写クラス。印刷 DLL からレイアウトを読み、頁ごとに各項目へ値を入れて描きます。
    /// 項目ごとに OnDataManager、onJudgeJyoken、onProcessData の順に通り、IsPrint なら描かれます。
    /// </summary>
    public class DrawClass
    {
        public delegate bool JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_);
        public delegate void judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_);
        public delegate void ProcessData(ref OutRecClass outrec_);

        /// <summary>0 の項目を印字するかを決めます (true で印字)。</summary>
        public event JyokenZero onJyokenZero;
        /// <summary>
        /// Raised after OnDataManager for every field. The record is passed by ref, so a handler
        /// may change IsPrint or the text.
        /// </summary>
        public event judgeJyoken onJudgeJyoken;
        public event ProcessData onProcessData;

        /// <summary>
        /// Root element of the layout, reused by every Draw call.
        /// </summary>
        private readonly XElement layout;

        public DrawClass(string id_, string printdll_, DataManager dm_)
        {
            ID = id_;
            DataManager = dm_;
            MaxPageNo = 1;
            CurPageNo = 1;
            // The test-print option is read only once here, so a later change in the option dialog
            // does not reach an existing instance.
            IsTest = OptionSetting.Load().テスト印刷;

            // The print assembly is looked up in the application base directory, not the current
            // directory.
            Assembly printDll = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, printdll_));
            Stream stream = printDll.GetManifestResourceStream(id_ + ".xml");
            if (stream == null)
            {
                throw new LambdaException("印刷レイアウトがありません : " + id_);
            }
            using (stream)
            {
                layout = XDocument.Load(stream).Root;
            }
            DocumentName = (string)layout.Attribute("Name");
        }

        #region プロパティ
        public string ID { get; private set; }
        public DataManager DataManager { get; private set; }
        /// <summary>レイアウトの名称</summary>
        public string DocumentName { get; set; }
        /// <summary>明細の行。レイアウトの表 n は DataRows[n-1] を読みます。</summary>
        public DataRow[][] DataRows { get; set; }
        public int MaxPageNo { get; set; }
        public int CurPageNo { get; set; }
        /// <summary>テスト印刷 (オプション設定)</summary>
        public bool IsTest { get; set; }
        /// <summary>頁全体のずらし (mm)</summary>
        public PointF Margin { get; set; }
        #endregion

        /// <summary>
        /// 項目に値を入れます。単一項目は DataManager から、明細項目は DataRows の recno_ 行から読みます。
        /// 数値は小数以下桁数で編集し、負数は絶対値にして IsMinus、0 はゼロ印刷か onJyokenZero が true のときだけ印字します。
        /// </summary>
        public virtual void OnDataManager(ref OutRecClass outrec_, int recno_)
        {
            string value;
            if (outrec_.FieldName._データ種類 == DataKind.Handan)
            {
                // Table n is DataRows[n - 1], so 要素１ "1" means the first table. A non-numeric 要素１
                // throws FormatException.
                DataRow[] rows = DataRows[int.Parse(outrec_.FieldName.要素１) - 1];
                // A row number past the end hides the field and leaves its text empty. This covers
                // the total line that Draw passes, unless a later event handler fills it in.
                if (recno_ >= rows.Length)
                {
                    outrec_.IsPrint = false;
                    return;
                }
                value = rows[recno_][outrec_.FieldName.Column].ToString();
            }
            else
            {
                // Single fields use the whole name as the DATA ID, so "KOB050_T_1_3_7" reads the
                // item with exactly that ID.
                value = DataManager[outrec_.FieldName.ToString()].S;
            }

            // Non-numeric fields print the stored text as it is, with no zero check.
            if (!outrec_.OutFormat.数値)
            {
                outrec_.Text[0] = value;
                return;
            }

            decimal number;
            // Text that does not parse is treated as 0, because TryParse leaves number at 0 on
            // failure.
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            outrec_.IsMinus = number < 0;
            // With 2 decimals the format is "#,##0.00", so -1234.5 prints as 1,234.50 with IsMinus
            // set, and DrawField turns that into △1,234.50.
            string format = "#,##0" + (outrec_.OutFormat.小数以下桁数 > 0 ? "." + new string('0', outrec_.OutFormat.小数以下桁数) : "");
            outrec_.Text[0] = Math.Abs(number).ToString(format, CultureInfo.InvariantCulture);
            // onJyokenZero is asked only for values that are exactly zero on fields without
            // Zero="true". An empty value counts as zero, while 0.004 at 2 decimals prints as
            // 0.00.
            if (number == 0 && !outrec_.Jyoken.ゼロ印刷 &&
                !(onJyokenZero != null && onJyokenZero(outrec_.FieldName, DataManager, recno_)))
            {
                outrec_.IsPrint = false;
            }
        }

        /// <summary>
        /// CurPageNo の頁を描きます (単位 mm)。
        /// </summary>
        public void Draw(Graphics g_)
        {
            // レイアウトは mm です。libgdiplus は mm 単位の頁に枠付きの文字を描かないため、画素に換算して描きます。
            System.Drawing.Drawing2D.GraphicsState state = g_.Save();
            g_.PageUnit = GraphicsUnit.Pixel;
            // Converts millimetres to pixels; at 600 dpi, 1 mm is 600 / 25.4 ≈ 23.6 px.
            scaleX = g_.DpiX / 25.4F;
            scaleY = g_.DpiY / 25.4F;
            // Fonts are sized in points, so their printed size does not depend on the DPI.
            using (Font titleFont = new Font("IPAGothic", 14F, GraphicsUnit.Point))
            using (Font font = new Font("IPAGothic", 9F, GraphicsUnit.Point))
            {
                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                // The title box is 190 mm wide, 10 mm from the left and 8 mm from the top, and is
                // shifted by Margin like every field.
                g_.DrawString(DocumentName, titleFont, Brushes.Black, ToPixel(new RectangleF(10F, 8F, 190F, 10F)), center);

                foreach (XElement field in layout.Elements("Field"))
                {
                    // Top-level fields have no vertical offset and receive recno 0.
                    DrawField(g_, font, field, 0F, 0);
                }
                foreach (XElement detail in layout.Elements("Detail"))
                {
                    int rows = (int)detail.Attribute("Rows");
                    float pitch = (float)detail.Attribute("Pitch");
                    int start = (int)detail.Attribute("Start");
                    // The Table attribute is 1-based, like the table number in detail field names.
                    int count = DataRows[(int)detail.Attribute("Table") - 1].Length;
                    // 明細の直後の１行 (recno = 行数) は合計行として渡します。
                    for (int slot = 0; slot < rows; slot++)
                    {
                        // Row numbers continue across pages. With Rows 10 and Start 0, page 2 runs
                        // from recno 10 at slot 0 to recno 19 at slot 9.
                        int recno = start + (CurPageNo - 1) * rows + slot;
                        // Drawing stops after recno reaches count. With 15 rows and 10 slots per
                        // page, the total line is recno 15, which falls on page 2, slot 5.
                        if (recno > count)
                        {
                            break;
                        }
                        foreach (XElement field in detail.Elements("Field"))
                        {
                            // Each slot moves its fields down by slot × Pitch mm.
                            DrawField(g_, font, field, slot * pitch, recno);
                        }
                    }
                }
            }
            // Restores the Graphics settings the caller had, including the page unit.
            g_.Restore(state);
        }

        /// <summary>
        /// Set at the start of each Draw; ToPixel depends on them, so it gives correct results only
        /// during Draw.
        /// </summary>
        private float scaleX;
        private float scaleY;

        /// <summary>mm の範囲 (頁のずらし込み) を画素にします。</summary>
        private RectangleF ToPixel(RectangleF mm_)
        {
            // Margin is added before scaling, so it is in mm too; width and height are only
            // scaled.
            return new RectangleF((mm_.X + Margin.X) * scaleX, (mm_.Y + Margin.Y) * scaleY, mm_.Width * scaleX, mm_.Height * scaleY);
        }

        private void DrawField(Graphics g_, Font font_, XElement field_, float offsetY_, int recno_)
        {
            // A new record for every field in every slot, so changes made by the events never
            // carry over.
            OutRecClass outrec = new OutRecClass();
            outrec.FieldName = new FieldNameClass((string)field_.Attribute("Name"));
            outrec.Range = new RectangleF((float)field_.Attribute("X"), (float)field_.Attribute("Y") + offsetY_,
                                          (float)field_.Attribute("W"), (float)field_.Attribute("H"));
            // A Decimals attribute, even one set to 0, makes the field numeric and right-aligned.
            outrec.OutFormat.数値 = field_.Attribute("Decimals") != null;
            outrec.OutFormat.小数以下桁数 = (int?)field_.Attribute("Decimals") ?? 0;
            outrec.Jyoken.個別判定要素 = (string)field_.Attribute("Jyoken");
            outrec.Jyoken.ゼロ印刷 = (bool?)field_.Attribute("Zero") ?? false;
            outrec.Position.Alignment = outrec.OutFormat.数値 ? StringAlignment.Far : StringAlignment.Near;
            outrec.Position.LineAlignment = StringAlignment.Center;

            OnDataManager(ref outrec, recno_);
            if (onJudgeJyoken != null)
            {
                onJudgeJyoken(ref outrec, DataManager, recno_);
            }
            if (onProcessData != null)
            {
                onProcessData(ref outrec);
            }
            // Checked only after both events, so a handler can hide a field or bring back one that
            // OnDataManager hid.
            if (!outrec.IsPrint)
            {
                return;
            }

            RectangleF range = ToPixel(outrec.Range);
            // A 囲み field draws an ellipse over its whole range instead of the value text.
            if (outrec.Jyoken.個別判定要素 == "囲み")
            {
                g_.DrawEllipse(Pens.Black, range.X, range.Y, range.Width, range.Height);
                return;
            }
            string text = (outrec.IsMinus ? "△" : "") + outrec.Text[0];
            // IsJustify is false unless an event handler turns it on.
            if (outrec.IsJustify[0] && text.Length > 0)
            {
                // 文字を幅いっぱいに均等に並べます。
                float width = range.Width / text.Length;
                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                center.LineAlignment = outrec.Position.LineAlignment;
                for (int i = 0; i < text.Length; i++)
                {
                    g_.DrawString(text[i].ToString(), font_, Brushes.Black, new RectangleF(range.X + i * width, range.Y, width, range.Height), center);
                }
                return;
            }
            // Position carries the alignment chosen from the numeric flag, plus anything a handler
            // changed.
            g_.DrawString(text, font_, Brushes.Black, range, outrec.Position);
        }
    }
}
