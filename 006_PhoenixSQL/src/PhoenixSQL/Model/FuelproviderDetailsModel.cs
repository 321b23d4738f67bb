/*
 * Holds a fuel provider's editable fields as change-notifying properties for data binding, and
 * tracks whether they have changed since they were saved. Each setter stores its value and calls
 * OnPropertyChanged. When a listener is attached, that method updates NewContent and the shared
 * flags isFuelProvDetailsSaved and isInitilizeFuelProvViewModel on fuelProviderDetailsViewModel,
 * then raises PropertyChanged. Setting isInitilizeFuelProvViewModel beforehand lets the next
 * notification pass without marking the details unsaved, because that notification clears the
 * flag.
 */
using System.ComponentModel;
using PhoenixSQL.ViewModel;
namespace PhoenixSQL.Model
{
    // Add Fuel Provider Details
    class FuelproviderDetailsModel : INotifyPropertyChanged
    {
        #region Private Properties

        /// <summary>
        /// Backing fields. Each is written only through its property setter, so every change goes
        /// through OnPropertyChanged.
        /// </summary>
        private string fpadd1;
        private string fpName;
        private string fpcity;
        private string fpadd2;
        private string fpcountry;
        private string fpzip;
        private string fpemail;
        private string fpcontname;
        private string fpstate;
        private string fpproduct1;
        private string fpproduct3;
        private string fpproduct2;
        private string fpproduct4;
        private string fpproduct5;
        private string fpfax;
        private string fpphone1;
        private string fpphone2;
        private string fpmemo;
        private string listname;
        private string listfuelprovId;
        private string listadd1;
        private string listadd2;
        private string listcity;
        private string liststate;
        private string listzip;
        private string searchType;
        private string newcontent;
        /// <summary>
        /// OnPropertyChanged exempts these two flags from marking the details unsaved.
        /// </summary>
        private bool iSProductDetails;
        private bool iSContactDetails;
        #endregion

        #region Public Properties
        public bool ISProductDetails { get { return iSProductDetails; } set { iSProductDetails = value; OnPropertyChanged("ISProductDetails"); } }
        public bool ISContactDetails { get { return iSContactDetails; } set { iSContactDetails = value; OnPropertyChanged("ISContactDetails"); } }
        /// <summary>
        /// Assigning NewContent re-enters OnPropertyChanged, and OnPropertyChanged does this itself
        /// when it resets NewContent to the Save resource.
        /// </summary>
        public string NewContent { get { return newcontent; } set { newcontent = value; OnPropertyChanged("NewContent"); } }
        public string ListName { get { return listname; } set { listname = value; OnPropertyChanged("ListName"); } }
        public string ListFuelProvID { get { return listfuelprovId; } set { listfuelprovId = value; OnPropertyChanged("ListFuelProvID"); } }
        public string ListAdd1 { get { return listadd1; } set { listadd1 = value; OnPropertyChanged("ListAdd1"); } }
        public string ListAdd2 { get { return listadd2; } set { listadd2 = value; OnPropertyChanged("ListAdd2"); } }
        public string ListCity { get { return listcity; } set { listcity = value; OnPropertyChanged("ListCity"); } }
        public string ListState { get { return liststate; } set { liststate = value; OnPropertyChanged("ListState"); } }
        public string ListZIP { get { return listzip; } set { listzip = value; OnPropertyChanged("ListZIP"); } }
        public string FPName { get { return fpName; } set { fpName = value; OnPropertyChanged("FPName"); } }
        public string FPAdd1 { get { return fpadd1; } set { fpadd1 = value; OnPropertyChanged("FPAdd1"); } }
        public string FPAdd2 { get { return fpadd2; } set { fpadd2 = value; OnPropertyChanged("FPAdd2"); } }
        public string FPCity { get { return fpcity; } set { fpcity = value; OnPropertyChanged("FPCity"); } }
        public string FPState { get { return fpstate; } set { fpstate = value; OnPropertyChanged("FPState"); } }
        public string FPZip { get { return fpzip; } set { fpzip = value; OnPropertyChanged("FPZip"); } }
        public string FPCountry { get { return fpcountry; } set { fpcountry = value; OnPropertyChanged("FPCountry"); } }
        public string FPContName { get { return fpcontname; } set { fpcontname = value; OnPropertyChanged("FPContName"); } }
        public string FPEmail { get { return fpemail; } set { fpemail = value; OnPropertyChanged("FPEmail"); } }
        public string FPMemo { get { return fpmemo; } set { fpmemo = value; OnPropertyChanged("FPMemo"); } }
        public string FPProduct1 { get { return fpproduct1; } set { fpproduct1 = value; OnPropertyChanged("FPProduct1"); } }
        public string FPProduct2 { get { return fpproduct2; } set { fpproduct2 = value; OnPropertyChanged("FPProduct2"); } }
        public string FPProduct3 { get { return fpproduct3; } set { fpproduct3 = value; OnPropertyChanged("FPProduct3"); } }
        public string FPProduct4 { get { return fpproduct4; } set { fpproduct4 = value; OnPropertyChanged("FPProduct4"); } }
        public string FPProduct5 { get { return fpproduct5; } set { fpproduct5 = value; OnPropertyChanged("FPProduct5"); } }
        public string FPFax { get { return fpfax; } set { fpfax = value; OnPropertyChanged("FPFax"); } }
        public string FPPhone1 { get { return fpphone1; } set { fpphone1 = value; OnPropertyChanged("FPPhone1"); } }
        public string FPPhone2 { get { return fpphone2; } set { fpphone2 = value; OnPropertyChanged("FPPhone2"); } }
        /// <summary>
        /// SearchType is not exempt, so changing it marks the details unsaved like any data field.
        /// </summary>
        public string SearchType { get { return searchType; } set { searchType = value; OnPropertyChanged("SearchType"); } }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {

            // Without subscribers nothing is tracked: NewContent stays unset and the saved flag is
            // left untouched.
            if (PropertyChanged != null)
            {
                if (NewContent == null)
                {
                    // Setting NewContent here recurses. The inner call sees NewContent equal to
                    // Save and takes the else branch. There it marks the details unsaved if
                    // initialization was not in progress, and it always clears the initialization
                    // flag. The outer call therefore always finds that flag cleared.
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                }
                // Example: NewContent holds some other value, no initialization is in progress,
                // and FPCity is set. NewContent is reset to Save, which re-enters this method, and
                // the details are marked unsaved.
                if (NewContent != PhoenixSQL.Properties.Resources.Save && !fuelProviderDetailsViewModel.isInitilizeFuelProvViewModel && propertyName != "NewContent" && propertyName != "ISProductDetails" && propertyName != "ISContactDetails")
                {
                    NewContent = PhoenixSQL.Properties.Resources.Save;
                    fuelProviderDetailsViewModel.isFuelProvDetailsSaved = false;
                }

                else
                {
                    // Reached when NewContent already equals Save, during initialization, or for
                    // NewContent and the two flags. Outside initialization, only data properties
                    // and NewContent mark the details unsaved.
                    if (!fuelProviderDetailsViewModel.isInitilizeFuelProvViewModel)
                    {
                        if (propertyName != "ISProductDetails" && propertyName != "ISContactDetails")
                        {
                            fuelProviderDetailsViewModel.isFuelProvDetailsSaved = false;
                        }
                    }
                    // Cleared on every pass through this branch, so the initialization flag
                    // suppresses marking for only one notification.
                    fuelProviderDetailsViewModel.isInitilizeFuelProvViewModel = false;
                }
                // Raised after the flags are updated, so handlers see the new saved state.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
