/*
 * Saves address-book contacts through two stored procedures, one per method. Each method turns
 * every optional text value that is null into DBNull, so the procedure receives SQL NULL, and
 * sends the contact's Guid as text. A VarChar(10) OUT parameter carries the procedure's status
 * back. That status is read only after ExecuteNonQuery returns and is handed to the caller
 * unchanged as a string. The update path differs from the add path in two ways: it sends the row
 * version read earlier, and it sends no full name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;
using PhoenixNextGen.PhoenixCore;

namespace PhoenixNextGen.CommonServices
{
    /// <summary>
    /// Users of the address book: adding and updating a contact. Each method runs one stored
    /// procedure and returns its status code.
    /// </summary>
    public partial class UserBL
    {
        /// <summary>
        /// Adds a contact under the new ID userId. Returns "555" when it is saved, "-101" when
        /// another contact has the e-mail address and "-201" when another contact has the first
        /// and last name.
        /// </summary>
        public string AddUserToAddressBook(string sAddress1, string sAddress2, string sCellPhone, string sCity, string sCompany, string sCountry,
            string sEmail, string sEmpId, string sFax, string sFirstName, string sHireDate, string sLastName, string sPhone, string sSMS,
            string sState, string sZipCode, Guid userId, string sLoginName, string sTitle, string sFullName)
        {
            // The status comes back through this OUT parameter; the codes listed above, such as
            // "-201" or "555", fit well within its ten characters.
            SqlParameter pResult = new SqlParameter("@vResult", SqlDbType.VarChar, 10) { Direction = ParameterDirection.Output };
            // Parameters are bound by name, so their order here need not follow the procedure's.
            // The Guid goes as its hyphenated text form. sLoginName is the one text value passed
            // without the null-to-DBNull mapping.
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_AddUserToAddressBook",
                new SqlParameter("@vUserId", userId.ToString()),
                new SqlParameter("@vFirstName", (object)sFirstName ?? DBNull.Value),
                new SqlParameter("@vLastName", (object)sLastName ?? DBNull.Value),
                new SqlParameter("@vFullName", (object)sFullName ?? DBNull.Value),
                new SqlParameter("@vCompany", (object)sCompany ?? DBNull.Value),
                new SqlParameter("@vTitle", (object)sTitle ?? DBNull.Value),
                new SqlParameter("@vEmpId", (object)sEmpId ?? DBNull.Value),
                new SqlParameter("@vHireDate", (object)sHireDate ?? DBNull.Value),
                new SqlParameter("@vAddress1", (object)sAddress1 ?? DBNull.Value),
                new SqlParameter("@vAddress2", (object)sAddress2 ?? DBNull.Value),
                new SqlParameter("@vCity", (object)sCity ?? DBNull.Value),
                new SqlParameter("@vState", (object)sState ?? DBNull.Value),
                new SqlParameter("@vZipCode", (object)sZipCode ?? DBNull.Value),
                new SqlParameter("@vCountry", (object)sCountry ?? DBNull.Value),
                new SqlParameter("@vPhone", (object)sPhone ?? DBNull.Value),
                new SqlParameter("@vCellPhone", (object)sCellPhone ?? DBNull.Value),
                new SqlParameter("@vFax", (object)sFax ?? DBNull.Value),
                new SqlParameter("@vEmail", (object)sEmail ?? DBNull.Value),
                new SqlParameter("@vSMS", (object)sSMS ?? DBNull.Value),
                new SqlParameter("@vLoginName", sLoginName),
                pResult);
            // The OUT value is read only after the call has returned, since it is set when the
            // command completes. Convert.ToString gives an empty string for a NULL (DBNull) result
            // instead of throwing, so callers then see "".
            return Convert.ToString(pResult.Value);
        }

        /// <summary>
        /// Updates the contact userId read with the row version sTimeStamp. Returns "555" when it
        /// is saved, "101" when another contact has the e-mail address, "-201" when another contact
        /// has the first and last name and "-777" when the contact was changed or deleted since it
        /// was read.
        /// </summary>
        public string UpdateAddressBook(string sFirstName, string sLastName, string sAddress1, string sAddress2, string sCity, string sState,
            string sZipCode, string sCountry, string sCompany, string sEmpId, string sHireDate, string sEmail, string sPhone, string sCellPhone,
            string sFax, string sSMS, Guid userId, string sLoginName, string sTimeStamp, string sTitle)
        {
            // This is the same VarChar(10) status channel as the add path, but its codes include
            // "101" without a minus sign, so callers cannot treat every failure as negative.
            SqlParameter pResult = new SqlParameter("@vResult", SqlDbType.VarChar, 10) { Direction = ParameterDirection.Output };
            // sTimeStamp is the row version from the earlier read, and a null one is sent as NULL.
            // No full name is sent here, unlike in AddUserToAddressBook.
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_UpdateAddressBook",
                new SqlParameter("@vUserId", userId.ToString()),
                new SqlParameter("@vFirstName", (object)sFirstName ?? DBNull.Value),
                new SqlParameter("@vLastName", (object)sLastName ?? DBNull.Value),
                new SqlParameter("@vCompany", (object)sCompany ?? DBNull.Value),
                new SqlParameter("@vTitle", (object)sTitle ?? DBNull.Value),
                new SqlParameter("@vEmpId", (object)sEmpId ?? DBNull.Value),
                new SqlParameter("@vHireDate", (object)sHireDate ?? DBNull.Value),
                new SqlParameter("@vAddress1", (object)sAddress1 ?? DBNull.Value),
                new SqlParameter("@vAddress2", (object)sAddress2 ?? DBNull.Value),
                new SqlParameter("@vCity", (object)sCity ?? DBNull.Value),
                new SqlParameter("@vState", (object)sState ?? DBNull.Value),
                new SqlParameter("@vZipCode", (object)sZipCode ?? DBNull.Value),
                new SqlParameter("@vCountry", (object)sCountry ?? DBNull.Value),
                new SqlParameter("@vPhone", (object)sPhone ?? DBNull.Value),
                new SqlParameter("@vCellPhone", (object)sCellPhone ?? DBNull.Value),
                new SqlParameter("@vFax", (object)sFax ?? DBNull.Value),
                new SqlParameter("@vEmail", (object)sEmail ?? DBNull.Value),
                new SqlParameter("@vSMS", (object)sSMS ?? DBNull.Value),
                new SqlParameter("@vLoginName", sLoginName),
                new SqlParameter("@vTimeStamp", (object)sTimeStamp ?? DBNull.Value),
                pResult);
            // As in the add path, a NULL status reads as an empty string, and any other value is
            // passed through unchanged.
            return Convert.ToString(pResult.Value);
        }
    }
}
