/*
 * Lists the standard .frx templates by file name. OK or a double-click copies the chosen one into
 * the custom folder, unless a copy is already there, and opens that copy in the designer, which
 * makes TemplateClass print it from then on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DrabeFen.model;

namespace DrabeFen {
    // 新建客户自定义模板：从系统模板复制到 custom 目录并打开设计器
    public partial class frmTemplate : Form {
        public frmTemplate() {
            InitializeComponent();
            foreach (string file in Directory.GetFiles(frmMain.FStandardDir, "*.frx")) {
                Report item = new Report();
                item.Name = Path.GetFileNameWithoutExtension(file);
                item.File = file;
                lstTemplate.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            Report item = lstTemplate.SelectedItem as Report;
            if (item == null) {
                return;
            }
            string custom = frmMain.FCustomDir + "\\" + Path.GetFileName(item.File);
            // An existing custom copy is kept, so earlier edits survive.
            if (!File.Exists(custom)) {
                File.Copy(item.File, custom);
            }
            using (FastReport.Report report = new FastReport.Report()) {
                report.Load(custom);
                report.Design();
            }
            Close();
        }
    }
}
