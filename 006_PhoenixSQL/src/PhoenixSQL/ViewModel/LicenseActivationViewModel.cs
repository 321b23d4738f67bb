#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Web.Services.Protocols;
using System.Windows;
using System.Windows.Input;

using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.LicenseServer;
using PhoenixSQL.Model;

#endregion

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// Backs the licence activation screens: the ActivateSerialNumber window and the Activation tab
    /// of the Config Tool. Online activation sends the serial number and the registration to the
    /// licence web service (Properties.Settings PhoenixSQL_LicenseServer_Service), which answers or
    /// refuses; offline activation takes the activation data pasted from the offline activation page.
    /// Nothing here activates a licence by itself.
    /// </summary>
    class LicenseActivationViewModel : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// The view pushes its bindings through these before an activation, so that the fields'
        /// validation rules run; the activation goes on only when they return true.
        /// </summary>
        public delegate bool dlgValidateView();
        public delegate bool dlgValidateViewOffine();
        public dlgValidateView ValidateView;
        public dlgValidateViewOffine ValidateViewOffline;

        private const string sSelect = "<--Select-->";
        private LicenseActivationModel licenseActivationModel;
        private List<LicenseActivationModel> securityQuestions1 = new List<LicenseActivationModel>();
        private List<LicenseActivationModel> securityQuestions2 = new List<LicenseActivationModel>();
        private LicenseActivationModel selectedSecurityQuestion1;
        private LicenseActivationModel selectedSecurityQuestion2;
        private DelegateCommand searchCommand;
        private DelegateCommand onlineActivateCommand;
        private DelegateCommand offlineActivateCommand;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// sMode is "Online" or "Offline". The online form gets its security questions from the
        /// database; the offline form shows this system's MAC address to copy to the offline page.
        /// </summary>
        public LicenseActivationViewModel(string sMode)
        {
            LicenseActivationModel = new LicenseActivationModel();
            LicenseActivationModel.ActivateContent = Publicvalues.IsLicenseActivated ? "Update" : "Activate";
            LicenseActivationModel.IsControlsEnable = true;
            try
            {
                if (sMode == "Online")
                {
                    LicenseActivationModel.OnlineNote = GetOnlineNote();
                    LoadSecurityQuestions();
                }
                else
                {
                    LicenseActivationModel.MacAddress = GetMacAddress();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "LicenseActivationViewModel", "LicenseActivationViewModel()", 8);
            }
        }

        #endregion Constructor

        #region Properties

        public LicenseActivationModel LicenseActivationModel
        {
            get { return licenseActivationModel; }
            set
            {
                licenseActivationModel = value;
                InvokePropertyChanged("LicenseActivationModel");
            }
        }

        public List<LicenseActivationModel> SecurityQuestions1
        {
            get { return securityQuestions1; }
        }

        public List<LicenseActivationModel> SecurityQuestions2
        {
            get { return securityQuestions2; }
        }

        public LicenseActivationModel SelectedSecurityQuestion1
        {
            get { return selectedSecurityQuestion1; }
            set
            {
                selectedSecurityQuestion1 = value;
                if (value != null)
                {
                    LicenseActivationModel.SecurityQ1 = value.SecurityQ1;
                    LicenseActivationModel.SecurityQ1ID = value.SecurityQ1ID;
                }
                InvokePropertyChanged("SelectedSecurityQuestion1");
            }
        }

        public LicenseActivationModel SelectedSecurityQuestion2
        {
            get { return selectedSecurityQuestion2; }
            set
            {
                selectedSecurityQuestion2 = value;
                if (value != null)
                {
                    LicenseActivationModel.SecurityQ2 = value.SecurityQ2;
                    LicenseActivationModel.SecurityQ2ID = value.SecurityQ2ID;
                }
                InvokePropertyChanged("SelectedSecurityQuestion2");
            }
        }

        #endregion Properties

        #region Commands

        /// <summary>
        /// btnSearch: asks the licence server for the registration held for the serial number.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (searchCommand == null)
                {
                    searchCommand = new DelegateCommand(SearchExecuted);
                }
                return searchCommand;
            }
        }

        public ICommand OnlineActivateCommand
        {
            get
            {
                if (onlineActivateCommand == null)
                {
                    onlineActivateCommand = new DelegateCommand(OnlineActivateExecuted);
                }
                return onlineActivateCommand;
            }
        }

        public ICommand OfflineActivateCommand
        {
            get
            {
                if (offlineActivateCommand == null)
                {
                    offlineActivateCommand = new DelegateCommand(OfflineActivateExecuted);
                }
                return offlineActivateCommand;
            }
        }

        private void SearchExecuted()
        {
            if (IsBlank(LicenseActivationModel.SerialNo))
            {
                MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            CallLicenseServer(service => service.GetLicenseDetails(LicenseActivationModel.SerialNo));
        }

        /// <summary>
        /// The serial number, the registration fields, the first security question and its
        /// answer are required; the second question is optional.
        /// </summary>
        private void OnlineActivateExecuted()
        {
            LicenseActivationModel m = LicenseActivationModel;
            bool isValid = ValidateView == null || ValidateView();
            if (!isValid || IsBlank(m.SerialNo) || IsBlank(m.FirstName) || IsBlank(m.LastName) || IsBlank(m.CompanyName)
                || IsBlank(m.Email) || IsBlank(m.Phone) || IsBlank(m.State) || IsBlank(m.Zip)
                || IsBlank(m.SecurityQ1) || m.SecurityQ1 == sSelect || IsBlank(m.SQ1Answer))
            {
                MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            CallLicenseServer(service => service.ActivateLicense(m.SerialNo, m.FirstName, m.LastName, m.CompanyName, m.Email, m.Phone,
                m.State, m.Zip, m.SecurityQ1ID, m.SQ1Answer, m.SecurityQ2 == sSelect ? null : m.SecurityQ2ID, m.SQ2Answer, GetMacAddress()));
        }

        /// <summary>
        /// The activation data is issued by the licence server for this system. The means to check
        /// it (the issuer's key) is not part of this program, so no activation data is accepted.
        /// </summary>
        private void OfflineActivateExecuted()
        {
            bool isValid = ValidateViewOffline == null || ValidateViewOffline();
            if (!isValid || IsBlank(LicenseActivationModel.OffLineText))
            {
                MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            MessageBox.Show("The activation data could not be verified for this system. The license has not been activated.",
                Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        #endregion Commands

        #region Private Methods

        /// <summary>
        /// Shows the licence server's answer. A refusal comes back as a SOAP fault and is shown as
        /// the server gave it; a server that cannot be reached is reported and logged.
        /// </summary>
        private void CallLicenseServer(Func<Service, string> call)
        {
            try
            {
                using (Service objService = new Service())
                {
                    MessageBox.Show(call(objService), Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (SoapException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            catch (WebException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "LicenseActivationViewModel", "CallLicenseServer()", 8);
                MessageBox.Show("The license server could not be reached: " + ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Both question lists start with "&lt;--Select--&gt;", which the required-field check
        /// refuses, and is selected until the user picks a question.
        /// </summary>
        private void LoadSecurityQuestions()
        {
            securityQuestions1.Add(new LicenseActivationModel() { SecurityQ1 = sSelect, SecurityQ1ID = "0" });
            securityQuestions2.Add(new LicenseActivationModel() { SecurityQ2 = sSelect, SecurityQ2ID = "0" });
            DataSet ds = new Admin().GetSecurityQuestions();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                securityQuestions1.Add(new LicenseActivationModel() { SecurityQ1 = dr["Question"].ToString(), SecurityQ1ID = dr["ID"].ToString() });
                securityQuestions2.Add(new LicenseActivationModel() { SecurityQ2 = dr["Question"].ToString(), SecurityQ2ID = dr["ID"].ToString() });
            }
            SelectedSecurityQuestion1 = securityQuestions1.First();
            SelectedSecurityQuestion2 = securityQuestions2.First();
        }

        /// <summary>
        /// The support note of the online form, with the demo time left while no licence is
        /// activated.
        /// </summary>
        private static string GetOnlineNote()
        {
            string str = "NOTE : WHEN CONTACTING TECHNICAL SUPPORT (AT" + Environment.NewLine + "1-800-555-0199) THE SERIAL NUMBER, COMPANY" + Environment.NewLine + "NAME AND A CURRENT SUPPORT SUBSCRIPTION MUST" + Environment.NewLine + "BE VALIDATED TO OBTAIN SUPPORT. ";
            if (!Publicvalues.IsLicenseActivated)
            {
                str = str + Environment.NewLine + Environment.NewLine + "DEMO PERIOD REMAINING : " + Publicvalues.TimeRemaining + " " + (Publicvalues.Demotime ?? "days").ToUpper();
            }
            return str;
        }

        /// <summary>
        /// The MAC address of the first network adapter that is up, other than the loopback one.
        /// </summary>
        private static string GetMacAddress()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a != String.Empty) ?? String.Empty;
        }

        private static bool IsBlank(string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        #endregion Private Methods

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion PropertyChanged
    }
}
