/*
 * Prints one XML request. The raw text is saved to the temp folder, and the root's ReportName
 * child picks a .frx template, preferring the custom folder over the standard one. The Data child
 * becomes a DataSet, and the report prints without a dialog on the configured printer. The result
 * is true or false, with msg set on every path to say what happened.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using FastReport;

namespace DrabeFen.classes {
    class TemplateClass {
        private static TemplateClass instance = new TemplateClass();

        public static TemplateClass GetInstance() {
            return instance;
        }

        // 打印一个 ReportRequest：ReportName 指定模板，Data 中每个元素是同名表的一行
        public bool PrintXML(string xml, ref string msg) {
            try {
                // Saved before parsing, so even malformed requests are kept; file names are
                // timestamps to the millisecond.
                File.WriteAllText(frmMain.FTempDir + "\\" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml", xml, Encoding.UTF8);

                XmlDocument doc = new XmlDocument();
                try {
                    doc.LoadXml(xml);
                }
                catch (XmlException ex) {
                    msg = "XML格式错误:" + ex.Message;
                    return false;
                }

                // A bare name only matches direct children of the root, whatever the root is
                // called.
                XmlNode nameNode = doc.DocumentElement.SelectSingleNode("ReportName");
                if (nameNode == null || nameNode.InnerText.Trim() == "") {
                    msg = "找不到ReportName节点";
                    return false;
                }
                string name = nameNode.InnerText.Trim() + ".frx";

                // 客户自定义模板优先
                string file = frmMain.FCustomDir + "\\" + name;
                if (!File.Exists(file)) {
                    file = frmMain.FStandardDir + "\\" + name;
                }
                if (!File.Exists(file)) {
                    msg = "找不到模板:" + name;
                    return false;
                }

                DataSet ds = new DataSet();
                XmlNode dataNode = doc.DocumentElement.SelectSingleNode("Data");
                if (dataNode != null) {
                    // ReadXml infers tables from element names:
                    // <Data><Guest><Name>A</Name></Guest></Data> gives a table Guest with one row
                    // whose Name is A.
                    ds.ReadXml(new XmlNodeReader(dataNode));
                }

                using (Report report = new Report()) {
                    report.Load(file);
                    report.RegisterData(ds);
                    report.PrintSettings.ShowDialog = false;
                    report.PrintSettings.Printer = frmMain.FPrintName;
                    report.Print();
                }
                msg = "打印成功:" + name;
                return true;
            }
            catch (Exception ex) {
                msg = ex.Message;
                return false;
            }
        }
    }
}
