/*
 * Checks the daily and monthly allocation text boxes when they lose focus. Text that is not blank
 * and does not parse as a float is cleared, and a warning box is shown; blank input is accepted as
 * is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.ViewModel;
using PhoenixSQL.ConnectionClass;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for carddefaults.xaml
    /// </summary>
    public partial class CardDefaults : UserControl
    {
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        public CardDefaults()
        {
            InitializeComponent();
            
        }

        private void txtdlyAlloc_LostFocus(object sender, RoutedEventArgs e)
        {
            float ca;
           
            // float.TryParse follows the current culture, so whether a value such as 1,5 is
            // accepted depends on the machine's number format.
            if (txtdlyAlloc.Text.Trim() != "" && !float.TryParse(txtdlyAlloc.Text, out ca))
            {
                txtdlyAlloc.Text = "";
                System.Windows.MessageBox.Show(PhoenixSQL.Properties.Resources.AcctNotvalidNo, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            
        }

        private void txtmnthAlloc_LostFocus(object sender, RoutedEventArgs e)
        {
            float ca;
            
            // Same rule as the daily field, with the same message resources.
            if (txtmnthAlloc.Text.Trim() != "" && !float.TryParse(txtmnthAlloc.Text, out ca))
            {
                txtmnthAlloc.Text = "";
                System.Windows.MessageBox.Show(PhoenixSQL.Properties.Resources.AcctNotvalidNo, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            
        }
    }
}
