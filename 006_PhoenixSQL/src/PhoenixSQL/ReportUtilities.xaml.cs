/*
 * Hosts the report utilities view and binds it to a new ReportUtilitiesViewModel, which loads the
 * MPG status list while it is being built.
 */
using System.Windows;
using System.Windows.Controls;

using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for ReportUtilities.xaml
    /// </summary>
    public partial class ReportUtilities : UserControl
    {
        #region Constructor
        public ReportUtilities()
        {
            InitializeComponent();            
            ReportUtilitiesViewModel objReportUtilitiesViewModel = new ReportUtilitiesViewModel();
            // Every binding in the view resolves against this view model.
            this.DataContext = objReportUtilitiesViewModel;
        }
        #endregion
    }
}
