/*
 * Singleton that ties the update server to local files. It stores this machine's Setting.xml under
 * a key named by its MAC address. It also fetches the hotel's report templates into the standard
 * folder on a background thread, raising ReportsUpdated when that ends.
 */
using System;
using System.IO;
using System.Threading;
using DrabeFen.oss;

namespace DrabeFen.classes {
    class ReportManager {
        private static ReportManager instance = new ReportManager();

        public static ReportManager GetInstance() {
            return instance;
        }

        private IOssFactory oss = new OssFactory();

        // 模板更新结束时触发，无论成功与否
        public event EventHandler ReportsUpdated;

        private string MachineConfigKey(string mac) {
            // For MAC 001122AABBCC the key is report/config/001122AABBCC/Setting.xml.
            return "report/config/" + mac + "/Setting.xml";
        }

        public bool HaveConfigOnServer(string mac) {
            return oss.IsKeyExist(MachineConfigKey(mac));
        }

        public bool DownloadMachineConfig(string mac) {
            return oss.DownloadFile(MachineConfigKey(mac), SettingManager.GetInstance().SettingFile);
        }

        public bool SaveMachineConfigOnOss() {
            return oss.UploadFile(MachineConfigKey(Computer.GetInstance().GetMacAddress()), SettingManager.GetInstance().SettingFile);
        }

        // 在后台线程下载本酒店在服务器上而 standard 目录中没有的模板
        public void UpdateReports(string hotelId) {
            Thread td = new Thread(() => {
                try {
                    DownloadReports(hotelId);
                }
                finally {
                    // Raised in finally so listeners such as frmProgress hear of the end even if
                    // the download throws; it fires on the worker thread.
                    ReportsUpdated?.Invoke(this, EventArgs.Empty);
                }
            });
            td.IsBackground = true;
            td.Start();
        }

        private void DownloadReports(string hotelId) {
            string prefix = "report/template/" + hotelId + "/";
            foreach (string key in oss.GetFileList(prefix)) {
                // Key report/template/H2/checkin.frx gives checkin.frx.
                string name = key.Substring(prefix.Length);
                string file = frmMain.FStandardDir + "\\" + name;
                // Files already present are never overwritten, which is why ClearReports exists; a
                // failed download is skipped silently here.
                if (!File.Exists(file) && oss.DownloadFile(key, file)) {
                    new ErrClass().WriteLog((frmMain.FLanguage == "English" ? "Report downloaded: " : "已下载模板：") + name, true);
                }
            }
        }

        // 删除目录中的模板，以便重新下载
        public void ClearReports(string dir) {
            foreach (string file in Directory.GetFiles(dir)) {
                File.Delete(file);
            }
        }
    }
}
