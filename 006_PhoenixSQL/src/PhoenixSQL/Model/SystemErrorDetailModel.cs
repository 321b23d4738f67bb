/*
 * Holds the fields of one system error record, the to, subject and content of a mail, and two
 * flags, as bindable state for a view. Each property stores its value in a private field and then
 * calls OnPropertyChanged with its own name, so listeners on PropertyChanged are told after every
 * assignment. No property checks or changes its input. No property reads another, so callers may
 * set them in any order.
 */
using System.ComponentModel;
using DataBaseLayer;

namespace PhoenixSQL.Model
{
    class SystemErrorDetailModel : INotifyPropertyChanged
    {
        #region Properties
        private string errorUserName;
        public string ErrorUserName
        {
            get
            {
                return errorUserName;
            }
            set
            {
                errorUserName = value;
                // The string passed must match the property name exactly, or a listener that
                // filters by name, such as a data binding, will never see the change.
                OnPropertyChanged("ErrorUserName");
            }
        }

        private string errorModule;
        public string ErrorModule
        {
            get
            {
                return errorModule;
            }
            set
            {
                errorModule = value;
                OnPropertyChanged("ErrorModule");
            }
        }

        /// <summary>
        /// This is kept as text, so whatever format the caller supplies is stored and shown as it
        /// is, with no date parsing or ordering here.
        /// </summary>
        private string errorDateTime;
        public string ErrorDateTime
        {
            get
            {
                return errorDateTime;
            }
            set
            {
                errorDateTime = value;
                OnPropertyChanged("ErrorDateTime");
            }
        }

        private string errorException;
        public string ErrorException
        {
            get
            {
                return errorException;
            }
            set
            {
                errorException = value;
                OnPropertyChanged("ErrorException");
            }
        }

        private string errorID;
        public string ErrorID
        {
            get
            {
                return errorID;
            }
            set
            {
                errorID = value;
                OnPropertyChanged("ErrorID");
            }
        }

        private string errorName;
        public string ErrorName
        {
            get
            {
                return errorName;
            }
            set
            {
                errorName = value;
                OnPropertyChanged("ErrorName");
            }
        }

        private string errorDescription;
        public string ErrorDescription
        {
            get
            {
                return errorDescription;
            }
            set
            {
                errorDescription = value;
                OnPropertyChanged("ErrorDescription");
            }
        }

        private string to;
        public string To
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
                OnPropertyChanged("To");
            }
        }

        private string subject;
        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
                OnPropertyChanged("Subject");
            }
        }

        private string content;
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
                OnPropertyChanged("Content");
            }
        }

        private bool isErrorSelected;
        public bool IsErrorSelected
        {
            get
            {
                return isErrorSelected;
            }
            set
            {
                // This is raised even when the new value equals the old one, as in every setter of
                // this class, so listeners are notified on each assignment.
                isErrorSelected = value;
                OnPropertyChanged("IsErrorSelected");
            }
        }

        private bool iSMailEnabled;
        public bool ISMailEnabled
        {
            get
            {
                return iSMailEnabled;
            }
            set
            {
                iSMailEnabled = value;
                OnPropertyChanged("ISMailEnabled");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// This stays null until at least one handler subscribes, and handlers receive this
        /// instance as the sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so invoking it without this check would throw
            // a NullReferenceException on every property set.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
