/*
 * Runs the updater and Main's update check, each fact on its own Install, so every case gets its
 * own folders and object-store process. Installed writes a Setting.xml and one customer file each
 * in standard/ and custom/. The facts then put update.zip or Update.xml in the bucket, start the
 * launcher and read the results from disk, ports and X windows. The cases show when Bin is
 * replaced, what is kept and what is left behind.
 */
using System.IO;
using System.IO.Compression;
using DrabeFen.classes;
using Xunit;

public class UpdaterTests {
    /// <summary>
    /// Used both for the bucket key the config is uploaded to and for the Flag values.
    /// </summary>
    private static readonly string Mac = Computer.GetInstance().GetMacAddress();

    // An install whose Main serves on Port, with the customer's own files beside it.
    private static Install Installed(out int port) {
        Install install = new Install();
        port = Install.FreePort();
        // Chat is off, so only the print port has to come up; the chat port is still a free one so
        // the XML is complete.
        File.WriteAllText(Path.Combine(install.Bin, "Setting.xml"), Install.SettingXml(port, false, Install.FreePort(), "H1", "简体中文"));
        Directory.CreateDirectory(Path.Combine(install.Bin, "standard"));
        Directory.CreateDirectory(Path.Combine(install.Bin, "custom"));
        File.WriteAllText(Path.Combine(install.Bin, "standard", "a.frx"), "a");
        File.WriteAllText(Path.Combine(install.Bin, "custom", "b.frx"), "b");
        return install;
    }

