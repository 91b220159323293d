/*
 * Launcher entry point. With a first argument of "Main" it shows the update window, and with any
 * other argument it exits at once. With no arguments it starts Bin\Main.exe from the Bin folder
 * next to this executable, then exits.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace AutoUpdate
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length >= 1)
            {
                if (args[0] == "Main")
                {
                    Application.Run(new UpdateForm());
                }
                else
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                try
                {
                    // Setting the current directory to the executable's folder makes the relative
                    // "Bin" resolve next to it, no matter which directory started the program.
                    Environment.CurrentDirectory = Application.StartupPath;
                    Process p = new Process();
                    p.StartInfo.WorkingDirectory = "Bin";
                    p.StartInfo.FileName = System.IO.Path.Combine(System.IO.Path.GetFullPath("Bin"), "Main.exe");
                    p.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // Exit runs in finally, so the launcher ends whether Main.exe started or an
                    // error message was shown.
                    Environment.Exit(0);
                }
            }
        }
    }
}
