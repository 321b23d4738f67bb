/*
 * Holds the state of the report utilities screen and of each row in its MPG status list, and
 * raises PropertyChanged on every write so bound controls refresh. The IsAll and IsCalMpgForAll
 * setters drive the IsStartDate and IsEndDate flags, and IsAll also clears the date strings. The
 * view model reads the flags and date strings when it starts a calculation, and it fills
 * StatusDateTime and Status for each status row.
 */
#region NameSpaces
using System.ComponentModel;
#endregion

namespace PhoenixSQL.Model
{
    /// <summary>
    /// One instance holds the form state. Further instances, with only StatusDateTime and Status
    /// set, serve as the rows of the status list.
    /// </summary>
    class ReportUtilitiesModel : INotifyPropertyChanged
    {
        #region Report Utilities Model Internal Field Members

        private bool isCalMpgForNew;
        private bool isCalMpgForAll;
        private bool isAll;
        private bool isstartdate;
        private bool isenddate;
        /// <summary>
        /// Dates are kept as text, not DateTime, so any string can be stored here. Parsing happens
        /// only when the calculation runs.
        /// </summary>
        private string startingDateRptUtil;
        private string endingDateRptUtil;
        private bool isStatusGridVisible;
        private string statusdatetime;
        private string status;
        #endregion Report Utilities Model Internal Field Members

        #region ReportUtilitiesModel
        public bool IsCalMpgForNew
        {
            get { return isCalMpgForNew; }

            set
            {
                isCalMpgForNew = value;
                this.OnPropertyChanged("IsCalMpgForNew");
            }
        }

        public bool IsCalMpgForAll
        {
            get { return isCalMpgForAll; }

            set
            {
                isCalMpgForAll = value;
                // Both branches copy the flag into IsStartDate and IsEndDate, so turning this on
                // enables both date flags and turning it off disables them. Each nested setter has
                // already raised its own notification before the extra raises below.
                if(isCalMpgForAll == true)
                {
                    this.IsStartDate = isCalMpgForAll;
                    this.IsEndDate = isCalMpgForAll;
                }
                else
                {
                    this.IsStartDate = isCalMpgForAll;
                    this.IsEndDate = isCalMpgForAll;
                }
                this.OnPropertyChanged("IsCalMpgForAll");
                this.OnPropertyChanged("IsStartDate");
                this.OnPropertyChanged("IsEndDate");
            }
        }

        public bool IsAll
        {
            get { return isAll; }

            set
            {
                isAll = value;
                // Turning IsAll on disables both date flags and blanks both date strings, so no
                // range is left behind when all records are chosen. Turning it off enables the
                // flags but leaves the strings as they are.
                if (isAll == true)
                {
                    this.IsStartDate = false;
                    this.IsEndDate = false;
                    this.StartingDateRptUtil = "";  
                    this.EndingDateRptUtil = ""; 
                }
                else
                {
                    this.IsStartDate = true;
                    this.IsEndDate = true;
                }
                this.OnPropertyChanged("IsAll");
                this.OnPropertyChanged("IsStartDate");
                this.OnPropertyChanged("IsEndDate");
                this.OnPropertyChanged("StartingDateRptUtil");
                this.OnPropertyChanged("EndingDateRptUtil");
            }
        }

        public bool IsStatusGridVisible
        {
            get { return isStatusGridVisible; }

            set
            {
                isStatusGridVisible = value;
                this.OnPropertyChanged("IsStatusGridVisible");
            }
        }

        public bool IsStartDate
        {
            get { return isstartdate; }
            set
            {
                isstartdate = value;
                this.OnPropertyChanged("IsStartDate");
            }
        }

        public bool IsEndDate
        {
            get { return isenddate; }
            set
            {
                isenddate = value;
                this.OnPropertyChanged("IsEndDate");
            }
        }

        public string StartingDateRptUtil
        {
            get { return startingDateRptUtil; }
            set
            {
                startingDateRptUtil = value;
                this.OnPropertyChanged("StartingDateRptUtil");
            }
        }

        public string EndingDateRptUtil
        {
            get { return endingDateRptUtil; }
            set
            {
                endingDateRptUtil = value;
                this.OnPropertyChanged("EndingDateRptUtil");
            }
        }

        public string StatusDateTime
        {
            get { return statusdatetime; }
            set
            {
                statusdatetime = value;
                this.OnPropertyChanged("StatusDateTime");
            }
        }

        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                this.OnPropertyChanged("Status");
            }
        }

        #endregion ReportUtilitiesModel
        #region PropertyChangedEventHandler Block

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The null check skips raising when nothing has subscribed, since invoking a null
            // delegate would throw a NullReferenceException.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
