/*
 * Backs a WPF scheduler screen: it holds the event being edited, the lookup lists and current
 * selections that bound controls use, the flags that show or hide parts of the form, and the
 * commands those controls invoke. The constructor sets the thread culture to month-first dates,
 * loads scheduler rows with GetSchedulerInfo, snapshots them into TempSchedulerDataCollection,
 * runs LoadData and starts in Insert mode with the Save label. Most editing setters share one
 * dirty check: if SchedulerDetailsModel.NewContent is not already the Save text and
 * isInitilizeSchedulerViewModel is false, they switch the label to Save and clear
 * isSchedulerDetailsSaved; otherwise they only clear isInitilizeSchedulerViewModel. Commands are
 * DelegateCommands built on first read, and most failures are written to the exception log instead
 * of being shown to the user.
 */
#region NameSpaces...

using System;
using System.Web;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Threading;
using System.Threading;
using Microsoft.Win32;

using PhoenixSQL.Data;
using PhoenixSQL.Model;
using PhoenixSQL.Commands;
using PhoenixSQL.Properties;

using PhoenixNextGen.PhoenixCore;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
#endregion

namespace PhoenixSQL.ViewModel
{
    internal partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {
        #region Variables

        public dlgValidateView ValidateView;
        public dlgFocus Focus;

        DataSet ds;
        PhoenixSQL.Model.PageNamesModel Page_Data;
        PhoenixSQL.Model.ReportDetailsModel report_Data;
        PhoenixSQL.Model.SchedulerDetailsModel scheduler_Data;
        /// <summary>
        /// Backing fields for the item currently chosen in each selector, some typed as
        /// ReportDetailsModel and some as SchedulerDetailsModel; each is null until something
        /// assigns it.
        /// </summary>
        PhoenixSQL.Model.ReportDetailsModel selectedReportDataCollection;
        PhoenixSQL.Model.ReportDetailsModel SelectedStart_ProdId;
        PhoenixSQL.Model.ReportDetailsModel Selectedrelative_date;
        PhoenixSQL.Model.ReportDetailsModel SelectedEnd_ProdId;
        PhoenixSQL.Model.ReportDetailsModel Selected_Title;
        PhoenixSQL.Model.ReportDetailsModel Selected_Organisation;
        PhoenixSQL.Model.ReportDetailsModel Selected_City;
        PhoenixSQL.Model.ReportDetailsModel Selected_Name;
        PhoenixSQL.Model.ReportDetailsModel selectedyeartype;
        PhoenixSQL.Model.ReportDetailsModel selectedmonthtype;
        PhoenixSQL.Model.ReportDetailsModel SelectedUser_Drop;
        PhoenixSQL.Model.SchedulerDetailsModel selectedScheduler_Data;
        PhoenixSQL.Model.SchedulerDetailsModel selectedsite_Data;
        PhoenixSQL.Model.SchedulerDetailsModel selectedPrice_Data;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedEvent_Type;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedEvent_Retrie;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedEvent_History;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedEvent_Schedules;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedEvent_Week;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedEvent_DayWeek;
        PhoenixSQL.Model.SchedulerDetailsModel Selected_ExportSites;
        PhoenixSQL.Model.SchedulerDetailsModel Selected_HistorySites;
        PhoenixSQL.Model.SchedulerDetailsModel Selected_ExportAccounts;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedData_ExportType;
        PhoenixSQL.Model.SchedulerDetailsModel Selected_ExportStatus;
        PhoenixSQL.Model.SchedulerDetailsModel selectedLinkEventDetails;
        PhoenixSQL.Model.SchedulerDetailsModel SelectedScheduler_SearchType;

        /// <summary>
        /// Backing lists for lookups and result grids. IsExecuteOnce and IsExecuteRegular read
        /// event_Schedules and event_LinkEventDetails and set those selections back to the first
        /// entry whenever the list has at least one item.
        /// </summary>
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_Type;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_Retrie;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_Schedules;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_Weeks;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_DayWeek;
        List<PhoenixSQL.Model.SchedulerDetailsModel> data_ExportTypes;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_ExportSites;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_ExportAccounts;
        List<PhoenixSQL.Model.SchedulerDetailsModel> history_sitesCollection;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_ExportStatus;
        List<PhoenixSQL.Model.SchedulerDetailsModel> event_LinkEventDetails;
        List<PhoenixSQL.Model.SchedulerDetailsModel> scheduler_searchType;
        List<PhoenixSQL.Model.SchedulerDetailsModel> schedulerdatacollection;
        /// <summary>
        /// The constructor fills this with new List(schedulerdatacollection): a separate list that
        /// holds the same model objects, so later changes to list membership in either list do not
        /// show in the other, but edits to a shared model do.
        /// </summary>
        List<PhoenixSQL.Model.SchedulerDetailsModel> tempschedulerdatacollection;
        List<PhoenixSQL.Model.SchedulerDetailsModel> sitedatacollection;
        List<PhoenixSQL.Model.ReportDetailsModel> reportdatacollection;
        List<PhoenixSQL.Model.ReportDetailsModel> tempreportdatacollection;
        List<PhoenixSQL.Model.SchedulerDetailsModel> pricedatacollection;
        List<PhoenixSQL.Model.SchedulerDetailsModel> eventHistorydatacollection;
        List<DataRow> schedulerinfoList;
        List<DataRow> siteinfoList;
        List<PhoenixSQL.Model.ReportDetailsModel> rptyear;
        List<PhoenixSQL.Model.ReportDetailsModel> rptmonth;
        List<PhoenixSQL.Model.ReportDetailsModel> rptrelativedate;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_startprodid;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_title;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_nameusers;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_userid;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_city;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_organisation;
        List<PhoenixSQL.Model.ReportDetailsModel> rpt_endprodid;
        /// <summary>
        /// Each command field stays null until its ICommand property is first read; after that the
        /// same instance is returned every time.
        /// </summary>
        DelegateCommand saveEventCommand;
        DelegateCommand deleteEventCommand;
        DelegateCommand runeEventCommand;
        DelegateCommand historyEventCommand;
        DelegateCommand statusCommand;
        DelegateCommand parametersCommand;
        DelegateCommand frequencyCommand;
        DelegateCommand pollCommand;
        DelegateCommand newCommand;
        DelegateCommand clearSchedulerCommand;
        DelegateCommand cancelSchedulerHistoryCommand;

        /// <summary>
        /// Values of the two select-all checkboxes; their setters push the value down to every row
        /// of SiteDataCollection or PriceDataCollection.
        /// </summary>
        bool isAllSiteSelected;
        bool isAllPriceZoneSelected;
        bool isSiteSecVisible;
        bool isExportSecVisible;
        bool isReportSecVisible;
        bool isPriceSecVisible;
        bool isWeekVisible;
        bool isMonthVisible;
        bool isExecuteOnce;
        bool isExecuteRegular;
        bool isEventExecRegIntervel;
        bool isLinkEvent;
        bool isExecuteOnceEnable;
        bool isExecuteRegularEnable;
        bool isLinkEventEnable;
        bool isOptLinkEventEnables;
        bool isDay;
        bool isDayEnable;
        bool isThe;
        bool isTheEnable;
        bool isUntill;
        bool isUntillEnable;
        bool isuser;
        bool IsRad_Btnchk;
        bool isRltvrad;
        bool isnet;
        bool Is_productdatepkr;
        bool isUserEnable;
        bool isstartprodEnable;
        bool isCityEnable;
        bool isorganisationenable;
        bool istitleenable;
        bool isendprodenable;
        string PollID;
        /// <summary>
        /// Obtained through GetInstance rather than constructed here, unlike the
        /// ListBoxTotalItemCount and Admin objects below, which this instance creates for itself.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        private Admin objClsAdmin = new Admin();
        List<DataRow> ReportinfoList = new List<DataRow>();
        bool isstandrad = true;
        bool isgross = true;
        public string sPollID = string.Empty;
        /// <summary>
        /// Set to "Insert" by the constructor.
        /// </summary>
        string sOPMode = string.Empty;
        public string fSiteID = string.Empty;
        public string pZoneID = string.Empty;
        string sScheduledExpDatas = string.Empty;
        string sRptModuleName = string.Empty;
        /// <summary>
        /// Set to true the first time the matching select-all box is turned on. Until then, turning
        /// select-all off leaves the individual site or price checkboxes as they are; afterwards,
        /// turning it off clears every row.
        /// </summary>
        bool fload = false;
        bool pfload = false;
        bool isdatavisible = true;
        string ReportFileName = string.Empty;

        string Sno = string.Empty;
        string ReportType = string.Empty; 
        string Name = string.Empty;
        string ModuleName = string.Empty;
        string CardFilter = string.Empty;
        string ReportName = string.Empty;
        string strExportType = string.Empty;

        string FromTime;
        string ToTime;

        bool isAcctGrdVisible;
        bool isSiteGrdVisible;
        bool isProductGrdVisible;
        bool isProductdateVisible;
        bool IsproductyearGrdVisible;
        bool Isrelativedategrdvisible;
        bool Isaccnttypeselected;
        bool Isaccnttypemonthselected;
        bool Isnameofgridvisible;
        bool Isgrossnetvisible;
        bool IsgridtypeOvisible;
        bool Isusernamegridvisible;

        string Scheduler_Search;

        /// <summary>
        /// Created empty here, so it is non-null from construction on.
        /// </summary>
        System.Data.DataTable dtExportType = new System.Data.DataTable();
        List<System.Data.DataRow> existingtempColumn;
        string Format = string.Empty;
        ImportExport objImportExport = new ImportExport();
        SchedulerDetailsModel selectedExTemp;
        bool iscustomExport = false;

        #region VarianceType
        PhoenixSQL.Model.SchedulerDetailsModel SelectedVariance_Type;
        List<PhoenixSQL.Model.SchedulerDetailsModel> rptVarianceType;
        /// <summary>
        /// Plain list property; replacing the list raises VarianceType so bound selectors reload
        /// their items.
        /// </summary>
        public List<PhoenixSQL.Model.SchedulerDetailsModel> VarianceType
        {
            get { return rptVarianceType; }
            set { rptVarianceType = value; InvokePropertyChanged("VarianceType"); }
        }

        /// <summary>
        /// Marks the event as changed only when the model already has a VarianceTypeID and the new
        /// selection is non-null with a different ID. For example, with a model ID of "2", choosing
        /// an item with ID "3" shows the Save label and clears isSchedulerDetailsSaved, while
        /// choosing the "2" item again or clearing the selection changes neither. Unlike the other
        /// dirty-tracking setters, this one ignores isInitilizeSchedulerViewModel.
        /// </summary>
        public PhoenixSQL.Model.SchedulerDetailsModel SelectedVarianceType
        {
            get { return SelectedVariance_Type; }
            set
            {
                SelectedVariance_Type = value;
                // When the model has no VarianceTypeID yet, picking any variance type never marks
                // the event as changed.
                if (SchedulerDetailsModel.VarianceTypeID != null)
                {
                    if (SelectedVarianceType != null && SelectedVarianceType.VarianceTypeID != SchedulerDetailsModel.VarianceTypeID)
                    {
                        SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                        isSchedulerDetailsSaved = false;
                    }
                }
                InvokePropertyChanged("SelectedVarianceType");
            }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Sets up the models and the first data load, then puts the screen into insert mode with
        /// the event panel shown, the history panel hidden and the label set to Save.
        /// </summary>
        public schedulerDetailsViewModelcs()
        {
            try
            {
                // A CultureInfo built from the name is writable, unlike the thread's own culture
                // object, which can be read-only. Its short date pattern is then forced to
                // MM/dd/yyyy with "/", so every date parse or format on this thread after this
                // point reads month first, whatever the user's regional setting.
                CultureInfo cultureinfo = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                cultureinfo.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                cultureinfo.DateTimeFormat.DateSeparator = "/";
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureinfo;

                // These models must exist before the later lines in this constructor, which write
                // IsEventDataVisible, NewContent and the grid flags straight onto
                // SchedulerDetailsModel.
                SchedulerDetailsModel = new SchedulerDetailsModel();
                PageNamesModel = new PageNamesModel();
                schedulerdatacollection = new List<SchedulerDetailsModel>();
                ReportDetailsModel = new ReportDetailsModel();

                GetSchedulerInfo();
                // The snapshot is taken after GetSchedulerInfo and before LoadData, so it copies
                // whatever schedulerdatacollection holds at that moment.
                tempschedulerdatacollection = new List<SchedulerDetailsModel>(schedulerdatacollection);
                LoadData();

                sOPMode = "Insert";
                SchedulerDetailsModel.IsEventDataVisible = true;
                SchedulerDetailsModel.IsHistoryVisible = false;
                DeleteBtnContent = Properties.Resources.Delete;
                SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                SchedulerDetailsModel.IsGridParamInfoVisible = true;
                SchedulerDetailsModel.IsGridPollOtionsVisible = true;
                // Because NewContent already equals the Save text at this point, the first
                // dirty-tracking setter to run goes to its else branch and clears this flag. The
                // flag can therefore hold back a dirty mark only while the label shows something
                // other than Save.
                isInitilizeSchedulerViewModel = true;
            }
            catch (Exception ex)
            {
                // A failure anywhere above is only logged, and construction still completes, so
                // the object may be left with null collections or default flags. Later setters
                // that loop over SiteDataCollection or PriceDataCollection would then throw, and
                // their own catch blocks log the error.
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "schedulerDetailsViewModelcs()", Category.Hidden);
            }
        }
        #endregion
        #region Commands
        /// <summary>
        /// Each ICommand property follows the same lazy pattern: it builds the DelegateCommand on
        /// the first read and keeps it in its field.
        /// </summary>
        public ICommand NewCommand{get{if (newCommand == null) {newCommand = new DelegateCommand(NewCommandExecuted);}return newCommand;}}
        public ICommand SaveEventCommand { get { if (saveEventCommand == null) { saveEventCommand = new DelegateCommand(SaveEventExecuted); } return saveEventCommand; } }
        public ICommand DeleteEventCommand { get { if (deleteEventCommand == null) { deleteEventCommand = new DelegateCommand(DeleteEventExecuted); } return deleteEventCommand; } }
        public ICommand RuneEventCommand { get { if (runeEventCommand == null) { runeEventCommand = new DelegateCommand(RunEventExecuted); } return runeEventCommand; } }
        public ICommand HistoryEventCommand { get { if (historyEventCommand == null) { historyEventCommand = new DelegateCommand(HistoryEventExecuted); } return historyEventCommand; } }
        public ICommand CardsStatusCommand
        {
            get
            { if (statusCommand == null) { statusCommand = new DelegateCommand(StatusCommandExecuted);} return statusCommand;}
        }

        /// <summary>
        /// Reloads the scheduler rows and raises SchedulerDataCollection so that bound grids read
        /// the list again. A failure is logged and nothing is shown to the user.
        /// </summary>
        private void StatusCommandExecuted()
        {
            try
            {
                GetSchedulerInfo();
                InvokePropertyChanged("SchedulerDataCollection");
            }
            catch (Exception ex)
            { ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "StatusCommandExecuted()", Category.Hidden); }
        }

