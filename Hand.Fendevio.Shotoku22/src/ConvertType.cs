/*
 * Declares ConvertType, an enum with two members, 繰越 and 変換.
 */
namespace Hand.Fendevio.Shotoku22
{
    using Lambda;
    using System.Windows.Forms;

    public enum ConvertType
    {
        /// <summary>
        /// Values are implicit: 繰越 is 0 (the default), 変換 is 1.
        /// </summary>
        繰越,
        変換
    }
}
