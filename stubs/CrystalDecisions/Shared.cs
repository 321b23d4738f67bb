// Stand-in for CrystalDecisions.Shared (Crystal Reports runtime): only the members that
// 005 CommonClass and 008 ReportHandler use.
using System.Collections;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public string TableName { get; set; }
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public class TableLogOnInfos : ArrayList
    {
    }

    public struct PageMargins
    {
        public int leftMargin;
        public int topMargin;
        public int rightMargin;
        public int bottomMargin;
    }

    /// <summary>
    /// The library's PaperSize and ExportFormatType have many more members than these.
    /// </summary>
    public enum PaperSize { DefaultPaperSize, PaperLetter, PaperA4 }
    public enum PaperOrientation { DefaultPaperOrientation, Portrait, Landscape }
    public enum PaperSource { Auto }
    public enum PrinterDuplex { Default, Simplex, Vertical, Horizontal }
    public enum ExportDestinationType { NoDestination, DiskFile }
    public enum ExportFormatType { NoFormat, PortableDocFormat, Text }
    public enum ReportObjectKind { FieldObject, TextObject }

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

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// Empty in this stub; the library's ParameterField carries the field's name and its current
    /// values.
    /// </summary>
    public class ParameterField
    {
    }

    public class ParameterFields : ArrayList
    {
    }
}
