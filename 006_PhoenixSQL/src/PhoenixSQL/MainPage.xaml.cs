using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using PhoenixSQL.Model;

namespace PhoenixSQL
{
    /// <summary>
    /// The main window: a menu with one entry per hub page, the page shown (in the PageTransition
    /// control, where the pages show the pages they lead to) and the status bar.
    /// </summary>
    public partial class MainPage : Window
    {
        /// <summary>
        /// The main window, owner of the dialogs that the pages open.
        /// </summary>
        public static Window main;

        /// <summary>
        /// Set when data on the page shown is changed and not saved yet; leaving the page or closing
        /// the window then asks whether to save it first.
        /// </summary>
        public static bool isDataChanged;

        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        private PageNamesModel objPageNames = new PageNamesModel();

        public MainPage()
        {
            InitializeComponent();
            main = this;
            statusBar.DataContext = objTotalNoOfRecordCount;
            LoadMenu();
            ShowPage(objPageNames.Home, () => new HomePage());
        }

        /// <summary>
        /// The menu entries in menu order, one per hub page. The entry's text is the page title,
        /// which the status bar shows.
        /// </summary>
        private void LoadMenu()
        {
            AddMenuEntry(objPageNames.Home, () => new HomePage());
            AddMenuEntry(objPageNames.Sites, () => new SiteModule());
            AddMenuEntry(objPageNames.Accounts, () => new AccountsPage());
            AddMenuEntry(objPageNames.Cards, () => new CardPage());
            AddMenuEntry(objPageNames.Scheduler, () => new Scheduler());
            AddMenuEntry(objPageNames.FscTransactions, () => new FSCTransactionPage());
            AddMenuEntry(objPageNames.AtgTransactions, () => new ATGTransactionPage());
            AddMenuEntry("REPORTS", () => new ReportsPage());
            AddMenuEntry(objPageNames.Administration, () => new SettingsPage());
            AddMenuEntry("ACCESSORIES", () => new AccessoriesModule());
        }

        private void AddMenuEntry(string sTitle, Func<UserControl> createPage)
        {
            Button btnMenu = new Button() { Content = sTitle, Margin = new Thickness(2), Padding = new Thickness(12, 4, 12, 4) };
            btnMenu.Click += (sender, e) => ShowPage(sTitle, createPage);
            pnlMenu.Children.Add(btnMenu);
        }

        private void ShowPage(string sTitle, Func<UserControl> createPage)
        {
            if (!LeaveCurrentPage())
            {
                return;
            }
            objTotalNoOfRecordCount.PageName = sTitle;
            objTotalNoOfRecordCount.statusMsg = String.Empty;
            pageTransitionControl.ShowPage(createPage());
        }

        /// <summary>
        /// With unsaved changes, asks whether to save them: Yes saves them, No drops them, Cancel
        /// stays on the page (false).
        /// </summary>
        private bool LeaveCurrentPage()
        {
            if (!isDataChanged)
            {
                return true;
            }
            MessageBoxResult result = MessageBox.Show(Properties.Resources.PopUpSaverecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel)
            {
                return false;
            }
            if (result == MessageBoxResult.Yes)
            {
                SaveCurrentPage(pageTransitionControl.Content);
            }
            isDataChanged = false;
            return true;
        }

        /// <summary>
        /// Saves the page shown through its own save for the main page: the hub pages that hold
        /// data (SiteModule, AccessoriesModule, ATGTransinfoPage) each have one.
        /// </summary>
        private void SaveCurrentPage(object page)
        {
            if (page is ATGTransinfoPage)
            {
                ((ATGTransinfoPage)page).ValidateFromMainPage();
            }
            else if (page is SiteModule)
            {
                // The Sites hub saves the tab whose changes are not saved yet.
                SiteModule siteModule = (SiteModule)page;
                if (!ViewModel.siteDetailsViewModel.isSiteInfoDetailsSaved)
                    siteModule.ValidateSiteFromMainPage("SiteInfo");
                else if (!ViewModel.tankDetailsViewModel.isTanksDetailsSaved)
                    siteModule.ValidateSiteFromMainPage("Tanks");
                else if (!ViewModel.pumpsDetailsViewModelcs.isPumpsDetailsSaved)
                    siteModule.ValidateSiteFromMainPage("Pumps");
                else if (!ViewModel.fuelProviderDetailsViewModel.isFuelProvDetailsSaved)
                    siteModule.ValidateSiteFromMainPage("FuelProvider");
                else if (!ViewModel.PricingDetailsViewModel.isPriceZoneConfigDetailsSaved)
                    siteModule.ValidateSiteFromMainPage("Pricing");
            }
            else if (page is AccessoriesModule)
            {
                // The Administration hub saves the tab whose changes are not saved yet.
                AccessoriesModule accessories = (AccessoriesModule)page;
                if (!ViewModel.AddBookViewModel.isAddBooDetailsSaved)
                    accessories.ValidateFromMainPage("AddressBook");
                else if (!ViewModel.sysSettingsDetailsViewModelcs.isOptionDetailsSaved)
                    accessories.ValidateFromMainPage("Options");
                else if (!ViewModel.CardDetailsViewModel.isCardInfoDetailsSaved)
                    accessories.ValidateFromMainPage("CardDefaults");
                else if (!ViewModel.zoneDetailsViewModel.isZoneDetailsSaved)
                    accessories.ValidateFromMainPage("Fuel");
                else if (!ViewModel.PriceZoneDetailsViewModel.isPriceZoneDetailsSaved)
                    accessories.ValidateFromMainPage("Price");
                else if (!ViewModel.ConfigToolDetailsViewModel.isConfigToolDetailsSaved)
                    accessories.ValidateFromMainPage("Configuration");
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !LeaveCurrentPage();
        }
    }
}
