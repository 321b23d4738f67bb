using System;
using System.Management;

namespace ServiceEngine
{
    /// <summary>
    /// Names the operating system for the mail code, which picks its way of sending from it
    /// (e.g. "Microsoft Windows 10 Pro 64-bit").
    /// </summary>
    public class OS_Details
    {
        public string getOSInfo()
        {
            string sOSName = Environment.OSVersion.VersionString;
            try
            {
                // The product name is only known to WMI; where WMI is missing the version string
                // stays.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject os in searcher.Get())
                    {
                        sOSName = os["Caption"].ToString().Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return sOSName + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
        }
    }
}
