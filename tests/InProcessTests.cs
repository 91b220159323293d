/*
 * Drives the program's own classes in this process, with frmMain's folder settings pointed at a
 * fresh temporary folder per test and deleted afterwards. The object store is checked through a
 * proxy and with no server reachable. Log upkeep is checked against week-old request files and a
 * large log. The options dialog is driven by reflection on its private controls and handlers, and
 * the template flow is followed from copying to printing.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrabeFen;
using DrabeFen.classes;
using DrabeFen.dlgforms;
using DrabeFen.oss;
using FastReport;
using Xunit;

// The program's classes in this process, on frmMain's folders pointed at a temp folder.
public class InProcessTests : IDisposable {
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own folder.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "drabefen-" + Guid.NewGuid().ToString("N"));

    public InProcessTests() {
        // Trailing separator because SettingManager appends Setting.xml directly.
        frmMain.FAppPath = dir + Path.DirectorySeparatorChar;
        frmMain.FStandardDir = Path.Combine(dir, "standard");
        frmMain.FCustomDir = Path.Combine(dir, "custom");
        frmMain.FTempDir = Path.Combine(dir, "temp");
        frmMain.FLogDir = Path.Combine(dir, "log");
        foreach (string folder in new[] { frmMain.FStandardDir, frmMain.FCustomDir, frmMain.FTempDir, frmMain.FLogDir }) {
            Directory.CreateDirectory(folder);
        }
    }

    public void Dispose() {
        // The default proxy is process-wide, so it is cleared before the next test runs.
        WebRequest.DefaultWebProxy = null;
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// GetField returns null for a wrong name, which ends in a NullReferenceException here.
    /// </summary>
    private static T Field<T>(object form, string name) {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static void Click(object form, string handler) {
        // Calls the private handler as a click would, with a null sender.
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void The_object_store_reads_writes_and_lists_the_bucket() {
        using (Install install = new Install()) {
            // Setting the default proxy routes OssFactory's fixed server URL through the proxy
            // Install provides.
            WebRequest.DefaultWebProxy = new WebProxy(install.ProxyUrl);
            IOssFactory oss = new OssFactory();
            string local = Path.Combine(dir, "two.txt");
            File.WriteAllText(local, "二");

            Assert.True(oss.CreateFile("report/a/one.txt", "一"));
            Assert.True(oss.UploadFile("report/a/two.txt", local));
            Assert.True(oss.CreateFile("report/b/three.txt", "三"));
            Assert.Equal("一", oss.ReadFile("report/a/one.txt"));
            Assert.True(oss.IsKeyExist("report/a/two.txt"));
            Assert.False(oss.IsKeyExist("report/a/none.txt"));
            // Only keys under report/a/ come back; report/b/three.txt does not.
            Assert.Equal(new[] { "report/a/one.txt", "report/a/two.txt" }, oss.GetFileList("report/a/"));
            Assert.True(oss.DownloadFiles("report/a/", frmMain.FTempDir));
            // DownloadFiles stored report/a/two.txt as two.txt in the target folder.
            Assert.Equal("二", File.ReadAllText(Path.Combine(frmMain.FTempDir, "two.txt")));
        }
    }

    [Fact]
    public void Without_a_server_the_object_store_answers_empty_and_throws_nothing() {
        // Every request goes to a proxy on a port from Install.FreePort, and each call must fail
        // quietly into its catch.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Install.FreePort());
        IOssFactory oss = new OssFactory();
        string target = Path.Combine(dir, "x.txt");

        Assert.Null(oss.ReadFile("report/a.txt"));
        Assert.False(oss.CreateFile("report/a.txt", "a"));
        Assert.Empty(oss.GetFileList("report/"));
        Assert.False(oss.DownloadFile("report/a.txt", target));
        // A failed download leaves no file behind.
        Assert.False(File.Exists(target));
        Assert.False(oss.IsKeyExist("report/a.txt"));
        Assert.False(oss.UploadFile("report/a.txt", Path.Combine(dir, "none.txt")));
    }

    [Fact]
    public void KeepUp_removes_week_old_requests_and_archives_a_full_log() {
        // Names follow PrintXML's timestamp format at noon, eight and seven days back: KeepUp must
        // delete the first and keep the second.
        string old = Path.Combine(frmMain.FTempDir, DateTime.Today.AddDays(-8).ToString("yyyyMMdd") + "120000000.xml");
        string recent = Path.Combine(frmMain.FTempDir, DateTime.Today.AddDays(-7).ToString("yyyyMMdd") + "120000000.xml");
        File.WriteAllText(old, "");
        File.WriteAllText(recent, "");
        File.WriteAllBytes(Path.Combine(frmMain.FLogDir, "log.txt"), new byte[1049601]);

        new ErrClass().KeepUp();

        Assert.False(File.Exists(old));
        Assert.True(File.Exists(recent));
        Assert.False(File.Exists(Path.Combine(frmMain.FLogDir, "log.txt")));
        // The log is expected under a name carrying the current hour.
        Assert.True(File.Exists(Path.Combine(frmMain.FLogDir, "log" + DateTime.Now.ToString("yyyyMMddHH") + ".txt")));
    }

    [Fact]
    public void The_options_dialog_saves_every_setting_and_refuses_a_port_that_is_no_number() {
        // The folder is new, so there is no Setting.xml yet.
        Assert.Null(SettingManager.GetInstance().LoadSetting());
        using (frmConfig f = new frmConfig()) {
            Assert.Equal(frmMain.FPort.ToString(), Field<TextBox>(f, "txtPort").Text);
            Field<TextBox>(f, "txtPort").Text = "abc";
            // The refusal's message box, with no title, is answered on its OK button from outside, as a person would.
            bool refused = false;
            Thread answer = new Thread(() => {
                // Polls every 200 ms; Volatile makes the flag set by the test thread visible here,
                // and an empty string from FindWindow means nothing to press.
                for (string ok; !Volatile.Read(ref refused); Thread.Sleep(200)) {
                    if ((ok = Install.FindWindow("OK")) != "") {
                        Install.PressReturn(ok);
                    }
                }
            });
            answer.Start();
            // MessageBox.Show blocks until OK is pressed, so this returns only after the answer
            // thread acts.
            Click(f, "btnSave_Click");
            Volatile.Write(ref refused, true);
            answer.Join();
            Assert.NotEqual(DialogResult.Yes, f.DialogResult);
            // The refused save wrote no file.
            Assert.Null(SettingManager.GetInstance().LoadSetting());

            Field<TextBox>(f, "txtPort").Text = "9100";
            Field<ComboBox>(f, "cboPrinter").Text = "Office";
            Field<TextBox>(f, "txtHotelId").Text = "H2";
            Field<ComboBox>(f, "cboLanguage").Text = "English";
            Field<CheckBox>(f, "chkChat").Checked = true;
            Field<TextBox>(f, "txtChatPort").Text = "9101";
            Click(f, "btnSave_Click");
            Assert.Equal(DialogResult.Yes, f.DialogResult);
        }
        Setting setting = SettingManager.GetInstance().LoadSetting();
        // Every value has round-tripped through XmlSerializer.
        Assert.Equal(new object[] { 9100, "Office", "H2", "English", true, 9101 },
            new object[] { setting.Port, setting.PrintName, setting.HotelId, setting.Language, setting.Chat, setting.Chatport });
    }

    [Fact]
    public void A_new_template_is_the_customers_copy_and_is_printed_from_then_on() {
        File.WriteAllText(Path.Combine(frmMain.FStandardDir, "checkin.frx"), "standard");
        File.WriteAllText(Path.Combine(frmMain.FStandardDir, "checkout.frx"), "standard");
        using (frmTemplate f = new frmTemplate()) {
            ListBox list = Field<ListBox>(f, "lstTemplate");
            Assert.Equal(2, list.Items.Count);
            // FindStringExact matches the display member, the file name without .frx.
            list.SelectedIndex = list.FindStringExact("checkin");
            Click(f, "btnOK_Click");
        }
        Assert.Equal("standard", File.ReadAllText(Path.Combine(frmMain.FCustomDir, "checkin.frx")));

        string msg = "";
        // The custom copy now exists, so PrintXML must pick it over the standard file.
        Assert.True(TemplateClass.GetInstance().PrintXML("<ReportRequest><ReportName>checkin</ReportName></ReportRequest>", ref msg), msg);
        string printed = File.ReadAllText(Report.PrintFile);
        // PrintFile is appended to, so only the last printed report is checked; separators are
        // normalized for the platform.
        Assert.Contains("custom" + Path.DirectorySeparatorChar + "checkin.frx", printed.Substring(printed.LastIndexOf("Report: ")).Replace('\\', Path.DirectorySeparatorChar));
    }
}
