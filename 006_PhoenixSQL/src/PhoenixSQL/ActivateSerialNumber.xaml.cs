/*
 * Drives the license activation window, where the user picks online or offline activation. Each
 * radio-button handler swaps the visible grid and activate button. It then puts a new
 * LicenseActivationViewModel into DataContext and hands that model a callback, ValidateView or
 * ValidateViewOffline, that pushes the bound controls' values into the model and reports binding
 * errors. On load the window reads the offline license link from the executable's config file and
 * writes it into the hyperlink text, and clicking the hyperlink opens that link with the shell.
 * Closing the window shuts down the whole application.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Xml;
using PhoenixSQL.ViewModel;
using WPF.Themes;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for ActivateSerialNumber.xaml
    /// </summary>
    public partial class ActivateSerialNumber : Window
    {
        private static Guid cuid;
        public static bool IsInternetFound;
        private XmlNode xmlConnectionStringNode;
        string strOfflineLink = string.Empty;
        string ConfigFilePath = string.Empty;
        XmlDocument doc = new XmlDocument();
        
        public ActivateSerialNumber()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            themes.ItemsSource = ThemeManager.GetThemes();
            ConfigFilePath = Assembly.GetExecutingAssembly().Location;
            // Derives the config path from the assembly location, e.g. C:\App\PhoenixSQL.exe
            // becomes C:\App\PhoenixSQL.exe.config; Replace is case-sensitive, so the file name
            // must match exactly.
            ConfigFilePath = ConfigFilePath.Replace("PhoenixSQL.exe", "PhoenixSQL.exe.config");
            if (File.Exists(ConfigFilePath))
            {
                // With no resolver, DTDs and external entities referenced by the config file are
                // not fetched while it loads.
                doc.XmlResolver = null;
                doc.Load(ConfigFilePath);
                // The appSettings section is looked for inside a location element, not directly
                // under configuration; only the first matching add element is used, and if none
                // matches strOfflineLink stays empty.
                xmlConnectionStringNode = doc.SelectSingleNode("configuration/location/appSettings/add[@key='OfflineLicenseLink']");
                if (xmlConnectionStringNode != null)
                {
                    // Assumes the matched element has a value attribute; without it the indexer
                    // yields null and reading Value throws.
                    strOfflineLink = xmlConnectionStringNode.Attributes["value"].Value;
                }
            }
            // Swaps the literal address in the hyperlink text for the configured link; when no
            // link was found, the address is simply removed from the text.
            hlinkBlock.Text = hlinkBlock.Text.Replace("http://203.0.113.10:86", strOfflineLink);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            this.Close();
            // Ends the application, so closing this window exits the program rather than returning
            // to another window.
            System.Windows.Application.Current.Shutdown();
        }

        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (e.AddedItems.Count > 0)
            {
                string sSelectedTThemeName = (string)e.AddedItems[0].ToString();
            }

        }
        private void rbOnline_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (rbOnline.IsChecked == true && rbOnline.IsChecked != null)
                {
                    GrdOnline.Visibility = System.Windows.Visibility.Visible;
                    GrdOffline.Visibility = System.Windows.Visibility.Hidden;
                    // A new view model is built on every switch, so once DataContext changes the
                    // bindings read the new instance and values entered under the other mode are
                    // not kept.
                    LicenseActivationViewModel objLicenseActivationViewModel = new LicenseActivationViewModel("Online");
                    this.DataContext = objLicenseActivationViewModel;
                    if (this.DataContext != null)
                    {
                        ((LicenseActivationViewModel)this.DataContext).ValidateView = new LicenseActivationViewModel.dlgValidateView(ValidateView);

                    }
                    btnOnLineActivate.Visibility = Visibility.Visible;
                    btnOffLineActivate.Visibility = Visibility.Hidden;
                }

            }
            finally
            {
            }
        }
        private void rbOffline_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (rbOffline.IsChecked == true && rbOffline.IsChecked != null)
                {
                    // The doubled apostrophes are literal characters in a C# string, so the text
                    // shows two apostrophes around Activate and Update.
                    lblProvideInstructions.Text = Environment.NewLine + "  To manually activate/update the  PhoenixSQL Lite license follow" +
                        "  these steps:" + Environment.NewLine + Environment.NewLine + "  1) Copy the System information text provided, " +
                        "then using a WEB  Browser go to                                               " + Environment.NewLine + "  to begin the activation process." + Environment.NewLine + Environment.NewLine +
                        "  2) Once the Activation Data is obtained, copy that information from your browser and paste into the textbox above." + Environment.NewLine + Environment.NewLine + "  3) Click ''Activate'' or ''Update'' to complete the offline licensing process.";
                    GrdOffline.Visibility = System.Windows.Visibility.Visible;
                    GrdOnline.Visibility = System.Windows.Visibility.Hidden;
                    LicenseActivationViewModel objLicenseActivationViewModel = new LicenseActivationViewModel("Offline");
                    this.DataContext = objLicenseActivationViewModel;
                    if (this.DataContext != null)
                    {
                        ((LicenseActivationViewModel)this.DataContext).ValidateViewOffline = new LicenseActivationViewModel.dlgValidateViewOffine(ValidateViewOffline);

                    }
                    btnOffLineActivate.Visibility = Visibility.Visible;
                    btnOnLineActivate.Visibility = Visibility.Hidden;
                }

            }
            finally
            {
            }
        }
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link comes from strOfflineLink as read at load time, not from the event's Uri;
            // if the config supplied no absolute link, the Uri constructor throws here.
            hlOfflineLink.NavigateUri = new Uri(strOfflineLink);
            Process.Start(new ProcessStartInfo(hlOfflineLink.NavigateUri.ToString()));
            // Marking the event handled stops the Hyperlink's own navigation, since the link was
            // already opened through the shell.
            e.Handled = true;
        }

        /// <summary>
        /// Checks each online form control in turn: UpdateSource pushes the current text, or the
        /// combo box's SelectedItem, into the view model, and that runs the binding's validation
        /// rules so HasError reflects the new value. Every control is checked even after one fails,
        /// so all invalid fields show their error state at once. A control with no binding is
        /// skipped and counts as valid.
        /// </summary>
        private bool ValidateView()
        {
            bool isValid = true;
            BindingExpression bindingExpression = txtSerialNumber.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActlastName.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActFirstName.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActCompany.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActEmail.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActPhone.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActState.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            bindingExpression = txtActZipCode.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }

            bindingExpression = txtSQ1Ans.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }

            bindingExpression = cmbSecQues1.GetBindingExpression(ComboBox.SelectedItemProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }

            return isValid;
        }
        /// <summary>
        /// Offline activation needs only the pasted activation data, so only txtInputString is
        /// pushed and checked.
        /// </summary>
        private bool ValidateViewOffline()
        {
            bool isValid = true;            
            BindingExpression bindingExpression = txtInputString.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
    }
}
