/*
 * A WPF view model for a transaction screen. It loads sites, accounts and a filtered list of
 * transactions through the Transactions data class. When a row is picked, it fills an edit form,
 * and it sends inserts, updates and deletes back. Several selection setters do real work: picking
 * a row runs fillTransactionData, picking a site reloads its driver and vehicle cards, and picking
 * a card looks up its account. The mode field sOPMode ("Insert" or "Update") and the button
 * caption NewContent together decide whether Save clears the form, inserts or updates. A second
 * mode swaps the list for a poll-status history grid.
 */
using DataBaseLayer;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Every property set raises PropertyChanged for data binding. The view must assign
    /// ValidateView and Focus before Save, New or Delete run, because those handlers call the
    /// delegates directly; an unassigned one throws inside the handler and is only logged by its
    /// catch.
    /// </summary>
    internal class TransactionsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The rows shown in the grid. It is replaced on every load and again each time the search
        /// text narrows it.
        /// </summary>
        private List<TransactionDataModel> transactiondataCollection;
        private List<TransactionDataModel> transSiteDatacollection;
        private List<TransactionDataModel> transAcctDataCollection;
        private List<TransactionDataModel> tranSiteIdDetails;
        private List<TransactionDataModel> transDriverCardDetails;
        private List<TransactionDataModel> transVehicleCardDetails;
        /// <summary>
        /// The search fields offered next to the search box. The list is built only on the first
        /// load; see the early return in GetTransactionData.
        /// </summary>
        private List<TransactionDataModel> fsctrans_searchType;
        private List<TransactionDataModel> dataexporttypes;
        /// <summary>
        /// A separate list holding the same row objects as the last load. The search filter always
        /// starts from it, so widening the search text brings rows back without a new query.
        /// </summary>
        private List<TransactionDataModel> temptransactiondataCollection;
        /// <summary>
        /// The row picked in the grid. Its setter loads the row's full details into the form.
        /// </summary>
        private TransactionDataModel SelectedTransaction_Data;
        private TransactionDataModel SelectedTransSite_Data;
        private TransactionDataModel SelectedTransAcct_Data;
        /// <summary>
        /// The site picked in the edit form, as opposed to SelectedTransSite_Data, which is the
        /// site picked in the filter.
        /// </summary>
        private TransactionDataModel SelectedSiteId_FromList;
        private TransactionDataModel SelectedDriverCards_FromList;
        private TransactionDataModel SelectedVehicleCards_FromList;
        private TransactionDataModel SelectedScheduler_SearchType;
        private TransactionDataModel selecteddataexporttype;
        private int totalResults;
        private TransactionDataModel transaction_Data;
        private DelegateCommand saveTransactionCommand;
        private DelegateCommand deleteTransactionCommand;
        private DelegateCommand filterTransactionCommand;
        /// <summary>
        /// These four statics hold values from the last row loaded by fillTransactionData and are
        /// shared by every instance. BadOdom keeps the odometer as loaded, so a save can tell
        /// whether it was changed. TimeStamp is sent back with each save and replaced by a
        /// successful save's reply.
        /// </summary>
        private static string ManualEntry;
        private static string BadOdom;
        private static string IsBadOdomTransaction;
        private static string TimeStamp;
        private int sProdMaxLength;
        private string sCrad1Title;
        private string sCrad2Title;
        private string sCard1Short;
        private string sCard2Short;
        private string sPricePer;
        private string sMiscKey;
        private string FscTrans_Search;
        private PageNamesModel Page_Data;
        private DelegateCommand newCommand;
        private DelegateCommand clearFilterCommand;
        private DelegateCommand userPropmptsCommand;
        private bool isListVisibile;
        private bool isHistoryVisibile;
        private bool isHistoryBtnsVisibile;
        private bool isClearVisibile;
        private List<PollStatusModel> site_History;
        private PollStatusModel SelectedSite_SiteHistory;
        private DelegateCommand historySiteCommand;
        private DelegateCommand clearSiteCommand;
        private DelegateCommand cancelSiteHistoryCommand;
        public TransactionsViewModel.dlgValidateView ValidateView;
        public TransactionsViewModel.dlgFocus Focus;
        /// <summary>
        /// Trimmed site ID of the row loaded into the form. An update sends it as the row's
        /// original site, apart from the site currently picked in the form.
        /// </summary>
        private static string sSiteIdFromDG = string.Empty;
        /// <summary>
        /// The site whose card lists are loaded. GetCardsForSite skips its query when asked for
        /// this same site while a card is still selected.
        /// </summary>
        private string sCardsSiteId;
        /// <summary>
        /// Public static flags shared by all instances. isTransactionsDetailsSaved is set false
        /// only when a save fails or stops for a missing vehicle card, and true after most other
        /// actions. isTransactionsValidationsFailed is set true by each failed check and false
        /// after a successful save.
        /// </summary>
        public static bool isInitilizeTransactionsViewModel = false;
        public static bool isTransactionsDetailsSaved = true;
        public static bool isTransactionsValidationsFailed = false;
        /// <summary>
        /// Shared status object from GetInstance. Its statusMsg holds the record-count text and
        /// PageName the page it belongs to.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Holds "Insert" for a blank form or "Update" once a row is loaded. It is empty until
        /// loadData runs near the end of the constructor, and GetTransactionData depends on that
        /// empty state.
        /// </summary>
        private string sOPMode = string.Empty;
        /// <summary>
        /// The Prod150 setting as text. "False" limits product IDs to 32 and the field to two
        /// digits; any other value allows up to 150 and three digits.
        /// </summary>
        private string hdnProd150 = string.Empty;
        private string TransactionDate = string.Empty;
        /// <summary>
        /// Last reply of the Transactions account lookup: element 0 is the account number, 1 the
        /// account name and 2 a type code such as "S" or "D".
        /// </summary>
        private string[] output = new string[2];
        private PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Order matters in the constructor. PageNamesModel must exist before GetTransactionData
        /// writes the count text. FillViewBy must run before the first load, because that load
        /// reads SelectedDataExportType. The first load runs while sOPMode is still empty, which is
        /// the only time the search-type list is built.
        /// </summary>
        public TransactionsViewModel()
        {
            try
            {
                TransactionsViewModel.isInitilizeTransactionsViewModel = true;
                this.ISListVisibile = true;
                this.ISHistoryBtnsVisibile = true;
                this.ISHistoryVisibile = false;
                this.ISClearVisibile = false;
                // Copies the current culture but forces the MM/dd/yyyy short date with '/'. Every
                // ToShortDateString and Convert.ToDateTime on this thread then uses that format,
                // including the filter dates and the date sent on save.
                CultureInfo cultureInfo = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                cultureInfo.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                cultureInfo.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                this.TransactionDataModel = new TransactionDataModel();
                this.PageNamesModel = new PageNamesModel();
                this.transactiondataCollection = new List<TransactionDataModel>();
                // With ISPG on, PGValue steps from 1 to 51 once sites are loaded and to 101 at the
                // end.
                this.TransactionDataModel.ISPG = true;
                this.TransactionDataModel.PGValue = 1;
                // Default captions. DefaultValues or fillTransactionData replace them with the
                // titles read from the database.
                this.Crad1Title = "DRIVER";
                this.Crad2Title = "VEHICLE";
                this.Card1Short = "DRIVER NAME";
                this.Card2Short = "VEHICLE NAME";
                this.MiscKey = "MISC KEYBOARD";
                this.PricePer = "PRICE PER GALLON";
                this.LoadSitesAndAccounts();
                this.TransactionDataModel.PGValue += 50;
                new Transactions();
                this.FillViewBy();
                // The first filter covers the six months ending today, for all sites and accounts;
                // ClearFilterValues restores the same range.
                DateTime today = DateTime.Now.Date;
                DateTime sixMonthsAgo = today.AddMonths(-6);
                this.TransactionDataModel.FilterStartDate = sixMonthsAgo.ToShortDateString();
                this.TransactionDataModel.FilterEndDate = today.ToShortDateString();
                this.GetTransactionData("ALL", "ALL", sixMonthsAgo.ToShortDateString(), today.ToShortDateString(), this.SelectedDataExportType.sExportTypes);
                // Switches to Insert mode, reads the product limit and clears the form.
                this.loadData();
                this.TransactionDataModel.NewContent = Resources.Save;
                // The save button starts as Save. It turns to New only once fillTransactionData
                // loads a row.
                this.TransactionDataModel.isTablCtrlEnable = true;
                this.TransactionDataModel.IsOdometerEnable = true;
                this.TransactionDataModel.PGValue += 50;
            }
            catch (Exception ex)
            {
                // Any failure here is logged, and the steps after the failing one are skipped,
                // leaving the view model partly set up.
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "TransactionsViewModel()", 8);
            }
        }

        /// <summary>
        /// Each command is created on first read and cached, so later reads by bindings return the
        /// same instance. The same pattern is used by every command property below.
        /// </summary>
        public ICommand NewCommand
        {
            get
            {
                if (this.newCommand == null)
                    this.newCommand = new DelegateCommand(new Action(this.NewCommandExecuted));
                return (ICommand)this.newCommand;
            }
        }

        public ICommand ClearFilterCommand
        {
            get
            {
                if (this.clearFilterCommand == null)
                    this.clearFilterCommand = new DelegateCommand(new Action(this.ClearFilterCommandExecuted));
                return (ICommand)this.clearFilterCommand;
            }
        }

        /// <summary>
        /// Resets the filter controls and reloads the list, then clears the edit form back to
        /// Insert mode.
        /// </summary>
        private void ClearFilterCommandExecuted()
        {
            this.ClearFilterValues();
            this.DefaultValues();
            TransactionsViewModel.isTransactionsDetailsSaved = true;
        }

        public ICommand UserPropmptsCommand
        {
            get
            {
                if (this.userPropmptsCommand == null)
                    this.userPropmptsCommand = new DelegateCommand(new Action(this.UserPropmptsCommandExecuted));
                return (ICommand)this.userPropmptsCommand;
            }
        }

        public ICommand SaveTransactionCommand
        {
            get
            {
                if (this.saveTransactionCommand == null)
                    this.saveTransactionCommand = new DelegateCommand(new Action(this.SaveTransactionExecuted));
                return (ICommand)this.saveTransactionCommand;
            }
        }

        public ICommand DeleteTransactionCommand
        {
            get
            {
                if (this.deleteTransactionCommand == null)
                    this.deleteTransactionCommand = new DelegateCommand(new Action(this.DeleteTransactionExecuted));
                return (ICommand)this.deleteTransactionCommand;
            }
        }

        public ICommand FilterTransactionCommand
        {
            get
            {
                if (this.filterTransactionCommand == null)
                    this.filterTransactionCommand = new DelegateCommand(new Action(this.FilterTransactionExecuted));
                return (ICommand)this.filterTransactionCommand;
            }
        }

        public ICommand HistorySiteCommand
        {
            get
            {
                if (this.historySiteCommand == null)
                    this.historySiteCommand = new DelegateCommand(new Action(this.HistoryExecuted));
                return (ICommand)this.historySiteCommand;
            }
        }

        public ICommand ClearSiteCommand
        {
            get
            {
                if (this.clearSiteCommand == null)
                    this.clearSiteCommand = new DelegateCommand(new Action(this.ClearExecuted));
                return (ICommand)this.clearSiteCommand;
            }
        }

        public ICommand CancelSiteHistoryCommand
        {
            get
            {
                if (this.cancelSiteHistoryCommand == null)
                    this.cancelSiteHistoryCommand = new DelegateCommand(new Action(this.CancelSiteHistoryExecuted));
                return (ICommand)this.cancelSiteHistoryCommand;
            }
        }

        public PageNamesModel PageNamesModel
        {
            get
            {
                return this.Page_Data;
            }
            set
            {
                this.Page_Data = value;
                this.InvokePropertyChanged(nameof(PageNamesModel));
            }
        }

        /// <summary>
        /// The edit form's model. Most methods write its fields directly rather than replacing it,
        /// so the model itself raises those field changes.
        /// </summary>
        public TransactionDataModel TransactionDataModel
        {
            get
            {
                return this.transaction_Data;
            }
            set
            {
                this.transaction_Data = value;
                this.InvokePropertyChanged(nameof(TransactionDataModel));
            }
        }

        public List<TransactionDataModel> TransactionDataCollection
        {
            get
            {
                return this.transactiondataCollection;
            }
            set
            {
                this.transactiondataCollection = value;
                this.InvokePropertyChanged(nameof(TransactionDataCollection));
            }
        }

        /// <summary>
        /// Exposed for binding but filled by GetTransactionData through its field, so loads raise
        /// no change for this property.
        /// </summary>
        public List<TransactionDataModel> TempTransactionDataCollection
        {
            get
            {
                return this.temptransactiondataCollection;
            }
            set
            {
                this.temptransactiondataCollection = value;
                this.InvokePropertyChanged(nameof(TempTransactionDataCollection));
            }
        }

        public List<TransactionDataModel> TransSiteDatacollection
        {
            get
            {
                return this.transSiteDatacollection;
            }
            set
            {
                this.transSiteDatacollection = value;
                this.InvokePropertyChanged(nameof(TransSiteDatacollection));
            }
        }

        public List<TransactionDataModel> TransAcctDataCollection
        {
            get
            {
                return this.transAcctDataCollection;
            }
            set
            {
                this.transAcctDataCollection = value;
                this.InvokePropertyChanged(nameof(TransAcctDataCollection));
            }
        }

        public List<TransactionDataModel> TranSiteIdDetails
        {
            get
            {
                return this.tranSiteIdDetails;
            }
            set
            {
                this.tranSiteIdDetails = value;
                this.InvokePropertyChanged(nameof(TranSiteIdDetails));
            }
        }

        public List<TransactionDataModel> TranDriverCardDetails
        {
            get
            {
                return this.transDriverCardDetails;
            }
            set
            {
                this.transDriverCardDetails = value;
                this.InvokePropertyChanged(nameof(TranDriverCardDetails));
            }
        }

        public List<TransactionDataModel> TranVehicleCardDetails
        {
            get
            {
                return this.transVehicleCardDetails;
            }
            set
            {
                this.transVehicleCardDetails = value;
                this.InvokePropertyChanged(nameof(TranVehicleCardDetails));
            }
        }

        public List<TransactionDataModel> FscTransSearchType
        {
            get
            {
                return this.fsctrans_searchType;
            }
            set
            {
                this.fsctrans_searchType = value;
                // The change is raised under the name "SchedulerSearchType", so a binding that
                // listens for FscTransSearchType gets no notice from this setter.
                this.InvokePropertyChanged("SchedulerSearchType");
            }
        }

        public List<TransactionDataModel> DataExportTypes
        {
            get
            {
                return this.dataexporttypes;
            }
            set
            {
                this.dataexporttypes = value;
                this.InvokePropertyChanged(nameof(DataExportTypes));
            }
        }

        public TransactionDataModel SelectedTransactionDataCollection
        {
            get
            {
                return this.SelectedTransaction_Data;
            }
            set
            {
                this.SelectedTransaction_Data = value;
                // A non-null row loads its stored details into the form at once. Null only updates
                // the binding and leaves the form as it was.
                if (this.SelectedTransaction_Data != null)
                    this.fillTransactionData();
                this.InvokePropertyChanged(nameof(SelectedTransactionDataCollection));
            }
        }

        public TransactionDataModel SelectedTransSiteDatacollection
        {
            get
            {
                return this.SelectedTransSite_Data;
            }
            set
            {
                this.SelectedTransSite_Data = value;
                this.InvokePropertyChanged(nameof(SelectedTransSiteDatacollection));
            }
        }

        public TransactionDataModel SelectedTransAcctDataCollection
        {
            get
            {
                return this.SelectedTransAcct_Data;
            }
            set
            {
                this.SelectedTransAcct_Data = value;
                this.InvokePropertyChanged(nameof(SelectedTransAcctDataCollection));
            }
        }

        public TransactionDataModel SelectedSiteIds
        {
            get
            {
                return this.SelectedSiteId_FromList;
            }
            set
            {
                try
                {
                    this.SelectedSiteId_FromList = value;
                    // The placeholder entry has ID "0" and loads no cards. GetCardsForSite assigns
                    // the card-list fields directly, so their changes are raised here.
                    if (this.SelectedSiteId_FromList != null && this.SelectedSiteId_FromList.sSiteId != "0")
                    {
                        this.GetCardsForSite(this.SelectedSiteId_FromList.sSiteId);
                        this.InvokePropertyChanged("TranDriverCardDetails");
                        this.InvokePropertyChanged("TranVehicleCardDetails");
                    }
                    this.InvokePropertyChanged(nameof(SelectedSiteIds));
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "SelectedSiteIds", 8);
                }
            }
        }

        public TransactionDataModel SelectedDriverCards
        {
            get
            {
                return this.SelectedDriverCards_FromList;
            }
            set
            {
                try
                {
                    this.SelectedDriverCards_FromList = value;
                    // A real card looks up its account. An empty or placeholder entry clears the
                    // account fields and the driver name, and re-enables the vehicle card box.
                    if (this.SelectedDriverCards_FromList != null && this.SelectedDriverCards_FromList.sDriverCards != "" && this.SelectedDriverCards_FromList.sDriverCards != "<--Select-->")
                    {
                        this.GetAccountIdAndName(this.SelectedDriverCards_FromList.sDriverCards);
                        // Keeps the name after the first hyphen. For "12-ABC", Split gives "12" of
                        // length 2, so Substring(3) leaves "ABC". This runs after
                        // GetAccountIdAndName, which may already have reset the vehicle selection.
                        this.TransactionDataModel.sDriver = this.SelectedDriverCards_FromList.sDriverName.Substring(this.SelectedDriverCards_FromList.sDriverName.Split(new char[1] { '-' })[0].Length + 1);
                    }
                    else
                    {
                        this.TransactionDataModel.IsVehicleCard = true;
                        this.TransactionDataModel.sTransAccountNum = "";
                        this.TransactionDataModel.sTransAccountName = "";
                        this.TransactionDataModel.sDriver = "";
                    }
                    this.InvokePropertyChanged(nameof(SelectedDriverCards));
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "SelectedDriverCards", 8);
                }
            }
        }

        public TransactionDataModel SelectedVehicleCards
        {
            get
            {
                return this.SelectedVehicleCards_FromList;
            }
            set
            {
                try
                {
                    this.SelectedVehicleCards_FromList = value;
                    this.InvokePropertyChanged(nameof(SelectedVehicleCards));
                    // Same flow as SelectedDriverCards, applied to the vehicle card and vehicle
                    // name.
                    if (this.SelectedVehicleCards_FromList != null && this.SelectedVehicleCards_FromList.sVechicleCards != "" && this.SelectedVehicleCards_FromList.sVechicleCards != "<--Select-->")
                    {
                        this.GetAccountIdAndName(this.SelectedVehicleCards_FromList.sVechicleCards);
                        this.TransactionDataModel.sVechicle = this.SelectedVehicleCards_FromList.sVehicleName.Substring(this.SelectedVehicleCards_FromList.sVehicleName.Split(new char[1] { '-' })[0].Length + 1);
                    }
                    else
                    {
                        this.TransactionDataModel.IsVehicleCard = true;
                        this.TransactionDataModel.sTransAccountNum = "";
                        this.TransactionDataModel.sTransAccountName = "";
                        this.TransactionDataModel.sVechicle = "";
                    }
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "SelectedVehicleCards", 8);
                }
            }
        }

        public TransactionDataModel SelectedSearchType
        {
            get
            {
                return this.SelectedScheduler_SearchType;
            }
            set
            {
                this.SelectedScheduler_SearchType = value;
                // Clearing the search text runs the SearchFilter setter. That refilters with "",
                // which every row matches, then clears the form and the row selection.
                this.SearchFilter = "";
                this.InvokePropertyChanged(nameof(SelectedSearchType));
            }
        }

        public TransactionDataModel SelectedDataExportType
        {
            get
            {
                return this.selecteddataexporttype;
            }
            set
            {
                this.selecteddataexporttype = value;
                this.InvokePropertyChanged(nameof(SelectedDataExportType));
            }
        }

        public int ProdMaxLength
        {
            get
            {
                return this.sProdMaxLength;
            }
            set
            {
                this.sProdMaxLength = value;
                this.InvokePropertyChanged(nameof(ProdMaxLength));
            }
        }

        public string Crad1Title
        {
            get
            {
                return this.sCrad1Title;
            }
            set
            {
                this.sCrad1Title = value;
                this.InvokePropertyChanged(nameof(Crad1Title));
            }
        }

        public string Crad2Title
        {
            get
            {
                return this.sCrad2Title;
            }
            set
            {
                this.sCrad2Title = value;
                this.InvokePropertyChanged(nameof(Crad2Title));
            }
        }

        public string Card1Short
        {
            get
            {
                return this.sCard1Short;
            }
            set
            {
                this.sCard1Short = value;
                this.InvokePropertyChanged(nameof(Card1Short));
            }
        }

        public string Card2Short
        {
            get
            {
                return this.sCard2Short;
            }
            set
            {
                this.sCard2Short = value;
                this.InvokePropertyChanged(nameof(Card2Short));
            }
        }

        public string PricePer
        {
            get
            {
                return this.sPricePer;
            }
            set
            {
                this.sPricePer = value;
                this.InvokePropertyChanged(nameof(PricePer));
            }
        }

        public string MiscKey
        {
            get
            {
                return this.sMiscKey;
            }
            set
            {
                this.sMiscKey = value;
                this.InvokePropertyChanged(nameof(MiscKey));
            }
        }

        /// <summary>
        /// Each change narrows the grid from the full loaded list. It then resets the form and
        /// drops the row selection, so any edit in progress is discarded when the search text
        /// changes.
        /// </summary>
        public string SearchFilter
        {
            get
            {
                return this.FscTrans_Search;
            }
            set
            {
                try
                {
                    this.FscTrans_Search = value;
                    this.filterfscTransdetails(this.FscTrans_Search);
                    this.InvokePropertyChanged(nameof(SearchFilter));
                    this.InvokePropertyChanged("TransactionDataCollection");
                    this.DefaultValues();
                    this.SelectedTransactionDataCollection = null;
                    TransactionsViewModel.isTransactionsDetailsSaved = true;
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), nameof(SearchFilter), 8);
                }
            }
        }

        /// <summary>
        /// The four visibility flags switch between the transaction list and the poll history.
        /// HistoryExecuted and CancelSiteHistoryExecuted set them as opposite pairs.
        /// </summary>
        public bool ISListVisibile
        {
            get
            {
                return this.isListVisibile;
            }
            set
            {
                this.isListVisibile = value;
                this.InvokePropertyChanged(nameof(ISListVisibile));
            }
        }

        public bool ISHistoryVisibile
        {
            get
            {
                return this.isHistoryVisibile;
            }
            set
            {
                this.isHistoryVisibile = value;
                this.InvokePropertyChanged(nameof(ISHistoryVisibile));
            }
        }

        public bool ISHistoryBtnsVisibile
        {
            get
            {
                return this.isHistoryBtnsVisibile;
            }
            set
            {
                this.isHistoryBtnsVisibile = value;
                this.InvokePropertyChanged(nameof(ISHistoryBtnsVisibile));
            }
        }

        public bool ISClearVisibile
        {
            get
            {
                return this.isClearVisibile;
            }
            set
            {
                this.isClearVisibile = value;
                this.InvokePropertyChanged(nameof(ISClearVisibile));
            }
        }

        public List<PollStatusModel> SiteHistoryDataCollection
        {
            get
            {
                return this.site_History;
            }
            set
            {
                this.site_History = value;
                this.InvokePropertyChanged(nameof(SiteHistoryDataCollection));
            }
        }

        public PollStatusModel SelectedSiteHistoryDataCollection
        {
            get
            {
                return this.SelectedSite_SiteHistory;
            }
            set
            {
                this.SelectedSite_SiteHistory = value;
                this.InvokePropertyChanged(nameof(SelectedSiteHistoryDataCollection));
            }
        }

        private void UserPropmptsCommandExecuted()
        {
            try
            {
                // Opens the prompts dialog modally, keyed by the selected row's site, number,
                // type, date and time. With no row selected nothing opens, but the saved flag is
                // still set.
                if (this.SelectedTransactionDataCollection != null)
                    new UserPropmts(this.SelectedTransactionDataCollection.ListSiteId, this.SelectedTransactionDataCollection.ListTransNo, this.SelectedTransactionDataCollection.ListTransType, this.SelectedTransactionDataCollection.ListDate, this.SelectedTransactionDataCollection.ListTime).ShowDialog();
                TransactionsViewModel.isTransactionsDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "UserPropmptsCommandExecuted()", 8);
            }
        }

        private void NewCommandExecuted()
        {
            try
            {
                // In Insert mode this clears the form. In Update mode it selects again the first
                // row with the same transaction number; the setter reruns fillTransactionData, so
                // unsaved edits are replaced by the stored values.
                if (this.sOPMode == "Insert")
                {
                    this.DefaultValues();
                }
                else if (this.sOPMode == "Update" && this.transactiondataCollection != null)
                {
                    int transRowIndex = this.transactiondataCollection.FindIndex((Predicate<TransactionDataModel>)(r => r.ListTransNo.Equals(this.SelectedTransactionDataCollection.ListTransNo)));
                    if (transRowIndex >= 0)
                        this.SelectedTransactionDataCollection = this.transactiondataCollection[transRowIndex];
                }
                TransactionsViewModel.isTransactionsDetailsSaved = true;
                // Focus is the view's delegate; see the class comment for what happens when it is
                // unset.
                this.Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "NewCommandExecuted()", 8);
            }
        }

        /// <summary>
        /// Builds the five view-by choices. Index 4 is TransComplete, which is the default both
        /// here and in ClearFilterValues, so both depend on this order.
        /// </summary>
        private void FillViewBy()
        {
            this.dataexporttypes = new List<TransactionDataModel>();
            this.dataexporttypes.Add(new TransactionDataModel() { sExportTypes = Resources.TransAll });
            this.dataexporttypes.Add(new TransactionDataModel() { sExportTypes = Resources.TransBadOdometer });
            this.dataexporttypes.Add(new TransactionDataModel() { sExportTypes = Resources.SiteIncomplete });
            this.dataexporttypes.Add(new TransactionDataModel() { sExportTypes = Resources.TransNetwork });
            this.dataexporttypes.Add(new TransactionDataModel() { sExportTypes = Resources.TransComplete });
            this.SelectedDataExportType = this.dataexporttypes[4];
        }

        /// <summary>
        /// Fills the account fields from the card lookup and returns the type code. For "S", the
        /// vehicle selection is set to the placeholder. That setter's else branch clears the
        /// account fields and vehicle name and enables the vehicle box. The following lines must
        /// therefore come after it, to disable the box and restore the account values.
        /// </summary>
        private string GetAccountIdAndName(string sCardNumber)
        {
            this.output = new Transactions().GetAccountIdAndName(sCardNumber);
            if (this.output[2].Equals("S"))
            {
                if (this.transVehicleCardDetails != null && this.transVehicleCardDetails.Count > 0)
                    this.SelectedVehicleCards = this.transVehicleCardDetails.FirstOrDefault<TransactionDataModel>();
                this.TransactionDataModel.IsVehicleCard = false;
            }
            else
                this.TransactionDataModel.IsVehicleCard = true;
            this.TransactionDataModel.sTransAccountNum = this.output[0];
            this.TransactionDataModel.sTransAccountName = this.output[1];
            return this.output[2];
        }

        /// <summary>
        /// Fills two site lists from the first table of one query. The filter list is headed by ID
        /// "0" named "ALL"; the entry list is headed by ID "0" named "&lt;--Select--&gt;". The
        /// account list comes from the second table and uses AcctNum as both ID and display text.
        /// Each header entry is added only when its table has rows.
        /// </summary>
        private void LoadSitesAndAccounts()
        {
            this.transSiteDatacollection = new List<TransactionDataModel>();
            this.transAcctDataCollection = new List<TransactionDataModel>();
            DataSet dataSet = new Transactions().GetSitesAccount("1");
            List<DataRow> siteRows = dataSet.Tables[0].AsEnumerable().ToList<DataRow>();
            List<DataRow> accountRows = dataSet.Tables[1].AsEnumerable().ToList<DataRow>();
            if (siteRows.Count > 0)
            {
                this.transSiteDatacollection.Add(new TransactionDataModel()
                {
                    TransSiteID = "0",
                    TransSiteSname = "ALL"
                });
                foreach (DataRow dataRow in siteRows)
                {
                    this.transSiteDatacollection.Add(new TransactionDataModel()
                    {
                        TransSiteID = dataRow["SiteId"].ToString(),
                        TransSiteSname = dataRow["ShortName"].ToString()
                    });
                }
                // FirstOrDefault picks the "ALL" entry.
                this.SelectedTransSiteDatacollection = this.transSiteDatacollection.FirstOrDefault<TransactionDataModel>();
            }
            this.tranSiteIdDetails = new List<TransactionDataModel>();
            List<DataRow> siteIdRows = dataSet.Tables[0].AsEnumerable().ToList<DataRow>();
            if (siteIdRows.Count > 0)
            {
                this.tranSiteIdDetails.Add(new TransactionDataModel()
                {
                    sSiteId = "0",
                    sSiteName = "<--Select-->"
                });
                foreach (DataRow dataRow in siteIdRows)
                {
                    this.tranSiteIdDetails.Add(new TransactionDataModel()
                    {
                        sSiteId = dataRow["SiteId"].ToString(),
                        sSiteName = dataRow["ShortName"].ToString()
                    });
                }
                // Selecting the placeholder, ID "0", loads no cards.
                this.SelectedSiteIds = this.tranSiteIdDetails.FirstOrDefault<TransactionDataModel>();
            }
            if (accountRows.Count > 0)
            {
                this.transAcctDataCollection.Add(new TransactionDataModel()
                {
                    TransAcctID = "0",
                    TransAcctNum = "ALL"
                });
                foreach (DataRow dataRow in accountRows)
                {
                    this.transAcctDataCollection.Add(new TransactionDataModel()
                    {
                        TransAcctID = dataRow["AcctNum"].ToString(),
                        TransAcctNum = dataRow["AcctNum"].ToString()
                    });
                }
            }
            // With no account rows the list stays empty and the selection becomes null. Later
            // loads that read TransAcctNum from that selection then throw inside their handler's
            // catch.
            this.SelectedTransAcctDataCollection = this.transAcctDataCollection.FirstOrDefault<TransactionDataModel>();
        }

        /// <summary>
        /// Rebuilds the grid list for the given filter, sorted by SiteId ascending, then updates
        /// the count text and refreshes the full copy used by the search. Callers pass the site
        /// short name or "ALL", plus the account number, rather than IDs.
        /// </summary>
        private void GetTransactionData(string siteID, string acctNum, string startDate, string endDate, string viewBy)
        {
            this.transactiondataCollection = new List<TransactionDataModel>();
            Transactions transactions = new Transactions();
            string sByCard = "1";
            // The values 0 and 100 are passed as given, with sByCard "1". The out parameter fills
            // totalResults.
            DataSet transactionData = transactions.GetTransactionData(0, 100, out this.totalResults, siteID, acctNum, startDate, endDate, viewBy, "SiteId", "Asc", sByCard);
            List<DataRow> dataRowList = new List<DataRow>();
            // Each pass replaces dataRowList, so only the last table's rows are read.
            foreach (DataTable table in (InternalDataCollectionBase)transactionData.Tables)
                dataRowList = table.AsEnumerable().ToList<DataRow>();
            if (dataRowList.Count > 0)
            {
                foreach (DataRow dataRow in dataRowList)
                {
                    // Driver and the column at position 13 are read by position, 5 and 13, rather
                    // than by name; the rest are read by column name.
                    this.transactiondataCollection.Add(new TransactionDataModel() 
                    {
                        ListSiteId = dataRow["Site ID"].ToString(),
                        ListTransNo = dataRow["Transaction#"].ToString(),
                        ListDate = dataRow["Date"].ToString(),
                        ListTime = dataRow["Time"].ToString(),
                        ListAccountID = dataRow["Account ID"].ToString(),
                        ListDriverSingle = dataRow[5].ToString(),
                        ListVehicleCard = dataRow["Vehicle Card"].ToString(),
                        ListPumpID = dataRow["Pump #"].ToString(),
                        ListQuantity = dataRow["Quantity"].ToString(),
                        ListUnitPrice = dataRow["Unit Price"].ToString(),
                        ListTotal = dataRow["Total"].ToString(),
                        ListOdomneter = dataRow["Odometer"].ToString(),
                        ListVehicle = dataRow["Vehicle"].ToString(),
                        ListNwTrans = dataRow[13].ToString(), 
                        ListImportDate = dataRow["ImportDate"].ToString(),
                        ListTransType = dataRow["TransactionType"].ToString(),
                        ListDateTime = dataRow["DateTime"].ToString(),
                        ListTimeSTD = dataRow["Time24hr"].ToString()
                    });
                    // Rewritten on each row, so after the loop it holds the label plus the final
                    // count. For example, 37 rows give the label followed by 37.
                    this.objTotalNoOfRecordCount.statusMsg = this.PageNamesModel.NoofRecords + (object)this.transactiondataCollection.Count;
                }
                Publicvalues.TransInfoRecordCount = this.objTotalNoOfRecordCount.statusMsg;
            }
            else
            {
                // An empty result still writes a count, the label followed by "0".
                this.objTotalNoOfRecordCount.statusMsg = this.PageNamesModel.NoofRecords + "0";
                Publicvalues.TransInfoRecordCount = this.objTotalNoOfRecordCount.statusMsg;
            }
            this.objTotalNoOfRecordCount.PageName = this.PageNamesModel.FscTransactionsInfo;
            // A separate list of the same row objects. The search filter reads it, so it must be
            // set before SelectedSearchType below triggers a refilter.
            this.temptransactiondataCollection = new List<TransactionDataModel>((IEnumerable<TransactionDataModel>)this.transactiondataCollection);
            // Returns when the mode is Update or Insert. It continues only while sOPMode is empty,
            // which happens on the constructor's first load before loadData, so the search types
            // are built once.
            if (!(this.sOPMode != "Update") || !(this.sOPMode != "Insert"))
                return;
            this.fsctrans_searchType = new List<TransactionDataModel>();
            this.fsctrans_searchType.Add(new TransactionDataModel() { SearchType = Resources.FZoneSiteId });
            this.fsctrans_searchType.Add(new TransactionDataModel() { SearchType = Resources.TransNo });
            this.fsctrans_searchType.Add(new TransactionDataModel() { SearchType = Resources.AcctAcctId });
            // Sets SearchFilter to "", which shows all rows and resets the form.
            this.SelectedSearchType = this.fsctrans_searchType.FirstOrDefault<TransactionDataModel>();
        }

        private void loadData()
        {
            this.sOPMode = "Insert";
            this.GetProd150();
            this.DefaultValues();
        }

        /// <summary>
        /// Reads the Prod150 column of the first row of the first table. "False" gives a two-digit
        /// product field; any other value gives three digits.
        /// </summary>
        protected void GetProd150()
        {
            this.hdnProd150 = new Transactions().LoadProd150().Tables[0].Rows[0]["Prod150"].ToString();
            if (this.hdnProd150.Equals("False"))
                this.ProdMaxLength = 2;
            else
                this.ProdMaxLength = 3;
        }

        /// <summary>
        /// Loads the picked row's details and switches to Update mode. In the reply, table 3 holds
        /// the transaction, 4 the card captions, 5 to 13 prompt data, 15 the prompt type and 16 the
        /// unit. The site is selected first, which may reload the card lists, then the cards. Only
        /// after that are the account and name fields written from the row, so the stored values
        /// win over the card setters' lookups.
        /// </summary>
        private void fillTransactionData()
        {
            DataSet cardDetails = new Transactions().GetSiteAndCardDetails(SelectedTransactionDataCollection.ListTransType, SelectedTransactionDataCollection.ListSiteId, SelectedTransactionDataCollection.ListTransNo, SelectedTransactionDataCollection.ListDate, SelectedTransactionDataCollection.ListTime);
            this.sOPMode = "Update";
            this.TransactionDataModel.ISTransNo = false;
            // Each pass writes the fields from Rows[0] of table 3, so when there are several rows
            // the first row is applied each time.
            foreach (DataRow transRow in cardDetails.Tables[3].AsEnumerable().ToList<DataRow>())
            {
                this.TransactionDataModel.sTransNo = transRow["TransNum"].ToString();
                this.TransactionDataModel.sTransactionDate = transRow["Date"].ToString();
                this.TransactionDataModel.sTransactionTime = transRow["Time"].ToString();
                if (cardDetails.Tables[4].Rows.Count > 0)
                {
                    this.Crad1Title = cardDetails.Tables[4].Rows[0]["Crd1Title"].ToString().ToUpper();
                    this.Crad2Title = cardDetails.Tables[4].Rows[0]["Crd2Title"].ToString().ToUpper();
                    this.Card1Short = cardDetails.Tables[4].Rows[0]["TranCrd1Short"].ToString().ToUpper();
                    this.Card2Short = cardDetails.Tables[4].Rows[0]["TranCrd2Short"].ToString().ToUpper();
                    this.MiscKey = cardDetails.Tables[4].Rows[0]["MiscKBTitle"].ToString().ToUpper();
                }
                if (cardDetails.Tables[16].Rows.Count > 0)
                {
                    // A true UOM gives gallons and false gives liters. Text other than "True" or
                    // "False" makes Convert.ToBoolean throw.
                    if (Convert.ToBoolean(cardDetails.Tables[16].Rows[0]["UOM"].ToString()))
                        this.PricePer = "PRICE PER GALLON";
                    else
                        this.PricePer = "PRICE PER LITER";
                }
                if (cardDetails.Tables.Count > 3 && cardDetails.Tables[3].Rows.Count > 0 && this.sOPMode != "Insert")
                {
                    DataRow detailRow = cardDetails.Tables[3].Rows[0];
                    TransactionsViewModel.ManualEntry = detailRow["ManualEntry"].ToString();
                    if (detailRow["SiteId"].ToString() != string.Empty || detailRow["SiteId"].ToString() != null)
                    {
                        if (this.tranSiteIdDetails != null && this.tranSiteIdDetails.Count > 0)
                        {
                            // Picks the matching site, or the placeholder at index 0 when the
                            // row's site is not in the list.
                            int index = this.tranSiteIdDetails.FindIndex((Predicate<TransactionDataModel>)(r => r.sSiteId.Equals(detailRow["SiteId"].ToString())));
                            if (index >= 0)
                                this.SelectedSiteIds = this.tranSiteIdDetails[index];
                            else
                                this.SelectedSiteIds = this.tranSiteIdDetails[0];
                        }
                    }
                    // The prompt button is used only when some prompt table has rows and table 15
                    // has a row; that row's first cell decides whether it is enabled. This runs
                    // after the site selection, so it overrides any button state GetCardsForSite
                    // set.
                    if (cardDetails.Tables[15].Rows.Count > 0 && this.CheckUserPrompts(cardDetails))
                    {
                        this.EnableOrDisableUserPromptBtn((cardDetails.Tables[15].Rows[0][0]).ToString());
                    }
                    else
                        this.TransactionDataModel.ISUserPropmtEnable = false;
                    TransactionsViewModel.sSiteIdFromDG = detailRow["SiteId"].ToString().Trim();
                    // The reason is stored in both OdomReason and, further down, sReason.
                    this.TransactionDataModel.OdomReason = detailRow["Reason"].ToString();
                    if (detailRow["Card1"].ToString() != string.Empty && detailRow["Card1"].ToString() != null && this.TranDriverCardDetails != null && this.TranDriverCardDetails.Count > 0)
                    {
                        // Matches the stored card number exactly. A card no longer listed falls
                        // back to the placeholder, which clears the account fields until they are
                        // written below.
                        int index = this.TranDriverCardDetails.FindIndex((Predicate<TransactionDataModel>)(r => r.sDriverCards.Equals(detailRow["Card1"].ToString())));
                        if (index >= 0)
                            this.SelectedDriverCards = this.transDriverCardDetails[index];
                        else
                            this.SelectedDriverCards = this.transDriverCardDetails[0];
                    }
                    if (detailRow["Card2"].ToString() != null && !(detailRow["Card2"].ToString() == "") && (this.TranVehicleCardDetails != null && this.TranVehicleCardDetails.Count > 0))
                    {
                        int index = this.TranVehicleCardDetails.FindIndex((Predicate<TransactionDataModel>)(r => r.sVechicleCards.Equals(detailRow["Card2"].ToString())));
                        if (index >= 0)
                            this.SelectedVehicleCards = this.transVehicleCardDetails[index];
                        else
                            this.SelectedVehicleCards = this.transVehicleCardDetails[0];
                    }
                    // These overwrite whatever the card setters' account lookups wrote a moment
                    // earlier.
                    this.TransactionDataModel.sTransAccountName = detailRow["AcctName"].ToString();
                    this.TransactionDataModel.sTransAccountNum = detailRow["AcctNum"].ToString();
                    this.TransactionDataModel.sTransSequenceNo = detailRow["SeqNum"].ToString();
                    this.TransactionDataModel.sMiscKeybrd = detailRow["MiscKB"].ToString().Trim();
                    // The last character of Pump is the hose. For "123" the pump is "12" and the
                    // hose "3". A value of two characters or fewer keeps the whole value as the
                    // pump: "15" gives pump "15" and hose "5".
                    string pump = detailRow["Pump"].ToString();
                    if (pump.Length > 2)
                        this.TransactionDataModel.sPump = pump.Substring(0, pump.Length - 1).PadLeft(2, '0');
                    else
                        this.TransactionDataModel.sPump = pump;
                    this.TransactionDataModel.sHose = pump.Substring(pump.Length - 1);
                    this.TransactionDataModel.sOdometer = detailRow["Odometer"].ToString();
                    // The odometer as loaded, compared on save to tell whether the user changed
                    // it.
                    TransactionsViewModel.BadOdom = this.TransactionDataModel.sOdometer;
                    this.TransactionDataModel.sTransactionTime = detailRow["Time"].ToString();
                    this.TransactionDataModel.sTransactionDate = detailRow["Date"].ToString();
                    this.TransactionDataModel.sProductId = detailRow["ProdId"].ToString();
                    this.TransactionDataModel.sTermCode = detailRow["TermCode"].ToString();
                    TransactionsViewModel.TimeStamp = detailRow["TimeStamp"].ToString();
                    // A DBNull cell is not null but prints as "", so the empty-text check is what
                    // skips it. Each flag then keeps whatever it held before.
                    if (detailRow["BadOD"] != null && detailRow["BadOD"].ToString() != string.Empty)
                        this.TransactionDataModel.IsBadOdometer = Convert.ToBoolean(detailRow["BadOD"].ToString());
                    if (detailRow["Receipt"] != null && detailRow["Receipt"].ToString() != string.Empty)
                        this.TransactionDataModel.IsReceiptPrint = Convert.ToBoolean(detailRow["Receipt"].ToString());
                    if (detailRow["DontIncludeInRec"] != null && detailRow["DontIncludeInRec"].ToString() != string.Empty)
                        this.TransactionDataModel.IsReconcilation = Convert.ToBoolean(detailRow["DontIncludeInRec"].ToString());
                    // Pads the price to three decimals, using the decimal part of the reformatted
                    // value. "3.250" becomes 3.25, text "3.25", part ".25" with two digits, so "0"
                    // is added: "3.250". "3.5" gives ".5" and "00" is added: "3.500". "4.000"
                    // becomes "4" with an empty part, and ".000" is added: "4.000".
                    string ppg = detailRow["PPG"].ToString();

                    this.TransactionDataModel.PricePerGallonValue = Convert.ToDouble(ppg).ToString();
                    string EmptyPPGValue = ppg.Substring(ppg.IndexOf('.'), this.TransactionDataModel.PricePerGallonValue.Length - ppg.IndexOf('.')).ToString();
                    if (this.TransactionDataModel.PricePerGallonValue.ToString().IndexOf('.') == -1)
                        this.TransactionDataModel.PricePerGallonValue += ".000";
                    if (EmptyPPGValue.Length - 1 == 2)
                        this.TransactionDataModel.PricePerGallonValue += "0";
                    else if (EmptyPPGValue.Length - 1 == 1)
                        this.TransactionDataModel.PricePerGallonValue += "00";
                    // Quantity gets ".000" only when it has no decimals. "12.50" becomes "12.5"
                    // and is left as is; "12.00" becomes "12" and then "12.000".
                    string qty = detailRow["Qty"].ToString();
                    this.TransactionDataModel.sQty = Convert.ToDouble(qty).ToString();
                    if (this.TransactionDataModel.sQty.IndexOf('.') == -1)
                        this.TransactionDataModel.sQty += ".000";
                    // A total without a point is read as hundredths. "1234" becomes "12.34";
                    // "1200" becomes "12.00", then 12, then "12.00" again.
                    string total = detailRow["TransTotal"].ToString();
                    if (total.IndexOf('.') == -1 && total.Length > 2)
                        total = total.Insert(total.Length - 2, ".");
                    this.TransactionDataModel.sTotal = Convert.ToDouble(total).ToString();
                    if (this.TransactionDataModel.sTotal.IndexOf('.') == -1)
                        this.TransactionDataModel.sTotal += ".00";
                    this.TransactionDataModel.sDriver = detailRow["DrvrName"].ToString();
                    this.TransactionDataModel.sVechicle = detailRow["VehcName"].ToString();
                    this.TransactionDataModel.sTransNo = detailRow["TransNum"].ToString();
                    this.TransactionDataModel.sReason = detailRow["Reason"].ToString();

                    // Date and time for the form come from the grid row rather than the detail
                    // table.
                    this.TransactionDataModel.TransactionDateTime = SelectedTransactionDataCollection.ListDate + " " + SelectedTransactionDataCollection.ListTime;
                    // Runs after IsBadOdometer has been read above, because the bad-odometer case
                    // locks most controls.
                    this.EnableDisableControl();
                    // A row without a vehicle card keeps the vehicle box disabled, overriding
                    // EnableDisableControl.
                    if (detailRow["Card2"].ToString() == null || detailRow["Card2"].ToString() == "")
                        this.TransactionDataModel.IsVehicleCard = false;
                }
                else
                    this.TransactionDataModel.ISUserPropmtVisible = false;
            }
            // The save button now reads New, so pressing it clears the form instead of saving; see
            // SaveTransactionExecuted.
            this.TransactionDataModel.NewContent = Resources.New;
            TransactionsViewModel.isTransactionsDetailsSaved = true;
        }

        /// <summary>
        /// Returns the form to a blank insert. Captions and unit come from the site-and-card query
        /// run with fixed values: type COMPLETE, IDs "0", empty date and time. The entry site goes
        /// back to the placeholder, the fields are emptied and both card lists are dropped.
        /// </summary>
        private void DefaultValues()
        {
            this.sOPMode = "Insert";
            this.TransactionDataModel.isTablCtrlEnable = true;
            this.TransactionDataModel.IsDriverCard = true;
            this.TransactionDataModel.IsVehicleCard = true;
            this.TransactionDataModel.ISTransNo = true;
            this.TransactionDataModel.ISUserPropmtVisible = false;
            this.TransactionDataModel.IsOdomReasonVisible = false;
            this.TransactionDataModel.IsOdometerEnable = true;
            string sSiteID = "0";
            string fsc_iD = "0";
            string transType = "COMPLETE";
            string sDate = "";
            string sTime = "";
            DataSet siteAndCardDetails = new Transactions().GetSiteAndCardDetails(transType, sSiteID, fsc_iD, sDate, sTime);
            // Uses the same table positions as fillTransactionData: table 4 for captions, table 16
            // for the unit.
            if (siteAndCardDetails.Tables[4].Rows.Count > 0)
            {
                this.Crad1Title = siteAndCardDetails.Tables[4].Rows[0]["Crd1Title"].ToString().ToUpper();
                this.Crad2Title = siteAndCardDetails.Tables[4].Rows[0]["Crd2Title"].ToString().ToUpper();
                this.Card1Short = siteAndCardDetails.Tables[4].Rows[0]["TranCrd1Short"].ToString().ToUpper();
                this.Card2Short = siteAndCardDetails.Tables[4].Rows[0]["TranCrd2Short"].ToString().ToUpper();
                this.MiscKey = siteAndCardDetails.Tables[4].Rows[0]["MiscKBTitle"].ToString().ToUpper();
            }
            if (siteAndCardDetails.Tables[16].Rows.Count > 0)
            {
                if (Convert.ToBoolean(siteAndCardDetails.Tables[16].Rows[0]["UOM"].ToString()))
                    this.PricePer = "PRICE PER GALLON";
                else
                    this.PricePer = "PRICE PER LITER";
            }
            // Picking the placeholder does not call GetCardsForSite, since its ID is "0".
            if (this.tranSiteIdDetails != null && this.tranSiteIdDetails.Count > 0)
                this.SelectedSiteIds = this.tranSiteIdDetails.FirstOrDefault<TransactionDataModel>();
            this.TransactionDataModel.sPump = "";
            this.TransactionDataModel.sHose = "";
            this.TransactionDataModel.TransactionDateTime = "";
            this.TransactionDataModel.sProductId = "";
            this.TransactionDataModel.sTransNo = "";
            this.TransactionDataModel.PricePerGallonValue = "";
            this.TransactionDataModel.sTransAccountNum = "";
            this.TransactionDataModel.sQty = "";
            this.TransactionDataModel.sTransAccountName = "";
            this.TransactionDataModel.sTotal = "";
            this.TransactionDataModel.sOdometer = "";
            this.TransactionDataModel.sDriver = "";
            this.TransactionDataModel.sVechicle = "";
            this.TransactionDataModel.sTransSequenceNo = "";
            this.TransactionDataModel.sMiscKeybrd = "";
            this.TransactionDataModel.sTermCode = "";
            this.TransactionDataModel.IsBadOdometer = false;
            this.TransactionDataModel.IsReconcilation = false;
            this.TransactionDataModel.IsReceiptPrint = false;
            // The lists are set through the fields, so the change is raised by hand. sCardsSiteId
            // is kept, but with no card selected GetCardsForSite will query again. Nulling the
            // selections runs their setters' else branches, which clear the account fields and
            // names and enable the vehicle box.
            this.transDriverCardDetails = (List<TransactionDataModel>)null;
            this.transVehicleCardDetails = (List<TransactionDataModel>)null;
            this.InvokePropertyChanged("TranDriverCardDetails");
            this.InvokePropertyChanged("TranVehicleCardDetails");
            this.SelectedDriverCards = (TransactionDataModel)null;
            this.SelectedVehicleCards = (TransactionDataModel)null;
        }

        /// <summary>
        /// Puts each filter control back to its first entry and the export type back to index 4. It
        /// sets the six-month range and reloads with "ALL" for both site and account.
        /// </summary>
        private void ClearFilterValues()
        {
            if (this.transSiteDatacollection != null && this.transSiteDatacollection.Count > 0)
                this.SelectedTransSiteDatacollection = this.transSiteDatacollection.FirstOrDefault<TransactionDataModel>();
            if (this.transAcctDataCollection != null && this.transAcctDataCollection.Count > 0)
                this.SelectedTransAcctDataCollection = this.transAcctDataCollection.FirstOrDefault<TransactionDataModel>();
            if (this.dataexporttypes != null && this.dataexporttypes.Count > 0)
                this.SelectedDataExportType = this.dataexporttypes[4];
            this.TransactionDataModel.FilterStartDate = DateTime.Now.Date.AddMonths(-6).ToShortDateString();
            this.TransactionDataModel.FilterEndDate = DateTime.Now.Date.ToShortDateString();
            this.GetTransactionData("ALL", "ALL", this.TransactionDataModel.FilterStartDate, this.TransactionDataModel.FilterEndDate, this.SelectedDataExportType.sExportTypes);
            this.InvokePropertyChanged("TransactionDataCollection");
        }

        private void DeleteTransactionExecuted()
        {
            try
            {
                // Needs a selected row with a real site and transaction number; the placeholder
                // text counts as missing.
                if (this.SelectedTransactionDataCollection == null || this.SelectedTransactionDataCollection.ListSiteId == null || (this.SelectedTransactionDataCollection.ListSiteId == "" || this.SelectedTransactionDataCollection.ListSiteId == "<--Select-->") || (this.SelectedTransactionDataCollection.ListTransNo == null || this.SelectedTransactionDataCollection.ListTransNo == ""))
                {
                    MessageBox.Show(Resources.AtgTransNo, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                Transactions transactions = new Transactions();
                bool onlyForImport;
                // Rows of type COMPLETE are deleted with onlyForImport false; rows of any other
                // type with true.
                if (this.SelectedTransactionDataCollection.ListTransType == "COMPLETE")
                    onlyForImport = false;
                else
                    onlyForImport = true;
                // The delete runs only after a Yes to the confirmation. A No skips to the lines
                // after this block.
                if (MessageBox.Show(Resources.DeleteRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Deletes by site, number, date and time, with the user name "sysadmin".
                    transactions.DeleteTrans(this.SelectedTransactionDataCollection.ListSiteId, onlyForImport, this.SelectedTransactionDataCollection.ListTransNo, "sysadmin", this.SelectedTransactionDataCollection.ListDate, this.SelectedTransactionDataCollection.ListTime);
                    MessageBox.Show(Resources.DeletedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // Reloads using whatever the filter controls hold now, which can differ from
                    // the last loaded range if the dates were edited without filtering.
                    this.GetTransactionData(this.SelectedTransSiteDatacollection.TransSiteSname, this.SelectedTransAcctDataCollection.TransAcctNum, this.TransactionDataModel.FilterStartDate, this.TransactionDataModel.FilterEndDate, this.SelectedDataExportType.sExportTypes);
                    this.InvokePropertyChanged("TransactionDataCollection");
                    this.DefaultValues();
                    this.TransactionDataModel.NewContent = Resources.Save;
                }
                // Set even when the user answered No.
                TransactionsViewModel.isTransactionsDetailsSaved = true;
                this.Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "DeleteTransactionExecuted()", 8);
            }
        }

        /// <summary>
        /// With the button reading New, meaning a row is loaded, this only clears the form for a
        /// new entry. Otherwise ValidateView runs, then checks in order: date and time, a non-zero
        /// price, a non-zero quantity, a driver card, and the product ID range. Each failed check
        /// shows a message and sets the failed flag. Only then does InsertFscTransInfo insert or
        /// update according to sOPMode.
        /// </summary>
        public void SaveTransactionExecuted()
        {
            try
            {
                if (this.TransactionDataModel.NewContent == Resources.New)
                {
                    this.sOPMode = "Insert";
                    this.DefaultValues();
                    this.SelectedTransactionDataCollection = (TransactionDataModel)null;
                }
                else if (this.ValidateView())
                {
                    if (this.TransactionDataModel == null)
                    {
                        TransactionsViewModel.isTransactionsValidationsFailed = true;
                        MessageBox.Show(Resources.TransSelectTransNo, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if (this.TransactionDataModel.TransactionDateTime == null || this.TransactionDataModel.TransactionDateTime == "")
                    {
                        TransactionsViewModel.isTransactionsValidationsFailed = true;
                        MessageBox.Show(Resources.TransSelectDate, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if (Convert.ToDouble(this.TransactionDataModel.PricePerGallonValue) == 0.0)
                    {
                        TransactionsViewModel.isTransactionsValidationsFailed = true;
                        MessageBox.Show(Resources.TransPriceGallon, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if (Convert.ToDouble(this.TransactionDataModel.sQty) == 0.0)
                    {
                        TransactionsViewModel.isTransactionsValidationsFailed = true;
                        MessageBox.Show(Resources.TransQtyZero, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if (this.SelectedDriverCards == null || this.SelectedDriverCards.sDriverCards == "" || this.SelectedDriverCards.sDriverCards == "<--Select-->")
                    {
                        TransactionsViewModel.isTransactionsValidationsFailed = true;
                        MessageBox.Show(Resources.TransSelectDriverCard, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    // With Prod150 "False", product "40" is rejected and "32" accepted. Otherwise
                    // "151" is rejected and "150" accepted.
                    if (this.hdnProd150.Equals("False"))
                    {
                        if (Convert.ToInt32(this.TransactionDataModel.sProductId) > 32)
                        {
                            TransactionsViewModel.isTransactionsValidationsFailed = true;
                            MessageBox.Show(Resources.TransProduct32, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }
                    else if (Convert.ToInt32(this.TransactionDataModel.sProductId) > 150)
                    {
                        TransactionsViewModel.isTransactionsValidationsFailed = true;
                        MessageBox.Show(Resources.TransProduct150Equal, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    this.InsertFscTransInfo();
                }
                else
                    TransactionsViewModel.isTransactionsValidationsFailed = true;
                this.Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "SaveTransactionExecuted()", 8);
            }
        }

        /// <summary>
        /// Packs the form into the 34-slot array SaveTransactions takes, then handles its reply.
        /// Slots 0 to 2 name the row being updated, or a blank type and "0" for an insert. Slots 4
        /// to 24 hold form values, 25 to 29 fixed values, 30 the held timestamp, 31 the mode, and
        /// 32 and 33 the odometer flags. Slot 3 is never set and stays null.
        /// </summary>
        private void InsertFscTransInfo()
        {
            string[] transFields = new string[34];

            if (this.sOPMode == "Insert")
            {
                transFields[0] = "";
                transFields[1] = "0";
                transFields[2] = "0";
            }
            else if (this.sOPMode == "Update")
            {
                // Original type and site come from the loaded row; the number comes from the form.
                transFields[0] = this.SelectedTransactionDataCollection.ListTransType;
                transFields[1] = TransactionsViewModel.sSiteIdFromDG;
                transFields[2] = this.TransactionDataModel.sTransNo;
            }
            // The site currently picked in the form, which may differ from the original site in
            // slot 1.
            transFields[4] = this.SelectedSiteId_FromList.sSiteId;
            transFields[5] = this.TransactionDataModel.sTransNo;
            transFields[6] = this.TransactionDataModel.sTransAccountNum;
            transFields[7] = this.TransactionDataModel.sTransAccountName;
            transFields[8] = this.SelectedDriverCards_FromList.sDriverCards;
            // Looks the card up again after slots 6 and 7 are filled, so the account values sent
            // are the form's. For an "S" card this resets the vehicle selection to the placeholder
            // and clears the vehicle name, so slots 9 and 21 go out empty.
            string accountIdAndName = this.GetAccountIdAndName(this.SelectedDriverCards_FromList.sDriverCards);
            // A "D" card needs a vehicle card. Without one the save stops and the saved flag is
            // set false.
            if (accountIdAndName == "D" && (this.SelectedVehicleCards_FromList == null || this.SelectedVehicleCards_FromList.sVechicleCards == "<--Select-->" || this.SelectedVehicleCards_FromList.sVechicleCards == ""))
            {
                TransactionsViewModel.isTransactionsValidationsFailed = true;
                TransactionsViewModel.isTransactionsDetailsSaved = false;
                MessageBox.Show("Select Vehicle card.", Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (this.SelectedVehicleCards_FromList != null && this.SelectedVehicleCards_FromList.sVechicleCards != string.Empty && this.SelectedVehicleCards_FromList.sVechicleCards != "<--Select-->")
                transFields[9] = this.SelectedVehicleCards_FromList.sVechicleCards;
            else
                transFields[9] = "";
            transFields[10] = this.TransactionDataModel.sTransSequenceNo;
            transFields[11] = this.TransactionDataModel.sMiscKeybrd;
            // Pump and hose are joined again: "12" and "3" give "123".
            transFields[12] = this.TransactionDataModel.sPump + TransactionDataModel.sHose;
            transFields[13] = this.TransactionDataModel.sOdometer;
            // Time as HH:mm with the AM/PM designator, so 14:05 gives "14:05 PM". The date uses
            // the thread's MM/dd/yyyy format.
            transFields[14] = Convert.ToDateTime(TransactionDataModel.TransactionDateTime).ToString("HH:mm tt");
            transFields[15] = Convert.ToDateTime(TransactionDataModel.TransactionDateTime).ToShortDateString();
            transFields[16] = this.TransactionDataModel.sProductId;
            transFields[17] = this.TransactionDataModel.PricePerGallonValue;
            transFields[18] = this.TransactionDataModel.sQty;
            transFields[19] = this.TransactionDataModel.sTotal;
            transFields[20] = this.TransactionDataModel.sDriver;
            transFields[21] = this.TransactionDataModel.sVechicle;
            transFields[22] = this.TransactionDataModel.sTermCode;
            transFields[23] = this.TransactionDataModel.IsReceiptPrint.ToString();
            transFields[24] = this.TransactionDataModel.IsReconcilation.ToString();
            transFields[25] = "";
            transFields[26] = (string)null;
            transFields[27] = "COMPLETE";
            transFields[28] = "NO";
            transFields[29] = "sysadmin";
            // An empty held timestamp, as when no row has been loaded, is sent as "0".
            if (TimeStamp != null && TimeStamp != "")
                transFields[30] = TransactionsViewModel.TimeStamp.ToString();
            else
                transFields[30] = "0";
            if (this.sOPMode == "Update")
                transFields[31] = "Update";
            else if (this.sOPMode == "Insert")
                transFields[31] = "Insert";
            // Slot 32 is always "False", and the form flag is cleared in every branch. Slot 33 is
            // "true" only when the row was flagged bad and the odometer differs from the loaded
            // one. Loaded "12000" changed to "12050" gives "true"; left at "12000" it gives
            // "false".
            if (TransactionDataModel.IsBadOdometer == true)
            {
                TransactionsViewModel.IsBadOdomTransaction = "True";
                if (transFields[13] != TransactionsViewModel.BadOdom)
                {
                    TransactionDataModel.IsBadOdometer = false;
                    transFields[32] = Convert.ToString(TransactionDataModel.IsBadOdometer);
                    transFields[33] = "true";
                }
                else
                {
                    TransactionDataModel.IsBadOdometer = false;
                    transFields[32] = Convert.ToString(TransactionDataModel.IsBadOdometer);
                    transFields[33] = "false";
                }
            }
            else
            {
                TransactionsViewModel.IsBadOdomTransaction = "False";
                TransactionDataModel.IsBadOdometer = false;
                transFields[32] = Convert.ToString(TransactionDataModel.IsBadOdometer);
                transFields[33] = "false";
            }
            Transactions transactions = new Transactions();

            string result = transactions.SaveTransactions(transFields);

            // A reply other than the failure codes below replaces the held timestamp.
            if (result != "-555" && result != "-777" && result != "-222")
                TimeStamp = result;

            // Each of the three failure codes shows its own message and marks the save as failed
            // and unsaved. Any other reply counts as success.
            if (result == "-555")
            {
                TransactionsViewModel.isTransactionsValidationsFailed = true;
                TransactionsViewModel.isTransactionsDetailsSaved = false;
                MessageBox.Show(Resources.ReviewSaveData, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else if (result == "-777")
            {
                TransactionsViewModel.isTransactionsValidationsFailed = true;
                TransactionsViewModel.isTransactionsDetailsSaved = false;
                MessageBox.Show(Resources.CurrDeleteRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else if (result == "-222")
            {
                TransactionsViewModel.isTransactionsValidationsFailed = true;
                TransactionsViewModel.isTransactionsDetailsSaved = false;
                MessageBox.Show(Resources.TransCannotSaveRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                if (this.sOPMode == "Update")
                {
                    MessageBox.Show(Resources.UpdatedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // After an update the list reloads with the current filter. The edited row is
                    // selected again by number, which reloads the form from the database, and the
                    // search text is applied again.
                    this.GetTransactionData(this.SelectedTransSiteDatacollection.TransSiteSname, this.SelectedTransAcctDataCollection.TransAcctNum, this.TransactionDataModel.FilterStartDate, this.TransactionDataModel.FilterEndDate, this.SelectedDataExportType.sExportTypes);
                    int index = this.transactiondataCollection.FindIndex((Predicate<TransactionDataModel>)(r => r.ListTransNo.Equals(this.SelectedTransactionDataCollection.ListTransNo)));
                    if (index >= 0)
                        this.SelectedTransactionDataCollection = this.transactiondataCollection[index];
                    this.InvokePropertyChanged("TransactionDataCollection");
                    this.filterfscTransdetails(this.SearchFilter);
                    this.InvokePropertyChanged("TransactionDataCollection");
                    // A bad-odometer update then clears the form, so that row does not stay
                    // loaded.
                    if (TransactionsViewModel.IsBadOdomTransaction == "True")
                        this.DefaultValues();
                    TransactionsViewModel.isTransactionsDetailsSaved = true;
                    TransactionsViewModel.isTransactionsValidationsFailed = false;
                }
                else
                {
                    // Nothing further happens when the mode is neither Insert nor Update.
                    if (!(this.sOPMode == "Insert"))
                        return;
                    MessageBox.Show(Resources.SavedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    // After an insert the list reloads and the form is cleared for the next entry.
                    this.GetTransactionData(this.SelectedTransSiteDatacollection.TransSiteSname, this.SelectedTransAcctDataCollection.TransAcctNum, this.TransactionDataModel.FilterStartDate, this.TransactionDataModel.FilterEndDate, this.SelectedDataExportType.sExportTypes);
                    this.InvokePropertyChanged("TransactionDataCollection");
                    this.DefaultValues();

                    TransactionsViewModel.isTransactionsDetailsSaved = true;
                    TransactionsViewModel.isTransactionsValidationsFailed = false;
                }
            }
        }

        /// <summary>
        /// Shows a loading window and a wait cursor, then checks that the end date is not before
        /// the start date and that a site is selected. If both pass, it reloads the list and clears
        /// the form. The loading window is closed in each of these outcomes, and both cursor
        /// overrides are disposed in reverse order when the using blocks end.
        /// </summary>
        private void FilterTransactionExecuted()
        {
            try
            {
                Loading loading = new Loading();
                loading.Show();
                using (new StackedCursorOverride(Cursors.Wait))
                {
                    using (new StackedCursorOverride(Cursors.None))
                    {
                        // Dates are parsed with the thread's MM/dd/yyyy culture. The order check
                        // is skipped when either date is empty.
                        if (this.TransactionDataModel.FilterEndDate != null && this.TransactionDataModel.FilterEndDate != "" && (this.TransactionDataModel.FilterStartDate != null && this.TransactionDataModel.FilterStartDate != "") && Convert.ToDateTime(this.TransactionDataModel.FilterEndDate) < Convert.ToDateTime(this.TransactionDataModel.FilterStartDate))
                        {
                            loading.Close();
                            MessageBox.Show(Resources.TransStartEnddateless, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            if (this.SelectedTransSiteDatacollection == null || this.SelectedTransSiteDatacollection.TransSiteSname == "")
                            {
                                loading.Close();
                                MessageBox.Show("Please select Site ID.", Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                            else
                            {
                                this.GetTransactionData(this.SelectedTransSiteDatacollection.TransSiteSname, this.SelectedTransAcctDataCollection.TransAcctNum, this.TransactionDataModel.FilterStartDate, this.TransactionDataModel.FilterEndDate, this.SelectedDataExportType.sExportTypes);
                                this.InvokePropertyChanged("TransactionDataCollection");
                                // IsImportIncompleteTrans is true only when the chosen export type
                                // text is exactly "INCOMPLETE".
                                if (this.SelectedDataExportType.sExportTypes == "INCOMPLETE")
                                    this.TransactionDataModel.IsImportIncompleteTrans = true;
                                else
                                    this.TransactionDataModel.IsImportIncompleteTrans = false;
                                this.DefaultValues();
                                TransactionsViewModel.isTransactionsDetailsSaved = true;
                                loading.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "FilterTransactionExecuted()", 8);
            }
        }

        /// <summary>
        /// Always allows execution.
        /// </summary>
        private bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Returns at once when either card is selected and the lists already belong to this site;
        /// otherwise the lists are reloaded. The placeholder selections made below run the setters' clearing
        /// branch, which empties the account and name fields.
        /// </summary>
        private void GetCardsForSite(string sSelectedSiteId)
        {
            if ((this.SelectedDriverCards != null || this.SelectedVehicleCards != null) && sSelectedSiteId == this.sCardsSiteId)
                return;
            // Queries with the site held by SelectedSiteIds, the same value the setter passed in.
            DataSet cardsForSite = new Transactions().GetCardsForSite(this.SelectedSiteId_FromList.sSiteId);
            this.sCardsSiteId = sSelectedSiteId;
            this.transDriverCardDetails = new List<TransactionDataModel>();
            // Table 0 holds driver cards and table 1 vehicle cards. Each list is headed by a
            // "<--Select-->" entry; an empty table leaves its list empty with a null selection.
            if (cardsForSite.Tables.Count > 0 && cardsForSite.Tables[0].Rows.Count > 0)
            {
                List<DataRow> driverRows = cardsForSite.Tables[0].AsEnumerable().ToList<DataRow>();
                this.transDriverCardDetails.Add(new TransactionDataModel()
                {
                    sDriverCards = "<--Select-->"
                });
                foreach (DataRow dataRow in driverRows)
                {
                    this.transDriverCardDetails.Add(new TransactionDataModel()
                    {
                        sDriverCards = dataRow["DriverCard"].ToString(),
                        sDriverName = dataRow["Name"].ToString()
                    });
                }
                this.SelectedDriverCards = this.transDriverCardDetails.FirstOrDefault<TransactionDataModel>();
            }
            else
                this.SelectedDriverCards = (TransactionDataModel)null;
            this.transVehicleCardDetails = new List<TransactionDataModel>();
            this.transVehicleCardDetails.Clear();
            if (cardsForSite.Tables.Count > 0 && cardsForSite.Tables[1].Rows.Count > 0)
            {
                List<DataRow> vehicleRows = cardsForSite.Tables[1].AsEnumerable().ToList<DataRow>();
                this.transVehicleCardDetails.Add(new TransactionDataModel()
                {
                    sVechicleCards = "<--Select-->"
                });
                foreach (DataRow dataRow in vehicleRows)
                {
                    this.transVehicleCardDetails.Add(new TransactionDataModel()
                    {
                        sVechicleCards = dataRow["VechicleCard"].ToString(),
                        sVehicleName = dataRow["Name"].ToString()
                    });
                }
                this.SelectedVehicleCards = this.transVehicleCardDetails.FirstOrDefault<TransactionDataModel>();
            }
            else
                this.SelectedVehicleCards = (TransactionDataModel)null;
            // The first cell of table 2 gives a number of the form "M" plus three padded digits: 7
            // becomes "M007". 1234 gives "M1234", since PadLeft never shortens.
            if (cardsForSite.Tables.Count > 2 && cardsForSite.Tables[2].Rows.Count > 0)
                this.TransactionDataModel.sTransNo = "M" + cardsForSite.Tables[2].Rows[0][0].ToString().PadLeft(3, '0');
            else
                this.TransactionDataModel.sTransNo = "";
            // When a fourth table has rows, its first cell sets the prompt button's state.
            if (cardsForSite.Tables.Count <= 2 || cardsForSite.Tables[3].Rows.Count <= 0)
                return;
            string sFscType = cardsForSite.Tables[3].Rows[0][0].ToString();
            this.EnableOrDisableUserPromptBtn(sFscType);
        }

        /// <summary>
        /// True when any of tables 5 to 13, nine tables in all, has a row.
        /// </summary>
        public bool CheckUserPrompts(DataSet dsUserPrompts)
        {
            if (dsUserPrompts.Tables[5].Rows.Count <= 0 && dsUserPrompts.Tables[6].Rows.Count <= 0 && (dsUserPrompts.Tables[7].Rows.Count <= 0 && dsUserPrompts.Tables[8].Rows.Count <= 0) && (dsUserPrompts.Tables[9].Rows.Count <= 0 && dsUserPrompts.Tables[10].Rows.Count <= 0 && (dsUserPrompts.Tables[11].Rows.Count <= 0 && dsUserPrompts.Tables[12].Rows.Count <= 0)) && dsUserPrompts.Tables[13].Rows.Count <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Always shows the button, but enables it only for type "2", "3", "4" or "5".
        /// </summary>
        protected void EnableOrDisableUserPromptBtn(string sFscType)
        {
            this.TransactionDataModel.ISUserPropmtVisible = true;
            if (sFscType == "2" || sFscType == "3" || (sFscType == "4" || sFscType == "5"))
                this.TransactionDataModel.ISUserPropmtEnable = true;
            else
                this.TransactionDataModel.ISUserPropmtEnable = false;
        }

        /// <summary>
        /// Filters the full loaded list by prefix on the column of the chosen search type. Site ID
        /// and pump match case-sensitively; the other columns ignore case by upper-casing both
        /// sides. An empty string matches every row, and an unmatched search type leaves the grid
        /// empty. A null string leaves the grid unchanged, while the count text is taken from the
        /// empty list, that is zero.
        /// </summary>
        private void filterfscTransdetails(string fstring)
        {
            string str = string.Empty;
            List<TransactionDataModel> list = new List<TransactionDataModel>();
            if (fstring != null)
            {
                str = this.SelectedSearchType.SearchType;
                if (str == Resources.FZoneSiteId)
                    list = this.temptransactiondataCollection.Where<TransactionDataModel>((Func<TransactionDataModel, bool>)(f => f.ListSiteId.StartsWith(fstring))).ToList<TransactionDataModel>();
                else if (str == Resources.TransNo)
                    list = this.temptransactiondataCollection.Where<TransactionDataModel>((Func<TransactionDataModel, bool>)(f => f.ListTransNo.ToUpper().StartsWith(fstring.ToUpper()))).ToList<TransactionDataModel>();
                else if (str == Resources.AcctAcctId)
                    list = this.temptransactiondataCollection.Where<TransactionDataModel>((Func<TransactionDataModel, bool>)(f => f.ListAccountID.ToUpper().StartsWith(fstring.ToUpper()))).ToList<TransactionDataModel>();
                else if (str == Resources.TransDriverSingle)
                    list = this.temptransactiondataCollection.Where<TransactionDataModel>((Func<TransactionDataModel, bool>)(f => f.ListDriverSingle.ToUpper().StartsWith(fstring.ToUpper()))).ToList<TransactionDataModel>();
                else if (str == Resources.TransVehicleCard)
                    list = this.temptransactiondataCollection.Where<TransactionDataModel>((Func<TransactionDataModel, bool>)(f => f.ListVehicleCard.ToUpper().StartsWith(fstring.ToUpper()))).ToList<TransactionDataModel>();
                else if (str == Resources.SitePumpNo)
                    list = this.temptransactiondataCollection.Where<TransactionDataModel>((Func<TransactionDataModel, bool>)(f => f.ListPumpID.StartsWith(fstring))).ToList<TransactionDataModel>();
                // Assigned through the property so PropertyChanged is raised for the grid.
                this.TransactionDataCollection = new List<TransactionDataModel>((IEnumerable<TransactionDataModel>)list);
            }
            this.objTotalNoOfRecordCount.statusMsg = this.PageNamesModel.NoofRecords + (object)list.Count;
            Publicvalues.TransInfoRecordCount = this.objTotalNoOfRecordCount.statusMsg;
        }

        /// <summary>
        /// Sets control states from the loaded row. The odometer reason shows for INCOMPLETE rows
        /// and hides for COMPLETE ones. A ListNwTrans of "True" locks the tab, both cards and the
        /// odometer. A bad-odometer row then overrides both: cards and tab are locked, odometer and
        /// reason are open, and the prompt button is shown but disabled.
        /// </summary>
        private void EnableDisableControl()
        {
            if (this.SelectedTransactionDataCollection.ListTransType == "COMPLETE")
                this.TransactionDataModel.IsOdomReasonVisible = false;
            else if (this.SelectedTransactionDataCollection.ListTransType == "INCOMPLETE")
                this.TransactionDataModel.IsOdomReasonVisible = true;
            if (this.SelectedTransactionDataCollection.ListNwTrans == "True")
            {
                this.TransactionDataModel.isTablCtrlEnable = false;
                this.TransactionDataModel.IsDriverCard = false;
                this.TransactionDataModel.IsVehicleCard = false;
                this.TransactionDataModel.IsOdometerEnable = false;
            }
            else
            {
                this.TransactionDataModel.isTablCtrlEnable = true;
                this.TransactionDataModel.IsDriverCard = true;
                this.TransactionDataModel.IsVehicleCard = true;
                this.TransactionDataModel.IsOdometerEnable = true;
            }
            if (!this.TransactionDataModel.IsBadOdometer)
                return;
            this.TransactionDataModel.isTablCtrlEnable = false;
            this.TransactionDataModel.IsDriverCard = false;
            this.TransactionDataModel.IsVehicleCard = false;
            this.TransactionDataModel.IsOdomReasonVisible = true;
            this.TransactionDataModel.ISUserPropmtVisible = true;
            this.TransactionDataModel.ISUserPropmtEnable = false;
            this.TransactionDataModel.IsOdometerEnable = true;
        }

        /// <summary>
        /// Loads poll history with arguments 0, 50 and "1". As in GetTransactionData, only the last
        /// table's rows are used. No rows shows a message and leaves an empty list.
        /// </summary>
        private void GetPollStatus()
        {
            this.site_History = new List<PollStatusModel>();
            int numRecords;
            DataSet pollStatus = new Site().GetPollStatus(0, 50, out numRecords, "1");
            List<DataRow> dataRowList = new List<DataRow>();
            foreach (DataTable table in (InternalDataCollectionBase)pollStatus.Tables)
                dataRowList = table.AsEnumerable().ToList<DataRow>();
            if (dataRowList.Count > 0)
            {
                foreach (DataRow dataRow in dataRowList)
                    this.site_History.Add(new PollStatusModel() {
                    SiteId = dataRow["SiteID"].ToString(),
                    Polldate = dataRow["Date"].ToString(),
                    PollNumRecords = dataRow["NumRecords"].ToString(),
                    PollSucessful = dataRow["Successful"].ToString(),
                    PollUnSucessful = dataRow["UnSuccessful"].ToString(),
                    PollDuplicates = dataRow["Duplicates"].ToString(),
                    PollDiscard = dataRow["Discarded"].ToString(),
                    PollImportType = dataRow["ImportType"].ToString(),
                    PollInventoryRecs = dataRow["InventoryRecs"].ToString(),
                    PollDeliveryRecs = dataRow["DeliveryRecs"].ToString(),
                    PollDeliveryDups = dataRow["DeliveryDups"].ToString()
                });
            }
            else
            {
                MessageBox.Show(Resources.SiteNoRecordsFound, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // The list was built through its field, so the change is raised here.
            this.InvokePropertyChanged(nameof(SiteHistoryDataCollection));
        }

        /// <summary>
        /// Returns from the history view to the transaction list and its buttons.
        /// </summary>
        private void CancelSiteHistoryExecuted()
        {
            try
            {
                this.ISHistoryVisibile = false;
                this.ISClearVisibile = false;
                this.ISListVisibile = true;
                this.ISHistoryBtnsVisibile = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "siteDetailsViewModel", "CancelSiteHistoryExecuted()", 8);
            }
        }

        public void ClearExecuted()
        {
            try
            {
                // ClearEvents drops the history list, and the change raised next empties the grid.
                this.ClearEvents("0");
                this.InvokePropertyChanged("SiteHistoryDataCollection");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollStatusViewModel", "ClearExecuted()", 8);
            }
        }

        private void ClearEvents(string siteID)
        {
            string msg = string.Empty;
            // Clears poll status with the fixed arguments "0", "PollStatus" and "Sysadmin". A
            // reply of "-755" selects the nothing-to-clear message.
            if (new Admin().ClearSchedulerStatus("0", "PollStatus", "Sysadmin") == "-755")
                msg = Resources.SiteNoRecordstoclear;
            else
                msg = Resources.SiteClearedRecord;
            MessageBox.Show(msg, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            this.site_History = (List<PollStatusModel>)null;
        }

        /// <summary>
        /// Switches to the history view, runs the incomplete-transaction import, then loads the
        /// poll history.
        /// </summary>
        public void HistoryExecuted()
        {
            try
            {
                this.ISHistoryVisibile = true;
                this.ISClearVisibile = true;
                this.ISListVisibile = false;
                this.ISHistoryBtnsVisibile = false;
                new Transactions().ImportInCompleteTransactions();
                this.GetPollStatus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "siteDetailsViewModel", "HistoryExecuted()", 8);
            }
        }

        /// <summary>
        /// Add and remove swap the handler with Interlocked.CompareExchange and retry when another
        /// thread changed it between the read and the swap. This way no subscription is lost, and
        /// no lock is taken.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler changedEventHandler = this.propertyChangedHandler;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = changedEventHandler;
                    changedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, comparand + value, comparand);
                }
                while (changedEventHandler != comparand);
            }
            remove
            {
                PropertyChangedEventHandler changedEventHandler = this.propertyChangedHandler;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = changedEventHandler;
                    changedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, comparand - value, comparand);
                }
                while (changedEventHandler != comparand);
            }
        }

        /// <summary>
        /// Does nothing without subscribers. The sender passed to handlers is this view model.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (this.propertyChangedHandler == null)
                return;
            this.propertyChangedHandler((object)this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Validates through the view, then inserts or updates without the field checks of
        /// SaveTransactionExecuted. A failed validation shows the required-fields message.
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                if (this.ValidateView())
                {
                    if (this.TransactionDataModel == null)
                        return;
                    this.InsertFscTransInfo();
                }
                else
                {
                    MessageBox.Show(Resources.RequireFields, Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, nameof(TransactionsViewModel), "CommandExecute()", 8);
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        private bool CanCommandExecute()
        {
            return true;
        }

        /// <summary>
        /// Supplied by the view to move focus. The handlers ignore its return value.
        /// </summary>
        public delegate bool dlgFocus();

        /// <summary>
        /// Supplied by the view. Save goes on only when it returns true.
        /// </summary>
        public delegate bool dlgValidateView();
    }
}
