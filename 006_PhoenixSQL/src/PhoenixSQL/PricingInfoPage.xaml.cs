/*
 * Code-behind for a page of price text boxes: it makes a PricingDetailsViewModel its DataContext,
 * tidies each price as the user leaves a box, and gives the view model a way to validate the whole
 * page. The constructor creates the view model, and Window_Loaded later hands the page's
 * ValidateView method to that view model's ValidateView delegate, so the view model can only
 * trigger page validation after the page has loaded. ValidateView pushes the text of txtPrice1
 * through txtPrice32 into their binding sources and reports whether any binding is in error.
 * Separately, the lost-focus handler calls PriceValidation, which packs a value and a status into
 * one "value/status" string that the handler splits apart again.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using PhoenixSQL.ViewModel;
using System.Windows.Data;
using PhoenixSQL.Properties;

namespace PhoenixSQL
{
    /// <summary>
    /// PricingInfoPage view.
    /// </summary>

    public partial class PricingInfoPage : UserControl
    {
        #region CONSTRUCTOR
        /// <summary>
        /// Constructor
        /// </summary>
        public PricingInfoPage()
        {
            // InitializeComponent builds the XAML-defined controls, including the txtPrice boxes
            // that ValidateView reads; the view model is assigned afterwards, so the Text bindings
            // on those boxes resolve against this new instance.
            InitializeComponent();
            //Bind the Datacontext to the PricingInfoPage
            ViewModel.PricingDetailsViewModel PricingDetailsViewModel = new ViewModel.PricingDetailsViewModel();
            // Each page instance gets its own view model, and Window_Loaded casts DataContext back
            // to PricingDetailsViewModel, so that cast fails if DataContext is later set to an
            // object of another type.
            DataContext = PricingDetailsViewModel;
        }
        #endregion CONSTRUCTOR

        #region METHOD

        /// <summary>
        /// The sender is cast rather than txtPrice1 being used directly, so this handler acts on
        /// whichever TextBox raised the event. On success the box shows the normalised price, e.g.
        /// "12.5" becomes "12.500"; on failure the box is emptied and the reason is shown as a
        /// warning.
        /// </summary>
        private void txtPrice1_OnLostFocus(object Sender, RoutedEventArgs e)
        {
            TextBox ctrl = (TextBox)Sender;
            string ConvertedPrice = PriceValidation(ctrl.Text);
            // Index 0 is the value and index 1 is either "Success" or the error text. Empty input
            // comes back as "/Success", which splits into "" and "Success", so an empty box stays
            // empty and shows no message.
            string[] strConvertedPrice = ConvertedPrice.Split('/');
            if (strConvertedPrice.Length > 0)
            {
                // Only the exact text "Success" counts as a pass; any other text is treated as an
                // error message.
                if (strConvertedPrice[1] == "Success")
                {
                    ctrl.Text = strConvertedPrice[0];
                }
                else
                {
                    ctrl.Text = "";
                    // The dialog text is the part after the '/', and the caption comes from the
                    // ConfPhoenixSQLLite resource string.
                    System.Windows.MessageBox.Show(strConvertedPrice[1], Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Reports its result as a string rather than by throwing: "5" gives "5.000/Success", "abc"
        /// gives "0/Not a valid Number." and "0.5" gives the range message. On failure the part
        /// before the '/' is "0", and the caller ignores it.
        /// </summary>
        private string PriceValidation(string StrValue)
        {
            try
            {
                // Empty input skips every check and falls through to the final return as
                // "/Success".
                if (StrValue != "")
                {
                    // The range is checked before any decimal handling, so "0.5" or "10000" fails
                    // here even though its format is fine. Parsing uses the invariant culture.
                    if (Convert.ToDouble(StrValue, CultureInfo.InvariantCulture) < 1 || Convert.ToDouble(StrValue, CultureInfo.InvariantCulture) > 9999.999)
                    {
                        // Out-of-range values stop here, so "12345.1" reports the range message,
                        // not the decimal-places one.
                        return "0/Enter Range Between 1 to 9999.999";
                    }

                    // A whole number gets a trailing '.' so that the Substring below always finds
                    // a decimal point; "5" becomes "5.".
                    if(StrValue.IndexOf('.')==-1)
                    {
                        StrValue = StrValue + ".";
                    }

                    // StrCompareValue is the '.' plus everything after it, so its length is one
                    // more than the number of decimal digits: "5.12" gives ".12", length 3.
                    string StrCompareValue=StrValue.Substring(StrValue.IndexOf('.'),StrValue.Length - StrValue.IndexOf('.'));

                    // No digits after the point, either from a whole number such as "5" or from
                    // typed input such as "5.", so three zeros are added: "5." becomes "5.000".
                    if (StrCompareValue == ".")
                    {
                        StrValue=StrValue + "000";
                        return StrValue + "/Success";
                    }

                    // A length over 4 means more than three decimal digits, e.g. "5.1234" gives
                    // ".1234" with length 5 and is rejected even though it is within range.
                    if (StrCompareValue.Length > 4)
                    {
                        return "0/" + "Enter a number with up to 3decimal places. try again.";
                    }
                    // A length of 2 means one decimal digit: "5.1" becomes "5.100".
                    if (StrCompareValue.Length < 3 && StrCompareValue.Length > 1)
                    {
                        StrValue = StrValue + "00";
                        return StrValue + "/Success";
                    }
                    // A length of 3 means two decimal digits: "5.12" becomes "5.120".
                    if (StrCompareValue.Length == 3)
                    {
                        StrValue = StrValue + "0";
                        return StrValue + "/Success";
                    }
                }
                // Reached with exactly three decimal digits, e.g. "5.123" is returned unchanged,
                // and with empty input.
                return StrValue + "/Success";
            }
            catch (Exception)
            {
                // Any exception thrown while parsing, e.g. from "12a", becomes this failure string
                // instead of propagating to the event handler.
                return "0/" + "Not a valid Number.";
            }
        }

        /// <summary>
        /// The delegate is set on Loaded, not in the constructor. Because it is assigned with '='
        /// it replaces any delegate the view model already held, so running this again on a later
        /// Loaded leaves a single callback in place.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Subscribe the instance of ValidateView method to PricingDetailsViewModel
            if (DataContext != null)
                ((PricingDetailsViewModel)DataContext).ValidateView = new PricingDetailsViewModel.dlgValidateView(ValidateView);
        }

        /// <summary>
        /// Returns true only when no bound price box reports a binding error after its current text
        /// has been pushed to the source. It is meant to be invoked through the view model's
        /// ValidateView delegate.
        /// </summary>
        private bool ValidateView()
        {
            //Validate all the price controls
            bool IsViewValid = true;
            // GetBindingExpression returns null when Text has no binding; such a box is skipped
            // and counts as valid.
            BindingExpression bindingExpr = txtPrice1.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                // UpdateSource pushes the current text into the view model right away, running the
                // binding's validation, so the HasError check that follows reflects what is in the
                // box now rather than waiting for the binding's own update trigger.
                bindingExpr.UpdateSource();
                // IsViewValid only ever changes from true to false and nothing returns early, so
                // every remaining box still has its source updated and its error state refreshed
                // after one box fails.
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            
            // The same update-then-check steps repeat for txtPrice2 through txtPrice32 in numeric
            // order; a new price box is left out of the result unless it gets its own block here.
            bindingExpr = txtPrice2.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice3.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice4.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice5.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice6.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice7.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice8.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice9.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            // bindingExpr is reassigned before each use, so a null result for one box never leaves
            // an earlier box's expression to be updated twice.
            bindingExpr = txtPrice10.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice11.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice12.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice13.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice14.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice15.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice16.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice17.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice18.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice19.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice20.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice21.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice22.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice23.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice24.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice25.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice26.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice27.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice28.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice29.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            bindingExpr = txtPrice30.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            bindingExpr = txtPrice31.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }
            // txtPrice32 is the last box checked here.
            bindingExpr = txtPrice32.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpr != null)
            {
                bindingExpr.UpdateSource();
                if (bindingExpr.HasError)
                {
                    //Fails Validation
                    IsViewValid = false;
                }
            }

            // One failing box is enough for false; for example, errors in both txtPrice3 and
            // txtPrice20 still give a single false, and all 32 boxes have still had their sources
            // updated.
            return IsViewValid;
        }
       #endregion METHOD
    }
}
