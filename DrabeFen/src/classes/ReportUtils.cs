/*
 * Any language setting other than English selects the engine's Simplified Chinese locale.
 */
using FastReport.Utils;

namespace DrabeFen.classes {
    class ReportUtils {
        // 设置报表引擎的语言
        public static void SetReportLanguage(string lang) {
            Res.LocaleName = lang == "English" ? "English" : "Chinese (Simplified)";
        }
    }
}
