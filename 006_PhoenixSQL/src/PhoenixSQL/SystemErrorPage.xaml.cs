/*
 * Error detail screen that sets up its own view model as the data context in the constructor, then
 * on load passes that view model a validation delegate, so Window_Loaded must run before the view
 * model can call ValidateView. The delegate checks the To, Subject and Content text boxes through
 * their bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PhoenixSQL.ViewModel;
using System.Windows.Media.Animation;
using System.Timers;
using System.Diagnostics.CodeAnalysis;

namespace PhoenixSQL
{
     # region << SystemError Detail Page  >>

    public partial class SystemErrorPage : System.Windows.Controls.UserControl
    {

        #region Constructor'
        /// <summary>
        /// called whenever the screen is loaded
        /// </summary>
        public SystemErrorPage()
        {
            InitializeComponent();
            systemErrorDetailViewModel server_vm = new systemErrorDetailViewModel();
            this.DataContext = server_vm;
          }
        #endregion

        #region Window events

            /// <summary>
            /// called during the screen loads 
            /// </summary>
            private void Window_Loaded(object sender, RoutedEventArgs e)
            {
                // The cast assumes the data context is still a systemErrorDetailViewModel; any
                // other type set here would throw an InvalidCastException.
                if (this.DataContext != null)
                    ((systemErrorDetailViewModel)this.DataContext).ValidateView = new systemErrorDetailViewModel.dlgValidateView(ValidateView);
            }
            #endregion

        #region Private Methods

            /// <summary>
            /// called to perform validation during save
            /// </summary>
            /// <returns></returns>
            private bool ValidateView()
            {
                // Starts as passed and is only set to false, so one failing field fails the whole
                // check.
                bool validatePassed = true;
                // Null when the text box has no binding on Text, in which case that field is
                // skipped and cannot fail validation.
                System.Windows.Data.BindingExpression b_expCode = txtTo.GetBindingExpression(TextBox.TextProperty);
                if (b_expCode != null)
                {
                    // Pushes the current text into the view model now, so validation rules run
                    // even if the binding's own update trigger has not fired yet.
                    b_expCode.UpdateSource();
                    if (b_expCode.HasError)
                        validatePassed = false;
                }
                // All three fields are checked without stopping at the first error, so each one
                // shows its own error state.
                b_expCode = txtSubject.GetBindingExpression(TextBox.TextProperty);
                if (b_expCode != null)
                {
                    b_expCode.UpdateSource();
                    if (b_expCode.HasError)
                        validatePassed = false;
                }
                b_expCode = txtContent.GetBindingExpression(TextBox.TextProperty);
                if (b_expCode != null)
                {
                    b_expCode.UpdateSource();
                    if (b_expCode.HasError)
                        validatePassed = false;
                }

            return validatePassed;
            }

        #endregion

            /// <summary>
            /// Called during the grid row selection event.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public void DoCheckRow(object sender, System.Windows.Input.MouseButtonEventArgs e)
            {
                // Clicks from anything other than a data grid cell are ignored.
                if (sender is DataGridCell)
                {
                    systemErrorDetailViewModel _SysErrVM = new systemErrorDetailViewModel();
                    grdSysErrorData.SelectedItem = _SysErrVM.SelectedSysErrorDataCollection;
                   
                }
            }
        }
    #endregion
}
