/*
 * Counts the rows of a DataTable that a DataTable.Select filter expression matches.
 */
using System.Data;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 印刷の共通処理
    /// </summary>
    public static class PrintUtility
    {
        /// <summary>条件に合う行の数を返します。</summary>
        public static int RecordCount(DataTable table_, string filter_)
        {
            return table_.Select(filter_).Length;
        }
    }
}
