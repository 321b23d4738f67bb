/*
 * Holds one tank record for data binding: display strings paired with their ID strings, list and
 * search fields, and ISTnk boolean flags that start true. Every setter stores its value and calls
 * OnPropertyChanged. That method raises PropertyChanged, but first it sets NewContent to the
 * Resources.Save text and updates two flags it shares with tankDetailsViewModel:
 * isTanksDetailsSaved and isInitilizeTanksViewModel. As a result, edits normally mark the details
 * as unsaved, while a raised isInitilizeTanksViewModel flag lets one notified change through
 * without that mark and is then cleared. None of this runs until PropertyChanged has a subscriber.
 */
using System.ComponentModel;
using PhoenixSQL.Properties;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// Setters never compare the old and new values, so assigning the same value still raises a
    /// notification and can mark the details unsaved.
    /// </summary>
    internal class TankDetailsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Most values come in pairs: a display field and an ID field, such as tnksiteid and
        /// tnksiteid_id. Each member of a pair has its own property.
        /// </summary>
        private string listsno;
        private string tnksiteid_id;
        private string tnksiteid;
        private string tnktankid_id;
        private string tnktankid;
        private string tnktanktypeid;
        private string tnktanktype;
        private string tnkproduct_id;
        private string tnkproduct;
        private string tnkprimtank;
        private string tnkprimtankid_id;
        private string tnksectank;
        private string tnksectankid;
        private string tnkprimblendper;
        private string tnkprimblendper_id;
        private string tnkmanifoldmasttank;
        private string tnkmanifoldmasttank_id;
        private string tankTimeStamp;

        private string listsiteId;
        private string listtankId;
        private string listproduct;
        private string listtankType;
        private string searchType;

        /// <summary>
        /// Stays null until the first notification with a subscriber; OnPropertyChanged then fills
        /// it with Resources.Save.
        /// </summary>
        private string newcontent;
        #region Properties

        /// <summary>
        /// OnPropertyChanged writes this property itself, so setting it re-enters OnPropertyChanged
        /// with "NewContent" as the name.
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
        public string ListSno
        {
            get { return listsno; }
            set
            {
                listsno = value;
                OnPropertyChanged("ListSno");
            }
        }
        public string ListSiteId
        {
            get { return listsiteId; }
            set
            {
                listsiteId = value;
                OnPropertyChanged("ListSiteId");
            }
        }
        public string ListTankID
        {
            get { return listtankId; }
            set
            {
                listtankId = value;
                OnPropertyChanged("ListTankID");
            }
        }
        public string ListProduct
        {
            get { return listproduct; }
            set
            {
                listproduct = value;
                OnPropertyChanged("ListProduct");
            }
        }
        public string ListTankType
        {
            get { return listtankType; }
            set
            {
                listtankType = value;
                OnPropertyChanged("ListTankType");
            }
        }

        public string TnkSiteID
        {
            get { return tnksiteid; }
            set
            {
                tnksiteid = value;
                OnPropertyChanged("TnkSiteID");
            }
        }
        public string TnkSiteID_ID
        {
            get { return tnksiteid_id; }
            set
            {
                tnksiteid_id = value;
                OnPropertyChanged("TnkSiteID_ID");
            }
        }
        public string TnkTankID
        {
            get { return tnktankid; }
            set
            {
                tnktankid = value;
                OnPropertyChanged("TnkTankID");
            }
        }
        public string TnkTankID_ID
        {
            get { return tnktankid_id; }
            set
            {
                tnktankid_id = value;
                OnPropertyChanged("TnkTankID_ID");
            }
        }

        public string TnkTankType
        {
            get { return tnktanktype; }
            set
            {
                tnktanktype = value;
                OnPropertyChanged("TnkTankType");
            }
        }
        public string TnkTankTypeID
        {
            get { return tnktanktypeid; }
            set
            {
                tnktanktypeid = value;
                OnPropertyChanged("TnkTankTypeID");
            }
        }

        public string TnkProduct
        {
            get { return tnkproduct; }
            set
            {
                tnkproduct = value;
                OnPropertyChanged("TnkProduct");
            }
        }
        public string TnkProductID
        {
            get { return tnkproduct_id; }
            set
            {
                tnkproduct_id = value;
                OnPropertyChanged("TnkProductID");
            }
        }


        public string TnkPrimTank
        {
            get { return tnkprimtank; }
            set
            {
                tnkprimtank = value;
                OnPropertyChanged("TnkPrimTank");
            }
        }
        /// <summary>
        /// Backed by tnkprimtankid_id, not tnkprimtank, so this ID and TnkPrimTank can be set
        /// independently.
        /// </summary>
        public string TnkPrimTankID
        {
            get { return tnkprimtankid_id; }
            set
            {
                tnkprimtankid_id = value;
                OnPropertyChanged("TnkPrimTankID");
            }
        }

        public string TnkSecTank
        {
            get { return tnksectank; }
            set
            {
                tnksectank = value;
                OnPropertyChanged("TnkSecTank");
            }
        }
        public string TnkSecTankID
        {
            get { return tnksectankid; }
            set
            {
                tnksectankid = value;
                OnPropertyChanged("TnkSecTankID");
            }
        }

        public string TnkPrimBlendPer
        {
            get { return tnkprimblendper; }
            set
            {
                tnkprimblendper = value;
                OnPropertyChanged("TnkPrimBlendPer");
            }
        }
        public string TnkPrimBlendPerID
        {
            get { return tnkprimblendper_id; }
            set
            {
                tnkprimblendper_id = value;
                OnPropertyChanged("TnkPrimBlendPerID");
            }
        }

        public string TnkManifoldMastTank
        {
            get { return tnkmanifoldmasttank; }
            set
            {
                tnkmanifoldmasttank = value;
                OnPropertyChanged("TnkManifoldMastTank");
            }
        }
        public string TnkManifoldMastTankID
        {
            get { return tnkmanifoldmasttank_id; }
            set
            {
                tnkmanifoldmasttank_id = value;
                OnPropertyChanged("TnkManifoldMastTankID");
            }
        }
        public string TankTimeStamp
        {
            get { return tankTimeStamp; }
            set
            {
                tankTimeStamp = value;
                OnPropertyChanged("TankTimeStamp");
            }
        }
        #endregion

        #region  ISTnkColumns
        /// <summary>
        /// The ISTnk flags all default to true. Changing one goes through OnPropertyChanged like
        /// any data property, so it can also mark the details unsaved.
        /// </summary>
        private bool istnksiteid = true;
        public bool ISTnkSiteID
        {
            get { return istnksiteid; }
            set
            {
                istnksiteid = value;
                OnPropertyChanged("ISTnkSiteID");
            }
        }
        private bool istnktankid = true;
        public bool ISTnkTankID
        {
            get { return istnktankid; }
            set
            {
                istnktankid = value;
                OnPropertyChanged("ISTnkTankID");
            }
        }
        private bool istnktanktype = true;
        public bool ISTnkTankType
        {
            get { return istnktanktype; }
            set
            {
                istnktanktype = value;
                OnPropertyChanged("ISTnkTankType");
            }
        }
        private bool istnkproduct = true;
        public bool ISTnkProduct
        {
            get { return istnkproduct; }
            set
            {
                istnkproduct = value;
                OnPropertyChanged("ISTnkProduct");
            }
        }
        private bool istnkprimtankid = true;
        public bool ISTnkPrimTankID
        {
            get { return istnkprimtankid; }
            set
            {
                istnkprimtankid = value;
                OnPropertyChanged("ISTnkPrimTankID");
            }
        }
        private bool istnksectankid = true;
        public bool ISTnkSecTankID
        {
            get { return istnksectankid; }
            set
            {
                istnksectankid = value;
                OnPropertyChanged("ISTnkSecTankID");
            }
        }
        private bool istnkprimblendper = true;
        public bool ISTnkPrimBlendPer
        {
            get { return istnkprimblendper; }
            set
            {
                istnkprimblendper = value;
                OnPropertyChanged("ISTnkPrimBlendPer");
            }
        }
        private bool istnkmanifoldmasttankid = true;
        public bool ISTnkManifoldMastTankID
        {
            get { return istnkmanifoldmasttankid; }
            set
            {
                istnkmanifoldmasttankid = value;
                OnPropertyChanged("ISTnkManifoldMastTankID");
            }
        }
        #endregion

        /// <summary>
        /// Kept next to the data fields, so changing the search type also counts as an edit in
        /// OnPropertyChanged.
        /// </summary>
        public string SearchType
        {
            get { return searchType; }
            set
            {
                searchType = value;
                OnPropertyChanged("SearchType");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Updates the save state before raising the event, so handlers already see the new
        /// NewContent and flag values.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, this returns without touching NewContent or the shared flags,
            // so values set before binding leave the save state as it is.
            if (this.PropertyChanged != null)
            {
                // First notified change: assigning NewContent re-enters this method. There
                // NewContent equals Save, so the inner call takes the else branch and clears
                // isInitilizeTanksViewModel. Back in this call the flag is now false, so the else
                // branch below marks the details unsaved even if initialization was in progress.
                if (NewContent == null)
                {
                    NewContent = Resources.Save;
                }
                // Taken only for an ordinary edit: the label differs from Save, no initialization
                // is pending, and the change is not to NewContent itself. That last check stops
                // the nested NewContent notification from taking this branch again.
                if (NewContent != Resources.Save && !tankDetailsViewModel.isInitilizeTanksViewModel
                    && propertyName != "NewContent")
                {
                    // Setting the label re-enters this method for "NewContent", where the else
                    // branch marks the details unsaved and clears the initialization flag before
                    // raising the NewContent event.
                    NewContent = Resources.Save;
                    tankDetailsViewModel.isTanksDetailsSaved = false;
                }
                else
                {
                    // Reached when the label is already Save, when initialization is pending, or
                    // for NewContent's own change. Only a pending initialization skips the unsaved
                    // mark.
                    if (!tankDetailsViewModel.isInitilizeTanksViewModel)
                    {
                        tankDetailsViewModel.isTanksDetailsSaved = false;
                    }
                    // The initialization flag is spent by the first notification that reaches this
                    // branch. For example, with the label not yet Save and the flag true, one edit
                    // leaves the details marked saved. The next edit then takes the branch above.
                    tankDetailsViewModel.isInitilizeTanksViewModel = false;
                }
                // When NewContent was changed above, its event has already been raised by the
                // nested call, so listeners get NewContent first and then the property that was
                // actually set.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
