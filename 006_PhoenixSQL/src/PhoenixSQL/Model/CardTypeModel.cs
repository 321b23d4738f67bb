/*
 * Holds two strings, CrdType and CrdTypeID, and raises PropertyChanged on every assignment so
 * bound views refresh; the setters never compare old and new values, so assigning the same value
 * still notifies.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    class CardTypeModel : INotifyPropertyChanged
    {
        #region property
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised while no handler has subscribed.
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string card_type;
        public string CrdType
        {
            get { return card_type; }
            set
            {
                card_type = value;
                OnPropertyChanged("CrdType");
            }
        }

        private string card_typeID;
        public string CrdTypeID
        {
            get { return card_typeID; }
            set
            {
                card_typeID = value;
                OnPropertyChanged("CrdTypeID");
            }
        }

        #endregion
    }
}
