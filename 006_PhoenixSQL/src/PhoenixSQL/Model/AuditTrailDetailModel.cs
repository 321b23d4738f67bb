/*
 * Holds the text fields of one audit trail row, along with date-range and grid display strings, as
 * string properties. Each setter stores its value and then raises PropertyChanged, so a bound view
 * refreshes on every assignment.
 */
using System;
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    class AuditTrailDetailModel : INotifyPropertyChanged
    {
        private string action;

        public string Action
        {
            get { return action; }
            // The event fires on every set, even when the value is unchanged. The name passed must
            // match the property name exactly, or listeners matching by name miss the change.
            set { action = value; OnPropertyChanged("Action"); }
        }

        string loginName;
        public string LoginName
        {
            get { return loginName; }
            set { loginName = value; OnPropertyChanged("LoginName"); }
        }

        string dateTime;
        /// <summary>
        /// Dates are held as plain strings, so nothing here parses or checks their format;
        /// StartDate and EndDate below work the same way.
        /// </summary>
        public string DateTime
        {
            get { return dateTime; }
            set { dateTime = value; OnPropertyChanged("DateTime"); }
        }

        string @record;
        public string Record
        {
            get { return @record; }
            set { @record = value; OnPropertyChanged("Record"); }
        }

        string sno;
        public string SNO
        {
            get { return sno; }
            set { sno = value; OnPropertyChanged("SNO"); }
        }
        string data;
        public string Data
        {
            get { return data; }
            set { data = value; OnPropertyChanged("Data"); }
        }

        string gridHeader;
        public string GridHeader
        {
            get { return gridHeader; }
            set { gridHeader = value; OnPropertyChanged("GridHeader"); }
        }
        string gridContent;
        public string GridContent
        {
            get { return gridContent; }
            set { gridContent = value; OnPropertyChanged("GridContent"); }
        }

        string startdate;
        public string StartDate
        {
            get { return startdate; }
            set { startdate = value; OnPropertyChanged("StartDate"); }
        }
        string enddate;
        public string EndDate
        {
            get { return enddate; }
            set { enddate = value; OnPropertyChanged("EndDate"); }
        }
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so this check lets setters run before any
            // view attaches.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
