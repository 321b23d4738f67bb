/*
 * Fills the system settings model from one DataSet returned by objClsAdmin.LoadSystemSetup.
 * BindData picks the result tables by fixed position and passes each non-empty section to its
 * loader. The loaders copy column values into SysSettingsModel properties, and the general setup
 * loader also updates the is150Products field of this view model. Table order is the contract
 * between the data call and this code: each index stands for one settings section, and table 7
 * holds only a timestamp. Once loading ends, isOptionDetailsSaved is set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Controls;
using System.Windows;
using PhoenixSQL.ViewModel;
using PhoenixSQL.Model;

namespace PhoenixSQL.ViewModel
{
    partial class sysSettingsDetailsViewModelcs : INotifyPropertyChanged
    {
        /// <summary>
        /// Loads every settings section in one pass. The only guard is that the DataSet has at
        /// least one table. When it does, it must have at least 14 tables in the order read below,
        /// or the positional indexing throws before any loader runs.
        /// </summary>
        private void BindData()
        {
            List<DataRow> drGeneralPollingSetup = new List<DataRow>();
            List<DataRow> drUserStrings = new List<DataRow>();
            List<DataRow> drReasonability = new List<DataRow>();
            List<DataRow> drProductReasonability = new List<DataRow>();
            List<DataRow> drQtyRestriction = new List<DataRow>();
            List<DataRow> drProductRestriction = new List<DataRow>();
            List<DataRow> drMessagePrompts = new List<DataRow>();
            List<DataRow> drChipKeyLower=new List<DataRow>();
            List<DataRow> drChipKeyUpper = new List<DataRow>();
            List<DataRow> drCardStatus = new List<DataRow>();
            List<DataRow> drChipKeyDailyLimit = new List<DataRow>();
            List<DataRow> drChipKeyMethod = new List<DataRow>();
            List<DataRow> drCardTypes= new List<DataRow>();
            DataSet dst = new DataSet();
            // One call returns every section, so each loader below works from the same snapshot of
            // the data.
            dst = objClsAdmin.LoadSystemSetup();
            if (dst.Tables.Count > 0)
            {
                drGeneralPollingSetup = dst.Tables[0].AsEnumerable().ToList();
                drUserStrings = dst.Tables[1].AsEnumerable().ToList();
                drReasonability = dst.Tables[2].AsEnumerable().ToList(); ;
                drProductReasonability = dst.Tables[3].AsEnumerable().ToList();
                drQtyRestriction = dst.Tables[4].AsEnumerable().ToList();
                drProductRestriction = dst.Tables[5].AsEnumerable().ToList();
                drMessagePrompts = dst.Tables[6].AsEnumerable().ToList();
                // Unlike the other sections, table 7 is read straight from its first cell, so it
                // must hold at least one row. The value is kept as a string on the model.
                SysSettingsModel.SysSettingsTimeStamp = dst.Tables[7].Rows[0][0].ToString();
                drChipKeyLower = dst.Tables[8].AsEnumerable().ToList();
                drChipKeyUpper = dst.Tables[9].AsEnumerable().ToList();
                drCardStatus = dst.Tables[10].AsEnumerable().ToList();
                drChipKeyDailyLimit = dst.Tables[11].AsEnumerable().ToList();
                drChipKeyMethod = dst.Tables[12].AsEnumerable().ToList();
                drCardTypes = dst.Tables[13].AsEnumerable().ToList();

                // General setup and user strings are single-row sections, so only the first row is
                // passed on and any extra rows are ignored.
                if (drGeneralPollingSetup.Count > 0)
                {
                    LoadGenealPollingSystemSteup(drGeneralPollingSetup[0]);
                }

                if (drUserStrings.Count > 0)
                {
                    LoadUserStrings(drUserStrings[0]);
                }

                if (drReasonability.Count > 0)
                {
                     LoadReasonability(drReasonability);
                }

                // Product reasonability is the one section passed on without a row-count check, so
                // LoadProducts also runs when table 3 is empty.
                LoadProducts(drProductReasonability);

                if (drQtyRestriction.Count > 0)
                {
                    LoadQtyRestriction(drQtyRestriction);
                }

                if (drProductRestriction.Count > 0)
                {
                    LoadProductsRestriction(drProductRestriction);
                }

                if (drMessagePrompts.Count > 0)
                {
                    LoadMessagePrompts(drMessagePrompts);
                }

                if (drChipKeyLower.Count > 0)
                {
                    LoadChipKeyLower(drChipKeyLower);
                }

                if (drChipKeyUpper.Count > 0)
                {
                    LoadChipKeyUpper(drChipKeyUpper);
                }
                if (drCardStatus.Count > 0)
                {
                    LoadCardStatus(drCardStatus);
                }
                if (drChipKeyDailyLimit.Count > 0)
                {
                    LoadChipKeyDailyLimit(drChipKeyDailyLimit);
                }
                if (drChipKeyMethod.Count > 0)
                {
                    LoadChipKeyMethod(drChipKeyMethod);
                }
                if (drCardTypes.Count > 0)
                {
                    LoadCardTypes(drCardTypes);
                }
            }
            // This runs whether or not any tables came back, so an empty DataSet still leaves the
            // details marked as saved.
            isOptionDetailsSaved = true;
        }

        /// <summary>
        /// Copies the single general and polling row into model flags. Convert.ToBoolean throws on
        /// DBNull, so every flag column read here without a guard must hold a value. Paired and
        /// grouped options are only ever set to true and are never cleared.
        /// </summary>
        private void LoadGenealPollingSystemSteup(DataRow drGeneralPollingSetup)
        {
           
            // Only one flag of the pair is set, and the other keeps whatever value it already had
            // on the model.
            if (Convert.ToBoolean(drGeneralPollingSetup["UseAcctsOnSys"]))
            {
                SysSettingsModel.IsSysFSCActCards = true;
            }
            else
            {
                SysSettingsModel.IsSysFSCNotActCards = true;
            }

            SysSettingsModel.IsSysGnrlstpGallons = Convert.ToBoolean(drGeneralPollingSetup["UOM"]);
            SysSettingsModel.IsSysGnrlstpMiles = Convert.ToBoolean(drGeneralPollingSetup["Distance"]);
            SysSettingsModel.IsSysGnrlstpAutoPin = Convert.ToBoolean(drGeneralPollingSetup["AutoPin"]);
            SysSettingsModel.IsSysGnrlstpMoreProducts = Convert.ToBoolean(drGeneralPollingSetup["Prod150"]);
            // The same Prod150 value is stored both on the model and in this view model's own
            // field.
            is150Products = Convert.ToBoolean(drGeneralPollingSetup["Prod150"]);
            SysSettingsModel.IsSysOdomSglEntries = Convert.ToBoolean(drGeneralPollingSetup["BadOd_SingleDigit"]);
            SysSettingsModel.IsSysOdomSameDigits = Convert.ToBoolean(drGeneralPollingSetup["BadOd_SameSeq"]);
            SysSettingsModel.IsSysOdomSeqEntries = Convert.ToBoolean(drGeneralPollingSetup["BadOd_Incremental"]);
            SysSettingsModel.IsSysOdomNotDefndRange = Convert.ToBoolean(drGeneralPollingSetup["BadOd_EstMPG"]);
            // The password strength value is kept as text, so no numeric check happens here.
            SysSettingsModel.SysPasswordLength = drGeneralPollingSetup["PasswordStrength"].ToString();
            SysSettingsModel.IsSysFSCAutoCrdUpdate = Convert.ToBoolean(drGeneralPollingSetup["UpdateAnyModifiedCard"]);
            // PasswordType "1", "2" and "3" turn on the weak, moderate and strong flags. For
            // example, "2" sets only IsSysPwdModerate. Any other value, such as "0" or an empty
            // string, sets none of the three flags.
            if (drGeneralPollingSetup["PasswordType"].ToString() == "1")
            {
                SysSettingsModel.IsSysPwdWeak = true;
            }
            if (drGeneralPollingSetup["PasswordType"].ToString() == "2")
            {
                SysSettingsModel.IsSysPwdModerate = true;
            }

            if (drGeneralPollingSetup["PasswordType"].ToString() == "3")
            {
                SysSettingsModel.IsSysPwdStrong = true;
            }
            // Convert.ToString returns an empty string for DBNull, so a null RWChipKey column
            // skips the conversion and leaves IsRWChipkey unchanged instead of throwing.
            if (Convert.ToString(drGeneralPollingSetup["RWChipKey"]) != "")
            {
                SysSettingsModel.IsRWChipkey = Convert.ToBoolean(drGeneralPollingSetup["RWChipKey"]);
            }
        }     
        
        /// <summary>
        /// Copies twelve text columns from the single user-strings row into the model. A DBNull
        /// column becomes an empty string through ToString.
        /// </summary>
        private void LoadUserStrings(DataRow drUserStrings)
        {
                SysSettingsModel.SysUsrCompanyName = drUserStrings["CompanyName"].ToString();
                SysSettingsModel.SysUsrMiscEntryTitle = drUserStrings["MiscKBTitle"].ToString();
                SysSettingsModel.SysUsrAcctUsr1 = drUserStrings["AcctUser1"].ToString();
                SysSettingsModel.SysUsrAcctUsr2 = drUserStrings["AcctUser2"].ToString();
                SysSettingsModel.SysUsrAcctUsr3 = drUserStrings["AcctUser3"].ToString();
                SysSettingsModel.SysUsrAcctUsr4 = drUserStrings["AcctUser4"].ToString();
                SysSettingsModel.SysUsrCardUser1 = drUserStrings["CrdUser1"].ToString();
                SysSettingsModel.SysUsrCardUser2 = drUserStrings["CrdUser2"].ToString();
                SysSettingsModel.SysUsrCardTitle1 = drUserStrings["Crd1Title"].ToString();
                SysSettingsModel.SysUsrCardShrtName1 = drUserStrings["TranCrd1Short"].ToString();
                SysSettingsModel.SysUsrCardTitle2 = drUserStrings["Crd2Title"].ToString();
                SysSettingsModel.SysUsrCardShrtName2 = drUserStrings["TranCrd2Short"].ToString();
        }       

        /// <summary>
        /// The sixteen codes are fixed as "00" to "15" and do not depend on the data. Each
        /// description is matched to its code only by row position, so row 3's description goes
        /// with code "03". The caller only checks that the list is not empty, so fewer than 16 rows
        /// makes the indexing below throw.
        /// </summary>
        private void LoadReasonability(List<DataRow> drReasonability)
        {
            SysSettingsModel.SysResonCode0 = "00";
            SysSettingsModel.SysResonCode1 = "01";
            SysSettingsModel.SysResonCode2 = "02";
            SysSettingsModel.SysResonCode3 = "03";
            SysSettingsModel.SysResonCode4 = "04";
            SysSettingsModel.SysResonCode5 = "05";
            SysSettingsModel.SysResonCode6 = "06";
            SysSettingsModel.SysResonCode7 = "07";
            SysSettingsModel.SysResonCode8 = "08";
            SysSettingsModel.SysResonCode9 = "09";
            SysSettingsModel.SysResonCode10 = "10";
            SysSettingsModel.SysResonCode11 = "11";
            SysSettingsModel.SysResonCode12 = "12";
            SysSettingsModel.SysResonCode13 = "13";
            SysSettingsModel.SysResonCode14 = "14";
            SysSettingsModel.SysResonCode15 = "15";
            // All sixteen codes are already set before this point, so a failure here leaves the
            // codes filled but the descriptions only partly loaded.
            SysSettingsModel.SysResonDescription0 = drReasonability[0]["Description"].ToString();
            SysSettingsModel.SysResonDescription1 = drReasonability[1]["Description"].ToString();
            SysSettingsModel.SysResonDescription2 = drReasonability[2]["Description"].ToString();
            SysSettingsModel.SysResonDescription3 = drReasonability[3]["Description"].ToString();
            SysSettingsModel.SysResonDescription4 = drReasonability[4]["Description"].ToString();
            SysSettingsModel.SysResonDescription5 = drReasonability[5]["Description"].ToString();
            SysSettingsModel.SysResonDescription6 = drReasonability[6]["Description"].ToString();
            SysSettingsModel.SysResonDescription7 = drReasonability[7]["Description"].ToString();
            SysSettingsModel.SysResonDescription8 = drReasonability[8]["Description"].ToString();
            SysSettingsModel.SysResonDescription9 = drReasonability[9]["Description"].ToString();
            SysSettingsModel.SysResonDescription10 = drReasonability[10]["Description"].ToString();
            SysSettingsModel.SysResonDescription11 = drReasonability[11]["Description"].ToString();
            SysSettingsModel.SysResonDescription12 = drReasonability[12]["Description"].ToString();
            SysSettingsModel.SysResonDescription13 = drReasonability[13]["Description"].ToString();
            SysSettingsModel.SysResonDescription14 = drReasonability[14]["Description"].ToString();
            SysSettingsModel.SysResonDescription15 = drReasonability[15]["Description"].ToString();
        }
    }
}
