/*
 * Backs a WPF scheduler screen. It holds the scheduled events, their sites, price zones, report
 * options and run history as bindable lists and selections, and exposes the commands the view
 * binds to. The constructor fixes the thread's short date pattern, creates the model objects,
 * loads the scheduler list with GetSchedulerInfo, keeps a copy of it, calls LoadData and then puts
 * the screen into insert mode with the event panel shown. Most setters store a backing field and
 * raise a notification through InvokePropertyChanged. Several boolean setters keep groups of
 * options mutually exclusive by writing the related fields directly and then raising a
 * notification for each one. Commands are created on first access and cached, and failures in the
 * constructor, the status refresh and the select-all setters are written to the XML exception log
 * instead of being thrown.
 */
#region Namespace
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using PhoenixSQL.Views.PollAtfuel;
using ClsBAL = PhoenixNextGen.PhoenixCore;
using PhoenixNextGen.PhoenixCore;
#endregion

namespace PhoenixSQL.ViewModel
{
    partial class AtgSchedulerDetailsViewModel : INotifyPropertyChanged
    {
        #region Dataset
        /// <summary>
        /// DataSet field that starts as null and is not assigned by the constructor.
        /// </summary>
        DataSet ds;
        #endregion

        #region Private Variable

        /// <summary>
        /// Backing field for PageNamesModel; the constructor replaces it with a new instance before
        /// any data is loaded.
        /// </summary>
        private PageNamesModel Page_Data;
        private ReportDetailsModel report_Data;
        /// <summary>
        /// Backing field for AtgSchedulerDetailsModel, the editing model that most setters write
        /// into, including its date strings, NewContent and visibility flags. It must be non-null
        /// before IsUntill, IsExecuteOnce, IsExecuteRegular or IsLinkEvent is set, because those
        /// setters dereference it.
        /// </summary>
        private AtgSchedulerDetailsModel scheduler_Data;
        private ReportDetailsModel selectedReportDataCollection;
        /// <summary>
        /// Current selections for the report options; each holds one ReportDetailsModel, or null
        /// while nothing has been stored.
        /// </summary>
        private ReportDetailsModel SelectedStart_ProdId;
        private ReportDetailsModel Selectedrelative_date;
        private ReportDetailsModel SelectedEnd_ProdId;
        private ReportDetailsModel Selected_Title;
        private ReportDetailsModel Selected_Organisation;
        private ReportDetailsModel Selected_City;
        private ReportDetailsModel Selected_Name;
        private ReportDetailsModel selectedyeartype;
        private ReportDetailsModel selectedmonthtype;
        private ReportDetailsModel SelectedUser_Drop;
        /// <summary>
        /// Current selections among scheduler rows, sites, price zones and event settings; like the
        /// report selections, each starts as null.
        /// </summary>
        private AtgSchedulerDetailsModel selectedScheduler_Data;
        private AtgSchedulerDetailsModel selectedsite_Data;
        private AtgSchedulerDetailsModel selectedPrice_Data;
        private AtgSchedulerDetailsModel SelectedEvent_Type;
        private AtgSchedulerDetailsModel SelectedEvent_Retrie;
        private AtgSchedulerDetailsModel SelectedEvent_History;
        private AtgSchedulerDetailsModel SelectedEvent_Schedules;
        
        private AtgSchedulerDetailsModel SelectedEvent_Week;
        private AtgSchedulerDetailsModel SelectedEvent_DayWeek;

        private AtgSchedulerDetailsModel Selected_ExportSites;
        private AtgSchedulerDetailsModel Selected_HistorySites;
        private AtgSchedulerDetailsModel Selected_ExportAccounts;
        private AtgSchedulerDetailsModel SelectedData_ExportType;
        private AtgSchedulerDetailsModel Selected_ExportStatus;
        private AtgSchedulerDetailsModel selectedLinkEventDetails;
        private AtgSchedulerDetailsModel SelectedScheduler_SearchType;

        /// <summary>
        /// Option lists for the event drop-downs. The schedule-mode setters check event_Schedules
        /// and event_LinkEventDetails for null and for emptiness before picking an entry, so either
        /// list may still be unloaded when those setters run.
        /// </summary>
        private List<AtgSchedulerDetailsModel> event_Type;
        private List<AtgSchedulerDetailsModel> event_Retrie;
        private List<AtgSchedulerDetailsModel> event_Schedules;
        private List<AtgSchedulerDetailsModel> event_Weeks;
        private List<AtgSchedulerDetailsModel> event_DayWeek;
        
