/*
 * Holds the export screen's options and list entries. The six option properties store their field
 * and raise PropertyChanged under their own name. The eight list-entry values, each name paired
 * with its ID as strings, are auto-properties that raise nothing.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// The export screen: its options (date range as text, export all, fleet, network and manual
    /// transactions) and, in the lists' entries, a site, an account, an export status or an export
    /// layout with its ID.
    /// </summary>
    class ExportDataModel : INotifyPropertyChanged
    {
        private string exportStartDate;
        private string exportEndDate;
        private bool isExportAll;
        private bool isExportFleet;
        private bool isExportNWTrans;
        private bool isExportManulTrans;

        /// <summary>
        /// Option setters notify on every assignment without comparing values. The start and end
        /// dates are kept as text and are not checked against each other here.
        /// </summary>
        public string ExportStartDate { get { return exportStartDate; } set { exportStartDate = value; OnPropertyChanged("ExportStartDate"); } }
        public string ExportEndDate { get { return exportEndDate; } set { exportEndDate = value; OnPropertyChanged("ExportEndDate"); } }
        public bool IsExportAll { get { return isExportAll; } set { isExportAll = value; OnPropertyChanged("IsExportAll"); } }
        public bool IsExportFleet { get { return isExportFleet; } set { isExportFleet = value; OnPropertyChanged("IsExportFleet"); } }
        public bool IsExportNWTrans { get { return isExportNWTrans; } set { isExportNWTrans = value; OnPropertyChanged("IsExportNWTrans"); } }
        public bool IsExportManulTrans { get { return isExportManulTrans; } set { isExportManulTrans = value; OnPropertyChanged("IsExportManulTrans"); } }

        /// <summary>
        /// Assigning these after binding tells no listener, since they bypass OnPropertyChanged.
        /// </summary>
        public string ExportSite { get; set; }
        public string ExportSiteID { get; set; }
        public string ExportAccount { get; set; }
        public string ExportAccountID { get; set; }
        public string ExportStatus { get; set; }
        public string ExportStatusID { get; set; }
        public string ExportTypes { get; set; }
        public string ExportTypesID { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no handler attached the event is null and nothing is raised.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
