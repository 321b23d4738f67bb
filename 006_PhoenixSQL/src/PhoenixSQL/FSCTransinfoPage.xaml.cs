/*
 * Code-behind for a transaction entry form whose fields bind to a TransactionsViewModel. On load,
 * the page hands the view model a validation callback that forces every bound input to push its
 * value and reports whether any binding failed. Lost-focus handlers normalise the numeric fields
 * and recompute the total from price and quantity. A button walks up the logical tree to the
 * hosting page-transition control and swaps in a poll-status page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using PhoenixSQL.ViewModel;
using WpfPageTransitions;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for FSCTransInfoPage.xaml
    /// </summary>
    public partial class FSCTransinfoPage : UserControl
    {
        /// <summary>
        /// Cached nearest UserControl ancestor, found lazily on the first button click and reused
        /// afterwards.
        /// </summary>
        DependencyObject ucParent;
        ActionWindow actwnd;
        /// <summary>
        /// Method to initialize the windows controls.
        /// </summary>
        public FSCTransinfoPage()
        {
            this.InitializeComponent();

            // A fresh view model is created for each page instance, so no form state is shared
            // between pages.
            TransactionsViewModel _ViewModel = new TransactionsViewModel();
            this.DataContext = _ViewModel;
        }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // The cast assumes the DataContext is still the TransactionsViewModel set in the
      // constructor; registering the callback lets the view model ask the page to validate.
      if (this.DataContext != null)
      {
          ((TransactionsViewModel)this.DataContext).ValidateView = new TransactionsViewModel.dlgValidateView(ValidateView);
      }
    }

    private bool ValidateView()
    {
        // Every control is checked even after one fails, so each invalid field gets its binding
        // error state refreshed rather than only the first.
        bool _isValid = true;
        var _control = cmbSiteID.GetBindingExpression(Selector.SelectedItemProperty);

        if (_control != null)
        {
            // UpdateSource pushes the current control value into the view model and runs the
            // binding's validation, which is what sets HasError.
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        // Controls without a binding return null and are skipped, counting as valid.
        _control = txtPump.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = txtHose.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = txtProdID.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = txtPPGallon.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = txtTransID.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = txtQuantity.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = txtAcctID.GetBindingExpression(TextBox.TextProperty);
        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        _control = cmbCard1title.GetBindingExpression(Selector.SelectedItemProperty);

        if (_control != null)
        {
            _control.UpdateSource();

            if (_control.HasError)
            {
                _isValid = false;
            }
        }

        return _isValid;
    }

    private void txtPPGallon_OnLostFocus(object Sender, RoutedEventArgs e)
    {
        try
        {
            if (txtPPGallon.Text != "")
            {
                // The range check runs before the decimal check, so "12.1234" passes here and is
                // rejected below; non-numeric text throws and lands in the catch.
                if ((Convert.ToDouble(txtPPGallon.Text) < 1) || (Convert.ToDouble(txtPPGallon.Text) > 9999.999))
                {
                    MessageBox.Show("Enter Range Between 1 to 9999.999", "PhoenixLite");
                    txtPPGallon.Text = "";
                    return;
                }

                if (txtPPGallon.Text.IndexOf('.') == -1)
                {
                    txtPPGallon.Text += ".";
                }

                // FrDgt is the dot plus everything after it, so its length is one more than the
                // number of decimals.
                string FrDgt = txtPPGallon.Text.Substring(txtPPGallon.Text.IndexOf('.'), txtPPGallon.Text.Length - txtPPGallon.Text.IndexOf('.'));

                // Pads to exactly three decimals: "12" becomes "12." then "12.000", "12.5" (".5",
                // length 2) becomes "12.500", "12.50" (length 3) becomes "12.500"; length 4 is
                // left as is.
                if (FrDgt == ".")
                {
                    txtPPGallon.Text = txtPPGallon.Text + "000";
                }
                else if (FrDgt.Length > 4)
                {
                    MessageBox.Show("enter a number with up to 3decimal places. try again.");
                    txtPPGallon.Text = "";
                    return;
                }
                else if ((FrDgt.Length < 3) && (FrDgt.Length > 1))
                {
                    txtPPGallon.Text = txtPPGallon.Text + "00";
                }
                else if (FrDgt.Length == 3)
                {
                    txtPPGallon.Text = txtPPGallon.Text + "0";
                }

                // The total is only recomputed when both fields hold text; the quantity handler
                // mirrors this, so whichever field loses focus last updates the total.
                if (txtQuantity.Text != "")
                {
                    txtTotal.Text = Convert.ToString((Convert.ToDouble(txtPPGallon.Text) * Convert.ToDouble(txtQuantity.Text)));
                }
            }
        }
        catch (Exception)
        {
            MessageBox.Show("Not a valid Number.", "PhoenixLite");
            txtPPGallon.Text = "";
        }
    }

    private void txtQuantity_OnLostFocus(object Sender, RoutedEventArgs e)
    {
        try
        {
            if (txtQuantity.Text != "")
            {
                // Same 1 to 9999.999 rule and three-decimal padding as the price field, e.g. "3"
                // becomes "3.000".
                if ((Convert.ToDouble(txtQuantity.Text) < 1) || (Convert.ToDouble(txtQuantity.Text) > 9999.999))
                {
                    MessageBox.Show("Enter Range Between 1 to 9999.999", "PhoenixLite");
                    txtQuantity.Text = "";
                    return;
                }

                if (txtQuantity.Text.IndexOf('.') == -1)
                {
                    txtQuantity.Text += ".";
                }

                string FrDgt = txtQuantity.Text.Substring(txtQuantity.Text.IndexOf('.'), txtQuantity.Text.Length - txtQuantity.Text.IndexOf('.'));

                if (FrDgt == ".")
                {
                    txtQuantity.Text = txtQuantity.Text + "000";
                }
                else if (FrDgt.Length > 4)
                {
                    MessageBox.Show("enter a number with up to 3decimal places. try again.");
                    txtQuantity.Text = "";
                    return;
                }
                else if ((FrDgt.Length < 3) && (FrDgt.Length > 1))
                {
                    txtQuantity.Text = txtQuantity.Text + "00";
                }
                else if (FrDgt.Length == 3)
                {
                    txtQuantity.Text = txtQuantity.Text + "0";
                }

                if (txtPPGallon.Text != "")
                {
                    txtTotal.Text = Convert.ToString((Convert.ToDouble(txtPPGallon.Text) * Convert.ToDouble(txtQuantity.Text)));
                }
            }
        }
        catch (Exception)
        {
            MessageBox.Show("Not a valid Number.", "PhoenixLite");
            txtQuantity.Text = "";
        }
    }
    
    #region For handling responding Pump Click Event.
    private void btnImportIncompleteTrans_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // The ancestor lookup runs once; later clicks reuse the cached control.
            if (ucParent == null)
            {
                ucParent = getParentData();
            }
            PollStatus _pollStatus = new PollStatus();
            ((PageTransition)ucParent).ShowPage(_pollStatus);
        }
        catch
        {
            throw;
        }
    }
    
    /// <summary>
    /// Get the Parent Data User control for the Current User control
    /// </summary>
    /// <returns></returns>
    private DependencyObject getParentData()
    {
        try
        {
            DependencyObject _parent = this.Parent;
            // Walks up the logical tree until a UserControl is reached; if the walk passes the
            // root, GetParent receives null and throws, and the catch returns null.
            while (!(_parent is UserControl))
            {
                _parent = LogicalTreeHelper.GetParent(_parent);
            }
            return _parent;
        }
        catch (Exception)
        {
            return null;
        }
    }
    #endregion

    private void txtHose_OnLostFocus(object sender, RoutedEventArgs e)
    {
        if (txtHose.Text != "")
        {
            // Text that is not a whole number in int range is treated like an out-of-range hose id.
            int _hose;
            // For example "3" is kept, while "0", "9" and "abc" are cleared.
            if (!int.TryParse(txtHose.Text.ToString(), out _hose) || _hose <= 0 || _hose > 8)
            {
                txtHose.Text = "";
                MessageBox.Show("Enter hose id between 1 and 8.", "PhoenixLite");
            }
        }
    }

    private void txtPump_OnLostFocus(object sender, RoutedEventArgs e)
    {
        // Single-character entries are left-padded to two characters, e.g. "7" becomes "07";
        // longer text and non-digits are not checked.
        if (txtPump.Text != "" && txtPump.Text.Length == 1)
        {
            txtPump.Text = "0" + txtPump.Text;
        }
    }

    private void txtProdID_OnLostFocus(object sender, RoutedEventArgs e)
    {
        // Same two-character padding as the pump field, e.g. "4" becomes "04".
        if (txtProdID.Text != "" && txtProdID.Text.Length == 1)
        {
            txtProdID.Text = "0" + txtProdID.Text;
        }
    }
}
}
