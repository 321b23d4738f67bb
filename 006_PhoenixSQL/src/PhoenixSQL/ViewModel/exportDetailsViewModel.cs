/*
 * Drives a transaction-export screen: it loads the pick lists, takes the user's choices, fetches
 * matching transactions and writes them to a file the user picks in a save dialog. The constructor
 * builds the fixed status list, filters a cached table of export types by FileType into the type
 * list, loads sites and accounts, and presets a range from yesterday 12:00 AM to today 11:59 PM.
 * ExportDataCommand runs ExportExecuted, which checks ValidateView and the dates and then calls
 * ExportData. ExportData fetches rows through Site.GetExportData, accepts 1 to 15000 rows, and
 * picks one writer either by export type ID (default mode) or by the Format string of a column
 * template (custom mode). Writers share sFileName, sExpFilePath and strDateFormat, and report
 * through the static Result flag, which ExportData reads to decide whether to show the success
 * message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Globalization;
using System.Data;
using System.Linq;
using System.Configuration;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq.Expressions;
using PhoenixSQL.Properties;
using System.Data.SqlClient;
using System.Windows.Controls;

using PhoenixNextGen.PhoenixCore;


namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model bound by the export view. Every public setter raises PropertyChanged with its own
    /// property name, but the loaders fill several backing fields directly, so those assignments
    /// send no notification.
    /// </summary>
    internal class exportDetailsViewModel : INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// The delegate.
        /// </summary>
        public delegate bool dlgValidateView();

        /// <summary>
        /// Set by the view and called with no null check before any export, so it must be assigned
        /// before the command runs. If it is unassigned, the NullReferenceException is caught and
        /// logged by ExportExecuted.
        /// </summary>
        public dlgValidateView ValidateView;

        /// <summary>
        /// The delegate.
        /// </summary>
        public delegate bool dlgFocus();

        /// <summary>
        /// Called at the end of ExportExecuted. It is skipped when the missing-date warning returns
        /// early, and it is not called at all if ValidateView throws.
        /// </summary>
        public dlgFocus Focus;
        #endregion

        /// <summary>
        /// Order matters here: ExportDataModel must exist before LoadData, because LoadData sets
        /// its flags. An exception in loading is logged and leaves the object partly filled, for
        /// example with empty lists and null selections.
        /// </summary>
        public exportDetailsViewModel()
        {
            
            try
            {
                ExportDataModel = new ExportDataModel();
                LoadData();

                // The range is stored as culture-formatted text, not as DateTime values.
                // ExportData passes these strings straight to GetExportData, so the text format
                // follows the current culture's short date pattern.
                ExportDataModel.ExportStartDate = DateTime.Now.AddDays(-1).ToShortDateString() + " 12:00 AM";
                ExportDataModel.ExportEndDate = DateTime.Now.ToShortDateString() + " 11:59 PM";
            }

            catch (Exception exception) { ExceptionLogging.SaveExceptionToLogXML(exception, "exportDetailsViewModel", "exportDetailsViewModel()", 1); }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so if the ExportFile app setting is
        /// missing, ToString throws NullReferenceException outside the constructor's try/catch and
        /// construction fails.
        /// </summary>
        private string sExpFilePath = ConfigurationManager.AppSettings["ExportFile"].ToString();
        /// <summary>
        /// Custom DateTime format string that most writers apply, with the invariant culture, to
        /// the Date column.
        /// </summary>
        string strDateFormat = ConfigurationManager.AppSettings["ExportDateFormat"].ToString();
        string sExpRptFileName = "Transactions";
        /// <summary>
        /// Set in ExportData to the selected export type's name. It then serves as the suggested
        /// file name in every save dialog, and TextFormat uses it to choose its character rules and
        /// its file extension.
        /// </summary>
        string sFileName = string.Empty;
        string sDateTimeFrmt=string.Empty;

        List<ExportDataModel> data_ExportTypes;
        List<ExportDataModel> event_ExportSites;
        List<ExportDataModel> event_ExportAccounts;
        List<ExportDataModel> event_ExportStatus;

        ExportDataModel Selected_ExportSites;
        ExportDataModel Selected_ExportAccounts;
        ExportDataModel SelectedData_ExportType;
        ExportDataModel Selected_ExportStatus;

        private DelegateCommand exportCommand;
        ExportDataModel export_Data;
        /// <summary>
        /// Static, so every instance of this class shares it. A writer sets it to true after a file
        /// is saved and to false when the dialog is cancelled; ExportData reads it after dispatch
        /// to decide whether to show the success message.
        /// </summary>
        static bool Result;
        /// <summary>
        /// "D" for the default export types and "C" for custom ones. It is set at load time and by
        /// IsCustomExport, and ExportData uses it to choose between the ID switch and the Format
        /// switch.
        /// </summary>
        string strExportType = string.Empty;

        /// <summary>
        /// Every export type row, loaded once in loadEventExportTypes. ExportFileNameBind
        /// re-filters this cached table rather than querying again.
        /// </summary>
        DataTable dtExportType = new DataTable();

        DataView dvFileTypes = new DataView();

        List<ExportDataModel> existingtempdatacollection;
        List<DataRow> existingtempColumn;
        ExportDataModel selectedExTemp;

        /// <summary>
        /// Set by ColumnNameBind from the first template row. It must be set before the custom-mode
        /// switch in ExportData reads it.
        /// </summary>
        string Format= string.Empty;
        bool iscustomExport;

        PhoenixNextGen.PhoenixCore.ImportExport objImportExport = new PhoenixNextGen.PhoenixCore.ImportExport();

        #region Properties

        /// <summary>
        /// Created lazily on first access, so bindings always get the same command instance.
        /// </summary>
        public ICommand ExportDataCommand
        {
            get
            {
                if (exportCommand == null)
                {
                    exportCommand = new DelegateCommand(ExportExecuted);
                }
                return exportCommand;
            }
        }
        public ExportDataModel ExportDataModel
        {
            get { return export_Data; }
            set
            {
                export_Data = value;
                this.InvokePropertyChanged("ExportDataModel");
            }
        }

        /// <summary>
        /// The four Selected* properties hold the item chosen in each combo box. ExportData
        /// dereferences all four without a null check.
        /// </summary>
        public ExportDataModel SelectedExportSites
        {
            get { return Selected_ExportSites; }

            set
            {
                Selected_ExportSites = value;
                this.InvokePropertyChanged("SelectedExportSites");
            }

        }
        public ExportDataModel SelectedExportAccounts
        {
            get { return Selected_ExportAccounts; }

            set
            {
                Selected_ExportAccounts = value;
                this.InvokePropertyChanged("SelectedExportAccounts");
            }

        }
        public ExportDataModel SelectedDataExportType
        {
            get { return SelectedData_ExportType; }

            set
            {
                SelectedData_ExportType = value;
                this.InvokePropertyChanged("SelectedDataExportType");
            }

        }
        public ExportDataModel SelectedExportStatus
        {
            get { return Selected_ExportStatus; }

            set
            {
                Selected_ExportStatus = value;
                this.InvokePropertyChanged("SelectedExportStatus");
            }

        }
        /// <summary>
        /// LoadSitesAndAccounts writes event_ExportSites directly, so filling the list does not
        /// pass through this setter and raises no notification.
        /// </summary>
        public List<ExportDataModel> ExportSites
        {
            get { return event_ExportSites; }
            set
            {
                event_ExportSites = value;
                this.InvokePropertyChanged("ExportSites");
            }
        }
        public List<ExportDataModel> ExportAccounts
        {
            get { return event_ExportAccounts; }
            set
            {
                event_ExportAccounts = value;
                this.InvokePropertyChanged("ExportAccounts");
            }
        }
        /// <summary>
        /// ExportFileNameBind replaces data_ExportTypes through the field, not this setter, so
        /// IsCustomExport raises "DataExportTypes" itself after rebuilding the list.
        /// </summary>
        public List<ExportDataModel> DataExportTypes
        {
            set
            {
                data_ExportTypes = value;
                this.InvokePropertyChanged("DataExportTypes");
            }
            get
            {
                return data_ExportTypes;
            }
        }

        public List<ExportDataModel> ExportStatus
        {
            get { return event_ExportStatus; }
            set
            {
                event_ExportStatus = value;
                this.InvokePropertyChanged("ExportStatus");
            }


        }
        public ExportDataModel SelectedExTemp
        {
            get { return selectedExTemp; }
            set
            {
                selectedExTemp = value;
                this.InvokePropertyChanged("SelectedExTemp");
            }

        }

        /// <summary>
        /// Switching modes rebuilds the export type list from the cached table and resets the
        /// selection to the placeholder. Any previous type choice is therefore dropped on every
        /// toggle.
        /// </summary>
        public bool IsCustomExport
        {

            get { return iscustomExport; }
            set
            {
                iscustomExport = value;
                strExportType = string.Empty;
                if (iscustomExport)
                {


                    // For example, setting this to true keeps only the rows whose FileType is
                    // "Custom" and sets strExportType to "C", so the next export goes through
                    // ColumnNameBind and the Format switch.
                    this.ExportFileNameBind("Custom");
                    strExportType = "C";
                    InvokePropertyChanged("DataExportTypes");
                   
                    
                }
                else
                {
                    this.ExportFileNameBind("Default");
                    strExportType = "D";
                    InvokePropertyChanged("DataExportTypes");
                }
              
                this.InvokePropertyChanged("IsCustomExport");
            }
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// Executes the exporting.
        /// </summary>
        private void ExportExecuted()
        {
            try
            {
                // The date check below applies only when IsExportAll is false. A blank start or
                // end date warns the user and returns before Focus is called.
                if (ValidateView())
                {
                    if (ExportDataModel.IsExportAll == false)
                    {
                        if (ExportDataModel.ExportStartDate == null || ExportDataModel.ExportStartDate == String.Empty
                            || ExportDataModel.ExportEndDate == null || ExportDataModel.ExportEndDate == String.Empty)
                        {
                            MessageBox.Show(Properties.Resources.ExpSelectDateRange, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }                   
                    // Any exception inside ExportData is caught and logged there, so control
                    // always comes back here to call Focus.
                    ExportData();
                }
                Focus();
            }
            catch (Exception exception) { ExceptionLogging.SaveExceptionToLogXML(exception, "exportDetailsViewModel", "ExportExecuted()", 1); }
        }

        /// <summary>
        /// Fetches the rows for the current selections, applies the row limit, dispatches to one
        /// writer and reports the outcome in a message box. The finally block clears and disposes
        /// the data set even after the early returns.
        /// </summary>
        private void ExportData()
        {
            string strTemplateFile = string.Empty, strTemplateName = string.Empty;
            DataSet dsExport = new DataSet();
            try
            {
                
                #region Export Variables
                Site objSiteExport = new Site();
                // Convert.ToInt32 turns the string ID into the switch key. The placeholder entry
                // has ID "0", which matches no case, so no writer runs for it.
                int iDataExpCurVer = Convert.ToInt32(SelectedDataExportType.ExportTypesID);
                string sFromDate = "'" + ExportDataModel.ExportStartDate + "'";
                string sTo = "'" + ExportDataModel.ExportEndDate + "'";
                string strQuery = "Transactions where Date >=" + sFromDate + " and Date <=" + sTo;
                DataSet ds = new DataSet();
                Site objSite = new Site();

                // The data layer takes these three flags as "1"/"0" strings instead of booleans.
                string bStatNew = ExportDataModel.IsExportNWTrans == true ? "1" : "0";
                string bStatOld = ExportDataModel.IsExportManulTrans == true ? "1" : "0";
                
                string iAll = ExportDataModel.IsExportAll == true ? "1" : "0";

                bool castle = false;
                
                sFileName = SelectedDataExportType.ExportTypes;

                // Both types matched by name are forced onto case 1, which sends them to the
                // castle branch whatever their stored ID is. Their original ExportTypesID is kept
                // and decides between CSV and XLS later on.
                if (SelectedDataExportType.ExportTypes == "Castle CSV" || SelectedDataExportType.ExportTypes == "Castle XLS")
                {
                    castle = true;
                    iDataExpCurVer = 1;
                }
                bool fleet = Convert.ToBoolean(ExportDataModel.IsExportFleet);

                string exTemp = string.Empty;

                // In custom mode ColumnNameBind returns the comma-joined template column names and
                // sets Format as a side effect. This call is the only place Format is set, which
                // is why it has to happen before the dispatch.
                if (strExportType == "D")
                {
                    exTemp = string.Empty;
                }
                else
                {
                    exTemp = ColumnNameBind();
                }
                #endregion

                // If a site or account list was left empty at load time, its selection is null and
                // this line throws. The exception is caught and logged below, and no message box
                // is shown.
                dsExport = objSite.GetExportData(SelectedExportSites.ExportSite,
                    SelectedExportAccounts.ExportAccount, SelectedExportStatus.ExportStatusID,
                    bStatNew, bStatOld, ExportDataModel.ExportStartDate,
                    ExportDataModel.ExportEndDate, iAll, "1",
                    fleet, "Sysadmin", SelectedDataExportType
                    .ExportTypes, castle, exTemp);

                // Row count decides the outcome. Zero rows shows the "sorry" message, 1 through
                // 15000 rows are exported, and 15001 or more rows show a warning and write
                // nothing. For example, exactly 15000 rows is accepted.
                if (dsExport.Tables[0].Rows.Count > 0)
                {
                    if (dsExport.Tables[0].Rows.Count <= 15000)
                    {
                        // Makes sure the export folder exists before the save dialogs open with it
                        // as their starting directory.
                        CreateDirectory(sExpFilePath + "/");

                        if (strExportType == "D")
                        {
                            // Default-mode mapping by ID: 3 goes to the XML writer, 2 to the HTML
                            // spreadsheet, 10 and 12 to the quoted CSV, and 6 through 9, 11 and 13
                            // to TextFormat. Case 1 goes to the castle writers or the quoted CSV.
                            // Any other ID writes nothing.
                            switch (iDataExpCurVer)
                            {
                                case 3:
                                    CreateXmlReport(dsExport);
                                    break;

                                case 2:
                                    CreateExcelFile(dsExport);
                                    break;

                                case 6:
                                    TextFormat(dsExport);
                                    break;
                                case 7:
                                    TextFormat(dsExport);
                                    break;
                                case 8:
                                    TextFormat(dsExport);
                                    break;
                                case 9:
                                    TextFormat(dsExport);
                                    break;
                                case 10:
                                    CreatreCSVFile(dsExport);
                                    break;
                                case 11:
                                    TextFormat(dsExport);
                                    break;
                                case 12:
                                    CreatreCSVFile(dsExport);
                                    break;
                                case 13:
                                    TextFormat(dsExport);
                                    break;
                                case 1:
                                    if (castle)
                                    {
                                        MessageBoxResult results = MessageBox.Show(Properties.Resources.ExpCastlereport,
                                            Properties.Resources.ConfPhoenixSQLLite,
                                            MessageBoxButton.YesNo, MessageBoxImage.Question);
                                        if (results == MessageBoxResult.Yes)
                                        {
                                            // This checks the stored ExportTypesID rather than the
                                            // overwritten switch key. For example, a type with ID
                                            // "4" takes the CSV path and any other ID takes the
                                            // XLS path.
                                            if (SelectedDataExportType.ExportTypesID == "4")
                                                CreateCSVFileForCastle(dsExport);
                                            else
                                                CreateXLSFileForCastle(dsExport);
                                        }
                                        else
                                            Result = false;
                                    }
                                    else
                                        CreatreCSVFile(dsExport);
                                    break;
                            }
                        }
                        else
                        {
                            // Format is matched exactly and case-sensitively against the four
                            // upper-case names. Any other value writes nothing.
                            switch (Format)
                            {
                                case "XML":
                                    CustomXML(dsExport);
                                    break;
                                case "EXCEL":
                                    CustomExportExcel(dsExport);
                                    break;
                                case "TEXT":
                                    CustomExportText(dsExport);
                                    break;
                                case "CSV":
                                    CustomExportCSV(dsExport);
                                    break;

                            }
                        }
                        if (Result == true)
                        {
                            MessageBox.Show(Properties.Resources.ExpTransSuccess, Properties.Resources.ConfPhoenixSQLLite,
                                                                               MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.Exp15000Rec, Properties.Resources.ConfPhoenixSQLLite,
                                        MessageBoxButton.OK, MessageBoxImage.Warning);                  
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ExpSorry, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogging.SaveExceptionToLogXML(exception, "exportDetailsViewModel", "ExportData()", 1);
            }
            finally
            {
                dsExport.Clear();
                dsExport.Dispose();
            }
        }

        #region CustomExports
        /// <summary>
        /// Writes the custom-template rows as XML under a CUSTOMEXPORT root. Each column becomes a
        /// child element named after the column, with no wrapper element per row, so a row's values
        /// can only be told apart by their order. XmlWriter throws on a column name that is not a
        /// valid XML name.
        /// </summary>
        private void CustomXML(DataSet ds)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.FileName = sFileName;
            // The dialog starts at the export folder joined with the type name. RestoreDirectory
            // puts the process's current directory back after the dialog closes.
            saveDialog.InitialDirectory = sExpFilePath + "\\" + sFileName;
            saveDialog.DefaultExt = ".xml|.xml";
            saveDialog.Filter = "XML Files(*.xml)|*.xml";
            saveDialog.FilterIndex = 0;
            saveDialog.RestoreDirectory = true;
            saveDialog.Title = "Export File To";

            if (saveDialog.ShowDialog() == true)
            {
                string fileName = saveDialog.FileName;
                
                using (XmlWriter writer = XmlWriter.Create(fileName))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("CUSTOMEXPORT");

                    //Write the Document.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        foreach (DataColumn item in ds.Tables[0].Columns)
                        {
                            string columnName = item.ColumnName;
                            writer.WriteStartElement(columnName);
                            if (columnName == "Date")
                            {
                                // Date values are parsed with Convert.ToDateTime and rewritten in
                                // strDateFormat with the invariant culture. A DBNull value here
                                // throws InvalidCastException.
                                writer.WriteValue(Convert.ToDateTime(row[item]).ToString(strDateFormat, System.Globalization.CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                writer.WriteValue(row[item].ToString());
                            }
                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Flush();
                    writer.Close();
                }
                Result = true;
            }
            else
            {
                // Cancelling the dialog writes nothing and sets Result to false, so ExportData
                // shows no success message.
                Result = false;
               
            }
        }
        #endregion

        public void CreateDirectory(string sDir)
        {
            // DirectoryInfo.Create also creates any missing parent folders of the configured
            // export path.
            DirectoryInfo di = new DirectoryInfo(sExpFilePath + "/");
            if (!di.Exists)
                di.Create();
        }
       
        /// <summary>
        /// Fills the pick lists and then clears the four export flags, so the screen opens with
        /// every checkbox unchecked.
        /// </summary>
        private void LoadData()
        {
            this.loadEventExportTypes();
            this.LoadSitesAndAccounts();
            ExportDataModel.IsExportFleet = false;
            ExportDataModel.IsExportAll = false;
            ExportDataModel.IsExportNWTrans = false;
            ExportDataModel.IsExportManulTrans = false;
        }
        /// <summary>
        /// Builds the status list: a placeholder with ID "0", followed by fixed IDs 3, 2 and 1,
        /// which are passed to GetExportData as ExportStatusID. It then loads every export type
        /// into dtExportType, builds the default type list from that table, and selects default
        /// mode.
        /// </summary>
        private void loadEventExportTypes()
        {

            event_ExportStatus = new List<ExportDataModel>();

            event_ExportStatus.Add(new ExportDataModel() { ExportStatus = "<--Select-->", ExportStatusID = "0" });
            event_ExportStatus.Add(new ExportDataModel() { ExportStatus = "Never Exported", ExportStatusID = "3" });
            event_ExportStatus.Add(new ExportDataModel() { ExportStatus = "Previously Exported", ExportStatusID = "2" });
            event_ExportStatus.Add(new ExportDataModel() { ExportStatus = "Both/All", ExportStatusID = "1" });

            // Selects the placeholder so that no status is preselected.
            SelectedExportStatus = event_ExportStatus.FirstOrDefault();

            data_ExportTypes = new List<ExportDataModel>();

            dtExportType = objImportExport.getCustomExportInfo();

            this.ExportFileNameBind("Default");
            strExportType = "D";

        }
        /// <summary>
        /// Loads the column template for the selected custom type, stores its Format and returns
        /// the Name values joined by commas. For example, rows named "Date", "Qty" and "PPG" give
        /// "Date,Qty,PPG". An empty template makes Rows[0] throw, and ExportData logs the
        /// exception.
        /// </summary>
        private string ColumnNameBind()
        {
            string strDbField = string.Empty;
            DataTable dt = new DataTable();
            dt = objImportExport.getColumnNameBind(SelectedDataExportType.ExportTypesID);
            Format = dt.Rows[0]["Format"].ToString();
            strDbField = dt.AsEnumerable().Select(row => row["Name"].ToString()).Aggregate((s1, s2) => s1 + "," + s2);            
            return strDbField;
        }

        /// <summary>
        /// Filters the cached export type rows to those whose FileType equals ExportType, then
        /// builds a list with a placeholder (ID "0") first and one entry per row using FileName and
        /// ID. The selection is reset to the placeholder. When no row matches, the list holds only
        /// the placeholder.
        /// </summary>
        private void ExportFileNameBind(string ExportType)
        {

            data_ExportTypes = new List<ExportDataModel>();
            DataTable dt = new DataTable();
            dt = dtExportType;
            var exceptByColumnFound = dt.AsEnumerable().Where(x => ((x.Field<string>("FileType") == ExportType)));
            if (exceptByColumnFound.Count() > 0)
            {
                dt = exceptByColumnFound.CopyToDataTable();
                existingtempColumn = dt.AsEnumerable().ToList();
                data_ExportTypes.Add(new ExportDataModel() { ExportTypes = "<--Select-->", ExportTypesID = "0" });
                foreach (DataRow dr in existingtempColumn)
                {
                    data_ExportTypes.Add(new ExportDataModel() { ExportTypes = dr["FileName"].ToString(), ExportTypesID = dr["ID"].ToString() });
                }

                SelectedDataExportType = data_ExportTypes.FirstOrDefault();
            }
            else
            {
                data_ExportTypes.Add(new ExportDataModel() { ExportTypes = "<--Select-->", ExportTypesID = "0" });
                SelectedDataExportType = data_ExportTypes.FirstOrDefault();
            }
        }

        /// <summary>
        /// GetSitesAccount returns sites in table 0 and accounts in table 1. Each non-empty list
        /// gets a placeholder ("0") and an "All" entry ("1") ahead of the database rows, and the
        /// placeholder is selected. An empty table leaves its list empty and its selection null.
        /// </summary>
        private void LoadSitesAndAccounts()
        {
            event_ExportSites = new List<ExportDataModel>();
            event_ExportAccounts = new List<ExportDataModel>();
            List<DataRow> lstSites, lstAcct;
            Transactions objTrans = new Transactions();
            var data = objTrans.GetSitesAccount("1");
            lstSites = data.Tables[0].AsEnumerable().ToList();
            lstAcct = data.Tables[1].AsEnumerable().ToList();

            if (lstSites.Count() > 0)
            {
                event_ExportSites.Add(new ExportDataModel() { ExportSite = "<--Select-->", ExportSiteID = "0" });
                event_ExportSites.Add(new ExportDataModel() { ExportSite = "All", ExportSiteID = "1" });


                foreach (DataRow dr in lstSites)
                {
                    event_ExportSites.Add(new ExportDataModel() { ExportSite = dr["ShortName"].ToString(), ExportSiteID = dr["SiteId"].ToString() });
                }

                SelectedExportSites = event_ExportSites.FirstOrDefault();
            }

            if (lstAcct.Count() > 0)
            {
                event_ExportAccounts.Add(new ExportDataModel() { ExportAccount = "<--Select-->", ExportAccountID = "0" });
                event_ExportAccounts.Add(new ExportDataModel() { ExportAccount = "All", ExportAccountID = "1" });


                foreach (DataRow dt in lstAcct)
                {
                    // Accounts use AcctNum for both the display text and the ID.
                    event_ExportAccounts.Add(new ExportDataModel() { ExportAccount = dt["AcctNum"].ToString(), ExportAccountID = dt["AcctNum"].ToString() });
                }

                SelectedExportAccounts = event_ExportAccounts.FirstOrDefault();
            }

        }

        /// <summary>
        /// Reads a value from the current user's Control Panel\International registry key. It
        /// returns an empty string when the key is absent. When the key exists but the value does
        /// not, GetValue returns null and ToString throws.
        /// </summary>
        public string ReadKeyValue(string sKeyName)
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey sKeyLocal = currentUserKey.OpenSubKey(@"Control Panel\International");
            if (sKeyLocal != null)
                return sKeyLocal.GetValue(sKeyName).ToString();
            return String.Empty;
        }

        /// <summary>
        /// Builds the default HTML spreadsheet text from the first table and saves it as .xls under
        /// the export type's name.
        /// </summary>
        public void CreateExcelFile(DataSet dsEport)
        {
            DataTable dt = new DataTable();
            dt = dsEport.Tables[0];
            string test = DataTable2ExcelString(dt);

            String ReportFileName = sExpFilePath + sExpRptFileName + ".xls";
            SaveFile(sExpFilePath + "\\", sFileName, ".xls", test.ToString());
        }

        /// <summary>
        /// Same flow as CreateExcelFile, but with the custom-template cell rules of
        /// CustomExcelString.
        /// </summary>
        public void CustomExportExcel(DataSet dsEport)
        {
            DataTable dt = new DataTable();
            dt = dsEport.Tables[0];
            string test = CustomExcelString(dt);

            String ReportFileName = sExpFilePath + sExpRptFileName + ".xls";
            SaveFile(sExpFilePath + "\\", sFileName, ".xls", test.ToString());
        }

        /// <summary>
        /// Shows a save dialog that starts in SourceFile, with a filter picked by the Filter
        /// extension. An unlisted extension leaves the filter empty. '/' in the suggested name
        /// becomes '_', so a type name "A/B" is offered as "A_B". On confirmation any existing file
        /// is deleted and Content is written with File.WriteAllText's default UTF-8 encoding.
        /// </summary>
        private void SaveFile(string SourceFile, string FileName, string Filter, string Content)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.FileName = FileName.Replace('/', '_');
            saveDialog.InitialDirectory = SourceFile;

            if (Filter == ".txt")
            {
                saveDialog.Filter = "Text files (*.txt)|*.txt";
            }
            else if (Filter == ".xls")
            {
                saveDialog.Filter = "Excel files (*.xls)|*.xls";
            }
            else if (Filter == ".csv")
            {
                saveDialog.Filter = "Excel files (*.csv)|*.csv";
            }
            else if (Filter == ".xml")
            {
                saveDialog.Filter = "xml files (*.xml)|*.xml";
            }
            else if (Filter == ".sdf")
            {
                saveDialog.Filter = "sdf files (*.sdf)|*.sdf";
            }
            saveDialog.FilterIndex = 0;
            saveDialog.RestoreDirectory = true;
            saveDialog.Title = "Export File To";

            if (saveDialog.ShowDialog() == true)
            {
                string fileName = saveDialog.FileName;
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.WriteAllText(fileName, Content.ToString());
                // The file is saved, so ExportData will show the success message.
                Result = true;
            }
            else
            {
                Result = false;
            }
        }

        /// <summary>
        /// Builds an HTML table with Office namespaces that spreadsheet programs open as an .xls.
        /// The worksheet is named after the table, the first row lists the column names, and each
        /// data cell gets an mso-number-format style chosen by its column name.
        /// </summary>
        public string DataTable2ExcelString(DataTable dt)
        {
            StringBuilder sbHeader = new StringBuilder();
            sbHeader.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            sbHeader.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            sbHeader.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            sbHeader.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
            sbHeader.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            sbHeader.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            sbHeader.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            sbHeader.Append("<![endif]--></head><body><table>");
            string strTableFooter = "</table></body></html>";
            StringBuilder sb = new StringBuilder();
            sb.Append("<tr>");
            for (int k = 0; k < dt.Columns.Count; k++)
            {
                sb.Append("<td>" + dt.Columns[k].ColumnName + "</td>");
            }
            string strFormat=string.Empty;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<tr>");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Date values are converted and written in strDateFormat with the invariant
                    // culture. Date, TransTime and the long list of identifier and name columns
                    // below all get the \@ style. Quantity and Price get the 0\.000 style, and
                    // every other column gets 0.
                    if (dt.Columns[j].ToString() == "Date")
                    {
                       strFormat = "\\@";
                       string sKeyName = "sShortDate";
                       ReadKeyValue(sKeyName);
                       sb.Append("<td style='mso-number-format:" + strFormat + "'>" + Convert.ToDateTime(dt.Rows[i][j]).ToString(strDateFormat, System.Globalization.CultureInfo.InvariantCulture)  + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "TransTime")
                    {
                        strFormat = "\\@";

                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j]  + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "Quantity" || dt.Columns[j].ToString() == "Price")
                    {
                         strFormat = "0\\.000";
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "AcctName" || dt.Columns[j].ToString() == "DrvrName" || dt.Columns[j].ToString() == "VehcName" || dt.Columns[j].ToString() == "Single/Driver" || dt.Columns[j].ToString() == "Vehicle" || dt.Columns[j].ToString() == "TransNum" || dt.Columns[j].ToString() == "SeqNum" || dt.Columns[j].ToString() == "SiteId" || dt.Columns[j].ToString() == "Pump" || dt.Columns[j].ToString() == "ProdId" || dt.Columns[j].ToString() == "RcptPrn" || dt.Columns[j].ToString() == "Account" || dt.Columns[j].ToString() == "MiscKeyBoard" || dt.Columns[j].ToString() == "Manual")
                    {
                        strFormat = "\\@";
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else
                    {
                        strFormat = "0";
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j]  + "</td>");
                    }
                    
                }
                sb.Append("</tr>");
            }
            String retValue = sbHeader.ToString() + sb.ToString() + strTableFooter;
            return retValue;
        }

        /// <summary>
        /// Works like DataTable2ExcelString but follows the custom template's column names. Date
        /// gets the "Short Date" style, Time is written as HH:mm, PPG, Qty and TransTotal get the
        /// 0\.000 style, and every other column, listed or not, gets \@. This method also closes
        /// the header row.
        /// </summary>
        public string CustomExcelString(DataTable dt)
        {
            StringBuilder sbHeader = new StringBuilder();
            sbHeader.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            sbHeader.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            sbHeader.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            sbHeader.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
            sbHeader.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            sbHeader.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            sbHeader.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            sbHeader.Append("<![endif]--></head><body><table>");
            string strTableFooter = "</table></body></html>";
            StringBuilder sb = new StringBuilder();
            sb.Append("<tr>");
            for (int k = 0; k < dt.Columns.Count; k++)
            {
                
                sb.Append("<td>" + dt.Columns[k].ColumnName + "</td>");
            }
            sb.Append("</tr>");
            string strFormat = string.Empty;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<tr>");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                  
                    if (dt.Columns[j].ToString() == "Date")
                    {
                        strFormat = "Short Date";
                        // MM/dd/yyyy is formatted with the current culture, so each '/' in the
                        // pattern is replaced by that culture's date separator.
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + Convert.ToDateTime(dt.Rows[i][j]).ToString("MM/dd/yyyy") + "</td>");

                    }
                    else if (dt.Columns[j].ToString() == "Time")
                    {
                        strFormat = "\\@";

                        // HH:mm is a 24-hour clock, so a value at 2:05 PM is written as "14:05".
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + Convert.ToDateTime(dt.Rows[i][j]).ToString("HH:mm") + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "PPG" || dt.Columns[j].ToString() == "Qty" || dt.Columns[j].ToString() == "TransTotal")
                    {
                        strFormat = "0\\.000";
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "AcctName" || dt.Columns[j].ToString() == "DrvrName" || dt.Columns[j].ToString() == "VehcName" || dt.Columns[j].ToString() == "Card1" || dt.Columns[j].ToString() == "Card2" || dt.Columns[j].ToString() == "TransNum" || dt.Columns[j].ToString() == "SeqNum" || dt.Columns[j].ToString() == "SiteId" || dt.Columns[j].ToString() == "Pump" || dt.Columns[j].ToString() == "ProdId" || dt.Columns[j].ToString() == "Receipt" || dt.Columns[j].ToString() == "AcctNum" || dt.Columns[j].ToString() == "MiscKB" || dt.Columns[j].ToString() == "ManualEntry" || dt.Columns[j].ToString() == "NetworkTrans")
                    {
                        strFormat = "\\@";
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else
                    {
                        strFormat = "\\@";
                        sb.Append("<td style='mso-number-format:" + strFormat + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    
                }
                sb.Append("</tr>");
            }
            String retValue = sbHeader.ToString() + sb.ToString() + strTableFooter;
            return retValue;
        }

        /// <summary>
        /// Writes a fixed set of columns per row as Table elements under a NewDataset root. A
        /// missing column makes the DataRow indexer throw ArgumentException. An existing file is
        /// deleted before writing, and Result is set to true only after the document has been
        /// closed.
        /// </summary>
        private void CreateXmlReport(DataSet dsExport)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.FileName = sFileName;
            saveDialog.InitialDirectory = sExpFilePath + "\\" + sFileName;
            saveDialog.Filter = "xml files (*.xml)|*.xml";
            saveDialog.FilterIndex = 0;
            saveDialog.RestoreDirectory = true;
            saveDialog.Title = "Export File To";

            if (saveDialog.ShowDialog() == true)
            {
                string fileName = saveDialog.FileName;
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                using (XmlWriter writer = XmlWriter.Create(fileName))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("NewDataset");
                    for (int i = 0; i < dsExport.Tables[0].Rows.Count; i++)
                    {
                        writer.WriteStartElement("Table");                        
                        // '/' is not allowed in an XML name, so the "Single/Driver" column is
                        // written under the XmlConvert-style encoded name, with _x002F_ in place
                        // of '/'.
                        writer.WriteElementString("Single_x002F_Driver", dsExport.Tables[0].Rows[i]["Single/Driver"].ToString());
                        writer.WriteElementString("Vehicle", dsExport.Tables[0].Rows[i]["Vehicle"].ToString());
                        string sKeyName = "sShortDate";
                        ReadKeyValue(sKeyName);

                        var dtFormatInfo = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                        string shortDatePattern = dtFormatInfo.ShortDatePattern;
                        string shortTimePattern = dtFormatInfo.ShortDatePattern;
                        // DateTime.Parse reads the value's text in the current culture, and the
                        // result is then written in strDateFormat with the invariant culture.
                        DateTime date1 = DateTime.Parse(dsExport.Tables[0].Rows[i]["Date"].ToString());
                        writer.WriteElementString("Date", date1.ToString(strDateFormat, System.Globalization.CultureInfo.InvariantCulture));
                        writer.WriteElementString("TransTime", dsExport.Tables[0].Rows[i]["TransTime"].ToString());
                        writer.WriteElementString("TransNum", dsExport.Tables[0].Rows[i]["TransNum"].ToString());
                        writer.WriteElementString("SeqNum", dsExport.Tables[0].Rows[i]["SeqNum"].ToString());
                        writer.WriteElementString("SiteId", dsExport.Tables[0].Rows[i]["SiteId"].ToString());
                        writer.WriteElementString("Pump", dsExport.Tables[0].Rows[i]["Pump"].ToString());
                        writer.WriteElementString("ProdId", dsExport.Tables[0].Rows[i]["ProdId"].ToString());
                        writer.WriteElementString("Quantity", dsExport.Tables[0].Rows[i]["Quantity"].ToString());
                        writer.WriteElementString("Price", dsExport.Tables[0].Rows[i]["Price"].ToString());
                        writer.WriteElementString("Odom", dsExport.Tables[0].Rows[i]["Odom"].ToString());
                        writer.WriteElementString("MiscKeyBoard", dsExport.Tables[0].Rows[i]["MiscKeyBoard"].ToString());
                        writer.WriteElementString("Account", dsExport.Tables[0].Rows[i]["Account"].ToString());
                        writer.WriteElementString("AcctName", dsExport.Tables[0].Rows[i]["AcctName"].ToString());
                        writer.WriteElementString("DrvrName", dsExport.Tables[0].Rows[i]["DrvrName"].ToString());
                        writer.WriteElementString("VehcName", dsExport.Tables[0].Rows[i]["VehcName"].ToString());
                        writer.WriteElementString("ConvType", dsExport.Tables[0].Rows[i]["ConvType"].ToString());
                        writer.WriteElementString("DtConv", dsExport.Tables[0].Rows[i]["DtConv"].ToString());
                        writer.WriteElementString("RcptPrn", dsExport.Tables[0].Rows[i]["RcptPrn"].ToString());
                        writer.WriteElementString("Manual", dsExport.Tables[0].Rows[i]["Manual"].ToString());
                        writer.WriteElementString("NetworkTrans", dsExport.Tables[0].Rows[i]["NetworkTrans"].ToString());
                        writer.WriteElementString("UMeas", dsExport.Tables[0].Rows[i]["UMeas"].ToString());
                        writer.WriteElementString("TCode", dsExport.Tables[0].Rows[i]["TCode"].ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Flush();
                    writer.Close();
                    Result = true;
                }
            }
            else
            {
                Result = false;
            }

        }

        /// <summary>
        /// Builds fixed-field text with no delimiter between values and CRLF after each row. The
        /// character rules depend on substrings of sFileName. For the first marker tested, the last
        /// column is left-padded with zeros to three characters: "" becomes "000", "7" becomes
        /// "007", "42" becomes "042", and values of three or more characters are unchanged.
        /// </summary>
        public void TextFormat(DataSet dsExport)
        {
            StringBuilder sb = new StringBuilder();           
            for (int i = 0; i <= dsExport.Tables[0].Rows.Count - 1; i++)
            {
                for (int j = 0; j <= dsExport.Tables[0].Columns.Count - 1; j++)
                {
                    if (sFileName != null && sFileName.Contains("K3000/FSC"))
                    {
                        if (j == dsExport.Tables[0].Columns.Count - 1)
                        {
                            if (dsExport.Tables[0].Rows[i][j].ToString().Length == 0)
                            {
                                sb.Append("000");
                            }
                            if (dsExport.Tables[0].Rows[i][j].ToString().Length == 1)
                            {
                                sb.Append("00");
                            }
                            if (dsExport.Tables[0].Rows[i][j].ToString().Length == 2)
                            {
                                sb.Append("0");
                            }
                        }
                        sb.Append(dsExport.Tables[0].Rows[i][j].ToString());

                        if (dsExport.Tables[0].Columns[j].ColumnName == "DrvrName" || dsExport.Tables[0].Columns[j].ColumnName == "VehcName"
                            || dsExport.Tables[0].Columns[j].ColumnName == "AcctName" || dsExport.Tables[0].Columns[j].ColumnName == "AcctNum")
                        {
                            // This replacement covers only the value just appended. Every earlier
                            // column has already been through one of these
                            // two replacements, so the net effect is this: dots in the four name
                            // columns become commas and their colons become semicolons, while dots
                            // in every other column are dropped.
                            int iValStart = sb.Length - dsExport.Tables[0].Rows[i][j].ToString().Length;
                            sb.Replace(".", ",", iValStart, sb.Length - iValStart).Replace(":", ";", iValStart, sb.Length - iValStart);
                        }
                        else
                        {
                            sb.Replace(".", "");
                        }
                    }
                    else if (dsExport.Tables[0].Columns[j].ColumnName == "DrvrName" || dsExport.Tables[0].Columns[j].ColumnName == "VehcName"
                        || dsExport.Tables[0].Columns[j].ColumnName == "AcctName" || dsExport.Tables[0].Columns[j].ColumnName == "AcctNum")
                    {
                        // For types without that first marker, the four name and account columns
                        // have both ':' and '.' turned into ';'. Other columns are appended as
                        // they are.
                        sb.Append(Convert.ToString(dsExport.Tables[0].Rows[i][j].ToString().Replace(":", ";").Replace('.', ';')));
                    }                
                    else
                    {
                        sb.Append(dsExport.Tables[0].Rows[i][j].ToString());
                    }
                }
                sb.Append("\r\n");
            }
            // These rules run on the whole buffer after the rows are built, and they are skipped
            // when the name contains the maintenance marker. Because values have no delimiter, a
            // token can also match across two adjacent values. "Manualfalse" is removed entirely,
            // which takes 11 characters out of its line. Every ':' is removed at the end.
            if (sFileName != null && !sFileName.Contains("K3000/M4 Fleet Maint"))
            {
                if (sFileName.Contains("ASCII SDF") || sFileName.Contains("Extended ASCII SDF") || sFileName.Contains("K3000/FSC"))
                {
                    sb.Replace("Reciepttrue", "1");
                    sb.Replace("Recieptfalse", "0");
                    sb.Replace("Manualtrue", "1");
                    sb.Replace("Manualfalse", "");
                    sb.Replace("IsFalse", "0");
                    sb.Replace("IsTrue", "1");
                }
                else
                {
                    sb.Replace(".", "");                    
                }
                sb.Replace(":", "");
            }
            // Names containing "ASCII SDF" are saved with the .sdf filter and every other name as
            // .txt.
            if (sFileName != null && sFileName.Contains("ASCII SDF") || sFileName.Contains("Extended ASCII SDF"))
            {
                SaveFile(sExpFilePath + "\\", sFileName, ".sdf", sb.ToString());
            }
            else
            {
                SaveFile(sExpFilePath + "\\", sFileName, ".txt", sb.ToString());
            }
        }

        /// <summary>
        /// Writes each custom-template row as values each followed by '/', the last one included,
        /// then CRLF. Date is written in strDateFormat and Time as HH:mm.
        /// </summary>
        private void CustomExportText(DataSet dsExport)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dsExport.Tables[0].Rows)
            {
                foreach (DataColumn item in dsExport.Tables[0].Columns)
                {
                    if (item.ColumnName == "Date")
                    {
                        sb.Append(Convert.ToDateTime(row[item.ColumnName]).ToString(strDateFormat, System.Globalization.CultureInfo.InvariantCulture) + "/");
                    }
                    else if (item.ColumnName == "Time")
                    {
                        sb.Append(Convert.ToDateTime(row[item.ColumnName]).ToString("HH:mm") + "/");
                    }
                    else
                    {
                        sb.Append(row[item.ColumnName].ToString() + "/");
                    }
                }
                sb.Append("\r\n");
            }
            SaveFile(sExpFilePath + "\\", sFileName, ".txt", sb.ToString());
           
        }
        /// <summary>
        /// Writes custom-template rows as comma-separated values without quoting. Date and Time
        /// follow the same rules as CustomExportText. The token replacements scan the whole buffer
        /// after each row, which only affects the newest row because earlier tokens are already
        /// replaced.
        /// </summary>
        public void CustomExportCSV(DataSet dsExport)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dsExport.Tables[0].Rows)
            {
                
                foreach (DataColumn item in dsExport.Tables[0].Columns)
                {
                    if (item.ColumnName == "Date")
                    {
                        sb.Append(Convert.ToDateTime(row[item.ColumnName]).ToString(strDateFormat, System.Globalization.CultureInfo.InvariantCulture) + ",");
                    }
                    else if (item.ColumnName == "Time")
                    {
                        sb.Append(Convert.ToDateTime(row[item.ColumnName]).ToString("HH:mm") + ",");
                    }
                    else
                    {
                        sb.Append(row[item.ColumnName].ToString() + ",");
                    }
                }
                sb.Replace("Reciepttrue", "1");
                sb.Replace("Recieptfalse", "0");
                sb.Replace("IsFalse", "0");
                sb.Replace("IsTrue", "1");
                sb.Replace("Manualtrue", "1");
                sb.Replace("Manualfalse", "");
                // The current row's trailing comma is the last comma in the buffer, so removing it
                // leaves n-1 separators for n columns.
                sb.Remove(sb.ToString().LastIndexOf(','), 1);
                sb.AppendLine();
            }

            byte[] bsb = Encoding.ASCII.GetBytes(sb.ToString());
            SaveFile(sExpFilePath + "\\", sFileName, ".csv", sb.ToString());
        }

        /// <summary>
        /// Writes the default CSV. Numeric columns are left unquoted and every other value is
        /// wrapped in double quotes. The per-row token replacements and trailing-comma removal work
        /// as in CustomExportCSV.
        /// </summary>
        private void CreatreCSVFile(DataSet dsExport)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dsExport.Tables[0].Rows)
            {

                foreach (DataColumn item in dsExport.Tables[0].Columns)
                {
                    if (item.ColumnName == "Date")
                    {
                        // Date must arrive as exactly eight yyyyMMdd digits. Any other text throws
                        // FormatException, ExportData logs it, and no file is written.
                        string value = DateTime.ParseExact((row[item.ColumnName]).ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture).ToString(strDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                        sb.Append(value + ",");
                    }
                    else if (item.ColumnName == "Price" || item.ColumnName == "Odometer"
                    || item.ColumnName == "DtConv" || item.ColumnName == "Quantity"
                    || item.ColumnName == "Qty" || item.ColumnName == "MiscKeyBoard"
                    || item.ColumnName == "Odom" || item.ColumnName =="TransTotal")
                    {
                        sb.Append((row[item.ColumnName]).ToString() + ",");
                    }
                    else
                    {
                        sb.Append('"' + (row[item.ColumnName]).ToString() + '"' + ",");
                    }
                }
                sb.Replace("Reciepttrue", "1");
                sb.Replace("Recieptfalse", "0");
                sb.Replace("IsFalse", "0");
                sb.Replace("IsTrue", "1");
                sb.Replace("Manualtrue", "1");
                sb.Replace("Manualfalse", "");
                sb.Remove(sb.ToString().LastIndexOf(','), 1);
                sb.AppendLine();
            }

            SaveFile(sExpFilePath + "\\", sFileName, ".csv", sb.ToString());
        }
        /// <summary>
        /// Writes a fixed ten-column header, then reshapes the table. Four helper columns are
        /// removed, which throws ArgumentException if any one is absent, and a computed column
        /// "Comp. #" copying compValue is inserted at position 4. Each row is then written by
        /// position, so the remaining column order must match the header.
        /// </summary>
        private void CreateCSVFileForCastle(DataSet dsExport)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Comp. #,");
            sb.Append("\"Month\",");
            sb.Append("\"Date of trans\",");
            sb.Append("\"Unit#\",");
            sb.Append("Comp. #,");
            sb.Append("\"Fuel Site\",");
            sb.Append("\"Product\",");
            sb.Append("\"Product description\",");
            sb.Append("\"Quantity\",");
            sb.Append("\"Units\",");
            // Drops the header's trailing comma so the header has ten fields.
            sb.Remove(sb.ToString().LastIndexOf(','), 1);
            sb.AppendLine();
            dsExport.Tables[0].Columns.Remove("sno");
            dsExport.Tables[0].Columns.Remove("compName");
            dsExport.Tables[0].Columns.Remove("FuelSiteName");
            dsExport.Tables[0].Columns.Remove("tempSiteId");
            var c = new DataColumn("Comp. #") { Expression = "compValue" };
            dsExport.Tables[0].Columns.Add(c);
            c.SetOrdinal(4);
            foreach (DataRow row in dsExport.Tables[0].Rows)
            {
                int colCount = 0;
                foreach (var value in row.ItemArray)
                {
                    switch (colCount)
                    {
                        case 0:
                        case 4:
                        case 8:
                            // Positions 0, 4 and 8 are written unquoted, with embedded CRLFs
                            // removed and the text trimmed.
                            sb.Append(value.ToString().Replace("\r\n", "").Trim());
                            break;
                        case 1:
                        case 2:
                            string sKeyName = "sShortDate";
                            ReadKeyValue(sKeyName);
                            // Positions 1 and 2 must be exact MM/dd/yyyy text. They are rewritten
                            // in strDateFormat using the current culture.
                            sb.Append("\"" + DateTime.ParseExact((value.ToString()), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString(strDateFormat) + "\"");                            
                            break;
                        default:
                            sb.Append("\"" + (value.ToString()).Replace("\r\n", "").Trim() + "\"");
                            break;
                    }
                    // Position 9 is treated as the last field, so no comma follows it.
                    sb.Append(colCount == 9 ? "" : ",");
                    colCount++;
                }
                sb.AppendLine();
            }
            SaveFile(sExpFilePath + "\\", sFileName, ".csv", sb.ToString());
        }

        /// <summary>
        /// Reshapes the table the same way as CreateCSVFileForCastle and also renames FuelSiteValue
        /// to "Fuel Site". It then builds the HTML spreadsheet text: header cells show column
        /// names, with compValue displayed as "Comp. #", so the header shows "Comp. #" twice.
        /// </summary>
        private void  CreateXLSFileForCastle(DataSet dsExport)
        {
            dsExport.Tables[0].Columns.Remove("sno");
            dsExport.Tables[0].Columns.Remove("compName");
            dsExport.Tables[0].Columns.Remove("FuelSiteName");
            dsExport.Tables[0].Columns.Remove("tempSiteId");
            dsExport.Tables[0].Columns["FuelSiteValue"].ColumnName = "Fuel Site";
            var c = new DataColumn("Comp. #") { Expression = "compValue" };
            dsExport.Tables[0].Columns.Add(c);
            c.SetOrdinal(4);
            StringBuilder sbHeader = new StringBuilder();
            sbHeader.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            sbHeader.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            sbHeader.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            sbHeader.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dsExport.Tables[0].TableName + "</x:Name><x:WorksheetOptions>");
            sbHeader.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            sbHeader.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            sbHeader.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            sbHeader.Append("<![endif]--></head><body><table>");
            string strTableFooter = "</table></body></html>";
            StringBuilder sb = new StringBuilder();
            string sdecimalFormat = string.Empty;

            sb.Append("<tr>");
            foreach (DataColumn column in dsExport.Tables[0].Columns)
            {
                if (column.ColumnName == "compValue")
                {
                    sb.Append("<td>Comp. #</td>");
                }
                else
                {
                    sb.Append("<td>" + column.ColumnName + "</td>");

                }

            }
            sb.Append("</tr>");
            
            foreach (DataRow row in dsExport.Tables[0].Rows)
            {
                sb.Append("<tr>");
                for (int k = 0; k < dsExport.Tables[0].Columns.Count; k++)
                {
                    // Position 8 gets the 0\.00 style. Positions 1 and 2 are MM/dd/yyyy dates
                    // rewritten in strDateFormat and given the \@ style. Every other cell is
                    // written without a style.
                    if (k == 8)
                    {
                        sdecimalFormat = "0\\.00";
                        sb.Append("<td style='mso-number-format:" + sdecimalFormat + "'>" + row[k]+ "</td>");
                    }
                    else if (k == 1 || k == 2)
                    {
                        sdecimalFormat = "\\@";
                        if (k == 2)
                        {
                            string sKeyName = "sShortDate";
                            ReadKeyValue(sKeyName);
                            sb.Append("<td style='mso-number-format:" + sdecimalFormat + "'>" + DateTime.ParseExact((row[k].ToString()), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString(strDateFormat) + "</td>");
                        }
                        else
                        {
                            string sKeyName = "sShortDate";
                            ReadKeyValue(sKeyName);
                            sb.Append("<td style='mso-number-format:" + sdecimalFormat + "'>" + DateTime.ParseExact((row[k].ToString()), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString(strDateFormat) + "</td>");
                        }
                    }
                    else
                    {
                        sb.Append("<td>" + row[k]+ "</td>");
                    }
                }
                sb.Append("</tr>");
            }
            string retValue = sbHeader.ToString() + sb.ToString() + strTableFooter;
            SaveFile(sExpFilePath + "\\", sFileName, ".xls", retValue.ToString());
        }

        
        #region
        /// <summary>
        /// The property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Indicates some properties are changed.
        /// </summary>
        /// <param name="propertyName">
        /// Name of the changed property.
        /// </param>  
        protected void InvokePropertyChanged(string propertyName)
        {
            // Raises PropertyChanged only when at least one handler is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Compared with ExportExecuted, this path shows RequireFields when validation fails, skips
        /// the date-range check and does not call Focus.
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                if (this.ValidateView())
                {
                    this.ExportData();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception exception) { ExceptionLogging.SaveExceptionToLogXML(exception, "exportDetailsViewModel", "CommandExecute()", 1); }
        }

        /// <summary>
        /// Determine whether command can execute or not.
        /// </summary>
        /// <returns>Always true.</returns>
        private bool CanCommandExecute()
        {
            return true;
        }
        #endregion
    }
}
