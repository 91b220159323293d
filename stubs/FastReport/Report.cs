// Stand-in for the report engine's Report class, with only the members that DrabeFen calls.
// It renders nothing: Print appends what it was asked to print (the template, the printer and
// each row of the registered data) as plain text to FastReport.print.txt beside the program.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace FastReport
{
    public class PrintSettings
    {
        public bool ShowDialog { get; set; } = true;
        public string Printer { get; set; } = "";
    }

    public class Report : IDisposable
    {
        public static readonly string PrintFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FastReport.print.txt");

        private string fileName = "";
        private DataSet data;

        public PrintSettings PrintSettings { get; } = new PrintSettings();

        public void Load(string fileName)
        {
            File.ReadAllBytes(fileName);
            this.fileName = fileName;
        }

        public void RegisterData(DataSet data)
        {
            this.data = data;
        }

        public void Print()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Report: " + fileName);
            sb.AppendLine("Printer: " + (PrintSettings.Printer == "" ? "(default)" : PrintSettings.Printer));
            if (data != null)
            {
                foreach (DataTable table in data.Tables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        sb.AppendLine(table.TableName + ": " + string.Join(", ", row.ItemArray));
                    }
                }
            }
            File.AppendAllText(PrintFile, sb.ToString(), Encoding.UTF8);
        }

        // The designer is not rebuilt: it shows nothing.
        public void Design()
        {
        }

        public void Dispose()
        {
        }
    }
}
