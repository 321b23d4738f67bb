using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Input;
using System.Xml;
using PhoenixSQL.Commands;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model of the configuration tool: the settings of this program's config
    /// (PhoenixSQL.exe.config: the Phoenix Lite tab) and of the service engine's config
    /// (TimerService.exe.config: e-mail, logs, export and backup paths, timeouts, printer), and the
    /// database both connect to. Submit writes them back to the two files.
    /// </summary>
    class ConfigToolDetailsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The first group of fields the view's validation found in error: "1" the host address,
        /// "2" the e-mail fields, "3" the SMTP host; empty when none.
        /// </summary>
        public static string sErrorFromValidation_1 = "", sErrorFromValidation_2 = "", sErrorFromValidation_3 = "";
        public static bool isConfigToolValidationsFailed = false, isConfigToolDetailsSaved = true;

        public delegate bool dlgValidateView();
        public dlgValidateView ValidateView;

        private DelegateCommand submitCommand;
        private DelegateCommand cancelCommand;
        private string serverName, databaseName, login, password;

        /// <summary>
        /// The config files of this program and of the service engine: the engine's is the file
        /// the appSettings key ServiceEngineConfig names, TimerService.exe.config beside this
        /// program when it names none.
        /// </summary>
        public ConfigToolDetailsViewModel()
            : this(Assembly.GetExecutingAssembly().Location.Replace("PhoenixSQL.exe", "PhoenixSQL.exe.config"),
                   ConfigurationManager.AppSettings["ServiceEngineConfig"]
                   ?? Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TimerService.exe.config"))
        {
        }

        public ConfigToolDetailsViewModel(string sAppConfigPath, string sEngineConfigPath)
        {
            AppSettings = new ConfigFileSettings(sAppConfigPath);
            EngineSettings = new ConfigFileSettings(sEngineConfigPath);
            LoadData();
        }

        #region Properties
        /// <summary>This program's settings by key (HOST, PrinterName, LogFile).</summary>
        public ConfigFileSettings AppSettings { get; private set; }

        /// <summary>The service engine's settings by key (HOST, FROM, TO, CC, BCC, SUB, BODY, LogFile, ExportFile, DBBackUpPath, PrinterName, the timeouts).</summary>
        public ConfigFileSettings EngineSettings { get; private set; }

        public string ServerName { get { return serverName; } set { serverName = value; Changed("ServerName"); } }
        public string DatabaseName { get { return databaseName; } set { databaseName = value; Changed("DatabaseName"); } }
        public string Login { get { return login; } set { login = value; Changed("Login"); } }
        public string Password { get { return password; } set { password = value; Changed("Password"); } }

        public ICommand SubmitCommand
        {
            get
            {
                if (submitCommand == null)
                {
                    submitCommand = new DelegateCommand(SubmitCommandExecuted);
                }
                return submitCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new DelegateCommand(CancelCommandExecuted);
                }
                return cancelCommand;
            }
        }
        #endregion

        /// <summary>
        /// Validates the view, then writes every setting to its config file: the database
        /// credentials as the encrypted ConnectionString of both files.
        /// </summary>
        public void SubmitCommandExecuted()
        {
            try
            {
                if (ValidateView != null && !ValidateView())
                {
                    isConfigToolValidationsFailed = true;
                    isConfigToolDetailsSaved = false;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                SaveData();
                isConfigToolValidationsFailed = false;
                isConfigToolDetailsSaved = true;
                System.Windows.Forms.MessageBox.Show(Properties.Resources.SavedRecord, Properties.Resources.ConfPhoenixSQLLite,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ConfigToolDetailsViewModel", "SubmitCommandExecuted()", 11);
            }
        }

        /// <summary>
        /// Drops the changes: every field shows the config files' values again.
        /// </summary>
        private void CancelCommandExecuted()
        {
            try
            {
                LoadData();
                isConfigToolDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ConfigToolDetailsViewModel", "CancelCommandExecuted()", 11);
            }
        }

        /// <summary>
        /// Writes both files. The credentials go back into the engine's connection string, which
        /// keeps its other parts, and this program's gets the same one.
        /// </summary>
        internal void SaveData()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(TimeService.Security.Decrypt(EngineSettings["ConnectionString"] ?? String.Empty));
            builder.DataSource = ServerName ?? String.Empty;
            builder.InitialCatalog = DatabaseName ?? String.Empty;
            builder.UserID = Login ?? String.Empty;
            builder.Password = Password ?? String.Empty;
            string sConnectionString = TimeService.Security.Encrypt(builder.ConnectionString);
            EngineSettings["ConnectionString"] = sConnectionString;
            AppSettings["ConnectionString"] = sConnectionString;
            EngineSettings.Save();
            AppSettings.Save();
        }

        private void LoadData()
        {
            AppSettings.Load();
            EngineSettings.Load();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            try
            {
                builder.ConnectionString = TimeService.Security.Decrypt(EngineSettings["ConnectionString"] ?? String.Empty);
            }
            catch (ArgumentException)
            {
                // A connection string that does not read leaves the credential fields empty.
            }
            ServerName = builder.DataSource;
            DatabaseName = builder.InitialCatalog;
            Login = builder.UserID;
            Password = builder.Password;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Changed(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The appSettings of one config file, read and written as XML at
    /// configuration/location/appSettings/add[@key] (the form the program's configs have), by key;
    /// the screen binds each field to its key ([HOST]). A key the file lacks reads as null and is
    /// added when it is set.
    /// </summary>
    class ConfigFileSettings : INotifyPropertyChanged
    {
        private readonly string sPath;
        private XmlDocument doc = new XmlDocument();

        public ConfigFileSettings(string sConfigPath)
        {
            sPath = sConfigPath;
        }

        public string Path { get { return sPath; } }

        public string this[string sKey]
        {
            get
            {
                XmlElement add = (XmlElement)doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + sKey + "']");
                return add == null ? null : add.GetAttribute("value");
            }
            set
            {
                XmlElement add = (XmlElement)doc.SelectSingleNode("configuration/location/appSettings/add[@key='" + sKey + "']");
                if (add == null)
                {
                    XmlElement appSettings = (XmlElement)doc.SelectSingleNode("configuration/location/appSettings");
                    if (appSettings == null)
                    {
                        return;
                    }
                    add = (XmlElement)appSettings.AppendChild(doc.CreateElement("add"));
                    add.SetAttribute("key", sKey);
                }
                add.SetAttribute("value", value ?? String.Empty);
                ConfigToolDetailsViewModel.isConfigToolDetailsSaved = false;
                Changed("Item[]");
            }
        }

        /// <summary>
        /// Reads the file; a file that is not there gives no settings.
        /// </summary>
        public void Load()
        {
            doc = new XmlDocument();
            doc.XmlResolver = null;
            if (File.Exists(sPath))
            {
                doc.Load(sPath);
            }
            Changed("Item[]");
        }

        public void Save()
        {
            if (doc.DocumentElement != null)
            {
                doc.Save(sPath);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Changed(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
