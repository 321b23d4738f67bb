/*
 * Holds the state of one card record as bindable properties: the fields being edited, the values
 * shown in a card list row, and the flags that show, hide or enable parts of the form. Most
 * setters store the value as given. The number, PIN, odometer, allocation, MPG, entry and
 * prompt-sequence setters first strip characters outside an allowed set, and the entry and
 * sequence setters also upper-case the result. Every setter ends in OnPropertyChanged. While a
 * handler is attached, that method also resets NewContent to Resources.Save, turns ISSaveEnable on
 * and clears CardDetailsViewModel.isCardInfoDetailsSaved, so an edit marks the record unsaved. The
 * static CardDetailsViewModel.isInitilizeCardInfoViewModel flag holds off that marking, but only
 * until the first notification that reaches its reset path.
 */
namespace PhoenixSQL.Model
{
    using PhoenixSQL.Properties;
    using PhoenixSQL.ViewModel;
    using System;
    using System.ComponentModel;
    /// <summary>
    /// Implements INotifyPropertyChanged so bound controls refresh. Each setter passes its
    /// notification name as a string literal, so renaming a property means finding and updating
    /// that literal by hand.
    /// </summary>
    internal class CardDetailsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the List* properties: card number, name, short name, last used,
        /// odometer, type, expiry and account ID. These are separate from the edit fields that
        /// start at cardNumber, so changing one set never changes the other.
        /// </summary>
        private string listcrdNumber;
        private string listcrdName;
        private string listcrdShtName;
        private string listcrdLastUsed;
        private string listcrdOdom;
        private string listcrdType;
        private string listcrdExpDate;
        private string listacctID;
        /// <summary>
        /// Edit-form values. cardNumber and cardOdom are stored only after their setters strip
        /// every non-digit, so these fields never hold the raw text typed by the user.
        /// </summary>
        private string cardNumber;
        private string cardName;
        private string acct_card;
        private string acct_cardNum;
        private string card_type;
        private string card_typeID;
        private string cardOdom;
        /// <summary>
        /// Each is* field of this kind is a separate flag that sits beside a value field. No setter
        /// derives a flag from its value or a value from its flag.
        /// </summary>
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
        /// <summary>
        /// Allocation and MPG text. The setters keep digits and '.' only, so these fields may hold
        /// an empty string or text with several points, but never a letter or a minus sign.
        /// </summary>
        private string cardExpDate;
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
        /// Entry text for the three L*Entry properties. It is stored upper-cased and limited to
        /// letters and digits. The isentry*Enable fields beside them are independent flags.
        /// </summary>
        private string l1Entry;
        private string l2Entry;
        private string l3Entry;
        private bool isentry1Enable;
        private bool isentry2Enable;
        private bool isentry3Enable;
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
        /// Display text and ID pairs, one pair per selectable option such as status, fuel zone or
        /// restriction. Each half has its own property and setter, and neither setter touches the
        /// other half.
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
        public string card_methodForce;
        public string card_methodForceID;
        private string notes;
        /// <summary>
        /// Temporary-file name and its related flags. Each has a plain setter with no filtering.
        /// </summary>
        private string tempFileName;
        private bool isTempFileName;
        private bool isDeleteTempFileName;
        private bool isFilePathName;
        private bool isSaveEnable;
        /// <summary>
        /// Display text of the card status. Setting it does not change CardStatusID, so a caller
        /// that means the two to match must assign both.
        /// </summary>
        public string CardStatus
        {
            get
            {
                return this.card_status;
            }
            set
            {
                this.card_status = value;
                this.OnPropertyChanged("CardStatus");
            }
        }

        /// <summary>
        /// ID for the CardStatus text. It is stored as a string, with no parsing or range check.
        /// </summary>
        public string CardStatusID
        {
            get
            {
                return this.card_statusID;
            }
            set
            {
                this.card_statusID = value;
                this.OnPropertyChanged("CardStatusID");
            }
        }

        /// <summary>
        /// Display text of the fuel zone. Its ID in FuelZoneID is set separately.
        /// </summary>
        public string FuelZone
        {
            get
            {
                return this.feul_zone;
            }
            set
            {
                this.feul_zone = value;
                this.OnPropertyChanged("FuelZone");
            }
        }

        public string FuelZoneID
        {
            get
            {
                return this.feul_zoneID;
            }
            set
            {
                this.feul_zoneID = value;
                this.OnPropertyChanged("FuelZoneID");
            }
        }

        /// <summary>
        /// The product and quantity restriction pairs follow the same text/ID pattern as
        /// CardStatus. Each value is stored unchanged, and each assignment marks the card unsaved
        /// through OnPropertyChanged.
        /// </summary>
        public string ProdRestrictions
        {
            get
            {
                return this.prod_rest;
            }
            set
            {
                this.prod_rest = value;
                this.OnPropertyChanged("ProdRestrictions");
            }
        }

        public string ProdRestrictionsID
        {
            get
            {
                return this.prod_restID;
            }
            set
            {
                this.prod_restID = value;
                this.OnPropertyChanged("ProdRestrictionsID");
            }
        }

        public string QtyRestrictions
        {
            get
            {
                return this.qty_rest;
            }
            set
            {
                this.qty_rest = value;
                this.OnPropertyChanged("QtyRestrictions");
            }
        }

