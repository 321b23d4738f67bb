/*
 * Holds one account record as bindable string and bool properties, and every setter ends by
 * calling OnPropertyChanged with the property's own name. A few setters clean their input first:
 * they strip underscores, slashes or non-digit characters, and they upper-case the L-entry fields
 * and PromptSeq. When a handler is attached, OnPropertyChanged also puts NewContent back to the
 * Save resource string and clears the static isAccoutsInfoDetailsSaved flag on
 * accountDetailsViewModel. If the static isInitilizeAccoutsInfoViewModel flag is set, it only
 * consumes that flag instead. Because both flags are static, every instance, including the items
 * in ReassgAcctCardCollection, reads and writes the same save state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// No setter compares the old and new values, so assigning an unchanged value still raises a
    /// notification and still runs the save-state logic in OnPropertyChanged.
    /// </summary>
    class AccountDetailsModel : INotifyPropertyChanged
    {
        #region Controls

        /// <summary>
        /// Each property in this region keeps a private backing field and passes its own name to
        /// OnPropertyChanged as a string literal. Listeners receive that literal, not the C# name,
        /// and the exclusion checks in OnPropertyChanged also match on it, so a rename must change
        /// both.
        /// </summary>
        private string tabFSCVisible;

        public string TabFSCVisible
        {
            get { return tabFSCVisible; }
            set
            {
                tabFSCVisible = value;
                OnPropertyChanged("TabFSCVisible");
            }
        }

        private string listSys2Acct;

        public string ListSys2Acct
        {
            get { return listSys2Acct; }
            set
            {
                listSys2Acct = value;
                OnPropertyChanged("ListSys2Acct");
            }
        }
        
        private string listacctID;

        public string ListAcctID
        {
            get { return listacctID; }
            set
            {
                listacctID = value;
                OnPropertyChanged("ListAcctID");
            }
        }

        private string listacctName;
        
        public string ListAcctName
        {
            get { return listacctName; }
            set
            {
                listacctName = value;
                OnPropertyChanged("ListAcctName");
            }
        }

        private string listcontact;
        
        public string ListContact
        {
            get { return listcontact; }
            set
            {
                listcontact = value;
                OnPropertyChanged("ListContact");
            }
        }

        private string listPhone;

        public string ListPhone
        {
            get { return listPhone; }
            set
            {
                listPhone = value;
                OnPropertyChanged("ListPhone");
            }
        }

        private string listacctards;
        
        public string ListAcctards
        {
            get { return listacctards; }
            set
            {
                listacctards = value;
                OnPropertyChanged("ListAcctards");
            }
        }

        private string listlastUsed;
        
        public string ListLastUsed
        {
            get { return listlastUsed; }
            set
            {
                listlastUsed = value;
                OnPropertyChanged("ListLastUsed");
            }
        }

        private string listStatus;

        public string ListStatus
        {
            get { return listStatus; }
            set
            {
                listStatus = value;
                OnPropertyChanged("ListStatus");
            }
        }

        private bool isCardSelected;

        public bool IsCardSelected
        {
            get { return isCardSelected; }
            set
            {
                isCardSelected = value;
                OnPropertyChanged("IsCardSelected");
            }
        }

        private static int selcount = 0;

        /// <summary>
        /// OnPropertyChanged compares this value against the Save resource string. If it is set to
        /// null while a handler is attached, the nested notification replaces it with the Save
        /// string at once.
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

        private string savecontent;

        public string SaveContent
        {
            get { return savecontent; }
            set
            {
                savecontent = value;
                OnPropertyChanged("SaveContent");
            }
        }
        private bool isNewBtnVisible;

        public bool IsNewBtnVisible
        {
            get { return isNewBtnVisible; }
            set
            {
                isNewBtnVisible = value;
                OnPropertyChanged("IsNewBtnVisible");
            }
        }

        
        private string acctID;

        public string AcctID
        {
            get { return acctID; }
            set
            {
                // Removes every underscore before storing, so "AB_12_" is stored as "AB12". The
                // foreach walks the original string, so reassigning value inside the loop does not
                // disturb the iteration, and each Replace removes every copy of the character at
                // once. A null value throws NullReferenceException from the foreach.
                foreach (char _char in value)
                {
                    if (_char.ToString() == ("_"))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                acctID = value;
                OnPropertyChanged("AcctID");
            }
        }

        private string sysAcctid;

        public string SysAcctID
        {
            get { return sysAcctid; }
            set
            {
                // Keeps only characters for which char.IsNumber is true, so "12-34 A" is stored as
                // "1234". Input with no digits is stored as an empty string, and null throws from
                // the foreach.
                foreach (char _char in value)
                {
                    if (!char.IsNumber(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                sysAcctid = value;
                OnPropertyChanged("SysAcctID");
            }
        }

        private string acctname;

        public string AcctName
        {
            get { return acctname; }
            set
            {
                acctname = value;
                OnPropertyChanged("AcctName");
            }
        }

        private string acctshortName;

        public string AcctShortName
        {
            get { return acctshortName; }
            set
            {
                // Removes every slash, so "AB/CD/" is stored as "ABCD". A null value throws from
                // Contains before anything is stored.
                if (value.Contains("/"))
                {
                    acctshortName = value.Replace("/", "");
                }
                else
                {
                    acctshortName = value;
                }
                OnPropertyChanged("AcctShortName"); 
            }
        }

        private bool isacctSys;

        public bool ISAcctSys
        {
            get { return isacctSys; }
            set
            {
                isacctSys = value;
                OnPropertyChanged("ISAcctSys");
            }
        }

        /// <summary>
        /// Starts true before any setter runs, as do isacctExprDate and isacctstatDlt. The other
        /// bool fields start false.
        /// </summary>
        private bool isglobalVisible = true;

        public bool IsGlobalVisible
        {
            get { return isglobalVisible; }
            set
            {
                isglobalVisible = value;
                OnPropertyChanged("IsGlobalVisible");
            }
        }

        private bool isaccountid;

        public bool IsAccountID
        {
            get { return isaccountid; }
            set
            {
                isaccountid = value;
                OnPropertyChanged("IsAccountID");
            }
        }

        /// <summary>
        /// The backing field is named delType, while the property and its notification use
        /// ListDelType.
        /// </summary>
        private string delType;

        public string ListDelType
        {
            get { return delType; }
            set
            {
                delType = value;
                OnPropertyChanged("ListDelType");
            }
        }
        
        private bool isacctstatvalid;

        public bool IsAcctStatValid
        {
            get { return isacctstatvalid; }
            set
            {
                isacctstatvalid = value;
                OnPropertyChanged("IsAcctStatValid");
            }
        }
        
        private bool isacctstatinvalid;

        public bool IsAcctStatInvalid
        {
            get { return isacctstatinvalid; }
            set
            {
                isacctstatinvalid = value;
                OnPropertyChanged("IsAcctStatInvalid");
            }
        }

        private string acctcontName;

        public string AcctContName
        {
            get { return acctcontName; }
            set
            {
                acctcontName = value;
                OnPropertyChanged("AcctContName");
            }
        }

        private string acctcontID;
        
        public string AcctContID
        {
            get { return acctcontID; }
            set
            {
                acctcontID = value;
                OnPropertyChanged("AcctContID");
            }
        }

        private string acctcontAddress1;

        public string AcctContAddress1
        {
            get { return acctcontAddress1; }
            set
            {
                acctcontAddress1 = value;
                OnPropertyChanged("AcctContAddress1");
            }
        }

        private string acctcontAddress2;

        public string AcctContAddress2
        {
            get { return acctcontAddress2; }
            set
            {
                acctcontAddress2 = value;
                OnPropertyChanged("AcctContAddress2");
            }
        }

        private string acctcontAddress3;

        public string AcctContAddress3
        {
            get { return acctcontAddress3; }
            set
            {
                acctcontAddress3 = value;
                OnPropertyChanged("AcctContAddress3");
            }
        }

        private string acctcontAddress4;

        public string AcctContAddress4
        {
            get { return acctcontAddress4; }
            set
            {
                acctcontAddress4 = value;
                OnPropertyChanged("AcctContAddress4");
            }
        }

        private string acctcontZipCode;

       
        public string AcctContZipCode
        {
            get { return acctcontZipCode; }
            set
            {
                acctcontZipCode = value;
                OnPropertyChanged("AcctContZipCode");
            }
        }

        private string acctcontPhone;
        
        public string AcctContPhone
        {
            get { return acctcontPhone; }
            set
            {
                acctcontPhone = value;
                OnPropertyChanged("AcctContPhone");
            }
        }

        private string acctcontMobile;
        
        public string AcctContMobile
        {
            get { return acctcontMobile; }
            set
            {
                acctcontMobile = value;
                OnPropertyChanged("AcctContMobile");
            }
        }

        private string acctcontFax;
        
        public string AcctContFax
        {
            get { return acctcontFax; }
            set
            {
                acctcontFax = value;
                OnPropertyChanged("AcctContFax");
            }
        }

        private string acctcontEmail;
        
        public string AcctContEmail
        {
            get { return acctcontEmail; }
            set
            {
                acctcontEmail = value;
                OnPropertyChanged("AcctContEmail");
            }
        }

        private string acctopenDate;

        public string AcctOpenDate
        {
            get { return acctopenDate; }
            set
            {
                acctopenDate = value;
                OnPropertyChanged("AcctOpenDate");
            }
        }

        private bool isopenDate;

        public bool ISOpenDate
        {
            get { return isopenDate; }
            set
            {
                isopenDate = value;
                OnPropertyChanged("ISOpenDate");
            }
        }

        private bool isupdateAcct;
        public bool ISUpdateAcct
        {
            get { return isupdateAcct; }
            set
            {
                isupdateAcct = value;
                OnPropertyChanged("ISUpdateAcct");
            }
        }

        private string acct_stat;
        
        public string AcctStat
        {
            get { return acct_stat; }
            set
            {
                acct_stat = value;
                OnPropertyChanged("AcctStat");
            }
        }

        private string acct_statID;
        
        public string AcctStatID
        {
            get { return acct_statID; }
            set
            {
                acct_statID = value;
                OnPropertyChanged("AcctStatID");
            }
        }

        private string prod_rest;

        public string ProdRestrictions
        {
            get { return prod_rest; }
            set
            {
                prod_rest = value;
                OnPropertyChanged("ProdRestrictions");
            }
        }

        private string prod_restID;

        public string ProdRestrictionsID
        {
            get { return prod_restID; }
            set
            {
                prod_restID = value;
                OnPropertyChanged("ProdRestrictionsID");
            }
        }

        private string qty_rest;
        
        public string QtyRestrictions
        {
            get { return qty_rest; }
            set
            {
                qty_rest = value;
                OnPropertyChanged("QtyRestrictions");
            }
        }

        private string qty_restID;

        public string QtyRestrictionsID
        {
            get { return qty_restID; }
            set
            {
                qty_restID = value;
                OnPropertyChanged("QtyRestrictionsID");
            }
        }

        private string dailyAllocation;

        public string DailyAllocation
        {
            get { return dailyAllocation; }
            set
            {
                // Keeps digits and '.', dropping everything else, so "1,250.50 $" is stored as
                // "1250.50". More than one dot survives: "1.2.3" is stored unchanged. Nothing here
                // parses the value as a number, and a null value throws from the foreach.
                foreach (char _char in value)
                {
                    if (!char.IsNumber(_char) && _char.ToString() != (".") )
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }

                dailyAllocation = value;
                OnPropertyChanged("DailyAllocation");
            }
        }

        private string monthlyAllocation;
        
        public string MontlyAllocation
        {
            get { return monthlyAllocation; }
            set
            {
                // Applies the same filter as DailyAllocation. The notification name is spelled
                // MontlyAllocation to match this property, not its backing field.
                foreach (char _char in value)
                {
                    if (!char.IsNumber(_char) && _char.ToString() != (".") )
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }

                monthlyAllocation = value;
                OnPropertyChanged("MontlyAllocation");
            }
        }

        /// <summary>
        /// This is the backing field for ISAcctExprDate, declared ahead of AcctExprDate, and it
        /// starts true.
        /// </summary>
        private bool isacctExprDate = true;

        private string acctexprDate;
        
        /// <summary>
        /// OnPropertyChanged excludes this name from both branches that mark the record unsaved.
        /// Setting it therefore neither resets NewContent nor clears isAccoutsInfoDetailsSaved, yet
        /// it still consumes a pending isInitilizeAccoutsInfoViewModel flag. The exception is when
        /// NewContent is null: the nested NewContent notification can then clear the saved flag.
        /// </summary>
        public string AcctExprDate
        {
            get { return acctexprDate; }
            set
            {
                acctexprDate = value;
                OnPropertyChanged("AcctExprDate");
            }
        }

        public bool ISAcctExprDate
        {
            get { return isacctExprDate; }
            set
            {
                isacctExprDate = value;
                OnPropertyChanged("ISAcctExprDate");
            }
        }
        private string tbacct_user1;

        public string TBAcctUser1
        {
            get { return tbacct_user1; }
            set
            {
                tbacct_user1 = value;
                OnPropertyChanged("TBAcctUser1");
            }
        }
        private string acct_user1;

        public string AcctUser1
        {
            get { return acct_user1; }
            set
            {
                acct_user1 = value;
                OnPropertyChanged("AcctUser1");
            }
        }
        private string tbacct_user2;

        public string TBAcctUser2
        {
            get { return tbacct_user2; }
            set
            {
                tbacct_user2 = value;
                OnPropertyChanged("TBAcctUser2");
            }
        }
        private string acct_user2;

        public string AcctUser2
        {
            get { return acct_user2; }
            set
            {
                acct_user2 = value;
                OnPropertyChanged("AcctUser2");
            }
        }
        private string tbacct_user3;

        public string TBAcctUser3
        {
            get { return tbacct_user3; }
            set
            {
                tbacct_user3 = value;
                OnPropertyChanged("TBAcctUser3");
            }
        }
        private string acct_user3;

        public string AcctUser3
        {
            get { return acct_user3; }
            set
            {
                acct_user3 = value;
                OnPropertyChanged("AcctUser3");
            }
        }
        private string tbacct_user4;

        public string TBAcctUser4
        {
            get { return tbacct_user4; }
            set
            {
                tbacct_user4 = value;
                OnPropertyChanged("TBAcctUser4");
            }
        }
        private string acct_user4;

        public string AcctUser4
        {
            get { return acct_user4; }
            set
            {
                acct_user4 = value;
                OnPropertyChanged("AcctUser4");
            }
        }
        private string acct_note;

        public string AcctNote
        {
            get { return acct_note; }
            set
            {
                acct_note = value;
                OnPropertyChanged("AcctNote");
            }
        }

        private string account_vLetter1;

        public string AccountVLetter1
        {
            get { return account_vLetter1; }
            set
            {
                account_vLetter1 = value;
                OnPropertyChanged("AccountVLetter1");
            }
        }

        private string account_vLetter1ID;

        public string AccountVLetter1ID
        {
            get { return account_vLetter1ID; }
            set
            {
                account_vLetter1ID = value;
                OnPropertyChanged("AccountVLetter1ID");
            }
        }

        private string account_vLetter2;
        
        public string AccountVLetter2
        {
            get { return account_vLetter2; }
            set
            {
                account_vLetter2 = value;
                OnPropertyChanged("AccountVLetter2");
            }
        }

        private string account_vLetter2ID;
        
        public string AccountVLetter2ID
        {
            get { return account_vLetter2ID; }
            set
            {
                account_vLetter2ID = value;
                OnPropertyChanged("AccountVLetter2ID");
            }
        }

        private string account_vLetter3;
        
        public string AccountVLetter3
        {
            get { return account_vLetter3; }
            set
            {
                account_vLetter3 = value;
                OnPropertyChanged("AccountVLetter3");
            }
        }

        private string account_vLetter3ID;
        
        public string AccountVLetter3ID
        {
            get { return account_vLetter3ID; }
            set
            {
                account_vLetter3ID = value;
                OnPropertyChanged("AccountVLetter3ID");
            }
        }

        private string l1Entry;

        public string L1Entry
        {
            get { return l1Entry; }
            set
            {
                // Drops anything that is neither a letter nor a digit, then upper-cases the rest,
                // so "ab-1 c" is stored as "AB1C". L2Entry and L3Entry use the same rule, and a
                // null value throws from the foreach.
                foreach (Char _char in value)
                {
                    if (!char.IsNumber(_char) && !char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                l1Entry = value.ToUpper();
                OnPropertyChanged("L1Entry");
            }
        }

        private bool isentry1Visible;
        
        public bool IsEntry1Visible
        {
            get { return isentry1Visible; }
            set
            {
                isentry1Visible = value;
                OnPropertyChanged("IsEntry1Visible");
            }
        }

        private string l2Entry;

        public string L2Entry
        {
            get { return l2Entry; }
            set
            {
                foreach (Char _char in value)
                {
                    if (!char.IsNumber(_char) && !char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
             
                // Upper-casing runs after the filter, through the culture-sensitive ToUpper()
                // overload.
                l2Entry = value.ToUpper();
                OnPropertyChanged("L2Entry");
            }
        }

        private bool isentry2Visible;

        public bool IsEntry2Visible
        {
            get { return isentry2Visible; }
            set
            {
                isentry2Visible = value;
                OnPropertyChanged("IsEntry2Visible");
            }
        }

        private string l3Entry;

        public string L3Entry
        {
            get { return l3Entry; }
            set
            {
                foreach (Char _char in value)
                {
                    if (!char.IsNumber(_char) && !char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                l3Entry = value.ToUpper();
                OnPropertyChanged("L3Entry");
            }
        }

        private bool isentry3Visible;

        public bool IsEntry3Visible
        {
            get { return isentry3Visible; }
            set
            {
                isentry3Visible = value;
                OnPropertyChanged("IsEntry3Visible");
            }
        }

        private string promptseq;
        public string PromptSeq
        {
            get { return promptseq; }
            set
            {
                // Keeps letters only, so digits are dropped as well: "a1b-c" becomes "ABC", and
                // "123" becomes an empty string.
                foreach (Char _char in value)
                {
                    if (!char.IsLetter(_char))
                    {
                        value = value.Replace(_char.ToString(), "");
                    }
                }
                promptseq = value.ToUpper();
                OnPropertyChanged("PromptSeq");
            }
        }
        
        private string acctlastused;
        
        public string AcctLastUsed
        {
            get { return acctlastused; }
            set
            {
                acctlastused = value;
                OnPropertyChanged("AcctLastUsed");
            }
        }

        private string acctcards;
        
        public string AcctCards
        {
            get { return acctcards; }
            set
            {
                acctcards = value;
                OnPropertyChanged("AcctCards");
            }
        }

        private string reassigAcctCards;
        
        public string ReassigAcctCards
        {
            get { return reassigAcctCards; }
            set
            {
                reassigAcctCards = value;
                OnPropertyChanged("ReassigAcctCards");
            }
        }

        private string reassigAcctCardsID;

        public string ReassigAcctCardsID
        {
            get { return reassigAcctCardsID; }
            set
            {
                reassigAcctCardsID = value;
                OnPropertyChanged("ReassigAcctCardsID");
            }
        }

        private string reassigAcctCardNumber;
        
        public string ReassigAcctCardNumber
        {
            get { return reassigAcctCardNumber; }
            set
            {
                reassigAcctCardNumber = value;
                OnPropertyChanged("ReassigAcctCardNumber");
            }
        }
        
        private string reassigAcctCardName;

        public string ReassigAcctCardName
        {
            get { return reassigAcctCardName; }
            set
            {
                reassigAcctCardName = value;
                OnPropertyChanged("ReassigAcctCardName");
            }
        }
        
        private string reassigAcctNumber;

        public string ReassigAcctNumber
        {
            get { return reassigAcctNumber; }
            set
            {
                reassigAcctNumber = value;
                OnPropertyChanged("ReassigAcctNumber");
            }
        }

        /// <summary>
        /// Starts true while isReassignAccountData starts false, which matches the opposite pairing
        /// that the IsAcctStatDlt setter maintains.
        /// </summary>
        private bool isacctstatDlt = true;

        public bool IsAcctStatDlt
        {
            get { return isacctstatDlt; }
            set
            {
                isacctstatDlt = value;
                // Keeps IsReassignAccountData as the negation of this flag, and that property's
                // notification is raised before this one's. Setting IsReassignAccountData directly
                // does not change this flag back.
                if (isacctstatDlt)
                {
                    IsReassignAccountData = false;
                }
                else
                {
                    IsReassignAccountData = true;
                }
                OnPropertyChanged("IsAcctStatDlt");
            }
        }

        private bool isacctstatReassg;
        
        public bool IsAcctStatReassg
        {
            get { return isacctstatReassg; }
            set
            {
                isacctstatReassg = value;
                OnPropertyChanged("IsAcctStatReassg");
            }
        }

        private bool isReassignAccountData;

        public bool IsReassignAccountData
        {
            get { return isReassignAccountData; }
            set
            {
                isReassignAccountData = value;
                OnPropertyChanged("IsReassignAccountData");
            }
        }
        
        private bool isAcctInfoEnable;

        public bool IsAcctInfoEnable
        {
            get { return isAcctInfoEnable; }
            set
            {
                isAcctInfoEnable = value;
                OnPropertyChanged("IsAcctInfoEnable");
            }
        }

        private bool isFSCAcctEnable;

        public bool IsFSCAcctEnable
        {
            get { return isFSCAcctEnable; }
            set
            {
                isFSCAcctEnable = value;
                OnPropertyChanged("IsFSCAcctEnable");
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
        /// Like AcctExprDate, this name is in OnPropertyChanged's exclusion lists, so changing it
        /// does not by itself mark the record unsaved or reset NewContent.
        /// </summary>
        private bool isFSCAcctDetails;

        public bool ISFSCAcctDetails
        {
            get { return isFSCAcctDetails; }
            set
            {
                isFSCAcctDetails = value;
                OnPropertyChanged("ISFSCAcctDetails"); 
            }
        }

        /// <summary>
        /// Each item is a separate AccountDetailsModel whose setters run the same OnPropertyChanged
        /// when a handler is attached to it. Those items therefore act on the same static save
        /// flags as this instance.
        /// </summary>
        private List<AccountDetailsModel> reassgAcctCardCollection;

        public List<AccountDetailsModel> ReassgAcctCardCollection
        {
            get { return reassgAcctCardCollection; }
            set
            {
                reassgAcctCardCollection = value;
                OnPropertyChanged("ReassgAcctCardCollection");
            }
        }

        private string timeStamp;

        public string TimeStamp
        {
            get { return timeStamp; }
            set
            {
                timeStamp = value;
                OnPropertyChanged("TimeStamp");
            }
        }

        /// <summary>
        /// Starts false. Its name is also excluded in OnPropertyChanged, so setting it does not
        /// mark the record unsaved.
        /// </summary>
        private bool isVerifiedDetails = false;

        public bool ISVerifiedDetails
        {
            get { return isVerifiedDetails; }
            set
            {
                isVerifiedDetails = value;
                OnPropertyChanged("ISVerifiedDetails"); 
            }
        }


        #endregion

        #region InotifyProperty

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no handler is attached to PropertyChanged, it does nothing at all, save-state
        /// updates included. Otherwise it defaults a null NewContent, then either resets NewContent
        /// and marks the record unsaved, or marks it unsaved only when no initialization is pending
        /// and clears the initialization flag. It raises the event last.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Assigning NewContent re-enters this method with "NewContent", and that nested
                // call clears isInitilizeAccoutsInfoViewModel before the check below runs.
                // Example: the flag is true, NewContent is null and AcctName is set. The nested
                // call consumes the flag, and the outer call then reaches the else branch and sets
                // isAccoutsInfoDetailsSaved to false.
                if (NewContent == null)
                {
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                }

                // This branch runs only when NewContent holds something other than the Save string
                // and no initialization is pending. Excluding "NewContent" lets a non-Save value
                // assigned to NewContent stay in place instead of being reset at once. Example:
                // NewContent is "X" and then AcctName is set; NewContent goes back to the Save
                // string and the record is marked unsaved.
                if (NewContent != PhoenixSQL.Properties.Resources.Save && !PhoenixSQL.ViewModel.accountDetailsViewModel.isInitilizeAccoutsInfoViewModel
                    && propertyName != "NewContent" && propertyName != "ISVerifiedDetails" && propertyName != "ISFSCAcctDetails" && propertyName != "AcctExprDate")
                {
                    // This assignment re-enters OnPropertyChanged with "NewContent", so that
                    // notification is raised before the one for propertyName.
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                    PhoenixSQL.ViewModel.accountDetailsViewModel.isAccoutsInfoDetailsSaved = false;
                    
                }
                else
                {
                     
                    // While isInitilizeAccoutsInfoViewModel is true, this branch leaves the saved
                    // flag alone. The line after the check clears the initialization flag on every
                    // pass, so each time that flag is set true it absorbs exactly one
                    // notification, which may be the nested NewContent one.
                    if (!PhoenixSQL.ViewModel.accountDetailsViewModel.isInitilizeAccoutsInfoViewModel && 
                        propertyName != "ISVerifiedDetails" && propertyName != "ISFSCAcctDetails" && propertyName != "AcctExprDate")
                    {
                        PhoenixSQL.ViewModel.accountDetailsViewModel.isAccoutsInfoDetailsSaved = false;

                    }
                    PhoenixSQL.ViewModel.accountDetailsViewModel.isInitilizeAccoutsInfoViewModel = false;
                }
                // Raised after the flags are updated, so handlers already see the new value of
                // isAccoutsInfoDetailsSaved.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
