using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// ATG data: the tank inventories and deliveries the gauges reported, their use in the
    /// reconciliation and the sites' reconciliation setting.
    /// </summary>
    public partial class Tanks
    {
        /// <summary>
        /// The sites with a tank gauge: table 0 with SiteId, ShortName and Reconciliation (whether
        /// the site's tanks are reconciled), by site.
        /// </summary>
        public DataSet GetATGSites()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetATGSites");
        }

        /// <summary>
        /// A site's gauge data, newest first, only the entries used (or, bUseInRec false, not used)
        /// in the reconciliation: table 0 the inventories (Id, TankId, InventoryDate, InventoryGross,
        /// InventoryNet, Ullage, ProductHeight, Temperature, WaterVolume, WaterHeight, UseInRec),
        /// table 1 the deliveries (Id, TankId, StartTime, DeliveryDate, Delivered, DeliveredNet,
        /// DeliveredWater, BOL, UseInRec), table 2 the site's tanks (TankId).
        /// </summary>
        public DataSet GetATGTransData(string sSiteId, bool bUseInRec)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetATGTransData",
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@bUseInRec", bUseInRec));
        }

        /// <summary>
        /// Saves an inventory entry (values: Id, TankId, InventoryDate, InventoryGross,
        /// InventoryNet, Ullage, ProductHeight, Temperature, WaterVolume, WaterHeight, UseInRec
        /// "True"/"False", user). Returns "1", or "-777" when the entry no longer exists.
        /// </summary>
        public string UpdateATGInventory(string[] inventoryValues)
        {
            return SaveGaugeEntry("stp_UpdateATGInventory", inventoryValues, "@iId", "@vTankId", "@vInventoryDate", "@vInventoryGross", "@vInventoryNet",
                "@vUllage", "@vProductHeight", "@vTemperature", "@vWaterVolume", "@vWaterHeight", "@bUseInRec", "@vUserName");
        }

        /// <summary>
        /// Saves a delivery entry (values: Id, TankId, StartTime, DeliveryDate, Delivered,
        /// DeliveredNet, DeliveredWater, BOL, UseInRec "True"/"False", user). Returns "1", or
        /// "-777" when the entry no longer exists.
        /// </summary>
        public string UpdateATGDelivery(string[] deliveryValues)
        {
            return SaveGaugeEntry("stp_UpdateATGDelivery", deliveryValues, "@iId", "@vTankId", "@vStartTime", "@vDeliveryDate", "@vDelivered",
                "@vDeliveredNet", "@vDeliveredWater", "@vBOL", "@bUseInRec", "@vUserName");
        }

        /// <summary>
        /// Sets whether a site's tanks are reconciled.
        /// </summary>
        public void SaveSiteReconciliation(string sSiteId, bool bReconciliation, string sUserName)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveSiteReconciliation",
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@bReconciliation", bReconciliation),
                new SqlParameter("@vUserName", sUserName));
        }

        private static string SaveGaugeEntry(string sProcedure, string[] values, params string[] names)
        {
            SqlParameter[] param = new SqlParameter[names.Length + 1];
            for (int i = 0; i < names.Length; i++)
            {
                object value = String.IsNullOrEmpty(values[i]) ? (object)DBNull.Value : values[i];
                if (names[i].StartsWith("@b") && value != DBNull.Value)
                    value = Convert.ToBoolean(value);
                param[i] = new SqlParameter(names[i], value);
            }
            param[names.Length] = new SqlParameter("@vResult", SqlDbType.VarChar, 20) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, sProcedure, param);
            return param[names.Length].Value.ToString();
        }
    }
}
