/*
 * A dialog owned by the main window that ends the migration wizard. Its close button clears the
 * license window's static acceptance state and closes the dialog. That raises the Closed event,
 * whose handler closes every open wizard window of the listed types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SqlMigration;
namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for PGClose.xaml 
    /// </summary>
    public partial class PGClose : Window
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public PGClose()
        {
            InitializeComponent();
            // Taking MainPage.main as owner ties this dialog to that window in WPF, so it stays in
            // front of it.
            this.Owner = MainPage.main;
        }  
        
        #region Event Procedure
        /// <summary>
        /// Event handler for btnClose click event
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Resetting both statics keeps the earlier license acceptance from carrying over
                // into a later run of the wizard.
                PGLicenseAgreement.bchkAcceptLicense = false;
                PGLicenseAgreement.objSingleton = null;
                // Closing raises the Closed event, so Window_Closed then runs the wizard cleanup
                // below.
                this.Close();
            }
            catch (Exception Ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(Ex, "PGClose", "btnClose_Click");
                MessageBox.Show(Ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        } 

        /// <summary>
        /// Event handler for  window Closed event
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                foreach (Window item in Application.Current.Windows)
                {
                    // Only these five window types are closed; other open windows, including the
                    // owner, stay open.
                    if (item is MigrationWelcome ||
                        item is PGLicenseAgreement ||
                        item is MUtilityDBServerLocation ||
                        item is SelectP4wAccessDBFrm ||
                        item is MigrateP4wDB)
                        item.Close();
                }

                this.Close();
            }

            catch (Exception Ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(Ex, "PGClose", "btnClose_Click");
                MessageBox.Show(Ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

    }
}
