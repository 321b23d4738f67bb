/*
 * Holds the values a license-activation form edits: a serial number, customer contact and address
 * details, two security questions with their IDs and answers, an offline serial number, a MAC
 * address, several free-text strings and some boolean flags. Bound views hear about each change
 * through INotifyPropertyChanged. Every setter stores the new value first and then raises
 * PropertyChanged with the property's name, so a handler that reads the property sees the updated
 * value. Only SerialNo transforms its input, removing every non-numeric character before storing
 * it. All other setters store what they are given, and none compares old and new values.
 */
using System;
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    class LicenseActivationModel : INotifyPropertyChanged
    {
        #region PrivateMembers

        /// <summary>
        /// All string fields start as null, so a view bound before any assignment reads null.
        /// </summary>
        private string serialno = null;
        private string firstname = null;
        private string lastname = null;
        private string companyName = null;
        private string email = null;
        private string address1 = null;
        private string address2 = null;
        private string phone = null;
        private string mobile = null;
        private string fax = null;
        private string city = null;
        private string state = null;
        private string zip = null;
        private string country = null;
        private string countryID = null;
        private string securityQ1 = null;
        private string securityQ1ID = null;
        private string sQ1Answer = null;
        private string securityQ2 = null;
        private string securityQ2ID = null;
        private string sQ2Answer = null;
        private string offlineSerialNo = null;
        private string macAddress = null;
        private string decryptedString = null;
        private string onlineText = null;
        private string offlineText = null;
        private string onlineNote = null;
        /// <summary>
        /// The boolean fields have no initializer and so start as false until a setter runs.
        /// </summary>
        private bool isTechSupport;
        private bool isTechSupportEnabled;
        private bool isSupportMaintenance;
        private bool isSupportMaintenanceEnabled;
        private bool isControlsEnable;
        /// <summary>
        /// activateContent has no explicit initializer but, as a reference field, also starts as
        /// null.
        /// </summary>
        private string activateContent;
        #endregion PrivateMembers

        //Field for INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        //Event call
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null and the method returns without doing
            // anything. Otherwise every attached handler receives this object and the given name.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region PublicProperties
        public string ActivateContent
        {
            get { return activateContent; }
            set 
            {
                activateContent = value;
                // The string passed to OnPropertyChanged must match the property name exactly,
                // because bindings look the property up by that name. A mismatch leaves a bound
                // view showing the old value.
                OnPropertyChanged("ActivateContent");
            }
        }

        public string SerialNo
        {
            get { return serialno; }
            set
            {
                char[] dataArray;
                // ToCharArray is called on value directly, so callers must not assign null. A null
                // value would throw NullReferenceException before anything is stored.
                dataArray = value.ToCharArray();
                // The loop walks a snapshot of the original characters while value is rebuilt.
                // Each Replace removes all occurrences of that character at once, so later
                // duplicates find nothing left and change nothing. For example, "12-34 A5" loses
                // '-', ' ' and 'A' and becomes "12345".
                foreach(char data in dataArray)
                {
                    // char.IsNumber accepts any Unicode number category, not only 0–9, so
                    // characters such as '²' or Roman-numeral letters pass the filter and are
                    // kept.
                    if (!char.IsNumber(data))
                    {
                        value = value.Replace(data.ToString(), "");
                    }
                }
                // An input with no numeric characters at all is stored as an empty string, and the
                // change notification is still raised.
                serialno = value;
                // The notification follows the store of the filtered string, so listeners see only
                // the digits-only value and never the raw input.
                OnPropertyChanged("SerialNo");
            }
        }

        public string FirstName
        {
            get { return firstname; }
            set
            {
                firstname = value;
                OnPropertyChanged("FirstName");
            }
        }

        public string LastName
        {
            get { return lastname; }
            set
            {
                lastname = value;
                OnPropertyChanged("LastName");
            }
        }

        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        public string Address1
        {
            get { return address1; }
            set
            {
                address1 = value;
                OnPropertyChanged("Address1");
            }
        }

        public string Address2
        {
            get { return address2; }
            set
            {
                address2 = value;
                OnPropertyChanged("Address2");
            }
        }

        public string Phone
        {
            get { return phone; }
            set
            {
                phone = value;
                OnPropertyChanged("Phone");
            }
        }

        public string Mobile
        {
            get { return mobile; }
            set
            {
                mobile = value;
                OnPropertyChanged("Mobile");
            }
        }

        public string Fax
        {
            get { return fax; }
            set
            {
                fax = value;
                OnPropertyChanged("Fax");
            }
        }

        public string City
        {
            get { return city; }
            set
            {
                city = value;
                OnPropertyChanged("City");
            }
        }

        public string State
        {
            get { return state; }
            set
            {
                state = value;
                OnPropertyChanged("State");
            }
        }

        public string Zip
        {
            get { return zip; }
            set
            {
                zip = value;
                OnPropertyChanged("Zip");
            }
        }

        public string Country
        {
            get { return country; }
            set
            {
                country = value;
                OnPropertyChanged("Country");
            }
        }

        public string CountryID
        {
            get { return countryID; }
            set
            {
                countryID = value;
                OnPropertyChanged("CountryID");
            }
        }

        public string SecurityQ1
        {
            get { return securityQ1; }
            set
            {
                securityQ1 = value;
                OnPropertyChanged("SecurityQ1");
            }
        }

        public string SecurityQ1ID
        {
            get { return securityQ1ID; }
            set
            {
                securityQ1ID = value;
                OnPropertyChanged("SecurityQ1ID");
            }
        }

        public string SQ1Answer
        {
            get { return sQ1Answer; }
            set
            {
                sQ1Answer = value;
                OnPropertyChanged("SQ1Answer");
            }
        }

        public string SecurityQ2
        {
            get { return securityQ2; }
            set
            {
                securityQ2 = value;
                OnPropertyChanged("SecurityQ2");
            }
        }

        public string SecurityQ2ID
        {
            get { return securityQ2ID; }
            set
            {
                securityQ2ID = value;
                OnPropertyChanged("SecurityQ2ID");
            }
        }
       
        public string SQ2Answer
        {
            get { return sQ2Answer; }
            set
            {
                sQ2Answer = value;
                OnPropertyChanged("SQ2Answer");
            }
        }

        /// <summary>
        /// Unlike SerialNo, this setter stores the value as given, with no digit filtering.
        /// </summary>
        public string OfflineSerialNo
        {
            get { return offlineSerialNo; }
            set
            {
                offlineSerialNo = value;
                OnPropertyChanged("OfflineSerialNo");
            }
        }

        public string MacAddress
        {
            get { return macAddress; }
            set
            {
                macAddress = value;
                OnPropertyChanged("MacAddress");
            }
        }

        public string OnlineText
        {
            get { return onlineText; }
            set
            {
                onlineText = value;
                OnPropertyChanged("OnlineText");
            }
        }

        /// <summary>
        /// The notification name "OffLineText" matches this property's spelling with a capital L,
        /// not the offlineText field, so bindings must use this spelling.
        /// </summary>
        public string OffLineText
        {
            get { return offlineText; }
            set
            {
                offlineText = value;
                OnPropertyChanged("OffLineText");
            }
        }

        public string OnlineNote
        {
            get { return onlineNote; }
            set
            {
                onlineNote = value;
                OnPropertyChanged("OnlineNote");
            }
        }

        /// <summary>
        /// The value is stored as supplied; nothing in this class decrypts or produces it.
        /// </summary>
        public string DecryptedString
        {
            get { return decryptedString; }
            set
            {
                decryptedString = value;
                OnPropertyChanged("DecryptedString");
            }
        }

        /// <summary>
        /// IsTechSupport and IsTechSupportEnabled are separate fields, and setting one never
        /// changes the other. The same holds for the support-maintenance pair below.
        /// </summary>
        public bool IsTechSupport
        {
            get { return isTechSupport; }
            set
            {
                isTechSupport = value;
                OnPropertyChanged("IsTechSupport");
            }
        }

        public bool IsTechSupportEnabled
        {
            get { return isTechSupportEnabled; }
            set
            {
                isTechSupportEnabled = value;
                OnPropertyChanged("IsTechSupportEnabled");
            }
        }

        public bool IsSupportMaintenance
        {
            get { return isSupportMaintenance; }
            set
            {
                isSupportMaintenance = value;
                OnPropertyChanged("IsSupportMaintenance");
            }
        }

        public bool IsSupportMaintenanceEnabled
        {
            get { return isSupportMaintenanceEnabled; }
            set
            {
                isSupportMaintenanceEnabled = value;
                OnPropertyChanged("IsSupportMaintenanceEnabled");
            }
        }

        /// <summary>
        /// Like every setter here, this raises PropertyChanged even when the new value equals the
        /// old one.
        /// </summary>
        public bool IsControlsEnable
        {
            get { return isControlsEnable; }
            set
            {
                isControlsEnable = value;
                OnPropertyChanged("IsControlsEnable");
            }
        }


        #endregion PublicProperties
    }
}
