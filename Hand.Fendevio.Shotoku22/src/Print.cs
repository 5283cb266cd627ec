namespace Hand.Fendevio.Shotoku22
{
    class PrintJyoto : Hand.Fendevio.Lambda.Print.PrintClass
    {
        public PrintJyoto(string id_, Hand.Fendevio.Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            // Substring(0, 6) needs an id of at least six characters, or it throws
            // ArgumentOutOfRangeException; any suffix after the sixth character is ignored when
            // picking the name.
            switch (id_.Substring(0, 6))
            {
                case "KOC050":
                    DocumentName = "譲渡所得の内訳書【土地・建物用】非連動 その１";
                    break;
                case "KOC051":
                    DocumentName = "譲渡所得の内訳書【土地・建物用】非連動 その２";
                    break;
                case "KOC052":
                    DocumentName = "譲渡所得の内訳書【土地・建物用】非連動 その３";
                    break;
                // An id whose first six characters match none of the cases keeps whatever
                // DocumentName the base class set, but still gets the four draw classes below.
                default:
                    break;
            }

            // Four draw classes are added in this order, all of type DrawKOC050 and all built from
            // the same prefix; for id "KOC051" their ids are KOC051, KOC051_1, KOC051_2 and
            // KOC051_3.
            drawClasses.Add(new DrawKOC050(id_.Substring(0, 6), Program.PRINTDLL,dm_));
            drawClasses.Add(new DrawKOC050(id_.Substring(0, 6)+"_1", Program.PRINTDLL, dm_));
            drawClasses.Add(new DrawKOC050(id_.Substring(0, 6) + "_2", Program.PRINTDLL, dm_));
            drawClasses.Add(new DrawKOC050(id_.Substring(0, 6) + "_3", Program.PRINTDLL, dm_));
        }

        /// <summary>
        /// Each instance hooks two handlers: Zero answers a yes or no per field from the data
        /// manager, and ZeirishiName adjusts the output record of two specific fields.
        /// </summary>
        public class DrawKOC050 : Hand.Fendevio.Lambda.Print.DrawClass
        {
            public DrawKOC050(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new JyokenZero(Zero);
                this.onProcessData += new ProcessData(ZeirishiName);
            }

            private bool Zero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                // The tag is compared with only the first six characters of ID, so the suffixed
                // draw classes such as KOC050_2 still match fields tagged KOC050; a field with any
                // other tag returns false.
                if (fieldname_.タグ名.Equals(this.ID.Substring(0, 6)))
                {
                    switch (fieldname_.要素１)
                    {
                        // Group 10 uses column 要素３ as the row. For tag KOC050 and 要素３ "2",
                        // elements 6, 9, 10 and 12 all test KOC050_T_10_6_2 + KOC050_T_10_8_2 +
                        // KOC050_T_10_9_2.
                        case "10":
                            //今年の取得費の内訳【３】
                            switch (fieldname_.要素２)
                            {
                                case "6":
                                case "9":
                                case "10":
                                case "12":
                                    // The test is on the sum, not on each value, so amounts 0, 500
                                    // and -500 add to zero and give false even though one item is
                                    // filled.
                                    return ((
                                        dm_[string.Format("{0}_T_10_6_{1}", fieldname_.タグ名, fieldname_.要素３)].C +
                                        dm_[string.Format("{0}_T_10_8_{1}", fieldname_.タグ名, fieldname_.要素３)].C +
                                        dm_[string.Format("{0}_T_10_9_{1}", fieldname_.タグ名, fieldname_.要素３)].C) != 0) ? true : false;
                            }
                            // Any other element in group 10 falls through to the final false.
                            break;
                        // Groups 13 and 14 share one rule keyed by their own group number. In
                        // group 14, elements 4, 5 and 6 in column 3 test KOC050_T_14_4_3 +
                        // KOC050_T_14_5_3.
                        case "13":
                        case "14":
                            //按分する物
                            switch (fieldname_.要素２)
                            {
                                case "4":
                                case "5":
                                case "6":
                                    if(fieldname_.要素３.Equals("3"))
                                        return ((
                                            dm_[string.Format("{0}_T_{1}_4_3", fieldname_.タグ名, fieldname_.要素１)].C +
                                            dm_[string.Format("{0}_T_{1}_5_3", fieldname_.タグ名, fieldname_.要素１)].C) != 0) ? true : false;
                                    // Elements 4 to 6 in any column other than 3 return false.
                                    break;
                            }
                            break;

                    }
                }
                return false;
            }

            /// <summary>
            /// outrec_ is passed by ref and changed in place, so the caller sees the new alignment
            /// and range. Fields other than the two KZKIHO cases are left untouched.
            /// </summary>
            void ZeirishiName(ref Lambda.Print.OutRecClass outrec_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "KZKIHO_T_1_1_4":
                        // The check reads the KZKIHO fields through the DataManager property, not
                        // through a dm_ parameter; an empty or null value of KZKIHO_T_1_1_3 sets
                        // this field's line alignment to Near.
                        if (string.IsNullOrEmpty(DataManager["KZKIHO_T_1_1_3"].S))
                        {
                            outrec_.Position.LineAlignment = System.Drawing.StringAlignment.Near;
                        }
                        break;
                    case "KZKIHO_T_1_1_5":
                        if (string.IsNullOrEmpty(DataManager["KZKIHO_T_1_1_3"].S))
                        {
                            outrec_.Position.LineAlignment = System.Drawing.StringAlignment.Near;
                        }
                        // The two checks are independent, so KZKIHO_T_1_1_5 can get both the
                        // alignment change and the shift. When KZKIHO_T_1_1_4 is empty, only X
                        // moves by 10, for example 120 becomes 110, while Y, width and height stay
                        // as they were.
                        if (string.IsNullOrEmpty(DataManager["KZKIHO_T_1_1_4"].S))
                        {
                            outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X - 10, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }


    class PrintHisaiKeisansho : Hand.Fendevio.Lambda.Print.PrintClass
    {
        /// <summary>
        /// This constructor sets no DocumentName. KOS011 is always added, and KOS012 follows only
        /// when its trigger value is set.
        /// </summary>
        public PrintHisaiKeisansho(string id_, Hand.Fendevio.Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKOS011("KOS011", Program.PRINTDLL, dm_));
            // Any nonzero value of KOS012_T_1_9_31 adds the page, negative values included; zero
            // leaves KOS011 as the only draw class.
            if (dm_["KOS012_T_1_9_31"].C != 0)
            {
                drawClasses.Add(new DrawKOS012("KOS012", Program.PRINTDLL, dm_));
            }
        }

        public class DrawKOS011 : Hand.Fendevio.Lambda.Print.DrawClass
        {
            public DrawKOS011(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// The match is on the full field name from ToString(). Each pair of fields depends on
            /// the single field just before the pair in the same row, for example KOS011_T_3_1_15
            /// and _16 depend on KOS011_T_3_1_14.
            /// </summary>
            private bool Zero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    case "KOS011_T_2_1_14":
                    case "KOS011_T_2_1_15":
                        return (dm_["KOS011_T_2_1_13"].C != 0) ? true : false;
                    case "KOS011_T_2_2_14":
                    case "KOS011_T_2_2_15":
                        return (dm_["KOS011_T_2_2_13"].C != 0) ? true : false;
                    case "KOS011_T_3_1_15":
                    case "KOS011_T_3_1_16":
                        return (dm_["KOS011_T_3_1_14"].C != 0) ? true : false;
                    case "KOS011_T_4_1_13":
                    case "KOS011_T_4_1_14":
                        return (dm_["KOS011_T_4_1_12"].C != 0) ? true : false;
                    case "KOS011_T_4_2_13":
                    case "KOS011_T_4_2_14":
                        return (dm_["KOS011_T_4_2_12"].C != 0) ? true : false;
                    // Names not listed, including other rows of the same groups, return false.
                    default:
                        return false;
                }
            }
        }

        public class DrawKOS012 : Hand.Fendevio.Lambda.Print.DrawClass
        {
            public DrawKOS012(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// No field of KOS012 ever returns true here.
            /// </summary>
            private bool Zero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                return false;
            }
        }
    }


    class PrintZatsusonshitsuKeisansho : Hand.Fendevio.Lambda.Print.PrintClass
    {
        public PrintZatsusonshitsuKeisansho(string id_, Hand.Fendevio.Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            // Both pages below are added for every call, without any data check, and the name is
            // fixed whatever id_ is.
            DocumentName = "雑損失の金額の計算書";

            drawClasses.Add(new DrawKOS021("KOS021", Program.PRINTDLL, dm_));
            drawClasses.Add(new DrawKOS022("KOS022", Program.PRINTDLL, dm_));
        }

        public class DrawKOS021 : Hand.Fendevio.Lambda.Print.DrawClass
        {
            public DrawKOS021(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// Every field of KOS021 gets false.
            /// </summary>
            private bool Zero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                return false;
            }
        }
        public class DrawKOS022 : Hand.Fendevio.Lambda.Print.DrawClass
        {
            public DrawKOS022(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// Group 1 has six rows, and each row has two dependent pairs: elements 5 and 6 depend
            /// on element 3, and elements 10 and 11 depend on element 8. For example,
            /// KOS022_T_1_4_10 follows KOS022_T_1_4_8.
            /// </summary>
            private bool Zero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    case "KOS022_T_1_1_5":
                    case "KOS022_T_1_1_6":
                        return (dm_["KOS022_T_1_1_3"].C != 0) ? true : false;
                    case "KOS022_T_1_2_5":
                    case "KOS022_T_1_2_6":
                        return (dm_["KOS022_T_1_2_3"].C != 0) ? true : false;
                    case "KOS022_T_1_3_5":
                    case "KOS022_T_1_3_6":
                        return (dm_["KOS022_T_1_3_3"].C != 0) ? true : false;
                    case "KOS022_T_1_4_5":
                    case "KOS022_T_1_4_6":
                        return (dm_["KOS022_T_1_4_3"].C != 0) ? true : false;
                    case "KOS022_T_1_5_5":
                    case "KOS022_T_1_5_6":
                        return (dm_["KOS022_T_1_5_3"].C != 0) ? true : false;
                    case "KOS022_T_1_6_5":
                    case "KOS022_T_1_6_6":
                        return (dm_["KOS022_T_1_6_3"].C != 0) ? true : false;
                    case "KOS022_T_1_1_10":
                    case "KOS022_T_1_1_11":
                        return (dm_["KOS022_T_1_1_8"].C != 0) ? true : false;
                    case "KOS022_T_1_2_10":
                    case "KOS022_T_1_2_11":
                        return (dm_["KOS022_T_1_2_8"].C != 0) ? true : false;
                    case "KOS022_T_1_3_10":
                    case "KOS022_T_1_3_11":
                        return (dm_["KOS022_T_1_3_8"].C != 0) ? true : false;
                    case "KOS022_T_1_4_10":
                    case "KOS022_T_1_4_11":
                        return (dm_["KOS022_T_1_4_8"].C != 0) ? true : false;
                    case "KOS022_T_1_5_10":
                    case "KOS022_T_1_5_11":
                        return (dm_["KOS022_T_1_5_8"].C != 0) ? true : false;
                    case "KOS022_T_1_6_10":
                    case "KOS022_T_1_6_11":
                        return (dm_["KOS022_T_1_6_8"].C != 0) ? true : false;
                    // In group 2, elements 2 and 3 of rows 1 and 2 depend on element 1 of the same
                    // row.
                    case "KOS022_T_2_1_2":
                    case "KOS022_T_2_1_3":
                        return (dm_["KOS022_T_2_1_1"].C != 0) ? true : false;
                    case "KOS022_T_2_2_2":
                    case "KOS022_T_2_2_3":
                        return (dm_["KOS022_T_2_2_1"].C != 0) ? true : false;
                    // KOS022_T_2_2_11 is the only single-field case: it depends on KOS022_T_2_2_9
                    // alone, and no matching case exists for row 1.
                    case "KOS022_T_2_2_11":
                        return (dm_["KOS022_T_2_2_9"].C != 0) ? true : false;
                    default:
                        return false;
                }
            }
        }
    }
}