        private List<AtgSchedulerDetailsModel> data_ExportTypes;
        private List<AtgSchedulerDetailsModel> event_ExportSites;
        private List<AtgSchedulerDetailsModel> event_ExportAccounts;
        private List<AtgSchedulerDetailsModel> history_sitesCollection;
        private List<AtgSchedulerDetailsModel> event_ExportStatus;
        private List<AtgSchedulerDetailsModel> event_LinkEventDetails;
        private List<AtgSchedulerDetailsModel> scheduler_searchType;
        

        /// <summary>
        /// Scheduler rows exposed through SchedulerDataCollection; the constructor gives it an
        /// empty list before GetSchedulerInfo is called.
        /// </summary>
        private List<AtgSchedulerDetailsModel> schedulerdatacollection;
   
        /// <summary>
        /// Built in the constructor from schedulerdatacollection as a new list holding the same
        /// item objects. Adding or removing rows in one list leaves the other unchanged, while an
        /// edit to a shared item shows in both.
        /// </summary>
        private List<AtgSchedulerDetailsModel> tempschedulerdatacollection;
        private List<AtgSchedulerDetailsModel> sitedatacollection;        
        private List<ReportDetailsModel> reportdatacollection;
        private List<ReportDetailsModel> tempreportdatacollection;
        private List<AtgSchedulerDetailsModel> pricedatacollection;
        private List<AtgSchedulerDetailsModel> eventHistorydatacollection;
        /// <summary>
        /// Raw DataRow lists exposed by SchedulerData and SiteData, whose setters raise no change
        /// notification.
        /// </summary>
        private List<DataRow> schedulerinfoList;
        private List<DataRow> siteinfoList;
        private List<ReportDetailsModel> rptyear;
        private List<ReportDetailsModel> rptmonth;
        private List<ReportDetailsModel> rptrelativedate;
        private List<ReportDetailsModel> rpt_startprodid;
        private List<ReportDetailsModel> rpt_title;
        private List<ReportDetailsModel> rpt_nameusers;
        private List<ReportDetailsModel> rpt_userid;
        private List<ReportDetailsModel> rpt_city;
        private List<ReportDetailsModel> rpt_organisation;
        private List<ReportDetailsModel> rpt_endprodid;
        

        /// <summary>
        /// Backing fields for the lazily created commands; each stays null until its property
        /// getter is first read.
        /// </summary>
        private DelegateCommand saveEventCommand;
        private DelegateCommand deleteEventCommand;
        private DelegateCommand runeEventCommand;
        private DelegateCommand historyEventCommand;
        private DelegateCommand statusCommand;
        private DelegateCommand parametersCommand;
        private DelegateCommand frequencyCommand;
        private DelegateCommand pollCommand;
        private DelegateCommand newCommand; 
        private DelegateCommand clearSchedulerCommand;
        private DelegateCommand cancelSchedulerHistoryCommand;

        /// <summary>
        /// Backing fields for the two select-all check boxes; fload and pfload further down record
        /// whether a select-all has been applied.
        /// </summary>
        private bool isAllSiteSelected;
        private bool isAllPriceZoneSelected;
        private bool isSiteSecVisible;
        private bool isExportSecVisible;
        private bool isReportSecVisible;
        private bool isPriceSecVisible;
        private bool isWeekVisible;
        private bool isMonthVisible;
        /// <summary>
        /// Schedule-mode state for the once, regular and linked options. The setters of
        /// IsExecuteOnce, IsExecuteRegular and IsLinkEvent write the matching Enable fields
        /// directly so that the other modes' inputs are disabled.
        /// </summary>
        private bool isExecuteOnce;       
        private bool isExecuteRegular;
        private bool isEventExecRegIntervel;
        private bool isLinkEvent;
        private bool isExecuteOnceEnable;
        private bool isExecuteRegularEnable;
        private bool isLinkEventEnable;
        private bool isOptLinkEventEnables;
        /// <summary>
        /// Day-or-the choice and the until-date option; the IsDay and IsThe setters always leave
        /// isDay and isThe opposite to each other.
        /// </summary>
        private bool isDay;
        private bool isDayEnable;
        private bool isThe;
        private bool isTheEnable;
        private bool isUntill;
        private bool isUntillEnable;
        private bool isuser;
        private bool IsRad_Btnchk;
        private bool isRltvrad;
        private bool isnet;
        private bool isgross;
        private bool Is_productdatepkr;
        /// <summary>
        /// Enable flags that start explicitly false; the other bool fields also default to false.
        /// </summary>
        private bool isUserEnable = false;
        private bool isstartprodEnable = false;
        private bool isCityEnable = false;
        private bool isorganisationenable = false;
        private bool istitleenable = false;
        private bool isendprodenable = false;