        public string QtyRestrictionsID
        {
            get
            {
                return this.qty_restID;
            }
            set
            {
                this.qty_restID = value;
                this.OnPropertyChanged("QtyRestrictionsID");
            }
        }

        /// <summary>
        /// Reason text paired with CardReasonID. Like every pair here, its text and ID are assigned
        /// independently.
        /// </summary>
        public string CardReason
        {
            get
            {
                return this.card_reason;
            }
            set
            {
                this.card_reason = value;
                this.OnPropertyChanged("CardReason");
            }
        }

        public string CardReasonID
        {
            get
            {
                return this.card_reasonID;
            }
            set
            {
                this.card_reasonID = value;
                this.OnPropertyChanged("CardReasonID");
            }
        }

        /// <summary>
        /// The three VLetter pairs store their text and IDs unchanged. Whether each one applies is
        /// governed by the separate IsCardVLetter1–3 flags further down.
        /// </summary>
        public string CardVLetter1
        {
            get
            {
                return this.card_vLetter1;
            }
            set
            {
                this.card_vLetter1 = value;
                this.OnPropertyChanged("CardVLetter1");
            }
        }

        public string CardVLetter1ID
        {
            get
            {
                return this.card_vLetter1ID;
            }
            set
            {
                this.card_vLetter1ID = value;
                this.OnPropertyChanged("CardReasonID");
            }
        }

        public string CardVLetter2
        {
            get
            {
                return this.card_vLetter2;
            }
            set
            {
                this.card_vLetter2 = value;
                this.OnPropertyChanged("CardVLetter2");
            }
        }

        public string CardVLetter2ID
        {
            get
            {
                return this.card_vLetter2ID;
            }
            set
            {
                this.card_vLetter2ID = value;
                this.OnPropertyChanged("CardReasonID");
            }
        }

        public string CardVLetter3
        {
            get
            {
                return this.card_vLetter3;
            }
            set
            {
                this.card_vLetter3 = value;
                this.OnPropertyChanged("CardVLetter3");
            }
        }

        public string CardVLetter3ID
        {
            get
            {
                return this.card_vLetter3ID;
            }
            set
            {
                this.card_vLetter3ID = value;
                this.OnPropertyChanged("CardReasonID");
            }
        }

        /// <summary>
        /// Odometer limit text for the lower bound. Unlike CardOdom, this setter does no digit
        /// filtering, so any text is kept as given.
        /// </summary>
        public string LowerOdometer
        {
            get
            {
                return this.card_lOdometer;
            }
            set
            {
                this.card_lOdometer = value;
                this.OnPropertyChanged("LowerOdometer");
            }
        }

        public string LowerOdometerID
        {
            get
            {
                return this.card_lOdometerID;
            }
            set
            {
                this.card_lOdometerID = value;
                this.OnPropertyChanged("LowerOdometerID");
            }
        }

        public string UpperOdometer
        {
            get
            {
                return this.card_uOdometer;
            }
            set
            {
                this.card_uOdometer = value;
                this.OnPropertyChanged("UpperOdometer");
            }
        }

        public string UpperOdometerID
        {
            get
            {
                return this.card_uOdometerID;
            }
            set
            {
                this.card_uOdometerID = value;
                this.OnPropertyChanged("LowerOdometerID");
            }
        }

        /// <summary>
        /// Daily fueling text and ID pair. Both are stored without filtering or validation.
        /// </summary>
        public string DailyFueling
        {
            get
            {
                return this.card_dailyFueling;
            }
            set
            {
                this.card_dailyFueling = value;
                this.OnPropertyChanged("DailyFueling");
            }
        }

        public string DailyFuelingID
        {
            get
            {
                return this.card_dailyFuelingID;
            }
            set
            {
                this.card_dailyFuelingID = value;
                this.OnPropertyChanged("DailyFuelingID");
            }
        }

        /// <summary>
        /// Method-force text. This getter and setter read and write the card_methodForce field.
        /// </summary>
        public string MethodForce
        {
            get
            {
                return this.card_methodForce;
            }
            set
            {
                this.card_methodForce = value;
                this.OnPropertyChanged("MethodForce");
            }
        }

        public string MethodForceID
        {
            get
            {
                return this.card_methodForceID;
            }
            set
            {
                this.card_methodForceID = value;
                this.OnPropertyChanged("MethodForceID");
            }
        }

        /// <summary>
        /// Caption that OnPropertyChanged compares with Resources.Save. That method fills it with
        /// Resources.Save when it is null, and sets it back to Resources.Save after an ordinary
        /// edit, so any other caption set here lasts only until the next property change.
        /// </summary>
        public string NewContent
        {
            get
            {
                return this.newcontent;
            }
            set
            {
                this.newcontent = value;
                this.OnPropertyChanged("NewContent");
            }
        }

        /// <summary>
        /// List-row values are stored exactly as given. Unlike CardNumber, ListCardNumber does no
        /// digit filtering, so a list value can contain separators that the edit field would
        /// remove.
        /// </summary>
        public string ListCardNumber
        {
            get
            {
                return this.listcrdNumber;
            }
            set
            {
                this.listcrdNumber = value;
                this.OnPropertyChanged("ListCardNumber");
            }
        }

