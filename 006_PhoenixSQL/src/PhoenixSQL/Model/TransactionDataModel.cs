/*
 * Holds the bindable state of a transaction screen as mostly string and bool properties. This
 * covers the entry fields, list-row columns, search and filter values, and template column and
 * file format settings, and every setter calls OnPropertyChanged. Several setters clean their
 * input first, keeping only digits, letters or dots, and sTotal appends ".00" to a whole number.
 * OnPropertyChanged ties the model to static flags on TransactionsViewModel: while a handler is
 * attached, a change can reset NewContent to the Save resource text and mark the transaction
 * details unsaved. With no handler attached, setters only store the value.
 */
using System;
using System.ComponentModel;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// Numbers, prices, dates and times are all held as strings; nothing here parses or validates
    /// them beyond the character filters in some setters, so conversion is left to callers.
    /// </summary>
    class TransactionDataModel : INotifyPropertyChanged
    {
        #region Entry Screen Details

        /// <summary>
        /// Backing fields that start as string.Empty, so their properties read back an empty string
        /// rather than null before they are first set.
        /// </summary>
        private string TransactionNo = string.Empty;
        private string TransactionType = string.Empty;
        private string sTransactionDateTime = string.Empty;
        private string TransactionDate = string.Empty;
        private string TransactionTime = string.Empty;
        private string TransactionAcctName = string.Empty;
        private string DriverCards = string.Empty;
        private string Vechicle = string.Empty;
        /// <summary>
        /// These four site and account fields have no initialiser and start null, unlike the
        /// string.Empty fields around them.
        /// </summary>
        private string transSiteID;
        private string transSiteSname;
        private string transAcctID;
        private string transAcctNum;
        private string DriverCred1Title = string.Empty;
        private string VehicleCred2Title = string.Empty;
        private string DriverName = string.Empty;
        private string VehicleName = string.Empty;
        private string MiscKeybrd = string.Empty;
        private string PricePerGallon = string.Empty;
        private string TransAccountNum = string.Empty;
        private string TransSequenceNo = string.Empty;
        private string pump = string.Empty;

        /// <summary>
        /// Backing fields for the List* and sSite* properties; none has an initialiser, so each
        /// reads null until a value is assigned.
        /// </summary>
        private string sListSiteId;
        private string SiteId;
        private string siteName;
        private string sListTransNo;
        private string sListDate;
        private string sListTime;
        private string sListAccountID;
        private string sListDriverSingle;
        private string sListVehicleCard;



        private string sListPumpID;
        private string sListQuantity;
        private string sListUnitPrice;
        private string sListTotal;
        private string sListOdomneter;
        private string sListVehicle;
        private string sListTransType;
        private string sListNwTrans;
        private string sListImportDate;
        /// <summary>
        /// Backed by pgValue, which is declared in the NewClass region below and starts at 0; ISPG
        /// likewise uses ispg, which starts false.
        /// </summary>
        public int PGValue
        {
            get { return pgValue; }
            set { pgValue = value; OnPropertyChanged("PGValue"); }
        }
        public bool ISPG
        {
            get { return ispg; }
            set { ispg = value; OnPropertyChanged("ISPG"); }
        }
        /// <summary>
        /// OnPropertyChanged writes this property itself: it fills it with
        /// Properties.Resources.Save when null and resets it to that text after other changes. A
        /// caller that sets any other text here creates the state that the next qualifying change
        /// clears.
        /// </summary>
        public string NewContent
        {
            get { return newcontent; }
            set { newcontent = value; OnPropertyChanged("NewContent"); }
        }
        public string TransSiteID
        {
            get { return transSiteID; }
            set { transSiteID = value; OnPropertyChanged("TransSiteID"); }
        }
        public string TransSiteSname
        {
            get { return transSiteSname; }
            set { transSiteSname = value; OnPropertyChanged("TransSiteSname"); }
        }
        public string TransAcctID
        {
            get { return transAcctID; }
            set { transAcctID = value; OnPropertyChanged("TransAcctID"); }
        }
        public string TransAcctNum
        {
            get { return transAcctNum; }
            set { transAcctNum = value; OnPropertyChanged("TransAcctNum"); }
        }
        public string ListSiteId
        {
            get { return sListSiteId; }
            set { sListSiteId = value; OnPropertyChanged("ListSiteId"); }
        }
        /// <summary>
        /// The property sSiteId is backed by the field SiteId, and sSiteName by siteName; here the
        /// leading s sits on the property, the reverse of the List* fields.
        /// </summary>
        public string sSiteId
        {
            get { return SiteId; }
            set { SiteId = value; OnPropertyChanged("sSiteId"); }
        }
        public string sSiteName
        {
            get { return siteName; }
            set { siteName = value; OnPropertyChanged("sSiteName"); }
        }
        public string ListTransNo
        {
            get { return sListTransNo; }
            set { sListTransNo = value; OnPropertyChanged("ListTransNo"); }
        }
        /// <summary>
        /// Reads and writes the field TransactionNo, which starts as string.Empty.
        /// </summary>
        public string sTransNo
        {
            get { return TransactionNo; }
            set { TransactionNo = value; OnPropertyChanged("sTransNo"); }
        }
        public string ListDate
        {
            get { return sListDate; }
            set { sListDate = value; OnPropertyChanged("ListDate"); }
        }
        public string ListTime
        {
            get { return sListTime; }
            set { sListTime = value; OnPropertyChanged("ListTime"); }
        }
        public string ListAccountID
        {
            get { return sListAccountID; }
            set { sListAccountID = value; OnPropertyChanged("ListAccountID"); }
        }
        public string ListDriverSingle
        {
            get { return sListDriverSingle; }
            set { sListDriverSingle = value; OnPropertyChanged("ListDriverSingle"); }
        }
        public string ListVehicleCard
        {
            get { return sListVehicleCard; }
            set { sListVehicleCard = value; OnPropertyChanged("ListVehicleCard"); }
        }
        public string ListPumpID
        {
            get { return sListPumpID; }
            set { sListPumpID = value; OnPropertyChanged("ListPumpID"); }
        }
        public string ListQuantity
        {
            get { return sListQuantity; }
            set { sListQuantity = value; OnPropertyChanged("ListQuantity"); }
        }
        public string ListUnitPrice
        {
            get { return sListUnitPrice; }
            set { sListUnitPrice = value; OnPropertyChanged("ListUnitPrice"); }
        }
        public string ListTotal
        {
            get { return sListTotal; }
            set { sListTotal = value; OnPropertyChanged("ListTotal"); }
        }
        public string ListOdomneter
        {
            get { return sListOdomneter; }
            set { sListOdomneter = value; OnPropertyChanged("ListOdomneter"); }
        }
        public string ListVehicle
        {
            get { return sListVehicle; }
            set { sListVehicle = value; OnPropertyChanged("ListVehicle"); }
        }
        public string ListNwTrans
        {
            get { return sListNwTrans; }
            set { sListNwTrans = value; OnPropertyChanged("ListNwTrans"); }
        }
        public string ListImportDate
        {
            get { return sListImportDate; }
            set { sListImportDate = value; OnPropertyChanged("ListImportDate"); }
        }
        public string ListTransType
        {
            get { return sListTransType; }
            set { sListTransType = value; OnPropertyChanged("ListTransType"); }
        }
        /// <summary>
        /// ListDateTime and ListTimeSTD sit apart from the other List* fields but behave the same
        /// way: they store the value and notify.
        /// </summary>
        private string sListDateTime;
        public string ListDateTime
        {
            get { return sListDateTime; }
            set { sListDateTime = value; OnPropertyChanged("ListDateTime"); }
        }
        private string sListTimeSTD;
        public string ListTimeSTD
        {
            get { return sListTimeSTD; }
            set { sListTimeSTD = value; OnPropertyChanged("ListTimeSTD"); }
        }
        public string sTransAccountName
        {
            get { return TransactionAcctName; }
            set { TransactionAcctName = value; this.OnPropertyChanged("sTransAccountName"); }

        }

        public string sTransAccountNum
        {
            get { return TransAccountNum; }
            set { TransAccountNum = value; this.OnPropertyChanged("sTransAccountNum"); }
        }

        public string sTransactionType
        {
            get { return TransactionType; }
            set { TransactionType = value; this.OnPropertyChanged("sTransactionType"); }
        }
        /// <summary>
        /// The combined date-time string is held separately from sTransactionDate and
        /// sTransactionTime; setting it does not split it into either of them or update them.
        /// </summary>
        public string TransactionDateTime
        {
            get { return sTransactionDateTime; }
            set { sTransactionDateTime = value; OnPropertyChanged("TransactionDateTime"); }
        }
        public string sTransactionDate
        {
            get { return TransactionDate; }
            set { TransactionDate = value; this.OnPropertyChanged("sTransactionDate"); }
        }

        public string sTransactionTime
        {
            get { return TransactionTime; }
            set { TransactionTime = value; this.OnPropertyChanged("sTransactionTime"); }
        }

        public string sDriverCards
        {
            get { return DriverCards; }
            set { DriverCards = value; this.OnPropertyChanged("sDriverCards"); }
        }

        /// <summary>
        /// Backed by the field Vechicle, which is distinct from the lowercase vechicle field behind
        /// sVechicle further down; the two hold separate values.
        /// </summary>
        public string sVechicleCards
        {
            get { return Vechicle; }
            set { Vechicle = value; this.OnPropertyChanged("sVechicleCards"); }
        }

        public string sTransSequenceNo
        {
            get { return TransSequenceNo; }
            set
            {
                // Iterates the string as it was passed in, because foreach works on the original
                // string even though value is reassigned inside the loop. Each non-digit removes
                // all of its occurrences at once, so a repeat is a no-op. Example: "00-42 A"
                // becomes "0042". A null value would throw when enumerated.
                foreach (char item in value)
                {
                    if (!char.IsNumber(item))
                        value = value.Replace(item.ToString(), "");
                }
                TransSequenceNo = value;
                // Raised with the cleaned value already stored, so handlers that read
                // sTransSequenceNo see the filtered string.
                OnPropertyChanged("sTransSequenceNo");
            }
        }

        public string sDriverCred1Title
        {
            get { return DriverCred1Title; }
            set { DriverCred1Title = value; this.OnPropertyChanged("sDriverCred1Title"); }
        }

        public string sVehicleCred2Title
        {
            get { return VehicleCred2Title; }
            set { VehicleCred2Title = value; this.OnPropertyChanged("sVehicleCred2Title"); }
        }

        public string sDriverName
        {
            get { return DriverName; }
            set { DriverName = value; this.OnPropertyChanged("sDriverName"); }
        }

        public string sVehicleName
        {
            get { return VehicleName; }
            set { VehicleName = value; this.OnPropertyChanged("sVehicleName"); }
        }

        public string sMiscKeybrd
        {
            get { return MiscKeybrd; }
            set
            {
                // Keeps letters and digits only, using char.IsLetter and char.IsNumber, which also
                // accept non-ASCII letters and numeric characters. Example: "AB-12 x" becomes
                // "AB12x".
                foreach (char item in value)
                {
                    if (!char.IsNumber(item) && !char.IsLetter(item))
                        value = value.Replace(item.ToString(), "");
                }
                MiscKeybrd = value;
                OnPropertyChanged("sMiscKeybrd");
            }
        }

        /// <summary>
        /// Stores its value unfiltered; the separately backed PricePerGallonValue below holds a
        /// filtered form, and setting one does not update the other.
        /// </summary>
        public string sPricePerGallon
        {
            get { return PricePerGallon; }
            set { PricePerGallon = value; OnPropertyChanged("sPricePerGallon"); }
        }
        /// <summary>
        /// Filtered counterpart of sPricePerGallon; starts as string.Empty.
        /// </summary>
        string sPricePerGallonValue = string.Empty;
        public string PricePerGallonValue
        {
            get { return sPricePerGallonValue; }
            set
            {
                foreach (char item in value)
                {
                    // Keeps digits and every '.', so "$3.459/gal" becomes "3.459". The number of
                    // dots is not limited, so "1.2.3" is kept as it is and may not parse as a
                    // number.
                    if (!char.IsNumber(item) && item.ToString() != ".")
                        value = value.Replace(item.ToString(), "");
                }
                // Stored after filtering, so reading PricePerGallonValue back never returns the
                // characters removed above.
                sPricePerGallonValue = value;
                OnPropertyChanged("PricePerGallonValue");
            }
        }
        /// <summary>
        /// Raised like every other property, so toggling this flag also goes through the
        /// unsaved-marking logic in OnPropertyChanged.
        /// </summary>
        private bool TablCtrlEnable;
        public bool isTablCtrlEnable
        {
            get { return TablCtrlEnable; }
            set { TablCtrlEnable = value; OnPropertyChanged("isTablCtrlEnable"); }
        }

        public string sPump
        {
            get { return pump; }
            set
            {
                // Same digit-only filter as sTransSequenceNo: "P3" is stored as "3".
                foreach (char item in value)
                {
                    if (!char.IsNumber(item))
                        value = value.Replace(item.ToString(), "");
                }
                pump = value;
                OnPropertyChanged("sPump");
            }
        }
        private string termCode = string.Empty;
        private string productid = string.Empty;
        private string odometer = string.Empty;
        private string hose = string.Empty;
        /// <summary>
        /// Starts false; IsBadOdometer is a plain flag, and nothing in this class links it to the
        /// odometer value.
        /// </summary>
        private bool isBadOdometer;

        public string sHose
        {
            get { return hose; }
            set
            {
                // Digit-only filter; an input made only of non-digits, such as "--", is stored as
                // an empty string.
                foreach (char item in value)
                {
                    if (!char.IsNumber(item))
                        value = value.Replace(item.ToString(), "");
                }
                hose = value;
                OnPropertyChanged("sHose");
            }
        }

        public string sOdometer
        {
            get { return odometer; }
            set
            {
                // Digit-only filter, so separators are dropped: "12,345 mi" becomes "12345".
                foreach (char item in value)
                {
                    if (!char.IsNumber(item))
                        value = value.Replace(item.ToString(), "");
                }
                odometer = value;
                OnPropertyChanged("sOdometer");
            }
        }

        public string sProductId
        {
            get { return productid; }
            set
            {
                // Digit-only filter; leading zeros survive because the value stays a string, so
                // "007" is stored as "007".
                foreach (char item in value)
                {
                    if (!char.IsNumber(item))
                        value = value.Replace(item.ToString(), "");
                }
                productid = value;
                OnPropertyChanged("sProductId");
            }
        }

        /// <summary>
        /// Unlike the neighbouring numeric fields, the term code is stored without any filtering.
        /// </summary>
        public string sTermCode
        {
            get { return termCode; }
            set
            {
                termCode = value;
                OnPropertyChanged("sTermCode");
            }
        }
        public bool IsBadOdometer
        {
            get { return isBadOdometer; }
            set
            {
                isBadOdometer = value;
                OnPropertyChanged("IsBadOdometer");
            }
        }
        /// <summary>
        /// IsReceiptPrint and IsReconcilation are plain flags that start false; like every setter
        /// here, they go through OnPropertyChanged.
        /// </summary>
        private bool isReceiptPrint;
        public bool IsReceiptPrint
        {
            get { return isReceiptPrint; }
            set
            {
                isReceiptPrint = value;
                OnPropertyChanged("IsReceiptPrint");
            }
        }

        private bool isReconcilation;
        public bool IsReconcilation
        {
            get { return isReconcilation; }
            set
            {
                isReconcilation = value;
                OnPropertyChanged("IsReconcilation");
            }
        }


        private string qty = string.Empty;
        private string total = string.Empty;
        private string drivername = string.Empty;

        public string sQty
        {
            get { return qty; }
            set
            {
                // Keeps digits and '.', as PricePerGallonValue does: "12.5 gal" becomes "12.5".
                foreach (char item in value)
                {
                    if (!char.IsNumber(item) && item.ToString() != ".")
                        value = value.Replace(item.ToString(), "");
                }
                qty = value;
                OnPropertyChanged("sQty");
            }
        }

        public string sTotal
        {
            get { return total; }
            set
            {
                // Stores the value unfiltered, then pads whole amounts; a null value would throw
                // on the Contains call.
                total = value;
                // Example: "25" becomes "25.00", while "25.5" and "" stay unchanged. Only the
                // presence of a dot is checked, so "25.5" is not padded to two decimals.
                if (total != "" && !total.Contains("."))
                    total = total + ".00";
                OnPropertyChanged("sTotal");
            }
        }

        /// <summary>
        /// driver and vechicle back sDriver and sVechicle; they are separate from DriverCards and
        /// Vechicle, which back sDriverCards and sVechicleCards.
        /// </summary>
        private string driver = string.Empty;
        private string vechicle = string.Empty;
        private string reason = string.Empty;
        /// <summary>
        /// Both card flags start true, so IsDriverCard and IsVehicleCard read true until something
        /// clears them.
        /// </summary>
        private bool isdrivercard = true;
        private bool isvehiclecard = true;
        private bool isReassAcctEnable;
        /// <summary>
        /// searchType has no initialiser, so SearchType reads null until it is set.
        /// </summary>
        private string searchType;

        public string sDriver
        {
            get { return driver; }
            set
            {
                driver = value;
                OnPropertyChanged("sDriver");
            }
        }

        public string sVechicle
        {
            get { return vechicle; }
            set
            {
                vechicle = value;
                OnPropertyChanged("sVechicle");
            }
        }

        public string sReason
        {
            get { return reason; }
            set
            {
                reason = value;
                OnPropertyChanged("sReason");
            }
        }

        public bool IsDriverCard
        {
            get { return isdrivercard; }
            set
            {
                isdrivercard = value;
                OnPropertyChanged("IsDriverCard");
            }
        }

        public bool IsVehicleCard
        {
            get { return isvehiclecard; }
            set
            {
                isvehiclecard = value;
                OnPropertyChanged("IsVehicleCard");
            }
        }



        public bool ISReassAcctEnable
        {
            get { return isReassAcctEnable; }
            set
            {
                isReassAcctEnable = value;
                OnPropertyChanged("ISReassAcctEnable");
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

        /// <summary>
        /// sExportTypes, like the other plain string setters, stores whatever is passed, null
        /// included.
        /// </summary>
        private string ExportTypes = string.Empty;
        public string sExportTypes
        {
            get { return ExportTypes; }
            set { ExportTypes = value; OnPropertyChanged("sExportTypes"); }
        }

        /// <summary>
        /// The two filter-date names are excluded from both unsaved checks in OnPropertyChanged.
        /// Changing a filter alone therefore does not mark the details unsaved, unless NewContent
        /// was still null and its nested update does so.
        /// </summary>
        private string filterstartdate = string.Empty;
        public string FilterStartDate
        {
            get { return filterstartdate; }
            set { filterstartdate = value; OnPropertyChanged("FilterStartDate"); }
        }
        private string filterenddate = string.Empty;
        public string FilterEndDate
        {
            get { return filterenddate; }
            set { filterenddate = value; OnPropertyChanged("FilterEndDate"); }
        }
        private bool isImportIncompleteTrans;
        public bool IsImportIncompleteTrans
        {
            get { return isImportIncompleteTrans; }
            set
            {
                isImportIncompleteTrans = value;
                OnPropertyChanged("IsImportIncompleteTrans");
            }
        }

        private bool ISClearVisibile;
        private bool iSTransNo;
        public bool ISTransNo
        {
            get { return iSTransNo; }
            set
            {
                iSTransNo = value;
                OnPropertyChanged("ISTransNo");
            }
        }
        /// <summary>
        /// Starts null; the first property change raised with a handler attached sets it to the
        /// Save resource text.
        /// </summary>
        private string newcontent;
        private bool iSUserPropmtEnable;
        private bool iSUserPropmtVisible;
        public bool ISUserPropmtEnable
        {
            get { return iSUserPropmtEnable; }
            set
            {
                iSUserPropmtEnable = value;
                OnPropertyChanged("ISUserPropmtEnable");
            }
        }
        public bool ISUserPropmtVisible
        {
            get { return iSUserPropmtVisible; }
            set
            {
                iSUserPropmtVisible = value;
                OnPropertyChanged("ISUserPropmtVisible");
            }
        }
        /// <summary>
        /// OdomReason and IsOdomReasonVisible are plain values; nothing in this class sets the
        /// visibility from the reason or from IsBadOdometer.
        /// </summary>
        private string odomReason;
        public string OdomReason
        {
            get { return odomReason; }
            set { odomReason = value; OnPropertyChanged("OdomReason"); }
        }
        private bool isodomReasonVisible;
        public bool IsOdomReasonVisible
        {
            get { return isodomReasonVisible; }
            set { isodomReasonVisible = value; OnPropertyChanged("IsOdomReasonVisible"); }
        }
        #endregion

        #region NewClass
        /// <summary>
        /// Backing fields for the NewClass region, holding template, column and file format values;
        /// none has an initialiser, so strings start null and bools start false.
        /// </summary>
        private bool ispg;
        private int pgValue;
        private string transColumn;
        private string fileFormat;
        private string fileFormatID;
        private string fileDelimeter;
        private string fileDecimalCount;
        private string name;
        private string format;
        private string width;
        private string precision;
        private string type;
        private string index;
        private string tempFileName;

        private string exTempColumn;
        private string exTempColumnID;
        private bool isPrintName;
        private string printName;
        private bool isTemplateName;

        private string transColumnDataType;

        private string columnType;
        /// <summary>
        /// TempFileName and the properties after it are plain setters: they store the value and
        /// notify, with no filtering.
        /// </summary>
        public string TempFileName
        {
            get { return tempFileName; }
            set
            {
                tempFileName = value;
                OnPropertyChanged("TempFileName");
            }
        }

        public string TransColumn
        {
            get { return transColumn; }
            set
            {
                transColumn = value;
                OnPropertyChanged("TransColumn");
            }
        }

        public string FileFormat
        {
            get { return fileFormat; }
            set
            {
                fileFormat = value;
                OnPropertyChanged("FileFormat");
            }
        }
        public string FileFormatID
        {
            get { return fileFormatID; }
            set
            {
                fileFormatID = value;
                OnPropertyChanged("FileFormatID");
            }
        }
        public string FileDelimeter
        {
            get { return fileDelimeter; }
            set
            {
                fileDelimeter = value;
                OnPropertyChanged("FileDelimeter");
            }
        }
        public string FileDecimalCount
        {
            get { return fileDecimalCount; }
            set
            {
                fileDecimalCount = value;
                OnPropertyChanged("FileDecimalCount");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Format
        {
            get { return format; }
            set
            {
                format = value;
                OnPropertyChanged("Format");
            }
        }

        public string ColumnWidth
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }

        public string Precision
        {
            get { return precision; }
            set
            {
                precision = value;
                OnPropertyChanged("Precision");
            }
        }

        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                OnPropertyChanged("Type");
            }
        }

        public string Index
        {
            get { return index; }
            set
            {
                index = value;
                OnPropertyChanged("Index");
            }
        }

        public string ExTempColumnID
        {
            get { return exTempColumnID; }
            set
            {
                exTempColumnID = value;
                OnPropertyChanged("ExTempColumnID");
            }
        }



        public string ExTempColumn
        {
            get { return exTempColumn; }
            set
            {
                exTempColumn = value;
                OnPropertyChanged("ExTempColumn");
            }
        }

        public bool IsPrintName
        {
            get { return isPrintName; }
            set
            {
                isPrintName = value;
                OnPropertyChanged("IsPrintName");
            }
        }

        public string PrintName
        {
            get { return printName; }
            set
            {
                printName = value;
                OnPropertyChanged("PrintName");
            }
        }

        public bool IsTemplateName
        {
            get { return isTemplateName; }
            set
            {
                isTemplateName = value;
                OnPropertyChanged("IsTemplateName");
            }
        }

        public string TransColumnDataType
        {
            get { return transColumnDataType; }
            set
            {
                transColumnDataType = value;
                OnPropertyChanged("TransColumnDataType");
            }
        }

        public string ColumnType
        {
            get { return columnType; }
            set
            {
                columnType = value;
                OnPropertyChanged("ColumnType");
            }
        }
        #endregion
        /// <summary>
        /// Selection flags also go through OnPropertyChanged, so while a handler is attached,
        /// ticking one marks the details unsaved like any other edit.
        /// </summary>
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        private bool _isRemoveSelected;
        public bool IsRemoveSelected
        {
            get { return _isRemoveSelected; }
            set
            {
                _isRemoveSelected = value;
                OnPropertyChanged("IsRemoveSelected");
            }
        }
        private bool isOdometerEnable;

        public bool IsOdometerEnable
        {
            get { return isOdometerEnable; }
            set { isOdometerEnable = value; OnPropertyChanged("IsOdometerEnable"); }

        }
        #region OnPropertyChanged
        /// <summary>
        /// Raised synchronously from OnPropertyChanged after the shared flags are updated; whether
        /// a handler is attached decides whether those flags are touched at all.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Updates the static flags on TransactionsViewModel and then raises PropertyChanged.
        /// NewContent is set from inside this method, so its own setter re-enters the method with
        /// the name "NewContent" before the outer call finishes.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the method returns at once, so neither NewContent nor the view
            // model flags change.
            if (this.PropertyChanged != null)
            {
                // A null NewContent is replaced first. That nested call finds NewContent equal to
                // Save, takes the else branch, clears isInitilizeTransactionsViewModel, marks the
                // details unsaved and raises "NewContent".
                if (NewContent == null)
                    NewContent = Properties.Resources.Save;
                // Taken only when NewContent holds some other text, the view model is not
                // initialising, and the property is neither NewContent nor a filter date. Example:
                // NewContent is set to another label, then sQty changes. NewContent goes back to
                // Save, its nested call clears isInitilizeTransactionsViewModel, and the details
                // are marked unsaved.
                if (NewContent != Properties.Resources.Save && !TransactionsViewModel.isInitilizeTransactionsViewModel && propertyName != "NewContent" && propertyName != "FilterStartDate" && propertyName != "FilterEndDate")
                {
                    this.NewContent = Properties.Resources.Save;
                    // This flag is static and shared by every instance, so an edit to any model
                    // clears it.
                    TransactionsViewModel.isTransactionsDetailsSaved = false;
                }
                else
                {
                    // Any call that reaches this branch ends the initialising state; while that
                    // flag is true, a change skips the NewContent reset above and lands here
                    // instead.
                    TransactionsViewModel.isInitilizeTransactionsViewModel = false;
                    // The flag was cleared on the line before, so this test reduces to the
                    // property name: every change here except the two filter dates marks the
                    // details unsaved.
                    if (!TransactionsViewModel.isInitilizeTransactionsViewModel && propertyName != "FilterStartDate" && propertyName != "FilterEndDate")
                        TransactionsViewModel.isTransactionsDetailsSaved = false;
                }

                // Raised last, so a handler that reads NewContent or the view model flags sees
                // values that are already updated.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
