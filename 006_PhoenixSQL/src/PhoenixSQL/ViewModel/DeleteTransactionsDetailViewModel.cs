/*
 * Backs a view that lists deleted transactions and lets the user filter them or restore one.
 * Construction forces month-first dates on the current thread and fills the site and account pick
 * lists, each headed by an "ALL" entry. It then loads the unfiltered list through
 * Transactions.GetDeletedTransactionData. The filter command checks the date range and reloads
 * with the chosen site, account, dates and four flags. The restore command sends the selected row
 * to MoveDeletedTransToCardTerminal and reloads without filters. Every load also writes a
 * record-count message to the TotalNoOfRecordCount instance and to Publicvalues, and
 * property-change events keep the bound view current.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using PhoenixSQL.Properties;
using System.Globalization;
using System.Threading;
using PhoenixSQL.Reports;
using System.Windows.Threading;
using System.Data.SqlClient;

namespace PhoenixSQL.ViewModel
{
    class DeleteTransactionsDetailViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// The view sets Focus to a callback, and TransRestoreExecuted calls it after a restore
        /// attempt, so it has to be assigned before that command runs.
        /// </summary>
        public delegate Boolean dlgFocus();
        public dlgFocus Focus = null;

        private DeleteTransactionDetailModel _DelData;
        private PageNamesModel _Page_Data;

        private List<TransactionDataModel> _transSiteDatacollection;
        private List<TransactionDataModel> _transAcctDataCollection;
        private TransactionDataModel _selectedTransAcctData;
        private TransactionDataModel _selectedTransSiteData;

        private PhoenixSQL.Commands.DelegateCommand _restoredeletedtranCommand;
        private PhoenixSQL.Commands.DelegateCommand _filtertransactionCommand;

        private DeleteTransactionDetailModel _selectedtransDataCollection;
        private ObservableCollection<DeleteTransactionDetailModel> _delteddatacollection;
        /// <summary>
        /// This is the status object returned by TotalNoOfRecordCount.GetInstance. LoadData writes
        /// its statusMsg and PageName after every load.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        string Sdeltrans = string.Empty;
        /// <summary>
        /// This receives the out count from GetDeletedTransactionData. The status message is built
        /// from the number of rows actually loaded, not from this value.
        /// </summary>
        private int totalResults = 0;

        public DeleteTransactionsDetailViewModel()
        {
            try
            {
                // This copies the current culture and forces month-first dates with "/" separators
                // on the current thread. As a result, Convert.ToDateTime in
                // FilterTransactionExecuted reads the first number as the month, whatever the
                // user's regional setting. The change affects all later parsing and formatting on
                // this thread, not only this view model.
                CultureInfo culture = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                culture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = culture;

                // The models are created before any loading because LoadData reads PageNamesModel
                // for the record-count text. Sites and accounts load next, so their "ALL"
                // selections already exist.
                DeleteTransactionDetailModel = new DeleteTransactionDetailModel();
                PageNamesModel = new PageNamesModel();
                _delteddatacollection = new ObservableCollection<DeleteTransactionDetailModel>();
                LoadSitesAndAccounts();
                // The first load uses "ALL" for site and account, empty dates and "0" for every
                // flag. A restore reloads with these same values.
                LoadData("ALL", "ALL", "", "", "0", "0", "0", "0");
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged and swallowed, so the view model can still
                // exist with lists that are only partly filled.
                ExceptionLogging.SaveExceptionToLogXML(ex, "DeleteTransactionsDetailViewModel", "DeleteTransactionsDetailViewModel()", 1);
            }
        }


        public PageNamesModel PageNamesModel
        {
            get { return _Page_Data; }
            set
            {
                _Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
        }

        public List<TransactionDataModel> TransSiteDatacollection
        {
            get { return _transSiteDatacollection; }
            set
            {
                _transSiteDatacollection = value;
                InvokePropertyChanged("TransSiteDatacollection");
            }
        }

        public List<TransactionDataModel> TransAcctDataCollection
        {
            get { return _transAcctDataCollection; }
            set
            {
                _transAcctDataCollection = value;
                InvokePropertyChanged("TransAcctDataCollection");
            }
        }

        public TransactionDataModel SelectedTransSiteDatacollection
        {
            get { return _selectedTransSiteData; }
            set
            {
                _selectedTransSiteData = value;
                InvokePropertyChanged("SelectedTransSiteDatacollection");
            }
        }

        public TransactionDataModel SelectedTransAcctDataCollection
        {
            get { return _selectedTransAcctData; }
            set
            {
                _selectedTransAcctData = value;
                InvokePropertyChanged("SelectedTransAcctDataCollection");
            }
        }


        public DeleteTransactionDetailModel DeleteTransactionDetailModel
        {
            get { return _DelData; }
            set
            {
                _DelData = value;
                InvokePropertyChanged("DeleteTransactionDetailModel");
            }
        }

        public DeleteTransactionDetailModel SelectedTransactionDataCollection
        {
            get { return _selectedtransDataCollection; }
            set
            {
                _selectedtransDataCollection = value;
                InvokePropertyChanged("SelectedReportDataCollection");
            }
        }

        public ObservableCollection<DeleteTransactionDetailModel> DeletedDataCollection
        {
            get { return _delteddatacollection; }
            set
            {
                _delteddatacollection = value;
                InvokePropertyChanged("DeletedDataCollection");
            }
        }

        public ICommand RestoreDeletedTrans
        {
            get
            {
                // Each command is created on first access and cached, so bindings always receive
                // the same instance.
                if (_restoredeletedtranCommand == null)
                {
                    _restoredeletedtranCommand = new PhoenixSQL.Commands.DelegateCommand(TransRestoreExecuted);
                }
                return _restoredeletedtranCommand;
            }
        }
        public ICommand FilterTransactionCommand
        {
            get
            {
                if (_filtertransactionCommand == null)
                {
                    _filtertransactionCommand = new PhoenixSQL.Commands.DelegateCommand(FilterTransactionExecuted);
                }
                return _filtertransactionCommand;
            }
        }

        private void FilterTransactionExecuted()
        {
            try
            {

                // The order check runs only when both dates are filled in. Equal dates pass. A
                // start date later than the end date shows a warning and returns without
                // reloading.
                if (DeleteTransactionDetailModel.FilterStartDate != null && DeleteTransactionDetailModel.FilterStartDate != "" && DeleteTransactionDetailModel.FilterEndDate != null && DeleteTransactionDetailModel.FilterEndDate != "")
                {
                    if (Convert.ToDateTime(DeleteTransactionDetailModel.FilterStartDate) > Convert.ToDateTime(DeleteTransactionDetailModel.FilterEndDate))
                    {
                        MessageBox.Show(PhoenixSQL.Properties.Resources.TransStartEnddateless, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                // The site is filtered by short name and the account by number, so choosing the
                // "ALL" entries passes "ALL", as the constructor does. Each flag goes through
                // Convert.ToInt16 and becomes a numeric string, matching the "0" defaults. A null
                // selection, which occurs when a list came back empty, throws here and is logged
                // by the catch.
                LoadData(SelectedTransSiteDatacollection.TransSiteSname, SelectedTransAcctDataCollection.TransAcctNum, DeleteTransactionDetailModel.FilterStartDate, DeleteTransactionDetailModel.FilterEndDate,
                     Convert.ToInt16(DeleteTransactionDetailModel.IsNetwork).ToString(), Convert.ToInt16(DeleteTransactionDetailModel.IsBadOdometer).ToString(), Convert.ToInt16(DeleteTransactionDetailModel.IsIncomplete).ToString(), Convert.ToInt16(DeleteTransactionDetailModel.IsComplete).ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "DeleteTransactionsDetailViewModel", "FilterTransactionExecuted()", 1);
            }
        }

        public void TransRestoreExecuted()
        {
            try
            {
                // A restore needs a selected row with a non-empty site ID. Otherwise the user is
                // asked to select a transaction.
                if (SelectedTransactionDataCollection != null && SelectedTransactionDataCollection.EventSiteid != null && SelectedTransactionDataCollection.EventSiteid != string.Empty)
                {
                    PhoenixNextGen.PhoenixCore.Transactions objTransMove = new PhoenixNextGen.PhoenixCore.Transactions();
                    // The row is identified by site, transaction number, date and time, together
                    // with the fixed string "sysadmin".
                    objTransMove.MoveDeletedTransToCardTerminal(SelectedTransactionDataCollection.EventSiteid.ToString(),
                                                                         SelectedTransactionDataCollection.EventTransactions.ToString(),
                                                                         "sysadmin",
                                                                         SelectedTransactionDataCollection.EventDate.ToString(),
                                                                         SelectedTransactionDataCollection.EventTime.ToString());
                    MessageBox.Show(PhoenixSQL.Properties.Resources.DeleteRestoreTrans, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                    // The reload uses the unfiltered defaults, not the current filter selections,
                    // although those selections stay unchanged in the model.
                    LoadData("ALL", "ALL", "", "", "0", "0", "0", "0");
                    InvokePropertyChanged("DeletedDataCollection");
                }
                else
                {
                    MessageBox.Show(PhoenixSQL.Properties.Resources.DeleteSelectTrans, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // This runs after both the success path and the warning path. An exception thrown
                // during the restore skips it.
                Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "DeleteTransactionsDetailViewModel", "TransRestoreExecuted()", 1);
            }
        }

        #region LoadSiteandAccount

        private void LoadSitesAndAccounts()
        {
            // Table 0 of GetSitesAccount("1") holds sites with SiteId and ShortName columns. Table
            // 1 holds accounts with an AcctNum column.
            List<DataRow> sitecollection = new List<DataRow>();
            List<DataRow> acctcollection = new List<DataRow>();
            // The fields are set directly, so no change notification is raised when these lists
            // are built.
            _transSiteDatacollection = new List<TransactionDataModel>();
            _transAcctDataCollection = new List<TransactionDataModel>();
            PhoenixNextGen.PhoenixCore.Transactions objSite = new PhoenixNextGen.PhoenixCore.Transactions();
            System.Data.DataSet ds;
            ds = objSite.GetSitesAccount("1");
            sitecollection = ds.Tables[0].AsEnumerable().ToList();
            acctcollection = ds.Tables[1].AsEnumerable().ToList();

            if (sitecollection.Count > 0)
            {
                // The "ALL" entry with ID "0" goes first, and it is added only when at least one
                // site row exists. An empty table leaves the list empty.
                TransSiteDatacollection.Add(new TransactionDataModel()
                {
                    TransSiteID = "0",
                    TransSiteSname = "ALL",
                });
                foreach (DataRow ddRow in sitecollection)
                {
                    TransSiteDatacollection.Add(new TransactionDataModel()
                    {
                        TransSiteID = ddRow["SiteId"].ToString(),
                        TransSiteSname = ddRow["ShortName"].ToString(),
                    });
                }
            }

            if (acctcollection.Count > 0)
            {
                TransAcctDataCollection.Add(new TransactionDataModel()
                {
                    TransAcctID = "0",
                    TransAcctNum = "ALL",
                });

                foreach (DataRow ddRow in acctcollection)
                {
                    // Each account uses its account number as both its ID and its display value.
                    TransAcctDataCollection.Add(new TransactionDataModel()
                    {
                        TransAcctID = ddRow["AcctNum"].ToString(),
                        TransAcctNum = ddRow["AcctNum"].ToString(),
                    });
                }
            }

            // This selects the first item in each list. That is the "ALL" entry when rows exist,
            // and null when the list is empty.
            SelectedTransAcctDataCollection = TransAcctDataCollection.FirstOrDefault();
            SelectedTransSiteDatacollection = TransSiteDatacollection.FirstOrDefault();

        }
        #endregion


        public void LoadData(string siteID, string acctNum, string startDate, string endDate,
                        string IsNetwork, string IsBadOdometer, string IsIncomplete, string IsComplete)
        {
            // A new collection replaces the old one through the field, so the view sees the change
            // only through the DeletedDataCollection notification at the end.
            _delteddatacollection = new ObservableCollection<DeleteTransactionDetailModel>();
            System.Data.DataSet DelTrn_ds = new System.Data.DataSet();
            PhoenixNextGen.PhoenixCore.Transactions objDelTrn = new PhoenixNextGen.PhoenixCore.Transactions();

            // Besides the filters, this passes 0, 50, "TransNum", "Asc" and "1", and only table 0
            // of the result is read.
            DelTrn_ds = objDelTrn.GetDeletedTransactionData(0, 50, out totalResults, siteID, acctNum, startDate, endDate, IsNetwork,
            IsBadOdometer, IsIncomplete, IsComplete, "TransNum", "Asc", "1");

            _delteddatacollection.Clear();
            if (DelTrn_ds != null && DelTrn_ds.Tables[0].Rows.Count > 0)
            {
                // Each row is mapped by column caption, such as "Transaction#" or "Pump #", into a
                // model that holds every value as a string. A missing column throws.
                foreach (DataRow DelTrndRow in DelTrn_ds.Tables[0].AsEnumerable().ToList())
                {
                    _delteddatacollection.Add(new DeleteTransactionDetailModel()
                    {
                        EventSiteid = DelTrndRow["Site ID"].ToString(),
                        EventTransactions = DelTrndRow["Transaction#"].ToString(),
                        EventAcctid = DelTrndRow["Account ID"].ToString(),
                        EventDate = DelTrndRow["Date"].ToString(),
                        EventTime = DelTrndRow["Time"].ToString(),
                        EventDrvrSingle = DelTrndRow["Driver/Single Card"].ToString(),
                        EventVehicleCard = DelTrndRow["Vehicle Card"].ToString(),
                        EventPump = DelTrndRow["Pump #"].ToString(),
                        EventQuantity = DelTrndRow["Quantity"].ToString(),
                        EventUnitPrice = DelTrndRow["Unit Price"].ToString(),
                        EventTotal = DelTrndRow["Total"].ToString(),
                        EventOdometer = DelTrndRow["Odometer"].ToString()
                    });
                }

                // The message is the NoofRecords text followed by the loaded row count. With 12
                // rows it ends in "12", and with no rows it ends in "0". The same text is copied
                // to Publicvalues.DeletedTransRecordCount.
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + _delteddatacollection.Count.ToString();
                PhoenixSQL.Data.Publicvalues.DeletedTransRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
                PhoenixSQL.Data.Publicvalues.DeletedTransRecordCount = objTotalNoOfRecordCount.statusMsg;

            }

            // PageName is set after the count on every load, whether or not rows were found.
            objTotalNoOfRecordCount.PageName = PageNamesModel.DelFscTransctions;
            InvokePropertyChanged("DeletedDataCollection");
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// PropertyChanged is raised only when a handler is attached. The name passed must match a
        /// property name for its bindings to refresh.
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
