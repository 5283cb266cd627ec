/*
 * Prints forms through their real layouts into an off-screen bitmap, then checks the page count
 * and which fields were printed with what text. Render subscribes to onProcessData on each
 * DrawClass of the document and records every record marked IsPrint, together with the layout ID
 * and page at that moment. It then calls DrawNextPage until it returns false. Named filters that
 * record by full field name. Each test fills data through TestData, creates the document with
 * FormMain.CreatePrint and asserts on the recorded fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Shotoku22;
using Xunit;

namespace Shotoku22.Tests
{
    public class PrintTests
    {
        /// <summary>印字された１項目と、その頁</summary>
        private class Printed
        {
            /// <summary>
            /// ID of the DrawClass that printed the record, which tells a main layout apart from a
            /// continuation layout such as KOB560_1.
            /// </summary>
            public string Layout;
            /// <summary>
            /// CurPageNo of that DrawClass when the record was processed.
            /// </summary>
            public int Page;
            public OutRecClass Rec;
        }

        /// <summary>すべての頁をビットマップに描き、頁数と印字された項目を返します。</summary>
        private static List<Printed> Render(PrintClass document_, out int pages_)
        {
            List<Printed> printed = new List<Printed>();
            foreach (DrawClass draw in document_.DrawClasses)
            {
                // The handler reads current when each record is processed, so ID and page are
                // taken at print time, not at subscription.
                DrawClass current = draw;
                draw.onProcessData += delegate(ref OutRecClass outrec_)
                {
                    // Records without IsPrint are skipped, so a suppressed field is simply absent
                    // and tests check that with Assert.Empty.
                    if (outrec_.IsPrint)
                    {
                        printed.Add(new Printed { Layout = current.ID, Page = current.CurPageNo, Rec = outrec_ });
                    }
                };
            }
            // Gives DrawNextPage a Graphics to draw on; the pixels are never read.
            using (Bitmap bitmap = new Bitmap(827, 1169))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Each true return adds one page, so n calls with only the last one returning
                // false count n pages.
                pages_ = 1;
                while (document_.DrawNextPage(g))
                {
                    pages_++;
                }
            }
            return printed;
        }

        private static List<OutRecClass> Named(List<Printed> printed_, string name_)
        {
            // Compares the whole field name, for example "KOB050_T_1_3_52", not just its column.
            return printed_.Where(p => p.Rec.FieldName.ToString() == name_).Select(p => p.Rec).ToList();
        }

        [Fact]
        public void ZaisanPrintsTheTotals()
        {
            DataManager D = TestData.New();
            D["KOB050_T_1_3_1"].S = "1000";
            D["KOB050_T_1_3_2"].S = "-200";
            D["KOB050_T_2_3_1"].S = "300";
            // Runs every calculation so total fields are filled; the test expects 1000 + (-200) =
            // 800 in KOB050_T_1_3_52, and -200 printed as "200" with IsMinus set.
            CalculateMain.AllExecute(D, new EventArgs());

            int pages;
            List<Printed> printed = Render(FormMain.CreatePrint("KOB050", D), out pages);

            Assert.Equal(1, pages);
            Assert.Equal("800", Named(printed, "KOB050_T_1_3_52").Single().Text[0]);
            Assert.Equal("500", Named(printed, "KOB050_T_2_3_15").Single().Text[0]);
            OutRecClass minus = Named(printed, "KOB050_T_1_3_2").Single();
            Assert.Equal("200", minus.Text[0]);
            Assert.True(minus.IsMinus);
            Assert.Empty(Named(printed, "KOB050_T_1_3_3"));
        }

        /// <summary>
        /// Row i gets name 病院i, C6 = i × 100 and C7 = i, with VIEWIDX numbered by AddRow.
        /// </summary>
        private static DataManager Iryohi(int rows_)
        {
            DataManager D = TestData.New();
            for (int i = 1; i <= rows_; i++)
            {
                TestData.AddRow(D, "KOB5601", "C1", "病院" + i, "C6", i * 100m, "C7", (decimal)i);
            }
            return D;
        }

        [Fact]
        public void IryohiSummarisesTheRowsOfTheContinuationPage()
        {
            int pages;
            // Thirty rows: the first page shows 11 rows and then a twelfth line "別紙明細計",
            // justified, whose C6 is 100 × (12 + … + 30) = 100 × 399 = 39,900. The 19 remaining
            // rows go to KOB560_1, where the C6 total is 39,900 and the C7 total is 12 + … + 30 =
            // 399.
            List<Printed> printed = Render(FormMain.CreatePrint("KOB560", Iryohi(30)), out pages);

            Assert.Equal(2, pages);
            List<string> first = printed.Where(p => p.Layout == "KOB560" && p.Rec.FieldName.Column == "C1").Select(p => p.Rec.Text[0]).ToList();
            Assert.Equal(12, first.Count);
            Assert.Equal("病院11", first[10]);
            Assert.Equal("別紙明細計", first[11]);
            Assert.True(printed.Single(p => p.Rec.Text[0] == "別紙明細計").Rec.IsJustify[0]);
            // VIEWIDX 12 から 30 の合計
            Assert.Contains(printed, p => p.Layout == "KOB560" && p.Rec.FieldName.Column == "C6" && p.Rec.Text[0] == "39,900");

            List<string> next = printed.Where(p => p.Layout == "KOB560_1" && p.Rec.FieldName.Column == "C1").Select(p => p.Rec.Text[0]).ToList();
            Assert.Equal(19, next.Count);
            Assert.Equal("病院12", next[0]);
            Assert.Equal("39,900", Named(printed, "KOB560_T_1_1_1").Single().Text[0]);
            Assert.Equal("399", Named(printed, "KOB560_T_1_1_2").Single().Text[0]);
        }

        [Fact]
        public void IryohiPageCount()
        {
            int pages;
            // Twelve rows fit on the first page, giving one page. Thirty-seven rows leave 37 − 11
            // = 26 after the first page, which at 19 rows per continuation page need two more
            // pages, giving three.
            Render(FormMain.CreatePrint("KOB560", Iryohi(12)), out pages);
            Assert.Equal(1, pages);
            Render(FormMain.CreatePrint("KOB560", Iryohi(37)), out pages);
            Assert.Equal(3, pages);
        }

        [Fact]
        public void ShotokuUchiwakePrintsItsRowsThenTheTotal()
        {
            DataManager D = TestData.New();
            // The expected printed C1 is "配当" for "配当(分離)", followed by the total line; one
            // further C1 record carries 個別判定要素 "囲み".
            TestData.AddRow(D, "KOB0601", "C1", "配当(分離)", "C7", 100m, "C8", 0m, "C9", 0m);
            TestData.AddRow(D, "KOB0601", "C1", "給与", "C7", 200m, "C8", 0m, "C9", 0m);
            D["KOB060_T_1_1_1"].S = "300";

            int pages;
            List<Printed> printed = Render(FormMain.CreatePrint("KOB060", D), out pages);

            Assert.Equal(1, pages);
            List<OutRecClass> c1 = Named(printed, "KOB060_D_1_C1");
            Assert.Equal(new[] { "配当", "給与", " 合　　計" }, c1.Where(r => r.Jyoken.個別判定要素 == null).Select(r => r.Text[0]));
            Assert.Single(c1, r => r.Jyoken.個別判定要素 == "囲み");
            Assert.Equal("300", Named(printed, "KOB060_T_1_1_1").Single().Text[0]);
            Assert.Equal("0", Named(printed, "KOB060_T_1_1_3").Single().Text[0]);
            Assert.Empty(Named(printed, "KOB060_T_1_1_2"));

            // Eighteen more rows make twenty, which the test expects to need a second page.
            for (int i = 0; i < 18; i++)
            {
                TestData.AddRow(D, "KOB0601", "C1", "雑", "C7", 1m, "C8", 0m, "C9", 0m);
            }
            Render(FormMain.CreatePrint("KOB060", D), out pages);
            Assert.Equal(2, pages);
        }

        [Fact]
        public void JyutakuKeepsTheDecimalDigitsAndTestPrintingHidesTheName()
        {
            DataManager D = TestData.New();
            D["KOB131_T_1_1_1"].S = "東京都";
            // The expected text for 0.25 and 0.125 holds only the digits after the point, "25" and
            // "125".
            D["KOB131_T_2_1_2"].S = "0.25";
            D["KOB131_T_5_1_5"].S = "0.125";
            PrintClass document = FormMain.CreatePrint("KOB131", D);
            Assert.Equal("住宅借入金特別控除の計算明細書", document.DocumentName);
            Assert.Equal(new[] { "KOB131", "KOB133" }, document.DrawClasses.Select(d => d.ID));

            // With IsTest off, the name in KOB131_T_1_1_1 is printed once; the second render sets
            // IsTest on and expects it absent.
            document.DrawClasses[0].IsTest = false;
            int pages;
            List<Printed> printed = Render(document, out pages);
            Assert.Equal(2, pages);
            Assert.Equal("25", Named(printed, "KOB131_T_2_1_2").Single().Text[0]);
            Assert.Equal("125", Named(printed, "KOB131_T_5_1_5").Single().Text[0]);
            Assert.Single(Named(printed, "KOB131_T_1_1_1"));

            // An amount in KOB132_T_2_1_4 adds a third layout to the document.
            D["KOB132_T_2_1_4"].S = "1";
            document = FormMain.CreatePrint("KOB131", D);
            Assert.Equal(3, document.DrawClasses.Count);
            document.DrawClasses[0].IsTest = true;
            Assert.Empty(Named(Render(document, out pages), "KOB131_T_1_1_1"));
        }

        [Fact]
        public void JyotoNamesItsDocumentAndPrintsZerosOfUsedRows()
        {
            DataManager D = TestData.New();
            // With only KOC051_T_10_8_2 set, four pages print, and in row 6 column 2 prints "0"
            // while column 1 stays blank.
            D["KOC051_T_10_8_2"].S = "5";
            PrintClass document = FormMain.CreatePrint("KOC051", D);
            Assert.Equal("譲渡所得の内訳書【土地・建物用】非連動 その２", document.DocumentName);
            Assert.Equal("譲渡所得の内訳書【土地・建物用】非連動 その１", FormMain.CreatePrint("KOC050", D).DocumentName);

            int pages;
            List<Printed> printed = Render(document, out pages);
            Assert.Equal(4, pages);
            Assert.Equal("0", Named(printed, "KOC051_T_10_6_2").Single().Text[0]);
            Assert.Empty(Named(printed, "KOC051_T_10_6_1"));
        }

        [Fact]
        public void HisaiAddsKOS012OnlyWhenItHasAnAmount()
        {
            DataManager D = TestData.New();
            // Without data KOS011 has one layout; an amount in KOS012_T_1_9_31 adds KOS012 as a
            // second page.
            Assert.Single(FormMain.CreatePrint("KOS011", D).DrawClasses);
            D["KOS012_T_1_9_31"].S = "10";
            int pages;
            List<Printed> printed = Render(FormMain.CreatePrint("KOS011", D), out pages);
            Assert.Equal(2, pages);
            Assert.Equal("10", Named(printed, "KOS012_T_1_9_31").Single().Text[0]);
        }

        [Fact]
        public void HeikinPrintsRowFiveZeroWhenRowTwoHasAnAmount()
        {
            DataManager D = TestData.New();
            D["KOB010_T_1_2_1"].S = "5";
            int pages;
            List<Printed> printed = Render(FormMain.CreatePrint("KOB010", D), out pages);
            Assert.Equal("0", Named(printed, "KOB010_T_1_5_1").Single().Text[0]);
            Assert.Empty(Named(printed, "KOB010_T_2_5_1"));
        }
    }
}
