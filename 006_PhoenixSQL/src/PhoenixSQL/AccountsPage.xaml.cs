/*
 * Gives two buttons that each replace the visible page with a new one, either account info or
 * deleted-account restore. Both go through the same nearest UserControl ancestor, which is looked
 * up in the logical tree on the first click and kept in ucParent for later clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
    public partial class AccountsPage : UserControl
    {
        /// <summary>
        /// Shared by both click handlers, so whichever runs first resolves it for the other.
        /// </summary>
        DependencyObject ucParent = null;
        ActionWindow actwnd = null;
        public AccountsPage()
        {
            InitializeComponent();
        }
        private void btnAcctInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                // A new page instance is built on each click, so no state carries over from an
                // earlier visit.
                AccountsinfoPage accInfo = new AccountsinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(accInfo);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        private void btnAcctDeleted_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                // An ancestor that is not a PageTransition makes this cast throw
                // InvalidCastException, which the catch rethrows.
                AccountRestoreinfoPage accInfo = new AccountRestoreinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(accInfo);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private DependencyObject getParentData()
        {
            try
            {
                DependencyObject parent = this.Parent;
                // Starts from Parent because this control is a UserControl and would otherwise
                // match itself.
                while (!(parent is UserControl))
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }
                return parent;
            }
            catch (Exception ex)
            {
                // An exception during the walk gives null, which leaves ucParent null so the next
                // click searches again.
                return null;
            }
        }
    }

}
