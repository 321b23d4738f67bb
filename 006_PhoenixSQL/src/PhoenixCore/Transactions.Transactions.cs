using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// FSC transactions: the transaction list and form, deleted transactions and the import of
    /// incomplete ones. A transaction is COMPLETE (its card is known: table Transactions) or
    /// INCOMPLETE (table TransIncomplete); manual transactions are numbered "M" + number.
    /// </summary>
    public partial class Transactions
    {
        /// <summary>
        /// The sites and accounts of the group: table 0 with SiteId, ShortName and SiteName, table
        /// 1 with AcctNum.
        /// </summary>
        public DataSet GetSitesAccount(string sGroupId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetSitesAccount",
                new SqlParameter("@vGroupId", sGroupId));
        }

        /// <summary>
        /// One page of transactions of a site (short name) and account, "ALL" for any, dated from
        /// startDate to endDate (MM/dd/yyyy, both days included), of the kind viewBy (All, Bad
        /// Odometer, Incomplete, Network or Complete): table 0 with Site ID, Transaction#, Date,
        /// Time, Account ID, Driver/Single Card, Vehicle Card, Pump #, Quantity, Unit Price, Total,
        /// Odometer, Vehicle, Network Trans, ImportDate, TransactionType, DateTime and Time24hr.
        /// </summary>
        public DataSet GetTransactionData(int currentPageIndex, int pageSize, out int totalResults, string sSiteId, string sAcctNum, string sStartDate, string sEndDate,
            string sViewBy, string sSortColumn, string sSortOrder, string sByCard)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetTransactionData",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@vAcctNum", sAcctNum),
                new SqlParameter("@vStartDate", sStartDate),
                new SqlParameter("@vEndDate", sEndDate),
                new SqlParameter("@vViewBy", sViewBy),
                new SqlParameter("@vSortColumn", sSortColumn),
                new SqlParameter("@vSortOrder", sSortOrder),
                new SqlParameter("@vByCard", sByCard),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// Table 0 with Prod150: whether product IDs run to 150 (three digits) or to 32.
        /// </summary>
        public DataSet LoadProd150()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_LoadProd150");
        }

        /// <summary>
        /// A transaction and what its form shows, in 17 tables: 3 the transaction (TransNum, Date,
        /// Time, ManualEntry, SiteId, Reason, Card1, Card2, AcctName, AcctNum, SeqNum, MiscKB, Pump,
        /// Odometer, ProdId, TermCode, TimeStamp, BadOD, Receipt, DontIncludeInRec, PPG, Qty,
        /// TransTotal, DrvrName, VehcName), 4 the card and keyboard titles, 5 to 13 the user prompts
        /// answered (prompt, "nn" + answer), 14 the network, vehicle and card messages, 15 the
        /// site's FSC type and 16 UOM (true: gallons). Tables 0 to 2 are empty.
        /// </summary>
        public DataSet GetSiteAndCardDetails(string sTransactionType, string sSiteId, string sTransNo, string sDate, string sTime)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetSiteAndCardDetails",
                new SqlParameter("@vTransactionType", sTransactionType),
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@vTransNo", sTransNo),
                new SqlParameter("@vDate", sDate),
                new SqlParameter("@vTime", sTime));
        }

        /// <summary>
        /// The cards a transaction of the site can be entered with: table 0 DriverCard and Name
        /// (driver and single cards), 1 VechicleCard and Name, 2 the next manual transaction
        /// number, 3 the site's FSC type.
        /// </summary>
        public DataSet GetCardsForSite(string sSiteId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCardsForSite",
                new SqlParameter("@vSiteId", sSiteId));
        }

        /// <summary>
        /// The account of a card: { AcctNum, AcctName, card type } (type "S" single, "D" driver,
        /// "V" vehicle); empty texts for an unknown card.
        /// </summary>
        public string[] GetAccountIdAndName(string sCardNumber)
        {
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetAccountIdAndName",
                new SqlParameter("@vCardNumber", sCardNumber));
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return new string[] { string.Empty, string.Empty, string.Empty };
            DataRow dr = ds.Tables[0].Rows[0];
            return new string[] { dr["AcctNum"].ToString(), dr["AcctName"].ToString(), dr["CardType"].ToString() };
        }

        /// <summary>
        /// Adds ("Insert") or updates ("Update") a transaction from the form's 34 values (see
        /// TransactionsViewModel.InsertFscTransInfo for their order). Returns the transaction's new
        /// time stamp, or "-555" when it was changed since it was read, "-777" when it was deleted
        /// meanwhile, "-222" when the site already has a transaction of that number on that day.
        /// </summary>
        public string SaveTransactions(string[] transFields)
        {
            SqlParameter[] param = new SqlParameter[35];
            for (int i = 0; i < 34; i++)
            {
                param[i] = new SqlParameter("@vValue" + i, (object)transFields[i] ?? DBNull.Value);
            }
            param[34] = new SqlParameter("@vResult", SqlDbType.VarChar, 50) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveTransactions", param);
            return param[34].Value.ToString();
        }

        /// <summary>
        /// Deletes a transaction of a site (number, date and time as the list shows them): it is
        /// kept with the deleted transactions, from where it can be restored. onlyForImport: the
        /// transaction is an incomplete one.
        /// </summary>
        public void DeleteTrans(string sSiteId, bool onlyForImport, string sTransNo, string sUserName, string sDate, string sTime)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_DeleteTrans",
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@bOnlyForImport", onlyForImport),
                new SqlParameter("@vTransNo", sTransNo),
                new SqlParameter("@vUserName", sUserName),
                new SqlParameter("@vDate", sDate),
                new SqlParameter("@vTime", sTime));
        }

        /// <summary>
        /// Moves the incomplete transactions whose card is now known to the complete ones.
        /// </summary>
        public void ImportInCompleteTransactions()
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_ImportInCompleteTransactions");
        }

        /// <summary>
        /// One page of deleted transactions of a site (short name) and account ("ALL" for any),
        /// dated from startDate to endDate (empty: any), each flag "1" to keep only network, bad
        /// odometer, incomplete or complete ones: table 0 with Site ID, Transaction#, Account ID,
        /// Date, Time, Driver/Single Card, Vehicle Card, Pump #, Quantity, Unit Price, Total and
        /// Odometer.
        /// </summary>
        public DataSet GetDeletedTransactionData(int currentPageIndex, int pageSize, out int totalResults, string sSiteId, string sAcctNum, string sStartDate, string sEndDate,
            string sIsNetwork, string sIsBadOdometer, string sIsIncomplete, string sIsComplete, string sSortColumn, string sSortOrder, string sGroupId)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetDeletedTransactionData",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@vAcctNum", sAcctNum),
                new SqlParameter("@vStartDate", sStartDate),
                new SqlParameter("@vEndDate", sEndDate),
                new SqlParameter("@vIsNetwork", sIsNetwork),
                new SqlParameter("@vIsBadOdometer", sIsBadOdometer),
                new SqlParameter("@vIsIncomplete", sIsIncomplete),
                new SqlParameter("@vIsComplete", sIsComplete),
                new SqlParameter("@vSortColumn", sSortColumn),
                new SqlParameter("@vSortOrder", sSortOrder),
                new SqlParameter("@vGroupId", sGroupId),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// Restores a deleted transaction (site, number, date and time as the deleted list shows
        /// them) to the transactions it was deleted from.
        /// </summary>
        public void MoveDeletedTransToCardTerminal(string sSiteId, string sTransNo, string sUserName, string sDate, string sTime)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_MoveDeletedTransToCardTerminal",
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@vTransNo", sTransNo),
                new SqlParameter("@vUserName", sUserName),
                new SqlParameter("@vDate", sDate),
                new SqlParameter("@vTime", sTime));
        }
    }
}
