/*
 * Singleton that reads and writes Setting.xml in the program folder with XmlSerializer; frmConfig
 * saves through it and ReportManager moves the same file to and from the server.
 */
using System.IO;
using System.Xml.Serialization;

namespace DrabeFen.classes {
    class SettingManager {
        private static SettingManager instance = new SettingManager();

        public static SettingManager GetInstance() {
            return instance;
        }

        public string SettingFile {
            // FAppPath must end in a separator, since it is joined by plain concatenation.
            get { return frmMain.FAppPath + "Setting.xml"; }
        }

        // 读取程序目录下的 Setting.xml，没有时返回 null
        public Setting LoadSetting() {
            if (!File.Exists(SettingFile)) {
                return null;
            }
            using (FileStream fs = File.OpenRead(SettingFile)) {
                return (Setting)new XmlSerializer(typeof(Setting)).Deserialize(fs);
            }
        }

        public void SaveSetting(Setting setting) {
            // File.Create truncates an existing file first.
            using (FileStream fs = File.Create(SettingFile)) {
                new XmlSerializer(typeof(Setting)).Serialize(fs, setting);
            }
        }
    }
}
