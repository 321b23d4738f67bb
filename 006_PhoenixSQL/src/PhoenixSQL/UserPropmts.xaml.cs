/*
 * Shows the prompt entries recorded for one transaction. The constructor passes the site,
 * transaction number, type, date and time to Transactions.GetSiteAndCardDetails and copies the
 * result into the form. Tables 5 through 13 of the returned DataSet each fill one label and text
 * box pair, Entry1 through Entry9. Table 14 fills the card, network and vehicle message boxes. The
 * theme list is filled when the window loads, and Cancel closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using PhoenixNextGen.PhoenixCore;
using System.Data.SqlClient;
using WPF.Themes;


namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for UserPropmts.xaml
    /// </summary>
    public partial class UserPropmts : Window
    {
        /// <summary>
        /// Data is loaded during construction, so the window is filled before it is shown. The five
        /// strings are passed to the data call unchanged.
        /// </summary>
        public UserPropmts(string TransSiteId, string TransNumber, string TransactionType, string TransactionDate, string TransactionTime)
        {
            // This must run before LoadData, because it creates the named controls that LoadData
            // writes to.
            InitializeComponent();
            LoadData(TransSiteId, TransNumber, TransactionType, TransactionDate, TransactionTime);
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme selector is filled only once the window has loaded, using the list from
            // ThemeManager.
            themes.ItemsSource = ThemeManager.GetThemes();
        }
        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                string x = e.AddedItems[0].ToString();
            }
        }

        /// <summary>
        /// This reads the first row of each table from 5 to 14, so the DataSet must hold at least
        /// fifteen tables. A missing table throws, and the exception is rethrown to whoever
        /// constructed the window.
        /// </summary>
        private void LoadData(string TransSiteId, string TransNumber, string TransactionType, string TransactionDate, string TransactionTime)
        {
            try
            {
                PhoenixNextGen.PhoenixCore.Transactions objTransactions = new PhoenixNextGen.PhoenixCore.Transactions();
                System.Data.DataSet ds = new System.Data.DataSet();
                ds = objTransactions.GetSiteAndCardDetails(TransactionType, TransSiteId, TransNumber, TransactionDate, TransactionTime);

                // Tables 5 to 13 all follow this pattern. Column 0 is the prompt caption, shown in
                // upper case. Column 1 is the entered value with its first two characters removed,
                // so "AB1234" becomes "1234". A value shorter than two characters makes Remove
                // throw. When a table has no rows, only the text box is cleared and the label
                // keeps its XAML text.
                if (ds.Tables[5].Rows.Count > 0)
                {
                    this.lblEntry1.Text = ds.Tables[5].Rows[0][0].ToString().ToUpper();
                    this.txtEntry1.Text = ds.Tables[5].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry1.Text = "";
                }
                if (ds.Tables[6].Rows.Count > 0)
                {
                    this.lblEntry2.Text = ds.Tables[6].Rows[0][0].ToString().ToUpper();
                    this.txtEntry2.Text = ds.Tables[6].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry2.Text = "";
                }
                if (ds.Tables[7].Rows.Count > 0)
                {
                    this.lblEntry3.Text = ds.Tables[7].Rows[0][0].ToString().ToUpper();
                    this.txtEntry3.Text = ds.Tables[7].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry3.Text = "";
                }
                if (ds.Tables[8].Rows.Count > 0)
                {
                    this.lblEntry4.Text = ds.Tables[8].Rows[0][0].ToString().ToUpper();
                    this.txtEntry4.Text = ds.Tables[8].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry4.Text = "";
                }
                if (ds.Tables[9].Rows.Count > 0)
                {
                    this.lblEntry5.Text = ds.Tables[9].Rows[0][0].ToString().ToUpper();
                    this.txtEntry5.Text = ds.Tables[9].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry5.Text = "";
                }
                if (ds.Tables[10].Rows.Count > 0)
                {
                    this.lblEntry6.Text = ds.Tables[10].Rows[0][0].ToString().ToUpper();
                    this.txtEntry6.Text = ds.Tables[10].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry6.Text = "";
                }
                if (ds.Tables[11].Rows.Count > 0)
                {
                    this.lblEntry7.Text = ds.Tables[11].Rows[0][0].ToString().ToUpper();
                    this.txtEntry7.Text = ds.Tables[11].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry7.Text = "";
                }
                if (ds.Tables[12].Rows.Count > 0)
                {
                    this.lblEntry8.Text = ds.Tables[12].Rows[0][0].ToString().ToUpper();
                    this.txtEntry8.Text = ds.Tables[12].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry8.Text = "";
                }

                if (ds.Tables[13].Rows.Count > 0)
                {
                    this.lblEntry9.Text = ds.Tables[13].Rows[0][0].ToString().ToUpper();
                    this.txtEntry9.Text = ds.Tables[13].Rows[0][1].ToString().Remove(0, 2);
                }
                else
                {
                    this.txtEntry9.Text = "";
                }
                // Table 14 puts column 0 in txtDnetwork, column 1 in the vehicle message and
                // column 2 in the card message.
                if (ds.Tables[14].Rows.Count > 0)
                {
                    this.txtCardmessage.Text = ds.Tables[14].Rows[0][2].ToString();
                    this.txtDnetwork.Text = ds.Tables[14].Rows[0][0].ToString();
                    this.txtVehiclemessage.Text = ds.Tables[14].Rows[0][1].ToString();
                }
                else
                {
                    this.txtEntry9.Text = "";
                }

            }
            catch
            {
                // The exception is rethrown unchanged, so it surfaces through the constructor and
                // no window instance is returned.
                throw;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window without writing anything back, since nothing in this window saves
            // data.
            this.Close();
        }



    }
}
