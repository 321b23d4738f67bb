/*
 * A card menu control whose buttons each open a card page in the nearest enclosing UserControl,
 * which is treated as a page-transition host. The host is found by walking up the logical tree on
 * first use and then cached for later clicks. The info handler shows errors in a message box,
 * while the utility handler rethrows them.
 */
#pragma warning disable 1591

using System;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL {
    
    
    /// <summary>
    /// CardPage
    /// </summary>
    public partial class CardPage : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        #region Private Member
        /// <summary>
        /// Host found by getParentData; it stays null until a click looks it up, and a null result
        /// is retried on the next click.
        /// </summary>
        private DependencyObject ucParent;
        #endregion


        public CardPage() {
            InitializeComponent();
        }

        #region Private Button Event
        private void btncardinfo_Click(object sender, System.Windows.RoutedEventArgs e) {
           
            CardinfoPage objprodt = null;
            try {
                if (ucParent == null) {
                    ucParent = getParentData();
                }
                // Clears the shared CD value before the info page is created.
                PhoenixSQL.Data.Publicvalues.CD = string.Empty;
                objprodt = new CardinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(objprodt);              
            }
            catch (Exception ex) {

                MessageBox.Show(ex.Message, "PhoenixLite");
            }

        }
        private void btncardutl_Click(object sender, RoutedEventArgs e) {
            CardUtilityPage objfrmbatch = null;
            try {
                if (ucParent == null) {
                    ucParent = getParentData();
                }
                objfrmbatch = new CardUtilityPage();

                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(objfrmbatch);
            }
            catch (Exception) {

                throw;
            }
           
        }
        #endregion
        #region Common Method
        private DependencyObject getParentData() {
            DependencyObject parentData = null;
            try {
                parentData = this.Parent;
                // If no ancestor is a UserControl, GetParent eventually gets null and throws, so
                // the catch returns null.
                while (!(parentData is UserControl)) {
                    parentData = LogicalTreeHelper.GetParent(parentData);
                }
                return parentData;
            }
            catch (Exception) {
                return null;
            }
        }
        #endregion

    }
}

#pragma warning restore 1591
