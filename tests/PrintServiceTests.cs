/*
 * Starts one Main the way a first run starts it and runs its print, chat, template and window
 * checks against it over TCP, its log and xdotool. RunningMain builds the install, puts this
 * machine's config and two templates in the bucket, and leaves a stale checkout.frx in standard/
 * before it starts the launcher. As an IClassFixture it is created once and shared, so every fact
 * but the last one uses the same Main. Its log and standard/ folder build up from one fact to the
 * next, so facts check only what stays true in any order. The last fact builds its own Install
 * with no config at all.
 */
using System;
using System.IO;
using System.Text;
using DrabeFen;
using DrabeFen.classes;
using Xunit;

// Main started through the launcher on a first run: no Setting.xml, this machine's config in the bucket.
public class RunningMain : Install {
    /// <summary>
    /// Both ports were free when probed; they go into Setting.xml, so Main binds them once it takes
    /// that config.
    /// </summary>
    public readonly int Port = FreePort();
    public readonly int ChatPort = FreePort();
    public readonly string Config;

    public RunningMain() {
        // Chat is on so the chat port opens too, and HotelId H1 is the folder under
        // report/template/ that the templates below sit in.
        Config = SettingXml(Port, true, ChatPort, "H1", "简体中文");
        // The key holds this machine's MAC, so the Main started below, on the same machine, finds
        // this config with no Setting.xml in Bin.
        Put("report/config/" + Computer.GetInstance().GetMacAddress() + "/Setting.xml", Config);
        Put("report/template/H1/checkin.frx", "<Report>checkin</Report>");
        Put("report/template/H1/checkout.frx", "<Report>checkout</Report>");
        Directory.CreateDirectory(Path.Combine(Bin, "standard"));
        // A checkout.frx already in standard/ with other text lets the template fact tell a kept
        // file from a fetched one.
        File.WriteAllText(Path.Combine(Bin, "standard", "checkout.frx"), "old");
        // The launcher is waited on to exit, and Main is then known to be up only by both of its
        // ports accepting connections.
        StartLauncher().WaitForExit();
        Assert.True(WaitFor(() => Listening(Port) && Listening(ChatPort)), "Main's services did not start");
    }

    public string Window() {
        string window = "";
        // The assignment inside the lambda keeps the window id found by the last successful poll.
        Assert.True(WaitFor(() => (window = FindWindow("罗盘本地服务程序")) != ""));
        return window;
    }

    public string Printed() {
        string file = Path.Combine(Bin, "FastReport.print.txt");
        // Empty until something has been printed.
        return File.Exists(file) ? File.ReadAllText(file) : "";
    }
}

public class PrintServiceTests : IClassFixture<RunningMain> {
    private readonly RunningMain main;

    public PrintServiceTests(RunningMain main) {
        this.main = main;
    }

    [Fact]
    public void First_run_takes_this_machines_config_from_the_bucket() {
        Assert.Equal(main.Config, File.ReadAllText(Path.Combine(main.Bin, "Setting.xml")));
        Assert.True(Install.WaitFor(() => main.Log().Contains("打印服务已启动(" + main.Port + ")  打印机:(默认)")), main.Log());
    }

    [Fact]
    public void Templates_that_standard_lacks_are_fetched_and_the_others_kept() {
        string standard = Path.Combine(main.Bin, "standard");
        // Templates arrive after start-up, so the fact polls for the file instead of reading it at
        // once.
        Assert.True(Install.WaitFor(() => File.Exists(Path.Combine(standard, "checkin.frx"))), main.Log());
        Assert.Equal("<Report>checkin</Report>", File.ReadAllText(Path.Combine(standard, "checkin.frx")));
        Assert.Equal("old", File.ReadAllText(Path.Combine(standard, "checkout.frx")));
        Assert.Contains("已下载模板：checkin.frx", main.Log());

        // The update-reports link empties standard/ and fetches them all afresh.
        Install.XDoTool("mousemove --window " + main.Window() + " 40 38 click 1");
        // The text changing from "old" to the bucket's text proves the link fetched it again
        // instead of keeping it.
        string checkout = Path.Combine(standard, "checkout.frx");
        Assert.True(Install.WaitFor(() => File.Exists(checkout) && File.ReadAllText(checkout) == "<Report>checkout</Report>"), main.Log());
    }

    [Fact]
    public void A_request_prints_its_rows_on_the_template_and_the_default_printer() {
        Assert.True(Install.WaitFor(() => File.Exists(Path.Combine(main.Bin, "standard", "checkin.frx"))));
        // Two Guest rows; Send splits it one byte after the start of 张, which takes three bytes in
        // UTF-8, so one byte comes before the 500 ms pause and two after, and the reply checks
        // that the name survives being rejoined.
        string request = "<ReportRequest><ReportName>checkin</ReportName><Data>"
            + "<Guest><Name>张三</Name><Room>101</Room></Guest><Guest><Name>Li</Name><Room>102</Room></Guest></Data></ReportRequest>";
        // The request comes in two parts, split inside 张.
        string answer = Install.Send(main.Port, request, Encoding.UTF8.GetByteCount(request.Substring(0, request.IndexOf('张'))) + 1);

        Assert.Contains("<ResultCode>200</ResultCode>", answer);
        string printed = main.Printed();
        Assert.Contains("standard\\checkin.frx", printed);
        Assert.Contains("Printer: (default)", printed);
        Assert.Contains("Guest: 张三, 101", printed);
        Assert.Contains("Guest: Li, 102", printed);
        // A file whose name starts with today's date as yyyyMMdd must be left in temp.
        Assert.NotEmpty(Directory.GetFiles(Path.Combine(main.Bin, "temp"), DateTime.Today.ToString("yyyyMMdd") + "*"));
    }

