/*
 * Shows the ATG transaction detail page when its button is clicked. It walks up the logical tree
 * to the nearest UserControl ancestor, stores it, and calls ShowPage on that ancestor as a
 * WpfPageTransitions.PageTransition with a new ATGTransinfoPage.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
    public partial class ATGTransactionPage : UserControl
    {
        /// <summary>
        /// Holds the ancestor that hosts the pages; it stays null until the first click and stays
        /// null again if no ancestor was found.
        /// </summary>
        DependencyObject ucParent = null;
        public ATGTransactionPage()
        {
            InitializeComponent();
        }

        private void btnATGData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                ATGTransinfoPage atgTransInfo = new ATGTransinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(atgTransInfo);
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
                // The walk starts at Parent rather than at this control, because this control is
                // itself a UserControl and would end the loop at once.
                while (!(parent is UserControl))
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }
                return parent;
            }
            catch (Exception ex)
            {
                // Any exception during the walk gives null, so the click handler's cast then
                // yields null and the ShowPage call throws, which is rethrown.
                return null;
            }
        }

    }
}
