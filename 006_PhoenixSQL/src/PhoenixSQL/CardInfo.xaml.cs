/*
 * Shows a paged grid of card rows in a WPF user control and keeps each row's header toggle button
 * in step with its details panel. The constructor sets a CardDetailsViewModel as the data context.
 * GetCardInfo then asks Cards for the first page and binds the first returned table to dataGrid2.
 * The click and visibility handlers walk the visual tree to find the owning row or the named
 * toggle button, and the Loaded handler hides the grid's select-all corner button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.ViewModel;
using System.Data;
using System.Windows.Media;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for cardinfo.xaml: Card Info (CardPage), or Card Defaults when
    /// Publicvalues.CD is "Card Default" (Administration).
    /// </summary>
    public partial class CardinfoPage : UserControl
    {
        Cards objClsCards = new Cards();
        
        string AlertMessage = string.Empty;
        string GrideHeader = string.Empty;
        DataSet dsGrdCards = new DataSet();

        /// <summary>
        /// Zero-based page index, used in the query and to compute the page's last row; it starts
        /// at 0, so the first page is loaded.
        /// </summary>
        private int currentPageIndex;
        private int totalResults;
        private int noOfpages;
        private int pageSize;
      
        #region Constructors
        public CardinfoPage()
        {            
            InitializeComponent();
            CardDetailsViewModel vModel = new CardDetailsViewModel();
            this.DataContext = vModel;
            GetCardInfo();
        }
               

        private DependencyObject ucParent = null;
        /// <summary>
        /// Static, so this count is shared by every CardinfoPage instance; GetCardInfo sets it to
        /// the row count of the returned table.
        /// </summary>
        private static int totalRecordCount; //number of total record count
        private static int showCurrentRecords; //current index of the grid
        private static int showEndOfRecords; //total number to display for every page
        string sOf = string.Empty;
        string sRecords = string.Empty;

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Climbs the visual tree from the clicked element until it reaches the DataGridRow
            // that contains it, or null once past the root.
            var child = e.OriginalSource as DependencyObject;
            while (child != null && !(child is DataGridRow))
                child = System.Windows.Media.VisualTreeHelper.GetParent(child);

            var row = child as DataGridRow;
            if (row != null)
                if (row.DetailsVisibility == System.Windows.Visibility.Visible)
                    row.IsSelected = false;
                else
                    row.IsSelected = true;
        }

        private void dataGrid1_RowDetailsVisibilityChanged(object sender, DataGridRowDetailsEventArgs e)
        {
            var row = e.Row;
            // The toggle button lives inside the row template, so it is found by a name search
            // through the row's visual children.
            FrameworkElement element = GetTemplateChildByName(row, "RowHeaderToggleButton");

            if (element != null)
                if (row.DetailsVisibility == System.Windows.Visibility.Visible)
                    (element as System.Windows.Controls.Primitives.ToggleButton).IsChecked = true;
                else
                    (element as System.Windows.Controls.Primitives.ToggleButton).IsChecked = false;
        }

        /// <summary>
        /// Depth-first search below parent that returns the first FrameworkElement whose Name
        /// matches; parent itself is not checked, and null comes back when nothing matches.
        /// </summary>
        public static FrameworkElement GetTemplateChildByName(DependencyObject parent, string name)
        {
            int numChildren = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numChildren; ++i)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);

                if (child is FrameworkElement && ((FrameworkElement)child).Name == name)
                    return child as FrameworkElement;

                FrameworkElement childResult = GetTemplateChildByName(child, name);
                if (childResult != null)
                    return childResult;
            }
            return null;
        }


        private void dataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
            // Remove the select all button at top left of datagrid
            DataGrid dg = sender as DataGrid;
           
            // Relies on the DataGrid template having Border, ScrollViewer, Grid and then the
            // select-all Button as the first child at each level.
            Border border = VisualTreeHelper.GetChild(dg, 0) as Border;
            ScrollViewer scrollViewer = VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
            Grid grid = VisualTreeHelper.GetChild(scrollViewer, 0) as Grid;
            Button btn = VisualTreeHelper.GetChild(grid, 0) as Button;
            if (btn != null && btn.Command != null && btn.Command == DataGrid.SelectAllCommand)
            {
                // Disabled and fully transparent, the button keeps its layout slot but can no
                // longer be clicked.
                btn.IsEnabled = false;
                btn.Opacity = 0;
            }
        }

        private DependencyObject getParentData()
        {
            try
            {
                DependencyObject parent = this.Parent;

                // Walks up the logical tree to the nearest enclosing UserControl. Reaching the top
                // passes null to LogicalTreeHelper.GetParent, and the catch turns the resulting
                // exception into a null result.
                while (!(parent is UserControl))
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }

                return parent;
            }
            catch (Exception)
            {
                return null;
            }
        }



        #endregion

        #region Methods
        /// <summary>
        ///  Fill the card data grid based on the values.
        /// </summary>
        private void GetCardInfo()
        {
            try
            {
                pageSize = 150;

                // Requests pageSize rows for currentPageIndex, sorted by CardNumber ascending;
                // totalResults receives the count across all pages.
                dsGrdCards = objClsCards.GetCardInfo(currentPageIndex, pageSize, out totalResults, "1", "All Accounts", "A","CardNumber","Asc");

                if (dsGrdCards.Tables.Count > 0 && dsGrdCards.Tables[0].Rows.Count > 0)
                {
                    // Page count rounds up: 320 results at 150 per page give 2 from the division,
                    // plus 1 for the remaining 20, so 3.
                    noOfpages = totalResults / pageSize;

                    if (totalResults % pageSize > 0)
                        noOfpages += 1;

                    totalRecordCount = dsGrdCards.Tables[0].Rows.Count;
                    // Last row number on the current page, capped at the total: page 0 gives 150,
                    // or 120 if only 120 results exist.
                    int endOfRow = (currentPageIndex * pageSize) + pageSize;
                    endOfRow = endOfRow > totalResults ? totalResults : endOfRow;

                    // Binding happens only when the first table has rows, so an empty result
                    // leaves the grid's previous ItemsSource in place.
                    dataGrid2.ItemsSource = dsGrdCards.Tables[0].DefaultView;
                }               

            }
            catch
            {
                // Rethrows with the original stack trace, so load failures reach the constructor's
                // caller.
                throw;
            }
        }
        #endregion
    }
}
