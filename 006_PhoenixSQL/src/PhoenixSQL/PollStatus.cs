using System.Windows;
using System.Windows.Controls;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for pollstatus.xaml
    /// </summary>
    public partial class PollStatus : UserControl
    {
        /// <summary>
        /// Method for Class initialization and its controls
        /// </summary>
        public PollStatus()
        {
            this.InitializeComponent();
            // Each PollStatus gets its own new view model, so a page opened from the transaction
            // screen starts from fresh state.
            PollStatusViewModel viewModel = new PollStatusViewModel();
            this.DataContext = viewModel;
}
    }
}
