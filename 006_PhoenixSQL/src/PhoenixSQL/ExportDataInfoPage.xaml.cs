/*
 * Export details page: a view model becomes the data context, and on load the page gives it a
 * delegate to the page's own check of four combo box selections. The check fails when any bound
 * selection reports an error. After the custom export dialog closes, a fresh view model replaces
 * the old one, and the delegate is attached again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for ExportDataInfoPage.xaml
    /// </summary>

    public partial class ExportDataInfoPage : UserControl
    {

        public ExportDataInfoPage()
        {
            InitializeComponent();
            ViewModel.exportDetailsViewModel vmodel = new ViewModel.exportDetailsViewModel();

            this.DataContext = vmodel;
        }

        ///<summary>
        ///Window LoadedEvent handler used to attach the validation handler
        ///methods to the corresponding validation events.
        ///</summary>
        ///<param name="sender">sender object</param>
        ///<param name="e">event data</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A null context is skipped. Otherwise the cast expects an exportDetailsViewModel,
            // which then gets a way to ask the page to check the selections.
            if (this.DataContext != null)
            {
                ((ViewModel.exportDetailsViewModel)this.DataContext).ValidateView = new ViewModel.exportDetailsViewModel.dlgValidateView(ValidateView);
            }
        }

        /// <summary>
        /// Opens the Custom Export window to define a layout; the page then reads the layouts
        /// again, so a new one is offered at once.
        /// </summary>
        private void btnCustomExport_Click(object sender, RoutedEventArgs e)
        {
            CustomExport customExport = new CustomExport();
            customExport.Owner = MainPage.main;
            customExport.ShowDialog();
            // The delegate was set on the old instance, so the new one has none until
            // Window_Loaded runs again on the next line.
            this.DataContext = new ViewModel.exportDetailsViewModel();
            Window_Loaded(sender, e);
        }

        private bool ValidateView()
        {
            bool isValidated = true;

            var ddlSite = cmbSite.GetBindingExpression(Selector.SelectedItemProperty);
            // A combo box with no binding on SelectedItem is not checked and counts as valid.
            if (ddlSite != null)
            {
                // Writing the current selection to the source runs binding validation now, and
                // HasError then reflects that run.
                ddlSite.UpdateSource();

                if (ddlSite.HasError)
                {
                    // There is no early return, so every remaining combo box is still updated and
                    // checked, and all errors are raised in one pass.
                    isValidated = false;
                }
            }
            var ddlAccount = cmbAccount.GetBindingExpression(Selector.SelectedItemProperty);
            if (ddlAccount != null)
            {
                ddlAccount.UpdateSource();

                if (ddlAccount.HasError)
                {
                    isValidated = false;
                }
            }
            var ddlExportStatus = cmbExportStatus.GetBindingExpression(Selector.SelectedItemProperty);
            if (ddlExportStatus != null)
            {
                ddlExportStatus.UpdateSource();

                if (ddlExportStatus.HasError)
                {
                    isValidated = false;
                }
            }
            var ddlExportType = cmbExportType.GetBindingExpression(Selector.SelectedItemProperty);
            if (ddlExportType != null)
            {
                ddlExportType.UpdateSource();

                if (ddlExportType.HasError)
                {
                    isValidated = false;
                }
            }
            // True only when none of the four bound selections reported an error.
            return isValidated;
        }
    }
}
