/*
 * Backs a WPF tank configuration screen. It loads a site's tanks into a grid and fills dropdowns
 * for site, tank number, tank type, product and the blend and manifold fields. It saves, updates
 * or deletes one tank through the PhoenixNextGen.PhoenixCore Tanks, Site and Pumps classes.
 * Choosing a grid row runs fillsiteData, which reads that tank back, switches the mode to "Update"
 * and drives the same selection setters a user would. Changing the tank type goes through
 * BlendManifoldConfiuration, which rebuilds the dependent lists and enable flags, while save picks
 * insert or update from sOPMode and then reloads the grid and clears the search. Static flags
 * carry save and validation state out to other code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Dropdown items, grid rows and the form state are all TankDetailsModel instances. Each list
    /// has a selected-item property whose setter raises PropertyChanged and may cascade into other
    /// lists. Most setters also put TankDetailsModel.NewContent back to Resources.Save once the
    /// form is edited after a record loads. SaveTankExecuted reads NewContent to choose between
    /// clearing the form and saving.
    /// </summary>
    class tankDetailsViewModel : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Holds "Insert" or "Update" once the constructor has run. It is still empty while the
        /// constructor's GetTankInfo call runs, and only that lets the first call build the
        /// search-type list. SaveTankInfo, NewCommandExecuted and ExistingTank all branch on it.
        /// </summary>
        string sOPMode = string.Empty;
        /// <summary>
        /// The view assigns these delegates. ValidateView runs the view's own checks before a save,
        /// and Focus is called after save and delete. Both are invoked directly, so they must be
        /// set before any command runs. Otherwise the resulting exception is caught and logged by
        /// that command.
        /// </summary>
        public delegate bool dlgFocus();
        public delegate bool dlgValidateView();
        public dlgValidateView ValidateView;
        public dlgFocus Focus;

        /// <summary>
        /// Shared record-count holder obtained from GetInstance. Its statusMsg and PageName are
        /// rewritten whenever the grid is loaded or filtered, and the same text is copied into
        /// Publicvalues.TankRecordCount.
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        #region Public static variables
        /// <summary>
        /// These fields are static, so every instance and other screens share them. When
        /// sErrorFromValidation is "Selection" and a real site, tank number, type or product is
        /// picked, sErrorFromValidation_tank is set to "Validation".
        /// </summary>
        public static string sErrorFromValidation_tank = string.Empty;
        public static string sErrorFromValidation = string.Empty;
        /// <summary>
        /// isInitilizeTanksViewModel is set at the end of the constructor and cleared by the else
        /// branch of the next selection setter. isTanksDetailsSaved goes false on user edits and
        /// true after a load, save, delete or search. isTanksValidationsFailed records whether the
        /// last save attempt stopped on a check.
        /// </summary>
        public static bool isInitilizeTanksViewModel = false;
        public static bool isTanksDetailsSaved = true;
        public static bool isTanksValidationsFailed = false;
        #endregion

        /// <summary>
        /// Backs the TankDetailsModel property and carries form-level state rather than a tank.
        /// This includes NewContent, which holds the Save or New state, and the ISTnkSiteID,
        /// ISTnkProduct and blend or manifold enable flags. It also holds the TankTimeStamp of the
        /// loaded record.
        /// </summary>
        TankDetailsModel tank_Data;
        /// <summary>
        /// Backing fields for the selected grid row (SelectedTank_Data), the selected item of each
        /// dropdown and the selected search type.
        /// </summary>
        TankDetailsModel SelectedTank_Data;
        TankDetailsModel SelectedTank_ID;
        TankDetailsModel SelectedTank_SiteID;
        TankDetailsModel SelectedTank_TankType;
        TankDetailsModel SelectedTank_Product;
        TankDetailsModel SelectedTank_PrimTankID;
        TankDetailsModel SelectedTank_SecTankID;
        TankDetailsModel SelectedTank_PrimBlendPer;
        TankDetailsModel SelectedTank_MnfldMastTnkID;
        TankDetailsModel SelectedTank_SearchType;

        /// <summary>
        /// Scratch result of the most recent FindIndex, shared by several methods; -1 means no item
        /// matched.
        /// </summary>
        int index;
        bool isEdit;

        string tank_Search;
        List<TankDetailsModel> tank_ID;
        List<TankDetailsModel> tank_SiteID;
        List<TankDetailsModel> tank_TankType;
        List<TankDetailsModel> tank_Product;
        List<TankDetailsModel> tank_PrimTankID;
        List<TankDetailsModel> tank_SecTankID;
        List<TankDetailsModel> tank_PrimBlendPer;
        List<TankDetailsModel> tank_MnfldMastTnkID;
        List<TankDetailsModel> tank_searchType;
        /// <summary>
        /// tankdatacollection is what the grid shows, and each filter replaces it.
        /// temptankdatacollection keeps the full list from the last GetTankInfo, so every filter
        /// starts from all loaded rows. GetTankInfo points both names at one list until the first
        /// filter assigns a new one.
        /// </summary>
        List<TankDetailsModel> tankdatacollection;
        List<TankDetailsModel> temptankdatacollection;
        /// <summary>
        /// Raw rows from the last GetTankConfiguration call, before they are turned into grid
        /// items.
        /// </summary>
        List<DataRow> tankinfoList;
        List<DataRow> _tankmgrinfoList; 

        DataSet ds;
        /// <summary>
        /// Site ID for which LoadBlendTanks last built the primary and secondary lists. It starts
        /// null, so the first call always counts as a site change.
        /// </summary>
        string sBlendTanksSiteID;
        #endregion
        #region Commands

        /// <summary>
        /// Each command is created on first get and the same instance is returned after that.
        /// </summary>
        private DelegateCommand saveTankCommand;
        private DelegateCommand deleteTankCommand;
        ICollectionView phrasesView;
        PageNamesModel Page_Data;
        private DelegateCommand newCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// The site, tank number, product and type lists are built before GetTankInfo. Each Bind
        /// call selects its placeholder, and the placeholder fails the setters'
        /// "&lt;--Select--&gt;" or "0" check, so the cascading work is skipped. Selecting the
        /// default search type inside GetTankInfo clears the search text, which filters the grid
        /// and runs ResetControls. Any exception is logged through ExceptionLogging and not
        /// rethrown, so a failed database call leaves the lists partly filled.
        /// </summary>
        public tankDetailsViewModel()
        {
            try
            {
                tank_Data = new TankDetailsModel();
                Page_Data = new PageNamesModel();

                GetSiteId();
                BindTankId();
                ProResDescription();
                EnableDisableBlend();
                BindTankType();
                GetTankInfo();

                temptankdatacollection = new List<TankDetailsModel>();
                temptankdatacollection = tankdatacollection;

                // Starts in the Save state, so the save command validates and saves instead of
                // clearing the form. fillsiteData switches it to Resources.New after a record
                // loads.
                TankDetailsModel.NewContent = Resources.Save;
                sOPMode = "Insert";
                // Lets the next selection setter skip changing NewContent. That setter's else
                // branch then clears the flag.
                isInitilizeTanksViewModel = true;
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "tankDetailsViewModel()", 8); }
        }
        #endregion
        #region Properties

        public ICommand SaveTankCommand
        {
            get
            {
                if (saveTankCommand == null)
                { saveTankCommand = new DelegateCommand(SaveTankExecuted); }
                return saveTankCommand;
            }
        }

        public ICommand DeleteTankCommand
        {
            get
            {
                if (deleteTankCommand == null)
                { deleteTankCommand = new DelegateCommand(DeleteTankExecuted); }
                return deleteTankCommand;
            }
        }

        public ICommand NewCommand
        {
            get
            {
                if (newCommand == null)
                { newCommand = new DelegateCommand(NewCommandExecuted); }
                return newCommand;
            }
        }

        public PageNamesModel PageNamesModel
        {
            get
            {
                return Page_Data;
            }
            set
            {
                Page_Data = value;
                this.InvokePropertyChanged("PageNamesModel");
            }
        }

        

        public TankDetailsModel TankDetailsModel
        {
            get
            { return tank_Data; }
            set
            {
                tank_Data = value;
                this.InvokePropertyChanged("TankDetailsModel");
            }
        }

        /// <summary>
        /// Grid selection. A non-null row loads that tank's full record through fillsiteData, using
        /// the row's site ID. Null, as ResetControls assigns, only raises the change.
        /// </summary>
        public TankDetailsModel SelectedTankDataCollection
        {
            get
            {
                return SelectedTank_Data;
            }
            set
            {
                try
                {
                    SelectedTank_Data = value;
                    InvokePropertyChanged("SelectedTankDataCollection");                    
                    if (SelectedTank_Data != null)
                    {
                        fillsiteData(SelectedTank_Data.ListSiteId);
                    }
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SelectedTankDataCollection", 8); }
            }
        }
        public TankDetailsModel SelectedTankID
        {
            get
            {
                return SelectedTank_ID;
            }
            set
            {
                try
                {
                    SelectedTank_ID = value;
                    if (SelectedTank_ID != null)
                    {
                        // A real tank number sets the tank marker to "Validation" only while the
                        // shared marker is "Selection". The placeholder leaves the marker
                        // unchanged.
                        if ((SelectedTank_ID.TnkTankID != "<--Select-->") && (sErrorFromValidation == "Selection"))
                        {
                            sErrorFromValidation_tank = "Validation";
                        }
                    }
                    // Once a loaded record has put the form in the Resources.New state, any edit
                    // returns it to Resources.Save, so the next save command saves instead of
                    // clearing. The else branch runs both when NewContent is already Save and when
                    // the initialising flag is set, and it clears the flag in both cases. Each
                    // selection setter below repeats this pattern.
                    if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                    {
                        TankDetailsModel.NewContent = Resources.Save;
                    }
                    else
                    {
                        isInitilizeTanksViewModel = false;
                    }
                    // Every assignment marks the form unsaved, including the programmatic ones
                    // made by fillsiteData and ResetControls. fillsiteData and the commands set
                    // the flag back to true when they finish.
                    isTanksDetailsSaved = false;
                    InvokePropertyChanged("SelectedTankID");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SelectedTankID", 8); }
            }
        }
        public TankDetailsModel SelectedTankSiteID
        {
            get
            {
                return SelectedTank_SiteID;
            }
            set
            {
                try
                {
                    SelectedTank_SiteID = value;
                    if (SelectedTankSiteID != null)
                    {
                        // A real site (ID not "0") rebuilds the tank number list so it offers only
                        // numbers that site does not use yet. The empty tank ID means no in-use
                        // number is kept. TankID is raised because ExistingTank replaces the
                        // backing list directly.
                        if ((SelectedTankSiteID.TnkSiteID_ID != "0") && (sErrorFromValidation == "Selection"))
                        {
                            ExistingTank(SelectedTankSiteID.TnkSiteID_ID, "");
                            InvokePropertyChanged("TankID");
                            sErrorFromValidation_tank = "Validation";
                        }
                    }
                    if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                    {
                        TankDetailsModel.NewContent = Resources.Save;
                    }
                    else
                    {
                        isInitilizeTanksViewModel = false;
                    }
                    isTanksDetailsSaved = false;
                    InvokePropertyChanged("SelectedTankSiteID");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SelectedTankSiteID", 8); }
            }
        }
        public TankDetailsModel SelectedTankType
        {
            get
            {
                return SelectedTank_TankType;
            }
            set
            {
                try
                {
                    SelectedTank_TankType = value;
                    if (SelectedTank_TankType != null)
                    {
                        // A real tank type rebuilds the blend and manifold lists and the enable
                        // flags for that type. This happens here only while the marker is
                        // "Selection"; fillsiteData calls BlendManifoldConfiuration itself after
                        // it sets the type.
                        if ((SelectedTank_TankType.TnkTankType != "<--Select-->") && (sErrorFromValidation == "Selection"))
                        {
                            sErrorFromValidation_tank = "Validation";
                            BlendManifoldConfiuration();
                        }
                    }
                    if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                    {
                        TankDetailsModel.NewContent = Resources.Save;
                    }
                    else
                    {
                        isInitilizeTanksViewModel = false;
                    }
                    isTanksDetailsSaved = false;
                    InvokePropertyChanged("SelectedTankType");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SelectedTankType", 8); }
            }
        }
        public TankDetailsModel SelectedTankProduct
        {
            get
            {
                return SelectedTank_Product;
            }
            set
            {
                SelectedTank_Product = value;
                if (SelectedTank_Product != null)
                {
                    if ((SelectedTank_Product.TnkProduct != "<--Select-->") && (sErrorFromValidation == "Selection"))
                    {
                        sErrorFromValidation_tank = "Validation";
                    }
                }
                if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                {
                    TankDetailsModel.NewContent = Resources.Save;
                }
                else
                {
                    isInitilizeTanksViewModel = false;
                }
                isTanksDetailsSaved = false;
                InvokePropertyChanged("SelectedTankProduct");
            }
        }
        public TankDetailsModel SelectedTankPrimTankID
        {
            get
            {
                return SelectedTank_PrimTankID;
            }
            set
            {
                SelectedTank_PrimTankID = value;
                // The blend and manifold setters mark the form unsaved only inside this branch.
                // Selections made while NewContent is already Save therefore leave
                // isTanksDetailsSaved unchanged.
                if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                {
                    TankDetailsModel.NewContent = Resources.Save;
                    isTanksDetailsSaved = false;
                }
                else
                {
                    isInitilizeTanksViewModel = false;
                }
                InvokePropertyChanged("SelectedTankPrimTankID");
            }
        }
        public TankDetailsModel SelectedTankSecTankID
        {
            get
            {
                return SelectedTank_SecTankID;
            }
            set
            {
                SelectedTank_SecTankID = value;
                if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                {
                    TankDetailsModel.NewContent = Resources.Save;
                    isTanksDetailsSaved = false;
                }
                else
                {
                    isInitilizeTanksViewModel = false;
                }
                InvokePropertyChanged("SelectedTankSecTankID");
            }
        }
        public TankDetailsModel SelectedTankPrimBlendPer
        {
            get
            {
                return SelectedTank_PrimBlendPer;
            }
            set
            {
                SelectedTank_PrimBlendPer = value;
                if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                {
                    TankDetailsModel.NewContent = Resources.Save;
                    isTanksDetailsSaved = false;
                }
                else
                {
                    isInitilizeTanksViewModel = false;
                }
                InvokePropertyChanged("SelectedTankPrimBlendPer");
            }
        }
        public TankDetailsModel SelectedTankMnfldMastTnkID
        {
            get
            {
                return SelectedTank_MnfldMastTnkID;
            }
            set
            {
                try
                {
                    SelectedTank_MnfldMastTnkID = value;
                    // A real master tank with a site chosen pulls in the product recorded for that
                    // master. Anything else, including the null that MainfoldMaster can assign,
                    // resets the product to its first entry, the placeholder, provided the product
                    // list has items.
                    if ( (SelectedTankMnfldMastTnkID != null) && (SelectedTankMnfldMastTnkID.TnkManifoldMastTank != null) && (SelectedTankMnfldMastTnkID.TnkManifoldMastTank != "<--Select-->") && (SelectedTankSiteID != null))
                    {
                        ExistingMasterProduct(SelectedTankMnfldMastTnkID.TnkManifoldMastTankID, SelectedTankSiteID.TnkSiteID_ID);
                    }
                    else
                    {
                        if (TankProduct.Count > 0)
                        {
                            SelectedTankProduct = TankProduct[0];
                        }
                    }
                    if ((TankDetailsModel.NewContent != Resources.Save) && (!isInitilizeTanksViewModel))
                    {
                        TankDetailsModel.NewContent = Resources.Save;
                        isTanksDetailsSaved = false;
                    }
                    else
                    {
                        isInitilizeTanksViewModel = false;
                    }
                    InvokePropertyChanged("SelectedTankMnfldMastTnkID");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SelectedTankMnfldMastTnkID", 8); }
            }
        }
        public TankDetailsModel SelectedSearchType
        {
            get
            {
                return SelectedTank_SearchType;
            }
            set
            {
                SelectedTank_SearchType = value;
                // Changing the search column clears the search text. The SearchFilter setter then
                // re-runs the filter and resets the form.
                SearchFilter = "";
                InvokePropertyChanged("SelectedSearchType");
            }
        }
                
        public List<DataRow> TankData
        {
            get
            { return tankinfoList; }
            set
            {
                tankinfoList = value;
                InvokePropertyChanged("TankData");
            }
        }

        public List<TankDetailsModel> TankDataCollection
        {
            get
            {
                return tankdatacollection;
            }
            set
            {
                tankdatacollection = value;
                InvokePropertyChanged("TankDataCollection");
            }
        }

        public List<TankDetailsModel> TempTankDataCollection
        {
            get
            {
                return temptankdatacollection;
            }
            set
            {
                temptankdatacollection = value;
                InvokePropertyChanged("TempTankDataCollection");
            }
        }        

        public List<TankDetailsModel> TankID
        {
            get
            { return tank_ID; }
            set
            {
                tank_ID = value;
                InvokePropertyChanged("TankID");
            }
        }

        public List<TankDetailsModel> TankSiteID
        {
            get
            { return tank_SiteID; }
            set
            {
                tank_SiteID = value;
                InvokePropertyChanged("TankSiteID");
            }
        }

        public List<TankDetailsModel> TankType
        {
            get
            { return tank_TankType; }
            set
            {
                tank_TankType = value;
                InvokePropertyChanged("TankType");
            }
        }

        public List<TankDetailsModel> TankProduct
        {
            get
            { return tank_Product; }
            set
            {
                tank_Product = value;
                InvokePropertyChanged("TankProduct");
            }
        }

        public List<TankDetailsModel> TankPrimTankID
        {
            get
            { return tank_PrimTankID; }
            set
            {
                tank_PrimTankID = value;
                InvokePropertyChanged("TankPrimTankID");
            }
        }

        public List<TankDetailsModel> TankSecTankID
        {
            get
            { return tank_SecTankID; }
            set
            {
                tank_SecTankID = value;
                InvokePropertyChanged("TankSecTankID");
            }
        }

        public List<TankDetailsModel> TankPrimBlendPer
        {
            get
            { return tank_PrimBlendPer; }
            set
            {
                tank_PrimBlendPer = value;
                InvokePropertyChanged("TankPrimBlendPer");
            }
        }

        public List<TankDetailsModel> TankMnfldMastTnkID
        {
            get
            { return tank_MnfldMastTnkID; }
            set
            {
                tank_MnfldMastTnkID = value;
                InvokePropertyChanged("TankMnfldMastTnkID");
            }
        }
        public List<TankDetailsModel> TankSearchType
        {
            get
            { return tank_searchType; }
            set
            {
                tank_searchType = value;
                InvokePropertyChanged("TankSearchType");
            }
        }

        public string SearchFilter
        {
            get
            {
                return tank_Search;
            }
            set
            {
                // Each new search text filters the grid from the full list, raises
                // TankDataCollection, clears the whole form through ResetControls and marks it
                // saved. Typing in the search box therefore discards any unsaved edits in the
                // form.
                try
                {
                    tank_Search = value;
                    filtertankdetails(tank_Search);
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("TankDataCollection");                    
                    ResetControls();
                    isTanksDetailsSaved = true;
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SearchFilter", 8); }
            }
        }
        #endregion

        /// <summary>
        /// Reads the master tank's record at the given site and takes ProdId from the first row of
        /// the first returned table. It then selects the product whose TnkProductID matches that
        /// value, or the placeholder at index 0 when none matches.
        /// </summary>
        protected void ExistingMasterProduct(string tankID, string siteID)
        {            
            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();
            DataSet dsSiteTanksId = new DataSet();

            dsSiteTanksId = objTanks.GetManifoldMasterProduct(tankID, siteID);

            index = TankProduct.FindIndex(delegate(TankDetailsModel r) { return r.TnkProductID.Equals(dsSiteTanksId.Tables[0].Rows[0]["ProdId"].ToString()); });
            if (index >= 0)
            {
                SelectedTankProduct = TankProduct[index];
            }
            else
            {
                SelectedTankProduct = TankProduct[0];
            }
        }

        /// <summary>
        /// In Insert mode this clears the form. In Update mode it finds the current grid row again
        /// by ListSno and reassigns it. The reassignment re-runs fillsiteData and reloads the
        /// record from the database, dropping any edits. Either way the form is then marked saved.
        /// </summary>
        private void NewCommandExecuted()
        {
            try
            {
                if (sOPMode == "Insert")
                {
                    ResetControls();
                }
                else if (sOPMode == "Update" && tankdatacollection!=null)
                {
                    index = tankdatacollection.FindIndex(delegate(TankDetailsModel r) { return r.ListSno.Equals(SelectedTankDataCollection.ListSno); });
                    if (index >= 0)
                    {
                        SelectedTankDataCollection = tankdatacollection[index];
                    }
                }
                isTanksDetailsSaved = true;
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "NewCommandExecuted()", 8); }
        }

        /// <summary>
        /// Keeps the rows whose chosen column starts with fstring, ignoring case, and makes them
        /// the grid list; temptankdatacollection stays unchanged. For example, with the Tank Id
        /// search type, "1" keeps tanks 1 and 10 to 19 but drops 2. A search type matching none of
        /// the four branches leaves the grid empty. SelectedSearchType must be set first, since its
        /// SearchType is read directly.
        /// </summary>
        private void filtertankdetails(string fstring)
        {
            string type = string.Empty;

            List<TankDetailsModel> tEnts = new List<TankDetailsModel>();
            type = SelectedSearchType.SearchType;

            if (temptankdatacollection != null)
            {
                if (type == Resources.ATGTranSiteID)
                    tEnts = temptankdatacollection.Where(f => f.ListSiteId.ToUpper().StartsWith(fstring.ToUpper())).ToList();
                else if (type == Resources.ATGTranTankId)
                    tEnts = temptankdatacollection.Where(f => f.ListTankID.ToUpper().StartsWith(fstring.ToUpper())).ToList();
                else if (type == Resources.SiteProduct)
                    tEnts = temptankdatacollection.Where(f => f.ListProduct.ToUpper().StartsWith(fstring.ToUpper())).ToList();
                else if (type == Resources.SiteTankType)
                    tEnts = temptankdatacollection.Where(f => f.ListTankType.ToUpper().StartsWith(fstring.ToUpper())).ToList();

                tankdatacollection = tEnts;
            }            

            // The count uses tEnts, which stays empty when temptankdatacollection is null. In that
            // case the count reads zero while the grid list is left as it was.
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + tEnts.Count;
            Publicvalues.TankRecordCount = objTotalNoOfRecordCount.statusMsg;
        }

        public void loaddata()
        {
        }

        /// <summary>
        /// Loads one tank by the grid row's tank ID and the given site and sets each dropdown to
        /// the stored values in dependency order. That order is site, ExistingTank, tank number,
        /// type, BlendManifoldConfiuration for the dependent lists, product, and then the manifold
        /// or blend fields by type. Each lookup falls back to index 0, the placeholder, when
        /// nothing matches. If no row comes back, the form is reset to an empty insert form.
        /// </summary>
        public void fillsiteData(string sSiteId)
        {
            int Index = 0;
            List<DataRow> dt_tankeDetails = new List<DataRow>();

            DataSet dsTanksId = new DataSet();
            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();
            string sSiteId_tank = sSiteId;
            // The tank ID comes from the grid row, so SelectedTank_Data must already be set. The
            // SelectedTankDataCollection setter assigns it before calling here.
            string sTankID = SelectedTank_Data.ListTankID;

            dsTanksId = objTanks.GetSiteTankDetails(sTankID, sSiteId_tank);
            dt_tankeDetails = dsTanksId.Tables[0].AsEnumerable().ToList();

            if (dt_tankeDetails.Count > 0)
            {
                // The mode is switched before any values are selected. This way ExistingTank, if
                // reached through the site setter, does not reset the tank number to the
                // placeholder, since it only does that in Insert mode.
                sOPMode = "Update";

                foreach (DataRow tank in dt_tankeDetails)
                {
                    Index = TankSiteID.FindIndex(delegate(TankDetailsModel r) { return r.TnkSiteID_ID.Equals(tank["SiteId"].ToString()); });
                    if (Index >= 0)
                    {
                        SelectedTankSiteID = TankSiteID[Index];
                    }
                    else
                    {
                        SelectedTankSiteID = TankSiteID[0];
                    }

                    // Passing sTankID keeps this tank's own number in the list even though the
                    // site already uses it.
                    ExistingTank(sSiteId_tank, sTankID);

                    Index = TankID.FindIndex(delegate(TankDetailsModel r) { return r.TnkTankID_ID.Equals(tank["TankId"].ToString()); });
                    if (Index >= 0)
                    {
                        SelectedTankID = TankID[Index];
                    }
                    else
                    {
                        SelectedTankID = TankID[0];
                    }
                    InvokePropertyChanged("TankID");

                    Index = TankType.FindIndex(delegate(TankDetailsModel r) { return r.TnkTankTypeID.Equals(tank["TType"].ToString()); });
                    if (Index >= 0)
                    {
                        SelectedTankType = TankType[Index + 1];
                    }
                    else
                    {
                        SelectedTankType = TankType[0];
                    }

                    BlendManifoldConfiuration();

                    Index = TankProduct.FindIndex(delegate(TankDetailsModel r) { return r.TnkProductID.Equals(tank["ProdId"].ToString()); });
                    if (Index >= 0)
                    {
                        SelectedTankProduct = TankProduct[Index];
                    }
                    else
                    {
                        SelectedTankProduct = TankProduct[0];
                    }
                   
                    // Kept for UpdateData, which sends it back with the update and stores a fresh
                    // value from the reply.
                    TankDetailsModel.TankTimeStamp = tank["TimeStamp"].ToString();

                    // TnkTankTypeID minus one is the stored type code. A code of "4" is ID 5,
                    // Manifold Slave, whose master tank is read from PrimaryTankId. A code of "7"
                    // is ID 8, Blended, which reads the primary tank, the secondary tank and the
                    // blend percentage.
                    if (Convert.ToString(Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1) == "4")
                    {
                        Index = TankMnfldMastTnkID.FindIndex(delegate(TankDetailsModel r) { return r.TnkManifoldMastTankID.Equals(tank["PrimaryTankId"].ToString()); });
                        if (Index >= 0)
                        {
                            SelectedTankMnfldMastTnkID = TankMnfldMastTnkID[Index];
                        }
                        else
                        {
                            SelectedTankMnfldMastTnkID = TankMnfldMastTnkID[0];
                        }

                    }
                    if (Convert.ToString(Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1) == "7")
                    {
                        Index = TankPrimTankID.FindIndex(delegate(TankDetailsModel r) { return r.TnkPrimTankID.Equals(tank["PrimaryTankId"].ToString()); });
                        if (Index >= 0)
                        {
                            SelectedTankPrimTankID = TankPrimTankID[Index];
                        }
                        else
                        {
                            SelectedTankPrimTankID = TankPrimTankID[0];
                        }

                        Index = TankSecTankID.FindIndex(delegate(TankDetailsModel r) { return r.TnkSecTankID.Equals(tank["SecondaryTankId"].ToString()); });
                        if (Index >= 0)
                        {
                            SelectedTankSecTankID = TankSecTankID[Index];
                        }
                        else
                        {
                            SelectedTankSecTankID = TankSecTankID[0];
                        }

                        Index = TankPrimBlendPer.FindIndex(delegate(TankDetailsModel r) { return r.TnkPrimBlendPer.Equals(tank["PrimBlendPercentage"].ToString()); });
                        if (Index >= 0)
                        {
                            SelectedTankPrimBlendPer = TankPrimBlendPer[Index];
                        }
                        else
                        {
                            SelectedTankPrimBlendPer = TankPrimBlendPer[0];
                        }
                    }
                    // A loaded record sets ISTnkSiteID false. ResetControls and InsertSiteTanks
                    // set it back to true.
                    TankDetailsModel.ISTnkSiteID = false;
                }
                // Puts the form in the New state. Until an edit changes it back, the save command
                // clears the form for a new tank instead of saving.
                TankDetailsModel.NewContent = Resources.New;
            }
            else
            {
                ResetControls();
            }
            isTanksDetailsSaved = true;
        }
        /// <summary>
        /// Returns the form to an empty insert state by rebuilding every list and selecting each
        /// placeholder. The Bind methods assign backing fields directly, so the list names are
        /// raised here for the bindings to refresh. Clearing the grid selection last does not call
        /// fillsiteData, because that setter ignores null.
        /// </summary>
        private void ResetControls()
        {
            TankDetailsModel.ISTnkSiteID = true;
            sOPMode = "Insert";

            BindTankId();
            GetSiteId();
            ProResDescription();
            EnableDisableBlend();
            BindTankType();

            InvokePropertyChanged("TankSiteID");
            InvokePropertyChanged("TankType");
            InvokePropertyChanged("TankProduct");
            InvokePropertyChanged("TankPrimTankID");
            InvokePropertyChanged("TankSecTankID");
            InvokePropertyChanged("TankPrimBlendPer");
            InvokePropertyChanged("TankMnfldMastTnkID");
            InvokePropertyChanged("TankID");

            SelectedTankDataCollection = null;

        }

        /// <summary>
        /// Reloads the grid from GetTankConfiguration, making one TankDetailsModel per row from
        /// sno, SiteId, TankId, Description and Ttype. It writes the count text, for example
        /// NoofRecords followed by "12" for twelve rows. Only the last returned table's rows are
        /// kept, since each loop pass replaces the list. Callers raise TankDataCollection and
        /// reapply any filter themselves.
        /// </summary>
        public void GetTankInfo()
        {
            int recordsCount;
            tankinfoList = new List<DataRow>();

            PhoenixNextGen.PhoenixCore.Site objTanks = new PhoenixNextGen.PhoenixCore.Site();

            foreach (DataTable dt in objTanks.GetTankConfiguration(0, 50, out recordsCount, "SiteId", "Asc", "0", "1").Tables)
            {
                tankinfoList = dt.AsEnumerable().ToList();
            }

            tankdatacollection = new List<TankDetailsModel>();

            if (tankinfoList.Count > 0)
            {
                foreach (DataRow tPumpDetails in tankinfoList)
                {
                    tankdatacollection.Add(new TankDetailsModel
                    {
                        ListSno = tPumpDetails["sno"].ToString(),
                        ListSiteId = tPumpDetails["SiteId"].ToString(),
                        ListTankID = tPumpDetails["TankId"].ToString(),
                        ListProduct = tPumpDetails["Description"].ToString(),
                        ListTankType = tPumpDetails["Ttype"].ToString()
                    });
                }
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + tankdatacollection.Count.ToString();
                Publicvalues.TankRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
                Publicvalues.TankRecordCount = objTotalNoOfRecordCount.statusMsg;
            }            
                        
            objTotalNoOfRecordCount.PageName = PageNamesModel.Tanks;
            temptankdatacollection = new List<TankDetailsModel>();
            temptankdatacollection = tankdatacollection;

            // This is true only during the constructor, before sOPMode is first set. Later reloads
            // keep the existing search types and the current selection.
            if (sOPMode != "Update" && sOPMode != "Insert")
            {
                tank_searchType = new List<TankDetailsModel>();
                tank_searchType.Add(new TankDetailsModel { SearchType = Resources.ATGTranSiteID });
                tank_searchType.Add(new TankDetailsModel { SearchType = Resources.ATGTranTankId });
                tank_searchType.Add(new TankDetailsModel { SearchType = Resources.SiteProduct });
                tank_searchType.Add(new TankDetailsModel { SearchType = Resources.SiteTankType });
                SelectedSearchType = tank_searchType.FirstOrDefault();
            }
        }
        /// <summary>
        /// Builds the site list from GetSiteIdForPumps, with a placeholder of ID "0" first and the
        /// last returned table's rows after it. If no rows come back, the list stays empty and the
        /// current site selection is left as it was.
        /// </summary>
        private void GetSiteId()
        {
            List<DataRow> SiteId = new List<DataRow>();
            tank_SiteID = new List<TankDetailsModel>();

            PhoenixNextGen.PhoenixCore.Pumps objTanks = new PhoenixNextGen.PhoenixCore.Pumps();

            foreach (DataTable dt in objTanks.GetSiteIdForPumps("1").Tables)
            {
                SiteId = dt.AsEnumerable().ToList();
            }

            if (SiteId.Count > 0)
            {
                tank_SiteID.Add(new TankDetailsModel { TnkSiteID = "<--Select-->", TnkSiteID_ID = "0" });
                foreach (DataRow tSiteId in SiteId)
                {
                    tank_SiteID.Add(new TankDetailsModel { TnkSiteID = tSiteId["ShortName"].ToString(), TnkSiteID_ID = tSiteId["SiteId"].ToString() });
                }
                SelectedTankSiteID = tank_SiteID.FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds the product list from RetriveProducts, with a placeholder of ID "0" first and one
        /// entry per row of the last returned table. If there are no rows, the list stays empty and
        /// the selection is untouched.
        /// </summary>
        private void ProResDescription()
        {
            List<DataRow> prodResDescription = new List<DataRow>();
            tank_Product = new List<TankDetailsModel>();

            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();

            foreach (DataTable dt in objTanks.RetriveProducts().Tables)
            {
                prodResDescription = dt.AsEnumerable().ToList();
            }

            if (prodResDescription.Count > 0)
            {
                tank_Product.Add(new TankDetailsModel { TnkProduct = "<--Select-->", TnkProductID = "0" });
                foreach (DataRow tprodresDetails in prodResDescription)
                {
                    tank_Product.Add(new TankDetailsModel { TnkProduct = tprodresDetails["Description"].ToString(), TnkProductID = tprodresDetails["ProdId"].ToString() });
                }
                SelectedTankProduct = tank_Product.FirstOrDefault();
            }
        }

        /// <summary>
        /// Offers a placeholder of ID "0" plus tank numbers 1 to 32, 33 items in all, without
        /// checking which numbers the site already uses. ExistingTank builds the narrowed list once
        /// a site is known.
        /// </summary>
        protected void BindTankId()
        {
            tank_ID = new List<TankDetailsModel>();
            tank_ID.Add(new TankDetailsModel { TnkTankID = "<--Select-->", TnkTankID_ID = "0" });

            for (int i = 1; i <= 32; i++)
            {
                tank_ID.Add(new TankDetailsModel { TnkTankID = i.ToString(), TnkTankID_ID = i.ToString() });
            }
            SelectedTankID = tank_ID.FirstOrDefault();
        }

        /// <summary>
        /// Fixed type list in which each TnkTankTypeID is one more than the TType code that is
        /// saved. So Standard ("1") is stored as 0 and Blended ("8") as 7. Selecting the
        /// placeholder here does not run BlendManifoldConfiuration.
        /// </summary>
        protected void BindTankType()
        {
            tank_TankType = new List<TankDetailsModel>();

            tank_TankType.Add(new TankDetailsModel { TnkTankType = "<--Select-->", TnkTankTypeID = "0" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Standard", TnkTankTypeID = "1" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Standard/Primary", TnkTankTypeID = "2" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Standard/Secondary", TnkTankTypeID = "3" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Manifold Master", TnkTankTypeID = "4" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Manifold Slave", TnkTankTypeID = "5" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Manifold Master/Primary", TnkTankTypeID = "6" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Manifold Master/Secondary", TnkTankTypeID = "7" });
            tank_TankType.Add(new TankDetailsModel { TnkTankType = "Blended", TnkTankTypeID = "8" });

            SelectedTankType = tank_TankType.FirstOrDefault();

        }

        /// <summary>
        /// Turns off the primary tank, secondary tank, blend percentage and manifold master inputs.
        /// The product and site flags are left unchanged.
        /// </summary>
        private void EnableDisableBlend()
        {
            TankDetailsModel.ISTnkPrimTankID = false;
            TankDetailsModel.ISTnkSecTankID = false;
            TankDetailsModel.ISTnkPrimBlendPer = false;
            TankDetailsModel.ISTnkManifoldMastTankID = false;
        }

        /// <summary>
        /// Sets the dependent inputs from the chosen type's display text. Blended enables primary,
        /// secondary and percentage, loads the site's candidate tanks and keeps product editable.
        /// Manifold Slave enables only the master tank, resets any real blend choices, loads the
        /// masters and disables product, which the master tank setter then fills. Every other type
        /// gets placeholder-only blend lists, an empty master list and an editable product. A type
        /// must be selected, and the first two branches also read the selected site.
        /// </summary>
        private void BlendManifoldConfiuration()
        {
            if (SelectedTank_TankType.TnkTankType == "Blended")
            {
                TankDetailsModel.ISTnkPrimTankID = true;
                TankDetailsModel.ISTnkSecTankID = true;
                TankDetailsModel.ISTnkPrimBlendPer = true;
                TankDetailsModel.ISTnkManifoldMastTankID = false;

                // A real master choice left over from a slave setup is replaced by the first item
                // of the master list.
                if ((SelectedTankMnfldMastTnkID != null) && (SelectedTankMnfldMastTnkID.TnkManifoldMastTankID != null) && (SelectedTankMnfldMastTnkID.TnkManifoldMastTankID != ""))
                {
                    SelectedTankMnfldMastTnkID = tank_MnfldMastTnkID.FirstOrDefault();
                }
                
                TankDetailsModel.ISTnkProduct = true;

                LoadBlendTanks(); // Fetch data from database to bind Primary tank ID and Secondary tank ID

                // The percentage list is built only when it is missing or holds just the
                // placeholder from the default branch. A percentage already chosen therefore
                // survives repeated Blended selections.
                if ( tank_PrimBlendPer==null || tank_PrimBlendPer.Count <= 1) // Bind data for these properties only once
                {
                    drpBlendPercentageItem();
                }
                
            }
            else if (SelectedTank_TankType.TnkTankType == "Manifold Slave")
            {
                TankDetailsModel.ISTnkPrimTankID = false;
                TankDetailsModel.ISTnkSecTankID = false;
                TankDetailsModel.ISTnkPrimBlendPer = false;
                TankDetailsModel.ISTnkManifoldMastTankID = true;

                // A real blend selection is reset to the first item of its list. The
                // LoadBlendTanks placeholder has a non-empty ID, so a primary or secondary list
                // built there is reset to its placeholder as well.
                if ((SelectedTankPrimBlendPer != null) && (SelectedTankPrimBlendPer.TnkPrimBlendPerID != null) && (SelectedTankPrimBlendPer.TnkPrimBlendPerID != ""))
                {
                    SelectedTankPrimBlendPer = tank_PrimBlendPer[0];
                }
                if ((SelectedTankPrimTankID != null) && (SelectedTankPrimTankID.TnkPrimTankID != null) && (SelectedTankPrimTankID.TnkPrimTankID != ""))
                {
                    SelectedTankPrimTankID = tank_PrimTankID[0];
                }
                if ((SelectedTankSecTankID != null) && (SelectedTankSecTankID.TnkSecTankID != null) && (SelectedTankSecTankID.TnkSecTankID != ""))
                {
                    SelectedTankSecTankID = tank_SecTankID[0];
                }

                MainfoldMaster();

                TankDetailsModel.ISTnkProduct = false;
            }
            else
            {
                // The placeholder IDs here are empty strings. InsertSiteTanks and UpdateData
                // therefore send empty primary, secondary and percentage values when this branch
                // was the last one taken.
                tank_PrimBlendPer = null;
                tank_PrimTankID = null;
                tank_SecTankID = null;

                tank_PrimTankID = new List<TankDetailsModel>();
                tank_SecTankID = new List<TankDetailsModel>();
                tank_PrimBlendPer = new List<TankDetailsModel>();
                // Assigned through the property so the binding sees the empty master list.
                // MainfoldMaster rebuilds it the next time Manifold Slave is chosen with no real
                // master selected.
                TankMnfldMastTnkID = new List<TankDetailsModel>();

                tank_PrimTankID.Add(new TankDetailsModel() { TnkPrimTank = "<--Select-->", TnkPrimTankID = "" });
                tank_SecTankID.Add(new TankDetailsModel() { TnkSecTank = "<--Select-->", TnkSecTankID = "" });
                tank_PrimBlendPer.Add(new TankDetailsModel() { TnkPrimBlendPer = "<--Select-->", TnkPrimBlendPerID = "" });
                
                SelectedTankPrimTankID = tank_PrimTankID.FirstOrDefault();
                SelectedTankSecTankID = tank_SecTankID.FirstOrDefault();
                SelectedTankPrimBlendPer = tank_PrimBlendPer.FirstOrDefault();

                TankDetailsModel.ISTnkProduct = true;

                EnableDisableBlend();
            }

            // Most of these lists were replaced through their backing fields, so every branch
            // raises them here for the view.
            InvokePropertyChanged("TankPrimTankID");
            InvokePropertyChanged("TankSecTankID");
            InvokePropertyChanged("TankPrimBlendPer");
            InvokePropertyChanged("TankMnfldMastTnkID");
            
        }

        /// <summary>
        /// Reads the candidate tanks for the selected site from GetTankData, using table 0 for the
        /// primary list and table 1 for the secondary list. Each list starts with a placeholder
        /// whose ID is also "&lt;--Select--&gt;". The save checks compare TnkPrimTankID and
        /// TnkSecTankID against that value.
        /// </summary>
        private void LoadBlendTanks()
        {
            DataSet dsTanksId = new DataSet();
            DataTable PrimaryTankId = new DataTable();
            DataTable SecondaryTankId = new DataTable();
            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();

            dsTanksId = objTanks.GetTankData(SelectedTankSiteID.TnkSiteID_ID);
            PrimaryTankId = dsTanksId.Tables[0];
            SecondaryTankId = dsTanksId.Tables[1];

            // A list is rebuilt while nothing real is chosen or the site has changed, so an
            // existing primary tank choice at the same site keeps its list.
            bool bSiteChanged = (sBlendTanksSiteID != SelectedTankSiteID.TnkSiteID_ID);
            sBlendTanksSiteID = SelectedTankSiteID.TnkSiteID_ID;
            if (bSiteChanged || (SelectedTankPrimTankID == null) || (SelectedTankPrimTankID.TnkPrimTank == "<--Select-->"))
            {
                tank_PrimTankID = new List<TankDetailsModel>();
                tank_PrimTankID.Add(new TankDetailsModel { TnkPrimTank = "<--Select-->", TnkPrimTankID = "<--Select-->" });
                foreach (DataRow privateTankIdret in PrimaryTankId.Rows)
                {
                    tank_PrimTankID.Add(new TankDetailsModel { TnkPrimTank = privateTankIdret["TankId"].ToString(), TnkPrimTankID = privateTankIdret["TankId"].ToString() });
                }
                SelectedTankPrimTankID = tank_PrimTankID.FirstOrDefault();
            }
            if (bSiteChanged || (SelectedTankSecTankID == null) || (SelectedTankSecTankID.TnkSecTank == "<--Select-->"))
            {
                tank_SecTankID = new List<TankDetailsModel>();
                tank_SecTankID.Add(new TankDetailsModel { TnkSecTank = "<--Select-->", TnkSecTankID = "<--Select-->" });
                foreach (DataRow SecondaryTankIdret in SecondaryTankId.Rows)
                {
                    tank_SecTankID.Add(new TankDetailsModel { TnkSecTank = SecondaryTankIdret["TankId"].ToString(), TnkSecTankID = SecondaryTankIdret["TankId"].ToString() });
                }
                SelectedTankSecTankID = tank_SecTankID.FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a placeholder plus whole percentages 50 to 75, 27 items in all. The placeholder
        /// has no TnkPrimBlendPerID, so the save check tests the display text instead.
        /// </summary>
        private void drpBlendPercentageItem()
        {
            tank_PrimBlendPer = new List<TankDetailsModel>();
            tank_PrimBlendPer.Add(new TankDetailsModel { TnkPrimBlendPer = "<--Select-->" });
            int i;
            for (i = 50; i <= 75; i++)
            {
                tank_PrimBlendPer.Add(new TankDetailsModel { TnkPrimBlendPer = i.ToString(), TnkPrimBlendPerID = i.ToString() });
            }
            SelectedTankPrimBlendPer = tank_PrimBlendPer.FirstOrDefault();
        }        

        /// <summary>
        /// Builds the master tank list from table 2 of GetTankData for the selected site. It does
        /// this only when no real master is selected, so a master that was loaded or chosen stays
        /// in place. After a rebuild, the selection is the placeholder for a Manifold Slave and
        /// null for any other type.
        /// </summary>
        private void MainfoldMaster()
        {
            DataSet dsTanksId = new DataSet();
            DataTable TankId = new DataTable();
            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();

            dsTanksId = objTanks.GetTankData(SelectedTankSiteID.TnkSiteID_ID);
            TankId = dsTanksId.Tables[2];

            if ((SelectedTankMnfldMastTnkID == null) || (SelectedTankMnfldMastTnkID.TnkManifoldMastTank == "<--Select-->"))
            {
                tank_MnfldMastTnkID = new List<TankDetailsModel>();
                tank_MnfldMastTnkID.Add(new TankDetailsModel { TnkManifoldMastTank = "<--Select-->", TnkManifoldMastTankID = "<--Select-->" });
                foreach (DataRow ret in TankId.Rows)
                {
                    tank_MnfldMastTnkID.Add(new TankDetailsModel { TnkManifoldMastTank = ret["TankId"].ToString(), TnkManifoldMastTankID = ret["TankId"].ToString() });
                }
                if ((SelectedTank_TankType != null) && (SelectedTank_TankType.TnkTankType == "Manifold Slave"))
                {
                    SelectedTankMnfldMastTnkID = tank_MnfldMastTnkID.FirstOrDefault();
                }
                else
                {
                    SelectedTankMnfldMastTnkID = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the tank number list for a site, offering 1 to 32 minus the numbers that site
        /// already uses, except tankID. For example, if the site uses 1 and 3 and tankID is "3",
        /// the list is the placeholder, 2, 3 and 4 to 32. Only Insert mode resets the selection to
        /// the placeholder. Callers raise TankID themselves, because the field is assigned
        /// directly.
        /// </summary>
        protected void ExistingTank(string siteId, string tankID)
        {
            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();
            DataSet dsTanksId = new DataSet();

            dsTanksId = objTanks.GetSitetanks(siteId);

            tank_ID = new List<TankDetailsModel>();
            if (tank_ID != null)
            {
                tank_ID.Add(new TankDetailsModel { TnkTankID = "<--Select-->", TnkTankID_ID = "0" });

                for (int i = 1; i <= 32; i++)
                {
                    // DataTable.Select filter on the TankID column. The value is the loop counter,
                    // so the quoted literal is always a number from 1 to 32.
                    DataRow[] Dr = dsTanksId.Tables[0].Select("TankID='" + i.ToString() + "'");

                    if ((Dr.Count() <= 0) || (Dr[0]["TankID"].ToString().Equals(tankID)))
                    {
                        tank_ID.Add(new TankDetailsModel { TnkTankID = i.ToString(), TnkTankID_ID = i.ToString() });
                    }                   
                }
                if (sOPMode == "Insert")
                {
                    SelectedTankID = tank_ID.FirstOrDefault();                    
                }                
            }            
        }

        /// <summary>
        /// When NewContent is Resources.New, the command clears the form for a new tank instead of
        /// saving. Otherwise the view's validator runs, followed by the checks below in order. The
        /// first failed check sets isTanksValidationsFailed, shows its message and returns before
        /// the saved flag and Focus are reached. A type code of "4" (Manifold Slave) requires a
        /// master tank, and "7" (Blended) requires a primary tank, a secondary tank and a
        /// percentage.
        /// </summary>
        public void SaveTankExecuted()
        {
            try
            {
                if (TankDetailsModel.NewContent == Resources.New)
                {
                    sOPMode = "Insert";
                    ResetControls();
                }
                else if (ValidateView.Invoke())
                {
                    if ((SelectedTankSiteID == null) || (SelectedTankSiteID.TnkSiteID == null) || (SelectedTankSiteID.TnkSiteID == "<--Select-->"))
                    {
                        isTanksValidationsFailed = true;
                        MessageBox.Show(Properties.Resources.TankSiteId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if ((SelectedTankID == null) || (SelectedTankID.TnkTankID == null) || (SelectedTankID.TnkTankID == "<--Select-->"))
                    {
                        isTanksValidationsFailed = true;
                        MessageBox.Show(Properties.Resources.TankId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if ((SelectedTankType == null) || (SelectedTankType.TnkTankType == null) || (SelectedTankType.TnkTankType == "<--Select-->"))
                    {
                        isTanksValidationsFailed = true;
                        MessageBox.Show(Properties.Resources.TankTankType, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    else
                    {
                        if (Convert.ToString(Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1) == "4")
                        {
                            if (SelectedTankMnfldMastTnkID.TnkManifoldMastTankID == "<--Select-->")
                            {
                                isTanksValidationsFailed = true;
                                MessageBox.Show(Properties.Resources.TankSelectManifoldTankId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return;
                            }
                        }
                    }
                    if ((SelectedTankProduct == null) || (SelectedTankProduct.TnkProduct == null) || (SelectedTankProduct.TnkProduct == "<--Select-->"))
                    {
                        isTanksValidationsFailed = true;
                        MessageBox.Show(Properties.Resources.TankSelectaProduct, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if (Convert.ToString(Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1) == "7")
                    {
                        if ((SelectedTankPrimTankID == null) || (SelectedTankPrimTankID.TnkPrimTankID == "<--Select-->"))
                        {
                            isTanksValidationsFailed = true;
                            MessageBox.Show(Properties.Resources.TankSelectPrimaryTankId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                        if ((SelectedTankSecTankID == null) || (SelectedTankSecTankID.TnkSecTankID == "<--Select-->"))
                        {
                            isTanksValidationsFailed = true;
                            MessageBox.Show(Properties.Resources.TankSelectSecTankId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                        if ((SelectedTankPrimBlendPer == null) || (SelectedTankPrimBlendPer.TnkPrimBlendPer == "<--Select-->"))
                        {
                            isTanksValidationsFailed = true;
                            MessageBox.Show(Properties.Resources.TankSelectPrimaryBlendPerc, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }
                    // Inserts or updates depending on sOPMode. The failure flag is cleared only
                    // after that call returns.
                    SaveTankInfo();
                    isTanksValidationsFailed = false;
                }
                else
                {
                    // The view's validator rejected the form. The form is still marked saved
                    // below, and Focus still runs.
                    isTanksValidationsFailed = true;
                }
                
                isTanksDetailsSaved = true;
                Focus.Invoke();

            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "SaveTankExecuted()", 8); }

        }

        private void SaveTankInfo()
        {
            if (sOPMode == "Insert")
            {
                InsertSiteTanks();
            }
            else if (sOPMode == "Update")
            {
                UpdateData();
            }
        }

        /// <summary>
        /// Sends the tank as nine positional strings: site, tank number, product, primary tank,
        /// blend percentage, secondary tank, type code, "0" and "sysadmin". For Manifold Slave, the
        /// primary slot carries the master tank. A return of -1 shows the TankExists message, and
        /// any other value counts as saved.
        /// </summary>
        private void InsertSiteTanks()
        {
            string siteId = SelectedTankSiteID.TnkSiteID_ID;
            string tankID = SelectedTankID.TnkTankID_ID;
            string prodId = SelectedTankProduct.TnkProductID;
            string priTankId = (Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1).ToString() == "4" ? SelectedTankMnfldMastTnkID.TnkManifoldMastTankID : SelectedTankPrimTankID.TnkPrimTankID;
            string priBlendPer = SelectedTankPrimBlendPer.TnkPrimBlendPerID;
            string secTankId = SelectedTankSecTankID.TnkSecTankID;
            string[] insertTanks = null;
            insertTanks = new string[9];

            insertTanks[0] = siteId;
            insertTanks[1] = tankID;
            insertTanks[2] = prodId;
            insertTanks[3] = priTankId;
            insertTanks[4] = priBlendPer;
            insertTanks[5] = secTankId;
            insertTanks[6] = Convert.ToString(Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1); // int data type TType 
            insertTanks[7] = "0";
            insertTanks[8] = "sysadmin";

            PhoenixNextGen.PhoenixCore.Tanks objSiteTanks = new PhoenixNextGen.PhoenixCore.Tanks();
            int state = objSiteTanks.InsertSiteTanks(insertTanks);

            if (state != -1)
            {
                MessageBox.Show(Properties.Resources.SavedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                isTanksDetailsSaved = true;
            }
            else if (state == -1)
            {
                MessageBox.Show(Properties.Resources.TankExists, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            // Whatever the result, the form goes back to insert mode and the site's tank number
            // list is rebuilt without any newly used number. The grid is reloaded, and clearing
            // the search resets the rest of the form.
            TankDetailsModel.ISTnkSiteID = true;
            sOPMode = "Insert";

            ExistingTank(SelectedTankSiteID.TnkSiteID_ID, "");
            
            GetTankInfo();
            InvokePropertyChanged("TankDataCollection");
            InvokePropertyChanged("TankID");
            SearchFilter = "";
        }

        /// <summary>
        /// Sends the edited values together with the grid row's original tank ID and the stored
        /// timestamp. For Manifold Slave, the master tank goes in the primary slot and the
        /// secondary is "0". If the first cell of the reply is "909" the SiteDataReview message is
        /// shown, and "908" shows CurrDeleteRecord. Any other value is stored as the new timestamp,
        /// and the UpdatedRecord message is shown, as it also is for an empty reply.
        /// </summary>
        private void UpdateData()
        {
            DataSet dsTanksId = new DataSet();
            string status = string.Empty;
            PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();
            dsTanksId = new DataSet();
            dsTanksId = objTanks.UpdateSiteTanks(SelectedTankSiteID.TnkSiteID_ID, SelectedTankID.TnkTankID_ID, SelectedTankProduct.TnkProductID, (Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1).ToString() == "4" ? SelectedTankMnfldMastTnkID.TnkManifoldMastTankID : SelectedTankPrimTankID.TnkPrimTankID, SelectedTankPrimBlendPer.TnkPrimBlendPerID, (Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1).ToString() == "4" ? "0" : SelectedTankSecTankID.TnkSecTankID, (Convert.ToInt32(SelectedTankType.TnkTankTypeID) - 1).ToString(), SelectedTankDataCollection.ListTankID, "sysadmin", TankDetailsModel.TankTimeStamp);
            if (dsTanksId.Tables.Count > 0 && dsTanksId.Tables[0].Rows.Count > 0)
            {
                if (dsTanksId.Tables[0].Rows[0][0].ToString() == "909")
                    status = Properties.Resources.SiteDataReview;
                else if (dsTanksId.Tables[0].Rows[0][0].ToString() == "908")
                    status = Properties.Resources.CurrDeleteRecord;
                else
                    TankDetailsModel.TankTimeStamp = dsTanksId.Tables[0].Rows[0][0].ToString();
            }
            
            if (status == string.Empty)
                status = Properties.Resources.UpdatedRecord;

            MessageBox.Show(status, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // The reload replaces the grid list, so the edited row is found again by ListSno and
            // reselected, which runs fillsiteData. The current search text is then applied again.
            GetTankInfo();

            index = tankdatacollection.FindIndex(delegate(TankDetailsModel r) { return r.ListSno.Equals(SelectedTankDataCollection.ListSno); });
            if (index >= 0)
            {
                SelectedTankDataCollection = tankdatacollection[index];
            }

            filtertankdetails(SearchFilter);
            InvokePropertyChanged("TankDataCollection");
            isTanksDetailsSaved = true;
        }
        /// <summary>
        /// Requires a grid row, then a Yes answer. The delete uses the form's site and tank number
        /// selections, which fillsiteData filled from that row. Afterwards the form is cleared,
        /// NewContent returns to Save, the grid reloads and the search is cleared. Answering No
        /// changes nothing except marking the form saved and calling Focus.
        /// </summary>
        public void DeleteTankExecuted()
        {
            try
            {
                if (SelectedTankDataCollection == null)
                {
                    MessageBox.Show(Properties.Resources.TankSelectOneTankId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                else
                {
                    MessageBoxResult res = MessageBox.Show(Properties.Resources.DeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);

                    if (res == MessageBoxResult.Yes)
                    {
                        PhoenixNextGen.PhoenixCore.Tanks objTanks = new PhoenixNextGen.PhoenixCore.Tanks();
                        objTanks.DeleteSiteTanks(SelectedTankSiteID.TnkSiteID_ID, "sysadmin", SelectedTankID.TnkTankID_ID);
                        ResetControls();

                        TankDetailsModel.NewContent = Resources.Save;
                        MessageBox.Show(Properties.Resources.DeletedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        GetTankInfo();
                        InvokePropertyChanged("TankDataCollection");
                        SearchFilter = "";
                    }
                }
                isTanksDetailsSaved = true;
                Focus.Invoke();
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "DeleteTankExecuted()", 8); }

        }

        /// <summary>
        /// Returns false with a message at the first missing choice, checking site, tank number and
        /// type, then product only while ISTnkProduct is on. Manifold Slave turns ISTnkProduct off,
        /// so product is skipped for that type. A choice counts as missing when its ID is "0", null
        /// or empty, which matches the placeholders' "0" IDs.
        /// </summary>
        public bool validate()
        {
            if ((SelectedTankSiteID.TnkSiteID_ID == "0") || (SelectedTankSiteID.TnkSiteID_ID == null) || (SelectedTankSiteID.TnkSiteID_ID == string.Empty))
            {
                MessageBox.Show(Properties.Resources.TankSelectSiteId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            if ((SelectedTankID.TnkTankID_ID == "0") || (SelectedTankID.TnkTankID_ID == null) || (SelectedTankID.TnkTankID_ID == string.Empty))
            {
                MessageBox.Show(Properties.Resources.TankSelectTankId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            if ((SelectedTankType.TnkTankTypeID == "0") || (SelectedTankType.TnkTankTypeID == null) || (SelectedTankType.TnkTankTypeID == string.Empty))
            {
                MessageBox.Show(Properties.Resources.TankSelectTankType, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;

            }
            if (TankDetailsModel.ISTnkProduct)
            {
                if ((SelectedTankProduct.TnkProductID == "0") || (SelectedTankProduct.TnkProductID == null) || (SelectedTankProduct.TnkProductID == string.Empty))
                {
                    MessageBox.Show(Properties.Resources.TankSelectProduct, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
            }

            return true;
        }
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        /// <summary>
        /// Raises PropertyChanged for the WPF bindings; when nothing is subscribed, nothing
        /// happens.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region CommandAction
        private void CommandExecute()
        {
            try
            {
                if (ValidateView.Invoke())
                {
                    if (TankDetailsModel != null)
                    {
                        SaveTankInfo();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "tankDetailsViewModel", "CommandExecute()", 8); }
        }

        private bool CanCommandExecute()
        {
            return true;
        }
        #endregion
    }
}
