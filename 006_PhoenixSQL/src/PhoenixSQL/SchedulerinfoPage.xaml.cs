/*
 * Code-behind for a scheduler details panel. The constructor sets the header from the shared
 * scheduler type and attaches a new view model. On load, the view's validation routine is handed
 * to that view model as a delegate. Two cell-click handlers set the selected rows of the site and
 * price grids.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Xceed.Wpf.Toolkit;
using PhoenixSQL.Data;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for SchedulerinfoPage.xaml
    /// </summary>
    public partial class SchedulerinfoPage : UserControl
    {
        public SchedulerinfoPage()
        {
            InitializeComponent();
            // Any scheduler type other than these two leaves the header text as the markup defines
            // it.
            if (Publicvalues.SchedulerType == "FSC")
            {
                txtSchMainHeader.Text = "FSC Scheduler";
            }
            else if (Publicvalues.SchedulerType == "ATG")
            {
                txtSchMainHeader.Text = "ATG Scheduler";
            }
            schedulerDetailsViewModelcs schevm = new schedulerDetailsViewModelcs();
            this.DataContext = schevm;
        }

        /// <summary>
        /// DataContext was already set in the constructor, so the delegate is attached only after
        /// the view has loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                (this.DataContext as schedulerDetailsViewModelcs).ValidateView =
                  new schedulerDetailsViewModelcs.dlgValidateView(ValidateView);
            }
        }

        /// <summary>
        /// Pushes the event name, event type and interval values into the view model with
        /// UpdateSource so their validation runs, and returns false if any binding reports an
        /// error. All three are checked even after one fails, so each control shows its own error
        /// state. A control with no binding is skipped.
        /// </summary>
        private bool ValidateView()
        {
            bool result = true;
            var binding = this.txtEventName.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
            {
                binding.UpdateSource();
                if (binding.HasError)
                {
                    result = false;
                }
            }
            binding = this.cmbEnevtType.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (binding != null)
            {
                binding.UpdateSource();
                if (binding.HasError)
                {
                    result = false;
                }
            }

            binding = this.txtDEvery.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
            {
                binding.UpdateSource();
                if (binding.HasError)
                {
                    result = false;
                }
            }

            return result;
        }

        public void DoCheckRow(object sender, MouseButtonEventArgs e)
        {
            // Only clicks raised by a grid cell change the selection.
            if (sender is DataGridCell)
            {
                schedulerDetailsViewModelcs schevm = new schedulerDetailsViewModelcs();
                grdSiteinfoData.SelectedItem = schevm.SelectedSiteDataCollection;
            }
        }

        public void DoCheckRowPriceInfo(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGridCell)
            {
                schedulerDetailsViewModelcs schevm = new schedulerDetailsViewModelcs();
                grdPriceinfoData.SelectedItem = schevm.SelectedPriceDataCollection;
            }
        }
    
    }
}
