/*
 * Drives a tabbed WPF settings page. The constructor opens the Fuel Site Controller tab and loads
 * the stored settings. After that, each tab's Selected handler writes that tab's label into the
 * shared Publicvalues.OptionType and shows or hides the Save and Cancel buttons, so other code can
 * read OptionType to learn which group of settings is in front. Every handler sets both buttons
 * and the label, so the page state depends only on the tab chosen last, not on the order in which
 * tabs were visited.
 */
using System.Windows;
using System.Windows.Controls;
using PhoenixSQL.Data;

namespace PhoenixSQL
{
    public partial class SystemSettingsPage : UserControl
    {
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        /// <summary>
        /// This field is public, so code holding the page can reach it, and each SystemSettingsPage
        /// gets its own new instance.
        /// </summary>
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        
        public SystemSettingsPage()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the named tab only exists once the
            // XAML tree is built. It makes Fuel Site Controller the tab shown first, before the
            // settings are loaded.
            TabFuelSiteController.IsSelected = true;
            // Fills every tab from the tables SYSTEM and SYSTEMCODES.
            GetSystemSettings();
        }

        private void TabFuelSiteController_Selected(object sender, RoutedEventArgs e)
        {
            // The as cast gives null for a sender that is not a TabItem, and the null check then
            // leaves the buttons and OptionType unchanged.
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                // OptionType is a shared value, so this label stays in effect until another tab's
                // handler overwrites it.
                Publicvalues.OptionType = "Fuel Site Controller";
            }
        }

        private void TabGeneralSetup_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "General Setup";
            }
        }

        private void TabBadOdomTracking_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Bad Odometer Tracking";
            }
        }

        private void TabUserStrings_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "User Strings";
            }
        }

        private void TabReasonability_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Reasonability";
            }
        }

        private void TABProducts_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Products";
            }
        }

        private void TABProductRestriction_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Product Restriction";
            }
        }

        private void TABQuantityRestriction_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Quantity Restriction";
            }
        }

        private void TABMessagePrompts_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Message Prompts";
            }
        }

        private void TABChipKeyLower_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                // The lower and upper odometer limit tabs keep Save and Cancel visible, unlike the
                // daily limits tab that follows.
                Publicvalues.OptionType = "ChipKey Odometer Lower Limits";
            }
        }

        private void TABChipKeyUpper_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "ChipKey Odometer Upper Limits";
            }
        }

        private void TABChipDailyLimits_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                // Hidden, not Collapsed, keeps the buttons' layout space, so the page does not
                // shift when moving between tabs with and without Save and Cancel.
                btnSave.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                Publicvalues.OptionType = "ChipKey Daily Limits";
            }
        }

        private void TABChipKeyMethods_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                // This hides the same pair of buttons as the Daily Limits tab; only the label
                // written to OptionType differs.
                btnSave.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                Publicvalues.OptionType = "ChipKey Methods";
            }
        }

        private void TABCardStatus_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                btnSave.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                Publicvalues.OptionType = "Card Status";
            }
        }

        private void TABCardTypes_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab != null)
            {
                // For example, going from Card Types to Card Status, TABCardStatus_Selected sets
                // both buttons back to Visible and OptionType to "Card Status", so nothing from
                // this tab carries over.
                btnSave.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                Publicvalues.OptionType = "Card Types";
            }
        }
    }
}
