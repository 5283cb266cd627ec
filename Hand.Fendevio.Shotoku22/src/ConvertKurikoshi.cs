/*
 * Prepares data for the next year inside the current DataManager. It empties single fields whose
 * ID starts with none of the KeepFields prefixes, clears the rows of every table not in
 * KeepTables, and then runs the full calculation so the totals match what remains.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// 繰越: データを翌年へ繰り越します。
    /// </summary>
    public static class ConvertKurikoshi
    {
        /// <summary>繰り越す単一項目 (基本情報、X_ 項目、財産債務の残高) の ID の頭</summary>
        private static readonly string[] KeepFields = { "KKIHON_", "KZKIHO_", "X_", "KOB050_" };

        /// <summary>繰り越す明細テーブル (減価償却資産) と DATA、MainMenu</summary>
        private static readonly string[] KeepTables = { "DATA", "MainMenu", "KOA2131", "KOA2231", "KOA2431" };

        /// <summary>
        /// 繰り越すもの以外の項目の値を空にし (属性は残します)、明細テーブルの行を消してから再計算します。
        /// </summary>
        public static void Kurikoshi(DataManager D)
        {
            try
            {
                // Select() returns an array snapshot, so the loop does not enumerate the live Rows
                // collection while DeleteValue works on the table.
                foreach (DataRow row in D.T.Tables["DATA"].Select())
                {
                    string id = row["ID"].ToString();
                    if (Array.FindIndex(KeepFields, keep => id.StartsWith(keep)) < 0)
                    {
                        D.DeleteValue(id);
                    }
                }

                foreach (DataTable table in D.T.Tables)
                {
                    // DATA is in the list, so its rows are not deleted here; the kept fields and
                    // the attributes of emptied fields stay.
                    if (Array.IndexOf(KeepTables, table.TableName) < 0)
                    {
                        table.Rows.Clear();
                    }
                }

                CalculateMain.AllExecute(D, new EventArgs());
            }
            catch (Exception e)
            {
                // Any failure, including one from the recalculation, is rethrown with the original
                // as its inner exception.
                throw new LambdaException("データ変換エラー <ConvertKurikoshi>", e);
            }
        }
    }
}
