/*
 * Builds the option dialog entirely in code: a tree docked on the left, a settings panel filling
 * the rest, and an OK/Cancel strip at the bottom. The form reads OptionSetting once when it is
 * created and copies テスト印刷 into the check box. Only OK copies the check box back and saves; Cancel
 * and closing the window leave the saved file as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// オプション設定画面の基本クラス。左のツリーで設定項目を選び、右にその設定を表示します。
    /// ＯＫで保存し、キャンセルで破棄します。
    /// </summary>
    public class FormOptionSettingBase : Form
    {
        protected UltraTree ultraTree1;
        protected UltraToolTipManager ultraToolTipManagerBase;
        /// <summary>
        /// Field initializers run before the constructor body, so the stored value is available
        /// when the check box is set up.
        /// </summary>
        private readonly OptionSetting setting = OptionSetting.Load();
        private readonly Panel panelPrint = new Panel();
        private readonly CheckBox checkTestPrint = new CheckBox();

        public FormOptionSettingBase()
        {
            Text = "オプション設定";
            StartPosition = FormStartPosition.CenterParent;

            ultraToolTipManagerBase = new UltraToolTipManager();
            ultraTree1 = new UltraTree();
            ultraTree1.Name = "ultraTree1";
            ultraTree1.Dock = DockStyle.Left;
            ultraTree1.Width = 240;
            ultraTree1.HideSelection = false;
            ultraTree1.Nodes.Add("印刷設定", "印刷設定").Tag = panelPrint;
            // The print panel is visible only while the selected node is tagged with it; selecting
            // any other node hides the panel.
            ultraTree1.AfterSelect += delegate(object sender, TreeViewEventArgs e) { panelPrint.Visible = e.Node.Tag == panelPrint; };

            checkTestPrint.Name = "テスト印刷";
            checkTestPrint.Text = "テスト印刷";
            checkTestPrint.AutoSize = true;
            checkTestPrint.Location = new Point(16, 16);
            checkTestPrint.Checked = setting.テスト印刷;
            panelPrint.Dock = DockStyle.Fill;
            panelPrint.Controls.Add(checkTestPrint);

            Button buttonOK = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "ＯＫ(&O)";
            buttonOK.Click += delegate
            {
                setting.テスト印刷 = checkTestPrint.Checked;
                setting.Save();
                DialogResult = DialogResult.OK;
                Close();
            };
            Button buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "キャンセル";
            buttonCancel.Click += delegate
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 40;
            buttons.Controls.Add(buttonCancel);
            // With a right-to-left flow, the first control added sits at the right edge, so Cancel
            // ends up to the right of OK.
            buttons.Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // Docking is laid out from the last control added back to the first. The bottom strip
            // and then the left tree claim their space before the Fill panel takes what is left.
            Controls.Add(panelPrint);
            Controls.Add(ultraTree1);
            Controls.Add(buttons);
            ultraTree1.SelectedNode = ultraTree1.Nodes[0];
        }

        /// <summary>旧書式を使うか (プログラムが InitializeComponent の前に設定します)</summary>
        public bool IsUseOldMahoujin { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip manager is not in Controls, so the form disposes it here.
                ultraToolTipManagerBase.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
