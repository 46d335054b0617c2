/*
 * Holds shared constants and starts the program: Main enables visual styles, picks GDI text
 * rendering and runs the message loop until the main form closes.
 */
using System;
using System.Media;
using System.Windows.Forms;

namespace AllLaunch {
    static class APL {
        public const string TITLE = "まとめて起動";
        public const string VERSION = "2.1.0";

        public const int MAX_LIST_NUM = 10;
        public const int MAX_TITLE_NUM = 3;
        public const int MAX_WAIT_IDLE = 5000;

        public const String XML_SOFT_NAME = @"\SoftManage.xml";
        public const String XML_CONFIG_NAME = @"\Config.xml";
        public const String MANUAL = @"【まとめて起動】取扱説明書.pdf";

        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // Must run before the first window is created, otherwise it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
