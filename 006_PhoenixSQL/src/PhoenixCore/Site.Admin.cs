using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Administration: the address book's list and its deletes, and the user audit trail.
    /// </summary>
    public partial class Site
    {
        /// <summary>
        /// One page of the address book (pages counted from 0). searchValues[0] names the sort
        /// column (LastName, FirstName, Company, Title, City or Email). Table 0 holds userid, Name
        /// ("Last, First"), Company, Title, Address, CityState, phone and email; totalResults gets
        /// the number of contacts.
        /// </summary>
        public DataSet FilterAddressBook(int currentPageIndex, int pageSize, out int totalResults, string[] searchValues)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_FilterAddressBook",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSortColumn", (object)searchValues[0] ?? DBNull.Value),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// Deletes a contact of the address book. Returns "-333" when it is deleted, "-888" for
        /// the built-in support contact, which may not be deleted, and "-101" when there is no such
        /// contact.
        /// </summary>
        public string DeleteAddressBook(Guid userId, string sLoginName, string sUserName, string sGroupId)
        {
            SqlParameter pResult = new SqlParameter("@vResult", SqlDbType.VarChar, 10) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_DeleteAddressBook",
                new SqlParameter("@vUserId", userId.ToString()),
                new SqlParameter("@vLoginName", sLoginName),
                new SqlParameter("@vUserName", sUserName),
                new SqlParameter("@vGroupId", sGroupId),
                pResult);
            return Convert.ToString(pResult.Value);
        }

        /// <summary>
        /// One page of the user audit trail (pages counted from 0), sorted by sortColumn in
        /// sortOrder: table 0 with data (the changed values as XML), Action, loginname, date_time
        /// and record.
        /// </summary>
        public DataSet GetAuditrail(int currentPageIndex, int pageSize, out int totalResults, string sortOrder, string sortColumn)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetAuditTrail",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSortOrder", sortOrder),
                new SqlParameter("@vSortColumn", sortColumn),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }
    }
}
