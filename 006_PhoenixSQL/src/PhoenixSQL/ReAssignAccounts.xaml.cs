/*
 * WPF dialog that either reassigns accounts or changes a card's type, depending on the mode string
 * passed to its constructor, which also sets the title and labels. It binds a fresh
 * ReAssignAccountViewModel as its DataContext and closes itself when that view model raises
 * RequestClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CrystalDecisions.CrystalReports.Engine;
using PhoenixSQL.ViewModel;
using ClsException = PhoenixSQL.BussinessLayer.Exceptions.ClsException;
using PhoenixSQL.Constants;
using Xceed.Wpf.Toolkit;
using WPF.Themes;

namespace PhoenixSQL
{
    public partial class ReAssignAccounts : Window
    {
        /// <summary>
        /// Static, so every instance shares these, and each new window overwrites the values of the
        /// previous one.
        /// </summary>
        private static string AccNumber = string.Empty;
        private static string CrdType = string.Empty;
        private static string Type1 = string.Empty;
        public ReAssignAccounts(string SelectedAccNumber, string CrdTypeID, string Type)
        {
            InitializeComponent();
            Owner = MainPage.main;
            AccNumber = SelectedAccNumber;
            CrdType = CrdTypeID;
            Type1 = Type;
            // Only the exact string "Account" selects reassign mode; any other value, including
            // null, selects card-type mode.
            if (Type == "Account")
            {
                Title = "REASSIGN ACCOUNT(S)";
                lblTitle.Text = "ASSOCIATED CARDS";
                lblCardtype.Visibility = Visibility.Hidden;
            }
            else
            {
                Title = "CHANGE CARD(S) TYPE";
                lblTitle.Text = "ALL CARDS IN THE ACCOUNT";
                lblCardtype.Visibility = Visibility.Visible;
                // A code other than "V", "D" or "S" shows the label with whatever text it already
                // had.
                if (CrdTypeID == "V")
                {
                    lblCardtype.Text = "CURRENT CARD TYPE - VEHICLE";
                }
                else if (CrdTypeID == "D")
                {
                    lblCardtype.Text = "CURRENT CARD TYPE - DRIVER";
                }
                else if (CrdTypeID == "S")
                {
                    lblCardtype.Text = "CURRENT CARD TYPE - SINGLE";
                }
            }
            ReAssignAccountViewModel objVal = new ReAssignAccountViewModel();
            this.DataContext = objVal;
            // The close hookup waits for Loaded and is added only when the view model implements
            // ICloseable; otherwise RequestClose never closes the window.
            this.Loaded += (s, e) =>
            {
                if (this.DataContext is ICloseable)
                {
                    var context = this.DataContext as ICloseable;
                    context.RequestClose += (_, __) => Close();
                }
            };
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the theme picker from the ThemeManager list.
            themes.ItemsSource = ThemeManager.GetThemes();
        }

        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                string theme = e.AddedItems[0].ToString();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without going through the view model.
            Close();
        }

        public void DoCheckRow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if(sender is DataGridCell)
            {
                var obj =new ReAssignAccountViewModel();
                grdCardData.SelectedItem = obj.SelectedReassgCardDataCollection;
            }
        }
    }
}
