/*
 * Splits a print field name at underscores into its parts. A second part of "D" marks a detail
 * field, and anything else a single field. Missing parts become empty strings, so a short name
 * such as "ABC" is a single field with empty elements.
 */
namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 印刷項目の種類
    /// </summary>
    public enum DataKind
    {
        /// <summary>単一項目 (タグ名_T_要素１_要素２_要素３)</summary>
        Tanitsu,
        /// <summary>明細項目 (タグ名_D_表番号_列名)</summary>
        Handan
    }

    /// <summary>
    /// 印刷項目の名前を分解します。
    /// "KOB050_T_1_3_7" はタグ名 KOB050、要素１ 1、要素２ 3、要素３ 7。
    /// "KOB060_D_1_C7" はタグ名 KOB060、要素１ 1、列 C7 の明細項目です。
    /// </summary>
    public class FieldNameClass
    {
        private readonly string _Name;

        public FieldNameClass(string name_)
        {
            _Name = name_;
            string[] part = name_.Split('_');
            タグ名 = part[0];
            _データ種類 = (part.Length > 1 && part[1] == "D") ? DataKind.Handan : DataKind.Tanitsu;
            要素１ = part.Length > 2 ? part[2] : "";
            // Only this branch's own properties are set: for a detail field 要素２ and 要素３ stay null,
            // and for a single field Column stays null.
            if (_データ種類 == DataKind.Handan)
            {
                Column = part.Length > 3 ? part[3] : "";
            }
            else
            {
                要素２ = part.Length > 3 ? part[3] : "";
                要素３ = part.Length > 4 ? part[4] : "";
            }
        }

        public string タグ名 { get; private set; }
        public string 要素１ { get; private set; }
        public string 要素２ { get; private set; }
        public string 要素３ { get; private set; }
        /// <summary>明細項目の列名</summary>
        public string Column { get; private set; }
        public DataKind _データ種類 { get; private set; }

        public override string ToString()
        {
            // Returns the whole original name, which DrawClass uses as the DATA ID.
            return _Name;
        }
    }
}
