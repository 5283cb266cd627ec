/*
 * Public entry points for conversion, carry-over, preparation, correction and file open, each
 * taking the DataManager and handing the main work to ConvertYomikomi, ConvertKurikoshi or
 * ConvertSyusei. Henkan and Kurikoshi first stamp the edition, ban and version strings and reset
 * X_JUNBI and X_STATUS before delegating. JunbiSakusei instead sets X_JUNBI to a fixed marker,
 * runs the carry-over and then validates three city fields. Open migrates old table data and, for
 * particular older file editions, merges the menu from an embedded XML resource. Every catch only
 * rethrows, so exceptions reach the caller unchanged.
 */
using System;
using System.IO;

namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// ConvertKojinNogyoShotokuのMainクラスです
    /// </summary>
    public static class ConvertMain
    {


        /// <summary>
        /// 変換処理を行います
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        public static void Henkan(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // The header fields are filled before ConvertYomikomi.Execute runs, so they are
                // already in D when it starts; X_JUNBI is emptied here, whereas JunbiSakusei sets
                // it.
                D["X_Nendo"].SS = D.Edition.ToString();
                D["X_Ban"].SS = D.Ban.ToString();
                D["X_Version"].SS = D.Version.ToString();
                D["X_JUNBI"].S = "";
                D["X_STATUS"].SS = Hand.Fendevio.Lambda.DataStatusType.Clear.ToString();
                ConvertYomikomi.Execute(D);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 繰越処理を行います
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        public static void Kurikoshi(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // Same header reset as Henkan; only the delegate that follows differs.
                D["X_Nendo"].SS = D.Edition.ToString();
                D["X_Ban"].SS = D.Ban.ToString();
                D["X_Version"].SS = D.Version.ToString();
                D["X_JUNBI"].S = "";
                D["X_STATUS"].SS = Hand.Fendevio.Lambda.DataStatusType.Clear.ToString();
                ConvertKurikoshi.Kurikoshi(D);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 準備を行います
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        public static void JunbiSakusei(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // Unlike Henkan and Kurikoshi, this path leaves X_Nendo, X_Ban and X_Version
                // unchanged before the carry-over.
                D["X_JUNBI"].S = "準備";
                D["X_STATUS"].SS = Hand.Fendevio.Lambda.DataStatusType.Clear.ToString();

                // 繰越を行う
                ConvertKurikoshi.Kurikoshi(D);

                // 市町村コードのチェックを行います。

                if (
                    !CheckCityCodeAndName(D, "KKIHON_T_1_5_3") |
                    !CheckCityCodeAndName(D, "KKIHON_T_1_9_3") |
                    !CheckCityCodeAndName(D, "KKIHON_T_1_12_3")
                    )
                {
                    // The condition above uses the non-short-circuit | operator, so all three
                    // fields are checked, and any invalid one is cleared, even after an earlier
                    // check fails; the message is shown once however many fail.
                    D.MessageManKobetu.MessageShow("SHOTOKU008");
                }
            }


            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修正を行います
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        public static void Syusei(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // コピー特有のチェック
                ConvertSyusei.Execute(D);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 起動時処理を行います
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        public static void Open(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // バージョン間の更新が必要か判定する
                MatchingVersion(D);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// バージョン間の更新をする
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        private static void MatchingVersion(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // If OldT holds any tables, migration runs first and empties D.T; this happens
                // before the menu step, so the menu merge works on the migrated tables.
                if (D.OldT.Tables.Count > 0)
                {
                    MoveToNewDB(D);
                }

                // The menu refresh applies only when FileEdition equals Program.OLDCHRISTIAN_ERA,
                // or when the edition is "2010" and the version is "1.0"; both comparisons are on
                // strings.
                if (D.FileEdition == Program.OLDCHRISTIAN_ERA || (D.FileEdition == "2010" && D.FileVersion == "1.0"))
                {
                    // メニューデータを更新する
                    Hand.Fendevio.Lambda.MainMenuDataSet menuDataSet = new Hand.Fendevio.Lambda.MainMenuDataSet();
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    menuDataSet.Clear();
                    // The name must match the embedded resource's full name exactly:
                    // GetManifestResourceStream returns null for an unknown name, and the
                    // StreamReader constructor then throws.
                    using (Stream stream = assembly.GetManifestResourceStream("Hand.Fendevio.Shotoku22.MenuData.xml"))
                    using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.GetEncoding("UTF-8")))
                    {
                        menuDataSet.ReadXml(reader);
                    }
                    // Runs delete, then update, then add against D.T's MainMenu table, using the
                    // resource's MainMenu table as the reference.
                    Hand.Fendevio.Lambda.MenuManager.DeleteMenuData(menuDataSet.Tables["MainMenu"], D.T.Tables["MainMenu"]);
                    Hand.Fendevio.Lambda.MenuManager.UpdateMenuData(menuDataSet.Tables["MainMenu"], D.T.Tables["MainMenu"]);
                    Hand.Fendevio.Lambda.MenuManager.AddMenuData(menuDataSet.Tables["MainMenu"], D.T.Tables["MainMenu"]);

                    MoveToNewInjiShinkoku(D);

                    // 表示順を変更する
                    System.Data.DataRow[] rows = D.T.Tables["MainMenu"].Select("ID = 'KOA128' AND KUBUN = 'SINKOKU'");
                    // The sort changes come after the merge so they apply to the merged rows; each
                    // runs only if the row exists, and only the first match is changed (KOA128
                    // gets 13, KOA029 gets 14).
                    if (rows.Length > 0)
                    {
                        rows[0]["SORT"] = 13;
                    }
                    rows = D.T.Tables["MainMenu"].Select("ID = 'KOA029' AND KUBUN = 'SINKOKU'");
                    if (rows.Length > 0)
                    {
                        rows[0]["SORT"] = 14;
                    }
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 2011形式に変換されたデータをD.Tにセットする
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        private static void MoveToNewDB(Hand.Fendevio.Lambda.DataManager D)
        {
            try
            {
                // 一旦 D.Tを空にしておいて変換
                D.T.Clear();
                // D.T is cleared before the call so the converted data starts from an empty table
                // set; a false result is turned into a LambdaException.
                if (!Hand.Fendevio.Lambda.Utility.MoveToNewDB(D, null, true))
                {
                    throw new Hand.Fendevio.Lambda.LambdaException("ConvertMain : DB移行失敗");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 印字申告データの移行処理（現在は処理なし）
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        private static void MoveToNewInjiShinkoku(Hand.Fendevio.Lambda.DataManager D)
        {
        }

        /// <summary>
        /// 市町村コードチェックし、不正な場合は名称をクリアする
        /// </summary>
        /// <returns>市町村コードが正しい場合はtrue</returns>
        public static bool CheckCityCodeAndName(Hand.Fendevio.Lambda.DataManager D, string fieldName_)
        {
            string[] splitCityName;

            try
            {
                // Splits the text on the full-width colon and takes the part before it as the
                // code, e.g. "X：Y" gives "X"; a value with no colon is used whole.
                splitCityName = D[fieldName_].S.Split('：');

                // An empty code counts as valid and leaves the field untouched; only a non-empty
                // code that the master library does not recognise clears the field through .SS and
                // returns false.
                if (
                    (splitCityName.Length > 0) &&
                    (splitCityName[0] != "") &&
                    !new Hand.Fendevio.Athena.DenshiMaster.MasterFileLibrary().IsExistCityCode(splitCityName[0])
                )
                {
                    D[fieldName_].SS = "";
                    return false;
                }

                return true;
            }
            catch
            {
                throw;
            }

        }


    }

}
