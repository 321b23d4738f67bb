/*
 * Drives a card reassignment screen: it lists cards filtered by account and card type, lets the
 * user tick cards, and then either moves them to another account or changes their card type
 * through the Cards object. The constructor fills the account and card type lists. Selecting an
 * entry in either list runs GetSelectedCardData, which reloads cards into the shared
 * cardTemp_Details, and then filterSelection, which narrows that list into CardDataCollection and
 * sets the two enable flags. AcctReassgExecuted or CardReassgExecuted then sets the static Type,
 * builds the target list and loads the tickable cards through GetCardData. ApplyExecuted validates
 * the ticked cards, calls ReassignAccountNum or ChangeCardType according to Type, and reloads the
 * lists. Static flags record whether the screen is saved and whether validation failed, and they
 * are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixNextGen.PhoenixCore;

namespace PhoenixSQL.ViewModel
{
    internal class ReAssignAccountViewModel : INotifyPropertyChanged, ICloseable
    {
        #region Decalration
        public event EventHandler<EventArgs> RequestClose;

        public static string SelectedAccNumber = string.Empty;
        public static string CrdTypeID = string.Empty;
        /// <summary>
        /// Static, so it is shared by all instances. AcctReassgExecuted sets it to "Account" and
        /// CardReassgExecuted sets it to "CardType". ApplyExecuted calls ReassignAccountNum only
        /// for "Account" and calls ChangeCardType for any other value.
        /// </summary>
        public static string Type = string.Empty;
        /// <summary>
        /// Targets offered in the assign-to list. After AcctReassgExecuted it holds the other
        /// accounts, and after CardReassgExecuted it holds the other card types. In both cases the
        /// entry that matches the current source is removed.
        /// </summary>
        List<PhoenixSQL.Model.ReAssignAccountModel> reassgAccTypeCollection;
        PhoenixSQL.Model.ReAssignAccountModel SelectedReassgAcc_TypeCollection;
        /// <summary>
        /// Cards that can be ticked for reassignment, filled by GetCardData. It is set to null when
        /// the query returns no rows, and ApplyExecuted reports that case as no card selected.
        /// </summary>
        List<PhoenixSQL.Model.ReAssignAccountModel> reassgCardDataCollection;
        PhoenixSQL.Model.ReAssignAccountModel SelectedReassg_CardDataCollection;
        bool isAllCardSelected;
        bool isCardSelected;
        DelegateCommand applyCommand;
        DelegateCommand cancelCommand;

        string assignTo;
        #endregion

        #region Initilization
        public static bool isInitilizeCardReAssignViewModel = false;
        /// <summary>
        /// Static and shared across instances. It is cleared when a target is picked or a
        /// validation fails, and set again after a command runs, on cancel, and after a successful
        /// apply.
        /// </summary>
        public static bool isCardReAssignDetailsSaved = true;
        /// <summary>
        /// Set on every failed validation path and on an exception in ApplyExecuted; nothing here
        /// sets it back to false.
        /// </summary>
        public static bool isCardReAssignValidationsFailed = false;
        /// <summary>
        /// Used for the account and card list queries. ApplyExecuted, GetCardData and
        /// GetSelectedCardData each create their own Cards instance instead.
        /// </summary>
        PhoenixNextGen.PhoenixCore.Cards objClsCards = new PhoenixNextGen.PhoenixCore.Cards();
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ReAssignAccountViewModel class.
        /// </summary>
        public ReAssignAccountViewModel()
        {
            // The order matters. LoadAccounts selects the first account while no card type is
            // selected yet, so that setter only zeroes NoofRecords. addcardType then selects
            // "ALL", and with both selections present its setter loads every card and fills
            // CardDataCollection through filterSelection. The final GetCardInfo reloads the same
            // unfiltered list.
            try
            {
                LoadAccounts();
                addcardType();
                GetCardInfo("All Accounts", "A");
            }
            catch(Exception ex)
            {
                // A failure during loading is only logged, so the instance can still be created
                // with empty or partly filled lists.
                ExceptionLogging.SaveExceptionToLogXML(ex, "ReAssignAccountViewModel", "ReAssignAccountViewModel()", 8);
            }
        }
        #endregion
        #region Bindingproperties
        /// <summary>
        /// Assign From Collection
        /// </summary>
        public List<PhoenixSQL.Model.ReAssignAccountModel> ReassgAccTypeCollection
        {
            get
            {

                return reassgAccTypeCollection;
            }
            set
            {
                reassgAccTypeCollection = value;
                InvokePropertyChanged("ReassgAccTypeCollection");
            }
        }
        /// <summary>
        /// CardNumber List Collection
        /// </summary>
        public List<PhoenixSQL.Model.ReAssignAccountModel> ReassgCardDataCollection
        {
            get
            {
                return reassgCardDataCollection;
            }
            set
            {
                reassgCardDataCollection = value;
                InvokePropertyChanged("ReassgCardDataCollection");
            }
        }


        /// <summary>
        /// Shared by CardInfoDetails and LoadReassignAccounts, which stores the account rows here.
        /// GetCardInfo declares a local list of the same name and leaves this field unchanged.
        /// </summary>
        List<DataRow> carddetailsinfoList = new List<DataRow>();
        public List<DataRow> CardInfoDetails
        {
            get { return carddetailsinfoList; }
            set { carddetailsinfoList = value; }
        }
        /// <summary>
        /// Gets Selected Assign From Combo Box Value
        /// </summary>
        public PhoenixSQL.Model.ReAssignAccountModel SelectedReassgAccTypeCollection
        {
            get
            {
                return SelectedReassgAcc_TypeCollection;
            }
            set
            {               
                SelectedReassgAcc_TypeCollection = value;
                // Picking a target marks the screen unsaved. The commands that build the target
                // list set the flag back to true after this setter has run.
                isCardReAssignDetailsSaved = false;                
                InvokePropertyChanged("SelectedReassgAccTypeCollection");
            }
        }
        /// <summary>
        /// Gets Selected CardNumber List Collection Vale
        /// </summary>
        public PhoenixSQL.Model.ReAssignAccountModel SelectedReassgCardDataCollection
        {
            get
            {
                return SelectedReassg_CardDataCollection;
            }
            set
            {
                try
                {
                    // Selecting a row toggles its tick instead of only selecting it. The
                    // select-all state is then set to true only when every row is ticked.
                    SelectedReassg_CardDataCollection = value;
                    if (SelectedReassg_CardDataCollection != null)
                    {
                        if (SelectedReassg_CardDataCollection.IsCardSelected)
                        {
                            SelectedReassg_CardDataCollection.IsCardSelected = false;
                        }
                        else
                        {
                            SelectedReassg_CardDataCollection.IsCardSelected = true;
                        }

                        // Example: with three rows and two ticked, the count is 2, not 3, so
                        // IsAllCardSelected becomes false. Its setter keeps the two ticks because
                        // it clears rows only when all of them are ticked.
                        if ((from f in ReassgCardDataCollection where f.IsCardSelected.Equals(Convert.ToBoolean("true")) select f).ToList().Count == ReassgCardDataCollection.Count)
                        {
                            IsAllCardSelected = true;
                        }
                        else
                        {
                            IsAllCardSelected = false;
                        }
                    }
                    InvokePropertyChanged("SelectedReassgCardDataCollection");
                }
                catch (Exception Ex)
                {
                    // Errors are logged and not rethrown, so the change notification is skipped
                    // when the toggle fails.
                    ExceptionLogging.SaveExceptionToLogXML(Ex, "ReAssignAccountViewModel", "SelectedReassgCardDataCollection", 8);
                }
            }
        }
        /// <summary>
        /// Gets Check Box IsAllCardSelect Value
        /// </summary>
        public bool IsAllCardSelected
        {
            get
            {
                return isAllCardSelected;
            }
            set
            {
                try
                {
                    isAllCardSelected = value;
                    if (ReassgCardDataCollection != null)
                    {
                        // Ticking the header ticks every row. Unticking it clears the rows only
                        // when all of them are ticked, which is the case when the user unticks the
                        // header. When the row toggle sets this to false because some rows are
                        // unticked, that partial selection is left as it is.
                        if (IsAllCardSelected)
                        {
                            ReassgCardDataCollection.ToList().ForEach(i => { i.IsCardSelected = true; });
                        }
                        else
                        {
                            if ((from f in ReassgCardDataCollection where f.IsCardSelected.Equals(Convert.ToBoolean("true")) select f).ToList().Count == ReassgCardDataCollection.Count)
                            {
                                ReassgCardDataCollection.ToList().ForEach(i => { i.IsCardSelected = false; });
                            }
                        }
                    }


                    InvokePropertyChanged("IsAllCardSelected");
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "ReAssignAccountViewModel", "IsAllCardSelected", 8);
                }

            }
        }
        /// <summary>
        /// Gets Check Box IsCardSelect Value
        /// </summary>
        public bool IsCardSelected
        {
            get
            {
                return isCardSelected;
            }
            set
            {

                isCardSelected = value;


                InvokePropertyChanged("IsCardSelected");
            }
        }
        /// <summary>
        /// Gets to assign number
        /// </summary>
        public string AssignTo
        {
            get
            {
                return assignTo;
            }
            set
            {
                assignTo = value;
                InvokePropertyChanged("AssignTo");
            }
        }

        /// <summary>
        /// Get Last CardData Of Collection
        /// </summary>
        public List<PhoenixSQL.Model.ReAssignAccountModel> CardDataCollection
        {
            get
            {

                // The filtered copy of cardTemp_Details that filterSelection publishes for the
                // grid.
                return carddatacollection;
            }
            set
            {
                carddatacollection = value;
                InvokePropertyChanged("CardDataCollection");
            }
        }

        public List<PhoenixSQL.Model.ReAssignAccountModel> ReassAcctDatacollection
        {
            get
            {
                return reassAcctDatacollection;
            }
            set
            {

                reassAcctDatacollection = value;
                InvokePropertyChanged("ReassAcctDatacollection");
            }
        }
        /// <summary>
        /// Account To Card No Assign
        /// </summary>
        public PhoenixSQL.Model.ReAssignAccountModel SelectedReassAcctDatacollection
        {
            get
            {
                return SelectedReass_AcctDatacollection;

            }
            set
            {
                try
                {
                    // Reloads cards for the new account and card type pair, then clears ISReassign
                    // and filters the reloaded list. filterSelection has to run after
                    // GetSelectedCardData because it reads the cardTemp_Details that GetCardInfo
                    // has just replaced.
                    SelectedReass_AcctDatacollection = value;

                    GetSelectedCardData();
                    ISReassign = false;
                    if (SelectedReassAcctDatacollection != null)
                    {
                        filterSelection();
                    }

                    InvokePropertyChanged("SelectedReassAcctDatacollection");

                }
                catch (Exception Ex)
                {
                    // The exception is only logged, and the property change is not raised in that
                    // case.
                    ExceptionLogging.SaveExceptionToLogXML(Ex, "CardDetailsViewModel", "SelectedReassAcctDatacollection", 1);
                }
            }

        }

        /// <summary>
        /// Set by filterSelection. It is true only when the filtered list is not empty and a
        /// specific account, not "0", is selected.
        /// </summary>
        public bool ISReassAcctEnable
        {
            get
            {
                return isReassAcctEnable;
            }
            set
            {
                isReassAcctEnable = value;
                InvokePropertyChanged("ISReassAcctEnable");

            }
        }
        DelegateCommand acctReassgCommand;    //Contains the AcctReassgCommand.

        public List<PhoenixSQL.Model.ReAssignAccountModel> ReassCardTypeDataCollection
        {
            get
            {


                return reassCardTypeDataCollection;
            }
            set
            {

                reassCardTypeDataCollection = value;
                InvokePropertyChanged("ReassCardTypeDataCollection");
            }
        }

        /// <summary>
        /// Assign Account No To Card Type Collection
        /// </summary>
        public PhoenixSQL.Model.ReAssignAccountModel SelectedReassCardTypeDataCollection
        {
            get
            {

                return SelectedReass_CardTypeDataCollection;
            }
            set
            {
                try
                {
                    SelectedReass_CardTypeDataCollection = value;

                    GetSelectedCardData();
                    ISReassign = false;
                    // This checks the account selection because filterSelection needs both
                    // selections. The account setter checks its own value instead.
                    if (SelectedReass_AcctDatacollection != null)
                    {
                        filterSelection();
                    }
                    InvokePropertyChanged("SelectedReassCardTypeDataCollection");
                }
                catch (Exception Ex)
                {
                    // The exception is only logged, as in the account setter.
                    ExceptionLogging.SaveExceptionToLogXML(Ex, "CardDetailsViewModel", "SelectedReassCardTypeDataCollection", 1);
                }
            }

        }

        /// <summary>
        /// Set by filterSelection. It is true only when the filtered list is not empty and both a
        /// specific account and a card type other than "A" are selected.
        /// </summary>
        public bool ISReassCardTypeEnable
        {
            get
            {
                return isReassCardTypeEnable;
            }
            set
            {
                isReassCardTypeEnable = value;
                InvokePropertyChanged("ISReassCardTypeEnable");

            }
        }

        /// <summary>
        /// CardType Assign Command
        /// </summary>
        DelegateCommand cardReassgCommand;    //Contains the CardReassgCommand.

        bool isReassCardTypeEnable;
        string noofRecords;

        /// <summary>
        /// Gets No Of Records In The DataGrid
        /// </summary>
        public string NoofRecords
        {
            // Kept as text. It comes either from the row count that GetCardInfo receives or from
            // the count that GetChangeCardTypeData returns in GetSelectedCardData.
            get
            {
                return noofRecords;
            }
            set
            {
                noofRecords = value;
                InvokePropertyChanged("NoofRecords");
            }

        }


        bool iSReassign;
        String titleText;
        string cardTypeText;
        bool iSCardTypeText;

        List<PhoenixSQL.Model.ReAssignAccountModel> reassAcctDatacollection;
        PhoenixSQL.Model.ReAssignAccountModel SelectedReass_AcctDatacollection;

        List<PhoenixSQL.Model.ReAssignAccountModel> carddatacollection;
        bool isReassAcctEnable;


        List<PhoenixSQL.Model.ReAssignAccountModel> reassCardTypeDataCollection;
        PhoenixSQL.Model.ReAssignAccountModel SelectedReass_CardTypeDataCollection;
        /// <summary>
        /// Static, so it is shared by all instances. GetCardInfo points it at the list it has just
        /// built, and filterSelection uses it as the unfiltered source.
        /// </summary>
        public static List<PhoenixSQL.Model.ReAssignAccountModel> cardTemp_Details;

        public bool ISReassign
        {
            // True while a reassignment is in progress. GetCardData turns it off when the tickable
            // card query returns nothing, and both selection setters clear it.
            get { return iSReassign; }
            set { iSReassign = value; InvokePropertyChanged("ISReassign"); }
        }
        /// <summary>
        /// Changes the Title Text
        /// </summary>
        public String TitleText
        {
            get { return titleText; }
            set
            {
                titleText = value;
                InvokePropertyChanged("TitleText");
            }
        }
        /// <summary>
        /// Gets IsCardTypeText Is Visible or not 
        /// </summary>
        public bool ISCardTypeText
        {
            get { return iSCardTypeText; }
            set
            {
                iSCardTypeText = value;

                InvokePropertyChanged("ISCardTypeText");
            }
        }
        /// <summary>
        /// Change CardType Text
        /// </summary>
        public string CardTypeText
        {
            get { return cardTypeText; }
            set
            {
                cardTypeText = value;
                InvokePropertyChanged("CardTypeText");
            }
        }

        #endregion

        #region ICommands

        /// <summary>
        /// Account Assigns Command 
        /// </summary>
        public ICommand AcctReassgCommand
        {
            get
            {
                // Each command is created on first access and then reused.
                if (acctReassgCommand == null)
                    acctReassgCommand = new DelegateCommand(this.AcctReassgExecuted);

                return acctReassgCommand;
            }
        }

        /// <summary>
        /// Apply Command.
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                if (applyCommand == null)
                    applyCommand = new DelegateCommand(this.ApplyExecuted);

                return applyCommand;
            }
        }
        /// <summary>
        /// Cancel Command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                    cancelCommand = new DelegateCommand(this.CancelExecuted);

                return cancelCommand;
            }
        }

        private void CancelExecuted()
        {
            // Unticking select-all clears the rows only if all of them were ticked. Reselecting
            // the first account and first card type runs their setters, which reload and refilter
            // the grid.
            IsAllCardSelected = false;
            ISReassign = false;
            GetCardInfo("All Accounts", "A");
            if (reassAcctDatacollection != null && reassAcctDatacollection.Count > 0)
                SelectedReassAcctDatacollection = reassAcctDatacollection[0];
            if (reassCardTypeDataCollection != null && reassCardTypeDataCollection.Count > 0)
                SelectedReassCardTypeDataCollection = reassCardTypeDataCollection[0];
            isCardReAssignDetailsSaved = true;
        }
        /// <summary>
        /// CardType Assigns Command.
        /// </summary>
        public ICommand CardReassgCommand
        {
            get
            {
                if (cardReassgCommand == null)
                    cardReassgCommand = new DelegateCommand(this.CardReassgExecuted);

                return cardReassgCommand;
            }
        }

        #endregion
        #region Custom Methods

        /// <summary>
        /// Add CardType In Assign CardType.
        /// </summary>
        private void addcardType()
        {
            // The fixed source card types. "A" is the entry that filterSelection and
            // GetSelectedCardData treat as no card type filter. Selecting the first entry runs the
            // setter, which loads cards only if an account is already selected.
            reassCardTypeDataCollection = new List<PhoenixSQL.Model.ReAssignAccountModel>();
            reassCardTypeDataCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { CrdType = "ALL", CrdTypeID = "A" });
            reassCardTypeDataCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { CrdType = "Single", CrdTypeID = "S" });
            reassCardTypeDataCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { CrdType = "Driver", CrdTypeID = "D" });
            reassCardTypeDataCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { CrdType = "Vehicle", CrdTypeID = "V" });
            SelectedReassCardTypeDataCollection = reassCardTypeDataCollection.FirstOrDefault();
        }




        /// <summary>
        /// Account To CardNo
        /// </summary>
        private void AcctReassgExecuted()
        {
            try
            {
                // Both selections are required. The "All Accounts" entry has AcctCardNum "0",
                // which is not null, so it passes this test.
                if (SelectedReassAcctDatacollection != null && SelectedReassAcctDatacollection.AcctCardNum != null && SelectedReassCardTypeDataCollection != null)
                {
                    ISReassign = true;
                    Type = "Account";
                    AssignTo = "ASSIGN TO";
                    TitleText = "ASSOCIATED CARDS";
                    ISCardTypeText = false;
                    // LoadReassignAccounts builds the target accounts without the source account.
                    // GetCardData then loads the tickable cards and may turn ISReassign off again
                    // when none are returned.
                    LoadReassignAccounts();
                    GetCardData();
                }
                else
                {
                    ISReassign = false;
                }
                // Set after the loads because choosing the first target inside
                // LoadReassignAccounts clears this flag.
                isCardReAssignDetailsSaved = true;
            }

            catch (Exception Ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(Ex, "CardDetailsViewModel", "AcctReassgExecuted()", 1);
            }
        }
        /// <summary>
        /// Card Type To Card No
        /// </summary>
        private void CardReassgExecuted()
        {
            try
            {
                if (SelectedReassAcctDatacollection != null && SelectedReassAcctDatacollection.AcctCardNum != null && SelectedReassCardTypeDataCollection != null)
                {
                    ISReassign = true;
                    Type = "CardType";
                    AssignTo = "CHANGE TO";
                    TitleText = "ALL CARDS IN THE ACCOUNT";
                    ISCardTypeText = true;
                    // No text is set for "A", so CardTypeText keeps its earlier value in that
                    // case.
                    if (SelectedReassCardTypeDataCollection.CrdTypeID == "V")
                    {
                        CardTypeText = "CURRENT CARD TYPE - VEHICLE";
                    }
                    else if (SelectedReassCardTypeDataCollection.CrdTypeID == "D")
                    {
                        CardTypeText = "CURRENT CARD TYPE - DRIVER";
                    }
                    else if (SelectedReassCardTypeDataCollection.CrdTypeID == "S")
                    {
                        CardTypeText = "CURRENT CARD TYPE - SINGLE";
                    }

                    // Builds the other card types as targets, and then loads the tickable cards
                    // for the current account and type.
                    LoadReAsscardType();
                    GetCardData();
                }
                else
                {
                    ISReassign = false;
                }
                // Set after LoadReAsscardType because its target selection clears the flag.
                isCardReAssignDetailsSaved = true;
            }
            catch (Exception Ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(Ex, "CardDetailsViewModel", "CardReassgExecuted()", 1);
            }

        }

        /// <summary>
        /// Get List Of CardInfo(Assigned)
        /// </summary>
        /// <param name="AccountNumber">Passed the AccountNumber</param>
        private void GetCardInfo(string AccountNumber, string CardType)
        {
            // Requests the first page of at most 50 cards, sorted by card number ascending, for
            // the given account and type. Callers pass "All Accounts" and "A" when no account or
            // type is selected. NoofRecords takes the row count of the first table, not
            // outCardsMax.
            int Index = 0;

            int outCardsMax;
            int numtoReturn = 50;
            DataSet ds = new DataSet();
            List<DataRow> carddetailsinfoList = new List<DataRow>();
            ds = objClsCards.GetCardInfo(Index, numtoReturn, out outCardsMax, "1", AccountNumber, CardType, "CardNumber", "Asc");

            if (ds != null)
            {
                NoofRecords = ds.Tables[0].Rows.Count.ToString();
            }
            else
            {
                NoofRecords = "0";
            }

            // When several tables are returned, only the rows of the last one are kept.
            foreach (DataTable dt in ds.Tables)
            {
                carddetailsinfoList = dt.AsEnumerable().ToList();
            }

            carddatacollection = new List<PhoenixSQL.Model.ReAssignAccountModel>();
            if (carddetailsinfoList.Count > 0)
            {
                if (carddetailsinfoList[0].Table.Rows.Count > 0)
                {
                    foreach (DataRow drow in carddetailsinfoList)
                    {
                        // Each row is mapped by column name into the List* fields that
                        // filterSelection matches on: AcctNum for the account and CardType for the
                        // type.
                        carddatacollection.Add(new PhoenixSQL.Model.ReAssignAccountModel()
                        {
                            ListCardNumber = drow["CardNumber"].ToString(),
                            ListCardName = drow["Name"].ToString(),
                            ListCardShtName = drow["ShortName"].ToString(),
                            ListCardLastUsed = drow["LastDate"].ToString(),
                            ListCardOdom = drow["Odometer"].ToString(),
                            ListCardType = drow["CardType"].ToString(),
                            ListCardExpDate = drow["ExpDate"].ToString(),
                            ListAcctID = drow["AcctNum"].ToString()
                        });
                    }
                }
            }
            // cardTemp_Details and carddatacollection now refer to the same list. Because the
            // field is set directly, no CardDataCollection change is raised; filterSelection later
            // publishes a copy.
            cardTemp_Details = carddatacollection;
        }

        /// <summary>
        /// This is bind the assign Account combo box  
        /// </summary>
        private void LoadAccounts()
        {
            // Source accounts: first an "All Accounts" entry with number "0", which the filters
            // read as no account filter. Then one entry per row of table 4, using column 0 as the
            // number and column 2 as the display text.
            DataSet Accountdataset = new DataSet();
            Accountdataset = objClsCards.LoadCardInfo("1");
            if (Accountdataset.Tables.Count > 0)
            {
                reassAcctDatacollection = new List<PhoenixSQL.Model.ReAssignAccountModel>();
                reassAcctDatacollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { AcctCard = "All Accounts", AcctCardNum = "0" });
                if (Accountdataset.Tables[4].Rows.Count > 0)
                {
                    foreach (DataRow drow in Accountdataset.Tables[4].Rows)
                    {
                        reassAcctDatacollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { AcctCardNum = drow[0].ToString(), AcctCard = drow[2].ToString() });
                    }
                }
                // Selecting the first entry runs the setter before the card type list exists, so
                // no cards are loaded yet.
                SelectedReassAcctDatacollection = reassAcctDatacollection.FirstOrDefault();
            }
        }

        /// <summary>
        /// This is bind the assign CardType combo box  
        /// </summary>
        private void LoadReAsscardType()
        {
            // The type name is stored in AcctCardNum, the same field that account targets use for
            // their number. Example: with "D" as the source, the list becomes Single and Vehicle,
            // and Single is preselected. With "A", nothing matches, so all three stay.
            reassgAccTypeCollection = new List<PhoenixSQL.Model.ReAssignAccountModel>();
            reassgAccTypeCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { AcctCardNum = "Single", CrdTypeID = "S" });
            reassgAccTypeCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { AcctCardNum = "Driver", CrdTypeID = "D" });
            reassgAccTypeCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { AcctCardNum = "Vehicle", CrdTypeID = "V" });

            int index = 0;
            index = reassgAccTypeCollection.FindIndex(r => r.CrdTypeID.Equals(SelectedReassCardTypeDataCollection.CrdTypeID));
            if (index >= 0)
                reassgAccTypeCollection.RemoveAt(index);

            SelectedReassgAccTypeCollection = reassgAccTypeCollection.FirstOrDefault();

            // Raised explicitly because the backing field was assigned directly.
            InvokePropertyChanged("ReassgAccTypeCollection");
        }
        /// <summary>
        /// This will be called when the selectedReassAcctDataCollection and SelectedReassCardTypeDataCollection changes this will filterout the Visible Cards
        /// </summary>
        private void filterSelection()
        {
            // Narrows cardTemp_Details by the two selections. Account "0" means no account filter
            // and type "A" means no type filter. Only the fields are matched here; nothing is
            // queried.
            List<PhoenixSQL.Model.ReAssignAccountModel> cardList = new List<PhoenixSQL.Model.ReAssignAccountModel>();
            if (cardTemp_Details != null && SelectedReassAcctDatacollection != null && SelectedReass_CardTypeDataCollection != null)
            {
                if (SelectedReassCardTypeDataCollection.CrdTypeID != "A" && SelectedReassAcctDatacollection.AcctCardNum != "0")
                {
                    cardList = (from f in cardTemp_Details where f.ListAcctID.Equals(SelectedReassAcctDatacollection.AcctCardNum) select f).ToList();
                    // Card types are matched by name, such as "Driver", against the CardType
                    // column text, not by the one-letter id.
                    cardList = (from f in cardList where f.ListCardType.Equals(SelectedReassCardTypeDataCollection.CrdType) select f).ToList();

                }
                else if (SelectedReassAcctDatacollection.AcctCardNum != "0")
                {
                    cardList = (from f in cardTemp_Details where f.ListAcctID.Equals(SelectedReassAcctDatacollection.AcctCardNum) select f).ToList();

                }
                else if (SelectedReassCardTypeDataCollection.CrdTypeID != "A")
                {
                    cardList = (from f in cardTemp_Details where f.ListCardType.Equals(SelectedReassCardTypeDataCollection.CrdType) select f).ToList();
                }

                // With no filter at all, the whole list is shown and both reassign actions are
                // disabled.
                if (SelectedReassCardTypeDataCollection.CrdTypeID == "A" && SelectedReassAcctDatacollection.AcctCardNum == "0")
                {
                    ISReassAcctEnable = false;
                    ISReassCardTypeEnable = false;
                    CardDataCollection = new List<PhoenixSQL.Model.ReAssignAccountModel>(cardTemp_Details);
                    return;
                }
                CardDataCollection = new List<PhoenixSQL.Model.ReAssignAccountModel>(cardList);

                // Example: a specific account with type "A" and some matches enables account
                // reassignment only. Account "0" with type "V" disables both. A specific account
                // with type "S" enables both. An empty result always disables both.
                if (cardList.Count > 0)
                {
                    ISReassAcctEnable = true;
                    ISReassCardTypeEnable = true;
                    if (SelectedReassAcctDatacollection.AcctCardNum == "0")
                        ISReassAcctEnable = false;
                    else
                        ISReassAcctEnable = true;
                    if (SelectedReassCardTypeDataCollection.CrdTypeID != "A" && SelectedReassAcctDatacollection.AcctCardNum != "0")
                        ISReassCardTypeEnable = true;
                    else
                        ISReassCardTypeEnable = false;
                }
                else
                {
                    ISReassAcctEnable = false;
                    ISReassCardTypeEnable = false;
                }
            }
        }
        /// <summary>
        /// The checks run in a fixed order: no tickable list, no ticked card, Single cards moved to
        /// "Global Card", then Global Card source with a Single target. Each check flags the
        /// failure, shows a message and returns before any change is sent.
        /// </summary>
        public void ApplyExecuted()
        {
            try
            {
                if (ReassgCardDataCollection == null)
                {
                    isCardReAssignValidationsFailed = true;
                    MessageBox.Show(PhoenixSQL.Properties.Resources.ReAssignSelectCardNo, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // chk counts ticked cards. Outside the "Global Card" target, the loop stops at the
                // first ticked card because only a non-zero count is needed.
                int chk = 0;
                string globalCards = string.Empty;
                foreach (PhoenixSQL.Model.ReAssignAccountModel RA in ReassgCardDataCollection)
                {
                    if (RA.IsCardSelected)
                    {
                        // Example: moving ticked cards 100 (type S) and 200 (type D) to "Global
                        // Card" gives globalCards ",100" and chk 2. The later check then shows 100
                        // after dropping the leading comma.
                        if (SelectedReassgAccTypeCollection.AcctCardNum == "Global Card")
                        {
                            if (RA.ReassigCardType == "S")
                                globalCards = globalCards + "," + RA.ReassigCardNumber;
                            chk++;
                        }
                        else
                        {
                            chk++;
                            break;
                        }
                    }
                }

                if (chk == 0)
                {
                    isCardReAssignValidationsFailed = true;
                    isCardReAssignDetailsSaved = false;
                    MessageBox.Show(PhoenixSQL.Properties.Resources.ReAssignSelectCardNo, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (globalCards.Length > 0)
                {
                    isCardReAssignValidationsFailed = true;
                    isCardReAssignDetailsSaved = false;
                    MessageBox.Show(PhoenixSQL.Properties.Resources.ReAssignSingleCard + globalCards.Substring(1, globalCards.Length - 1), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Also refuses the change when the source account is "Global Card" and the chosen
                // target has CrdTypeID "S".
                if (SelectedReassAcctDatacollection.AcctCardNum == "Global Card" && SelectedReassgAccTypeCollection.CrdTypeID == "S")
                {
                    isCardReAssignValidationsFailed = true;
                    isCardReAssignDetailsSaved = false;
                    MessageBox.Show(PhoenixSQL.Properties.Resources.ReAssignGlobalCard, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Each ticked number is prepended with a trailing comma, so ticking 100 then 200
                // gives "200,100,", and the last comma is cut. At least one card is ticked by this
                // point, so the string is never empty.
                string cardSel = string.Empty;
                foreach (PhoenixSQL.Model.ReAssignAccountModel RA in ReassgCardDataCollection)
                {
                    if (RA.IsCardSelected)
                        cardSel = RA.ReassigCardNumber + "," + cardSel;
                }
                cardSel = cardSel.Substring(0, cardSel.Length - 1);

                  {
                      PhoenixNextGen.PhoenixCore.Cards obj = new PhoenixNextGen.PhoenixCore.Cards();

                    if (Type == "Account")
                    {
                        // The target account comes first and the source account last, with
                        // "sysadmin" passed as the user.
                        obj.ReassignAccountNum(SelectedReassgAccTypeCollection.AcctCardNum, "sysadmin", cardSel, SelectedReassAcctDatacollection.AcctCardNum);
                        MessageBox.Show(PhoenixSQL.Properties.Resources.ReAssignCardSuccess, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                        isCardReAssignDetailsSaved = true;
                    }
                    else
                    {
                        // Sends the chosen target type id for all ticked cards.
                        obj.ChangeCardType(SelectedReassgAccTypeCollection.CrdTypeID, "sysadmin", cardSel);
                        MessageBox.Show(PhoenixSQL.Properties.Resources.ReAssignChanged, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                        isCardReAssignDetailsSaved = true;
                    }

                    // GetCardData reloads the tickable cards and turns ISReassign off when none
                    // remain. The screen then either resets to the first account and type, or
                    // stays in reassign mode and refreshes the grid.
                    GetCardData();
                    if (!ISReassign)
                    {
                        IsAllCardSelected = false;
                        if (reassAcctDatacollection != null && reassAcctDatacollection.Count > 0)
                            SelectedReassAcctDatacollection = reassAcctDatacollection[0];
                        if (reassCardTypeDataCollection != null && reassCardTypeDataCollection.Count > 0)
                            SelectedReassCardTypeDataCollection = reassCardTypeDataCollection[0];
                        GetCardInfo("All Accounts", "A");
                    }
                    else
                    {
                        GetCardInfo("All Accounts", "A");
                        // Loads again with the current filters. For a specific account, it also
                        // sets NoofRecords from GetChangeCardTypeData.
                        GetSelectedCardData();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any exception, including one from the service calls, is logged, flagged as
                // failed and shown with its message.
                ExceptionLogging.SaveExceptionToLogXML(Ex, "ReAssignAccountViewModel", "ApplyExecuted()", 8);
                isCardReAssignValidationsFailed = true;
                MessageBox.Show(Ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Targets for account mode: every account row from table 4 except the source account. If
        /// the table is empty, the list stays empty and no target is selected or announced.
        /// </summary>
        private void LoadReassignAccounts()
        {
            DataSet reasAccountdataset = new DataSet();
            reasAccountdataset = objClsCards.LoadCardInfo("1");
            reassgAccTypeCollection = new List<PhoenixSQL.Model.ReAssignAccountModel>();
            int index = 0;

            DataTable dt = reasAccountdataset.Tables[4];
            // Writes the field behind CardInfoDetails with the account rows.
            carddetailsinfoList = dt.AsEnumerable().ToList();

            if (carddetailsinfoList.Count > 0)
            {
                foreach (DataRow drow in carddetailsinfoList)
                {
                    reassgAccTypeCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { AcctCardNum = drow[0].ToString(), AcctCard = drow[2].ToString() });
                }

                // Removing the source means a card cannot be moved to the account it is already
                // in. Selecting the first remaining entry runs the setter, which clears the saved
                // flag.
                index = reassgAccTypeCollection.FindIndex(r => r.AcctCardNum.Equals(SelectedReassAcctDatacollection.AcctCardNum));

                if (index >= 0)
                    reassgAccTypeCollection.RemoveAt(index);

                SelectedReassgAccTypeCollection = reassgAccTypeCollection.FirstOrDefault();

                InvokePropertyChanged("ReassgAccTypeCollection");
            }
        }

        /// <summary>
        /// Loads the tickable cards for the current account and type from table 0 of
        /// GetChangeCardTypeData, all unticked. With no rows, the list becomes null and reassign
        /// mode ends.
        /// </summary>
        private void GetCardData()
        {
            List<DataRow> cardTypeInfo = new List<DataRow>();
            reassgCardDataCollection = new List<PhoenixSQL.Model.ReAssignAccountModel>();
            PhoenixNextGen.PhoenixCore.Cards obj = new PhoenixNextGen.PhoenixCore.Cards();
            cardTypeInfo = obj.GetChangeCardTypeData(SelectedReassCardTypeDataCollection.CrdTypeID, SelectedReassAcctDatacollection.AcctCardNum, "1").Tables[0].AsEnumerable().ToList();
            if (cardTypeInfo.Count > 0)
            {
                ISReassign = true;
                foreach (DataRow drow in cardTypeInfo)
                {
                    reassgCardDataCollection.Add(new PhoenixSQL.Model.ReAssignAccountModel() { IsCardSelected = false, ReassigCardNumber = drow["CardNumber"].ToString(), ReassigCardName = drow["Name"].ToString(), ReassigCardType = drow["CardType"].ToString() });
                }

            }
            else
            {
                reassgCardDataCollection = null;
                IsAllCardSelected = false;
                ISReassign = false;
            }

            // Raised explicitly because the backing field was assigned directly.
            InvokePropertyChanged("ReassgCardDataCollection");
        }

        /// <summary>
        /// Chooses the GetCardInfo filter from the selections. If both are defaults, it loads
        /// everything. If the account is "0" with a specific type, it loads all accounts of that
        /// type. Otherwise it loads the selected account. When either selection is null, only
        /// NoofRecords is reset.
        /// </summary>
        private void GetSelectedCardData()
        {
            List<DataRow> cardTypeInfo = new List<DataRow>();


            PhoenixNextGen.PhoenixCore.Cards obj = new PhoenixNextGen.PhoenixCore.Cards();
            if (SelectedReassCardTypeDataCollection != null && SelectedReassAcctDatacollection != null)
            {
                if (SelectedReassCardTypeDataCollection.CrdTypeID == "A" && SelectedReassAcctDatacollection.AcctCardNum == "0")
                {
                    GetCardInfo("All Accounts", "A");
                }
                else if (SelectedReassAcctDatacollection.AcctCardNum == "0" && SelectedReassCardTypeDataCollection.CrdTypeID != "A")
                {
                    GetCardInfo("All Accounts", SelectedReassCardTypeDataCollection.CrdTypeID);
                }
                else
                {
                    GetCardInfo(SelectedReassAcctDatacollection.AcctCardNum, SelectedReassCardTypeDataCollection.CrdTypeID);
                    // For a specific account, NoofRecords is replaced by the count from
                    // GetChangeCardTypeData, so the count shown comes from that query rather than
                    // from GetCardInfo.
                    cardTypeInfo = obj.GetChangeCardTypeData(SelectedReassCardTypeDataCollection.CrdTypeID, SelectedReassAcctDatacollection.AcctCardNum, "1").Tables[0].AsEnumerable().ToList();
                    if (cardTypeInfo.Count > 0)
                    {
                        NoofRecords = cardTypeInfo.Count.ToString();
                    }
                    else
                    {
                        NoofRecords = "0";
                    }
                }
            }
            else
            {
                NoofRecords = "0";
            }
        }
        #endregion
        #region PropertyChanged Event Handler

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the custom property changed instance by passing the value in the parameter.
        /// </summary>
        /// <param name="propertyName">This is passed as a parameter.</param>
        protected void InvokePropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached. Methods that assign backing fields
            // directly call this themselves so that bindings refresh.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
