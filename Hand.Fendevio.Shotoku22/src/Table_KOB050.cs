namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// 財産債務の明細書 (KOB050) の行数。合計は資産が 52 行目、負債が 14 行目です。
    /// </summary>
    public static class Table_KOB050
    {
        /// <summary>資産の行数</summary>
        public const int ZAISAN_ROWCOUNT = 51;
        /// <summary>負債の行数</summary>
        public const int SAIMU_ROWCOUNT = 13;
    }
}
