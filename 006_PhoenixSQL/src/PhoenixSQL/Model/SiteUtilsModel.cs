/*
 * Holds the state of a site utilities screen as bindable properties: a site identifier pair,
 * option flags, file paths, a mail-log date and the status fields shown after a run. Each setter
 * stores its value and raises PropertyChanged with the property name, so a bound view refreshes.
 * Setting any option flag also hides the status grid. ISUtilBackup, ISUtilRestore, ISUtilImprtLog
 * and ISUtilMailLog also hide the TRN file update status, and the last two force their matching
 * opts flag to the same value.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    class SiteUtilsModel : INotifyPropertyChanged
    {
        #region Deckaration
        /// <summary>
        /// Backs UtillSiteID_ID; no setter here links it to utillsiteid, so each changes only when
        /// its own property is set.
        /// </summary>
        string utillsiteid_id;
        string utillsiteid;

        /// <summary>
        /// Option flags; setting any of the seven through its property resets the status grid to
        /// hidden.
        /// </summary>
        bool isutilbackup;
        bool isutilimprtTcheck;
        bool isutilrestore;
        bool isutilimprtlog;
        bool isutilmaillog;
        /// <summary>
        /// These two opts flags are also written straight to the field by the ISUtilImprtLog and
        /// ISUtilMailLog setters, bypassing their own setters.
        /// </summary>
        bool isutilimprtlogopts;
        bool isutilmaillogopts;

        string utiltrnfilepath;
        string utilTcheckfilepath;
        string utilmaillogdate;

        string searchType;

        /// <summary>
        /// The grid flag is set to false by every option setter and is never set to true inside
        /// this class.
        /// </summary>
        bool isStatusGridVisible;
        string statusSiteID;
        string statusMessageFromFsc;
        string statusUtilitiesOption;
        string statusDateTime;
        string email;

        string fsctype;
        string tRNFileUpdateStatus;
        /// <summary>
        /// Reset to false by the ISUtilBackup, ISUtilRestore, ISUtilImprtLog and ISUtilMailLog
        /// setters, but not by ISUtilImprtTcheck or either opts setter.
        /// </summary>
        bool tRNFileUpdateStatusVisible;
        #endregion
        #region Properties

        /// <summary>
        /// Every setter raises PropertyChanged even when the new value equals the old one, and the
        /// string it passes must match the property name exactly or bound controls will not
        /// refresh.
        /// </summary>
        public string TRNFileUpdateStatus
        {
            get { return tRNFileUpdateStatus; }
            set
            {
                tRNFileUpdateStatus = value;
                OnPropertyChanged("TRNFileUpdateStatus");
            }
        }

        public bool TRNFileUpdateStatusVisible
        {
            get { return tRNFileUpdateStatusVisible; }
            set
            {
                tRNFileUpdateStatusVisible = value;
                OnPropertyChanged("TRNFileUpdateStatusVisible");
            }
        }

        public string UtillSiteID
        {
            get { return utillsiteid; }
            set
            {
                utillsiteid = value;
                OnPropertyChanged("UtillSiteID");
            }
        }

        public string UtillSiteID_ID
        {
            get { return utillsiteid_id; }
            set
            {
                utillsiteid_id = value;
                OnPropertyChanged("UtillSiteID_ID");
            }
        }

        public string FSCType
        {
            get { return fsctype; }
            set
            {
                fsctype = value;

                OnPropertyChanged("FSCType");
            }
        }

        public string Email
        {
            get { return email; }
            set
            {
                email = value;

                OnPropertyChanged("Email");
            }
        }

        public bool IsStatusGridVisible
        {
            get { return isStatusGridVisible; }
            set
            {
                isStatusGridVisible = value;

                OnPropertyChanged("IsStatusGridVisible");
            }
        }

        /// <summary>
        /// Assigning IsStatusGridVisible and TRNFileUpdateStatusVisible through their properties
        /// already raises their notifications, so the explicit calls below send each one a second
        /// time.
        /// </summary>
        public bool ISUtilBackup
        {
            get { return isutilbackup; }
            set
            {
                isutilbackup = value;

                IsStatusGridVisible = false;
                TRNFileUpdateStatusVisible = false;
                OnPropertyChanged("ISUtilBackup");
                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("TRNFileUpdateStatusVisible");
            }
        }
        /// <summary>
        /// Unlike the backup and restore flags, this setter leaves TRNFileUpdateStatusVisible as it
        /// was.
        /// </summary>
        public bool ISUtilImprtTcheck
        {
            get { return isutilimprtTcheck; }
            set
            {
                isutilimprtTcheck = value;

                IsStatusGridVisible = false;
                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("ISUtilImprtTcheck");
            }
        }
        public bool ISUtilRestore
        {
            get { return isutilrestore; }
            set
            {
                isutilrestore = value;
                IsStatusGridVisible = false;
                TRNFileUpdateStatusVisible = false;
                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("ISUtilRestore");
                OnPropertyChanged("TRNFileUpdateStatusVisible");
            }
        }
        /// <summary>
        /// The opts flag follows this one: setting true makes ISUtilImprtLogopts true, and setting
        /// false makes it false.
        /// </summary>
        public bool ISUtilImprtLog
        {
            get { return isutilimprtlog; }
            set
            {
                isutilimprtlog = value;
                // The opts field is written directly, so this setter raises ISUtilImprtLogopts
                // itself below; without that call a bound options control would keep its old
                // state.
                if (isutilimprtlog)
                {
                    isutilimprtlogopts = true;
                }
                else
                {
                    isutilimprtlogopts = false;
                }
                IsStatusGridVisible = false;

                TRNFileUpdateStatusVisible = false;
                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("ISUtilImprtLog");
                OnPropertyChanged("ISUtilImprtLogopts");
                OnPropertyChanged("TRNFileUpdateStatusVisible");
            }
        }


        /// <summary>
        /// Setting this flag alone does not change ISUtilImprtLog, so the two can differ until
        /// ISUtilImprtLog is set again.
        /// </summary>
        public bool ISUtilImprtLogopts
        {
            get { return isutilimprtlogopts; }
            set
            {
                isutilimprtlogopts = value;
                IsStatusGridVisible = false;

                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("ISUtilImprtLogopts");
            }
        }
        /// <summary>
        /// Works like ISUtilImprtLog: ISUtilMailLogopts is forced to the same value through its
        /// field, and its notification is raised here by hand.
        /// </summary>
        public bool ISUtilMailLog
        {
            get { return isutilmaillog; }
            set
            {
                isutilmaillog = value;
                if (isutilmaillog)
                {
                    isutilmaillogopts = true;
                }
                else
                {
                    isutilmaillogopts = false;
                }
                IsStatusGridVisible = false;

                TRNFileUpdateStatusVisible = false;
                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("ISUtilMailLog");
                OnPropertyChanged("ISUtilMailLogopts");
                OnPropertyChanged("TRNFileUpdateStatusVisible");
            }
        }
        /// <summary>
        /// Only hides the status grid; ISUtilMailLog is left unchanged, so the two can differ.
        /// </summary>
        public bool ISUtilMailLogopts
        {
            get { return isutilmaillogopts; }
            set
            {
                isutilmaillogopts = value;

                IsStatusGridVisible = false;
                OnPropertyChanged("IsStatusGridVisible");
                OnPropertyChanged("ISUtilMailLogopts");
            }
        }

        /// <summary>
        /// Paths and the date are stored exactly as given, with no check of format or existence.
        /// </summary>
        public string UtilTRNfilepath
        {
            get { return utiltrnfilepath; }
            set
            {
                utiltrnfilepath = value;
                OnPropertyChanged("UtilTRNfilepath");
            }

        }

        public string UtilTcheckfilepath
        {
            get { return utilTcheckfilepath; }
            set
            {
                utilTcheckfilepath = value;
                OnPropertyChanged("UtilTcheckfilepath");
            }
        }

        public string UtilMailLogdate
        {
            get { return utilmaillogdate; }
            set
            {
                utilmaillogdate = value;
                OnPropertyChanged("UtilMailLogdate");
            }
        }

        /// <summary>
        /// Status values are plain strings; nothing here formats StatusDateTime or ties these
        /// fields to the option flags.
        /// </summary>
        public string StatusSiteID
        {
            get { return statusSiteID; }
            set
            {
                statusSiteID = value;
                OnPropertyChanged("StatusSiteID");
            }
        }
        public string StatusMessageFromFsc
        {
            get { return statusMessageFromFsc; }
            set
            {
                statusMessageFromFsc = value;
                OnPropertyChanged("StatusMessageFromFsc");
            }
        }
        public string StatusUtilitiesOption
        {
            get { return statusUtilitiesOption; }
            set
            {
                statusUtilitiesOption = value;
                OnPropertyChanged("StatusUtilitiesOption");
            }
        }
        public string StatusDateTime
        {
            get { return statusDateTime; }
            set
            {
                statusDateTime = value;
                OnPropertyChanged("StatusDateTime");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no handler attached the call returns without raising anything, so setters work
        /// before any view binds.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
