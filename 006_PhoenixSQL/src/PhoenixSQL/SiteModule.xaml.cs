/*
 * Hosts the site setup screen, a tab control with eight tabs: site info, tanks, pumps, site
 * utilities, fuel provider, pricing, terminal window and FSC communication. When a data tab is
 * selected it usually gets a new view model as its DataContext, but most of them keep the old one
 * if their last save failed validation. Before any tab is rebuilt, CheckDirty looks for the first
 * tab with unsaved changes and asks whether to save it. If that save fails validation, it sends
 * the user back to that tab. Each view model is given a validation method from this control, which
 * pushes the bound control values into their sources and reports binding errors, and four of them
 * also get a focus method. Each tab switch rewrites PageName and statusMsg on the shared
 * record-count object so they follow the visible tab, and small field handlers pad site IDs, clear
 * manager fields and bring prices to three decimal places.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Transactions;
using PhoenixSQL.ViewModel;
using PhoenixSQL.Model;
using PhoenixSQL.Data;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for SiteModule.xaml
    /// </summary>
    public partial class SiteModule : UserControl
    {
        #region "Private Objects"

        /// <summary>
        /// total number of record count object
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        /// <summary>
        /// get instance for page names
        /// </summary>
        PageNamesModel PageNamesModel = new PageNamesModel();
        #endregion
        #region Site Module events
        /// <summary>
        /// Constructor Definition
        /// </summary>
        public SiteModule()
        {
            // InitializeComponent builds the controls declared in XAML, so it must run before any
            // named control such as txtSiteID is used.
            InitializeComponent();
            // Focus is set in the Loaded handler rather than here, because a control can only take
            // keyboard focus once it is part of a loaded visual tree.
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
        }
        /// <summary>
        /// Puts the caret in the site ID box once the control has loaded, so the user can start
        /// typing without clicking first.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            txtSiteID.Focus();
        }
        /// <summary>
        ///   txtSiteID modified changed event
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void txtSiteID_OnLostFocus(object Sender, RoutedEventArgs e)
        {
            // Any exception raised while padding is swallowed, and the text stays as it was at
            // that point.
            try
            {
                // Pads a site ID of one or two characters with leading zeros to three characters
                // when the box loses focus: "7" becomes "007" and "42" becomes "042". Null, empty
                // and longer values are left unchanged. Only the length is checked, so letters are
                // padded in the same way as digits.
                if (txtSiteID.Text != null && txtSiteID.Text != "")
                {
                        if (txtSiteID.Text.Length == 1)
                        {
                            txtSiteID.Text = "00" + txtSiteID.Text;
                        }
                        else if (txtSiteID.Text.Length == 2)
                        {
                            txtSiteID.Text = "0" + txtSiteID.Text;
                        }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// selection changed event of site manager
        /// </summary>
        /// <param name="Sender">sender</param>
        /// <param name="e">arguments</param>
        private void SiteMangaer_SelectionChanged(object Sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen and 0 for the first entry. Both cases
            // clear every site manager address and contact box, while any later entry leaves them
            // untouched.
            if (cmbTechUser.SelectedIndex <= 0)
            {
                txtSiteMAdd1.Text = "";
                txtSiteMAdd2.Text = "";
                txtSiteMAdd3.Text = "";
                txtSiteMEmail.Text = "";
                txtSiteMFax.Text = "";
                txtSiteMMobile.Text = "";
                txtSiteMPhone.Text = "";
                txtSiteMZipCode.Text = "";
            }
        }
        /// <summary>
        /// Modifier changed for Price text box
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void txtPrice1_OnLostFocus(object Sender, RoutedEventArgs e)
        {
            // Prices are only reformatted while isPriceZoneConfigDetailsSaved is false; the tab
            // switch handler sets it to true, and from then on the box keeps exactly what was
            // typed.
            if(!PricingDetailsViewModel.isPriceZoneConfigDetailsSaved)
            {
            // The TextBox is taken from Sender, so this handler formats whichever box raised
            // LostFocus.
            TextBox objTextBox = (TextBox)Sender;
            // On success PriceValidation answers "value/Success". Splitting on '/' therefore puts
            // the formatted price in the first part and the status word in the second.
            string pstrResultValue = PriceValidation(objTextBox.Text);
            string[] strArray = pstrResultValue.Split('/');
            if (strArray.Length > 0)
            {
                // On success the normalised text is written back into the box, so "5.1" is shown
                // as "5.100".
                if (strArray[1] == "Success")
                {
                    objTextBox.Text = strArray[0];
                }
                else
                {
                    // Any other status clears the box and shows the text after the first '/' in a
                    // warning dialog with the ConfPhoenixSQLLite caption.
                    objTextBox.Text = "";
                    MessageBox.Show(strArray[1], PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                }
            }
        }
        }
        /// <summary>
        /// To validate price entered is valid or not
        /// </summary>
        /// <param name="StrValue"></param>
        /// <returns></returns>
        private string PriceValidation(string StrValue)
        {
            // Returns one of two things: the price padded to three decimal places followed by
            // "/Success", or a resource message describing the failure. A parse failure ends in
            // the catch block, so the caller never sees an exception.
            string pstrvalidate;
            try
            {
                // Empty input skips every check and returns "/Success", so an empty box stays
                // empty after formatting.
                if (StrValue != "")
                {
                    if (Convert.ToDouble(StrValue) < 0 || Convert.ToDouble(StrValue) > 9999.999)
                    {
                        pstrvalidate = PhoenixSQL.Properties.Resources.SiteRange;
                        return pstrvalidate;
                    }
                    // A whole number gets a trailing dot, so the fraction can always be cut from
                    // the dot onward: "5" becomes "5.".
                    if (StrValue.IndexOf('.') == -1)
                    {
                        StrValue = StrValue + ".";
                    }
                    // pstrAfterDecimal is the dot plus everything after it, so its length is one
                    // more than the number of decimals. "5." gives "." (length 1), and "5.12"
                    // gives ".12" (length 3).
                    string pstrAfterDecimal = StrValue.Substring(StrValue.IndexOf('.'), (StrValue.Length - StrValue.IndexOf('.')));

                    //Price Validation
                    if (pstrAfterDecimal == ".")
                    {
                        // No decimals at all: "5." becomes "5.000".
                        StrValue = StrValue + "000";
                        return StrValue + "/" + "Success";
                    }
                    else if (pstrAfterDecimal.Length > 4)
                    {
                        // A length above 4 means more than three decimals, as in "5.1234". That
                        // input returns the SiteRangeNumber message rather than being rounded.
                        pstrvalidate = Properties.Resources.SiteRangeNumber;
                        return pstrvalidate;
                    }
                    else if (pstrAfterDecimal.Length < 3 && pstrAfterDecimal.Length > 1)
                    {
                        // One decimal: ".1" has length 2, so "5.1" becomes "5.100".
                        StrValue = StrValue + "00";
                        return StrValue + "/" + "Success";
                    }
                    else if (pstrAfterDecimal.Length == 3)
                    {
                        // Two decimals: ".12" has length 3, so "5.12" becomes "5.120".
                        StrValue = StrValue + "0";
                        return StrValue + "/" + "Success";
                    }
                }

                // Reached when there are exactly three decimals (for "5.123" the fraction ".123"
                // has length 4 and needs no padding), and also for empty input.
                return StrValue + "/" + "Success";
            }
            catch (Exception ex)
            {
                // Any exception from parsing, for example on "abc", ends here and returns the
                // SiteNotValidNo message.
                pstrvalidate = PhoenixSQL.Properties.Resources.SiteNotValidNo;
                return pstrvalidate;
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #endregion
        #region "View Validation"

        /// <summary>
        /// Check for validations
        /// </summary>
        /// <returns>return validation true/false</returns>

        private bool ValidateView()
        {
            // Handed to the site info view model as its ValidateView delegate. For each bound
            // control, UpdateSource pushes the control's current value into the source and runs
            // that binding's validation, and HasError then reports the result. There is no early
            // return, so every field is checked and shows its own error state; Isvalid can only
            // change from true to false.
            bool Isvalid = true;
            // validate textbox
            BindingExpression objSiteIdBinding = txtSiteID.GetBindingExpression(TextBox.TextProperty);
            // GetBindingExpression returns null when the property has no binding. In that case the
            // field is skipped and cannot fail.
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    // sErrorFromValidation_1 marks that a field in the first group failed: site
                    // ID, site name, technician user combo or email.
                    siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    Isvalid = false;
                }
                else
                {
                    // A valid site ID clears the flag, so each pass starts fresh. Later fields in
                    // the group only ever set it, and their else branches leave it as it already
                    // is.
                    siteDetailsViewModel.sErrorFromValidation_1 = "";
                }
            }
            objSiteIdBinding = txtSiteName.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    Isvalid = false;
                }
                else if (siteDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    siteDetailsViewModel.sErrorFromValidation_1 = "";
                }
            }
            // validate combobox
            objSiteIdBinding = cmbTechUser.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    Isvalid = false;
                }
                else if (siteDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    siteDetailsViewModel.sErrorFromValidation_1 = "";
                }
            }
            // validate email
            objSiteIdBinding = txtEmail.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                // An email error only counts when no earlier field has set flag 1. For example, if
                // the site name already failed, an invalid email neither sets the flag nor changes
                // Isvalid, which is already false.
                if (objSiteIdBinding.HasError && siteDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    Isvalid = false;
                }
            }
            objSiteIdBinding = cmbFSCType.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                // sErrorFromValidation is set to "Page" before this UpdateSource call, so the
                // value is already in place when the FSC type is pushed to its source.
                siteDetailsViewModel.sErrorFromValidation = "Page";
                objSiteIdBinding.UpdateSource();
                // Flag 2 is set only when the FSC type fails and flag 1 is empty. In every other
                // case flag 2 is cleared, even when the FSC type has an error but flag 1 was
                // already set.
                if (objSiteIdBinding.HasError && siteDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    siteDetailsViewModel.sErrorFromValidation_2 = "2";
                    Isvalid = false;
                }
                else
                {
                    siteDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }
            objSiteIdBinding = txtShortName.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                // Flag 3 follows the same pattern one level lower: it is set only when the short
                // name fails and flags 1 and 2 are both empty. The three flags therefore record
                // only the earliest failing group. With both the site name and the short name
                // invalid, flag 1 is "1" and flag 3 is "".
                if (objSiteIdBinding.HasError && siteDetailsViewModel.sErrorFromValidation_1 == "" && siteDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    siteDetailsViewModel.sErrorFromValidation_3 = "3";
                    Isvalid = false;
                }
                else
                {
                    siteDetailsViewModel.sErrorFromValidation_3 = "";
                }
            }



            return Isvalid;
        }

        /// <summary>
        /// Check for validations
        /// </summary>
        /// <returns>return validation true/false</returns>

        private bool ValidateViewTanks()
        {
            // Handed to the tank view model as its ValidateView delegate. It checks the site, tank
            // ID and tank type combos, and the product combo only while that combo is enabled.
            // Before each push, sErrorFromValidation on the tank view model is set to "Page".
            bool Isvalid = true;

            // validate combobox
            BindingExpression objSiteIdBinding = cmbsiteID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                tankDetailsViewModel.sErrorFromValidation = "Page";
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = cmbTankID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                tankDetailsViewModel.sErrorFromValidation = "Page";
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }

            objSiteIdBinding = cmbTankType.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                tankDetailsViewModel.sErrorFromValidation = "Page";
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }

            // While cmbProduct is disabled, its binding is neither pushed nor checked, so a
            // disabled product combo can never make tank validation fail.
            if (cmbProduct.IsEnabled)
            {
                objSiteIdBinding = cmbProduct.GetBindingExpression(ComboBox.SelectedItemProperty);
                if (objSiteIdBinding != null)
                {
                    tankDetailsViewModel.sErrorFromValidation = "Page";
                    objSiteIdBinding.UpdateSource();
                    if (objSiteIdBinding.HasError)
                    {
                        Isvalid = false;
                    }
                }
            }


            return Isvalid;
        }

        /// <summary>
        /// Check for validations
        /// </summary>
        /// <returns>return validation true/false</returns>

        private bool ValidateViewPumps()
        {
            // Same pattern for the pump tab: the pump site combo and the pump ID combo are each
            // pushed and checked, and sErrorFromValidation is set to "Page" before each push.
            bool Isvalid = true;

            // validate combobox
            BindingExpression objSiteIdBinding = cmbPumpsiteID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                pumpsDetailsViewModelcs.sErrorFromValidation = "Page";
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = cmbPumpID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                pumpsDetailsViewModelcs.sErrorFromValidation = "Page";
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            return Isvalid;
        }

        /// <summary>
        /// Check for validations
        /// </summary>
        /// <returns>return validation true/false</returns>

        private bool ValidateViewSiteUtilities()
        {
            // Site utilities validation checks a single combo, the site selection. If that combo
            // has no binding, the result is always true.
            bool Isvalid = true;
            BindingExpression objSiteIdBinding = cmbSUsiteID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            return Isvalid;
        }

        /// <summary>
        /// Check for validations
        /// </summary>
        /// <returns>return validation true/false</returns>

        private bool ValidateViewfp()
        {
            // Fuel provider validation pushes and checks the name, contact name and email boxes in
            // turn. All three are checked even after one fails, so each shows its own error.
            bool Isvalid = true;
            BindingExpression objSiteIdBinding = txtName.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtCntName.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtFPEmail.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            return Isvalid;
        }

        /// <summary>
        /// Check for validations
        /// </summary>
        /// <returns>return validation true/false</returns>

        private bool ValidateViewPricing()
        {
            // Pricing validation pushes and checks the 32 price boxes, txtPrice1 through
            // txtPrice32, in order. Any binding error makes the result false, but every box is
            // still pushed so each one shows its own error state.
            bool Isvalid = true;
            BindingExpression objSiteIdBinding = txtPrice1.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice2.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice3.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice4.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice5.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice6.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice7.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice8.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice9.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice10.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice11.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice12.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice13.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice14.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice15.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice16.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice17.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice18.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice19.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice20.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice21.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice22.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice23.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice24.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice25.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice26.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice27.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice28.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice29.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice30.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice31.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }
            objSiteIdBinding = txtPrice32.GetBindingExpression(TextBox.TextProperty);
            if (objSiteIdBinding != null)
            {
                objSiteIdBinding.UpdateSource();
                if (objSiteIdBinding.HasError)
                {
                    Isvalid = false;
                }
            }

            return Isvalid;
        }

        #endregion

        #region "Focus Event"

        /// <summary>
        /// Site focus event
        /// </summary>
        /// <returns>return true</returns>

        private bool SiteFocus()
        {
            // The focus methods are given to the view models as dlgFocus delegates. Each one moves
            // keyboard focus to the first field of its tab and always returns true.
            txtSiteID.Focus();
            return true;
        }


        /// <summary>
        /// Focus target for the tank view model: the tank tab's site combo.
        /// </summary>
        private bool TankFocus()
        {
            cmbsiteID.Focus();
            return true;
        }

        /// <summary>
        /// Focus target for the pump view model: the pump tab's site combo.
        /// </summary>
        private bool PumpFocus()
        {
            cmbPumpsiteID.Focus();
            return true;
        }

        /// <summary>
        /// Focus target for the fuel provider view model: its name box.
        /// </summary>
        private bool FPFocus()
        {
            txtName.Focus();
            return true;
        }

        /// <summary>
        /// Moves focus to the first price box and returns true.
        /// </summary>
        private bool PricingFocus()
        {
            txtPrice1.Focus();
            return true;
        }

        #endregion

        /// <summary>
        /// Brings up the terminal window. PageName is switched to the terminal window and the
        /// status message is blanked first. Every open TlWindowUsercontrol is activated, and a new
        /// window is created and shown only when none is found.
        /// </summary>
        private void btnTerminalWindow_Click(object sender, RoutedEventArgs e)
        {
            objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
            objTotalNoOfRecordCount.statusMsg = "";
            bool IsWindowOpen = false;
            // Application.Current.Windows lists every open window of this application, so the
            // search finds a terminal window no matter where it was opened from.
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window is TlWindowUsercontrol)
                {
                    IsWindowOpen = true;
                    window.Activate();
                }
            }
            if (!IsWindowOpen)
            {
                TlWindowUsercontrol tlWindow = new TlWindowUsercontrol();
                tlWindow.Show();
            }
        }

        /// <summary>
        /// Same single-window pattern for the FSC communication status window: an open one is
        /// activated, otherwise a new one is shown.
        /// </summary>
        private void btnfscCommu_Click(object sender, RoutedEventArgs e)
        {
            objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
            objTotalNoOfRecordCount.statusMsg = "";
            bool IsWindowOpen = false;
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window is FSCCommunicationStatus)
                {
                    IsWindowOpen = true;
                    window.Activate();
                }
            }
            if (!IsWindowOpen)
            {
                FSCCommunicationStatus tlWindow = new FSCCommunicationStatus();
                tlWindow.Show();
            }
        }
        #region For Tab Navigation and Otherss

        /// <summary>
        /// Runs every time the selected tab changes. It settles unsaved work through CheckDirty,
        /// then prepares the newly selected tab: a view model, its delegates, the status fields,
        /// the clean flags and the focus.
        /// </summary>
        private void TabSiteModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so selection changes in combo boxes
            // inside the tabs also arrive here. Comparing OriginalSource with the tab control
            // keeps only real tab switches.
            if (e.OriginalSource == TabSiteModule)
            {
                try
                {
                    // Invoke with Send priority runs CheckDirty synchronously on the UI thread, so
                    // any save prompt and save finish before the new tab's view model is built
                    // below. By this point SelectedIndex already names the tab being opened.
                    System.Windows.Application.Current.Dispatcher.Invoke(
                      System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                      {
                          CheckDirty();
                      }));
                    // A tab whose last save failed validation keeps its current view model, so the
                    // user's entries are still there after CheckDirty sends them back. Otherwise a
                    // new view model replaces the previous one.
                    if (tabSiteInfo.IsSelected)
                    {
                        if (!siteDetailsViewModel.isSiteInfoValidationsFailed)
                        {
                            // The site info rebuild is queued with BeginInvoke at Normal priority,
                            // so this handler returns first and the rebuild runs as a later
                            // dispatcher operation.
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                // The Loading window is shown before the view model is constructed
                                // and closed right after, within the same dispatcher operation.
                                Loading ovloading = new Loading();
                                ovloading.Show();
                                siteDetailsViewModel source;
                                // The using block disposes the StackedCursorOverride when the
                                // block ends, even if the view model constructor throws.
                                using (StackedCursorOverride s = new StackedCursorOverride(Cursors.None))
                                {
                                    source = new siteDetailsViewModel();
                                    // The delegates are wired right after the DataContext is set,
                                    // so the view model can call back into ValidateView and
                                    // SiteFocus.
                                    tabSiteInfo.DataContext = source;
                                    if (tabSiteInfo.DataContext != null)
                                    {
                                        ((siteDetailsViewModel)tabSiteInfo.DataContext).ValidateView = new siteDetailsViewModel.dlgValidateView(ValidateView);
                                        ((siteDetailsViewModel)tabSiteInfo.DataContext).Focus = new siteDetailsViewModel.dlgFocus(SiteFocus);
                                    }
                                    objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteInfo;
                                    // statusMsg takes the site record count held in Publicvalues,
                                    // so the status area shows the count for the tab now on
                                    // screen.
                                    objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteRecordCount;
                                    // Marking the tab as saved and not failed makes it clean
                                    // again. CheckDirty will not prompt for site info until
                                    // isSiteInfoDetailsSaved is set back to false.
                                    siteDetailsViewModel.isSiteInfoDetailsSaved = true;
                                    siteDetailsViewModel.isSiteInfoValidationsFailed = false;
                                }
                                ovloading.Close();
                                // Focus is set in a separate queued operation rather than inline,
                                // so it runs only after this rebuild operation has finished.
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    txtSiteID.Focus();
                                }));
                            }));
                        }
                    }
                    else if (TabTanks.IsSelected)
                    {
                        // The tank tab follows the same steps, but synchronously: a new view
                        // model, the delegates, the status fields, the clean flags and then focus
                        // on the site combo.
                        if (!tankDetailsViewModel.isTanksValidationsFailed)
                        {
                            tankDetailsViewModel Source = new tankDetailsViewModel();
                            TabTanks.DataContext = Source;

                            if (TabTanks.DataContext != null)
                            {
                                ((tankDetailsViewModel)TabTanks.DataContext).ValidateView = new tankDetailsViewModel.dlgValidateView(ValidateViewTanks);
                                ((tankDetailsViewModel)TabTanks.DataContext).Focus = new tankDetailsViewModel.dlgFocus(TankFocus);
                            }
                            objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteTanks;
                            objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.TankRecordCount;
                            tankDetailsViewModel.isTanksDetailsSaved = true;
                            tankDetailsViewModel.isTanksValidationsFailed = false;
                            cmbsiteID.Focus();
                        }

                    }
                    else if (TabPumps.IsSelected)
                    {
                        // The pump tab follows the same steps when its last save did not fail
                        // validation, ending with focus on the pump site combo.
                        if (!pumpsDetailsViewModelcs.isPumpsValidationsFailed)
                        {
                            pumpsDetailsViewModelcs Source = new pumpsDetailsViewModelcs();
                            TabPumps.DataContext = Source;
                            if (TabPumps.DataContext != null)
                            {
                                ((pumpsDetailsViewModelcs)TabPumps.DataContext).ValidateView = new pumpsDetailsViewModelcs.dlgValidateView(ValidateViewPumps);
                                ((pumpsDetailsViewModelcs)TabPumps.DataContext).Focus = new pumpsDetailsViewModelcs.dlgFocus(PumpFocus);
                            }
                            if (TabSiteUtilities.DataContext != null)
                            {
                                objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePump;
                            }
                            objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PumpRecordCount;
                            pumpsDetailsViewModelcs.isPumpsDetailsSaved = true;
                            pumpsDetailsViewModelcs.isPumpsValidationsFailed = false;
                            cmbPumpsiteID.Focus();

                        }
                    }
                    else if (TabSiteUtilities.IsSelected)
                    {
                        // Site utilities has no failed-validation check here, so a new view model
                        // is created on every visit. Only ValidateView is wired; there is no focus
                        // delegate.
                        siteUtilsDetailsViewModel Source = new siteUtilsDetailsViewModel();
                        TabSiteUtilities.DataContext = Source;
                        if (TabSiteUtilities.DataContext != null)
                        {
                            ((siteUtilsDetailsViewModel)TabSiteUtilities.DataContext).ValidateView = new siteUtilsDetailsViewModel.dlgValidateView(ValidateViewSiteUtilities);
                        }
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteUtilities;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteutilitiesRecordCount;
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            cmbSUsiteID.Focus();
                        }));
                    }

                    else if (TabFuelProvider.IsSelected)
                    {
                        // The fuel provider tab is rebuilt only when its last save did not fail,
                        // and focus on the name box is queued so that it runs after this handler.
                        if (!fuelProviderDetailsViewModel.isFuelProvValidationsFailed)
                        {
                            fuelProviderDetailsViewModel Source = new fuelProviderDetailsViewModel();
                            TabFuelProvider.DataContext = Source;

                            if (TabFuelProvider.DataContext != null)
                            {
                                ((fuelProviderDetailsViewModel)TabFuelProvider.DataContext).ValidateView = new fuelProviderDetailsViewModel.dlgValidateView(ValidateViewfp);
                                ((fuelProviderDetailsViewModel)TabFuelProvider.DataContext).Focus = new fuelProviderDetailsViewModel.dlgFocus(FPFocus);
                            }
                            objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteFuelProvider;
                            objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.FuelProviderRecordCount;
                            fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                            fuelProviderDetailsViewModel.isFuelProvValidationsFailed = false;
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                txtName.Focus();
                            }));
                        }

                    }
                    else if (TabPricing.IsSelected)
                    {
                        // The pricing view model gets only a ValidateView delegate, and focus on
                        // txtPrice1 is queued directly here instead.
                        if (!PricingDetailsViewModel.isPriceZoneConfigValidationsFailed)
                        {
                            PricingDetailsViewModel Source = new PricingDetailsViewModel();

                            TabPricing.DataContext = Source;
                            if (TabPricing.DataContext != null)
                            {
                                ((PricingDetailsViewModel)TabPricing.DataContext).ValidateView = new PricingDetailsViewModel.dlgValidateView(ValidateViewPricing);
                            }
                            objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePricing;
                            objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PricingRecordCount;
                            // Setting isPriceZoneConfigDetailsSaved to true here also turns off
                            // the formatting in txtPrice1_OnLostFocus, which only acts while this
                            // flag is false.
                            PricingDetailsViewModel.isPriceZoneConfigDetailsSaved = true;
                            PricingDetailsViewModel.isPriceZoneConfigValidationsFailed = false;
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                txtPrice1.Focus();
                            }));
                        }

                    }
                    else if (TabTerminalWindow.IsSelected)
                    {
                        // The terminal window and FSC tabs get no view model; only the status
                        // fields change.
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabFSCCommunication.IsSelected)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the switch is logged as CRITICAL under this class and
                    // method name and is not rethrown, so the tab still changes.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "SiteModule", "TabSiteModule_SelectionChanged", (int)LogPriority.CRITICAL);
                }
            }
        }

        /// <summary>
        /// Checks the five data tabs in a fixed order: site info, tanks, pumps, fuel provider,
        /// pricing. It prompts only for the first one whose saved flag is false, and a second
        /// unsaved tab is dealt with on a later switch. A tab's check is skipped while that same
        /// tab is the one selected.
        /// </summary>
        private void CheckDirty()
        {
            // Site info is index 0, so SelectedIndex > 0 means the user has moved off it. PageName
            // still names the tab being left, because the caller updates it only after CheckDirty
            // returns. No prompt appears when that name is "CARD UTILITIES" or "SITE UTILITIES".
            if ((!siteDetailsViewModel.isSiteInfoDetailsSaved) && objTotalNoOfRecordCount.PageName != "CARD UTILITIES" && objTotalNoOfRecordCount.PageName != "SITE UTILITIES" && TabSiteModule.SelectedIndex > 0)
            {
                // A Windows Forms Yes/No box asks whether to save. Any answer other than Yes takes
                // the else branch.
                System.Windows.Forms.DialogResult myResult = System.Windows.Forms.MessageBox.Show(Properties.Resources.SiteInfoSave, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (myResult == System.Windows.Forms.DialogResult.Yes)
                {
                    siteDetailsViewModel data = tabSiteInfo.DataContext as siteDetailsViewModel;
                    // The outcome of the save is read back from the isSiteInfoValidationsFailed
                    // flag rather than from a return value.
                    data.SaveExecuted();
                    if (siteDetailsViewModel.isSiteInfoValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteInfo;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteRecordCount;
                        siteDetailsViewModel.isSiteInfoDetailsSaved = false;
                        // Selecting index 0 sends the user back to site info and raises
                        // SelectionChanged again. In that nested pass the site check is skipped
                        // because the index is 0, and because the failed flag is set, the existing
                        // view model and its entries are kept.
                        TabSiteModule.SelectedIndex = 0;
                    }
                    // The status fields are then set for whichever tab is selected after the save
                    // attempt. Index map: 1 tanks, 2 pumps, 3 site utilities, 4 fuel provider, 5
                    // pricing, 6 terminal window, 7 FSC status.
                    if (TabSiteModule.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteTanks;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.TankRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePump;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PumpRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteUtilities;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteutilitiesRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteFuelProvider;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.FuelProviderRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePricing;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PricingRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabSiteModule.SelectedIndex == 7)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // Answering No marks site info as clean and clears its failure flag. The
                    // unsaved edits stop being tracked, no further prompt appears, and the tab
                    // gets a new view model the next time it is selected.
                    siteDetailsViewModel.isSiteInfoDetailsSaved = true;
                    siteDetailsViewModel.isSiteInfoValidationsFailed = false;
                }
            }
            else if ((!tankDetailsViewModel.isTanksDetailsSaved) && TabSiteModule.SelectedIndex != 1)
            {
                // Same flow for tanks at index 1. For example, with unsaved tank data and a move
                // to pumps, SelectedIndex is 2, so the prompt appears. On Yes with a failed save
                // the index goes back to 1; otherwise the status fields are set for pumps.
                System.Windows.Forms.DialogResult myResult = System.Windows.Forms.MessageBox.Show
                    (Properties.Resources.TankInfoSave, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (myResult == System.Windows.Forms.DialogResult.Yes)
                {
                    tankDetailsViewModel data = TabTanks.DataContext as tankDetailsViewModel;
                    // SaveTankExecuted runs the tank save, and its outcome is read from
                    // isTanksValidationsFailed.
                    data.SaveTankExecuted();
                    if (tankDetailsViewModel.isTanksValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteTanks;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.TankRecordCount;
                        tankDetailsViewModel.isTanksDetailsSaved = false;
                        // Returning to index 1 raises SelectionChanged again, and the failed flag
                        // keeps the tank view model and its entries in place.
                        TabSiteModule.SelectedIndex = 1;
                    }
                    if (TabSiteModule.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteInfo;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePump;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PumpRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteUtilities;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteutilitiesRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteFuelProvider;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.FuelProviderRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePricing;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PricingRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabSiteModule.SelectedIndex == 7)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    // Answering No drops the unsaved tank changes from tracking by marking the tab
                    // clean and not failed.
                    tankDetailsViewModel.isTanksDetailsSaved = true;
                    tankDetailsViewModel.isTanksValidationsFailed = false;
                }
            }
            else if ((!pumpsDetailsViewModelcs.isPumpsDetailsSaved) && TabSiteModule.SelectedIndex != 2)
            {
                // Same flow for pumps at index 2: prompt on leaving with unsaved changes, save on
                // Yes, and return to index 2 if validation fails.
                System.Windows.Forms.DialogResult myResult = System.Windows.Forms.MessageBox.Show
                    (Properties.Resources.PumpInfoSave, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (myResult == System.Windows.Forms.DialogResult.Yes)
                {
                    pumpsDetailsViewModelcs data = TabPumps.DataContext as pumpsDetailsViewModelcs;
                    data.SavePumpExecuted();
                    if (pumpsDetailsViewModelcs.isPumpsValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePump;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PumpRecordCount;
                        pumpsDetailsViewModelcs.isPumpsDetailsSaved = false;
                        TabSiteModule.SelectedIndex = 2;
                    }
                    if (TabSiteModule.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteInfo;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteTanks;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.TankRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteUtilities;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteutilitiesRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteFuelProvider;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.FuelProviderRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePricing;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PricingRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabSiteModule.SelectedIndex == 7)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    pumpsDetailsViewModelcs.isPumpsDetailsSaved = true;
                    pumpsDetailsViewModelcs.isPumpsValidationsFailed = false;
                }
            }
            else if ((!fuelProviderDetailsViewModel.isFuelProvDetailsSaved) && TabSiteModule.SelectedIndex != 4)
            {
                // Same flow for the fuel provider at index 4, saving through SaveFeulExecuted and
                // checking isFuelProvValidationsFailed.
                System.Windows.Forms.DialogResult myResult = System.Windows.Forms.MessageBox.Show
                    (Properties.Resources.FuelProvInfoSave, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (myResult == System.Windows.Forms.DialogResult.Yes)
                {
                    fuelProviderDetailsViewModel data = TabFuelProvider.DataContext as fuelProviderDetailsViewModel;
                    data.SaveFeulExecuted();
                    if (fuelProviderDetailsViewModel.isFuelProvValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteFuelProvider;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.FuelProviderRecordCount;
                        fuelProviderDetailsViewModel.isFuelProvDetailsSaved = false;
                        TabSiteModule.SelectedIndex = 4;
                    }
                    if (TabSiteModule.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteInfo;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteTanks;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.TankRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePump;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PumpRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteUtilities;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteutilitiesRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 5)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePricing;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PricingRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabSiteModule.SelectedIndex == 7)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                    fuelProviderDetailsViewModel.isFuelProvValidationsFailed = false;
                }
            }
            else if ((!PricingDetailsViewModel.isPriceZoneConfigDetailsSaved) && TabSiteModule.SelectedIndex != 5)
            {
                // Same flow for pricing at index 5, saving through SaveExecuted and checking
                // isPriceZoneConfigValidationsFailed.
                System.Windows.Forms.DialogResult myResult = System.Windows.Forms.MessageBox.Show
                    (Properties.Resources.PricingDetInfoSave, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (myResult == System.Windows.Forms.DialogResult.Yes)
                {
                    PricingDetailsViewModel data = TabPricing.DataContext as PricingDetailsViewModel;
                    data.SaveExecuted();
                    if (PricingDetailsViewModel.isPriceZoneConfigValidationsFailed)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePricing;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PricingRecordCount;
                        PricingDetailsViewModel.isPriceZoneConfigDetailsSaved = false;
                        // Returning to pricing keeps the flag isPriceZoneConfigDetailsSaved false,
                        // so price formatting on LostFocus stays active while the user corrects
                        // the entries.
                        TabSiteModule.SelectedIndex = 5;
                    }
                    if (TabSiteModule.SelectedIndex == 0)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteInfo;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 1)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteTanks;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.TankRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 2)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SitePump;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.PumpRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 3)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteUtilities;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.SiteutilitiesRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 4)
                    {
                        objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.SiteFuelProvider;
                        objTotalNoOfRecordCount.statusMsg = Data.Publicvalues.FuelProviderRecordCount;
                    }
                    else if (TabSiteModule.SelectedIndex == 6)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteTerminalWindow;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                    else if (TabSiteModule.SelectedIndex == 7)
                    {
                        objTotalNoOfRecordCount.PageName = Properties.Resources.SiteFscStatus;
                        objTotalNoOfRecordCount.statusMsg = "";
                    }
                }
                else
                {
                    PricingDetailsViewModel.isPriceZoneConfigDetailsSaved = true;
                    PricingDetailsViewModel.isPriceZoneConfigValidationsFailed = false;
                }
            }
        }

        /// <summary>
        /// Lets an outside caller trigger the save of one tab by name. The accepted names are
        /// "SiteInfo", "Tanks", "Pumps", "FuelProvider" and "Pricing", matched exactly and
        /// case-sensitively; any other value does nothing. The save goes to whatever view model
        /// that tab currently holds as its DataContext.
        /// </summary>
        public void ValidateSiteFromMainPage(string Type)
        {
            if (Type == "SiteInfo")
            {
                siteDetailsViewModel data = tabSiteInfo.DataContext as siteDetailsViewModel;
                data.SaveExecuted();
            }
            else if (Type == "Tanks")
            {
                tankDetailsViewModel data = TabTanks.DataContext as tankDetailsViewModel;
                data.SaveTankExecuted();
            }
            else if (Type == "Pumps")
            {
                pumpsDetailsViewModelcs data = TabPumps.DataContext as pumpsDetailsViewModelcs;
                data.SavePumpExecuted();
            }
            else if (Type == "FuelProvider")
            {
                fuelProviderDetailsViewModel data = TabFuelProvider.DataContext as fuelProviderDetailsViewModel;
                data.SaveFeulExecuted();
            }
            else if (Type == "Pricing")
            {
                PricingDetailsViewModel data = TabPricing.DataContext as PricingDetailsViewModel;
                data.SaveExecuted();
            }
        }

        /// <summary>
        /// for date picker 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DatePicker_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marking the right-button press as handled stops it from reaching further handlers
            // along the route, so the date picker does not react to right clicks.
            e.Handled = true;
        }

        /// <summary>
        /// The matching right-button release is marked handled in the same way, so neither half of
        /// a right click reaches the date picker's other handlers.
        /// </summary>
        private void DatePicker_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        #endregion Tab navigation

    }
}
