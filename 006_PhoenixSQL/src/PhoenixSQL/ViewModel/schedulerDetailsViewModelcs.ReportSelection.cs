/*
 * Shows the filter controls that fit the report chosen on the scheduler details page and hides the
 * rest, based on the selected entry's module name and report type. Each matched case also copies
 * the entry's report file, type and serial number into the static Publicvalues fields. For most
 * types it also sets the start and end label texts on ReportDetailsModel from resource strings.
 * The Accounts cases fill the account list as part of the same step. After the branches, a fixed
 * set of change notifications is raised and LoadReportData is called, so this runs only after the
 * selected entry has been stored.
 */
namespace PhoenixSQL.ViewModel
{
    using PhoenixSQL.Model;
    using Microsoft.Win32;
    using System.Windows;
    using System.ComponentModel;
    using PhoenixSQL.Data;

    /// <summary>
    /// The scheduler details  view model cs is used to design the design of Scheduler details page
    /// </summary>
    partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {
        #region selection
        /// <summary>
        /// Picks a case in two steps: first by EventReportModuleName, then by EventReportType
        /// within that module. Both are exact, case-sensitive string comparisons, so "10" and "1"
        /// are different cases and a module name with other casing matches nothing. If no case
        /// matches, every flag, label and Publicvalues field keeps what the previous selection set.
        /// Even then, the matched module's own notifications, if any, the closing notifications and
        /// LoadReportData still run.
        /// </summary>
        private void reportSelection()
        {

            // Accounts cases: type "0" shows the grid-type and name grids, and types "1" to "4"
            // show the product-year grid with account id labels and fill the account list. Traced
            // example, type "2": IsProductYearGrdVisible ends true, IsAccntTypeMonthSelected true,
            // IsRelativedateGrdVisible false, both labels use the account id resources,
            // FillAccountWithoutGlobalCard is called and RptCardFilter ends empty.
            if (SelectedReportDataCollection.EventReportModuleName == "Accounts")
            {
                // Type "0" sets no start or end label and calls no fill method, so
                // ReportDetailsModel.TestText and EndText keep whatever an earlier selection put
                // there.
                if (selectedReportDataCollection.EventReportType == "0")
                {
                    // IsGridTypeOVisible is turned on only in the type "0" cases of the different
                    // modules; every other matched case turns it off.
                    IsGridTypeOVisible = true;
                    IsNameofGridVisible = true;
                    IsProductYearGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsAccntTypeSelected = false;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    // Every matched case in the method resets the date mode the same way: Isstand
                    // true, IsRltv false, IsRad_Btnchk false. Picking a new report therefore
                    // always starts in the standard mode instead of keeping a relative choice from
                    // the previous report.
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    // Publicvalues fields are static, so these values stay in place after the
                    // method returns and are shared with any code that reads Publicvalues. Each
                    // matched selection overwrites the file, type and serial number with the
                    // values from this entry.
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    // An empty card filter here means no Cards filter survives into an Accounts
                    // report.
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "1")
                {

                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    // Type "1" also clears IsProductDateVisible, which Accounts types "2", "3" and
                    // "4" leave unchanged.
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsAccntTypeSelected = false;
                    IsProductDateVisible = false;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    // The start and end labels come from the application's resource strings, so
                    // their wording changes with the resources, not with this method.
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingAcctId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingAcctId;
                    // Type "1" is the only case that calls FillAccountWithGlobalCard. Types "2",
                    // "3" and "4" call FillAccountWithoutGlobalCard, so a new Accounts type needs
                    // one of the two chosen for it.
                    FillAccountWithGlobalCard();
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "2")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsAccntTypeSelected = false;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    // Type "2" differs from type "4" only in which account-type flag it turns on.
                    // This case sets IsAccntTypeMonthSelected and clears IsAccntTypeSelected, and
                    // type "4" does the reverse.
                    IsAccntTypeMonthSelected = true;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingAcctId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingAcctId;
                    FillAccountWithoutGlobalCard();
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";

                }
                else if (selectedReportDataCollection.EventReportType == "3")
                {
                    // Type "3" shows the relative-date grid. It does not assign
                    // IsProductGrdVisible, IsSiteGrdVisible or IsAcctGrdVisible, so those three
                    // keep the values left by the previous selection.
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsAccntTypeSelected = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingAcctId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingAcctId;
                    FillAccountWithoutGlobalCard();
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";

                }

                else if (selectedReportDataCollection.EventReportType == "4")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsAccntTypeSelected = true;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingAcctId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingAcctId;
                    FillAccountWithoutGlobalCard();
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                // These three names are raised here only for Accounts, and the closing block after
                // the module branches raises them again.
                this.InvokePropertyChanged("Isstand");
                this.InvokePropertyChanged("IsRadBtnchk");
                this.InvokePropertyChanged("IsRltv");
            }

            else if (SelectedReportDataCollection.EventReportModuleName == "Sites")
            {
                // Sites covers types "0", "1", "3" and "4" much like Accounts, but with site id
                // labels and no account fill call. It also adds types "6" and "8".
                if (selectedReportDataCollection.EventReportType == "0")
                {
                    // Sites type "0" sets exactly the same flag values as Accounts type "0".
                    IsGridTypeOVisible = true;
                    IsNameofGridVisible = true;
                    IsProductYearGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsAccntTypeSelected = false;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }

                else if (selectedReportDataCollection.EventReportType == "1")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsAccntTypeSelected = false;
                    IsProductDateVisible = false;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    // Site id labels take the place of the account id ones, and no Sites type
                    // calls a fill method.
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingSiteId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingSiteId;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "3")
                {
                    // Type "3" hides the date picker through IsProductDatepkrVisible and shows the
                    // relative-date grid. It differs from type "8" in that it also hides the
                    // gross/net option and clears IsProductDateVisible.
                    IsProductDateVisible = false;
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsAccntTypeSelected = false;
                    IsProductDatepkrVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingSiteId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingSiteId;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "4")
                {
                    // Type "4" turns on IsAccntTypeSelected, the same account-type option that
                    // Accounts type "4" uses, and also clears Is_productdatepkr.
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    Is_productdatepkr = false;
                    IsProductDateVisible = false;
                    IsAccntTypeSelected = true;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingSiteId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingSiteId;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "6")
                {
                    // Type "6" shows the name grid with the relative-date grid and hides the
                    // product-year grid. It sets no labels, so the start and end texts stay as
                    // before.
                    IsAccntTypeSelected = false;
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsProductYearGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    IsProductDateVisible = false;
                    // Publicvalues is filled in every matched Sites case, even when, as here, no
                    // labels are set.
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "8")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsAccntTypeSelected = false;
                    IsProductDatepkrVisible = true;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    // Type "8" is the only case in the method that shows the gross/net option, and
                    // the only one that also copies the report type into ReportType.
                    IsGrossNetVisible = true;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingSiteId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingSiteId;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                    ReportType = selectedReportDataCollection.EventReportType;
                }
                // Sites signals a change for SelectedStartProdId along with the visibility flags.
                // Cards below also signals SelectedEndProdId, and Transactions signals neither.
                this.InvokePropertyChanged("SelectedReportDataCollection");
                this.InvokePropertyChanged("IsProductDatepkrVisible");
                this.InvokePropertyChanged("IsRelativedateGrdVisible");
                this.InvokePropertyChanged("IsAccntTypeSelected");
                this.InvokePropertyChanged("SelectedStartProdId");
                this.InvokePropertyChanged("Isstand");
                this.InvokePropertyChanged("IsRadBtnchk");
                this.InvokePropertyChanged("IsRltv");
            }

            else if (SelectedReportDataCollection.EventReportModuleName == "Cards")
            {
                // Cards handles only types "3" and "1", checked in that order, and both use card
                // number labels. Unlike the other modules, both copy EventCardFilter into
                // RptCardFilter instead of clearing it.
                if (selectedReportDataCollection.EventReportType == "3")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsAccntTypeSelected = false;
                    // Type "3" shows the date picker and the relative-date grid. Type "1" hides
                    // the relative-date grid and leaves IsProductDatepkrVisible as it was.
                    IsProductDatepkrVisible = true;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingCardNo;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingCardNo;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    // Because the filter is copied from the entry, a Cards selection is the only
                    // one that passes a card filter through Publicvalues. A later Accounts, Sites,
                    // Transactions or Products selection empties it again. Support Tables and
                    // Administrator selections leave it in place.
                    Publicvalues.RptCardFilter = selectedReportDataCollection.EventCardFilter;

                }
                else if (selectedReportDataCollection.EventReportType == "1")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = false;
                    IsProductYearGrdVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsProductDateVisible = false;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    IsAccntTypeSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingCardNo;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingCardNo;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = selectedReportDataCollection.EventCardFilter;
                }
                this.InvokePropertyChanged("SelectedReportDataCollection");
                this.InvokePropertyChanged("IsProductDatepkrVisible");
                this.InvokePropertyChanged("IsRelativedateGrdVisible");
                this.InvokePropertyChanged("IsAccntTypeSelected");
                this.InvokePropertyChanged("SelectedStartProdId");
                this.InvokePropertyChanged("SelectedEndProdId");
                this.InvokePropertyChanged("Isstand");
                this.InvokePropertyChanged("IsRadBtnchk");
                this.InvokePropertyChanged("IsRltv");

            }

            else if (SelectedReportDataCollection.EventReportModuleName == "Transactions")
            {
                // Transactions handles types "0" and "6" and sets no start or end label in either
                // case, so earlier label texts remain.
                if (selectedReportDataCollection.EventReportType == "0")
                {
                    // Transactions type "0" shows the grid-type and name grids like the other type
                    // "0" cases. It does not assign IsProductGrdVisible, IsSiteGrdVisible or
                    // IsAcctGrdVisible.
                    IsGridTypeOVisible = true;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    IsAccntTypeSelected = false;
                    IsProductDateVisible = false;
                    IsProductYearGrdVisible = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                else if (selectedReportDataCollection.EventReportType == "6")
                {
                    IsNameofGridVisible = true;
                    IsGridTypeOVisible = false;
                    IsProductYearGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    // Type "6" clears both Is_productdatepkr and IsProductDateVisible and shows
                    // the name grid with the relative-date grid.
                    Is_productdatepkr = false;
                    IsProductDateVisible = false;
                    IsRelativedateGrdVisible = true;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    IsAccntTypeSelected = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.RptCardFilter = "";
                }
                this.InvokePropertyChanged("SelectedReportDataCollection");
                this.InvokePropertyChanged("IsProductDatepkrVisible");
                this.InvokePropertyChanged("IsRelativedateGrdVisible");
                this.InvokePropertyChanged("IsAccntTypeSelected");
                this.InvokePropertyChanged("Isstand");
                this.InvokePropertyChanged("IsRadBtnchk");
                this.InvokePropertyChanged("IsRltv");
            }
            else if (SelectedReportDataCollection.EventReportModuleName == "Products")
            {
                // Products splits into two paths. Type "7" shows the product date controls and
                // hides the product-year and relative-date grids. Every other type shows those two
                // grids with product id labels.
                if (selectedReportDataCollection.EventReportType == "7")
                {
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    // Products branches clear RptCardFilter, so a card filter set by an earlier
                    // Cards selection is not applied to Products reports.
                    Publicvalues.RptCardFilter = "";
                    // Only the Products cases set GetSelectedRow, and in both it receives the
                    // report type string.
                    Publicvalues.GetSelectedRow = selectedReportDataCollection.EventReportType;

                    IsNameofGridVisible = false;
                    IsGridTypeOVisible = false;
                    IsProductYearGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    Is_productdatepkr = true;
                    IsProductDateVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                }
                else
                {
                    // Any Products type other than "7" lands here, so every Products entry changes
                    // the flags and Publicvalues fields.
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    Publicvalues.GetSelectedRow = selectedReportDataCollection.EventReportType;
                    Publicvalues.RptCardFilter = "";
                    IsRelativedateGrdVisible = true;
                    IsNameofGridVisible = false;
                    // This check reads IsRltv before it is reset to false further down, so it sees
                    // the relative option as it stood before this selection. If that option was
                    // on, Rrelativechecked becomes "1". Nothing here sets it back when the option
                    // is off, so an earlier "1" stays.
                    if (IsRltv == true)
                    {
                        Publicvalues.Rrelativechecked = "1";
                    }
                    IsProductYearGrdVisible = true;
                    IsGridTypeOVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsProductDateVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    IsAccntTypeSelected = false;
                    ReportDetailsModel.TestText = PhoenixSQL.Properties.Resources.RptStartingProdId;
                    ReportDetailsModel.EndText = PhoenixSQL.Properties.Resources.RptEndingProdId;
                    // Products raises these three names only on this path; type "7" relies on the
                    // closing block for them.
                    this.InvokePropertyChanged("Isstand");
                    this.InvokePropertyChanged("IsRadBtnchk");
                    this.InvokePropertyChanged("IsRltv");
                }
            }
            else if (SelectedReportDataCollection.EventReportModuleName == "Support Tables")
            {
                // Support Tables handles type "0" only. It does not assign RptCardFilter, the
                // product-year grid or IsAccntTypeSelected, so those keep the values the previous
                // selection left.
                if (selectedReportDataCollection.EventReportType == "0")
                {
                    IsGridTypeOVisible = true;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                    // These names are raised inside the case and then again by the closing block.
                    this.InvokePropertyChanged("Isstand");
                    this.InvokePropertyChanged("IsRadBtnchk");
                    this.InvokePropertyChanged("IsRltv");
                }
            }
            else if (SelectedReportDataCollection.EventReportModuleName == "Administrator")
            {
                // Administrator cases, like Support Tables, assign no card filter and no labels.
                // Types "6" and "9" set identical flags and differ only in the report type they
                // copy into Publicvalues.
                if (selectedReportDataCollection.EventReportType == "0")
                {
                    IsGridTypeOVisible = true;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                }
                else if (selectedReportDataCollection.EventReportType == "6")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                }
                else if (selectedReportDataCollection.EventReportType == "9")
                {
                    IsGridTypeOVisible = false;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = true;
                    IsAdminGridVisible = false;
                    IsUserNameGridVisible = false;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                }
                else if (selectedReportDataCollection.EventReportType == "10")
                {

                    // Type "10" assigns IsAdminGridVisible twice, and the later true value is the
                    // one kept. This makes it the only case in the method that shows the admin
                    // grid.
                    IsGridTypeOVisible = false;
                    IsAdminGridVisible = false;
                    IsNameofGridVisible = true;
                    IsRelativedateGrdVisible = false;
                    IsProductYearGrdVisible = false;
                    IsProductGrdVisible = false;
                    IsSiteGrdVisible = false;
                    IsAcctGrdVisible = false;
                    IsProductDateVisible = false;
                    IsAdminGridVisible = true;
                    IsGrossNetVisible = false;
                    Isstand = true;
                    IsRltv = false;
                    IsRad_Btnchk = false;
                    IsAccntTypeMonthSelected = false;
                    Publicvalues.TypeModule = selectedReportDataCollection.EventReportType;
                    Publicvalues.RportFile = selectedReportDataCollection.EventReportFile;
                    Publicvalues.RportSno = selectedReportDataCollection.EventSerialNumber;
                }
            }
            // This closing block runs on every call, whatever module or type matched and even if
            // none did. It also signals IsAccntTypeMonthSelected and IsProductDateVisible, which
            // no module block raises.
            this.InvokePropertyChanged("SelectedReportDataCollection");
            this.InvokePropertyChanged("IsProductDatepkrVisible");
            this.InvokePropertyChanged("IsRelativedateGrdVisible");
            this.InvokePropertyChanged("IsAccntTypeSelected");
            this.InvokePropertyChanged("Isstand");
            this.InvokePropertyChanged("IsRadBtnchk");
            this.InvokePropertyChanged("IsRltv");
            this.InvokePropertyChanged("IsAccntTypeMonthSelected");
            this.InvokePropertyChanged("IsProductDateVisible");
            // LoadReportData is called last, after the flags, labels and Publicvalues fields for
            // this selection are all in place. Anything it reads from them therefore already holds
            // the new selection's values.
            LoadReportData();

        }

        #endregion
    }
}
