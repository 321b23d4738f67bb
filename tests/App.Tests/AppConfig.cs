using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace App.Tests
{
    /// <summary>
    /// Gives this test run the application's setting ConnectionString as PhoenixSQL.exe.config holds
    /// it (encrypted, under configuration/location/appSettings), for the suite's database that
    /// stubs/SqlServer/db.sh start leaves: the login from .run/connection.txt, the stand-in's port
    /// from PHOENIX_SQL_PORT (default 14330).
    /// </summary>
    static class AppConfig
    {
        private static readonly object oLock = new object();

        /// <summary>Test classes run side by side: one at a time writes the config file.</summary>
        public static void UseSuiteDatabase()
        {
            lock (oLock)
            {
                WriteConnectionString();
            }
        }

        private static void WriteConnectionString()
        {
            string path = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XmlDocument doc = new XmlDocument();
            if (File.Exists(path))
                doc.Load(path);
            else
                doc.AppendChild(doc.CreateElement("configuration"));
            XmlElement location = (XmlElement)doc.SelectSingleNode("configuration/location") ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("location"));
            XmlElement appSettings = (XmlElement)location.SelectSingleNode("appSettings") ?? (XmlElement)location.AppendChild(doc.CreateElement("appSettings"));
            XmlElement add = (XmlElement)appSettings.SelectSingleNode("add[@key='ConnectionString']") ?? (XmlElement)appSettings.AppendChild(doc.CreateElement("add"));
            add.SetAttribute("key", "ConnectionString");
            add.SetAttribute("value", TimeService.Security.Encrypt(Database.Tests.Db.ConnectionString()));
            doc.Save(path);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
