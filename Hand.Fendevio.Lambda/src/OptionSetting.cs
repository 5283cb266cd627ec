/*
 * Stores the single option テスト印刷 as a small XML file under the user's application data folder.
 * Load reads the file again on every call, so the option dialog and DrawClass each see the value
 * saved at the moment they load it.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// オプション設定。利用者のアプリケーションデータフォルダに XML で保存します。
    /// </summary>
    public class OptionSetting
    {
        /// <summary>テスト印刷 (印刷設定)</summary>
        public bool テスト印刷 { get; set; }

        private static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hand.Fendevio", "OptionSetting.xml");
            }
        }

        /// <summary>保存されている設定を読みます。無ければ既定値です。</summary>
        public static OptionSetting Load()
        {
            OptionSetting setting = new OptionSetting();
            if (File.Exists(FilePath))
            {
                // A missing element reads as false. Text that is not a valid xs:boolean makes the
                // cast throw FormatException.
                setting.テスト印刷 = (bool?)XDocument.Load(FilePath).Root.Element("テスト印刷") ?? false;
            }
            return setting;
        }

        /// <summary>設定を保存します。</summary>
        public void Save()
        {
            // Creates the folder first so that saving works on first use.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            new XDocument(new XElement("OptionSetting", new XElement("テスト印刷", テスト印刷))).Save(FilePath);
        }
    }
}
