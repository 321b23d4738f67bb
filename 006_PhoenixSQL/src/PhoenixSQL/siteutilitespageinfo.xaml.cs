using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data.SqlClient;
using System.Windows.Markup.Localizer;
using System.Diagnostics.CodeAnalysis;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for siteUtilitesPageInfo.xaml
    /// </summary>
    public partial class siteUtilitesPageInfo : UserControl
    {
        // Constructor sets the view model as the data context
        public siteUtilitesPageInfo()
        {
            
            InitializeComponent();
            // A fresh view model is created per page instance, so each open tab validates and
            // holds its selections independently of any other tab.
            siteUtilsDetailsViewModel objSiteutilviewmodel = new siteUtilsDetailsViewModel();
            this.DataContext = objSiteutilviewmodel;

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
            // DataContext is only null here if something cleared it after construction; the cast
            // assumes it is still the siteUtilsDetailsViewModel set in the constructor and throws
            // if another type was assigned.
            if (DataContext != null)
            {
                ((siteUtilsDetailsViewModel)DataContext).ValidateView =
                         new siteUtilsDetailsViewModel.dlgValidateView(ValidateView);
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
            // Starts as valid so a page with nothing to check can still be closed.
            bool blnNoError = true;

            // Select the Binding expression of site Combo box
            BindingExpression beName = cmbsiteID.GetBindingExpression(ComboBox.SelectedItemProperty);
            // A null expression means the combo box has no SelectedItem binding, in which case the
            // site selection is not checked and the view counts as valid.
            if (beName != null)
            {
                // UpdateSource pushes the current selection back through the binding so its
                // validation rules run now, even if the user never touched the combo box; without
                // it HasError would reflect only the last user change.
                beName.UpdateSource();

                // Check for a validation error
                if (beName.HasError == true)
                {
                    blnNoError = false;
                }
            }

            // True only when the site selection passed validation or had no binding to check.
            return blnNoError;
        } // End of ValidateView()

    }
}
