/*
 * Prints the medical-expense statement from the rows table sorted by VIEWIDX. When the table has
 * more than 12 records, two things change. The first drawer turns record 11 into a "別紙明細計" line
 * summing every row with VIEWIDX above 11. A second drawer then prints continuation pages of 25
 * rows each, with per-page sums. The document name comes from the first drawer.
 */
using System;

namespace Hand.Fendevio.Shotoku22
{
    internal class PrintIryohi : Lambda.Print.PrintClass
    {
        public PrintIryohi(string id_, Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            DrawKOB560 curDrawKOB560 = new DrawKOB560(id_, Program.PRINTDLL, dm_);
            // The flag is set after construction but before drawing, so JyokenPrint sees it when
            // the hook runs.
            curDrawKOB560.IsJiyou = Lambda.Print.PrintUtility.RecordCount(dm_.T.Tables[id_ + "1"], string.Empty) > 12;

            //１行明細描写クラス
            base.DrawClasses.Add(curDrawKOB560);

            //次頁以降用情報を覚えておく
            if (curDrawKOB560.IsJiyou)
            {
                // The "_1" suffix leaves the first six characters unchanged, so this drawer reads
                // the same rows table as the first one.
                drawClasses.Add(new DrawKOB560_1(id_ + "_1", Program.PRINTDLL, dm_));
            }
            DocumentName = curDrawKOB560.DocumentName;
        }

        /// <summary>
        /// 医療費の計算明細書
        /// </summary>
        private class DrawKOB560 : Lambda.Print.DrawClass
        {
            bool isJiyou;
            public bool IsJiyou
            {
                set { isJiyou = value; }
                get { return isJiyou; }
            }

            public DrawKOB560(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);

                // id_ must have at least six characters, or Substring throws.
                string keyPrefix = id_.Substring(0, 6) + "1";

                DataRows = new System.Data.DataRow[1][];

                DataRows[0] = dm_.T.Tables[keyPrefix].Select(string.Empty, "VIEWIDX");
            }

            private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                // Only judgment-kind (Handan) fields are changed; other fields print as the base
                // produces them.
                if (outrec_.FieldName._データ種類 != Lambda.Print.DataKind.Handan) return;
                // On overflow, record 11 stops being a detail line and becomes the carried-over
                // total row.
                if (IsJiyou && recno_.Equals(11))
                {
                    switch (outrec_.FieldName.Column)
                    {
                        case "C1":
                            outrec_.Text[0] = "別紙明細計";
                            // Keeps Y and height but moves the label to x 48 with width 63.4, so
                            // the longer caption fits.
                            outrec_.Range = new System.Drawing.RectangleF(
                                48F,
                                outrec_.Range.Y,
                                63.4F,
                                outrec_.Range.Height);

                            outrec_.IsJustify[0] = true;
                            return;
                        case "C6":
                        case "C7":
                            string tstr = outrec_.FieldName.タグ名 + outrec_.FieldName.要素１;
                            // The table name is tag plus 要素１, and the summed column is the field's
                            // own column (C6 or C7), over every row past VIEWIDX 11.
                            decimal data = Convert.ToDecimal(
                                dm_.T.Tables[tstr].Compute(
                                string.Format("Sum({0})", outrec_.FieldName.Column),
                                "VIEWIDX > 11"));
                            outrec_.IsMinus = data < 0;
                            // The sign goes through IsMinus and the text holds the absolute value:
                            // -12345 gives IsMinus true and "12,345". With "#,###", zero formats
                            // as an empty string.
                            outrec_.Text[0] = string.Format("{0:#,###}", Math.Abs(data));
                            return;
                    }
                    // Any other judgment field on the summary row is hidden.
                    outrec_.IsPrint = false;
                }
            }
        }
        /// <summary>
        /// 医療費の計算明細書（次頁情報）
        /// </summary>
        private class DrawKOB560_1 : Lambda.Print.DrawClass
        {
            /// <summary>
            /// _row1 is the VIEWIDX offset of rows already covered on the first page; _rowJiyo is
            /// the number of rows per continuation page.
            /// </summary>
            int _row1 = 11;
            int _rowJiyo = 25;

            public DrawKOB560_1(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);

                string keyPrefix = id_.Substring(0, 6) + "1";

                DataRows = new System.Data.DataRow[1][];

                DataRows[0] = dm_.T.Tables[keyPrefix].Select(string.Empty, "VIEWIDX");
                int count = Lambda.Print.PrintUtility.RecordCount(dm_.T.Tables[keyPrefix], string.Empty);
                // Ceiling of (count - 11) / 25: 13 records give (2+24)/25 = 1 page, and 40 records
                // give 53/25 = 2 pages.
                MaxPageNo = (count - _row1 + (_rowJiyo - 1)) / _rowJiyo;
            }


            private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "KOB560_T_1_1_1":
                    case "KOB560_T_1_1_2":

                        //合計処理
                        string tstr = outrec_.FieldName.タグ名 + outrec_.FieldName.要素１;
                        // Page 1 starts at 11 and sums VIEWIDX 12–36; page 2 starts at 36 and sums
                        // VIEWIDX 37–61.
                        int start = (_row1 + ((base.CurPageNo - 1) * _rowJiyo));
                        // The column is C(要素３ + 5), so 要素３ "1" sums C6 and "2" sums C7, matching
                        // the first drawer's columns.
                        decimal data = Convert.ToDecimal(
                             dm_.T.Tables[tstr].Compute(
                             string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３) + 5),
                             string.Format("(VIEWIDX > {0}) and (VIEWIDX <= {1})", start, start + _rowJiyo)));
                        outrec_.IsMinus = data < 0;
                        outrec_.Text[0] = string.Format("{0:#,###}", Math.Abs(data));
                        break;
                }
            }
        }
    }
}
