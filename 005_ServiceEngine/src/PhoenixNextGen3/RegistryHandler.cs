/*
 * Reads, writes and deletes one Windows registry subkey, and looks up installed applications'
 * uninstall commands. Every method starts from the same two settings: a base hive, which is the
 * local machine hive by default, and a subkey path under App Paths. Each call reopens that subkey,
 * so changing SubKey or BaseRegistryKey redirects every later call. GetUninstallString instead
 * walks the Uninstall key under the same hive.
 */
using System;
using Microsoft.Win32;

namespace PhoenixNextGen3
{
    class RegistryHandler
    {
        private bool showError;

        public bool ShowError
        {
            get { return showError; }
            set { showError = value; }
        }

        /// <summary>
        /// The path is relative, so which hive it lives in comes from baseRegistryKey.
        /// </summary>
        private string subKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\PhoenixSQL Lite";

        public string SubKey
        {
            get { return subKey; }
            set { subKey = value; }
        }
        private string UninstallKey
        {
            get { return @"Software\Microsoft\Windows\CurrentVersion\Uninstall"; }
        }

        /// <summary>
        /// This is the hive every method opens from. Replacing it also changes where
        /// GetUninstallString searches for Uninstall entries.
        /// </summary>
        private Microsoft.Win32.RegistryKey baseRegistryKey = Registry.LocalMachine;

        public Microsoft.Win32.RegistryKey BaseRegistryKey
        {
            get { return baseRegistryKey; }
            set { baseRegistryKey = value; }
        }

        //Returns true when the subkey does not exist
        public bool Read()
        {
            // OpenSubKey opens the key read-only and returns null instead of throwing when the
            // path is missing, so the null check alone decides the result.
            RegistryKey rk = baseRegistryKey;
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            if (sk1 == null)
            {
                return true;
            }
            return false;
        }

        public string ReadKeyValue(string sKeyName)
        {
            // A missing subkey gives an empty string. Otherwise the value's ToString is returned,
            // so a DWORD of 5 comes back as "5".
            RegistryKey rk = baseRegistryKey;
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            if (sk1 != null)
                return sk1.GetValue(sKeyName).ToString();
            return string.Empty;
        }

        //Write a new subkey
        public bool Write(string KeyName, object Value)
        {
            try
            {
                // CreateSubKey returns the existing key or creates every missing level of the
                // path. A first Write therefore builds the whole subKey path before SetValue
                // stores the value with a registry type chosen from the object's runtime type.
                RegistryKey rk = baseRegistryKey;
                //Open a subKey as read-write
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                //Save the value
                sk1.SetValue(KeyName, Value);

                // Success is only ever reported as true. Any failure reaches the caller as an
                // exception, because the catch rethrows.
                return true;
            }
            catch 
            {
                throw;
            }
        }

        //Delete a subkey 
        public bool DeleteKey()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;

                // The existence probe lets a missing key count as already deleted.
                // DeleteSubKeyTree then removes the key together with all its subkeys and values.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                //If the RegistrySubKey doesn't exist -> (true)
                if (sk1 == null)
                    return true;
                else
                    rk.DeleteSubKeyTree(subKey);                //If the RegistryKey exists, I delete it

                return true;
            }
            catch 
            {
                throw;
            } 
         }

        //Delete the subkey tree
        public bool DeleteSubKeyTree()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;

                // The outcome is the same as DeleteKey: a missing key returns true, otherwise the
                // whole tree is removed, and errors propagate.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistryKey exists

                if (sk1 != null)
                    rk.DeleteSubKeyTree(subKey);
                return true;
            }
            catch 
            {
                throw;
            }
        }

        //Retrieve the count of subkeys 
        public int SubKeyCount()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;

                // A missing key and any exception both give 0, so a caller cannot tell an empty
                // key from a missing or unreadable one.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                //If the RegistryKey exists
                if (sk1 != null)
                    return sk1.SubKeyCount;
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }

        }

        //Retrieve the count of values in a key
        public int ValueCount()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;

                // This follows the same convention as SubKeyCount: 0 means the key is empty,
                // missing or unreadable.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                //If the RegistryKey exists
                if (sk1 != null)
                    return sk1.ValueCount;
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            } 
        }

        public string GetUninstallString(string sApplicationName)
        {
            string sReturn = string.Empty;
            try
            {
                RegistryKey rk = baseRegistryKey;
                // Each subkey of Uninstall is one installed entry. The loop opens them in turn,
                // compares DisplayName by exact, case-sensitive equality and stops at the first
                // match. If nothing matches, the empty default is returned.
                RegistryKey sk1 = rk.OpenSubKey(UninstallKey);
                string[] names = sk1.GetSubKeyNames();
                RegistryKey skl;

                foreach (String sk in names)
                {
                    skl = sk1.OpenSubKey(sk);
                    if (skl.GetValue("DisplayName") != null)
                        if (skl.GetValue("DisplayName").ToString().Equals(sApplicationName))
                        {
                            sReturn = skl.GetValue("UninstallString").ToString();
                            if (sApplicationName == "hMailServer 5.3.3-B1879")
                            {
                                sReturn = sReturn.Substring(sReturn.IndexOf('{'), sReturn.IndexOf('}') + 1 - sReturn.IndexOf('{'));
                            }
                            break;
                        }
                } 
            }
            catch(Exception)
            {
                throw;

            }
            return sReturn;

        }
    }
}
