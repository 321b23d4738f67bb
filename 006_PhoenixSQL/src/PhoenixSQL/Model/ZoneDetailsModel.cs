/*
 * Holds the data-bound state for one zone: its ID and name, a list name, the site it belongs to,
 * search type, timestamp, header text and two visibility flags. Every setter stores its value and
 * calls OnPropertyChanged. When a handler is attached, OnPropertyChanged keeps NewContent at the
 * Resources.Save text and updates isZoneDetailsSaved and isInitilizeZoneDetailsViewModel, which
 * are reached through zoneDetailsViewModel. Unlike the scheduler model, it exempts no layout flags
 * from unsaved marking.
 */
using PhoenixSQL.Properties;
using PhoenixSQL.ViewModel;
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    class ZoneDetailsModel: INotifyPropertyChanged
    {
        private string zoneID;
        private string zoneName;
        private string listzoneName;
        private string zoneSiteID;
        private string zoneSiteName;
        private bool isSiteSelected;
        private string searchType;
        private string timeStamp;
        private string newcontent;
        private bool isGridVisible;
        private bool isNoRecordsVisible;

        public bool IsGridVisible
        {
            get
            {
                return isGridVisible;
            }
            set
            {
                isGridVisible = value;
                OnPropertyChanged("IsGridVisible");
            }
        }
        public bool IsNoRecordsVisible
        {
            get
            {
                return isNoRecordsVisible;
            }
            set
            {
                isNoRecordsVisible = value;
                OnPropertyChanged("IsNoRecordsVisible");
            }
        }

        public string NewContent
        {
            get
            {
                return newcontent;
            }
            set
            {
                newcontent = value;
                OnPropertyChanged("NewContent");
            }
        }
        public string ListHeaderContent
        {
            get
            {
                return listHeaderContent;
            }
            set
            {
                listHeaderContent = value;
                OnPropertyChanged("ListHeaderContent");
            }
        }

        public string ZoneID
        {
            get { return zoneID; }
            set { zoneID = value; OnPropertyChanged("ZoneID"); }
        }

        public string ListZoneName
        {
            get { return listzoneName; }
            set { listzoneName = value; OnPropertyChanged("ListZoneName"); }
        }

        public string ZoneName
        {
            get { return zoneName; }
            set { zoneName = value; OnPropertyChanged("ZoneName"); }
        }
        public string ZoneSiteID
        {
            get { return zoneSiteID; }
            set { zoneSiteID = value; OnPropertyChanged("ZoneSiteID"); }
        }

        public string ZoneSiteName
        {
            get { return zoneSiteName; }
            set { zoneSiteName = value; OnPropertyChanged("ZoneSiteName"); }
        }
        public bool IsSiteSelected
        {
            get { return isSiteSelected; }
            set { isSiteSelected = value; OnPropertyChanged("IsSiteSelected"); }
        }
        public string SearchType
        {
            get { return searchType; }
            set { searchType = value; OnPropertyChanged("SearchType"); }
        }
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; OnPropertyChanged("TimeStamp"); }
        }

        /// <summary>
        /// This field starts as an empty string rather than null, unlike the other string fields.
        /// Field initializers run before any constructor, so its position at the bottom of the
        /// class does not matter.
        /// </summary>
        private string listHeaderContent = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                if (NewContent == null)
                {
                    NewContent = Properties.Resources.Save;
                }
                // Only NewContent itself is exempt here. IsGridVisible and IsNoRecordsVisible
                // therefore reset NewContent and mark the zone unsaved, just as data properties
                // do.
                if (NewContent != Properties.Resources.Save && !zoneDetailsViewModel.isInitilizeZoneDetailsViewModel && propertyName != "NewContent")
                {
                    NewContent = Resources.Save;
                    zoneDetailsViewModel.isZoneDetailsSaved = false;
                }
                else
                {
                    // The flag is checked before it is cleared. While NewContent equals Save, the
                    // first change during initialization leaves isZoneDetailsSaved alone, and
                    // every later change marks it false. If NewContent was null, the nested
                    // NewContent assignment clears the flag first, so the outer call then marks
                    // the zone unsaved.
                    if (!zoneDetailsViewModel.isInitilizeZoneDetailsViewModel)
                    {
                        zoneDetailsViewModel.isZoneDetailsSaved = false;
                    }
                    zoneDetailsViewModel.isInitilizeZoneDetailsViewModel = false;
                }
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
