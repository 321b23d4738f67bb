/*
 * Recreates an application shortcut on the all-users desktop. Main deletes any shortcut of the
 * same name from both the common desktop and the current user's desktop, then builds a new one in
 * the common folder through the Windows Script Host COM object. The target folder comes from the
 * App Paths registry key's Path value, or from a fixed install path when that key is absent. Any
 * exception prints its stack trace and waits for Enter.
 */
using System;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;


namespace Shortcut
{
    class Program
    {
        const int MAX_PATH = 260;
        /// <summary>
        /// CSIDL value that selects the all-users desktop directory for SHGetFolderPath.
        /// </summary>
        const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;

        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);
        static void Main(string[] args)
        {
            try{
                WshShell shell = new WshShell();

                // Get the common desktop folder path
                string commonDesktopPath = GetAllUsersDesktopFolderPath();

                // Get the user's desktop folder path
                string userDesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                // Delete the existing shortcut from the common desktop folder
                string commonShortcutPath = commonDesktopPath + @"\PhoenixSQL Lite.lnk";
                if (System.IO.File.Exists(commonShortcutPath))
                {
                    System.IO.File.Delete(commonShortcutPath);
                }

                // Delete the existing shortcut from the user's desktop folder
                string userShortcutPath = userDesktopPath + @"\PhoenixSQL Lite.lnk";
                if (System.IO.File.Exists(userShortcutPath))
                {
                    System.IO.File.Delete(userShortcutPath);
                }
                // The shortcut exists only in memory until Save is called.
                IWshShortcut shortcut = shell.CreateShortcut(commonDesktopPath + @"\PhoenixSQL Lite.lnk") as IWshShortcut;
                var localMachine32 = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\PhoenixSQL Lite");
                object dirTarget = "";
                // When the key is missing, dirTarget stays an empty string, so the working
                // directory is set to empty.
                if (localMachine32 != null)
                {
                    dirTarget = localMachine32.GetValue("Path");
                    shortcut.TargetPath = dirTarget.ToString() + "\\PhoenixSQL.exe";
                }
                else
                {
                    shortcut.TargetPath = @"C:\Program Files\SYVELOR Fuel Management Systems\PhoenixSQL Lite\PhoenixSQLLiteApplication" + @"\PhoenixSQL.exe";
                }

                shortcut.Description = "PhoenixSQL Lite";
                shortcut.WorkingDirectory = dirTarget.ToString();
                shortcut.Save();
            }
            catch (Exception ex){
                // ReadLine keeps the console open until Enter is pressed.
                Console.WriteLine(ex.StackTrace);
                Console.ReadLine();

            }
        }
        public static string GetAllUsersDesktopFolderPath()
        {
            // The buffer holds MAX_PATH characters, the size SHGetFolderPath writes into; flags of
            // 0 request the folder's current location.
            StringBuilder path = new StringBuilder(MAX_PATH);
            SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_DESKTOPDIRECTORY, IntPtr.Zero, 0, path);
            return path.ToString();
        }
    }
}
