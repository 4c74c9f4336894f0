// Stand-in for SAP's Crystal Reports runtime, which is not served: a renderer with a printer
// behind it. Only the members this program calls. A report is rendered as plain text (the .rpt
// file name, each parameter value, one line per data-source row); PrintToPrinter writes that
// text as one page into the PRINTS folder of the working folder, Export writes it to the
// DiskFileName, and the viewer shows it. The .rpt layouts are not read.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportDestinationType { NoDestination, DiskFile }
    public enum ExportFormatType { NoFormat, PortableDocFormat }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class PdfRtfWordFormatOptions
    {
    }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        public object DestinationOptions { get; set; }
        public object FormatOptions { get; set; }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    public class ReportDocument : IDisposable
    {
        static int printed;
        string file = "";
        DataTable data;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public void Load(string filename)
        {
            // Only keeps the path; the real ReportDocument.Load opens the .rpt file and throws
            // when it cannot be loaded.
            file = filename;
        }

        public void SetDataSource(DataTable table)
        {
            data = table;
        }

        public void SetParameterValue(string name, object value)
        {
            // Any name is accepted here; the real ReportDocument throws when the report defines no
            // parameter by that name.
            parameters[name] = value;
        }

        public string Render()
        {
            var text = new StringBuilder();
            text.AppendLine("REPORT " + file);
            text.AppendLine("PRINTER " + PrintOptions.PrinterName);
            foreach (var p in parameters)
                text.AppendLine("PARAM " + p.Key + "=" + p.Value);
            if (data != null)
            {
                text.AppendLine("COLUMNS " + string.Join("|", data.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in data.Rows)
                    text.AppendLine("ROW " + string.Join("|", row.ItemArray.Select(v => v.ToString())));
            }
            return text.ToString();
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            Directory.CreateDirectory("PRINTS");
            int n = System.Threading.Interlocked.Increment(ref printed);
            string name = Path.GetFileNameWithoutExtension(file.Replace('\\', '/'));
            File.WriteAllText(Path.Combine("PRINTS", DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + n + "-" + name + ".txt"),
                "COPIES " + nCopies + Environment.NewLine + Render());
        }

        public void Export()
        {
            File.WriteAllText(((DiskFileDestinationOptions)ExportOptions.DestinationOptions).DiskFileName, Render());
        }

        /// <summary>
        /// Does nothing here; the real Close releases the loaded report.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : System.Windows.Forms.TextBox
    {
        object source;

        public CrystalReportViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Both;
            Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
        }

        public object ReportSource
        {
            get { return source; }
            set
            {
                source = value;
                Lines = value is CrystalReports.Engine.ReportDocument rd ? rd.Render().Split('\n') : new string[0];
            }
        }
    }
}
