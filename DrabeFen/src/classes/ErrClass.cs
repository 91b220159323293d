/*
 * Passes error messages to the main form's log writer and keeps the log and temp directories
 * small. KeepUp first renames log.txt to an hour-stamped archive once it grows past about 1 MiB,
 * then deletes every temp file whose base name sorts before the date seven days ago.
 */
using System;
using System.Windows.Forms;

using System.IO;

namespace DrabeFen.classes
{
    class ErrClass
    {
        public void WriteLog(string Err,bool Showd)
        {
            frmMain.pMainForm.PWriteLog(Err, Showd);
        }

        public void KeepUp()
        {
            KeepUpLog();
            KeepUpTmpFile();
        }

        private void KeepUpLog()
        {
            string LLogF = frmMain.FLogDir + "\\log.txt" ;

            if (!File.Exists(LLogF))
                return;

            FileInfo f = new FileInfo(LLogF);
            // The limit is 1048576 + 1024 = 1,049,600 bytes, so a file of exactly 1 MiB is not
            // rotated.
            if (f.Length > 1048576 + 1024)
            {
                string LLogF2 = frmMain.FLogDir + "\\log" + DateTime.Now.ToString("yyyyMMddHH") + ".txt";
                // The archive name only goes down to the hour, so a second rotation in the same
                // hour replaces the earlier archive.
                if (File.Exists(LLogF2))
                    File.Delete(LLogF2);

                f.MoveTo(LLogF2);
            }
        }
        private void KeepUpTmpFile()
        {
            string LDate,FileName;

            DirectoryInfo d1;      
            FileInfo[] fileinfo;   

            DateTime dtTemp;

            dtTemp = System.DateTime.Today;

            LDate = dtTemp.AddDays(-7).ToString("yyyyMMdd");

            FileName = "";

            d1 = new DirectoryInfo(frmMain.FTempDir); 
            fileinfo = d1.GetFiles();   

            foreach (FileInfo finfo in fileinfo)
            {
                FileName = Path.GetFileNameWithoutExtension(frmMain.FTempDir + "\\" + finfo.Name);

                // This compares strings, not dates: if the cutoff is "20240110", a file named
                // "20240103" sorts lower and is deleted.
                if (FileName.CompareTo(LDate) < 0)
                    File.Delete(frmMain.FTempDir + "\\" + finfo.Name);

            }

        }

    }
}
