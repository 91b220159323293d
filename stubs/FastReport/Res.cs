// Stand-in for the report engine's localization: it only keeps the language it was set to.
namespace FastReport.Utils
{
    public static class Res
    {
        public static string LocaleName { get; set; } = "English";
    }
}
