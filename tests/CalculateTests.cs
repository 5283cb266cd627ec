/*
 * Checks CalculateMain.AllExecute end to end on a DataManager from TestData.New. The tests cover
 * four things: each calculator fills its result fields from known inputs; a choice field switches
 * where KODE08 takes its data; fields with the 予約 attribute are left untouched; and a failing
 * calculator surfaces as a LambdaException whose message names its form. Each test seeds values
 * through the indexer or through detail rows, runs the whole chain and asserts exact values.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shotoku22;
using Xunit;

namespace Shotoku22.Tests
{
    public class CalculateTests
    {
        [Fact]
        public void AllExecuteRunsEveryCalculator()
        {
            DataManager D = TestData.New();
            // Rows 1 and 51 are the first and last asset rows, and rows 1 and 13 the first and
            // last debt rows, matching Table_KOB050.
            D["KOB050_T_1_3_1"].S = "1000";
            D["KOB050_T_1_3_51"].S = "500";
            D["KOB050_T_2_3_1"].S = "300";
            D["KOB050_T_2_3_13"].S = "200";
            // The two medical rows give KOE050 a C6 total of 1000 + 500 = 1500 and a C7 total of
            // 10 + 20 = 30.
            TestData.AddRow(D, "KOB5601", "C6", 1000m, "C7", 10m);
            TestData.AddRow(D, "KOB5601", "C6", 500m, "C7", 20m);
            for (int i = 1; i <= 15; i++)
            {
                // Rows 1 to 15 hold their own row numbers, so the total in row 16 is 1 + 2 + … +
                // 15 = 120.
                D["KOE060_T_1_6_" + i].I = i;
            }
            // KOA024 feeds KOE070. The count 5 and the text are copied, and the amounts 100 and 50
            // add to 150. The second block of KOE070 adds its own 7 and 3 to 10.
            D["KOA024_T_7_3_1"].S = "5";
            D["KOA024_T_7_6_8"].S = "備考";
            D["KOA024_T_7_8_1"].S = "100";
            D["KOA024_T_7_8_8"].S = "50";
            D["KOE070_T_2_6_1"].S = "7";
            D["KOE070_T_2_6_8"].S = "3";
            // The row is kept so its computed columns can be read after the run.
            DataRow date = TestData.AddRow(D, "KOE0101", "C13", 20101231, "C16", 0);

            CalculateMain.AllExecute(D, new EventArgs());

            // Asset total 1000 + 500 = 1500 in row 52, debt total 300 + 200 = 500 in row 14, and
            // row 15 is their difference, 1000.
            Assert.Equal(1500m, D["KOB050_T_1_3_52"].C);
            Assert.Equal(500m, D["KOB050_T_2_3_14"].C);
            Assert.Equal(1000m, D["KOB050_T_2_3_15"].C);
            Assert.Equal(1500m, D["KOE050_T_1_1_1"].C);
            Assert.Equal(30m, D["KOE050_T_1_1_2"].C);
            Assert.Equal(120m, D["KOE060_T_1_6_16"].C);
            Assert.Equal(5, D["KOE070_T_1_1_1"].I);
            Assert.Equal("備考", D["KOE070_T_1_4_8"].S);
            Assert.Equal(150m, D["KOE070_T_1_6_9"].C);
            Assert.Equal(10m, D["KOE070_T_2_6_9"].C);
            // C19 holds C13 converted to the two-digit-year form, and the zero in C16 stays zero
            // in C20.
            Assert.Equal(221231, date["C19"]);
            Assert.Equal(0, date["C20"]);
        }

        [Fact]
        public void KODE08FollowsTheSourceChoice()
        {
            // 2: KOA026 から。２件なので両方の欄に入ります。
            DataManager D = TestData.New();
            // KOA027 is seeded with 999 as well, so this first run also shows that the KOA027
            // value is ignored when 2 is chosen.
            D["X_KKIHON_T_1_22_1"].I = 2;
            D["KOA026_T_6_2_1"].S = "100";
            D["KOA026_T_6_2_13"].S = "50";
            D["KOA026_T_8_1_5"].S = "7";
            D["KOA026_T_8_1_20"].S = "3";
            D["KOA027_T_1_5_4"].S = "999";
            CalculateMain.AllExecute(D, new EventArgs());
            Assert.Equal(100m, D["KODE08_T_1_1_1"].C);
            Assert.Equal(50m, D["KODE08_T_1_1_4"].C);
            Assert.Equal("1", D["KODE08_T_1_4_1"].S);
            Assert.Equal("0", D["KODE08_T_1_4_2"].S);
            // T_1_4_100 holds the number of entries found, 2 here. The labels in T_2_1 follow the
            // same order as the amounts in T_2_2.
            Assert.Equal(2, D["KODE08_T_1_4_100"].I);
            Assert.Equal(1, D["KODE08_T_1_5_1"].I);
            Assert.Equal(0, D["KODE08_T_1_5_2"].I);
            Assert.Equal(2, D["KODE08_T_1_5_4"].I);
            Assert.Equal("分離短期譲渡所得", D["KODE08_T_1_6_1"].S);
            Assert.Equal("", D["KODE08_T_1_6_2"].S);
            Assert.Equal("分離短期譲渡所得", D["KODE08_T_2_1_1"].S);
            Assert.Equal("株式等分離配当所得", D["KODE08_T_2_1_2"].S);
            Assert.Equal(100m, D["KODE08_T_2_2_1"].C);
            Assert.Equal(50m, D["KODE08_T_2_2_2"].C);
            Assert.Equal(7m, D["KODE08_T_2_3_1"].C);
            Assert.Equal(3m, D["KODE08_T_2_4_2"].C);

            // 3: KOA027 から。１件なので２つ目の欄は空です。
            D["X_KKIHON_T_1_22_1"].I = 3;
            // Running again on the same D checks that a later run overwrites earlier results: the
            // second amount falls back to 0 and its label to empty.
            CalculateMain.AllExecute(D, new EventArgs());
            Assert.Equal(999m, D["KODE08_T_1_1_1"].C);
            Assert.Equal(0m, D["KODE08_T_1_1_4"].C);
            Assert.Equal(1, D["KODE08_T_1_4_100"].I);
            Assert.Equal("分離短期譲渡所得", D["KODE08_T_2_1_1"].S);
            Assert.Equal("", D["KODE08_T_2_1_2"].S);
            Assert.Equal(999m, D["KODE08_T_2_2_1"].C);

            // それ以外: すべて 0 で表記は空です。
            D["X_KKIHON_T_1_22_1"].I = 5;
            // A value that is neither 2 nor 3 resets the count, amounts and labels left by the
            // previous run.
            CalculateMain.AllExecute(D, new EventArgs());
            Assert.Equal(0m, D["KODE08_T_1_1_1"].C);
            Assert.Equal(0, D["KODE08_T_1_4_100"].I);
            Assert.Equal("", D["KODE08_T_1_6_1"].S);
            Assert.Equal("", D["KODE08_T_2_1_1"].S);
            Assert.Equal(0m, D["KODE08_T_2_2_1"].C);
        }

        [Fact]
        public void ReservedFieldKeepsItsValue()
        {
            DataManager D = TestData.New();
            D["KOE060_T_1_6_1"].S = "10";
            D["KOE060_T_1_6_16"].S = "999";
            // With 予約 the total keeps 999 even though its single input of 10 would otherwise give
            // 10.
            D["KOE060_T_1_6_16"].A = FieldAttribute.予約;
            D["KOA024_T_7_3_1"].S = "5";
            D["KOE070_T_1_1_1"].S = "8";
            // Likewise KOE070_T_1_1_1 keeps 8 instead of taking 5 from KOA024_T_7_3_1.
            D["KOE070_T_1_1_1"].A = FieldAttribute.予約;

            CalculateMain.AllExecute(D, new EventArgs());

            Assert.Equal("999", D["KOE060_T_1_6_16"].S);
            Assert.Equal("8", D["KOE070_T_1_1_1"].S);
        }

        [Fact]
        public void CalculationFailureNamesItsForm()
        {
            DataManager D = TestData.New();
            // A DBNull amount in a medical row makes the KOE050 calculation fail.
            TestData.AddRow(D, "KOB5601", "C6", DBNull.Value);
            LambdaException e = Assert.Throws<LambdaException>(() => CalculateMain.AllExecute(D, new EventArgs()));
            // The message is compared exactly, so it must name the failing form and nothing else.
            Assert.Equal("KOE050 Calc Error", e.Message);

            D = TestData.New();
            // A raw DATA row added without the indexer, with DBNull in its last column, makes
            // KOE060 fail on its total field.
            D.T.Tables["DATA"].Rows.Add("KOE060_T_1_6_16", "1", DBNull.Value);
            e = Assert.Throws<LambdaException>(() => CalculateMain.AllExecute(D, new EventArgs()));
            Assert.Equal("KOE060 Calc Error", e.Message);
        }
    }
}
