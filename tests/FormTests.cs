/*
 * Drives the program's real windows on a display: the option dialog, the guard against a second
 * run, and the main window. Each window test shows a form and calls Application.DoEvents so layout
 * and data binding happen. It then looks up controls by name and clicks or sets them as a user
 * would. The option test changes the stored test-print setting, so it reads the value first and
 * writes it back in a finally block, keeping the setting the same for later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Shotoku22;
using Xunit;

namespace Shotoku22.Tests
{
    /// <summary>ウィンドウを開くテスト (Xvfb の上で実行します)</summary>
    public class FormTests
    {
        /// <summary>
        /// Searches every descendant because the second argument is true; Single throws unless
        /// exactly one control has the name, so a renamed or duplicated control fails the test
        /// instead of a wrong one being used.
        /// </summary>
        private static T Find<T>(Control parent_, string name_) where T : Control
        {
            return (T)parent_.Controls.Find(name_, true).Single();
        }

        [Fact]
        public void OptionSettingSavesOnOkAndDropsOnCancel()
        {
            // Kept so the finally block can restore the stored value even when an assertion
            // throws.
            bool original = OptionSetting.Load().テスト印刷;
            try
            {
                using (FormOptionSetting form = new FormOptionSetting())
                {
                    form.Show();
                    Application.DoEvents();
                    TreeView tree = Find<TreeView>(form, "ultraTree1");
                    Assert.Equal("印刷設定", tree.Nodes[0].Text);
                    // The tooltip is reached by reflection, first through the non-public
                    // ultraToolTipManagerBase field declared on FormOptionSettingBase, then
                    // through that object's non-public toolTip field. If either field is renamed,
                    // GetField returns null and the following GetValue call throws.
                    object manager = typeof(FormOptionSettingBase).GetField("ultraToolTipManagerBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    ToolTip tip = (ToolTip)manager.GetType().GetField("toolTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
                    Assert.Equal("設定したい項目を選択してください", tip.GetToolTip(tree));

                    Find<CheckBox>(form, "テスト印刷").Checked = true;
                    Find<Button>(form, "buttonOK").PerformClick();
                }
                // A DrawClass built after OK is expected to report IsTest, which shows that OK
                // stored the checked box where printing reads it.
                Assert.True(new DrawClass("KOB133", "ShotokuPrn22.dll", TestData.New()).IsTest);

                using (FormOptionSetting form = new FormOptionSetting())
                {
                    form.Show();
                    Find<CheckBox>(form, "テスト印刷").Checked = false;
                    // Cancel after unchecking must leave the stored value true, as the next
                    // assertion checks.
                    Find<Button>(form, "buttonCancel").PerformClick();
                }
                Assert.True(OptionSetting.Load().テスト印刷);
            }
            finally
            {
                new OptionSetting { テスト印刷 = original }.Save();
            }
        }

        [Fact]
        public void SecondExecutionIsRefused()
        {
            // A fresh GUID keeps this name apart from other runs, so the first call reports no
            // duplicate and the second call with the same name reports one.
            string name = "Shotoku22.Tests " + Guid.NewGuid();
            Assert.False(Utility.IsDuplexExecution(name));
            Assert.True(Utility.IsDuplexExecution(name));
        }

        [Fact]
        public void MainWindowListsTheFormsAndOpensAFile()
        {
            // One known value is saved to a temporary XML file so that opening it can be checked
            // in the grid.
            DataManager saved = TestData.New();
            saved["KOB050_T_1_3_1"].S = "12345";
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            saved.Save(path);

            using (FormMain form = new FormMain())
            {
                form.Show();
                Application.DoEvents();
                // The list is expected to show one item for each row of the MainMenu table.
                Assert.Equal(saved.T.Tables["MainMenu"].Rows.Count, form.listForms.Items.Count);
                Assert.StartsWith(Program.PRODUCTNAME, form.Text);

                // Opening the file and then selecting KOB050 should fill the grid with the saved
                // "12345" and end the title with the file name.
                form.OpenFile(path);
                form.listForms.SelectedValue = "KOB050";
                Application.DoEvents();
                Assert.Contains(form.gridFields.Rows.Cast<DataGridViewRow>(), r => "12345".Equals(r.Cells["VALUE"].Value));
                Assert.EndsWith(Path.GetFileName(path), form.Text);
            }
            File.Delete(path);
        }
    }
}
