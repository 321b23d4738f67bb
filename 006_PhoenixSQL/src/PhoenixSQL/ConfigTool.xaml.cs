/*
 * Drives the configuration user control, whose DataContext must be a ConfigToolDetailsViewModel.
 * At load the control gives the view model ValidateViewConfigTool as its validation callback. The
 * validation pushes each field into the view model and records which field group failed first in
 * static flags on ConfigToolDetailsViewModel. The tab handler moves focus into the chosen tab's
 * first field, and a button opens the readme file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


using DataBaseLayer;
using PhoenixSQL.ViewModel;


namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for ConfigTool.xaml
    /// </summary>
    public partial class ConfigTool : UserControl
    {
        public ConfigTool()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws if DataContext holds any other type; with no DataContext at load, no
            // validation callback is installed.
            if (this.DataContext != null)
            {
                ((ConfigToolDetailsViewModel)this.DataContext).ValidateView = new ConfigToolDetailsViewModel.dlgValidateView(ValidateViewConfigTool);
            }
        }
        /// <summary>
        /// Records the first failing group as a precedence: "1" for the host address, "2" for the
        /// email fields (From, To, Subject, Body), "3" for the service SMTP field. A later group is
        /// flagged only while every earlier flag is empty. For example, a valid host with an
        /// invalid From and an invalid SMTP field gives "", "2", "" and returns false. The flags
        /// are static, so they outlive this call and are shared across instances; if txtHostAddress
        /// has no binding, flag 1 keeps its value from the previous call.
        /// </summary>
        private bool ValidateViewConfigTool()
        {
            bool isValid = true;
            BindingExpression bindingExpression = txtHostAddress.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError)
                {

                    ConfigToolDetailsViewModel.sErrorFromValidation_1 = "1";
                    isValid = false;
                    // Any recorded error also clears the view model's saved flag.
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                }
                else
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_1 = "";
                }
            }
            bindingExpression = txtFrom.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                }
                else
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }
            bindingExpression = txtTo.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                }
                else if (ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }
            bindingExpression = txtSub.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                }
                else if (ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }
            bindingExpression = txtBody.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "2";
                    isValid = false;
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                }
                else if (ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_2 = "";
                }
            }
            bindingExpression = txtSvcSMTP.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                if (bindingExpression.HasError && ConfigToolDetailsViewModel.sErrorFromValidation_1 == "" && ConfigToolDetailsViewModel.sErrorFromValidation_2 == "")
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_3 = "3";
                    isValid = false;
                    ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                }
                else
                {
                    ConfigToolDetailsViewModel.sErrorFromValidation_3 = "";
                }
            }
            return isValid;
        }

        private void TabConfiguration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as the inner tab control and
            // combo boxes; comparing OriginalSource keeps only changes made on the outer tab
            // control.
            if (e.OriginalSource == TabConfiguration)
            {
                if (tabServiceEngine.IsSelected)
                {
                    // Choosing the service engine tab also selects the email sub-tab, so the From
                    // field it focuses is on the visible page.
                    TabEmail.IsSelected = true;
                    // Focus is queued on the dispatcher so it runs after the selection change
                    // finishes and the new tab content is shown; focusing straight away can fail
                    // on content not yet displayed.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtFrom.Focus();
                    }));
                }
                if (TabChangeConfig.IsSelected)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtSendCmdTimeout.Focus();
                    }));
                }

            }
        }

        /// <summary>
        /// Opens Readme.txt with the shell's default handler. The path is relative to the current
        /// working directory. The viewer runs independently; the process handle is released after launch.
        /// </summary>
        private void btnReadme_Click(object sender, RoutedEventArgs e)
        {
            string FileManual = "Readme.txt";

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = new System.Diagnostics.ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = FileManual
            };
            process.Start();
            process.Dispose();
        }
    }
}
