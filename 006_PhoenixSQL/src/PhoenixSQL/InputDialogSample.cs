/*
 * Shows a window whose label text comes from the caller; OK sets DialogResult to true, closing it
 * when shown with ShowDialog.
 */
using System.Windows;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for InputDialogSample.xaml
    /// </summary>
    public partial class InputDialogSample : Window
    {
        public InputDialogSample(string strInput)
        {
            InitializeComponent();
            lblInput.Content = strInput;
        }

        private void btnDialogOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

    }
}
