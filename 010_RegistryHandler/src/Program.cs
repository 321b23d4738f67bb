/*
 * Reads an application's install path from its App Paths key under LocalMachine, trims it back to
 * the folder above the vendor folder, and copies the top-level files of the ServiceHandler and
 * RemoveHandler folders beside the working directory into that folder, overwriting. It also writes
 * the path up to the application folder into PhoenixSQLLitePath.txt there, and any exception ends
 * the program without output.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace RegistryHandler
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // OpenSubKey returns null when the key is absent, in which case nothing is copied
                // or written.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\PhoenixSQL Lite");

                if (regKey != null)
                {
                    //to read value from key (GetValue-method basically retrieves an object)
                    object k1 = regKey.GetValue("Path");
                    string K2 = k1.ToString();

                    string CurrentDIRPath = Directory.GetCurrentDirectory() + @"\ServiceHandler";
                    string applicationPath = k1.ToString();
                    //removing service path
                    int Seperator = applicationPath.IndexOf("PhoenixSQLLiteApplication");
                    // IndexOf gives -1 when a marker is missing, so Substring throws and the empty
                    // catch ends the run before any copy.
                    applicationPath = applicationPath.Substring(0, Seperator);
                    //removing Phoenix sql lite
                    Seperator = applicationPath.IndexOf("PhoenixSQL Lite");
                    // Each cut keeps only the text before the first match of its marker, so after
                    // the three cuts the path stops at the folder holding the vendor folder,
                    // trailing backslash included.
                    applicationPath = applicationPath.Substring(0, Seperator);
                    //removing vendor folder
                    Seperator = applicationPath.IndexOf("SYVELOR Fuel Management Systems");
                    applicationPath = applicationPath.Substring(0, Seperator);

                    string[] files = Directory.GetFiles(CurrentDIRPath);
                    foreach (string s in files)
                    {
                        // Swapping the source folder prefix for applicationPath keeps each file
                        // name, and true overwrites existing copies.
                        File.Copy(s, s.Replace(CurrentDIRPath, applicationPath), true);
                    }

                    string subPath = K2;
                    //removing application path
                    int indexSeperator = subPath.IndexOf("PhoenixSQLLiteApplication");
                    // This cut stops one level deeper than applicationPath, at the application
                    // folder itself.
                    subPath = subPath.Substring(0, indexSeperator);
                    string PhoenixAppPathFilePath = applicationPath + "\\" + "PhoenixSQLLitePath.txt";
                    // Both branches open the writer with append false, so the file ends holding
                    // only subPath.
                    if (!File.Exists(PhoenixAppPathFilePath))
                    {
                        // Create a file to write to.
                        File.Create(PhoenixAppPathFilePath).Close();
                        using (StreamWriter sw = new StreamWriter(PhoenixAppPathFilePath, false))
                        {
                            sw.Write(subPath);
                            sw.Close();
                        }
                    }
                    else if (File.Exists(PhoenixAppPathFilePath))
                    {
                        using (StreamWriter sw = new StreamWriter(PhoenixAppPathFilePath, false))
                        {
                            sw.Write(subPath);
                            sw.Close();
                        }
                    }

                    string RemoveHandlerDIRPath = Directory.GetCurrentDirectory() + @"\RemoveHandler";
                    string[] removeHandlerFiles = Directory.GetFiles(RemoveHandlerDIRPath);
                    foreach (string s in removeHandlerFiles)
                    {
                        // Same prefix swap as the ServiceHandler copy.
                        File.Copy(s, s.Replace(RemoveHandlerDIRPath, applicationPath), true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
