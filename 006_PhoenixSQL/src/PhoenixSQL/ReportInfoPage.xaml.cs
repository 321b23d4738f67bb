using System.Windows;
using System.Windows.Controls;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// The reports of the module in Publicvalues.ReportModule: choose a report and its parameters,
    /// and generate it into the report viewer.
    /// </summary>
    public partial class ReportInfoPage : UserControl
    {
        public ReportInfoPage()
        {
            InitializeComponent();
            reportDetailsViewModel objReportDetailsViewModel = new reportDetailsViewModel();
            objReportDetailsViewModel.ValidateView = ValidateView;
            this.DataContext = objReportDetailsViewModel;
        }

        /// <summary>
        /// The variance threshold and the gallons must both be numbers before their ranges are
        /// checked.
        /// </summary>
        private bool ValidateView()
        {
            double dValue;
            if (!double.TryParse(txtVariance.Text, out dValue) || !double.TryParse(txtGallons.Text, out dValue))
            {
                MessageBox.Show("Please enter the variance threshold % and the gallons as numbers.", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            return true;
        }
    }
}
