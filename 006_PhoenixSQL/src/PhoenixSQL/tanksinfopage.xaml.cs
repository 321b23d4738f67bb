using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data.SqlClient;
using System.Windows.Markup.Localizer;
using System.Diagnostics.CodeAnalysis;
using PhoenixSQL.ViewModel;


namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for TanksInfoPage.xaml
    /// </summary>
    public partial class TanksInfoPage : UserControl
    {
        // Constructor sets the view model as the data context
        public TanksInfoPage()
        {
            // Must run before the view model is attached so the named controls exist when bindings
            // resolve.
            InitializeComponent();

            // One view model per page instance, so several open tank tabs do not share selections;
            // only the static validation flag is common to all of them.
            tankDetailsViewModel objCtankviewmodel = new tankDetailsViewModel();
            this.DataContext = objCtankviewmodel;

        }

        /// <summary>
        /// This routine will be called when page is loaded. This will set
        /// the ValidateView to ValidateView() function of model. This function
        /// will be called in model on close tab and on view validation
        /// </summary>
        /// <param name="sender">
        /// object that trigerred the event
        /// </param>
        /// <param name="e">
        /// arguments taken by routine
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Hooks the view model's ValidateView delegate to this page once the visual tree
            // exists, so the bindings queried in ValidateView are in place when the view model
            // calls it on tab close.
            if (DataContext != null)
            {
                ((tankDetailsViewModel)DataContext).ValidateView =
                                      new tankDetailsViewModel.dlgValidateView(ValidateView);
            }
        }

        /// <summary>
        /// This function will be called by model on close tab. This function will tell
        /// the model whether the view has validation errors
        /// </summary>
        /// <returns>
        /// true when there is no validation error
        /// </returns>
        private bool ValidateView()
        {
            // Each check below can only turn this to false, so one failing selection makes the
            // whole page invalid while the remaining checks still run and show their own errors.
            bool blnNoError = true;

            // Select the Binding expression of site Combo box
            BindingExpression beSiteID = cmbsiteID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (beSiteID != null)
            {
                // The view model reads this static flag during validation to tell a page-level
                // check from an ordinary edit; it is set before each UpdateSource because running
                // a binding's validation may change or clear it.
                tankDetailsViewModel.sErrorFromValidation = "Page";
                // Forces the site selection through its validation rules so an untouched, empty
                // selection is still reported.
                beSiteID.UpdateSource();

                // Check for a validation error
                if (beSiteID.HasError == true)
                {
                    blnNoError = false;
                }
            }

            // select binding expression of Tank id combo box
            BindingExpression beTankID = cmbTankID.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (beTankID != null)
            {
                // Set again before each update because the flag is shared static state and the
                // previous validation may have consumed it.
                tankDetailsViewModel.sErrorFromValidation = "Page";
                beTankID.UpdateSource();

                // Check for a validation error
                if (beTankID.HasError == true)
                {
                    blnNoError = false;
                }
            }
            // select binding expression of Tank Type Combo box
            BindingExpression beTankType = cmbTankType.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (beTankType != null)
            {
                tankDetailsViewModel.sErrorFromValidation = "Page";
                beTankType.UpdateSource();

                // Check for a validation error
                if (beTankType.HasError == true)
                {
                    blnNoError = false;
                }
            }

            // select the binding expression of Product combo box
            BindingExpression beProduct = cmbProduct.GetBindingExpression(ComboBox.SelectedItemProperty);
            // Blending combo boxes such as primary, secondary and percentage are not part of this
            // check, so closing the tab does not require them.
            if (beProduct != null)
            {
                tankDetailsViewModel.sErrorFromValidation = "Page";
                beProduct.UpdateSource();

                // Check for a validation error
                if (beProduct.HasError == true)
                {
                    blnNoError = false;
                }
            }

            // True only when site, tank, tank type and product all passed or had no binding.
            return blnNoError;
        } // End of ValidateView()



    }
}
