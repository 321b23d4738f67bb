/*
 * Code-behind for a reprice panel that binds a view model as DataContext, normalizes price text
 * when a text box loses focus, and sets the account grid's selection on a cell click.
 * PriceValidation packs its outcome into one string, "value/Success" or "0/message", which the
 * lost-focus handler splits on '/' to either write back the padded value or clear the box and
 * warn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    public partial class RepriceInfo : UserControl
    {
        public RepriceInfo()
        {
            InitializeComponent();
            var viewModel = new repriceDetailsViewModel();
            DataContext = viewModel;
        }

        /// <summary>
        /// Every PriceValidation result contains a '/', so index 1 is the status. On failure the
        /// box is cleared before the warning, so no rejected value stays in it.
        /// </summary>
        private void txtRepriceProduct1_OnLostFocus(object Sender, RoutedEventArgs e)
        {
            var objtextbox = (TextBox)Sender;
            var isValid = PriceValidation(objtextbox.Text);
            var splitMessage = isValid.Split('/');
            if (splitMessage.Length > 0)
            {
                if (splitMessage[1] == "Success")
                {
                    objtextbox.Text = splitMessage[0];
                }
                else
                {
                    objtextbox.Text = "";
                    MessageBox.Show(splitMessage[1],"PhoenixLite",MessageBoxButton.OK,MessageBoxImage.Exclamation);
                }
            }
        }

        
        /// <summary>
        /// Pads a valid price to three decimals: "5" becomes "5.000", "5.5" becomes "5.500", "5.55"
        /// becomes "5.550", and "5.555" is returned unchanged.
        /// </summary>
        private string PriceValidation(string StrValue)
        {

            try
            {
                if (StrValue != "")
                {
                    // Non-numeric text throws here and lands in the catch, which returns the "Not
                    // a valid Number." message.
                    if (Convert.ToDouble(StrValue) < 1 || Convert.ToDouble(StrValue) > 9999.999)
                    {
                        return "0/Enter Range Between 1 to 9999.999";
                    }
                    if (StrValue.IndexOf('.') == -1)
                    {
                        StrValue = StrValue + ".";
                    }
                    // MsgBalance is the '.' plus the fraction, so its length is the count of
                    // decimal places plus one. A length over four means more than three places.
                    var MsgBalance = Convert.ToString(StrValue.Substring(StrValue.IndexOf('.'), StrValue.Length - StrValue.IndexOf('.')));
                    if (MsgBalance == ".")
                    {
                        StrValue = StrValue + "000";
                        return StrValue + "/Success";
                    }
                    if (MsgBalance.Length > 4)
                    {
                        return "0/Enter a number with up to 3decimal places. try again.";
                    }
                    if ((MsgBalance.Length < 3 && MsgBalance.Length > 1))
                    {
                        StrValue = StrValue + "00";
                        return StrValue + "/Success";
                    }
                    if (MsgBalance.Length == 3)
                    {
                        StrValue = StrValue + "0";
                        return StrValue + "/Success";
                    }

                }
                // Empty input falls through to "/Success", so the handler leaves the box empty and
                // shows no warning.
                return StrValue + "/Success";
            }
            catch (Exception)
            {
                return "0/Not a valid Number.";
            }
        }
        public void DoCheckRow(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGridCell)
            {
                // The selected item is read from a newly built view model, not from the instance
                // set as DataContext.
                var viewModel = new repriceDetailsViewModel();
                grdAccountinfoData.SelectedItem = viewModel.SelectedRepriceAccountDetails;
            }
        }
    }
}
