/*
 * Backs a WPF pricing screen. It loads the list of price zones into a searchable grid, and when a
 * zone is selected it loads that zone's send-status history and up to 150 product names and prices
 * into PricingDetailsModel for editing. Choosing a search type or typing a filter narrows the zone
 * list, starting from the unfiltered copy in temppricingdatacollection, and clears any selection
 * and loaded prices. Saving compares the edited prices with the snapshot in dtPricingOldData,
 * packs them into one comma-separated string with a T or F suffix on each price, and writes it
 * through the Admin layer. Sending asks the Site layer for the zone's site status and, depending
 * on the returned code, files a manual price request. The view must assign ValidateView before
 * saving, and several public static flags record save and validation state.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.Generic;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.Data;
using PhoenixSQL.Properties;
using System.Windows;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Every bindable setter raises PropertyChanged through InvokePropertyChanged so the view
    /// refreshes. The details object PricingDetailsModel must exist before any filtering or
    /// loading, because nearly every path writes flags or fields on it.
    /// </summary>
    class PricingDetailsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field of PricingDetailsModel, the single details object. Loading, clearing,
        /// saving and sending all rewrite its ProductName and Price fields and its ISStatus,
        /// ISEditPriceVisibile and ISSaveEnable flags.
        /// </summary>
        private PricingDetailsModel Pricing_Data;
        /// <summary>
        /// Backing field of the zone row selected in the grid. Null means no zone is selected, and
        /// SendExecuted and SaveExecuted both stop with a warning in that case.
        /// </summary>
        private PricingDetailsModel SelectedPricing_Data;
        /// <summary>
        /// Set to true at the end of a constructor run that got past every earlier step. Because it
        /// is static it stays true for any later instance, and nothing in this class sets it back
        /// to false.
        /// </summary>
        public static bool isInitilizePriceZoneConfigViewModel = false;
        /// <summary>
        /// The view assigns a method of this shape to check its inputs. SaveExecuted and
        /// CommandExecute call ValidateView without a null check, so if nothing is assigned the
        /// call throws and the surrounding catch only logs the exception.
        /// </summary>
        public delegate bool dlgValidateView();
        public dlgValidateView ValidateView;
        /// <summary>
        /// Rows from the zone query. Each returned table replaces this list, so after
        /// GetPriceZoneData only the rows of the last table remain.
        /// </summary>
        private List<DataRow> PricinginfoList;
        /// <summary>
        /// Shared scratch data set. GetPriceZoneStatusData and GetPriceZoneConfigurationData both
        /// overwrite it, so after a zone is selected it holds the configuration result rather than
        /// the status result.
        /// </summary>
        DataSet ds;

        /// <summary>
        /// Command objects created lazily by the SavePriceZoneConfigCommand and
        /// SendPriceZoneConfigCommand getters and then cached, so every later read returns the same
        /// instance.
        /// </summary>
        private DelegateCommand savePriceZoneConfigCommand;
        private DelegateCommand sendPriceZoneConfigCommand;
        /// <summary>
        /// Backing field of SelectedSearchType. Its SearchType text decides which zone column
        /// filterPricingdetails matches against.
        /// </summary>
        private PricingDetailsModel SelectedPricing_SearchType;
        /// <summary>
        /// Snapshot of the first table loaded for the selected zone.
        /// InsertPriceZoneConfigurationInfo compares edited prices with it row by row, by position.
        /// It is static, so all instances share one snapshot and the zone loaded most recently in
        /// any instance is the baseline.
        /// </summary>
        private static DataTable dtPricingOldData;
        /// <summary>
        /// The three search-type entries built in GetPriceZoneData, in the fixed order zone id,
        /// zone name, members.
        /// </summary>
        private List<PricingDetailsModel> Pricing_searchType;
        /// <summary>
        /// The filtered list shown in the zone grid. filterPricingdetails replaces it with a new
        /// list on each filter change, while temppricingdatacollection keeps the full set that each
        /// filter starts from.
        /// </summary>
        private List<PricingDetailsModel> priceZoneDataCollection;
        /// <summary>
        /// Unfiltered list of every loaded zone. Every filter starts from it, so if a filtered list
        /// were stored here, later searches could only narrow the set and never widen it again.
        /// </summary>
        private List<PricingDetailsModel> temppricingdatacollection;
        private PageNamesModel Page_Data;
        /// <summary>
        /// Status-bar holder obtained from TotalNoOfRecordCount.GetInstance(). GetPriceZoneData and
        /// filterPricingdetails write the record-count message and the page name into it.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Public static save flag shared by all instances. Every assignment in this class sets it
        /// to true: selecting a zone, changing the filter, sending, a save attempted with no zone,
        /// and a successful save.
        /// </summary>
        public static bool isPriceZoneConfigDetailsSaved = true;
        /// <summary>
        /// Public static flag. It is set true when a save is attempted with no zone selected or
        /// ValidateView rejects the input, and set false only after a successful insert.
        /// </summary>
        public static bool isPriceZoneConfigValidationsFailed = false;

      

        /// <summary>
        /// The two model objects are built first because GetPriceZoneData reads
        /// PageNamesModel.NoofRecords and, through SelectedSearchType, writes to
        /// PricingDetailsModel. Any exception is logged and leaves the instance partly set up
        /// instead of failing construction.
        /// </summary>
        public PricingDetailsViewModel()
        {
            try
            {
                // Must come before GetPriceZoneData. Setting SelectedSearchType there runs the
                // SearchFilter setter, which calls ClearPrices and sets ISSaveEnable on this
                // object; without it those writes would throw.
                PricingDetailsModel = new PricingDetailsModel();
                // Must also come before GetPriceZoneData, which builds the record-count text from
                // NoofRecords and the page name from Pricing.
                PageNamesModel = new PageNamesModel();
                // Loads every zone and then selects the first search type, which runs
                // filterPricingdetails with an empty filter. StartsWith("") is true for any
                // string, so priceZoneDataCollection comes back as a new list holding every zone.
                GetPriceZoneData();
                temppricingdatacollection = new List<PricingDetailsModel>();
                // After the empty-filter pass, priceZoneDataCollection holds every loaded zone.
                // Pointing temppricingdatacollection at that same list keeps the complete set as
                // the source for later filters, and each later filter builds a separate list.
                temppricingdatacollection = priceZoneDataCollection;
                // Price editing starts visible. The send paths hide it when they switch the
                // details into status mode.
                PricingDetailsModel.ISEditPriceVisibile = true;
                // Copies the flag from Is150ProductSelected into IsReprice150Products. If the
                // lookup throws, the catch below logs it and isInitilizePriceZoneConfigViewModel
                // is not set.
                bool Is150Product = Is150ProductSelected();
                if (Is150Product == true)
                    PricingDetailsModel.IsReprice150Products = true;
                else
                    PricingDetailsModel.IsReprice150Products = false;

                // Reached only when every step above succeeded, because any exception jumps
                // straight to the catch.
                isInitilizePriceZoneConfigViewModel = true;
            }
            catch (Exception ex)
            {
                // Logs the exception under this class and constructor name, passing the trailing 8
                // unchanged.
                ExceptionLogging.SaveExceptionToLogXML(ex, "PricingDetailsViewModel", "PricingDetailsViewModel()", 8);
            }
        }

        //Page name merge
        public PageNamesModel PageNamesModel
        {
            // PageNamesModel supplies the NoofRecords prefix and the Pricing page name written
            // into the status-bar holder.
            get
            {
                return Page_Data;
            }
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
        }

        /// <summary>
        /// Bound to the zone grid. filterPricingdetails writes the backing field directly, so the
        /// SearchFilter setter raises this property's change itself once filtering is done.
        /// </summary>
        public List<PricingDetailsModel> PriceZoneDataCollection
        {
            get
            {
                return priceZoneDataCollection;
            }
            set
            {
                priceZoneDataCollection = value;
                InvokePropertyChanged("PriceZoneDataCollection");
            }
        }

        /// <summary>
        /// Exposes the unfiltered zone list. Assigning a different list here changes what every
        /// later filter searches.
        /// </summary>
        public List<PricingDetailsModel> TempPricingDataCollection
        {
            get
            {
                return temppricingdatacollection;
            }
            set
            {
                temppricingdatacollection = value;
                InvokePropertyChanged("TempPricingDataCollection");
            }
        }

        /// <summary>
        /// Bound list of search types for the search-type selector. Its entries carry only a
        /// SearchType value.
        /// </summary>
        public List<PricingDetailsModel> PricingSearchType
        {
            get
            {
                return Pricing_searchType;
            }
            set
            {
                Pricing_searchType = value;
                InvokePropertyChanged("PricingSearchType");
            }
        }

        /// <summary>
        /// Assigning a new object rebinds every details field at once. Most code in this class
        /// instead changes fields on the current instance.
        /// </summary>
        public PricingDetailsModel PricingDetailsModel
        {
            get
            {
                return Pricing_Data;
            }
            set
            {
                Pricing_Data = value;
                InvokePropertyChanged("PricingDetailsModel");
            }
        }

        /// <summary>
        /// Selecting a zone loads its status history first and its configuration second, then
        /// resets the save state, because the details now show values just read from the database.
        /// </summary>
        public PricingDetailsModel SelectedPricingDataCollection
        {
            get
            {
                return SelectedPricing_Data;
            }
            set
            {
                try
                {
                    SelectedPricing_Data = value;

                    // Null comes from deselection, including when the SearchFilter setter clears
                    // the selection. In that case nothing is loaded and only the change
                    // notification is raised.
                    if (SelectedPricing_Data != null)
                    {
                        // Both loads overwrite ds. The configuration load also replaces the static
                        // dtPricingOldData baseline, which the next save compares against.
                        GetPriceZoneStatusData(SelectedPricing_Data.ListPriceZoneID);
                        GetPriceZoneConfigurationData(SelectedPricing_Data.ListPriceZoneID);
                        // Freshly loaded prices match the baseline, so saving is disabled and the
                        // page counts as saved until the user edits something.
                        PricingDetailsModel.ISSaveEnable = false;
                        isPriceZoneConfigDetailsSaved = true;
                    }
                    // If either load throws, this line is skipped. The backing field already holds
                    // the new selection, but the view receives no change notice for it.
                    InvokePropertyChanged("SelectedPricingDataCollection");
                }
                catch (Exception ex)
                {
                    // Exceptions from either load end here and are only logged. One example is a
                    // configuration table that has rows but fewer than 150.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "PricingDetailsViewModel", "SelectedPricingDataCollection", 8);
                }
            }
        }

        /// <summary>
        /// Bound to the search-type selector.
        /// </summary>
        public PricingDetailsModel SelectedSearchType
        {
            get
            {
                return SelectedPricing_SearchType;
            }
            set
            {
                SelectedPricing_SearchType = value;

                // Setting SearchFilter to empty re-runs the filter under the new type, which lists
                // every zone because the prefix is empty, and clears the selection and loaded
                // prices. The backing field must be assigned first, because filterPricingdetails
                // reads SelectedSearchType.
                SearchFilter = "";
                PricingDetailsModel.ISSaveEnable = false;
                InvokePropertyChanged("SelectedSearchType");
            }
        }

        private DataTable _manualDataTable;
        /// <summary>
        /// Bound to the second grid, which holds the selected zone's send-status rows. Null empties
        /// that grid.
        /// </summary>
        public DataTable PriceZoneStatusDataCollection
        {
            get { return _manualDataTable; }
            set
            {
                _manualDataTable = value;
                InvokePropertyChanged("PriceZoneStatusDataCollection");
            }
        }

        private string Pricing_Search;
        /// <summary>
        /// Typing a filter narrows the zone grid and drops the selected zone, because the details
        /// shown may belong to a zone that is no longer listed.
        /// </summary>
        public string SearchFilter
        {
            get
            {
                return Pricing_Search;
            }
            set
            {
                try
                {
                    Pricing_Search = value;

                    // Filters first, so the grid notification below reports the new list.
                    filterPricingdetails(Pricing_Search);
                   
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("PriceZoneDataCollection");
                    // Order matters here. The status grid and prices are cleared first, then the
                    // zone is deselected through the property; setting it to null skips both loads
                    // in that setter.
                    if (PriceZoneStatusDataCollection != null)
                    {
                        PriceZoneStatusDataCollection = null;
                    }
                    ClearPrices();
                    if (SelectedPricingDataCollection != null)
                    {
                        SelectedPricingDataCollection = null;
                    }
                    // With no zone selected there is nothing unsaved, so the saved flag is reset
                    // and saving is disabled.
                    isPriceZoneConfigDetailsSaved = true;
                    PricingDetailsModel.ISSaveEnable = false;
                }
                catch (Exception ex)
                {
                    // A null filter or a null SelectedSearchType throws inside
                    // filterPricingdetails and is only logged here. The backing field keeps the
                    // new text, but the grid notice and the resets above are skipped.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "PricingDetailsViewModel", "SearchFilter", 8);
                }
            }
        }

        #region Priority 7: Controls found in the Pricing Details View.     

        /// <summary>
        /// Created on first read and cached, so the view binds to one command object. The command
        /// runs SaveExecuted.
        /// </summary>
        public ICommand SavePriceZoneConfigCommand
        {
            get
            {
                if (savePriceZoneConfigCommand == null)
                    savePriceZoneConfigCommand = new DelegateCommand(SaveExecuted);
                return savePriceZoneConfigCommand;
            }
        }

        /// <summary>
        /// Cached the same way as the save command; this one runs SendExecuted.
        /// </summary>
        public ICommand SendPriceZoneConfigCommand
        {
            get
            {
                if (sendPriceZoneConfigCommand == null)
                    sendPriceZoneConfigCommand = new DelegateCommand(SendExecuted);
                return sendPriceZoneConfigCommand;
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the first cell of the first table from Cards.ProductEnabled has
        /// the exact text "True". For example, "true" gives false, and DBNull converts to an empty
        /// string and also gives false. An empty result set throws IndexOutOfRangeException, which
        /// reaches the constructor's catch.
        /// </summary>
        private bool Is150ProductSelected()
        {
            PhoenixNextGen.PhoenixCore.Cards objcard = new PhoenixNextGen.PhoenixCore.Cards();
            DataSet ds = objcard.ProductEnabled();
            if (ds.Tables[0].Rows[0][0] != null)
            {
                if (ds.Tables[0].Rows[0][0].ToString() != string.Empty)
                {
                    if (ds.Tables[0].Rows[0][0].ToString() == "True")
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Rebuilds priceZoneDataCollection from the full list by matching a prefix against the
        /// column chosen by SelectedSearchType. It then writes the match count into the status-bar
        /// text and into Publicvalues.PricingRecordCount.
        /// </summary>
        private void filterPricingdetails(string fstring)
        {
            string Swhere = string.Empty;
            List<PricingDetailsModel> ReturnList = new List<PricingDetailsModel>();
            // The search type is compared with resource strings, so the entries built in
            // GetPriceZoneData must use the same resources. A type matching none of the three
            // leaves ReturnList empty, and the grid then shows no zones.
            Swhere = SelectedSearchType.SearchType;
            if (Swhere == Resources.SitePriceZoneId)
            {
                // The zone id match is a case-sensitive prefix test. For example, the filter "1"
                // keeps the ids "1", "12" and "105" but not "21".
                ReturnList = temppricingdatacollection.Where(p => p.ListPriceZoneID.StartsWith(fstring)).ToList();

            }
            else if (Swhere == Resources.SitePriceZoneName)
            {
                // Name and member matches upper-case both sides first, so the filter "eas" matches
                // the name "Eastern".
                ReturnList = temppricingdatacollection.Where(p => p.ListPriceZoneName.ToUpper().StartsWith(fstring.ToUpper())).ToList();
            }

            else if (Swhere == Resources.SiteMembers)
            {
                ReturnList = temppricingdatacollection.Where(p => p.ListMembers.ToUpper().StartsWith(fstring.ToUpper())).ToList();
            }
            // Assigned to the field, not the property, so no change event fires here; the
            // SearchFilter setter raises it afterwards.
            priceZoneDataCollection = ReturnList;
            // The count is appended to the NoofRecords prefix. For example, 3 matches out of 10
            // zones gives that prefix followed by "3".
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + ReturnList.Count;
            Publicvalues.PricingRecordCount = objTotalNoOfRecordCount.statusMsg;

        }

        /// <summary>
        /// Needs a selected zone. Without one it leaves price editing visible, clears ISStatus and
        /// shows a warning. With a zone, SavemanualPriceZoneupdateRequest queries the sites' status
        /// and may file a manual request.
        /// </summary>
        private void SendExecuted()
        {
            try
            {
                if (SelectedPricingDataCollection == null)
                {
                    PricingDetailsModel.ISStatus = false;
                    PricingDetailsModel.ISEditPriceVisibile = true;

                    System.Windows.MessageBox.Show(Resources.PriceSelectPrice, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                SavemanualPriceZoneupdateRequest();
                // The page is marked saved whatever the request outcome was, including the
                // branches that only show a message.
                isPriceZoneConfigDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PricingDetailsViewModel", "SendExecuted()", 8);
            }
        }

        /// <summary>
        /// Runs through SavePriceZoneConfigCommand and has three outcomes: no zone selected,
        /// validation passed, or validation failed. Only a successful insert disables saving and
        /// clears the failed flag.
        /// </summary>
        public void SaveExecuted()
        {
            /////Saving prices for zones
            try
            {
                // With no zone selected, the save button stays enabled and the failure flag is
                // raised, so the user can pick a zone and try again.
                if (SelectedPricingDataCollection == null)
                {
                    PricingDetailsModel.ISStatus = false;
                    PricingDetailsModel.ISEditPriceVisibile = true;
                    isPriceZoneConfigValidationsFailed = true;
                    isPriceZoneConfigDetailsSaved = true;
                    PricingDetailsModel.ISSaveEnable = true;

                    System.Windows.MessageBox.Show(Resources.PriceSelectPrice, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else if (ValidateView())
                {
                    ////this funtion will update the changed price in to the database , if zone already saved means update to latest values
                    bool isInsertWorked = InsertPriceZoneConfigurationInfo();
                    // If InsertPriceZoneConfigurationInfo returns false, it has already shown its
                    // own message that no price changed, and none of the flags or grids change
                    // here.
                    if (isInsertWorked == true)
                    {
                        // Reloads the status grid so the zone's history reflects this save. The
                        // price fields keep the edited values that were just written.
                        GetPriceZoneStatusData(SelectedPricingDataCollection.ListPriceZoneID);
                        PricingDetailsModel.ISStatus = false;
                        PricingDetailsModel.ISEditPriceVisibile = true;

                       System.Windows.MessageBox.Show(Resources.UpdatedRecord, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                        isPriceZoneConfigDetailsSaved = true;
                        isPriceZoneConfigValidationsFailed = false;
                        PricingDetailsModel.ISSaveEnable = false;
                    }
                }
                else
                {   
                    // Validation failed, so the details stay editable and saving stays enabled,
                    // letting the user correct the input and save again.
                    PricingDetailsModel.ISEditPriceVisibile = true;
                    isPriceZoneConfigValidationsFailed = true;
                    PricingDetailsModel.ISSaveEnable = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from ValidateView, from the insert or from the database calls are
                // only logged, including the one thrown when no ValidateView handler is assigned.
                // Flags set before the exception keep their values.
                ExceptionLogging.SaveExceptionToLogXML(ex, "PricingDetailsViewModel", "SaveExecuted()", 8);
            }
        }

        /// <summary>
        /// Clears the status grid by passing "0", which GetPriceZoneStatusData treats as no zone,
        /// then blanks the price fields.
        /// </summary>
        private void LoadData()
        {
            ////this funtion will load the required result
            GetPriceZoneStatusData("0");
            ClearPrices();
        }

        /// <summary>
        /// Blanks only ProductName1 to 32 and Price1 to 32. Fields 33 to 150 keep whatever an
        /// earlier zone load put there.
        /// </summary>
        private void ClearPrices()
        {
            PricingDetailsModel.ProductName1 = "";
            PricingDetailsModel.ProductName2 = "";
            PricingDetailsModel.ProductName3 = "";
            PricingDetailsModel.ProductName4 = "";
            PricingDetailsModel.ProductName5 = "";
            PricingDetailsModel.ProductName6 = "";
            PricingDetailsModel.ProductName7 = "";
            PricingDetailsModel.ProductName8 = "";
            PricingDetailsModel.ProductName9 = "";
            PricingDetailsModel.ProductName10 = "";
            PricingDetailsModel.ProductName11 = "";
            PricingDetailsModel.ProductName12 = "";
            PricingDetailsModel.ProductName13 = "";
            PricingDetailsModel.ProductName14 = "";
            PricingDetailsModel.ProductName15 = "";
            PricingDetailsModel.ProductName16 = "";
            PricingDetailsModel.ProductName17 = "";
            PricingDetailsModel.ProductName18 = "";
            PricingDetailsModel.ProductName19 = "";
            PricingDetailsModel.ProductName20 = "";
            PricingDetailsModel.ProductName21 = "";
            PricingDetailsModel.ProductName22 = "";
            PricingDetailsModel.ProductName23 = "";
            PricingDetailsModel.ProductName24 = "";
            PricingDetailsModel.ProductName25 = "";
            PricingDetailsModel.ProductName26 = "";
            PricingDetailsModel.ProductName27 = "";
            PricingDetailsModel.ProductName28 = "";
            PricingDetailsModel.ProductName29 = "";
            PricingDetailsModel.ProductName30 = "";
            PricingDetailsModel.ProductName31 = "";
            PricingDetailsModel.ProductName32 = "";
            PricingDetailsModel.Price1 = "";
            PricingDetailsModel.Price2 = "";
            PricingDetailsModel.Price3 = "";
            PricingDetailsModel.Price4 = "";
            PricingDetailsModel.Price5 = "";
            PricingDetailsModel.Price6 = "";
            PricingDetailsModel.Price7 = "";
            PricingDetailsModel.Price8 = "";
            PricingDetailsModel.Price9 = "";
            PricingDetailsModel.Price10 = "";
            PricingDetailsModel.Price11 = "";
            PricingDetailsModel.Price12 = "";
            PricingDetailsModel.Price13 = "";
            PricingDetailsModel.Price14 = "";
            PricingDetailsModel.Price15 = "";
            PricingDetailsModel.Price16 = "";
            PricingDetailsModel.Price17 = "";
            PricingDetailsModel.Price18 = "";
            PricingDetailsModel.Price19 = "";
            PricingDetailsModel.Price20 = "";
            PricingDetailsModel.Price21 = "";
            PricingDetailsModel.Price22 = "";
            PricingDetailsModel.Price23 = "";
            PricingDetailsModel.Price24 = "";
            PricingDetailsModel.Price25 = "";
            PricingDetailsModel.Price26 = "";
            PricingDetailsModel.Price27 = "";
            PricingDetailsModel.Price28 = "";
            PricingDetailsModel.Price29 = "";
            PricingDetailsModel.Price30 = "";
            PricingDetailsModel.Price31 = "";
            PricingDetailsModel.Price32 = "";
        }

        //this is database function call class
        private bool InsertPriceZoneConfigurationInfo()
        {
            // Builds a two-column table, NewPriceValue and Flag, with one row per price field from
            // Price1 to Price150, so row i holds Price(i+1). That positional order must match the
            // row order of the configuration table saved in dtPricingOldData, because the two are
            // compared only by index. Flag stays empty until the comparison loop fills it.
            DataTable dt = new DataTable();
            DataColumn col = new DataColumn("NewPriceValue");
            dt.Columns.Add(col);
            DataColumn col1 = new DataColumn("Flag");
            dt.Columns.Add(col1);
            DataRow drnew = dt.NewRow();
            // Each price becomes its own row. Rows carry no key, so only the order in which they
            // are added ties them to the loaded configuration rows.
            drnew["NewPriceValue"] = PricingDetailsModel.Price1;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price2;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price3;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price4;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price5;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price6;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price7;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price8;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price9;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price10;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price11;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price12;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price13;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price14;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price15;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price16;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price17;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price18;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price19;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price20;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price21;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price22;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price23;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price24;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price25;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price26;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price27;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price28;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price29;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price30;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price31;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price32;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price33;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price34;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price35;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price36;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price37;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price38;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price39;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price40;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price41;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price42;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price43;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price44;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price45;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price46;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price47;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price48;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price49;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price50;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price51;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price52;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price53;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price54;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price55;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price56;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price57;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price58;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price59;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price60;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price61;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price62;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price63;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price64;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price65;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price66;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price67;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price68;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price69;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price70;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price71;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price72;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price73;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price74;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price75;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price76;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price77;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price78;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price79;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price80;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price81;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price82;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price83;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price84;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price85;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price86;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price87;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price88;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price89;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price90;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price91;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price92;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price93;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price94;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price95;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price96;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price97;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price98;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price99;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price100;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price101;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price102;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price103;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price104;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price105;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price106;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price107;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price108;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price109;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price110;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price111;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price112;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price113;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price114;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price115;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price116;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price117;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price118;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price119;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price120;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price121;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price122;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price123;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price124;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price125;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price126;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price127;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price128;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price129;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price130;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price131;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price132;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price133;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price134;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price135;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price136;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price137;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price138;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price139;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price140;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price141;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price142;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price143;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price144;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price145;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price146;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price147;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price148;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price149;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();
            drnew["NewPriceValue"] = PricingDetailsModel.Price150;
            dt.Rows.Add(drnew);
            drnew = dt.NewRow();

            // The baseline is the static snapshot from the most recent configuration load, so a
            // zone must have been loaded before saving; the loop reads its row count.
            DataTable dtold = dtPricingOldData;
            bool isChanged = false;
            // Walks the old rows by index, so the old table's row count sets the loop length. New
            // rows beyond that count keep an empty Flag and add an empty entry between commas in
            // the joined string.
            for (int i = 0; i < dtold.Rows.Count; i++)
            {
                // A plain string comparison. For example, an old "2.5" against a new "2.500"
                // counts as a change, while "2.500" against "2.500" does not.
                if (dtold.Rows[i][0].ToString() != dt.Rows[i][0].ToString())
                {
                    // A changed price is stored as its text with "T" appended, so "3.099" becomes
                    // "3.099T", and the whole save is marked as changed.
                    dt.Rows[i][1] = dt.Rows[i][0] + "T";
                    isChanged = true;
                }
                else if(dtold.Rows[i][2].ToString() == "T")
                {
                    // An unchanged price still gets "T", and still sets isChanged, when the third
                    // column of its old row holds "T". Every other unchanged price gets "F", so
                    // "2.500" becomes "2.500F".
                    dt.Rows[i][1] = dt.Rows[i][0] + "T";
                    isChanged = true;
                }
                else
                    dt.Rows[i][1] = dt.Rows[i][0] + "F";
            }

            // Joins all Flag values with commas, giving for example "3.099T,2.500F," and so on for
            // every row, then cuts off the trailing comma.
            String newprice = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                newprice = newprice + dt.Rows[i][1].ToString()+ ",";
            }
            // The loop adds a comma for each of the 150 rows, so this trim always runs. The check
            // only keeps Substring from being given a negative length.
            if (newprice != string.Empty)
                newprice = newprice.Substring(0, newprice.Length - 1);

            PhoenixNextGen.PhoenixCore.Site site = new PhoenixNextGen.PhoenixCore.Site();
            // Before writing, asks the Site layer about this zone and the packed string. A
            // positive number in the first cell of the first returned table stops the save.
            DataSet dsnew = site.CheckforNewPrice(SelectedPricingDataCollection.ListPriceZoneID, newprice);
            if (dsnew.Tables[0].Rows.Count > 0)
            {
                // Convert.ToInt16 throws on a non-numeric or empty cell, and the exception goes to
                // the caller's catch. An empty result table skips this check, and the save goes
                // ahead.
                if (Convert.ToInt16(dsnew.Tables[0].Rows[0][0].ToString()) > 0)
                {
                    System.Windows.MessageBox.Show("There is no new price changed for the zone to save the record.", Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    // Returning false makes SaveExecuted leave its flags and the status grid
                    // unchanged.
                    return false;
                }
            }
            PhoenixNextGen.PhoenixCore.Admin objadmin = new PhoenixNextGen.PhoenixCore.Admin();
            // Writes the packed prices, the overall isChanged flag and the zone id in one call.
            // Its result is not checked, so true is returned whenever this call does not throw.
            objadmin.UpdatePriceZone(newprice, isChanged, SelectedPricingDataCollection.ListPriceZoneID);
        
            return true;
        }

        //this is database function call class
        private void GetPriceZoneData()
        {
            //get the data to show in the grid
            priceZoneDataCollection = new List<PricingDetailsModel>();
            // Loads the zone rows from the Admin layer and maps each row to a PricingDetailsModel
            // holding only id, name and members. Convert.ToString turns DBNull into an empty
            // string, so the filters never get a null zone field.
            PricinginfoList = new List<DataRow>();
            PhoenixNextGen.PhoenixCore.Admin objadmin = new PhoenixNextGen.PhoenixCore.Admin();

            // Each returned table replaces PricinginfoList, so if more than one table comes back,
            // only the last table's rows become zones.
            foreach (DataTable dt in objadmin.GetPriceGroupInfo("Id", "Asc", "1").Tables)
            {
                PricinginfoList = dt.AsEnumerable().ToList();
            }
            if (PricinginfoList.Count > 0)
            {
                foreach (DataRow dr in PricinginfoList)
                {
                    priceZoneDataCollection.Add(new PricingDetailsModel()
                    {
                        ListPriceZoneID = Convert.ToString(dr["ID"]),
                        ListPriceZoneName = Convert.ToString(dr["ZoneName"]),
                        ListMembers = Convert.ToString(dr["Members"])
                    });
                }
                // Count message for the full list. For example, 10 zones gives the NoofRecords
                // prefix followed by "10"; the empty branch below appends "0" the same way.
                objTotalNoOfRecordCount.statusMsg=PageNamesModel.NoofRecords + priceZoneDataCollection.Count.ToString();
                PhoenixSQL.Data.Publicvalues.PricingRecordCount = objTotalNoOfRecordCount.statusMsg;
              
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
                PhoenixSQL.Data.Publicvalues.PricingRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            // Writes the page name into the shared status-bar holder next to the count.
            objTotalNoOfRecordCount.PageName = PageNamesModel.Pricing;
            temppricingdatacollection = new List<PricingDetailsModel>();
            // Both fields now refer to one list object. The filter pass run by the assignment
            // below replaces priceZoneDataCollection with a new list, so this one stays the full
            // source.
            temppricingdatacollection = priceZoneDataCollection;

            // The order of these entries decides the default, because FirstOrDefault below picks
            // the first one, the zone-id search.
            Pricing_searchType = new List<PricingDetailsModel>();
            Pricing_searchType.Add(new PricingDetailsModel() { SearchType = Resources.SitePriceZoneId });
            Pricing_searchType.Add(new PricingDetailsModel() { SearchType =  Resources.SitePriceZoneName});
            Pricing_searchType.Add(new PricingDetailsModel() { SearchType = Resources.SiteMembers });
            // Assigns through the property rather than the field, which triggers the SearchFilter
            // reset: it filters with an empty prefix and clears prices, so PricingDetailsModel
            // must already exist.
            SelectedSearchType = Pricing_searchType.FirstOrDefault();
        }

        //this is database function call class
        protected void GetPriceZoneStatusData(string zoneID)
        {
            //get the zone status data to show in the second grid
            if (zoneID != "0")
            {
                // Any id other than "0" is fetched from the Transactions layer. Only the first
                // returned table is shown, after rows whose REPRICE cell is empty are relabelled
                // "Not Sent".
                int TotalCount;
                PhoenixNextGen.PhoenixCore.Transactions objTransaction = new PhoenixNextGen.PhoenixCore.Transactions();
                ds = objTransaction.GetPriceZoneHistoryStatus(0, 200, out TotalCount, "1", zoneID);
                DataTable dt = ds.Tables[0];

                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["REPRICE"].ToString() == string.Empty || dr["REPRICE"].ToString() == "")
                    {
                        dr["REPRICE"] = "Not Sent";
                        // AcceptChanges right after the edit marks the row as unchanged again, so
                        // the table does not report the relabelling as a pending edit.
                        dr.AcceptChanges();
                    }
                }               
                dt.DefaultView.ToTable(true, new string[] { "SITEID", "DATE", "REPRICE" });
                // Assigning through the property raises the change event, so the second grid
                // rebinds to the relabelled table.
                PriceZoneStatusDataCollection = dt;
            }
            else
            {
                // The id "0" clears the status grid; LoadData relies on this branch.
                PriceZoneStatusDataCollection = null;
            }

        }

        //this a help function while the page intilially load according to the zone id the price need to display
        private void GetPriceZoneConfigurationData(string zoneID)
        {
            // Loads one row per product for the zone. Row i fills ProductName(i+1) and Price(i+1)
            // from its Description and PriceValue columns.
            PhoenixNextGen.PhoenixCore.Admin objadmin = new PhoenixNextGen.PhoenixCore.Admin();
            ds = objadmin.LoadPriceZoneConfigurationSetup(zoneID);
            // The snapshot is replaced before the row check, so even an empty result becomes the
            // baseline for the next save's comparison.
            dtPricingOldData = ds.Tables[0];
            // A non-empty table must have at least 150 rows. With fewer, an
            // IndexOutOfRangeException is thrown partway through, leaving earlier fields filled
            // and later ones holding the previous zone's values. An empty table skips the block
            // and leaves every field as it was.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {

                #region Priority 7: Controls found in the Pricing Details View

                /////final finishing of set the values
                PricingDetailsModel.ProductName1 = ds.Tables[0].Rows[0]["Description"].ToString();
                // Names are assigned by fixed row position, row 0 to ProductName1 through row 149
                // to ProductName150, so the row order of the result decides which name lands in
                // which field.
                PricingDetailsModel.ProductName2 = ds.Tables[0].Rows[1]["Description"].ToString();
                PricingDetailsModel.ProductName3 = ds.Tables[0].Rows[2]["Description"].ToString();
                PricingDetailsModel.ProductName4 = ds.Tables[0].Rows[3]["Description"].ToString();
                PricingDetailsModel.ProductName5 = ds.Tables[0].Rows[4]["Description"].ToString();
                PricingDetailsModel.ProductName6 = ds.Tables[0].Rows[5]["Description"].ToString();
                PricingDetailsModel.ProductName7 = ds.Tables[0].Rows[6]["Description"].ToString();
                PricingDetailsModel.ProductName8 = ds.Tables[0].Rows[7]["Description"].ToString();
                PricingDetailsModel.ProductName9 = ds.Tables[0].Rows[8]["Description"].ToString();
                PricingDetailsModel.ProductName10 = ds.Tables[0].Rows[9]["Description"].ToString();
                PricingDetailsModel.ProductName11 = ds.Tables[0].Rows[10]["Description"].ToString();
                PricingDetailsModel.ProductName12 = ds.Tables[0].Rows[11]["Description"].ToString();
                PricingDetailsModel.ProductName13 = ds.Tables[0].Rows[12]["Description"].ToString();
                PricingDetailsModel.ProductName14 = ds.Tables[0].Rows[13]["Description"].ToString();
                PricingDetailsModel.ProductName15 = ds.Tables[0].Rows[14]["Description"].ToString();
                PricingDetailsModel.ProductName16 = ds.Tables[0].Rows[15]["Description"].ToString();
                PricingDetailsModel.ProductName17 = ds.Tables[0].Rows[16]["Description"].ToString();
                PricingDetailsModel.ProductName18 = ds.Tables[0].Rows[17]["Description"].ToString();
                PricingDetailsModel.ProductName19 = ds.Tables[0].Rows[18]["Description"].ToString();
                PricingDetailsModel.ProductName20 = ds.Tables[0].Rows[19]["Description"].ToString();
                PricingDetailsModel.ProductName21 = ds.Tables[0].Rows[20]["Description"].ToString();
                PricingDetailsModel.ProductName22 = ds.Tables[0].Rows[21]["Description"].ToString();
                PricingDetailsModel.ProductName23 = ds.Tables[0].Rows[22]["Description"].ToString();
                PricingDetailsModel.ProductName24 = ds.Tables[0].Rows[23]["Description"].ToString();
                PricingDetailsModel.ProductName25 = ds.Tables[0].Rows[24]["Description"].ToString();
                PricingDetailsModel.ProductName26 = ds.Tables[0].Rows[25]["Description"].ToString();
                PricingDetailsModel.ProductName27 = ds.Tables[0].Rows[26]["Description"].ToString();
                PricingDetailsModel.ProductName28 = ds.Tables[0].Rows[27]["Description"].ToString();
                PricingDetailsModel.ProductName29 = ds.Tables[0].Rows[28]["Description"].ToString();
                PricingDetailsModel.ProductName30 = ds.Tables[0].Rows[29]["Description"].ToString();
                PricingDetailsModel.ProductName31 = ds.Tables[0].Rows[30]["Description"].ToString();
                PricingDetailsModel.ProductName32 = ds.Tables[0].Rows[31]["Description"].ToString();
                PricingDetailsModel.ProductName33 = ds.Tables[0].Rows[32]["Description"].ToString();
                PricingDetailsModel.ProductName34 = ds.Tables[0].Rows[33]["Description"].ToString();
                PricingDetailsModel.ProductName35 = ds.Tables[0].Rows[34]["Description"].ToString();
                PricingDetailsModel.ProductName36 = ds.Tables[0].Rows[35]["Description"].ToString();
                PricingDetailsModel.ProductName37 = ds.Tables[0].Rows[36]["Description"].ToString();
                PricingDetailsModel.ProductName38 = ds.Tables[0].Rows[37]["Description"].ToString();
                PricingDetailsModel.ProductName39 = ds.Tables[0].Rows[38]["Description"].ToString();
                PricingDetailsModel.ProductName40 = ds.Tables[0].Rows[39]["Description"].ToString();
                PricingDetailsModel.ProductName41 = ds.Tables[0].Rows[40]["Description"].ToString();
                PricingDetailsModel.ProductName42 = ds.Tables[0].Rows[41]["Description"].ToString();
                PricingDetailsModel.ProductName43 = ds.Tables[0].Rows[42]["Description"].ToString();
                PricingDetailsModel.ProductName44 = ds.Tables[0].Rows[43]["Description"].ToString();
                PricingDetailsModel.ProductName45 = ds.Tables[0].Rows[44]["Description"].ToString();
                PricingDetailsModel.ProductName46 = ds.Tables[0].Rows[45]["Description"].ToString();
                PricingDetailsModel.ProductName47 = ds.Tables[0].Rows[46]["Description"].ToString();
                PricingDetailsModel.ProductName48 = ds.Tables[0].Rows[47]["Description"].ToString();
                PricingDetailsModel.ProductName49 = ds.Tables[0].Rows[48]["Description"].ToString();
                PricingDetailsModel.ProductName50 = ds.Tables[0].Rows[49]["Description"].ToString();
                PricingDetailsModel.ProductName51 = ds.Tables[0].Rows[50]["Description"].ToString();
                PricingDetailsModel.ProductName52 = ds.Tables[0].Rows[51]["Description"].ToString();
                PricingDetailsModel.ProductName53 = ds.Tables[0].Rows[52]["Description"].ToString();
                PricingDetailsModel.ProductName54 = ds.Tables[0].Rows[53]["Description"].ToString();
                PricingDetailsModel.ProductName55 = ds.Tables[0].Rows[54]["Description"].ToString();
                PricingDetailsModel.ProductName56 = ds.Tables[0].Rows[55]["Description"].ToString();
                PricingDetailsModel.ProductName57 = ds.Tables[0].Rows[56]["Description"].ToString();
                PricingDetailsModel.ProductName58 = ds.Tables[0].Rows[57]["Description"].ToString();
                PricingDetailsModel.ProductName59 = ds.Tables[0].Rows[58]["Description"].ToString();
                PricingDetailsModel.ProductName60 = ds.Tables[0].Rows[59]["Description"].ToString();
                PricingDetailsModel.ProductName61 = ds.Tables[0].Rows[60]["Description"].ToString();
                PricingDetailsModel.ProductName62 = ds.Tables[0].Rows[61]["Description"].ToString();
                PricingDetailsModel.ProductName63 = ds.Tables[0].Rows[62]["Description"].ToString();
                PricingDetailsModel.ProductName64 = ds.Tables[0].Rows[63]["Description"].ToString();
                PricingDetailsModel.ProductName65 = ds.Tables[0].Rows[64]["Description"].ToString();
                PricingDetailsModel.ProductName66 = ds.Tables[0].Rows[65]["Description"].ToString();
                PricingDetailsModel.ProductName67 = ds.Tables[0].Rows[66]["Description"].ToString();
                PricingDetailsModel.ProductName68 = ds.Tables[0].Rows[67]["Description"].ToString();
                PricingDetailsModel.ProductName69 = ds.Tables[0].Rows[68]["Description"].ToString();
                PricingDetailsModel.ProductName70 = ds.Tables[0].Rows[69]["Description"].ToString();
                PricingDetailsModel.ProductName71 = ds.Tables[0].Rows[70]["Description"].ToString();
                PricingDetailsModel.ProductName72 = ds.Tables[0].Rows[71]["Description"].ToString();
                PricingDetailsModel.ProductName73 = ds.Tables[0].Rows[72]["Description"].ToString();
                PricingDetailsModel.ProductName74 = ds.Tables[0].Rows[73]["Description"].ToString();
                PricingDetailsModel.ProductName75 = ds.Tables[0].Rows[74]["Description"].ToString();
                PricingDetailsModel.ProductName76 = ds.Tables[0].Rows[75]["Description"].ToString();
                PricingDetailsModel.ProductName77 = ds.Tables[0].Rows[76]["Description"].ToString();
                PricingDetailsModel.ProductName78 = ds.Tables[0].Rows[77]["Description"].ToString();
                PricingDetailsModel.ProductName79 = ds.Tables[0].Rows[78]["Description"].ToString();
                PricingDetailsModel.ProductName80 = ds.Tables[0].Rows[79]["Description"].ToString();
                PricingDetailsModel.ProductName81 = ds.Tables[0].Rows[80]["Description"].ToString();
                PricingDetailsModel.ProductName82 = ds.Tables[0].Rows[81]["Description"].ToString();
                PricingDetailsModel.ProductName83 = ds.Tables[0].Rows[82]["Description"].ToString();
                PricingDetailsModel.ProductName84 = ds.Tables[0].Rows[83]["Description"].ToString();
                PricingDetailsModel.ProductName85 = ds.Tables[0].Rows[84]["Description"].ToString();
                PricingDetailsModel.ProductName86 = ds.Tables[0].Rows[85]["Description"].ToString();
                PricingDetailsModel.ProductName87 = ds.Tables[0].Rows[86]["Description"].ToString();
                PricingDetailsModel.ProductName88 = ds.Tables[0].Rows[87]["Description"].ToString();
                PricingDetailsModel.ProductName89 = ds.Tables[0].Rows[88]["Description"].ToString();
                PricingDetailsModel.ProductName90 = ds.Tables[0].Rows[89]["Description"].ToString();
                PricingDetailsModel.ProductName91 = ds.Tables[0].Rows[90]["Description"].ToString();
                PricingDetailsModel.ProductName92 = ds.Tables[0].Rows[91]["Description"].ToString();
                PricingDetailsModel.ProductName93 = ds.Tables[0].Rows[92]["Description"].ToString();
                PricingDetailsModel.ProductName94 = ds.Tables[0].Rows[93]["Description"].ToString();
                PricingDetailsModel.ProductName95 = ds.Tables[0].Rows[94]["Description"].ToString();
                PricingDetailsModel.ProductName96 = ds.Tables[0].Rows[95]["Description"].ToString();
                PricingDetailsModel.ProductName97 = ds.Tables[0].Rows[96]["Description"].ToString();
                PricingDetailsModel.ProductName98 = ds.Tables[0].Rows[97]["Description"].ToString();
                PricingDetailsModel.ProductName99 = ds.Tables[0].Rows[98]["Description"].ToString();
                PricingDetailsModel.ProductName100 = ds.Tables[0].Rows[99]["Description"].ToString();
                PricingDetailsModel.ProductName101 = ds.Tables[0].Rows[100]["Description"].ToString();
                PricingDetailsModel.ProductName102 = ds.Tables[0].Rows[101]["Description"].ToString();
                PricingDetailsModel.ProductName103 = ds.Tables[0].Rows[102]["Description"].ToString();
                PricingDetailsModel.ProductName104 = ds.Tables[0].Rows[103]["Description"].ToString();
                PricingDetailsModel.ProductName105 = ds.Tables[0].Rows[104]["Description"].ToString();
                PricingDetailsModel.ProductName106 = ds.Tables[0].Rows[105]["Description"].ToString();
                PricingDetailsModel.ProductName107 = ds.Tables[0].Rows[106]["Description"].ToString();
                PricingDetailsModel.ProductName108 = ds.Tables[0].Rows[107]["Description"].ToString();
                PricingDetailsModel.ProductName109 = ds.Tables[0].Rows[108]["Description"].ToString();
                PricingDetailsModel.ProductName110 = ds.Tables[0].Rows[109]["Description"].ToString();
                PricingDetailsModel.ProductName111 = ds.Tables[0].Rows[110]["Description"].ToString();
                PricingDetailsModel.ProductName112 = ds.Tables[0].Rows[111]["Description"].ToString();
                PricingDetailsModel.ProductName113 = ds.Tables[0].Rows[112]["Description"].ToString();
                PricingDetailsModel.ProductName114 = ds.Tables[0].Rows[113]["Description"].ToString();
                PricingDetailsModel.ProductName115 = ds.Tables[0].Rows[114]["Description"].ToString();
                PricingDetailsModel.ProductName116 = ds.Tables[0].Rows[115]["Description"].ToString();
                PricingDetailsModel.ProductName117 = ds.Tables[0].Rows[116]["Description"].ToString();
                PricingDetailsModel.ProductName118 = ds.Tables[0].Rows[117]["Description"].ToString();
                PricingDetailsModel.ProductName119 = ds.Tables[0].Rows[118]["Description"].ToString();
                PricingDetailsModel.ProductName120 = ds.Tables[0].Rows[119]["Description"].ToString();
                PricingDetailsModel.ProductName121 = ds.Tables[0].Rows[120]["Description"].ToString();
                PricingDetailsModel.ProductName122 = ds.Tables[0].Rows[121]["Description"].ToString();
                PricingDetailsModel.ProductName123 = ds.Tables[0].Rows[122]["Description"].ToString();
                PricingDetailsModel.ProductName124 = ds.Tables[0].Rows[123]["Description"].ToString();
                PricingDetailsModel.ProductName125 = ds.Tables[0].Rows[124]["Description"].ToString();
                PricingDetailsModel.ProductName126 = ds.Tables[0].Rows[125]["Description"].ToString();
                PricingDetailsModel.ProductName127 = ds.Tables[0].Rows[126]["Description"].ToString();
                PricingDetailsModel.ProductName128 = ds.Tables[0].Rows[127]["Description"].ToString();
                PricingDetailsModel.ProductName129 = ds.Tables[0].Rows[128]["Description"].ToString();
                PricingDetailsModel.ProductName130 = ds.Tables[0].Rows[129]["Description"].ToString();
                PricingDetailsModel.ProductName131 = ds.Tables[0].Rows[130]["Description"].ToString();
                PricingDetailsModel.ProductName132 = ds.Tables[0].Rows[131]["Description"].ToString();
                PricingDetailsModel.ProductName133 = ds.Tables[0].Rows[132]["Description"].ToString();
                PricingDetailsModel.ProductName134 = ds.Tables[0].Rows[133]["Description"].ToString();
                PricingDetailsModel.ProductName135 = ds.Tables[0].Rows[134]["Description"].ToString();
                PricingDetailsModel.ProductName136 = ds.Tables[0].Rows[135]["Description"].ToString();
                PricingDetailsModel.ProductName137 = ds.Tables[0].Rows[136]["Description"].ToString();
                PricingDetailsModel.ProductName138 = ds.Tables[0].Rows[137]["Description"].ToString();
                PricingDetailsModel.ProductName139 = ds.Tables[0].Rows[138]["Description"].ToString();
                PricingDetailsModel.ProductName140 = ds.Tables[0].Rows[139]["Description"].ToString();
                PricingDetailsModel.ProductName141 = ds.Tables[0].Rows[140]["Description"].ToString();
                PricingDetailsModel.ProductName142 = ds.Tables[0].Rows[141]["Description"].ToString();
                PricingDetailsModel.ProductName143 = ds.Tables[0].Rows[142]["Description"].ToString();
                PricingDetailsModel.ProductName144 = ds.Tables[0].Rows[143]["Description"].ToString();
                PricingDetailsModel.ProductName145 = ds.Tables[0].Rows[144]["Description"].ToString();
                PricingDetailsModel.ProductName146 = ds.Tables[0].Rows[145]["Description"].ToString();
                PricingDetailsModel.ProductName147 = ds.Tables[0].Rows[146]["Description"].ToString();
                PricingDetailsModel.ProductName148 = ds.Tables[0].Rows[147]["Description"].ToString();
                PricingDetailsModel.ProductName149 = ds.Tables[0].Rows[148]["Description"].ToString();
                PricingDetailsModel.ProductName150 = ds.Tables[0].Rows[149]["Description"].ToString();
                
                // Prices come from the same row positions as the names, so name n and price n
                // always describe the same row. InsertPriceZoneConfigurationInfo relies on this
                // order when it packs Price1 to Price150.
                PricingDetailsModel.Price1 = ds.Tables[0].Rows[0]["PriceValue"].ToString();
                PricingDetailsModel.Price2 = ds.Tables[0].Rows[1]["PriceValue"].ToString();
                PricingDetailsModel.Price3 = ds.Tables[0].Rows[2]["PriceValue"].ToString();
                PricingDetailsModel.Price4 = ds.Tables[0].Rows[3]["PriceValue"].ToString();
                PricingDetailsModel.Price5 = ds.Tables[0].Rows[4]["PriceValue"].ToString();
                PricingDetailsModel.Price6 = ds.Tables[0].Rows[5]["PriceValue"].ToString();
                PricingDetailsModel.Price7 = ds.Tables[0].Rows[6]["PriceValue"].ToString();
                PricingDetailsModel.Price8 = ds.Tables[0].Rows[7]["PriceValue"].ToString();
                PricingDetailsModel.Price9 = ds.Tables[0].Rows[8]["PriceValue"].ToString();
                PricingDetailsModel.Price10 = ds.Tables[0].Rows[9]["PriceValue"].ToString();
                PricingDetailsModel.Price11 = ds.Tables[0].Rows[10]["PriceValue"].ToString();
                PricingDetailsModel.Price12 = ds.Tables[0].Rows[11]["PriceValue"].ToString();
                PricingDetailsModel.Price13 = ds.Tables[0].Rows[12]["PriceValue"].ToString();
                PricingDetailsModel.Price14 = ds.Tables[0].Rows[13]["PriceValue"].ToString();
                PricingDetailsModel.Price15 = ds.Tables[0].Rows[14]["PriceValue"].ToString();
                PricingDetailsModel.Price16 = ds.Tables[0].Rows[15]["PriceValue"].ToString();
                PricingDetailsModel.Price17 = ds.Tables[0].Rows[16]["PriceValue"].ToString();
                PricingDetailsModel.Price18 = ds.Tables[0].Rows[17]["PriceValue"].ToString();
                PricingDetailsModel.Price19 = ds.Tables[0].Rows[18]["PriceValue"].ToString();
                PricingDetailsModel.Price20 = ds.Tables[0].Rows[19]["PriceValue"].ToString();
                PricingDetailsModel.Price21 = ds.Tables[0].Rows[20]["PriceValue"].ToString();
                PricingDetailsModel.Price22 = ds.Tables[0].Rows[21]["PriceValue"].ToString();
                PricingDetailsModel.Price23 = ds.Tables[0].Rows[22]["PriceValue"].ToString();
                PricingDetailsModel.Price24 = ds.Tables[0].Rows[23]["PriceValue"].ToString();
                PricingDetailsModel.Price25 = ds.Tables[0].Rows[24]["PriceValue"].ToString();
                PricingDetailsModel.Price26 = ds.Tables[0].Rows[25]["PriceValue"].ToString();
                PricingDetailsModel.Price27 = ds.Tables[0].Rows[26]["PriceValue"].ToString();
                PricingDetailsModel.Price28 = ds.Tables[0].Rows[27]["PriceValue"].ToString();
                PricingDetailsModel.Price29 = ds.Tables[0].Rows[28]["PriceValue"].ToString();
                PricingDetailsModel.Price30 = ds.Tables[0].Rows[29]["PriceValue"].ToString();
                PricingDetailsModel.Price31 = ds.Tables[0].Rows[30]["PriceValue"].ToString();
                PricingDetailsModel.Price32 = ds.Tables[0].Rows[31]["PriceValue"].ToString();
                PricingDetailsModel.Price33 = ds.Tables[0].Rows[32]["PriceValue"].ToString();
                PricingDetailsModel.Price34 = ds.Tables[0].Rows[33]["PriceValue"].ToString();
                PricingDetailsModel.Price35 = ds.Tables[0].Rows[34]["PriceValue"].ToString();
                PricingDetailsModel.Price36 = ds.Tables[0].Rows[35]["PriceValue"].ToString();
                PricingDetailsModel.Price37 = ds.Tables[0].Rows[36]["PriceValue"].ToString();
                PricingDetailsModel.Price38 = ds.Tables[0].Rows[37]["PriceValue"].ToString();
                PricingDetailsModel.Price39 = ds.Tables[0].Rows[38]["PriceValue"].ToString();
                PricingDetailsModel.Price40 = ds.Tables[0].Rows[39]["PriceValue"].ToString();
                PricingDetailsModel.Price41 = ds.Tables[0].Rows[40]["PriceValue"].ToString();
                PricingDetailsModel.Price42 = ds.Tables[0].Rows[41]["PriceValue"].ToString();
                PricingDetailsModel.Price43 = ds.Tables[0].Rows[42]["PriceValue"].ToString();
                PricingDetailsModel.Price44 = ds.Tables[0].Rows[43]["PriceValue"].ToString();
                PricingDetailsModel.Price45 = ds.Tables[0].Rows[44]["PriceValue"].ToString();
                PricingDetailsModel.Price46 = ds.Tables[0].Rows[45]["PriceValue"].ToString();
                PricingDetailsModel.Price47 = ds.Tables[0].Rows[46]["PriceValue"].ToString();
                PricingDetailsModel.Price48 = ds.Tables[0].Rows[47]["PriceValue"].ToString();
                PricingDetailsModel.Price49 = ds.Tables[0].Rows[48]["PriceValue"].ToString();
                PricingDetailsModel.Price50 = ds.Tables[0].Rows[49]["PriceValue"].ToString();
                PricingDetailsModel.Price51 = ds.Tables[0].Rows[50]["PriceValue"].ToString();
                PricingDetailsModel.Price52 = ds.Tables[0].Rows[51]["PriceValue"].ToString();
                PricingDetailsModel.Price53 = ds.Tables[0].Rows[52]["PriceValue"].ToString();
                PricingDetailsModel.Price54 = ds.Tables[0].Rows[53]["PriceValue"].ToString();
                PricingDetailsModel.Price55 = ds.Tables[0].Rows[54]["PriceValue"].ToString();
                PricingDetailsModel.Price56 = ds.Tables[0].Rows[55]["PriceValue"].ToString();
                PricingDetailsModel.Price57 = ds.Tables[0].Rows[56]["PriceValue"].ToString();
                PricingDetailsModel.Price58 = ds.Tables[0].Rows[57]["PriceValue"].ToString();
                PricingDetailsModel.Price59 = ds.Tables[0].Rows[58]["PriceValue"].ToString();
                PricingDetailsModel.Price60 = ds.Tables[0].Rows[59]["PriceValue"].ToString();
                PricingDetailsModel.Price61 = ds.Tables[0].Rows[60]["PriceValue"].ToString();
                PricingDetailsModel.Price62 = ds.Tables[0].Rows[61]["PriceValue"].ToString();
                PricingDetailsModel.Price63 = ds.Tables[0].Rows[62]["PriceValue"].ToString();
                PricingDetailsModel.Price64 = ds.Tables[0].Rows[63]["PriceValue"].ToString();
                PricingDetailsModel.Price65 = ds.Tables[0].Rows[64]["PriceValue"].ToString();
                PricingDetailsModel.Price66 = ds.Tables[0].Rows[65]["PriceValue"].ToString();
                PricingDetailsModel.Price67 = ds.Tables[0].Rows[66]["PriceValue"].ToString();
                PricingDetailsModel.Price68 = ds.Tables[0].Rows[67]["PriceValue"].ToString();
                PricingDetailsModel.Price69 = ds.Tables[0].Rows[68]["PriceValue"].ToString();
                PricingDetailsModel.Price70 = ds.Tables[0].Rows[69]["PriceValue"].ToString();
                PricingDetailsModel.Price71 = ds.Tables[0].Rows[70]["PriceValue"].ToString();
                PricingDetailsModel.Price72 = ds.Tables[0].Rows[71]["PriceValue"].ToString();
                PricingDetailsModel.Price73 = ds.Tables[0].Rows[72]["PriceValue"].ToString();
                PricingDetailsModel.Price74 = ds.Tables[0].Rows[73]["PriceValue"].ToString();
                PricingDetailsModel.Price75 = ds.Tables[0].Rows[74]["PriceValue"].ToString();
                PricingDetailsModel.Price76 = ds.Tables[0].Rows[75]["PriceValue"].ToString();
                PricingDetailsModel.Price77 = ds.Tables[0].Rows[76]["PriceValue"].ToString();
                PricingDetailsModel.Price78 = ds.Tables[0].Rows[77]["PriceValue"].ToString();
                PricingDetailsModel.Price79 = ds.Tables[0].Rows[78]["PriceValue"].ToString();
                PricingDetailsModel.Price80 = ds.Tables[0].Rows[79]["PriceValue"].ToString();
                PricingDetailsModel.Price81 = ds.Tables[0].Rows[80]["PriceValue"].ToString();
                PricingDetailsModel.Price82 = ds.Tables[0].Rows[81]["PriceValue"].ToString();
                PricingDetailsModel.Price83 = ds.Tables[0].Rows[82]["PriceValue"].ToString();
                PricingDetailsModel.Price84 = ds.Tables[0].Rows[83]["PriceValue"].ToString();
                PricingDetailsModel.Price85 = ds.Tables[0].Rows[84]["PriceValue"].ToString();
                PricingDetailsModel.Price86 = ds.Tables[0].Rows[85]["PriceValue"].ToString();
                PricingDetailsModel.Price87 = ds.Tables[0].Rows[86]["PriceValue"].ToString();
                PricingDetailsModel.Price88 = ds.Tables[0].Rows[87]["PriceValue"].ToString();
                PricingDetailsModel.Price89 = ds.Tables[0].Rows[88]["PriceValue"].ToString();
                PricingDetailsModel.Price90 = ds.Tables[0].Rows[89]["PriceValue"].ToString();
                PricingDetailsModel.Price91 = ds.Tables[0].Rows[90]["PriceValue"].ToString();
                PricingDetailsModel.Price92 = ds.Tables[0].Rows[91]["PriceValue"].ToString();
                PricingDetailsModel.Price93 = ds.Tables[0].Rows[92]["PriceValue"].ToString();
                PricingDetailsModel.Price94 = ds.Tables[0].Rows[93]["PriceValue"].ToString();
                PricingDetailsModel.Price95 = ds.Tables[0].Rows[94]["PriceValue"].ToString();
                PricingDetailsModel.Price96 = ds.Tables[0].Rows[95]["PriceValue"].ToString();
                PricingDetailsModel.Price97 = ds.Tables[0].Rows[96]["PriceValue"].ToString();
                PricingDetailsModel.Price98 = ds.Tables[0].Rows[97]["PriceValue"].ToString();
                PricingDetailsModel.Price99 = ds.Tables[0].Rows[98]["PriceValue"].ToString();
                PricingDetailsModel.Price100 = ds.Tables[0].Rows[99]["PriceValue"].ToString();
                PricingDetailsModel.Price101 = ds.Tables[0].Rows[100]["PriceValue"].ToString();
                PricingDetailsModel.Price102 = ds.Tables[0].Rows[101]["PriceValue"].ToString();
                PricingDetailsModel.Price103 = ds.Tables[0].Rows[102]["PriceValue"].ToString();
                PricingDetailsModel.Price104 = ds.Tables[0].Rows[103]["PriceValue"].ToString();
                PricingDetailsModel.Price105 = ds.Tables[0].Rows[104]["PriceValue"].ToString();
                PricingDetailsModel.Price106 = ds.Tables[0].Rows[105]["PriceValue"].ToString();
                PricingDetailsModel.Price107 = ds.Tables[0].Rows[106]["PriceValue"].ToString();
                PricingDetailsModel.Price108 = ds.Tables[0].Rows[107]["PriceValue"].ToString();
                PricingDetailsModel.Price109 = ds.Tables[0].Rows[108]["PriceValue"].ToString();
                PricingDetailsModel.Price110 = ds.Tables[0].Rows[109]["PriceValue"].ToString();
                PricingDetailsModel.Price111 = ds.Tables[0].Rows[110]["PriceValue"].ToString();
                PricingDetailsModel.Price112 = ds.Tables[0].Rows[111]["PriceValue"].ToString();
                PricingDetailsModel.Price113 = ds.Tables[0].Rows[112]["PriceValue"].ToString();
                PricingDetailsModel.Price114 = ds.Tables[0].Rows[113]["PriceValue"].ToString();
                PricingDetailsModel.Price115 = ds.Tables[0].Rows[114]["PriceValue"].ToString();
                PricingDetailsModel.Price116 = ds.Tables[0].Rows[115]["PriceValue"].ToString();
                PricingDetailsModel.Price117 = ds.Tables[0].Rows[116]["PriceValue"].ToString();
                PricingDetailsModel.Price118 = ds.Tables[0].Rows[117]["PriceValue"].ToString();
                PricingDetailsModel.Price119 = ds.Tables[0].Rows[118]["PriceValue"].ToString();
                PricingDetailsModel.Price120 = ds.Tables[0].Rows[119]["PriceValue"].ToString();
                PricingDetailsModel.Price121 = ds.Tables[0].Rows[120]["PriceValue"].ToString();
                PricingDetailsModel.Price122 = ds.Tables[0].Rows[121]["PriceValue"].ToString();
                PricingDetailsModel.Price123 = ds.Tables[0].Rows[122]["PriceValue"].ToString();
                PricingDetailsModel.Price124 = ds.Tables[0].Rows[123]["PriceValue"].ToString();
                PricingDetailsModel.Price125 = ds.Tables[0].Rows[124]["PriceValue"].ToString();
                PricingDetailsModel.Price126 = ds.Tables[0].Rows[125]["PriceValue"].ToString();
                PricingDetailsModel.Price127 = ds.Tables[0].Rows[126]["PriceValue"].ToString();
                PricingDetailsModel.Price128 = ds.Tables[0].Rows[127]["PriceValue"].ToString();
                PricingDetailsModel.Price129 = ds.Tables[0].Rows[128]["PriceValue"].ToString();
                PricingDetailsModel.Price130 = ds.Tables[0].Rows[129]["PriceValue"].ToString();
                PricingDetailsModel.Price131 = ds.Tables[0].Rows[130]["PriceValue"].ToString();
                PricingDetailsModel.Price132 = ds.Tables[0].Rows[131]["PriceValue"].ToString();
                PricingDetailsModel.Price133 = ds.Tables[0].Rows[132]["PriceValue"].ToString();
                PricingDetailsModel.Price134 = ds.Tables[0].Rows[133]["PriceValue"].ToString();
                PricingDetailsModel.Price135 = ds.Tables[0].Rows[134]["PriceValue"].ToString();
                PricingDetailsModel.Price136 = ds.Tables[0].Rows[135]["PriceValue"].ToString();
                PricingDetailsModel.Price137 = ds.Tables[0].Rows[136]["PriceValue"].ToString();
                PricingDetailsModel.Price138 = ds.Tables[0].Rows[137]["PriceValue"].ToString();
                PricingDetailsModel.Price139 = ds.Tables[0].Rows[138]["PriceValue"].ToString();
                PricingDetailsModel.Price140 = ds.Tables[0].Rows[139]["PriceValue"].ToString();
                PricingDetailsModel.Price141 = ds.Tables[0].Rows[140]["PriceValue"].ToString();
                PricingDetailsModel.Price142 = ds.Tables[0].Rows[141]["PriceValue"].ToString();
                PricingDetailsModel.Price143 = ds.Tables[0].Rows[142]["PriceValue"].ToString();
                PricingDetailsModel.Price144 = ds.Tables[0].Rows[143]["PriceValue"].ToString();
                PricingDetailsModel.Price145 = ds.Tables[0].Rows[144]["PriceValue"].ToString();
                PricingDetailsModel.Price146 = ds.Tables[0].Rows[145]["PriceValue"].ToString();
                PricingDetailsModel.Price147 = ds.Tables[0].Rows[146]["PriceValue"].ToString();
                PricingDetailsModel.Price148 = ds.Tables[0].Rows[147]["PriceValue"].ToString();
                PricingDetailsModel.Price149 = ds.Tables[0].Rows[148]["PriceValue"].ToString();
                PricingDetailsModel.Price150 = ds.Tables[0].Rows[149]["PriceValue"].ToString();
                #endregion ////Controls found in Pricing Details View
            }
        }

        //this is database function call class
        private void SavemanualPriceZoneupdateRequest()
        {
            // The site-status reply is a '~'-separated string. Its first part must parse as an
            // integer; Int32.Parse throws on anything else, and SendExecuted's catch logs it.
            string response = GetStatusofSites();
            string[] words = response.Split('~');
            int statusID = Int32.Parse(words[0]);

            // With -202 this calls updateManualRequest for the selected zone. With -201 it only
            // shows a message. Any other code switches the details into status mode, hides price
            // editing and shows words[1] between two resource texts.
            if (statusID == -202) //update status request
            {
                updateManualRequest(SelectedPricingDataCollection.ListPriceZoneID);
            }
            else if (statusID == -201)
            {
                // No request is filed on this path, and price editing stays available.
                PricingDetailsModel.ISStatus = false;
                PricingDetailsModel.ISEditPriceVisibile = true;
                System.Windows.MessageBox.Show(Resources.PriceNoNewPrice, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else //net is going down so can able to get the sites status
            {
                // words[1] must exist on this path. A reply with no '~', such as "7", throws
                // IndexOutOfRangeException after the two flags have already been set.
                PricingDetailsModel.ISStatus = true;
                PricingDetailsModel.ISEditPriceVisibile = false;
                System.Windows.MessageBox.Show(Resources.PriceSorry1 + words[1] + Resources.PriceSorry2, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);

            }
        }

        //this is database function call class
        private string GetStatusofSites()
        {
            //funtion call to database to get the sites status if the net going down
            string response;
            // Asks the Site layer for the status of the selected zone's sites.
            // SelectedPricingDataCollection must be non-null here, which SendExecuted checks
            // before calling.
            PhoenixNextGen.PhoenixCore.Site objadmin = new PhoenixNextGen.PhoenixCore.Site();
            response = objadmin.GetSiteStatusforPriceZone(SelectedPricingDataCollection.ListPriceZoneID);
           
            return response;
        }

        //this is database function call class
        private void updateManualRequest(string sZoneId)
        {
            // Files the request under the fixed user name "sysadmin". Only the return codes 444
            // and 555 produce a message, and both also switch the details into status mode with
            // price editing hidden. Any other value leaves the view unchanged.
            PhoenixNextGen.PhoenixCore.Transactions objadmin = new PhoenixNextGen.PhoenixCore.Transactions();
            int SucessRow = objadmin.SaveManualPriceRequestForZone(sZoneId, "sysadmin");
            // Convert.ToInt32 on an int returns the same value.
            int result = Convert.ToInt32(SucessRow);
            if (result == 444)
            {
                PricingDetailsModel.ISStatus = true;
                PricingDetailsModel.ISEditPriceVisibile = false;
                System.Windows.MessageBox.Show(Resources.SiteConnDown, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (result == 555)
            {
                PricingDetailsModel.ISStatus = true;
                PricingDetailsModel.ISEditPriceVisibile = false;
                System.Windows.MessageBox.Show(Resources.PumpCheckStatus, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private string ValidatePrice(string InputValue)
        {
            //validate the pricint value
            if (InputValue != "")
            {
                // Empty input skips this range check. For example, "0.5" is below 1 and triggers
                // the warning.
                if (Convert.ToDouble(InputValue) < 1 || Convert.ToDouble(InputValue) > 9999.999)
                {
                    System.Windows.MessageBox.Show(Resources.PumpEnterRange, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
                    InputValue = "";
                    return Resources.PumpEnterRange;
                }
            }

            // Input that already contains a '.' is returned unchanged, so "2.5" stays "2.5".
            if (InputValue.IndexOf('.') == -1)
            {
                InputValue = InputValue + ".";
                // val is the text from the dot to the end; because a '.' was just appended, it is
                // "." at this point.
                string val = InputValue.Substring(InputValue.IndexOf('.'), InputValue.Length - InputValue.IndexOf('.'));
                if (val == "." && InputValue != "")
                {
                    // A whole number gains three zeros, so "5" becomes "5.000". Empty input takes
                    // the same path and becomes ".000".
                    InputValue = InputValue + "000";
                    return InputValue;
                }
                // These tests measure val, the text from the dot onward. A length over 4 means
                // more than three decimals and shows a warning. A length of 2 or 3 is padded with
                // zeros to three decimals.
                if (val.Length > 4 && InputValue != "")
                {
                    System.Windows.MessageBox.Show(Resources.PumpEnterRangeDecimals, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
                    InputValue = "";
                    return Resources.PumpEnterRangeDecimals;
                }
                else if (val.Length < 3 && val.Length > 1 && InputValue != "")
                {
                    InputValue = InputValue + "00";
                    return InputValue;
                }
                else if (val.Length == 3 && InputValue != "")
                {
                    InputValue = InputValue + "0";
                    return InputValue;
                }
            }
            return InputValue;
        }

        /// <summary>
        /// Raised for each bindable property through InvokePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. With none attached, setters still
        /// store their values, but nothing is notified.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs ValidateView and then the insert, ignoring whether the insert returns true or
        /// false. Unlike SaveExecuted, it neither checks for a selected zone nor updates flags or
        /// the status grid, so with no zone selected the insert fails and the exception is only
        /// logged.
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                if (ValidateView() == true)
                {
                    InsertPriceZoneConfigurationInfo();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PricingDetailsViewModel", "CommandExecute()", 8);
            }
        }

        /// <summary>
        /// Always returns true, so a command wired to it would always be enabled.
        /// </summary>
        private bool CanCommandExecute()
        {
            return true;
        }
    }
}
