/*
 * Handles part of the accessories screen's tab logic: unsaved-change prompts when the selected tab
 * changes, and license activation on the configuration tab. CheckDirty reads static saved and
 * validation-failed flags kept on each editor's view model, so those flags act as shared state
 * between this control and the view models. When a save from the prompt fails validation, it moves
 * the tab control back to the editor's tab and refreshes the status-bar object. The activation
 * handlers create a new LicenseActivationViewModel for each online or offline choice and give it a
 * validation delegate from this control, which pushes the bound fields into their sources and
 * reports binding errors.
 */
using System;


using System.Windows;
using System.Windows.Controls;
using PhoenixSQL.Data;
using PhoenixSQL.ViewModel;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using System.Windows.Data;
using System.Diagnostics;
using System.Windows.Controls.Primitives;


using System.Security.Principal;

using PhoenixNextGen.CommonServices;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Windows.Threading;
using System.IO.Compression;
using System.Security;


namespace PhoenixSQL
{
    public partial class AccessoriesModule : UserControl
    {
        #region Private Properties

        /// <summary>
        /// Handles at most one unsaved editor per call, because the checks form an else-if chain in
        /// a fixed order: address book, options, card defaults, fuel zones, price zones,
        /// configuration. If both the address book and the fuel zones are unsaved, only the address
        /// book prompt appears on this call. Each check fires only when the selected tab is no
        /// longer the editor's own tab (index 0 to 5). Migration (index 6) has no check of its own
        /// and only appears in the status refresh.
        /// </summary>
        private void CheckDirty()
        {
            // The address book test uses SelectedIndex > 0 rather than != 0. For a valid tab index
            // these mean the same thing.
            if (AddBookViewModel.isAddBooDetailsSaved == false && TabAccessories.SelectedIndex > 0)
            {
                // This is a modal WinForms Yes/No box, so execution waits here for the user's
                // answer.
                System.Windows.Forms.DialogResult YesOrNo = System.Windows.Forms.MessageBox.Show(Properties.Resources.AccAddressBookSave, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (YesOrNo == System.Windows.Forms.DialogResult.Yes)
                {
                    // Saves through the same view model method the address book tab uses for its
                    // own save. The isValidationsFailed flag it leaves behind decides whether the
                    // user is pulled back.
                    AddBookViewModel obj = TabAddressBook.DataContext as AddBookViewModel;
                    obj.SaveAddressBookExecuted();
                    // On failed validation, the unsaved flag is restored and the tab is forced
                    // back to index 0 so the errors stay visible. Assigning SelectedIndex raises
                    // the tab control's selection change when the value differs.
                    if (AddBookViewModel.isValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.AddressBookRecordCount;
                        AddBookViewModel.isAddBooDetailsSaved = false;
                        TabAccessories.SelectedIndex = 0;
                    }
                    // Refreshes the status bar for whichever tab is now selected. Index 0 is left
                    // out because the failed-validation branch has already set the address book
                    // status. Example: a successful save while moving to index 3 shows the fuel
                    // zone page name and Publicvalues.ZoneRecordCount.
                    if (TabAccessories.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbOptions;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbCardDefaults;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbFuelZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.ZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbPriceZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.PriceZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // Answering No discards nothing in the editor. It only marks the address book
                    // as saved and clears its failure flag, so the prompt does not repeat on the
                    // next tab change.
                    AddBookViewModel.isAddBooDetailsSaved = true;
                    AddBookViewModel.isValidationsFailed = false;
                }
            }
            else if (sysSettingsDetailsViewModelcs.isOptionDetailsSaved == false && TabAccessories.SelectedIndex!=1)
            {
                // The options editor lives at index 1. The same prompt, save and pull-back pattern
                // applies, keyed on isOptionDetailsSaved and isOptionValidationFailed.
                System.Windows.Forms.DialogResult YesOrNo = System.Windows.Forms.MessageBox.Show(Properties.Resources.AccOptionSave, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (YesOrNo == System.Windows.Forms.DialogResult.Yes)
                {
                    sysSettingsDetailsViewModelcs obj = TabSysSettings.DataContext as sysSettingsDetailsViewModelcs;
                    obj.SaveSysSettingsExecuted();
                    if (sysSettingsDetailsViewModelcs.isOptionValidationFailed == true)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbOptions;
                        objTotalNoOfRecordCount.statusMsg = "";
                        sysSettingsDetailsViewModelcs.isOptionDetailsSaved = false;
                        // Forcing index 1 keeps the user on the options tab. The status refresh
                        // that follows skips index 1, so the options status set just above is what
                        // stays shown.
                        TabAccessories.SelectedIndex = 1;
                    }
                    if (TabAccessories.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.AddressBookRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbCardDefaults;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbFuelZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.ZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbPriceZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.PriceZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                     // Here only the saved flag is set. The options validation-failed flag is left
                     // as it was.
                     sysSettingsDetailsViewModelcs.isOptionDetailsSaved = true;
                }
            }
            else if (CardDetailsViewModel.isCardInfoDetailsSaved == false && TabAccessories.SelectedIndex != 2)
            {
                // Card defaults (index 2) are saved without any validation-failed check afterward.
                // After Yes, the user always continues to the newly selected tab.
                System.Windows.Forms.DialogResult YesOrNo = System.Windows.Forms.MessageBox.Show(Properties.Resources.AccCardDefaults, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (YesOrNo == System.Windows.Forms.DialogResult.Yes)
                {
                    CardDetailsViewModel obj = TabCardDefaults.DataContext as CardDetailsViewModel;
                    obj.SaveCardExecuted();
                    // Index 2 is not in this chain. While this branch runs the selected tab cannot
                    // be 2, because the branch condition excludes it.
                    if (TabAccessories.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.AddressBookRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbOptions;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbFuelZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.ZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbPriceZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.PriceZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // No marks the card defaults as saved and clears their validation-failed flag,
                    // so later calls skip this branch.
                    CardDetailsViewModel.isCardInfoDetailsSaved = true;
                    CardDetailsViewModel.isCardInfoValidationsFailed = false;
                }
            }
            else if (zoneDetailsViewModel.isZoneDetailsSaved == false && TabAccessories.SelectedIndex != 3)
            {
                // The fuel zone editor lives at index 3. Its save depends on the shared
                // Publicvalues.ZoneType value set just below.
                System.Windows.Forms.DialogResult YesOrNo = System.Windows.Forms.MessageBox.Show(Properties.Resources.AccFuelZoneSave, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (YesOrNo == System.Windows.Forms.DialogResult.Yes)
                {
                    // The zone type is set before SaveZoneExecuted runs. The fuel and price zone
                    // branches both write this shared field, so the value must match the view
                    // model being saved.
                    Publicvalues.ZoneType = "Fuel";
                    zoneDetailsViewModel obj = TabFuelZones.DataContext as zoneDetailsViewModel;
                    obj.SaveZoneExecuted();
                    // If the fuel zone save fails validation, the unsaved flag is restored and the
                    // tab returns to index 3 with the zone record count in the status bar.
                    if (zoneDetailsViewModel.isZoneDetailsValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbFuelZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.ZoneRecordCount;
                        zoneDetailsViewModel.isZoneDetailsSaved = false;
                        TabAccessories.SelectedIndex = 3;
                    }
                    // Skips index 3, so after a failed save the fuel zone status set above is what
                    // remains.
                    if (TabAccessories.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.AddressBookRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbOptions;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbCardDefaults;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbPriceZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.PriceZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // Answering No clears both fuel zone flags so the prompt is not raised again.
                    zoneDetailsViewModel.isZoneDetailsSaved = true;
                    zoneDetailsViewModel.isZoneDetailsValidationsFailed = false;
                }
            }
            else if (PriceZoneDetailsViewModel.isPriceZoneDetailsSaved == false && TabAccessories.SelectedIndex != 4)
            {
                // Price zones (index 4) follow the same pattern as fuel zones, with their own
                // static flags and record count.
                System.Windows.Forms.DialogResult YesOrNo = System.Windows.Forms.MessageBox.Show(Properties.Resources.AccPriceZoneSave, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (YesOrNo == System.Windows.Forms.DialogResult.Yes)
                {
                    // The price zone save runs with ZoneType set to "Price". Like the fuel zone
                    // branch, the value is written right before the save call.
                    Publicvalues.ZoneType = "Price";
                    PriceZoneDetailsViewModel obj = TabPriceZones.DataContext as PriceZoneDetailsViewModel;
                    obj.SaveZoneExecuted();
                    // A failed price zone save restores the unsaved flag and returns to index 4.
                    if (PriceZoneDetailsViewModel.isPriceZoneDetailsValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbPriceZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.PriceZoneRecordCount;
                        PriceZoneDetailsViewModel.isPriceZoneDetailsSaved = false;
                        TabAccessories.SelectedIndex = 4;
                    }
                    if (TabAccessories.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.AddressBookRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbOptions;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbCardDefaults;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbFuelZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.ZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // No marks price zones as saved and clears their failure flag.
                    PriceZoneDetailsViewModel.isPriceZoneDetailsSaved = true;
                    PriceZoneDetailsViewModel.isPriceZoneDetailsValidationsFailed = false;
                }
            }
            else if (ConfigToolDetailsViewModel.isConfigToolDetailsSaved == false && TabAccessories.SelectedIndex != 5)
            {
                // The configuration editor lives at index 5. Its save goes through
                // SubmitCommandExecuted rather than a Save method, and failure is read from
                // isConfigToolValidationsFailed.
                System.Windows.Forms.DialogResult YesOrNo = System.Windows.Forms.MessageBox.Show(Properties.Resources.AccConfigurationSave, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (YesOrNo == System.Windows.Forms.DialogResult.Yes)
                {
                    ConfigToolDetailsViewModel obj = TabConfiguration.DataContext as ConfigToolDetailsViewModel;
                    // After this call, the static validation flag decides whether the tab is
                    // pulled back to index 5 below.
                    obj.SubmitCommandExecuted();
                    if (ConfigToolDetailsViewModel.isConfigToolValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbConfiguration;
                        objTotalNoOfRecordCount.statusMsg = "";
                        ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                        TabAccessories.SelectedIndex = 5;
                    }
                    // Index 5 is left out of this chain so the configuration status set in the
                    // failure block is not overwritten.
                    if (TabAccessories.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.AddressBookRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbOptions;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbCardDefaults;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabAccessories.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbFuelZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.ZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbPriceZones;
                        objTotalNoOfRecordCount.statusMsg = Publicvalues.PriceZoneRecordCount;
                    }
                    else if (TabAccessories.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbMigration;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // Only the configuration saved flag is set. Its validation-failed flag is left
                    // unchanged.
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = true;
                }
            }
        }
        
        /// <summary>
        /// Moves keyboard focus to cmbAcct and always returns true, whether or not the focus
        /// request succeeded.
        /// </summary>
        private bool CardInfoFocus()
        {
            cmbAcct.Focus();
            return true;
        }
       

        /// <summary>
        /// SelectionChanged is a bubbling routed event. Without the OriginalSource check, selection
        /// changes from combo boxes or lists inside the configuration tabs would also run this
        /// handler.
        /// </summary>
        private void TabConfiguration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource == TabConfiguration)
            {
                // Selecting the service engine tab switches the selection to TabEmail and then
                // focuses its From field.
                if (tabServiceEngine.IsSelected)
                {
                    TabEmail.IsSelected = true;
                    // Focus is queued on the dispatcher so it runs after the current selection
                    // change finishes and the newly shown content is in place. Focusing
                    // immediately could target an element that is not yet displayed.
                    Dispatcher.BeginInvoke((Action)(() =>
                    {

                        txtFrom.Focus();

                    }));
                }

                // Same deferred focus for the change-config tab, aimed at the send-command timeout
                // box.
                if (TabChangeConfig.IsSelected)
                {
                    Dispatcher.BeginInvoke((Action)(() =>
                     {
                         txtSendCmdTimeout.Focus();
                     }));
                }
                // The activation tab uses its own activate buttons, so the shared Save and Cancel
                // buttons are hidden while it is selected.
                if (tabActivation.IsSelected)
                {
                    btnConfigSave.Visibility = System.Windows.Visibility.Hidden;
                    btnConfigCancel.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Leaving activation restores Save and Cancel and hides all activation buttons
                    // and grids. Later, whichever radio button the user checks decides which grid
                    // becomes visible.
                    btnConfigSave.Visibility = System.Windows.Visibility.Visible;
                    btnConfigCancel.Visibility = System.Windows.Visibility.Visible;
                    btnOnLineActivate.Visibility = System.Windows.Visibility.Hidden;
                    btnOffLineActivate.Visibility = System.Windows.Visibility.Hidden;
                    GrdOnline.Visibility = System.Windows.Visibility.Hidden;
                    GrdOffline.Visibility = System.Windows.Visibility.Hidden;

                    // Unchecking both radios lets the next check of either one raise its Checked
                    // event again. A radio that is already checked would not raise it.
                    rbOnline.IsChecked = false;
                    rbOffline.IsChecked = false;
                }
            }
        }
        #endregion

        #region License Activation

        /// <summary>
        /// Switches activation to online mode: it shows the online grid and Activate button and
        /// fills the support note. The IsChecked test means the body runs only for an actual check.
        /// </summary>
        private void rbOnline_Checked(object sender, RoutedEventArgs e)
        {
            if (rbOnline.IsChecked == true)
            {
                GrdOnline.Visibility = System.Windows.Visibility.Visible;
                GrdOffline.Visibility = System.Windows.Visibility.Hidden;
                // A new view model is created on every check, so values typed earlier in the other
                // mode are not carried over. The ValidateView delegate links the view model back
                // to this control's binding checks.
                LicenseActivationViewModel conFig = new LicenseActivationViewModel("Online");
                this.tabActivation.DataContext = conFig;
                if (this.tabActivation.DataContext != null)
                {
                    (this.tabActivation.DataContext as LicenseActivationViewModel).ValidateView = new LicenseActivationViewModel.dlgValidateView(ValidateViewLicenseActivation);
                }
                // Only one activate button is visible at a time. Online shows btnOnLineActivate,
                // and offline reverses this.
                btnOnLineActivate.Visibility = System.Windows.Visibility.Visible;
                btnOffLineActivate.Visibility = System.Windows.Visibility.Hidden;

                // The fixed support notice always comes first. The expiration lines built below
                // are appended to it.
                string str = "NOTE : WHEN CONTACTING TECHNICAL SUPPORT (AT" + Environment.NewLine + "1-800-555-0199) THE SERIAL NUMBER, COMPANY" + Environment.NewLine + "NAME AND A CURRENT SUPPORT SUBSCRIPTION MUST" + Environment.NewLine + "BE VALIDATED TO OBTAIN SUPPORT. " + Environment.NewLine + Environment.NewLine;

                // Before activation, the note shows demo time. The unit comes from
                // Publicvalues.Demotime, and the amount is shown as-is from
                // Publicvalues.TimeRemaining.
                if (!Publicvalues.IsLicenseActivated)
                {
                    // For minute or hour demos, the support expiration shown is today's date,
                    // since less than a day remains.
                    if (Publicvalues.Demotime == "mins")
                    {
                        str = str + "CURRENT SUPPORT EXPIRATION : " + DateTime.Now.Date + Environment.NewLine + "DEMO PERIOD REMAINING : " + Publicvalues.TimeRemaining + " MINS";
                    }
                    else if (Publicvalues.Demotime == "hours")
                    {
                        str = str + "CURRENT SUPPORT EXPIRATION : " + DateTime.Now.Date + Environment.NewLine + "DEMO PERIOD REMAINING : " + Publicvalues.TimeRemaining + " HOURS";
                    }
                    else
                    {
                        // Any other unit is treated as days, and TimeRemaining must parse as a
                        // number. Example: a TimeRemaining of "15" shows today plus 15 days as a
                        // short date, and "15 DAYS" remaining.
                        str = str + "CURRENT SUPPORT EXPIRATION : " + DateTime.Now.Date.AddDays(Convert.ToDouble(Publicvalues.TimeRemaining)).Date.ToShortDateString() + Environment.NewLine + "DEMO PERIOD REMAINING : " + Publicvalues.TimeRemaining + " DAYS";

                    }
                }
                else
                {
                    // After activation, each expiration uses its own end date when that string is
                    // non-empty. An empty string falls back to the installed date plus 365 days,
                    // and the four branches cover each empty/non-empty combination.
                    if (CommonBL.sTechSupportEndDate == "" && CommonBL.sMaintenEndDate == "")
                    {
                        // Both end dates are empty, so both lines show sInstalledDate moved
                        // forward 365 days.
                        str = str + "TECH SUPPORT EXPIRATION : " + (Convert.ToDateTime(CommonBL.sInstalledDate)).AddDays(365).ToShortDateString() + Environment.NewLine + "MAINTENANCE EXPIRATION : " + (Convert.ToDateTime(CommonBL.sInstalledDate)).AddDays(365).ToShortDateString();
                    }
                    else if (CommonBL.sTechSupportEndDate == "" && CommonBL.sMaintenEndDate != "")
                    {
                        // Only the maintenance end date is known. Tech support falls back to the
                        // installed date plus 365 days.
                        str = str + "TECH SUPPORT EXPIRATION : " + (Convert.ToDateTime(CommonBL.sInstalledDate)).AddDays(365).ToShortDateString() + Environment.NewLine + "MAINTENANCE EXPIRATION : " + (Convert.ToDateTime(CommonBL.sMaintenEndDate)).ToShortDateString();
                    }
                    else if (CommonBL.sTechSupportEndDate != "" && CommonBL.sMaintenEndDate == "")
                    {
                        // Only the tech support end date is known. Maintenance falls back to the
                        // installed date plus 365 days.
                        str = str + "TECH SUPPORT EXPIRATION : " + (Convert.ToDateTime(CommonBL.sTechSupportEndDate)).ToShortDateString() + Environment.NewLine + "MAINTENANCE EXPIRATION : " + (Convert.ToDateTime(CommonBL.sInstalledDate)).AddDays(365).ToShortDateString();
                    }
                    else
                    {
                        str = str + "TECH SUPPORT EXPIRATION : " + (Convert.ToDateTime(CommonBL.sTechSupportEndDate)).ToShortDateString() + Environment.NewLine + "MAINTENANCE EXPIRATION : " + (Convert.ToDateTime(CommonBL.sMaintenEndDate)).ToShortDateString();
                    }
                }
                // The text is assigned once, after all the branches, so the label always shows the
                // complete note.
                lblOnlineNote.Text = str;
            }
        }

        /// <summary>
        /// Switches activation to offline mode. It writes the manual-activation steps, shows the
        /// offline grid and button, and creates an offline view model with its own validation
        /// delegate.
        /// </summary>
        private void rbOffline_Checked(object sender, RoutedEventArgs e)
        {
            if (rbOffline.IsChecked == true)
            {
                // The step text is fixed and rebuilt on every check. Only the offline grid's
                // instructions label uses it.
                lblProvideInstructions.Text = Environment.NewLine + "  TO MANUALLY ACTIVATE/UPDATE THE PHOENIXSQL LITE LICENSE FOLLOW THESE STEPS:" + Environment.NewLine + Environment.NewLine + "  1) COPY THE SYSTEM INFORMATION TEXT PROVIDED, THEN USING A WEB BROWSER GO TO                                                     " + Environment.NewLine + "      TO BEGIN THE ACTIVATION PROCESS." + Environment.NewLine + Environment.NewLine + "  2) ONCE THE ACTIVATION DATA IS OBTAINED, COPY THAT INFORMATION FROM YOUR BROWSER AND PASTE INTO THE TEXTBOX ABOVE." + Environment.NewLine + Environment.NewLine + "  3) CLICK ''ACTIVATE'' OR ''UPDATE'' TO COMPLETE THE OFFLINE LICENSING PROCESS.";
                GrdOffline.Visibility = System.Windows.Visibility.Visible;
                GrdOnline.Visibility = System.Windows.Visibility.Hidden;
                // The "Offline" view model replaces whatever DataContext the activation tab had.
                // The offline delegate checks only the pasted activation string.
                LicenseActivationViewModel conFig = new LicenseActivationViewModel("Offline");
                this.tabActivation.DataContext = conFig;
                if (this.tabActivation.DataContext != null)
                {
                    (this.tabActivation.DataContext as LicenseActivationViewModel).ValidateViewOffline = new LicenseActivationViewModel.dlgValidateViewOffine(ValidateViewOffline);
                }
                // Shows the offline Activate button and hides the online one, mirroring
                // rbOnline_Checked.
                btnOffLineActivate.Visibility = System.Windows.Visibility.Visible;
                btnOnLineActivate.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Opens the offline activation page instead of letting WPF navigate inside the control.
        /// The target always comes from strOfflineLink, not from the hyperlink's XAML value.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // new Uri needs strOfflineLink to be an absolute URI, or the constructor throws before
            // anything is opened.
            hlOfflineLink.NavigateUri = new Uri(strOfflineLink);
            // Passes the URL to Process.Start so the system's default handler (usually the
            // browser) opens it.
            Process.Start(new ProcessStartInfo(hlOfflineLink.NavigateUri.ToString()));
            // Marks the request handled so no further navigation is attempted for this click.
            e.Handled = true;
        }

        /// <summary>
        /// Serves as the online view model's ValidateView delegate. It returns true only when none
        /// of the listed bindings reports an error. It does not stop at the first error, so every
        /// field is pushed and every invalid field shows its error at once.
        /// </summary>
        private bool ValidateViewLicenseActivation()
        {
            // Validate all validations in the Validation.Errors count associated to view with in the user control Indirectly the Data Binding Exception 
            bool isValid = true;
            // A control without a binding on this property returns null and is skipped, so it
            // never counts as invalid.
            BindingExpression be = txtSerialNumber.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                // UpdateSource forces the binding's validation to run even if the user never
                // edited or left the field. This matters for empty fields whose binding would
                // otherwise never push a value.
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtActlastName.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }
            be = txtActFirstName.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtActCompany.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtActEmail.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtActPhone.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtActState.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtActZipCode.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            be = txtSQ1Ans.GetBindingExpression(TextBox.TextProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }

            // The security question combo box is checked through ListBox.SelectedItemProperty.
            // That property is declared on Selector, so it is the same SelectedItem property the
            // ComboBox uses.
            be = cmbSecQues1.GetBindingExpression(ListBox.SelectedItemProperty);

            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    isValid = false;
                }
            }
            // The result is the AND of all ten checks. Example: if only the email and ZIP bindings
            // have errors, both show their errors and the method returns false.
            return isValid;

        }

        /// <summary>
        /// Serves as the offline view model's ValidateViewOffline delegate. It validates only the
        /// pasted input string, using the same push-then-check approach.
        /// </summary>
        private bool ValidateViewOffline()
        {
            // Validate all validations in the Validation.Errors count associated to view with in the user control Indirectly the Data Binding Exception 
            bool isValid = true;

            // If txtInputString has no Text binding, nothing is checked and the method returns
            // true.
            BindingExpression be = txtInputString.GetBindingExpression(TextBox.TextProperty);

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
        /// Each time the activation tab is selected, it gets a fresh online-mode view model with
        /// the online validation delegate. This gives the tab a DataContext before either radio
        /// button is chosen.
        /// </summary>
        private void tabActivation_Selected(object sender, RoutedEventArgs e)
        {
            TabItem selectedTab = sender as TabItem;
            if (selectedTab != null)
            {
                // This replaces any offline view model left from an earlier visit. Radio buttons
                // cleared on leaving the tab stay unchecked until the user picks a mode again.
                LicenseActivationViewModel odj = new LicenseActivationViewModel("Online");
                this.tabActivation.DataContext = odj;
                if (this.tabActivation.DataContext != null)
                {
                    (this.tabActivation.DataContext as LicenseActivationViewModel).ValidateView = new LicenseActivationViewModel.dlgValidateView(ValidateViewLicenseActivation);
                }
            }
        }

        #endregion
    }
    }
