/*
 * Checks numeric timeout settings typed into text boxes and opens the readme. Each LostFocus
 * handler passes its box, an appSettings key and a warning text to one of three range checkers,
 * which differ only in their upper bound (300000, 60000 or 5000). On bad input a checker shows the
 * warning, reloads the configuration XML from ConfigFilePath into the shared doc field, and puts
 * the stored value for that key back into the box, or "0" if no entry exists. Right-button events
 * on the dtpkHireDate and dtpexpir controls are swallowed, and the readme button shows the help
 * text in Notepad.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.Resources;
using System.Reflection;
using WpfPageTransitions;
using System.Threading;
using System.Web;
using DataBaseLayer;
using System.IO.Packaging;

namespace PhoenixSQL
{    
    public partial class AccessoriesModule : UserControl
    {       
        /// <summary>
        /// Accepts whole numbers from 0 to 300000 inclusive: "300000" returns at once, while
        /// "300001", "-1", "12.5" or "abc" lead to the warning and restore. Text too large for an
        /// int, such as "9999999999", fails TryParse and is treated as out of range.
        /// </summary>
        private void RangeValidation1(TextBox txtControl, string strConfigName, string strMessage)
        {
            // Null or empty text skips parsing and goes to the else branch, which warns and
            // restores in the same way.
            if (txtControl.Text != null && txtControl.Text != string.Empty)
            {
                int nValue;
                if (int.TryParse(txtControl.Text, out nValue) && (nValue >= 0) && (nValue <= 300000))
                {
                    return;
                }
                // The warning appears before the restore, so the user sees the message while the
                // bad value is still in the box.
                MessageBox.Show(strMessage, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite,MessageBoxButton.OK, MessageBoxImage.Warning);
                // If the configuration file does not exist, nothing is restored and the rejected
                // text stays in the box.
                if (File.Exists(ConfigFilePath))
                {
                    // With no resolver, loading does not fetch external resources that the file
                    // might reference, such as a DTD.
                    doc.XmlResolver = null;
                    // Each load replaces the contents of the shared doc with the file as it is
                    // now, so the restored value is whatever was last saved, not what the box held
                    // earlier.
                    doc.Load(ConfigFilePath);

                    // Expects entries shaped as configuration/location/appSettings/add with key
                    // and value attributes; the key text is placed directly inside the XPath
                    // quotes.
                    xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + strConfigName + "']");

                    if (xmlConnectionStringNode != null)
                    {
                        txtControl.Text = xmlConnectionStringNode.Attributes["value"].Value;
                        // Focus goes back to the box only when a stored value was found, so the
                        // user can correct it there.
                        txtControl.Focus();
                        return;
                    }
                    else
                    {
                        // With no matching entry the box falls back to "0", which lies inside
                        // every checker's range.
                        txtControl.Text = "0";
                        return;
                    }
                }
            }
            else
            {
                // Empty input gets the same warning and restore path as out-of-range input.
                MessageBox.Show(strMessage, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite,MessageBoxButton.OK, MessageBoxImage.Warning);
                if (File.Exists(ConfigFilePath))
                {
                    doc.XmlResolver = null;
                    doc.Load(ConfigFilePath);

                    xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + strConfigName + "']");

                    if (xmlConnectionStringNode != null)
                    {
                        txtControl.Text = xmlConnectionStringNode.Attributes["value"].Value;
                        txtControl.Focus();
                        return;
                    }
                    else
                    {
                        txtControl.Text = "0";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic as RangeValidation1, but the upper bound is 60000: "60000" is kept, "60001"
        /// is replaced by the saved value.
        /// </summary>
        private void RangeValidation2(TextBox txtControl, string strConfigName, string strMessage)
        {
            if (txtControl.Text != null && txtControl.Text != string.Empty)
            {
                int nValue;
                if (int.TryParse(txtControl.Text, out nValue) && (nValue >= 0) && (nValue <= 60000))
                {
                    return;
                }
                MessageBox.Show(strMessage, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite,MessageBoxButton.OK, MessageBoxImage.Warning);
                if (File.Exists(ConfigFilePath))
                {
                    doc.XmlResolver = null;
                    doc.Load(ConfigFilePath);

                    xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + strConfigName + "']");

                    if (xmlConnectionStringNode != null)
                    {
                        txtControl.Text = xmlConnectionStringNode.Attributes["value"].Value;
                        txtControl.Focus();
                        return;
                    }
                    else
                    {
                        txtControl.Text = "0";
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(strMessage, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite,MessageBoxButton.OK, MessageBoxImage.Warning);
                if (File.Exists(ConfigFilePath))
                {
                    doc.XmlResolver = null;
                    doc.Load(ConfigFilePath);

                    xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + strConfigName + "']");

                    if (xmlConnectionStringNode != null)
                    {
                        txtControl.Text = xmlConnectionStringNode.Attributes["value"].Value;
                        txtControl.Focus();
                        return;
                    }
                    else
                    {
                        txtControl.Text = "0";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic again, with an upper bound of 5000: "5000" is kept, "5001" is replaced by the
        /// saved value.
        /// </summary>
        private void RangeValidation3(TextBox txtControl, string strConfigName, string strMessage)
        {
            if (txtControl.Text != null && txtControl.Text != string.Empty)
            {
                int nValue;
                if (int.TryParse(txtControl.Text, out nValue) && (nValue >= 0) && (nValue <= 5000))
                {
                    return;
                }
                MessageBox.Show(strMessage, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite,MessageBoxButton.OK, MessageBoxImage.Warning);
                if (File.Exists(ConfigFilePath))
                {
                    doc.XmlResolver = null;
                    doc.Load(ConfigFilePath);

                    xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + strConfigName + "']");

                    if (xmlConnectionStringNode != null)
                    {
                        txtControl.Text = xmlConnectionStringNode.Attributes["value"].Value;
                        txtControl.Focus();
                        return;
                    }
                    else
                    {
                        txtControl.Text = "0";
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(strMessage,PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite,MessageBoxButton.OK, MessageBoxImage.Warning);
                if (File.Exists(ConfigFilePath))
                {
                    doc.XmlResolver = null;
                    doc.Load(ConfigFilePath);

                    xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + strConfigName + "']");

                    if (xmlConnectionStringNode != null)
                    {
                        txtControl.Text = xmlConnectionStringNode.Attributes["value"].Value;
                        txtControl.Focus();
                        return;
                    }
                    else
                    {
                        txtControl.Text = "0";
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Runs when the box loses focus; if the input is rejected, the restore moves focus back to
        /// the box.
        /// </summary>
        private void txtSendCmdTimeout_LostFocus(object sender, RoutedEventArgs e)
        {
            RangeValidation1(txtSendCmdTimeout, "SendCmdTimeout", "Send Timeout should be between 0 - 300000 Milliseconds");
        }
        private void txtRecCmdTimeout_LostFocus(object sender, RoutedEventArgs e)
        {
            RangeValidation1(txtRecCmdTimeout, "ReceiveCmdTimeout", "Receive Timeout should be between 0 - 300000 Milliseconds");
        }
        private void txtModemConnSleep_LostFocus(object sender, RoutedEventArgs e)
        {
            RangeValidation1(txtModemConnSleep, "ModemConnectionSleepTime", "Modem Connection Timeout should be between 0 - 300000 Milliseconds");
        }
        /// <summary>
        /// The two card timeouts use the 60000 bound, matching the limit stated in their messages.
        /// </summary>
        private void txtTcpResendCardTime_LostFocus(object sender, RoutedEventArgs e)
        {
            RangeValidation2(txtTcpResendCardTime, "TcpResendCardTime", "TCP/IP Resend Card Timeout should be between 0 - 60000 Milliseconds");
        }
        private void txtUpdateCard_LostFocus(object sender, RoutedEventArgs e)
        {
            RangeValidation2(txtUpdateCard, "UpdateCard", "Update Card Timeout should be between 0 - 60000 Milliseconds");
        }
        /// <summary>
        /// The ConnectionTimeout key is checked against the tightest bound, 5000.
        /// </summary>
        private void txtComModemRecTimeout_LostFocus(object sender, RoutedEventArgs e)
        {
            RangeValidation3(txtComModemRecTimeout, "ConnectionTimeout", "Com/Modem Receive Timeout should be between 0 - 5000 Milliseconds");
        }
        
        /// <summary>
        /// Marking the event handled stops the right-button press from going further along its
        /// route, so a right-click has no effect on this control.
        /// </summary>
        private void dtpkHireDate_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void dtpkHireDate_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The same right-click suppression for dtpexpir, covering both press and release.
        /// </summary>
        private void dtpexpir_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void dtpexpir_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnReadme_Click(object sender, RoutedEventArgs e)
        {
            // Location is the full path of the running executable, which is used to find the
            // HelpFiles folder next to it.
            string strDirPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Replace changes every occurrence of "PhoenixSQL.exe" in the path, for example
            // C:\App\PhoenixSQL.exe becomes C:\App\HelpFiles\Readme.txt; if the executable has
            // another name, nothing is replaced and the path ends in that name followed by
            // \Readme.txt.
            string strReadmePath = strDirPath.Replace("PhoenixSQL.exe", "HelpFiles") + "\\Readme.txt";
            string strNewDirPath = strDirPath.Replace("PhoenixSQL.exe", "HelpFiles") + "\\Readme_Copy.txt";
            // File.Copy with no overwrite flag throws if the target already exists, so an earlier
            // copy is deleted first.
            if (File.Exists(strNewDirPath))
            {
                File.Delete(strNewDirPath);
            }
            // If Readme.txt is missing, this throws and Notepad is never started.
            File.Copy(strReadmePath, strNewDirPath);
            // Notepad is given the original Readme.txt, not Readme_Copy.txt.
            System.Diagnostics.Process.Start("notepad.exe", strReadmePath);
        }
    }

}
