/*
 * Starts the desktop application: unless Utility.IsDuplexExecution reports true for the product
 * name, it opens a separate splash program through the Windows shell, then sets up Windows Forms
 * rendering and runs the main form; the constants hold edition, year and library identifiers.
 */
#region -- Using ---------------------------------------------------
using System;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using System.Runtime.InteropServices;
#endregion

namespace Hand.Fendevio.Shotoku22{

	/// <summary>
	/// アプリケーションのメイン エントリ ポイントを含みます。
	/// </summary>
	internal static class Program{

        /// <summary>
        /// 直前の２０１０年バージョン
        /// </summary>
        public const int CHRISTIAN_ERA      = 2010;

        public const string OLDCHRISTIAN_ERA = "2009";

        /// <summary>ラムダＤＬＬのバージョン</summary>
        public const string LAMBDADLLVERSION = "3.0.4.1";
        public const string COMMONDLLVERSION = "3.0.3.0";
        public const string SHAREDDLLVERSION = "3.0.2.1";

        public const string DENSHIDLLVERSION = "2.0.6.0";

        public const string COPYRIGHTYEAR = "2011-2012";

        public const string TEISYUTSUYEAR = "23";

		/// <summary>所得税申告で使用するDLL</summary>
		public const string MAHOSHAREDDLL   = "MahoujinShared22.dll";
		/// <summary>印刷用のDLL</summary>
		public const string PRINTDLL        = "ShotokuPrn22.dll";
		/// <summary>XSDSCHEMAファイル</summary>
		public const string XSDSCHEMA       = "Shotoku2010.xsd";
		/// <summary>年度数</summary>
		public const string NENDO           = "22";
		public const string OLDNENDO        = "21";

		/// <summary>システム名</summary>
		public const string PRODUCTNAME     = "魔法陣 所得税 平成22年度版";
		/// <summary>exe名</summary>
		public const string EXE             = "Shotoku22.exe";
        /// <summary>バージョン</summary>
        public const string VERSION = "2.0";

        /// <summary>
        /// Main ignores the returned handle, so a failed splash launch does not stop startup.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern IntPtr ShellExecute(IntPtr hWnd, string lpVerb, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(){

            // When the check returns true, Main returns without showing any window.
            if(!Utility.IsDuplexExecution(Program.PRODUCTNAME)) {
                // The verb "open" with show command 5 (SW_SHOW) starts Splash.exe as its own
                // process without waiting for it.
                ShellExecute(IntPtr.Zero, "open", "Splash.exe",null,null,5);
                Application.EnableVisualStyles();
                // This must run before any window exists, or Windows Forms throws
                // InvalidOperationException.
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until FormMain closes, and then the process ends.
                Application.Run(new FormMain());
            }
		}

	}
}
