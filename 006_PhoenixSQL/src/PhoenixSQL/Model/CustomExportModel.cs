/*
 * Carries custom export state as bindable properties: transaction fields, list-row fields, filter
 * dates, template and column settings, and UI flags. Each setter stores its value and calls
 * OnPropertyChanged, and several setters first strip characters so only digits, letters or a
 * decimal point remain. Once a handler is attached, OnPropertyChanged also updates static state in
 * CustomExportViewModel: it clears isInitilizeCEViewModel, sets isCEDetailsSaved to false for
 * nearly every change, and resets NewContent to Resources.Save. The setters never compare old and
 * new values, so even reassigning the same value counts as an edit.
 */
using PhoenixSQL.Properties;
using PhoenixSQL.ViewModel;
using System;
using System.Linq;
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    class CustomExportModel : INotifyPropertyChanged
    {
		#region property

        /// <summary>
        /// pgValue, ispg and newcontent back PGValue, ISPG and NewContent but are declared further
        /// down. As with every setter here, the stored value is not compared first, so each
        /// assignment, even of the same number, goes through OnPropertyChanged and marks the export
        /// details unsaved.
        /// </summary>
        public int PGValue { get { return pgValue; }
            set
            {
                pgValue = value;
                OnPropertyChanged("PGValue");
            }
        }

        public bool ISPG { get { return ispg; }
            set
            {
                ispg = value;
                OnPropertyChanged("ISPG");
            }
        }
        /// <summary>
        /// NewContent is read and written by OnPropertyChanged itself. A null value is replaced
        /// with Resources.Save at the next notification, and any other text is overwritten with
        /// Resources.Save when a different property changes after initialization, except
        /// FilterStartDate and FilterEndDate. Setting NewContent directly does not trigger that
        /// reset, but it still marks the details unsaved.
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

        /// <summary>
        /// This field and the other Trans*, List* and site strings up to sListTimeSTD start as
        /// null, so a binding that reads them before assignment gets null rather than empty text.
        /// </summary>
        private string transSiteID;
        public string TransSiteID
        {
            get { return transSiteID; }
            set
            {
                transSiteID = value;
                OnPropertyChanged("TransSiteID");
            }
        }

        private string transSiteSname;
        public string TransSiteSname
        {
            get { return transSiteSname; }
            set
            {
                transSiteSname = value;
                OnPropertyChanged("TransSiteSname");
            }
        }

        private string transAcctID;
        public string TransAcctID
        {
            get { return transAcctID; }
            set
            {
                transAcctID = value;
                OnPropertyChanged("TransAcctID");
            }
        }

        private string transAcctNum;
        public string TransAcctNum
        {
            get { return transAcctNum; }
            set
            {
                transAcctNum = value;
                OnPropertyChanged("TransAcctNum");
            }
        }

        private string sListSiteId;
        public string ListSiteId
        {
            get { return sListSiteId; }
            set
            {
                sListSiteId = value;
                OnPropertyChanged("ListSiteId");
            }
        }

        /// <summary>
        /// sSiteId and sSiteName, backed by SiteId and siteName, are separate from ListSiteId and
        /// TransSiteID; no setter here copies one into another.
        /// </summary>
        private string SiteId;
        public string sSiteId
        {
            get { return SiteId; }
            set
            {
                SiteId = value;
                OnPropertyChanged("sSiteId");
            }
        }

        private string siteName;
        public string sSiteName
        {
            get { return siteName; }
            set
            {
                siteName = value;
                OnPropertyChanged("sSiteName");
            }
        }

        private string sListTransNo;
        public string ListTransNo
        {
            get { return sListTransNo; }
            set
            {
                sListTransNo = value;
                OnPropertyChanged("ListTransNo");
            }
        }
        private string TransactionNo = string.Empty;
        public string sTransNo
        {
            get { return TransactionNo; }
            set
            {
                TransactionNo = value;
                OnPropertyChanged("sTransNo");
            }
        }

        private string sListDate;
        public string ListDate
        {
            get { return sListDate; }
            set
            {
                sListDate = value;
                OnPropertyChanged("ListDate");
            }
        }

        private string sListTime;
        public string ListTime
        {
            get { return sListTime; }
            set
            {
                sListTime = value;
                OnPropertyChanged("ListTime");
            }
        }

        private string sListAccountID;
        public string ListAccountID
        {
            get { return sListAccountID; }
            set
            {
                sListAccountID = value;
                OnPropertyChanged("ListAccountID");
            }
        }

        private string sListDriverSingle;
        public string ListDriverSingle
        {
            get { return sListDriverSingle; }
            set
            {
                sListDriverSingle = value;
                OnPropertyChanged("ListDriverSingle");
            }
        }

        private string sListVehicleCard;
        public string ListVehicleCard
        {
            get { return sListVehicleCard; }
            set
            {
                sListVehicleCard = value;
                OnPropertyChanged("ListVehicleCard");
            }
        }

        private string sListPumpID;
        public string ListPumpID
        {
            get { return sListPumpID; }
            set
            {
                sListPumpID = value;
                OnPropertyChanged("ListPumpID");
            }
        }

        private string sListQuantity;
        public string ListQuantity
        {
            get { return sListQuantity; }
            set
            {
                sListQuantity = value;
                OnPropertyChanged("ListQuantity");
            }
        }

        private string sListUnitPrice;
        public string ListUnitPrice
        {
            get { return sListUnitPrice; }
            set
            {
                sListUnitPrice = value;
                OnPropertyChanged("ListUnitPrice");
            }
        }

        private string sListTotal;
        public string ListTotal
        {
            get { return sListTotal; }
            set
            {
                sListTotal = value;
                OnPropertyChanged("ListTotal");
            }
        }

        private string sListOdomneter;
        public string ListOdomneter
        {
            get { return sListOdomneter; }
            set
            {
                sListOdomneter = value;
                OnPropertyChanged("ListOdomneter");
            }
        }

        private string sListVehicle;
        public string ListVehicle
        {
            get { return sListVehicle; }
            set
            {
                sListVehicle = value;
                OnPropertyChanged("ListVehicle");
            }
        }

        private string sListNwTrans;
        public string ListNwTrans
        {
            get { return sListNwTrans; }
            set
            {
                sListNwTrans = value;
                OnPropertyChanged("ListNwTrans");
            }
        }

        private string sListImportDate;
        public string ListImportDate
        {
            get { return sListImportDate; }
            set
            {
                sListImportDate = value;
                OnPropertyChanged("ListImportDate");
            }
        }

        private string sListTransType;
        public string ListTransType
        {
            get { return sListTransType; }
            set
            {
                sListTransType = value;
                OnPropertyChanged("ListTransType");
            }
        }

        private string sListDateTime;
        public string ListDateTime
        {
            get { return sListDateTime; }
            set
            {
                sListDateTime = value;
                OnPropertyChanged("ListDateTime");
            }
        }

        private string sListTimeSTD;
        public string ListTimeSTD
        {
            get { return sListTimeSTD; }
            set
            {
                sListTimeSTD = value;
                OnPropertyChanged("ListTimeSTD");
            }
        }

        /// <summary>
        /// The string fields from here through sReason start as string.Empty rather than null.
        /// </summary>
        private string TransactionAcctName = string.Empty;
        public string sTransAccountName
        {
            get { return TransactionAcctName; }
            set
            {
                TransactionAcctName = value;
                OnPropertyChanged("sTransAccountName");
            }
        }

        private string TransactionType = string.Empty;
        public string sTransactionType
        {
            get { return TransactionType; }
            set
            {
                TransactionType = value;
                OnPropertyChanged("sTransactionType");
            }
        }

        private string sTransactionDateTime = string.Empty;
        public string TransactionDateTime
        {
            get { return sTransactionDateTime; }
            set
            {
                sTransactionDateTime = value;
                OnPropertyChanged("TransactionDateTime");
            }
        }

        private string TransactionDate = string.Empty;
        public string sTransactionDate
        {
            get { return TransactionDate; }
            set
            {
                TransactionDate = value;
                OnPropertyChanged("sTransactionDate");
            }
        }

        private string TransactionTime = string.Empty;
        public string sTransactionTime
        {
            get { return TransactionTime; }
            set
            {
                TransactionTime = value;
                OnPropertyChanged("sTransactionTime");
            }
        }

        /// <summary>
        /// sDriverCards and sVechicleCards are separate fields from sDriver and sVechicle further
        /// down; nothing in this class keeps them in step.
        /// </summary>
        private string DriverCards = string.Empty;
        public string sDriverCards
        {
            get { return DriverCards; }
            set
            {
                DriverCards = value;
                OnPropertyChanged("sDriverCards");
            }
        }

        private string Vechicle = string.Empty;
        public string sVechicleCards
        {
            get { return Vechicle; }
            set
            {
                Vechicle = value;
                OnPropertyChanged("sVechicleCards");
            }
        }

        private string TransAccountNum = string.Empty;
        public string sTransAccountNum
        {
            get { return TransAccountNum; }
            set
            {
                TransAccountNum = value;
                OnPropertyChanged("sTransAccountNum");
            }
        }

        private string TransSequenceNo = string.Empty;
        public string sTransSequenceNo
        {
            get { return TransSequenceNo; }
            set
            {
                // Keeps only characters that char.IsNumber accepts, which covers any Unicode
                // numeric character and not just 0-9. The foreach walks the original string even
                // though value is reassigned inside it. Each Replace drops every occurrence of
                // that character, so later repeats change nothing: "SEQ-0042" gives "0042".
                // Assigning null throws NullReferenceException in the loop before the field
                // changes or any notification fires.
                foreach (char c in value)
                { if (!char.IsNumber(c)) { value = value.Replace(c.ToString(), ""); } }
                TransSequenceNo = value;
                OnPropertyChanged("sTransSequenceNo");
            }
        }

        private string DriverCred1Title = string.Empty;
        public string sDriverCred1Title
        {
            get { return DriverCred1Title; }
            set
            {
                DriverCred1Title = value;
                OnPropertyChanged("sDriverCred1Title");
            }
        }

        private string VehicleCred2Title = string.Empty;
        public string sVehicleCred2Title
        {
            get { return VehicleCred2Title; }
            set
            {
                VehicleCred2Title = value;
                OnPropertyChanged("sVehicleCred2Title");
            }
        }

        private string DriverName = string.Empty;
        public string sDriverName
        {
            get { return DriverName; }
            set
            {
                DriverName = value;
                OnPropertyChanged("sDriverName");
            }
        }

        private string VehicleName = string.Empty;
        public string sVehicleName
        { get { return VehicleName; }
            set
            { VehicleName = value;
                OnPropertyChanged("sVehicleName");
            }
        }

        private string MiscKeybrd = string.Empty;
        public string sMiscKeybrd
        { get { return MiscKeybrd; }
            set
            {
                // Keeps letters and numeric characters and drops everything else, including spaces
                // and punctuation: "AB 12-c" becomes "AB12c". The loop walks the original string
                // in the same way as in sTransSequenceNo.
                foreach (char c in value)
                { if (!char.IsNumber(c) && !char.IsLetter(c)) { value = value.Replace(c.ToString(), ""); } }
                MiscKeybrd = value;
                OnPropertyChanged("sMiscKeybrd");
            }
        }

        /// <summary>
        /// sPricePerGallon stores its text as given, unlike PricePerGallonValue, which filters down
        /// to digits and points.
        /// </summary>
        private string PricePerGallon = string.Empty;
        public string sPricePerGallon
        { get { return PricePerGallon; }
            set
            { PricePerGallon = value;
                OnPropertyChanged("sPricePerGallon");
            }
        }

        /// <summary>
        /// This flag is only stored; no other member of this class reads it.
        /// </summary>
        private bool TablCtrlEnable;
        public bool isTablCtrlEnable
        {
            get { return TablCtrlEnable; }
            set
            {
                TablCtrlEnable = value;
                OnPropertyChanged("isTablCtrlEnable");
            }
        }

        private string pump = string.Empty;
        public string sPump
        {
            get { return pump; }
            set
            {
                // Uses the same digit-only filtering as sTransSequenceNo, so "P-3" is stored as
                // "3". A value with no digits is stored as an empty string and still raises a
                // notification.
                foreach (char c in value)
                { if (!char.IsNumber(c)) { value = value.Replace(c.ToString(), ""); } }
                pump = value;
                OnPropertyChanged("sPump");
            }
        }

        private string termCode = string.Empty;
        public string sTermCode
        {
            get { return termCode; }
            set
            {
                termCode = value;
                OnPropertyChanged("sTermCode");
            }
        }

        private string productid = string.Empty;
        public string sProductId
        {
            get { return productid; }
            set
            {
                // Uses the same digit-only filtering: "ID 007" becomes "007", and the leading
                // zeros are kept because the result stays a string.
                foreach (char c in value)
                { if (!char.IsNumber(c)) { value = value.Replace(c.ToString(), ""); } }
                productid = value;
                OnPropertyChanged("sProductId");
            }
        }

        private string odometer = string.Empty;
        public string sOdometer
        {
            get { return odometer; }

            set
            {
                // Odometer text is reduced to its digits, so separators and units are dropped:
                // "12,345 mi" becomes "12345". A decimal point is removed too, so "123.4" becomes
                // "1234".
                foreach (char c in value)
                { if (!char.IsNumber(c)) { value = value.Replace(c.ToString(), ""); } }

                odometer = value;
                OnPropertyChanged("sOdometer");
            }

        }

        /// <summary>
        /// Nothing in this class derives this flag from sOdometer; it changes only when assigned.
        /// </summary>
        private bool isBadOdometer;
        public bool IsBadOdometer
        { get { return isBadOdometer; }
            set
            {
                isBadOdometer = value;
                OnPropertyChanged("IsBadOdometer");
            }
        }

        private bool isReceiptPrint;
         public bool IsReceiptPrint
         { get { return isReceiptPrint; }
            set
            {
                isReceiptPrint = value;
                OnPropertyChanged("IsReceiptPrint");
            }
         }

        private bool isReconcilation;
         public bool IsReconcilation
         { get { return isReconcilation; }
            set
            {
                isReconcilation = value;
                OnPropertyChanged("IsReconcilation");
            }
         }

        private string hose = string.Empty;
        public string sHose
        { get { return hose; }
            set
            {
                // Uses the same digit-only filtering as sPump.
                foreach (char c in value)
                { if (!char.IsNumber(c)) { value = value.Replace(c.ToString(), ""); } }
                hose = value;
                OnPropertyChanged("sHose");
            }
        }

        private string sPricePerGallonValue = string.Empty;
        public string PricePerGallonValue
        { get { return sPricePerGallonValue; }
            set
            {
                foreach (char c in value)
                {
                    // Keeps numeric characters and the '.' character, so "$3.49/gal" becomes
                    // "3.49". The number of points is not checked, so "1.2.3" is stored as is, and
                    // no parsing happens here.
                    if (!char.IsNumber(c) && c.ToString() != ".") { value = value.Replace(c.ToString(), ""); }
                }

                sPricePerGallonValue = value;
                OnPropertyChanged("PricePerGallonValue");
            }
        }

        private string qty = string.Empty;
        public string sQty
        { get { return qty; }
            set
            {
                // Uses the same digits-and-point filtering as PricePerGallonValue: "10.5 gal"
                // becomes "10.5".
                foreach (char c in value)
                { if (!char.IsNumber(c) && c.ToString() != ".") { value = value.Replace(c.ToString(), ""); } }

                qty = value;
                OnPropertyChanged("sQty");
            }
        }

        private string total = string.Empty;
        public string sTotal
        { get { return total; }
            set
            {
                total = value;
                // Pads whole amounts after storing them: "12" becomes "12.00", "12.5" is left
                // unchanged (not "12.50"), and an empty string stays empty. No characters are
                // filtered here, so "abc" becomes "abc.00". The padding happens before the
                // notification, so listeners read the padded value.
                if(total != "" && !total.Contains(".")) { total = total + ".00";}
                OnPropertyChanged("sTotal");
            }
        }

        private string drivername = string.Empty;

        private string driver = string.Empty;
        public string sDriver
        {
            get { return driver; }
            set
            {
                driver = value;
                OnPropertyChanged("sDriver");
            }
        }

        private string vechicle = string.Empty;
        public string sVechicle
        {
            get { return vechicle; }
            set
            {
                vechicle = value;
                OnPropertyChanged("sVechicle");
            }
        }

        private string reason = string.Empty;
        public string sReason
        { get { return reason; }
            set
            {
                reason = value;
                OnPropertyChanged("sReason");
            }
        }

        /// <summary>
        /// Starts true, as do isvehiclecard and isTemplateNameEnable; every other bool field in
        /// this class starts false.
        /// </summary>
        private bool isdrivercard = true;
        public bool IsDriverCard
        { get { return isdrivercard; }
            set
            {
                isdrivercard = value;
                OnPropertyChanged("IsDriverCard");
            }
        }

        private bool isvehiclecard = true;
        public bool IsVehicleCard
        { get { return isvehiclecard; }
            set
            {
                isvehiclecard = value;
                OnPropertyChanged("IsVehicleCard");
            }
        }

        private bool isReassAcctEnable;
        public bool ISReassAcctEnable
        { get { return isReassAcctEnable; }
            set
            {
                isReassAcctEnable = value;
                OnPropertyChanged("ISReassAcctEnable");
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

        private string ExportTypes = string.Empty;
        public string sExportTypes
        { get { return ExportTypes; }
            set { ExportTypes = value;
                    OnPropertyChanged("sExportTypes");
            }
        }

        /// <summary>
        /// Once NewContent holds a value, a change to FilterStartDate or FilterEndDate is the only
        /// kind that neither sets isCEDetailsSaved to false nor overwrites NewContent.
        /// OnPropertyChanged recognises these two by their exact literal names, so renaming either
        /// property or its notification string changes that behavior.
        /// </summary>
        private string filterstartdate = string.Empty;
        public string FilterStartDate
        {
            get { return filterstartdate; }
            set
            {
                filterstartdate = value;
                OnPropertyChanged("FilterStartDate");
            }
        }

        private string filterenddate = string.Empty;
        public string FilterEndDate
        {
            get { return filterenddate; }
            set
            {
                filterenddate = value;
                OnPropertyChanged("FilterEndDate");
            }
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

        private bool iSUserPropmtEnable;
        public bool ISUserPropmtEnable
        {
            get { return iSUserPropmtEnable; }
            set
            {
                iSUserPropmtEnable = value;
                OnPropertyChanged("ISUserPropmtEnable");
            }
        }

        private bool iSUserPropmtVisible;
        public bool ISUserPropmtVisible
        {
            get { return iSUserPropmtVisible; }

            set
            {
                iSUserPropmtVisible = value;
                OnPropertyChanged("ISUserPropmtVisible");
            }
        }

        private string newcontent;

        /// <summary>
        /// This is stored text only; nothing here ties it to IsOdomReasonVisible or IsBadOdometer,
        /// so callers must set those flags themselves.
        /// </summary>
        private string odomReason;
        public string OdomReason
        {
            get { return odomReason; }
            set
            {
                odomReason = value;
                OnPropertyChanged("OdomReason");
            }
        }

        private bool isodomReasonVisible;

        public bool IsOdomReasonVisible
        {
            get { return isodomReasonVisible; }
            set
            {
                isodomReasonVisible = value;
                OnPropertyChanged("IsOdomReasonVisible");

            }
        }

        private bool ispg;

        private int pgValue;

        /// <summary>
        /// The template and column-definition properties from here on store plain text and flags
        /// with no conversion. ColumnWidth, Precision, Index and FileDecimalCount stay strings and
        /// are not parsed or range-checked in this class.
        /// </summary>
        private string tempFileName;
        public string TempFileName
        {
            get { return tempFileName; }
            set
            {
                tempFileName = value;
                OnPropertyChanged("TempFileName");

            }
        }
        private string transColumn;
        public string TransColumn
        {
            get { return transColumn; }
            set
            {
                transColumn = value;
                OnPropertyChanged("TransColumn");

            }
        }

        private string fileFormat;
        public string FileFormat
        {
            get { return fileFormat; }
            set
            {
                fileFormat = value;
                OnPropertyChanged("FileFormat");

            }
        }
        private string fileFormatID;
        public string FileFormatID
        {
            get { return fileFormatID; }
            set
            {
                fileFormatID = value;
                OnPropertyChanged("FileFormatID");

            }
        }

        private string fileDelimeter;
        public string FileDelimeter
        {
            get { return fileDelimeter; }
            set
            {
                fileDelimeter = value;
                OnPropertyChanged("FileDelimeter");

            }
        }

        private string fileDecimalCount;

        public string FileDecimalCount
        {
            get { return fileDecimalCount; }
            set
            {
                fileDecimalCount = value;
                OnPropertyChanged("FileDecimalCount");

            }
        }

       

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");

            }
        }
        private string format;

        public string Format
        {
            get { return format; }
            set
            {
                format = value;
                OnPropertyChanged("Format");

            }
        }
        private string width;
        public string ColumnWidth
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("ColumnWidth");

            }
        }
        private string precision;
        public string Precision
        {
            get { return precision; }
            set
            {
                precision = value;
                OnPropertyChanged("Precision");

            }
        }
        private string type;
        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                OnPropertyChanged("Type");

            }
        }

        private string index;
        public string Index
        {
            get { return index; }
            set
            {
                index = value;
                OnPropertyChanged("Index");

            }
        }
        private string exTempColumnID;
        public string ExTempColumnID
        {
            get { return exTempColumnID; }
            set
            {
                exTempColumnID = value;
                OnPropertyChanged("ExTempColumnID");

            }
        }

        private string exTempColumn;
        public string ExTempColumn
        {
            get { return exTempColumn; }
            set
            {
                exTempColumn = value;
                OnPropertyChanged("ExTempColumn");

            }
        }


        /// <summary>
        /// IsPrintName, PrintName and IsTemplateName are independent: setting a flag neither clears
        /// nor fills the name.
        /// </summary>
        private bool isPrintName;
        public bool IsPrintName
        {
            get { return isPrintName; }
            set
            {
                isPrintName = value;
                OnPropertyChanged("IsPrintName");

            }
        }

        private string printName;
        public string PrintName
        {
            get { return printName; }
            set
            {
                printName = value;
                OnPropertyChanged("PrintName");

            }
        }

        private bool isTemplateName;

        public bool IsTemplateName
        {
            get { return isTemplateName; }
            set
            {
                isTemplateName = value;
                OnPropertyChanged("IsTemplateName");

            }
        }

        /// <summary>
        /// This is free text; nothing here checks it against ColumnType or Format.
        /// </summary>
        private string transColumnDataType;

        public string TransColumnDataType
        {
            get { return transColumnDataType; }
            set
            {
                transColumnDataType = value;
                OnPropertyChanged("TransColumnDataType");

            }
        }
        private string columnType;

        public string ColumnType
        {
            get { return columnType; }
            set
            {
                columnType = value;
                OnPropertyChanged("ColumnType");

            }
        }

        /// <summary>
        /// The selection flags go through the same OnPropertyChanged path, so toggling them marks
        /// the export details unsaved once a handler is attached.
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


        private bool isTemplateNameEnable = true;

        public bool IsTemplateNameEnable
        {
            get { return isTemplateNameEnable; }
            set
            {
                isTemplateNameEnable = value;
                OnPropertyChanged("IsTemplateNameEnable");

            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Besides raising PropertyChanged, this tracks unsaved edits in static fields of
        /// CustomExportViewModel, which all instances share. After any call that gets past the
        /// subscriber check, isInitilizeCEViewModel is false: the first branch requires it to be
        /// false, and the else branch clears it.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the whole method is skipped, so assignments made before any
            // binding attaches leave NewContent, isInitilizeCEViewModel and isCEDetailsSaved
            // unchanged.
            if (PropertyChanged != null)
            {
                // Assigning NewContent re-enters this method for "NewContent" before the outer
                // call continues. That inner call takes the else branch, clearing
                // isInitilizeCEViewModel and isCEDetailsSaved, so even a filter-date change sets
                // the saved flag to false when NewContent starts out null.
                if (NewContent == null)
                {
                    NewContent = Resources.Save;
                }

                // Taken when NewContent holds something other than Resources.Save, initialization
                // is over, and the change is not to NewContent or a filter date. Example:
                // NewContent holds other text, isInitilizeCEViewModel is false and sPump is set.
                // NewContent is put back to Resources.Save, which re-enters this method through
                // the else branch, and isCEDetailsSaved ends up false.
                if ((NewContent != Resources.Save) && (!CustomExportViewModel.isInitilizeCEViewModel)
                    && (propertyName != "NewContent") && (propertyName != "FilterStartDate") && (propertyName != "FilterEndDate" ))
                {
                    
                    NewContent = Resources.Save;
                    CustomExportViewModel.isCEDetailsSaved = false;
                }
                else
                {
                    // Reached when NewContent already equals Resources.Save, while initializing,
                    // or for changes to NewContent and the filter dates. The initialization flag
                    // is cleared unconditionally, so any notification that lands here ends the
                    // initialization state.
                    CustomExportViewModel.isInitilizeCEViewModel = false;


                    // Because the flag was just cleared, this test depends only on the property
                    // name: every change except FilterStartDate and FilterEndDate marks the
                    // details unsaved, including the NewContent reset made by the first branch.
                    if ((!CustomExportViewModel.isInitilizeCEViewModel) && 
                        (propertyName != "FilterStartDate") && (propertyName != "FilterEndDate"))
                    {
                        CustomExportViewModel.isCEDetailsSaved = false;
                    }
                }

                // Raised after the shared flags and NewContent are updated, so handlers that read
                // them see the new state. When NewContent is reset by a nested call, its
                // notification is raised before this one.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
