/*
 * Turns the card tables into bindable lists and form fields, then writes edits back through Cards.
 * The constructor reads Publicvalues.CD once, and LoadLists fills every lookup list and the
 * defaults row. After that it either loads the card defaults row or reads the first page of cards
 * and empties the form. Choosing a list row sets SelectedCardInfo, which loads that card, switches
 * the mode to "Update" and labels the Save button New. SaveCardExecuted and DeleteCardExecuted
 * pass the form as positional strings to Cards, read the result code, then reload the page and
 * reselect the card. Changing a filter or the page also reloads the page.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model for Card Info (CardinfoPage with the card form CardDefaults): the paged card list
    /// with its account and card type filters, the card form, add, save and delete, and the card
    /// re-assign window. Opened with Publicvalues.CD = "Card Default" (Administration's Card
    /// Defaults) it edits the values a new card starts with instead, and shows no list. The flags
    /// are static, as CardDetailsModel, AccessoriesModule and RequiredFieldValidation read them
    /// through the type.
    /// </summary>
    class CardDetailsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set to true each time this class loads a row into the form or resets it, just before the
        /// fields change; it is static, so its value is shared by every instance.
        /// </summary>
        public static bool isInitilizeCardInfoViewModel = false;
        /// <summary>
        /// Set to true after the constructor, a reset, a delete and each successful save.
        /// </summary>
        public static bool isCardInfoDetailsSaved = true;
        /// <summary>
        /// Set to true when the required fields are missing, when a "Global Card" account gets card
        /// type "S", or when SaveCard returns "-1". Set back to false once those checks pass.
        /// </summary>
        public static bool isCardInfoValidationsFailed = false;
        public static string sErrorFromValidation_CardType = string.Empty;

        /// <summary>
        /// Called after a save attempt gets past validation and after a new card, but only when the
        /// view has assigned it; its return value is ignored.
        /// </summary>
        public delegate bool dlgFocus();
        public dlgFocus Focus;

        /// <summary>
        /// Cards per page, also used for the page count. For example, 301 cards give (301 + 149) /
        /// 150 = 3 pages.
        /// </summary>
        private const int iPageSize = 150;
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        private PageNamesModel objPageNames = new PageNamesModel();
        private Cards objClsCards = new Cards();
        /// <summary>
        /// Fixed by the constructor; in card-default mode there is no list, saves go to
        /// SaveCardDefaults, and delete is refused.
        /// </summary>
        private readonly bool isCardDefault;
        /// <summary>
        /// "Insert" or "Update". It is the first item sent to SaveCard, and delete requires
        /// "Update", which only FillCardData and FillCardDefaults set.
        /// </summary>
        private string sMode = "Insert";
        /// <summary>
        /// First row of table 5 from LoadCardInfo, or null when that table is empty; ResetControls
        /// uses it to prefill a new card.
        /// </summary>
        private DataRow drDefaults;
        /// <summary>
        /// Zero-based page number; it is reset to 0 when a filter changes and kept in range by
        /// MovePage.
        /// </summary>
        private int iPageIndex;
        /// <summary>
        /// Total matching cards, set through the out parameter of GetCardInfo on each reload; it
        /// drives PageText and MovePage.
        /// </summary>
        private int iTotalCards;
        private List<CardDetailsModel> cardInfoCollection;
        private CardDetailsModel selectedCardInfo;
        /// <summary>
        /// These starting values match the sentinel rows that LoadLists puts first in the two
        /// filter lists, so the filters begin on "all".
        /// </summary>
        private string sAccountFilter = "All Accounts";
        private string sCardTypeFilter = "A";
        private DelegateCommand newCardCommand;
        private DelegateCommand saveCardCommand;
        private DelegateCommand deleteCardCommand;
        private DelegateCommand nextPageCommand;
        private DelegateCommand previousPageCommand;
        private DelegateCommand acctReassignCommand;
        private DelegateCommand cardTypeReassignCommand;

        #region Constructor
        public CardDetailsViewModel()
        {
            try
            {
                // Only the exact text "Card Default" selects card-default mode; any other value,
                // null included, gives the card list.
                isCardDefault = PhoenixSQL.Data.Publicvalues.CD == "Card Default";
                CardDetailsModel = new CardDetailsModel();
                // The lists must be loaded first, because ResetControls below fills the form from
                // drDefaults, which LoadLists sets.
                LoadLists();
                if (isCardDefault)
                {
                    FillCardDefaults();
                    objTotalNoOfRecordCount.PageName = Properties.Resources.tbCardDefaults;
                    objTotalNoOfRecordCount.statusMsg = string.Empty;
                }
                else
                {
                    GetCardData();
                    // Runs after GetCardData, so the form starts empty for a new card while the
                    // list shows the first page.
                    ResetControls();
                }
                CardDetailsModel.ISCardListVisible = !isCardDefault;
                CardDetailsModel.ISCardDefaultCancelVisible = isCardDefault;
                // The form fills above change fields, so the saved flag is set again once
                // construction ends.
                isCardInfoDetailsSaved = true;
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the lists and form keep whatever they had been
                // given up to the failing step.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardDetailsViewModel", "CardDetailsViewModel()", 8);
            }
        }
        #endregion

        #region Binding properties
        public CardDetailsModel CardDetailsModel { get; set; }

        public DataView AccountList { get; private set; }
        public DataView CardTypeList { get; private set; }
        public DataView CardStatusList { get; private set; }
        public DataView ProdRestrictionList { get; private set; }
        public DataView QtyRestrictionList { get; private set; }
        public DataView ReasonList { get; private set; }
        public DataView VerifyLetterList { get; private set; }
        public DataView ChipKeyList { get; private set; }
        public DataView FuelZoneList { get; private set; }
        public DataView AccountFilterList { get; private set; }
        public DataView CardTypeFilterList { get; private set; }

        public List<CardDetailsModel> CardInfoCollection
        {
            get { return cardInfoCollection; }
            // The setter replaces the whole list and raises the change, so the view rebinds to the
            // new page.
            set { cardInfoCollection = value; InvokePropertyChanged("CardInfoCollection"); }
        }

        /// <summary>
        /// Selecting a card loads it into the form; the Save button then reads New.
        /// </summary>
        public CardDetailsModel SelectedCardInfo
        {
            get { return selectedCardInfo; }
            set
            {
                selectedCardInfo = value;
                // Null comes from a cleared selection. ResetControls writes the backing field
                // directly, so clearing the form never reloads a card.
                if (value != null)
                {
                    // FillCardData reads the full card from the database by its number; the list
                    // row holds only the summary columns.
                    FillCardData(value.ListCardNumber);
                }
                InvokePropertyChanged("SelectedCardInfo");
            }
        }

        /// <summary>The account the list shows ("All Accounts" for all).</summary>
        public string AccountFilter
        {
            get { return sAccountFilter; }
            set
            {
                // An empty or null value falls back to "All Accounts". The page goes back to 0
                // because the old index may lie past the last page of the new filter.
                sAccountFilter = String.IsNullOrEmpty(value) ? "All Accounts" : value;
                iPageIndex = 0;
                GetCardData();
                InvokePropertyChanged("AccountFilter");
            }
        }

        /// <summary>The card type the list shows ("A" for all).</summary>
        public string CardTypeFilter
        {
            get { return sCardTypeFilter; }
            set
            {
                // An empty or null value falls back to "A", which lists all card types.
                sCardTypeFilter = String.IsNullOrEmpty(value) ? "A" : value;
                iPageIndex = 0;
                GetCardData();
                InvokePropertyChanged("CardTypeFilter");
            }
        }

        public string PageText
        {
            // Math.Max keeps an empty list at "Page 1 of 1"; with 301 cards on index 2 this reads
            // "Page 3 of 3".
            get { return "Page " + (iPageIndex + 1) + " of " + Math.Max(1, (iTotalCards + iPageSize - 1) / iPageSize); }
        }
        #endregion

        #region Commands
        public ICommand NewCardCommand
        {
            get
            {
                // Each command is created on its first read and reused after that, so the view
                // always binds to the same instance.
                if (newCardCommand == null)
                    newCardCommand = new DelegateCommand(this.NewCardExecuted);
                return newCardCommand;
            }
        }

        public ICommand SaveCardCommand
        {
            get
            {
                if (saveCardCommand == null)
                    saveCardCommand = new DelegateCommand(this.SaveCardExecuted);
                return saveCardCommand;
            }
        }

        public ICommand DeleteCardCommand
        {
            get
            {
                if (deleteCardCommand == null)
                    deleteCardCommand = new DelegateCommand(this.DeleteCardExecuted);
                return deleteCardCommand;
            }
        }

        public ICommand NextPageCommand
        {
            get
            {
                // Steps of +1 and -1 are clamped in MovePage, so these commands are safe to invoke
                // at either end.
                if (nextPageCommand == null)
                    nextPageCommand = new DelegateCommand(() => MovePage(1));
                return nextPageCommand;
            }
        }

        public ICommand PreviousPageCommand
        {
            get
            {
                if (previousPageCommand == null)
                    previousPageCommand = new DelegateCommand(() => MovePage(-1));
                return previousPageCommand;
            }
        }

        /// <summary>Opens the card re-assign window to move cards to another account.</summary>
        public ICommand AcctReassignCommand
        {
            get
            {
                if (acctReassignCommand == null)
                    acctReassignCommand = new DelegateCommand(() => OpenReassign("Account"));
                return acctReassignCommand;
            }
        }

        /// <summary>Opens the card re-assign window to change the card type of cards.</summary>
        public ICommand CardTypeReassignCommand
        {
            get
            {
                if (cardTypeReassignCommand == null)
                    cardTypeReassignCommand = new DelegateCommand(() => OpenReassign("CardType"));
                return cardTypeReassignCommand;
            }
        }
        #endregion

        #region Card info
        /// <summary>
        /// The Save button (also Administration's save of the card defaults): while it reads New
        /// (a card is loaded and unchanged) it empties the form for a new card; otherwise it checks
        /// the required fields and saves.
        /// </summary>
        public void SaveCardExecuted()
        {
            try
            {
                // Card-default mode skips the card checks below; it saves only the default values.
                if (isCardDefault)
                {
                    SaveCardDefaults();
                    return;
                }
                // NewContent is New only right after FillCardData, so pressing the button on a
                // loaded, unchanged card starts a new one instead of saving.
                if (CardDetailsModel.NewContent == Properties.Resources.New)
                {
                    NewCardExecuted();
                    return;
                }
                // Card number, name, account and card type must all be filled before anything is
                // sent.
                if (String.IsNullOrEmpty(CardDetailsModel.CardNumber) || String.IsNullOrEmpty(CardDetailsModel.CardName)
                    || String.IsNullOrEmpty(CardDetailsModel.AcctCardNum) || String.IsNullOrEmpty(CardDetailsModel.CrdTypeID))
                {
                    isCardInfoValidationsFailed = true;
                    MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                if (CardDetailsModel.AcctCardNum == "Global Card" && CardDetailsModel.CrdTypeID == "S")
                {
                    isCardInfoValidationsFailed = true;
                    MessageBox.Show(Properties.Resources.ReAssignGlobalCard, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                isCardInfoValidationsFailed = false;
                // Kept in a local because the reload and reselect below can reset the form, while
                // the message and the reselect still need this number.
                string sCardNumber = CardDetailsModel.CardNumber;
                // The array is positional, so its order must match what Cards.SaveCard reads. The
                // user is fixed as "sysadmin", and TimeStamp is last; it is "0" for a card started
                // by ResetControls.
                string result = objClsCards.SaveCard(new string[] {
                    sMode, CardDetailsModel.CardNumber, CardDetailsModel.AcctCardNum, CardDetailsModel.CrdTypeID,
                    CardDetailsModel.CardStatusID, CardDetailsModel.CardName, CardDetailsModel.CardShtName,
                    CardDetailsModel.ProdRestrictionsID, CardDetailsModel.QtyRestrictionsID, CardDetailsModel.CardReasonID,
                    CardDetailsModel.CardOdom, CardDetailsModel.ISExpired.ToString(), accountDetailsViewModel.SqlDate(CardDetailsModel.CardExpDate),
                    CardDetailsModel.PIN, CardDetailsModel.UserDefinA, CardDetailsModel.UserDefinB, CardDetailsModel.DailyAllocation,
                    CardDetailsModel.MontlyAllocation, CardDetailsModel.EstimatedMPG, CardDetailsModel.MPGRange,
                    CardDetailsModel.ISSecLang.ToString(), CardDetailsModel.ISUpdateCard.ToString(), CardDetailsModel.ISAllowMisEntry.ToString(),
                    CardDetailsModel.ISAllowOdomEntry.ToString(), CardDetailsModel.ISRWChipKey.ToString(), CardDetailsModel.ISGlobal.ToString(),
                    CardDetailsModel.FuelZoneID, CardDetailsModel.CardNote, CardDetailsModel.PromptSeq,
                    CardDetailsModel.CardVLetter1ID, CardDetailsModel.L1Entry, CardDetailsModel.CardVLetter2ID, CardDetailsModel.L2Entry,
                    CardDetailsModel.CardVLetter3ID, CardDetailsModel.L3Entry, CardDetailsModel.WarningLimitOdom,
                    CardDetailsModel.NoFuelLimitOdom, CardDetailsModel.LowerOdometerID, CardDetailsModel.UpperOdometerID,
                    CardDetailsModel.DailyFuelingID, CardDetailsModel.MethodForceID, "sysadmin", CardDetailsModel.TimeStamp });
                // "1" shows the saved message and "2" the updated message. Both reload the page
                // and select the card again, which loads it fresh and sets the mode to Update.
                if (result == "1" || result == "2")
                {
                    MessageBox.Show(result == "1" ? Properties.Resources.SavedRecord : Properties.Resources.UpdatedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                    GetCardData();
                    SelectCard(sCardNumber);
                    isCardInfoDetailsSaved = true;
                }
                else if (result == "-1")
                {
                    isCardInfoValidationsFailed = true;
                    MessageBox.Show("Card # " + sCardNumber + ": " + Properties.Resources.TransCannotSaveRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.SiteDataReview, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    GetCardData();
                    SelectCard(sCardNumber);
                }
                if (Focus != null)
                    Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardDetailsViewModel", "SaveCardExecuted()", 8);
            }
        }

        private void NewCardExecuted()
        {
            ResetControls();
            isCardInfoDetailsSaved = true;
            if (Focus != null)
                Focus();
        }

        private void DeleteCardExecuted()
        {
            try
            {
                // A card must be loaded (Update mode), and card-default mode never deletes.
                if (isCardDefault || sMode != "Update")
                {
                    MessageBox.Show(Properties.Resources.SelectOneRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                if (MessageBox.Show(Properties.Resources.DeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }
                // Only "1" counts as deleted; any other result shows CurrDeleteRecord. The page is
                // reloaded and the form emptied in both cases.
                string result = objClsCards.DeleteCard(CardDetailsModel.CardNumber, "sysadmin", CardDetailsModel.TimeStamp);
                MessageBox.Show(result == "1" ? Properties.Resources.DeletedRecord : Properties.Resources.CurrDeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                GetCardData();
                ResetControls();
                isCardInfoDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardDetailsViewModel", "DeleteCardExecuted()", 8);
            }
        }

        private void MovePage(int iStep)
        {
            // Same page count as PageText, at least 1 even with no cards.
            int iPages = Math.Max(1, (iTotalCards + iPageSize - 1) / iPageSize);
            // The new index is clamped to 0 through pages minus 1. For example, with 3 pages on
            // index 2, a step of +1 gives Min(Max(3, 0), 2) = 2, so nothing reloads.
            int iNewIndex = Math.Min(Math.Max(iPageIndex + iStep, 0), iPages - 1);
            if (iNewIndex != iPageIndex)
            {
                iPageIndex = iNewIndex;
                GetCardData();
            }
        }

        /// <summary>
        /// Reads the page of cards the filters and page index ask for.
        /// </summary>
        private void GetCardData()
        {
            // Sorted by CardNumber ascending. The total comes back through the out parameter and
            // counts all matches, not just this page.
            DataSet ds = objClsCards.GetCardInfo(iPageIndex, iPageSize, out iTotalCards, "1", sAccountFilter, sCardTypeFilter, "CardNumber", "Asc");
            List<CardDetailsModel> cards = new List<CardDetailsModel>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                cards.Add(new CardDetailsModel()
                {
                    ListCardNumber = dr["CardNumber"].ToString(),
                    ListCardName = dr["Name"].ToString(),
                    ListCardShtName = dr["ShortName"].ToString(),
                    ListCardLastUsed = dr["LastDate"].ToString(),
                    ListCardOdom = dr["Odometer"].ToString(),
                    ListCardType = dr["CardType"].ToString(),
                    ListCardExpDate = dr["ExpDate"].ToString(),
                    ListAcctID = dr["AcctNum"].ToString(),
                    CardStatus = dr["CardStatus"].ToString()
                });
            }
            CardInfoCollection = cards;
            // PageText has no setter, so its change is raised here once iTotalCards and iPageIndex
            // are current.
            InvokePropertyChanged("PageText");
            objTotalNoOfRecordCount.PageName = objPageNames.CardsInfo;
            // The shared status bar shows the total count for the current filters, not the size of
            // this page.
            objTotalNoOfRecordCount.statusMsg = objPageNames.NoofRecords + iTotalCards.ToString();
        }

        private void FillCardData(string sCardNumber)
        {
            DataSet ds = objClsCards.GetCardDetails(sCardNumber);
            // When no row comes back, the form and the mode stay as they were.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            isInitilizeCardInfoViewModel = true;
            sMode = "Update";
            FillForm(ds.Tables[0].Rows[0]);
            // The loaded card starts non-editable, and the Save button reads New until the form is
            // reset.
            CardDetailsModel.ISEdit = false;
            CardDetailsModel.NewContent = Properties.Resources.New;
            isCardInfoDetailsSaved = true;
        }

        /// <summary>
        /// Empties the form for a new card, with the card defaults' values.
        /// </summary>
        public void ResetControls()
        {
            isInitilizeCardInfoViewModel = true;
            sMode = "Insert";
            // With no defaults row, every field except those cleared below keeps the previous
            // card's value.
            if (drDefaults != null)
                FillForm(drDefaults);
            // These fields identify one card, so they are cleared even when the defaults row holds
            // them.
            CardDetailsModel.CardNumber = string.Empty;
            CardDetailsModel.CardName = string.Empty;
            CardDetailsModel.CardShtName = string.Empty;
            CardDetailsModel.PIN = string.Empty;
            CardDetailsModel.L1Entry = string.Empty;
            CardDetailsModel.L2Entry = string.Empty;
            CardDetailsModel.L3Entry = string.Empty;
            // "0" is the TimeStamp sent with a new card's insert.
            CardDetailsModel.TimeStamp = "0";
            CardDetailsModel.ISEdit = true;
            CardDetailsModel.NewContent = Properties.Resources.Save;
            // The field is written directly, bypassing the setter, which would load a card; the
            // change is still raised so the list loses its selection.
            selectedCardInfo = null;
            InvokePropertyChanged("SelectedCardInfo");
        }

        private void SelectCard(string sCardNumber)
        {
            // Searches only the page just loaded. A card that is now on another page, or is hidden
            // by the filters, leaves the form reset instead.
            CardDetailsModel card = cardInfoCollection.FirstOrDefault(c => c.ListCardNumber == sCardNumber);
            if (card != null)
                SelectedCardInfo = card;
            else
                ResetControls();
        }

        private void OpenReassign(string sType)
        {
            try
            {
                // ShowDialog blocks until the window closes; the page is then reloaded because
                // cards may have changed account or type.
                ReAssignAccounts reassign = new ReAssignAccounts(sAccountFilter, sCardTypeFilter, sType);
                reassign.ShowDialog();
                GetCardData();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardDetailsViewModel", "OpenReassign()", 8);
            }
        }
        #endregion

        #region Card defaults
        private void FillCardDefaults()
        {
            isInitilizeCardInfoViewModel = true;
            // The defaults row is always edited in place; delete still refuses it because
            // isCardDefault is checked first.
            sMode = "Update";
            DataSet ds = objClsCards.GetCardDefaults("1");
            // An empty result leaves the form with its blank starting values.
            if (ds.Tables[0].Rows.Count > 0)
                FillForm(ds.Tables[0].Rows[0]);
            CardDetailsModel.ISEdit = false;
            CardDetailsModel.NewContent = Properties.Resources.Save;
        }

        private void SaveCardDefaults()
        {
            // Unlike SaveCard, there is no mode, card number, name, short name, PIN, verify data
            // or timestamp; the user is again "sysadmin".
            string result = objClsCards.SaveCardDefaults(new string[] {
                CardDetailsModel.AcctCardNum, CardDetailsModel.CrdTypeID, CardDetailsModel.CardStatusID,
                CardDetailsModel.ProdRestrictionsID, CardDetailsModel.QtyRestrictionsID, CardDetailsModel.CardReasonID,
                CardDetailsModel.CardOdom, CardDetailsModel.ISExpired.ToString(), accountDetailsViewModel.SqlDate(CardDetailsModel.CardExpDate),
                CardDetailsModel.UserDefinA, CardDetailsModel.UserDefinB, CardDetailsModel.DailyAllocation, CardDetailsModel.MontlyAllocation,
                CardDetailsModel.EstimatedMPG, CardDetailsModel.MPGRange, CardDetailsModel.ISSecLang.ToString(),
                CardDetailsModel.ISUpdateCard.ToString(), CardDetailsModel.ISAllowMisEntry.ToString(), CardDetailsModel.ISAllowOdomEntry.ToString(),
                CardDetailsModel.ISRWChipKey.ToString(), CardDetailsModel.ISGlobal.ToString(), CardDetailsModel.FuelZoneID,
                CardDetailsModel.CardNote, CardDetailsModel.PromptSeq, CardDetailsModel.CardVLetter1ID, CardDetailsModel.CardVLetter2ID,
                CardDetailsModel.CardVLetter3ID, CardDetailsModel.WarningLimitOdom, CardDetailsModel.NoFuelLimitOdom,
                CardDetailsModel.LowerOdometerID, CardDetailsModel.UpperOdometerID, CardDetailsModel.DailyFuelingID,
                CardDetailsModel.MethodForceID, "sysadmin" });
            // Only "1" is handled; any other result shows no message and leaves the flags as they
            // are.
            if (result == "1")
            {
                MessageBox.Show(Properties.Resources.SavedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                isCardInfoDetailsSaved = true;
                CardDetailsModel.ISSaveEnable = false;
            }
        }
        #endregion

        #region Helpers
        private void LoadLists()
        {
            // The ten tables are read by position: 0 card types, 1 product restrictions, 2
            // statuses, 3 quantity restrictions, 4 accounts, 5 defaults, 6 verify letters, 7
            // reasons, 8 chip keys, 9 fuel zones. A change in that order breaks every mapping
            // below.
            DataSet ds = objClsCards.LoadCardInfo("1");
            CardTypeList = ds.Tables[0].DefaultView;
            // Lists wrapped in WithEmpty get a blank first entry; card type, status and account
            // lists get none, so they always offer a real value.
            ProdRestrictionList = WithEmpty(ds.Tables[1]).DefaultView;
            CardStatusList = ds.Tables[2].DefaultView;
            QtyRestrictionList = WithEmpty(ds.Tables[3]).DefaultView;
            AccountList = ds.Tables[4].DefaultView;
            drDefaults = ds.Tables[5].Rows.Count > 0 ? ds.Tables[5].Rows[0] : null;
            VerifyLetterList = accountDetailsViewModel.VerifyLetters(ds.Tables[6]).DefaultView;
            ReasonList = WithEmpty(ds.Tables[7]).DefaultView;
            ChipKeyList = WithEmpty(ds.Tables[8]).DefaultView;
            FuelZoneList = WithEmpty(ds.Tables[9]).DefaultView;

            // A copy is used so the "All Accounts" row stays out of AccountList, which binds the
            // same table. Columns 0 and 2 both get the text, the first matching AccountFilter's
            // default.
            DataTable dtAccounts = ds.Tables[4].Copy();
            DataRow drAll = dtAccounts.NewRow();
            drAll[0] = "All Accounts";
            drAll[2] = "All Accounts";
            dtAccounts.Rows.InsertAt(drAll, 0);
            AccountFilterList = dtAccounts.DefaultView;
            // Again a copy; "A" in column 0 matches the CardTypeFilter default, and "ALL" goes in
            // column 1.
            DataTable dtTypes = ds.Tables[0].Copy();
            DataRow drAllTypes = dtTypes.NewRow();
            drAllTypes[0] = "A";
            drAllTypes[1] = "ALL";
            dtTypes.Rows.InsertAt(drAllTypes, 0);
            CardTypeFilterList = dtTypes.DefaultView;
        }

        /// <summary>
        /// A code list with an empty first entry, for fields that may stay unset.
        /// </summary>
        private static DataTable WithEmpty(DataTable dt)
        {
            // A copy is taken, so the DataSet's own table never gets the blank row.
            DataTable dtCopy = dt.Copy();
            DataRow dr = dtCopy.NewRow();
            for (int i = 0; i < dtCopy.Columns.Count; i++)
            {
                // Only string columns get an empty string; other columns in the blank row stay
                // DBNull.
                if (dtCopy.Columns[i].DataType == typeof(string))
                    dr[i] = string.Empty;
            }
            // Inserted at index 0, so the blank entry is listed first.
            dtCopy.Rows.InsertAt(dr, 0);
            return dtCopy;
        }

        /// <summary>
        /// Puts a card row (stp_GetCardDetails) or the card defaults row into the form; columns the
        /// row lacks leave their field empty.
        /// </summary>
        private void FillForm(DataRow dr)
        {
            CardDetailsModel.CardNumber = Col(dr, "CardNumber");
            CardDetailsModel.AcctCardNum = Col(dr, "AcctNum");
            CardDetailsModel.CrdTypeID = Col(dr, "CardType");
            CardDetailsModel.CardStatusID = Col(dr, "StatCode");
            CardDetailsModel.CardName = Col(dr, "Name");
            CardDetailsModel.CardShtName = Col(dr, "ShortName");
            CardDetailsModel.ProdRestrictionsID = Col(dr, "ProdRestrictCode");
            CardDetailsModel.QtyRestrictionsID = Col(dr, "QtyRestrictCode");
            CardDetailsModel.CardReasonID = Col(dr, "ReasonCode");
            CardDetailsModel.CardOdom = Col(dr, "Odometer");
            CardDetailsModel.ISExpired = Flag(dr, "IsExpDate");
            // A missing column gives an empty date; otherwise accountDetailsViewModel.DisplayDate
            // formats the stored value.
            CardDetailsModel.CardExpDate = dr.Table.Columns.Contains("ExpDate") ? accountDetailsViewModel.DisplayDate(dr["ExpDate"]) : string.Empty;
            CardDetailsModel.PIN = Col(dr, "Pin");
            CardDetailsModel.UserDefinA = Col(dr, "User1");
            CardDetailsModel.UserDefinB = Col(dr, "User2");
            CardDetailsModel.DailyAllocation = Col(dr, "DailyAlloc");
            CardDetailsModel.MontlyAllocation = Col(dr, "MonthAlloc");
            CardDetailsModel.EstimatedMPG = Col(dr, "EstMPG");
            CardDetailsModel.MPGRange = Col(dr, "MPGRange");
            CardDetailsModel.ISSecLang = Flag(dr, "SecondLanguage");
            CardDetailsModel.ISUpdateCard = Flag(dr, "Update");
            CardDetailsModel.ISAllowMisEntry = Flag(dr, "MiscEntry");
            CardDetailsModel.ISAllowOdomEntry = Flag(dr, "OdomEntry");
            CardDetailsModel.ISRWChipKey = Flag(dr, "IsChipKey");
            CardDetailsModel.ISGlobal = Flag(dr, "AllSites");
            CardDetailsModel.FuelZoneID = Col(dr, "FuelZone");
            CardDetailsModel.CardNote = Col(dr, "Note");
            CardDetailsModel.PromptSeq = Col(dr, "PromptSeq");
            CardDetailsModel.CardVLetter1ID = Col(dr, "Verify1LetterCode");
            CardDetailsModel.L1Entry = Col(dr, "Verify1Data");
            CardDetailsModel.CardVLetter2ID = Col(dr, "Verify2LetterCode");
            CardDetailsModel.L2Entry = Col(dr, "Verify2Data");
            CardDetailsModel.CardVLetter3ID = Col(dr, "Verify3LetterCode");
            CardDetailsModel.L3Entry = Col(dr, "Verify3Data");
            CardDetailsModel.WarningLimitOdom = Col(dr, "CKWarningOdom");
            CardDetailsModel.NoFuelLimitOdom = Col(dr, "CKNoFuelOdom");
            CardDetailsModel.LowerOdometerID = Col(dr, "CKLowerOdom");
            CardDetailsModel.UpperOdometerID = Col(dr, "CKUpperOdom");
            CardDetailsModel.DailyFuelingID = Col(dr, "CKDailyLimit");
            CardDetailsModel.MethodForceID = Col(dr, "CKMethod");
            CardDetailsModel.ISGlobalCard = Flag(dr, "IsGlobalCard");
            CardDetailsModel.TimeStamp = Col(dr, "TimeStamp");
        }

        private static string Col(DataRow dr, string sColumn)
        {
            // A missing column gives an empty string, and Convert.ToString turns DBNull into an
            // empty string too.
            return dr.Table.Columns.Contains(sColumn) ? Convert.ToString(dr[sColumn]) : string.Empty;
        }

        private static bool Flag(DataRow dr, string sColumn)
        {
            // The checks short-circuit, so a missing column or DBNull gives false without reaching
            // Convert.ToBoolean.
            return dr.Table.Columns.Contains(sColumn) && dr[sColumn] != DBNull.Value && Convert.ToBoolean(dr[sColumn]);
        }
        #endregion

        #region PropertyChanged Event Handler
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            // Nothing is raised while no view is listening.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
