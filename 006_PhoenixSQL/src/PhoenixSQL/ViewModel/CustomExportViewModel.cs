/*
 * Holds the state of the Custom Export window and turns it into one saved layout. The constructor
 * fills three things: the available columns from ImportExport.getExportColumns, and the fixed
 * format, delimiter and decimal lists. AddExecuted and RemoveExecuted move columns between the
 * available list and the layout list. SaveExecuted packs the layout into a single string and
 * passes it with the chosen options to ImportExport.SaveCustomExport. Changes to the layout or the
 * three choices clear the static isCEDetailsSaved flag, and a successful save or a new view model
 * sets it again, so other code can tell whether the form holds unsaved work.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Backs the Custom Export window: a custom export layout is a name, a format (CSV, EXCEL,
    /// TEXT or XML), a delimiter, the decimal places, whether the column names head the file and
    /// the transaction columns in the order chosen. A saved layout is offered by the export screen
    /// and the scheduler's Export Data events when Custom is ticked.
    /// </summary>
    class CustomExportViewModel : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Shared with CustomExportModel, which clears isCEDetailsSaved on a change once the form
        /// has been filled (isInitilizeCEViewModel).
        /// </summary>
        public static bool isCEDetailsSaved = true;
        /// <summary>
        /// Set true by the constructor; nothing in this class clears it again.
        /// </summary>
        public static bool isInitilizeCEViewModel = true;
        /// <summary>
        /// Where the last validation came from, as RequiredFieldValidation keeps it ("Page",
        /// "Selection" or empty).
        /// </summary>
        public static string sErrorFromValidation = string.Empty;

        /// <summary>
        /// The single model the form binds to for the template name and the print-name tick; it
        /// lives as long as the view model and is read directly by SaveExecuted.
        /// </summary>
        private CustomExportModel customExportModel = new CustomExportModel();
        /// <summary>
        /// Columns still offered; each entry carries only TransColumn and TransColumnDataType.
        /// </summary>
        private ObservableCollection<CustomExportModel> transColumnCollection = new ObservableCollection<CustomExportModel>();
        /// <summary>
        /// Columns of the layout in export order; SaveExecuted writes them in exactly this order,
        /// so the list order is the file's column order.
        /// </summary>
        private ObservableCollection<CustomExportModel> exportColumnCollection = new ObservableCollection<CustomExportModel>();
        private List<CustomExportModel> formats = new List<CustomExportModel>();
        private List<CustomExportModel> delimiters = new List<CustomExportModel>();
        /// <summary>
        /// The decimal choices are held as strings, and those strings go unchanged into each added
        /// column's Precision and into the save call.
        /// </summary>
        private List<CustomExportModel> decimalCounts = new List<CustomExportModel>();
        private CustomExportModel selectedTransColumn;
        private CustomExportModel selectedExportColumn;
        private CustomExportModel selectedFormat;
        private CustomExportModel selectedDelimiter;
        private CustomExportModel selectedDecimalCount;
        private DelegateCommand addCommand;
        private DelegateCommand removeCommand;
        private DelegateCommand saveCommand;

        #endregion

        #region Constructor

        public CustomExportViewModel()
        {
            try
            {
                isInitilizeCEViewModel = true;
                // Each row of the export column table must have "Name" and "DataType" columns;
                // they become the column and its type.
                foreach (DataRow dr in new ImportExport().getExportColumns().Rows)
                {
                    transColumnCollection.Add(new CustomExportModel() { TransColumn = dr["Name"].ToString(), TransColumnDataType = dr["DataType"].ToString() });
                }
                foreach (string sFormat in new string[] { "CSV", "EXCEL", "TEXT", "XML" })
                {
                    // FileFormatID holds the same text as FileFormat, and SaveExecuted sends the
                    // ID.
                    formats.Add(new CustomExportModel() { FileFormat = sFormat, FileFormatID = sFormat });
                }
                foreach (string sDelimiter in new string[] { ",", ";", "|", "Tab" })
                {
                    // "Tab" is kept as the word itself; SaveExecuted passes that text as the
                    // delimiter.
                    delimiters.Add(new CustomExportModel() { FileDelimeter = sDelimiter });
                }
                // i runs from 0 to 4, so there are five choices, "0" to "4", and decimalCounts[2]
                // below is "2".
                for (int i = 0; i <= 4; i++)
                {
                    decimalCounts.Add(new CustomExportModel() { FileDecimalCount = i.ToString() });
                }
                // The backing fields are set directly, not through the setters, so the defaults
                // neither clear isCEDetailsSaved nor raise change notices. The defaults are CSV,
                // comma and 2 decimals.
                selectedFormat = formats.First();
                selectedDelimiter = delimiters.First();
                selectedDecimalCount = decimalCounts[2];
                customExportModel.IsPrintName = true;
                // Set last so the new form counts as saved, whatever the setup steps before it
                // did.
                isCEDetailsSaved = true;
            }
            catch (Exception ex)
            {
                // The failure is only logged. The lists keep whatever was added before it.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CustomExportViewModel", "CustomExportViewModel()", 8);
            }
        }

        #endregion

        #region Properties

        public CustomExportModel CustomExportModel { get { return customExportModel; } }
        public ObservableCollection<CustomExportModel> TransColumnCollection { get { return transColumnCollection; } }
        public ObservableCollection<CustomExportModel> ExportColumnCollection { get { return exportColumnCollection; } }
        public List<CustomExportModel> Formats { get { return formats; } }
        public List<CustomExportModel> Delimiters { get { return delimiters; } }
        public List<CustomExportModel> DecimalCounts { get { return decimalCounts; } }
        /// <summary>
        /// Picking a column in either list does not change the layout, so these two setters leave
        /// isCEDetailsSaved alone, unlike the three setters below.
        /// </summary>
        public CustomExportModel SelectedTransColumn { get { return selectedTransColumn; } set { selectedTransColumn = value; InvokePropertyChanged("SelectedTransColumn"); } }
        public CustomExportModel SelectedExportColumn { get { return selectedExportColumn; } set { selectedExportColumn = value; InvokePropertyChanged("SelectedExportColumn"); } }
        public CustomExportModel SelectedFormat { get { return selectedFormat; } set { selectedFormat = value; isCEDetailsSaved = false; InvokePropertyChanged("SelectedFormat"); } }
        public CustomExportModel SelectedDelimiter { get { return selectedDelimiter; } set { selectedDelimiter = value; isCEDetailsSaved = false; InvokePropertyChanged("SelectedDelimiter"); } }
        public CustomExportModel SelectedDecimalCount { get { return selectedDecimalCount; } set { selectedDecimalCount = value; isCEDetailsSaved = false; InvokePropertyChanged("SelectedDecimalCount"); } }

        /// <summary>
        /// Each command is built on first read and the same instance is returned afterwards.
        /// </summary>
        public ICommand AddCommand { get { if (addCommand == null) { addCommand = new DelegateCommand(AddExecuted); } return addCommand; } }
        public ICommand RemoveCommand { get { if (removeCommand == null) { removeCommand = new DelegateCommand(RemoveExecuted); } return removeCommand; } }
        public ICommand SaveCommand { get { if (saveCommand == null) { saveCommand = new DelegateCommand(SaveExecuted); } return saveCommand; } }

        #endregion

        #region Methods

        /// <summary>
        /// Moves the chosen transaction column to the end of the layout's columns, printed under
        /// its own name.
        /// </summary>
        private void AddExecuted()
        {
            if (SelectedTransColumn == null)
                return;
            // The selected column's name and type are read before it is removed below. Width is
            // fixed at "20". Precision is the decimal count chosen at the moment of adding, so a
            // later change of decimals does not alter columns already in the layout.
            exportColumnCollection.Add(new CustomExportModel() { ExTempColumn = SelectedTransColumn.TransColumn, PrintName = SelectedTransColumn.TransColumn, ColumnType = SelectedTransColumn.TransColumnDataType, ColumnWidth = "20", Precision = SelectedDecimalCount.FileDecimalCount });
            transColumnCollection.Remove(SelectedTransColumn);
            // Clearing the selection raises a change notice so the list drops its highlight. A
            // second Add with nothing selected stops at the null check.
            SelectedTransColumn = null;
            isCEDetailsSaved = false;
        }

        /// <summary>
        /// Takes the chosen column out of the layout and offers it again.
        /// </summary>
        private void RemoveExecuted()
        {
            if (SelectedExportColumn == null)
                return;
            // The column goes back to the end of the available list, not to its former place. Its
            // print name, width and precision are dropped.
            transColumnCollection.Add(new CustomExportModel() { TransColumn = SelectedExportColumn.ExTempColumn, TransColumnDataType = SelectedExportColumn.ColumnType });
            exportColumnCollection.Remove(SelectedExportColumn);
            SelectedExportColumn = null;
            isCEDetailsSaved = false;
        }

        /// <summary>
        /// Saves the layout under its template name (ImportExport.SaveCustomExport); a name in use
        /// is refused.
        /// </summary>
        private void SaveExecuted()
        {
            try
            {
                // A blank or whitespace-only template name, or an empty layout, is refused before
                // any call to the database.
                if (String.IsNullOrWhiteSpace(customExportModel.TempFileName) || exportColumnCollection.Count == 0)
                {
                    MessageBox.Show(Resources.RequireFields, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Example: layout columns Amount then Date at 2 decimals give
                // "Amount~Amount~20~2|Date~Date~20~2". ColumnType is not part of the string.
                string sColumns = String.Join("|", exportColumnCollection.Select(c => c.ExTempColumn + "~" + c.PrintName + "~" + c.ColumnWidth + "~" + c.Precision));
                // The name is trimmed here, so " A " and "A" are saved as the same template.
                string sResult = new ImportExport().SaveCustomExport(customExportModel.TempFileName.Trim(), SelectedFormat.FileFormatID, SelectedDelimiter.FileDelimeter,
                    SelectedDecimalCount.FileDecimalCount, customExportModel.IsPrintName, sColumns, "sysadmin");
                // On "-1" the flag stays false and the form still counts as unsaved. Any other
                // result is taken as a successful save.
                if (sResult == "-1")
                {
                    MessageBox.Show(Resources.ShdlrEventAlreadyExist, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                isCEDetailsSaved = true;
                MessageBox.Show(Resources.SavedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                // An exception is only logged. No message is shown and isCEDetailsSaved keeps its
                // value.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CustomExportViewModel", "SaveExecuted()", 8);
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no view is subscribed.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
