/*
 * Progress window that closes itself the first time ReportsUpdated fires after it was created.
 */
using System;
using System.Windows.Forms;
using DrabeFen.classes;

namespace DrabeFen {
    // 模板更新时的进度窗口，更新结束后自动关闭
    public partial class frmProgress : Form {
        public frmProgress(string text) {
            InitializeComponent();
            lblText.Text = text;
            ReportManager.GetInstance().ReportsUpdated += ReportsUpdated;
        }

        private void ReportsUpdated(object sender, EventArgs e) {
            ReportManager.GetInstance().ReportsUpdated -= ReportsUpdated;
            // The event comes from the worker thread, so Close is posted to the UI thread;
            // unsubscribing first keeps this one-shot.
            BeginInvoke(new MethodInvoker(Close));
        }
    }
}
