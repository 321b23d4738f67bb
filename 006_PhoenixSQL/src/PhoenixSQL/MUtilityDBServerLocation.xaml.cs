/*
 * A wizard step window that asks whether the database server is local or remote and passes that
 * choice on through static fields. The choice is kept in iDBServerLocation (1 local, 2 remote) so
 * a later instance restores it on load. Next opens SelectP4wAccessDBFrm, and Back returns to
 * PGLicenseAgreement. Cancel and Window_Closed clear state shared with those forms: the license
 * acceptance flag and the stored Access file location.
 */
#region NameSpaces

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.Data.SqlClient;
using WPF.Themes;
#endregion

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for MUtilityDBServerLocation.xaml
    /// </summary>
    public partial class MUtilityDBServerLocation : Window
    {
        private const int MF_BYPOSITION = 0x400;

        [DllImport("User32", EntryPoint = "RemoveMenu")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);
        [DllImport("User32", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("User32", EntryPoint = "GetMenuItemCount")]
        private static extern int GetMenuItemCount(IntPtr hWnd);
        /// <summary>
        /// Shared instance handed out by GetInstance; btnCancel_Click sets it to null so the next
        /// GetInstance call builds a new window.
        /// </summary>
        public static MUtilityDBServerLocation objSingleton;

        /// <summary>
        /// Remembered location choice: 0 until Next is pressed, 1 for local, 2 for remote.
        /// </summary>
        public static int iDBServerLocation = 0;

        /// <summary>
        /// Lazily creates the window on first access and returns the same object until objSingleton
        /// is cleared.
        /// </summary>
        public static MUtilityDBServerLocation GetInstance
        {
            get
            {
                if (objSingleton == null)
                {
                    objSingleton = new MUtilityDBServerLocation();
                }
                return objSingleton;
            }
        }

        //***********************************************************************************************************************************
        /// <summary>
        /// Initializes a new instance of the MUtilityDBServerLocation class.
        /// </summary>
        /// Loading Constructor
        public MUtilityDBServerLocation()
        {
            InitializeComponent();
            // Ties the window to the main page so it stays with its owner.
            Owner = MainPage.main;
            // Local is the default; Window_Loaded may switch it to remote from the remembered
            // choice.
            rdbDBServerLocally.IsChecked = true;
        }
        //***********************************************************************************************************************************
        /// <summary>
        /// Window Loaded Event Method used for loading the Constructor for Loading Form
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the theme picker from the themes library.
            themes.ItemsSource = ThemeManager.GetThemes();

            try
            {
                // With a value of 0 neither branch runs, so the local default from the constructor
                // stands.
                if (iDBServerLocation == 1)
                {
                    rdbDBServerLocally.IsChecked = true;
                }
                else if (iDBServerLocation == 2)
                {
                    rdbDBServerRemote.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged and not shown, unlike the button handlers.
                ExceptionLogging.SaveExceptionToLogXML(ex, "MUtilityDBServerLocation", "Window_Loaded()");
            }
        }

        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                string sMessage = e.AddedItems[0].ToString();
            }
        }
        //***********************************************************************************************************************************
        /// <summary>
        /// Image Mouse Move Event Click Method is used for Mouse Dragging of the Form
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">MouseEventArgs</param>
        private void Image_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        //***********************************************************************************************************************************
        /// <summary>
        /// Button Back Click Event Click Method is used to Go Back To Prevoius Page
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool blnlicensewindow = false;
                // Looks for an already open license window to bring forward, so a second copy is
                // not created.
                foreach (Window item in Application.Current.Windows)
                {
                    if (item is PGLicenseAgreement)
                    {
                        blnlicensewindow = true;
                        item.Activate();
                    }
                }

                // Only when no license window is open is a new one made and shown.
                if (!blnlicensewindow)
                {
                    PGLicenseAgreement pgLicenseAgreement = new PGLicenseAgreement();
                    pgLicenseAgreement.Show();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "MUtilityDBServerLocation", "btnBack_Click");
                System.Windows.MessageBox.Show(ex.Message.ToString(), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        //***********************************************************************************************************************************
        /// <summary>
        /// Button Next Click Event Click Method is used to Go Next Page
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The next form is built before the choice is checked; if neither radio button is
                // set, it is never shown and this window stays open.
                SelectP4wAccessDBFrm selectP4wAccessDBFrm = new SelectP4wAccessDBFrm();

                if (rdbDBServerLocally.IsChecked == true)
                {
                    iDBServerLocation = 1;
                    selectP4wAccessDBFrm.Show();
                    this.Close();
                }
                else if (rdbDBServerRemote.IsChecked == true)
                {
                    // A remote choice needs the user to confirm first; on Cancel the window stays
                    // open and iDBServerLocation keeps its previous value.
                    if (WarningMsg())
                    {
                        iDBServerLocation = 2;
                        selectP4wAccessDBFrm.Show();
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "MUtilityDBServerLocation", "btnNext_Click");
                System.Windows.MessageBox.Show(ex.Message.ToString(), PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Shows the MigCopy resource text as an OK/Cancel prompt and returns true only when OK is
        /// pressed; any other result gives false.
        /// </summary>
        public static bool WarningMsg()
        {
            bool isIncrement = false;
              
            MessageBoxResult Result = System.Windows.MessageBox.Show(PhoenixSQL.Properties.Resources.MigCopy, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OKCancel, MessageBoxImage.Information);
            if (Result == MessageBoxResult.OK)
            {
                isIncrement = true;
            }
            else
            {
                isIncrement = false;
            }
            return isIncrement;
        }
        //***********************************************************************************************************************************
        /// <summary>
        /// Button Cancel Click Event Method is used to Close the Form
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show(PhoenixSQL.Properties.Resources.MigClose, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Answering No leaves everything unchanged and the window open.
            if (result == MessageBoxResult.Yes)
            {
                // Clearing the shared instance makes GetInstance create a fresh window next time.
                objSingleton = null;
                rdbDBServerLocally.IsChecked = true;
                // Resets the wizard to its start: license acceptance is cleared and the Access
                // file location is emptied. iDBServerLocation is not reset, so a later window
                // still restores the last choice.
                PGLicenseAgreement.bchkAcceptLicense = false;
                SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
                this.Close();

            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Applies the same resets as Cancel whenever the window closes, except that
            // objSingleton is left as it is.
            rdbDBServerLocally.IsChecked = true;
            PGLicenseAgreement.bchkAcceptLicense = false;
            SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
            this.Close();
        }
    }
}
