/*
 * Connects the address book form's text boxes to its view model through two callbacks set in
 * Window_Loaded, provided a DataContext exists then. One forces the full name, last name and email
 * bindings to validate and reports failure; the other returns focus to the full name box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using PhoenixSQL.ViewModel;


namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for AddresBook.xaml
    /// </summary>
    public partial class AddresBook : UserControl
    {
        public AddresBook()
        {
            InitializeComponent();
            // Queued on the dispatcher so focus is set after the constructor returns.
            Dispatcher.BeginInvoke(new Action(() => txtFullName.Focus()));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                ((AddBookViewModel)DataContext).ValidateView = new AddBookViewModel.dlgValidateView(ValidateView);
                ((AddBookViewModel)DataContext).Focus = new AddBookViewModel.dlgFocus(Focus);
            }
        }
        private bool ValidateView()
        {
            bool retVal = true;
            BindingExpression be = txtFullName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                // Pushes the current text through the binding so its validation runs even if the
                // box never lost focus.
                be.UpdateSource();
                if (be.HasError)
                {
                    retVal = false;
                    // Clears the view model's static saved flag.
                    AddBookViewModel.isAddBooDetailsSaved = false;
                }
            }

            // All three boxes are checked, so every error shows at once.
            be = txtLastName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    retVal = false;
                    AddBookViewModel.isAddBooDetailsSaved = false;
                }
            }

            be = txtEmail.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
                if (be.HasError)
                {
                    retVal = false;
                    AddBookViewModel.isAddBooDetailsSaved = false;
                }
            }

            return retVal;
        }

        private bool Focus()
        {
            txtFullName.Focus();
            // Always true.
            return true;
        }
    }
}
