/*
 * Supplies the starting data for the tests. New builds a DataManager the way the program does and
 * replaces its message manager with RecordingMessages. That class loads the program's embedded
 * message resource, but instead of showing a card it records each requested ID and answers "OK".
 * Shown reads the recorded IDs back, and AddRow appends a row to a named table.
 */
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Shotoku22;
using Xunit;

// 設定ファイルやウィンドウを使うテストがあるので、順に実行します。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shotoku22.Tests
{
    /// <summary>メッセージ カードを開かずに、表示を求められた ID を記録します。</summary>
    internal class RecordingMessages : MessageManager
    {
        /// <summary>
        /// IDs in the order they were requested, repeats kept.
        /// </summary>
        public readonly List<string> Shown = new List<string>();

        public RecordingMessages()
            : base(typeof(FormMain).Assembly.GetManifestResourceStream("Hand.Fendevio.Shotoku22.MessageData.xml"))
        {
        }

        /// <summary>
        /// Every request answers "OK", so any code that checks the answer takes the OK path.
        /// </summary>
        public override string MessageShow(string id_)
        {
            Shown.Add(id_);
            return "OK";
        }
    }

    internal static class TestData
    {
        /// <summary>プログラムと同じく作った新規データ (メッセージは記録するだけ)</summary>
        public static DataManager New()
        {
            DataManager D = FormMain.CreateDataManager();
            D.MessageManKobetu = new RecordingMessages();
            return D;
        }

        public static List<string> Shown(DataManager D)
        {
            // The cast throws InvalidCastException unless the DataManager came from New or
            // otherwise holds a RecordingMessages.
            return ((RecordingMessages)D.MessageManKobetu).Shown;
        }

        public static DataRow AddRow(DataManager D, string table_, params object[] columnsAndValues_)
        {
            DataTable table = D.T.Tables[table_];
            DataRow row = table.NewRow();
            // Rows added one after another get VIEWIDX 1, 2, 3…, counting any rows already in the
            // table.
            row["VIEWIDX"] = table.Rows.Count + 1;
            // Arguments come in pairs of column name then value; an odd count makes
            // columnsAndValues_[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < columnsAndValues_.Length; i += 2)
            {
                row[(string)columnsAndValues_[i]] = columnsAndValues_[i + 1];
            }
            table.Rows.Add(row);
            return row;
        }
    }
}
