/*
 * Brings a target menu table in line with a reference table, matching rows on ID and KUBUN
 * together. The three public methods are independent of each other. Calling DeleteMenuData,
 * UpdateMenuData and then AddMenuData leaves the target with the reference's keys and their NAME
 * and SORT. Other target columns keep their values on rows that stay.
 */
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// メニューデータの更新。行は ID と KUBUN で対応付けます。第１引数が基準、第２引数が更新先です。
    /// </summary>
    public static class MenuManager
    {
        /// <summary>基準に無い行を更新先から削除します。</summary>
        public static void DeleteMenuData(DataTable reference_, DataTable target_)
        {
            // Iterates over a copy from Select(), because removing rows while enumerating Rows
            // itself would throw.
            foreach (DataRow row in new List<DataRow>(target_.Select()))
            {
                if (Find(reference_, row) == null)
                {
                    target_.Rows.Remove(row);
                }
            }
        }

        /// <summary>両方にある行の NAME と SORT を基準に合わせます。</summary>
        public static void UpdateMenuData(DataTable reference_, DataTable target_)
        {
            foreach (DataRow row in target_.Rows)
            {
                DataRow reference = Find(reference_, row);
                if (reference != null)
                {
                    // Only NAME and SORT are copied; the other columns of the target row are kept.
                    row["NAME"] = reference["NAME"];
                    row["SORT"] = reference["SORT"];
                }
            }
        }

        /// <summary>更新先に無い基準の行を追加します。</summary>
        public static void AddMenuData(DataTable reference_, DataTable target_)
        {
            foreach (DataRow reference in reference_.Rows)
            {
                if (Find(target_, reference) == null)
                {
                    DataRow row = target_.NewRow();
                    row["ID"] = reference["ID"];
                    row["KUBUN"] = reference["KUBUN"];
                    row["NAME"] = reference["NAME"];
                    row["SORT"] = reference["SORT"];
                    target_.Rows.Add(row);
                }
            }
        }

        private static DataRow Find(DataTable table_, DataRow row_)
        {
            foreach (DataRow row in table_.Rows)
            {
                // Compares the boxed values with Equals, so the types must match as well as the
                // values; DBNull matches only DBNull. Every call is a linear scan.
                if (row["ID"].Equals(row_["ID"]) && row["KUBUN"].Equals(row_["KUBUN"]))
                {
                    return row;
                }
            }
            return null;
        }
    }
}