        string PollID;
        /// <summary>
        /// Set true once a select-all has marked every site (fload) or every price zone (pfload).
        /// Until then, unticking the select-all box leaves individual selections alone. The
        /// select-all setters never reset these flags.
        /// </summary>
        private bool fload;
        private bool pfload;
        private string FromTime;
        private string ToTime;
        private bool isAcctGrdVisible;
        private bool isSiteGrdVisible;
        private bool isProductGrdVisible;
        private bool isProductdateVisible;
        private bool IsproductyearGrdVisible;
        private bool Isrelativedategrdvisible;
        private bool Isaccnttypeselected;
        private bool Isaccnttypemonthselected;
        private bool Isnameofgridvisible;
        private bool Isgrossnetvisible;
        private bool IsgridtypeOvisible;
        private bool Isusernamegridvisible;
        string Scheduler_Search;
        private List<DataRow> existingtempColumn;

        private AtgSchedulerDetailsModel selectedExTemp;

        private bool iscustomExport = false;
        private string gridreportname;
        #endregion


        #region Delegate Members
        /// <summary>
        /// Callback shape for reporting a validation message against a named control.
        /// </summary>
        public delegate void dlgValidateView(string valControl, string valMessage);
        /// <summary>
        /// Public delegate field that stays null until the view assigns a handler. Invoking it
        /// while it is null throws NullReferenceException, so callers must check it first.
        /// </summary>
        public dlgValidateView ValidateView;

        public delegate void dlgFocus(string valControl);
        /// <summary>
        /// Focus callback with the same null rule; it takes the name of the control to focus.
        /// </summary>
        public dlgFocus Focus;
        #endregion

        #region private variable
        /// <summary>
        /// Count holder obtained from TotalNoOfRecordCount.GetInstance() rather than constructed
        /// here.
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Admin business object created along with the view model.
        /// </summary>
        Admin objClsAdmin = new Admin();
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the view model in a fixed order. Any exception stops the remaining steps and is
        /// logged, which leaves the object partly set up, for example with sOPMode still empty.
        /// </summary>
        public AtgSchedulerDetailsViewModel()
        {

            try
            {
                // Copies the current culture by name and overrides only its short date pattern and
                // separator. A date with month 3 and day 7 therefore formats as 03/07 followed by
                // the four-digit year, whatever the regional settings are.
                System.Globalization.CultureInfo existingCultureInfo = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                existingCultureInfo.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                existingCultureInfo.DateTimeFormat.DateSeparator = "/";

                    // Assigning CurrentCulture affects all later formatting and parsing on the
                    // calling thread, not only this view model.
                    System.Threading.Thread.CurrentThread.CurrentCulture = existingCultureInfo;

                // The models are created before GetSchedulerInfo and LoadData, so those calls and
                // the flag assignments after them have objects to write to.
                AtgSchedulerDetailsModel = new AtgSchedulerDetailsModel();
                PageNamesModel = new PageNamesModel();
                schedulerdatacollection = new List<AtgSchedulerDetailsModel>();           
                ReportDetailsModel = new ReportDetailsModel();
                

                // The scheduler list is loaded first; the temporary copy must be taken afterwards
                // so that it holds the loaded rows.
                GetSchedulerInfo();
                tempschedulerdatacollection = new List<AtgSchedulerDetailsModel>(schedulerdatacollection);
                LoadData();
                // Starts in insert mode with the event panel shown, history hidden, and the
                // buttons captioned from the Delete and Save resources.
                sOPMode = "Insert";
                AtgSchedulerDetailsModel.IsEventDataVisible = true;
                AtgSchedulerDetailsModel.IsHistoryVisible = false;
                DeleteBtnContent = Resources.Delete;
                AtgSchedulerDetailsModel.NewContent = Resources.Save;
                AtgSchedulerDetailsModel.IsGridParamInfoVisible = true;
                AtgSchedulerDetailsModel.IsGridPollOtionsVisible = true;                

                // Set last, so it is true only when every earlier step succeeded. The first
                // IsUntill assignment then clears it instead of marking the record unsaved.
                isInitilizeAtgSchedulerViewModel = true;
            }
            catch (Exception Ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(Ex, "AtgSchedulerDetailsViewModel", "AtgSchedulerDetailsViewModel()", 8);
            }
        }
        #endregion


