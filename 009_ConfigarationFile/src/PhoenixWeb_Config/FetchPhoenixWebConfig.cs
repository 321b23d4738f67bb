using System;
using PhoenixNextGen3;

namespace PhoenixWeb_Config
{
    /// <summary>
    /// Class to fetch the database connection information from the config file of the PhoenixSQL application
    /// </summary>
    class FetchPhoenixWebConfig
    {
        /// <summary>
        /// Property to store the Connection string
        /// </summary>
        private static string sDbInfo;

        /// <summary>
        /// Property to store the Database Server Name
        /// </summary>
        private static string sDatabaseServer;

        /// <summary>
        /// property to store the Database Name
        /// </summary>
        private static string sDatabaseName;

        /// <summary>
        /// property to store the DB UserID
        /// </summary>
        private static string sUserID;

        /// <summary>
        /// property to store the DB password
        /// </summary>
        private static string sPassword;
        /// <summary>
        /// Returns Phoenix SQL connection string
        /// </summary>
        public static string GetPhoenixSqlConnectionString()
        {
            // Any failure below leaves the caller with an empty string rather than an exception.
            string strReturnValue;

            try
            {
                //Create new instance
                RegistryHandler objRegistryHandler = new RegistryHandler();

                //Fetch the Installed path for Phoenix SQL
                string strPath = objRegistryHandler.ReadKeyValue("Path");

                //Installed folder of the config file
                string strPhoenixSqlFile = strPath;

                //Check whether Web Config file exists at the specified location
                if (System.IO.File.Exists(strPhoenixSqlFile + "\\PhoenixSQL.exe.config"))
                {
                    //Prepare XML Document
                    System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                    // With no resolver, loading will not fetch external DTDs or entities
                    // referenced by the config file.
                    xmldoc.XmlResolver = null;
                    //Load Config file 
                    xmldoc.Load(strPhoenixSqlFile + "\\PhoenixSQL.exe.config");

                    //Fetch connection string
                    System.Xml.XmlNode nodeDbString;
                    // The path expects appSettings inside a location element. If a key is absent,
                    // SelectSingleNode returns null, the next line throws, and the method returns
                    // an empty string.
                    nodeDbString = xmldoc.SelectSingleNode("configuration/location/appSettings/add[@key='ConnectionString']");
                    // The value is kept in a static field. If it is non-empty, it is decrypted and
                    // must split on ';' into at least four parts, each read after its first '='.
                    // Fewer parts throw and give an empty result.
                    sDbInfo = nodeDbString.Attributes["value"].Value.ToString();

                    //Fetch Database Server Name
                    System.Xml.XmlNode nodeDbServer;
                    nodeDbServer = xmldoc.SelectSingleNode("configuration/location/appSettings/add[@key='DatabaseServer']");
                    sDatabaseServer = nodeDbServer.Attributes["value"].Value.ToString();

                    //Fetch Database Name
                    System.Xml.XmlNode nodeDbName;
                    nodeDbName = xmldoc.SelectSingleNode("configuration/location/appSettings/add[@key='DatabaseName']");
                    sDatabaseName = nodeDbName.Attributes["value"].Value.ToString();

                    //Fetch DB UserID
                    System.Xml.XmlNode nodeUserID;
                    nodeUserID = xmldoc.SelectSingleNode("configuration/location/appSettings/add[@key='UserId']");
                    sUserID = nodeUserID.Attributes["value"].Value.ToString();

                    //Fetch DB Password
                    System.Xml.XmlNode nodePassword;
                    nodePassword = xmldoc.SelectSingleNode("configuration/location/appSettings/add[@key='Password']");
                    sPassword = nodePassword.Attributes["value"].Value.ToString();

                }

                //If Connection String is not null or empty
                if (sDbInfo != string.Empty && sDbInfo != null)
                {
                    //Decrypt connection string before returning.
                    sDbInfo = TimeService.Security.Decrypt(sDbInfo);

                    //Split the retrieved connection string to the array with key value pair. (Ex.. Data Source= ...)
                    String[] sSplitDBInfo = sDbInfo.Split(';');

                    //Taking DataSource from the array
                    String dataSource = sSplitDBInfo[0].Substring((sSplitDBInfo[0].IndexOf("=") + 1), (sSplitDBInfo[0].Length - (sSplitDBInfo[0].IndexOf("=") + 1)));
                    //Taking initialCatalog from the array
                    String initialCatalog = sSplitDBInfo[1].Substring((sSplitDBInfo[1].IndexOf("=") + 1), (sSplitDBInfo[1].Length - (sSplitDBInfo[1].IndexOf("=") + 1)));                    
                    //Taking userID from the array
                    String userID = sSplitDBInfo[2].Substring((sSplitDBInfo[2].IndexOf("=") + 1), (sSplitDBInfo[2].Length - (sSplitDBInfo[2].IndexOf("=") + 1)));
                    //Taking password from the array
                    String password = sSplitDBInfo[3].Substring((sSplitDBInfo[3].IndexOf("=") + 1), (sSplitDBInfo[3].Length - (sSplitDBInfo[3].IndexOf("=") + 1)));
                    // Building the DB connection string from the individual Config file settings
                    sDbInfo = "Data Source=" + sDatabaseServer + ";Initial Catalog=" + sDatabaseName + ";User ID=" + sUserID + ";pwd=" + sPassword + ";Connect Timeout=60";

                }
                // Returning the Connection String
                strReturnValue = sDbInfo;
            }
            catch (Exception)
            {
                // Parsing or decryption errors all end here, so callers must treat an empty string
                // as a failure.
                strReturnValue = string.Empty;
            }
            // When the config file is missing, the static fields keep whatever an earlier call
            // left. On a first call that means null, not an empty string.
            return strReturnValue;
        }
    }
}
