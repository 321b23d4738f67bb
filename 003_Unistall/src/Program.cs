/*
 * Runs msiexec quietly to uninstall an MSI stored beside the program's folder, waits for it, then
 * recursively deletes a fixed install directory.
 */
using System;
using System.IO;
using System.Diagnostics;
namespace Unistall
{
    class Program
    {
        static void Main(string[] args)
        {
            Process P = new Process();
            P.StartInfo.FileName = "msiexec.exe";
            // Removes the {SAPUnistall} segment, so a base directory D:\Kit\{SAPUnistall}\ targets
            // D:\Kit\\{CRRuntime}\CRRuntime_32bit_13_0_17.msi.
            P.StartInfo.Arguments = "/x" + "\"" + AppDomain.CurrentDomain.BaseDirectory.Replace("{SAPUnistall}\\","") + @"\{CRRuntime}\CRRuntime_32bit_13_0_17.msi" + "\"" + "/q";
            P.Start();
            // The uninstall finishes before the folder is deleted.
            P.WaitForExit();
            String Path = @"C:\Program Files\SAP BusinessObjects";
            if (Directory.Exists(Path))
            {
                Directory.Delete(@Path, true);
            }
           
        }
        static void LoadSubDirs(String dir)
        {

            Console.WriteLine(dir);

            String[] subdirectoryEntries = System.IO.Directory.GetDirectories(dir);
            // Each directory is printed before its subdirectories.
            foreach (String subdirectory in subdirectoryEntries)
            {
                LoadSubDirs(subdirectory);
            }
        }
        
    }
}
