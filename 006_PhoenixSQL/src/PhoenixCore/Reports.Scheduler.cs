using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class Reports
    {
        /// <summary>
        /// Every report a scheduled event can print: table 0 with ReportName, ReportFile,
        /// ModuleName, Type, sno and CardFilter, sorted by sSortColumn in sSortDirection.
        /// </summary>
        public DataSet GetReports(string sSortColumn, string sSortDirection)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetReports",
                new SqlParameter("@vSortColumn", sSortColumn),
                new SqlParameter("@vSortDirection", sSortDirection));
        }
    }
}
