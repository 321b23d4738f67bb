/*
 * Loads one page of audit trail rows into a bindable collection, turns each row's XML payload into
 * a display header and text, and clears audit records within a date range. The constructor creates
 * both models and then calls LoadData, which reads PageNamesModel, so that order matters. LoadData
 * writes the backing field directly. It also puts the status message and page name on the shared
 * TotalNoOfRecordCount instance. Clearing is gated by the ValidateView delegate, which the owner
 * assigns. After a clear, the data is reloaded and the collection change is announced.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

namespace PhoenixSQL.ViewModel
{
    class auditTrailDetailsviewModel : INotifyPropertyChanged
    {
        #region variables
        PhoenixSQL.Model.AuditTrailDetailModel auditTrail_Data;
        PhoenixSQL.Model.AuditTrailDetailModel SelectedAuditTrail_Data;
        /// <summary>
        /// Shared object obtained through GetInstance; LoadData writes this screen's record-count
        /// message and page name onto it.
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        DelegateCommand clearAUdittrailCommand;
        DelegateCommand printcommand;
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Paging state passed to GetAuditrail. totalResults is filled through the out parameter,
        /// and pageSize is set to 50 at the start of each LoadData call.
        /// </summary>
        int currentPageIndex;
        int totalResults;
        int pageSize;
        PhoenixSQL.Model.PageNamesModel Page_Data;
        #endregion
        #region Constructor
        
        /// <summary>
        /// AuditTrailDetail view model constructor.
        /// </summary>
        public auditTrailDetailsviewModel()
        {
            try
            {
                this.AuditTrailDetailModel = new PhoenixSQL.Model.AuditTrailDetailModel();
                // Both models must exist before LoadData runs, because LoadData reads NoofRecords
                // and UserAuditTrail from PageNamesModel.
                this.PageNamesModel = new PhoenixSQL.Model.PageNamesModel();
                LoadData();
                tempaudittraildatacollection = new ObservableCollection<AuditTrailDetailModel>();
                // At this point TempAuditTrailDataCollection refers to the same collection
                // instance that LoadData just built, so additions to one appear in the other.
                tempaudittraildatacollection = audittraildatacollection;
            }
            catch (Exception ex)
            {
                // Any failure during construction is logged rather than rethrown, so the view
                // model can still be created in a partly filled state.
                ExceptionLogging.SaveExceptionToLogXML(ex, "auditTrailDetailsviewModel", "auditTrailDetailsviewModel()");
            }
        }
        #endregion


        #region Loan Properties

        public PhoenixSQL.Model.PageNamesModel PageNamesModel
        {
            get { return Page_Data; }
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
        }

        ObservableCollection<AuditTrailDetailModel> audittraildatacollection;
        /// <summary>
        /// To get and set the value of AuditTrail Data collection
        /// </summary>
        public ObservableCollection<AuditTrailDetailModel> AuditTrailDataCollection
        {
            get { return audittraildatacollection; }
            set
            {
                // Setting this property raises the change notice. LoadData bypasses it by writing
                // the field, so callers raise the notice themselves afterwards, as
                // AuditClearExecuted does.
                audittraildatacollection = value;

                InvokePropertyChanged("AuditTrailDataCollection");

            }
        }


        ObservableCollection<AuditTrailDetailModel> tempaudittraildatacollection;
        /// <summary>
        /// To get and set the value tempAuditTrail Data collection
        /// </summary>
        public ObservableCollection<AuditTrailDetailModel> TempAuditTrailDataCollection
        {
            get { return tempaudittraildatacollection; }
            set
            {
                tempaudittraildatacollection = value;
                InvokePropertyChanged("TempAuditTrailDataCollection");
            }
        }

        /// <summary>
        /// To get and set the value of AuditTrail Data model
        /// </summary>
        public AuditTrailDetailModel AuditTrailDetailModel
        {
            get
            {
                return auditTrail_Data; ;
            }
            set
            {
                auditTrail_Data = value;
                InvokePropertyChanged("AuditTrailDetailModel");
            }
        }

        /// <summary>
        /// To get and set the value of SelectedAuditTrail Data model
        /// </summary>
        public AuditTrailDetailModel SelectedAuditTrailDataCollection
        {
            get
            {
                return SelectedAuditTrail_Data;
            }
            set
            {
                SelectedAuditTrail_Data = value;
                InvokePropertyChanged("SelectedAuditTrailDataCollection");
            }
        }
        #endregion
        #region Command
        public ICommand ClearAUdittrailCommand
        {
            get
            {
                // Created on first access and cached, so bindings get the same command instance
                // each time.
                if (clearAUdittrailCommand == null)
                {
                    clearAUdittrailCommand = new DelegateCommand(this.AuditClearExecuted);
                }

                return clearAUdittrailCommand;

            }
        }

        public ICommand PrintCommand
        {
            get
            {
                if (printcommand == null)
                {
                    printcommand = new DelegateCommand(this.PrintCommandExecuted);
                }
                return printcommand;
            }
        }

        /// <summary>
        /// This method is used to show the print dialog.
        /// </summary>
        private void PrintCommandExecuted()
        {
            try
            {
                PrintDialog printDlg = new PrintDialog();
                // Preselects all pages while still letting the user type a page range, then shows
                // the dialog modally.
                printDlg.PageRangeSelection = PageRangeSelection.AllPages;
                printDlg.UserPageRangeEnabled = true;

                printDlg.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "auditTrailDetailsviewModel", "PrintCommandExecuted()");
            }
        }

        #endregion

        #region single event


        /// <summary>
        /// This method is used to load audit trail data.
        /// </summary>
        void LoadData()
        {
            audittraildatacollection = new ObservableCollection<AuditTrailDetailModel>();
            List<System.Data.DataRow> rowColl = new List<System.Data.DataRow>();
            DataSet dscheckForChanges = new DataSet();
            DataSet dscheckForChanges1;
            string strGridHeader = string.Empty;
            string strGridContent = string.Empty;
            pageSize = 50;
            PhoenixNextGen.PhoenixCore.Site site = new PhoenixNextGen.PhoenixCore.Site();
            // Fetches one page, newest first by Date_Time, starting from currentPageIndex. The
            // rows are read from the first table of the returned set.
            dscheckForChanges = site.GetAuditrail(currentPageIndex, pageSize, out totalResults, "Desc","Date_Time");
            rowColl = dscheckForChanges.Tables[0].AsEnumerable().ToList();

            if (rowColl.Count > 0)
            {
                foreach (DataRow dataRow in rowColl)
                {
                    // Content is reset for each audit row, so each model carries only the text
                    // built from its own payload.
                    strGridContent = string.Empty;
                    dscheckForChanges1 = new DataSet();
                    // The data column's XML is wrapped in a root element so that fragments with
                    // several sibling elements parse as one document. DTDs are refused and no
                    // resolver is set. ReadXml then infers one DataTable per repeating element.
                    XmlReaderSettings xmlSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader xmlReader = XmlReader.Create(new StringReader("<root>" + dataRow["data"].ToString() + "</root>"), xmlSettings))
                    {
                        dscheckForChanges1.ReadXml(xmlReader);
                    }
                   
                    // A row whose payload yields no tables is still added below, with empty
                    // content.
                    if (dscheckForChanges1.Tables.Count > 0)
                    {
                        for (int i = 0; i < dscheckForChanges1.Tables.Count; i++)
                        {
                            // The header is taken from the text after the first dash. For "Admin -
                            // Change Password" that remainder trims to "Change Password", so the
                            // full Action text is kept as the header.
                            if (dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).Trim() == "Change Password")
                            {
                                strGridHeader = dataRow["Action"].ToString();
                            }
                            else
                            {
                                // len is the length of the second segment. For "Admin - System
                                // Setup - Edit" the remainder is " System Setup - Edit", its dash
                                // is at 14, so len is 13 and Substring(1, 13) trimmed gives
                                // "System Setup". A remainder with no further dash makes len
                                // negative, and the whole remainder, trimmed, becomes the header.
                                int len = dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).ToString().IndexOf('-') - 1;
                                if (len < 0)
                                    strGridHeader = dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).Trim();
                                else if (dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).ToString().Substring(1, len).ToString().Trim() == "System Setup")
                                {
                                    // For System Setup actions the header runs up to the last dash
                                    // instead. "X - System Setup - Users - Edit" has remainder "
                                    // System Setup - Users - Edit" with its last dash at 22, so
                                    // len1 is 21 and the trimmed result is "System Setup - Users".
                                    int len1 = dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).ToString().LastIndexOf('-') - 1;
                                    strGridHeader = dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).ToString().Substring(1, len1).ToString().Trim();
                                }
                                else
                                    strGridHeader = dataRow["Action"].ToString().Substring(dataRow["Action"].ToString().IndexOf('-') + 1).ToString().Substring(1, len).ToString().Trim();
                            }

                            // Holds each column-value pair only while it is appended. It is sized
                            // by the table count and by the row count of table i, and indexed by
                            // table and row.
                            string[,] val = new string[dscheckForChanges1.Tables.Count, dscheckForChanges1.Tables[i].Rows.Count];
                            for (int j = 0; j < dscheckForChanges1.Tables[i].Rows.Count; j++)
                            {
                                for (int k = 0; k < dscheckForChanges1.Tables[i].Columns.Count; k++)
                                {
                                    // With several tables, the last column of each table and any
                                    // column whose name contains an underscore are skipped. Each
                                    // remaining pair becomes name-value followed by '&'. For
                                    // columns Name, Old_Value and Id, a row with Name x yields
                                    // "Name-x&".
                                    if (dscheckForChanges1.Tables.Count > 1)
                                    {
                                        if (dscheckForChanges1.Tables[i].Columns.Count - 1 != k)
                                        {
                                            if (dscheckForChanges1.Tables[i].Columns[k].ToString().Split('_').Count() < 2)
                                            {
                                                string strcol = dscheckForChanges1.Tables[i].Columns[k].ToString();
                                                string strval = string.Empty;
                                                strval = dscheckForChanges1.Tables[i].Rows[j][k].ToString();
                                                val[i, j] = strcol + "-" + strval;
                                                strGridContent = strGridContent + val[i, j] + '&';
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With a single table every column is kept, and each pair
                                        // becomes "name - value" on its own line.
                                        string strcol = dscheckForChanges1.Tables[i].Columns[k].ToString();
                                        string strval = string.Empty;
                                        strval = dscheckForChanges1.Tables[i].Rows[j][k].ToString();
                                        val[i, j] = strcol + " - " + strval;
                                        strGridContent = strGridContent + val[i, j] + " \n";
                                    }


                                }

                            }


                        }



                    }
                    // One model is added per audit row, keeping the raw Action and data text
                    // alongside the derived header and content.
                    audittraildatacollection.Add(new AuditTrailDetailModel { Action = dataRow["Action"].ToString(), LoginName = dataRow["loginname"].ToString(), DateTime = dataRow["date_time"].ToString(), Record = dataRow["record"].ToString(), Data = dataRow["data"].ToString(), GridHeader = strGridHeader, GridContent = strGridContent });

                }
                // The message is the NoofRecords text followed by the number of rows loaded for
                // this page; 50 loaded rows give that text plus "50".
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + Convert.ToString(audittraildatacollection.Count);
            }

            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
            }
            // This runs after either branch, so the page name is set whether or not any rows came
            // back.
            objTotalNoOfRecordCount.PageName = PageNamesModel.UserAuditTrail;

        }

        /// <summary>
        /// Clear button event to clear all audit trail records in database.
        /// </summary>
        private void AuditClearExecuted()
        {
            try
            {
                // ValidateView is supplied by the owner. When it returns false, nothing further
                // happens and no message is shown here.
                if (ValidateView())
                {
                    if (AuditTrailDataCollection == null || AuditTrailDataCollection.Count == 0)
                    {
                        MessageBox.Show(PhoenixSQL.Properties.Resources.AuditTrailClear, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite);
                    }
                    else
                    {
                        // Both dates are checked only against null and empty text. Their format is
                        // passed on unchanged.
                        if (AuditTrailDetailModel.EndDate == null || AuditTrailDetailModel.EndDate == "" || AuditTrailDetailModel.StartDate == null || AuditTrailDetailModel.StartDate == "")
                        {
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ExpSelectDateRange, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite);
                        }
                        else
                        {
                            MessageBoxResult result = MessageBox.Show("Are you sure want to clear the Audit Trail?", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);

                            if (result == MessageBoxResult.Yes)
                            {
                                // The range is widened to whole days by appending start-of-day and
                                // end-of-day times to the date text.
                                string startDate = AuditTrailDetailModel.StartDate + " 00:00:00";
                                string endDate = AuditTrailDetailModel.EndDate + " 23:59:59";

                                DataSet dsAudiTrailClear = new DataSet();
                                PhoenixNextGen.PhoenixCore.Admin admin = new PhoenixNextGen.PhoenixCore.Admin();

                                string strresult = string.Empty;
                                // The range is deleted through Admin, then the success message is
                                // shown and the page is reloaded so the list reflects the
                                // remaining records.
                                admin.ClearAudiTrailEvents(startDate, endDate);

                                MessageBox.Show(PhoenixSQL.Properties.Resources.SiteClearedRecord, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite);
                                LoadData();
                                // LoadData replaced the backing field without notifying, so this
                                // notice makes bindings pick up the new collection.
                                InvokePropertyChanged("AuditTrailDataCollection");
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "auditTrailDetailsviewModel", "AuditClearExecuted()");
            }
        }
        #endregion
        public delegate bool dlgValidateView();
        /// <summary>
        /// Assigned by the owner to validate the view; AuditClearExecuted calls it before checking
        /// data or dates.
        /// </summary>
        public dlgValidateView ValidateView;
        #region NotifyProperty
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            // Checks for subscribers, so raising the event with none attached does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
