/*
 * Holds the values behind a report's details and filter screen as string and bool properties for a
 * view to bind to. Each property reads and writes one private field, and its setter passes the
 * property's own name to OnPropertyChanged, so bound controls refresh when code assigns a new
 * value. No setter checks, converts or compares its value. No property reads another, so they can
 * be set in any order, and a pair such as a name and its ID has to be assigned separately.
 */
namespace PhoenixSQL.Model
{
    using System.ComponentModel;
    using System.Windows.Controls;

    /// <summary>
    /// ReportDetailsModel implements INotifyPropertyChanged
    /// </summary>
    internal class ReportDetailsModel : INotifyPropertyChanged
    {
        #region Fields
        // Yeat all values are reterived and binded

        string eventYear;
        /// <summary>
        /// Field and property names do not always match: eventMonth is read and written only by
        /// MonthType, as eventYear is by YearType and eventendtext by EndText.
        /// </summary>
        string eventMonth;
        string accountYearType;
        string eventYearID;
        string eventMonthID;
        /// <summary>
        /// Backs EventReportName only; ReportName keeps its own value in evreportname, so setting
        /// one leaves the other and its bound controls unchanged.
        /// </summary>
        string eventReportName;
        string eventReportType;
        /// <summary>
        /// Dates and statuses are kept as plain strings with no parsing, so a bound control shows
        /// whatever format the caller wrote.
        /// </summary>
        string eventreportdate;
        string eventreportstatus;
        /// <summary>
        /// Start and end product IDs each have a second string for the number form; nothing here
        /// keeps a pair such as StartProdId and StartProdIdNum in step.
        /// </summary>
        string eventstartprodid;
        string eventstartprodidnum;
        string eventendprodid;
        string eventendprodidnum;
        string eventstartdate;
        string eventenddate;
        string eventReportfile;
        string eventserialnumber;
        string eventcardfilter;
        /// <summary>
        /// A bool field starts false, so IsSiteSelected reads false until it is assigned.
        /// </summary>
        bool isSiteSelected;
        string eventrelativedate;
        string eventrelativedateID;
        string eventVarianceTypeName;
        string eventVarianceTypeID;
        string eventnameuser;
        string eventTitle;
        string eventCity;
        string eventOrganisation;
        string eventuserdrop;
        string eventtesttext;
        string eventendtext;
        string eventReportModuleName;

        /// <summary>
        /// Variance and Gallons are strings and are not checked as numbers; an empty or non-numeric
        /// value is stored as given.
        /// </summary>
        string variance;
        string gallons;
        bool isReportSelected;
        string evreportname;

        #endregion Fields

        #region Events

        /// <summary>
        /// Vailue changed event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Like every property here, a plain field wrapper: the getter returns the field and the
        /// setter stores the value, then raises the change.
        /// </summary>
        public string EndText
        {
            get
            {
                return eventendtext;
            }
            set
            {
                eventendtext = value;
                // The string must equal the property name exactly; a misspelt name raises no
                // error, but bindings to EndText would not refresh.
                this.OnPropertyChanged("EndText");
            }
        }

        public string TestText
        {
            get
            {
                return eventtesttext;
            }
            set
            {
                eventtesttext = value;
                this.OnPropertyChanged("TestText");
            }
        }
        // Used to bind the starting date
        public string StartingDate
        {
            get
            {
                return eventstartdate;
            }
            set
            {
                eventstartdate = value;
                this.OnPropertyChanged("StartingDate");
            }
        }
        // Used to bind the Ending date
        public string EndingDate
        {
            get
            {
                return eventenddate;
            }
            set
            {
                eventenddate = value;
                this.OnPropertyChanged("EndingDate");
            }
        }

        /// <summary>
        /// NameUser and UserDropName use separate fields, so assigning one does not change what the
        /// other returns.
        /// </summary>
        public string NameUser
        {
            get
            {
                return eventnameuser;
            }
            set
            {
                eventnameuser = value;
                this.OnPropertyChanged("NameUser");
            }
        }