        #region Delegate Properties



        /// <summary>
        /// Every command below follows one pattern: the first read wraps the handler in a
        /// DelegateCommand, and later reads return that same instance.
        /// </summary>
        public ICommand NewCommand
        {
            get
            {
                if (newCommand == null)
                {
                    newCommand = new DelegateCommand(new Action(NewCommandExecuted));
                }
                return newCommand;
            }
        }
        public ICommand SaveEventCommand
        {
            get
            {
                if (saveEventCommand == null)
                {
                    saveEventCommand = new DelegateCommand(new Action(SaveEventExecuted));
                }
                return saveEventCommand;
            }
        }
        public ICommand DeleteEventCommand
        {
            get
            {
                if (deleteEventCommand == null)
                {
                    deleteEventCommand = new DelegateCommand(new Action(DeleteEventExecuted));
                }
                return deleteEventCommand;
            }
        }
        public ICommand RuneEventCommand
        {
            get
            {
                if (runeEventCommand == null)
                {
                    runeEventCommand = new DelegateCommand(new Action(RunEventExecuted));
                }
                return runeEventCommand;
            }
        }
        public ICommand HistoryEventCommand
        {
            get
            {
                if (historyEventCommand == null)
                {
                    historyEventCommand = new DelegateCommand(new Action(HistoryEventExecuted));
                }
                return historyEventCommand;
            }
        }
        public ICommand CardsStatusCommand
        {
            get
            {
                if (statusCommand == null)
                {
                    statusCommand = new DelegateCommand(new Action(StatusCommandExecuted));
                }
                return statusCommand;
            }
        }

        /// <summary>
        /// Reloads the scheduler list and raises a notification for SchedulerDataCollection so that
        /// bound grids re-read it. Errors are logged, not shown to the user.
        /// </summary>
        private void StatusCommandExecuted()
        {
            try
            {
                GetSchedulerInfo();
                InvokePropertyChanged("SchedulerDataCollection");
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "AtgSchedulerDetailsViewModel", "StatusCommandExecuted()", 8);
            }
        }
        public ICommand ParametersCommand
        {
            get
            {
                if (parametersCommand == null)
                {
                    parametersCommand = new DelegateCommand(new Action(ParameterComamndExecuted));
                }
                return parametersCommand;
            }
        }
        public ICommand FrequencyCommand
        {
            get
            {
                if (frequencyCommand == null)
                {
                    frequencyCommand = new DelegateCommand(new Action(FrequencyCommandExecuted));
                }
                return frequencyCommand;
            }
        }
        public ICommand PollCommand
        {
            get
            {
                if (pollCommand == null)
                {
                    pollCommand = new DelegateCommand(new Action(PollCommandExecuted));
                }
                return pollCommand;
            }
        }
        public ICommand ClearSchedulerCommand
        {
            get
            {
                if (clearSchedulerCommand == null)
                {
                    clearSchedulerCommand = new DelegateCommand(new Action(ClearSchedulerCommandExecuted));
                }
                return clearSchedulerCommand;
            }
        }

