/*
 * Hosts a tabbed accessories screen whose tabs edit the address book, system options, card
 * defaults, fuel zones, price zones, migration and a configuration tool. Each switch of the outer
 * tab control builds a fresh view model for the chosen tab, unless that tab's static
 * validation-failed flag is set. It gives the view model delegates back into this control, so the
 * view model can run binding validation and move focus without touching controls directly. The
 * inner option tabs record the chosen section in Publicvalues.OptionType and show or hide the Save
 * and Cancel buttons. ValidateFromMainPage lets the host page start the save command of whichever
 * tab it names.
 */
#region 

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PhoenixSQL.ViewModel;
using System.Configuration;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Xml;
using System.Reflection;
using System.Windows.Threading;
using PhoenixSQL.Data;

using System.Linq.Expressions;


using System.Windows.Shell;
using PhoenixNextGen;
using PhoenixNextGen.CommonServices;

#endregion

namespace PhoenixSQL
{
    public partial class AccessoriesModule : UserControl
    {
        /// <summary>
        /// Shared record-count object from GetInstance; tab switches and the migration button write
        /// the current page name into it and clear its status message.
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Path of the executable's .config file, built by swapping the executable name in the
        /// assembly location.
        /// </summary>
        string ConfigFilePath = string.Empty;
        /// <summary>
        /// Reused by the Loaded handler to read the offline license link from the config file.
        /// </summary>
        XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Stays empty when the config file or its OfflineLicenseLink entry is missing.
        /// </summary>
        string strOfflineLink = string.Empty;

        #region Constructor
        /// <summary>
        /// Sets up the control, defers config reading to the Loaded event, and shows the Migration
        /// tab only when the license type is not "Demo".
        /// </summary>
        public AccessoriesModule()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            // Hidden keeps the tab's layout slot in the tab strip but does not draw it, so a Demo
            // license cannot reach migration.
            if (CommonBL.sLicenseType == "Demo")
            {
                TabMigration.Visibility = Visibility.Hidden;
            }
            else
            {
                TabMigration.Visibility = Visibility.Visible;
            }
        }

        #endregion Constructor

        #region Events
        /// <summary>
        /// Runs when the control is loaded, after its XAML elements exist; focuses the address book
        /// name box and fills the hyperlink text from configuration.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            txtFullName.Focus();

            // For example, a Location ending in "\PhoenixSQL.exe" becomes the same folder plus
            // "PhoenixSQL.exe.config"; if the assembly has a different file name, the path does
            // not change.
            ConfigFilePath = Assembly.GetExecutingAssembly().Location;
            ConfigFilePath = ConfigFilePath.Replace("PhoenixSQL.exe", "PhoenixSQL.exe.config");

            // With no config file the link stays empty, and the replacement below strips the fixed
            // URL from the hyperlink text.
            if (File.Exists(ConfigFilePath) == true)
            {
                doc.Load(ConfigFilePath);
                // XPath looks for the appSettings entry under a location element, not the
                // top-level appSettings section.
                xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='OfflineLicenseLink']");

