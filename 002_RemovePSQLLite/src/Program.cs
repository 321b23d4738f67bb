/*
 * Reads an application's install path from the machine-wide App Paths registry key, trims it back
 * to a parent folder, reads a directory path from a text file kept there, and deletes that
 * directory with everything in it. Any exception ends the program quietly.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace RemovePSQLLite
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                var key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\PhoenixSQL Lite");

                if (key != null)
                {
                    // If the value is absent, GetValue returns null and the ToString call below
                    // throws, which the catch swallows.
                    var phoenixSqlValue = key.GetValue("Path");
                    var fullPath = phoenixSqlValue.ToString();
                    int charLocation = fullPath.IndexOf("PhoenixSQLLiteApplication");
                    // Each cut keeps the text before the first occurrence of its marker; a missing
                    // marker gives -1, and Substring then throws.
                    fullPath = fullPath.Substring(0, charLocation);

                    charLocation = fullPath.IndexOf("PhoenixSQL Lite");
                    fullPath = fullPath.Substring(0, charLocation);

                    charLocation = fullPath.IndexOf("SYVELOR Fuel Management Systems");
                    fullPath = fullPath.Substring(0, charLocation);

                    string txtFile = fullPath + "\\PhoenixSQLLitePath.txt";
                    string txtFileContents = string.Empty;

                    using (StreamReader sr = new StreamReader(txtFile))
                    {
                        txtFileContents = sr.ReadToEnd();
                    }

                    // The recursive delete targets whatever path the file's entire text names.
                    Directory.Delete(txtFileContents, true);
                }
            }
            catch (Exception)
            {
                // Just supress the exception and continue because at this point
                // it doesn't matter.
            }
        }
    }
}