        public string City
        {
            get
            {
                return eventCity;
            }
            set
            {
                eventCity = value;
                this.OnPropertyChanged("City");
            }
        }

        public string UserDropName
        {
            get
            {
                return eventuserdrop;
            }
            set
            {
                eventuserdrop = value;
                this.OnPropertyChanged("UserDropName");
            }
        }

        public string Organisation
        {
            get
            {
                return eventOrganisation;
            }
            set
            {
                eventOrganisation = value;
                this.OnPropertyChanged("Organisation");
            }
        }

        public string Title
        {
            get
            {
                return eventTitle;
            }
            set
            {
                eventTitle = value;
                this.OnPropertyChanged("Title");
            }
        }

        // Used to bind the Start product Id
        public string StartProdId
        {
            get
            {
                return eventstartprodid;
            }
            set
            {
                eventstartprodid = value;
                this.OnPropertyChanged("StartProdId");
            }
        }

        // Used to bind the Start product Id with Num
        public string StartProdIdNum
        {
            get
            {
                return eventstartprodidnum;
            }
            set
            {
                eventstartprodidnum = value;
                this.OnPropertyChanged("StartProdIdNum");
            }
        }

        // Used to bind the End product Id
        public string EndProdId
        {
            get
            {
                return eventendprodid;
            }
            set
            {
                eventendprodid = value;
                this.OnPropertyChanged("EndProdId");
            }
        }

        // Used to bind the End product Id with Num
        public string EndProdIdNum
        {
            get
            {
                return eventendprodidnum;
            }
            set
            {
                eventendprodidnum = value;
                this.OnPropertyChanged("EndProdIdNum");
            }
        }

        // used to bind the Year
        public string YearType
        {
            get
            {
                // YearType returns eventYear, the only field it uses.
                return this.eventYear;
            }
            set
            {
                // No comparison with the old value is made, so assigning the same year again still
                // raises PropertyChanged.
                this.eventYear = value;
                this.OnPropertyChanged("YearType");
            }
        }

        // used to bind the Month
        public string MonthType
        {
            get
            {
                return this.eventMonth;
            }
            set
            {
                this.eventMonth = value;
                this.OnPropertyChanged("MonthType");
            }
        }

        // used to bind the Account Year
        public string AccountYearType
        {
            get
            {
                return this.accountYearType;
            }
            set
            {
                this.accountYearType = value;
                this.OnPropertyChanged("AccountYearType");
            }
        }

        // used to bind the Year ID
        public string YearTypeID
        {
            // The ID and its display text are held apart: assigning YearType leaves YearTypeID
            // unchanged, so a caller changing the year sets both.
            get
            {
                return this.eventYearID;
            }
            set
            {
                this.eventYearID = value;
                this.OnPropertyChanged("YearTypeID");
            }
        }

        // used to bind the Month ID
        public string MonthTypeID
        {
            get
            {
                return this.eventMonthID;
            }
            set
            {
                this.eventMonthID = value;
                this.OnPropertyChanged("MonthTypeID");
            }
        }

        // used to bind the RelativeDate
        public string RelativeDateType
        {
            get
            {
                return this.eventrelativedate;
            }
            set
            {
                this.eventrelativedate = value;
                this.OnPropertyChanged("RelativeDateType");
            }
        }

        // used to bind the RelativeDate ID
        public string RelativeDateTypeID
        {
            get
            {
                return this.eventrelativedateID;
            }
            set
            {
                this.eventrelativedateID = value;
                this.OnPropertyChanged("RelativeDateTypeID");
            }
        }
        // used to bind the VarianceTypeName
        public string VarianceTypeName
        {
            get
            {
                return this.eventVarianceTypeName;
            }
            set
            {
                this.eventVarianceTypeName = value;
                this.OnPropertyChanged("VarianceTypeName");
            }
        }

