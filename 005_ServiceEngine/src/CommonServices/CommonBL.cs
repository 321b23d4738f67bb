using System;

namespace PhoenixNextGen.CommonServices
{
    /// <summary>
    /// Helpers shared by the service engine, the desktop application and the print handler.
    /// </summary>
    public static class CommonBL
    {
        /// <summary>
        /// Licence facts of this install. Nothing here activates: a copy counts as "Demo" with no
        /// install or support dates until the application's own activation fills them in.
        /// </summary>
        public static string sLicenseType = "Demo";
        public static string sInstalledDate = String.Empty;
        public static string sTechSupportEndDate = String.Empty;
        public static string sMaintenEndDate = String.Empty;

        /// <summary>
        /// Decrypts a value from a config file (the connection strings) with the project's own
        /// TimeService.Security; a value it cannot decrypt gives an empty string.
        /// </summary>
        public static string Decrypt(string sEncryptedText)
        {
            return TimeService.Security.Decrypt(sEncryptedText);
        }

        /// <summary>
        /// A null or DBNull value gives an empty string.
        /// </summary>
        public static string GetString(object oValue)
        {
            if (oValue == null || oValue == DBNull.Value)
                return String.Empty;
            return oValue.ToString();
        }

        /// <summary>
        /// A value that is not a whole number gives 0.
        /// </summary>
        public static int GetInt(object oValue)
        {
            int iValue;
            return Int32.TryParse(GetString(oValue), out iValue) ? iValue : 0;
        }
    }
}
