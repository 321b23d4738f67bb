using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Administration: the system settings (system setup) pages. The lists are saved as delimited
    /// strings, one item per slot in slot order; the flag pages send the settings row version
    /// and get the new one back.
    /// </summary>
    public partial class Admin
    {
        /// <summary>
        /// Every page of the system settings: 0 flags, 1 user strings, 2 reasonability (16), 3
        /// products (150, with Description, Short, AffectsMPG), 4 quantity restrictions (16), 5
        /// product restrictions (16), 6 message prompts (21, Prompt, Type, Length), 7 the settings
        /// row version, 8 and 9 chip key odometer lower and upper limits (15 each), 10 card status
        /// (16), 11 chip key daily limits (10), 12 chip key methods (5), 13 card types (65,
        /// cardtype). Each list holds one row per slot.
        /// </summary>
        public DataSet LoadSystemSetup()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_LoadSystemSetup");
        }

        /// <summary>The password length and strength (1 weak, 2 moderate, 3 strong); returns the new row version.</summary>
        public string SavePasswordRequirements(string sPasswordLength, short iPasswordType, string sLoginName, string sTimeStamp)
        {
            return SaveSettings("stp_SavePasswordRequirements", sLoginName, sTimeStamp,
                new SqlParameter("@vPasswordStrength", (object)sPasswordLength ?? DBNull.Value),
                new SqlParameter("@iPasswordType", iPasswordType));
        }

        /// <summary>Units (gallons), distance (miles), automatic PIN, 150 products and read/write chip keys; returns the new row version.</summary>
        public string SaveGeneralSetup(bool bGallons, bool bMiles, bool bAutoPin, bool bMoreProducts, string sLoginName, string sTimeStamp, bool bRWChipKey)
        {
            return SaveSettings("stp_SaveGeneralSetup", sLoginName, sTimeStamp,
                new SqlParameter("@bGallons", bGallons),
                new SqlParameter("@bMiles", bMiles),
                new SqlParameter("@bAutoPin", bAutoPin),
                new SqlParameter("@bMoreProducts", bMoreProducts),
                new SqlParameter("@bRWChipKey", bRWChipKey));
        }

        /// <summary>The four bad odometer checks; returns the new row version.</summary>
        public string SaveOdometerTracking(bool bSingleDigit, bool bSameDigits, bool bSequential, bool bNotDefinedRange, string sLoginName, string sTimeStamp)
        {
            return SaveSettings("stp_SaveOdometerTracking", sLoginName, sTimeStamp,
                new SqlParameter("@bSingleDigit", bSingleDigit),
                new SqlParameter("@bSameSeq", bSameDigits),
                new SqlParameter("@bIncremental", bSequential),
                new SqlParameter("@bEstMPG", bNotDefinedRange));
        }

        /// <summary>Whether the site controllers use account cards ("1"/"0") and update every changed card; returns the new row version.</summary>
        public string SaveFSCUsesAccountCards(string sUseAccountCards, string sLoginName, string sTimeStamp, bool bUpdateAnyModifiedCard)
        {
            return SaveSettings("stp_SaveFSCUsesAccountCards", sLoginName, sTimeStamp,
                new SqlParameter("@bUseAcctsOnSys", sUseAccountCards == "1"),
                new SqlParameter("@bUpdateAnyModifiedCard", bUpdateAnyModifiedCard));
        }

        /// <summary>
        /// The user strings: company name, misc entry title, account user 1-4, card user 1-2, card
        /// title 1-2, card short name 1-2, then the login name.
        /// </summary>
        public void SaveUserStrings(string[] strings)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveUserStrings",
                new SqlParameter("@vCompanyName", (object)strings[0] ?? DBNull.Value),
                new SqlParameter("@vMiscKBTitle", (object)strings[1] ?? DBNull.Value),
                new SqlParameter("@vAcctUser1", (object)strings[2] ?? DBNull.Value),
                new SqlParameter("@vAcctUser2", (object)strings[3] ?? DBNull.Value),
                new SqlParameter("@vAcctUser3", (object)strings[4] ?? DBNull.Value),
                new SqlParameter("@vAcctUser4", (object)strings[5] ?? DBNull.Value),
                new SqlParameter("@vCrdUser1", (object)strings[6] ?? DBNull.Value),
                new SqlParameter("@vCrdUser2", (object)strings[7] ?? DBNull.Value),
                new SqlParameter("@vCrd1Title", (object)strings[8] ?? DBNull.Value),
                new SqlParameter("@vCrd2Title", (object)strings[9] ?? DBNull.Value),
                new SqlParameter("@vTranCrd1Short", (object)strings[10] ?? DBNull.Value),
                new SqlParameter("@vTranCrd2Short", (object)strings[11] ?? DBNull.Value),
                new SqlParameter("@vLoginName", (object)strings[12] ?? DBNull.Value));
        }

        /// <summary>Reasonability descriptions joined with '|' and codes joined with ','.</summary>
        public void SaveReasonability(string sDescriptions, string sCodes, string sLoginName)
        {
            SaveList("stp_SaveReasonability", sCodes, sDescriptions, sLoginName);
        }

        /// <summary>Card status descriptions joined with '|' and codes joined with ','.</summary>
        public void SaveCardStatus(string sDescriptions, string sCodes, string sLoginName)
        {
            SaveList("stp_SaveCardStatus", sCodes, sDescriptions, sLoginName);
        }

        /// <summary>Card type descriptions joined with '|' and their priorities (slots 1-65) joined with ','.</summary>
        public void SaveCardType(string sCardTypes, string sPriorities, string sLoginName)
        {
            SaveList("stp_SaveCardType", sPriorities, sCardTypes, sLoginName);
        }

        /// <summary>Quantity restriction descriptions and codes, both joined with ','.</summary>
        public void SaveQuantityRestrictions(string sDescriptions, string sCodes, string sLoginName)
        {
            SaveList("stp_SaveQuantityRestrictions", sCodes, sDescriptions, sLoginName);
        }

        /// <summary>Chip key odometer lower limits: codes, then descriptions, both joined with ','.</summary>
        public void SaveChipKeyLowerOdom(string sCodes, string sDescriptions, string sLoginName)
        {
            SaveList("stp_SaveChipKeyLowerOdom", sCodes, sDescriptions, sLoginName);
        }

        /// <summary>Chip key odometer upper limits: descriptions, then codes, both joined with ','.</summary>
        public void SaveChipKeyUpperOdom(string sDescriptions, string sCodes, string sLoginName)
        {
            SaveList("stp_SaveChipKeyUpperOdom", sCodes, sDescriptions, sLoginName);
        }

        /// <summary>Product restriction codes joined with ',' and descriptions joined with "~@".</summary>
        public void SaveProductsRestCode(string sCodes, string sDescriptions, string sLoginName)
        {
            SaveList("stp_SaveProductsRestCode", sCodes, sDescriptions, sLoginName);
        }

        /// <summary>
        /// The products: codes, descriptions (joined with "~@"), short names and the affects-MPG
        /// flags ("True"/"False"), the others joined with ','.
        /// </summary>
        public void SaveProducts(string sCodes, string sDescriptions, string sShortNames, string sAffectsMPG, string sLoginName)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveProducts",
                new SqlParameter("@vCodes", (object)sCodes ?? DBNull.Value),
                new SqlParameter("@vDescriptions", (object)sDescriptions ?? DBNull.Value),
                new SqlParameter("@vShortNames", (object)sShortNames ?? DBNull.Value),
                new SqlParameter("@vAffectsMPG", (object)sAffectsMPG ?? DBNull.Value),
                new SqlParameter("@vLoginName", sLoginName));
        }

        /// <summary>The 21 message prompts: IDs, prompt texts, types and lengths, each joined with ','.</summary>
        public void SaveMessage(string sIds, string sPrompts, string sTypes, string sLengths, string sLoginName)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveMessagePrompts",
                new SqlParameter("@vIds", (object)sIds ?? DBNull.Value),
                new SqlParameter("@vPrompts", (object)sPrompts ?? DBNull.Value),
                new SqlParameter("@vTypes", (object)sTypes ?? DBNull.Value),
                new SqlParameter("@vLengths", (object)sLengths ?? DBNull.Value),
                new SqlParameter("@vLoginName", sLoginName));
        }

        private static void SaveList(string sProcedure, string sCodes, string sDescriptions, string sLoginName)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, sProcedure,
                new SqlParameter("@vCodes", (object)sCodes ?? DBNull.Value),
                new SqlParameter("@vDescriptions", (object)sDescriptions ?? DBNull.Value),
                new SqlParameter("@vLoginName", sLoginName));
        }

        private static string SaveSettings(string sProcedure, string sLoginName, string sTimeStamp, params SqlParameter[] settings)
        {
            SqlParameter pTimeStamp = new SqlParameter("@vNewTimeStamp", SqlDbType.VarChar, 30) { Direction = ParameterDirection.Output };
            SqlParameter[] parameters = new SqlParameter[settings.Length + 3];
            settings.CopyTo(parameters, 0);
            parameters[settings.Length] = new SqlParameter("@vLoginName", sLoginName);
            parameters[settings.Length + 1] = new SqlParameter("@vTimeStamp", (object)sTimeStamp ?? DBNull.Value);
            parameters[settings.Length + 2] = pTimeStamp;
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, sProcedure, parameters);
            return Convert.ToString(pTimeStamp.Value);
        }
    }
}
