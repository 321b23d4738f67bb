using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data.SqlClient;
using System.Windows.Markup.Localizer;
using System.Diagnostics.CodeAnalysis;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for siteUtilitesPageInfo.xaml
    /// </summary>
    public partial class siteUtilitesPageInfo : UserControl
    {
        /// <summary>
        /// These fields mirror the named elements of the page markup; the suppression keeps the
        /// analyzer quiet because most of them are not referenced in this file.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Grid grdtoolmenu;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Border border;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Border glow;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Border shine;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button btnRun;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button btnStatus;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button btnClear;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal GroupBox grpTankinfo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ComboBox cmbsiteID;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton rbtBackup;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton rbtRestore;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton rbtImport;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox txtuploadtext;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button btnUpload;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton rbtImportTcheck;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox txtuploadMFAtext;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button btnUploadTcheck;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton rbtEmailLog;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Grid grdContent;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DataGrid grdStatusinfoData;

        // Constructor sets the view model as the data context
        public siteUtilitesPageInfo()
        {
            
            InitializeComponent();
            // A fresh view model is created per page instance, so each open tab validates and
            // holds its selections independently of any other tab.
            siteUtilsDetailsViewModel objSiteutilviewmodel = new siteUtilsDetailsViewModel();
            this.DataContext = objSiteutilviewmodel;

        }

        /// <summary>
        /// This routine will be called when page is loaded. This will set
        /// the ValidateView to ValidateView() function of model. This function
        /// will be called in model on close tab and on view validation
        /// </summary>
        /// <param name="sender">
        /// object that trigerred the event
        /// </param>
        /// <param name="e">
        /// arguments taken by routine
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // DataContext is only null here if something cleared it after construction; the cast
            // assumes it is still the siteUtilsDetailsViewModel set in the constructor and throws
            // if another type was assigned.
            if (DataContext != null)
            {
                ((siteUtilsDetailsViewModel)DataContext).ValidateView =
                         new siteUtilsDetailsViewModel.dlgValidateView(ValidateView);
            }
        }

        /// <summary>
        /// This function will be called by model on close tab. This function will tell
        /// the model whether the view has validation errors
        /// </summary>
        /// <returns>
        /// true when there is no validation error
        /// </returns>
        private bool ValidateView()
        {
            // Starts as valid so a page with nothing to check can still be closed.
            bool blnNoError = true;

            // Select the Binding expression of site Combo box
            BindingExpression beName = cmbsiteID.GetBindingExpression(ComboBox.SelectedItemProperty);
            // A null expression means the combo box has no SelectedItem binding, in which case the
            // site selection is not checked and the view counts as valid.
            if (beName != null)
            {
                // UpdateSource pushes the current selection back through the binding so its
                // validation rules run now, even if the user never touched the combo box; without
                // it HasError would reflect only the last user change.
                beName.UpdateSource();

                // Check for a validation error
                if (beName.HasError == true)
                {
                    blnNoError = false;
                }
            }

            // True only when the site selection passed validation or had no binding to check.
            return blnNoError;
        } // End of ValidateView()

    }
}
