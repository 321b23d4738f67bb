// Stand-in for Microsoft.Office.Interop.Excel (the COM interop of an installed Excel), which no
// package registry serves and which needs Excel itself: only the members the card import
// (PhoenixSQL CardImport.xaml.cs) calls. The workbook work is handed on to ClosedXML, which reads
// and writes the .xlsx files itself; no Excel process is started (Hwnd is 0).
using System;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public enum XlDVType
    {
        xlValidateList = 3
    }

    public enum XlDVAlertStyle
    {
        xlValidAlertStop = 1
    }

    public enum XlFormatConditionOperator
    {
        xlBetween = 1
    }

    /// <summary>The Excel application: its open workbooks.</summary>
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>No Excel window exists.</summary>
        public int Hwnd
        {
            get { return 0; }
        }

        /// <summary>Drops the workbooks still open without saving them, as Excel's Quit does after Close.</summary>
        public void Quit()
        {
            workbooks.Items.Clear();
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        /// <summary>Opens the .xlsx file; the optional arguments Excel takes are ignored.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Workbook workbook = new Workbook(Filename, new XLWorkbook(Filename));
            Items.Add(workbook);
            return workbook;
        }
    }

    public interface _Workbook
    {
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local);

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        private string path;
        private readonly XLWorkbook book;

        internal Workbook(string path, XLWorkbook book)
        {
            this.path = path;
            this.book = book;
        }

        /// <summary>The worksheets by name (or 1-based position).</summary>
        public Sheets Sheets
        {
            get { return new Sheets(book); }
        }

        /// <summary>Saves the workbook under a new name as .xlsx, the one format the card import uses.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            path = Convert.ToString(Filename);
            book.SaveAs(path);
        }

        /// <summary>Saves the workbook to its own file first when SaveChanges is true.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                book.SaveAs(path);
            }
            book.Dispose();
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook book;

        internal Sheets(XLWorkbook book)
        {
            this.book = book;
        }

        public object this[object Index]
        {
            get
            {
                IXLWorksheet sheet = Index is string ? book.Worksheet((string)Index) : book.Worksheet(Convert.ToInt32(Index));
                return new Worksheet(sheet);
            }
        }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Range["A1", "B2"] as Excel's indexed property: the cells from Cell1 to Cell2.</summary>
        public RangeAccessor Range
        {
            get { return new RangeAccessor(sheet); }
        }
    }

    public class RangeAccessor
    {
        private readonly IXLWorksheet sheet;

        internal RangeAccessor(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object Cell1, object Cell2]
        {
            get
            {
                string last = Cell2 == null || Cell2 == Type.Missing ? Convert.ToString(Cell1) : Convert.ToString(Cell2);
                return new Range(sheet.Range(Convert.ToString(Cell1) + ":" + last));
            }
        }
    }

    public class Range
    {
        private readonly IXLRange range;

        internal Range(IXLRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// The first cell's value as Excel gives it: text as string, numbers as double, dates as
        /// DateTime, true/false as bool, and null for an empty cell. Setting it writes every cell.
        /// </summary>
        public dynamic Value
        {
            get
            {
                IXLCell cell = range.FirstCell();
                if (cell.IsEmpty())
                {
                    return null;
                }
                return cell.Value;
            }
            set
            {
                object newValue = value;
                foreach (IXLCell cell in range.Cells())
                {
                    cell.Value = newValue;
                }
            }
        }

        public Validation Validation
        {
            get { return new Validation(range); }
        }
    }

    public class Validation
    {
        private readonly IXLRange range;

        internal Validation(IXLRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// A list of allowed values for the range. Formula1 is either a reference to the cells
        /// holding the list ("=$AZ$1:$AZ$9" or "=Sheet2!$A$1:$A$9") or the values themselves,
        /// separated by commas; a value outside the list is refused (xlValidAlertStop).
        /// </summary>
        public void Add(XlDVType Type, object AlertStyle, object Operator, object Formula1, object Formula2)
        {
            string formula = Convert.ToString(Formula1);
            IXLDataValidation validation = range.SetDataValidation();
            if (formula.StartsWith("="))
            {
                string reference = formula.Substring(1);
                int bang = reference.LastIndexOf('!');
                IXLWorksheet sheet = bang < 0 ? range.Worksheet : range.Worksheet.Workbook.Worksheet(reference.Substring(0, bang).Trim('\''));
                validation.List(sheet.Range(reference.Substring(bang + 1).Replace("$", string.Empty)), true);
            }
            else
            {
                // An explicit list is a quoted string constant in the file's formula.
                validation.List(formula.StartsWith("\"") ? formula : "\"" + formula + "\"", true);
            }
            validation.ErrorStyle = XLErrorStyle.Stop;
            validation.ShowErrorMessage = true;
        }
    }
}
