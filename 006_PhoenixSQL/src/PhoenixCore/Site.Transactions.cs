using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class Site
    {
        /// <summary>
        /// The transactions to export, with the parameters (and names) of the engine's export
        /// (CommonClass.GetExportData): site and account ("All" for any), export status ("1"
        /// both, "2" previously exported, "3" never exported), network and manual transactions
        /// ("1": only those), export all ("1": every date), the date range, group, fleet
        /// transactions, user, layout name, Castle report and, for a custom layout, its columns
        /// (comma-separated). Table 0 holds the transactions.
        /// </summary>
        public DataSet GetExportData(string siteId, string acctNum, string exportStatus, string nwTrans, string manTrans, string startDate, string endDate,
            string exportAll, string sGroupId, bool bFlagasFleetTrans, string sUserName, string sType, bool bCastleReport, string sColumnName)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetDataToExport",
                new SqlParameter("@vSiteId", siteId),
                new SqlParameter("@vAccountNumber", acctNum),
                new SqlParameter("@vExportStatus", exportStatus),
                new SqlParameter("@vNetworkTrans", nwTrans),
                new SqlParameter("@vManualEntry", manTrans),
                new SqlParameter("@bExportAll", exportAll),
                new SqlParameter("@dStartDate", startDate),
                new SqlParameter("@dEndDate", endDate),
                new SqlParameter("@vGroupId", sGroupId),
                new SqlParameter("@bFlagasFleetTrans", bFlagasFleetTrans),
                new SqlParameter("@vLoginName", sUserName),
                new SqlParameter("@vFileType", sType),
                new SqlParameter("@bCastleReport", bCastleReport),
                new SqlParameter("@bColumnName", sColumnName ?? string.Empty));
        }

        /// <summary>
        /// The latest poll results of the sites (the poll status log), newest first: table 0 with
        /// SiteID, Date, NumRecords, Successful, UnSuccessful, Duplicates, Discarded, ImportType,
        /// InventoryRecs, DeliveryRecs and DeliveryDups.
        /// </summary>
        public DataSet GetPollStatus(int currentPageIndex, int pageSize, out int totalResults, string sGroupId)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetPollStatus",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vGroupId", sGroupId),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }
    }
}
