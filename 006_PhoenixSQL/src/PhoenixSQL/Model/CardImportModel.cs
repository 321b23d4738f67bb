/*
 * Holds three option flags and a temporary file name for a card import as bindable properties that
 * raise PropertyChanged after storing their values; no save tracking or caption logic is attached.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    public class CardImportModel :INotifyPropertyChanged
    {
                
        /// <summary>
        /// Fields start false and null; nothing ties the delete flag to TempFileName being set.
        /// </summary>
        private bool isFilePathName;
        private bool isTempFileName;
        private bool isDeleteTempFileName;
        private string tempFileName;

        
        public bool ISFilePathName
        {
            get { return isFilePathName; }
            set
            {
                isFilePathName = value;
                OnPropertyChanged("ISFilePathName");
            }
        }

        public bool ISTempFileName
        {
            get { return isTempFileName; }
            set
            {
                isTempFileName = value;
                OnPropertyChanged("ISTempFileName");
            }
        }
        
        public bool ISDeleteTempFileName
        {
            get { return isDeleteTempFileName; }
            set
            {
                isDeleteTempFileName = value;
                OnPropertyChanged("ISDeleteTempFileName");
            }
        }

        public string TempFileName
        {
            get { return tempFileName; }
            set
            {
                tempFileName = value;
                OnPropertyChanged("TempFileName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // Notifies only when a handler is attached, but values are stored either way, and
            // setting an unchanged value still notifies.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
