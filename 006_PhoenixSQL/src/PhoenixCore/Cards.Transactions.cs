using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class Cards
    {
        /// <summary>
        /// What the reprice screen offers: table 0 the accounts (AcctNum, Name), table 1 the
        /// products (ProdID, Short) in product order.
        /// </summary>
        public DataSet LoadCardReprice(int currentPageIndex, int pageSize, out int totalResults, string sGroupId, string sSortOrder, string sSortColumn, string sIsDeleted)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_LoadCardReprice",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vGroupId", sGroupId),
                new SqlParameter("@vSortOrder", sSortOrder),
                new SqlParameter("@vSortColumn", sSortColumn),
                new SqlParameter("@vIsDeleted", sIsDeleted),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// Reprices transactions: values 0 to 149 are the new prices of products 1 to 150 (empty:
        /// unchanged), 150 and 151 the date range, 152 the accounts ("|"-separated), 153 the user.
        /// The transactions of those accounts in the range get the new price and total. Returns
        /// the number repriced, or "-101" when none was.
        /// </summary>
        public string CardRepriceTrans(string[] strRepricedetails)
        {
            SqlParameter pResult = new SqlParameter("@vResult", SqlDbType.VarChar, 20) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_CardRepriceTrans",
                new SqlParameter("@vPrices", String.Join("|", strRepricedetails, 0, 150)),
                new SqlParameter("@vFromDate", strRepricedetails[150]),
                new SqlParameter("@vToDate", strRepricedetails[151]),
                new SqlParameter("@vAccounts", strRepricedetails[152]),
                new SqlParameter("@vUserName", strRepricedetails[153]),
                pResult);
            return pResult.Value.ToString();
        }
    }
}