                if (xmlConnectionStringNode != null)
                {
                    strOfflineLink = xmlConnectionStringNode.Attributes["value"].Value;
                }
            }

            // Swaps the fixed URL embedded in the hyperlink text for the configured offline link,
            // so the shown text follows the config file.
            hlinkBlock.Text = hlinkBlock.Text.Replace("http://172.16.209.72:86", strOfflineLink);

        }

        #region ValidateFromMainPage
        /// <summary>
        /// Called by the hosting page to save the named tab: "AddressBook", "Options", "Fuel",
        /// "Price", "CardDefaults" or "Configuration" each run that tab's view model save or submit
        /// command. Any other string does nothing. The view model is read from the tab's current
        /// DataContext, which the selection handler sets.
        /// </summary>
        public void ValidateFromMainPage(string Type)
        {
            #region ValidateAddressBook
            if (Type == "AddressBook")
            {
                AddBookViewModel objAddBookViewModel = TabAddressBook.DataContext as AddBookViewModel;
                objAddBookViewModel.SaveAddressBookExecuted();
            }
            #endregion ValidateAddressBook

            #region ValidateSystemOptions
            else if (Type == "Options")
            {
                sysSettingsDetailsViewModelcs objSysSettingsDetailsViewModelcs = TabSysSettings.DataContext as sysSettingsDetailsViewModelcs;
                objSysSettingsDetailsViewModelcs.SaveSysSettingsExecuted();
            }

            #endregion ValidateSystemOptions

            #region ValidateFuelZones

            else if (Type == "Fuel")
            {
                zoneDetailsViewModel objZoneDetailsViewModel = TabFuelZones.DataContext as zoneDetailsViewModel;
                objZoneDetailsViewModel.SaveZoneExecuted();
            }
            #endregion ValidateFuelZones

            #region ValidatePriceZones
            else if (Type == "Price")
            {
                PriceZoneDetailsViewModel objPriceZoneDetailsViewModel = TabPriceZones.DataContext as PriceZoneDetailsViewModel;
                objPriceZoneDetailsViewModel.SaveZoneExecuted();
            }
            #endregion ValidatePriceZones

            #region ValidateCardDefaults

            else if (Type == "CardDefaults")
            {
                CardDetailsViewModel objCardDetailsViewModel = TabCardDefaults.DataContext as CardDetailsViewModel;
                objCardDetailsViewModel.SaveCardExecuted();
            }
            #endregion ValidateCardDefaults
            else if (Type == "Configuration")
            {
                ConfigToolDetailsViewModel objConfigDetailsViewModel = TabConfiguration.DataContext as ConfigToolDetailsViewModel;
                objConfigDetailsViewModel.SubmitCommandExecuted();
            }
        }
        #endregion ValidateFromMainPage
        #endregion Events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #region NewValidation_Code
        /// <summary>
        /// Passed to AddBookViewModel as its ValidateView delegate; checks the full name, last name
        /// and email boxes and returns false if any binding reports an error.
        /// </summary>
        private bool ValidateView()
        {
            bool isValid = true;

            // Each box is checked in turn with no early return, so every invalid field gets its
            // error state at once, not just the first.
            BindingExpression be = txtFullName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                // Pushes the current text to the source so the binding's validation rules run now,
                // even if the binding would otherwise update only on focus loss.
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtLastName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtEmail.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// The inner option tab handlers below share one pattern: on selection they set the
        /// Save/Cancel visibility and store the section name in Publicvalues.OptionType. The stored
        /// name tells other code which option section is active.
        /// </summary>
        private void TabFuelSiteController_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Fuel Site Controller";
            }
        }

        private void TabGeneralSetup_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "General Setup";
            }
        }
        private void TabBadOdomTracking_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Bad Odometer Tracking";
            }
        }
        private void TabUserStrings_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "User Strings";
            }
        }
        private void TabReasonability_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Reasonability";
            }
        }
        private void TABProducts_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Products";
            }
        }
        private void TABProductRestriction_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Product Restriction";
            }
        }
        private void TABQuantityRestriction_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Quantity Restriction";
            }
        }
        private void TABMessagePrompts_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "Message Prompts";
            }
        }
        private void TABChipKeyLower_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "ChipKey Odometer Lower Limits";
            }
        }
        private void TABChipKeyUpper_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Data.Publicvalues.OptionType = "ChipKey Odometer Upper Limits";
            }
        }
        /// <summary>
        /// Daily Limits, ChipKey Methods and Card Types hide Save and Cancel. Every other option
        /// tab shows them.
        /// </summary>
        private void TABChipDailyLimits_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                Data.Publicvalues.OptionType = "ChipKey Daily Limits";
            }
        }
        private void TABChipKeyMethods_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                Data.Publicvalues.OptionType = "ChipKey Methods";
            }
        }
        private void TABCardStatus_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Visible; ;
                btnCancel.Visibility = Visibility.Visible; ;
                Data.Publicvalues.OptionType = "Card Status";
            }
        }

        private void TABCardTypes_Selected(object sender, RoutedEventArgs e)
        {
            TabItem val = sender as TabItem;

            if (val != null)
            {
                btnSave.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                Data.Publicvalues.OptionType = "Card Types";
            }
        }
        #endregion NewValidation_Code

        #region ValidateFuel
        /// <summary>
        /// ValidateView delegate for fuel zones: runs the zone name binding's validation and
        /// returns false if it fails, or true if the box has no binding.
        /// </summary>
        private bool ValidateViewFuelZones()
        {
            bool isValid = true;

            BindingExpression be = txtZoneName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            return isValid;
        }
        #endregion ValidateFuel

        #region ValidatePrice
        /// <summary>
        /// Same check as the fuel zone version, for the price zone name box; given to
        /// PriceZoneDetailsViewModel on tab selection.
        /// </summary>
        private bool ValidateViewPriceZones()
        {
            bool isValid = true;

            BindingExpression be = txtPriceZoneName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            return isValid;
        }
        #endregion ValidatePrice

        #region Zone Fuel and Price Validation
        /// <summary>
        /// Mouse handler for fuel zone grid cells; sets the grid's selected item from the
        /// SelectedSiteDataCollection of a newly built zoneDetailsViewModel. Events whose sender is
        /// not a DataGridCell are ignored.
        /// </summary>
        public void DoCheckRow(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGridCell)
            {
                zoneDetailsViewModel objZoneDetails = new zoneDetailsViewModel();
                grdSiteinfoData.SelectedItem = objZoneDetails.SelectedSiteDataCollection;
            }
        }

        /// <summary>
        /// Price zone counterpart of DoCheckRow; it also builds a zoneDetailsViewModel, not a
        /// PriceZoneDetailsViewModel, and applies its selection to the price zone grid.
        /// </summary>
        public void DoCheckRowPriceZone(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGridCell)
            {
                zoneDetailsViewModel objZoneDetails = new zoneDetailsViewModel();
                grdPriceZoneSiteinfoData.SelectedItem = objZoneDetails.SelectedSiteDataCollection;
            }
        }
        #endregion

        #region NewValidationConfigTool_Code
        /// <summary>
        /// ValidateView delegate for the configuration tool. It validates host address, From, To,
        /// Subject, Body and SMTP in order and records which group failed in three static strings
        /// on ConfigToolDetailsViewModel. The flags are "1" for host, "2" for the mail fields, "3"
        /// for SMTP. A later group is flagged only when no earlier group was, so the view model
        /// sees just the first failing group.
        /// </summary>
        private bool ValidateViewConfigTool()
        {
            bool isValid = true;

            BindingExpression be = txtPLHostAddress.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    // A failing host address sets flag 1. Without this the mail and SMTP checks
                    // below would also flag their own errors.
                    ConfigToolDetailsViewModel.sErrorFromValidation_1 = "1";
                    isValid = false;
                }
                else
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_1 = "";
                }
            }

            // From clears flag 2 whenever it does not set it, so flag 2 starts each run fresh. To,
            // Subject and Body after it only set "2" and never clear it.
            be = txtFrom.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                }
                else
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }

            // The else-if leaves a "2" set by an earlier mail field in place. Example: host valid,
            // From valid, To invalid, Subject valid: flag 2 becomes "2" at To and stays "2" after
            // Subject.
            be = txtTo.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                }
                else if (ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }

            be = txtSub.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                }
                else if (ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }

            be = txtBody.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                }
                else if (ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }

            // SMTP is flagged only if both earlier flags are empty. Example: To invalid and SMTP
            // invalid gives flags "", "2", "" and a false result.
            be = txtSvcSMTP.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "" && ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_3 = "3";
                    isValid = false;
                }
                else
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_3 = "";
                }
            }

            // False if any checked field failed; the flags tell the view model which message to
            // show.
            return isValid;
        }
        #endregion NewValidation_Code
        /// <summary>
        /// Opens the migration wizard modally, after setting the shared page name to the migration
        /// title and clearing the status message.
        /// </summary>
        private void btnMigration_Click(object sender, RoutedEventArgs e)
        {
            objTotalNoOfRecordCount.PageName = Properties.Resources.tbMigration;
            objTotalNoOfRecordCount.statusMsg = "";
            MigrationWelcome _MigrationWelcome = new MigrationWelcome();
            _MigrationWelcome.ShowDialog();
        }

        /// <summary>
        /// Daily allocation check on focus loss: blank text passes, text that float.TryParse
        /// rejects in the current culture is cleared and a warning is shown. Example: "12.5" is
        /// kept, "abc" is erased.
        /// </summary>
        private void txtdlyAlloc_LostFocus(object sender, RoutedEventArgs e)
        {
            float TxtField;
            // Trim lets whitespace-only input count as blank, so it passes and is left as is.
            if (txtdlyAlloc.Text.Trim() != "" && !float.TryParse(txtdlyAlloc.Text, out TxtField))
            {
                txtdlyAlloc.Text = "";
                MessageBox.Show(PhoenixSQL.Properties.Resources.AcctNotvalidNo, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
        }

        /// <summary>
        /// Same rule as the daily allocation box, applied to the monthly allocation box.
        /// </summary>
        private void txtmnthAlloc_LostFocus(object sender, RoutedEventArgs e)
        {
            float TxtField;
            if (txtmnthAlloc.Text.Trim() != "" && !float.TryParse(txtmnthAlloc.Text, out TxtField))
            {
                txtmnthAlloc.Text = "";
                MessageBox.Show(PhoenixSQL.Properties.Resources.AcctNotvalidNo, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
        }

        //For Address Book.
        private bool Focus()
        {
            // Returns bool to fit AddBookViewModel's dlgFocus delegate; the view model calls it to
            // move focus to the full name box.
            txtFullName.Focus();
            return true;
        }

        //For Fuel Zones.
        private bool FuelZoneFocus()
        {
            // Focus delegate for zoneDetailsViewModel, moving focus to the zone name box.
            txtZoneName.Focus();
            return true;
        }

        //For PriceZOne
        private bool PriceZoneFocus()
        {
            // Focus delegate for PriceZoneDetailsViewModel, moving focus to the price zone name
            // box.
            txtPriceZoneName.Focus();
            return true;
        }

        /// <summary>
        /// Rebuilds the selected outer tab's view model and wires its delegates each time the outer
        /// tab changes. Static flags on each view model decide whether existing data is kept. A
        /// failed-validation flag keeps the current DataContext so the user's invalid input stays
        /// on screen.
        /// </summary>
        private void TabAccessories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from inner selectors such as the option tabs, combo
            // boxes and grids; only changes raised by the outer tab control itself are handled.
            if (e.OriginalSource == TabAccessories)
            {
                try
                {
                    // Called from the UI thread, so Invoke at Send priority runs CheckDirty at
                    // once, before any tab's view model is replaced.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                    {
                        CheckDirty();
                    }));

                    if (TabAddressBook.IsSelected == true)
                    {
                        // When the last address book validation failed, the current view model and
                        // its unsaved input are kept.
                        if (AddBookViewModel.isValidationsFailed == true)
                        {
                        }
                        else
                        {
                            // A new view model drops earlier edits; the ValidateView and Focus
                            // delegates are wired at once, so a save from it can validate this
                            // control's boxes.
                            AddBookViewModel objAddBookViewModel = new PhoenixSQL.ViewModel.AddBookViewModel();
                            TabAddressBook.DataContext = objAddBookViewModel;

                            if (TabAddressBook.DataContext != null)
                            {
                                (TabAddressBook.DataContext as AddBookViewModel).ValidateView = new AddBookViewModel.dlgValidateView(this.ValidateView);
                                (TabAddressBook.DataContext as AddBookViewModel).Focus = new AddBookViewModel.dlgFocus(this.Focus);
                            }
                            // Marks the new address book as saved and not failed, so a later
                            // switch away does not treat it as having pending changes.
                            AddBookViewModel.isAddBooDetailsSaved = true;
                            AddBookViewModel.isValidationsFailed = false;
                        }
                    }
                    else if (TabSysSettings.IsSelected == true)
                    {
                        if (sysSettingsDetailsViewModelcs.isOptionValidationFailed == true)
                        {
                        }
                        else
                        {
                            sysSettingsDetailsViewModelcs objSysSettingsDetailsViewModelcs = new sysSettingsDetailsViewModelcs();
                            objTotalNoOfRecordCount.PageName = Properties.Resources.tbOptions;
                            objTotalNoOfRecordCount.statusMsg = "";
                            TabSysSettings.DataContext = objSysSettingsDetailsViewModelcs;
                            // Selecting the first inner option tab runs its Selected handler,
                            // which shows Save/Cancel and sets OptionType to "Fuel Site
                            // Controller".
                            TabFuelSiteController.IsSelected = true;
                            sysSettingsDetailsViewModelcs.isOptionDetailsSaved = true;
                        }
                    }
                    else if (TabCardDefaults.IsSelected == true)
                    {
                        // Card defaults skip the failed-validation check, so each visit gets a new
                        // view model whatever was entered before.
                        Publicvalues.CD = "Card Default";
                        CardDetailsViewModel objCardDetailsViewModel = new CardDetailsViewModel();
                        TabCardDefaults.DataContext = objCardDetailsViewModel;
                        if (TabCardDefaults.DataContext != null)
                        {
                            (TabCardDefaults.DataContext as CardDetailsViewModel).Focus = new CardDetailsViewModel.dlgFocus(this.CardInfoFocus);
                        }
                        objTotalNoOfRecordCount.PageName = Properties.Resources.tbCardDefaults;
                        objTotalNoOfRecordCount.statusMsg = "";
                        CardDetailsViewModel.isCardInfoDetailsSaved = true;
                        CardDetailsViewModel.isCardInfoValidationsFailed = false;
                        // Focus goes to the card type combo box. The view model gets CardInfoFocus
                        // for later focus moves.
                        cmbcrdtype.Focus();
                    }
                    else if (TabPriceZones.IsSelected == true)
                    {
                        // Price zones keep the current view model after failed validation.
                        // Otherwise they set Publicvalues.ZoneType to "Price" before building the
                        // new one.
                        if (PriceZoneDetailsViewModel.isPriceZoneDetailsValidationsFailed == true)
                        {
                        }
                        else
                        {
                            Publicvalues.ZoneType = "Price";
                            // The view model is built only after ZoneType is set to "Price".
                            PriceZoneDetailsViewModel objPriceZoneDetailsViewModel = new PriceZoneDetailsViewModel();
                            TabPriceZones.DataContext = objPriceZoneDetailsViewModel;

                            if (TabPriceZones.DataContext != null)
                            {
                                (TabPriceZones.DataContext as PriceZoneDetailsViewModel).ValidateView = new PriceZoneDetailsViewModel.dlgValidateView(this.ValidateViewPriceZones);
                                (TabPriceZones.DataContext as PriceZoneDetailsViewModel).Focus = new PriceZoneDetailsViewModel.dlgFocus(this.PriceZoneFocus);
                            }
                            txtPriceZoneName.Focus();
                        }
                    }
                    else if (TabFuelZones.IsSelected == true)
                    {
                        // Fuel zones follow the same pattern with ZoneType "Fuel" and the fuel
                        // zone delegates.
                        if (zoneDetailsViewModel.isZoneDetailsValidationsFailed == true)
                        {
                        }
                        else
                        {
                            Publicvalues.ZoneType = "Fuel";
                            zoneDetailsViewModel objZoneDetailsViewModel = new zoneDetailsViewModel();
                            TabFuelZones.DataContext = objZoneDetailsViewModel;

                            if (TabFuelZones.DataContext != null)
                            {
                                (TabFuelZones.DataContext as zoneDetailsViewModel).ValidateView = new zoneDetailsViewModel.dlgValidateView(this.ValidateViewFuelZones);
                                (TabFuelZones.DataContext as zoneDetailsViewModel).Focus = new zoneDetailsViewModel.dlgFocus(this.FuelZoneFocus);
                            }

                            txtZoneName.Focus();
                        }
                    }

                    else if (TabMigration.IsSelected == true)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                        // Migration only updates the page name and marks "Migration" as the
                        // selected tab; its work starts from the migration button.
                        Publicvalues.AccessoriesModuleTabSelected = "Migration";
                    }

                    else if (TabConfigTool.IsSelected == true)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";

                        ConfigToolDetailsViewModel objConfigbookViewModel = new ConfigToolDetailsViewModel();
                        TabConfigTool.DataContext = objConfigbookViewModel;
                        Publicvalues.AccessoriesModuleTabSelected = "Configuration";

                        if (TabConfigTool.DataContext != null)
                        {
                            (TabConfigTool.DataContext as ConfigToolDetailsViewModel).ValidateView = new ConfigToolDetailsViewModel.dlgValidateView(this.ValidateViewConfigTool);
                        }

                        // Configuration tool flags are reset on every visit, since this tab is
                        // rebuilt without checking for a failed validation.
                        ConfigToolDetailsViewModel.isConfigToolValidationsFailed = false;
                        ConfigToolDetailsViewModel.isConfigToolDetailsSaved = true;

                        // BeginInvoke queues the focus call until the pending selection and layout
                        // work is done, so the host address box can take focus.
                        this.Dispatcher.BeginInvoke((
                          Action)(() =>
                          {
                              txtPLHostAddress.Focus();
                          }));

                        // ConfigFilePath is rebuilt with the same rule as the Loaded handler.
                        // Exceptions raised while switching tabs are caught below and not shown to
                        // the user.
                        ConfigFilePath = Assembly.GetExecutingAssembly().Location;
                        ConfigFilePath = ConfigFilePath.Replace("PhoenixSQL.exe", "PhoenixSQL.exe.config");
                    }
                }
                catch (Exception)
                {       
                }
            }
        }
    }
}
