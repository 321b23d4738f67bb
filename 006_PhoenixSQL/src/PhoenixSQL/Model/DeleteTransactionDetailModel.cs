/*
 * Holds the deleted-transactions filter and row values as a bindable object. The six filter
 * properties store their field and raise PropertyChanged under their own name. The twelve Event*
 * row values are auto-properties that raise nothing.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// The deleted-transactions screen: its filter (dates as text, the four status flags) and, in
    /// the list's rows, one deleted transaction (Transactions.GetDeletedTransactionData).
    /// </summary>
    class DeleteTransactionDetailModel : INotifyPropertyChanged
    {
        private string filterStartDate;
        private string filterEndDate;
        private bool isNetwork;
        private bool isBadOdometer;
        private bool isIncomplete;
        private bool isComplete;

        /// <summary>
        /// The filter setters notify on every assignment, whether or not the value changed. The
        /// dates stay unparsed strings here.
        /// </summary>
        public string FilterStartDate { get { return filterStartDate; } set { filterStartDate = value; OnPropertyChanged("FilterStartDate"); } }
        public string FilterEndDate { get { return filterEndDate; } set { filterEndDate = value; OnPropertyChanged("FilterEndDate"); } }
        public bool IsNetwork { get { return isNetwork; } set { isNetwork = value; OnPropertyChanged("IsNetwork"); } }
        public bool IsBadOdometer { get { return isBadOdometer; } set { isBadOdometer = value; OnPropertyChanged("IsBadOdometer"); } }
        public bool IsIncomplete { get { return isIncomplete; } set { isIncomplete = value; OnPropertyChanged("IsIncomplete"); } }
        public bool IsComplete { get { return isComplete; } set { isComplete = value; OnPropertyChanged("IsComplete"); } }

        /// <summary>
        /// Row values bypass OnPropertyChanged, so no listener is told when one is assigned after
        /// binding.
        /// </summary>
        public string EventSiteid { get; set; }
        public string EventTransactions { get; set; }
        public string EventAcctid { get; set; }
        public string EventDate { get; set; }
        public string EventTime { get; set; }
        public string EventDrvrSingle { get; set; }
        public string EventVehicleCard { get; set; }
        public string EventPump { get; set; }
        public string EventQuantity { get; set; }
        public string EventUnitPrice { get; set; }
        public string EventTotal { get; set; }
        public string EventOdometer { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a handler is attached; with none the event is null and the call does
        /// nothing.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
