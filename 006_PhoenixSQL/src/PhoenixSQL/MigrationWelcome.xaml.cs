using System;
using System.Windows;

namespace PhoenixSQL
{
    /// <summary>
    /// The welcome step of the P4W migration wizard, opened as a dialog from the Administration
    /// pages. The option chosen here (iSelectedIndex) is what the license agreement step checks
    /// before it goes on.
    /// </summary>
    public partial class MigrationWelcome : Window
    {
        /// <summary>
        /// The wizard's options; License leads on to the license agreement.
        /// </summary>
        public enum RadioBtn
        {
            License
        }

        /// <summary>
        /// The option chosen on the welcome step; -1 until Next is clicked.
        /// </summary>
        public static int iSelectedIndex = -1;

        public MigrationWelcome()
        {
            InitializeComponent();
            this.Owner = MainPage.main;
        }

        /// <summary>
        /// Opens the license agreement (brings forward the one already open) and hides this step;
        /// the close step closes it with the other wizard windows.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (rbLicense.IsChecked == true)
                {
                    iSelectedIndex = (int)RadioBtn.License;
                    bool isLicenseOpen = false;
                    foreach (Window item in Application.Current.Windows)
                    {
                        if (item is PGLicenseAgreement)
                        {
                            isLicenseOpen = true;
                            item.Activate();
                        }
                    }
                    if (!isLicenseOpen)
                    {
                        new PGLicenseAgreement().Show();
                    }
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "MigrationWelcome", "btnNext_Click", 8);
                MessageBox.Show(ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.MigClose, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                iSelectedIndex = -1;
                this.Close();
            }
        }
    }
}
