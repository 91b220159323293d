namespace DrabeFen
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mnuTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.mmMain = new System.Windows.Forms.MenuStrip();
            this.mnuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChineseSimplified = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChineseTraditional = new System.Windows.Forms.ToolStripMenuItem();
            this.mmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.stMain = new System.Windows.Forms.StatusStrip();
            this.stbAssemblyCopyright = new System.Windows.Forms.ToolStripStatusLabel();
            this.stbAssemblyVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.stpSvrInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.mmLog = new System.Windows.Forms.TextBox();
            this.niMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.linkUpdateReports = new System.Windows.Forms.LinkLabel();
            this.mmMain.SuspendLayout();
            this.stMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuTemplate
            // 
            this.mnuTemplate.Name = "mnuTemplate";
            resources.ApplyResources(this.mnuTemplate, "mnuTemplate");
            // 
            // mmMain
            // 
            this.mmMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTool,
            this.mnuLang,
            this.mmHelp});
            resources.ApplyResources(this.mmMain, "mmMain");
            this.mmMain.Name = "mmMain";
            // 
            // mnuTool
            // 
            this.mnuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOption,
            this.mnuNew});
            this.mnuTool.Name = "mnuTool";
            resources.ApplyResources(this.mnuTool, "mnuTool");
            // 
            // mnuOption
            // 
            this.mnuOption.Name = "mnuOption";
            resources.ApplyResources(this.mnuOption, "mnuOption");
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            resources.ApplyResources(this.mnuNew, "mnuNew");
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuLang
            // 
            this.mnuLang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEnglish,
            this.mnuChineseSimplified,
            this.mnuChineseTraditional});
            this.mnuLang.Name = "mnuLang";
            resources.ApplyResources(this.mnuLang, "mnuLang");
            // 
            // mnuEnglish
            // 
            this.mnuEnglish.Name = "mnuEnglish";
            resources.ApplyResources(this.mnuEnglish, "mnuEnglish");
            this.mnuEnglish.Click += new System.EventHandler(this.mnuEnglish_Click);
            // 
            // mnuChineseSimplified
            // 
            this.mnuChineseSimplified.Name = "mnuChineseSimplified";
            resources.ApplyResources(this.mnuChineseSimplified, "mnuChineseSimplified");
            this.mnuChineseSimplified.Click += new System.EventHandler(this.mnuChineseSimplified_Click);
            // 
            // mnuChineseTraditional
            // 
            this.mnuChineseTraditional.Name = "mnuChineseTraditional";
            resources.ApplyResources(this.mnuChineseTraditional, "mnuChineseTraditional");
            // 
            // mmHelp
            // 
            this.mmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout,
            this.mnuClose});
            this.mmHelp.Name = "mmHelp";
            resources.ApplyResources(this.mmHelp, "mmHelp");
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            resources.ApplyResources(this.mnuClose, "mnuClose");
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // dlgOpen
            // 
            resources.ApplyResources(this.dlgOpen, "dlgOpen");
            // 
            // stMain
            // 
            this.stMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stbAssemblyCopyright,
            this.stbAssemblyVersion,
            this.stpSvrInfo});
            resources.ApplyResources(this.stMain, "stMain");
            this.stMain.Name = "stMain";
            // 
            // stbAssemblyCopyright
            // 
            this.stbAssemblyCopyright.Name = "stbAssemblyCopyright";
            resources.ApplyResources(this.stbAssemblyCopyright, "stbAssemblyCopyright");
            // 
            // stbAssemblyVersion
            // 
            this.stbAssemblyVersion.ForeColor = System.Drawing.Color.Red;
            this.stbAssemblyVersion.Name = "stbAssemblyVersion";
            resources.ApplyResources(this.stbAssemblyVersion, "stbAssemblyVersion");
            // 
            // stpSvrInfo
            // 
            this.stpSvrInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stpSvrInfo.Name = "stpSvrInfo";
            resources.ApplyResources(this.stpSvrInfo, "stpSvrInfo");
            // 
            // mmLog
            // 
            resources.ApplyResources(this.mmLog, "mmLog");
            this.mmLog.Name = "mmLog";
            this.mmLog.ReadOnly = true;
            // 
            // niMain
            // 
            resources.ApplyResources(this.niMain, "niMain");
            this.niMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.niMain_MouseClick);
            // 
            // linkUpdateReports
            // 
            resources.ApplyResources(this.linkUpdateReports, "linkUpdateReports");
            this.linkUpdateReports.Name = "linkUpdateReports";
            this.linkUpdateReports.TabStop = true;
            this.linkUpdateReports.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUpdateReports_LinkClicked);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkUpdateReports);
            this.Controls.Add(this.mmLog);
            this.Controls.Add(this.stMain);
            this.Controls.Add(this.mmMain);
            this.MainMenuStrip = this.mmMain;
            this.Name = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.mmMain.ResumeLayout(false);
            this.mmMain.PerformLayout();
            this.stMain.ResumeLayout(false);
            this.stMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripMenuItem mnuTemplate;
        private System.Windows.Forms.MenuStrip mmMain;
        private System.Windows.Forms.ToolStripMenuItem mmHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.StatusStrip stMain;
        private System.Windows.Forms.ToolStripStatusLabel stbAssemblyCopyright;
        private System.Windows.Forms.ToolStripStatusLabel stbAssemblyVersion;
        private System.Windows.Forms.TextBox mmLog;
        private System.Windows.Forms.ToolStripStatusLabel stpSvrInfo;
        private System.Windows.Forms.NotifyIcon niMain;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuTool;
        private System.Windows.Forms.ToolStripMenuItem mnuLang;
        private System.Windows.Forms.ToolStripMenuItem mnuEnglish;
        private System.Windows.Forms.ToolStripMenuItem mnuChineseSimplified;
        private System.Windows.Forms.ToolStripMenuItem mnuChineseTraditional;
        private System.Windows.Forms.ToolStripMenuItem mnuOption;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.LinkLabel linkUpdateReports;
    }
}
