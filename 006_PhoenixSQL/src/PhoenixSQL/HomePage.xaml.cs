using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : UserControl
    {
        /// <summary>
        /// Builds the home page declared in HomePage.xaml, the first page the main window shows.
        /// </summary>
        public HomePage()
        {
            InitializeComponent();
        }
    }
}
