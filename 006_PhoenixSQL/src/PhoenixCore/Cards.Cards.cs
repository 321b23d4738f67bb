using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Cards: the card list and details, card saves and deletes, the card defaults, re-assigning
    /// cards to accounts and card types, and the card utility's requests to the service engine.
    /// The save methods return the status code their procedure answers with (Database/320).
    /// </summary>
    public partial class Cards
    {
        /// <summary>
        /// One page (from 0) of the cards of account acctNum ("All Accounts" for every account) and
        /// card type cardType ("A" for every type): table 0 with CardNumber, Name, ShortName,
        /// LastDate, Odometer, CardType (Single, Driver, Vehicle), ExpDate, AcctNum and CardStatus.
        /// totalResults gets the number of such cards.
        /// </summary>
        public DataSet GetCardInfo(int currentPageIndex, int pageSize, out int totalResults, string groupId, string acctNum, string cardType, string sortColumn, string sortDir)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCardInfo",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vGroupId", groupId),
                new SqlParameter("@vAcctNum", acctNum),
                new SqlParameter("@vCardType", cardType),
                new SqlParameter("@vSortColumn", sortColumn),
                new SqlParameter("@vSortDir", sortDir),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// The lists of the card screens and the card import template, by table: 0 card types,
        /// 1 product restrictions, 2 card statuses, 3 quantity restrictions, 4 accounts (AcctNum,
        /// AcctName, "number - name"), 5 the card defaults, 6 prompts (PromptName), 7 reasonability,
        /// 8 chip-key codes, 9 fuel zones (ID, ZoneName).
        /// </summary>
        public DataSet LoadCardInfo(string groupId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_LoadCardInfo",
                new SqlParameter("@vGroupId", groupId));
        }

        /// <summary>
        /// One card with every field of the card screen (table 0); its TimeStamp is sent back with
        /// a save or delete.
        /// </summary>
        public DataSet GetCardDetails(string cardNumber)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCardDetails",
                new SqlParameter("@vCardNumber", cardNumber));
        }

        /// <summary>
        /// Adds or updates a card. cardFields holds, in order: mode ("Insert"/"Update"), card
        /// number, account, card type, status, name, short name, product restriction, quantity
        /// restriction, reasonability, odometer, has expiry date, expiry date, PIN, user defined 1
        /// and 2, daily and monthly allocation, estimated MPG, MPG range, second language, update
        /// card, misc. entry, odometer entry, R/W chip key, all sites, fuel zone, note, prompt
        /// sequence, verify letters 1-3 each with its entry, chip-key warning and no-fuel odometer,
        /// lower and upper odometer, daily fueling, method to force, user name, time stamp.
        /// Returns "1" added, "2" updated, "-1" the card number is taken, "-777" changed or deleted
        /// by another user since it was read.
        /// </summary>
        public string SaveCard(string[] cardFields)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, "stp_SaveCard", (object[])cardFields));
        }

        /// <summary>
        /// Deletes a card; the sites drop it at their next card update. Returns "1" deleted, "-777"
        /// changed or deleted by another user since it was read.
        /// </summary>
        public string DeleteCard(string cardNumber, string loginName, string timeStamp)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_DeleteCard",
                new SqlParameter("@vCardNumber", cardNumber),
                new SqlParameter("@vLoginName", loginName),
                new SqlParameter("@vTimeStamp", timeStamp)));
        }

        /// <summary>
        /// The values a new card starts with (table 0, the card's column names).
        /// </summary>
        public DataSet GetCardDefaults(string groupId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCardDefaults",
                new SqlParameter("@vGroupId", groupId));
        }

        /// <summary>
        /// Saves the card defaults: the fields of SaveCard from account to method to force, less
        /// card number, name, short name, PIN and the verify entries, then the user name. Returns "1".
        /// </summary>
        public string SaveCardDefaults(string[] defaultFields)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, "stp_SaveCardDefaults", (object[])defaultFields));
        }

        /// <summary>
        /// The cards of account acctCardNum ("0" for every account) and type crdTypeId ("A" for
        /// every type): table 0 with CardNumber, Name and CardType (S, D or V).
        /// </summary>
        public DataSet GetChangeCardTypeData(string crdTypeId, string acctCardNum, string groupId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetChangeCardTypeData",
                new SqlParameter("@vCardType", crdTypeId),
                new SqlParameter("@vAcctNum", acctCardNum),
                new SqlParameter("@vGroupId", groupId));
        }

        /// <summary>
        /// Moves the cards in cardNumbers (comma-separated) from account oldAcctNum to newAcctNum.
        /// </summary>
        public void ReassignAccountNum(string newAcctNum, string loginName, string cardNumbers, string oldAcctNum)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_ReassignAccountNum",
                new SqlParameter("@vNewAcctNum", newAcctNum),
                new SqlParameter("@vLoginName", loginName),
                new SqlParameter("@vCardNumbers", cardNumbers),
                new SqlParameter("@vOldAcctNum", oldAcctNum));
        }

        /// <summary>
        /// Gives the cards in cardNumbers (comma-separated) the card type crdTypeId (S, D or V).
        /// </summary>
        public void ChangeCardType(string crdTypeId, string loginName, string cardNumbers)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_ChangeCardType",
                new SqlParameter("@vCardType", crdTypeId),
                new SqlParameter("@vLoginName", loginName),
                new SqlParameter("@vCardNumbers", cardNumbers));
        }

        /// <summary>
        /// The sites the card utility sends to: table 0 with SiteId and Name.
        /// </summary>
        public DataSet GetCardUtilitySites(string groupId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCardUtilitySites",
                new SqlParameter("@vGroupId", groupId));
        }

        /// <summary>
        /// Files a card request of a site for the service engine: action "Update" (send the changed
        /// cards), "Resend" (send all cards), "Backup" or "Restore". Returns "1" filed, "-1" one of
        /// the same kind is still pending or running for the site, "-2" no such site.
        /// </summary>
        public string SaveCardUtilityRequest(string siteId, string action, string loginName)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveCardUtilityRequest",
                new SqlParameter("@vSiteId", siteId),
                new SqlParameter("@vAction", action),
                new SqlParameter("@vLoginName", loginName)));
        }

        /// <summary>
        /// The card requests of the sites in siteIds (comma-separated, "" for all) of kind activity
        /// ("All", "Update", "Resend", "Backup", "Restore"), newest first: table 0 with SiteId,
        /// Activity, RequestTime, UserName, Status and Message.
        /// </summary>
        public DataSet GetCardUtilityHistory(string siteIds, string activity)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCardUtilityHistory",
                new SqlParameter("@vSiteIds", siteIds),
                new SqlParameter("@vActivity", activity));
        }

        /// <summary>
        /// Deletes the finished card requests of those sites and kind. Returns how many, or "-755"
        /// when there was nothing to clear.
        /// </summary>
        public string ClearCardUtilityHistory(string siteIds, string activity, string loginName)
        {
            return AccountsCardsResult(SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_ClearCardUtilityHistory",
                new SqlParameter("@vSiteIds", siteIds),
                new SqlParameter("@vActivity", activity),
                new SqlParameter("@vLoginName", loginName)));
        }

        /// <summary>
        /// The status code a save procedure answers with: the first cell of its last table.
        /// </summary>
        private static string AccountsCardsResult(DataSet ds)
        {
            DataTable dt = ds.Tables[ds.Tables.Count - 1];
            return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : string.Empty;
        }
    }
}
