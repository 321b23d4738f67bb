using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class Reports
    {
        /// <summary>
        /// The reports of a module and the lists their parameters are chosen from: table 0 the reports
        /// (Sno, ReportName, Type, ReportFile, CardFilter), 1 the modules, 2 user names, 3 names
        /// ("Last, First"), 4 cities, 5 organizations, 6 titles, 7 the module's IDs (sites, accounts,
        /// products or, for Cards, cards of type B) and 8-13 the cards of types D, V, S, G, Z and all,
        /// each list as AcctNum and AcctName.
        /// </summary>
        public DataSet RptModule(string sModuleName, string sSortColumn, string sSortDirection, string sGroupId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_RptModule",
                new SqlParameter("@vModuleName", sModuleName),
                new SqlParameter("@vSortColumn", sSortColumn),
                new SqlParameter("@vSortDirection", sSortDirection),
                new SqlParameter("@vGroupId", sGroupId));
        }
    }
}
