using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Accounts, the owners of the cards: the account list and details, saves, deletes (the
    /// account's cards deleted or moved to another account) and the restore of deleted accounts.
    /// </summary>
    public partial class Cards
    {
        /// <summary>
        /// One page (from 0) of the accounts whose searchType field ("Account ID", "Name" or
        /// "Address") starts with searchText ("" for all): table 0 with AcctNum, AcctName,
        /// ContName, Phone, Cards, LastDate, Status and SysActNum. totalResults gets their number.
        /// </summary>
        public DataSet GetAccountInfo(int currentPageIndex, int pageSize, out int totalResults, string searchType, string searchText, string sortColumn, string sortDir, string groupId)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetAccountInfo",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSearchType", searchType),
                new SqlParameter("@vSearchText", searchText),
                new SqlParameter("@vSortColumn", sortColumn),
                new SqlParameter("@vSortDir", sortDir),
                new SqlParameter("@vGroupId", groupId),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// One account: table 0 with its fields and TimeStamp (sent back with a save or delete),
        /// table 1 its cards (CardNumber, Name, CardType).
        /// </summary>
        public DataSet GetAccountDetails(string acctNum)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetAccountDetails",
                new SqlParameter("@vAcctNum", acctNum));
        }

        /// <summary>
        /// Adds or updates an account. accountFields holds, in order: mode ("Insert"/"Update"),
        /// account number, system account number, name, short name, status ("V"/"I"), contact
        /// name, address 1-4, zip code, phone, mobile, fax, e-mail, open date, product restriction,
        /// quantity restriction, daily and monthly allocation, expiry date, user fields 1-4, note,
        /// prompt sequence, verify letters 1-3 each with its entry, user name, time stamp. Returns
        /// "1" added, "2" updated, "-1" the account number is taken, "-777" changed or deleted by
        /// another user since it was read.
        /// </summary>
        public string SaveAccount(string[] accountFields)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, "stp_SaveAccount", (object[])accountFields));
        }

        /// <summary>
        /// Deletes an account; its cards go to account reassignAcctNum, or are deleted when it is
        /// "". Returns "1" deleted, "-777" changed or deleted since it was read, "-1" no such
        /// account to move the cards to.
        /// </summary>
        public string DeleteAccount(string acctNum, string loginName, string reassignAcctNum, string timeStamp)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_DeleteAccount",
                new SqlParameter("@vAcctNum", acctNum),
                new SqlParameter("@vLoginName", loginName),
                new SqlParameter("@vReassignAcctNum", reassignAcctNum),
                new SqlParameter("@vTimeStamp", timeStamp)));
        }

        /// <summary>
        /// One page (from 0) of the deleted accounts: table 0 with AcctNum, AcctName, ContName,
        /// DeletedOn and DelType (what became of their cards).
        /// </summary>
        public DataSet GetDeletedAccounts(int currentPageIndex, int pageSize, out int totalResults, string sortColumn, string sortDir)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetDeletedAccounts",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSortColumn", sortColumn),
                new SqlParameter("@vSortDir", sortDir),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// Restores a deleted account. Returns "1" restored, "-1" its number is in use again,
        /// "-777" no such deleted account.
        /// </summary>
        public string RestoreAccount(string acctNum, string loginName)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_RestoreAccount",
                new SqlParameter("@vAcctNum", acctNum),
                new SqlParameter("@vLoginName", loginName)));
        }
    }
}