        // used to bind the VarianceType
        public string VarianceTypeID
        {
            get
            {
                return this.eventVarianceTypeID;
            }
            set
            {
                this.eventVarianceTypeID = value;
                this.OnPropertyChanged("VarianceTypeID");
            }
        }

        //used to bind Variance in between the value
        public string Variance
        {
            get
            {
                return this.variance;
            }
            set
            {
                // The text is stored as given; Gallons below works the same way.
                this.variance = value;
                this.OnPropertyChanged("Variance");
            }
        }

        //used to bind Gallons in between the value
        public string Gallons
        {
            get
            {
                return this.gallons;
            }
            set
            {
                this.gallons = value;
                this.OnPropertyChanged("Gallons");
            }
        }

        // Used to bind whether the report is selected
        public bool IsReportSelected
        {
            get
            {
                return isReportSelected;
            }
            set
            {
                // The selection flag is stored as given and then announced, so a bound check box
                // follows assignments made from code.
                isReportSelected = value;
                this.OnPropertyChanged("IsReportSelected");
            }
        }

        // Used to bind the ReportName
        public string EventReportName
        {
            get
            {
                return eventReportName;
            }
            set
            {
                // Separate from ReportName, which reads evreportname; the two can hold different
                // texts.
                eventReportName = value;
                this.OnPropertyChanged("EventReportName");
            }
        }

        // Used to bind the ReportDate
        public string EventReportDate
        {
            get
            {
                return eventreportdate;
            }
            set
            {
                eventreportdate = value;
                this.OnPropertyChanged("EventReportDate");
            }
        }

        // Used to bind the ReportStatus
        public string EventReportStatus
        {
            get
            {
                return eventreportstatus;
            }
            set
            {
                eventreportstatus = value;
                this.OnPropertyChanged("EventReportStatus");
            }
        }

        // Used to bind the ReportSerialNumber
        public string EventSerialNumber
        {
            get
            {
                return eventserialnumber;
            }
            set
            {
                eventserialnumber = value;
                this.OnPropertyChanged("EventSerialNumber");
            }
        }

        // Used to bind the ReportCardFilter
        public string EventCardFilter
        {
            get
            {
                return eventcardfilter;
            }
            set
            {
                eventcardfilter = value;
                this.OnPropertyChanged("EventCardFilter");
            }
        }

        // Used to bind the IsSiteSelected
        public bool IsSiteSelected
        {
            get
            {
                return isSiteSelected;
            }
            set
            {
                // The site flag is stored as given and then announced, with no link to
                // IsReportSelected.
                isSiteSelected = value;
                this.OnPropertyChanged("IsSiteSelected");
            }
        }

        // EventReportType is used to bind the report type
        public string EventReportType
        {
            get
            {
                return this.eventReportType;
            }
            set
            {
                this.eventReportType = value;
                this.OnPropertyChanged("EventReportType");
            }
        }
        // EventReportFile is used to bind the report file
        public string EventReportFile
        {
            get
            {
                return this.eventReportfile;
            }
            set
            {
                this.eventReportfile = value;
                this.OnPropertyChanged("EventReportFile");
            }
        }

        public string ReportName
        {
            get
            {
                return evreportname;
            }
            set
            {
                evreportname = value;
                this.OnPropertyChanged("ReportName");
            }
        }

        public string EventReportModuleName
        {
            get
            {
                return eventReportModuleName;
            }

            set
            {
                // The module name is stored as given with no check, then announced under its
                // property name.
                eventReportModuleName = value;
                this.OnPropertyChanged("EventReportModuleName");
            }
        }
        #endregion Properties

        #region method
        /// <summary>
        /// Event handler to check for propertychanged
        /// </summary>
        /// <param name="propertyName">property name</param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the event is null and the notification is dropped. Otherwise
            // every setter call reaches the handlers at once, on the thread that made the
            // assignment.
            if (this.PropertyChanged != null)
            {
                // Passes this instance as sender, so a handler watching several models can tell
                // which one changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion method
    }
}
