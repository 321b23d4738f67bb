using System.Configuration;
using PhoenixNextGen.CommonServices;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// The business classes reach the database through DataBaseLayer.SqlHelper with the connection
    /// string of the application's config (appSettings "ConnectionString", encrypted), read on each
    /// call so that a changed config is used at once.
    /// </summary>
    internal static class DataBase
    {
        internal static string ConnectionString
        {
            get { return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]); }
        }
    }
}
