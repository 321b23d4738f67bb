/*
 * Settings menu whose buttons each open another screen. Most handlers resolve a hosting control
 * once by walking up the logical tree to the nearest UserControl ancestor, cache it in ucParent,
 * cast it to a PageTransition and pass it a newly created page. Some handlers first write a shared
 * static value on Publicvalues (zone type or card mode), so it is already set when the new page is
 * constructed. Migration instead opens a modal window. Error handling differs by handler: some log
 * the exception and carry on, some rethrow it, and the config tool handler has no try block at
 * all.
 */
namespace PhoenixSQL
{
    using PhoenixSQL.Data;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : UserControl
    {
        ActionWindow actwnd;
        /// <summary>
        /// Host that the pages are shown in. It is found lazily on the first click and then reused
        /// for every later click on this instance.
        /// </summary>
        private DependencyObject ucParent;
        public SettingsPage()
        {
            InitializeComponent();
        }

       #region Events

       /// <summary>
        /// Button Click Event for AddressBook
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void btnAddressBook_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    // Only the first click pays for the tree walk. If the walk failed, this stays
                    // null and the next click tries again.
                    ucParent = getParentData();
                }
                AddresBook obj = new AddresBook();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception phx)
            {
                // The exception is logged and swallowed, so a failed navigation leaves the
                // settings menu on screen with no error raised to the caller.
                ExceptionLogging.SaveExceptionToLogXML(phx, "SettingsPage", "btnAddressBook_Click", 11);
            }
        }
        /// <summary>
        /// Button Click Event for Migration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMigration_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                MigrationWelcome uNweSettings = new MigrationWelcome();
                // ShowDialog blocks this handler until the migration window closes, and the window
                // is shown modally rather than inside the transition host.
                uNweSettings.ShowDialog();
            }
            catch (Exception)
            {
                // Rethrown unchanged, so the exception reaches the dispatcher like an unhandled
                // one.
                throw;
            }
        }
        /// <summary>
        /// System Settings Button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSysSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                SystemSettingsPage obj = new SystemSettingsPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Audit trail Button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuditTrail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                UserAuditTrailPage obj = new UserAuditTrailPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }
         /// <summary>
        /// Fuel Zone Button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFuelZone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                // Written before ZonePage is constructed, so the value is already in place when
                // its constructor runs. The price handler below uses the same page with "Price".
                Publicvalues.ZoneType = "Fuel";
                ZonePage obj = new ZonePage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception phx)
            {
                // Same logging path as the address book handler, under a different method name and
                // number.
                ExceptionLogging.SaveExceptionToLogXML(phx, "SettingsPage", "btnFuelZone_Click", 14);
            }
        }
        /// <summary>
        /// Price Zone Button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPriceZone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                Publicvalues.ZoneType = "Price";
                ZonePage obj = new ZonePage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception phx)
            {
                ExceptionLogging.SaveExceptionToLogXML(phx, "SettingsPage", "btnPriceZone_Click", 17);
            }
        }
        /// <summary>
        /// System Error Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSysErrorLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                SystemErrorPage obj = new SystemErrorPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Card Default Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCardDefaults_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ucParent == null)
                {
                    ucParent = getParentData();
                }
                // Set before CardinfoPage is created, the same way ZoneType is set for the zone
                // pages.
                Publicvalues.CD = "Card Default";
                CardinfoPage  obj = new CardinfoPage();
                ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }
      #endregion

       
        #region Private Methods

        /// <summary>
        /// Function to get the parent element to load the page on the same 
        /// </summary>
        /// <returns></returns>
        private DependencyObject getParentData()
        {
            try
            {
                // The search starts at Parent and not at this, so SettingsPage itself is skipped
                // even though it is a UserControl. The result is the nearest UserControl ancestor.
                DependencyObject ucParentnew = this.Parent;
                while (!(ucParentnew is UserControl))
                {
                    // If no UserControl lies above, the walk reaches a null parent, and
                    // LogicalTreeHelper.GetParent throws on a null argument. That ends the loop in
                    // the catch block below.
                    ucParentnew = System.Windows.LogicalTreeHelper.GetParent(ucParentnew);
                }
                return ucParentnew;
            }
            catch (Exception)
            {
                // A null return leaves ucParent unset. The caller's cast of null still succeeds,
                // so the failure shows up at the ShowPage call instead.
                return null;
            }
        }
	#endregion

        /// <summary>
        /// Config Tool Button Click Event: the configuration tool page (ConfigTool, which builds
        /// its own view model).
        /// </summary>
        private void btnConfigTool_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same lazy host lookup as the other handlers.
            if (ucParent == null)
            {
                ucParent = getParentData();
            }
            // With no try block here, a failed lookup or cast propagates straight out of the click
            // handler.
            ConfigTool obj = new ConfigTool();
            ((WpfPageTransitions.PageTransition)ucParent).ShowPage(obj);
        }
    }
}
