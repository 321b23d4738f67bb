/*
 * A WPF user control that creates its own transaction view model as DataContext and moves focus to
 * the site combo box once loaded. When Window_Loaded runs, it hands the view model two callbacks,
 * ValidateView and ATGDataFocus, so the view model can ask the page to validate or refocus.
 * ValidateFromMainPage lets a hosting page trigger the view model's save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PhoenixSQL.ViewModel;
using System.Windows.Controls.Primitives;


namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for ATGTransinfoPage.xaml
    /// </summary>
    public partial class ATGTransinfoPage : UserControl
    {
        #region constructor
        public ATGTransinfoPage()
        {
            InitializeComponent();
            // Each control instance gets its own view model object.
            atgTransDetailsViewModel _ATGViewModel = new atgTransDetailsViewModel();
            this.DataContext = _ATGViewModel;
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            cmbSiteID.Focus();
        }
        #endregion

        #region
        public void ValidateFromMainPage()
        {
            atgTransDetailsViewModel _ATGViewModel = this.DataContext as atgTransDetailsViewModel;
            _ATGViewModel.SaveExecuted();

        }
        #endregion

        #region "PropertRegion"

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
               
                ((atgTransDetailsViewModel)this.DataContext).ValidateView = ValidateView;
                ((atgTransDetailsViewModel)this.DataContext).Focus = ATGDataFocus;
            }
        }
        #endregion
        #region "Validate"
        private bool ValidateView()
        {
            // With no binding on SelectedItem, validation is skipped and the result stays true.
            bool _Result = true;
            BindingExpression siteExp = cmbSiteID.GetBindingExpression(Selector.SelectedItemProperty);
            if (siteExp != null)
            {
                // This is a static field, so its value is shared by every instance of the view
                // model.
                atgTransDetailsViewModel.sErrorFromValidation = "Page";
                // Writing the current selection back to the source runs the binding's validation,
                // which HasError then reports.
                siteExp.UpdateSource();
                if (siteExp.HasError)
                {
                    _Result = false;
                }
            }

            return _Result;
        }
        #endregion

        private void txtInvtyGross_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = ((TextBox)sender);

            float fQty;
            // Blank or whitespace text is accepted; "12.5" is kept, while "abc" is cleared and
            // triggers the warning.
            if (txtBox.Text.Trim() != "" && !float.TryParse(txtBox.Text, out fQty))
            {
                txtBox.Text = "";

                MessageBox.Show(Properties.Resources.AcctNotvalidNo, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #region
        private bool ATGDataFocus()
        {
            cmbSiteID.Focus();
            // Always reports success once focus has been requested.
            return true;
        }
        #endregion

        #region
        private void DtPktDlvryStartDate_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from routing further up the element tree.
            e.Handled = true;
        }

        private void DtPktDlvryStartDate_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
