using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace PhoenixSQL
{
    /// <summary>
    /// How a logged exception showed to the user; the scheduler screen logs the ones it hides.
    /// </summary>
    public enum Category
    {
        Hidden = 8
    }

    /// <summary>
    /// The layer an exception was caught in; the system settings screen logs its view model's.
    /// </summary>
    public enum ExceptionType
    {
        ViewModel = 2
    }

    /// <summary>
    /// How grave a logged exception is; the Sites module logs its tab changes as critical.
    /// </summary>
    public enum LogPriority
    {
        CRITICAL = 1
    }

    /// <summary>
    /// Appends the exceptions the screens catch to ExceptionLog.xml in the LogFile folder (the
    /// application's folder when the setting is missing), one Exception element each with the
    /// time, class, method, level, message and stack trace. Logging never throws.
    /// </summary>
    public static class ExceptionLogging
    {
        public static class Severity
        {
            public enum Enum
            {
                ERROR = 1
            }
        }

        private static readonly object oLock = new object();

        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, Category category)
        {
            SaveExceptionToLogXML(ex, sClassName, sMethodName, (int)category);
        }

        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, ExceptionType type)
        {
            SaveExceptionToLogXML(ex, sClassName, sMethodName, (int)type);
        }

        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName)
        {
            SaveExceptionToLogXML(ex, sClassName, sMethodName, 0);
        }

        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, int iLevel)
        {
            try
            {
                string sFolder = ConfigurationManager.AppSettings["LogFile"] ?? AppDomain.CurrentDomain.BaseDirectory;
                Directory.CreateDirectory(sFolder);
                string sPath = Path.Combine(sFolder, "ExceptionLog.xml");
                lock (oLock)
                {
                    XmlDocument doc = new XmlDocument();
                    if (File.Exists(sPath))
                        doc.Load(sPath);
                    else
                        doc.AppendChild(doc.CreateElement("Exceptions"));
                    XmlElement xException = doc.CreateElement("Exception");
                    xException.SetAttribute("Time", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff"));
                    xException.SetAttribute("Class", sClassName);
                    xException.SetAttribute("Method", sMethodName);
                    xException.SetAttribute("Level", iLevel.ToString());
                    xException.AppendChild(doc.CreateElement("Message")).InnerText = ex.Message;
                    xException.AppendChild(doc.CreateElement("StackTrace")).InnerText = ex.StackTrace ?? String.Empty;
                    doc.DocumentElement.AppendChild(xException);
                    doc.Save(sPath);
                }
            }
            catch (Exception)
            {
                // Logging an exception must not raise another one in the caller's catch block.
            }
        }
    }
}

namespace PhoenixSQL.Common
{
    /// <summary>
    /// The same exception log under the name some view models call it by (Common.ExceptionLogging).
    /// </summary>
    public static class ExceptionLogging
    {
        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, int iLevel)
        {
            global::PhoenixSQL.ExceptionLogging.SaveExceptionToLogXML(ex, sClassName, sMethodName, iLevel);
        }
    }
}