    [Fact]
    public void Bad_requests_get_500_with_the_reason_and_the_service_goes_on() {
        // Each bad request goes on its own connection; the missing template is named with its .frx
        // extension.
        Assert.Contains("找不到模板:nothere.frx", Install.Send(main.Port, "<ReportRequest><ReportName>nothere</ReportName></ReportRequest>"));
        Assert.Contains("找不到ReportName节点", Install.Send(main.Port, "<ReportRequest><Data /></ReportRequest>"));
        string broken = Install.Send(main.Port, "<ReportRequest><ReportName>checkin</Data></ReportRequest>");
        Assert.Contains("<ResultCode>500</ResultCode>", broken);
        Assert.Contains("XML格式错误", broken);
        Assert.True(Install.WaitFor(() => File.Exists(Path.Combine(main.Bin, "standard", "checkin.frx"))));
        // A valid request after the three failures, without a Data element, still gets 200,
        // showing the listener kept serving.
        Assert.Contains("<ResultCode>200</ResultCode>", Install.Send(main.Port, "<ReportRequest><ReportName>checkin</ReportName></ReportRequest>"));
    }

    [Fact]
    public void Chat_messages_show_in_order_with_the_sender_and_an_empty_one_shows_nothing() {
        Install.Send(main.ChatPort, "first 你好");
        // An empty message: the connection opens, sends nothing and shuts down its send side.
        Install.Send(main.ChatPort, "");
        Install.Send(main.ChatPort, "second");

        Assert.True(Install.WaitFor(() => main.Log().Contains("127.0.0.1: second")), main.Log());
        string log = main.Log();
        Assert.True(log.IndexOf("127.0.0.1: first 你好") < log.IndexOf("127.0.0.1: second"));
        // Carriage returns are dropped so the check holds whether the log ends lines with CRLF or
        // LF; an empty message would show as the sender and nothing after it.
        Assert.DoesNotContain("127.0.0.1: \n", log.Replace("\r", ""));
        Assert.Contains("消息服务已启动(" + main.ChatPort + ")", log);
    }

    [Fact]
    public void The_language_menu_turns_the_window_texts_both_ways() {
        string window = main.Window();
        // Opens the menu and picks the item at fixed pixel positions; the check is that the same X
        // window gets the English title, not that a new window opens.
        Install.XDoTool("mousemove --window " + window + " 83 14 click 1 sleep 0.5 mousemove --window " + window + " 124 38 click 1");
        Assert.True(Install.WaitFor(() => Install.FindWindow("Pms Local Interface") == window, 10));

        // Switching back uses other pixel positions, and the title must return to the one Main
        // starts with.
        Install.XDoTool("mousemove --window " + window + " 110 14 click 1 sleep 0.5 mousemove --window " + window + " 150 61 click 1");
        Assert.True(Install.WaitFor(() => Install.FindWindow("罗盘本地服务程序") == window, 10));
    }

    [Fact]
    public void About_shows_the_window_title_and_Mains_version() {
        Install.XDoTool("mousemove --window " + main.Window() + " 134 14 click 1 sleep 0.5 mousemove --window " + main.Window() + " 160 38 click 1");
        string about = "";
        Assert.True(Install.WaitFor(() => (about = Install.FindWindow("About")) != "", 10));
        // A window must exist whose title is exactly the version of the assembly that holds
        // frmMain.
        Assert.NotEqual("", Install.FindWindow(typeof(frmMain).Assembly.GetName().Version.ToString()));
        Install.PressReturn(about);
        Assert.True(Install.WaitFor(() => Install.FindWindow("About") == "", 10));
    }

    [Fact]
    public void A_first_run_without_any_config_opens_the_options_and_restarts_on_the_saved_port() {
        // A fresh Install with no Setting.xml and nothing in the bucket; disposing it kills its
        // processes and removes its folders.
        using (Install install = new Install()) {
            int port = Install.FreePort();
            install.StartLauncher();
            // Without settings the language is the system's, so the titles may be in either.
            string prompt = "";
            // Whichever search finds the window gives a non-empty id, so either language passes.
            Assert.True(Install.WaitFor(() => (prompt = Install.FindWindow("提示") + Install.FindWindow("Prompt")) != ""), "no first-run prompt");
            Install.PressReturn(prompt);
            string options = "";
            Assert.True(Install.WaitFor(() => (options = Install.FindWindow("选项")) != ""), "no options dialog");

            // Clicks the port field, selects its text and types the new port over it.
            Install.XDoTool("mousemove --window " + options + " 150 55 click 1 key ctrl+a type " + port);
            Install.XDoTool("mousemove --window " + options + " 210 216 click 1");
            string question = "";
            Assert.True(Install.WaitFor(() => (question = Install.FindWindow("警告") + Install.FindWindow("Warning")) != ""), "no restart question");
            Install.PressReturn(question);

            // Main must come back listening on the typed port, and the saved Setting.xml must hold
            // it.
            Assert.True(Install.WaitFor(() => Install.Listening(port)), install.Log());
            Assert.Contains("<Port>" + port + "</Port>", File.ReadAllText(Path.Combine(install.Bin, "Setting.xml")));
        }
    }
}
