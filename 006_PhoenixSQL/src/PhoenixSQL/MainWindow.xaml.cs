using System.Windows;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // Builds the XAML layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
