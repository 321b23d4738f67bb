/*
 * Code-behind for a user control that shows audit trail records in a data grid, with a view model
 * created in the constructor. Each row's header toggle button and its row details stay in step. A
 * click selects or deselects the row found by walking up the visual tree. A change in details
 * visibility sets the toggle, found by a recursive search of the row's visual children. Once the
 * page loads, the view model gets a delegate back into the page's date check, and the grid can be
 * printed as shown.
 */
using System.Windows.Controls;
using PhoenixSQL.ViewModel;
using System.Windows;
using System.Windows.Media;
namespace PhoenixSQL
{
    public partial class UserAuditTrailPage : UserControl
    {
        #region Constructor

        public UserAuditTrailPage()
        {
            InitializeComponent();
           // Window_Loaded casts DataContext to this type, so setting it to an object of another
           // type would make that cast throw.
           auditTrailDetailsviewModel viewModel = new auditTrailDetailsviewModel();

           DataContext = viewModel;
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // The original source is the element actually clicked, which may be a part inside the
            // toggle's template, so the loop climbs parents until it reaches the containing row or
            // ends at null past the root.
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            // iteratively traverse the visual tree
            while ((dep != null) && !(dep is DataGridRow))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            if (dep != null && dep is DataGridRow)
            {
                // Selection is set opposite to the details state: a row whose details are visible
                // is deselected, and any other row is selected.
                if ((dep as DataGridRow).DetailsVisibility == System.Windows.Visibility.Visible)
                {
                    (dep as DataGridRow).IsSelected = false;
                }
                else
                {
                    (dep as DataGridRow).IsSelected = true;
                }
            }
        }

        private void auditTtailGrid_RowDetailsVisibilityChanged(object sender, DataGridRowDetailsEventArgs e)
        {
            DataGridRow dataRow = e.Row;
            // The toggle is found by name inside the row, so its IsChecked follows the details
            // visibility however that visibility changed, not only through clicks.
            FrameworkElement TemplateChild = GetTemplateChildByName(dataRow, "RowHeaderToggleButton");
            if (TemplateChild != null)
            {
                if (dataRow.DetailsVisibility == System.Windows.Visibility.Visible)
                {
                    (TemplateChild as System.Windows.Controls.Primitives.ToggleButton).IsChecked = true;
                }
                else
                {
                    (TemplateChild as System.Windows.Controls.Primitives.ToggleButton).IsChecked = false;
                }
            }
        }

        public static FrameworkElement GetTemplateChildByName(DependencyObject parent, string name)
        {
            // The search is depth-first and pre-order: each child is tested before its descendants
            // and before later siblings, and the first element with a matching Name wins; a leaf
            // or no match gives null.
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                FrameworkElement element = child as FrameworkElement;
                if (element != null && element.Name == name) return element;
                element = GetTemplateChildByName(child, name);
                if (element != null) return element;
            }
            return null;
        }
        #region Events
        #region ScrollViewerItemsChanged
        /// <summary>
        /// Disables and hides the grid's select-all button in the top left corner.
        /// </summary>
        private void auditTtailGrid_Loaded(object sender, RoutedEventArgs e)
        {
            DataGrid g = sender as DataGrid;
            // This walks a fixed template path, taking the first child at each level from the grid
            // to a Border, a ScrollViewer, a Grid and then a Button, and changes the button only
            // if it carries the grid's select-all command.
            Border b = VisualTreeHelper.GetChild(g, 0) as Border;
            ScrollViewer s = VisualTreeHelper.GetChild(b, 0) as ScrollViewer;
            Grid gr = VisualTreeHelper.GetChild(s, 0) as Grid;
            Button bt = VisualTreeHelper.GetChild(gr, 0) as Button;
            if (bt != null && bt.Command != null && bt.Command == DataGrid.SelectAllCommand)
            {
                // Disabling stops clicks, and zero opacity keeps the button's space in the layout
                // while hiding it.
                bt.IsEnabled = false;
                bt.Opacity = 0; // hides the button
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Shows the print dialog for the Audit Trail details
        /// </summary>
        private void btnPrint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog dlg = new System.Windows.Controls.PrintDialog();
            dlg.PageRangeSelection = System.Windows.Controls.PageRangeSelection.AllPages;
            dlg.UserPageRangeEnabled = true;

            // ShowDialog returns a nullable bool, and only true leads to printing, so false or
            // null skips it.
            bool? returnResult = dlg.ShowDialog();
            if (returnResult == true)
            {
                // Prints the audit trail grid as shown, on the printer and pages chosen.
                dlg.PrintVisual(auditTtailGrid, "User Audit Trail");
            }
        }

        /// <summary>
        /// Executed when the page is loaded; hands the view validation to the view model.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The assignment is skipped when no DataContext is set, and the cast expects the view
            // model created in the constructor.
            if (this.DataContext != null)
            {
                ((auditTrailDetailsviewModel)this.DataContext).ValidateView = new auditTrailDetailsviewModel.dlgValidateView(ValidateView);
            }
        }
        /// <summary>
        /// Check for date validation
        /// </summary>
        private bool ValidateView()
        {
            bool validate = true;
            // When the start date picker's DisplayDate has a binding, its current value is pushed
            // to the source and false is returned; true is returned only when no such binding
            // exists.
            System.Windows.Data.BindingExpression exp = this.dtpStratDate.GetBindingExpression(DatePicker.DisplayDateProperty);
            if (exp != null)
            {
                exp.UpdateSource();
                validate = false;
            }
            return validate;

        }
        #endregion
    }
}