        /// <summary>
        /// Clears history for the chosen site only after two checks. A site must be picked, meaning
        /// not null, not empty and not the placeholder entry, and the loaded history list must hold
        /// at least one row. Each failed check shows a message box and returns without clearing
        /// anything.
        /// </summary>
        private void ClearSchedulerCommandExecuted()
        {
            if (SelectedHistorySites == null || SelectedHistorySites.HistorySiteID == string.Empty || SelectedHistorySites.HistorySiteID == "<--Select-->")
            {
                
                MessageBox.Show(Resources.SelectSiteID, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The null check comes first so that Count is never read on a null list.
            if (eventHistorydatacollection == null || eventHistorydatacollection.Count == 0)
            {
                
                MessageBox.Show(Resources.SiteNoRecordstoclear, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Only a real site ID, never the placeholder, reaches ClearEvents.
            ClearEvents(SelectedHistorySites.HistorySiteID);
        }

        public ICommand CancelSchedulerHistoryCommand
        {
            get
            {
                if (cancelSchedulerHistoryCommand == null)
                {
                    cancelSchedulerHistoryCommand = new DelegateCommand(new Action(CancelSchedulerHistoryCommandExecuted));
                }
                return cancelSchedulerHistoryCommand;
            }
        }
        /// <summary>
        /// Leaves the history view. It sets the scheduler type to ATG, swaps the history panel for
        /// the event panel, reloads the list, calls fillschedulerData with "0", shows only the
        /// parameter grid and flags the details as saved. Unlike the constructor it hides the poll
        /// options grid. It has no try/catch, so an exception from these calls reaches the
        /// command's caller.
        /// </summary>
        private void CancelSchedulerHistoryCommandExecuted()
        {
            Data.Publicvalues.SchedulerType = "ATG";
            AtgSchedulerDetailsModel.IsHistoryVisible = false;
            AtgSchedulerDetailsModel.IsEventDataVisible = true;
            // The list is reloaded before the notification, so the notification reports the fresh
            // data.
            GetSchedulerInfo();
            fillschedulerData("0");
            InvokePropertyChanged("SchedulerDataCollection");
            AtgSchedulerDetailsModel.IsGridParamInfoVisible = true;
            AtgSchedulerDetailsModel.IsGridFreqVisible = false;
            AtgSchedulerDetailsModel.IsGridPollOtionsVisible = false;
            isAtgSchedulerDetailsSaved = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Setters in this region store the value and raise a notification named after the
        /// property, so bindings see a replaced object. Changes made inside the stored object raise
        /// no notification from here.
        /// </summary>
        public PageNamesModel PageNamesModel
        {
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
            get
            {
                return Page_Data;
            }
        }
        public AtgSchedulerDetailsModel AtgSchedulerDetailsModel
        {
            set
            {
                scheduler_Data = value;
                InvokePropertyChanged("AtgSchedulerDetailsModel");
            }
            get
            {
                return scheduler_Data;
            }
        }
        public List<AtgSchedulerDetailsModel> SchedulerDataCollection
        {
            set
            {
                schedulerdatacollection = value;
                InvokePropertyChanged("SchedulerDataCollection");
            }
            get
            {
                return schedulerdatacollection;
            }
        }

        public List<AtgSchedulerDetailsModel> TempSchedulerDataCollection
        {
            set
            {
                tempschedulerdatacollection = value;
                InvokePropertyChanged("TempSchedulerDataCollection");
            }
            get
            {
                return tempschedulerdatacollection;
            }
        }
        public List<AtgSchedulerDetailsModel> SiteDataCollection
        {
            set
            {
                sitedatacollection = value;
                InvokePropertyChanged("SiteDataCollection");
            }
            get
            {
                return sitedatacollection;
            }
        }
        public List<ReportDetailsModel> ReportDataCollection
        {
            set
            {
                reportdatacollection = value;
                InvokePropertyChanged("ReportDataCollection");
            }
            get
            {
                return reportdatacollection;
            }
        }
        public List<ReportDetailsModel> TempReportDataCollection
        {
            set
            {
                tempreportdatacollection = value;
                InvokePropertyChanged("TempReportDataCollection");
            }
            get
            {
                return tempreportdatacollection;
            }
        }
        public List<AtgSchedulerDetailsModel> PriceDataCollection
        {
            set
            {
                pricedatacollection = value;
                InvokePropertyChanged("PriceDataCollection");
            }
            get
            {
                return pricedatacollection;
            }
        }
        public List<AtgSchedulerDetailsModel> EventHistoryDataCollection
        {
            set
            {
                eventHistorydatacollection = value;
                InvokePropertyChanged("EventHistoryDataCollection");
            }
            get
            {
                return eventHistorydatacollection;
            }
        }
        /// <summary>
        /// Unlike the properties above, SchedulerData and SiteData raise no change notification, so
        /// bindings are not told when either list is replaced.
        /// </summary>
        public List<DataRow> SchedulerData
        {
            set
            {
                schedulerinfoList = value;
            }
            get
            {
                return schedulerinfoList;
            }
        }
        public List<DataRow> SiteData
        {
            set
            {
                siteinfoList = value;
            }
            get
            {
                return siteinfoList;
            }
        }

        public bool IsSiteSecVisible
        {
            set
            {
                isSiteSecVisible = value;
                InvokePropertyChanged("IsSiteSecVisible");
            }
            get
            {
                return isSiteSecVisible;
            }
        }
        /// <summary>
        /// Select-all for sites. True marks every item in SiteDataCollection and sets fload. False
        /// clears the items only if fload is already set, so an initial false from the binding does
        /// not wipe selections made one by one.
        /// </summary>
        public bool IsAllSiteSelected
        {
            set
            {
                try
                {
                    isAllSiteSelected = value;
                    if (isAllSiteSelected)
                    {
                        // If SiteDataCollection is null the loop throws. The catch logs the error
                        // and the field keeps the new value, but no notification is raised.
                        foreach (var item in SiteDataCollection)
                        {
                            item.IsSiteSelected = true;
                        }
                        fload = true;
                    }
                    else
                    {
                        if (fload)
                        {
                            foreach (var item in SiteDataCollection)
                            {
                                item.IsSiteSelected = false;
                            }
                        }
                    }
                    InvokePropertyChanged("IsAllSiteSelected");
                }
                catch (Exception exp)
                {
                    ExceptionLogging.SaveExceptionToLogXML(exp, "AtgSchedulerDetailsViewModel", "IsAllSiteSelected", 8);
                }
            }
            get
            {
                return isAllSiteSelected;
            }
        }
        /// <summary>
        /// Same pattern for price zones over PriceDataCollection, with pfload as the guard.
        /// </summary>
        public bool IsAllPriceZoneSelected
        {
            set
            {
                try
                {
                    isAllPriceZoneSelected = value;
                    if (isAllPriceZoneSelected)
                    {
                        foreach (var item in PriceDataCollection)
                        {
                            item.IsPriceSelected = true;
                        }
                        pfload = true;
                    }
                    else
                    {
                        if (pfload)
                        {
                            foreach (var item in PriceDataCollection)
                            {
                                item.IsPriceSelected = false;
                            }
                        }
                    }
                    InvokePropertyChanged("IsAllPriceZoneSelected");
                }
                catch (Exception exp)
                {
                    ExceptionLogging.SaveExceptionToLogXML(exp, "AtgSchedulerDetailsViewModel", "IsAllPriceZoneSelected", 8);
                }
            }
            get
            {
                return isAllPriceZoneSelected;
            }
        }
        public bool IsExportSecVisible
        {
            set
            {
                isExportSecVisible = value;
                InvokePropertyChanged("IsExportSecVisible");
            }
            get
            {
                return isExportSecVisible;
            }
        }
        public bool IsReportSecVisible
        {
            set
            {
                isReportSecVisible = value;
                InvokePropertyChanged("IsReportSecVisible");
            }
            get
            {
                return isReportSecVisible;
            }
        }
        public bool IsPriceSecVisible
        {
            set
            {
                isPriceSecVisible = value;
                InvokePropertyChanged("IsPriceSecVisible");
            }
            get
            {
                return isPriceSecVisible;
            }
        }

        public bool IsMonthVisible
        {
            set
            {
                isMonthVisible = value;
                InvokePropertyChanged("IsMonthVisible");
            }
            get
            {
                return isMonthVisible;
            }
        }
        public bool IsWeekVisible
        {
            set
            {
                isWeekVisible = value;
                InvokePropertyChanged("IsWeekVisible");
            }
            get
            {
                return isWeekVisible;
            }
        }

        /// <summary>
        /// IsDay and IsThe are two views of one choice. Setting either one writes both fields to
        /// opposite values, enables only the chosen side's inputs and raises all four
        /// notifications. For example, IsDay = false leaves isThe true, isDayEnable false and
        /// isTheEnable true.
        /// </summary>
        public bool IsDay
        {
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
                    // Goes through the IsTheEnable property, so IsTheEnable is notified here and
                    // again below; the stored result is the same.
                    IsTheEnable = true;
                }
                InvokePropertyChanged("IsDay");
                InvokePropertyChanged("IsThe");
                InvokePropertyChanged("IsDayEnable");
                InvokePropertyChanged("IsTheEnable");
            }
            get
            {
                return isDay;
            }
        }
        public bool IsDayEnable
        {
            set
            {
                isDayEnable = value;
                InvokePropertyChanged("IsDayEnable");
            }
            get
            {
                return isDayEnable;
            }
        }

        /// <summary>
        /// Mirror of IsDay; IsThe = false turns the day option back on and disables the other
        /// side's inputs.
        /// </summary>
        public bool IsThe
        {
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
                InvokePropertyChanged("IsThe");
                InvokePropertyChanged("IsDay");
                InvokePropertyChanged("IsDayEnable");
                InvokePropertyChanged("IsTheEnable");
            }
            get
            {
                return isThe;
            }
        }
        public bool IsTheEnable
        {
            set
            {
                isTheEnable = value;
                InvokePropertyChanged("IsTheEnable");
            }
            get
            {
                return isTheEnable;
            }
        }

        /// <summary>
        /// Enables the until-date input to match the flag, then tracks edits. If the save button
        /// caption is not Save and the view model is not initializing, the caption becomes Save and
        /// isAtgSchedulerDetailsSaved is set false. Otherwise the initialization flag is cleared,
        /// so after construction the first IsUntill assignment is absorbed and later ones count as
        /// edits.
        /// </summary>
        public bool IsUntill
        {
            set
            {
                isUntill = value;
                if (isUntill)
                {
                    IsUntillEnable = true;
                }
                else
                {
                    IsUntillEnable = false;
                }

                // Needs AtgSchedulerDetailsModel to be non-null; a null model throws here after
                // isUntill and the enable flag have already been set.
                if (AtgSchedulerDetailsModel.NewContent != Resources.Save && !isInitilizeAtgSchedulerViewModel)
                {
                    AtgSchedulerDetailsModel.NewContent = Resources.Save;
                    isAtgSchedulerDetailsSaved = false;

                }
                else
                {
                    isInitilizeAtgSchedulerViewModel = false;
                }
                 InvokePropertyChanged("IsUntill");
            }
            get
            {
                return isUntill;
            }
        }
        public bool IsUntillEnable
        {
            set
            {
                isUntillEnable = value;
                InvokePropertyChanged("IsUntillEnable");
            }
            get
            {
                return isUntillEnable;
            }
        }

        /// <summary>
        /// Execute-once mode. When set true it disables the regular and linked inputs, hides the
        /// week and month rows, clears isUntill and the regular interval, start and until dates,
        /// resets the schedule and linked-event selections to the first list entry, and clears
        /// IsSucessfullComplete. Setting it false changes nothing but still raises the
        /// notifications.
        /// </summary>
        public bool IsExecuteOnce
        {
            set
            {
                isExecuteOnce = value;

                if (isExecuteOnce)
                {
                    // The fields are written directly, so only the explicit InvokePropertyChanged
                    // calls below notify the view. Writing isUntill this way also skips the
                    // save-state logic in the IsUntill setter.
                    isExecuteOnceEnable = true;
                    isExecuteRegularEnable = false;                    
                    isLinkEventEnable = false;
                    isWeekVisible = false;
                    isMonthVisible = false;
                    isUntill = false;                    
                    AtgSchedulerDetailsModel.EventExecRegIntervel = "";
                    // The guard avoids reading a null list; on a non-empty list FirstOrDefault
                    // returns its first element.
                    if (event_Schedules != null && event_Schedules.Count > 0)
                    {
                        SelectedEventSchedules = event_Schedules.FirstOrDefault();
                    }
                    AtgSchedulerDetailsModel.EventExecRegStartDate = "";
                    AtgSchedulerDetailsModel.EventExecRegUntillDate = "";
                    if (event_LinkEventDetails != null && event_LinkEventDetails.Count > 0)
                    {
                        SelectedLinkEventDetails = event_LinkEventDetails.FirstOrDefault();
                    }
                    AtgSchedulerDetailsModel.IsSucessfullComplete = false;
                }

                InvokePropertyChanged("IsExecuteOnce");
                InvokePropertyChanged("IsExecuteOnceEnable");
                InvokePropertyChanged("IsExecuteRegularEnable");
                InvokePropertyChanged("IsLinkEventEnable");
                InvokePropertyChanged("IsWeekVisible");
                InvokePropertyChanged("IsMonthVisible");
                InvokePropertyChanged("IsUntill");
            }
            get
            {
                return isExecuteOnce;
            }
        }

        /// <summary>
        /// Regular mode disables the once and linked inputs and clears only the once date. It does
        /// not touch week or month visibility, isUntill or the regular dates, and it raises fewer
        /// notifications than the other two modes.
        /// </summary>
        public bool IsExecuteRegular
        {
            set
            {
                isExecuteRegular = value;

                if (isExecuteRegular)
                {
                    isExecuteRegularEnable = true;
                    isExecuteOnceEnable = false;                    
                    isLinkEventEnable = false;                    
                    AtgSchedulerDetailsModel.EventExecOnceDate = "";
                    if (event_Schedules != null && event_Schedules.Count > 0)
                    {
                        SelectedEventSchedules = event_Schedules.FirstOrDefault();
                    }
                    if (event_LinkEventDetails != null && event_LinkEventDetails.Count > 0)
                    {
                        SelectedLinkEventDetails = event_LinkEventDetails.FirstOrDefault();
                    }
                    AtgSchedulerDetailsModel.IsSucessfullComplete = false;
                }

                InvokePropertyChanged("IsExecuteRegular");
                InvokePropertyChanged("IsExecuteOnceEnable");
                InvokePropertyChanged("IsExecuteRegularEnable");
                InvokePropertyChanged("IsLinkEventEnable");
            }
            get
            {
                return isExecuteRegular;
            }
        }
        public bool IsEventExecRegIntervel
        {
            set
            {
                isEventExecRegIntervel = value;
                InvokePropertyChanged("IsEventExecRegIntervel");
            }
            get
            {
                return isEventExecRegIntervel;
            }
        }
        /// <summary>
        /// Linked-event mode disables the once and regular inputs, hides the week and month rows,
        /// clears the once date and every regular field, and resets the schedule selection. It
        /// leaves the linked-event selection as it is.
        /// </summary>
        public bool IsLinkEvent
        {
            set
            {
                isLinkEvent = value;

                if (isLinkEvent)
                {
                    isLinkEventEnable = true;
                    isExecuteRegularEnable = false;
                    isExecuteOnceEnable = false;
                    isWeekVisible = false;
                    isMonthVisible = false;
                    // Uses the property, so IsEventExecRegIntervel is notified at once, unlike the
                    // fields written around it.
                    IsEventExecRegIntervel = true;
                    AtgSchedulerDetailsModel.EventExecOnceDate = "";
                    if (event_Schedules != null && event_Schedules.Count > 0)
                    {
                        SelectedEventSchedules = event_Schedules.FirstOrDefault();
                    }
                    AtgSchedulerDetailsModel.EventExecRegIntervel = "";
                    AtgSchedulerDetailsModel.EventExecRegStartDate = "";
                    AtgSchedulerDetailsModel.EventExecRegUntillDate = "";
                }
                InvokePropertyChanged("IsLinkEvent");
                InvokePropertyChanged("IsExecuteOnceEnable");
                InvokePropertyChanged("IsExecuteRegularEnable");
                InvokePropertyChanged("IsLinkEventEnable");
                InvokePropertyChanged("IsWeekVisible");
                InvokePropertyChanged("IsMonthVisible");
            }
            get
            {
                return isLinkEvent;
            }
        }

        public bool IsExecuteOnceEnable
        {
            set
            {
                isExecuteOnceEnable = value;
                InvokePropertyChanged("IsExecuteOnceEnable");
            }
            get
            {
                return isExecuteOnceEnable;
            }
        }
        public bool IsExecuteRegularEnable
        {
            set
            {
                isExecuteRegularEnable = value;
                InvokePropertyChanged("IsExecuteRegularEnable");
            }
            get
            {
                return isExecuteRegularEnable;
            }
        }

        public bool IsOptLinkEventEnables
        {
            set
            {
                isOptLinkEventEnables = value;
                InvokePropertyChanged("IsOptLinkEventEnables");
            }
            get
            {
                return isOptLinkEventEnables;
            }
        }

        public bool IsLinkEventEnable
        {
            set
            {
                isLinkEventEnable = value;
                InvokePropertyChanged("IsLinkEventEnable");
            }
            get
            {
                return isLinkEventEnable;
            }
        }

        /// <summary>
        /// Button caption, set from the Delete resource in the constructor.
        /// </summary>
        public string DeleteBtnContent
        {
            set
            {
                deletebtnContent = value;
                InvokePropertyChanged("DeleteBtnContent");
            }
            get
            {
                return deletebtnContent;
            }
        }
        #endregion
        #region Variable New
        /// <summary>
        /// Working state for exports, reports and the insert-or-update mode; the constructor sets
        /// sOPMode to Insert.
        /// </summary>
        string strExportType = string.Empty;
        DataTable dtExportType = new DataTable();
        string Format = string.Empty;
        /// <summary>
        /// Import/export business object created along with the view model.
        /// </summary>
        ClsBAL.ImportExport objImportExport = new ClsBAL.ImportExport();
        string sRptModuleName = string.Empty;
        private string ReportFileName = string.Empty;
        private List<DataRow> ReportinfoList = new List<DataRow>();
        private bool isstandrad = true;
        /// <summary>
        /// Public string fields, so callers can set them directly without any change notification.
        /// </summary>
        public string sPollID = string.Empty;
        private string sOPMode = string.Empty;
        public string fSiteID = string.Empty;
        public string pZoneID = string.Empty;
        private string sScheduledExpDatas = string.Empty;
        private string Sno = string.Empty;
        private string ReportType = string.Empty;
        private string Name = string.Empty;
        private string ModuleName = string.Empty;
        private string CardFilter = string.Empty;
        private string ReportName = string.Empty;
        private string deletebtnContent = string.Empty;
        #endregion

        /// <summary>
        /// Data visibility flag that starts true.
        /// </summary>
        private bool isdatavisible = true;
    }
}
