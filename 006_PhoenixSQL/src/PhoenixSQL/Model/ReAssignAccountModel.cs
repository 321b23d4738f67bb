/*
 * Bindable property bag for one card record: each property setter stores its value and calls
 * OnPropertyChanged with that property's own name. Several setters first strip characters, so
 * numeric, decimal or letter-only fields keep only the text they allow. OnPropertyChanged links
 * every instance to two static flags on ReAssignAccountViewModel. When the initialize flag is
 * already false and a listener is attached, any notification sets isCardReAssignDetailsSaved to
 * false. The first notification while that flag is true only clears it, and a set with no listener
 * also clears it without touching the saved flag. No setter compares the new value with the old
 * one, so assigning an unchanged value still notifies and still counts as an edit.
 */
using System;
using System.ComponentModel;
using System.Linq;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that anything subscribed to PropertyChanged receives
    /// the name of each property as it is set. Getters return the backing field untouched, so all
    /// filtering happens at set time only.
    /// </summary>
    public class ReAssignAccountModel : INotifyPropertyChanged
    {
        #region Private Area
        /// <summary>
        /// Backing fields for the ListCard* and ListAcctID properties. Their setters store text
        /// exactly as given, with none of the digit filtering that CardNumber and CardOdom apply.
        /// </summary>
        private string listcrdNumber;
        private string listcrdName;
        private string listcrdShtName;
        private string listcrdLastUsed;
        private string listcrdOdom;
        private string listcrdType;
        private string listcrdExpDate;
        private string listacctID;
        private string cardNumber;
        private string cardName;
        private string acct_card;
        private string acct_cardNum;
        private string card_type;
        private string card_typeID;
        private string cardOdom;
        private bool isCardOdom;
        private string cardShtName;
        private string state;
        private string cmpny;
        private string empid;
        private string emailid;
        private string phone;
        private string fax;
        private string zip;
        private string title;
        private string hiredate;
        private string mobile;
        private string sms;
        private string country;
        private string username;
        private string pin;
        private string cardExpDate;

        /// <summary>
        /// Allocation and MPG text is stored only after the setter removes everything except
        /// characters Char.IsNumber accepts and '.'. An input with none of those leaves an empty
        /// string. Each text field has its own bool flag, and no code in this class derives one
        /// from the other.
        /// </summary>
        private string dailyAllocation;
        private bool isDailyAllocation;
        private string monthlyAllocation;
        private bool isMontlyAllocation;

        private string estiMPG;
        private bool isestiMPG;
        private bool isMPGVisibile;
        private string mpgRange;
        private bool ismpgRange;

        private string userDefa;
        private bool isUserDefina;
        private string userDefb;
        private bool isUserDefinb;

        private bool isGlobal;
        private bool isallSitesEnable;
        private bool isExpired;
        private bool isEdit;
        private bool isBtnGenerate;
        private bool isSecLang;
        private bool isSecLangEnable;
        private bool isUpdCard;
        private bool isUpdateCardEnable;
        private bool isAlloMisEntry;
        private bool isAllowMisEntryEnable;
        private bool isAlloodomEntry;
        private bool isAllowOdomEntryEnable;
        private bool isrwChipKey;
        private bool isrwChipKeyEnable;
        private bool isGlobalCard;

        private string cardNote;

        /// <summary>
        /// The three entry fields hold upper-cased letters and digits only. Each has its own enable
        /// flag, and nothing here ties that flag to the text.
        /// </summary>
        private string l1Entry;
        private bool isentry1Enable;
        private string l2Entry;
        private bool isentry2Enable;
        private string l3Entry;
        private bool isentry3Enable;

        /// <summary>
        /// promptseq holds upper-cased letters only. The two limit fields hold digit-only text, and
        /// each has an independent bool flag.
        /// </summary>
        private string promptseq;
        private string warlimitodom;
        private bool isWarningLimitOdom;
        private string nofuellimitodom;
        private bool isNoFuelLimitOdom;

        private bool isPIN;
        private bool isResonability;
        private bool isLowerOdometer;
        private bool isUpperOdometer;
        private bool isDailyFueling;
        private bool isMethodForce;
        private bool isPromptSeq;
        private bool isCardVLetter1;
        private bool isCardVLetter2;
        private bool isCardVLetter3;
        private bool isProdRestrictions;
        private bool isQtyRestrictions;

        private bool isCardSelected;

        private string reassigCardNumber;
        private string reassigCardName;
        private string reassigCardType;
        private bool isReassignAccountType;
        private bool isReassignCardType;
        private bool isReassign;
        private bool isCardConfig;
        private bool isCardListVisible;
        private bool isCardDefaultCancelVisible;
        private string timestamp;
        private string searchType;
        private bool isReassignAccountData;

        private string cardheader;
        private string newcontent;


        /// <summary>
        /// Each text value has a separate ID field. No setter links a pair, so setting CardStatus
        /// leaves CardStatusID as it was, and the reverse holds for every other pair below.
        /// </summary>
        private string card_status;
        private string feul_zone;
        private string prod_rest;
        private string qty_rest;
        private string card_reason;

        private string card_statusID;
        private string feul_zoneID;
        private string prod_restID;
        private string qty_restID;
        private string card_reasonID;

        private string card_vLetter1;
        private string card_vLetter1ID;

        private string card_vLetter2;
        private string card_vLetter2ID;

        private string card_vLetter3;
        private string card_vLetter3ID;
       
        private string card_lOdometer;
        private string card_lOdometerID;
        
        private string card_uOdometer;
        private string card_uOdometerID;
        
        private string card_dailyFueling;
        private string card_dailyFuelingID;

        /// <summary>
        /// card_methodForce and card_methodForceID are public fields as well as the backing store
        /// for MethodForce and MethodForceID. Writing them directly stores the text without raising
        /// PropertyChanged and without touching isCardReAssignDetailsSaved, while going through the
        /// properties does both.
        /// </summary>
        public string card_methodForce;

        public string card_methodForceID;

        /// <summary>
        /// The temp-file text and the four flags after it are stored independently. Nothing in this
        /// class checks a path or touches the file system.
        /// </summary>
        private string notes;
        private string tempFileName;
        private bool isTempFileName;
        private bool isDeleteTempFileName;
        private bool isFilePathName;
        private bool isSaveEnable;

        /// <summary>
        /// Like every property in this class, this setter notifies with no equality check. The
        /// literal passed to OnPropertyChanged must match the property name for listeners that
        /// compare by name, so renaming a property means changing that string too.
        /// </summary>
        public string CardStatus
        {
            get { return card_status; }
            set { card_status = value; OnPropertyChanged("CardStatus"); }
        }
        public string CardStatusID
        {
            get { return card_statusID; }
            set { card_statusID = value; OnPropertyChanged("CardStatusID"); }
        }

        /// <summary>
        /// FuelZone and FuelZoneID follow the same pattern: the text and the ID are stored and
        /// notified separately.
        /// </summary>
        public string FuelZone
        {
            get { return feul_zone; }
            set { feul_zone = value; OnPropertyChanged("FuelZone"); }
        }
        public string FuelZoneID
        {
            get { return feul_zoneID; }
            set { feul_zoneID = value; OnPropertyChanged("FuelZoneID"); }
        }

        public string ProdRestrictions
        {
            get { return prod_rest; }
            set { prod_rest = value; OnPropertyChanged("ProdRestrictions"); }
        }
        public string ProdRestrictionsID
        {
            get { return prod_restID; }
            set { prod_restID = value; OnPropertyChanged("ProdRestrictionsID"); }
        }

        public string QtyRestrictions
        {
            get { return qty_rest; }
            set { qty_rest = value; OnPropertyChanged("QtyRestrictions"); }
        }
        public string QtyRestrictionsID
        {
            get { return qty_restID; }
            set { qty_restID = value; OnPropertyChanged("QtyRestrictionsID"); }
        }

        public string CardReason
        {
            get { return card_reason; }
            set { card_reason = value; OnPropertyChanged("CardReason"); }
        }

        public string CardReasonID
        {
            get { return card_reasonID; }
            set { card_reasonID = value; OnPropertyChanged("CardReasonID"); }
        }

        /// <summary>
        /// The three CardVLetter values are stored as given. The L1Entry to L3Entry properties are
        /// the ones that filter and upper-case, and no code links them to these.
        /// </summary>
        public string CardVLetter1
        {
            get { return card_vLetter1; }
            set { card_vLetter1 = value; OnPropertyChanged("CardVLetter1"); }
        }
        public string CardVLetter1ID
        {
            get { return card_vLetter1ID; }
            set { card_vLetter1ID = value; OnPropertyChanged("CardVLetter1ID"); }
        }

        public string CardVLetter2
        {
            get { return card_vLetter2; }
            set { card_vLetter2 = value; OnPropertyChanged("CardVLetter2"); }
        }
        public string CardVLetter2ID
        {
            get { return card_vLetter2ID; }
            set { card_vLetter2ID = value; OnPropertyChanged("CardVLetter2ID"); }
        }

        public string CardVLetter3
        {
            get { return card_vLetter3; }
            set { card_vLetter3 = value; OnPropertyChanged("CardVLetter3"); }
        }
        public string CardVLetter3ID
        {
            get { return card_vLetter3ID; }
            set { card_vLetter3ID = value; OnPropertyChanged("CardVLetter3ID"); }
        }

        /// <summary>
        /// LowerOdometer and UpperOdometer keep text as assigned. Only CardOdom, WarningLimitOdom
        /// and NoFuelLimitOdom are reduced to digits.
        /// </summary>
        public string LowerOdometer
        {
            get { return card_lOdometer; }
            set { card_lOdometer = value; OnPropertyChanged("LowerOdometer"); }
        }
        public string LowerOdometerID
        {
            get { return card_lOdometerID; }
            set { card_lOdometerID = value; OnPropertyChanged("LowerOdometerID"); }
        }

        public string UpperOdometer
        {
            get { return card_uOdometer; }
            set { card_uOdometer = value; OnPropertyChanged("UpperOdometer"); }
        }
        public string UpperOdometerID
        {
            get { return card_uOdometerID; }
            set { card_uOdometerID = value; OnPropertyChanged("UpperOdometerID"); }
        }

        public string DailyFueling
        {
            get { return card_dailyFueling; }
            set { card_dailyFueling = value; OnPropertyChanged("DailyFueling"); }
        }
        public string DailyFuelingID
        {
            get { return card_dailyFuelingID; }
            set { card_dailyFuelingID = value; OnPropertyChanged("DailyFuelingID"); }
        }

        /// <summary>
        /// Reads and writes the public card_methodForce field. A value written straight to that
        /// field is returned here even though no notification was sent for it.
        /// </summary>
        public string MethodForce
        {
            get { return card_methodForce; }
            set { card_methodForce = value; OnPropertyChanged("MethodForce"); }
        }
        public string MethodForceID
        {
            get { return card_methodForceID; }
            set { card_methodForceID = value; OnPropertyChanged("MethodForceID"); }
        }

        /// <summary>
        /// Stored unfiltered and notified under "NewContent". Like every other setter, it also
        /// feeds the saved-flag tracking in OnPropertyChanged.
        /// </summary>
        public string NewContent
        {
            get { return newcontent; }
            set { newcontent = value; OnPropertyChanged("NewContent"); }
        }



        #endregion

        #region Public Area


        /// <summary>
        /// Keeps whatever text is assigned, spaces and dashes included, unlike CardNumber, which
        /// removes every non-digit.
        /// </summary>
        public string ListCardNumber
        {
            get { return listcrdNumber; }
            set
            {
                listcrdNumber = value;
                OnPropertyChanged("ListCardNumber");
            }
        }

        public string ListCardName
        {
            get { return listcrdName; }
            set
            {
                listcrdName = value;
                OnPropertyChanged("ListCardName");
            }
        }

        public string ListCardShtName
        {
            get { return listcrdShtName; }
            set
            {
                listcrdShtName = value;
                OnPropertyChanged("ListCardShtName");
            }
        }

        public string ListCardLastUsed
        {
            get { return listcrdLastUsed; }
            set
            {
                listcrdLastUsed = value;
                OnPropertyChanged("ListCardLastUsed");
            }
        }

        public string ListCardOdom
        {
            get { return listcrdOdom; }
            set
            {
                listcrdOdom = value;
                OnPropertyChanged("ListCardOdom");
            }
        }

        public string ListCardType
        {
            get { return listcrdType; }
            set
            {
                listcrdType = value;
                OnPropertyChanged("ListCardType");
            }
        }

        public string ListCardExpDate
        {
            get { return listcrdExpDate; }
            set
            {
                listcrdExpDate = value;
                OnPropertyChanged("ListCardExpDate");
            }
        }


        public string ListAcctID
        {
            get { return listacctID; }
            set
            {
                listacctID = value;
                OnPropertyChanged("ListAcctID");
            }
        }

        /// <summary>
        /// Stores only characters that Char.IsNumber accepts. Example: "4512-34 56" loses '-' and
        /// then ' ', and "45123456" is stored and notified.
        /// </summary>
        public string CardNumber
        {
            get { return cardNumber; }
            set
            {

                // The foreach walks the original string even though value is reassigned inside the
                // loop, because its enumerator was taken before any Replace. Each rejected
                // character triggers a Replace of all its occurrences, so a repeated character
                // just repeats a no-op. A null value makes the foreach throw
                // NullReferenceException before anything is stored or notified.
                foreach (char chr in value)
                {
                    // Char.IsNumber accepts every Unicode numeric category, not just '0' to '9',
                    // so characters such as '²' or '½' pass the filter and are stored.
                    if (!Char.IsNumber(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                cardNumber = value;
                OnPropertyChanged("CardNumber");
            }
        }

        public string CardName
        {
            get { return cardName; }
            set
            {
                cardName = value;
                OnPropertyChanged("CardName");
            }
        }

        public string AcctCard
        {
            get { return acct_card; }
            set
            {
                acct_card = value;
                OnPropertyChanged("AcctCard");
            }
        }

        public string AcctCardNum
        {
            get { return acct_cardNum; }
            set
            {
                acct_cardNum = value;
                OnPropertyChanged("AcctCardNum");
            }
        }

        /// <summary>
        /// CrdType and CrdTypeID are stored separately. Setting one never updates the other.
        /// </summary>
        public string CrdType
        {
            get { return card_type; }
            set
            {
                card_type = value;
                OnPropertyChanged("CrdType");
            }
        }

        public string CrdTypeID
        {
            get { return card_typeID; }
            set
            {
                card_typeID = value;
                OnPropertyChanged("CrdTypeID");
            }
        }

        /// <summary>
        /// Uses the same digit-only filter as CardNumber. Example: "12,345 mi" loses ',', ' ', 'm'
        /// and 'i' in that order, and "12345" is stored. The text is not parsed and no range or
        /// length is enforced.
        /// </summary>
        public string CardOdom
        {
            get { return cardOdom; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                cardOdom = value;
                OnPropertyChanged("CardOdom");
            }
        }

        /// <summary>
        /// Flag stored on its own. Setting CardOdom does not change it, and it does not affect how
        /// CardOdom is filtered.
        /// </summary>
        public bool ISCardOdom
        {
            get { return isCardOdom; }
            set
            {
                isCardOdom = value;
                OnPropertyChanged("ISCardOdom");
            }
        }

        /// <summary>
        /// Only '/' is removed; every other character is kept. Example: "AB/12/C" is stored as
        /// "AB12C". The field is cleaned before OnPropertyChanged runs, so the single notification
        /// already carries the cleaned value. A null value is not accepted: Contains throws
        /// NullReferenceException and no notification is sent.
        /// </summary>
        public string CardShtName
        {
            get { return cardShtName; }
            set
            {
                cardShtName = value;

                if (cardShtName.Contains("/"))
                {
                    cardShtName = cardShtName.Replace("/", "");
                }

                OnPropertyChanged("CardShtName");
            }
        }

        /// <summary>
        /// The PIN stays text after the digit filter, so leading zeros survive ("0042" stays
        /// "0042"). No length is enforced here, and a null value throws in the foreach.
        /// </summary>
        public string PIN
        {
            get { return pin; }
            set
            {


                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                pin = value;
                OnPropertyChanged("PIN");
            }
        }





        /// <summary>
        /// Keeps digits and '.'. Example: "$25.50/day" loses '$', '/', 'd', 'a' and 'y', and
        /// "25.50" is stored. The number of dots is not limited, so "1.2.3" is stored unchanged,
        /// and nothing is parsed into a number here.
        /// </summary>
        public string DailyAllocation
        {
            get { return dailyAllocation; }
            set
            {
                foreach (char chr in value)
                {
                    // The '.' test compares one-character strings, so only the full stop passes.
                    // Commas, minus signs and spaces are removed, so "-5" is stored as "5".
                    if (!Char.IsNumber(chr) && chr.ToString() != ".")
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                dailyAllocation = value;
                OnPropertyChanged("DailyAllocation");
            }
        }

        public bool ISDailyAllocation
        {
            get { return isDailyAllocation; }
            set
            {
                isDailyAllocation = value;
                OnPropertyChanged("ISDailyAllocation");
            }
        }



        /// <summary>
        /// Uses the same digit-and-dot filter as DailyAllocation. A comma decimal such as "12,5"
        /// loses the comma and is stored as "125".
        /// </summary>
        public string MontlyAllocation
        {
            get { return monthlyAllocation; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr) && chr.ToString() != ".")
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                monthlyAllocation = value;
                OnPropertyChanged("MontlyAllocation");
            }
        }

        public bool ISMontlyAllocation
        {
            get { return isMontlyAllocation; }
            set
            {
                isMontlyAllocation = value;
                OnPropertyChanged("ISMontlyAllocation");
            }
        }

        /// <summary>
        /// Plain flag. No code here reads it when EstimatedMPG or MPGRange is set.
        /// </summary>
        public bool ISMPGVisibile
        {
            get { return isMPGVisibile; }
            set
            {
                isMPGVisibile = value;
                OnPropertyChanged("ISMPGVisibile");
            }
        }
        /// <summary>
        /// Example: "18.5 mpg" loses ' ', 'm', 'p' and 'g' one after another, and "18.5" is stored.
        /// </summary>
        public string EstimatedMPG
        {
            get { return estiMPG; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr) && chr.ToString() != ".")
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                estiMPG = value;
                OnPropertyChanged("EstimatedMPG");
            }
        }

        /// <summary>
        /// Only digits and dots survive, so a range typed as "15-20" is stored as "1520" once the
        /// '-' is removed.
        /// </summary>
        public string MPGRange
        {
            get { return mpgRange; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr) && chr.ToString() != ".")
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                mpgRange = value;
                OnPropertyChanged("MPGRange");
            }
        }

        public bool ISEstimatedMPG
        {
            get { return isestiMPG; }
            set
            {
                isestiMPG = value;
                OnPropertyChanged("ISEstimatedMPG");
            }
        }

        public bool ISMPGRange
        {
            get { return ismpgRange; }
            set
            {
                ismpgRange = value;
                OnPropertyChanged("ISMPGRange");
            }
        }


        /// <summary>
        /// UserDefinA and UserDefinB store text without any filtering. Their IS flags are set
        /// separately.
        /// </summary>
        public string UserDefinA
        {
            get { return userDefa; }
            set
            {
                userDefa = value;
                OnPropertyChanged("UserDefinA");
            }
        }

        public bool ISUserDefinA
        {
            get { return isUserDefina; }
            set
            {
                isUserDefina = value;
                OnPropertyChanged("ISUserDefinA");
            }
        }

        public string UserDefinB
        {
            get { return userDefb; }
            set
            {
                userDefb = value;
                OnPropertyChanged("UserDefinB");
            }
        }

        public bool ISUserDefinB
        {
            get { return isUserDefinb; }
            set
            {
                isUserDefinb = value;
                OnPropertyChanged("ISUserDefinB");
            }
        }



        /// <summary>
        /// ISGlobal and ISGlobalCard are two separate flags. Neither setter reads or changes the
        /// other.
        /// </summary>
        public bool ISGlobal
        {
            get { return isGlobal; }
            set
            {
                isGlobal = value;
                OnPropertyChanged("ISGlobal");
            }
        }



        public bool ISAllSitesEnable
        {
            get { return isallSitesEnable; }
            set
            {
                isallSitesEnable = value;
                OnPropertyChanged("ISAllSitesEnable");
            }
        }

        public bool ISEdit
        {
            get { return isEdit; }
            set
            {
                isEdit = value;
                OnPropertyChanged("ISEdit");
            }
        }

        public bool ISBtnGenerate
        {
            get { return isBtnGenerate; }
            set
            {
                isBtnGenerate = value;
                OnPropertyChanged("ISBtnGenerate");
            }
        }

        public bool ISExpired
        {
            get { return isExpired; }
            set
            {
                isExpired = value;
                OnPropertyChanged("ISExpired");
            }
        }

        /// <summary>
        /// Kept as text with no parsing or format check. ISExpired is a separate flag and is not
        /// derived from this date anywhere here.
        /// </summary>
        public string CardExpDate
        {
            get { return cardExpDate; }
            set
            {
                cardExpDate = value;
                OnPropertyChanged("CardExpDate");
            }
        }

        /// <summary>
        /// Each option from here through ISRWChipKeyEnable is a value flag with a separate *Enable
        /// flag. This class never sets one from the other, so any coupling between them has to come
        /// from outside it.
        /// </summary>
        public bool ISSecLang
        {
            get { return isSecLang; }
            set
            {
                isSecLang = value;
                OnPropertyChanged("ISSecLang");
            }
        }

        public bool ISSecLangEnable
        {
            get { return isSecLangEnable; }
            set
            {
                isSecLangEnable = value;
                OnPropertyChanged("ISSecLangEnable");
            }
        }

        public bool ISUpdateCard
        {
            get { return isUpdCard; }
            set
            {
                isUpdCard = value;
                OnPropertyChanged("ISUpdateCard");
            }
        }

        public bool ISUpdateCardEnable
        {
            get { return isUpdateCardEnable; }
            set
            {
                isUpdateCardEnable = value;
                OnPropertyChanged("ISUpdateCardEnable");
            }
        }

        public bool ISAllowMisEntry
        {
            get { return isAlloMisEntry; }
            set
            {
                isAlloMisEntry = value;
                OnPropertyChanged("ISAllowMisEntry");
            }
        }

        public bool ISAllowMisEntryEnable
        {
            get { return isAllowMisEntryEnable; }
            set
            {
                isAllowMisEntryEnable = value;
                OnPropertyChanged("ISAllowMisEntryEnable");
            }
        }

        public bool ISAllowOdomEntry
        {
            get { return isAlloodomEntry; }
            set
            {
                isAlloodomEntry = value;
                OnPropertyChanged("ISAllowOdomEntry");
            }
        }

        public bool ISAllowOdomEntryEnable
        {
            get { return isAllowOdomEntryEnable; }
            set
            {
                isAllowOdomEntryEnable = value;
                OnPropertyChanged("ISAllowOdomEntryEnable");
            }
        }
        public bool ISRWChipKey
        {
            get { return isrwChipKey; }
            set
            {
                isrwChipKey = value;
                OnPropertyChanged("ISRWChipKey");
            }
        }

        public bool ISRWChipKeyEnable
        {
            get { return isrwChipKeyEnable; }
            set
            {
                isrwChipKeyEnable = value;
                OnPropertyChanged("ISRWChipKeyEnable");
            }
        }
        public bool ISGlobalCard
        {
            get { return isGlobalCard; }
            set
            {
                isGlobalCard = value;
                OnPropertyChanged("ISGlobalCard");
            }
        }
        public string CardNote
        {
            get { return cardNote; }
            set
            {
                cardNote = value;
                OnPropertyChanged("CardNote");
            }
        }

        /// <summary>
        /// Keeps letters and digits, then upper-cases. Example: "ab-1 c" loses '-' and ' ', becomes
        /// "ab1c", and "AB1C" is stored.
        /// </summary>
        public string L1Entry
        {
            get { return l1Entry; }
            set
            {
                foreach (char chr in value)
                {
                    // Char.IsLetter also accepts non-Latin letters, so these pass the filter too,
                    // while spaces, dashes and punctuation are dropped.
                    if (!Char.IsNumber(chr) && !Char.IsLetter(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                // ToUpper() follows the current culture, so the stored text can depend on it;
                // under a Turkish culture, for example, 'i' becomes 'İ'.
                l1Entry = value.ToUpper();
                OnPropertyChanged("L1Entry");
            }
        }

        public bool IsEntry1Enable
        {
            get { return isentry1Enable; }
            set
            {
                isentry1Enable = value;
                OnPropertyChanged("IsEntry1Enable");
            }
        }

        /// <summary>
        /// Same letter-and-digit filter and upper-casing as L1Entry.
        /// </summary>
        public string L2Entry
        {
            get { return l2Entry; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr) && !Char.IsLetter(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                l2Entry = value.ToUpper();
                OnPropertyChanged("L2Entry");
            }
        }

        public bool IsEntry2Enable
        {
            get { return isentry2Enable; }
            set
            {
                isentry2Enable = value;
                OnPropertyChanged("IsEntry2Enable");
            }
        }

        /// <summary>
        /// Same letter-and-digit filter and upper-casing as L1Entry and L2Entry.
        /// </summary>
        public string L3Entry
        {
            get { return l3Entry; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr) && !Char.IsLetter(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                l3Entry = value.ToUpper();
                OnPropertyChanged("L3Entry");
            }
        }

        public bool IsEntry3Enable
        {
            get { return isentry3Enable; }
            set
            {
                isentry3Enable = value;
                OnPropertyChanged("IsEntry3Enable");
            }
        }

        /// <summary>
        /// Letters only: digits go as well. Example: "a1b-c" loses '1' and '-', becomes "abc", and
        /// is stored as "ABC".
        /// </summary>
        public string PromptSeq
        {
            get { return promptseq; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsLetter(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                promptseq = value.ToUpper();
                OnPropertyChanged("PromptSeq");
            }
        }

        /// <summary>
        /// Digit-only like CardOdom. No order between WarningLimitOdom and NoFuelLimitOdom is
        /// checked here, so either can hold any digit string, including an empty one.
        /// </summary>
        public string WarningLimitOdom
        {
            get { return warlimitodom; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                warlimitodom = value;
                OnPropertyChanged("WarningLimitOdom");
            }
        }

        public bool ISWarningLimitOdom
        {
            get { return isWarningLimitOdom; }
            set
            {
                isWarningLimitOdom = value;
                OnPropertyChanged("ISWarningLimitOdom");
            }
        }
        public string NoFuelLimitOdom
        {
            get { return nofuellimitodom; }
            set
            {
                foreach (char chr in value)
                {
                    if (!Char.IsNumber(chr))
                    {
                        value = value.Replace(chr.ToString(), ""); //We replace any found invalid characters with the blank string
                    }
                }
                nofuellimitodom = value;
                OnPropertyChanged("NoFuelLimitOdom");
            }
        }

        public bool ISNoFuelLimitOdom
        {
            get { return isNoFuelLimitOdom; }
            set
            {
                isNoFuelLimitOdom = value;
                OnPropertyChanged("ISNoFuelLimitOdom");
            }
        }

        /// <summary>
        /// Flag only. It does not affect how PIN is filtered or whether PIN may be set.
        /// </summary>
        public bool ISPIN
        {
            get { return isPIN; }
            set
            {
                isPIN = value;
                OnPropertyChanged("ISPIN");
            }
        }
        public bool ISResonability
        {
            get { return isResonability; }
            set
            {
                isResonability = value;
                OnPropertyChanged("ISResonability");
            }
        }
        public bool ISLowerOdometer
        {
            get { return isLowerOdometer; }
            set
            {
                isLowerOdometer = value;
                OnPropertyChanged("ISLowerOdometer");
            }
        }

        public bool ISUpperOdometer
        {
            get { return isUpperOdometer; }
            set
            {
                isUpperOdometer = value;
                OnPropertyChanged("ISUpperOdometer");
            }
        }

        public bool ISDailyFueling
        {
            get { return isDailyFueling; }
            set
            {
                isDailyFueling = value;
                OnPropertyChanged("ISDailyFueling");
            }
        }

        public bool ISMethodForce
        {
            get { return isMethodForce; }
            set
            {
                isMethodForce = value;
                OnPropertyChanged("ISMethodForce");
            }
        }

        public bool IsPromptSeq
        {
            get { return isPromptSeq; }
            set
            {
                isPromptSeq = value;
                OnPropertyChanged("IsPromptSeq");
            }
        }

        public bool IsCardVLetter1
        {
            get { return isCardVLetter1; }
            set
            {
                isCardVLetter1 = value;
                OnPropertyChanged("IsCardVLetter1");
            }
        }

        public bool IsCardVLetter2
        {
            get { return isCardVLetter2; }
            set
            {
                isCardVLetter2 = value;
                OnPropertyChanged("IsCardVLetter2");
            }
        }

        public bool IsCardVLetter3
        {
            get { return isCardVLetter3; }
            set
            {
                isCardVLetter3 = value;
                OnPropertyChanged("IsCardVLetter3");
            }
        }

        public bool ISProdRestrictions
        {
            get { return isProdRestrictions; }
            set
            {
                isProdRestrictions = value;
                OnPropertyChanged("ISProdRestrictions");
            }
        }

        public bool ISQtyRestrictions
        {
            get { return isQtyRestrictions; }
            set
            {
                isQtyRestrictions = value;
                OnPropertyChanged("ISQtyRestrictions");
            }
        }

        /// <summary>
        /// Plain flag. Because it also goes through OnPropertyChanged, simply selecting a card
        /// through this property counts as a change for the saved-flag tracking.
        /// </summary>
        public bool IsCardSelected
        {
            get { return isCardSelected; }
            set
            {
                isCardSelected = value;
                OnPropertyChanged("IsCardSelected");
            }
        }

        /// <summary>
        /// The reassign values are stored unfiltered, unlike CardNumber and CrdType, which they sit
        /// beside. Any non-digit text remains.
        /// </summary>
        public string ReassigCardNumber
        {
            get { return reassigCardNumber; }
            set
            {
                reassigCardNumber = value;
                OnPropertyChanged("ReassigCardNumber");
            }
        }

        public string ReassigCardName
        {
            get { return reassigCardName; }
            set
            {
                reassigCardName = value;
                OnPropertyChanged("ReassigCardName");
            }
        }

        public string ReassigCardType
        {
            get { return reassigCardType; }
            set
            {
                reassigCardType = value;
                OnPropertyChanged("ReassigCardType");
            }
        }
        public bool IsReassignAccountType
        {
            get { return isReassignAccountType; }
            set
            {
                isReassignAccountType = value;
                OnPropertyChanged("IsReassignAccountType");
            }
        }
        public bool IsReassignCardType
        {
            get { return isReassignCardType; }
            set
            {
                isReassignCardType = value;
                OnPropertyChanged("IsReassignCardType");
            }
        }
        public bool ISReassign
        {
            get { return isReassign; }
            set
            {
                isReassign = value;
                OnPropertyChanged("ISReassign");
            }
        }

        public bool ISCardConfig
        {
            get { return isCardConfig; }
            set
            {
                isCardConfig = value;
                OnPropertyChanged("ISCardConfig");
            }
        }

        public bool ISCardListVisible
        {
            get { return isCardListVisible; }
            set
            {
                isCardListVisible = value;
                OnPropertyChanged("ISCardListVisible");
            }
        }

        /// <summary>
        /// Kept as text and never parsed or compared here.
        /// </summary>
        public string TimeStamp
        {
            get { return timestamp; }
            set
            {
                timestamp = value;
                OnPropertyChanged("TimeStamp");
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
        /// Plain flag, notified like every other property.
        /// </summary>
        public bool IsReassignAccountData
        {
            get { return isReassignAccountData; }
            set
            {
                isReassignAccountData = value;
                OnPropertyChanged("IsReassignAccountData");
            }
        }

        public string CardHeader
        {
            get { return cardheader; }
            set
            {
                cardheader = value;
                OnPropertyChanged("CardHeader");
            }
        }


        public string Notes
        {
            get { return notes; }
            set
            {
                notes = value;
                OnPropertyChanged("Notes");
            }
        }


        /// <summary>
        /// The file name is stored as given. ISTempFileName, ISDeleteTempFileName and
        /// ISFilePathName are independent flags, and none of them is set from this value.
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

        public bool ISFilePathName
        {
            get { return isFilePathName; }
            set
            {
                isFilePathName = value;
                OnPropertyChanged("ISFilePathName");
            }
        }

        public bool ISCardDefaultCancelVisible
        {
            get { return isCardDefaultCancelVisible; }
            set
            {
                isCardDefaultCancelVisible = value;
                OnPropertyChanged("ISCardDefaultCancelVisible");
            }
        }

        /// <summary>
        /// Separate from ReAssignAccountViewModel.isCardReAssignDetailsSaved. OnPropertyChanged
        /// clears that static flag but never changes ISSaveEnable, and setting ISSaveEnable itself
        /// can clear the static flag.
        /// </summary>
        public bool ISSaveEnable
        {
            get { return isSaveEnable; }
            set
            {
                isSaveEnable = value;
                OnPropertyChanged("ISSaveEnable");
            }
        }

        #endregion

        #region Protected Area

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// OnPropertyChanged checks this event for subscribers. With none attached, no event is
        /// raised and the saved flag is left alone.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Example with a listener attached and the initialize flag true: setting CardName clears
        /// the flag, leaves isCardReAssignDetailsSaved as it was and raises the event. Setting
        /// Notes next finds the flag false, sets the saved flag to false and raises the event. Both
        /// flags are static, so a notification from any instance uses up the initialize flag for
        /// all of them.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Only a model with at least one subscriber takes part in the saved-flag update below.
            if (PropertyChanged != null)
            {
                //This is for change data in Card Reassign details page
                //avoid initial raising of models properties.
                if (!ReAssignAccountViewModel.isInitilizeCardReAssignViewModel)
                {
                    // Any change after the initialize flag is cleared marks the details as not
                    // saved, whichever property or instance it came from.
                    ReAssignAccountViewModel.isCardReAssignDetailsSaved = false;
                }
                else
                {

                    if (!ReAssignAccountViewModel.isInitilizeCardReAssignViewModel)
                    {
                        ReAssignAccountViewModel.isCardReAssignDetailsSaved = false;
                    }

                    // Clearing the flag here means only the first notification after it was set
                    // skips the saved-flag update.
                    ReAssignAccountViewModel.isInitilizeCardReAssignViewModel = false;
                }

                // Both flags are updated before the handlers run, so a handler that reads
                // isCardReAssignDetailsSaved already sees the new state.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }
            else
            {
                // Even without a subscriber the initialize flag is cleared. Setting properties on
                // an unbound model therefore uses it up, and the first change after a listener
                // attaches already marks the details as not saved.
                ReAssignAccountViewModel.isInitilizeCardReAssignViewModel = false;
            }
        }

        #endregion

        #endregion
    }
}