        public string ListCardName
        {
            get
            {
                return this.listcrdName;
            }
            set
            {
                this.listcrdName = value;
                this.OnPropertyChanged("ListCardName");
            }
        }

        public string ListCardShtName
        {
            get
            {
                return this.listcrdShtName;
            }
            set
            {
                this.listcrdShtName = value;
                this.OnPropertyChanged("ListCardShtName");
            }
        }

        public string ListCardLastUsed
        {
            get
            {
                return this.listcrdLastUsed;
            }
            set
            {
                this.listcrdLastUsed = value;
                this.OnPropertyChanged("ListCardLastUsed");
            }
        }

        public string ListCardOdom
        {
            get
            {
                return this.listcrdOdom;
            }
            set
            {
                this.listcrdOdom = value;
                this.OnPropertyChanged("ListCardOdom");
            }
        }

        public string ListCardType
        {
            get
            {
                return this.listcrdType;
            }
            set
            {
                this.listcrdType = value;
                this.OnPropertyChanged("ListCardType");
            }
        }

        public string ListCardExpDate
        {
            get
            {
                return this.listcrdExpDate;
            }
            set
            {
                this.listcrdExpDate = value;
                this.OnPropertyChanged("ListCardExpDate");
            }
        }

        public string ListAcctID
        {
            get
            {
                return this.listacctID;
            }
            set
            {
                this.listacctID = value;
                this.OnPropertyChanged("ListAcctID");
            }
        }

        /// <summary>
        /// Card number for editing. The setter keeps only characters that Char.IsNumber accepts and
        /// stores the rest.
        /// </summary>
        public string CardNumber
        {
            get
            {
                return this.cardNumber;
            }
            set
            {
                // A null value throws NullReferenceException at inputText.Length, before the field
                // or any notification changes.
                char _char;
                string inputText = value;
                // The loop walks the original text while removing characters from value, so the
                // index stays valid as value shrinks. Each non-digit is removed everywhere the
                // first time it is met, and later copies of it replace nothing. Example: "4000-12
                // 34" becomes "40001234".
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    // Char.IsNumber covers more than 0–9. Other Unicode numeric characters such as
                    // '²' or '½' also pass and are stored unchanged.
                    if(!Char.IsNumber(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.cardNumber = value;
                this.OnPropertyChanged("CardNumber");
            }
        }

        /// <summary>
        /// Card name is stored as given, with no trimming or character filtering.
        /// </summary>
        public string CardName
        {
            get
            {
                return this.cardName;
            }
            set
            {
                this.cardName = value;
                this.OnPropertyChanged("CardName");
            }
        }

        /// <summary>
        /// Account card values are stored unchanged. AcctCard and AcctCardNum are independent of
        /// CardNumber and its digit filter.
        /// </summary>
        public string AcctCard
        {
            get
            {
                return this.acct_card;
            }
            set
            {
                this.acct_card = value;
                this.OnPropertyChanged("AcctCard");
            }
        }

        public string AcctCardNum
        {
            get
            {
                return this.acct_cardNum;
            }
            set
            {
                this.acct_cardNum = value;
                this.OnPropertyChanged("AcctCardNum");
            }
        }

        /// <summary>
        /// Card type text. CrdTypeID below holds its ID and is assigned separately.
        /// </summary>
        public string CrdType
        {
            get
            {
                return this.card_type;
            }
            set
            {
                this.card_type = value;
                this.OnPropertyChanged("CrdType");
            }
        }

        public string CrdTypeID
        {
            get
            {
                return this.card_typeID;
            }
            set
            {
                this.card_typeID = value;
                this.OnPropertyChanged("CrdTypeID");
            }
        }

        /// <summary>
        /// Odometer reading, kept to digits only by the same filter as CardNumber. A decimal point
        /// is dropped too, so "12345.6" becomes "123456", which changes the value by a factor of
        /// ten.
        /// </summary>
        public string CardOdom
        {
            get
            {
                return this.cardOdom;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.cardOdom = value;
                this.OnPropertyChanged("CardOdom");
            }
        }

        /// <summary>
        /// Flag stored beside CardOdom. The CardOdom setter does not read it, so the odometer text
        /// is filtered and stored whatever this flag holds.
        /// </summary>
        public bool ISCardOdom
        {
            get
            {
                return this.isCardOdom;
            }
            set
            {
                this.isCardOdom = value;
                this.OnPropertyChanged("ISCardOdom");
            }
        }

        /// <summary>
        /// Short name, stored with every '/' removed.
        /// </summary>
        public string CardShtName
        {
            get
            {
                return this.cardShtName;
            }
            set
            {
                this.cardShtName = value;
                // The raw value is stored first and then cleaned before the notification is
                // raised, so handlers only ever see the cleaned text. Example: "A/B/C" becomes
                // "ABC". A null value throws at Contains.
                if(this.cardShtName.Contains("/"))
                    this.cardShtName = this.cardShtName.Replace("/", "");
                this.OnPropertyChanged("CardShtName");
            }
        }

        /// <summary>
        /// PIN kept to digits only. It stays a string, so leading zeros are kept: "0042" is stored
        /// as "0042", and "12-34" as "1234".
        /// </summary>
        public string PIN
        {
            get
            {
                return this.pin;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.pin = value;
                this.OnPropertyChanged("PIN");
            }
        }

        /// <summary>
        /// Daily allocation text, filtered to digits and decimal points.
        /// </summary>
        public string DailyAllocation
        {
            get
            {
                return this.dailyAllocation;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    // A character survives only if it is numeric or is '.'. Commas, currency signs
                    // and '-' are removed, so "$1,250.50" becomes "1250.50" and "-20" becomes
                    // "20". Several points are all kept, so "1.2.3" is stored unchanged.
                    if(!Char.IsNumber(_char) && _char.ToString() != ".")
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.dailyAllocation = value;
                this.OnPropertyChanged("DailyAllocation");
            }
        }

        /// <summary>
        /// Flag stored beside DailyAllocation. The allocation setter does not read it.
        /// </summary>
        public bool ISDailyAllocation
        {
            get
            {
                return this.isDailyAllocation;
            }
            set
            {
                this.isDailyAllocation = value;
                this.OnPropertyChanged("ISDailyAllocation");
            }
        }

        /// <summary>
        /// Monthly allocation, filtered to digits and '.' in the same way as DailyAllocation.
        /// Example: "300 gal" becomes "300".
        /// </summary>
        public string MontlyAllocation
        {
            get
            {
                return this.monthlyAllocation;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char) && _char.ToString() != ".")
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.monthlyAllocation = value;
                this.OnPropertyChanged("MontlyAllocation");
            }
        }

