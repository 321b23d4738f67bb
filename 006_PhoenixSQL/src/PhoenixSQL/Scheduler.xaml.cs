namespace PhoenixSQL
{
    using PhoenixSQL.Data;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for Scheduler.xaml
    /// </summary>
    public partial class Scheduler : UserControl
    {
        /// <summary>
        /// Host that swaps pages. It is found on the first click and kept for later ones, and it
        /// stays null, so the lookup runs again, while the search fails.
        /// </summary>
        private DependencyObject ucParent;
        ActionWindow actwnd;
        public Scheduler()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Button click event for SCHEDULER FSC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFSCScheduler_Click(object sender, RoutedEventArgs e)
        {
            // Any failure, including a null host, is dropped here with no message or log, while
            // the ATG handler rethrows.
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }   
                // The FSC and ATG buttons open the same page and differ only in this shared static
                // value, which is assigned before the page is built.
                Publicvalues.SchedulerType = "FSC";
                SchedulerinfoPage obj = new SchedulerinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Button click event for SCHEDULER ATG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnATGScheduler_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                Publicvalues.SchedulerType = "ATG";
                SchedulerinfoPage obj = new SchedulerinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Function to get the parent element to load the page on the same 
        /// </summary>
        /// <returns></returns>
        private DependencyObject getParentData()
        {
            // Walks the logical tree up from the direct parent to the first UserControl ancestor.
            // Callers cast it to PageTransition, so that ancestor must be the transition host.
            // With no such ancestor the walk reaches null, GetParent throws, and null is returned.
            try
            {
                DependencyObject ucParentnew = this.Parent;
                while (!(ucParentnew is UserControl))
                {
                    ucParentnew = System.Windows.LogicalTreeHelper.GetParent(ucParentnew);
                }
                return ucParentnew;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
