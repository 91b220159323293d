/*
 * Format for log window timestamps: 24-hour clock, to the second.
 */
namespace DrabeFen.classes {
    class FuncClass {
        // 日志窗口中日期时间的格式
        public static string FmtDateTime() {
            return "yyyy-MM-dd HH:mm:ss";
        }
    }
}
