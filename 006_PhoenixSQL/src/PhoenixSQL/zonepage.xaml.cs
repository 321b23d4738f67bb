using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PhoenixSQL.ViewModel;


namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for ZonePage.xaml
    /// </summary>
    public partial class ZonePage : UserControl
    {

        //To get the Total No of Records in the TotalNoOfRecordCount singleton class
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();

        public ZonePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// To hand the validation and focus delegates to the view model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire before a DataContext is set; the delegates are only handed over once
            // one exists, and it must be a zoneDetailsViewModel.
            if (this.DataContext != null)
            {
                ((zoneDetailsViewModel)this.DataContext).ValidateView = new zoneDetailsViewModel.dlgValidateView(this.ValidateView);
                ((zoneDetailsViewModel)this.DataContext).Focus = new zoneDetailsViewModel.dlgFocus(this.FuelZoneFocus);
            }
        }

        /// <summary>
        /// To Validate Before Save about the Data
        /// </summary>
        /// <returns></returns>
        private bool ValidateView()
        {
            bool flag = true;
            BindingExpression bindingExpression = this.txtZoneName.GetBindingExpression(TextBox.TextProperty);
            // With no binding on the box, nothing is checked and the view counts as valid.
            if (bindingExpression != null)
            {
                // Pushing the current text through the binding runs the data-error check even when
                // the user never typed, so HasError reflects the box's present value.
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    flag = false;
                    // The static saved flag is cleared so a failed check also reads as not saved.
                    zoneDetailsViewModel.isZoneDetailsSaved = false;
                }
                else { flag = true; }
            }

            return flag;
        }


        /// <summary>
        /// To capture the DataGrid Row Cell value on Mouse down.
        /// This to make the User select on the Checkbox Checked or UnChecked to show the Details of the 
        /// site
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCheckRow(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGridCell)
            {
                zoneDetailsViewModel zoneViewModel = new zoneDetailsViewModel();
                this.grdSiteinfoData.SelectedItem = zoneViewModel.SelectedSiteDataCollection;
            }
        }

        /// <summary>
        /// To focus the zone name box
        /// </summary>
        /// <returns></returns>
        private bool FuelZoneFocus()
        {
            this.txtZoneName.Focus();
            // Always reports success.
            return true;
        }
    }
}
