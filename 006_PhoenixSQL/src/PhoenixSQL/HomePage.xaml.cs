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
        /// Builds the home page declared in HomePage.xaml, which has no content.
        /// </summary>
        public HomePage()
        {
            InitializeComponent();
        }
    }
}
