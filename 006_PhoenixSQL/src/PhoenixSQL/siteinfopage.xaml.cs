/*
 * Code-behind for a site details form that uses a new siteDetailsViewModel as its data context and
 * lets that view model call back into the form to validate it. Once loaded, the form plugs its
 * ValidateView method into the view model's ValidateView delegate. When called, that method pushes
 * each bound control's value to the source and records in three static strings on
 * siteDetailsViewModel which tier of fields failed. Two event handlers tidy input: one zero-pads
 * the site id, the other blanks the manager contact boxes.
 */
#region Namespace defined

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using PhoenixSQL.ViewModel;

#endregion

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for siteInfoPage.xaml
    /// </summary>
    public partial class siteInfoPage : UserControl
    {
        #region
        /// <summary>
        /// Default constructor
        /// </summary>
        public siteInfoPage()
        {
            InitializeComponent();
            
            //To bind the entire view model class to entire xml view
            siteDetailsViewModel siteViewModel = new siteDetailsViewModel();
            // Every binding in the view resolves against this one instance, which is why
            // Window_Loaded can cast DataContext to siteDetailsViewModel.
            this.DataContext = siteViewModel;
        }

        /// <summary>
        /// Prefixes a one or two digit site id with zeros so that it has 3 digits.
        /// </summary>
        private void txtSiteID_OnLostFocus(Object Sender, RoutedEventArgs e)
        {
            // Any exception from the padding is swallowed, so leaving the box never surfaces an
            // error.
            try
            {
                if (txtSiteID.Text != null && txtSiteID.Text != "")
                {
                    // Only lengths 1 and 2 are padded: "7" becomes "007" and "42" becomes "042".
                    // Text of three or more characters stays as typed, and non-digit text is
                    // padded the same way.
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
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clear the site manager address details once the site manager is null
        /// </summary>
        private void SiteMangaer_SelectionChanged(Object Sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Index 0 also counts as no manager, so
            // picking the first entry clears all eight contact boxes as well.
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Until this assignment runs, the view model has no way to validate the form.
            if (DataContext != null)
            {
                ((siteDetailsViewModel)this.DataContext).ValidateView = new siteDetailsViewModel.dlgValidateView(ValidateView);
            }

        }

        /// <summary>
        /// Validate the view
        /// </summary>
        private bool ValidateView()
        {
            bool IsValid = true;
            System.Windows.Data.BindingExpression be;

            be = txtSiteID.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                // UpdateSource forces the current text through the binding's validation now, so
                // HasError reflects what is on screen.
                be.UpdateSource();
                if (be.HasError)
                {
                    // Flag 1 covers site id, name, technical user and email. This check resets it
                    // to "" on success, so each pass starts from the site id's result.
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    IsValid = false;
                }
                else
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "";
            }

            be = txtSiteName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    IsValid = false;
                }
                else if (PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 == "")
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "";
            }

            be = cmbTechUser.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "1";
                    IsValid = false;
                }
                else if (PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 == "")
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "";
            }

            be = txtEmail.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                    if (PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 == "")
                    {
                        PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 = "1";
                        IsValid = false;
                    }
            }

            be = cmbFSCType.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (be != null)
            {
                be.UpdateSource();
                // Flag 2 is raised only if group one passed. For example, with a bad site id and a
                // bad FSC type, flag 1 is "1" and flag 2 is cleared, so only the first failing
                // tier is reported.
                if (be.HasError && PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_2 = "2";
                    IsValid = false;
                }
                else
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_2 = "";
            }

            be = txtShortName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                // Flag 3 follows the same rule one tier lower and is set only when flags 1 and 2
                // are both empty.
                if (be.HasError && PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_1 == "" && PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_3 = "3";
                    IsValid = false;
                }
                else
                    PhoenixSQL.ViewModel.siteDetailsViewModel.sErrorFromValidation_3 = "";
            }
            // A control whose binding expression is null is skipped, and its flag keeps its
            // previous value.
            return IsValid;
        }
        #endregion
    }
}
