/*
 * Drives a transaction-repricing screen through data binding. On construction it loads one page of
 * accounts and a block of product labels from the Cards data layer into bindable properties, then
 * clears every price and date input. Clicking an account row goes through
 * SelectedRepriceAccountDetails, which flips that row and keeps the select-all state in step using
 * the fload guard; IsAllAccountSelected can mark or clear every row at once. RepriceCommand runs
 * validate, which builds a pipe-separated account list in sSiteNumber, asks for confirmation,
 * trims that list and sends it with 150 price strings and the date range to
 * Cards.CardRepriceTrans, then shows the returned result. EraseCommand resets inputs and
 * selections, and both commands call the Focus delegate afterwards, so the view must assign it.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixNextGen.PhoenixDAL;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Implements INotifyPropertyChanged so each property setter can raise PropertyChanged through
    /// InvokePropertyChanged. Per-account rows live in RepriceAccountDetails, while screen-wide
    /// values (product labels, price inputs, dates, license flag) live in the single
    /// RepriceDetailsModel instance. The three public static flags belong to the class, not to an
    /// instance, so every instance reads and writes the same values and the last writer decides
    /// what any reader sees.
    /// </summary>
    internal class repriceDetailsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Field initializer: it runs before the constructor body and outside the constructor's try
        /// block, so an exception thrown by GetInstance is not caught by the constructor's logging
        /// handler.
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();

        /// <summary>
        /// Backs RepriceDetailsModel. This one object carries the screen-wide values: labels
        /// RepriceProdCode1 to RepriceProdCode150 filled by LoadProducts, the entered
        /// RepriceProduct1 to RepriceProduct150 strings read by RepriceTransaction, the two date
        /// strings checked by validate, and IsReprice150Products. It has the same type as the
        /// account rows but uses a different set of its members.
        /// </summary>
        private RepriceDetailsModel reprice_Data;
        /// <summary>
        /// Backs SelectedRepriceAccountDetails and holds the row most recently assigned; that
        /// assignment has already flipped the row's IsAccountSelected flag.
        /// </summary>
        private RepriceDetailsModel SelectedReprice_AccountDetails;
        /// <summary>
        /// Backs IsAllAccountSelected and records only the select-all state; validate reads the
        /// rows' own IsAccountSelected flags, not this field.
        /// </summary>
        private bool isAllSiteSelected;
        /// <summary>
        /// Guard consulted when IsAllAccountSelected is set to false: when true every row is
        /// cleared, when false the rows keep their flags. A select-all and EraseExecuted arm it;
        /// SelectedRepriceAccountDetails disarms it just before unticking select-all because one
        /// row was deselected, so that clicking one row off does not wipe the other selections.
        /// </summary>
        private bool fload;

        /// <summary>
        /// Page index passed to LoadCardReprice. This class never assigns it, so the query receives
        /// the int default of 0.
        /// </summary>
        private int currentPageIndex;
        /// <summary>
        /// Receives the out count that LoadCardReprice returns alongside the data set.
        /// </summary>
        private int totalResults;
        private int noOfpages;
        /// <summary>
        /// Page size passed to LoadCardReprice; LoadRepriceData sets it to 50 immediately before
        /// the call, so 50 is the size the query always receives.
        /// </summary>
        private int pageSize;
        /// <summary>
        /// Pipe-separated list of selected account IDs shared between validate and RepriceExecuted.
        /// validate rebuilds it from scratch with a trailing separator, e.g. rows with IDs 101 and
        /// 205 selected give "101|205|"; RepriceExecuted then removes the last character to get
        /// "101|205". That trim depends on validate having run first and having found at least one
        /// selected row.
        /// </summary>
        private string sSiteNumber = string.Empty;

        /// <summary>
        /// Cached command instances, created on first read of RepriceCommand and EraseCommand so
        /// that later reads hand bindings the same object.
        /// </summary>
        private DelegateCommand repriceCommand;
        private DelegateCommand eraseCommand;
        /// <summary>
        /// Static, so shared by all instances. The constructor sets it to true as soon as the
        /// thread culture has been replaced and before any data is loaded, so it stays true even if
        /// loading fails afterwards; nothing in this class sets it back to false.
        /// </summary>
        public static bool isInitilizeRepriceViewModel = false;

        /// <summary>
        /// This flag is set when Reprice details are saved properly.
        /// </summary>
        public static bool isRepriceDetailsSaved = true;

        /// <summary>
        /// This flag indicates whether there are any validations failures.
        /// </summary>
        public static bool isRepriceValidationsFailed = false;

        /// <summary>
        /// This object is used to store the the page names.
        /// </summary>
        private PageNamesModel Page_Data;

        /// <summary>
        /// This list stores the reprice account details.
        /// </summary>
        private  List<RepriceDetailsModel> repriceAccountDetails;

        /// <summary>
        /// Creates a list box total item count object
        /// </summary>
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Builds the screen state in a fixed order: replace the thread's date format, create the
        /// shared RepriceDetailsModel, load accounts and product labels, blank all inputs, then
        /// record the product-license flag. RepriceDetailsModel must exist before LoadRepriceData
        /// because LoadProducts writes labels into it, and LoadDefaultPriceData must follow the
        /// load because it writes into the same object.
        /// </summary>
        public repriceDetailsViewModel()
        {
            // An exception in any step below is logged and the remaining steps are skipped, but
            // the object is still constructed; depending on where the failure happened,
            // RepriceAccountDetails may be null or partly filled and some labels or inputs may be
            // unset.
            try
            {
                //// Local culture for performing date validations
                CultureInfo _currentCulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                // Copies the current culture by name and overrides only the short date pattern and
                // separator, so month-first order applies regardless of the user's regional
                // settings. For example, text whose first field is 03 and second is 04 is read as
                // month 3, day 4. Convert.ToDateTime in validate and RepriceTransaction, and
                // ToShortDateString in RepriceTransaction, depend on this setting.
                _currentCulture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                _currentCulture.DateTimeFormat.DateSeparator = "/";
                // Assigning CurrentCulture changes every later culture-sensitive parse and format
                // on this thread, in any class, and the change remains after this view model is
                // gone.
                Thread.CurrentThread.CurrentCulture = _currentCulture;

                isInitilizeRepriceViewModel = true;
                // Assigned through the property, so PropertyChanged is raised; no handler can be
                // attached yet because the constructor has not returned.
                RepriceDetailsModel = new RepriceDetailsModel();
                PageNamesModel =new PageNamesModel();

                //// Loads Reprice Data
                LoadRepriceData();

                //// Loads Default Price Data
                LoadDefaultPriceData();
                // Issues its own ProductEnabled query, separate from the one made inside
                // LoadProducts, so a full construction can query the license flag twice.
                bool b = Is150ProductSelected();
                // Both branches assign IsReprice150Products explicitly, so the model always ends
                // with the result of this query rather than whatever value it held before.
                if (b == true)
                {
                    // Copies the license result onto the model, where bindings on
                    // RepriceDetailsModel can read it.
                    RepriceDetailsModel.IsReprice150Products = true;
                }
                else
                {
                    RepriceDetailsModel.IsReprice150Products = false;
                }
            }
            catch (Exception ex)
            {
                // Logs with the class and member names; every handler in this class passes the
                // same trailing value 8. The exception is not rethrown, so exceptions raised
                // inside this try block never reach the code that creates the view model.
                ExceptionLogging.SaveExceptionToLogXML(ex, "repriceDetailsViewModel", "repriceDetailsViewModel()", 8);
            }
        }

        /// <summary>
        /// This property is used for performing selection of all accounts
        /// </summary>
        public bool IsAllAccountSelected
        {
            // Returns the stored value; it is recomputed from the rows only when
            // SelectedRepriceAccountDetails is assigned.
            get
            {
                return isAllSiteSelected;
            }

            // Setting true marks every row selected and arms fload; setting false clears every row
            // only when fload is armed. Example with three rows: ticking select-all selects all
            // three and arms fload, and unticking it afterwards clears all three. If instead one
            // row was clicked off, SelectedRepriceAccountDetails disarms fload first, so
            // select-all turns false while the other two rows stay selected.
            set
            {
                try
                {
                    // The backing field is stored before the rows are touched, so it already holds
                    // the new value even if the loop below throws.
                    isAllSiteSelected = value;
                    if (isAllSiteSelected)
                    {
                        // Iterates the list built by LoadRepriceData; if that list is null the
                        // foreach throws and the catch below logs it.
                        foreach (RepriceDetailsModel model in RepriceAccountDetails)
                        {
                            model.IsAccountSelected = true;
                        }

                        // Arms the guard so that a later false assignment from the UI clears the
                        // rows this branch selected.
                        fload = true;
                    }
                    else
                    {
                        // When fload is false the rows are left as they are, which is what lets
                        // SelectedRepriceAccountDetails untick select-all without undoing the rows
                        // that are still selected.
                        if (fload == true)
                        {
                            foreach (RepriceDetailsModel model in RepriceAccountDetails)
                            {
                                model.IsAccountSelected = false;
                            }
                        }
                    }

                    // Raised on every assignment, including repeats of the same value, so a bound
                    // checkbox also refreshes after the internal assignments made by
                    // SelectedRepriceAccountDetails and EraseExecuted.
                    InvokePropertyChanged("IsAllAccountSelected");
                }
                catch (Exception ex)
                {
                    // Errors during bulk selection are logged and swallowed; the field may already
                    // hold the new value while only some rows were updated.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "repriceDetailsViewModel", "IsAllAccountSelected", 8);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the page.
        /// </summary>
        /// <value>
        /// The name of the page.
        /// </value>
        public PageNamesModel PageNamesModel
        {
            get
            {
                return Page_Data;
            }

            // Plain replace-and-notify setter with no checks; null is accepted and stored.
            set
            {
                Page_Data = value;
                this.InvokePropertyChanged("PageNamesModel");
            }
        }

        /// <summary>
        /// This property gets or sets Reprice Details
        /// </summary>
        public RepriceDetailsModel RepriceDetailsModel
        {
            get
            {
                return reprice_Data;
            }

            // Replaces the whole screen-wide model. LoadProducts, LoadDefaultPriceData, validate
            // and RepriceTransaction all act on whichever object is current when they run, so a
            // newly assigned object carries only the labels and inputs its creator gave it.
            set
            {
                reprice_Data = value;
                // Raised with the exact property name so bindings to members of the model reread
                // them from the new object.
                this.InvokePropertyChanged("RepriceDetailsModel");
            }
        }

        /// <summary>
        /// This property gets or sets the selected Reprice Account
        /// </summary>
        public RepriceDetailsModel SelectedRepriceAccountDetails
        {
            get
            {
                return SelectedReprice_AccountDetails;
            }

            // Selecting a row acts as a click: each non-null assignment flips that row's
            // IsAccountSelected, then the whole list is recounted to decide the select-all state.
            // Assigning the same row twice flips it twice, returning it to its earlier state. A
            // null assignment only stores null and raises PropertyChanged.
            set
            {
                try
                {
                    int iAccountCount = 0;
                    SelectedReprice_AccountDetails = value;
                    if (this.SelectedReprice_AccountDetails != null)
                    {
                        // Reached through the property getter, which returns the field just
                        // assigned, so the flip applies to the incoming row.
                        if (this.SelectedRepriceAccountDetails.IsAccountSelected)
                        {
                            this.SelectedRepriceAccountDetails.IsAccountSelected = false;
                        }
                        else
                        {
                            this.SelectedRepriceAccountDetails.IsAccountSelected = true;
                        }

                        // Counts every selected row from scratch rather than adjusting a running
                        // total, so rows changed elsewhere, for example by IsAllAccountSelected,
                        // are counted correctly.
                        foreach (RepriceDetailsModel rep in RepriceAccountDetails)
                        {
                            if (rep.IsAccountSelected)
                            {
                                iAccountCount = iAccountCount + 1;
                            }
                        }
                        // All rows selected: with 4 rows and 4 selected, 4 equals Count, so
                        // select-all is set true, which re-marks every row (already true) and arms
                        // fload.
                        if (iAccountCount == RepriceAccountDetails.Count)
                        {
                            IsAllAccountSelected = true;
                        }
                        else
                        {
                            // Disarms the guard before clearing select-all, so the false
                            // assignment leaves the rows untouched. Example: 4 rows all selected,
                            // one clicked off leaves 3; 3 differs from 4, the select-all box
                            // unticks and the 3 stay selected.
                            fload = false;
                            IsAllAccountSelected = false;
                        }
                    }

                    // Notifies for every assignment, including null and cases where nothing else
                    // changed.
                    InvokePropertyChanged("SelectedRepriceAccountDetails");
                }
                catch (Exception ex)
                {
                    // Logged and swallowed, as in the other setters; the row flip may already have
                    // happened when the failure occurred.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "repriceDetailsViewModel", "SelectedRepriceAccountDetails", 8);
                }
            }
        }

        /// <summary>
        /// This property gets or sets Reprice Account Details
        /// </summary>
        public List<RepriceDetailsModel> RepriceAccountDetails
        {
            get
            {
                return repriceAccountDetails;
            }

            // Replaces the list without touching isAllSiteSelected or fload, so the select-all
            // state may still describe the previous list until it is next set.
            set
            {
                repriceAccountDetails = value;
                InvokePropertyChanged("RepriceAccountDetails");
            }
        }

        /// <summary>
        /// This method execute the Reprice button functionality.
        /// </summary>
        public ICommand RepriceCommand
        {
            get
            {
                // Created on first read and reused afterwards; only an execute delegate is passed
                // here, so this class supplies no can-execute check of its own.
                if (this.repriceCommand == null)
                {
                    this.repriceCommand = new DelegateCommand(this.RepriceExecuted);
                }

                return this.repriceCommand;
            }
        }

        /// <summary>
        /// This method execute the erase button functionality.
        /// </summary>
        public ICommand EraseCommand
        {
            get
            {
                if (this.eraseCommand == null)
                {
                    // Same lazy pattern as RepriceCommand; EraseExecuted is private and is reached
                    // only through this command.
                    this.eraseCommand = new DelegateCommand(this.EraseExecuted);
                }

                return this.eraseCommand;
            }
        }

        /// <summary>
        /// This method is used for checking of 150 products license is enabled or not.
        /// </summary>
        private bool Is150ProductSelected()
        {
            // A new Cards object is created per call; the method is called from the constructor
            // and from LoadProducts, so construction can run this query twice.
            Cards objCards = new Cards();
            // The flag is read from the first cell of the first table, so the result needs at
            // least one table with one row and one column, otherwise the indexing throws to the
            // caller.
            DataSet ds = objCards.ProductEnabled();
            // True only when the cell's text is exactly "True", compared case-sensitively. A
            // database NULL arrives as DBNull, whose ToString() is empty, so it yields false; a
            // boolean column holding true converts to "True" and yields true; text such as "true"
            // or "1" yields false.
            if (ds.Tables[0].Rows[0][0] != null && ds.Tables[0].Rows[0][0].ToString() != string.Empty && ds.Tables[0].Rows[0][0].ToString() == "True")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method loads the reprice Data.
        /// </summary>
        private void LoadRepriceData()
        {
            // Starts a fresh list on every call and assigns the backing field directly, so no
            // PropertyChanged for RepriceAccountDetails is raised here.
            repriceAccountDetails = new List<RepriceDetailsModel>();
            // Set here rather than at declaration, so the page size is fixed at 50 each time this
            // method runs.
            pageSize = 50;
            DataSet dTable = new DataSet();
            Cards objCards = new Cards();
            // Requests one page of accounts plus the product rows in a single DataSet. The literal
            // arguments "1", "Asc", "Name" and "FALSE" are passed through unchanged, and
            // totalResults receives the out count.
            dTable = objCards.LoadCardReprice(currentPageIndex, pageSize, out totalResults, "1", "Asc", "Name", "FALSE");
            // Table 0 must hold the account rows with AcctNum and Name columns.
            List<DataRow> drAccount = dTable.Tables[0].AsEnumerable().ToList();
            // Table 1 must hold the product rows with ProdID and Short columns, in the order that
            // maps them to label slots; both tables are indexed before the check below, so the
            // DataSet needs at least two tables to get past this point.
            List<DataRow> drProducts = dTable.Tables[1].AsEnumerable().ToList();

            // When this holds, product labels are loaded whether or not any account rows came
            // back.
            if (dTable.Tables.Count > 0)
            {
                // Labels are filled before the accounts; if LoadProducts throws, the account list
                // stays empty because it was already replaced at the top of this method, and the
                // exception continues to the constructor.
                LoadProducts(drProducts);

                // An empty account table leaves RepriceAccountDetails as an empty list rather than
                // null, so select-all and validate iterate nothing and validate reports that no
                // account is selected.
                if (drAccount.Count > 0)
                {
                    foreach (DataRow dr in drAccount)
                    {
                        {
                            // Each account row becomes a new model with both selection flags
                            // false, so every load starts with nothing selected. AcctNum becomes
                            // RepriceAcctID, which validate later joins into sSiteNumber, and Name
                            // becomes the display name; rows keep the order in which the data set
                            // returned them.
                            repriceAccountDetails.Add(new RepriceDetailsModel() { IsAllAcctSelected = false, IsAccountSelected = false, RepriceAcctID = dr["AcctNum"].ToString(), RepriceAcctName = dr["Name"].ToString() });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method loads the reprice product Data.
        /// </summary>
        private void LoadProducts(List<DataRow> drProducts)
        {
            // Maps product rows to label slots by position: row i goes to RepriceProdCode(i+1).
            // Rows 0 to 31 are always read and rows 32 to 149 only when Is150ProductSelected
            // returns true, so the table needs at least 32 rows, or 150 with the license; a
            // shorter table makes the list indexer throw ArgumentOutOfRangeException, which the
            // catch rethrows.
            try
            {
                // Label rule used for every slot: with a non-empty Short the label is ProdID, a
                // spaced dash and Short; a DBNull Short converts to an empty string and falls to
                // the ProdID-only form.
                if (drProducts[0]["Short"].ToString() != "")
                {
                    // Example: ProdID 7 with Short ABC gives the label "7 - ABC".
                    RepriceDetailsModel.RepriceProdCode1 = drProducts[0]["ProdID"].ToString() + " - " + drProducts[0]["Short"].ToString();
                }
                else
                {
                    // Example: ProdID 7 with an empty Short gives the label "7".
                    RepriceDetailsModel.RepriceProdCode1 = drProducts[0]["ProdID"].ToString();
                }
                // Row 1 fills slot 2; every following block repeats the same rule with the row
                // index and slot number advancing together.
                if (drProducts[1]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode2 = drProducts[1]["ProdID"].ToString() + " - " + drProducts[1]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode2 = drProducts[1]["ProdID"].ToString();
                }
                if (drProducts[2]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode3 = drProducts[2]["ProdID"].ToString() + " - " + drProducts[2]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode3 = drProducts[2]["ProdID"].ToString();
                }
                if (drProducts[3]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode4 = drProducts[3]["ProdID"].ToString() + " - " + drProducts[3]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode4 = drProducts[3]["ProdID"].ToString();
                }
                if (drProducts[4]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode5 = drProducts[4]["ProdID"].ToString() + " - " + drProducts[4]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode5 = drProducts[4]["ProdID"].ToString();
                }
                if (drProducts[5]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode6 = drProducts[5]["ProdID"].ToString() + " - " + drProducts[5]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode6 = drProducts[5]["ProdID"].ToString();
                }
                if (drProducts[6]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode7 = drProducts[6]["ProdID"].ToString() + " - " + drProducts[6]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode7 = drProducts[6]["ProdID"].ToString();
                }
                if (drProducts[7]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode8 = drProducts[7]["ProdID"].ToString() + " - " + drProducts[7]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode8 = drProducts[7]["ProdID"].ToString();
                }
                if (drProducts[8]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode9 = drProducts[8]["ProdID"].ToString() + " - " + drProducts[8]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode9 = drProducts[8]["ProdID"].ToString();
                }
                if (drProducts[9]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode10 = drProducts[9]["ProdID"].ToString() + " - " + drProducts[9]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode10 = drProducts[9]["ProdID"].ToString();
                }
                // Slot numbers stay one higher than row indexes throughout, e.g. row 10 goes to
                // RepriceProdCode11; when editing any block keep the index and the property in
                // step, or two slots will show the same product and one will stay unset.
                if (drProducts[10]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode11 = drProducts[10]["ProdID"].ToString() + " - " + drProducts[10]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode11 = drProducts[10]["ProdID"].ToString();
                }
                if (drProducts[11]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode12 = drProducts[11]["ProdID"].ToString() + " - " + drProducts[11]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode12 = drProducts[11]["ProdID"].ToString();
                }
                if (drProducts[12]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode13 = drProducts[12]["ProdID"].ToString() + " - " + drProducts[12]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode13 = drProducts[12]["ProdID"].ToString();
                }
                if (drProducts[13]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode14 = drProducts[13]["ProdID"].ToString() + " - " + drProducts[13]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode14 = drProducts[13]["ProdID"].ToString();
                }
                if (drProducts[14]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode15 = drProducts[14]["ProdID"].ToString() + " - " + drProducts[14]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode15 = drProducts[14]["ProdID"].ToString();
                }
                if (drProducts[15]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode16 = drProducts[15]["ProdID"].ToString() + " - " + drProducts[15]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode16 = drProducts[15]["ProdID"].ToString();
                }
                if (drProducts[16]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode17 = drProducts[16]["ProdID"].ToString() + " - " + drProducts[16]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode17 = drProducts[16]["ProdID"].ToString();
                }
                if (drProducts[17]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode18 = drProducts[17]["ProdID"].ToString() + " - " + drProducts[17]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode18 = drProducts[17]["ProdID"].ToString();
                }
                if (drProducts[18]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode19 = drProducts[18]["ProdID"].ToString() + " - " + drProducts[18]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode19 = drProducts[18]["ProdID"].ToString();
                }
                if (drProducts[19]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode20 = drProducts[19]["ProdID"].ToString() + " - " + drProducts[19]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode20 = drProducts[19]["ProdID"].ToString();
                }
                if (drProducts[20]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode21 = drProducts[20]["ProdID"].ToString() + " - " + drProducts[20]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode21 = drProducts[20]["ProdID"].ToString();
                }
                if (drProducts[21]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode22 = drProducts[21]["ProdID"].ToString() + " - " + drProducts[21]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode22 = drProducts[21]["ProdID"].ToString();
                }
                if (drProducts[22]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode23 = drProducts[22]["ProdID"].ToString() + " - " + drProducts[22]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode23 = drProducts[22]["ProdID"].ToString();
                }
                if (drProducts[23]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode24 = drProducts[23]["ProdID"].ToString() + " - " + drProducts[23]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode24 = drProducts[23]["ProdID"].ToString();
                }
                if (drProducts[24]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode25 = drProducts[24]["ProdID"].ToString() + " - " + drProducts[24]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode25 = drProducts[24]["ProdID"].ToString();
                }
                if (drProducts[25]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode26 = drProducts[25]["ProdID"].ToString() + " - " + drProducts[25]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode26 = drProducts[25]["ProdID"].ToString();
                }
                if (drProducts[26]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode27 = drProducts[26]["ProdID"].ToString() + " - " + drProducts[26]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode27 = drProducts[26]["ProdID"].ToString();
                }
                if (drProducts[27]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode28 = drProducts[27]["ProdID"].ToString() + " - " + drProducts[27]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode28 = drProducts[27]["ProdID"].ToString();
                }
                if (drProducts[28]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode29 = drProducts[28]["ProdID"].ToString() + " - " + drProducts[28]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode29 = drProducts[28]["ProdID"].ToString();
                }
                if (drProducts[29]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode30 = drProducts[29]["ProdID"].ToString() + " - " + drProducts[29]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode30 = drProducts[29]["ProdID"].ToString();
                }
                if (drProducts[30]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode31 = drProducts[30]["ProdID"].ToString() + " - " + drProducts[30]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode31 = drProducts[30]["ProdID"].ToString();
                }
                // Last slot filled unconditionally: row 31 into RepriceProdCode32. When the
                // license check below is false, slots 33 to 150 keep whatever the model already
                // held, which for the object created in the constructor is their initial value.
                if (drProducts[31]["Short"].ToString() != "")
                {
                    RepriceDetailsModel.RepriceProdCode32 = drProducts[31]["ProdID"].ToString() + " - " + drProducts[31]["Short"].ToString();
                }
                else
                {
                    RepriceDetailsModel.RepriceProdCode32 = drProducts[31]["ProdID"].ToString();
                }
                // Runs a fresh ProductEnabled query; its outcome decides whether rows 32 and above
                // are read at all.
                if (Is150ProductSelected())
                {
                    // First licensed slot: row 32 into RepriceProdCode33; from here on the product
                    // table must have at least 150 rows.
                    if (drProducts[32]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode33 = drProducts[32]["ProdID"].ToString() + " - " + drProducts[32]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode33 = drProducts[32]["ProdID"].ToString();
                    }
                    if (drProducts[33]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode34 = drProducts[33]["ProdID"].ToString() + " - " + drProducts[33]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode34 = drProducts[33]["ProdID"].ToString();
                    }
                    if (drProducts[34]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode35 = drProducts[34]["ProdID"].ToString() + " - " + drProducts[34]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode35 = drProducts[34]["ProdID"].ToString();
                    }
                    if (drProducts[35]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode36 = drProducts[35]["ProdID"].ToString() + " - " + drProducts[35]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode36 = drProducts[35]["ProdID"].ToString();
                    }
                    if (drProducts[36]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode37 = drProducts[36]["ProdID"].ToString() + " - " + drProducts[36]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode37 = drProducts[36]["ProdID"].ToString();
                    }
                    if (drProducts[37]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode38 = drProducts[37]["ProdID"].ToString() + " - " + drProducts[37]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode38 = drProducts[37]["ProdID"].ToString();
                    }
                    if (drProducts[38]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode39 = drProducts[38]["ProdID"].ToString() + " - " + drProducts[38]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode39 = drProducts[38]["ProdID"].ToString();
                    }
                    if (drProducts[39]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode40 = drProducts[39]["ProdID"].ToString() + " - " + drProducts[39]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode40 = drProducts[39]["ProdID"].ToString();
                    }
                    if (drProducts[40]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode41 = drProducts[40]["ProdID"].ToString() + " - " + drProducts[40]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode41 = drProducts[40]["ProdID"].ToString();
                    }
                    if (drProducts[41]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode42 = drProducts[41]["ProdID"].ToString() + " - " + drProducts[41]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode42 = drProducts[41]["ProdID"].ToString();
                    }
                    if (drProducts[42]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode43 = drProducts[42]["ProdID"].ToString() + " - " + drProducts[42]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode43 = drProducts[42]["ProdID"].ToString();
                    }
                    if (drProducts[43]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode44 = drProducts[43]["ProdID"].ToString() + " - " + drProducts[43]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode44 = drProducts[43]["ProdID"].ToString();
                    }
                    if (drProducts[44]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode45 = drProducts[44]["ProdID"].ToString() + " - " + drProducts[44]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode45 = drProducts[44]["ProdID"].ToString();
                    }
                    if (drProducts[45]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode46 = drProducts[45]["ProdID"].ToString() + " - " + drProducts[45]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode46 = drProducts[45]["ProdID"].ToString();
                    }
                    if (drProducts[46]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode47 = drProducts[46]["ProdID"].ToString() + " - " + drProducts[46]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode47 = drProducts[46]["ProdID"].ToString();
                    }
                    if (drProducts[47]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode48 = drProducts[47]["ProdID"].ToString() + " - " + drProducts[47]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode48 = drProducts[47]["ProdID"].ToString();
                    }
                    if (drProducts[48]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode49 = drProducts[48]["ProdID"].ToString() + " - " + drProducts[48]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode49 = drProducts[48]["ProdID"].ToString();
                    }
                    if (drProducts[49]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode50 = drProducts[49]["ProdID"].ToString() + " - " + drProducts[49]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode50 = drProducts[49]["ProdID"].ToString();
                    }
                    if (drProducts[50]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode51 = drProducts[50]["ProdID"].ToString() + " - " + drProducts[50]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode51 = drProducts[50]["ProdID"].ToString();
                    }
                    if (drProducts[51]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode52 = drProducts[51]["ProdID"].ToString() + " - " + drProducts[51]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode52 = drProducts[51]["ProdID"].ToString();
                    }
                    if (drProducts[52]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode53 = drProducts[52]["ProdID"].ToString() + " - " + drProducts[52]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode53 = drProducts[52]["ProdID"].ToString();
                    }
                    if (drProducts[53]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode54 = drProducts[53]["ProdID"].ToString() + " - " + drProducts[53]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode54 = drProducts[53]["ProdID"].ToString();
                    }
                    if (drProducts[54]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode55 = drProducts[54]["ProdID"].ToString() + " - " + drProducts[54]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode55 = drProducts[54]["ProdID"].ToString();
                    }
                    if (drProducts[55]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode56 = drProducts[55]["ProdID"].ToString() + " - " + drProducts[55]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode56 = drProducts[55]["ProdID"].ToString();
                    }
                    if (drProducts[56]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode57 = drProducts[56]["ProdID"].ToString() + " - " + drProducts[56]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode57 = drProducts[56]["ProdID"].ToString();
                    }
                    if (drProducts[57]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode58 = drProducts[57]["ProdID"].ToString() + " - " + drProducts[57]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode58 = drProducts[57]["ProdID"].ToString();
                    }
                    if (drProducts[58]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode59 = drProducts[58]["ProdID"].ToString() + " - " + drProducts[58]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode59 = drProducts[58]["ProdID"].ToString();
                    }
                    if (drProducts[59]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode60 = drProducts[59]["ProdID"].ToString() + " - " + drProducts[59]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode60 = drProducts[59]["ProdID"].ToString();
                    }
                    if (drProducts[60]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode61 = drProducts[60]["ProdID"].ToString() + " - " + drProducts[60]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode61 = drProducts[60]["ProdID"].ToString();
                    }
                    if (drProducts[61]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode62 = drProducts[61]["ProdID"].ToString() + " - " + drProducts[61]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode62 = drProducts[61]["ProdID"].ToString();
                    }
                    if (drProducts[62]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode63 = drProducts[62]["ProdID"].ToString() + " - " + drProducts[62]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode63 = drProducts[62]["ProdID"].ToString();
                    }
                    if (drProducts[63]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode64 = drProducts[63]["ProdID"].ToString() + " - " + drProducts[63]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode64 = drProducts[63]["ProdID"].ToString();
                    }
                    if (drProducts[64]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode65 = drProducts[64]["ProdID"].ToString() + " - " + drProducts[64]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode65 = drProducts[64]["ProdID"].ToString();
                    }
                    if (drProducts[65]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode66 = drProducts[65]["ProdID"].ToString() + " - " + drProducts[65]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode66 = drProducts[65]["ProdID"].ToString();
                    }
                    if (drProducts[66]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode67 = drProducts[66]["ProdID"].ToString() + " - " + drProducts[66]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode67 = drProducts[66]["ProdID"].ToString();
                    }
                    if (drProducts[67]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode68 = drProducts[67]["ProdID"].ToString() + " - " + drProducts[67]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode68 = drProducts[67]["ProdID"].ToString();
                    }
                    if (drProducts[68]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode69 = drProducts[68]["ProdID"].ToString() + " - " + drProducts[68]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode69 = drProducts[68]["ProdID"].ToString();
                    }
                    if (drProducts[69]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode70 = drProducts[69]["ProdID"].ToString() + " - " + drProducts[69]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode70 = drProducts[69]["ProdID"].ToString();
                    }
                    if (drProducts[70]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode71 = drProducts[70]["ProdID"].ToString() + " - " + drProducts[70]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode71 = drProducts[70]["ProdID"].ToString();
                    }
                    if (drProducts[71]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode72 = drProducts[71]["ProdID"].ToString() + " - " + drProducts[71]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode72 = drProducts[71]["ProdID"].ToString();
                    }
                    if (drProducts[72]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode73 = drProducts[72]["ProdID"].ToString() + " - " + drProducts[72]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode73 = drProducts[72]["ProdID"].ToString();
                    }
                    if (drProducts[73]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode74 = drProducts[73]["ProdID"].ToString() + " - " + drProducts[73]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode74 = drProducts[73]["ProdID"].ToString();
                    }
                    if (drProducts[74]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode75 = drProducts[74]["ProdID"].ToString() + " - " + drProducts[74]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode75 = drProducts[74]["ProdID"].ToString();
                    }
                    if (drProducts[75]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode76 = drProducts[75]["ProdID"].ToString() + " - " + drProducts[75]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode76 = drProducts[75]["ProdID"].ToString();
                    }
                    if (drProducts[76]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode77 = drProducts[76]["ProdID"].ToString() + " - " + drProducts[76]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode77 = drProducts[76]["ProdID"].ToString();
                    }
                    if (drProducts[77]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode78 = drProducts[77]["ProdID"].ToString() + " - " + drProducts[77]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode78 = drProducts[77]["ProdID"].ToString();
                    }
                    if (drProducts[78]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode79 = drProducts[78]["ProdID"].ToString() + " - " + drProducts[78]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode79 = drProducts[78]["ProdID"].ToString();
                    }
                    if (drProducts[79]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode80 = drProducts[79]["ProdID"].ToString() + " - " + drProducts[79]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode80 = drProducts[79]["ProdID"].ToString();
                    }
                    if (drProducts[80]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode81 = drProducts[80]["ProdID"].ToString() + " - " + drProducts[80]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode81 = drProducts[80]["ProdID"].ToString();
                    }
                    if (drProducts[81]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode82 = drProducts[81]["ProdID"].ToString() + " - " + drProducts[81]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode82 = drProducts[81]["ProdID"].ToString();
                    }
                    if (drProducts[82]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode83 = drProducts[82]["ProdID"].ToString() + " - " + drProducts[82]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode83 = drProducts[82]["ProdID"].ToString();
                    }
                    if (drProducts[83]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode84 = drProducts[83]["ProdID"].ToString() + " - " + drProducts[83]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode84 = drProducts[83]["ProdID"].ToString();
                    }
                    if (drProducts[84]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode85 = drProducts[84]["ProdID"].ToString() + " - " + drProducts[84]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode85 = drProducts[84]["ProdID"].ToString();
                    }
                    if (drProducts[85]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode86 = drProducts[85]["ProdID"].ToString() + " - " + drProducts[85]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode86 = drProducts[85]["ProdID"].ToString();
                    }
                    if (drProducts[86]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode87 = drProducts[86]["ProdID"].ToString() + " - " + drProducts[86]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode87 = drProducts[86]["ProdID"].ToString();
                    }
                    if (drProducts[87]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode88 = drProducts[87]["ProdID"].ToString() + " - " + drProducts[87]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode88 = drProducts[87]["ProdID"].ToString();
                    }
                    if (drProducts[88]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode89 = drProducts[88]["ProdID"].ToString() + " - " + drProducts[88]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode89 = drProducts[88]["ProdID"].ToString();
                    }
                    if (drProducts[89]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode90 = drProducts[89]["ProdID"].ToString() + " - " + drProducts[89]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode90 = drProducts[89]["ProdID"].ToString();
                    }
                    if (drProducts[90]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode91 = drProducts[90]["ProdID"].ToString() + " - " + drProducts[90]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode91 = drProducts[90]["ProdID"].ToString();
                    }
                    if (drProducts[91]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode92 = drProducts[91]["ProdID"].ToString() + " - " + drProducts[91]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode92 = drProducts[91]["ProdID"].ToString();
                    }
                    if (drProducts[92]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode93 = drProducts[92]["ProdID"].ToString() + " - " + drProducts[92]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode93 = drProducts[92]["ProdID"].ToString();
                    }
                    if (drProducts[93]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode94 = drProducts[93]["ProdID"].ToString() + " - " + drProducts[93]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode94 = drProducts[93]["ProdID"].ToString();
                    }
                    if (drProducts[94]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode95 = drProducts[94]["ProdID"].ToString() + " - " + drProducts[94]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode95 = drProducts[94]["ProdID"].ToString();
                    }
                    if (drProducts[95]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode96 = drProducts[95]["ProdID"].ToString() + " - " + drProducts[95]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode96 = drProducts[95]["ProdID"].ToString();
                    }
                    if (drProducts[96]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode97 = drProducts[96]["ProdID"].ToString() + " - " + drProducts[96]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode97 = drProducts[96]["ProdID"].ToString();
                    }
                    if (drProducts[97]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode98 = drProducts[97]["ProdID"].ToString() + " - " + drProducts[97]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode98 = drProducts[97]["ProdID"].ToString();
                    }
                    if (drProducts[98]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode99 = drProducts[98]["ProdID"].ToString() + " - " + drProducts[98]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode99 = drProducts[98]["ProdID"].ToString();
                    }
                    if (drProducts[99]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode100 = drProducts[99]["ProdID"].ToString() + " - " + drProducts[99]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode100 = drProducts[99]["ProdID"].ToString();
                    }
                    // The three-digit slots continue the same offset: row 100 into
                    // RepriceProdCode101.
                    if (drProducts[100]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode101 = drProducts[100]["ProdID"].ToString() + " - " + drProducts[100]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode101 = drProducts[100]["ProdID"].ToString();
                    }
                    if (drProducts[101]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode102 = drProducts[101]["ProdID"].ToString() + " - " + drProducts[101]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode102 = drProducts[101]["ProdID"].ToString();
                    }
                    if (drProducts[102]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode103 = drProducts[102]["ProdID"].ToString() + " - " + drProducts[102]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode103 = drProducts[102]["ProdID"].ToString();
                    }
                    if (drProducts[103]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode104 = drProducts[103]["ProdID"].ToString() + " - " + drProducts[103]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode104 = drProducts[103]["ProdID"].ToString();
                    }
                    if (drProducts[104]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode105 = drProducts[104]["ProdID"].ToString() + " - " + drProducts[104]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode105 = drProducts[104]["ProdID"].ToString();
                    }
                    if (drProducts[105]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode106 = drProducts[105]["ProdID"].ToString() + " - " + drProducts[105]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode106 = drProducts[105]["ProdID"].ToString();
                    }
                    if (drProducts[106]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode107 = drProducts[106]["ProdID"].ToString() + " - " + drProducts[106]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode107 = drProducts[106]["ProdID"].ToString();
                    }
                    if (drProducts[107]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode108 = drProducts[107]["ProdID"].ToString() + " - " + drProducts[107]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode108 = drProducts[107]["ProdID"].ToString();
                    }
                    if (drProducts[108]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode109 = drProducts[108]["ProdID"].ToString() + " - " + drProducts[108]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode109 = drProducts[108]["ProdID"].ToString();
                    }
                    if (drProducts[109]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode110 = drProducts[109]["ProdID"].ToString() + " - " + drProducts[109]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode110 = drProducts[109]["ProdID"].ToString();
                    }
                    if (drProducts[110]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode111 = drProducts[110]["ProdID"].ToString() + " - " + drProducts[110]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode111 = drProducts[110]["ProdID"].ToString();
                    }
                    if (drProducts[111]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode112 = drProducts[111]["ProdID"].ToString() + " - " + drProducts[111]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode112 = drProducts[111]["ProdID"].ToString();
                    }
                    if (drProducts[112]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode113 = drProducts[112]["ProdID"].ToString() + " - " + drProducts[112]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode113 = drProducts[112]["ProdID"].ToString();
                    }
                    if (drProducts[113]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode114 = drProducts[113]["ProdID"].ToString() + " - " + drProducts[113]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode114 = drProducts[113]["ProdID"].ToString();
                    }
                    if (drProducts[114]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode115 = drProducts[114]["ProdID"].ToString() + " - " + drProducts[114]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode115 = drProducts[114]["ProdID"].ToString();
                    }
                    if (drProducts[115]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode116 = drProducts[115]["ProdID"].ToString() + " - " + drProducts[115]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode116 = drProducts[115]["ProdID"].ToString();
                    }
                    if (drProducts[116]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode117 = drProducts[116]["ProdID"].ToString() + " - " + drProducts[116]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode117 = drProducts[116]["ProdID"].ToString();
                    }
                    if (drProducts[117]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode118 = drProducts[117]["ProdID"].ToString() + " - " + drProducts[117]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode118 = drProducts[117]["ProdID"].ToString();
                    }
                    if (drProducts[118]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode119 = drProducts[118]["ProdID"].ToString() + " - " + drProducts[118]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode119 = drProducts[118]["ProdID"].ToString();
                    }
                    if (drProducts[119]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode120 = drProducts[119]["ProdID"].ToString() + " - " + drProducts[119]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode120 = drProducts[119]["ProdID"].ToString();
                    }
                    if (drProducts[120]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode121 = drProducts[120]["ProdID"].ToString() + " - " + drProducts[120]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode121 = drProducts[120]["ProdID"].ToString();
                    }
                    if (drProducts[121]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode122 = drProducts[121]["ProdID"].ToString() + " - " + drProducts[121]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode122 = drProducts[121]["ProdID"].ToString();
                    }
                    if (drProducts[122]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode123 = drProducts[122]["ProdID"].ToString() + " - " + drProducts[122]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode123 = drProducts[122]["ProdID"].ToString();
                    }
                    if (drProducts[123]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode124 = drProducts[123]["ProdID"].ToString() + " - " + drProducts[123]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode124 = drProducts[123]["ProdID"].ToString();
                    }
                    if (drProducts[124]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode125 = drProducts[124]["ProdID"].ToString() + " - " + drProducts[124]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode125 = drProducts[124]["ProdID"].ToString();
                    }
                    if (drProducts[125]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode126 = drProducts[125]["ProdID"].ToString() + " - " + drProducts[125]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode126 = drProducts[125]["ProdID"].ToString();
                    }
                    if (drProducts[126]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode127 = drProducts[126]["ProdID"].ToString() + " - " + drProducts[126]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode127 = drProducts[126]["ProdID"].ToString();
                    }
                    if (drProducts[127]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode128 = drProducts[127]["ProdID"].ToString() + " - " + drProducts[127]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode128 = drProducts[127]["ProdID"].ToString();
                    }
                    if (drProducts[128]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode129 = drProducts[128]["ProdID"].ToString() + " - " + drProducts[128]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode129 = drProducts[128]["ProdID"].ToString();
                    }
                    if (drProducts[129]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode130 = drProducts[129]["ProdID"].ToString() + " - " + drProducts[129]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode130 = drProducts[129]["ProdID"].ToString();
                    }
                    if (drProducts[130]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode131 = drProducts[130]["ProdID"].ToString() + " - " + drProducts[130]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode131 = drProducts[130]["ProdID"].ToString();
                    }
                    if (drProducts[131]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode132 = drProducts[131]["ProdID"].ToString() + " - " + drProducts[131]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode132 = drProducts[131]["ProdID"].ToString();
                    }
                    if (drProducts[132]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode133 = drProducts[132]["ProdID"].ToString() + " - " + drProducts[132]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode133 = drProducts[132]["ProdID"].ToString();
                    }
                    if (drProducts[133]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode134 = drProducts[133]["ProdID"].ToString() + " - " + drProducts[133]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode134 = drProducts[133]["ProdID"].ToString();
                    }
                    if (drProducts[134]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode135 = drProducts[134]["ProdID"].ToString() + " - " + drProducts[134]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode135 = drProducts[134]["ProdID"].ToString();
                    }
                    if (drProducts[135]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode136 = drProducts[135]["ProdID"].ToString() + " - " + drProducts[135]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode136 = drProducts[135]["ProdID"].ToString();
                    }
                    if (drProducts[136]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode137 = drProducts[136]["ProdID"].ToString() + " - " + drProducts[136]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode137 = drProducts[136]["ProdID"].ToString();
                    }
                    if (drProducts[137]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode138 = drProducts[137]["ProdID"].ToString() + " - " + drProducts[137]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode138 = drProducts[137]["ProdID"].ToString();
                    }
                    if (drProducts[138]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode139 = drProducts[138]["ProdID"].ToString() + " - " + drProducts[138]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode139 = drProducts[138]["ProdID"].ToString();
                    }
                    if (drProducts[139]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode140 = drProducts[139]["ProdID"].ToString() + " - " + drProducts[139]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode140 = drProducts[139]["ProdID"].ToString();
                    }
                    if (drProducts[140]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode141 = drProducts[140]["ProdID"].ToString() + " - " + drProducts[140]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode141 = drProducts[140]["ProdID"].ToString();
                    }
                    if (drProducts[141]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode142 = drProducts[141]["ProdID"].ToString() + " - " + drProducts[141]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode142 = drProducts[141]["ProdID"].ToString();
                    }
                    if (drProducts[142]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode143 = drProducts[142]["ProdID"].ToString() + " - " + drProducts[142]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode143 = drProducts[142]["ProdID"].ToString();
                    }
                    if (drProducts[143]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode144 = drProducts[143]["ProdID"].ToString() + " - " + drProducts[143]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode144 = drProducts[143]["ProdID"].ToString();
                    }
                    if (drProducts[144]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode145 = drProducts[144]["ProdID"].ToString() + " - " + drProducts[144]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode145 = drProducts[144]["ProdID"].ToString();
                    }
                    if (drProducts[145]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode146 = drProducts[145]["ProdID"].ToString() + " - " + drProducts[145]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode146 = drProducts[145]["ProdID"].ToString();
                    }
                    if (drProducts[146]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode147 = drProducts[146]["ProdID"].ToString() + " - " + drProducts[146]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode147 = drProducts[146]["ProdID"].ToString();
                    }
                    if (drProducts[147]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode148 = drProducts[147]["ProdID"].ToString() + " - " + drProducts[147]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode148 = drProducts[147]["ProdID"].ToString();
                    }
                    if (drProducts[148]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode149 = drProducts[148]["ProdID"].ToString() + " - " + drProducts[148]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode149 = drProducts[148]["ProdID"].ToString();
                    }
                    // Final slot: row 149 into RepriceProdCode150, matching the 150 price inputs
                    // that LoadDefaultPriceData clears and RepriceTransaction sends. Rows beyond
                    // index 149 are not read.
                    if (drProducts[149]["Short"].ToString() != "")
                    {
                        RepriceDetailsModel.RepriceProdCode150 = drProducts[149]["ProdID"].ToString() + " - " + drProducts[149]["Short"].ToString();
                    }
                    else
                    {
                        RepriceDetailsModel.RepriceProdCode150 = drProducts[149]["ProdID"].ToString();
                    }
                }
            }
            catch
            {
                // Rethrows the same exception with its original stack, so the failure travels
                // through LoadRepriceData to the constructor's handler.
                throw;
            }
        }

        /// <summary>
        /// This method loads the default value of Reprice Data.
        /// </summary>
        private void LoadDefaultPriceData()
        {
            // Blanks all 150 price inputs, including slots 33 to 150 when the license is off, so
            // values typed before an erase are not sent by a later reprice. Called from the
            // constructor and from EraseExecuted.
            RepriceDetailsModel.RepriceProduct1 = "";
            RepriceDetailsModel.RepriceProduct2 = "";
            RepriceDetailsModel.RepriceProduct3 = "";
            RepriceDetailsModel.RepriceProduct4 = "";
            RepriceDetailsModel.RepriceProduct5 = "";
            RepriceDetailsModel.RepriceProduct6 = "";
            RepriceDetailsModel.RepriceProduct7 = "";
            RepriceDetailsModel.RepriceProduct8 = "";
            RepriceDetailsModel.RepriceProduct9 = "";
            RepriceDetailsModel.RepriceProduct10 = "";
            RepriceDetailsModel.RepriceProduct11 = "";
            RepriceDetailsModel.RepriceProduct12 = "";
            RepriceDetailsModel.RepriceProduct13 = "";
            RepriceDetailsModel.RepriceProduct14 = "";
            RepriceDetailsModel.RepriceProduct15 = "";
            RepriceDetailsModel.RepriceProduct16 = "";
            RepriceDetailsModel.RepriceProduct17 = "";
            RepriceDetailsModel.RepriceProduct18 = "";
            RepriceDetailsModel.RepriceProduct19 = "";
            RepriceDetailsModel.RepriceProduct20 = "";
            RepriceDetailsModel.RepriceProduct21 = "";
            RepriceDetailsModel.RepriceProduct22 = "";
            RepriceDetailsModel.RepriceProduct23 = "";
            RepriceDetailsModel.RepriceProduct24 = "";
            RepriceDetailsModel.RepriceProduct25 = "";
            RepriceDetailsModel.RepriceProduct26 = "";
            RepriceDetailsModel.RepriceProduct27 = "";
            RepriceDetailsModel.RepriceProduct28 = "";
            RepriceDetailsModel.RepriceProduct29 = "";
            RepriceDetailsModel.RepriceProduct30 = "";
            RepriceDetailsModel.RepriceProduct31 = "";
            RepriceDetailsModel.RepriceProduct32 = "";
            // Slots 33 onward are cleared the same way; whether they are shown depends on
            // IsReprice150Products, which this method does not change.
            RepriceDetailsModel.RepriceProduct33 = "";
            RepriceDetailsModel.RepriceProduct34 = "";
            RepriceDetailsModel.RepriceProduct35 = "";
            RepriceDetailsModel.RepriceProduct36 = "";
            RepriceDetailsModel.RepriceProduct37 = "";
            RepriceDetailsModel.RepriceProduct38 = "";
            RepriceDetailsModel.RepriceProduct39 = "";
            RepriceDetailsModel.RepriceProduct40 = "";
            RepriceDetailsModel.RepriceProduct41 = "";
            RepriceDetailsModel.RepriceProduct42 = "";
            RepriceDetailsModel.RepriceProduct43 = "";
            RepriceDetailsModel.RepriceProduct44 = "";
            RepriceDetailsModel.RepriceProduct45 = "";
            RepriceDetailsModel.RepriceProduct46 = "";
            RepriceDetailsModel.RepriceProduct47 = "";
            RepriceDetailsModel.RepriceProduct48 = "";
            RepriceDetailsModel.RepriceProduct49 = "";
            RepriceDetailsModel.RepriceProduct50 = "";
            RepriceDetailsModel.RepriceProduct51 = "";
            RepriceDetailsModel.RepriceProduct52 = "";
            RepriceDetailsModel.RepriceProduct53 = "";
            RepriceDetailsModel.RepriceProduct54 = "";
            RepriceDetailsModel.RepriceProduct55 = "";
            RepriceDetailsModel.RepriceProduct56 = "";
            RepriceDetailsModel.RepriceProduct57 = "";
            RepriceDetailsModel.RepriceProduct58 = "";
            RepriceDetailsModel.RepriceProduct59 = "";
            RepriceDetailsModel.RepriceProduct60 = "";
            RepriceDetailsModel.RepriceProduct61 = "";
            RepriceDetailsModel.RepriceProduct62 = "";
            RepriceDetailsModel.RepriceProduct63 = "";
            RepriceDetailsModel.RepriceProduct64 = "";
            RepriceDetailsModel.RepriceProduct65 = "";
            RepriceDetailsModel.RepriceProduct66 = "";
            RepriceDetailsModel.RepriceProduct67 = "";
            RepriceDetailsModel.RepriceProduct68 = "";
            RepriceDetailsModel.RepriceProduct69 = "";
            RepriceDetailsModel.RepriceProduct70 = "";
            RepriceDetailsModel.RepriceProduct71 = "";
            RepriceDetailsModel.RepriceProduct72 = "";
            RepriceDetailsModel.RepriceProduct73 = "";
            RepriceDetailsModel.RepriceProduct74 = "";
            RepriceDetailsModel.RepriceProduct75 = "";
            RepriceDetailsModel.RepriceProduct76 = "";
            RepriceDetailsModel.RepriceProduct77 = "";
            RepriceDetailsModel.RepriceProduct78 = "";
            RepriceDetailsModel.RepriceProduct79 = "";
            RepriceDetailsModel.RepriceProduct80 = "";
            RepriceDetailsModel.RepriceProduct81 = "";
            RepriceDetailsModel.RepriceProduct82 = "";
            RepriceDetailsModel.RepriceProduct83 = "";
            RepriceDetailsModel.RepriceProduct84 = "";
            RepriceDetailsModel.RepriceProduct85 = "";
            RepriceDetailsModel.RepriceProduct86 = "";
            RepriceDetailsModel.RepriceProduct87 = "";
            RepriceDetailsModel.RepriceProduct88 = "";
            RepriceDetailsModel.RepriceProduct89 = "";
            RepriceDetailsModel.RepriceProduct90 = "";
            RepriceDetailsModel.RepriceProduct91 = "";
            RepriceDetailsModel.RepriceProduct92 = "";
            RepriceDetailsModel.RepriceProduct93 = "";
            RepriceDetailsModel.RepriceProduct94 = "";
            RepriceDetailsModel.RepriceProduct95 = "";
            RepriceDetailsModel.RepriceProduct96 = "";
            RepriceDetailsModel.RepriceProduct97 = "";
            RepriceDetailsModel.RepriceProduct98 = "";
            RepriceDetailsModel.RepriceProduct99 = "";
            RepriceDetailsModel.RepriceProduct100 = "";
            RepriceDetailsModel.RepriceProduct101 = "";
            RepriceDetailsModel.RepriceProduct102 = "";
            RepriceDetailsModel.RepriceProduct103 = "";
            RepriceDetailsModel.RepriceProduct104 = "";
            RepriceDetailsModel.RepriceProduct105 = "";
            RepriceDetailsModel.RepriceProduct106 = "";
            RepriceDetailsModel.RepriceProduct107 = "";
            RepriceDetailsModel.RepriceProduct108 = "";
            RepriceDetailsModel.RepriceProduct109 = "";
            RepriceDetailsModel.RepriceProduct110 = "";
            RepriceDetailsModel.RepriceProduct111 = "";
            RepriceDetailsModel.RepriceProduct112 = "";
            RepriceDetailsModel.RepriceProduct113 = "";
            RepriceDetailsModel.RepriceProduct114 = "";
            RepriceDetailsModel.RepriceProduct115 = "";
            RepriceDetailsModel.RepriceProduct116 = "";
            RepriceDetailsModel.RepriceProduct117 = "";
            RepriceDetailsModel.RepriceProduct118 = "";
            RepriceDetailsModel.RepriceProduct119 = "";
            RepriceDetailsModel.RepriceProduct120 = "";
            RepriceDetailsModel.RepriceProduct121 = "";
            RepriceDetailsModel.RepriceProduct122 = "";
            RepriceDetailsModel.RepriceProduct123 = "";
            RepriceDetailsModel.RepriceProduct124 = "";
            RepriceDetailsModel.RepriceProduct125 = "";
            RepriceDetailsModel.RepriceProduct126 = "";
            RepriceDetailsModel.RepriceProduct127 = "";
            RepriceDetailsModel.RepriceProduct128 = "";
            RepriceDetailsModel.RepriceProduct129 = "";
            RepriceDetailsModel.RepriceProduct130 = "";
            RepriceDetailsModel.RepriceProduct131 = "";
            RepriceDetailsModel.RepriceProduct132 = "";
            RepriceDetailsModel.RepriceProduct133 = "";
            RepriceDetailsModel.RepriceProduct134 = "";
            RepriceDetailsModel.RepriceProduct135 = "";
            RepriceDetailsModel.RepriceProduct136 = "";
            RepriceDetailsModel.RepriceProduct137 = "";
            RepriceDetailsModel.RepriceProduct138 = "";
            RepriceDetailsModel.RepriceProduct139 = "";
            RepriceDetailsModel.RepriceProduct140 = "";
            RepriceDetailsModel.RepriceProduct141 = "";
            RepriceDetailsModel.RepriceProduct142 = "";
            RepriceDetailsModel.RepriceProduct143 = "";
            RepriceDetailsModel.RepriceProduct144 = "";
            RepriceDetailsModel.RepriceProduct145 = "";
            RepriceDetailsModel.RepriceProduct146 = "";
            RepriceDetailsModel.RepriceProduct147 = "";
            RepriceDetailsModel.RepriceProduct148 = "";
            RepriceDetailsModel.RepriceProduct149 = "";
            RepriceDetailsModel.RepriceProduct150 = "";
            // Empty dates make validate stop with the date-range message until both dates are
            // entered.
            RepriceDetailsModel.RepriceFromDate = "";
            RepriceDetailsModel.RepriceToDate = "";
        }

        /// <summary>
        /// This method executes the Reprice functionality
        /// </summary>
        public void RepriceExecuted()
        {
            // Flow: validate (which also fills sSiteNumber), confirm with a Yes/No box, trim the
            // list, run the update, report the result, set the static flags, then call Focus. Any
            // exception anywhere, including an unparsable date inside validate, is logged, and the
            // flags keep whatever values they had when it was thrown.
            try
            {
                string repriceResult = string.Empty;
                string resultMessage = string.Empty;

                // validate shows its own message on failure, so this method only records the
                // outcome in isRepriceValidationsFailed.
                if (this.validate())
                {
                    // Answering No skips the update and leaves both static flags and sSiteNumber
                    // untouched; Focus is still called below.
                    DialogResult repriceDetailsResult = System.Windows.Forms.MessageBox.Show("Warning! The repricing of transactions cannot be reversed once changed and the original price is lost. Continue with repricing?", Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (repriceDetailsResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Drops the trailing separator that validate appended after the last ID,
                        // e.g. "101|205|" becomes "101|205". validate only returns true when at
                        // least one ID was appended, so the string is never empty here.
                        sSiteNumber = sSiteNumber.Remove(sSiteNumber.Length - 1, 1);
                        // The field itself is trimmed, so the trimmed list stays in sSiteNumber
                        // until the next validate rebuilds it.
                        repriceResult = RepriceTransaction(sSiteNumber);

                        // The returned string is compared with "-101" exactly; that value selects
                        // the TransNoReprice message and any other value is shown as a count.
                        if (repriceResult.Equals("-101"))
                        {
                            resultMessage = Resources.TransNoReprice;
                        }
                        else
                        {
                            // Example: a result of 12 produces TransTotalTransProcess1 + "12, " +
                            // TransTotalTransProcess2. An empty result also takes this branch and
                            // shows an empty count.
                            resultMessage = Resources.TransTotalTransProcess1 + repriceResult + ", " + Resources.TransTotalTransProcess2;
                        }

                        // Shown after the update call has returned; it reports only the string the
                        // data layer returned.
                        System.Windows.Forms.MessageBox.Show(resultMessage, Resources.ConfPhoenixSQLLite, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Both flags are set only after a confirmed run whose result was shown.
                        isRepriceDetailsSaved = true;
                        isRepriceValidationsFailed = false;
                    }
                }
                else
                {
                    // Only isRepriceValidationsFailed is set on failure; isRepriceDetailsSaved
                    // keeps its previous value.
                    isRepriceValidationsFailed = true;
                }

                // Focus is a public delegate field the view assigns; if it is null the call throws
                // and the catch logs it. Its bool result is ignored.
                Focus();
            }
            catch (Exception ex)
            {
                // Logging replaces any message to the user here, so a failed run shows no error
                // box beyond those already displayed.
                ExceptionLogging.SaveExceptionToLogXML(ex, "repriceDetailsViewModel", "RepriceExecuted()", 8);
            }
        }

        /// <summary>
        /// This method erases the Reprice screen values.
        /// </summary>
        private void EraseExecuted()
        {
            try
            {
                // Arms fload before the false assignment below, so the select-all setter clears
                // every row, including rows selected one by one after select-all had been
                // unticked.
                fload = true;
                // Blanks prices and dates only; product labels and the account list are kept, so
                // no data is reloaded.
                this.LoadDefaultPriceData();
                // Goes through the property so the select-all checkbox is notified and, with fload
                // armed, each row is cleared.
                this.IsAllAccountSelected = false;
                // Marks the screen as saved again; isRepriceValidationsFailed is not reset here.
                isRepriceDetailsSaved = true;
                // Returns focus through the view-supplied delegate, as RepriceExecuted does.
                this.Focus();
            }
            catch (Exception ex)
            {
                // Logged and swallowed; if clearing failed partway, some inputs or rows may remain
                // set.
                ExceptionLogging.SaveExceptionToLogXML(ex, "repriceDetailsViewModel", "EraseExecuted()", 8);
            }
        }

        /// <summary>
        /// This method validates the Reprice input.
        /// </summary>
        /// <returns>Returns reprice validation results</returns>
        private bool validate()
        {
            // Reset first so selections from an earlier run are not carried over; the list is
            // rebuilt from the current IsAccountSelected flags in list order.
            sSiteNumber = string.Empty;
            // Reads RepriceAccountDetails, so a reload that replaced the list is reflected
            // immediately.
            foreach (RepriceDetailsModel rep in RepriceAccountDetails)
            {
                if (rep.IsAccountSelected)
                {
                    // Appends the ID and a separator, leaving a trailing pipe that RepriceExecuted
                    // removes before sending.
                    sSiteNumber = sSiteNumber + rep.RepriceAcctID + "|";
                }
            }

            ////Validating the SiteNo
            if (sSiteNumber == null || sSiteNumber == string.Empty)
            {
                // No row selected: shows the message and returns before the date checks.
                System.Windows.Forms.MessageBox.Show(Resources.TransSelectAcctId, Resources.ConfPhoenixSQLLite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            ////Validating the Repricing date range
            if (RepriceDetailsModel.RepriceFromDate == null || RepriceDetailsModel.RepriceFromDate == string.Empty || RepriceDetailsModel.RepriceToDate == null || RepriceDetailsModel.RepriceToDate == string.Empty)
            {
                // Both dates must be non-empty strings; this check runs before any parsing, so
                // blank input gets a message instead of an exception.
                System.Windows.Forms.MessageBox.Show(Resources.ShdlrSelectDateRange, Resources.ConfPhoenixSQLLite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Both strings are parsed with the thread culture set in the constructor; equal dates
            // pass because only a strictly later start fails. Unparsable text throws out of
            // validate rather than returning false.
            if (Convert.ToDateTime(RepriceDetailsModel.RepriceFromDate) > Convert.ToDateTime(RepriceDetailsModel.RepriceToDate))
            {
                System.Windows.Forms.MessageBox.Show(Resources.TransStartEnddateless, Resources.ConfPhoenixSQLLite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // All checks passed; sSiteNumber now holds the trailing-pipe list RepriceExecuted
            // expects.
            return true;
        }

        /// <summary>
        /// This method calls the stored procedure call which will execute the actual repricing.
        /// </summary>
        /// <param name="sSiteNumber"></param>
        /// <returns></returns>
        private string RepriceTransaction(string sSiteNumber)
        {
            // Packs all arguments into one positional array of 154 strings: indexes 0 to 149 are
            // the price inputs for slots 1 to 150, 150 and 151 the start and end texts, 152 the
            // account list and 153 a fixed user name. This layout is what CardRepriceTrans
            // receives, so the order must not change.
            string[] strRepricedetails = new string[154];
            // Price strings are passed exactly as held by the model, including empty ones; no
            // numeric parsing happens here.
            strRepricedetails[0] = this.RepriceDetailsModel.RepriceProduct1;
            strRepricedetails[1] = this.RepriceDetailsModel.RepriceProduct2;
            strRepricedetails[2] = this.RepriceDetailsModel.RepriceProduct3;
            strRepricedetails[3] = this.RepriceDetailsModel.RepriceProduct4;
            strRepricedetails[4] = this.RepriceDetailsModel.RepriceProduct5;
            strRepricedetails[5] = this.RepriceDetailsModel.RepriceProduct6;
            strRepricedetails[6] = this.RepriceDetailsModel.RepriceProduct7;
            strRepricedetails[7] = this.RepriceDetailsModel.RepriceProduct8;
            strRepricedetails[8] = this.RepriceDetailsModel.RepriceProduct9;
            strRepricedetails[9] = this.RepriceDetailsModel.RepriceProduct10;
            strRepricedetails[10] = this.RepriceDetailsModel.RepriceProduct11;
            strRepricedetails[11] = this.RepriceDetailsModel.RepriceProduct12;
            strRepricedetails[12] = this.RepriceDetailsModel.RepriceProduct13;
            strRepricedetails[13] = this.RepriceDetailsModel.RepriceProduct14;
            strRepricedetails[14] = this.RepriceDetailsModel.RepriceProduct15;
            strRepricedetails[15] = this.RepriceDetailsModel.RepriceProduct16;
            strRepricedetails[16] = this.RepriceDetailsModel.RepriceProduct17;
            strRepricedetails[17] = this.RepriceDetailsModel.RepriceProduct18;
            strRepricedetails[18] = this.RepriceDetailsModel.RepriceProduct19;
            strRepricedetails[19] = this.RepriceDetailsModel.RepriceProduct20;
            strRepricedetails[20] = this.RepriceDetailsModel.RepriceProduct21;
            strRepricedetails[21] = this.RepriceDetailsModel.RepriceProduct22;
            strRepricedetails[22] = this.RepriceDetailsModel.RepriceProduct23;
            strRepricedetails[23] = this.RepriceDetailsModel.RepriceProduct24;
            strRepricedetails[24] = this.RepriceDetailsModel.RepriceProduct25;
            strRepricedetails[25] = this.RepriceDetailsModel.RepriceProduct26;
            strRepricedetails[26] = this.RepriceDetailsModel.RepriceProduct27;
            strRepricedetails[27] = this.RepriceDetailsModel.RepriceProduct28;
            strRepricedetails[28] = this.RepriceDetailsModel.RepriceProduct29;
            strRepricedetails[29] = this.RepriceDetailsModel.RepriceProduct30;
            strRepricedetails[30] = this.RepriceDetailsModel.RepriceProduct31;
            strRepricedetails[31] = this.RepriceDetailsModel.RepriceProduct32;
            strRepricedetails[32] = this.RepriceDetailsModel.RepriceProduct33;
            strRepricedetails[33] = this.RepriceDetailsModel.RepriceProduct34;
            strRepricedetails[34] = this.RepriceDetailsModel.RepriceProduct35;
            strRepricedetails[35] = this.RepriceDetailsModel.RepriceProduct36;
            strRepricedetails[36] = this.RepriceDetailsModel.RepriceProduct37;
            strRepricedetails[37] = this.RepriceDetailsModel.RepriceProduct38;
            strRepricedetails[38] = this.RepriceDetailsModel.RepriceProduct39;
            strRepricedetails[39] = this.RepriceDetailsModel.RepriceProduct40;
            strRepricedetails[40] = this.RepriceDetailsModel.RepriceProduct41;
            strRepricedetails[41] = this.RepriceDetailsModel.RepriceProduct42;
            strRepricedetails[42] = this.RepriceDetailsModel.RepriceProduct43;
            strRepricedetails[43] = this.RepriceDetailsModel.RepriceProduct44;
            strRepricedetails[44] = this.RepriceDetailsModel.RepriceProduct45;
            strRepricedetails[45] = this.RepriceDetailsModel.RepriceProduct46;
            strRepricedetails[46] = this.RepriceDetailsModel.RepriceProduct47;
            strRepricedetails[47] = this.RepriceDetailsModel.RepriceProduct48;
            strRepricedetails[48] = this.RepriceDetailsModel.RepriceProduct49;
            strRepricedetails[49] = this.RepriceDetailsModel.RepriceProduct50;
            strRepricedetails[50] = this.RepriceDetailsModel.RepriceProduct51;
            strRepricedetails[51] = this.RepriceDetailsModel.RepriceProduct52;
            strRepricedetails[52] = this.RepriceDetailsModel.RepriceProduct53;
            strRepricedetails[53] = this.RepriceDetailsModel.RepriceProduct54;
            strRepricedetails[54] = this.RepriceDetailsModel.RepriceProduct55;
            strRepricedetails[55] = this.RepriceDetailsModel.RepriceProduct56;
            strRepricedetails[56] = this.RepriceDetailsModel.RepriceProduct57;
            strRepricedetails[57] = this.RepriceDetailsModel.RepriceProduct58;
            strRepricedetails[58] = this.RepriceDetailsModel.RepriceProduct59;
            strRepricedetails[59] = this.RepriceDetailsModel.RepriceProduct60;
            strRepricedetails[60] = this.RepriceDetailsModel.RepriceProduct61;
            strRepricedetails[61] = this.RepriceDetailsModel.RepriceProduct62;
            strRepricedetails[62] = this.RepriceDetailsModel.RepriceProduct63;
            strRepricedetails[63] = this.RepriceDetailsModel.RepriceProduct64;
            strRepricedetails[64] = this.RepriceDetailsModel.RepriceProduct65;
            strRepricedetails[65] = this.RepriceDetailsModel.RepriceProduct66;
            strRepricedetails[66] = this.RepriceDetailsModel.RepriceProduct67;
            strRepricedetails[67] = this.RepriceDetailsModel.RepriceProduct68;
            strRepricedetails[68] = this.RepriceDetailsModel.RepriceProduct69;
            strRepricedetails[69] = this.RepriceDetailsModel.RepriceProduct70;
            strRepricedetails[70] = this.RepriceDetailsModel.RepriceProduct71;
            strRepricedetails[71] = this.RepriceDetailsModel.RepriceProduct72;
            strRepricedetails[72] = this.RepriceDetailsModel.RepriceProduct73;
            strRepricedetails[73] = this.RepriceDetailsModel.RepriceProduct74;
            strRepricedetails[74] = this.RepriceDetailsModel.RepriceProduct75;
            strRepricedetails[75] = this.RepriceDetailsModel.RepriceProduct76;
            strRepricedetails[76] = this.RepriceDetailsModel.RepriceProduct77;
            strRepricedetails[77] = this.RepriceDetailsModel.RepriceProduct78;
            strRepricedetails[78] = this.RepriceDetailsModel.RepriceProduct79;
            strRepricedetails[79] = this.RepriceDetailsModel.RepriceProduct80;
            strRepricedetails[80] = this.RepriceDetailsModel.RepriceProduct81;
            strRepricedetails[81] = this.RepriceDetailsModel.RepriceProduct82;
            strRepricedetails[82] = this.RepriceDetailsModel.RepriceProduct83;
            strRepricedetails[83] = this.RepriceDetailsModel.RepriceProduct84;
            strRepricedetails[84] = this.RepriceDetailsModel.RepriceProduct85;
            strRepricedetails[85] = this.RepriceDetailsModel.RepriceProduct86;
            strRepricedetails[86] = this.RepriceDetailsModel.RepriceProduct87;
            strRepricedetails[87] = this.RepriceDetailsModel.RepriceProduct88;
            strRepricedetails[88] = this.RepriceDetailsModel.RepriceProduct89;
            strRepricedetails[89] = this.RepriceDetailsModel.RepriceProduct90;
            strRepricedetails[90] = this.RepriceDetailsModel.RepriceProduct91;
            strRepricedetails[91] = this.RepriceDetailsModel.RepriceProduct92;
            strRepricedetails[92] = this.RepriceDetailsModel.RepriceProduct93;
            strRepricedetails[93] = this.RepriceDetailsModel.RepriceProduct94;
            strRepricedetails[94] = this.RepriceDetailsModel.RepriceProduct95;
            strRepricedetails[95] = this.RepriceDetailsModel.RepriceProduct96;
            strRepricedetails[96] = this.RepriceDetailsModel.RepriceProduct97;
            strRepricedetails[97] = this.RepriceDetailsModel.RepriceProduct98;
            strRepricedetails[98] = this.RepriceDetailsModel.RepriceProduct99;
            strRepricedetails[99] = this.RepriceDetailsModel.RepriceProduct100;
            strRepricedetails[100] = this.RepriceDetailsModel.RepriceProduct101;
            strRepricedetails[101] = this.RepriceDetailsModel.RepriceProduct102;
            strRepricedetails[102] = this.RepriceDetailsModel.RepriceProduct103;
            strRepricedetails[103] = this.RepriceDetailsModel.RepriceProduct104;
            strRepricedetails[104] = this.RepriceDetailsModel.RepriceProduct105;
            strRepricedetails[105] = this.RepriceDetailsModel.RepriceProduct106;
            strRepricedetails[106] = this.RepriceDetailsModel.RepriceProduct107;
            strRepricedetails[107] = this.RepriceDetailsModel.RepriceProduct108;
            strRepricedetails[108] = this.RepriceDetailsModel.RepriceProduct109;
            strRepricedetails[109] = this.RepriceDetailsModel.RepriceProduct110;
            strRepricedetails[110] = this.RepriceDetailsModel.RepriceProduct111;
            strRepricedetails[111] = this.RepriceDetailsModel.RepriceProduct112;
            strRepricedetails[112] = this.RepriceDetailsModel.RepriceProduct113;
            strRepricedetails[113] = this.RepriceDetailsModel.RepriceProduct114;
            strRepricedetails[114] = this.RepriceDetailsModel.RepriceProduct115;
            strRepricedetails[115] = this.RepriceDetailsModel.RepriceProduct116;
            strRepricedetails[116] = this.RepriceDetailsModel.RepriceProduct117;
            strRepricedetails[117] = this.RepriceDetailsModel.RepriceProduct118;
            strRepricedetails[118] = this.RepriceDetailsModel.RepriceProduct119;
            strRepricedetails[119] = this.RepriceDetailsModel.RepriceProduct120;
            strRepricedetails[120] = this.RepriceDetailsModel.RepriceProduct121;
            strRepricedetails[121] = this.RepriceDetailsModel.RepriceProduct122;
            strRepricedetails[122] = this.RepriceDetailsModel.RepriceProduct123;
            strRepricedetails[123] = this.RepriceDetailsModel.RepriceProduct124;
            strRepricedetails[124] = this.RepriceDetailsModel.RepriceProduct125;
            strRepricedetails[125] = this.RepriceDetailsModel.RepriceProduct126;
            strRepricedetails[126] = this.RepriceDetailsModel.RepriceProduct127;
            strRepricedetails[127] = this.RepriceDetailsModel.RepriceProduct128;
            strRepricedetails[128] = this.RepriceDetailsModel.RepriceProduct129;
            strRepricedetails[129] = this.RepriceDetailsModel.RepriceProduct130;
            strRepricedetails[130] = this.RepriceDetailsModel.RepriceProduct131;
            strRepricedetails[131] = this.RepriceDetailsModel.RepriceProduct132;
            strRepricedetails[132] = this.RepriceDetailsModel.RepriceProduct133;
            strRepricedetails[133] = this.RepriceDetailsModel.RepriceProduct134;
            strRepricedetails[134] = this.RepriceDetailsModel.RepriceProduct135;
            strRepricedetails[135] = this.RepriceDetailsModel.RepriceProduct136;
            strRepricedetails[136] = this.RepriceDetailsModel.RepriceProduct137;
            strRepricedetails[137] = this.RepriceDetailsModel.RepriceProduct138;
            strRepricedetails[138] = this.RepriceDetailsModel.RepriceProduct139;
            strRepricedetails[139] = this.RepriceDetailsModel.RepriceProduct140;
            strRepricedetails[140] = this.RepriceDetailsModel.RepriceProduct141;
            strRepricedetails[141] = this.RepriceDetailsModel.RepriceProduct142;
            strRepricedetails[142] = this.RepriceDetailsModel.RepriceProduct143;
            strRepricedetails[143] = this.RepriceDetailsModel.RepriceProduct144;
            strRepricedetails[144] = this.RepriceDetailsModel.RepriceProduct145;
            strRepricedetails[145] = this.RepriceDetailsModel.RepriceProduct146;
            strRepricedetails[146] = this.RepriceDetailsModel.RepriceProduct147;
            strRepricedetails[147] = this.RepriceDetailsModel.RepriceProduct148;
            strRepricedetails[148] = this.RepriceDetailsModel.RepriceProduct149;
            strRepricedetails[149] = this.RepriceDetailsModel.RepriceProduct150;
            // Start of range: the date is reparsed and reformatted with the MM/dd/yyyy short
            // pattern set in the constructor, then the literal text " 00:01 AM" is appended, e.g.
            // month 1, day 2 becomes "01/02/yyyy 00:01 AM" with the year filled in.
            strRepricedetails[150] = Convert.ToDateTime(this.RepriceDetailsModel.RepriceFromDate).ToShortDateString() + " 00:01 AM";
            // End of range: same formatting with " 11:59 PM" appended, so a one-day range carries
            // that day's 00:01 AM and 11:59 PM texts.
            strRepricedetails[151] = Convert.ToDateTime(this.RepriceDetailsModel.RepriceToDate).ToShortDateString() + " 11:59 PM";
            // The parameter, which hides the field of the same name inside this method, is the
            // trimmed list passed in by RepriceExecuted.
            strRepricedetails[152] = sSiteNumber;
            // Fixed literal sent in the last slot.
            strRepricedetails[153] = "sysadmin";
            // A new data-layer object per call, as in the other methods of this class.
            Cards objCards = new Cards();
            // Convert.ToString turns a null object into an empty string, so RepriceExecuted always
            // has a non-null string to compare.
            return Convert.ToString(objCards.CardRepriceTrans(strRepricedetails));
        }

        /// <summary>
        /// Raised by InvokePropertyChanged for each bindable property of this class.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Implements Delegate Dlg 
        /// </summary>
        /// <returns>bool</returns>
        public delegate bool dlgFocus();

        /// <summary>
        /// Declaration of the focus delegate.
        /// </summary>
        public dlgFocus Focus;

        /// <summary>
        /// Checks for subscribers first, so raising with no listeners does nothing. The name string
        /// must match the property name exactly, or bound controls will not refresh.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // The sender is this view model and the event args carry only the property name.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
