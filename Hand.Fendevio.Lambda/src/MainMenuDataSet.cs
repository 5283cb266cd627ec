/*
 * Defines an empty MainMenu table with the four columns ID, KUBUN, NAME and SORT, with SORT typed
 * as int, ready for menu XML to be read into it.
 */
using System.Data;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// メニューデータ (MenuData.xml) を読むための DataSet です。列はデータの MainMenu と同じです。
    /// </summary>
    public class MainMenuDataSet : DataSet
    {
        public MainMenuDataSet()
            : base("MainMenuDataSet")
        {
            DataTable table = Tables.Add("MainMenu");
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("KUBUN", typeof(string));
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("SORT", typeof(int));
        }
    }
}
