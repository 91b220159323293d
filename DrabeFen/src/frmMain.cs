/*
 * Main window of the print service, which also holds the program-wide configuration in public
 * static fields read by other classes. The constructor creates working folders, loads settings and
 * applies the UI language. When no local settings exist, it fetches them from a server by MAC
 * address. On first show the form either forces the options dialog or starts the listener threads,
 * checks for a newer version, refreshes templates and applies a pending update copy. Worker
 * threads reach the window only through the P-prefixed methods, which marshal onto the UI thread
 * with BeginInvoke.
 */
using System;
using System.IO;
using System.Data;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using FastReport;
using FastReport.Utils;
using log4net;


using DrabeFen.classes;

namespace DrabeFen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Static handle to the single form instance, assigned in the constructor so other classes
        /// can reach it without a reference.
        /// </summary>
        public static frmMain pMainForm=null;

        #region 数据成员
        /// <summary>
        /// Set by StartSvr after the listener thread starts. It blocks a second listener and
        /// selects the running or stopped status text.
        /// </summary>
        public static bool IsThreading = false;
        public static bool ImmeStop = false;
        /// <summary>
        /// Set just before Close when a restart is confirmed, so FormClosing relaunches the program
        /// instead of asking about exit.
        /// </summary>
        public static bool InRestart = false;
        /// <summary>
        /// Startup folder with a trailing backslash, filled in by InitForm. The four folder fields
        /// below start as bare names and are made absolute there.
        /// </summary>
        public static string FAppPath = "";

        public static string FStandardDir = "standard";
        public static string FCustomDir = "custom";
        public static string FTempDir = "temp";
        public static string FLogDir = "log";

        /// <summary>
        /// Replaced only by SetFormLanguage, and only when no settings were loaded.
        /// </summary>
        public static string FCultureName = "zh-CN";
        /// <summary>
        /// UpdateMainFormLanguage treats any value other than "简体中文" as English.
        /// </summary>
        public static string FLanguage = "简体中文";

        /// <summary>
        /// Empty or blank means the default printer, shown as "(默认)" or "(default)" in status
        /// texts.
        /// </summary>
        public static string FPrintName = "";
        /// <summary>
        /// Defaults used when no settings load; ReadConfig overwrites them from the setting object.
        /// </summary>
        public static int FPort = 8882;

        public static string FSysMdDir = "";


        public static bool FUseStandardTemplate = true;

        public static string FHotelId = "";

        public static bool FChat = false;
        public static int FChatPort = 8876;
        /// <summary>
        /// Seconds a chat balloon stays visible; ShowChatMessage multiplies by 1000, so 60 becomes
        /// 60000 ms.
        /// </summary>
        public static int FChatMessageTTL = 60;

        public static bool FDebug = false;

        public static string FMacAddress = "";

        public static bool FIsLowerOsVersion = false;

        #endregion

        /// <summary>
        /// True when the first start argument is "AutoUpdate". frmMain_Shown then copies pending
        /// update files and uploads the machine config.
        /// </summary>
        private bool NeedCopyUpdateFiles;
        /// <summary>
        /// Source of the XML whose Version and optional Flag nodes CheckProgramUpdate reads.
        /// </summary>
        private string serverUpdateXmlUrl = "http://update-files.example/report%2Fupdate%2FUpdate.xml";
        /// <summary>
        /// Stays null when neither the local file nor the server yields settings; the language,
        /// first-run and startup logic branch on that.
        /// </summary>
        private Setting setting;

        #region 构造函数
        public frmMain(string[] args) {
            InitializeComponent();
            pMainForm = this;
            //初始化窗口
            InitForm();

            //初始化日志接收类
            new ErrClass().KeepUp();
                       
            // Runs after InitForm so the folders exist. The setting it loads supplies the
            // language, port and printer used by the steps below.
            ReadConfig();

            ReadMachineInfo();

            SetFormLanguage();//必须在ReadConfig后面

            SetPanel();

            // Only the first argument is checked, for example "AutoUpdate"; any other value is
            // ignored.
            if (args.Length >= 1) {
                if (args[0] == "AutoUpdate") {
                    NeedCopyUpdateFiles = true;
                }
            }
        }
        #endregion

        #region 业务代码

        // 读取配置文件并进行相应设置
        private void ReadConfig() {
            // A null result means there is no local setting. The server is then asked, by MAC
            // address, whether it stores a configuration, and a downloaded one is loaded the same
            // way.
            setting = SettingManager.GetInstance().LoadSetting();
            if (setting == null) {
                //从服务器下载配置文件并加载
                string mac = Computer.GetInstance().GetMacAddress();
                // Skips the server entirely when the MAC lookup returns "unknow".
                if (mac != "unknow") {
                    bool flag = ReportManager.GetInstance().HaveConfigOnServer(mac);
                    if(flag) {
                        ReportManager.GetInstance().DownloadMachineConfig(mac);
                        setting = SettingManager.GetInstance().LoadSetting();
                    }
                }
            }

            // With no setting from either source the static defaults stay in effect, and
            // frmMain_Shown sends the user to the options dialog.
            if(setting != null) {
                FPrintName = setting.PrintName;
                FPort = setting.Port;
                FChat = setting.Chat;
                FChatPort = setting.Chatport;
                FDebug = setting.Debug;
                FHotelId = setting.HotelId;
                FLanguage = setting.Language;
            }
        }

        private void SetPanel() {
            // The four-part assembly version shown here is also copied into the About dialog.
            stbAssemblyVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void InitForm() {
            FAppPath = Application.StartupPath;
            // Adds a trailing backslash only when missing. For example, C:\App becomes C:\App\,
            // giving FLogDir C:\App\log.
            if (FAppPath.Substring(FAppPath.Length - 1, 1) != @"\")
                FAppPath = FAppPath + @"\";

            FStandardDir = FAppPath + "standard";
            FCustomDir = FAppPath + "custom";
            FTempDir = FAppPath + "temp";
            FLogDir = FAppPath + "log";

            // CheckDir creates only missing folders, so repeated starts leave existing ones
            // untouched.
            CheckDir(FStandardDir);
            CheckDir(FCustomDir);
            CheckDir(FTempDir);
            CheckDir(FLogDir);
        }

        private void ReadMachineInfo() {
            Version vClient = Environment.OSVersion.Version;
            Version vServerLower = new Version("6.0");  // >= 6.0 WINVISTA
            // Anything comparing above 6.0 counts as not lower. The parsed 6.0 has no build part,
            // so an OS version such as 6.0.6000 already compares greater.
            if (vClient.CompareTo(vServerLower) > 0) {
                FIsLowerOsVersion = false;
            }
            else {
                FIsLowerOsVersion = true;
            }
        }

        private void SetFormLanguage() {
            if (setting == null) {
                // 初始化语言
                CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
                // Every listed Chinese culture, zh-TW included, maps to simplified Chinese;
                // everything else falls back to English.
                if ((ci.Name == "zh-CN") || (ci.Name == "zh-TW") || (ci.Name == "zh-HK") || (ci.Name == "zh-MO") || (ci.Name == "zh-Hans") || (ci.Name == "zh-SG") || (ci.Name == "zh-Hant"))
                    FLanguage = "简体中文";

                else
                    FLanguage = "English";
                FCultureName = ci.Name;
            }
            // Runs even when a setting was loaded, so the language stored in it is applied.
            UpdateMainFormLanguage(FLanguage);
        }

        private void CheckDir(string Dir) {
            if (!Directory.Exists(Dir)) {
                Directory.CreateDirectory(Dir);
            }
        }
        #endregion

        #region 界面设置

        private void mnuNew_Click(object sender, EventArgs e) {
            frmTemplate f = new frmTemplate();
            f.ShowDialog();
        }

        private void mnuClose_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion

        #region 其它方法
        /*线程外调用状态栏文字*/
        public void PSetmmLog(string text) {
            // BeginInvoke queues the call on the UI thread and returns at once, so worker threads
            // never touch mmLog directly. It needs the window handle to exist already.
            SetmmLogInvoke sgi = new SetmmLogInvoke(this.SetmmLog);
            BeginInvoke(sgi, new object[] { text });
        }

        /*线程外调用日志*/
        public void PWriteLog(string text, bool showed) {
            // Same asynchronous hand-off as PSetmmLog, carrying both arguments.
            SetWriteLog sgi = new SetWriteLog(this.WriteLog);
            BeginInvoke(sgi, new object[] { text, showed});
        }

        /*线程外调用 托盘图标显示消息*/
        public void PShowChatMessage(string text) {
            // Reuses the one-string delegate type to marshal the balloon tip onto the UI thread.
            SetmmLogInvoke sgi = new SetmmLogInvoke(this.ShowChatMessage);
            BeginInvoke(sgi, new object[] { text });
        }

        private void ShowChatMessage(string text) {
            niMain.ShowBalloonTip(FChatMessageTTL * 1000, this.Text, text, ToolTipIcon.Info);
        }

        /*线程调用 写日志*/
        private void WriteLog(string text, bool showed) {
            // Every message goes to log4net. Only messages flagged showed also reach the on-screen
            // box, prefixed with a timestamp in FuncClass's format.
            logger.Info(text);
            if (showed) {
                string temp = DateTime.Now.ToString(FuncClass.FmtDateTime()) + " " + text;
                this.SetmmLog(temp);
            }
        }


        /*处理文件操作状态栏文字*/
        private void SetmmLog(string text) {
            this.mmLog.AppendText(text);
            this.mmLog.AppendText("\r\n");

            // 清理日志
            if (mmLog.Lines.Length > 500) {
                // Once past 500 lines, the box is rebuilt from lines[400] up to lines[len-2]. For
                // example, at 501 lines indices 400 to 499 are kept, about 100 lines. Splitting on
                // '\n' leaves each kept line's '\r' in place.
                int len = mmLog.Lines.Length;
                string sline = mmLog.Text;
                string[] lines = sline.Split('\n');
                mmLog.Clear();
                for (int i = 400; i < len - 1; i++) {
                    this.mmLog.AppendText(lines[i] + "\n");
                }
            }
        }

        /*线程外调用开启服务*/
        private void StartSvr() {
            // The flag check stops repeated calls from starting a second listener on the same
            // port.
            if (!IsThreading) {
                // 开启侦听服务
                SocketClass Sc = new SocketClass();
                Thread ListenTd = new Thread(new ThreadStart(Sc.StartReceive));
                // Apartment state must be set before Start; the listener runs as an STA thread.
                ListenTd.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive once the form's message loop
                // ends.
                ListenTd.IsBackground = true;
                ListenTd.Start();

                // SetControlEnabled reads IsThreading, so the flag is set first to make it show
                // the running text.
                IsThreading = true;
                ImmeStop = false;
                // 控件状态
                this.SetControlEnabled();
            }
        }

        /*线程外调用开启消息服务*/
        public void StartChatSvr() {
            // The chat listener starts only when chat is enabled in the loaded setting.
            if (FChat) {
                ChatClass CC = new ChatClass();
                Thread ChatListenTd = new Thread(new ThreadStart(CC.StartReceive));
                ChatListenTd.IsBackground = true;
                ChatListenTd.Start();
            }
        }

        public void PSetControlEnabled() {
            SetControlEnabledInvoke sgi = new SetControlEnabledInvoke(this.SetControlEnabled);
            // Empty argument array because SetControlEnabled takes no parameters.
            BeginInvoke(sgi, new object[] { });
        }

        /*设置控件状态*/
        private void SetControlEnabled() {
            string str = "";
            // Example: running in Chinese on port 8882 with no printer gives "服务已启动(8882)
            // 打印机:(默认)". The chat suffix is added when enabled.
            if (IsThreading) {
                str = "服务已启动(" + FPort.ToString() + ")  打印机:";
                if (FLanguage == "English") {
                    str = "Print Service(" + FPort.ToString() + ")  Printer:";
                }
                this.stpSvrInfo.Text = str;
                if (FPrintName.Trim() == "") {
                    str = "(默认)";
                    if (FLanguage == "English") {
                        str = "(default)";
                    }
                    this.stpSvrInfo.Text = this.stpSvrInfo.Text + str;
                }
                else {
                    this.stpSvrInfo.Text = this.stpSvrInfo.Text + FPrintName;
                }

                // Only the running branch mentions the chat port; the stopped text never does.
                if (FChat) {
                    str = "  消息服务(" + FChatPort.ToString() + ")";
                    if (FLanguage == "English") {
                        str = "   Chat Service(" + FChatPort.ToString() + ")";
                    }
                    this.stpSvrInfo.Text = this.stpSvrInfo.Text + str;
                }
            }                
            else {
                str = "服务已停止  打印机:";
                if (FLanguage == "English") {
                    str = "Service stoped, Printer:";
                }
                this.stpSvrInfo.Text = str;
                if (FPrintName.Trim() == "") {
                    str = "(默认)";
                    if (FLanguage == "English") {
                        str = "(default)";
                    }
                    this.stpSvrInfo.Text = this.stpSvrInfo.Text + str;
                }
                else {
                    this.stpSvrInfo.Text = this.stpSvrInfo.Text + FPrintName;
                }
            }            
        }
        #endregion

        private void frmMain_SizeChanged(object sender, EventArgs e) {
            // Minimizing hides the window to the tray icon and removes it from the taskbar;
            // niMain_MouseClick brings it back.
            if (WindowState == FormWindowState.Minimized) {
                this.Hide();
                ShowInTaskbar = false;
            }
            else {
                ShowInTaskbar = true;
            }
        }

        private void niMain_MouseClick(object sender, MouseEventArgs e) {
            // Makes the window visible again before restoring its state, since minimizing hid it.
            Visible = true;
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        private void mnuAbout_Click(object sender, EventArgs e) {
            dlgforms.frmAbout f = new dlgforms.frmAbout();
            f.lblApp.Text = Text;
            f.lblVersion.Text = stbAssemblyVersion.Text;
            f.ShowDialog();
        }

        private void mnuOption_Click(object sender, EventArgs e) {
            dlgforms.frmConfig f = new dlgforms.frmConfig();
            // A restart is offered only when the options dialog returns Yes and the user then
            // confirms.
            if (f.ShowDialog() == DialogResult.Yes) {
                string hNotice = "确定要重新启动程序吗？";
                if (FLanguage == "English") {
                    hNotice = "Are you want to restart the program?";
                }
                string hTitle = "警告";
                if (FLanguage == "English") {
                    hTitle = "Warning";
                }
                if (MessageBox.Show(hNotice, hTitle, MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    // Lets FormClosing skip the exit confirmation and relaunch instead.
                    InRestart = true;
                    this.Close();
                }
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
            if (InRestart) {
                // 重启
                Application.ExitThread();
                Process.Start(Assembly.GetExecutingAssembly().Location);
            }
            else {
                string hNotice = "确定要退出程序吗？退出后罗盘系统将无法打印单据！";
                if (FLanguage == "English") {
                    hNotice = "Do you want to exit the program? If exits, the pms software can not print native reports!";
                }
                string hTitle = "警告";
                if (FLanguage == "English") {
                    hTitle = "Warning";
                }
                // Any answer other than Yes cancels the close and keeps the print service running.
                if (MessageBox.Show(hNotice, hTitle, MessageBoxButtons.YesNo) != DialogResult.Yes) {
                    e.Cancel = true;
                }
            }
        }

        private void frmMain_Shown(object sender, EventArgs e) {
            // No settings yet: the user is prompted and sent to the options dialog, and no
            // listener is started on this path.
            if(setting == null) {
                string hNotice = "首次运行程序时请进行配置";
                if (FLanguage == "English") {
                    hNotice = "You should finish the configuration on the fist start up.";
                }
                string hTitle = "提示";
                if (FLanguage == "English") {
                    hTitle = "Prompt";
                }

                MessageBox.Show(hNotice, hTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                mnuOption_Click(mnuOption, new EventArgs());
            }
            else {
                // The listeners start before the update check, because accepting an update
                // terminates this process.
                StartSvr();
                StartChatSvr();
                CheckProgramUpdate();
                UpdateReports();
                ReportUtils.SetReportLanguage(FLanguage);

                // Set only when started with the "AutoUpdate" argument.
                if (NeedCopyUpdateFiles) {
                    // 按新的模板更新业务文件
                    try {
                        // 先杀死自动更新进程
                        Process[] processes = Process.GetProcessesByName("AutoUpdate");
                        // Kills every process named AutoUpdate before any file is copied.
                        foreach (Process process in processes) {
                            process.Kill();
                        }

                        // 复制更新文件
                        string parentDir = Directory.GetParent(FAppPath).Parent.FullName;
                        // "update" is resolved against the current working directory, not
                        // FAppPath. Its contents are copied over the parent of the application
                        // folder.
                        if (Directory.Exists("update")) {
                            directoryCopy("update", parentDir);
                        }
                        // 删除临时文件夹
                        if (Directory.Exists("update")) {
                            Directory.Delete("update", true);
                        }
                    }
                    catch(Exception ex) {
                        // A failure anywhere in the kill, copy or delete steps is only logged. The
                        // config upload below still runs.
                        logger.Error("",ex);
                    }
                    // 上传机器配置到服务器
                    ReportManager.GetInstance().SaveMachineConfigOnOss();
                }
            }
        }
        #region 语言设置
        private void mnuEnglish_Click(object sender, EventArgs e) {
            FLanguage = "English";
            UpdateMainFormLanguage(FLanguage);
            // The report language is switched along with the window texts so both stay the same.
            ReportUtils.SetReportLanguage(FLanguage);
        }

        private void mnuChineseSimplified_Click(object sender, EventArgs e) {
            FLanguage = "简体中文";
            UpdateMainFormLanguage(FLanguage);
            ReportUtils.SetReportLanguage(FLanguage);
        }

        private void UpdateMainFormLanguage(string lang) {
            switch (lang) {
                case "简体中文":
                    // "简体中文" selects zh-CHS resources; any other value selects en-US.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
                    break;
                default:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    break;
            }
            // rm uses the thread UI culture just set, so each text is read from the matching
            // localized resources.
            this.Text = rm.GetString("$this.Text");
            this.mnuTool.Text = rm.GetString("mnuTool.Text");
            this.mnuOption.Text = rm.GetString("mnuOption.Text");
            this.mnuNew.Text = rm.GetString("mnuNew.Text");
            this.mnuLang.Text = rm.GetString("mnuLang.Text");
            this.mnuTemplate.Text = rm.GetString("mnuTemplate.Text");
            this.mnuAbout.Text = rm.GetString("mnuAbout.Text");
            this.mmHelp.Text = rm.GetString("mmHelp.Text");
            this.mnuClose.Text = rm.GetString("mnuClose.Text");
            this.stpSvrInfo.Text = rm.GetString("stpSvrInfo.Text");
            this.linkUpdateReports.Text = rm.GetString("linkUpdateReports.Text");
            // stpSvrInfo was just overwritten with its resource text, so the live status line is
            // rebuilt here.
            SetControlEnabled();
        }

        private ResourceManager rm = new ResourceManager(typeof(frmMain));
        #endregion

        private void linkUpdateReports_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Clears the standard template folder first, so the update that follows starts from an
            // empty set.
            ReportManager.GetInstance().ClearReports(FStandardDir);
            UpdateReports();
        }

        private void UpdateReports() {
            // 打开进度窗口
            string hProgress = "更新系统模板";
            if (FLanguage == "English") {
                hProgress = "Updating Reports";
            }
            // The progress window is shown non-modally, so execution continues straight into the
            // update call.
            frmProgress f = new frmProgress(hProgress);
            f.Show();

            ReportManager.GetInstance().UpdateReports(FHotelId);
        }

        private void CheckProgramUpdate() {
            Boolean needToUpdate = false;
            try {
                // 判断是否需要更新本地程序文件
                // 1、根据文件版本判断是否要更新
                // 2、判断当前机器是否属于更新范围
                WebClient wbClient = new WebClient();
                // Download, XML or version-parse errors all land in the catch and are only logged,
                // so startup continues.
                string version_xml = wbClient.DownloadString(serverUpdateXmlUrl);
                XmlDocument updateXmlDoc = new XmlDocument();
                updateXmlDoc.LoadXml(version_xml);
                XmlElement root = updateXmlDoc.DocumentElement;
                string updateVersion = root.SelectSingleNode("Version").InnerText.Trim();
                string localVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (new Version(updateVersion).CompareTo(new Version(localVersion)) > 0) {
                    string macFlag = "";
                    string mac = Computer.GetInstance().GetMacAddress();
                    XmlNode nd = root.SelectSingleNode("Flag");
                    if(nd != null) {
                        macFlag = nd.InnerText.Trim();
                    }
                    // A missing or empty Flag node means every machine qualifies.
                    if (macFlag == "") {
                        needToUpdate = true;
                    }
                    else {
                        // Flag is a comma-separated list of MAC prefixes. For example, "AB,CD"
                        // accepts a MAC starting with CD; empty entries are dropped and matching
                        // is ordinal.
                        string[] flags = macFlag.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string flag in flags) {
                            if(mac.StartsWith(flag, StringComparison.Ordinal)) {
                                needToUpdate = true;
                                break;
                            }
                        }
                    }
                }

                if (needToUpdate) {
                    string hInfo = "检测到服务器有新版本，是否立即升级？";
                    if (FLanguage == "English") {
                        hInfo = "Your program has new version now, Do you want to update immediately?";
                    }

                    string hTitle = "提示";
                    if (FLanguage == "English") {
                        hTitle = "Infomation";
                    }
                    if (MessageBox.Show(hInfo, hTitle, MessageBoxButtons.YesNo) == DialogResult.Yes) {
                        StartAutoUpdate();
                    }
                }
            }
            catch(Exception e) {
                logger.Error("", e);
            }
        }

        private void StartAutoUpdate() {
            try {
                // FAppPath ends in a backslash, so GetParent returns the application folder itself
                // and .Parent gives the folder above it. For example, C:\x\app\ gives C:\x.
                string parentDir = Directory.GetParent(FAppPath).Parent.FullName;
                Process process = new Process();
                process.StartInfo.Arguments = "Main";
                process.StartInfo.WorkingDirectory = parentDir;
                process.StartInfo.FileName = Path.Combine(parentDir, "PmsLocalInterface.exe");
                process.Start();
                // The process ends right after launching the updater; a launch failure reaches the
                // catch instead and the program keeps running.
                Environment.Exit(0);
            } catch(Exception e) {
                string hInfo = "启动更新程序失败：";
                if (FLanguage == "English") {
                    hInfo = "Execute update program faied:";
                }
                MessageBox.Show(hInfo + e.Message);
            }
        }

        private void directoryCopy(string sourceDirectory, string targetDirectory) {
            // Copying happens only when both folders exist; otherwise the method returns silently.
            if (!Directory.Exists(sourceDirectory) || !Directory.Exists(targetDirectory)) {
                return;
            }

            DirectoryInfo info = new DirectoryInfo(sourceDirectory);
            FileInfo[] fileInfo = info.GetFiles();
            foreach (FileInfo item in fileInfo) {
                // Existing files in the target are overwritten.
                File.Copy(sourceDirectory + "\\" + item.Name, targetDirectory + "\\" + item.Name, true);
            }

            DirectoryInfo[] directoryInfo = info.GetDirectories();
            foreach (DirectoryInfo item in directoryInfo) {
                string sourcePath1 = item.FullName;
                string targetPath1 = Path.Combine(targetDirectory, item.Name);
                // Creating the target subfolder first lets the recursive call pass its existence
                // check.
                Directory.CreateDirectory(targetPath1);
                directoryCopy(sourcePath1, targetPath1);
            }
        }

        #region 日志操作
        /// <summary>
        /// Delegate types used by BeginInvoke to marshal calls from worker threads onto the UI
        /// thread.
        /// </summary>
        public delegate void SetmmLogInvoke(string text);
        public delegate void SetWriteLog(string text, bool showed);
        public delegate void SetControlEnabledInvoke();
        /// <summary>
        /// Shared log4net logger; WriteLog and the startup error handlers write through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(frmMain));
        #endregion
    }
}
