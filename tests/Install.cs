using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A copy of the build's installed layout in a temp folder, with the object-store stand-in serving
// its own bucket folder; programs start as their users start them, with http_proxy pointing at it.
public class Install : IDisposable {
    public static readonly string Repo = FindRepo();
    public readonly string Root = Path.Combine(Path.GetTempPath(), "drabefen-" + Guid.NewGuid().ToString("N"));
    public readonly int OssPort = FreePort();
    private readonly Process oss;

    public Install() {
        Copy(Path.Combine(Repo, "out"), Root);
        Directory.CreateDirectory(Bucket);
        oss = Process.Start(new ProcessStartInfo("python3", "stubs/oss_server.py " + OssPort + " \"" + Bucket + "\"") { WorkingDirectory = Repo, UseShellExecute = false });
        Assert.True(WaitFor(() => Listening(OssPort)), "the object-store stand-in did not start");
    }

    public string Bin { get { return Path.Combine(Root, "Bin"); } }
    public string Bucket { get { return Root + "-bucket"; } }
    public string ProxyUrl { get { return "http://127.0.0.1:" + OssPort; } }

    public void Put(string key, string text) {
        string file = Path.Combine(Bucket, key);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    public static string SettingXml(int port, bool chat, int chatPort, string hotelId, string language) {
        return "<Setting><PrintName></PrintName><Port>" + port + "</Port><Chat>" + chat.ToString().ToLower() + "</Chat><Chatport>" + chatPort
            + "</Chatport><Debug>false</Debug><HotelId>" + hotelId + "</HotelId><Language>" + language + "</Language></Setting>";
    }

    // The updater, started in the root as a user or frmMain.StartAutoUpdate starts it.
    public Process StartLauncher(string args = "") {
        ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Root, "PmsLocalInterface.exe") + "\" " + args) { WorkingDirectory = Root, UseShellExecute = false };
        psi.EnvironmentVariables["http_proxy"] = ProxyUrl;
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        return Process.Start(psi);
    }

    public string Log() {
        string file = Path.Combine(Bin, "log", "log.txt");
        if (!File.Exists(file)) {
            return "";
        }
        using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))) {
            return reader.ReadToEnd();
        }
    }

    public static bool WaitFor(Func<bool> condition, int seconds = 30) {
        for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200)) {
            if (condition()) {
                return true;
            }
        }
        return condition();
    }

    public static int FreePort() {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static bool Listening(int port) {
        try {
            using (new TcpClient("127.0.0.1", port)) {
                return true;
            }
        }
        catch (SocketException) {
            return false;
        }
    }

    // One connection: the text, sent in two parts with a pause after byte pauseAfter when that is set, then the answer
    // up to the end of the connection.
    public static string Send(int port, string text, int pauseAfter = 0) {
        using (TcpClient client = new TcpClient("127.0.0.1", port)) {
            NetworkStream stream = client.GetStream();
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, pauseAfter);
            Thread.Sleep(pauseAfter > 0 ? 500 : 0);
            stream.Write(data, pauseAfter, data.Length - pauseAfter);
            client.Client.Shutdown(SocketShutdown.Send);
            return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
        }
    }

    // xdotool against the Xvfb display the tests run in; the answer is what it printed.
    public static string XDoTool(string args) {
        Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Trim();
    }

    // Return on that window: with no window manager the keys go to the window under the pointer.
    public static void PressReturn(string window) {
        XDoTool("mousemove --window " + window + " 5 5 key Return");
    }

    // The X window of that title: xdotool's own search matches no Chinese title here.
    public static string FindWindow(string title) {
        foreach (string window in XDoTool("search --name .").Split('\n')) {
            if (window != "" && XDoTool("getwindowname " + window) == title) {
                return window;
            }
        }
        return "";
    }

    // Under Mono every program's process is named mono-sgen: ours are those started from this install.
    public void KillMain() {
        foreach (Process p in Process.GetProcesses()) {
            string cmdline = "/proc/" + p.Id + "/cmdline";
            if (p.Id != Process.GetCurrentProcess().Id && File.Exists(cmdline) && File.ReadAllText(cmdline).Contains(Root + "/") && !p.HasExited) {
                p.Kill();
                p.WaitForExit();
            }
        }
    }

    public void Dispose() {
        KillMain();
        oss.Kill();
        oss.WaitForExit();
        Directory.Delete(Root, true);
        Directory.Delete(Bucket, true);
    }

    private static void Copy(string source, string target) {
        Directory.CreateDirectory(target);
        foreach (string file in Directory.GetFiles(source)) {
            File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(source)) {
            Copy(dir, Path.Combine(target, Path.GetFileName(dir)));
        }
    }

    private static string FindRepo() {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "DrabeFen.sln"))) {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        return dir;
    }
}
