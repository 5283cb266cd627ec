// Stand-in, written from its callers only, for the Infragistics tree control that
// FormOptionSettingBase shows: a Windows Forms TreeView that accepts BeginInit and EndInit.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : TreeView, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
