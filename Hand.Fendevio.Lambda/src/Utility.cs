/*
 * Static helpers shared by the programs: a check on a field's attribute, an integer date
 * conversion, a single-instance check that keeps a lock file open, and a copy of an older DataSet
 * into the DataManager's current tables. Only the lock check keeps state, in executionLocks, which
 * lasts for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 共通処理
    /// </summary>
    public static class Utility
    {
        /// <summary>二重起動の判定に使うファイル (プロセスが終わるまで持ち続けます)</summary>
        private static readonly Dictionary<string, FileStream> executionLocks = new Dictionary<string, FileStream>();

        /// <summary>
        /// 計算が項目に書いてよいか (属性が自動か) を返します。
        /// </summary>
        public static bool DataFieldInputCheck(DataManager D, string id_)
        {
            return D[id_].A == FieldAttribute.自動;
        }

        /// <summary>
        /// 西暦の日付 yyyymmdd を平成の日付 yymmdd にします。0 (日付なし) は 0 のままです。
        /// </summary>
        public static int HeiseiSet(int date_)
        {
            if (date_ == 0)
            {
                return 0;
            }
            // The year part date_ / 10000 has 1988 subtracted and is multiplied back by 10000,
            // while date_ % 10000 keeps month and day unchanged. Only years after 1988 give a
            // positive year part.
            return (date_ / 10000 - 1988) * 10000 + date_ % 10000;
        }

        /// <summary>
        /// 同じ名前をほかの起動中のプログラムが持っていれば true を返します。
        /// 持っていなければこのプロセスが名前を取り、終わるまで持ちます。
        /// 名前付き Mutex は mono ではほかのプロセスから見えないため、一時フォルダのファイルを排他で開いてロックします。
        /// </summary>
        public static bool IsDuplexExecution(string name_)
        {
            string path = Path.Combine(Path.GetTempPath(), name_ + ".lock");
            FileStream stream = null;
            try
            {
                // FileShare.None and the one-byte lock make the open or the lock throw IOException
                // while another process holds the file. Other exception types are not caught here
                // and reach the caller.
                stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                stream.Lock(0, 1);
            }
            catch (IOException)
            {
                // The stream exists only if the lock, not the open, failed, so it is closed before
                // reporting a duplicate.
                if (stream != null)
                {
                    stream.Dispose();
                }
                return true;
            }
            // The open stream is stored in the static dictionary and never disposed, so the lock
            // lasts until the process ends.
            executionLocks[name_] = stream;
            return false;
        }

        /// <summary>
        /// 旧データ (null のときは D.OldT) の各テーブルを D.T の同名テーブルへ、同名の列で写します。
        /// clear_ が true なら写した後に OldT を空にします。写せない行があれば false を返します。
        /// </summary>
        public static bool MoveToNewDB(DataManager D, DataSet old_, bool clear_)
        {
            DataSet source = old_ ?? D.OldT;
            try
            {
                foreach (DataTable oldTable in source.Tables)
                {
                    DataTable newTable = D.T.Tables[oldTable.TableName];
                    // Tables that the current schema lacks are skipped without error.
                    if (newTable == null)
                    {
                        continue;
                    }
                    foreach (DataRow oldRow in oldTable.Rows)
                    {
                        DataRow newRow = newTable.NewRow();
                        foreach (DataColumn column in oldTable.Columns)
                        {
                            // Only columns that both tables share are copied. DBNull values are
                            // left out, so the new row keeps the defaults NewRow gave it.
                            if (newTable.Columns.Contains(column.ColumnName) && oldRow[column] != DBNull.Value)
                            {
                                newRow[column.ColumnName] = oldRow[column];
                            }
                        }
                        // The row is added even when no column was copied.
                        newTable.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception)
            {
                // A failure partway leaves the rows already added in D.T, and D.OldT is not
                // cleared.
                return false;
            }
            if (clear_)
            {
                // Reset clears D.OldT itself, whichever DataSet the rows were copied from.
                D.OldT.Reset();
            }
            return true;
        }
    }
}
