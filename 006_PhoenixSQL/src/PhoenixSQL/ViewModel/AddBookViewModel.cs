/*
 * Drives an address-book form: it loads contact rows and a country list from the data layer,
 * filters the rows by a search text, and inserts, updates or deletes one contact through command
 * handlers. Selecting a row fills the editable model from the database and switches the mode to
 * "Update"; resetting switches it back to "Insert". The full list stays in a second field so that
 * every filter runs against all loaded rows. The view must assign the ValidateView and Focus
 * delegates before any command runs. Static flags report the save and validation state outside the
 * instance.
 */
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using PhoenixNextGen.CommonServices;
using PhoenixNextGen.PhoenixCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{

    /// <summary>
    /// Exposes its data to a bound view through INotifyPropertyChanged, and changes the data
    /// through command properties and property setters that call each other.
    /// </summary>
    class AddBookViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared record-count holder; its statusMsg and PageName are rewritten on every reload and
        /// every filter.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        AddressBookDetailsModel AdBook_Data;
        /// <summary>
        /// Row version read in FillAddressBookData and sent back unchanged with UpdateAddressBook.
        /// </summary>
        private static string timestamp = string.Empty;
        /// <summary>
        /// Text of the ID of the row last filled into the form; Delete and Update turn it into a
        /// Guid, and text that is not a GUID makes the constructor throw, which the caller's catch
        /// logs.
        /// </summary>
        private static string RequestID = string.Empty;
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Holds "Insert" or "Update". It is empty only until the first load, and
        /// GetAddressBookData builds the search-type list only in that state.
        /// </summary>
        private string sMode = string.Empty;
        /// <summary>
        /// Set true at the end of LoadData. The next SelectedCountry assignment then takes the else
        /// branch and clears it, so that assignment leaves NewContent alone.
        /// </summary>
        public static bool isInitilizeAddBookViewModel = false;
        /// <summary>
        /// Static, so every instance shares it. It turns false when a country is assigned or when a
        /// save is refused, and true after a successful save, reset, delete or reload.
        /// </summary>
        public static bool isAddBooDetailsSaved = true;
        /// <summary>
        /// Set true when ValidateView fails or the data layer refuses a save because of a
        /// duplicate; set false when validation passes.
        /// </summary>
        public static bool isValidationsFailed = false;
        PageNamesModel Page_Data;

        /// <summary>
        /// Supplied by the view; returns false when the form's inputs are not acceptable.
        /// </summary>
        public delegate bool dlgValidateView();

        public delegate bool dlgFocus();

        /// <summary>
        /// Called by SaveAddressBookExecuted and CommandExecute without a null check, so it must be
        /// assigned first; if it is not, the exception is caught and logged.
        /// </summary>
        public dlgValidateView ValidateView;

        /// <summary>
        /// Called at the end of the New, Save and Delete handlers to return focus to the view; it
        /// must be assigned before those commands run.
        /// </summary>
        public dlgFocus Focus;

        #region [Address Book]
        /*******************************************************
                       Constructor which will initialize the AddressBook
         ************************************************************/
        public AddBookViewModel()
        {
            try
            {
                // Copies the current culture and forces a month/day/year short date with "/" as
                // separator. The copy becomes the culture of the whole calling thread, not only of
                // this form.
                CultureInfo culture = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                culture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = culture;

                // A failure anywhere in loading is logged and the instance is left partly
                // initialized.
                LoadData();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "AddBookViewModel()", 11);
            }
        }

        /*********************************************************
        * Function Name :Initilize Particular class .
        * Parameter :None
        * ************************************************************/
        public void LoadData()
        {
            // Both models must exist before GetAddressBookData. That method reads
            // PageNamesModel.NoofRecords, and the SelectedSearchType chain it triggers calls
            // ResetControls, which writes to AddressBookDetailsModel.
            AddressBookDetailsModel = new AddressBookDetailsModel();
            PageNamesModel = new PageNamesModel();
            // Countries load after contacts, so countryData is still null when ResetControls runs
            // during the first load and the country reset is skipped there.
            GetAddressBookData();
            LoadCountry();
            // The field ends up referencing the same list object as adbookdatacollection, not a
            // copy.
            tempadbookdatacollection = new List<AddressBookDetailsModel>();
            tempadbookdatacollection = adbookdatacollection;
            // The Save resource on NewContent means the save button stores the form; the New
            // resource means it clears the form.
            AddressBookDetailsModel.NewContent = Properties.Resources.Save;
            sMode = "Insert";
            // Set last so that the constructor's own SelectedCountry assignments are not affected
            // by it.
            isInitilizeAddBookViewModel = true;
        }

        #endregion

        private List<AddressBookDetailsModel> adbookdatacollection;
        List<DataRow> adbookinfoList;
        /// <summary>
        /// Fetches up to the rows the data layer returns for these arguments, maps each one to a
        /// list item and refreshes the record-count text. It also resets the unfiltered copy and,
        /// on first load only, builds the search types.
        /// </summary>
        private void GetAddressBookData()
        {
            adbookdatacollection = new List<AddressBookDetailsModel>();
            adbookinfoList = new List<DataRow>();
            int Total;
            // Only the first slot is filled; the other four stay null.
            string[] res1 = new string[5];
            res1[0] = "LastName";
            Site sites = new Site();
            // Each pass replaces the row list, so when the set holds several tables only the rows
            // of the last one are kept.
            foreach (System.Data.DataTable dt in sites.FilterAddressBook(0, 500, out Total, res1).Tables)
            {
                adbookinfoList = (from DataRow row in dt.AsEnumerable() select row).ToList<DataRow>();
            }

            if (adbookinfoList.Count > 0)
            {
                foreach (DataRow dr in adbookinfoList)
                {
                    // Maps the columns to list fields. The "CityState" column fills ListCity, and
                    // "userid" becomes the ID that selection later passes to FillAddressBookData.
                    adbookdatacollection.Add(new AddressBookDetailsModel() { ListAdBookID = dr["userid"].ToString(), ListName = dr["Name"].ToString(), ListOrganization = dr["Company"].ToString(), ListTitle = dr["Title"].ToString(), ListAddress = dr["Address"].ToString(), ListCity = dr["CityState"].ToString(), ListPhone = dr["phone"].ToString(), ListEmail = dr["email"].ToString() });
                }
                // Count text is the NoofRecords prefix plus the number of rows; for example 42
                // rows gives the prefix followed by "42".
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + adbookdatacollection.Count.ToString();
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
            }
            objTotalNoOfRecordCount.PageName = PhoenixSQL.Properties.Resources.tbAddressBook;
            // The same count text is also published in a static value for other screens.
            PhoenixSQL.Data.Publicvalues.AddressBookRecordCount = objTotalNoOfRecordCount.statusMsg;
            // Resets the unfiltered source to the freshly loaded list, so later filters search the
            // new data.
            tempadbookdatacollection = new List<AddressBookDetailsModel>();
            tempadbookdatacollection = adbookdatacollection;

            // True only during the first load, while sMode is still empty. Later reloads keep the
            // existing search types and selection.
            if (sMode != "Update" && sMode != "Insert")
            {
                AdBook_searchType = new List<AddressBookDetailsModel>();
                AdBook_searchType.Add(new AddressBookDetailsModel() { SearchType = PhoenixSQL.Properties.Resources.Name });
                AdBook_searchType.Add(new AddressBookDetailsModel() { SearchType = PhoenixSQL.Properties.Resources.ABTitle });
                AdBook_searchType.Add(new AddressBookDetailsModel() { SearchType = PhoenixSQL.Properties.Resources.ABEmail });
                AdBook_searchType.Add(new AddressBookDetailsModel() { SearchType = PhoenixSQL.Properties.Resources.ABPhone });
                // This assignment runs the SelectedSearchType setter, which sets SearchFilter to
                // "". That applies an empty filter over tempadbookdatacollection, which must
                // already be set above, and then resets the form, setting sMode to "Insert".
                SelectedSearchType = AdBook_searchType.FirstOrDefault();
            }
        }

        private List<AddressBookDetailsModel> AdBook_searchType;

        private List<AddressBookDetailsModel> countryData;
        /// <summary>
        /// Builds the country drop-down from the last table returned by LoadState, using the
        /// "country" column as both display name and ID.
        /// </summary>
        protected void LoadCountry()
        {
            List<DataRow> dt = new List<DataRow>();
            countryData = new List<AddressBookDetailsModel>();
            PhoenixNextGen.PhoenixCore.Admin ObjUser = new Admin();
            // As with contacts, only the rows of the last table in the set survive the loop.
            foreach (System.Data.DataTable dta in ObjUser.LoadState().Tables)
            {
                dt = (from DataRow row in dta.AsEnumerable() select row).ToList<DataRow>();
            }
            if (dt.Count > 0)
            {
                // Placeholder at index 0 with ID "0". InsertAddressBookInfo sends an empty country
                // when the selection has that ID, and ResetControls reselects it through
                // FirstOrDefault.
                countryData.Add(new AddressBookDetailsModel() { CountryName = "<--Select-->", CountryID = "0" });
                foreach (DataRow dr in dt)
                {
                    countryData.Add(new AddressBookDetailsModel() { CountryName = dr["country"].ToString(), CountryID = dr["country"].ToString() });
                }
                // If no rows came back, the list stays empty and no country is selected.
                SelectedCountry = countryData.FirstOrDefault();
            }
        }

        #region [Functions]

        /// <summary>
        /// Deletes the Address Book Info By passing the SelectedAddressBookDataCollection data to DB.
        /// </summary>
        ///
        private DelegateCommand deleteAddressBookCommand;
        /// <summary>
        /// Asks for confirmation, deletes the row whose ID is in RequestID, and reports the data
        /// layer's result code. On success the list is reloaded and the form cleared.
        /// </summary>
        private void DeleteAddressBookExecuted()
        {
            try
            {
                // A null selection or the "Add Name" row means no real record is chosen, so
                // nothing is deleted.
                if (SelectedAddressBookDataCollection == null || SelectedAddressBookDataCollection.ListName == "Add Name")
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.SelectOneRecord, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    System.Windows.Forms.DialogResult reqResult = System.Windows.Forms.MessageBox.Show(Properties.Resources.DeleteRecord, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (reqResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // A row with this exact display name is refused on the client before the
                        // data layer is called.
                        if (SelectedAddressBookDataCollection.ListName == "Support, Tech")
                        {
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.PermDelete, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        else
                        {
                            // Uses the ID stored by the last FillAddressBookData call, not the
                            // selection's ListAdBookID directly.
                            Guid AdbookGID = new Guid(RequestID);

                            string userName = "sysadmin";

                            Site sites = new Site();
                            // Returns a status code as text; the branches below compare it against
                            // fixed strings.
                            string strUpdate = sites.DeleteAddressBook(AdbookGID, "sysadmin", userName, "1");

                            // Codes "-111" and "-101" both show the AB111 message and leave the
                            // list as it is.
                            if (strUpdate == "-111")
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.AB111, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            else if (strUpdate == "-101")
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.AB111, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            else if (strUpdate == "-333")
                            {
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.DeletedRecord, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                // After a deletion the list is reloaded and the view is told the
                                // collection changed before the form is cleared.
                                GetAddressBookData();
                                InvokePropertyChanged("AddressBookDataCollection");
                                ResetControls();
                                AddressBookDetailsModel.NewContent = Properties.Resources.Save;
                            }
                            else if (strUpdate == "-888")
                            {
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.PermDelete, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                // Any code not matched above is handled as a completed deletion
                                // with the CurrDeleteRecord message and a reload.
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.CurrDeleteRecord, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                                GetAddressBookData();
                                InvokePropertyChanged("AddressBookDataCollection");
                                ResetControls();
                            }
                        }
                    }
                }
                // Runs on every path that reaches here, including cancel and refused deletions.
                isAddBooDetailsSaved = true;
                Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "DeleteAddressBookExecuted", 12);
            }
        }

        /// <summary>
        /// Save the Address Book Info or Update the Address Book Info by passing the data to DB.
        /// </summary>
        /// 
        private DelegateCommand saveAddressBookCommand;
        /// <summary>
        /// Serves one button with two roles chosen by NewContent: it clears the form when the
        /// button shows the New text, and otherwise validates and stores the form.
        /// </summary>
        public void SaveAddressBookExecuted()
        {
            try
            {
                // NewContent holds the New resource after a record has been filled from a
                // selection, so pressing the button then starts a blank entry instead of saving.
                if (AddressBookDetailsModel.NewContent == Properties.Resources.New)
                {
                    sMode = "Insert";
                    ResetControls();
                    isAddBooDetailsSaved = true;
                }
                else if (ValidateView())
                {
                    // ValidateView returned true, so the flag is cleared before the insert or
                    // update is attempted.
                    isValidationsFailed = false;
                    InsertAddressBookInfo();
                }
                else
                {
                    isValidationsFailed = true;
                }
                // Focus is called even when validation fails.
                Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "SaveAddressBookExecuted", 13);
            }
        }

        /// <summary>
        /// Sends the form to UserBL as an update when a record is loaded, or as a new contact
        /// otherwise, and reacts to the returned code.
        /// </summary>
        private void InsertAddressBookInfo()
        {
            PhoenixNextGen.CommonServices.UserBL userbl = new PhoenixNextGen.CommonServices.UserBL();
            string Country = string.Empty;
            // A null selection or the placeholder ID "0" stores an empty country; otherwise the
            // country name is sent.
            if (SelectedCountry == null || SelectedCountry.CountryID == "0")
            {
                Country = "";
            }
            else
            {
                Country = SelectedCountry.CountryName;
            }
            // "Update" is set only by FillAddressBookData, so RequestID and timestamp belong to
            // the loaded record.
            if (sMode == "Update")
            {
                Guid requser = new Guid(RequestID);
                // The timestamp read when the record was loaded is passed back with the edited
                // fields.
                string result = userbl.UpdateAddressBook(AddressBookDetailsModel.FirstName, AddressBookDetailsModel.LastName,
                    AddressBookDetailsModel.Add1, AddressBookDetailsModel.Add2, AddressBookDetailsModel.City,
                    AddressBookDetailsModel.State, AddressBookDetailsModel.Zip, Country,
                     AddressBookDetailsModel.Company, AddressBookDetailsModel.EmployeeID, AddressBookDetailsModel.HireDate,
                     AddressBookDetailsModel.Email, AddressBookDetailsModel.Phone, AddressBookDetailsModel.Mobile, AddressBookDetailsModel.Fax,
                     AddressBookDetailsModel.SMS, requser, "sysadmin", timestamp, AddressBookDetailsModel.Title);
                // On codes "101" and "-201" the form keeps its edits and the unsaved and failed
                // flags are set.
                if (result == "101")
                {
                    isAddBooDetailsSaved = false;
                    isValidationsFailed = true;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.EmailExist, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else if (result == "555")
                {
                    // The reload replaces the selection's source list, so the edited row is found
                    // again by ID and reselected. Reselecting runs FillAddressBookData, which
                    // reloads the fields and the new timestamp.
                    GetAddressBookData();
                    int index = AddressBookDataCollection.FindIndex(r => r.ListAdBookID.Equals(SelectedAddressBookDataCollection.ListAdBookID));
                    if (index >= 0)
                    {
                        SelectedAddressBookDataCollection = AddressBookDataCollection[index];
                    }
                    // Reapplies the current search text, which is "" after the first load and then
                    // matches every row, so the visible list matches the filter again.
                    filterAddressBookdetails(SearchFilter);
                    InvokePropertyChanged("AddressBookDataCollection");
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.UpdatedRecord, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    isAddBooDetailsSaved = true;
                }
                else if (result == "-201")
                {
                    isAddBooDetailsSaved = false;
                    isValidationsFailed = true;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.FirstLastNameExist, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // A new Guid is generated on the client for every inserted contact.
                Guid requser = new Guid();
                requser = Guid.NewGuid();
                string strFullName = string.Empty;
                string strFirstName = AddressBookDetailsModel.FirstName;
                string strlastName = AddressBookDetailsModel.LastName;
                string strTitle = AddressBookDetailsModel.Title;
                // Full name is "Last First", with "-Title" appended when a title is present, and
                // each single quote is doubled. For example "O'Neil", "Ann" and "Dr" give "O''Neil
                // Ann-Dr".
                if (AddressBookDetailsModel.Title != null && AddressBookDetailsModel.Title != "")
                {
                    strFullName = strlastName.Replace("'", "''") + " " + strFirstName.Replace("'", "''") + "-" + strTitle.Replace("'", "''");
                }
                else
                {
                    strFullName = strlastName.Replace("'", "''") + " " + strFirstName.Replace("'", "''");
                }
                // Only the full name carries the doubled quotes; the separate name fields are
                // passed as typed.
                string result = userbl.AddUserToAddressBook(AddressBookDetailsModel.Add1, AddressBookDetailsModel.Add2, AddressBookDetailsModel.Mobile, AddressBookDetailsModel.City, AddressBookDetailsModel.Company, Country, AddressBookDetailsModel.Email, AddressBookDetailsModel.EmployeeID, AddressBookDetailsModel.Fax, AddressBookDetailsModel.FirstName, AddressBookDetailsModel.HireDate,
                          AddressBookDetailsModel.LastName, AddressBookDetailsModel.Phone, AddressBookDetailsModel.SMS, AddressBookDetailsModel.State, AddressBookDetailsModel.Zip,
                         requser, "sysadmin", AddressBookDetailsModel.Title, strFullName);
                // "555" means stored: the list is reloaded and the form is cleared for the next
                // entry. Codes "-101" and "-201" keep the input and show a duplicate message.
                if (result == "555")
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.SavedRecord, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    GetAddressBookData();
                    InvokePropertyChanged("AddressBookDataCollection");
                    ResetControls();
                    isAddBooDetailsSaved = true;
                }
                else if (result == "-101")
                {
                    isAddBooDetailsSaved = false;
                    isValidationsFailed = true;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.EmailExist, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else if (result == "-201")
                {
                    isAddBooDetailsSaved = false;
                    isValidationsFailed = true;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.FirstLastNameExist, Properties.Resources.ConfPhoenixSQLLite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Apply the New functionality in Address Book form.
        /// </summary>
        private DelegateCommand newAddressBookCommand;
        /// <summary>
        /// In Insert mode it clears the form. In Update mode it reselects the current row, which
        /// reloads its stored values from the database and discards unsaved edits.
        /// </summary>
        public void NewAddressBookExecuted()
        {
            try
            {
                // Any other mode skips both branches and only resets the saved flag.
                if (sMode == "Insert")
                {
                    ResetControls();
                }
                else if (sMode == "Update" && adbookdatacollection != null)
                {
                    // Finds the row by ID in the currently shown list; if a filter has hidden it,
                    // the index is -1 and nothing is reloaded.
                    int index = AddressBookDataCollection.FindIndex(r => r.ListAdBookID.Equals(SelectedAddressBookDataCollection.ListAdBookID));
                    if (index >= 0)
                    {
                        SelectedAddressBookDataCollection = AddressBookDataCollection[index];
                    }
                }
                // Set after the reset or reload, so the country assignment inside those steps does
                // not leave the form marked unsaved.
                isAddBooDetailsSaved = true;
                Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "AddBookViewModel()", 11);
            }
        }

        /// <summary>
        ///Reset the data in UI
        /// </summary>
        public void ResetControls()
        {
            // Every text field is blanked and the mode returns to "Insert"; Add1 and Add2 are
            // blanked twice.
            sMode = "Insert";
            AddressBookDetailsModel.FirstName = "";
            AddressBookDetailsModel.LastName = "";
            AddressBookDetailsModel.Company = "";
            AddressBookDetailsModel.Title = "";
            AddressBookDetailsModel.EmployeeID = "";
            AddressBookDetailsModel.HireDate = "";
            AddressBookDetailsModel.Add1 = "";
            AddressBookDetailsModel.Add2 = "";
            AddressBookDetailsModel.City = "";
            AddressBookDetailsModel.State = "";
            AddressBookDetailsModel.Zip = "";
            AddressBookDetailsModel.Phone = "";
            AddressBookDetailsModel.Mobile = "";
            AddressBookDetailsModel.Fax = "";
            AddressBookDetailsModel.Email = "";
            AddressBookDetailsModel.SMS = "";
            AddressBookDetailsModel.Add1 = "";
            AddressBookDetailsModel.Add2 = "";
            // Null during the first load, because contacts load before countries.
            if (countryData != null)
            {
                SelectedCountry = countryData.FirstOrDefault();
            }
            // Clears the selection through its setter; because the value is null, no fill is
            // triggered.
            SelectedAddressBookDataCollection = null;
        }

        /// <summary>
        /// Loads the full record for the given ID into the editable model and enters Update mode.
        /// Selecting the "Add Name" row or nothing resets the form to Insert instead.
        /// </summary>
        private void FillAddressBookData(string ID)
        {
            // The selection setter has already stored the new value, so this checks the row that
            // was just chosen.
            if (SelectedAddressBookDataCollection == null || SelectedAddressBookDataCollection.ListName == "Add Name")
            {
                sMode = "Insert";
                ResetControls();
            }
            else
            {
                // Mode and button text are set before the database read, so they stay in Update
                // state even if no row comes back.
                sMode = "Update";
                AddressBookDetailsModel.NewContent = Properties.Resources.New;
                // Stored for later Delete and Update calls, which turn it into a Guid.
                RequestID = ID;
                PhoenixNextGen.PhoenixCore.Admin admin = new PhoenixNextGen.PhoenixCore.Admin();
                DataSet dsAddressBook = admin.GetUserData(ID);
                if (dsAddressBook.Tables.Count > 0 && dsAddressBook.Tables[0].Rows.Count > 0)
                {
                    AddressBookDetailsModel.FirstName = dsAddressBook.Tables[0].Rows[0]["FirstName"].ToString();
                    AddressBookDetailsModel.LastName = dsAddressBook.Tables[0].Rows[0]["LastName"].ToString();
                    AddressBookDetailsModel.Company = dsAddressBook.Tables[0].Rows[0]["Company"].ToString();
                    AddressBookDetailsModel.Add1 = dsAddressBook.Tables[0].Rows[0]["Address1"].ToString();
                    AddressBookDetailsModel.Add2 = dsAddressBook.Tables[0].Rows[0]["Address2"].ToString();
                    AddressBookDetailsModel.Phone = dsAddressBook.Tables[0].Rows[0]["Phone"].ToString();
                    AddressBookDetailsModel.Mobile = dsAddressBook.Tables[0].Rows[0]["CellPhone"].ToString();
                    AddressBookDetailsModel.Fax = dsAddressBook.Tables[0].Rows[0]["Fax"].ToString();
                    AddressBookDetailsModel.Email = dsAddressBook.Tables[0].Rows[0]["Email"].ToString();
                    AddressBookDetailsModel.SMS = dsAddressBook.Tables[0].Rows[0]["SMS"].ToString();
                    AddressBookDetailsModel.City = dsAddressBook.Tables[0].Rows[0]["City"].ToString();
                    AddressBookDetailsModel.State = dsAddressBook.Tables[0].Rows[0]["State"].ToString();
                    AddressBookDetailsModel.Zip = dsAddressBook.Tables[0].Rows[0]["ZipCode"].ToString();
                    AddressBookDetailsModel.EmployeeID = dsAddressBook.Tables[0].Rows[0]["EmpID"].ToString();
                    AddressBookDetailsModel.HireDate = dsAddressBook.Tables[0].Rows[0]["HireDate"].ToString();
                    AddressBookDetailsModel.Title = dsAddressBook.Tables[0].Rows[0]["Title"].ToString();
                    // Kept in a static field, so the latest fill from any instance supplies the
                    // value.
                    timestamp = dsAddressBook.Tables[0].Rows[0]["TimeStamp"].ToString();
                    // The country is matched by name against the loaded list. If the name is not
                    // found, the placeholder entry is selected.
                    int index = CountryData.FindIndex(r => r.CountryName.Equals(dsAddressBook.Tables[0].Rows[0]["Country"].ToString()));
                    if (index >= 0)
                    {
                        SelectedCountry = CountryData[index];
                    }
                    else
                    {
                        SelectedCountry = CountryData.FirstOrDefault();
                    }
                }
                // Set again because the SelectedCountry assignment above can switch NewContent
                // back to Save and mark the form unsaved.
                AddressBookDetailsModel.NewContent = Properties.Resources.New;
                isAddBooDetailsSaved = true;
            }
        }

        /// <summary>
        /// Filters the unfiltered list by a case-insensitive prefix match on the column chosen by
        /// the selected search type, then publishes the result as the visible list.
        /// </summary>
        private void filterAddressBookdetails(string fstring)
        {
            string SearchType = string.Empty;
            List<AddressBookDetailsModel> addbookdetail = new List<AddressBookDetailsModel>();
            // SelectedSearchType must be set before this runs; its setter calls this method
            // through SearchFilter.
            SearchType = SelectedSearchType.SearchType;
            if (SearchType == PhoenixSQL.Properties.Resources.Name)
            {
                // An empty search text matches every row; for example "sm" matches a name starting
                // "Smith" but not one that only contains it later.
                addbookdetail = (from f in tempadbookdatacollection where f.ListName.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            else if (SearchType == PhoenixSQL.Properties.Resources.ABOrganization)
            {
                addbookdetail = (from f in tempadbookdatacollection where f.ListOrganization.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            else if (SearchType == PhoenixSQL.Properties.Resources.ABTitle)
            {
                addbookdetail = (from f in tempadbookdatacollection where f.ListTitle.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            else if (SearchType == PhoenixSQL.Properties.Resources.AcctAddress)
            {
                addbookdetail = (from f in tempadbookdatacollection where f.ListAddress.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            else if (SearchType == PhoenixSQL.Properties.Resources.CITYST)
            {
                addbookdetail = (from f in tempadbookdatacollection where f.ListCity.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            else if (SearchType == PhoenixSQL.Properties.Resources.ABPhone)
            {
                addbookdetail = (from f in tempadbookdatacollection where f.ListPhone.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            else if (SearchType == PhoenixSQL.Properties.Resources.ABEmail)
            {
                addbookdetail = (from f in tempadbookdatacollection where f.ListEmail.ToUpper().StartsWith(fstring.ToUpper()) select f).ToList();
            }
            // A search type matching none of the branches leaves an empty list, so no rows are
            // shown and the count becomes 0.
            adbookdatacollection = addbookdetail;
            // The count text reflects the filtered rows, for example the prefix followed by "3"
            // when three rows match.
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + addbookdetail.Count;
        }
        #endregion

        #region [Properties]
        private string AdBook_Search;
        /// <summary>
        /// Setting the text filters immediately, notifies both the text and the list, and then
        /// clears the form, so typing a search drops any loaded record.
        /// </summary>
        public string SearchFilter
        {
            get { return AdBook_Search; }
            set
            {
                try
                {
                    AdBook_Search = value;
                    // Filtering comes before the notifications so the view reads the already
                    // filtered list.
                    filterAddressBookdetails(AdBook_Search);
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("AddressBookDataCollection");
                    // ResetControls assigns a country, which marks the form unsaved, so the flag
                    // is set true again afterward.
                    ResetControls();
                    isAddBooDetailsSaved = true;
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "SearchFilter", 11);
                }
            }
        }

        public PageNamesModel PageNamesModel
        {
            get { return Page_Data; }
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
        }


        public AddressBookDetailsModel AddressBookDetailsModel
        {
            get { return AdBook_Data; }
            set
            {
                AdBook_Data = value;
                InvokePropertyChanged("AddressBookDetailsModel");
            }
        }

        /// <summary>
        /// The filtered list the view shows. Filtering replaces it with a new list, while
        /// TempAddressBookDataCollection keeps the full one.
        /// </summary>
        public List<AddressBookDetailsModel> AddressBookDataCollection
        {
            get { return adbookdatacollection; }
            set
            {
                adbookdatacollection = value;
                InvokePropertyChanged("AddressBookDataCollection");
            }

        }

        List<AddressBookDetailsModel> tempadbookdatacollection;
        /// <summary>
        /// Unfiltered source for filterAddressBookdetails; it is reset to the loaded list on every
        /// GetAddressBookData call.
        /// </summary>
        public List<AddressBookDetailsModel> TempAddressBookDataCollection
        {
            get { return tempadbookdatacollection; }
            set
            {
                tempadbookdatacollection = value;
                InvokePropertyChanged("TempAddressBookDataCollection");
            }
        }

        AddressBookDetailsModel SelectedAdBook_SearchType;
        AddressBookDetailsModel SelectedAddressBook_Data;
        /// <summary>
        /// Assigning a non-null row loads that record into the form at once. The value is stored
        /// before FillAddressBookData runs because that method reads it back.
        /// </summary>
        public AddressBookDetailsModel SelectedAddressBookDataCollection
        {
            get { return SelectedAddressBook_Data; }
            set
            {
                try
                {
                    SelectedAddressBook_Data = value;
                    // Null comes from ResetControls and leaves the form fields untouched.
                    if (SelectedAddressBook_Data != null)
                        FillAddressBookData(SelectedAddressBook_Data.ListAdBookID);
                    InvokePropertyChanged("SelectedAddressBookDataCollection");
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "SelectedAddressBookDataCollection", 11);
                }
            }
        }

        /// <summary>
        /// Changing the search type clears the search text, which re-runs the filter and resets the
        /// form.
        /// </summary>
        public AddressBookDetailsModel SelectedSearchType
        {
            get { return SelectedAdBook_SearchType; }
            set
            {
                SelectedAdBook_SearchType = value;
                // Assigning "" goes through the SearchFilter setter, not the field, so the filter
                // and reset run.
                SearchFilter = "";
                InvokePropertyChanged("SelectedSearchType");
            }
        }

        AddressBookDetailsModel selectedCountry;
        /// <summary>
        /// Every assignment marks the form unsaved. NewContent also switches to Save, so the button
        /// stores the form, unless the one-shot flag from LoadData is set.
        /// </summary>
        public AddressBookDetailsModel SelectedCountry
        {
            get { return selectedCountry; }
            set
            {
                // If NewContent already holds Save, the else branch runs and clears the one-shot
                // flag even though no load is in progress.
                if (AddressBookDetailsModel.NewContent != PhoenixSQL.Properties.Resources.Save && !isInitilizeAddBookViewModel)
                {
                    AddressBookDetailsModel.NewContent = PhoenixSQL.Properties.Resources.Save;
                }
                else
                {
                    isInitilizeAddBookViewModel = false;
                }
                // This also happens for assignments made by code, which is why callers set the
                // flag back to true afterward.
                isAddBooDetailsSaved = false;
                selectedCountry = value;
                InvokePropertyChanged("SelectedCountry");
            }
        }

        public List<AddressBookDetailsModel> CountryData
        {
            get { return countryData; }
            set
            {
                countryData = value;
                InvokePropertyChanged("CountryData");
            }
        }

        public List<AddressBookDetailsModel> AdBookSearchType
        {
            get { return AdBook_searchType; }
            set
            {
                AdBook_searchType = value;
                InvokePropertyChanged("ZoneSearchType");
            }
        }

        /// <summary>
        /// Each command is created on first read and the same instance is returned afterward.
        /// </summary>
        public ICommand NewAddressBookCommand
        {
            get
            {
                if (newAddressBookCommand == null)
                {
                    newAddressBookCommand = new DelegateCommand(NewAddressBookExecuted);
                }
                return newAddressBookCommand;
            }

        }

        public ICommand SaveAddressBookCommand
        {
            get
            {
                if (saveAddressBookCommand == null)
                {
                    saveAddressBookCommand = new DelegateCommand(SaveAddressBookExecuted);
                }
                return saveAddressBookCommand;
            }
        }

        public ICommand DeleteAddressBookCommand
        {
            get
            {
                if (deleteAddressBookCommand == null)
                {
                    deleteAddressBookCommand = new DelegateCommand(DeleteAddressBookExecuted);
                }
                return deleteAddressBookCommand;
            }
        }
        #endregion

        #region [PropertyChanged]
        /// <summary>
        /// PropertyChangedEventHandler.
        /// </summary>
         
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoke Property Changed through call back methods.
        /// </summary>
        /// <param name="propertyName">propertyname</param>
        protected void InvokePropertyChanged(string propertyName)
        {
            // Skips raising when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region [Command]
        /// <summary>
        /// Runs the view's validation and shows the RequireFields message when it fails; an unset
        /// delegate throws and is logged.
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                if (!ValidateView())
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite);
                }

            }
            catch(Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "CommandExecute()", 11);
            }
        }

        /// <summary>
        /// Always reports that the command may run.
        /// </summary>
        private bool CanCommandExecute()
        {
            return true;
        }
        #endregion
    }
}
