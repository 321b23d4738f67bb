using System.ComponentModel;

namespace PhoenixSQL
{
    /// <summary>
    /// The main window's status bar: the title of the page shown and its status message (record
    /// counts and the like). One instance serves every page, so a page writes its texts through
    /// GetInstance and the status bar, bound to the same instance, shows them.
    /// </summary>
    public class TotalNoOfRecordCount : INotifyPropertyChanged
    {
        private static readonly TotalNoOfRecordCount instance = new TotalNoOfRecordCount();
        private string pageName;
        private string statusmsg;

        private TotalNoOfRecordCount()
        {
        }

        public static TotalNoOfRecordCount GetInstance()
        {
            return instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string PageName
        {
            get { return pageName; }
            set
            {
                pageName = value;
                OnPropertyChanged("PageName");
            }
        }

        public string statusMsg
        {
            get { return statusmsg; }
            set
            {
                statusmsg = value;
                OnPropertyChanged("statusMsg");
            }
        }
    }
}
