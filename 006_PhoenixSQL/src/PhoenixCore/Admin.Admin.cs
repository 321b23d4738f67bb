using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Administration: the address book's contact and country lists, the system error log and
    /// the clearing of the audit trail.
    /// </summary>
    public partial class Admin
    {
        /// <summary>
        /// One page of the system error log (pages counted from 0), sorted by sortColumn in
        /// sortOrder ("Asc"/"Desc"): table 0 with UserName, Module, DateTime, Exception, ID, Name
        /// and Description. totalResults gets the number of errors logged.
        /// </summary>
        public DataSet GetDataSource(int currentPageIndex, int pageSize, out int totalResults, string sortColumn, string sortOrder)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetSystemErrorLog",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSortColumn", sortColumn),
                new SqlParameter("@vSortOrder", sortOrder),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// One contact of the address book by its ID (a Guid's text): table 0 with FirstName,
        /// LastName, Company, Address1, Address2, Phone, CellPhone, Fax, Email, SMS, City, State,
        /// ZipCode, EmpID, HireDate, Title, TimeStamp and Country.
        /// </summary>
        public DataSet GetUserData(string sUserId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetAddressBookUser",
                new SqlParameter("@vUserId", sUserId));
        }

        /// <summary>
        /// The countries the address book offers: table 0 with column country, by name.
        /// </summary>
        public DataSet LoadState()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCountries");
        }

        /// <summary>
        /// Deletes the audit trail entries logged from startDate to endDate, both included
        /// ("MM/dd/yyyy HH:mm:ss" texts, month and day also without their leading zero).
        /// </summary>
        public void ClearAudiTrailEvents(string startDate, string endDate)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_ClearAuditTrail",
                new SqlParameter("@vStartDate", startDate),
                new SqlParameter("@vEndDate", endDate));
        }
    }
}
