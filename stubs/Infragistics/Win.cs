// Stand-in, written from its callers only, for the Infragistics.Win enums that
// FormOptionSetting names. The control suite is served by no registry here.
namespace Infragistics.Win
{
    /// <summary>ツールチップの画像の種類 (既定のみ)</summary>
    public enum ToolTipImage
    {
        Default
    }

    /// <summary>既定値を持てる真偽値 (既定のみ)</summary>
    public enum DefaultableBoolean
    {
        Default
    }
}
