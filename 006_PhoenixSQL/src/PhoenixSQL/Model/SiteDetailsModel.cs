/*
 * Holds the editable details of one site as bindable properties: site and manager contact text,
 * two parallel groups of connection settings prefixed FSC and ATG, per-field boolean flags, poll
 * counters, and search and status values. Each setter writes its backing field and then calls
 * OnPropertyChanged. That method raises PropertyChanged and also updates shared dirty-state flags
 * kept on siteDetailsViewModel and MainPage. A few setters strip characters from the incoming text
 * first, so the stored value can differ from what was assigned. While no handler is attached to
 * PropertyChanged, none of those flags change, so values set before binding leave the saved state
 * alone.
 */
using System;
using System.ComponentModel;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// A mutable data holder with no constructor logic. Every field starts at its type default
    /// (null strings, false booleans), except the IS-prefixed FSC and ATG flags, which start true.
    /// No setter compares the new value with the old one. Assigning an unchanged value therefore
    /// still raises a notification and, with a handler attached, still counts as an edit. Field
    /// initializers bypass the setters, so those starting values never reach OnPropertyChanged.
    /// </summary>
    class SiteDetailsModel :INotifyPropertyChanged
    {
        #region Properties
        private string listsiteId;
        /// <summary>
        /// Starts false. OnPropertyChanged exempts this name from clearing isSiteInfoDetailsSaved
        /// and from resetting NewContent. It still resets isInitilizeSiteInfoViewModel, raises the
        /// event and sets MainPage.isDataChanged. If NewContent is null at that moment, the nested
        /// NewContent notification can still clear the saved flag.
        /// </summary>
        private bool isFSCDetails;
        public bool ISFSCDetails
        {
            get { return isFSCDetails; }
            set
            {
                isFSCDetails = value;
                OnPropertyChanged(nameof(ISFSCDetails));
            }
        }
        /// <summary>
        /// Stored exactly as assigned, with no filtering, unlike SiteId further down. The
        /// List-prefixed values are separate from the Site-prefixed ones, and nothing here copies
        /// between the two sets.
        /// </summary>
        public string ListSiteId
        {
            get { return listsiteId; }
            set
            {
                
                listsiteId = value;
                OnPropertyChanged(nameof(ListSiteId));
            }
        }

        private string listsiteName;

        private string atgfuelProviderName;
        /// <summary>
        /// ATGfuelProviderName and ATGfuelProvider further down are independent fields; setting one
        /// never changes the other.
        /// </summary>
        public string ATGfuelProviderName
        {
            get { return atgfuelProviderName; }
            set
            {
                atgfuelProviderName = value;
                OnPropertyChanged(nameof(ATGfuelProviderName));

            }
        }
        private string listsiteMngrName;
        private bool iSSiteID;
        /// <summary>
        /// Has no initializer, so it starts false, unlike the IS-prefixed FSC and ATG flags, which
        /// start true.
        /// </summary>
        public bool ISSiteID
        {
            get { return iSSiteID; }
            set {
                iSSiteID = value;
                OnPropertyChanged(nameof(ISSiteID));
            }
        }
        public string ListSiteName
        {
            get { return listsiteName; }
            set {
                
                listsiteName = value;
                OnPropertyChanged(nameof(ListSiteName));
            }
        }
        private string newcontent;
        /// <summary>
        /// OnPropertyChanged reads and writes this property itself. A null value is replaced with
        /// Resources.Save on the first notification that has a handler attached. A value other than
        /// Resources.Save is switched back to it when another property changes. A direct assignment
        /// goes through the same method, so it raises its own notification and, outside the
        /// initialize window, clears the saved flag.
        /// </summary>
        public string NewContent
        {
            get { return newcontent; }
            set
            {
                newcontent = value;
                OnPropertyChanged(nameof(NewContent));
            }
        }
        public string ListSiteMngrName
        {
            get { return listsiteMngrName; }
            set {
               
                listsiteMngrName = value;
                OnPropertyChanged(nameof(ListSiteMngrName));
            }
        }
        private string listfscType;
        
        public string ListFSCType
        {
            get { return listfscType; }
            set {
               
                listfscType = value;
                OnPropertyChanged(nameof(ListFSCType));
            }
        }
        private string listshortname;
        
        public string ListShortName
        {
            get { return listshortname; }
            set {
                
                listshortname = value;
                OnPropertyChanged(nameof(ListShortName));
            }
        }

        private string listaddress;
     
        public string ListAddress
        {
            get { return listaddress; }
            set {
                
                listaddress = value;
                OnPropertyChanged(nameof(ListAddress));
            }
        }
        private string siteId;
        /// <summary>
        /// Filters its input before storing: every character that is neither Char.IsNumber nor a
        /// period is removed. Assigning null throws NullReferenceException from the foreach before
        /// the field or any flag changes, so a string is required. An empty string is stored as is
        /// and still notifies.
        /// </summary>
        public string SiteId
        {
            get { return siteId; }
            set
            {
                // The foreach walks the string that value held when the loop started. Reassigning
                // value inside the loop does not change which characters are visited. A character
                // met again after it was already removed just makes Replace a no-op.
                foreach (char c in value)
                {
                    // Char.IsNumber accepts every Unicode number category, not only 0 to 9, so
                    // characters such as superscript digits or vulgar fractions also pass the
                    // filter.
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        // Replace drops every occurrence of the character at once. Example:
                        // "12-A.5" visits '-', giving "12A.5", then 'A', giving "12.5", which is
                        // stored. Periods are kept, so several can remain, as in "1.2.3".
                        value = value.Replace(c.ToString(), "");
                    }

                }
                siteId = value;
                OnPropertyChanged(nameof(SiteId));
            }
        }
        private string siteIdCardutilities;
        /// <summary>
        /// Stored as assigned. Unlike SiteId it is not filtered, so letters and punctuation
        /// survive.
        /// </summary>
        public string SiteIdCardutilities
        {
            get { return siteIdCardutilities; }
            set
            {
                siteIdCardutilities = value;
                OnPropertyChanged(nameof(SiteIdCardutilities));

            }
        }
        private string siteName;
        /// <summary>
        /// From here to SiteNote the site and manager text fields are pass-through: no trimming, no
        /// length or format check, and null is accepted.
        /// </summary>
        public string SiteName
        {
            get { return siteName; }
            set {
                siteName = value;
                OnPropertyChanged(nameof(SiteName));
            }
        }
        private string siteAddress1;
        public string SiteAddress1
        {
            get { return siteAddress1; }
            set {
                siteAddress1 = value;
                OnPropertyChanged(nameof(SiteAddress1));
            }
        }
        private string siteAddress2;
        public string SiteAddress2
        {
            get { return siteAddress2; }
            set {
                siteAddress2 = value;
                OnPropertyChanged(nameof(SiteAddress2));
            }
        }
        private string siteCity;
        public string SiteCity
        {
            get { return siteCity; }
            set {
                siteCity = value;
                OnPropertyChanged(nameof(SiteCity));
            }
        }
        private string siteState;
        public string SiteState
        {
            get { return siteState; }
            set {
                siteState = value;
                OnPropertyChanged(nameof(SiteState));
            }
        }
        private string siteZipCode;
        public string SiteZipCode
        {
            get { return siteZipCode; }
            set {
                siteZipCode = value;
                OnPropertyChanged(nameof(SiteZipCode));
            }
        }
        private string sitePhone1;
        /// <summary>
        /// Keeps every character it is given; only FSCSitePhone and ATGSitePhone strip characters.
        /// </summary>
        public string SitePhone1
        {
            get { return sitePhone1; }
            set {
                
                sitePhone1 = value;
               OnPropertyChanged(nameof(SitePhone1));
            }
        }
        private string siteCountry;
        public string SiteCountry
        {
            get { return siteCountry; }
            set {
               
                siteCountry = value;
                OnPropertyChanged(nameof(SiteCountry));
            }
        }
        private string siteFax;
        public string SiteFax
        {
            get { return siteFax; }
            set {
               
                siteFax = value;
                OnPropertyChanged(nameof(SiteFax));
            }
        }
        private string siteEmail;
        public string SiteEmail
        {
            get { return siteEmail; }
            set {
                
                siteEmail = value;
               OnPropertyChanged(nameof(SiteEmail));
            }
        }
        private string siteShortName;
        public string SiteShortName
        {
            get { return siteShortName; }
            set {
               
                siteShortName = value;
                OnPropertyChanged(nameof(SiteShortName));
            }
        }
        private string siteMngrName;
        public string SiteMngrName
        {
            get { return siteMngrName; }
            set {
                
                siteMngrName = value;
                OnPropertyChanged(nameof(SiteMngrName));
            }
        }
        private string siteMngrID;
        /// <summary>
        /// Held as text, not a number; nothing checks its form.
        /// </summary>
        public string SiteMngrID
        {
            get { return siteMngrID; }
            set {
                siteMngrID = value;
                OnPropertyChanged(nameof(SiteMngrID));
            }
        }
        private string siteMngrAddress1;
        public string SiteMngrAddress1
        {
            get { return siteMngrAddress1; }
            set {
                siteMngrAddress1 = value;
                OnPropertyChanged(nameof(SiteMngrAddress1));
            }
        }
        private string siteMngrAddress2;
        public string SiteMngrAddress2
        {
            get { return siteMngrAddress2; }
            set {
                siteMngrAddress2 = value;
                OnPropertyChanged(nameof(SiteMngrAddress2));
            }
        }
        private string siteMngrAddress3;
        public string SiteMngrAddress3
        {
            get { return siteMngrAddress3; }
            set {
                siteMngrAddress3 = value;
                OnPropertyChanged(nameof(SiteMngrAddress3));
            }
        }
        private string siteMngrZipCode;
        public string SiteMngrZipCode
        {
            get { return siteMngrZipCode; }
            set {
               
                siteMngrZipCode = value;
                OnPropertyChanged(nameof(SiteMngrZipCode));
            }
        }
        private string siteMngrPhone;
        public string SiteMngrPhone
        {
            get { return siteMngrPhone; }
            set {
                siteMngrPhone = value;
                OnPropertyChanged(nameof(SiteMngrPhone));
            }
        }
        private string siteMngrMobile;
        public string SiteMngrMobile
        {
            get { return siteMngrMobile; }
            set {
                siteMngrMobile = value;
                OnPropertyChanged(nameof(SiteMngrMobile));
            }
        }

        private string siteMngrFax;
        public string SiteMngrFax
        {
            get { return siteMngrFax; }
            set {
               
                siteMngrFax = value;
                OnPropertyChanged(nameof(SiteMngrFax));
            }
        }
        private string siteMngrEmail;
        public string SiteMngrEmail
        {
            get { return siteMngrEmail; }
            set {
                siteMngrEmail = value;
                OnPropertyChanged(nameof(SiteMngrEmail));
            }
        }
        private string siteNote;
        public string SiteNote
        {
            get { return siteNote; }
            set {
                siteNote = value;
                OnPropertyChanged(nameof(SiteNote));
            }
        }
        private string fscType;
        /// <summary>
        /// FSCType and FSCTypeID are set independently. Assigning one does not look up or refresh
        /// the other, so any pairing between them must be kept by whoever assigns them. The same
        /// holds for FSCconnMethod and FSCconnMethodID.
        /// </summary>
        public string FSCType
        {
            get { return fscType; }
            set
            {
                fscType = value;
                OnPropertyChanged(nameof(FSCType));
            }
        }

        private string fscTypeid;
        public string FSCTypeID
        {
            get { return fscTypeid; }
            set
            {
                fscTypeid = value;
                OnPropertyChanged(nameof(FSCTypeID));
            }
        }

        private string fscconnMethod;
        public string FSCconnMethod
        {
            get { return fscconnMethod; }
            set
            {
                fscconnMethod = value;
                OnPropertyChanged(nameof(FSCconnMethod));
            }
        }

        private string fscconnMethodid;
        public string FSCconnMethodID
        {
            get { return fscconnMethodid; }
            set
            {
                fscconnMethodid = value;
                OnPropertyChanged(nameof(FSCconnMethodID));
            }
        }
        private string fscpredialString;
        /// <summary>
        /// FSCpredialString and FSCpostdialString are stored verbatim, unlike FSCSitePhone between
        /// them.
        /// </summary>
        public string FSCpredialString
        {
            get { return fscpredialString; }
            set
            {
                fscpredialString = value;
                OnPropertyChanged(nameof(FSCpredialString));
            }
        }

        private string fscsitePhone;
        /// <summary>
        /// Keeps digits plus the characters ( ) , . and #, removing all others. As with SiteId,
        /// null throws from the foreach before anything is stored.
        /// </summary>
        public string FSCSitePhone
        {
            get { return fscsitePhone; }
            set
            {
                foreach (char c in value)
                {
                    // Example: "(12) 34-56#" loses the space and the dash, so "(12)3456#" is
                    // stored. Letters are removed too, while non-ASCII numeric characters pass
                    // because Char.IsNumber admits them.
                    if (!Char.IsNumber(c) && c.ToString() != "(" && c.ToString() != ")" && c.ToString() != "," && c.ToString() != "." && c.ToString() != "#")
                    {
                        value = value.Replace(c.ToString(), "");
                    }

                }
                fscsitePhone = value;
                OnPropertyChanged(nameof(FSCSitePhone));
            }
        }


        private string fscpostdialString;
        public string FSCpostdialString
        {
            get { return fscpostdialString; }
            set
            {
                fscpostdialString = value;
                OnPropertyChanged(nameof(FSCpostdialString));
            }
        }


        private string fscipAddress;
        /// <summary>
        /// Keeps digits, periods and slashes only; null throws from the foreach.
        /// </summary>
        public string FSCIPAddress
        {
            get { return fscipAddress; }
            set
            {
                foreach (char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != "." && c.ToString() != "/")
                    {
                        value = value.Replace(c.ToString(), "");
                    }

                }
                fscipAddress = value;
                OnPropertyChanged(nameof(FSCIPAddress));
            }
        }

        private string fscPort;
        /// <summary>
        /// Keeps only characters for which Char.IsNumber or Char.IsLetter is true, so spaces,
        /// dashes and other separators vanish. Example: "A-1 b" is stored as "A1b". Null throws
        /// from the foreach.
        /// </summary>
        public string FSCPort
        {
            get { return fscPort; }
            set
            {
                foreach (char c in value)
                {
                    if (!Char.IsNumber(c) && !Char.IsLetter(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }

                }
                fscPort = value;
                OnPropertyChanged(nameof(FSCPort));
            }
        }


        private string fscportNo;
        /// <summary>
        /// This field and the baud rate, stop bits, data length, parity and timeout fields after it
        /// are held as text. No parsing or range check happens here, so any text, including an
        /// empty or null value, is stored as given.
        /// </summary>
        public string FSCportNo
        {
            get { return fscportNo; }
            set
            {
                fscportNo = value;
                OnPropertyChanged(nameof(FSCportNo));
            }
        }


        private string fscbaurdRate;
        public string FSCbaurdRate
        {
            get { return fscbaurdRate; }
            set
            {
                fscbaurdRate = value;
                OnPropertyChanged(nameof(FSCbaurdRate));
            }
        }


        private string fscstopBits;
        public string FSCstopBits
        {
            get { return fscstopBits; }
            set
            {
                fscstopBits = value;
                OnPropertyChanged(nameof(FSCstopBits));
            }
        }


        private string fscdataLen;
        public string FSCdataLen
        {
            get { return fscdataLen; }
            set
            {
                fscdataLen = value;
                OnPropertyChanged(nameof(FSCdataLen));
            }
        }


        private string fscParity;
        public string FSCParity
        {
            get { return fscParity; }
            set
            {
                fscParity = value;
                OnPropertyChanged(nameof(FSCParity));
            }
        }


        private string fscinactiveTimeout;
        public string FSCinactiveTimeout
        {
            get { return fscinactiveTimeout; }
            set
            {
                fscinactiveTimeout = value;
                OnPropertyChanged(nameof(FSCinactiveTimeout));
            }
        }


        private string fscPass1;
        /// <summary>
        /// FSCPass1 to FSCPass3 are plain strings that notify like any other field. With a handler
        /// attached and outside the initialize window, changing one also clears
        /// isSiteInfoDetailsSaved.
        /// </summary>
        public string FSCPass1
        {
            get { return fscPass1; }
            set
            {
                fscPass1 = value;
                OnPropertyChanged(nameof(FSCPass1));
            }
        }


        private string fscPass2;
        public string FSCPass2
        {
            get { return fscPass2; }
            set
            {
                fscPass2 = value;
                OnPropertyChanged(nameof(FSCPass2));
            }
        }


        private string fscPass3;
        public string FSCPass3
        {
            get { return fscPass3; }
            set
            {
                fscPass3 = value;
                OnPropertyChanged(nameof(FSCPass3));
            }
        }

        private string fscmodem;
        public string FSCmodem
        {
            get { return fscmodem; }
            set
            {
                fscmodem = value;
                OnPropertyChanged(nameof(FSCmodem));
            }
        }




        private bool isfscconnMethod = true;
        /// <summary>
        /// This flag and the other IS-prefixed FSC flags down to ISFSCmodem start true through
        /// their initializers, so each reads true before any assignment. Booleans without an
        /// initializer, such as ISFSCDetails and ISSiteID, start false.
        /// </summary>
        public bool ISFSCconnMethod
        {
            get { return isfscconnMethod; }
            set
            {
                isfscconnMethod = value;
                OnPropertyChanged(nameof(ISFSCconnMethod));
            }
        }


        private bool isfscpredialString = true;
        public bool ISFSCpredialString
        {
            get { return isfscpredialString; }
            set
            {
                isfscpredialString = value;
                OnPropertyChanged(nameof(ISFSCpredialString));
            }
        }


        private bool isfscsitePhone = true;
        public bool ISFSCSitePhone
        {
            get { return isfscsitePhone; }
            set
            {
                isfscsitePhone = value;
                OnPropertyChanged(nameof(ISFSCSitePhone));
            }
        }


        private bool isfscpostdialString = true;
        public bool ISFSCpostdialString
        {
            get { return isfscpostdialString; }
            set
            {
                isfscpostdialString = value;
                OnPropertyChanged(nameof(ISFSCpostdialString));
            }
        }


        private bool isfscipAddress = true;
        public bool ISFSCIPAddress
        {
            get { return isfscipAddress; }
            set
            {
                isfscipAddress = value;
                OnPropertyChanged(nameof(ISFSCIPAddress));
            }
        }


        private bool isfscPort = true;
        public bool ISFSCPort
        {
            get { return isfscPort; }
            set
            {
                isfscPort = value;
                OnPropertyChanged(nameof(ISFSCPort));
            }
        }


        private bool isfscportNo = true;
        public bool ISFSCportNo
        {
            get { return isfscportNo; }
            set
            {
                isfscportNo = value;
                OnPropertyChanged(nameof(ISFSCportNo));
            }
        }


        private bool isfscbaurdRate = true;
        public bool ISFSCbaurdRate
        {
            get { return isfscbaurdRate; }
            set
            {
                isfscbaurdRate = value;
                OnPropertyChanged(nameof(ISFSCbaurdRate));
            }
        }


        private bool isfscstopBits = true;
        public bool ISFSCstopBits
        {
            get { return isfscstopBits; }
            set
            {
                isfscstopBits = value;
                OnPropertyChanged(nameof(ISFSCstopBits));
            }
        }


        private bool isfscdataLen = true;
        public bool ISFSCdataLen
        {
            get { return isfscdataLen; }
            set
            {
                isfscdataLen = value;
                OnPropertyChanged(nameof(ISFSCdataLen));
            }
        }


        private bool isfscParity = true;
        public bool ISFSCParity
        {
            get { return isfscParity; }
            set
            {
                isfscParity = value;
                OnPropertyChanged(nameof(ISFSCParity));
            }
        }


        private bool isfscinactiveTimeout = true;
        public bool ISFSCinactiveTimeout
        {
            get { return isfscinactiveTimeout; }
            set
            {
                isfscinactiveTimeout = value;
                OnPropertyChanged(nameof(ISFSCinactiveTimeout));
            }
        }


        private bool isfscPass1 = true;
        public bool ISFSCPass1
        {
            get { return isfscPass1; }
            set
            {
                isfscPass1 = value;
                OnPropertyChanged(nameof(ISFSCPass1));
            }
        }


        private bool isfscPass2 = true;
        public bool ISFSCPass2
        {
            get { return isfscPass2; }
            set
            {
                isfscPass2 = value;
                OnPropertyChanged(nameof(ISFSCPass2));
            }
        }


        private bool isfscPass3 = true;
        public bool ISFSCPass3
        {
            get { return isfscPass3; }
            set
            {
                isfscPass3 = value;
                OnPropertyChanged(nameof(ISFSCPass3));
            }
        }


        private bool isfscmodem = true;
        public bool ISFSCmodem
        {
            get { return isfscmodem; }
            set
            {
                isfscmodem = value;
                OnPropertyChanged(nameof(ISFSCmodem));
            }
        }




        private string atgType;
        /// <summary>
        /// The ATG group mirrors the FSC group but is not identical. It adds ATGportNoID and
        /// ATGParityID, has a single ATGPass and no inactive-timeout field. Its filters also
        /// differ: ATGSitePhone is stricter, and ATGPort is not filtered.
        /// </summary>
        public string ATGType
        {
            get { return atgType; }
            set
            {
                atgType = value;
                OnPropertyChanged(nameof(ATGType));
            }
        }

        private string atgTypeid;
        public string ATGTypeID
        {
            get { return atgTypeid; }
            set
            {
                atgTypeid = value;
                OnPropertyChanged(nameof(ATGTypeID));
            }
        }


        private string atgconnMethod;
        public string ATGconnMethod
        {
            get { return atgconnMethod; }
            set
            {
                atgconnMethod = value;
                OnPropertyChanged(nameof(ATGconnMethod));
            }
        }

        private string atgconnMethodid;
        public string ATGconnMethodID
        {
            get { return atgconnMethodid; }
            set
            {
                atgconnMethodid = value;
                OnPropertyChanged(nameof(ATGconnMethodID));
            }
        }


        private string atgpredialString;
        public string ATGpredialString
        {
            get { return atgpredialString; }
            set
            {
                atgpredialString = value;
                OnPropertyChanged(nameof(ATGpredialString));
            }
        }


        private string atgsitePhone;
        /// <summary>
        /// Keeps digits only, so the brackets, comma, period and hash that FSCSitePhone allows are
        /// removed here. Example: "(12) 34-56#" becomes "123456". Null throws from the foreach.
        /// </summary>
        public string ATGSitePhone
        {
            get { return atgsitePhone; }
            set
            {
                foreach (char c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }

                }
                atgsitePhone = value;
                OnPropertyChanged(nameof(ATGSitePhone));
            }
        }

        private string atgpostdialString;
        public string ATGpostdialString
        {
            get { return atgpostdialString; }
            set
            {
                atgpostdialString = value;
                OnPropertyChanged(nameof(ATGpostdialString));
            }
        }

        private string atgipAddress;
        public string ATGIPAddress
        {
            get { return atgipAddress; }
            set
            {

                foreach (char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != "." && c.ToString() != "/")
                    {
                        value = value.Replace(c.ToString(), "");
                    }

                }
                atgipAddress = value;
                OnPropertyChanged(nameof(ATGIPAddress));
            }
        }

        private string atgPort;
        /// <summary>
        /// Stored unfiltered, unlike FSCPort, so separators and spaces are kept.
        /// </summary>
        public string ATGPort
        {
            get { return atgPort; }
            set
            {
                atgPort = value;
                OnPropertyChanged(nameof(ATGPort));
            }
        }

        private string atgportNo;
        public string ATGportNo
        {
            get { return atgportNo; }
            set
            {
                atgportNo = value;
                OnPropertyChanged(nameof(ATGportNo));
            }
        }

        private string atgportNoid;
        /// <summary>
        /// Text held beside ATGportNo; nothing here keeps the two in step, and the same holds for
        /// ATGParity and ATGParityID.
        /// </summary>
        public string ATGportNoID
        {
            get { return atgportNoid; }
            set
            {
                atgportNoid = value;
                OnPropertyChanged(nameof(ATGportNoID));
            }
        }

        private string atgbaurdRate;
        public string ATGbaurdRate
        {
            get { return atgbaurdRate; }
            set
            {
                atgbaurdRate = value;
                OnPropertyChanged(nameof(ATGbaurdRate));
            }
        }

        private string atgstopBits;
        public string ATGstopBits
        {
            get { return atgstopBits; }
            set
            {
                atgstopBits = value;
                OnPropertyChanged(nameof(ATGstopBits));
            }
        }

        private string atgdataLen;
        public string ATGdataLen
        {
            get { return atgdataLen; }
            set
            {
                atgdataLen = value;
                OnPropertyChanged(nameof(ATGdataLen));
            }
        }

        private string atgParity;
        public string ATGParity
        {
            get { return atgParity; }
            set
            {
                atgParity = value;
                OnPropertyChanged(nameof(ATGParity));
            }
        }
        private string atgParityid;
        public string ATGParityID
        {
            get { return atgParityid; }
            set
            {
                atgParityid = value;
                OnPropertyChanged(nameof(ATGParityID));
            }
        }
        private string atgPass;
        /// <summary>
        /// One text value for the ATG side, stored as given, where the FSC side has three.
        /// </summary>
        public string ATGPass
        {
            get { return atgPass; }
            set
            {
                atgPass = value;
                OnPropertyChanged(nameof(ATGPass));
            }
        }


        private string atgmodem;
        public string ATGmodem
        {
            get { return atgmodem; }
            set
            {
                atgmodem = value;
                OnPropertyChanged(nameof(ATGmodem));
            }
        }

        private string utilsystem;
        public string UtilSystem
        {
            get { return utilsystem; }
            set
            {
                utilsystem = value;
                OnPropertyChanged(nameof(UtilSystem));
            }
        }

        private bool isatgconnMethod = true;
        /// <summary>
        /// Like the FSC flags, this flag and the other IS-prefixed ATG flags through ISATGmodem
        /// start true through their initializers.
        /// </summary>
        public bool ISATGconnMethod
        {
            get { return isatgconnMethod; }
            set
            {
                isatgconnMethod = value;
                OnPropertyChanged(nameof(ISATGconnMethod));
            }
        }


        private bool isatgpredialString = true;
        public bool ISATGpredialString
        {
            get { return isatgpredialString; }
            set
            {
                isatgpredialString = value;
                OnPropertyChanged(nameof(ISATGpredialString));
            }
        }


        private bool isatgsitePhone = true;
        public bool ISATGSitePhone
        {
            get { return isatgsitePhone; }
            set
            {
                isatgsitePhone = value;
                OnPropertyChanged(nameof(ISATGSitePhone));
            }
        }


        private bool isatgpostdialString = true;
        public bool ISATGpostdialString
        {
            get { return isatgpostdialString; }
            set
            {
                isatgpostdialString = value;
                OnPropertyChanged(nameof(ISATGpostdialString));
            }
        }


        private bool isatgipAddress = true;
        public bool ISATGIPAddress
        {
            get { return isatgipAddress; }
            set
            {
                isatgipAddress = value;
                OnPropertyChanged(nameof(ISATGIPAddress));
            }
        }


        private bool isatgPort = true;
        public bool ISATGPort
        {
            get { return isatgPort; }
            set
            {
                isatgPort = value;
                OnPropertyChanged(nameof(ISATGPort));
            }
        }


        private bool isatgportNo = true;
        public bool ISATGportNo
        {
            get { return isatgportNo; }
            set
            {
                isatgportNo = value;
                OnPropertyChanged(nameof(ISATGportNo));
            }
        }


        private bool isatgbaurdRate = true;
        public bool ISATGbaurdRate
        {
            get { return isatgbaurdRate; }
            set
            {
                isatgbaurdRate = value;
                OnPropertyChanged(nameof(ISATGbaurdRate));
            }
        }


        private bool isatgstopBits = true;
        public bool ISATGstopBits
        {
            get { return isatgstopBits; }
            set
            {
                isatgstopBits = value;
                OnPropertyChanged(nameof(ISATGstopBits));
            }
        }


        private bool isatgdataLen = true;
        public bool ISATGdataLen
        {
            get { return isatgdataLen; }
            set
            {
                isatgdataLen = value;
                OnPropertyChanged(nameof(ISATGdataLen));
            }
        }


        private bool isatgParity = true;
        public bool ISATGParity
        {
            get { return isatgParity; }
            set
            {
                isatgParity = value;
                OnPropertyChanged(nameof(ISATGParity));
            }
        }


        private bool isatgPass = true;
        public bool ISATGPass
        {
            get { return isatgPass; }
            set
            {
                isatgPass = value;
                OnPropertyChanged(nameof(ISATGPass));
            }
        }


        private bool isatgmodem = true;
        public bool ISATGmodem
        {
            get { return isatgmodem; }
            set
            {
                isatgmodem = value;
                OnPropertyChanged(nameof(ISATGmodem));
            }
        }

        private string fscShortName;
        /// <summary>
        /// Removes every '/' from the assigned text before storing and keeps all other characters.
        /// Example: "A/B/C" becomes "ABC". Null throws at Contains, before the field changes.
        /// </summary>
        public string FSCShortName
        {
            get { return fscShortName; }
            set
            {
                // The Contains check only skips the Replace call when there is nothing to remove;
                // Replace alone would store the same value.
                if (value.Contains("/"))
                {
                    value = value.Replace("/", "");
                }
                fscShortName = value;
                OnPropertyChanged(nameof(FSCShortName));
            }
        }
        private string polldate;
        /// <summary>
        /// The poll values from Polldate to PollDeliveryDups are all text. None is parsed as a date
        /// or number here, so an invalid value is stored as given.
        /// </summary>
        public string Polldate
        {
            get { return polldate; }
            set
            {
                polldate = value;
                OnPropertyChanged(nameof(Polldate));
            }
        }
        private string pollnumRecords;
        public string PollNumRecords
        {
            get { return pollnumRecords; }
            set
            {
                pollnumRecords = value;
                OnPropertyChanged(nameof(PollNumRecords));
            }
        }
        private string pollSucessful;
        public string PollSucessful
        {
            get { return pollSucessful; }
            set
            {
                pollSucessful = value;
                OnPropertyChanged(nameof(PollSucessful));
            }
        }
        private string pollunSucessful;
        public string PollUnSucessful
        {
            get { return pollunSucessful; }
            set
            {
                pollunSucessful = value;
                OnPropertyChanged(nameof(PollUnSucessful));
            }
        }

        private string pollDuplicates;
        public string PollDuplicates
        {
            get { return pollDuplicates; }
            set
            {
                pollDuplicates = value;
                OnPropertyChanged(nameof(PollDuplicates));
            }
        }
        private string pollDiscard;
        public string PollDiscard
        {
            get { return pollDiscard; }
            set
            {
                pollDiscard = value;
                OnPropertyChanged(nameof(PollDiscard));
            }
        }
        private string pollimportType;
        public string PollImportType
        {
            get { return pollimportType; }
            set
            {
                pollimportType = value;
                OnPropertyChanged(nameof(PollImportType));
            }
        }
        private string pollinventoryRecs;
        public string PollInventoryRecs
        {
            get { return pollinventoryRecs; }
            set
            {
                pollinventoryRecs = value;
                OnPropertyChanged(nameof(PollInventoryRecs));
            }
        }
        private string polldeliveryRecs;
        public string PollDeliveryRecs
        {
            get { return polldeliveryRecs; }
            set
            {
                polldeliveryRecs = value;
                OnPropertyChanged(nameof(PollDeliveryRecs));
            }
        }
        private string polldeliveryDups;
        public string PollDeliveryDups
        {
            get { return polldeliveryDups; }
            set
            {
                polldeliveryDups = value;
                OnPropertyChanged(nameof(PollDeliveryDups));
            }
        }
        private bool updatecrdAftrPoll;
        /// <summary>
        /// UpdatecrdAftrPoll and CleartransAftrPoll start false and only hold the setting; nothing
        /// in this class acts on them.
        /// </summary>
        public bool UpdatecrdAftrPoll
        {
            get { return updatecrdAftrPoll; }
            set
            {
                updatecrdAftrPoll = value;
                OnPropertyChanged(nameof(UpdatecrdAftrPoll));
            }
        }
        private bool cleartransAftrPoll;
        public bool CleartransAftrPoll
        {
            get { return cleartransAftrPoll; }
            set
            {
                cleartransAftrPoll = value;
                OnPropertyChanged(nameof(CleartransAftrPoll));
            }
        }
        private string atgfuelProvider;
        /// <summary>
        /// Separate from ATGfuelProviderName; assigning either leaves the other unchanged.
        /// </summary>
        public string ATGfuelProvider
        {
            get { return atgfuelProvider; }
            set
            {
                atgfuelProvider = value;
                OnPropertyChanged(nameof(ATGfuelProvider));
            }
        }

        private bool atgEnable;
        /// <summary>
        /// Starts false and is independent of the IS-prefixed ATG flags, which start true; setting
        /// it does not change them.
        /// </summary>
        public bool ATGEnable
        {
            get { return atgEnable; }
            set
            {
                atgEnable = value;
                OnPropertyChanged(nameof(ATGEnable));
            }
        }
        private string search;
        /// <summary>
        /// The property is named Serachtext and its field is search. The notification uses
        /// nameof(Serachtext), so a binding has to use that spelling to receive updates.
        /// </summary>
        public string Serachtext
        {
            get { return search; }
            set
            {
                search = value;
                OnPropertyChanged(nameof(Serachtext));
            }
        }
        private string siteActivity;
        /// <summary>
        /// SiteActivity and SiteActivityID are separate text values; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string SiteActivity
        {
            get { return siteActivity; }
            set
            {
                siteActivity = value;
                OnPropertyChanged(nameof(SiteActivity));
            }
        }

        private string siteActivityID;
        public string SiteActivityID
        {
            get { return siteActivityID; }
            set
            {
                siteActivityID = value;
                OnPropertyChanged(nameof(SiteActivityID));
            }
        }
        private string cardStatus;
        /// <summary>
        /// CardStatus and StatusDate are text; StatusDate is not parsed or checked as a date here.
        /// </summary>
        public string CardStatus
        {
            get { return cardStatus; }
            set
            {
                cardStatus = value;
                OnPropertyChanged(nameof(CardStatus));
            }
        }
        private string statusDate;
        public string StatusDate
        {
            get { return statusDate; }
            set
            {
                statusDate = value;
                OnPropertyChanged(nameof(StatusDate));
            }
        }
        private bool isStatusData;
        /// <summary>
        /// IsStatusData and IsUtilityData start false and are independent; nothing here stops both
        /// from being true at once.
        /// </summary>
        public bool IsStatusData
        {
            get { return isStatusData; }
            set
            {
                isStatusData = value;
                OnPropertyChanged(nameof(IsStatusData));
            }
        }
        private bool isUtilityData;
        public bool IsUtilityData
        {
            get { return isUtilityData; }
            set
            {
                isUtilityData = value;
                OnPropertyChanged(nameof(IsUtilityData));
            }
        }
        private string searchType;
        /// <summary>
        /// Free text; no set of allowed values is enforced here.
        /// </summary>
        public string SearchType
        {
            get { return searchType; }
            set
            {
                searchType = value;
                OnPropertyChanged(nameof(SearchType));
            }
        }

        private byte[] chgTimeStamp;
        /// <summary>
        /// Stores the array reference it is given, without copying. Later changes to elements
        /// inside that array change what the getter returns but raise no notification. Only
        /// assigning a new array calls OnPropertyChanged.
        /// </summary>
        public byte[] ChgTimeStamp
        {
            get { return chgTimeStamp; }
            set
            {
                chgTimeStamp = value;
                OnPropertyChanged(nameof(ChgTimeStamp));
            }
        }
        private bool iSClearVisibile;
        /// <summary>
        /// Starts false. The notification carries the name exactly as spelled, ISClearVisibile.
        /// </summary>
        public bool ISClearVisibile
        {
            get { return iSClearVisibile; }
            set 
            {
                iSClearVisibile = value;
                OnPropertyChanged(nameof(ISClearVisibile));
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Whether any handler is attached here decides whether OnPropertyChanged does anything at
        /// all. While none is attached, setters only store values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Runs after each setter has stored its value, so handlers read the new value. It first
        /// defaults NewContent to Resources.Save. It then decides whether the change clears the
        /// saved state, using the shared flags isInitilizeSiteInfoViewModel and
        /// isSiteInfoDetailsSaved on siteDetailsViewModel. Finally it raises PropertyChanged and
        /// sets MainPage.isDataChanged. Assigning NewContent inside it re-enters this method for
        /// NewContent, so one property change can raise two events.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no handler attached, the method returns without touching NewContent or any
            // shared flag.
            if (PropertyChanged != null)
            {
                // Setting NewContent here re-enters OnPropertyChanged for "NewContent". NewContent
                // now equals Resources.Save, so that inner call takes the else branch: it resets
                // isInitilizeSiteInfoViewModel to false and raises the NewContent event before the
                // outer call continues.
                if (NewContent == null)
                {
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                }
                // The first branch runs only when all of these hold: NewContent differs from
                // Resources.Save, the initialize flag is false, and the property is neither
                // NewContent nor ISFSCDetails. These literals must match the nameof results of
                // those two properties. Renaming either property without updating the strings
                // would change which branch its notifications take.
                if (NewContent != PhoenixSQL.Properties.Resources.Save && !siteDetailsViewModel.isInitilizeSiteInfoViewModel && propertyName != "NewContent" && propertyName!= "ISFSCDetails")
                {
                   
                    // Re-enters this method for NewContent. That inner call clears the saved flag
                    // and raises the NewContent event before the changed property's own event is
                    // raised below.
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                    // Example: NewContent holds some other text and SiteCity is assigned.
                    // NewContent is reset to Resources.Save, isSiteInfoDetailsSaved becomes false,
                    // and the events arrive in the order NewContent, then SiteCity.
                    siteDetailsViewModel.isSiteInfoDetailsSaved = false;
                    
                }
                else
                {
                    // Reached when NewContent already equals Resources.Save, while initializing,
                    // or for NewContent and ISFSCDetails themselves. Outside initialization, every
                    // name except ISFSCDetails still clears the saved flag, so assigning
                    // NewContent directly also counts as an edit.
                    if (!siteDetailsViewModel.isInitilizeSiteInfoViewModel && propertyName != "ISFSCDetails")
                    {
                        siteDetailsViewModel.isSiteInfoDetailsSaved = false;
                    }
                    // Clearing the flag on every pass through this branch makes it one-shot. After
                    // it is set true, only the next notification that arrives with a handler
                    // attached skips clearing isSiteInfoDetailsSaved. A nested NewContent
                    // notification from the null default uses up that one skip, so the outer
                    // property change then clears the saved flag.
                    siteDetailsViewModel.isInitilizeSiteInfoViewModel = false;
                }
                // Raised after the flags are updated, so a handler that reads
                // isSiteInfoDetailsSaved already sees the new state.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Set on every notification that reaches this point, including ISFSCDetails,
                // NewContent and changes made while initializing. Nothing in this class sets it
                // back to false.
                MainPage.isDataChanged = true;
                
            }
        }
        #endregion
    }
    
}
