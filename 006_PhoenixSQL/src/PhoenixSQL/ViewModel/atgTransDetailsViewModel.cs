/*
 * Backs a screen for viewing and editing the inventory and delivery readings that tank gauges
 * reported for a site. The constructor reads the sites and selects the first one. Choosing a site
 * or switching the Yes/No list filter runs LoadATGData, which rebuilds the three lists and clears
 * the form. Choosing a list entry copies its fields into the shared atgTransDetailsModel form, and
 * later edits there set MainPage.isDataChanged. SaveExecuted writes the site's reconciliation
 * setting, then the inventory, then the delivery, and reloads the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Backs the ATG data screen: the inventories and deliveries the tank gauges of a site
    /// reported, listed by whether they are used in the reconciliation; the chosen entry is edited
    /// in the form and saved with the site's reconciliation setting.
    /// </summary>
    class atgTransDetailsViewModel : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Hooks the view can fill in: ValidateView returning false stops a save before anything is
        /// written, and Focus is called after a save finishes. Either may be left null.
        /// </summary>
        public delegate bool dlgValidateView();
        public delegate bool dlgFocus();
        public dlgValidateView ValidateView;
        public dlgFocus Focus;

        /// <summary>
        /// Where the last validation came from ("Page": the page pushed its bindings).
        /// </summary>
        public static string sErrorFromValidation = string.Empty;

        /// <summary>
        /// The single form object bound to the edit fields. It holds the selected inventory and the
        /// selected delivery at the same time; the delivery's tank goes in DlvryTankId so it does
        /// not overwrite the inventory's TankId.
        /// </summary>
        private ATGTransDetailsModel atgTransDetailsModel = new ATGTransDetailsModel();
        private PageNamesModel pageNamesModel = new PageNamesModel();
        /// <summary>
        /// Shared record-count object; this class sets its PageName once and rewrites its statusMsg
        /// on every reload.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        private List<ATGTransDetailsModel> siteList = new List<ATGTransDetailsModel>();
        private List<ATGTransDetailsModel> inventoryList = new List<ATGTransDetailsModel>();
        private List<ATGTransDetailsModel> deliveryList = new List<ATGTransDetailsModel>();
        private List<ATGTransDetailsModel> tankList = new List<ATGTransDetailsModel>();
        private ATGTransDetailsModel selectedSite;
        private ATGTransDetailsModel selectedInventory;
        private ATGTransDetailsModel selectedDelivery;
        /// <summary>
        /// Starts true, so the first listing shows the entries used in the reconciliation.
        /// </summary>
        private bool isListReconYes = true;
        /// <summary>
        /// Form copy of the site's Reconciliation flag; it is written back to SelectedSite only
        /// after a save.
        /// </summary>
        private bool isReconYes;
        /// <summary>
        /// True while a selection copies values into the form, so those writes do not count as user
        /// edits.
        /// </summary>
        private bool isLoading;
        private DelegateCommand saveCommand;

        #endregion

        #region Constructor

        public atgTransDetailsViewModel()
        {
            try
            {
                // Subscribed before any site is selected, so every change event the form raises
                // goes through MarkChanged.
                atgTransDetailsModel.PropertyChanged += (sender, e) => MarkChanged();
                foreach (DataRow dr in new Tanks().GetATGSites().Tables[0].Rows)
                {
                    // ListText joins id and short name with one space, e.g. "12" and "North" give
                    // "12 North". If any row fails to convert, the catch below logs it, the rows
                    // already read stay listed, and no site is selected.
                    siteList.Add(new ATGTransDetailsModel() { SiteId = dr["SiteId"].ToString(), ShortName = dr["ShortName"].ToString(), Reconciliation = Convert.ToBoolean(dr["Reconciliation"]), ListText = dr["SiteId"].ToString() + " " + dr["ShortName"].ToString() });
                }
                objTotalNoOfRecordCount.PageName = pageNamesModel.AtgTransactionsInfo;
                // With no sites this is null, and the setter still runs LoadATGData, which then
                // leaves every list empty.
                SelectedSite = siteList.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the screen opens with whatever was
                // loaded.
                ExceptionLogging.SaveExceptionToLogXML(ex, "atgTransDetailsViewModel", "atgTransDetailsViewModel()", 8);
            }
        }

        #endregion

        #region Properties

        public ATGTransDetailsModel ATGTransDetailsModel { get { return atgTransDetailsModel; } }
        public List<ATGTransDetailsModel> SiteList { get { return siteList; } }
        public List<ATGTransDetailsModel> InventoryList { get { return inventoryList; } }
        public List<ATGTransDetailsModel> DeliveryList { get { return deliveryList; } }
        public List<ATGTransDetailsModel> TankList { get { return tankList; } }

        /// <summary>
        /// The site whose gauge data is listed and edited.
        /// </summary>
        public ATGTransDetailsModel SelectedSite
        {
            get { return selectedSite; }
            set
            {
                // The page pushes this binding again when it validates before a save; the same
                // site keeps the entry being edited.
                if (value == selectedSite && value != null)
                    return;
                selectedSite = value;
                // Assigns the field, not IsReconYes, so loading a site's flag does not mark
                // unsaved changes.
                isReconYes = value != null && value.Reconciliation;
                // The reload clears the selected entries and isDataChanged, so unsaved edits for
                // the previous site are dropped.
                LoadATGData();
                InvokePropertyChanged("SelectedSite");
                InvokePropertyChanged("IsReconYes");
                InvokePropertyChanged("IsReconNo");
            }
        }

        /// <summary>
        /// Lists the entries used in the reconciliation (Yes) or those left out of it (No).
        /// </summary>
        public bool IsListReconYes
        {
            get { return isListReconYes; }
            set
            {
                // There is no same-value check, so setting the filter again still reloads and
                // clears the current selection.
                isListReconYes = value;
                LoadATGData();
                InvokePropertyChanged("IsListReconYes");
                InvokePropertyChanged("IsListReconNo");
            }
        }

        /// <summary>
        /// Inverse of IsListReconYes for the second radio button; a set goes through
        /// IsListReconYes, so it also reloads.
        /// </summary>
        public bool IsListReconNo { get { return !isListReconYes; } set { IsListReconYes = !value; } }

        /// <summary>
        /// Whether the site's tanks are reconciled; saved with the form.
        /// </summary>
        public bool IsReconYes
        {
            get { return isReconYes; }
            // MarkChanged sets the flag only while an inventory or delivery is selected, so
            // toggling this with nothing selected leaves no unsaved-change warning.
            set { isReconYes = value; MarkChanged(); InvokePropertyChanged("IsReconYes"); InvokePropertyChanged("IsReconNo"); }
        }

        public bool IsReconNo { get { return !isReconYes; } set { IsReconYes = !value; } }

        public ATGTransDetailsModel SelectedInventory
        {
            get { return selectedInventory; }
            set
            {
                selectedInventory = value;
                // Any change event these assignments raise reaches MarkChanged, which ignores it
                // while isLoading is true. A null value blanks every inventory field and sets
                // IsInventoryUsed to false.
                isLoading = true;
                atgTransDetailsModel.TankId = value == null ? null : value.TankId;
                atgTransDetailsModel.InventoryDate = value == null ? null : value.InventoryDate;
                atgTransDetailsModel.InventoryGross = value == null ? null : value.InventoryGross;
                atgTransDetailsModel.InventoryNet = value == null ? null : value.InventoryNet;
                atgTransDetailsModel.Ullage = value == null ? null : value.Ullage;
                atgTransDetailsModel.ProductHeight = value == null ? null : value.ProductHeight;
                atgTransDetailsModel.Temperature = value == null ? null : value.Temperature;
                atgTransDetailsModel.WaterVolume = value == null ? null : value.WaterVolume;
                atgTransDetailsModel.WaterHeight = value == null ? null : value.WaterHeight;
                atgTransDetailsModel.IsInventoryUsed = value != null && value.IsInventoryUsed;
                isLoading = false;
                InvokePropertyChanged("SelectedInventory");
            }
        }

        public ATGTransDetailsModel SelectedDelivery
        {
            get { return selectedDelivery; }
            set
            {
                selectedDelivery = value;
                isLoading = true;
                // Mirrors SelectedInventory for the delivery fields. It leaves the inventory
                // fields untouched, so both entries can be in the form together.
                atgTransDetailsModel.DlvryTankId = value == null ? null : value.TankId;
                atgTransDetailsModel.DeliveryStartDate = value == null ? null : value.DeliveryStartDate;
                atgTransDetailsModel.DeliveryEndDate = value == null ? null : value.DeliveryEndDate;
                atgTransDetailsModel.Delivered = value == null ? null : value.Delivered;
                atgTransDetailsModel.DeliveredNet = value == null ? null : value.DeliveredNet;
                atgTransDetailsModel.DeliveredWater = value == null ? null : value.DeliveredWater;
                atgTransDetailsModel.BOL = value == null ? null : value.BOL;
                atgTransDetailsModel.IsDeliveryUsed = value != null && value.IsDeliveryUsed;
                isLoading = false;
                InvokePropertyChanged("SelectedDelivery");
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    // The command is created on first access and the same instance is returned
                    // afterwards.
                    saveCommand = new DelegateCommand(SaveExecuted);
                }
                return saveCommand;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves the inventory and the delivery shown in the form and the site's reconciliation
        /// setting, then lists the site's data again. Also run by the main page for unsaved
        /// changes.
        /// </summary>
        public void SaveExecuted()
        {
            try
            {
                // A false result from the view's validation ends the save before any database
                // call; a null delegate skips validation.
                if (ValidateView != null && !ValidateView())
                    return;
                if (SelectedSite == null)
                {
                    MessageBox.Show(Resources.SelectSiteID, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                Tanks objTanks = new Tanks();
                // Starts at "1" so the delivery is still saved when no inventory is selected.
                string sResult = "1";
                // The reconciliation setting is saved first, whether or not an entry is selected.
                // The site object is updated afterwards so reloading keeps the new value.
                objTanks.SaveSiteReconciliation(SelectedSite.SiteId, IsReconYes, "sysadmin");
                SelectedSite.Reconciliation = IsReconYes;
                if (SelectedInventory != null)
                {
                    sResult = objTanks.UpdateATGInventory(new string[] { SelectedInventory.EntryId, atgTransDetailsModel.TankId, atgTransDetailsModel.InventoryDate,
                        atgTransDetailsModel.InventoryGross, atgTransDetailsModel.InventoryNet, atgTransDetailsModel.Ullage, atgTransDetailsModel.ProductHeight,
                        atgTransDetailsModel.Temperature, atgTransDetailsModel.WaterVolume, atgTransDetailsModel.WaterHeight,
                        atgTransDetailsModel.IsInventoryUsed.ToString(), "sysadmin" });
                }
                // The delivery is saved only if there was no inventory update or it returned "1";
                // any other inventory result skips the delivery.
                if (SelectedDelivery != null && sResult == "1")
                {
                    sResult = objTanks.UpdateATGDelivery(new string[] { SelectedDelivery.EntryId, atgTransDetailsModel.DlvryTankId, atgTransDetailsModel.DeliveryStartDate,
                        atgTransDetailsModel.DeliveryEndDate, atgTransDetailsModel.Delivered, atgTransDetailsModel.DeliveredNet, atgTransDetailsModel.DeliveredWater,
                        atgTransDetailsModel.BOL, atgTransDetailsModel.IsDeliveryUsed.ToString(), "sysadmin" });
                }
                // Only the result "-777" shows the DeletedRecord message; every other value,
                // including "1", shows SavedRecord.
                MessageBox.Show(sResult == "-777" ? Resources.DeletedRecord : Resources.SavedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MainPage.isDataChanged = false;
                // Reloading clears both selections and the form, and resets isDataChanged again.
                LoadATGData();
                if (Focus != null)
                    Focus();
            }
            catch (Exception ex)
            {
                // Failures are logged; any calls made before the failure stay saved and the lists
                // are not reloaded.
                ExceptionLogging.SaveExceptionToLogXML(ex, "atgTransDetailsViewModel", "SaveExecuted()", 8);
            }
        }

        /// <summary>
        /// Lists the chosen site's inventories, deliveries and tanks (Tanks.GetATGTransData) and
        /// clears the form.
        /// </summary>
        private void LoadATGData()
        {
            // New list objects are created rather than cleared, and the notifications below make
            // bound views pick up the new references.
            inventoryList = new List<ATGTransDetailsModel>();
            deliveryList = new List<ATGTransDetailsModel>();
            tankList = new List<ATGTransDetailsModel>();
            if (selectedSite != null)
            {
                // Expects three tables in order: inventories, deliveries, tanks. Each is filtered
                // by site and by the Yes/No list choice.
                DataSet ds = new Tanks().GetATGTransData(selectedSite.SiteId, isListReconYes);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // ListText uses two spaces between parts, e.g. tank 3 gives "Tank 3  <date>
                    // <gross>".
                    inventoryList.Add(new ATGTransDetailsModel()
                    {
                        EntryId = dr["Id"].ToString(), TankId = dr["TankId"].ToString(), InventoryDate = dr["InventoryDate"].ToString(),
                        InventoryGross = dr["InventoryGross"].ToString(), InventoryNet = dr["InventoryNet"].ToString(), Ullage = dr["Ullage"].ToString(),
                        ProductHeight = dr["ProductHeight"].ToString(), Temperature = dr["Temperature"].ToString(), WaterVolume = dr["WaterVolume"].ToString(),
                        WaterHeight = dr["WaterHeight"].ToString(), IsInventoryUsed = Convert.ToBoolean(dr["UseInRec"]),
                        ListText = "Tank " + dr["TankId"] + "  " + dr["InventoryDate"] + "  " + dr["InventoryGross"]
                    });
                }
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    deliveryList.Add(new ATGTransDetailsModel()
                    {
                        EntryId = dr["Id"].ToString(), TankId = dr["TankId"].ToString(), DeliveryStartDate = dr["StartTime"].ToString(),
                        DeliveryEndDate = dr["DeliveryDate"].ToString(), Delivered = dr["Delivered"].ToString(), DeliveredNet = dr["DeliveredNet"].ToString(),
                        DeliveredWater = dr["DeliveredWater"].ToString(), BOL = dr["BOL"].ToString(), IsDeliveryUsed = Convert.ToBoolean(dr["UseInRec"]),
                        ListText = "Tank " + dr["TankId"] + "  " + dr["DeliveryDate"] + "  " + dr["Delivered"]
                    });
                }
                foreach (DataRow dr in ds.Tables[2].Rows)
                {
                    // Tank entries carry only TankId, which also serves as their display text.
                    tankList.Add(new ATGTransDetailsModel() { TankId = dr["TankId"].ToString(), ListText = dr["TankId"].ToString() });
                }
            }
            InvokePropertyChanged("InventoryList");
            InvokePropertyChanged("DeliveryList");
            InvokePropertyChanged("TankList");
            // Clearing the selections through the setters empties the form under the isLoading
            // guard.
            SelectedInventory = null;
            SelectedDelivery = null;
            // The count adds both lists, e.g. 4 inventories and 2 deliveries give NoofRecords
            // followed by 6.
            objTotalNoOfRecordCount.statusMsg = pageNamesModel.NoofRecords + (inventoryList.Count + deliveryList.Count);
            // Reset after the form is cleared, so a fresh listing never counts as unsaved.
            MainPage.isDataChanged = false;
        }

        /// <summary>
        /// An edit of the form (not its filling from a list) leaves unsaved changes, which the main
        /// page asks about before it leaves the screen.
        /// </summary>
        private void MarkChanged()
        {
            // Edits count only when an entry is selected, since SaveExecuted writes the form only
            // for selected entries.
            if (!isLoading && (selectedInventory != null || selectedDelivery != null))
                MainPage.isDataChanged = true;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name and does nothing if no handler is attached.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
