/*
 * Allows only one running instance. A named system mutex is created while Program initializes, and
 * only the process that created it runs the main form. A second launch shows an "already running"
 * warning in a language chosen from the UI culture, then exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace DrabeFen {
    static class Program {
        /// <summary>
        /// Static initializers run in text order, so this call fills newMutexCreated through the
        /// out argument. That field has no initializer of its own, so it keeps the value.
        /// </summary>
        private static Mutex m = new Mutex(true, "8882", out newMutexCreated);

        private static bool newMutexCreated;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            if (newMutexCreated) {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain(args));
            }
            else {
                // 程序已在运行时给出提示，程序退出
                CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
                // zh-TW is left out of this list so that it gets the traditional-character message
                // below.
                if ((ci.Name == "zh-CN") || (ci.Name == "zh-HK") || (ci.Name == "zh-MO") || (ci.Name == "zh-Hans") || (ci.Name == "zh-SG") || (ci.Name == "zh-Hant")) {
                    MessageBox.Show("罗盘本地服务程序已经在运行!", "警告");
                }
                else if (ci.Name == "zh-TW") {
                    MessageBox.Show("羅盤本地服務程式已經在運行!", "警告");
                }
                else {
                    MessageBox.Show("Pms Local Interface is already running", "Warning");
                }
            }
        }
    }
}
