/*
 * Appends caught exceptions to an XML log file, tagging each entry with the calling class, method
 * and a source text. The three public overloads differ only in how they build that source text,
 * and all of them pass it to WriteException. WriteException loads the whole file, appends one
 * element and saves the file back, under a process-wide lock. Any failure inside it is swallowed.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace ServiceEngine
{
    /// <summary>
    /// Which part of the suite logged an exception.
    /// </summary>
    public enum ThreadProcess
    {
        ServiceEngine
    }

    /// <summary>
    /// Appends caught exceptions to ExceptionLog.xml in the LogFile folder, one Exception element
    /// each with the time, class, method, source, message and stack trace.
    /// </summary>
    public static class ExceptionLogging
    {
        public enum LogType
        {
            CreateXML
        }

        private static readonly object oLock = new object();

        /// <summary>
        /// The source text is "Level " plus the number, so iLevel 2 gives "Level 2".
        /// </summary>
        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, int iLevel)
        {
            WriteException(ex, sClassName, sMethodName, "Level " + iLevel);
        }

        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, LogType logType)
        {
            WriteException(ex, sClassName, sMethodName, logType.ToString());
        }

        public static void SaveExceptionToLogXML(Exception ex, string sClassName, string sMethodName, ThreadProcess process)
        {
            WriteException(ex, sClassName, sMethodName, process.ToString());
        }

        private static void WriteException(Exception ex, string sClassName, string sMethodName, string sSource)
        {
            try
            {
                // If the LogFile setting is missing, ToString throws here; the catch below
                // swallows it, so nothing is logged.
                string sPath = Path.Combine(ConfigurationManager.AppSettings["LogFile"].ToString(), "ExceptionLog.xml");
                // Each call reads, changes and rewrites the same file, so two threads running at
                // once could drop each other's entry.
                lock (oLock)
                {
                    XmlDocument doc = new XmlDocument();
                    // The whole file is read and rewritten on every call. A file that is not valid
                    // XML makes Load throw, and the entry is skipped.
                    if (File.Exists(sPath))
                        doc.Load(sPath);
                    else
                        doc.AppendChild(doc.CreateElement("Exceptions"));
                    XmlElement xException = doc.CreateElement("Exception");
                    // Local time with month first, a 24-hour clock and milliseconds.
                    xException.SetAttribute("Time", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff"));
                    xException.SetAttribute("Class", sClassName);
                    xException.SetAttribute("Method", sMethodName);
                    xException.SetAttribute("Source", sSource);
                    xException.AppendChild(doc.CreateElement("Message")).InnerText = ex.Message;
                    // StackTrace is null for an exception that was created but never thrown, so an
                    // empty element is written instead.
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
