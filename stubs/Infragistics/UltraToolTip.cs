// Stand-in, written from its callers only, for the Infragistics tooltip manager that
// FormOptionSetting uses. It hands the text on to a plain Windows Forms ToolTip.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>コントロールに付けるツールチップの情報</summary>
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
        }

        public string ToolTipText { get; set; }
    }

    /// <summary>ツールチップをコントロールに付けるコンポーネント</summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            toolTip.SetToolTip(control, info.ToolTipText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