        public ICommand ParametersCommand { get { if (parametersCommand == null) { parametersCommand = new DelegateCommand(ParameterComamndExecuted); } return parametersCommand; } }
        public ICommand FrequencyCommand { get { if (frequencyCommand == null) { frequencyCommand = new DelegateCommand(FrequencyCommandExecuted); } return frequencyCommand; } }
        public ICommand PollCommand { get { if (pollCommand == null) { pollCommand = new DelegateCommand(PollCommandExecuted); } return pollCommand; } }
        public ICommand ClearSchedulerCommand { get { if (clearSchedulerCommand == null) { clearSchedulerCommand = new DelegateCommand(ClearSchedulerCommandExecuted); } return clearSchedulerCommand; } }
        /// <summary>
        /// Checks run in order, and each one stops the command after showing its message. The first
        /// requires a history site: null, an empty ID or the "&lt;--Select--&gt;" placeholder gives
        /// a warning. The second requires history rows: a null or empty eventHistorydatacollection
        /// gives an information box. Only when both pass, for example with site "12" and three
        /// history rows, does ClearEvents("12") run.
        /// </summary>
        private void ClearSchedulerCommandExecuted()
        {
            if (SelectedHistorySites == null || SelectedHistorySites.HistorySiteID == string.Empty || SelectedHistorySites.HistorySiteID == "<--Select-->")
            {
                MessageBox.Show(Properties.Resources.SelectSiteID, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (eventHistorydatacollection == null || eventHistorydatacollection.Count == 0)
            {
                MessageBox.Show(Properties.Resources.SiteNoRecordstoclear, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            ClearEvents(SelectedHistorySites.HistorySiteID);
        }

        public ICommand CancelSchedulerHistoryCommand { get { if (cancelSchedulerHistoryCommand == null) { cancelSchedulerHistoryCommand = new DelegateCommand(CancelSchedulerHistoryCommandExecuted); } return cancelSchedulerHistoryCommand; } }
        /// <summary>
        /// Leaves the history view: it swaps visibility back to the event panel, reloads the rows
        /// with GetSchedulerInfo before fillschedulerData("0") so the fill works on fresh data, and
        /// shows only the parameter grid. Setting isSchedulerDetailsSaved to true last drops any
        /// pending unsaved state.
        /// </summary>
        private void CancelSchedulerHistoryCommandExecuted()
        {
            SchedulerDetailsModel.IsHistoryVisible = false;
            SchedulerDetailsModel.IsEventDataVisible = true;
            GetSchedulerInfo();
            fillschedulerData("0");
            InvokePropertyChanged("SchedulerDataCollection");
            SchedulerDetailsModel.IsGridParamInfoVisible = true;
            SchedulerDetailsModel.IsGridFreqVisible = false;
            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
            isSchedulerDetailsSaved = true;
        }

        #endregion
        #region ObjectsOfModel

        /// <summary>
        /// Model and collection wrappers: each setter replaces the backing field and raises a
        /// change named after the property, which bound views need in order to pick up a new
        /// object.
        /// </summary>
        public PhoenixSQL.Model.PageNamesModel PageNamesModel { get { return Page_Data; }set { Page_Data = value;InvokePropertyChanged("PageNamesModel"); }}
        public PhoenixSQL.Model.SchedulerDetailsModel SchedulerDetailsModel { get { return scheduler_Data; } set { scheduler_Data = value; InvokePropertyChanged("SchedulerDetailsModel"); } }
        public List<PhoenixSQL.Model.SchedulerDetailsModel> SchedulerDataCollection{get{return schedulerdatacollection;}set {schedulerdatacollection = value;InvokePropertyChanged("SchedulerDataCollection");}}
        public List<PhoenixSQL.Model.SchedulerDetailsModel> TempSchedulerDataCollection { get { return tempschedulerdatacollection; } set { tempschedulerdatacollection = value; InvokePropertyChanged("TempSchedulerDataCollection"); } }
        public List<PhoenixSQL.Model.SchedulerDetailsModel> SiteDataCollection { get { return sitedatacollection; } set { sitedatacollection = value; InvokePropertyChanged("SiteDataCollection"); } }
        public List<PhoenixSQL.Model.ReportDetailsModel> ReportDataCollection { get { return reportdatacollection; } set { reportdatacollection = value; InvokePropertyChanged("ReportDataCollection"); } }
        public List<PhoenixSQL.Model.ReportDetailsModel> TempReportDataCollection { get { return tempreportdatacollection; } set { tempreportdatacollection = value; InvokePropertyChanged("TempReportDataCollection"); } }
        public List<PhoenixSQL.Model.SchedulerDetailsModel> PriceDataCollection { get { return pricedatacollection; } set { pricedatacollection = value; InvokePropertyChanged("PriceDataCollection"); } }
        public List<PhoenixSQL.Model.SchedulerDetailsModel> EventHistoryDataCollection { get { return eventHistorydatacollection; } set { eventHistorydatacollection = value; InvokePropertyChanged("EventHistoryDataCollection"); } }
        /// <summary>
        /// Unlike the wrappers above, these two raise no change notification, so a view bound to
        /// them does not refresh when the list is replaced.
        /// </summary>
        public List<DataRow> SchedulerData { get { return schedulerinfoList; } set { schedulerinfoList = value; } }
        public List<DataRow> SiteData { get { return siteinfoList; } set { siteinfoList = value; } }

        public bool IsSiteSecVisible { get { return isSiteSecVisible; } set { isSiteSecVisible = value; InvokePropertyChanged("IsSiteSecVisible"); } }
        /// <summary>
        /// Setting the select-all box copies its value to IsSiteSelected on every site row, but a
        /// false value clears rows only after a true value has been set once (see fload). The
        /// backing field is written before the loop, so if SiteDataCollection is null the exception
        /// is logged, the field keeps the new value and no change is raised.
        /// </summary>
        public bool IsAllSiteSelected
        {
            get { return isAllSiteSelected; }
            set
            {
                try
                {
                    isAllSiteSelected = value;
                    if (isAllSiteSelected)
                    {
                        foreach (SchedulerDetailsModel model in SiteDataCollection) { model.IsSiteSelected = true; }
                        fload = true;
                    }
                    else
                    { if (fload) { foreach (SchedulerDetailsModel model in SiteDataCollection) { model.IsSiteSelected = false; } } }

                    // Dirty check shared by the editing setters: a user change while the label
                    // shows something other than Save switches it to Save and marks the event
                    // unsaved. In every other case it only clears isInitilizeSchedulerViewModel,
                    // so the flag is used up by the first change that reaches this point.
                    if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && !isInitilizeSchedulerViewModel)
                    {
                        SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                        isSchedulerDetailsSaved = false;
                    }
                    else { isInitilizeSchedulerViewModel = false; }
                    InvokePropertyChanged("IsAllSiteSelected");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "IsAllSiteSelected", Category.Hidden); }
            }
        }
        /// <summary>
        /// Same select-all logic as IsAllSiteSelected, applied to IsPriceSelected on each
        /// price-zone row and guarded by pfload. It also raises PriceDataCollection so that the
        /// grid shows the changed checkboxes.
        /// </summary>
        public bool IsAllPriceZoneSelected
        {
            get { return isAllPriceZoneSelected; }
            set
            {
                try
                {
                    isAllPriceZoneSelected = value;
                    if (isAllPriceZoneSelected)
                    {
                        foreach (SchedulerDetailsModel model in PriceDataCollection) { model.IsPriceSelected = true; }
                        pfload = true;
                    }
                    else
                    { if (pfload) { foreach (SchedulerDetailsModel model in PriceDataCollection) { model.IsPriceSelected = false; } } }
                    if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && !isInitilizeSchedulerViewModel)
                    {
                        SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                        isSchedulerDetailsSaved = false;
                    }
                    else { isInitilizeSchedulerViewModel = false; }
                    // PriceDataCollection is raised as well because the rows were changed in place
                    // and the list reference did not change.
                    InvokePropertyChanged("IsAllPriceZoneSelected"); InvokePropertyChanged("PriceDataCollection");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "IsAllPriceZoneSelected", Category.Hidden); }
            }
        }
        public bool IsExportSecVisible { get { return isExportSecVisible; } set { isExportSecVisible = value; InvokePropertyChanged("IsExportSecVisible"); } }
        public bool IsReportSecVisible { get { return isReportSecVisible; } set { isReportSecVisible = value; InvokePropertyChanged("IsReportSecVisible"); } }
        public bool IsPriceSecVisible { get { return isPriceSecVisible; } set { isPriceSecVisible = value; InvokePropertyChanged("IsPriceSecVisible"); } }
        public bool IsMonthVisible { get { return isMonthVisible; } set { isMonthVisible = value; InvokePropertyChanged("IsMonthVisible"); } }
        public bool IsWeekVisible { get { return isWeekVisible; } set { isWeekVisible = value; InvokePropertyChanged("IsWeekVisible"); } }

