/*
 * Holds the editable fields of one price zone and its site for a WPF-style binding, together with
 * flags for showing the grid or a no-records message. Every setter stores its value and then calls
 * OnPropertyChanged. That method raises PropertyChanged and also updates two static flags on
 * PriceZoneDetailsViewModel, isInitilizePriceZoneDetailsViewModel and isPriceZoneDetailsSaved. It
 * also resets NewContent to the Save resource text, so any edit marks the details as unsaved.
 */
using System.ComponentModel;


namespace PhoenixSQL.Model
{
    class PriceZoneDetailsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Only this field starts as an empty string; the other string fields start as null.
        /// </summary>
        private string listHeaderContent = string.Empty;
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
            get { return isGridVisible; }
            set
            {
                isGridVisible = value;
                OnPropertyChanged("IsGridVisible");
            }
        }
        public bool IsNoRecordsVisible
        {
            get { return isNoRecordsVisible; }
            set 
            {
                isNoRecordsVisible = value;
                OnPropertyChanged("IsNoRecordsVisible");
            }

        }

        /// <summary>
        /// Its setter also goes through OnPropertyChanged, which checks for the name "NewContent"
        /// so that resetting this property does not recurse again through the reset branch.
        /// </summary>
        public string NewContent
        {
            get { return newcontent; }
            set
            {
                newcontent = value;
                OnPropertyChanged("NewContent");
            }
        }
        public string ListHeaderContent
        {
            get { return listHeaderContent; }
            set
            {
                listHeaderContent = value;
                OnPropertyChanged("ListHeaderContent");
            }
        }

        public string ZoneID
        {
            get { return zoneID; }
            set
            {
                zoneID = value;
                OnPropertyChanged("ZoneID");
            }
        }

        public string ListZoneName
        {
            get { return listzoneName; }
            set
            {
                listzoneName = value;
                OnPropertyChanged("ListZoneName");
            }
        }

        public string ZoneName
        {
            get { return zoneName; }
            set
            {
                    // The pattern accepts only ASCII letters and digits, and the empty string
                    // matches. So "Zone1" is stored and "Zone 1" is dropped. A null value makes
                    // IsMatch throw ArgumentNullException.
                    System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9]*$");

                    if (rx.IsMatch(value))
                    {
                        zoneName = value;
                    }
          
                // Raised even when the value was rejected, so bound targets reread the unchanged
                // zoneName.
                OnPropertyChanged("ZoneName");
            }
        }

        public string ZoneSiteID
        {
            get { return zoneSiteID; }
            set
            {
                zoneSiteID = value;
                OnPropertyChanged("ZoneSiteID");
            }
        }

        public string ZoneSiteName
        {
            get { return zoneSiteName; }
            set
            {
                zoneSiteName = value;
                OnPropertyChanged("ZoneSiteName");
            }
        }

        public bool IsSiteSelected
        {
            get { return isSiteSelected; }
            set
            {
                isSiteSelected = value;
                OnPropertyChanged("IsSiteSelected");
            }
        }
        public string SearchType
        {
            get { return searchType; }
            set
            {
                searchType = value;
                OnPropertyChanged("SearchType");
            }
        }
        public string TimeStamp
        {
            get { return timeStamp; }
            set
            {
                timeStamp = value;
                OnPropertyChanged("TimeStamp");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing, flags included, while the event has no subscribers. While initializing,
        /// the first change only clears the init flag, and later changes mark the details unsaved.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                if (NewContent == null)
                {
                    // Assigning through the setter re-enters this method for "NewContent". That
                    // inner call takes the else branch, which clears the init flag before the
                    // outer call continues.
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                }
                
                // Example: NewContent holds other text and ZoneID is edited after initialization.
                // NewContent becomes Save and the saved flag becomes false.
                if ((NewContent != PhoenixSQL.Properties.Resources.Save) && !ViewModel.PriceZoneDetailsViewModel.isInitilizePriceZoneDetailsViewModel && propertyName!="NewContent")
                {
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                    ViewModel.PriceZoneDetailsViewModel.isPriceZoneDetailsSaved = false;
                }
                else
                {
                    if(!ViewModel.PriceZoneDetailsViewModel.isInitilizePriceZoneDetailsViewModel)
                    {
                        ViewModel.PriceZoneDetailsViewModel.isPriceZoneDetailsSaved = false;
                    }
                    // The init flag covers a single notification, so the first change after
                    // initialization does not count as an edit.
                    ViewModel.PriceZoneDetailsViewModel.isInitilizePriceZoneDetailsViewModel = false;
                }
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }


}