    // update.zip in the bucket: the build's Bin with a marker, a default Setting.xml, and a file for the root's sub/ under
    // Bin/update with no folder entries above it; or, one that cannot be applied, a Bin with a custom/ of its own.
    private static void PutUpdateZip(Install install, bool withBin) {
        string zip = Path.Combine(install.Bucket, "report", "update", "update.zip");
        Directory.CreateDirectory(Path.GetDirectoryName(zip));
        using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create)) {
            if (withBin) {
                AddFolder(archive, Path.Combine(Install.Repo, "out", "Bin"), "Bin/");
                // An empty Setting.xml in the zip: the fact checks that the customer's own file is
                // the one kept.
                archive.CreateEntry("Bin/Setting.xml").Open().Dispose();
                // Only the file entry is written, with no folder entries for Bin/update or sub,
                // yet it must end up at Root/sub/root.txt.
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("Bin/update/sub/root.txt").Open())) {
                    writer.Write("for the root");
                }
            }
            else {
                // Without a Bin folder the zip carries only a custom/ file that would meet the
                // customer's custom/.
                archive.CreateEntry("Bin/custom/c.frx").Open().Dispose();
            }
            // new.txt goes into both zips, so finding it in Bin shows a zip was applied.
            archive.CreateEntry("Bin/new.txt").Open().Dispose();
        }
    }

    private static void AddFolder(ZipArchive archive, string folder, string name) {
        // A name ending in "/" makes a folder entry, unlike the bare file entry above.
        archive.CreateEntry(name);
        foreach (string file in Directory.GetFiles(folder)) {
            archive.CreateEntryFromFile(file, name + Path.GetFileName(file));
        }
        foreach (string dir in Directory.GetDirectories(folder)) {
            // The prefix grows one level at a time, e.g. "Bin/" becomes "Bin/x/" for a subfolder
            // x.
            AddFolder(archive, dir, name + Path.GetFileName(dir) + "/");
        }
    }

    [Fact]
    public void The_update_replaces_Bin_keeps_the_customers_files_and_starts_the_new_Main() {
        int port;
        using (Install install = Installed(out port)) {
            PutUpdateZip(install, true);
            string setting = File.ReadAllText(Path.Combine(install.Bin, "Setting.xml"));

            install.StartLauncher("Main");

            string uploaded = Path.Combine(install.Bucket, "report", "config", Mac, "Setting.xml");
            // 60 seconds allows for download, unpacking and restart; both the root file and the
            // uploaded config must be there.
            Assert.True(Install.WaitFor(() => File.Exists(Path.Combine(install.Root, "sub", "root.txt")) && File.Exists(uploaded), 60), install.Log());
            Assert.True(File.Exists(Path.Combine(install.Bin, "new.txt")));
            Assert.Equal("a", File.ReadAllText(Path.Combine(install.Bin, "standard", "a.frx")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(install.Bin, "custom", "b.frx")));
            Assert.Equal(setting, File.ReadAllText(Path.Combine(install.Bin, "Setting.xml")));
            // The config uploaded under this machine's key is the customer's file, not the empty
            // one from the zip.
            Assert.Equal(setting, File.ReadAllText(uploaded));
            Assert.False(Directory.Exists(Path.Combine(install.Root, "Bin.backup")));
            Assert.False(Directory.Exists(Path.Combine(install.Root, "update")));
            Assert.False(Directory.Exists(Path.Combine(install.Bin, "update")));
            // No leftovers: no backup, no update folders and no downloaded file named by the
            // URL-encoded key, with %2F for each slash.
            Assert.False(File.Exists(Path.Combine(install.Root, "report%2Fupdate%2Fupdate.zip")));
            Assert.True(Install.WaitFor(() => Install.Listening(port)));
        }
    }

    [Fact]
    public void A_failed_download_or_a_zip_that_cannot_be_applied_leaves_the_old_Main_running() {
        int port;
        using (Install install = Installed(out port)) {
            // The first round has no zip in the bucket, so the download fails; the second has one
            // that cannot be applied.
            foreach (bool zipInBucket in new[] { false, true }) {
                if (zipInBucket) {
                    PutUpdateZip(install, false);
                }
                install.StartLauncher("Main");

                string error = "";
                Assert.True(Install.WaitFor(() => (error = Install.FindWindow("错误")) != ""), "no error message");
                Install.PressReturn(error);
                Assert.True(Install.WaitFor(() => Install.Listening(port)), install.Log());
                Assert.False(File.Exists(Path.Combine(install.Bin, "new.txt")));
                Assert.False(Directory.Exists(Path.Combine(install.Root, "Bin.backup")));
                Assert.Equal("a", File.ReadAllText(Path.Combine(install.Bin, "standard", "a.frx")));
                Assert.Equal("b", File.ReadAllText(Path.Combine(install.Bin, "custom", "b.frx")));
                // Killed between rounds so the next round's Main can bind the same port.
                install.KillMain();
            }
        }
    }

    [Fact]
    public void Main_asks_to_update_only_for_a_newer_version_meant_for_this_machine() {
        int port;
        using (Install install = Installed(out port)) {
            install.Put("report/template/H1/checkin.frx", "c");
            // Each case is the version, the Flag text and whether a prompt is expected; the first
            // Flag holds the first four characters of this machine's MAC as its second
            // comma-separated item.
            string[][] cases = {
                new[] { "9.0.0.0", "FFFF00," + Mac.Substring(0, 4), "asks" },
                new[] { "9.0.0.0", "", "asks" },
                new[] { "1.0.0.0", "", "" },
                new[] { "9.0.0.0", "FFFFFFFF", "" },
            };
            foreach (string[] c in cases) {
                // An empty Flag text leaves the Flag element out.
                install.Put("report/update/Update.xml", "<Update><Version>" + c[0] + "</Version>" + (c[1] == "" ? "" : "<Flag>" + c[1] + "</Flag>") + "</Update>");
                // With the template gone, its return shows this round's check finished.
                File.Delete(Path.Combine(install.Bin, "standard", "checkin.frx"));
                install.StartLauncher();

                if (c[2] == "asks") {
                    string prompt = "";
                    Assert.True(Install.WaitFor(() => (prompt = Install.FindWindow("提示")) != ""), string.Join(" ", c));
                    Install.PressReturn(prompt);
                    Assert.True(Install.WaitFor(() => Install.FindWindow("AutoUpdate") != ""), "the updater did not start");
                }
                else {
                    // Templates are fetched once the update check is through.
                    Assert.True(Install.WaitFor(() => File.Exists(Path.Combine(install.Bin, "standard", "checkin.frx"))), string.Join(" ", c) + install.Log());
                    Assert.Equal("", Install.FindWindow("提示"));
                }
                // Kills Main and any updater before the next case.
                install.KillMain();
            }
        }
    }
}
