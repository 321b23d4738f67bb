/*
 * Hosts four buttons that each switch the enclosing page-transition control to a new page:
 * transaction info, export, reprice or delete. On the first click, the nearest UserControl
 * ancestor is found by walking the logical tree and kept in ucParent. Each handler casts it to
 * PageTransition and calls ShowPage with a fresh page instance.
 */
using System;
using WpfPageTransitions;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for FSCTransactionPage.xaml
    /// </summary>
    public partial class FSCTransactionPage : UserControl
    {
        /// <summary>
        /// Cached nearest UserControl ancestor; stays null until a click finds one, and each click
        /// retries the search while it is still null.
        /// </summary>
        private DependencyObject ucParent = null;
        public FSCTransactionPage()
        {
            InitializeComponent();
        }

        private void btnTransInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                // A new page is built on every click, so nothing carries over from an earlier
                // visit; the cast below throws InvalidCastException if the found ancestor is not a
                // PageTransition.
                FSCTransinfoPage tInfo = new FSCTransinfoPage();
                ((PageTransition)ucParent).ShowPage(tInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                ExportDataInfoPage export = new ExportDataInfoPage();
                ((PageTransition)ucParent).ShowPage(export);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnReprice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                RepriceInfo reprice = new RepriceInfo();
                ((PageTransition)ucParent).ShowPage(reprice);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                DeleteTransactions delete = new DeleteTransactions();
                ((PageTransition)ucParent).ShowPage(delete);
            }
            catch (Exception)
            {
                throw;
            }
        }



        private DependencyObject getParentData()
        {
            try
            {
                // Starts from this.Parent rather than this, because this control is itself a
                // UserControl and would end the loop at once.
                DependencyObject parent = this.Parent;
                while (!(parent is UserControl))
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }
                return parent;
            }
            catch (Exception)
            {
                // Reached when no UserControl ancestor exists: the walk hits null and
                // LogicalTreeHelper.GetParent throws on a null argument.
                return null;
            }
        }
    }
}
