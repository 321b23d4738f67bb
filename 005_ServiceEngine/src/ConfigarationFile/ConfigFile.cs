using System;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace ConfigarationFile
{

    class ConfigFile
    {
        private static string value;
        public ConfigFile()
        {
        }
        public static string GetTrailDays()
        {
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                string appConfigPath = configuration.FilePath;

                XmlDocument xmlDoc = new XmlDocument();

                if (File.Exists(appConfigPath))
                {
                    //Create xml document and load the app config file
                    xmlDoc.Load(appConfigPath);

                    //Get the root data node
                    XmlElement rootElement = xmlDoc.DocumentElement;

                    //Create a dictionary to be used to parse against app config keys

                    Dictionary<string, Object> environmentConfiguration = new
                        Dictionary<string, Object>();

                    //Get the app settings child node
                    XmlNode elem = rootElement["location"];
                    XmlNode appSettingsElement = elem["appSettings"];
                    foreach (XmlNode childNode in appSettingsElement.ChildNodes)
                    {
                        if (null != childNode.Attributes)
                        {
                            // set the key and value for the app setting node
                            string sKeyText = childNode.Attributes.GetNamedItem("key").Value;
                            value = childNode.Attributes.GetNamedItem("value").Value;

                            //If the dictionary has a key matching with app settings
                            //key then set the value, this is a update operation
                            if ((true == environmentConfiguration.ContainsKey(sKeyText)) && (value != environmentConfiguration[sKeyText].ToString()))
                            {
                                childNode.Attributes.GetNamedItem("value").Value = environmentConfiguration[sKeyText].ToString();
                                xmlDoc.Save(appConfigPath);
                            }
                            if (TimeService.Security.Decrypt("") == "TrailDays")
                            {
                                break;
                            }
                        }
                    }
                    return value;
                }
                else
                {
                    throw new Exception("Could not find the config file.");
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
