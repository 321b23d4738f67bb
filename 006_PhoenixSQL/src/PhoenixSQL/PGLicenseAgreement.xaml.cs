/*
 * Shows the license agreement window. On load it fills a RichTextBox from an RTF file beside the
 * executable and restores the accept checkbox from the static bchkAcceptLicense flag. Ticking the
 * checkbox enables Next and sets that flag. Next, when the option selected on MigrationWelcome is
 * License, opens or activates the MUtilityDBServerLocation window and closes this one. Cancel,
 * after confirmation, and Window_Closed both clear the flag and
 * SelectP4wAccessDBFrm.sMsAccessFileLcation.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using System.IO;
using PhoenixSQL;
using System.Windows.Threading;
using WPF.Themes;

namespace PhoenixSQL
{
    public partial class PGLicenseAgreement : Window
    {

        /// <summary>
        /// Static, so acceptance outlives a window instance and is copied back into the checkbox on
        /// each load.
        /// </summary>
        public static bool bchkAcceptLicense = false;
        
        public static PGLicenseAgreement objSingleton;
        /// <summary>
        /// Creates the window on first access and returns the same object afterwards; the public
        /// constructor still allows separate instances.
        /// </summary>
        public static PGLicenseAgreement GetInstance
        {
            get
            {
                if (objSingleton == null)
                {
                    objSingleton = new PGLicenseAgreement();
                }
                return objSingleton;
            }
        }
        public PGLicenseAgreement()
        {
            InitializeComponent();

            // MainPage.main becomes the owner, so WPF keeps this window above it and minimises it
            // along with it.
            this.Owner = MainPage.main;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            themes.ItemsSource = ThemeManager.GetThemes();
            try
            {
                // The path comes from swapping the file name in the running assembly's location:
                // …\PhoenixSQL.exe becomes …\EULA.rtf. Replace is case-sensitive.
                string sAgreementFile = System.Reflection.Assembly.GetExecutingAssembly().Location.Replace("PhoenixSQL.exe", "EULA.rtf");
                string sAgreementText = File.ReadAllText(sAgreementFile);
                // The text is turned back into UTF-8 bytes so that it can be fed to Selection.Load
                // as a stream; selecting everything first makes the load replace the box's whole
                // content.
                byte[] _byteArray = System.Text.Encoding.UTF8.GetBytes(sAgreementText);

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(_byteArray))
                {
                    ms.Position = 0;
                    rtBoxLicenseAgreement.SelectAll();
                    rtBoxLicenseAgreement.Selection.Load(ms, System.Windows.DataFormats.Rtf);
                }
                chkAcceptLicense.IsChecked = bchkAcceptLicense;
            }
            catch (Exception ex)
            {
                // A missing or unreadable file is logged and shown; the window stays open with the
                // agreement box unchanged.
                ExceptionLogging.SaveExceptionToLogXML(ex, "PGLicenseAgreement", "Window_Loaded()", 8);
                System.Windows.MessageBox.Show(ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                string info = e.AddedItems[0].ToString();
            }
        }

        private void Image_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Next does nothing unless the welcome screen's selected index is License;
                // otherwise the window stays open.
                if (MigrationWelcome.iSelectedIndex == (int)MigrationWelcome.RadioBtn.License)
                {
                    bool isServerLocationOpen = false;
                    // Any open MUtilityDBServerLocation window is activated rather than opening
                    // another; a new one is shown only when none exists.
                    foreach (Window item in Application.Current.Windows)
                    {
                        if (item is MUtilityDBServerLocation)
                        {
                            isServerLocationOpen = true;
                            item.Activate();
                        }
                    }
                    if (!isServerLocationOpen)
                    {
                        MUtilityDBServerLocation objMUtilityDBServerLocation = new MUtilityDBServerLocation();
                        objMUtilityDBServerLocation.Show();
                    }
                    this.Close();
                }


            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PGLicenseAgreement", "btnNext_Click", 8);
                System.Windows.MessageBox.Show(ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Answering No leaves the flag, the stored file path and the window as they were.
                MessageBoxResult closeWindow = System.Windows.MessageBox.Show(Properties.Resources.MigClose, Properties.Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
                if (closeWindow == MessageBoxResult.Yes)
                {
                    bchkAcceptLicense = false;
                    SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged; unlike the other handlers, no message box is
                // shown.
                ExceptionLogging.SaveExceptionToLogXML(ex, "PGLicenseAgreement", "btnCancel_Click", 8);
            }
        }

        private void chkAcceptLicense_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler branches on IsChecked, so the same code can enable or disable Next
                // and keep bchkAcceptLicense in step.
                if (chkAcceptLicense.IsChecked == true)
                {
                    this.btnNext.IsEnabled = true;
                    bchkAcceptLicense = true;
                }
                else
                {
                    this.btnNext.IsEnabled = false;
                    bchkAcceptLicense = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PGLicenseAgreement", "chkAcceptLicense_Checked", 8);
                System.Windows.MessageBox.Show(ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Performs the same reset as a confirmed Cancel: the acceptance flag and the stored
            // path are cleared.
            bchkAcceptLicense = false;
            SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
            this.Close();
        }

    }
}
