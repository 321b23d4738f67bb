/*
 * Drives a WPF report-selection screen. It loads the reports for the module named in
 * Publicvalues.ReportModule, fills dropdown lists from the DataSet returned by Reports.RptModule,
 * and exposes bindable lists, selections and visibility flags through INotifyPropertyChanged.
 * Choosing a report in SelectedReportDataCollection resets every dropdown to its first entry, sets
 * the visibility flags for that module and report type, and copies the report's file, type and
 * serial number into Publicvalues. GenrateReportCommand runs SaveExecuted, which validates the
 * choices, turns them into account ranges, dates, years and filters stored in Publicvalues, and
 * then creates and shows a CrViewer. Publicvalues is the state shared between these steps.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Input;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.DetailReports;
using PhoenixSQL.Model;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using PhoenixSQL.Properties;
using PhoenixNextGen.PhoenixCore;

namespace PhoenixSQL.ViewModel
{
    // Inside this namespace a plain Reports would name the namespace PhoenixSQL.Reports.
    using Reports = PhoenixNextGen.PhoenixCore.Reports;

    /// <summary>
    /// Create this only after Publicvalues.ReportModule is set: the constructor copies that name
    /// for the report query, and the dropdown loaders read it directly. Bound controls read the
    /// list and selection properties, and GenrateReportCommand starts a run. ValidateView must be
    /// assigned before SaveExecuted reaches report type "8". The delegate is called there directly,
    /// so a null one raises NullReferenceException; the catch in SaveExecuted only logs it, and no
    /// viewer opens.
    /// </summary>
    class reportDetailsViewModel : INotifyPropertyChanged
    {
        #region "Initialization Variables and Properties"

        #region "Variables"

        /// <summary>
        /// Holds the CrViewer made by the last SaveExecuted run that passed every check. Each such
        /// run creates and shows a new one and overwrites this reference.
        /// </summary>
        CrViewer actwnd;
        /// <summary>
        /// Backing field for the ReportDetailsModel property. The constructor creates it once, and
        /// nothing else in this class replaces it.
        /// </summary>
        ReportDetailsModel report_Data;
        /// <summary>
        /// Backing fields for the grid visibility properties. They all start false, so every
        /// optional input area stays hidden until the SelectedReportDataCollection setter turns
        /// some of them on for the chosen report.
        /// </summary>
        bool isAcctGrdVisible = false, isSiteGrdVisible = false, isProductGrdVisible = false, isProductdateVisible = false;
        bool IsproductyearGrdVisible = false,Isrelativedategrdvisible = false, Isaccnttypeselected = false;
        bool Isnameofgridvisible = false, Isgrossnetvisible = false, IsgridtypeOvisible = false, Isusernamegridvisible = false, Isadmingridvisible = false;
        bool isAccntTypeMonthSelected = false, isuser = false, IsRad_Btnchk = false, isRltvrad = false, isnet = false, isgross = false;
        /// <summary>
        /// isdatavisible and isstandrad start true, so the standard date-picker mode is selected
        /// before any report is chosen. The enable flags start false, and LoadData switches them
        /// all on after the lists are built.
        /// </summary>
        bool isdatavisible = true, isstandrad = true,Is_productdatepkr=false,isUserEnable=false,isstartprodEnable=false,isCityEnable=false,isorganisationenable=false,istitleenable=false;
        bool isendprodenable=false;
        /// <summary>
        /// Module name copied from Publicvalues.ReportModule in the constructor. Only LoadData's
        /// query for the report list uses it. Every dropdown loader passes the live
        /// Publicvalues.ReportModule instead, so the two differ if that value changes after
        /// construction.
        /// </summary>
        string sRptModuleName = string.Empty;
        /// <summary>
        /// Dropdown sources behind the public list properties. Each loader replaces its list with a
        /// new one whose first entry is a fixed label such as "Please Select", "Current Year",
        /// "Today" or "+". Once LoadData has run, FirstOrDefault() on any of these lists therefore
        /// returns a non-null item.
        /// </summary>
        List<ReportDetailsModel> rptMonth, rptyear, Acctrptyear, rptrelativedate, rptVarianceType,
            rpt_startprodid, rpt_title, rpt_nameusers, rpt_userid, rpt_city, rpt_organisation, rpt_endprodid;
        /// <summary>
        /// Current dropdown choices. Several setters read a member of the new value at once
        /// (StartProdId, NameUser, City, Organisation, Title), so those selections must not be set
        /// to null.
        /// </summary>
        ReportDetailsModel SelectedStart_ProdId, Selectedrelative_date, SelectedVariance_Type, SelectedEnd_ProdId, Selected_Title, Selected_Organisation,
            Selected_City, Selected_Name, selectedyeartype, SelectedUser_Drop, selectedMonthtype;
        ReportDetailsModel selectedAcctYeartype;
        /// <summary>
        /// reportdatacollection holds the report list built by LoadData. After the constructor,
        /// tempreportdatacollection points to that same List object.
        /// </summary>
        List<ReportDetailsModel> tempreportdatacollection, reportdatacollection, reportutilitiescollection;
        ReportDetailsModel selectedReportutilitesCollection, selectedReportDataCollection;
        /// <summary>
        /// Holds the rows of the first table returned by LoadData's report query. It starts as an
        /// empty list, so a query that yields no tables adds no report entries.
        /// </summary>
        List<DataRow> ReportinfoList = new List<DataRow>();
        private DelegateCommand genratereportCommand;
        /// <summary>
        /// Validation callback supplied from outside this class. SaveExecuted calls it for report
        /// type "8". When it returns false, the run stops without a message from this class.
        /// </summary>
        public dlgValidateView ValidateView;
        /// <summary>
        /// Takes no arguments and returns a bool that SaveExecuted treats as pass (true) or stop
        /// (false).
        /// </summary>
        public delegate bool dlgValidateView();        
        string gridreportname;
        #endregion

        #region "Properties"

        /// <summary>
        /// Upper-cased name of the chosen report, written by the SelectedReportDataCollection
        /// setter. The change is raised so a bound heading refreshes.
        /// </summary>
        public string GridReportName
        {
            get
            {
                return gridreportname;
            }
            set
            {
                gridreportname = value;
                InvokePropertyChanged("GridReportName");
            }
        }
        /// <summary>
        /// List for the range start. StartproductId and the two FillAccount methods write
        /// rpt_startprodid directly and then raise "startId" by name, so renaming this property
        /// means changing those strings too.
        /// </summary>
        public List<ReportDetailsModel> startId
        {
            get
            {
                return rpt_startprodid;
            }
            set
            {
                rpt_startprodid = value;
                InvokePropertyChanged("startId");
            }
        }
        /// <summary>
        /// User names from column UserName of table index 2, listed after "Please Select" and
        /// "All". UserDrop fills it, and LoadData calls UserDrop once.
        /// </summary>
        public List<ReportDetailsModel> Userid
        {
            get
            {
                return rpt_userid;
            }
            set
            {
                rpt_userid = value;
                InvokePropertyChanged("Userid");
            }
        }
        /// <summary>
        /// Names from column Name of table index 3, listed after "Please Select" and "All". For
        /// report type "10", SaveExecuted splits a chosen name at its comma. The part after the
        /// comma becomes the first name and the part before it the last name.
        /// </summary>
        public List<ReportDetailsModel> Nameusers
        {
            get
            {
                return rpt_nameusers;
            }
            set
            {
                rpt_nameusers = value;
                InvokePropertyChanged("Nameusers");
            }
        }
        /// <summary>
        /// Cities from column City of table index 4, listed after "Please Select" and "All".
        /// Cityvalueid fills it, and only LoadData calls that method.
        /// </summary>
        public List<ReportDetailsModel> Cityid
        {
            get
            {
                return rpt_city;
            }
            set
            {
                rpt_city = value;
                InvokePropertyChanged("Cityid");
            }
        }
        /// <summary>
        /// Organisations from column Organization of table index 5, listed after "Please Select"
        /// and "All". Only Organisation_id fills it, during LoadData.
        /// </summary>
        public List<ReportDetailsModel> Organisationid
        {
            get
            {
                return rpt_organisation;
            }
            set
            {
                rpt_organisation = value;
                InvokePropertyChanged("Organisationid");
            }
        }
        /// <summary>
        /// Titles from column Title of table index 6. "All" is added only when that table has rows,
        /// so an empty table leaves just "Please Select".
        /// </summary>
        public List<ReportDetailsModel> Titleid
        {
            get
            {
                return rpt_title;
            }
            set
            {
                rpt_title = value;
                InvokePropertyChanged("Titleid");
            }
        }
        /// <summary>
        /// List for the range end. Unlike the start list it never gets an "All" entry. Instead, an
        /// "All" start disables it through the SelectedStartProdId setter.
        /// </summary>
        public List<ReportDetailsModel> endId
        {
            get
            {
                return rpt_endprodid;
            }
            set
            {
                rpt_endprodid = value;
                InvokePropertyChanged("endId");
            }
        }
        /// <summary>
        /// Choices for SelectedYearType: "Current Year", "Previous Year", then eleven calendar
        /// years counting back from this year. For type "4", SaveExecuted turns the two word
        /// entries into year numbers.
        /// </summary>
        public List<ReportDetailsModel> YearSearchType
        {
            get
            {
                return rptyear;
            }
            set
            {
                rptyear = value;
                InvokePropertyChanged("YearSearchType");
            }
        }
        /// <summary>
        /// Choices for SelectedAcctYeartype: the same two word entries followed by eleven calendar
        /// years, newest first. LoadData builds the years from a comma-joined string.
        /// </summary>
        public List<ReportDetailsModel> AcctYearSearchType
        {
            get
            {
                return Acctrptyear;
            }
            set
            {
                Acctrptyear = value;
                InvokePropertyChanged("AcctYearSearchType");
            }
        }
        /// <summary>
        /// Choices for SelectedMonthType. MonthTypeID is either the words "Current Month" or
        /// "Previous Month", or a month number from "1" to "12". For type "2", SaveExecuted
        /// converts the words to a month number.
        /// </summary>
        public List<ReportDetailsModel> MonthSearchType
        {
            get
            {
                return rptMonth;
            }
            set
            {
                rptMonth = value;
                InvokePropertyChanged("MonthSearchType");
            }
        }
        /// <summary>
        /// Relative-date choices. Each RelativeDateType text reaches CalCulateRelativeDate through
        /// Publicvalues.SwitchCase, so it must match one of that method's case labels exactly. A
        /// text with no matching label produces an empty start date.
        /// </summary>
        public List<ReportDetailsModel> RelativeDate
        {
            get
            {
                return rptrelativedate;
            }
            set
            {
                rptrelativedate = value;
                InvokePropertyChanged("RelativeDate");
            }
        }
        /// <summary>
        /// Variance direction choices: "+" carries VarianceTypeID "1" and "-" carries "2". For type
        /// "8", SaveExecuted copies the selected ID to Publicvalues.VarianceType.
        /// </summary>
        public List<ReportDetailsModel> VarianceType
        {
            get
            {
                return rptVarianceType;
            }
            set
            {
                rptVarianceType = value;
                InvokePropertyChanged("VarianceType");
            }
        }
        /// <summary>
        /// Reports available for the module, one entry per row of the first table from LoadData's
        /// query. Each entry holds Sno, ReportName, Type, ReportFile and CardFilter.
        /// </summary>
        public List<ReportDetailsModel> ReportDataCollection
        {
            get
            {
                return reportdatacollection;
            }
            set
            {
                reportdatacollection = value;
                InvokePropertyChanged("ReportDataCollection");
            }
        }
        public List<ReportDetailsModel> ReportUtilitiesCollection
        {
            get
            {
                return reportutilitiescollection;
            }
            set
            {
                reportutilitiescollection = value;
                InvokePropertyChanged("ReportUtilitiesCollection");
            }
        }
        /// <summary>
        /// After the constructor this refers to the same List object as ReportDataCollection. An
        /// item added through either property shows in both until one of them is reassigned.
        /// </summary>
        public List<ReportDetailsModel> TempReportDataCollection
        {
            get
            {
                return tempreportdatacollection;
            }
            set
            {
                tempreportdatacollection = value;
                InvokePropertyChanged("TempReportDataCollection");
            }
        }
        /// <summary>
        /// Unlike the other selections, this setter stores the value without raising a change
        /// notification.
        /// </summary>
        public ReportDetailsModel SelectedReportUtilitiesCollection
        {
            get { return selectedReportutilitesCollection; }
            set
            {
                selectedReportutilitesCollection = value;
            }
        }
        /// <summary>
        /// Central switch of the screen. Setting a report resets every dropdown selection and the
        /// standard date range. It then chooses which input areas to show from
        /// Publicvalues.ReportModule and the report's EventReportType, and copies the report's
        /// file, type and serial number into Publicvalues for SaveExecuted and the viewer. The
        /// Accounts and Cards branches also rebuild the start and end id lists.
        /// </summary>
        public ReportDetailsModel SelectedReportDataCollection
        {
            get
            {
                return selectedReportDataCollection;
            }
            set
            {
                // Exceptions are logged and swallowed, for example when LoadData has not built a
                // list yet. The field then already holds the new report, but the closing
                // SelectedReportDataCollection notification is not raised.
                try
                {
                    selectedReportDataCollection = value;
                    // A null report skips every reset and flag change; only the notification at
                    // the end is raised.
                    if (selectedReportDataCollection != null)
                    {
                        GridReportName = selectedReportDataCollection.EventReportName.ToUpper();

                        // Each selection goes back to the first entry of its list, so choices made
                        // for an earlier report do not carry over. For the id, city, name, user
                        // and title lists that entry is "Please Select", which SaveExecuted either
                        // rejects or treats as not chosen.
                        SelectedYearType = rptyear.FirstOrDefault();
                        SelectedRealtiveDate = rptrelativedate.FirstOrDefault();

                        SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                        SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                        SelectedCity = rpt_city.FirstOrDefault();
                        SelectedOrganisation = rpt_organisation.FirstOrDefault();
                        // When its value is not "All", each of the name, city, organisation and
                        // title setters enables the other filter lists. All four are reset to
                        // "Please Select" here, so every filter flag ends up enabled.
                        SelectedName = rpt_nameusers.FirstOrDefault();
                        SelectedUserDrop = rpt_userid.FirstOrDefault();

                        SelectedTitle = rpt_title.FirstOrDefault();
                        SelectedAcctYeartype = Acctrptyear.FirstOrDefault();
                        SelectedMonthType = rptMonth.FirstOrDefault();

                        // The standard range resets to yesterday at 12:00 AM through today at
                        // 11:59 PM. With the month/day/year pattern set in the constructor,
                        // SaveExecuted parses these texts back with Convert.ToDateTime, and the
                        // default start comes before the default end.
                        ReportDetailsModel.StartingDate = DateTime.Now.AddDays(-1).ToShortDateString() + " 12:00 AM";
                        ReportDetailsModel.EndingDate = DateTime.Now.ToShortDateString() + " 11:59 PM";

                        // Publicvalues.ReportModule picks the block, and the report's type code
                        // picks the branch inside it. A type code with no branch in its module
                        // leaves every flag and every Publicvalues report field as the previous
                        // report set them.
                        if (Publicvalues.ReportModule == "Accounts")
                        {
                            #region "Accounts"

                            // Type "0" shows only the type-O and name grids and hides the id
                            // range, relative-date, admin, user and gross/net areas. RptCardFilter
                            // is emptied because only the Cards branches put a filter letter
                            // there.
                            if (selectedReportDataCollection.EventReportType == "0")//Current Account Summary
                            {
                                IsGridTypeOVisible = true;
                                IsNameofGridVisible = true;
                                IsProductYearGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsAccntTypeSelected = false;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                // Setting Isstand to true forces IsRltv to false, which writes "0"
                                // to Publicvalues.Rrelativechecked, so a newly chosen report
                                // starts in standard date mode. The IsRltv = false line that
                                // follows writes "0" again.
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                // These three values record which report was picked: the report
                                // file name, the type code and the serial number taken from the
                                // report row.
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "1")//Account Summary By Accountid
                            {
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsProductDateVisible = false;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                // TestText and EndText take the account-id pair of resource
                                // strings. The Sites, Cards and Products branches load their own
                                // pairs the same way.
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartAcctId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndAcctId;
                                // Only this account type keeps the "Global Card" row in the id
                                // lists; types "2", "3" and "4" call FillAccountWithoutGlobalCard,
                                // which leaves that row out. Both methods replace the lists whose
                                // first entries were selected above and, when table index 7 has
                                // rows, reset both selections to "Please Select".
                                FillAccountWithGlobalCard();
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "2")//Account History
                            {
                                // Type "2" hides the relative-date area. Its SaveExecuted branch
                                // reads the month and account-year choices and no dates.
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsAccntTypeSelected = false;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                // This is the only branch that sets IsAccntTypeMonthSelected to
                                // true. Type "2" is also the only SaveExecuted branch that reads
                                // SelectedMonthType and SelectedAcctYeartype.
                                IsAccntTypeMonthSelected = true;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartAcctId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndAcctId;
                                FillAccountWithoutGlobalCard();
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "3")//Account Variance Report
                            {
                                // The product, site and account grid flags are not set in this
                                // branch; the Isstand assignment below clears all three.
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                // Type "3" shows both the year area and the relative-date area. In
                                // SaveExecuted this type either uses a relative period or checks
                                // the two picked dates, depending on
                                // Publicvalues.Rrelativechecked.
                                IsRelativedateGrdVisible = true;
                                IsAccntTypeSelected = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartAcctId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndAcctId;
                                FillAccountWithoutGlobalCard();
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "4")//Account Type Summary
                            {
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                // IsAccntTypeSelected is set true only for type "4", in this block
                                // and in the Sites block. For this type SaveExecuted reads
                                // SelectedYearType and converts "Current Year" or "Previous Year"
                                // to a year number.
                                IsAccntTypeSelected = true;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartAcctId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndAcctId;
                                FillAccountWithoutGlobalCard();
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            // Neither the Isstand setter nor the IsRltv setter raises its own
                            // name, and IsRad_Btnchk is written as a field. These three names are
                            // raised here so the radio buttons and the check flag refresh.
                            InvokePropertyChanged("Isstand");
                            InvokePropertyChanged("IsRadBtnchk");
                            InvokePropertyChanged("IsRltv");

                            #endregion "Accounts"
                        }
                        else if (Publicvalues.ReportModule == "Sites")
                        {
                            #region "Sites"

                            // Sites type "0" sets the same flags as Accounts type "0" and leaves
                            // the id lists as LoadData built them.
                            if (selectedReportDataCollection.EventReportType == "0")//Current Site Inventory
                            {
                                IsGridTypeOVisible = true;
                                IsNameofGridVisible = true;
                                IsProductYearGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsAccntTypeSelected = false;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "1")//Site Inventory By Siteid
                            {
                                // The Sites branches do not rebuild the id lists. They keep what
                                // StartproductId and EndproductId loaded at start-up, which for
                                // this module come from table index 7. Only the range labels
                                // change, to the site-id resource strings.
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsAccntTypeSelected = false;
                                IsProductDateVisible = false;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartSiteId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndSiteId;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "3")//Site Variance Report
                            {
                                // Sites type "3" uses the site-id labels. SaveExecuted branches on
                                // the type code alone, so it handles this exactly like Accounts
                                // type "3".
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsAccntTypeSelected = false;
                                // Set through the property, which raises its own change. The
                                // Isstand assignment a few lines down sets the same field to true
                                // again.
                                IsProductDatepkrVisible = true;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsAccntTypeMonthSelected = false;
                                IsRad_Btnchk = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartSiteId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndSiteId;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "4")//Site Type Summary
                            {
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsAccntTypeSelected = true;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartSiteId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndSiteId;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "6")//Site Activity By Date
                            {
                                // Type "6" shows the name grid with the relative-date area, hides
                                // the year area and sets no range labels. Its SaveExecuted branch
                                // needs only a date range.
                                IsAccntTypeSelected = false;
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsProductYearGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "8")//Site Alarm History
                            {
                                // Type "8" is the branch whose SaveExecuted checks read Variance,
                                // Gallons and SelectedVarianceType besides the id range and dates.
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsAccntTypeSelected = false;
                                IsProductDatepkrVisible = true;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                // IsGrossNetVisible is set true in this branch alone. The IsGross
                                // and IsNet pair writes Publicvalues.RptGross, "0" for gross and
                                // "1" for net, and the constructor starts it on gross.
                                IsGrossNetVisible = true;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartSiteId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndSiteId;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            // Some paths above wrote these values as fields, or through setters
                            // that announce a different name. Raising them all here refreshes the
                            // view in one go.
                            InvokePropertyChanged("SelectedReportDataCollection");
                            InvokePropertyChanged("IsProductDatepkrVisible");
                            InvokePropertyChanged("IsRelativedateGrdVisible");
                            InvokePropertyChanged("IsAccntTypeSelected");
                            InvokePropertyChanged("SelectedStartProdId");
                            InvokePropertyChanged("Isstand");
                            InvokePropertyChanged("IsRadBtnchk");
                            InvokePropertyChanged("IsRltv");

                            #endregion
                        }
                        else if (Publicvalues.ReportModule == "Cards")
                        {
                            #region "Cards"

                            // In the Cards module the report row's CardFilter value goes to
                            // Publicvalues.RptCardFilter. StartproductId and EndproductId, called
                            // at the end of this block, read that value to choose which table
                            // fills the id lists.
                            if (selectedReportDataCollection.EventReportType == "3")//Site Variance Report
                            {
                                // Cards type "3" gets the card-number labels and the same date
                                // areas as Sites type "3". SaveExecuted handles it as any type
                                // "3".
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsAccntTypeSelected = false;
                                IsProductDatepkrVisible = true;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartCardNo;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndCardNo;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = selectedReportDataCollection.EventCardFilter;
                            }
                            else if (selectedReportDataCollection.EventReportType == "1")//Site Inventory By Siteid
                            {
                                // Cards type "1" shows the year area only. Like Accounts type "1",
                                // its start and end ids pass through the comma split in
                                // SaveExecuted.
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = false;
                                IsProductYearGrdVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsProductDateVisible = false;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartCardNo;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndCardNo;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = selectedReportDataCollection.EventCardFilter;
                            }
                            InvokePropertyChanged("SelectedReportDataCollection");
                            InvokePropertyChanged("IsProductDatepkrVisible");
                            InvokePropertyChanged("IsRelativedateGrdVisible");
                            InvokePropertyChanged("IsAccntTypeSelected");
                            InvokePropertyChanged("SelectedStartProdId");
                            InvokePropertyChanged("SelectedEndProdId");
                            InvokePropertyChanged("Isstand");
                            InvokePropertyChanged("IsRadBtnchk");
                            InvokePropertyChanged("IsRltv");
                            // These reloads must come after RptCardFilter is set above. Each one
                            // fetches the DataSet again and rebuilds its list from the table for
                            // that filter. On every path that fills the list, it resets its
                            // selection to "Please Select". It then raises "startId" or "endId".
                            StartproductId();
                            EndproductId();

                            #endregion
                        }
                        else if (Publicvalues.ReportModule == "Transactions")
                        {
                            #region "Transactions"

                            // Transactions types "0" and "6" follow the Sites pattern but do not
                            // set the product, site or account grid flags directly; the Isstand
                            // assignment hides those anyway.
                            if (selectedReportDataCollection.EventReportType == "0")//Transactions
                            {
                                IsGridTypeOVisible = true;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            else if (selectedReportDataCollection.EventReportType == "6")//Transactions By Date
                            {
                                // Transactions type "6" gets its range from SaveExecuted's type
                                // "6" branch, the same one Sites type "6" uses.
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.RptCardFilter = "";
                            }
                            InvokePropertyChanged("SelectedReportDataCollection");
                            InvokePropertyChanged("IsProductDatepkrVisible");
                            InvokePropertyChanged("IsRelativedateGrdVisible");
                            InvokePropertyChanged("IsAccntTypeSelected");
                            InvokePropertyChanged("Isstand");
                            InvokePropertyChanged("IsRadBtnchk");
                            InvokePropertyChanged("IsRltv");


                            #endregion "Transactions"
                        }
                        else if (Publicvalues.ReportModule == "Products")
                        {
                            #region "Products"

                            // Type "7" also copies the type code into Publicvalues.GetSelectedRow
                            // and shows only the product date areas. Every other Products type
                            // falls into the else branch.
                            if (selectedReportDataCollection.EventReportType == "7")//Product Server Sync
                            {
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.GetSelectedRow = selectedReportDataCollection.EventReportType;
                                IsNameofGridVisible = false;
                                IsGridTypeOVisible = false;
                                IsProductYearGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                // This writes the field, so no IsProductDatepkrVisible event fires
                                // here. The Isstand setter below sets it to true again and raises
                                // that name.
                                Is_productdatepkr = true;
                                IsProductDateVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                            }
                            else//Product Usage Report
                            {                                
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                Publicvalues.GetSelectedRow = selectedReportDataCollection.EventReportType;
                                IsRelativedateGrdVisible = true;
                                IsNameofGridVisible = false;
                                if (IsRltv == true)
                                {
                                    Publicvalues.Rrelativechecked = "1";
                                }
                                IsProductYearGrdVisible = true;
                                IsGridTypeOVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsProductDateVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                ReportDetailsModel.TestText = Properties.Resources.ReportStartProdId;
                                ReportDetailsModel.EndText = Properties.Resources.ReportEndProdId;
                                InvokePropertyChanged("Isstand");
                                InvokePropertyChanged("IsRadBtnchk");
                                InvokePropertyChanged("IsRltv");
                            }

                            #endregion
                        }
                        else if (Publicvalues.ReportModule == "Support Tables")
                        {
                            #region "Support Tables"

                            // Support Tables handles only type "0". Any other type leaves the
                            // previous report's flags in place.
                            if (selectedReportDataCollection.EventReportType == "0")//Current Server
                            {
                                IsGridTypeOVisible = true;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                                InvokePropertyChanged("Isstand");
                                InvokePropertyChanged("IsRadBtnchk");
                                InvokePropertyChanged("IsRltv");
                            }

                            #endregion
                        }
                        else if (Publicvalues.ReportModule == "Administrator")
                        {
                            #region "Administrator"

                            // Administrator reports use four type codes. Types "6" and "9" show
                            // the name and relative-date areas, and SaveExecuted builds their date
                            // range the same way. Type "10" shows the admin filter grid instead.
                            if (selectedReportDataCollection.EventReportType == "0")//User Accounts
                            {
                                IsGridTypeOVisible = true;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                            }
                            else if (selectedReportDataCollection.EventReportType == "6")//User Activity
                            {
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                            }
                            else if (selectedReportDataCollection.EventReportType == "9")//Login History
                            {
                                IsGridTypeOVisible = false;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = true;
                                IsAdminGridVisible = false;
                                IsUserNameGridVisible = false;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                            }
                            else if (selectedReportDataCollection.EventReportType == "10")//Login History
                            {
                                // IsAdminGridVisible is set false here and then true further down,
                                // so it ends visible for this type.
                                IsGridTypeOVisible = false;
                                IsAdminGridVisible = false;
                                IsNameofGridVisible = true;
                                IsRelativedateGrdVisible = false;
                                IsProductYearGrdVisible = false;
                                IsProductGrdVisible = false;
                                IsSiteGrdVisible = false;
                                IsAcctGrdVisible = false;
                                IsProductDateVisible = false;
                                IsAdminGridVisible = true;
                                IsGrossNetVisible = false;
                                Isstand = true;
                                IsRltv = false;
                                IsRad_Btnchk = false;
                                IsAccntTypeMonthSelected = false;
                                Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                                Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                                Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                            }

                            #endregion
                        }
                        // These run for every module once a report is set, so the date-picker,
                        // relative-date, account-type and radio-button areas refresh after any
                        // selection.
                        InvokePropertyChanged("IsProductDatepkrVisible");
                        InvokePropertyChanged("IsRelativedateGrdVisible");
                        InvokePropertyChanged("IsAccntTypeSelected");
                        InvokePropertyChanged("Isstand");
                        InvokePropertyChanged("IsRadBtnchk");
                        InvokePropertyChanged("IsRltv");
                    }


                    // Raised even when the new value is null, so the bound list sees the change.
                    InvokePropertyChanged("SelectedReportDataCollection");

                }
                catch (Exception ex)
                {
                    // Logged with the class name and a fixed code, then swallowed, so a failing
                    // selection does not throw back into the binding.
                    ExceptionLogging.SaveExceptionToLogXML(ex,"reportDetailsViewModel","reportDetailsViewModel()",26);
                }
            }
        }
        /// <summary>
        /// Model instance exposed to the view; the constructor creates it once.
        /// </summary>
        public ReportDetailsModel ReportDetailsModel
        {
            get
            {
                return report_Data;
            }
            set
            {
                report_Data = value;
                InvokePropertyChanged("ReportDetailsModel");
            }
        }
        /// <summary>
        /// Range end choice. For several report types SaveExecuted reads EndProdId from it and
        /// keeps only the text before the first comma.
        /// </summary>
        public ReportDetailsModel SelectedEndProdId
        {
            get
            {
                return SelectedEnd_ProdId;
            }
            set
            {
                SelectedEnd_ProdId = value;
                InvokePropertyChanged("SelectedEndProdId");
            }
        }
        /// <summary>
        /// Range start choice. Picking "All" disables the end list, because an "All" start needs no
        /// end; SaveExecuted accepts a "Please Select" end only in that case. Any other value,
        /// including "Please Select", enables the end list.
        /// </summary>
        public ReportDetailsModel SelectedStartProdId
        {
            get
            {
                return SelectedStart_ProdId;
            }
            set
            {
                SelectedStart_ProdId = value;
                InvokePropertyChanged("SelectedStartProdId");

                // StartProdId is read at once, so a null value throws here. The loaders pass the
                // first list entry, which is never null.
                if (SelectedStart_ProdId.StartProdId == "All")
                {
                    IsEndProdEnable = false;
                }
                else
                {
                    IsEndProdEnable = true;
                }
            }
        }
        /// <summary>
        /// Stores the user choice and raises its change. No enable flags depend on it.
        /// </summary>
        public ReportDetailsModel SelectedUserDrop
        {
            get
            {
                return SelectedUser_Drop;
            }
            set
            {
                SelectedUser_Drop = value;
                InvokePropertyChanged("SelectedUserDrop");
            }
        }
        /// <summary>
        /// Choosing "All" for the name clears Publicvalues.RptLastName and disables the city,
        /// organisation and title flags. Any other value, including "Please Select", enables those
        /// three. A null value throws at the test below.
        /// </summary>
        public ReportDetailsModel SelectedName
        {
            get
            {
                return Selected_Name;
            }
            set
            {
                Selected_Name = value;
                InvokePropertyChanged("SelectedName");

                if (Selected_Name.NameUser == "All")
                {
                    Publicvalues.RptLastName = "";
                    IsCityEnable = false;
                    IsOraganisationEnable = false;
                    IsTitleEnable = false;
                }
                else
                {
                    IsCityEnable = true;
                    IsOraganisationEnable = true;
                    IsTitleEnable = true;
                }
            }
        }
        /// <summary>
        /// Choosing "All" for the city disables the user, organisation and title flags; any other
        /// value enables them. A null value throws at the test.
        /// </summary>
        public ReportDetailsModel SelectedCity
        {
            get
            {
                return Selected_City;
            }
            set
            {
                Selected_City = value;
                InvokePropertyChanged("SelectedCity");

                if (Selected_City.City == "All")
                {
                    IsUserEnable = false;
                    IsOraganisationEnable = false;
                    IsTitleEnable = false;
                }
                else
                {
                    IsUserEnable = true;
                    IsOraganisationEnable = true;
                    IsTitleEnable = true;
                }
            }
        }
        /// <summary>
        /// Choosing "All" for the organisation disables the user, city and title flags; any other
        /// value enables them. A null value throws at the test.
        /// </summary>
        public ReportDetailsModel SelectedOrganisation
        {
            get
            {
                return Selected_Organisation;
            }
            set
            {
                Selected_Organisation = value;
                InvokePropertyChanged("SelectedOrganisation");

                if (Selected_Organisation.Organisation == "All")
                {
                    IsUserEnable = false;
                    IsCityEnable = false;
                    IsTitleEnable = false;
                }
                else
                {
                    IsUserEnable = true;
                    IsCityEnable = true;
                    IsTitleEnable = true;
                }
            }
        }
        /// <summary>
        /// Choosing "All" for the title disables the user, organisation and city flags; any other
        /// value enables them. A null value throws at the test.
        /// </summary>
        public ReportDetailsModel SelectedTitle
        {
            get
            {
                return Selected_Title;
            }
            set
            {
                Selected_Title = value;
                InvokePropertyChanged("SelectedTitle");

                if (Selected_Title.Title == "All")
                {
                    IsUserEnable = false;
                    IsOraganisationEnable = false;
                    IsCityEnable = false;
                }
                else
                {
                    IsUserEnable = true;
                    IsOraganisationEnable = true;
                    IsCityEnable = true;
                }
            }
        }
        /// <summary>
        /// SaveExecuted reads this for types "4" and "7". For type "4", "Current Year" and
        /// "Previous Year" become year numbers, and numeric entries pass through unchanged.
        /// </summary>
        public ReportDetailsModel SelectedYearType
        {
            get
            {
                return selectedyeartype;
            }
            set
            {
                selectedyeartype = value;
                InvokePropertyChanged("SelectedYearType");
            }
        }
        /// <summary>
        /// Read by SaveExecuted for type "2" only. Its MonthTypeID, not its MonthType text, goes to
        /// Publicvalues.MonthSearch.
        /// </summary>
        public ReportDetailsModel SelectedMonthType
        {
            get
            {
                return selectedMonthtype;
            }
            set
            {
                selectedMonthtype = value;
                InvokePropertyChanged("SelectedMonthType");
            }
        }
        /// <summary>
        /// Read by SaveExecuted for type "2". Its AccountYearType text goes to
        /// Publicvalues.YearSearch, and the two word entries are converted to years there.
        /// </summary>
        public ReportDetailsModel SelectedAcctYeartype
        {
            get
            {
                return selectedAcctYeartype;
            }
            set
            {
                selectedAcctYeartype = value;
                InvokePropertyChanged("SelectedAcctYeartype");
            }
        }
        /// <summary>
        /// Read by SaveExecuted only when Publicvalues.Rrelativechecked is "1". Its
        /// RelativeDateType becomes Publicvalues.SwitchCase for CalCulateRelativeDate.
        /// </summary>
        public ReportDetailsModel SelectedRealtiveDate
        {
            get
            {
                return Selectedrelative_date;
            }
            set
            {
                Selectedrelative_date = value;
                InvokePropertyChanged("SelectedRealtiveDate");
            }
        }
        /// <summary>
        /// Read by SaveExecuted for type "8" once every check has passed. LoadData selects "+"
        /// first.
        /// </summary>
        public ReportDetailsModel SelectedVarianceType
        {
            get
            {
                return SelectedVariance_Type;
            }
            set
            {
                SelectedVariance_Type = value;
                InvokePropertyChanged("SelectedVarianceType");
            }
        }
        /// <summary>
        /// Cleared by an "All" city, organisation or title and by IsUser, and set again by any
        /// other value of those. LoadData sets it and the other enable flags to true after the
        /// lists are built.
        /// </summary>
        public bool IsUserEnable
        {
            get { return isUserEnable; }
            set
            {
                isUserEnable = value;
                InvokePropertyChanged("IsUserEnable");
            }
        }
        /// <summary>
        /// Enable flag for the start list. LoadData is the only code here that sets it, and it sets
        /// it to true.
        /// </summary>
        public bool IsStartProdEnable
        {
            get { return isstartprodEnable; }
            set
            {
                isstartprodEnable = value;
                InvokePropertyChanged("IsStartProdEnable");
            }
        }
        /// <summary>
        /// Enable flag for the end list. It is false while the start selection is "All".
        /// </summary>
        public bool IsEndProdEnable
        {
            get { return isendprodenable; }
            set
            {
                isendprodenable = value;
                InvokePropertyChanged("IsEndProdEnable");
            }
        }
        /// <summary>
        /// Cleared by an "All" name, organisation or title and by IsUser.
        /// </summary>
        public bool IsCityEnable
        {
            get { return isCityEnable; }
            set
            {
                isCityEnable = value;
                InvokePropertyChanged("IsCityEnable");
            }
        }
        /// <summary>
        /// Cleared by an "All" name, city or title and by IsUser.
        /// </summary>
        public bool IsOraganisationEnable
        {
            get { return isorganisationenable; }
            set
            {
                isorganisationenable = value;
                InvokePropertyChanged("IsOraganisationEnable");
            }
        }
        /// <summary>
        /// Cleared by an "All" name, city or organisation and by IsUser.
        /// </summary>
        public bool IsTitleEnable
        {
            get { return istitleenable; }
            set
            {
                istitleenable = value;
                InvokePropertyChanged("IsTitleEnable");
            }
        }
        /// <summary>
        /// Turning IsUser on writes "true" to Publicvalues.Rptvar and disables all four filter
        /// flags. Turning it off writes "false" and enables them. For type "10", when no filter is
        /// "All" and Rptvar is "true", SaveExecuted sends "Please Select" for every filter.
        /// </summary>
        public bool IsUser
        {
            get
            {
                return isuser;
            }
            set
            {
                isuser = value;
                if (isuser == true)
                {
                    Publicvalues.Rptvar = "true";
                    IsCityEnable = false;
                    IsUserEnable = false;
                    IsOraganisationEnable = false;
                    IsTitleEnable = false;
                }
                else
                {
                    Publicvalues.Rptvar = "false";
                    IsCityEnable = true;
                    IsUserEnable = true;
                    IsOraganisationEnable = true;
                    IsTitleEnable = true;
                }
                InvokePropertyChanged("IsUser");
            }
        }
        /// <summary>
        /// The account, site and product grid flags are cleared by Isstand or IsRltv whenever
        /// either of them is set true.
        /// </summary>
        public bool IsAcctGrdVisible
        {
            get
            {
                return isAcctGrdVisible;
            }
            set
            {
                isAcctGrdVisible = value;
                InvokePropertyChanged("IsAcctGrdVisible");
            }
        }
        public bool IsSiteGrdVisible
        {
            get
            {
                return isSiteGrdVisible;
            }
            set
            {
                isSiteGrdVisible = value;
                InvokePropertyChanged("IsSiteGrdVisible");
            }
        }
        public bool IsProductGrdVisible
        {
            get
            {
                return isProductGrdVisible;
            }
            set
            {
                isProductGrdVisible = value;
                InvokePropertyChanged("IsProductGrdVisible");
            }
        }
        /// <summary>
        /// Set true only for Products type "7".
        /// </summary>
        public bool IsProductDateVisible
        {
            get
            {
                return isProductdateVisible;
            }
            set
            {
                isProductdateVisible = value;
                InvokePropertyChanged("IsProductDateVisible");
            }
        }

        public bool IsProductYearGrdVisible
        {
            get
            {
                return IsproductyearGrdVisible;
            }
            set
            {
                IsproductyearGrdVisible = value;
                InvokePropertyChanged("IsProductYearGrdVisible");
            }
        }
        public bool IsDataVisible
        {
            get
            {
                return isdatavisible;
            }
            set
            {
                isdatavisible = value;
                InvokePropertyChanged("IsDataVisible");
            }
        }
        public bool IsGrossNetVisible
        {
            get
            {
                return Isgrossnetvisible;
            }
            set
            {
                Isgrossnetvisible = value;
                InvokePropertyChanged("IsGrossNetVisible");
            }
        }
        /// <summary>
        /// Name grid flag. It is on for the type "0" reports and for the date-only types "6", "9"
        /// and "10".
        /// </summary>
        public bool IsNameofGridVisible
        {
            get
            {
                return Isnameofgridvisible;
            }
            set
            {
                Isnameofgridvisible = value;
                InvokePropertyChanged("IsNameofGridVisible");
            }
        }

        /// <summary>
        /// Type-O grid flag. It is set true only in the type "0" branches.
        /// </summary>
        public bool IsGridTypeOVisible
        {
            get
            {
                return IsgridtypeOvisible;
            }
            set
            {
                IsgridtypeOvisible = value;
                InvokePropertyChanged("IsGridTypeOVisible");
            }
        }
        public bool IsUserNameGridVisible
        {
            get
            {
                return Isusernamegridvisible;
            }
            set
            {
                Isusernamegridvisible = value;
                InvokePropertyChanged("IsUserNameGridVisible");
            }
        }
        /// <summary>
        /// Set true only for Administrator type "10".
        /// </summary>
        public bool IsAdminGridVisible
        {
            get
            {
                return Isadmingridvisible;
            }
            set
            {
                Isadmingridvisible = value;
                InvokePropertyChanged("IsAdminGridVisible");
            }
        }
        public bool IsAccntTypeSelected
        {
            get
            {
                return Isaccnttypeselected;
            }
            set
            {
                Isaccnttypeselected = value;
                InvokePropertyChanged("IsAccntTypeSelected");
            }
        }
        /// <summary>
        /// Relative-date area flag. It is on for the types that can use a relative period: "3",
        /// "6", "8", "9", and Products types other than "7".
        /// </summary>
        public bool IsRelativedateGrdVisible
        {
            get
            {
                return Isrelativedategrdvisible;
            }
            set
            {
                Isrelativedategrdvisible = value;
                InvokePropertyChanged("IsRelativedateGrdVisible");
            }
        }

        public bool IsAccntTypeMonthSelected
        {
            get
            {
                return isAccntTypeMonthSelected;
            }
            set
            {
                isAccntTypeMonthSelected = value;
                InvokePropertyChanged("IsAccntTypeMonthSelected");
            }
        }

        /// <summary>
        /// Gross and net act as a radio pair. Setting IsGross true first sets IsNet false, whose
        /// setter writes "0" and raises "IsGross"; IsGross then writes "0" itself and raises
        /// "IsNet". Setting IsGross false writes "1". Only an assignment of true calls the other
        /// setter, so the pair cannot recurse forever.
        /// </summary>
        public bool IsGross
        {
            get
            {
                return isgross;
            }
            set
            {
                isgross = value;
                if (isgross == true)
                {
                    IsNet = false;
                    Publicvalues.RptGross = "0";
                }
                else
                {
                    isgross = false;
                    Publicvalues.RptGross = "1";
                }
                InvokePropertyChanged("IsNet");
            }
        }
        /// <summary>
        /// Mirror of IsGross: true clears IsGross and then writes "1", while false writes "0". Each
        /// setter raises the other property's name and the nested call raises this one's, so an
        /// assignment of true refreshes both.
        /// </summary>
        public bool IsNet
        {
            get
            {
                return isnet;
            }
            set
            {
                isnet = value;
                if (isnet == true)
                {
                    IsGross = false;
                    Publicvalues.RptGross = "1";
                }
                else
                {
                    isnet = false;
                    Publicvalues.RptGross = "0";
                }
                InvokePropertyChanged("IsGross");
            }
        }

        /// <summary>
        /// Relative-date radio. True clears Isstand (whose false branch changes nothing else),
        /// writes "1" to Publicvalues.Rrelativechecked, sets the IsRad_Btnchk field, hides the
        /// account, site and product grids and clears the date-picker field. False only writes "0".
        /// SaveExecuted checks for "1" to use relative dates instead of the picked dates.
        /// </summary>
        public bool IsRltv
        {
            get
            {
                return isRltvrad;
            }
            set
            {
                isRltvrad = value;
                if (isRltvrad == true)
                {
                    Isstand = false;
                    Publicvalues.Rrelativechecked = "1";
                    IsRad_Btnchk = true;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    Is_productdatepkr = false;
                }
                else
                {
                    Publicvalues.Rrelativechecked = "0";
                }
                InvokePropertyChanged("IsRadBtnchk");
                InvokePropertyChanged("SelectedReportDataCollection");
                InvokePropertyChanged("IsProductDatepkrVisible");
                InvokePropertyChanged("Isstand");
            }
        }
        /// <summary>
        /// Standard-date radio. True sets IsRltv false, which writes "0" to Rrelativechecked; it
        /// also clears IsRad_Btnchk, hides the three grids and sets the date-picker field. False
        /// changes nothing else. Only an assignment of true touches the other radio, so the two
        /// setters never call each other in a loop.
        /// </summary>
        public bool Isstand
        {
            get
            {
                return isstandrad;
            }
            set
            {
                isstandrad = value;
                if (isstandrad == true)
                {
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    Is_productdatepkr = true;
                }
                else
                {
                    isstandrad = false;
                }
                InvokePropertyChanged("IsRadBtnchk");
                InvokePropertyChanged("SelectedReportDataCollection");
                InvokePropertyChanged("IsProductDatepkrVisible");
                InvokePropertyChanged("IsRltv");
            }
        }

        /// <summary>
        /// Exposes the IsRad_Btnchk field. The radio setters and the report setter write that field
        /// directly and raise this name themselves.
        /// </summary>
        public bool IsRadBtnchk
        {
            get
            {
                return IsRad_Btnchk;
            }
            set
            {
                IsRad_Btnchk = value;
                InvokePropertyChanged("IsRadBtnchk");
            }
        }
        /// <summary>
        /// The backing field is also written directly by Isstand, IsRltv, LoadData and the Products
        /// type "7" branch. Isstand and IsRltv raise this name right after writing it.
        /// </summary>
        public bool IsProductDatepkrVisible
        {
            get
            {
                return Is_productdatepkr;
            }
            set
            {
                Is_productdatepkr = value;
                InvokePropertyChanged("IsProductDatepkrVisible");
            }
        }


        #endregion

        #endregion "Initialization Variables and Properties"

        #region "Methods"

        /// <summary>
        /// Turns the relative-date label in Publicvalues.SwitchCase into a start text at 00:00:00
        /// and an end text at 23:59:59, each a short date plus a time. It stores both in
        /// Publicvalues.StartDate and EndDate and returns them as a query fragment. Labels with an
        /// open end (today, current week, month, year) end today. Month and quarter starts are
        /// reached by subtracting day counts from today.
        /// </summary>
        private string CalCulateRelativeDate()
        {
            string strStatingdate = string.Empty;
            string strEndingDate = string.Empty;
            DateTime dtToday = DateTime.Now;
            int month = dtToday.Month;
            // Treats the year as a leap year when it divides by 4. This affects only the Previous
            // Month, Previous 2 Months and Previous 3 Months cases whose span includes February.
            int year_chk = dtToday.Year % 4;
            bool year_chk1 = year_chk == 0 ? true : false;
            switch (Publicvalues.SwitchCase)
            {
                case "Today":
                    // Only the start is set here; the end falls through to today at 23:59:59 at
                    // the bottom.
                    strStatingdate = dtToday.Date.ToShortDateString() + " 00:00:00";
                    break;
                case "Yesterday":
                    // Both ends fall on yesterday, from 00:00:00 to 23:59:59.
                    strStatingdate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 2 Days":
                    // The Previous N Days cases start N days back and end yesterday, so today is
                    // left out. For example, Previous 3 Days on the 10th covers the 7th to the
                    // 9th.
                    strStatingdate = Convert.ToString(dtToday.AddDays(-2).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 3 Days":
                    strStatingdate = Convert.ToString(dtToday.AddDays(-3).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 4 Days":
                    strStatingdate = Convert.ToString(dtToday.AddDays(-4).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 5 Days":
                    strStatingdate = Convert.ToString(dtToday.AddDays(-5).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 6 Days":
                    strStatingdate = Convert.ToString(dtToday.AddDays(-6).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Current Week":
                    // FindDayOfWeek counts Sunday as 1, so subtracting it and adding 1 lands on
                    // this week's Sunday. On a Wednesday (4) the offset is -3 days.
                    strStatingdate = Convert.ToString(dtToday.AddDays(-FindDayOfWeek() + 1).ToShortDateString()) + " 00:00:00";
                    break;
                case "Previous Week":
                    // Previous Week runs from Sunday to Saturday before the current week. On a
                    // Wednesday (4) the start is -10 days, the Sunday a week earlier, and the end
                    // is -4 days, last Saturday.
                    strStatingdate = Convert.ToString(dtToday.AddDays((((-FindDayOfWeek()) - 6))).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-FindDayOfWeek()).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 2 Weeks":
                    // Two and three weeks back add 7 and 14 more days to the start, while the end
                    // stays on last Saturday. On a Wednesday, Previous 2 Weeks starts 17 days
                    // back.
                    strStatingdate = Convert.ToString(dtToday.AddDays((((-FindDayOfWeek()) - 13))).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-FindDayOfWeek()).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 3 Weeks":
                    strStatingdate = Convert.ToString(dtToday.AddDays((((-FindDayOfWeek()) - 20))).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-FindDayOfWeek()).ToShortDateString()) + " 23:59:59";
                    break;
                case "Current Month":
                    // Subtracting Day - 1 lands on the 1st. On the 20th, for example, the offset
                    // is -19.
                    strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day + 1).ToShortDateString()) + " 00:00:00";
                    break;
                case "Previous Month":
                    // The end is AddDays(-Day), the last day of the previous month. The start goes
                    // back from there by that month's length minus one: 29 after a 30-day month,
                    // 30 after a 31-day month, and 28 or 27 for February depending on the year
                    // test.
                    switch (month)
                    {
                        case 5://May
                        case 7://Jul
                        case 10://Oct
                        case 12://Dec
                            // These months follow a 30-day month, so -Day lands on day 30 and 29
                            // more days reach day 1. On the 12th of May the offset is -41, which
                            // reaches the 1st of April.
                            strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 29).ToShortDateString()) + " 00:00:00";
                            break;
                        case 3://Mar
                            // March follows February. From February's last day, 28 more days back
                            // in a leap year, or 27 otherwise, reach the 1st.
                            if (year_chk1)
                                strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 28).ToShortDateString()) + " 00:00:00";
                            else
                                strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 27).ToShortDateString()) + " 00:00:00";
                            break;
                        case 1://Jan
                        case 2://Feb
                        case 8://Aug
                        case 4://Apr
                        case 6://Jun
                        case 9://Sep
                        case 11://Nov
                            // Each of these months follows a 31-day month, so 30 more days back
                            // from that month's last day reach the 1st.
                            strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 30).ToShortDateString()) + " 00:00:00";
                            break;
                    }
                    // Every Previous Month span ends on the last day of the month before today's.
                    strEndingDate = Convert.ToString(dtToday.AddDays(-dtToday.Day).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 2 Months":
                    // The start goes back over the two previous months, by their combined length
                    // minus one. For January, December and November give 31 + 30 - 1 = 60.
                    switch (month)
                    {
                        case 1://Jan
                        case 8://Aug
                        case 6://Jun
                        case 11://Nov
                        case 5://May
                        case 7://Jul
                        case 10://Oct
                        case 12://Dec
                            strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 60).ToShortDateString()) + " 00:00:00";
                            break;
                        case 4://Apr
                            // April spans March and February: 31 + 29 - 1 = 59 in a leap year, and
                            // 31 + 28 - 1 = 58 otherwise.
                            if (year_chk1)
                                strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 59).ToShortDateString()) + " 00:00:00";
                            else
                                strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 58).ToShortDateString()) + " 00:00:00";
                            break;
                        case 9://Sep
                        case 2://Feb
                            // September (August and July) and February (January and December) each
                            // span two 31-day months: 31 + 31 - 1 = 61.
                            strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 61).ToShortDateString()) + " 00:00:00";
                            break;
                        case 3://Mar
                            // March spans February and January, giving the same 59 or 58 as April.
                            if (year_chk1)
                                strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 59).ToShortDateString()) + " 00:00:00";
                            else
                                strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day - 58).ToShortDateString()) + " 00:00:00";
                            break;
                    }
                    // As with Previous Month, the range ends on the last day of last month.
                    strEndingDate = Convert.ToString(dtToday.AddDays(-dtToday.Day).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous 3 Months":
                    // This case first moves two months back with AddMonths(-2), keeping today's
                    // day. It then subtracts today's Day to reach the last day of the month before
                    // that, and finally that month's length minus one. On the 10th of August:
                    // AddMonths gives the 10th of June, -10 gives the 31st of May, and -30 gives
                    // the 1st of May, so the range covers May through July.
                    switch (month)
                    {
                        case 1://Jan
                        case 8://Aug
                        case 4://Apr
                        case 6://Jun
                        case 11://Nov
                        case 10://Oct
                            strStatingdate = Convert.ToString((dtToday.AddMonths(-2)).AddDays(-dtToday.Day - 30).ToShortDateString()) + " 00:00:00";
                            break;
                        case 2://Feb
                        case 9://Sep
                        case 7://Jul
                        case 12://Dec
                            // From the month two back, -Day reaches the last day of a 30-day month
                            // (November, June, April or September), so 29 more days reach the 1st.
                            strStatingdate = Convert.ToString((dtToday.AddMonths(-2)).AddDays(-dtToday.Day - 29).ToShortDateString()) + " 00:00:00";
                            break;
                        case 3://Mar
                            // For March, two months back is January, and -Day reaches the 31st of
                            // December; 30 more days reach the 1st of December.
                            strStatingdate = Convert.ToString((dtToday.AddMonths(-2)).AddDays(-dtToday.Day - 30).ToShortDateString()) + " 00:00:00";
                            break;
                        case 5://May
                            // For May, two months back is March, and -Day reaches the last day of
                            // February; 28 or 27 more days reach the 1st.
                            if (year_chk1)
                                strStatingdate = Convert.ToString((dtToday.AddMonths(-2)).AddDays(-dtToday.Day - 28).ToShortDateString()) + " 00:00:00";
                            else
                                strStatingdate = Convert.ToString((dtToday.AddMonths(-2)).AddDays(-dtToday.Day - 27).ToShortDateString()) + " 00:00:00";
                            break;
                    }
                    strEndingDate = Convert.ToString(dtToday.AddDays(-dtToday.Day).ToShortDateString()) + " 23:59:59";
                    break;
                case "Previous Quarter":
                    // FindQuarterOfYear gives how many months back the previous quarter's first
                    // month lies. The day is moved to the 1st first, then the months back. The end
                    // is three months on from that 1st, less a day. Example: 15 May gives 1 May,
                    // then 1 Jan; the end is 1 Apr minus a day, which is 31 Mar.
                    strStatingdate = Convert.ToString(dtToday.AddDays(-dtToday.Day + 1).AddMonths(-(FindQuarterOfYear())).ToShortDateString()) + " 00:00:00";
                    strEndingDate = Convert.ToString(dtToday.AddDays(-dtToday.Day + 1).AddMonths(-(FindQuarterOfYear()) + 3).AddDays(-1).ToShortDateString()) + " 23:59:59";
                    break;
                case "Current Year":
                    // Moving back Month - 1 months reaches January, and moving back Day - 1 days
                    // reaches the 1st.
                    strStatingdate = Convert.ToString((dtToday.AddMonths(-dtToday.Month + 1)).AddDays(-dtToday.Day + 1).ToShortDateString()) + " 00:00:00";
                    break;
                case "Previous Year":
                    // The same steps after AddYears(-1) give the 1st of January of last year.
                    strStatingdate = Convert.ToString((dtToday.AddYears(-1).AddMonths(-dtToday.Month + 1)).AddDays(-dtToday.Day + 1).ToShortDateString()) + " 00:00:00";
                    // Subtracting DayOfYear from today reaches the 31st of December of last year.
                    // On day 45, for example, the offset is -45.
                    strEndingDate = Convert.ToString(dtToday.AddDays(-(dtToday.DayOfYear)).ToShortDateString()) + " 23:59:59";
                    break;
            }
            // Cases that set no end (Today, Current Week, Current Month, Current Year and any
            // unmatched label) end today at 23:59:59. An unmatched label also leaves the start
            // empty.
            strEndingDate = (strEndingDate.Equals(string.Empty) ? dtToday.ToShortDateString() + " 23:59:59" : strEndingDate);
            // Besides being returned, the dates are stored in Publicvalues, where the later steps
            // of the run read them.
            Publicvalues.StartDate = strStatingdate;
            Publicvalues.EndDate = strEndingDate;
            // Returns a fragment of the form "&StartDate=<start>&EndDate=<end>".
            return "&StartDate=" + strStatingdate + "&EndDate=" + strEndingDate;
        }

        /// <summary>
        /// Maps DayOfWeek to a number from 1 to 7, with Sunday as 1 and Saturday as 7; the week
        /// cases above rely on this week start. Thursday, for example, gives 5.
        /// </summary>
        private int FindDayOfWeek()
        {
            int dayofweek = 0;
            DateTime dtToday = DateTime.Now;
            switch (dtToday.DayOfWeek)
            {
                case DayOfWeek.Friday:
                    dayofweek = 6;
                    break;
                case DayOfWeek.Monday:
                    dayofweek = 2;
                    break;
                case DayOfWeek.Saturday:
                    dayofweek = 7;
                    break;
                case DayOfWeek.Sunday:
                    dayofweek = 1;
                    break;
                case DayOfWeek.Thursday:
                    dayofweek = 5;
                    break;
                case DayOfWeek.Tuesday:
                    dayofweek = 3;
                    break;
                case DayOfWeek.Wednesday:
                    dayofweek = 4;
                    break;
                default:
                    break;
            }
            return (dayofweek);
        }

        /// <summary>
        /// Returns how many months before the current month the previous quarter begins. That is
        /// the month's position in its quarter plus 2: month % 3 of 1, 2 or 0 gives position 1, 2
        /// or 3. In August, 8 % 3 = 2 gives 4, so the start is the 1st of April and the end the
        /// 30th of June.
        /// </summary>
        private int FindQuarterOfYear()
        {
            int month = DateTime.Now.Month;
            int quarter = 0;
            switch ((month % 3))
            {
                case 1:
                    quarter = 3;
                    break;
                case 2:
                    quarter = 4;
                    break;
                case 0:
                    quarter = 5;
                    break;
            }
            return (quarter);

        }
        /// <summary>
        /// Builds every dropdown list and the report list. It first runs the seven list loaders,
        /// each of which queries Reports.RptModule for Publicvalues.ReportModule, and then enables
        /// all filter flags. Next it reads the report list from the first table of a query for
        /// sRptModuleName. Finally it fills the fixed year, relative-date, variance, month and
        /// account-year lists and selects the first entry of each. The fixed lists are assigned to
        /// fields, so no list change events fire for them.
        /// </summary>
        public void LoadData() //data retrieving for Years dropdown button
        {
            // The relative check flag starts off and the date picker on; both are written as
            // fields, so no events fire.
            IsRad_Btnchk = false;
            Is_productdatepkr = true;
            // Counts the tables walked below. Only the first table, seen when the count is 0,
            // feeds the report list.
            int RecordCountClosedPO = 0;
            StartproductId();
            EndproductId();
            Cityvalueid();
            NameUser();
            Organisation_id();
            Title_Id();
            UserDrop();
            ReportUtil();
            // The loaders' selection setters toggle these flags. Setting them all true afterwards
            // leaves every list enabled, whatever the loaders did.
            IsUserEnable = true;
            IsCityEnable = true;
            IsStartProdEnable = true;
            IsEndProdEnable = true;
            IsOraganisationEnable = true;
            IsTitleEnable = true;
            // A fresh list, filled below. It is assigned to the field, so no ReportDataCollection
            // event is raised here.
            reportdatacollection = new List<ReportDetailsModel>();
            Reports objReport = new Reports();            
            foreach (DataTable dt in objReport.RptModule(sRptModuleName, "ReportName", "Asc","1").Tables)
            {
                if (RecordCountClosedPO == 0)
                {
                    ReportinfoList = dt.AsEnumerable().ToList();
                }
                RecordCountClosedPO++;
            }
            // An empty first table, or no tables at all, leaves the report list empty.
            if (ReportinfoList.Count > 0)
            {
                foreach (DataRow item in ReportinfoList)
                {
                    // Each row must have the columns Sno, ReportName, Type, ReportFile and
                    // CardFilter. A missing column throws, and the constructor's catch logs it.
                    reportdatacollection.Add(new ReportDetailsModel
                    {
                        EventSerialNumber = item["Sno"].ToString(),
                        EventReportName = item["ReportName"].ToString(),
                        EventReportType = item["Type"].ToString(),
                        EventReportFile = item["ReportFile"].ToString(),
                        EventCardFilter = item["CardFilter"].ToString()
                    });
                }
            }

            #region "Year Search"
            // The two word entries carry IDs "0" and "1"; the loop below adds numeric years with
            // IDs "2" to "12".
            rptyear = new List<ReportDetailsModel>();
            rptyear.Add(new ReportDetailsModel { YearType = "Current Year", YearTypeID = "0" });
            rptyear.Add(new ReportDetailsModel { YearType = "Previous Year", YearTypeID = "1" });
            int currentyear = System.DateTime.Now.Year;
            int count = 2;
            // The loop makes eleven passes, from count 2 to 12. The first adds this year, each
            // later pass adds the year before, and the last adds the year ten years back.
            while (count <= 12)
            {
                rptyear.Add(new ReportDetailsModel { YearType = currentyear.ToString(), YearTypeID = count.ToString() });
                currentyear--;
                count++;
            }
            SelectedYearType = rptyear.FirstOrDefault();
            #endregion
            #region "Relative Date"

            // Entries appear in the dropdown in this order. The texts must stay identical to
            // CalCulateRelativeDate's case labels.
            rptrelativedate = new List<ReportDetailsModel>();
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Today" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Yesterday" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 2 Days" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 3 Days" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 4 Days" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 5 Days" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 6 Days" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Current Week" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous Week" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 2 Weeks" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 3 Weeks" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Current Month" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous Month" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 2 Months" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous 3 Months" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous Quarter" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Current Year" });
            rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = "Previous Year" });
            SelectedRealtiveDate = rptrelativedate.FirstOrDefault();
            #endregion

            #region "Variance Type"
            // The first entry, "+", becomes the default selection.
            rptVarianceType = new List<ReportDetailsModel>();
            rptVarianceType.Add(new ReportDetailsModel { VarianceTypeName = "+", VarianceTypeID = "1" });
            rptVarianceType.Add(new ReportDetailsModel { VarianceTypeName = "-", VarianceTypeID = "2" });
            SelectedVarianceType = rptVarianceType.FirstOrDefault();
            #endregion
            #region "Month Search"
            // The two word entries use their own text as ID, so SaveExecuted can tell them apart
            // from month numbers.
            rptMonth = new List<ReportDetailsModel>();
            rptMonth.Add(new ReportDetailsModel { MonthType = "Current Month", MonthTypeID = "Current Month" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Previous Month", MonthTypeID = "Previous Month" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Jan", MonthTypeID = "1" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Feb", MonthTypeID = "2" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Mar", MonthTypeID = "3" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Apr", MonthTypeID = "4" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "May", MonthTypeID = "5" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Jun", MonthTypeID = "6" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Jul", MonthTypeID = "7" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Aug", MonthTypeID = "8" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Sep", MonthTypeID = "9" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Oct", MonthTypeID = "10" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Nov", MonthTypeID = "11" });
            rptMonth.Add(new ReportDetailsModel { MonthType = "Dec", MonthTypeID = "12" });
            SelectedMonthType = rptMonth.FirstOrDefault();

            #endregion

            #region "Account Year Search"

            // Builds the text "Y-10,...,Y," for the last eleven years, where Y is the current
            // year.
            StringBuilder result = new StringBuilder();
            string years = string.Empty;
            for (int Year = DateTime.Now.Year - 10; Year <= DateTime.Now.Year; Year++)
            {
                result.Append(string.Concat(Year, ","));
            }
            // TrimEnd() with no arguments removes only white space, so the trailing comma stays.
            // The Split with RemoveEmptyEntries then drops the empty piece after that comma.
            years = result.ToString().TrimEnd();
            string[] yearss = years.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Reversing puts the current year first, right after the two word entries.
            Array.Reverse(yearss);
            Acctrptyear = new List<ReportDetailsModel>();
            Acctrptyear.Add(new ReportDetailsModel { AccountYearType = "Current Year" });
            Acctrptyear.Add(new ReportDetailsModel { AccountYearType = "Previous Year" });
            foreach (string item in yearss)
            {
                Acctrptyear.Add(new ReportDetailsModel { AccountYearType = item });
            }
            SelectedAcctYeartype = Acctrptyear.FirstOrDefault();
            #endregion
        }
        private void ReportUtil()
        {

        }
        /// <summary>
        /// Rebuilds the range-end list from a fresh RptModule DataSet for
        /// Publicvalues.ReportModule. The list starts with "Please Select" and never gets an "All"
        /// entry. In the Cards module the RptCardFilter letter picks the table: D index 8, V 9, G
        /// 11, S 10, A 13, B 7, Z 12. Outside Cards, table index 7 is used except for
        /// Administrator, Transactions and Support Tables, which keep only "Please Select".
        /// </summary>
        private void EndproductId()
        {
            rpt_endprodid = null;
            rpt_endprodid = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");
            // The placeholder goes in first, so it becomes the default selection and
            // FirstOrDefault never returns null.
            rpt_endprodid.Add(new ReportDetailsModel { EndProdId = "Please Select", EndProdIdNum = "Please Select" });
            if (Publicvalues.ReportModule == "Cards")
            {
                if (Publicvalues.RptCardFilter == "D")
                {
                    // Each filter branch copies AcctNum into EndProdId and AcctName into
                    // EndProdIdNum, the same columns the start list uses, so start and end entries
                    // line up.
                    foreach (DataRow item in ds.Tables[8].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "V")
                {
                    foreach (DataRow item in ds.Tables[9].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "G")
                {
                    foreach (DataRow item in ds.Tables[11].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "S")
                {
                    foreach (DataRow item in ds.Tables[10].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "A")
                {
                    foreach (DataRow item in ds.Tables[13].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "B")
                {
                    foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "Z")
                {
                    foreach (DataRow item in ds.Tables[12].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.ReportModule == "")
                {
                    foreach (DataRow item in ds.Tables[2].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["City"].ToString(),
                            EndProdIdNum = item["City"].ToString()
                        });

                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.ReportModule != "" && Publicvalues.ReportModule != "Support Tables")
                {
                    // Within the Cards module, a filter letter not listed above, including an
                    // empty one, falls to this branch and reads table index 7.
                    foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
            }
            else
            {
                // Outside Cards the filter letter is cleared, so a letter left from a Cards report
                // does not stay in Publicvalues.
                Publicvalues.RptCardFilter = "";
                if (Publicvalues.ReportModule == "")
                {
                    foreach (DataRow item in ds.Tables[4].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["City"].ToString(),
                            EndProdIdNum = item["City"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                }
                else if (Publicvalues.ReportModule != "" && Publicvalues.ReportModule != "Administrator" && Publicvalues.ReportModule != "Transactions" && Publicvalues.ReportModule != "Support Tables")
                {
                    // Every AcctNum row is kept here, "Global Card" included.
                    foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedEndProdId = rpt_endprodid.FirstOrDefault();
                    InvokePropertyChanged("endId");
                }
            }
            // Raised on every path, including those that leave only "Please Select".
            InvokePropertyChanged("endId");
        }
        /// <summary>
        /// Uses the same table choice as EndproductId, with two differences. An "All" entry is
        /// added after "Please Select" only when the chosen table has rows, and outside Cards table
        /// index 7 is used only when it has rows. When no branch applies, the list holds only
        /// "Please Select" and the current selection is left unchanged.
        /// </summary>
        private void StartproductId()
        {
            rpt_startprodid = null;
            rpt_startprodid = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");
            rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "Please Select", StartProdIdNum = "Please Select" });
            if (Publicvalues.ReportModule == "Cards")
            {
                if (Publicvalues.RptCardFilter == "D")
                {
                    // "All" is offered only when there are ids for it to cover; the selection is
                    // reset to "Please Select" either way.
                    if (ds.Tables[8].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[8].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                } 
                else if (Publicvalues.RptCardFilter == "V")
                {
                    if (ds.Tables[9].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[9].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "G")
                {
                    if (ds.Tables[11].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[11].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "S")
                {
                    if (ds.Tables[10].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[10].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "A")
                {
                    if (ds.Tables[13].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[13].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "B")
                {
                    if (ds.Tables[7].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.RptCardFilter == "Z")
                {
                    if (ds.Tables[12].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[12].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.ReportModule == "")
                {
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                        foreach (DataRow item in ds.Tables[2].AsEnumerable().ToList())
                        {
                            rpt_startprodid.Add(new ReportDetailsModel
                            {
                                StartProdId = item["AcctNum"].ToString(),
                                StartProdIdNum = item["AcctName"].ToString()
                            });
                        }
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.ReportModule != "" && Publicvalues.ReportModule != "Support Tables" && ds.Tables[7].Rows.Count > 0)
                {
                    // Reached in Cards for an unlisted filter letter, and only when table index 7
                    // has rows.
                    rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                    foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                    {
                        rpt_startprodid.Add(new ReportDetailsModel
                        {
                            StartProdId = item["AcctNum"].ToString(),
                            StartProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
            }
            else
            {
                // Cleared here as in EndproductId, so a Cards letter does not outlive a switch to
                // another module.
                Publicvalues.RptCardFilter = "";
                if (Publicvalues.ReportModule == "")
                {
                    // With an empty module name the start list holds City values from table index
                    // 4 and has no "All" entry.
                    foreach (DataRow item in ds.Tables[4].AsEnumerable().ToList())
                    {
                        rpt_startprodid.Add(new ReportDetailsModel
                        {
                            StartProdId = item["City"].ToString(),
                            StartProdIdNum = item["City"].ToString()
                        });
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                }
                else if (Publicvalues.ReportModule !="Administrator"  && Publicvalues.ReportModule != "Support Tables" && Publicvalues.ReportModule != "Transactions" && ds.Tables[7].Rows.Count > 0)
                {
                    // The "All" entry is inserted ahead of the account rows, right after the
                    // placeholder.
                    rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                    foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                    {
                        rpt_startprodid.Add(new ReportDetailsModel
                        {
                            StartProdId = item["AcctNum"].ToString(),
                            StartProdIdNum = item["AcctName"].ToString()
                        });
                    }
                    SelectedStartProdId = rpt_startprodid.FirstOrDefault();
                    InvokePropertyChanged("startId");
                }
            }
            InvokePropertyChanged("startId");
        }
        /// <summary>
        /// Rebuilds the city list from table index 4 of a fresh DataSet. "Please Select" and "All"
        /// always come first, even when the table is empty. The selection is reset to "Please
        /// Select", which also sets the user, organisation and title flags to enabled through the
        /// SelectedCity setter.
        /// </summary>
        private void Cityvalueid()
        {
            rpt_city = new List<ReportDetailsModel>();


            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");


            rpt_city.Add(new ReportDetailsModel { City = "Please Select" });
            rpt_city.Add(new ReportDetailsModel { City = "All" });


            foreach (DataRow item in ds.Tables[4].AsEnumerable().ToList())
            {
                rpt_city.Add(new ReportDetailsModel
                {
                    City = item["City"].ToString()
                });
            }
            SelectedCity = rpt_city.FirstOrDefault();
            InvokePropertyChanged("Cityid");
        }

        /// <summary>
        /// Rebuilds the organisation list from column Organization of table index 5, with "Please
        /// Select" and "All" always first. The reset to "Please Select" sets the user, city and
        /// title flags to enabled.
        /// </summary>
        private void Organisation_id()
        {
            rpt_organisation = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");
            rpt_organisation.Add(new ReportDetailsModel { Organisation = "Please Select" });
            rpt_organisation.Add(new ReportDetailsModel { Organisation = "All" });
            foreach (DataRow item in ds.Tables[5].AsEnumerable().ToList())
            {
                rpt_organisation.Add(new ReportDetailsModel
                {
                    Organisation = item["Organization"].ToString()
                });
            }
            SelectedOrganisation = rpt_organisation.FirstOrDefault();
            InvokePropertyChanged("Organisationid");
        }
        /// <summary>
        /// Rebuilds the name list from column Name of table index 3, with "Please Select" and "All"
        /// always first. The reset to "Please Select" sets the city, organisation and title flags
        /// to enabled.
        /// </summary>
        private void NameUser()
        {
            rpt_nameusers = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");
            rpt_nameusers.Add(new ReportDetailsModel { NameUser = "Please Select" });
            rpt_nameusers.Add(new ReportDetailsModel { NameUser = "All" });

            foreach (DataRow item in ds.Tables[3].AsEnumerable().ToList())
            {
                rpt_nameusers.Add(new ReportDetailsModel
                {
                    NameUser = item["Name"].ToString()
                });
            }
            SelectedName = rpt_nameusers.FirstOrDefault();
            InvokePropertyChanged("Nameusers");
        }

        /// <summary>
        /// Rebuilds the user list from column UserName of table index 2, with "Please Select" and
        /// "All" always first. The reset selection changes no flags.
        /// </summary>
        private void UserDrop()
        {
            rpt_userid = new List<ReportDetailsModel>();

            #region "Binding User ID "
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");
            rpt_userid.Add(new ReportDetailsModel { UserDropName = "Please Select" });
            rpt_userid.Add(new ReportDetailsModel { UserDropName = "All" });
            foreach (DataRow item in ds.Tables[2].AsEnumerable().ToList())
            {
                rpt_userid.Add(new ReportDetailsModel
                {
                    UserDropName = item["UserName"].ToString()
                });
            }
            #endregion
            SelectedUserDrop = rpt_userid.FirstOrDefault();
            InvokePropertyChanged("Userid");
        }

        /// <summary>
        /// Rebuilds the title list from table index 6. Its reset to "Please Select" sets the user,
        /// organisation and city flags to enabled.
        /// </summary>
        private void Title_Id()
        {
            rpt_title = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");
            rpt_title.Add(new ReportDetailsModel { Title = "Please Select" });

            // "All" is added only when there are titles to cover.
            if (ds.Tables[6].Rows.Count > 0)
            {
                rpt_title.Add(new ReportDetailsModel { Title = "All" });
                foreach (DataRow item in ds.Tables[6].AsEnumerable().ToList())
                {
                    rpt_title.Add(new ReportDetailsModel
                    {
                        Title = item["Title"].ToString()
                    });
                }
            }
            SelectedTitle = rpt_title.FirstOrDefault();
            InvokePropertyChanged("Titleid");
        }
        /// <summary>
        /// Runs for GenrateReportCommand. It needs a chosen report, then branches on the report's
        /// type code alone, so the same code in different modules gets the same checks. Each branch
        /// validates the dropdowns or dates, showing a message and returning on failure. It writes
        /// account numbers, dates, years or filters to Publicvalues, and when every check passes a
        /// new CrViewer is created and shown. Types with no checks, including "0", go straight to
        /// the viewer.
        /// </summary>
        public void SaveExecuted()
        {
            // The property returns the same backing field that the branches below read.
            if (SelectedReportDataCollection == null)
            {
                MessageBox.Show(PhoenixSQL.Properties.Resources.ReportAnyReport, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            try
            {

                // Cleared so a relative-date label from an earlier run is not reused; only
                // branches in relative mode set it again.
                Publicvalues.SwitchCase = "";
                if (selectedReportDataCollection.EventReportType == "0")//Current Account Summary
                {
                }
                else if (selectedReportDataCollection.EventReportType == "1")//Account Summary By Accountid
                {
                    // Range check shared by several types. It fails when the start is "Please
                    // Select", or when the start is a real id and the end is still "Please
                    // Select". An "All" start passes with any end.
                    if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                    {
                        MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    // Only the branches that use these Publicvalues fields overwrite them; other
                    // branches leave the values from the last run in place.
                    Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                    Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                    // Only the text before the first comma is kept for each id; an id without a
                    // comma is kept whole.
                    string[] arrval = Publicvalues.StartingAccountNumber.Split(',');
                    Publicvalues.StartingAccountNumber = arrval[0].ToString();
                    arrval = Publicvalues.EndingAccountNumber.Split(',');
                    Publicvalues.EndingAccountNumber = arrval[0].ToString();
                }
                else if (selectedReportDataCollection.EventReportType == "2")//Account History
                {
                    if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                    {
                        MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                    Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                    // Type "2" keeps the full id texts without the comma split, and it stores a
                    // month and a year instead of dates.
                    Publicvalues.MonthSearch = SelectedMonthType.MonthTypeID;
                    Publicvalues.YearSearch = SelectedAcctYeartype.AccountYearType.ToString();
                    // The month words become numbers. In January, "Previous Month" gives "12",
                    // because AddMonths(-1) moves into December.
                    if (Publicvalues.MonthSearch == "Current Month")
                    {
                        Publicvalues.MonthSearch = System.DateTime.Now.Month.ToString();
                    }
                    else if (Publicvalues.MonthSearch == "Previous Month")
                    {
                        Publicvalues.MonthSearch = System.DateTime.Now.AddMonths(-1).Month.ToString();
                    }
                    if (Publicvalues.YearSearch == "Current Year")
                    {
                        // With "Previous Month" in January, that month's year is the year before.
                        Publicvalues.YearSearch = (SelectedMonthType.MonthTypeID == "Previous Month" ? System.DateTime.Now.AddMonths(-1) : System.DateTime.Now).Year.ToString();
                    }
                    else if (Publicvalues.YearSearch == "Previous Year")
                    {
                        // A picked numeric year passes through unchanged.
                        Publicvalues.YearSearch = (System.DateTime.Now.Year - 1).ToString();
                    }
                }
                else if (selectedReportDataCollection.EventReportType == "3")//Account Variance Report
                {
                    // Rrelativechecked is "1" after the relative radio is chosen and "0" after the
                    // standard one, because each radio setter writes it.
                    if (Publicvalues.Rrelativechecked == "1")
                    {
                        if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                        {
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                        Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                        Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                        // The selected relative label drives CalCulateRelativeDate, which fills
                        // Publicvalues.StartDate and EndDate.
                        Publicvalues.SwitchCase = SelectedRealtiveDate.RelativeDateType.ToString();
                        string[] arrval = Publicvalues.StartingAccountNumber.Split(',');
                        Publicvalues.StartingAccountNumber = arrval[0].ToString();
                        arrval = Publicvalues.EndingAccountNumber.Split(',');
                        Publicvalues.EndingAccountNumber = arrval[0].ToString();
                        CalCulateRelativeDate();
                    }
                    else
                    {
                        // With either date missing, the run uses today from midnight to now, skips
                        // the id check and stores the ids without the comma split.
                        if ((ReportDetailsModel.StartingDate == null || ReportDetailsModel.EndingDate == null) )
                        {
                            Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                            Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                            Publicvalues.StartDate = System.DateTime.Today.ToString();
                            Publicvalues.EndDate = System.DateTime.Now.ToString();
                        }
                        else if (Convert.ToDateTime(ReportDetailsModel.StartingDate.ToString()) < Convert.ToDateTime(ReportDetailsModel.EndingDate.ToString()))
                        {
                            // Reached when the start parsed as earlier than the end.
                            // Convert.ToDateTime uses the thread culture set in the constructor:
                            // equal times fail the test, and unparsable text throws into the
                            // catch. The id check still applies here.
                            if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                            {
                                MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return;
                            }
                            Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                            Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                            string[] arrval = Publicvalues.StartingAccountNumber.Split(',');
                            Publicvalues.StartingAccountNumber = arrval[0].ToString();
                            arrval = Publicvalues.EndingAccountNumber.Split(',');
                            Publicvalues.EndingAccountNumber = arrval[0].ToString();
                            // The picked texts go to Publicvalues unchanged, not the parsed
                            // DateTime values.
                            Publicvalues.StartDate = ReportDetailsModel.StartingDate.ToString();
                            Publicvalues.EndDate = ReportDetailsModel.EndingDate.ToString();
                        }
                        else
                        {
                            // A start that is not before the end shows this message, and no viewer
                            // opens.
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ReportStartDateEndDate, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }

                }
                else if (selectedReportDataCollection.EventReportType == "4")//Account Type Summary
                {
                    // Type "4" uses the same range check and comma split as type "1".
                    if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                    {
                        MessageBox.Show(Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                    Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                    string[] arrval = Publicvalues.StartingAccountNumber.Split(',');
                    Publicvalues.StartingAccountNumber = arrval[0].ToString();
                    arrval = Publicvalues.EndingAccountNumber.Split(',');
                    Publicvalues.EndingAccountNumber = arrval[0].ToString();
                    // Type "4" reads the general year list, not the account-year list. The word
                    // entries become year numbers; "Previous Year", for example, becomes this year
                    // minus one.
                    Publicvalues.YearSearch = SelectedYearType.YearType.ToString();
                    if (Publicvalues.YearSearch == "Current Year")
                    {
                        Publicvalues.YearSearch = System.DateTime.Now.Year.ToString();
                    }
                    else if (Publicvalues.YearSearch == "Previous Year")
                    {
                        Publicvalues.YearSearch = (System.DateTime.Now.Year - 1).ToString();
                    }
                }
                else if (selectedReportDataCollection.EventReportType == "6")//Site Activity By Date
                {
                    // Type "6" needs only a date range. Relative mode computes it; otherwise the
                    // picked dates are checked as for type "3", without ids.
                    if (Publicvalues.Rrelativechecked == "1")
                    {
                        Publicvalues.SwitchCase = SelectedRealtiveDate.RelativeDateType.ToString();
                        CalCulateRelativeDate();
                    }
                    else
                    {
                        // A missing date falls back to today from midnight to now.
                        if ((ReportDetailsModel.StartingDate == null || ReportDetailsModel.EndingDate == null))
                        {
                            Publicvalues.StartDate = System.DateTime.Today.ToString();
                            Publicvalues.EndDate = System.DateTime.Now.ToString();
                        }
                        else if (Convert.ToDateTime(ReportDetailsModel.StartingDate.ToString()) < Convert.ToDateTime(ReportDetailsModel.EndingDate.ToString()))
                        {
                            Publicvalues.StartDate = ReportDetailsModel.StartingDate.ToString();
                            Publicvalues.EndDate = ReportDetailsModel.EndingDate.ToString();
                        }
                        else
                        {
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ReportStartDateEndDate, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }
                }
                else if (selectedReportDataCollection.EventReportType == "7")//Product Server Sync
                {
                    // Publicvalues.Year receives the selected year text as it is. No selection is
                    // validated for this type.
                    Publicvalues.Year = SelectedYearType.YearType.ToString();
                    if (Publicvalues.YearSearch == "Current Year")
                    {
                        Publicvalues.YearSearch = System.DateTime.Now.Year.ToString();
                    }
                    else if (Publicvalues.YearSearch == "Previous Year")
                    {
                        Publicvalues.YearSearch = (System.DateTime.Now.Year - 1).ToString();
                    }
                }
                else if (selectedReportDataCollection.EventReportType == "8")//Site Alarm History
                {
                    // In relative mode, type "8" checks the id range first, then the ValidateView
                    // callback, then the numeric limits. Values are stored only after all of these
                    // pass.
                    if (Publicvalues.Rrelativechecked == "1")
                    {
                        if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                        {
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                        // When the callback returns false, the run returns without a message from
                        // this branch.
                        if (ValidateView())
                        {
                            // The variance must convert to a number from 0 to 1 inclusive: "0.5"
                            // passes and "1.5" shows the message. A value that does not convert
                            // throws into the catch below.
                            if (Convert.ToDouble(ReportDetailsModel.Variance) < 0 || Convert.ToDouble(ReportDetailsModel.Variance) > 1)
                            {
                                MessageBox.Show("Variance Threshold % should be between (0.01 - 1.00%) ", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return;
                            }
                            // Gallons must be from 0 to 130 inclusive, with the same conversion
                            // rule.
                            if (Convert.ToDouble(ReportDetailsModel.Gallons) < 0 || Convert.ToDouble(ReportDetailsModel.Gallons) > 130)
                            {
                                MessageBox.Show("Gallons should be between (0 - 130) ", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return;
                            }
                            Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                            Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                            // SwitchCase is set before CalCulateRelativeDate, which reads it.
                            Publicvalues.SwitchCase = SelectedRealtiveDate.RelativeDateType.ToString();
                            string[] arrval = Publicvalues.StartingAccountNumber.Split(',');
                            Publicvalues.StartingAccountNumber = arrval[0].ToString();
                            arrval = Publicvalues.EndingAccountNumber.Split(',');
                            Publicvalues.EndingAccountNumber = arrval[0].ToString();
                            CalCulateRelativeDate();
                            // Stores "1" or "2" from the variance list, together with the raw
                            // variance and gallon values.
                            Publicvalues.VarianceType = SelectedVarianceType.VarianceTypeID.ToString();
                            Publicvalues.VariancePercent = ReportDetailsModel.Variance;
                            Publicvalues.Gallonsvalue = ReportDetailsModel.Gallons;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In standard mode with a date missing, type "8" uses today from midnight
                        // to now and runs no id, callback or limit checks.
                        if ((ReportDetailsModel.StartingDate == null || ReportDetailsModel.EndingDate == null) )
                        {
                            Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                            Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                            Publicvalues.StartDate = System.DateTime.Today.ToString();
                            Publicvalues.EndDate = System.DateTime.Now.ToString();
                        }
                        else if (Convert.ToDateTime(ReportDetailsModel.StartingDate.ToString()) < Convert.ToDateTime(ReportDetailsModel.EndingDate.ToString()))
                        {
                            // With valid dates, the same id check, callback and limits run as in
                            // relative mode, but the picked dates are stored instead of a computed
                            // range.
                            if (SelectedStartProdId.StartProdId.ToString() == "Please Select" || (SelectedStartProdId.StartProdId.ToString() != "All" && SelectedEndProdId.EndProdId.ToString() == "Please Select"))
                            {
                                MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelectStartEndId, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return;
                            }
                            if (ValidateView())
                            {
                                if (Convert.ToDouble(ReportDetailsModel.Variance) < 0 || Convert.ToDouble(ReportDetailsModel.Variance) > 1)
                                {
                                    MessageBox.Show("Variance Threshold % should be between (0.01 - 1.00%) ", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    return;
                                }
                                if (Convert.ToDouble(ReportDetailsModel.Gallons) < 0 || Convert.ToDouble(ReportDetailsModel.Gallons) > 130)
                                {
                                    MessageBox.Show("Gallons should be between (0 - 130) ", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    return;
                                }
                                Publicvalues.StartingAccountNumber = SelectedStartProdId.StartProdId.ToString();
                                Publicvalues.EndingAccountNumber = SelectedEndProdId.EndProdId.ToString();
                                string[] arrval = Publicvalues.StartingAccountNumber.Split(',');
                                Publicvalues.StartingAccountNumber = arrval[0].ToString();
                                arrval = Publicvalues.EndingAccountNumber.Split(',');
                                Publicvalues.EndingAccountNumber = arrval[0].ToString();
                                Publicvalues.StartDate = ReportDetailsModel.StartingDate.ToString();
                                Publicvalues.EndDate = ReportDetailsModel.EndingDate.ToString();
                                Publicvalues.VarianceType = SelectedVarianceType.VarianceTypeID.ToString();
                                Publicvalues.VariancePercent = ReportDetailsModel.Variance;
                                Publicvalues.Gallonsvalue = ReportDetailsModel.Gallons;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // A start that is not before the end stops the run with a message.
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ReportStartDateEndDate, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }
                }
                else if (selectedReportDataCollection.EventReportType == "9")//Login History
                {
                    // Type "9" builds its dates like type "6" and then, on every path that gets
                    // past the date checks, sets Publicvalues.Rptvaruser to "All".
                    if (Publicvalues.Rrelativechecked == "1")
                    {
                        Publicvalues.SwitchCase = SelectedRealtiveDate.RelativeDateType.ToString();
                        CalCulateRelativeDate();
                    }
                    else
                    {
                        if ((ReportDetailsModel.StartingDate == null || ReportDetailsModel.EndingDate == null))
                        {
                            Publicvalues.StartDate = System.DateTime.Today.ToString();
                            Publicvalues.EndDate = System.DateTime.Now.ToString();
                        }
                        else if (Convert.ToDateTime(ReportDetailsModel.StartingDate.ToString()) < Convert.ToDateTime(ReportDetailsModel.EndingDate.ToString()))
                        {
                            Publicvalues.StartDate = ReportDetailsModel.StartingDate.ToString();
                            Publicvalues.EndDate = ReportDetailsModel.EndingDate.ToString();
                        }
                        else
                        {
                            MessageBox.Show(PhoenixSQL.Properties.Resources.ReportStartDateEndDate, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }
                    Publicvalues.Rptvaruser = "All";

                }
                else if (selectedReportDataCollection.EventReportType == "10")//Login History
                {
                    // At least one of the four filters must be chosen. The check reads the backing
                    // fields, which hold the same objects as the properties.
                    if (Selected_Name.NameUser == "Please Select" && Selected_City.City == "Please Select" && Selected_Organisation.Organisation == "Please Select" && Selected_Title.Title == "Please Select")
                    {
                        MessageBox.Show(PhoenixSQL.Properties.Resources.ReportSelect, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    // The first "All" found wins, checked in the order name, city, organisation,
                    // title. That filter is sent as "All" and the others as "Please Select". Next,
                    // an IsUser choice (Rptvar "true") sends "Please Select" for every filter.
                    // Otherwise each filter is sent as picked.
                    if (Selected_Name.NameUser == "All")
                    {
                        Publicvalues.RptFirstName = "All";
                        Publicvalues.RptLastName = "All";
                        Publicvalues.RptOrganisation = "Please Select";
                        Publicvalues.RptTitle = "Please Select";
                        Publicvalues.RptCity = "Please Select";
                        Publicvalues.RptUser = false;
                    }
                    else if (Selected_City.City == "All")
                    {
                        Publicvalues.RptFirstName = "Please Select";
                        Publicvalues.RptLastName = "Please Select";
                        Publicvalues.RptOrganisation = "Please Select";
                        Publicvalues.RptTitle = "Please Select";
                        Publicvalues.RptCity = "All";
                        Publicvalues.RptUser = false;
                    }
                    else if (Selected_Organisation.Organisation == "All")
                    {
                        Publicvalues.RptFirstName = "Please Select";
                        Publicvalues.RptLastName = "Please Select";
                        Publicvalues.RptOrganisation = "All";
                        Publicvalues.RptTitle = "Please Select";
                        Publicvalues.RptCity = "Please Select";
                        Publicvalues.RptUser = false;
                    }
                    else if (Selected_Title.Title == "All")
                    {
                        Publicvalues.RptFirstName = "Please Select";
                        Publicvalues.RptLastName = "Please Select";
                        Publicvalues.RptOrganisation = "Please Select";
                        Publicvalues.RptTitle = "All";
                        Publicvalues.RptCity = "Please Select";
                        Publicvalues.RptUser = false;
                    }
                    else if (Publicvalues.Rptvar == "true")
                    {
                        Publicvalues.RptFirstName = "Please Select";
                        Publicvalues.RptLastName = "Please Select";
                        Publicvalues.RptOrganisation = "Please Select";
                        Publicvalues.RptTitle = "Please Select";
                        Publicvalues.RptCity = "Please Select";
                        Publicvalues.RptUser = false;
                    }
                    else
                    {
                        // A chosen name of the form "B, A" is split at its comma: "A", trimmed,
                        // becomes the first name and "B" the last name. A name without a comma has
                        // no second part, so the index throws into the catch and no viewer opens.
                        if (SelectedName.NameUser != "Please Select")
                        {
                            Publicvalues.RptFirstName = SelectedName.NameUser.ToString();
                            string[] arrval1 = Publicvalues.RptFirstName.Split(',');
                            Publicvalues.RptFirstName = arrval1[1].ToString().Trim();
                            Publicvalues.RptLastName = arrval1[0].ToString().Trim();
                        }
                        else
                        {
                            // An unchosen name sends "Please Select" as both the first and the
                            // last name.
                            Publicvalues.RptFirstName = SelectedName.NameUser.ToString();
                            Publicvalues.RptLastName = SelectedName.NameUser.ToString();
                        }
                        // Organisation, title and city are sent as picked, so an unchosen one goes
                        // as "Please Select".
                        Publicvalues.RptOrganisation = Selected_Organisation.Organisation.ToString();
                        Publicvalues.RptTitle = Selected_Title.Title.ToString();
                        Publicvalues.RptCity = SelectedCity.City.ToString();
                        Publicvalues.RptUser = false;
                    }
                }
                // Reached only when no branch returned early. The new CrViewer replaces the
                // reference from the previous run.
                actwnd = new CrViewer();
                actwnd.Show();
            }
            catch (Exception e)
            {
                // Conversion and parse errors, a null ValidateView and similar failures end here.
                // They are logged, and no viewer is shown.
                ExceptionLogging.SaveExceptionToLogXML(e, "reportDetailsViewModel", "SaveExecuted()", 27);
            }
        }
        /// <summary>
        /// Rebuilds both id lists from table index 7 of a fresh DataSet, skipping any row whose
        /// AcctNum is "Global Card". The start list gets "All" after "Please Select"; the end list
        /// does not. When the table is empty, both lists keep only "Please Select" and the
        /// selections are not changed. "startId" and "endId" are raised either way.
        /// </summary>
        private void FillAccountWithoutGlobalCard()
        {
            rpt_startprodid = null;
            rpt_startprodid = new List<ReportDetailsModel>();
            rpt_endprodid = null;
            rpt_endprodid = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");

            rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "Please Select", StartProdIdNum = "Please Select" });
            rpt_endprodid.Add(new ReportDetailsModel { EndProdId = "Please Select", EndProdIdNum = "Please Select" });
            if (ds.Tables[7].Rows.Count > 0)
            {
                rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                {
                    // An exact, case-sensitive text match, so a row with different spelling or
                    // spacing stays in the list.
                    if (item["AcctNum"].ToString() != "Global Card")
                    {
                        rpt_startprodid.Add(new ReportDetailsModel
                        {
                            StartProdId = item["AcctNum"].ToString(),
                            StartProdIdNum = item["AcctName"].ToString()
                        });
                    }
                }
                // Setting the start selection to "Please Select" also enables the end list through
                // the setter.
                SelectedStartProdId = rpt_startprodid.FirstOrDefault();

                foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                {
                    if (item["AcctNum"].ToString() != "Global Card")
                    {
                        rpt_endprodid.Add(new ReportDetailsModel
                        {
                            EndProdId = item["AcctNum"].ToString(),
                            EndProdIdNum = item["AcctName"].ToString()
                        });
                    }
                }
                SelectedEndProdId = rpt_endprodid.FirstOrDefault();
            }
            InvokePropertyChanged("startId");
            InvokePropertyChanged("endId");
        }

        /// <summary>
        /// Works the same as FillAccountWithoutGlobalCard, except that every row of table index 7
        /// is kept, "Global Card" included.
        /// </summary>
        private void FillAccountWithGlobalCard()
        {
            rpt_startprodid = null;
            rpt_startprodid = new List<ReportDetailsModel>();
            rpt_endprodid = null;
            rpt_endprodid = new List<ReportDetailsModel>();
            DataSet ds = new DataSet();
            Reports objReport = new Reports();
            ds = objReport.RptModule(Publicvalues.ReportModule, "ReportName", "Asc","1");

            rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "Please Select", StartProdIdNum = "Please Select" });
            rpt_endprodid.Add(new ReportDetailsModel { EndProdId = "Please Select", EndProdIdNum = "Please Select" });
            if (ds.Tables[7].Rows.Count > 0)
            {
                rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });

                foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                {
                    rpt_startprodid.Add(new ReportDetailsModel
                    {
                        StartProdId = item["AcctNum"].ToString(),
                        StartProdIdNum = item["AcctName"].ToString()
                    });
                }
                SelectedStartProdId = rpt_startprodid.FirstOrDefault();

                foreach (DataRow item in ds.Tables[7].AsEnumerable().ToList())
                {
                    rpt_endprodid.Add(new ReportDetailsModel
                    {
                        EndProdId = item["AcctNum"].ToString(),
                        EndProdIdNum = item["AcctName"].ToString()
                    });
                }
                SelectedEndProdId = rpt_endprodid.FirstOrDefault();
            }
            InvokePropertyChanged("startId");
            InvokePropertyChanged("endId");
        }
        #endregion



        #region "Command Handler"

        /// <summary>
        /// Created on first read and cached, so the view always gets the same DelegateCommand,
        /// which runs SaveExecuted.
        /// </summary>
        public ICommand GenrateReportCommand
        {
            get
            {
                if (genratereportCommand == null)
                {
                    genratereportCommand = new DelegateCommand(SaveExecuted);
                }
                return genratereportCommand;
            }
        }
        #endregion
        #region "Constructor"
        /// <summary>
        /// Sets a month/day/year short date pattern on the current thread, captures the module
        /// name, creates the model and loads every list. It then sets the default standard date
        /// range and selects gross. Any exception is logged and swallowed.
        /// </summary>
        public reportDetailsViewModel()
        {
            try
            {
                // The copy of the current culture keeps its other settings; only the short date
                // pattern and separator change. ToShortDateString then gives two-digit
                // month/day/year texts, and Convert.ToDateTime reads them back the same way. Only
                // this thread's culture changes.
                CultureInfo Culture = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                Culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                Culture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = Culture;

                // Publicvalues.ReportModule must already hold the module name here, because
                // LoadData reads it straight away.
                sRptModuleName = Publicvalues.ReportModule;
                ReportDetailsModel = new ReportDetailsModel();
                reportdatacollection = new List<ReportDetailsModel>();
                // LoadData replaces the list assigned just above with a new list of its own.
                LoadData();
                tempreportdatacollection = new List<ReportDetailsModel>();
                // Reference assignment: from here on both properties point to the report list
                // built by LoadData.
                tempreportdatacollection = reportdatacollection;

                // Same default range that a report selection sets: yesterday at 12:00 AM to today
                // at 11:59 PM.
                ReportDetailsModel.StartingDate = DateTime.Now.AddDays(-1).ToShortDateString() + " 12:00 AM";
                ReportDetailsModel.EndingDate = DateTime.Now.ToShortDateString() + " 11:59 PM";

                // Starting on gross sets Publicvalues.RptGross to "0" and clears IsNet.
                IsGross = true;
               
            }
            catch (Exception ex)
            {
                // If LoadData fails partway, the lists it has not reached stay null, and a later
                // report selection then throws into that setter's own catch.
                ExceptionLogging.SaveExceptionToLogXML(ex, "reportDetailsViewModel","reportDetailsViewModel()",26);
            }
        }
        #endregion

        #region INPC Members   

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name. Callers pass literal names, so each one must
        /// match a public property for bound controls to refresh.
        /// </summary>
        protected void InvokePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion     
    }
}
