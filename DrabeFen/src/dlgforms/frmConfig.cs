/*
 * Options dialog prefilled from frmMain's current values. Save checks that both ports are
 * integers, writes a fresh Setting built from every control to Setting.xml and closes with
 * DialogResult.Yes.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using DrabeFen.classes;

namespace DrabeFen.dlgforms {
    // 选项：编辑 Setting.xml 的每一项，保存后返回 DialogResult.Yes
    public partial class frmConfig : Form {
        public frmConfig() {
            InitializeComponent();
            // The printer box keeps its default dropdown style, so a typed name not in this list
            // is accepted too.
            foreach (string printer in PrinterSettings.InstalledPrinters) {
                cboPrinter.Items.Add(printer);
            }
            cboPrinter.Text = frmMain.FPrintName;
            txtPort.Text = frmMain.FPort.ToString();
            txtHotelId.Text = frmMain.FHotelId;
            cboLanguage.Text = frmMain.FLanguage == "English" ? "English" : "简体中文";
            chkDebug.Checked = frmMain.FDebug;
            chkChat.Checked = frmMain.FChat;
            txtChatPort.Text = frmMain.FChatPort.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e) {
            int port, chatPort;
            // Either port failing stops the save before anything is written; DialogResult stays as
            // it was, so the dialog stays open.
            if (!int.TryParse(txtPort.Text.Trim(), out port) || !int.TryParse(txtChatPort.Text.Trim(), out chatPort)) {
                string hNotice = "端口必须是整数";
                if (frmMain.FLanguage == "English") {
                    hNotice = "The port must be a whole number";
                }
                MessageBox.Show(hNotice);
                return;
            }
            Setting setting = new Setting();
            setting.PrintName = cboPrinter.Text.Trim();
            setting.Port = port;
            setting.HotelId = txtHotelId.Text.Trim();
            // Stored as displayed, so Chinese is saved as 简体中文; the constructor above and
            // ReportUtils treat every value other than English as Chinese.
            setting.Language = cboLanguage.Text;
            setting.Debug = chkDebug.Checked;
            setting.Chat = chkChat.Checked;
            setting.Chatport = chatPort;
            SettingManager.GetInstance().SaveSetting(setting);
            DialogResult = DialogResult.Yes;
        }
    }
}