        /// <summary>
        /// IsDay and IsThe are kept mutually exclusive: turning one on turns the other off and
        /// moves the enabled state with it. Because the backing fields are written directly, all
        /// four notifications at the end are needed for the view to see the paired change.
        /// </summary>
        public bool IsDay
        {
            get { return isDay; }
            set
            {
                isDay = value;
                if (isDay)
                {
                    isThe = false;
                    isDayEnable = true;
                    isTheEnable = false;
                }
                else
                {
                    isThe = true;
                    isDayEnable = false;
                    // This branch goes through the IsTheEnable property, so IsTheEnable is raised
                    // here and raised again at the end of the setter.
                    IsTheEnable = true;
                }
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && !isInitilizeSchedulerViewModel)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                    isSchedulerDetailsSaved = false;
                }
                else { isInitilizeSchedulerViewModel = false; }
                InvokePropertyChanged("IsDay"); InvokePropertyChanged("IsThe"); InvokePropertyChanged("IsDayEnable"); InvokePropertyChanged("IsTheEnable");
            }
        }
        public bool IsDayEnable{get { return isDayEnable; }set{isDayEnable = value;InvokePropertyChanged("IsDayEnable");}}
        /// <summary>
        /// Mirror of IsDay. Setting IsThe to false turns IsDay on and enables it, and setting it to
        /// true disables the day option.
        /// </summary>
        public bool IsThe
        {
            get { return isThe; }
            set
            {
                isThe = value;
                if (IsThe)
                {
                    isDay = false;
                    isDayEnable = false;
                    IsTheEnable = true;
                }
                else
                {
                    isDay = true;
                    isDayEnable = true;
                    isTheEnable = false;
                }
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && !isInitilizeSchedulerViewModel)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                    isSchedulerDetailsSaved = false;
                }
                else { isInitilizeSchedulerViewModel = false; }
                InvokePropertyChanged("IsThe"); InvokePropertyChanged("IsDay"); InvokePropertyChanged("IsDayEnable"); InvokePropertyChanged("IsTheEnable");
            }
        }
        public bool IsTheEnable { get { return isTheEnable; } set { isTheEnable = value; InvokePropertyChanged("IsTheEnable"); } }
        /// <summary>
        /// The enabled state of the until-date input always follows this value. IsUntillEnable
        /// raises its own notification, so only IsUntill is raised here.
        /// </summary>
        public bool IsUntill
        {
            get { return isUntill; }
            set
            {
                isUntill = value;
                if (isUntill) { IsUntillEnable = true; } else { IsUntillEnable = false; }
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && !isInitilizeSchedulerViewModel)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                    isSchedulerDetailsSaved = false;

                }
                else { isInitilizeSchedulerViewModel = false; }
                InvokePropertyChanged("IsUntill");
            }
        }
        public bool IsUntillEnable { get { return isUntillEnable; } set { isUntillEnable = value; InvokePropertyChanged("IsUntillEnable"); } }
        /// <summary>
        /// Choosing run-once enables only the once inputs. It hides the week and month panels,
        /// turns off the until option, blanks the regular interval and dates, sets the schedule and
        /// linked-event selections back to their first entries and clears IsSucessfullComplete.
        /// Setting it to false changes no state but still raises every notification. This setter
        /// does not change isExecuteRegular and does not apply the dirty check.
        /// </summary>
        public bool IsExecuteOnce
        {
            get { return isExecuteOnce; }
            set
            {
                isExecuteOnce = value;
                if (isExecuteOnce)
                {
                    isExecuteOnceEnable = true;
                    isExecuteRegularEnable = false;
                    isLinkEventEnable = false;
                    // These fields are written without their property setters, so IsUntill's dirty
                    // check and IsUntillEnable update do not run here; the notifications below are
                    // what refresh the view.
                    isWeekVisible = false; isMonthVisible = false; isUntill = false;
                    SchedulerDetailsModel.EventExecRegIntervel = "";
                    if (event_Schedules != null && event_Schedules.Count > 0) { SelectedEventSchedules = event_Schedules.FirstOrDefault(); }
                    SchedulerDetailsModel.EventExecRegStartDate = "";
                    SchedulerDetailsModel.EventExecRegUntillDate = "";
                    if (event_LinkEventDetails != null && event_LinkEventDetails.Count > 0) { SelectedLinkEventDetails = event_LinkEventDetails.FirstOrDefault(); }
                    SchedulerDetailsModel.IsSucessfullComplete = false;
                }
                InvokePropertyChanged("IsExecuteOnce");
                InvokePropertyChanged("IsExecuteOnceEnable");
                InvokePropertyChanged("IsExecuteRegularEnable");
                InvokePropertyChanged("IsLinkEventEnable");
                InvokePropertyChanged("IsWeekVisible");
                InvokePropertyChanged("IsMonthVisible");
                InvokePropertyChanged("IsUntill");
            }
        }
        /// <summary>
        /// Choosing a regular run enables only the regular inputs, blanks the run-once date and
        /// resets the schedule and linked-event selections the same way IsExecuteOnce does. Unlike
        /// IsExecuteOnce, it leaves the week and month visibility, the until flag and the interval
        /// text as they are, and it does not clear isExecuteOnce.
        /// </summary>
        public bool IsExecuteRegular
        {
            get { return isExecuteRegular; }
            set
            {
                isExecuteRegular = value;
                if (isExecuteRegular)
                {
                    isExecuteRegularEnable = true;
                    isExecuteOnceEnable = false;
                    isLinkEventEnable = false;
                    SchedulerDetailsModel.EventExecOnceDate = "";
                    if (event_Schedules != null && event_Schedules.Count > 0) { SelectedEventSchedules = event_Schedules.FirstOrDefault(); }
                    if (event_LinkEventDetails != null && event_LinkEventDetails.Count > 0) { SelectedLinkEventDetails = event_LinkEventDetails.FirstOrDefault(); }
                    SchedulerDetailsModel.IsSucessfullComplete = false;
                }
                InvokePropertyChanged("IsExecuteRegular");
                InvokePropertyChanged("IsExecuteOnceEnable");
                InvokePropertyChanged("IsExecuteRegularEnable");
                InvokePropertyChanged("IsLinkEventEnable");
            }
        }
        /// <summary>
        /// Plain flag with change notification; nothing in these setters reads or sets it.
        /// </summary>
        public bool IsEventExecRegIntervel { get { return isEventExecRegIntervel; } set { isEventExecRegIntervel = value; InvokePropertyChanged("IsEventExecRegIntervel"); } }
        #endregion
    }
}
