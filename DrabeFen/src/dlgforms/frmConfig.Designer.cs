namespace DrabeFen.dlgforms {
    partial class frmConfig {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label NewLabel(string text, int y) {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, y + 3);
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        private void InitializeComponent() {
            this.cboPrinter = new System.Windows.Forms.ComboBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtHotelId = new System.Windows.Forms.TextBox();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.chkDebug = new System.Windows.Forms.CheckBox();
            this.chkChat = new System.Windows.Forms.CheckBox();
            this.txtChatPort = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            NewLabel("打印机", 15);
            NewLabel("端口", 45);
            NewLabel("酒店编号", 75);
            NewLabel("语言", 105);
            NewLabel("消息服务端口", 165);
            // 
            // cboPrinter
            // 
            this.cboPrinter.Location = new System.Drawing.Point(110, 15);
            this.cboPrinter.Name = "cboPrinter";
            this.cboPrinter.Size = new System.Drawing.Size(220, 20);
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(110, 45);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(100, 20);
            // 
            // txtHotelId
            // 
            this.txtHotelId.Location = new System.Drawing.Point(110, 75);
            this.txtHotelId.Name = "txtHotelId";
            this.txtHotelId.Size = new System.Drawing.Size(220, 20);
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.Items.AddRange(new object[] { "简体中文", "English" });
            this.cboLanguage.Location = new System.Drawing.Point(110, 105);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(100, 20);
            // 
            // chkDebug
            // 
            this.chkDebug.AutoSize = true;
            this.chkDebug.Location = new System.Drawing.Point(12, 135);
            this.chkDebug.Name = "chkDebug";
            this.chkDebug.Text = "调试";
            // 
            // chkChat
            // 
            this.chkChat.AutoSize = true;
            this.chkChat.Location = new System.Drawing.Point(110, 135);
            this.chkChat.Name = "chkChat";
            this.chkChat.Text = "消息服务";
            // 
            // txtChatPort
            // 
            this.txtChatPort.Location = new System.Drawing.Point(110, 165);
            this.txtChatPort.Name = "txtChatPort";
            this.txtChatPort.Size = new System.Drawing.Size(100, 20);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(174, 205);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            // 
            // frmConfig
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 240);
            this.Controls.Add(this.cboPrinter);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtHotelId);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.chkDebug);
            this.Controls.Add(this.chkChat);
            this.Controls.Add(this.txtChatPort);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cboPrinter;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtHotelId;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.CheckBox chkDebug;
        private System.Windows.Forms.CheckBox chkChat;
        private System.Windows.Forms.TextBox txtChatPort;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
