namespace PhoenixSQL
{
    using PhoenixSQL.Data;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// The reports hub: a module's reports (ReportInfoPage, for the module in
    /// Publicvalues.ReportModule) or the report utilities.
    /// </summary>
    public partial class ReportsPage : UserControl
    {
        private DependencyObject ucParent;
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();

        public ReportsPage()
        {
            InitializeComponent();
        }

        private void btnReportModule_Click(object sender, RoutedEventArgs e)
        {
            // The module is set before the page is built: its view model reads the report list of
            // this module when it is made.
            Publicvalues.ReportModule = (string)((Button)sender).Tag;
            objTotalNoOfRecordCount.PageName = Publicvalues.ReportModule.ToUpper() + " REPORTS";
            ShowPage(new ReportInfoPage());
        }

        private void btnReportUtilities_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new ReportUtilities());
        }

        private void ShowPage(UserControl page)
        {
            if (ucParent == null)
            {
                ucParent = getParentData();
            }
            ((WpfPageTransitions.PageTransition)ucParent).ShowPage(page);
        }

        /// <summary>
        /// The page host: the first UserControl up the logical tree.
        /// </summary>
        private DependencyObject getParentData()
        {
            DependencyObject ucParentnew = this.Parent;
            while (!(ucParentnew is UserControl))
            {
                ucParentnew = LogicalTreeHelper.GetParent(ucParentnew);
            }
            return ucParentnew;
        }
    }
}
