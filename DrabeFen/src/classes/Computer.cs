/*
 * Singleton that identifies this machine by a MAC address; ReportManager uses it to build the key
 * of this machine's settings on the server.
 */
using System.Net.NetworkInformation;

namespace DrabeFen.classes {
    class Computer {
        private static Computer instance = new Computer();

        public static Computer GetInstance() {
            return instance;
        }

        // 第一块可用的非回环网卡的 MAC 地址，12 位十六进制，无分隔符
        public string GetMacAddress() {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback) {
                    string mac = ni.GetPhysicalAddress().ToString();
                    if (mac != "") {
                        return mac;
                    }
                }
            }
            // When no interface is up, non-loopback and addressed, every such machine shares this
            // one value.
            return "unknow";
        }
    }
}
