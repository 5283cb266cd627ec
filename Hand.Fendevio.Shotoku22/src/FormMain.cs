/*
 * Main window. A menu bar sits on top, the list of screens from the MainMenu table is on the left,
 * and on the right the DATA rows of the selected screen appear above one tab for each numbered
 * detail table. D holds the open data. New and Open replace it with a fresh instance from
 * CreateDataManager. Every menu command except Exit and the option dialog goes through Run, which
 * reports failures and then rebuilds the list and grids from D. filePath decides whether Save
 * writes at once or asks for a name.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Athena.DenshiMaster;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// メイン画面。左にメニューの画面一覧、右に選んだ画面の項目と明細を表示し、
    /// ファイル・変換・印刷・ツール・ヘルプの各コマンドを開いているデータに行います。
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// The menu delegates read this field when clicked, not when built, so every command acts
        /// on the data that is open at that moment.
        /// </summary>
        internal DataManager D;
        /// <summary>
        /// Null means the data has never been saved or opened. The title then shows 新規, and Save
        /// falls through to SaveAs.
        /// </summary>
        private string filePath;
        internal readonly ListBox listForms = new ListBox();
        internal readonly DataGridView gridFields = new DataGridView();
        private readonly TabControl tabDetails = new TabControl();

        public FormMain()
        {
            Size = new Size(1024, 720);
            StartPosition = FormStartPosition.CenterScreen;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("ファイル(&F)");
            file.DropDownItems.Add("新規作成(&N)", null, delegate { Run(NewData); });
            file.DropDownItems.Add("開く(&O)...", null, delegate { Run(Open); });
            file.DropDownItems.Add("保存(&S)", null, delegate { Run(Save); });
            file.DropDownItems.Add("名前を付けて保存(&A)...", null, delegate { Run(SaveAs); });
            file.DropDownItems.Add(new ToolStripSeparator());
            // Close is called directly, not through Run, so no redraw follows it.
            file.DropDownItems.Add("終了(&X)", null, delegate { Close(); });

            ToolStripMenuItem convert = new ToolStripMenuItem("変換(&C)");
            foreach (ConvertType type in Enum.GetValues(typeof(ConvertType)))
            {
                // Each delegate captures its own copy, so every menu item converts with the type
                // it was built for.
                ConvertType convertType = type;
                convert.DropDownItems.Add(type.ToString(), null, delegate { Run(delegate { Convert(convertType); }); });
            }
            convert.DropDownItems.Add("準備作成", null, delegate { Run(delegate { ConvertMain.JunbiSakusei(D); }); });
            convert.DropDownItems.Add("修正", null, delegate { Run(delegate { ConvertMain.Syusei(D); }); });
            // Recalculation runs the same chain that Kurikoshi and the other conversions end with.
            convert.DropDownItems.Add("再計算", null, delegate { Run(delegate { CalculateMain.AllExecute(D, new EventArgs()); }); });

            ToolStripMenuItem print = new ToolStripMenuItem("印刷(&P)");
            // Every ID without its own case in CreatePrint, here KOC050, KOC051 and KOC052, falls
            // to the default print class.
            foreach (string id in new string[] { "KOC050", "KOC051", "KOC052", "KOS011", "KOS021", "KOB131", "KOB060", "KOB560", "KOB050", "KOB010" })
            {
                string printId = id;
                // The print document is created on each click, so it reflects the data as it is at
                // that moment.
                print.DropDownItems.Add(id, null, delegate { Run(delegate { Preview(CreatePrint(printId, D)); }); });
            }

            ToolStripMenuItem tool = new ToolStripMenuItem("ツール(&T)");
            // The option dialog is opened outside Run, so its errors are not reported by Run and
            // no redraw follows.
            tool.DropDownItems.Add("オプション設定(&O)...", null, delegate
            {
                using (FormOptionSetting form = new FormOptionSetting())
                {
                    form.ShowDialog(this);
                }
            });

            ToolStripMenuItem help = new ToolStripMenuItem("ヘルプ(&H)");
            help.DropDownItems.Add("バージョン情報(&A)", null, delegate
            {
                MessageBox.Show(this, string.Format("{0}\nバージョン {1}\n({2})\nCopyright {3}",
                    Program.PRODUCTNAME, Program.VERSION, VersionClass.GetVersion(), Program.COPYRIGHTYEAR), "バージョン情報");
            });
            menu.Items.AddRange(new ToolStripItem[] { file, convert, print, tool, help });

            listForms.Dock = DockStyle.Fill;
            // This also fires when ShowData replaces the DataSource, so ShowForm can run more than
            // once per redraw.
            listForms.SelectedIndexChanged += delegate { ShowForm(); };
            gridFields.Dock = DockStyle.Fill;
            tabDetails.Dock = DockStyle.Fill;

            SplitContainer body = new SplitContainer();
            body.Dock = DockStyle.Fill;
            body.Panel1.Controls.Add(listForms);
            SplitContainer right = new SplitContainer();
            right.Dock = DockStyle.Fill;
            right.Orientation = Orientation.Horizontal;
            // The right side is split top and bottom: single fields above, detail tables in tabs
            // below.
            right.Panel1.Controls.Add(gridFields);
            right.Panel2.Controls.Add(tabDetails);
            body.Panel2.Controls.Add(right);

            Controls.Add(body);
            // The menu is added after the fill container, so when docking is laid out it takes the
            // top edge first and the container fills the rest.
            Controls.Add(menu);
            MainMenuStrip = menu;
            Load += delegate
            {
                // The splitters are set on Load, when ClientSize has its final value, so the lower
                // split starts at half the real height.
                body.SplitterDistance = 240;
                right.SplitterDistance = ClientSize.Height / 2;
            };

            // Creating data in the constructor means D is never null once the form exists.
            NewData();
        }

        /// <summary>
        /// プログラムの DataManager を作ります: スキーマ、メッセージ、メニューデータ、年度・版・バージョン。
        /// </summary>
        internal static DataManager CreateDataManager()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            MessageManager messages;
            // MessageData.xml is read from the assembly's embedded resources, so it does not need
            // to exist as a file.
            using (Stream stream = assembly.GetManifestResourceStream("Hand.Fendevio.Shotoku22.MessageData.xml"))
            {
                messages = new MessageManager(stream);
            }
            // The schema path is taken next to the executable, not from the working directory.
            DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program.XSDSCHEMA),
                Program.CHRISTIAN_ERA, Program.NENDO, Program.VERSION, messages);

            MainMenuDataSet menuDataSet = new MainMenuDataSet();
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream("Hand.Fendevio.Shotoku22.MenuData.xml"), Encoding.UTF8))
            {
                menuDataSet.ReadXml(reader);
            }
            // Menu rows from the embedded MenuData.xml are added to the new manager's MainMenu
            // table, which ShowData then lists.
            MenuManager.AddMenuData(menuDataSet.Tables["MainMenu"], dm.T.Tables["MainMenu"]);

            // The edition, ban and version go into X_ fields, which ConvertKurikoshi keeps because
            // of its X_ prefix.
            dm["X_Nendo"].SS = dm.Edition.ToString();
            dm["X_Ban"].SS = dm.Ban;
            dm["X_Version"].SS = dm.Version;
            return dm;
        }

        /// <summary>印刷ドキュメントを作ります。</summary>
        internal static PrintClass CreatePrint(string id_, DataManager dm_)
        {
            switch (id_)
            {
                case "KOS011":
                    return new PrintHisaiKeisansho(id_, dm_);
                case "KOS021":
                    return new PrintZatsusonshitsuKeisansho(id_, dm_);
                case "KOB131":
                    return new PrintJyutaku(id_, dm_);
                case "KOB060":
                    return new PrintShotokuUchiwake(id_, dm_);
                case "KOB560":
                    return new PrintIryohi(id_, dm_);
                case "KOB050":
                    return new PrintZaisan(id_, dm_);
                case "KOB010":
                    return new PrintHeikin(id_, dm_);
                default:
                    // The default case takes every ID not listed above, so an unknown ID still
                    // gets a PrintJyoto document rather than an error.
                    return new PrintJyoto(id_, dm_);
            }
        }

        #region コマンド
        /// <summary>コマンドを実行し、失敗はメッセージで知らせて画面を表示し直します。</summary>
        private void Run(MethodInvoker command_)
        {
            try
            {
                command_();
            }
            catch (Exception e)
            {
                StringBuilder message = new StringBuilder();
                // The messages of the whole InnerException chain are joined one per line. A
                // wrapped conversion error shows its own text first, then the cause.
                for (Exception error = e; error != null; error = error.InnerException)
                {
                    message.AppendLine(error.Message);
                }
                MessageBox.Show(this, message.ToString(), Program.PRODUCTNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The redraw runs whether the command succeeded or not, so any changes made before a
            // failure are shown.
            ShowData();
        }

        private void NewData()
        {
            D = CreateDataManager();
            filePath = null;
            ShowData();
        }

        private void Open()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "所得税データ (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenFile(dialog.FileName);
                }
            }
        }

        /// <summary>ファイルを読み、バージョン間の更新をしてから表示します。</summary>
        internal void OpenFile(string path_)
        {
            DataManager dm = CreateDataManager();
            // Loading and conversion work on a new manager, and D and filePath change only after
            // both succeed, so a failed open inside Run leaves the previous data in place.
            dm.Load(path_);
            ConvertMain.Open(dm);
            D = dm;
            filePath = path_;
            ShowData();
        }

        private void Save()
        {
            if (filePath == null)
            {
                SaveAs();
                return;
            }
            // D.Save writes to the known path without a dialog.
            D.Save(filePath);
        }

        private void SaveAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "所得税データ (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // filePath changes only after Save returns, so a cancelled dialog or a failed
                    // save keeps the old path.
                    D.Save(dialog.FileName);
                    filePath = dialog.FileName;
                }
            }
        }

        private void Convert(ConvertType type_)
        {
            // Enum values other than these two do nothing here.
            switch (type_)
            {
                case ConvertType.繰越:
                    ConvertMain.Kurikoshi(D);
                    break;
                case ConvertType.変換:
                    ConvertMain.Henkan(D);
                    break;
            }
        }

        private void Preview(PrintClass document_)
        {
            // The document is disposed when the preview closes. Each render the preview starts
            // goes through OnBeginPrint, which resets the page cursor.
            using (document_)
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = document_;
                dialog.Text = document_.DocumentName;
                dialog.Size = new Size(900, 700);
                dialog.ShowDialog(this);
            }
        }
        #endregion

        #region 表示
        /// <summary>画面一覧を区分・表示順で表示します。</summary>
        private void ShowData()
        {
            Text = Program.PRODUCTNAME + " - " + (filePath == null ? "新規" : Path.GetFileName(filePath));
            // The current selection is saved before the DataSource is replaced and restored
            // afterwards, so a redraw keeps the same screen when its ID is still in the menu.
            object selected = listForms.SelectedValue;
            // Rows are sorted by KUBUN, then SORT, and deleted rows are left out.
            listForms.DataSource = new DataView(D.T.Tables["MainMenu"], "", "KUBUN, SORT", DataViewRowState.CurrentRows);
            listForms.DisplayMember = "NAME";
            listForms.ValueMember = "ID";
            if (selected != null)
            {
                listForms.SelectedValue = selected;
            }
            // Called directly as well, because after a new D is loaded the selected index may not
            // change, and the grids would otherwise keep showing the old manager's tables.
            ShowForm();
        }

        /// <summary>選んだ画面の項目 (ID がその画面の ID で始まる DATA 行) と明細テーブルを表示します。</summary>
        private void ShowForm()
        {
            // SelectedValue is null while nothing is selected, which clears the grid and leaves no
            // tabs.
            string id = listForms.SelectedValue as string;
            tabDetails.TabPages.Clear();
            if (id == null)
            {
                gridFields.DataSource = null;
                return;
            }
            // In DataView expressions, * is the wildcard and _ is literal. For KOB050 the filter
            // matches IDs beginning with KOB050_ and leaves out fields such as X_ ones.
            gridFields.DataSource = new DataView(D.T.Tables["DATA"], "ID LIKE '" + id + "_*'", "ID", DataViewRowState.CurrentRows);
            foreach (DataTable table in D.T.Tables)
            {
                int number;
                // Only names made of the screen ID plus an integer make a tab. For KOB560, KOB5601
                // qualifies. A table named exactly KOB050 leaves an empty rest that does not
                // parse, so it gets no tab.
                if (table.TableName.StartsWith(id) && int.TryParse(table.TableName.Substring(id.Length), out number))
                {
                    DataGridView grid = new DataGridView();
                    grid.Dock = DockStyle.Fill;
                    // The sort needs every detail table shown here to have a VIEWIDX column.
                    grid.DataSource = new DataView(table, "", "VIEWIDX", DataViewRowState.CurrentRows);
                    TabPage page = new TabPage(table.TableName);
                    page.Controls.Add(grid);
                    tabDetails.TabPages.Add(page);
                }
            }
        }
        #endregion
    }
}
