using System;
using System.Management;

namespace PhoenixSQL
{
    /// <summary>
    /// The operating system the application runs on, for the support mails.
    /// </summary>
    public class OS_Details
    {
        /// <summary>
        /// The operating system's name and bitness, e.g. "Microsoft Windows 7 Ultimate 64-bit";
        /// an empty string when Windows cannot be asked.
        /// </summary>
        public string getOSInfo()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption, OSArchitecture FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject os in searcher.Get())
                    {
                        return Convert.ToString(os["Caption"]).Trim() + " " + Convert.ToString(os["OSArchitecture"]).Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return String.Empty;
        }
    }
}
