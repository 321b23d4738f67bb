/*
 * Collects the path of a P4W Access database, and optionally a Paps database, then checks it
 * against the local-or-network choice stored in MUtilityDBServerLocation.iDBServerLocation by the
 * previous window. When every check passes, btnNext_Click copies the paths into static fields for
 * later windows to read and opens MigrateP4wDB. Back reopens MUtilityDBServerLocation and only
 * hides this window. Cancel and closing clear the stored P4W path and the license acceptance flag.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using SqlMigration;
using WPF.Themes;
using System.Runtime.InteropServices;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for SelectP4wAccessDBFrm.xaml
    /// </summary>
    public partial class SelectP4wAccessDBFrm : Window
    {
        #region [Class variable declarations]
        /// <summary>
        /// This class use to select the P4W Access 2003 Database.
        /// </summary>
        public static string sMsAccessFileLcation = string.Empty;
        /// <summary>
        /// Trimmed Paps path from txtPapsDBLocation; an empty string means no Paps database was
        /// given, which btnNext_Click accepts.
        /// </summary>
        public static string sMsAccessPapsDBFileLocation = string.Empty;
        /// <summary>
        /// Set together with sMsAccessFileLcation in btnNext_Click, so both hold the same P4W path
        /// once Next has run.
        /// </summary>
        public static String sP4wDBPath = String.Empty;
        public static string Connstring;
        String sPath = String.Empty;
        /// <summary>
        /// Win32 imports for reading and trimming the window's system menu.
        /// </summary>
        [DllImport("User32")]
        private extern static int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);
        [DllImport("User32")]
        private extern static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("User32")]
        private extern static int GetMenuItemCount(IntPtr hWnd);

        /// <summary>
        /// Flag for RemoveMenu telling it that nPosition is a zero-based item index rather than a
        /// command id.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;
        #endregion

        public SelectP4wAccessDBFrm()
        {
            InitializeComponent();
        }

        #region [Events]

        /// <summary>
        /// This is load event for Clr window.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the theme picker before the saved path is restored.
            this.themes.ItemsSource = ThemeManager.GetThemes();

            try
            {
                // Restores the stored P4W path so that reopening this window shows the last
                // selection; Cancel and Window_Closed clear it, so a fresh start shows an empty
                // box.
                txtP4wDBPath.Text = PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessFileLcation;
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message.ToString(), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Theme color selection changed
        /// </summary>
        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection is cleared, so item 0 is read only when
            // something was selected.
            if (e.AddedItems.Count > 0)
            {
                string theme = e.AddedItems[0].ToString();
            }
        }

        /// <summary>
        /// This event is use to move the window.by using mouse masters move event.
        /// </summary>
        private void Image_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove may only be called while the left button is down, otherwise WPF throws,
            // hence the check.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hiding rather than closing keeps Window_Closed from running, so the stored path
                // and license flag survive the trip back.
                MUtilityDBServerLocation MUDBServerLoction = new MUtilityDBServerLocation();
                MUDBServerLoction.Show();
                this.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            #region [Local Veriables Decalration]

            string sDBLocation = string.Empty;

            #endregion [Local Veriables Decalration]

            try
            {
                // Built before validation but shown only when every check below passes.
                MigrateP4wDB objMigrateP4wDB = new MigrateP4wDB();

                if (Validation() == true)
                {
                    sDBLocation = this.txtP4wDBPath.Text;
                    // Paths are stored before the extension checks, so a rejected path can still
                    // remain in the static fields.
                    PhoenixSQL.SelectP4wAccessDBFrm.sP4wDBPath = this.txtP4wDBPath.Text;
                    PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessFileLcation = PhoenixSQL.SelectP4wAccessDBFrm.sP4wDBPath;
                    PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessPapsDBFileLocation = txtPapsDBLocation.Text.Trim();
                    // Compares the last three characters with "mdb" ignoring case:
                    // "C:\data\p4w.MDB" passes, "p4w.accdb" fails because its tail is "cdb". A
                    // path shorter than three characters makes Substring throw, and the catch
                    // below reports it.
                    if (!String.Equals(sDBLocation.Substring(sDBLocation.Length - 3, 3), "mdb", StringComparison.OrdinalIgnoreCase))
                    {
                        txtP4wDBPath.Text = "";
                        MessageBox.Show("Please Select a P4W Ms-Access 2003 Database ", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        // The Paps database is optional; when given it must pass the same "mdb"
                        // tail check before the migration window opens.
                        if (PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessPapsDBFileLocation != string.Empty)
                        {
                            if (!String.Equals(PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessPapsDBFileLocation.Substring(PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessPapsDBFileLocation.Length - 3, 3), "mdb", StringComparison.OrdinalIgnoreCase))
                            {
                                txtPapsDBLocation.Text = "";
                                MessageBox.Show("Please Select a Paps Ms-Access 2003 Database ", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            else
                            {
                                objMigrateP4wDB.Show();
                                this.Hide();
                            }
                        }
                        else
                        {
                            objMigrateP4wDB.Show();
                            this.Hide();
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message.ToString(), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shows a warning and returns false on the first failed rule. The P4W path must not be
        /// blank. Location 1 (local) rejects paths whose second character is a backslash, as in
        /// "\\server\share\p4w.mdb", while "C:\p4w.mdb" has ':' there. Location 2 (network)
        /// requires that backslash. The Paps path is checked only when it is non-blank and the P4W
        /// path passed its own check. Any other location value skips these checks. A one-character
        /// path makes Substring(1, 1) throw, which is caught and reported as false.
        /// </summary>
        private bool Validation()
        {
            try
            {
                if (txtP4wDBPath.Text.Trim() == null || txtP4wDBPath.Text.Trim() == string.Empty)
                {

                    MessageBox.Show("Select a location of P4w database.", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                if (MUtilityDBServerLocation.iDBServerLocation == 1)
                {
                    if (txtP4wDBPath.Text.Trim().Substring(1, 1) == @"\")
                    {
                        MessageBox.Show("Select a location of P4w database from local machine.", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                    else if (txtPapsDBLocation.Text.Trim() != string.Empty)
                    {
                        if (txtPapsDBLocation.Text.Trim().Substring(1, 1) == @"\")
                        {
                            MessageBox.Show("Select a location of paps database from local machine.", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                    }
                }
                if (MUtilityDBServerLocation.iDBServerLocation == 2)
                {

                    if (txtP4wDBPath.Text.Trim().Substring(1, 1) != @"\")
                    {
                        MessageBox.Show("Select a location of P4w database from remote/network path.", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                    else if (txtPapsDBLocation.Text.Trim() != string.Empty)
                    {
                        if (txtPapsDBLocation.Text.Trim().Substring(1, 1) != @"\")
                        {
                            MessageBox.Show("Select a location of paps database from remote/network path.", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message.ToString(), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is reset unless the user confirms with Yes.
            MessageBoxResult Result = MessageBox.Show("Do you want to close?", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (Result == MessageBoxResult.Yes)
            {
                // Clearing the license acceptance flag and the stored path means a restarted run
                // must accept the license again and starts with an empty path box.
                PhoenixSQL.PGLicenseAgreement.bchkAcceptLicense = false;
                PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
                this.Close();
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                // No filter is set, so any file can be picked; the "mdb" check in btnNext_Click
                // catches other types. The result is compared through its enum name "OK".
                System.Windows.Forms.DialogResult DR = openFileDialog1.ShowDialog();
                if (DR.ToString() == "OK")
                {
                    // Only the P4W box is filled by browsing.
                    txtP4wDBPath.Text = openFileDialog1.FileName;
                }
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// This method is use to close the child forms.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Repeats the Cancel reset so that closing the window by any route leaves the same
            // state behind.
            PhoenixSQL.PGLicenseAgreement.bchkAcceptLicense = false;
            PhoenixSQL.SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
            this.Close();
        }

        #endregion [Events]

    }
}
