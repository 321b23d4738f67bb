/*
 * Gives this WPF control its own fuelProviderDetailsViewModel as data context, and once loaded
 * hands the view model a callback. The callback pushes the name, contact name and email text boxes
 * into their bound properties and reports whether any binding failed validation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using PhoenixSQL.ViewModel;
using WpfPageTransitions;

namespace PhoenixSQL
{
    #region Class definition

    /// <summary>
    /// Page to get fuel provider details.
    /// </summary>
    public partial class FuelProviderInfoPage : UserControl
    {
        #region Default Constructor
        public FuelProviderInfoPage()
        {
            InitializeComponent();

            // The view model has no ValidateView callback until Window_Loaded runs.
            PhoenixSQL.ViewModel.fuelProviderDetailsViewModel model = new PhoenixSQL.ViewModel.fuelProviderDetailsViewModel();
            this.DataContext = model;
        }
        #endregion Default Constructor

        #region Private Methods
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast assumes the context is still the fuelProviderDetailsViewModel set in the
            // constructor.
            if (this.DataContext != null)
            { 
                ((fuelProviderDetailsViewModel)this.DataContext).ValidateView = this.ValidateView; 
            }
        }


        /// <summary>
        /// Force update of binding sources if Save button is clicked
        /// </summary>
        private bool ValidateView()
        {
            // All three boxes are checked even after one fails, so each shows its own error state.
            bool success = true;

            BindingExpression be = txtName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                // Text bindings normally update on lost focus, so this forces the current text and
                // its validation now.
                be.UpdateSource();
                if (be.HasError == true) success = false;
            }

            be = txtCntName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError == true) success = false;
            }

            be = txtEmail.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError == true) success = false;
            }

            // Boxes without a binding are skipped and cannot make this false.
            return success;
        }
        #endregion Private Methods
    }
    #endregion Class definition
}
