/*
 * Checks the ConvertMain conversions on DataManagers from TestData.New. The tests cover opening a
 * file written by an older edition or by the current one, Henkan's rewriting and moving of detail
 * data, the year carry-over, the municipality check in JunbiSakusei, and Syusei for two return
 * kinds. Files that tests write go to unique names in the temp folder and are deleted at the end
 * of the test. TestData.Shown is compared against lists of message IDs such as SHOTOKU008.
 */
using System;
using System.Data;
using System.IO;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shotoku22;
using Xunit;

namespace Shotoku22.Tests
{
    public class ConvertTests
    {
        private static string TempFile()
        {
            // A new Guid per call keeps tests that run in parallel from writing the same file.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        }

        /// <summary>2009 年度版が書いたファイル: 列の違う明細と古いメニュー</summary>
        private static string Write2009File()
        {
            // The DataSet name and the X_Nendo row differ from the current schema. DATA has a
            // typed ATTR column, the menu has one renamed entry and one entry no longer used, and
            // the detail table has an extra column C99.
            DataSet old = new DataSet("Shotoku2009");
            DataTable data = old.Tables.Add("DATA");
            data.Columns.Add("ID", typeof(string));
            data.Columns.Add("VALUE", typeof(string));
            data.Columns.Add("ATTR", typeof(int));
            data.Rows.Add("X_Nendo", "2009", 0);
            data.Rows.Add("X_Version", "1.0", 0);
            data.Rows.Add("KKIHON_T_1_1_1", "山田太郎", 0);
            DataTable menu = old.Tables.Add("MainMenu");
            menu.Columns.Add("ID", typeof(string));
            menu.Columns.Add("KUBUN", typeof(string));
            menu.Columns.Add("NAME", typeof(string));
            menu.Columns.Add("SORT", typeof(int));
            menu.Rows.Add("KOA029", "SINKOKU", "旧名称", 12);
            menu.Rows.Add("KOA999", "SINKOKU", "廃止", 20);
            DataTable iryohi = old.Tables.Add("KOB5601");
            iryohi.Columns.Add("VIEWIDX", typeof(int));
            iryohi.Columns.Add("C1", typeof(string));
            iryohi.Columns.Add("C6", typeof(decimal));
            iryohi.Columns.Add("C99", typeof(string));
            iryohi.Rows.Add(1, "病院", 1200m, "旧列");
            string path = TempFile();
            // The schema is written with the data so that Load reads the columns back with their
            // types.
            old.WriteXml(path, XmlWriteMode.WriteSchema);
            return path;
        }

        [Fact]
        public void OpenMovesAnOlderEditionsFileAndItsMenu()
        {
            string path = Write2009File();
            DataManager D = TestData.New();
            int menuRows = D.T.Tables["MainMenu"].Rows.Count;
            // Loading an older edition leaves DATA empty; the file's rows wait in OldT until Open
            // moves them.
            D.Load(path);
            Assert.Equal("2009", D.FileEdition);
            Assert.Equal(0, D.T.Tables["DATA"].Rows.Count);

            ConvertMain.Open(D);

            // After the move OldT has no tables, and the name and the detail values in the shared
            // columns C1 and C6 arrive in D.T.
            Assert.Empty(D.OldT.Tables);
            Assert.Equal("山田太郎", D["KKIHON_T_1_1_1"].S);
            DataRow row = D.T.Tables["KOB5601"].Rows[0];
            Assert.Equal("病院", row["C1"]);
            Assert.Equal(1200m, row["C6"]);
            DataTable menu = D.T.Tables["MainMenu"];
            // The menu keeps its current row count: the unused KOA999 is not added, KOA128 gets
            // SORT 13, and KOA029 moves to SORT 14 with its name set to its ID rather than the old
            // text.
            Assert.Equal(menuRows, menu.Rows.Count);
            Assert.Empty(menu.Select("ID = 'KOA999'"));
            Assert.Equal(13, menu.Select("ID = 'KOA128' AND KUBUN = 'SINKOKU'")[0]["SORT"]);
            DataRow koa029 = menu.Select("ID = 'KOA029' AND KUBUN = 'SINKOKU'")[0];
            Assert.Equal(14, koa029["SORT"]);
            Assert.Equal("KOA029", koa029["NAME"]);
            File.Delete(path);
        }

        [Fact]
        public void OpenLeavesACurrentFileAsItIs()
        {
            DataManager saved = TestData.New();
            saved["KKIHON_T_1_1_1"].S = "鈴木";
            saved.T.Tables["MainMenu"].Rows[0]["NAME"] = "利用者の名称";
            string path = TempFile();
            saved.Save(path);

            DataManager D = TestData.New();
            D.Load(path);
            // A file of the current edition fills OldT with nothing, so Open has nothing to move.
            Assert.Empty(D.OldT.Tables);
            ConvertMain.Open(D);

            Assert.Equal("鈴木", D["KKIHON_T_1_1_1"].S);
            // A name the user changed in the menu survives Open, and DATA keeps the saved row
            // count.
            Assert.Equal("利用者の名称", D.T.Tables["MainMenu"].Rows[0]["NAME"]);
            Assert.Equal(saved.T.Tables["DATA"].Rows.Count, D.T.Tables["DATA"].Rows.Count);
            File.Delete(path);
        }

        [Fact]
        public void HenkanRewritesAndMovesTheDetail()
        {
            DataManager D = TestData.New();
            // C12 is rewritten by value, not by table: 均等 becomes 旧定額 in both KOA2131 and KOA2431,
            // 改定 becomes 定率法, and any other text such as 定額法 stays.
            DataRow kintou = TestData.AddRow(D, "KOA2131", "C12", "均等");
            DataRow other = TestData.AddRow(D, "KOA2131", "C12", "定額法");
            DataRow kaitei = TestData.AddRow(D, "KOA2231", "C12", "改定");
            DataRow fudousan = TestData.AddRow(D, "KOA2431", "C12", "均等");
            // A KOE100 field ID T_t_c_r moves to table KOE100t, column Cc, row r in VIEWIDX order.
            // T_1_6_20 lands in row index 19, so KOE1001 ends with 20 rows; T_2_3_4 lands in
            // KOE1002 row index 3.
            D["KOE100_T_1_1_1"].S = "子";
            D["KOE100_T_1_2_1"].S = "100";
            D["KOE100_T_1_6_20"].S = "末";
            D["KOE100_T_2_3_4"].S = "5";
            D["KOE100_T_3_4_2"].S = "z";
            D["KOB050_T_1_3_1"].S = "10";

            ConvertMain.Henkan(D);

            Assert.Equal("旧定額", kintou["C12"]);
            Assert.Equal("定額法", other["C12"]);
            Assert.Equal("定率法", kaitei["C12"]);
            Assert.Equal("旧定額", fudousan["C12"]);
            DataRow[] rows1 = D.T.Tables["KOE1001"].Select("", "VIEWIDX");
            Assert.Equal(20, rows1.Length);
            Assert.Equal("子", rows1[0]["C1"]);
            Assert.Equal(100m, rows1[0]["C2"]);
            Assert.Equal("末", rows1[19]["C6"]);
            Assert.Equal(5m, D.T.Tables["KOE1002"].Select("", "VIEWIDX")[3]["C3"]);
            Assert.Equal("z", D.T.Tables["KOE1003"].Select("", "VIEWIDX")[1]["C4"]);
            // After the move no KOE100_ single fields remain in DATA.
            Assert.Empty(D.T.Tables["DATA"].Select("ID LIKE 'KOE100_*'"));
            Assert.Equal(FieldAttribute.INPUT4, D["KOA224_T_1_6_3"].A);
            Assert.Equal("2010", D["X_Nendo"].S);
            // The KOB050 total of 10 shows that Henkan ends with a recalculation.
            Assert.Equal(10m, D["KOB050_T_1_3_52"].C);
        }

        [Fact]
        public void KurikoshiKeepsWhatCarriesAndEmptiesTheRest()
        {
            DataManager D = TestData.New();
            D["KKIHON_T_1_1_1"].S = "山田";
            // The choice field survives through the X_ prefix, and KOB050 fields survive through
            // their own prefix.
            D["X_KKIHON_T_1_22_1"].S = "2";
            D["KOB050_T_1_3_1"].S = "700";
            D["KOE060_T_1_6_1"].S = "40";
            D["KOA029_T_2_1_13"].S = "9";
            // The reserved field is emptied like any other, but its 予約 attribute stays.
            D["KOA029_T_2_1_13"].A = FieldAttribute.予約;
            TestData.AddRow(D, "KOA2131", "C12", "定率法");
            // KOB5601 is not a kept table, so this row goes.
            TestData.AddRow(D, "KOB5601", "C6", 10m, "C7", 0m);
            int menuRows = D.T.Tables["MainMenu"].Rows.Count;

            ConvertMain.Kurikoshi(D);

            Assert.Equal("山田", D["KKIHON_T_1_1_1"].S);
            Assert.Equal("2", D["X_KKIHON_T_1_22_1"].S);
            // The asset total is rebuilt from the kept value 700 by the recalculation.
            Assert.Equal(700m, D["KOB050_T_1_3_52"].C);
            Assert.Equal(1, D.T.Tables["KOA2131"].Rows.Count);
            Assert.Equal(menuRows, D.T.Tables["MainMenu"].Rows.Count);
            Assert.Equal("", D["KOA029_T_2_1_13"].S);
            Assert.Equal(FieldAttribute.予約, D["KOA029_T_2_1_13"].A);
            Assert.Equal(0, D.T.Tables["KOB5601"].Rows.Count);
            // Both totals drop to 0 because their inputs, the KOE060 field and the KOB5601 rows,
            // were emptied.
            Assert.Equal(0m, D["KOE060_T_1_6_16"].C);
            Assert.Equal(0m, D["KOE050_T_1_1_1"].C);
        }

        [Fact]
        public void JunbiSakuseiClearsUnknownMunicipalities()
        {
            DataManager D = TestData.New();
            // Each municipality field holds a code, a full-width colon and a name. Codes the check
            // does not accept are emptied, and accepted ones are left as they are.
            D["KKIHON_T_1_5_3"].S = "999999：どこか";
            D["KKIHON_T_1_9_3"].S = "131016：千代田区";
            D["KKIHON_T_1_12_3"].S = "888888：よそ";

            ConvertMain.JunbiSakusei(D);

            Assert.Equal("", D["KKIHON_T_1_5_3"].S);
            Assert.Equal("131016：千代田区", D["KKIHON_T_1_9_3"].S);
            Assert.Equal("", D["KKIHON_T_1_12_3"].S);
            // Two fields are cleared, but SHOTOKU008 is listed only once.
            Assert.Equal(new[] { "SHOTOKU008" }, TestData.Shown(D));
            Assert.Equal("準備", D["X_JUNBI"].S);

            D = TestData.New();
            // When every code is accepted, nothing is changed and no message is listed.
            D["KKIHON_T_1_5_3"].S = "271004：大阪市";
            D["KKIHON_T_1_9_3"].S = "141003：横浜市";
            ConvertMain.JunbiSakusei(D);
            Assert.Equal("271004：大阪市", D["KKIHON_T_1_5_3"].S);
            Assert.Empty(TestData.Shown(D));
        }

        [Fact]
        public void SyuseiForAWhiteReturn()
        {
            DataManager D = TestData.New();
            // Starting from 0, Syusei sets the choice to 1 and writes 青 both as text and as the
            // ShinkokuKubunCD value.
            D["X_KKIHON_T_1_22_1"].S = "0";
            D["KOA021_T_2_6_1"].S = "5";
            D["KOA011_T_2_1_6"].S = "77";
            D["KOA013_T_1_1_1"].S = "13";
            D["KOA012_T_1_1_14"].S = "1";
            D["KOA012_T_1_1_18"].S = "18";
            D["KOE060_T_1_6_1"].S = "40";
            D["KOE060_T_1_6_16"].S = "500";
            D["KODE08_T_1_4_100"].S = "2";
            TestData.AddRow(D, "KOE0101", "C13", 0, "C16", 0);
            TestData.AddRow(D, "KOE1001", "C2", 1m);

            ConvertMain.Syusei(D);

            Assert.Equal("1", D["X_KKIHON_T_1_22_1"].S);
            Assert.Equal("青", D["KKIHON_T_1_21_1"].S);
            Assert.Equal((int)ShinkokuKubunCD.青, D["X_SHINKOKUKBNkubunCD"].I);
            // For this choice KOA029 takes its values from KOA011 and KOA013 and writes 0 for the
            // first field, ignoring the 5 in KOA021_T_2_6_1 that the other case copies.
            Assert.Equal("0", D["KOA029_T_1_2_1"].S);
            Assert.Equal("77", D["KOA029_T_1_2_8"].S);
            Assert.Equal("13", D["KOA029_T_3_3_1"].S);
            // With KOA012_T_1_1_14 at 1, KOA029_T_2_1_14 becomes 自動 and takes the 18 from
            // KOA012_T_1_1_18. In the next test, with choice 2, the same flag gives 予約 instead.
            Assert.Equal(FieldAttribute.自動, D["KOA029_T_2_1_14"].A);
            Assert.Equal("18", D["KOA029_T_2_1_14"].S);
            // The KOE060 total becomes 予約 and keeps 500 while its input is emptied, and the
            // KOE0101 and KOE1001 rows are cleared.
            Assert.Equal(FieldAttribute.予約, D["KOE060_T_1_6_16"].A);
            Assert.Equal("", D["KOE060_T_1_6_1"].S);
            Assert.Equal("500", D["KOE060_T_1_6_16"].S);
            Assert.Equal(0, D.T.Tables["KOE0101"].Rows.Count);
            Assert.Equal(0, D.T.Tables["KOE1001"].Rows.Count);
            // A count of 2 in KODE08_T_1_4_100 brings no message here.
            Assert.Empty(TestData.Shown(D));
        }

        [Fact]
        public void SyuseiForABlueReturnWarnsOfManyPayers()
        {
            DataManager D = TestData.New();
            D["X_KKIHON_T_1_22_1"].S = "2";
            D["KOA021_T_2_6_1"].S = "5";
            D["KOA021_T_2_7_12"].S = "9";
            D["KOA026_T_8_1_4"].S = "4";
            D["KOA012_T_1_1_14"].S = "1";
            // A count of 3 brings SHOTOKU007 in this case.
            D["KODE08_T_1_4_100"].S = "3";

            ConvertMain.Syusei(D);

            Assert.Equal("2", D["X_KKIHON_T_1_22_1"].S);
            // With choice 2 the values come from KOA021 and KOA026 instead: 5, 9 and 4.
            Assert.Equal("5", D["KOA029_T_1_2_1"].S);
            Assert.Equal("9", D["KOA029_T_1_2_8"].S);
            Assert.Equal("4", D["KOA029_T_3_3_1"].S);
            Assert.Equal(FieldAttribute.予約, D["KOA029_T_2_1_14"].A);
            Assert.Equal(new[] { "SHOTOKU007" }, TestData.Shown(D));
        }

        [Fact]
        public void MessageShowOfAnUnknownIdThrows()
        {
            // The message resource is read from the same assembly as FormMain, as
            // CreateDataManager does.
            MessageManager messages = new MessageManager(typeof(FormMain).Assembly.GetManifestResourceStream("Hand.Fendevio.Shotoku22.MessageData.xml"));
            // An ID the message data lacks throws LambdaException rather than showing nothing.
            Assert.Throws<LambdaException>(() => messages.MessageShow("SHOTOKU999"));
        }
    }
}
