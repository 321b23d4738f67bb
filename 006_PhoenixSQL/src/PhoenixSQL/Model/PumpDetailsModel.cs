/*
 * Holds one pump record as bindable properties: the Pmp site, pump, eight hose and tank strings,
 * the List copies, PumpTimeStamp, ISSiteEnable, SearchType and NewContent. Their setters store the
 * value unfiltered and call OnPropertyChanged with their own name. OnPropertyChanged follows the
 * same scheme as the account model but uses the static isInitilizePumpsViewModel and
 * isPumpsDetailsSaved flags of pumpsDetailsViewModelcs, which every instance shares. After an edit
 * made with no initialization pending, it resets NewContent to the Save resource string and clears
 * isPumpsDetailsSaved.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// No setter checks for an unchanged value, so reassigning the same string still counts as an
    /// edit once any pending initialization has been consumed.
    /// </summary>
    class PumpDetailsModel : INotifyPropertyChanged
    {
        #region Controls

        private string listsno;

        public string ListSno
        {
            get { return listsno; }
            set
            {
                listsno = value; 
                OnPropertyChanged("ListSno");
            }
        }

        private string pmpsiteid_id;

        public string PmpSiteID_ID
        {
            get { return pmpsiteid_id; }
            set
            {
                pmpsiteid_id = value;
                OnPropertyChanged("PmpSiteID_ID");
            }
        }
        
        private string pmpsiteid;

        public string PmpSiteID
        {
            get { return pmpsiteid; }
            set
            {
                pmpsiteid = value;
                OnPropertyChanged("PmpSiteID");
            }
        }

        private string pmppumpid_id;

        public string PmpPumpID_ID
        {
            get { return pmppumpid_id; }
            set
            {
                pmppumpid_id = value;
                OnPropertyChanged("PmpPumpID_ID");
            }
        }
        
        private string pmppumpid;

        public string PmpPumpID
        {
            get { return pmppumpid; }
            set
            {
                pmppumpid = value;
                OnPropertyChanged("PmpPumpID");
            }
        }


        private string pmphose1;

        public string PmpHose1
        {
            get { return pmphose1; }
            set 
            {
                pmphose1 = value;
                OnPropertyChanged("PmpHose1");
            }
        }

        /// <summary>
        /// This field backs PmpHose3. PmpHose2 uses pmphose2, which is declared after it, so the
        /// field order differs from the property order.
        /// </summary>
        private string pmphose3;

        public string PmpHose2
        {
            get { return pmphose2; }
            set
            {
                pmphose2 = value;
                OnPropertyChanged("PmpHose2"); 
            }
        }

        private string pmphose2;

        public string PmpHose3
        {
            get { return pmphose3; }
            set
            {
                pmphose3 = value;
                OnPropertyChanged("PmpHose3");
            }
        }

        private string pmphose4;

        public string PmpHose4
        {
            get { return pmphose4; }
            set
            {
                pmphose4 = value;
                OnPropertyChanged("PmpHose4"); 
            }
        }

        private string pmphose5;

        public string PmpHose5
        {
            get { return pmphose5; }
            set
            {
                pmphose5 = value;
                OnPropertyChanged("PmpHose5");
            }
        }

        private string pmphose6;

        public string PmpHose6
        {
            get { return pmphose6; }
            set
            {
                pmphose6 = value;
                OnPropertyChanged("PmpHose6"); 
            }
        }

        private string pmphose7;

        public string PmpHose7
        {
            get { return pmphose7; }
            set
            {
                pmphose7 = value;
                OnPropertyChanged("PmpHose7");
            }
        }

        private string pmphose8;

        public string PmpHose8
        {
            get { return pmphose8; }
            set
            {
                pmphose8 = value;
                OnPropertyChanged("PmpHose8"); 
            }
        }

        private string pmptank_id;

        public string PmpTank_ID
        {
            get { return pmptank_id; }
            set
            {
                pmptank_id = value; 
                OnPropertyChanged("PmpTank_ID");
            }
        }

        private string listsiteId;
        
        public string ListSiteId
        {
            get { return listsiteId; }
            set
            {
                listsiteId = value;
                OnPropertyChanged("ListSiteId");
            }
        }

        private string listpumpId;
        
        public string ListPumpID
        {
            get { return listpumpId; }
            set
            {
                listpumpId = value;
                OnPropertyChanged("ListPumpID");
            }
        }
       
        private string listhose1;
        
        public string ListHose1
        {
            get { return listhose1; }
            set
            {
                listhose1 = value;
                OnPropertyChanged("ListHose1");
            }
        }

        private string listhose2;

        public string ListHose2
        {
            get { return listhose2; }
            set
            {
                listhose2 = value;
                OnPropertyChanged("ListHose2");
            }
        }

        private string listhose3;

        public string ListHose3
        {
            get { return listhose3; }
            set
            {
                listhose3 = value;
                OnPropertyChanged("ListHose3");
            }
        }

        private string listhose4;

        public string ListHose4
        {
            get { return listhose4; }
            set
            {
                listhose4 = value;
                OnPropertyChanged("ListHose4");
            }
        }

        private string listhose5;

        public string ListHose5
        {
            get { return listhose5; }
            set
            {
                listhose5 = value;
                OnPropertyChanged("ListHose5");
            }
        }

        private string listhose6;

        public string ListHose6
        {
            get { return listhose6; }
            set
            {
                listhose6 = value;
                OnPropertyChanged("ListHose6");
            }
        }

        private string listhose7;
        
        public string ListHose7
        {
            get { return listhose7; }
            set
            {
                listhose7 = value;
                OnPropertyChanged("ListHose7");
            }
        }

        private string listhose8;

        public string ListHose8
        {
            get { return listhose8; }
            set
            {
                listhose8 = value;
                OnPropertyChanged("ListHose8");
            }
        }

        private string pumpTimeStamp;

        public string PumpTimeStamp
        {
            get { return pumpTimeStamp; }
            set
            {
                pumpTimeStamp = value;
                OnPropertyChanged("PumpTimeStamp");
            }
        }

        private bool isSiteEnable;

        public bool ISSiteEnable
        {
            get { return isSiteEnable; }
            set
            {
                isSiteEnable = value;
                OnPropertyChanged("ISSiteEnable");
            }
        }

        private string searchType;

        public string SearchType
        {
            get { return searchType; }
            set
            {
                searchType = value;
                OnPropertyChanged("SearchType"); 
            }
        }

        /// <summary>
        /// OnPropertyChanged reads and resets this value. A non-Save value assigned here stays in
        /// place, because notifications named NewContent skip the reset branch.
        /// </summary>
        private string newcontent;

        public string NewContent
        {
            get { return newcontent; }
            set
            {
                newcontent = value;
                OnPropertyChanged("NewContent");
            }
        }

        #endregion

        #region InotifyProperty

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no handler is attached, all work is skipped, save-state updates included. The else
        /// branch has no name exclusions, so even a NewContent change marks the pump record unsaved
        /// when no initialization is pending.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Setting the Save string here re-enters this method with "NewContent", and that
                // nested call clears isInitilizePumpsViewModel before the check below runs.
                if (NewContent == null)
                {
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                }
                // Example: NewContent is "X", no initialization is pending and PmpHose1 is set.
                // NewContent is reset to the Save string through a nested notification,
                // isPumpsDetailsSaved becomes false, and then PmpHose1 is announced.
                if (NewContent != PhoenixSQL.Properties.Resources.Save && !PhoenixSQL.ViewModel.pumpsDetailsViewModelcs.isInitilizePumpsViewModel && propertyName != "NewContent")
                {
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                    PhoenixSQL.ViewModel.pumpsDetailsViewModelcs.isPumpsDetailsSaved = false;
                    
                }
                else
                {
                    if (!PhoenixSQL.ViewModel.pumpsDetailsViewModelcs.isInitilizePumpsViewModel)
                    {
                        PhoenixSQL.ViewModel.pumpsDetailsViewModelcs.isPumpsDetailsSaved = false;

                    }
                    // Cleared on every pass through the else branch, so a true flag suppresses the
                    // unsaved mark for only one notification.
                    PhoenixSQL.ViewModel.pumpsDetailsViewModelcs.isInitilizePumpsViewModel = false;
                }
                // Raised last, after isPumpsDetailsSaved and NewContent have been updated.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
