/*
 * Drives the account list, the account form and the deleted-accounts list through Cards, the data
 * class. The constructor loads the lookup lists and the first page of accounts, then empties the
 * form. Choosing an account in the list calls FillAccountData, which loads it into the form and
 * switches sMode to "Update". SaveAccountExecuted sends sMode and every form field to
 * Cards.SaveAccount as a positional string array, then reloads the list and reselects the account.
 * Delete and new both end in ResetControls, which switches back to "Insert". Each load also writes
 * the page name and record count to the shared TotalNoOfRecordCount status object.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model for the account screens: Account Info (the account list with its search, the
    /// account form, save and delete) and Deleted Accounts (the deleted accounts and their restore).
    /// The three flags are static, as AccountDetailsModel reads them through the type.
    /// </summary>
    class accountDetailsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set true by FillAccountData and ResetControls before they write the form's fields; this
        /// class never clears it.
        /// </summary>
        public static bool isInitilizeAccoutsInfoViewModel = false;
        /// <summary>
        /// Set true after a load, a reset, a successful save, a delete or a new form; this class
        /// never sets it false.
        /// </summary>
        public static bool isAccoutsInfoDetailsSaved = true;
        /// <summary>
        /// Set true when the required fields are missing or the database refuses the account ID,
        /// and set false when the required-field check passes.
        /// </summary>
        public static bool isAccoutsInfoValidationsFailed = false;

        /// <summary>
        /// Called, when the view has set it, after a save attempt that reaches the database and
        /// after a new form; its bool result is not used.
        /// </summary>
        public delegate bool dlgFocus();
        public dlgFocus Focus;

        /// <summary>
        /// A shared instance, so the page name and record count written here show on the common
        /// status line.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        private PageNamesModel objPageNames = new PageNamesModel();
        private Cards objClsCards = new Cards();
        /// <summary>
        /// Either "Insert" or "Update". It is sent as the first element of the save array, and
        /// deletion requires "Update".
        /// </summary>
        private string sMode = "Insert";

        private List<AccountDetailsModel> accountDataCollection;
        private AccountDetailsModel selectedAccountDataCollection;
        private List<AccountDetailsModel> searchTypeCollection;
        private AccountDetailsModel selectedSearchType;
        private string searchFilter = string.Empty;
        private List<AccountDetailsModel> reassignAccountCollection;
        private List<AccountDetailsModel> deletedAccountCollection;
        private AccountDetailsModel selectedDeletedAccount;
        private DelegateCommand saveAccountCommand;
        private DelegateCommand deleteAccountCommand;
        private DelegateCommand newAccountCommand;
        private DelegateCommand restoreAccountCommand;

        #region Constructor
        /// <summary>
        /// Loads the lists of the form (from Cards.LoadCardInfo), the search types and the accounts,
        /// and leaves the form empty for a new account.
        /// </summary>
        public accountDetailsViewModel()
        {
            try
            {
                AccountDetailsModel = new AccountDetailsModel();
                // The dataset must hold at least seven tables, since tables 1, 3 and 6 are read by
                // position for the product restrictions, quantity restrictions and verify-letter
                // prompts.
                DataSet dsLists = objClsCards.LoadCardInfo("1");
                ProdRestrictionList = dsLists.Tables[1].DefaultView;
                QtyRestrictionList = dsLists.Tables[3].DefaultView;
                VerifyLetterList = VerifyLetters(dsLists.Tables[6]).DefaultView;
                searchTypeCollection = new List<AccountDetailsModel>();
                searchTypeCollection.Add(new AccountDetailsModel() { SearchType = Properties.Resources.AcctAcctId });
                searchTypeCollection.Add(new AccountDetailsModel() { SearchType = Properties.Resources.Name });
                searchTypeCollection.Add(new AccountDetailsModel() { SearchType = Properties.Resources.AcctAddress });
                // The backing field is set directly because the property setter would clear the
                // filter and reload the list once more before GetAccountData below.
                selectedSearchType = searchTypeCollection.FirstOrDefault();
                GetAccountData();
                // ResetControls runs after the list load so the form starts empty, in "Insert"
                // mode, with no account selected.
                ResetControls();
                isAccoutsInfoDetailsSaved = true;
            }
            catch (Exception ex)
            {
                // Only logged. If a step fails, the lists and form set after it stay null or
                // unset.
                ExceptionLogging.SaveExceptionToLogXML(ex, "accountDetailsViewModel", "accountDetailsViewModel()", 8);
            }
        }
        #endregion

        #region Binding properties
        /// <summary>
        /// One model instance for the view model's lifetime. FillAccountData and ResetControls
        /// overwrite its fields in place, so bindings to it stay valid without a change notice.
        /// </summary>
        public AccountDetailsModel AccountDetailsModel { get; set; }

        /// <summary>
        /// Views over the lookup tables, set once by the constructor.
        /// </summary>
        public DataView ProdRestrictionList { get; private set; }
        public DataView QtyRestrictionList { get; private set; }
        public DataView VerifyLetterList { get; private set; }

        public List<AccountDetailsModel> AccountDataCollection
        {
            get { return accountDataCollection; }
            // Each load replaces the whole list, and the change notice makes the grid rebind.
            set { accountDataCollection = value; InvokePropertyChanged("AccountDataCollection"); }
        }

        /// <summary>
        /// Selecting an account loads it into the form; the Save button then reads New.
        /// </summary>
        public AccountDetailsModel SelectedAccountDataCollection
        {
            get { return selectedAccountDataCollection; }
            set
            {
                selectedAccountDataCollection = value;
                if (value != null)
                {
                    // A null selection, or an account whose details come back empty, leaves the
                    // form and sMode as they were.
                    FillAccountData(value.ListAcctID);
                }
                InvokePropertyChanged("SelectedAccountDataCollection");
            }
        }

        public List<AccountDetailsModel> SearchTypeCollection
        {
            get { return searchTypeCollection; }
        }

        public AccountDetailsModel SelectedSearchType
        {
            get { return selectedSearchType; }
            set
            {
                selectedSearchType = value;
                // Clearing the filter goes through SearchFilter, so each change of search type
                // reloads the list once, even when the filter was already empty.
                SearchFilter = string.Empty;
                InvokePropertyChanged("SelectedSearchType");
            }
        }

        /// <summary>
        /// The search text: the list shows the accounts whose chosen field starts with it.
        /// </summary>
        public string SearchFilter
        {
            get { return searchFilter; }
            set
            {
                // Null becomes empty. Every assignment reloads from the database, even when the
                // text is unchanged.
                searchFilter = value ?? string.Empty;
                GetAccountData();
                InvokePropertyChanged("SearchFilter");
            }
        }

        /// <summary>
        /// The accounts the cards of a deleted account can move to (all but the account itself).
        /// </summary>
        public List<AccountDetailsModel> ReassignAccountCollection
        {
            get { return reassignAccountCollection; }
            set { reassignAccountCollection = value; InvokePropertyChanged("ReassignAccountCollection"); }
        }

        public List<AccountDetailsModel> DeletedAccountCollection
        {
            get { return deletedAccountCollection; }
            set { deletedAccountCollection = value; InvokePropertyChanged("DeletedAccountCollection"); }
        }

        public AccountDetailsModel SelectedDeletedAccount
        {
            get { return selectedDeletedAccount; }
            set { selectedDeletedAccount = value; InvokePropertyChanged("SelectedDeletedAccount"); }
        }
        #endregion

        #region Commands
        public ICommand SaveAccountCommand
        {
            get
            {
                if (saveAccountCommand == null)
                    saveAccountCommand = new DelegateCommand(this.SaveAccountExecuted);
                return saveAccountCommand;
            }
        }

        public ICommand DeleteAccountCommand
        {
            get
            {
                if (deleteAccountCommand == null)
                    deleteAccountCommand = new DelegateCommand(this.DeleteAccountExecuted);
                return deleteAccountCommand;
            }
        }

        public ICommand NewAccountCommand
        {
            get
            {
                if (newAccountCommand == null)
                    newAccountCommand = new DelegateCommand(this.NewAccountExecuted);
                return newAccountCommand;
            }
        }

        public ICommand RestoreAccountCommand
        {
            get
            {
                if (restoreAccountCommand == null)
                    restoreAccountCommand = new DelegateCommand(this.RestoreAccountExecuted);
                return restoreAccountCommand;
            }
        }
        #endregion

        #region Account info
        /// <summary>
        /// The Save button: while it reads New (an account is loaded and unchanged) it clears the
        /// form for a new account; otherwise it checks the required fields and adds or updates.
        /// </summary>
        public void SaveAccountExecuted()
        {
            try
            {
                if (AccountDetailsModel.NewContent == Properties.Resources.New)
                {
                    NewAccountExecuted();
                    return;
                }
                // Only the account ID and name are required here. Null or "" fails, but whitespace
                // passes this check.
                if (String.IsNullOrEmpty(AccountDetailsModel.AcctID) || String.IsNullOrEmpty(AccountDetailsModel.AcctName))
                {
                    isAccoutsInfoValidationsFailed = true;
                    MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                isAccoutsInfoValidationsFailed = false;
                // Kept before saving so the account can be found again in the reloaded list.
                string sAcctNum = AccountDetailsModel.AcctID;
                // Order matters: the array has 36 elements. Status becomes "I" for invalid or "V".
                // Dates go through SqlDate. The user "sysadmin" comes second to last and TimeStamp
                // last; TimeStamp is "0" for a new account.
                string result = objClsCards.SaveAccount(new string[] {
                    sMode, AccountDetailsModel.AcctID, AccountDetailsModel.SysAcctID, AccountDetailsModel.AcctName,
                    AccountDetailsModel.AcctShortName, AccountDetailsModel.IsAcctStatInvalid ? "I" : "V",
                    AccountDetailsModel.AcctContName, AccountDetailsModel.AcctContAddress1, AccountDetailsModel.AcctContAddress2,
                    AccountDetailsModel.AcctContAddress3, AccountDetailsModel.AcctContAddress4, AccountDetailsModel.AcctContZipCode,
                    AccountDetailsModel.AcctContPhone, AccountDetailsModel.AcctContMobile, AccountDetailsModel.AcctContFax,
                    AccountDetailsModel.AcctContEmail, SqlDate(AccountDetailsModel.AcctOpenDate), AccountDetailsModel.ProdRestrictionsID,
                    AccountDetailsModel.QtyRestrictionsID, AccountDetailsModel.DailyAllocation, AccountDetailsModel.MontlyAllocation,
                    SqlDate(AccountDetailsModel.AcctExprDate), AccountDetailsModel.AcctUser1, AccountDetailsModel.AcctUser2,
                    AccountDetailsModel.AcctUser3, AccountDetailsModel.AcctUser4, AccountDetailsModel.AcctNote, AccountDetailsModel.PromptSeq,
                    AccountDetailsModel.AccountVLetter1ID, AccountDetailsModel.L1Entry, AccountDetailsModel.AccountVLetter2ID,
                    AccountDetailsModel.L2Entry, AccountDetailsModel.AccountVLetter3ID, AccountDetailsModel.L3Entry,
                    "sysadmin", AccountDetailsModel.TimeStamp });
                // "1" means added and "2" updated. Reselecting the account reloads the form from
                // the database, which sets the button back to New and marks the form saved.
                if (result == "1" || result == "2")
                {
                    MessageBox.Show(result == "1" ? Properties.Resources.SavedRecord : Properties.Resources.UpdatedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                    GetAccountData();
                    SelectAccount(sAcctNum);
                    isAccoutsInfoDetailsSaved = true;
                }
                else if (result == "-1")
                {
                    // On "-1" the form keeps what was typed and stays in the same mode, so the
                    // user can change the ID and save again.
                    isAccoutsInfoValidationsFailed = true;
                    MessageBox.Show(Properties.Resources.AcctAcctId + " " + sAcctNum + ": " + Properties.Resources.TransCannotSaveRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    // For any other result the account is reloaded from the database, so the typed
                    // changes are replaced by the stored row. If the account is no longer in the
                    // list, the form is emptied.
                    MessageBox.Show(Properties.Resources.SiteDataReview, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    GetAccountData();
                    SelectAccount(sAcctNum);
                }
                // Reached after every database result, but not after the required-field refusal,
                // which returns early.
                if (Focus != null)
                    Focus();
            }
            catch (Exception ex)
            {
                // Only logged; no message is shown.
                ExceptionLogging.SaveExceptionToLogXML(ex, "accountDetailsViewModel", "SaveAccountExecuted()", 8);
            }
        }

        /// <summary>
        /// Deletes the loaded account after asking; its cards are deleted with it, or move to the
        /// chosen account when "re-assign" is ticked.
        /// </summary>
        private void DeleteAccountExecuted()
        {
            try
            {
                // Deletion needs an account loaded from the list. An empty or new form is refused.
                if (sMode != "Update" || SelectedAccountDataCollection == null)
                {
                    MessageBox.Show(Properties.Resources.SelectOneRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                string sReassign = string.Empty;
                // When re-assign is not ticked, an empty string is passed as the target.
                if (AccountDetailsModel.IsAcctStatReassg)
                {
                    sReassign = AccountDetailsModel.ReassigAcctNumber;
                    if (String.IsNullOrEmpty(sReassign))
                    {
                        MessageBox.Show(Properties.Resources.ShdlrSelectAcct, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
                // The question is asked only after all checks pass, so answering No changes
                // nothing.
                if (MessageBox.Show(Properties.Resources.DeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }
                // Sends the row version read by FillAccountData together with the account ID and
                // target.
                string result = objClsCards.DeleteAccount(AccountDetailsModel.AcctID, "sysadmin", sReassign, AccountDetailsModel.TimeStamp);
                if (result == "1")
                {
                    MessageBox.Show(Properties.Resources.DeletedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (result == "-1")
                {
                    // On "-1" the method returns without reloading, so the form and list stay as
                    // they were.
                    MessageBox.Show(Properties.Resources.ShdlrSelectAcct, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CurrDeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // After success or any result other than "-1", the list is reloaded and the form
                // emptied.
                GetAccountData();
                ResetControls();
                isAccoutsInfoDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "accountDetailsViewModel", "DeleteAccountExecuted()", 8);
            }
        }

        private void NewAccountExecuted()
        {
            // Unsaved edits are discarded without a question here; the form simply counts as saved
            // afterwards.
            ResetControls();
            isAccoutsInfoDetailsSaved = true;
            if (Focus != null)
                Focus();
        }

        /// <summary>
        /// Reads one page of accounts for the chosen search type and text.
        /// </summary>
        private void GetAccountData()
        {
            int iTotal;
            // Maps the shown, localised search type to the fixed names the query expects. A null
            // selection counts as account ID, and anything other than ID or address becomes
            // "Name".
            string sSearchType = selectedSearchType == null ? Properties.Resources.AcctAcctId : selectedSearchType.SearchType;
            if (sSearchType == Properties.Resources.AcctAcctId)
                sSearchType = "Account ID";
            else if (sSearchType == Properties.Resources.AcctAddress)
                sSearchType = "Address";
            else
                sSearchType = "Name";
            // Asks for 500 rows from offset 0, ordered by account number ascending. iTotal is the
            // full match count, so the status line can show more records than the list holds.
            DataSet ds = objClsCards.GetAccountInfo(0, 500, out iTotal, sSearchType, searchFilter, "AcctNum", "Asc", "1");
            List<AccountDetailsModel> accounts = new List<AccountDetailsModel>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                accounts.Add(new AccountDetailsModel()
                {
                    ListAcctID = dr["AcctNum"].ToString(),
                    ListAcctName = dr["AcctName"].ToString(),
                    ListContact = dr["ContName"].ToString(),
                    ListPhone = dr["Phone"].ToString(),
                    ListAcctards = dr["Cards"].ToString(),
                    ListLastUsed = dr["LastDate"].ToString(),
                    ListStatus = dr["Status"].ToString() == "I" ? "Invalid" : "Valid",
                    ListSys2Acct = dr["SysActNum"].ToString()
                });
            }
            AccountDataCollection = accounts;
            // The status line shows the page name and iTotal, not the number of rows loaded.
            objTotalNoOfRecordCount.PageName = objPageNames.AccountsInfo;
            objTotalNoOfRecordCount.statusMsg = objPageNames.NoofRecords + iTotal.ToString();
        }

        /// <summary>
        /// Loads one account into the form, with its row version and the accounts its cards can
        /// move to.
        /// </summary>
        private void FillAccountData(string sAcctNum)
        {
            DataSet ds = objClsCards.GetAccountDetails(sAcctNum);
            // If no detail row is found, the method returns before touching any field, so the form
            // keeps its previous account and sMode.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            // Set before the fields are written; isAccoutsInfoDetailsSaved is set true after them,
            // so loading ends counted as saved.
            isInitilizeAccoutsInfoViewModel = true;
            sMode = "Update";
            // False in "Update" mode here and true in "Insert" mode in ResetControls.
            AccountDetailsModel.IsAccountID = false;
            AccountDetailsModel.AcctID = dr["AcctNum"].ToString();
            AccountDetailsModel.SysAcctID = dr["SysActNum"].ToString();
            AccountDetailsModel.AcctName = dr["AcctName"].ToString();
            AccountDetailsModel.AcctShortName = dr["ShortName"].ToString();
            // Both radio flags are set from the status, so exactly one of them is true.
            AccountDetailsModel.IsAcctStatInvalid = dr["Status"].ToString() == "I";
            AccountDetailsModel.IsAcctStatValid = !AccountDetailsModel.IsAcctStatInvalid;
            AccountDetailsModel.AcctContName = dr["ContName"].ToString();
            AccountDetailsModel.AcctContAddress1 = dr["Address1"].ToString();
            AccountDetailsModel.AcctContAddress2 = dr["Address2"].ToString();
            AccountDetailsModel.AcctContAddress3 = dr["Address3"].ToString();
            AccountDetailsModel.AcctContAddress4 = dr["Address4"].ToString();
            AccountDetailsModel.AcctContZipCode = dr["ZipCode"].ToString();
            AccountDetailsModel.AcctContPhone = dr["Phone"].ToString();
            AccountDetailsModel.AcctContMobile = dr["Mobile"].ToString();
            AccountDetailsModel.AcctContFax = dr["Fax"].ToString();
            AccountDetailsModel.AcctContEmail = dr["Email"].ToString();
            // DisplayDate turns DBNull into "" and anything else into the current culture's short
            // date; SqlDate reads that form back on save.
            AccountDetailsModel.AcctOpenDate = DisplayDate(dr["OpenDate"]);
            AccountDetailsModel.ProdRestrictionsID = dr["ProdRestrictCode"].ToString();
            AccountDetailsModel.QtyRestrictionsID = dr["QtyRestrictCode"].ToString();
            AccountDetailsModel.DailyAllocation = dr["DailyAlloc"].ToString();
            AccountDetailsModel.MontlyAllocation = dr["MonthAlloc"].ToString();
            AccountDetailsModel.AcctExprDate = DisplayDate(dr["ExpDate"]);
            AccountDetailsModel.AcctUser1 = dr["User1"].ToString();
            AccountDetailsModel.AcctUser2 = dr["User2"].ToString();
            AccountDetailsModel.AcctUser3 = dr["User3"].ToString();
            AccountDetailsModel.AcctUser4 = dr["User4"].ToString();
            AccountDetailsModel.AcctNote = dr["Note"].ToString();
            AccountDetailsModel.PromptSeq = dr["PromptSeq"].ToString();
            AccountDetailsModel.AccountVLetter1ID = dr["Verify1LetterCode"].ToString();
            AccountDetailsModel.L1Entry = dr["Verify1Data"].ToString();
            AccountDetailsModel.AccountVLetter2ID = dr["Verify2LetterCode"].ToString();
            AccountDetailsModel.L2Entry = dr["Verify2Data"].ToString();
            AccountDetailsModel.AccountVLetter3ID = dr["Verify3LetterCode"].ToString();
            AccountDetailsModel.L3Entry = dr["Verify3Data"].ToString();
            AccountDetailsModel.AcctLastUsed = dr["LastDate"].ToString();
            AccountDetailsModel.AcctCards = dr["Cards"].ToString();
            // Kept for the save and delete calls, which both send it back.
            AccountDetailsModel.TimeStamp = dr["TimeStamp"].ToString();
            // Every load resets the delete options: cards are deleted, re-assign is off and no
            // target is chosen.
            AccountDetailsModel.IsAcctStatDlt = true;
            AccountDetailsModel.IsAcctStatReassg = false;
            AccountDetailsModel.ReassigAcctNumber = string.Empty;
            List<AccountDetailsModel> cards = new List<AccountDetailsModel>();
            // The second table lists the account's cards; it must exist even when empty.
            foreach (DataRow drCard in ds.Tables[1].Rows)
            {
                cards.Add(new AccountDetailsModel() { ReassigAcctCardNumber = drCard["CardNumber"].ToString(), ReassigAcctCardName = drCard["Name"].ToString() });
            }
            AccountDetailsModel.ReassgAcctCardCollection = cards;
            // Targets come from the currently loaded list, so they are limited by the search
            // filter and page. Example: if the list holds A1, A2 and A3 and A2 is loaded, the
            // targets are A1 and A3.
            ReassignAccountCollection = (from a in accountDataCollection where a.ListAcctID != sAcctNum select a).ToList();
            // With the button reading New, the next press of Save clears the form instead of
            // saving.
            AccountDetailsModel.NewContent = Properties.Resources.New;
            isAccoutsInfoDetailsSaved = true;
        }

        /// <summary>
        /// Empties the form for a new account: status valid, cards deleted with the account.
        /// </summary>
        public void ResetControls()
        {
            isInitilizeAccoutsInfoViewModel = true;
            sMode = "Insert";
            AccountDetailsModel.IsAccountID = true;
            AccountDetailsModel.AcctID = string.Empty;
            AccountDetailsModel.SysAcctID = string.Empty;
            AccountDetailsModel.AcctName = string.Empty;
            AccountDetailsModel.AcctShortName = string.Empty;
            AccountDetailsModel.IsAcctStatValid = true;
            AccountDetailsModel.IsAcctStatInvalid = false;
            AccountDetailsModel.AcctContName = string.Empty;
            AccountDetailsModel.AcctContAddress1 = string.Empty;
            AccountDetailsModel.AcctContAddress2 = string.Empty;
            AccountDetailsModel.AcctContAddress3 = string.Empty;
            AccountDetailsModel.AcctContAddress4 = string.Empty;
            AccountDetailsModel.AcctContZipCode = string.Empty;
            AccountDetailsModel.AcctContPhone = string.Empty;
            AccountDetailsModel.AcctContMobile = string.Empty;
            AccountDetailsModel.AcctContFax = string.Empty;
            AccountDetailsModel.AcctContEmail = string.Empty;
            // A new account opens today, written as a current-culture short date that SqlDate
            // parses on save.
            AccountDetailsModel.AcctOpenDate = DateTime.Now.ToShortDateString();
            AccountDetailsModel.ProdRestrictionsID = string.Empty;
            AccountDetailsModel.QtyRestrictionsID = string.Empty;
            AccountDetailsModel.DailyAllocation = string.Empty;
            AccountDetailsModel.MontlyAllocation = string.Empty;
            AccountDetailsModel.AcctExprDate = string.Empty;
            AccountDetailsModel.AcctUser1 = string.Empty;
            AccountDetailsModel.AcctUser2 = string.Empty;
            AccountDetailsModel.AcctUser3 = string.Empty;
            AccountDetailsModel.AcctUser4 = string.Empty;
            AccountDetailsModel.AcctNote = string.Empty;
            AccountDetailsModel.PromptSeq = string.Empty;
            AccountDetailsModel.AccountVLetter1ID = string.Empty;
            AccountDetailsModel.L1Entry = string.Empty;
            AccountDetailsModel.AccountVLetter2ID = string.Empty;
            AccountDetailsModel.L2Entry = string.Empty;
            AccountDetailsModel.AccountVLetter3ID = string.Empty;
            AccountDetailsModel.L3Entry = string.Empty;
            AccountDetailsModel.AcctLastUsed = string.Empty;
            // A new account has no cards and sends a row version of "0".
            AccountDetailsModel.AcctCards = "0";
            AccountDetailsModel.TimeStamp = "0";
            AccountDetailsModel.IsAcctStatDlt = true;
            AccountDetailsModel.IsAcctStatReassg = false;
            AccountDetailsModel.ReassgAcctCardCollection = new List<AccountDetailsModel>();
            // The button reads Save again, so the next press saves.
            AccountDetailsModel.NewContent = Properties.Resources.Save;
            // The field is cleared directly and the notice raised by hand, which makes the grid
            // drop its highlight.
            selectedAccountDataCollection = null;
            InvokePropertyChanged("SelectedAccountDataCollection");
        }

        private void SelectAccount(string sAcctNum)
        {
            // If the account is no longer in the reloaded list, for example because the filter
            // excludes it or it falls beyond the first 500 rows, the form is emptied instead.
            AccountDetailsModel account = accountDataCollection.FirstOrDefault(a => a.ListAcctID == sAcctNum);
            if (account != null)
                SelectedAccountDataCollection = account;
            else
                ResetControls();
        }
        #endregion

        #region Deleted accounts
        /// <summary>
        /// Reads the deleted accounts for the Deleted Accounts screen.
        /// </summary>
        public void LoadDeletedAccounts()
        {
            int iTotal;
            // Reads 500 rows from offset 0 with the latest deletion first; the deletion time is
            // shown in the ListLastUsed column.
            DataSet ds = objClsCards.GetDeletedAccounts(0, 500, out iTotal, "DeletedOn", "Desc");
            List<AccountDetailsModel> accounts = new List<AccountDetailsModel>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                accounts.Add(new AccountDetailsModel()
                {
                    ListAcctID = dr["AcctNum"].ToString(),
                    ListAcctName = dr["AcctName"].ToString(),
                    ListContact = dr["ContName"].ToString(),
                    ListLastUsed = dr["DeletedOn"].ToString(),
                    ListDelType = dr["DelType"].ToString()
                });
            }
            DeletedAccountCollection = accounts;
            objTotalNoOfRecordCount.PageName = objPageNames.DelAccounts;
            // The status line shows the total of deleted accounts, which can exceed the rows
            // listed.
            objTotalNoOfRecordCount.statusMsg = objPageNames.NoofRecords + iTotal.ToString();
        }

        /// <summary>
        /// Restores the chosen deleted account (its deleted cards stay deleted).
        /// </summary>
        private void RestoreAccountExecuted()
        {
            try
            {
                if (SelectedDeletedAccount == null)
                {
                    MessageBox.Show(Properties.Resources.SelectOneRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Whatever the result, the list is reloaded below. The old selection object no
                // longer belongs to the new list.
                string result = objClsCards.RestoreAccount(SelectedDeletedAccount.ListAcctID, "sysadmin");
                if (result == "1")
                    MessageBox.Show(Properties.Resources.SavedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                else if (result == "-1")
                    MessageBox.Show(Properties.Resources.AcctAcctId + " " + SelectedDeletedAccount.ListAcctID + ": " + Properties.Resources.TransCannotSaveRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                else
                    MessageBox.Show(Properties.Resources.CurrDeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                LoadDeletedAccounts();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "accountDetailsViewModel", "RestoreAccountExecuted()", 8);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The verify letters offered: the prompts' codes ("L1,Driver ID" gives code L1).
        /// </summary>
        internal static DataTable VerifyLetters(DataTable prompts)
        {
            // Two columns, code and description. An empty first row gives the choice of no letter.
            DataTable dt = new DataTable();
            dt.Columns.Add("Code");
            dt.Columns.Add("Description");
            dt.Rows.Add(string.Empty, string.Empty);
            foreach (DataRow dr in prompts.Rows)
            {
                string sPrompt = dr["PromptName"].ToString();
                // The code is the trimmed text before the first comma; a prompt without a comma,
                // such as "PIN", gives the whole trimmed name, "PIN", as its code.
                dt.Rows.Add(sPrompt.Split(',')[0].Trim(), sPrompt);
            }
            return dt;
        }

        /// <summary>
        /// A date typed or picked on the screen (the short date of the current culture, as
        /// DisplayDate shows it), as the database takes it ("" when empty).
        /// </summary>
        internal static string SqlDate(string sDate)
        {
            DateTime dt;
            // Parsed with the current culture. Text that does not parse is sent as "", the same as
            // an empty date, without a message.
            if (String.IsNullOrEmpty(sDate) || !DateTime.TryParse(sDate, out dt))
                return string.Empty;
            // The invariant format always includes a time; a date entered without one is sent as
            // midnight, 00:00:00.
            return dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        internal static string DisplayDate(object value)
        {
            // DBNull gives ""; any other value is converted and shown as the current culture's
            // short date, dropping the time.
            return value == DBNull.Value ? string.Empty : Convert.ToDateTime(value).ToShortDateString();
        }
        #endregion

        #region PropertyChanged Event Handler
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            // Does nothing when no view is subscribed.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