        public bool ISMontlyAllocation
        {
            get
            {
                return this.isMontlyAllocation;
            }
            set
            {
                this.isMontlyAllocation = value;
                this.OnPropertyChanged("ISMontlyAllocation");
            }
        }

        /// <summary>
        /// Visibility flag for the MPG inputs. It is stored independently of ISEstimatedMPG and
        /// ISMPGRange.
        /// </summary>
        public bool ISMPGVisibile
        {
            get
            {
                return this.isMPGVisibile;
            }
            set
            {
                this.isMPGVisibile = value;
                this.OnPropertyChanged("ISMPGVisibile");
            }
        }

        /// <summary>
        /// Estimated MPG, kept to digits and '.'. Example: "22.5 mpg" becomes "22.5".
        /// </summary>
        public string EstimatedMPG
        {
            get
            {
                return this.estiMPG;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char) && _char.ToString() != ".")
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.estiMPG = value;
                this.OnPropertyChanged("EstimatedMPG");
            }
        }

        /// <summary>
        /// MPG range, kept to digits and '.'. Because '-' is removed, a range typed as "18-25" is
        /// stored as "1825".
        /// </summary>
        public string MPGRange
        {
            get
            {
                return this.mpgRange;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char) && _char.ToString() != ".")
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.mpgRange = value;
                this.OnPropertyChanged("MPGRange");
            }
        }

        /// <summary>
        /// The MPG flags are stored apart from their values. Neither the EstimatedMPG setter nor
        /// the MPGRange setter reads them.
        /// </summary>
        public bool ISEstimatedMPG
        {
            get
            {
                return this.isestiMPG;
            }
            set
            {
                this.isestiMPG = value;
                this.OnPropertyChanged("ISEstimatedMPG");
            }
        }

        public bool ISMPGRange
        {
            get
            {
                return this.ismpgRange;
            }
            set
            {
                this.ismpgRange = value;
                this.OnPropertyChanged("ISMPGRange");
            }
        }

        /// <summary>
        /// The user-defined values are stored unfiltered. Their ISUserDefin* flags are separate
        /// booleans.
        /// </summary>
        public string UserDefinA
        {
            get
            {
                return this.userDefa;
            }
            set
            {
                this.userDefa = value;
                this.OnPropertyChanged("UserDefinA");
            }
        }

        public bool ISUserDefinA
        {
            get
            {
                return this.isUserDefina;
            }
            set
            {
                this.isUserDefina = value;
                this.OnPropertyChanged("ISUserDefinA");
            }
        }

        public string UserDefinB
        {
            get
            {
                return this.userDefb;
            }
            set
            {
                this.userDefb = value;
                this.OnPropertyChanged("UserDefinB");
            }
        }

        public bool ISUserDefinB
        {
            get
            {
                return this.isUserDefinb;
            }
            set
            {
                this.isUserDefinb = value;
                this.OnPropertyChanged("ISUserDefinB");
            }
        }

        /// <summary>
        /// ISGlobal and ISGlobalCard further down are two distinct flags with separate fields and
        /// separate notifications.
        /// </summary>
        public bool ISGlobal
        {
            get
            {
                return this.isGlobal;
            }
            set
            {
                this.isGlobal = value;
                this.OnPropertyChanged("ISGlobal");
            }
        }

        public bool ISAllSitesEnable
        {
            get
            {
                return this.isallSitesEnable;
            }
            set
            {
                this.isallSitesEnable = value;
                this.OnPropertyChanged("ISAllSitesEnable");
            }
        }

        /// <summary>
        /// Edit-mode flag. Setting it runs the same unsaved-marking path in OnPropertyChanged as a
        /// data field, so toggling it also turns ISSaveEnable on.
        /// </summary>
        public bool ISEdit
        {
            get
            {
                return this.isEdit;
            }
            set
            {
                this.isEdit = value;
                this.OnPropertyChanged("ISEdit");
            }
        }

        /// <summary>
        /// Every flag from here to ISCardListVisible, apart from ISCardConfig, runs the
        /// unsaved-marking path when set, even though some only drive the UI.
        /// </summary>
        public bool ISBtnGenerate
        {
            get
            {
                return this.isBtnGenerate;
            }
            set
            {
                this.isBtnGenerate = value;
                this.OnPropertyChanged("ISBtnGenerate");
            }
        }

        /// <summary>
        /// Expiry flag stored apart from CardExpDate. The date setter neither reads nor updates it.
        /// </summary>
        public bool ISExpired
        {
            get
            {
                return this.isExpired;
            }
            set
            {
                this.isExpired = value;
                this.OnPropertyChanged("ISExpired");
            }
        }

        /// <summary>
        /// Expiry date kept as text, with no parsing or format check.
        /// </summary>
        public string CardExpDate
        {
            get
            {
                return this.cardExpDate;
            }
            set
            {
                this.cardExpDate = value;
                this.OnPropertyChanged("CardExpDate");
            }
        }

        /// <summary>
        /// Value flag for the second-language option. ISSecLangEnable beside it is a separate flag,
        /// and neither setter changes the other. The same value/Enable pairing holds for
        /// UpdateCard, AllowMisEntry, AllowOdomEntry and RWChipKey.
        /// </summary>
        public bool ISSecLang
        {
            get
            {
                return this.isSecLang;
            }
            set
            {
                this.isSecLang = value;
                this.OnPropertyChanged("ISSecLang");
            }
        }

        public bool ISSecLangEnable
        {
            get
            {
                return this.isSecLangEnable;
            }
            set
            {
                this.isSecLangEnable = value;
                this.OnPropertyChanged("ISSecLangEnable");
            }
        }

        /// <summary>
        /// Value half of the UpdateCard pair. Its Enable partner ISUpdateCardEnable is assigned
        /// independently.
        /// </summary>
        public bool ISUpdateCard
        {
            get
            {
                return this.isUpdCard;
            }
            set
            {
                this.isUpdCard = value;
                this.OnPropertyChanged("ISUpdateCard");
            }
        }

        public bool ISUpdateCardEnable
        {
            get
            {
                return this.isUpdateCardEnable;
            }
            set
            {
                this.isUpdateCardEnable = value;
                this.OnPropertyChanged("ISUpdateCardEnable");
            }
        }

        /// <summary>
        /// Value half of the AllowMisEntry pair.
        /// </summary>
        public bool ISAllowMisEntry
        {
            get
            {
                return this.isAlloMisEntry;
            }
            set
            {
                this.isAlloMisEntry = value;
                this.OnPropertyChanged("ISAllowMisEntry");
            }
        }

        public bool ISAllowMisEntryEnable
        {
            get
            {
                return this.isAllowMisEntryEnable;
            }
            set
            {
                this.isAllowMisEntryEnable = value;
                this.OnPropertyChanged("ISAllowMisEntryEnable");
            }
        }

        /// <summary>
        /// Value half of the AllowOdomEntry pair.
        /// </summary>
        public bool ISAllowOdomEntry
        {
            get
            {
                return this.isAlloodomEntry;
            }
            set
            {
                this.isAlloodomEntry = value;
                this.OnPropertyChanged("ISAllowOdomEntry");
            }
        }

        public bool ISAllowOdomEntryEnable
        {
            get
            {
                return this.isAllowOdomEntryEnable;
            }
            set
            {
                this.isAllowOdomEntryEnable = value;
                this.OnPropertyChanged("ISAllowOdomEntryEnable");
            }
        }

        /// <summary>
        /// Value half of the RWChipKey pair.
        /// </summary>
        public bool ISRWChipKey
        {
            get
            {
                return this.isrwChipKey;
            }
            set
            {
                this.isrwChipKey = value;
                this.OnPropertyChanged("ISRWChipKey");
            }
        }

        public bool ISRWChipKeyEnable
        {
            get
            {
                return this.isrwChipKeyEnable;
            }
            set
            {
                this.isrwChipKeyEnable = value;
                this.OnPropertyChanged("ISRWChipKeyEnable");
            }
        }

        public bool ISGlobalCard
        {
            get
            {
                return this.isGlobalCard;
            }
            set
            {
                this.isGlobalCard = value;
                this.OnPropertyChanged("ISGlobalCard");
            }
        }

        /// <summary>
        /// Card note, stored unfiltered. It is distinct from the Notes property further down, which
        /// has its own field.
        /// </summary>
        public string CardNote
        {
            get
            {
                return this.cardNote;
            }
            set
            {
                this.cardNote = value;
                this.OnPropertyChanged("CardNote");
            }
        }

        /// <summary>
        /// First entry text, kept to letters and digits and then upper-cased.
        /// </summary>
        public string L1Entry
        {
            get
            {
                return this.l1Entry;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    // Char.IsLetter accepts letters from any script, not only A–Z. Spaces,
                    // punctuation and symbols are removed, so "ab-1 c" becomes "AB1C".
                    if(!Char.IsNumber(_char) && !Char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                // ToUpper() uses the current culture. Under a Turkish culture, for example, 'i'
                // becomes 'İ' rather than 'I'.
                this.l1Entry = value.ToUpper();
                this.OnPropertyChanged("L1Entry");
            }
        }

        /// <summary>
        /// Enable flag for the first entry. The L1Entry setter does not read it, so text is stored
        /// even when this flag is false.
        /// </summary>
        public bool IsEntry1Enable
        {
            get
            {
                return this.isentry1Enable;
            }
            set
            {
                this.isentry1Enable = value;
                this.OnPropertyChanged("IsEntry1Enable");
            }
        }

        /// <summary>
        /// Second entry, using the same filter and upper-casing as L1Entry. Example: "x_9" becomes
        /// "X9".
        /// </summary>
        public string L2Entry
        {
            get
            {
                return this.l2Entry;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char) && !Char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.l2Entry = value.ToUpper();
                this.OnPropertyChanged("L2Entry");
            }
        }

        public bool IsEntry2Enable
        {
            get
            {
                return this.isentry2Enable;
            }
            set
            {
                this.isentry2Enable = value;
                this.OnPropertyChanged("IsEntry2Enable");
            }
        }

        /// <summary>
        /// Third entry, using the same filter and upper-casing as L1Entry.
        /// </summary>
        public string L3Entry
        {
            get
            {
                return this.l3Entry;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char) && !Char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.l3Entry = value.ToUpper();
                this.OnPropertyChanged("L3Entry");
            }
        }

        public bool IsEntry3Enable
        {
            get
            {
                return this.isentry3Enable;
            }
            set
            {
                this.isentry3Enable = value;
                this.OnPropertyChanged("IsEntry3Enable");
            }
        }

        /// <summary>
        /// Prompt sequence, kept to letters only and then upper-cased.
        /// </summary>
        public string PromptSeq
        {
            get
            {
                return this.promptseq;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    // Digits are removed here too, unlike the entry setters. For example, "a1b-c"
                    // becomes "ABC".
                    if(!Char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.promptseq = value.ToUpper();
                this.OnPropertyChanged("PromptSeq");
            }
        }

        /// <summary>
        /// Odometer warning limit, kept to digits only. Example: "1,000" becomes "1000", and a
        /// blank value stays an empty string.
        /// </summary>
        public string WarningLimitOdom
        {
            get
            {
                return this.warlimitodom;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.warlimitodom = value;
                this.OnPropertyChanged("WarningLimitOdom");
            }
        }

        public bool ISWarningLimitOdom
        {
            get
            {
                return this.isWarningLimitOdom;
            }
            set
            {
                this.isWarningLimitOdom = value;
                this.OnPropertyChanged("ISWarningLimitOdom");
            }
        }

        /// <summary>
        /// No-fuel odometer limit, using the same digits-only filter as WarningLimitOdom.
        /// </summary>
        public string NoFuelLimitOdom
        {
            get
            {
                return this.nofuellimitodom;
            }
            set
            {
                char _char;
                string inputText = value;
                for(int index = 0; index < inputText.Length; ++index)
                {
                    _char = inputText[index];
                    if(!Char.IsNumber(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                this.nofuellimitodom = value;
                this.OnPropertyChanged("NoFuelLimitOdom");
            }
        }

        public bool ISNoFuelLimitOdom
        {
            get
            {
                return this.isNoFuelLimitOdom;
            }
            set
            {
                this.isNoFuelLimitOdom = value;
                this.OnPropertyChanged("ISNoFuelLimitOdom");
            }
        }

        /// <summary>
        /// PIN requirement flag. The PIN setter does not read it, so digits are stored whether or
        /// not this flag is set.
        /// </summary>
        public bool ISPIN
        {
            get
            {
                return this.isPIN;
            }
            set
            {
                this.isPIN = value;
                this.OnPropertyChanged("ISPIN");
            }
        }

        public bool ISResonability
        {
            get
            {
                return this.isResonability;
            }
            set
            {
                this.isResonability = value;
                this.OnPropertyChanged("ISResonability");
            }
        }

        /// <summary>
        /// The odometer and fueling flags are separate from the matching text/ID pairs above.
        /// Nothing here keeps them consistent.
        /// </summary>
        public bool ISLowerOdometer
        {
            get
            {
                return this.isLowerOdometer;
            }
            set
            {
                this.isLowerOdometer = value;
                this.OnPropertyChanged("ISLowerOdometer");
            }
        }

        public bool ISUpperOdometer
        {
            get
            {
                return this.isUpperOdometer;
            }
            set
            {
                this.isUpperOdometer = value;
                this.OnPropertyChanged("ISUpperOdometer");
            }
        }

        public bool ISDailyFueling
        {
            get
            {
                return this.isDailyFueling;
            }
            set
            {
                this.isDailyFueling = value;
                this.OnPropertyChanged("ISDailyFueling");
            }
        }

        public bool ISMethodForce
        {
            get
            {
                return this.isMethodForce;
            }
            set
            {
                this.isMethodForce = value;
                this.OnPropertyChanged("ISMethodForce");
            }
        }

        /// <summary>
        /// Flag beside PromptSeq. The sequence setter does not read it.
        /// </summary>
        public bool IsPromptSeq
        {
            get
            {
                return this.isPromptSeq;
            }
            set
            {
                this.isPromptSeq = value;
                this.OnPropertyChanged("IsPromptSeq");
            }
        }

        /// <summary>
        /// Flags that go with the VLetter pairs, one per letter. Each is stored apart from its text
        /// and ID.
        /// </summary>
        public bool IsCardVLetter1
        {
            get
            {
                return this.isCardVLetter1;
            }
            set
            {
                this.isCardVLetter1 = value;
                this.OnPropertyChanged("IsCardVLetter1");
            }
        }

        public bool IsCardVLetter2
        {
            get
            {
                return this.isCardVLetter2;
            }
            set
            {
                this.isCardVLetter2 = value;
                this.OnPropertyChanged("IsCardVLetter2");
            }
        }

        public bool IsCardVLetter3
        {
            get
            {
                return this.isCardVLetter3;
            }
            set
            {
                this.isCardVLetter3 = value;
                this.OnPropertyChanged("IsCardVLetter3");
            }
        }

        /// <summary>
        /// Flags that go with the product and quantity restriction pairs. They are stored apart
        /// from those values.
        /// </summary>
        public bool ISProdRestrictions
        {
            get
            {
                return this.isProdRestrictions;
            }
            set
            {
                this.isProdRestrictions = value;
                this.OnPropertyChanged("ISProdRestrictions");
            }
        }

        public bool ISQtyRestrictions
        {
            get
            {
                return this.isQtyRestrictions;
            }
            set
            {
                this.isQtyRestrictions = value;
                this.OnPropertyChanged("ISQtyRestrictions");
            }
        }

        /// <summary>
        /// Selection flag. Setting it also runs the unsaved-marking path in OnPropertyChanged.
        /// </summary>
        public bool IsCardSelected
        {
            get
            {
                return this.isCardSelected;
            }
            set
            {
                this.isCardSelected = value;
                this.OnPropertyChanged("IsCardSelected");
            }
        }

        /// <summary>
        /// Reassignment target values, stored unfiltered. Unlike CardNumber, ReassigCardNumber
        /// keeps any non-digit characters.
        /// </summary>
        public string ReassigCardNumber
        {
            get
            {
                return this.reassigCardNumber;
            }
            set
            {
                this.reassigCardNumber = value;
                this.OnPropertyChanged("ReassigCardNumber");
            }
        }

        public string ReassigCardName
        {
            get
            {
                return this.reassigCardName;
            }
            set
            {
                this.reassigCardName = value;
                this.OnPropertyChanged("ReassigCardName");
            }
        }

        public string ReassigCardType
        {
            get
            {
                return this.reassigCardType;
            }
            set
            {
                this.reassigCardType = value;
                this.OnPropertyChanged("ReassigCardType");
            }
        }

        /// <summary>
        /// The reassignment flags are independent booleans. No setter here updates one when another
        /// changes.
        /// </summary>
        public bool IsReassignAccountType
        {
            get
            {
                return this.isReassignAccountType;
            }
            set
            {
                this.isReassignAccountType = value;
                this.OnPropertyChanged("IsReassignAccountType");
            }
        }

        public bool IsReassignCardType
        {
            get
            {
                return this.isReassignCardType;
            }
            set
            {
                this.isReassignCardType = value;
                this.OnPropertyChanged("IsReassignCardType");
            }
        }

        public bool ISReassign
        {
            get
            {
                return this.isReassign;
            }
            set
            {
                this.isReassign = value;
                this.OnPropertyChanged("ISReassign");
            }
        }

        /// <summary>
        /// Once NewContent holds a value, setting this flag does not mark the card unsaved or
        /// enable save, because OnPropertyChanged skips its bookkeeping for this name. It does
        /// still clear isInitilizeCardInfoViewModel.
        /// </summary>
        public bool ISCardConfig
        {
            get
            {
                return this.isCardConfig;
            }
            set
            {
                this.isCardConfig = value;
                this.OnPropertyChanged("ISCardConfig");
            }
        }

        /// <summary>
        /// List-visibility flag. Unlike ISCardConfig, it runs the full unsaved-marking path when
        /// set.
        /// </summary>
        public bool ISCardListVisible
        {
            get
            {
                return this.isCardListVisible;
            }
            set
            {
                this.isCardListVisible = value;
                this.OnPropertyChanged("ISCardListVisible");
            }
        }

        /// <summary>
        /// Timestamp kept as text, with no parsing.
        /// </summary>
        public string TimeStamp
        {
            get
            {
                return this.timestamp;
            }
            set
            {
                this.timestamp = value;
                this.OnPropertyChanged("TimeStamp");
            }
        }

        /// <summary>
        /// Search type text, stored as given.
        /// </summary>
        public string SearchType
        {
            get
            {
                return this.searchType;
            }
            set
            {
                this.searchType = value;
                this.OnPropertyChanged("SearchType");
            }
        }

        public bool IsReassignAccountData
        {
            get
            {
                return this.isReassignAccountData;
            }
            set
            {
                this.isReassignAccountData = value;
                this.OnPropertyChanged("IsReassignAccountData");
            }
        }

        /// <summary>
        /// Header text, stored as given. Like every plain setter here, assigning it marks the card
        /// unsaved unless the initialise flag is set.
        /// </summary>
        public string CardHeader
        {
            get
            {
                return this.cardheader;
            }
            set
            {
                this.cardheader = value;
                this.OnPropertyChanged("CardHeader");
            }
        }

        /// <summary>
        /// General notes text, separate from CardNote.
        /// </summary>
        public string Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                this.notes = value;
                this.OnPropertyChanged("Notes");
            }
        }

        /// <summary>
        /// Temporary file name. It is stored as given and not checked against the file system.
        /// </summary>
        public string TempFileName
        {
            get
            {
                return this.tempFileName;
            }
            set
            {
                this.tempFileName = value;
                this.OnPropertyChanged("TempFileName");
            }
        }

        /// <summary>
        /// The temp-file flags are independent booleans with no link to TempFileName in this class.
        /// </summary>
        public bool ISTempFileName
        {
            get
            {
                return this.isTempFileName;
            }
            set
            {
                this.isTempFileName = value;
                this.OnPropertyChanged("ISTempFileName");
            }
        }

        public bool ISDeleteTempFileName
        {
            get
            {
                return this.isDeleteTempFileName;
            }
            set
            {
                this.isDeleteTempFileName = value;
                this.OnPropertyChanged("ISDeleteTempFileName");
            }
        }

        public bool ISFilePathName
        {
            get
            {
                return this.isFilePathName;
            }
            set
            {
                this.isFilePathName = value;
                this.OnPropertyChanged("ISFilePathName");
            }
        }

        /// <summary>
        /// Visibility flag for the default/cancel controls. It is stored with no side effects
        /// beyond the usual notification path.
        /// </summary>
        public bool ISCardDefaultCancelVisible
        {
            get
            {
                return this.isCardDefaultCancelVisible;
            }
            set
            {
                this.isCardDefaultCancelVisible = value;
                this.OnPropertyChanged("ISCardDefaultCancelVisible");
            }
        }

        /// <summary>
        /// Excluded from the bookkeeping in OnPropertyChanged. That method itself assigns
        /// ISSaveEnable = true, so treating this name like the others would re-enter this setter
        /// without end and overflow the stack. A false assigned here stays until the next ordinary
        /// edit turns it back on.
        /// </summary>
        public bool ISSaveEnable
        {
            get
            {
                return this.isSaveEnable;
            }
            set
            {
                this.isSaveEnable = value;
                this.OnPropertyChanged("ISSaveEnable");
            }
        }

        /// <summary>
        /// Null until a handler subscribes. While it is null, OnPropertyChanged only clears the
        /// initialise flag, so setters change fields without marking the card unsaved.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged after updating the shared save state. The NewContent and
        /// ISSaveEnable assignments in here re-enter this method through their own setters, so one
        /// edit can produce several nested notifications before its own.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // All save-state handling happens only when a handler is attached.
            if(this.PropertyChanged != null)
            {
                // Filling a null NewContent re-enters this method with "NewContent", which clears
                // isInitilizeCardInfoViewModel. So if NewContent starts null and the flag is true,
                // the outer call then finds the flag false and marks the card unsaved anyway.
                if(NewContent == null)
                {
                    NewContent = Resources.Save;
                }

                // This branch handles an ordinary edit made while NewContent shows some other
                // caption. "NewContent" is excluded so that a caller can set a different caption
                // without it being overwritten at once. "ISCardConfig" and "ISSaveEnable" are
                // excluded so they never trigger save handling.
                if(NewContent != Resources.Save && !CardDetailsViewModel.isInitilizeCardInfoViewModel &&
                    propertyName != "NewContent" && propertyName != "ISCardConfig" && propertyName != "ISSaveEnable")
                {
                    // This assignment re-enters for "NewContent". Because the caption now equals
                    // Resources.Save, the nested call takes the else path, which itself enables
                    // save, marks the card unsaved and clears the initialise flag.
                    NewContent = Resources.Save;
                    ISSaveEnable = true;
                    CardDetailsViewModel.isCardInfoDetailsSaved = false;
                }
                else
                {
                    // Reached when NewContent already equals Resources.Save, when the flag is set,
                    // or when the name is excluded. Example: with the flag false and CardName
                    // changed, the card is marked unsaved and ISSaveEnable becomes true. With the
                    // flag true, both are left as they are.
                    if(!CardDetailsViewModel.isInitilizeCardInfoViewModel && propertyName != "ISSaveEnable" && propertyName != "ISCardConfig")
                    {
                        CardDetailsViewModel.isCardInfoDetailsSaved = false;
                        ISSaveEnable = true;
                    }
                    // Cleared after every notification on this path, including nested ones. A
                    // caller that wants several assignments to leave the saved state alone has to
                    // set the flag true again before each one.
                    CardDetailsViewModel.isInitilizeCardInfoViewModel = false;
                }

                // Raised last, so handlers receive the nested NewContent and ISSaveEnable
                // notifications before the one for the property that changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            else
            {
                // With no handler attached, the flag is still cleared, but nothing is marked
                // unsaved and no event fires.
                CardDetailsViewModel.isInitilizeCardInfoViewModel = false;
            }
        }
    }
}
