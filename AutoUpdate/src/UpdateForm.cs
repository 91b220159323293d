/*
 * Replaces the Bin folder with a new version downloaded as a zip, while keeping the user's
 * templates and settings. Showing the form starts a worker thread that stops processes named Main
 * and downloads the zip. That thread extracts the zip into the update folder and renames Bin to
 * Bin.backup. It then moves the archive's Bin into place and carries standard, custom and
 * Setting.xml over from the backup. Progress text and bar values reach the UI thread through
 * BeginInvoke. Whether the update succeeds or fails, it ends by starting Bin\Main.exe with the
 * AutoUpdate argument and exiting the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace AutoUpdate
{
    public partial class UpdateForm : Form
    {
        private string serverUrl = "http://update-files.example/";
        private string updateZipFileName;
        private string updateDirectoryName;
        private string mainApp;

        public UpdateForm()
        {
            InitializeComponent();
            mainApp = "Main";
            // The same string is appended to serverUrl to form the download address, and it is
            // also used as the local file path relative to the current directory.
            updateZipFileName = "report%2Fupdate%2Fupdate.zip";
            updateDirectoryName = "update";
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The update runs off the UI thread so the form can repaint and handle the BeginInvoke
            // calls queued by ShowProgress and ShowProgressLabel.
            Thread th = new Thread(AutoUpdate);
            th.Start();
        }

        private void AutoUpdate()
        {
            // Running Main processes are stopped before their Bin folder is moved. Leftovers from
            // an earlier run are removed so extraction starts from an empty update folder.
            Process[] temp = Process.GetProcessesByName(mainApp);
            foreach (Process p in temp)
            {
                p.Kill();
            }
            if (Directory.Exists(updateDirectoryName))
            {
                Directory.Delete(updateDirectoryName, true);
            }
            if (File.Exists(updateZipFileName))
            {
                File.Delete(updateZipFileName);
            }

            //下载更新文件
            ShowProgressLabel("下载文件");
            WebClient wb;
            string url;
            try
            {
                wb = new WebClient();
                url = serverUrl + updateZipFileName;
                wb.DownloadFile(url, updateZipFileName);
                wb.Dispose();
                // The update folder is created only after the download succeeds.
                Directory.CreateDirectory(updateDirectoryName);
            }
            catch (Exception)
            {
                MessageBox.Show("更新失败：下载文件出错", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // StartPrintInterface ends the process with Environment.Exit, so nothing below
                // runs after a download error.
                StartPrintInterface();
            }

            //解压缩
            ShowProgress(30);
            Thread.Sleep(500);
            ShowProgressLabel("解压缩文件");

            ZipInputStream zipStream = null;
            FileStream fs = null;
            try
            {
                //解压缩Zip文件
                zipStream = new ZipInputStream(File.OpenRead(updateZipFileName));
                ZipEntry item;
                // Entries come in archive order, so a file can appear before its folder entry. For
                // that reason each file's parent folder is created before the file is written.
                while ((item = zipStream.GetNextEntry()) != null)
                {
                    //目录直接创建目录
                    if (item.IsDirectory)
                    {
                        Directory.CreateDirectory(GetEntryPath(item.Name));
                    }
                        //文件直接解压缩到文件
                    else if (item.IsFile)
                    {
                        byte[] data = new byte[1024];
                        int size;
                        // GetEntryPath throws for a name that resolves outside the update folder.
                        // That sends control to the catch block, which cleans up and rolls back.
                        string entryPath = GetEntryPath(item.Name);
                        Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                        fs = File.Create(entryPath);
                        // Read returns only the current entry's bytes and returns 0 at its end, so
                        // the entry is copied in 1024-byte chunks until then.
                        while ((size = zipStream.Read(data, 0, data.Length)) > 0)
                        {
                            fs.Write(data, 0, size);
                        }
                        fs.Close();
                    }
                }
                zipStream.Close();
                //解压缩结束
                ShowProgress(40);
                Thread.Sleep(500);

                ///备份老版本
                ShowProgressLabel("备份老版本");
                // After this rename no Bin folder exists until the next move. If a failure happens
                // between them, the catch block renames Bin.backup back to Bin.
                Directory.Move("Bin", "Bin.backup");
                ShowProgress(50);
                Thread.Sleep(500);

                //将Bin目录拷贝到根目录
                ShowProgressLabel("更新程序");
                // The archive must hold a Bin folder at its root. Otherwise this move throws and
                // the backup is restored.
                Directory.Move(Path.Combine(updateDirectoryName, "Bin"), "Bin");
                ShowProgress(60);
                Thread.Sleep(500);

                //恢复模板
                ShowProgressLabel("恢复系统模板");
                // The template folders are moved, not copied, out of the backup. That is why the
                // rollback looks for them in the new Bin when they are missing from Bin.backup.
                Directory.Move(Path.Combine("Bin.backup", "standard"), Path.Combine("Bin", "standard"));
                ShowProgress(70);
                Thread.Sleep(500);

                ShowProgressLabel("恢复客户自定义模板");
                Directory.Move(Path.Combine("Bin.backup", "custom"), Path.Combine("Bin", "custom"));
                ShowProgress(80);
                Thread.Sleep(500);

                //恢复配置文件
                ShowProgressLabel("恢复客户配置文件");
                // Overwrite is on, so the old Setting.xml replaces any Setting.xml that came in
                // the archive.
                File.Copy("Bin.backup\\Setting.xml", "Bin\\Setting.xml", true);
                ShowProgress(90);
                Thread.Sleep(500);

                //删除下载临时文件以及文件夹
                ShowProgressLabel("删除临时文件和文件夹");
                Directory.Delete(updateDirectoryName, true);
                File.Delete(updateZipFileName);

                //删除老版本备份
                ShowProgressLabel("删除老版本备份");
                Directory.Delete("Bin.backup", true);

                ShowProgressLabel("更新结束");
                ShowProgress(100);

            }
            catch (Exception  ex)
            {
                //关闭解压缩中打开的文件
                if (fs != null)
                {
                    fs.Close();
                }
                if (zipStream != null)
                {
                    zipStream.Close();
                }
                MessageBox.Show("更新失败："+ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                //删除下载临时文件以及文件夹
                if (Directory.Exists(updateDirectoryName))
                {
                    Directory.Delete(updateDirectoryName, true);
                }
                if (File.Exists(updateZipFileName))
                {
                    File.Delete(updateZipFileName);
                }

                //恢复老版本
                if (Directory.Exists("Bin.backup"))
                {
                    if (Directory.Exists("Bin"))
                    {
                        //取回已移入新版本的模板
                        foreach (string dir in new string[] { "standard", "custom" })
                        {
                            if (!Directory.Exists(Path.Combine("Bin.backup", dir)) && Directory.Exists(Path.Combine("Bin", dir)))
                            {
                                Directory.Move(Path.Combine("Bin", dir), Path.Combine("Bin.backup", dir));
                            }
                        }
                        Directory.Delete("Bin",true);
                    }
                    Directory.Move("Bin.backup", "Bin");
                }
            }
            // Reached after a full update or after a rollback.
            StartPrintInterface();
        }


        /// <summary>
        /// 取得压缩包条目在更新目录下的完整路径
        /// </summary>
        private string GetEntryPath(string entryName)
        {
            string baseDir = Path.GetFullPath(updateDirectoryName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, entryName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(fullPath + Path.DirectorySeparatorChar, baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("压缩包中的路径无效：" + entryName);
            }
            return fullPath;
        }

        /// <summary>
        /// 设置进度条显示文字
        /// </summary>
        private delegate void ShowProgressLabelDelegate(string text);
        private void ShowProgressLabel(string text)
        {
            // From the worker thread, the call is queued to the UI thread with BeginInvoke.
            // BeginInvoke returns without waiting, so the worker continues at once.
            if (progressLabel.InvokeRequired)
            {
                ShowProgressLabelDelegate d = ShowProgressLabel;
                this.BeginInvoke(d, new object[] { text });
            }
            else
            {
                this.progressLabel.Text = text + "......";
            }
        }

        /// <summary>
        /// 设置进度条的值
        /// </summary>

        private delegate void ShowProgressDelegate(int value);
        private void ShowProgress(int value)
        {
            if (progressBar.InvokeRequired)
            {
                ShowProgressDelegate d = ShowProgress;
                this.BeginInvoke(d, new object[]{ value});
            }
            else
            {
                // The value must stay within the 0 to 100 range set in the constructor.
                this.progressBar.Value = value;
            }
        }


        private void StartPrintInterface()
        {
            try
            {
                // Starts Bin\Main.exe in the Bin folder with the argument AutoUpdate. This process
                // exits whether or not the start succeeds, so every call ends the updater.
                Process p = new Process();
                p.StartInfo.WorkingDirectory = "Bin";
                p.StartInfo.Arguments = "AutoUpdate";
                p.StartInfo.FileName = Path.Combine(Path.GetFullPath("Bin"), "Main.exe");
                p.Start();
                Environment.Exit(0);
            }
            catch
            {
               Environment.Exit(0);
            }
        }
        /// <summary>
        /// 更新窗口关闭后不退出
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled, which keeps the window open during the update. The
            // process ends through Environment.Exit in StartPrintInterface.
            e.Cancel = true;
        }
    }
}
