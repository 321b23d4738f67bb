/*
 * Holds one ATG entry for binding. The site, list and reconciliation fields are plain
 * auto-properties that raise no change notice. The tank, inventory and delivery fields each raise
 * PropertyChanged under their own name when set. All values are kept as text except the two used
 * flags. Each flag has a negated twin for a second binding, and setting either twin raises the
 * notice for both names, so both bound controls update together.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// The ATG data screen: in the lists a site, a tank, an inventory or a delivery the gauge
    /// reported (ListText is what the list shows); in the form the entry being edited, its
    /// values as text and whether it is used in the reconciliation.
    /// </summary>
    class ATGTransDetailsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the inventory values that the notifying properties below wrap.
        /// </summary>
        private string tankId;
        private string inventoryDate;
        private string inventoryGross;
        private string inventoryNet;
        private string ullage;
        private string productHeight;
        private string temperature;
        private string waterVolume;
        private string waterHeight;
        private bool isInventoryUsed;
        /// <summary>
        /// The delivery keeps its own tank field, apart from the inventory's tankId, so the two can
        /// name different tanks.
        /// </summary>
        private string dlvryTankId;
        private string deliveryStartDate;
        private string deliveryEndDate;
        private string delivered;
        private string deliveredNet;
        private string deliveredWater;
        private string bol;
        private bool isDeliveryUsed;

        /// <summary>
        /// Setting these raises no PropertyChanged, unlike the tank, inventory and delivery
        /// properties below.
        /// </summary>
        public string SiteId { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// The site's short name, as RequiredFieldValidation reads it.
        /// </summary>
        public string TransSiteSname { get { return ShortName; } }
        public bool Reconciliation { get; set; }
        public string EntryId { get; set; }
        public string ListText { get; set; }

        public string TankId { get { return tankId; } set { tankId = value; OnPropertyChanged("TankId"); } }
        public string InventoryDate { get { return inventoryDate; } set { inventoryDate = value; OnPropertyChanged("InventoryDate"); } }
        public string InventoryGross { get { return inventoryGross; } set { inventoryGross = value; OnPropertyChanged("InventoryGross"); } }
        public string InventoryNet { get { return inventoryNet; } set { inventoryNet = value; OnPropertyChanged("InventoryNet"); } }
        public string Ullage { get { return ullage; } set { ullage = value; OnPropertyChanged("Ullage"); } }
        public string ProductHeight { get { return productHeight; } set { productHeight = value; OnPropertyChanged("ProductHeight"); } }
        public string Temperature { get { return temperature; } set { temperature = value; OnPropertyChanged("Temperature"); } }
        public string WaterVolume { get { return waterVolume; } set { waterVolume = value; OnPropertyChanged("WaterVolume"); } }
        public string WaterHeight { get { return waterHeight; } set { waterHeight = value; OnPropertyChanged("WaterHeight"); } }
        /// <summary>
        /// Both names are raised because IsInventoryNotUsed has no field of its own and is always
        /// the negation. Setting true here makes IsInventoryNotUsed read false, and both bindings
        /// must refresh.
        /// </summary>
        public bool IsInventoryUsed { get { return isInventoryUsed; } set { isInventoryUsed = value; OnPropertyChanged("IsInventoryUsed"); OnPropertyChanged("IsInventoryNotUsed"); } }
        /// <summary>
        /// Writes through IsInventoryUsed. For example, setting true stores isInventoryUsed = false
        /// and raises both notices.
        /// </summary>
        public bool IsInventoryNotUsed { get { return !isInventoryUsed; } set { IsInventoryUsed = !value; } }
        public string DlvryTankId { get { return dlvryTankId; } set { dlvryTankId = value; OnPropertyChanged("DlvryTankId"); } }
        public string DeliveryStartDate { get { return deliveryStartDate; } set { deliveryStartDate = value; OnPropertyChanged("DeliveryStartDate"); } }
        public string DeliveryEndDate { get { return deliveryEndDate; } set { deliveryEndDate = value; OnPropertyChanged("DeliveryEndDate"); } }
        public string Delivered { get { return delivered; } set { delivered = value; OnPropertyChanged("Delivered"); } }
        public string DeliveredNet { get { return deliveredNet; } set { deliveredNet = value; OnPropertyChanged("DeliveredNet"); } }
        public string DeliveredWater { get { return deliveredWater; } set { deliveredWater = value; OnPropertyChanged("DeliveredWater"); } }
        public string BOL { get { return bol; } set { bol = value; OnPropertyChanged("BOL"); } }
        /// <summary>
        /// Same pairing as the inventory flags: one field, with both names raised.
        /// </summary>
        public bool IsDeliveryUsed { get { return isDeliveryUsed; } set { isDeliveryUsed = value; OnPropertyChanged("IsDeliveryUsed"); OnPropertyChanged("IsDeliveryNotUsed"); } }
        public bool IsDeliveryNotUsed { get { return !isDeliveryUsed; } set { IsDeliveryUsed = !value; } }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Raises nothing while no handler is subscribed, for example before the form is bound.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
