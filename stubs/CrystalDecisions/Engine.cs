// Stand-in for CrystalDecisions.CrystalReports.Engine (Crystal Reports runtime). It renders
// nothing: printing writes the report's name, printer, parameters and the rows of its tables
// to a text file in the folder named by the "ReportOutput" setting, and Export writes the same
// text to the export's disk file. A template (.rpt) names one table or view per line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Table
    {
        internal ConnectionInfo LogOnInfo;
        public string Name { get; internal set; }
        public string Location { get; set; }

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            LogOnInfo = logOnInfo.ConnectionInfo;
        }
    }

    public class Tables : IEnumerable
    {
        internal readonly List<Table> Items = new List<Table>();

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class ReportObject
    {
        public ReportObjectKind Kind { get; protected set; }
        public Font Font { get; protected set; }

        public void ApplyFont(Font font)
        {
            Font = font;
        }
    }

    public class TextObject : ReportObject
    {
    }

    public class FieldObject : ReportObject
    {
    }

    public partial class ReportDefinition
    {
        public ArrayList ReportObjects { get; } = new ArrayList();
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public PageMargins PageMargins { get; private set; }
        public PaperSize PaperSize { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
        public PaperSource PaperSource { get; set; }
        public PrinterDuplex PrinterDuplex { get; set; }

        public void ApplyPageMargins(PageMargins margins)
        {
            PageMargins = margins;
        }
    }

    public partial class ReportDocument : IDisposable
    {
        private string sFileName = String.Empty;
        private readonly List<KeyValuePair<string, object>> lstParameters = new List<KeyValuePair<string, object>>();

        public Database Database { get; } = new Database();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        /// <summary>
        /// Unlike the library, which opens a binary .rpt, this stub reads the template as text:
        /// each non-blank line, trimmed, becomes one table's name and location.
        /// </summary>
        public void Load(string filename)
        {
            // A missing template throws from the read. (File.Exists is not asked: under MONO_IOMAP it
            // answers false for a relative path written with '\', such as "Reports\X.rpt".)
            string[] lines = File.ReadAllLines(filename);
            sFileName = filename;
            foreach (string line in lines)
            {
                if (line.Trim().Length > 0)
                    Database.Tables.Items.Add(new Table { Name = line.Trim(), Location = line.Trim() });
            }
        }

        /// <summary>
        /// The library sets the named parameter and throws on an unknown name; this stub appends
        /// any name, so setting one twice lists it twice.
        /// </summary>
        public void SetParameterValue(string name, object val)
        {
            lstParameters.Add(new KeyValuePair<string, object>(name, val));
        }

        /// <summary>
        /// Nothing reaches a printer; collated and the page range are ignored.
        /// </summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string sFolder = ConfigurationManager.AppSettings["ReportOutput"];
            Directory.CreateDirectory(sFolder);
            string sFile = Path.Combine(sFolder, Path.GetFileNameWithoutExtension(sFileName) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            File.WriteAllText(sFile, Render("Printer: " + PrintOptions.PrinterName + " copies " + nCopies));
        }

        /// <summary>
        /// The same plain text is written whatever ExportFormatType names, where the library writes
        /// that format.
        /// </summary>
        public void Export()
        {
            DiskFileDestinationOptions destination = (DiskFileDestinationOptions)ExportOptions.DestinationOptions;
            File.WriteAllText(destination.DiskFileName, Render("Export: " + ExportOptions.ExportFormatType));
        }

        private string Render(string sHeader)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Report: " + Path.GetFileName(sFileName));
            sb.AppendLine(sHeader);
            foreach (KeyValuePair<string, object> parameter in lstParameters)
                sb.AppendLine("Parameter " + parameter.Key + " = " + parameter.Value);
            foreach (Table table in Database.Tables.Items)
            {
                sb.AppendLine("Table " + table.Name);
                if (table.LogOnInfo == null)
                    continue;
                ConnectionInfo info = table.LogOnInfo;
                string sConn = "Data Source=" + info.ServerName + ";Initial Catalog=" + info.DatabaseName + ";User ID=" + info.UserID + ";Password=" + info.Password;
                DataTable dt = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter("select * from " + table.Location.Substring(table.Location.LastIndexOf('.') + 1), sConn))
                    adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                    sb.AppendLine(String.Join("|", row.ItemArray));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only the parameters are cleared, where the library closes the loaded report.
        /// </summary>
        public void Close()
        {
            lstParameters.Clear();
        }

        public void Dispose()
        {
        }
    }
}
