/*
 * Holds one return's data in a DataSet whose tables come from an XSD. The indexer hands out
 * DataField handles, which read and write DATA rows through FindRow and GetOrCreateRow. Reading
 * never adds a row; the first write to a missing item does. Load uses the file's X_Nendo to decide
 * whether the file fills T or OldT, and it updates FileEdition and FileVersion in both cases. Save
 * writes T with its schema embedded.
 */
using System;
using System.Data;
using System.Globalization;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 申告書１件分のデータを管理します。
    /// 単一項目は DATA テーブル (ID, VALUE, ATTR) に、明細は各明細テーブルに持ちます。
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Built from the schema in the constructor, so DATA and the detail tables exist before any
        /// access. Rows.Find in FindRow needs a primary key on DATA, which must come from that
        /// schema.
        /// </summary>
        private readonly DataSet _T = new DataSet();
        /// <summary>
        /// Has no schema of its own; Load fills it by merging the whole file, tables included.
        /// </summary>
        private readonly DataSet _OldT = new DataSet();

        /// <summary>
        /// スキーマ (XSD) から空のデータを作ります。年度・版・バージョンはプログラムのものです。
        /// </summary>
        public DataManager(string schemaPath_, int edition_, string ban_, string version_, MessageManager messageManKobetu_)
        {
            _T.ReadXmlSchema(schemaPath_);
            Edition = edition_;
            Ban = ban_;
            Version = version_;
            // New data reports the program's year and version as its file values until Load
            // replaces them.
            FileEdition = edition_.ToString();
            FileVersion = version_;
            MessageManKobetu = messageManKobetu_;
        }

        #region プロパティ
        /// <summary>現在のデータ</summary>
        public DataSet T
        {
            get { return _T; }
        }

        /// <summary>旧年度のファイルから読んだデータ (ConvertMain.Open で T へ移すまで)</summary>
        public DataSet OldT
        {
            get { return _OldT; }
        }

        /// <summary>プログラムの年度 (西暦)</summary>
        public int Edition { get; private set; }

        /// <summary>プログラムの版</summary>
        public string Ban { get; private set; }

        /// <summary>プログラムのバージョン</summary>
        public string Version { get; private set; }

        /// <summary>開いたファイルの X_Nendo (新規データはプログラムの年度)</summary>
        public string FileEdition { get; private set; }

        /// <summary>開いたファイルの X_Version (新規データはプログラムのバージョン)</summary>
        public string FileVersion { get; private set; }

        /// <summary>プログラムのメッセージ</summary>
        public MessageManager MessageManKobetu { get; set; }

        /// <summary>
        /// 単一項目を返します。無い項目は空として読め、最初に書いたときに作られます。
        /// </summary>
        public DataField this[string id_]
        {
            // A new handle on every access. It holds only the manager and the ID, so it always
            // sees the row as it is at that moment.
            get { return new DataField(this, id_); }
        }
        #endregion

        #region 項目の操作
        internal DataRow FindRow(string id_)
        {
            // Returns null when no row has this ID.
            return _T.Tables["DATA"].Rows.Find(id_);
        }

        internal DataRow GetOrCreateRow(string id_)
        {
            DataRow row = FindRow(id_);
            if (row == null)
            {
                row = _T.Tables["DATA"].NewRow();
                row["ID"] = id_;
                row["VALUE"] = "";
                // A row created by a write starts empty with attribute 自動, the same value
                // DataField.A reports for a missing row, so creating the row does not change what
                // readers see.
                row["ATTR"] = (int)FieldAttribute.自動;
                _T.Tables["DATA"].Rows.Add(row);
            }
            return row;
        }

        /// <summary>項目を値・属性ごと削除します。</summary>
        public void DeleteField(string id_)
        {
            DataRow row = FindRow(id_);
            if (row != null)
            {
                row.Table.Rows.Remove(row);
            }
        }

        /// <summary>項目の値を空にします。項目と属性は残ります。</summary>
        public void DeleteValue(string id_)
        {
            DataRow row = FindRow(id_);
            if (row != null)
            {
                // The row stays, so A keeps its attribute while S reads as empty.
                row["VALUE"] = "";
            }
        }

        /// <summary>
        /// 明細テーブルが n 行になるまで行を足します。VIEWIDX は 1 から続きの番号です。
        /// </summary>
        public void CreateInitDBRows(string table_, int n_)
        {
            DataTable table = _T.Tables[table_];
            // Numbering continues after the highest existing VIEWIDX rather than after the row
            // count, so gaps are kept. For example, rows 1, 2 and 5 with n_ 5 add rows 6 and 7.
            int viewIdx = 0;
            foreach (DataRow r in table.Rows)
            {
                viewIdx = Math.Max(viewIdx, (int)r["VIEWIDX"]);
            }
            // Rows are never removed; a table already at or above n_ rows is left as it is.
            while (table.Rows.Count < n_)
            {
                DataRow row = table.NewRow();
                row["VIEWIDX"] = ++viewIdx;
                table.Rows.Add(row);
            }
        }
        #endregion

        #region ファイル
        /// <summary>
        /// ファイルを読みます。プログラムと同じ年度のファイルは T へ、旧年度のファイルは OldT へ読みます。
        /// </summary>
        public void Load(string path_)
        {
            DataSet file = new DataSet();
            // The file is read once on its own, only to look up its year and version before
            // choosing where it goes.
            file.ReadXml(path_);

            FileEdition = FileValue(file, "X_Nendo");
            FileVersion = FileValue(file, "X_Version");
            // _T is emptied but keeps its schema, while _OldT is reset so that no tables from a
            // previous file remain.
            _T.Clear();
            _OldT.Reset();
            // The comparison is on text. For example, Edition 5 matches X_Nendo "5" but not "05",
            // and a file without X_Nendo reads as empty and goes to OldT.
            if (FileEdition == Edition.ToString())
            {
                // The file is read again with IgnoreSchema so its data fills the program's schema;
                // data the schema does not describe is dropped.
                _T.ReadXml(path_, XmlReadMode.IgnoreSchema);
                // Marks the loaded rows as unchanged, so only later edits count as changes.
                _T.AcceptChanges();
            }
            else
            {
                // T stays empty on this branch; only OldT holds the file's data.
                _OldT.Merge(file);
            }
        }

        private static string FileValue(DataSet file_, string id_)
        {
            // A file without a DATA table yields empty text for both values.
            if (!file_.Tables.Contains("DATA"))
            {
                return "";
            }
            // The first row with a matching ID wins.
            foreach (DataRow row in file_.Tables["DATA"].Rows)
            {
                if (row["ID"].ToString() == id_)
                {
                    return row["VALUE"].ToString();
                }
            }
            return "";
        }

        /// <summary>データをスキーマ付きの XML で書きます。</summary>
        public void Save(string path_)
        {
            _T.WriteXml(path_, XmlWriteMode.WriteSchema);
            // Reached only if WriteXml succeeded; after that the saved rows count as unchanged.
            _T.AcceptChanges();
        }
        #endregion
    }

    /// <summary>
    /// DATA テーブルの１項目です。
    /// </summary>
    public class DataField
    {
        private readonly DataManager _D;
        private readonly string _ID;

        internal DataField(DataManager D_, string id_)
        {
            _D = D_;
            _ID = id_;
        }

        /// <summary>値 (無い場合は空文字)。計算はこれで書きます。</summary>
        public string S
        {
            get
            {
                DataRow row = _D.FindRow(_ID);
                // A missing row reads as empty text, never null.
                return row == null ? "" : row["VALUE"].ToString();
            }
            // Null is stored as empty text, and the row is created on the first write.
            set { _D.GetOrCreateRow(_ID)["VALUE"] = value ?? ""; }
        }

        /// <summary>値を書きます。変換はこれで書きます。</summary>
        public string SS
        {
            // A write-only alias with the same effect as setting S.
            set { S = value; }
        }

        /// <summary>数値 (空や数値でない場合は 0)</summary>
        public decimal C
        {
            get
            {
                decimal value;
                // Uses the invariant culture with NumberStyles.Number, so "1,234.5" reads as
                // 1234.5. Both "" and "abc" read as 0, which means a missing item and a zero item
                // look the same.
                return decimal.TryParse(S, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
            // Written in the invariant culture, so the getter reads the value back the same way on
            // any locale.
            set { S = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>整数</summary>
        public int I
        {
            // The cast truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2. A value outside
            // the int range throws OverflowException.
            get { return (int)C; }
            set { S = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>属性</summary>
        public FieldAttribute A
        {
            get
            {
                DataRow row = _D.FindRow(_ID);
                // ATTR is stored as an int and cast back. A missing row reports 自動 without being
                // created.
                return row == null ? FieldAttribute.自動 : (FieldAttribute)(int)row["ATTR"];
            }
            // Setting the attribute creates the row with an empty value if it does not exist yet.
            set { _D.GetOrCreateRow(_ID)["ATTR"] = (int)value; }
        }
    }

    /// <summary>
    /// 項目の属性
    /// </summary>
    public enum FieldAttribute
    {
        /// <summary>計算が値を入れる項目</summary>
        自動,
        /// <summary>使われなくなった項目</summary>
        予約,
        /// <summary>読込データで入力された項目</summary>
        INPUT4
    }

    /// <summary>
    /// データの状態
    /// </summary>
    public enum DataStatusType
    {
        Clear
    }
}
