/*
 * Holds the address book screen's values as strings and reports each change. Every property setter
 * stores its field first, then calls OnPropertyChanged with the property's own name. Before
 * raising PropertyChanged, that method turns NewContent from the New resource text into the Save
 * resource text whenever any other property is set. NewContent is the one value that all the
 * setters can change. No setter compares the new value with the old one, so assigning an equal
 * value still raises the event and still makes the switch.
 */
using System.ComponentModel;
namespace PhoenixSQL.Model
{
    // Address Book Details: a row of the contact list, the contact form, a search type and a
    // country of the country list.
    class AddressBookDetailsModel : INotifyPropertyChanged
    {
        #region Private Properties

        /// <summary>
        /// All backing fields are strings, the IDs and hiredate included. Nothing here parses or
        /// checks them, so any text, empty or null, is stored as given.
        /// </summary>
        private string listadbookId;
        private string listname;
        private string listorganization;
        private string listtitle;
        private string listaddress;
        private string listcity;
        private string listphone;
        private string listemail;
        private string firstname;
        private string lastname;
        private string company;
        private string title;
        private string employeeId;
        private string hiredate;
        private string add1;
        private string add2;
        private string city;
        private string state;
        private string zip;
        private string phone;
        private string mobile;
        private string fax;
        private string email;
        private string sms;
        private string newcontent;
        private string searchType;
        private string countryName;
        private string countryId;
        #endregion

        #region Public Properties
        /// <summary>
        /// Each setter stores the value before notifying, so a handler that reads the property sees
        /// the new value. The string passed must match the property name exactly, because listeners
        /// match on it. Renaming a property means renaming its string too.
        /// </summary>
        public string ListAdBookID { get { return listadbookId; } set { listadbookId = value; OnPropertyChanged("ListAdBookID"); } }
        public string ListName { get { return listname; } set { listname = value; OnPropertyChanged("ListName"); } }
        public string ListOrganization { get { return listorganization; } set { listorganization = value; OnPropertyChanged("ListOrganization"); } }
        public string ListTitle { get { return listtitle; } set { listtitle = value; OnPropertyChanged("ListTitle"); } }
        public string ListAddress { get { return listaddress; } set { listaddress = value; OnPropertyChanged("ListAddress"); } }
        public string ListCity { get { return listcity; } set { listcity = value; OnPropertyChanged("ListCity"); } }
        public string ListPhone { get { return listphone; } set { listphone = value; OnPropertyChanged("ListPhone"); } }
        public string ListEmail { get { return listemail; } set { listemail = value; OnPropertyChanged("ListEmail"); } }
        public string FirstName { get { return firstname; } set { firstname = value; OnPropertyChanged("FirstName"); } }
        public string LastName { get { return lastname; } set { lastname = value; OnPropertyChanged("LastName"); } }
        public string Company { get { return company; } set { company = value; OnPropertyChanged("Company"); } }
        public string Title { get { return title; } set { title = value; OnPropertyChanged("Title"); } }
        public string EmployeeID { get { return employeeId; } set { employeeId = value; OnPropertyChanged("EmployeeID"); } }
        public string HireDate { get { return hiredate; } set { hiredate = value; OnPropertyChanged("HireDate"); } }
        public string Add1 { get { return add1; } set { add1 = value; OnPropertyChanged("Add1"); } }
        public string Add2 { get { return add2; } set { add2 = value; OnPropertyChanged("Add2"); } }
        public string City { get { return city; } set { city = value; OnPropertyChanged("City"); } }
        public string State { get { return state; } set { state = value; OnPropertyChanged("State"); } }
        public string Zip { get { return zip; } set { zip = value; OnPropertyChanged("Zip"); } }
        public string Phone { get { return phone; } set { phone = value; OnPropertyChanged("Phone"); } }
        public string Mobile { get { return mobile; } set { mobile = value; OnPropertyChanged("Mobile"); } }
        public string Fax { get { return fax; } set { fax = value; OnPropertyChanged("Fax"); } }
        public string Email { get { return email; } set { email = value; OnPropertyChanged("Email"); } }
        public string SMS { get { return sms; } set { sms = value; OnPropertyChanged("SMS"); } }
        /// <summary>
        /// NewContent goes through OnPropertyChanged like the others, but the name check there
        /// keeps it from switching itself. Assigning New here is what arms the switch to Save for
        /// the next edit.
        /// </summary>
        public string NewContent { get { return newcontent; } set { newcontent = value; OnPropertyChanged("NewContent"); } }
        public string SearchType { get { return searchType; } set { searchType = value; OnPropertyChanged("SearchType"); } }
        public string CountryName { get { return countryName; } set { countryName = value; OnPropertyChanged("CountryName"); } }
        public string CountryID { get { return countryId; } set { countryId = value; OnPropertyChanged("CountryID"); } }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Trace with NewContent equal to New and City then set. OnPropertyChanged("City") assigns
        /// Save to NewContent, whose setter re-enters with "NewContent", skips the switch and
        /// raises NewContent. Control then returns and raises City, so listeners see NewContent
        /// change before City. When NewContent holds anything other than New, null included, only
        /// the property's own event is raised.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // An edit of the loaded contact (the button reads New) switches the button back to Save.
            if (NewContent == PhoenixSQL.Properties.Resources.New && propertyName != "NewContent")
                NewContent = PhoenixSQL.Properties.Resources.Save;
            // With no subscriber the event is null and nothing is raised, though the switch to
            // Save above has already happened.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
