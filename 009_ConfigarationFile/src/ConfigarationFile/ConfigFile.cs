using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using System.IO;
using System.Web;
using System.Net.Configuration;

namespace ConfigarationFile
{
    class ConfigFile
    {
        /// <summary>
        /// This field is shared by all three methods and overwritten for every node read. A
        /// method's result is whatever node was read last, and calls running at the same time can
        /// see each other's values.
        /// </summary>
        private static string value = String.Empty;
        /// <summary>
        /// Method to read the Time value from the config file
        /// </summary>
        public static string GetTime()
        {
            string result;
            try
            {
                // This is the path of this service's own exe configuration file, not the desktop
                // application's.
                string _ConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
                XmlDocument Doc = new XmlDocument();
                Doc.XmlResolver = null;

                if (!File.Exists(_ConfigPath))
                    throw new Exception("Could not find the config file.");
                Doc.Load(_ConfigPath);
                //Creating a Dictionary and our collection to update the config file
                Dictionary<string, object> configCollection = new Dictionary<string, object>();
                // Both the location and appSettings elements must exist. A missing one gives null
                // and a NullReferenceException, which becomes an empty result.
                XmlNodeList nl = Doc.DocumentElement["location"]["appSettings"].ChildNodes;

                //Going through the settings in the config file
                foreach (XmlNode node in nl)
                {
                    //Checking that the node has attributes
                    if (node.Attributes != null)
                    {
                        // Comment nodes have null Attributes and are skipped. An element without a
                        // key or value attribute throws here.
                        string key = node.Attributes.GetNamedItem("key").Value;
                        value = node.Attributes.GetNamedItem("value").Value;

                        if (configCollection.ContainsKey(key) && value != configCollection[key].ToString())
                        {
                            //Updating the collection with the data from the Dictionary
                            node.Attributes.GetNamedItem("value").Value = configCollection[key].ToString();
                            Doc.Save(_ConfigPath);
                        }
                        //Stopping once the required key is reached
                        if (TimeService.Security.Decrypt(key) == "Time")
                            break;
                    }
                }
                // Keys are stored encrypted, so the loop stops on the node whose decrypted key is
                // "Time". If no key matches, the last node's value is returned instead.
                result = value;
            }
            catch (Exception)
            {
                // GetTime reports failure as an empty string, unlike GetTrailDays, which rethrows.
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// This uses the same scan as GetTime but stops at the decrypted key "TrailDays". Callers
        /// must handle exceptions from a missing file, a missing element or a failed decrypt.
        /// </summary>
        public static string GetTrailDays()
        {
            try
            {
                string _ConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
                XmlDocument Doc = new XmlDocument();
                Doc.XmlResolver = null;

                if (!File.Exists(_ConfigPath))
                    throw new Exception("Could not find the config file.");
                Doc.Load(_ConfigPath);
                //Creating a Dictionary and our collection to update the config file
                Dictionary<string, object> configCollection = new Dictionary<string, object>();
                XmlNodeList nl = Doc.DocumentElement["location"]["appSettings"].ChildNodes;

                //Going through the settings in the config file
                foreach (XmlNode node in nl)
                {
                    //Checking that the node has attributes
                    if (node.Attributes != null)
                    {
                        string key = node.Attributes.GetNamedItem("key").Value;
                        value = node.Attributes.GetNamedItem("value").Value;

                        if (configCollection.ContainsKey(key) && value != configCollection[key].ToString())
                        {
                            //Updating the collection with the data from the Dictionary
                            node.Attributes.GetNamedItem("value").Value = configCollection[key].ToString();
                            Doc.Save(_ConfigPath);
                        }
                        //Stopping once the required key is reached
                        if (TimeService.Security.Decrypt(key) == "TrailDays")
                            break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // This is the static value from the last node read. Without a "TrailDays" key it is
            // the final node's value.
            return value;
        }

        public static void UpdateDate(string date)
        {
            // Every exception in this method is swallowed, so a failed update leaves the file
            // unchanged and gives the caller no signal.
            try
            {
                string _ConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
                XmlDocument Doc = new XmlDocument();
                Doc.XmlResolver = null;

                if (!File.Exists(_ConfigPath))
                    throw new Exception("Could not find the config file.");
                Doc.Load(_ConfigPath);
                XmlElement xmlelem = Doc.DocumentElement;
                //Creating a Dictionary and our collection to update the config file
                Dictionary<string, object> configCollection = new Dictionary<string, object>();
                // The whole document is rewritten on save, including any other edits made to it
                // since it was loaded here.
                XmlNodeList nl = xmlelem["location"]["appSettings"].ChildNodes;

                //Going through the settings in the config file
                foreach (XmlNode node in nl)
                {
                    //Checking that the node has attributes
                    if (node.Attributes != null)
                    {
                        string key = node.Attributes.GetNamedItem("key").Value;
                        value = node.Attributes.GetNamedItem("value").Value;

                        // This compares against the stored, already encrypted key text, so it does
                        // not go through Decrypt. The literal must exactly match the file's key
                        // attribute.
                        if (key == "xKvONLIzKedsUF9hvUSwxA==")
                        {
                            // The value is assumed to be the second attribute, after key. A
                            // different attribute order would overwrite the wrong one. The file is
                            // saved immediately, before the loop goes on to the "Time" check.
                            node.Attributes[1].Value = TimeService.Security.Encrypt(date);
                            Doc.Save(_ConfigPath);
                        }
                        //Stopping once the required key is reached
                        if (TimeService.Security.Decrypt(key) == "Time")
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
