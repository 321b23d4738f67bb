/*
 * Fills fixed code and description slots on SysSettingsModel from lists of DataRows for card types
 * and four chip key lookups. It also writes password rules, user strings, reasonability entries
 * and card status entries back through objClsAdmin. Each load method assigns hard-coded codes to
 * the Code slots and takes each description from the row at the same index, so the row order
 * decides which text sits beside which code. Each save method reads model properties and passes
 * them to objClsAdmin together with the user name "sysadmin". Two of the save methods join sixteen
 * descriptions with '|' and sixteen codes with ','. SavePasswordRequirements round-trips a
 * timestamp: it sends the stored one and keeps the string that comes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Model;
using PhoenixSQL.Common;
using Xceed.Wpf.Toolkit;

namespace PhoenixSQL.ViewModel
{
    partial class sysSettingsDetailsViewModelcs : INotifyPropertyChanged
    {
        #region Private Methods
       
       /// <summary>
       /// Fills all 65 card type slots. Descriptions for slots 0 to 61 are read with no count
       /// check, so the list must hold at least 62 rows, or the List indexer throws
       /// ArgumentOutOfRangeException before any later slot is written. Slots 62 to 64 are optional
       /// and are handled by the count test below. Any rows after index 64 are ignored.
       /// </summary>
       private void LoadCardTypes(List<DataRow> drCardTypes)
        {
            // Codes are fixed here and are not read from the rows. The code for slot N is N + 1
            // written as a string without padding, so slot 0 gets "1", slot 9 gets "10" and slot
            // 64 gets "65". This differs from the chip key loaders, which pad to two digits.
            SysSettingsModel.SysCardTypeCode0 = "1";
            SysSettingsModel.SysCardTypeCode1 = "2";
            SysSettingsModel.SysCardTypeCode2 = "3";
            SysSettingsModel.SysCardTypeCode3 = "4";
            SysSettingsModel.SysCardTypeCode4 = "5";
            SysSettingsModel.SysCardTypeCode5 = "6";
            SysSettingsModel.SysCardTypeCode6 = "7";
            SysSettingsModel.SysCardTypeCode7 = "8";
            SysSettingsModel.SysCardTypeCode8 = "9";
            SysSettingsModel.SysCardTypeCode9 = "10";
            SysSettingsModel.SysCardTypeCode10 = "11";
            SysSettingsModel.SysCardTypeCode11 = "12";
            SysSettingsModel.SysCardTypeCode12 = "13";
            SysSettingsModel.SysCardTypeCode13 = "14";
            SysSettingsModel.SysCardTypeCode14 = "15";
            SysSettingsModel.SysCardTypeCode15 = "16";
            SysSettingsModel.SysCardTypeCode16 = "17";
            SysSettingsModel.SysCardTypeCode17 = "18";
            SysSettingsModel.SysCardTypeCode18 = "19";
            SysSettingsModel.SysCardTypeCode19 = "20";
            SysSettingsModel.SysCardTypeCode20 = "21";
            SysSettingsModel.SysCardTypeCode21 = "22";
            SysSettingsModel.SysCardTypeCode22 = "23";
            SysSettingsModel.SysCardTypeCode23 = "24";
            SysSettingsModel.SysCardTypeCode24 = "25";
            SysSettingsModel.SysCardTypeCode25 = "26";
            SysSettingsModel.SysCardTypeCode26 = "27";
            SysSettingsModel.SysCardTypeCode27 = "28";
            SysSettingsModel.SysCardTypeCode28 = "29";
            SysSettingsModel.SysCardTypeCode29 = "30";
            SysSettingsModel.SysCardTypeCode30 = "31";
            SysSettingsModel.SysCardTypeCode31 = "32";
            SysSettingsModel.SysCardTypeCode32 = "33";
            SysSettingsModel.SysCardTypeCode33 = "34";
            SysSettingsModel.SysCardTypeCode34 = "35";
            SysSettingsModel.SysCardTypeCode35 = "36";
            SysSettingsModel.SysCardTypeCode36 = "37";
            SysSettingsModel.SysCardTypeCode37 = "38";
            SysSettingsModel.SysCardTypeCode38 = "39";
            SysSettingsModel.SysCardTypeCode39 = "40";
            SysSettingsModel.SysCardTypeCode40 = "41";
            SysSettingsModel.SysCardTypeCode41 = "42";
            SysSettingsModel.SysCardTypeCode42 = "43";
            SysSettingsModel.SysCardTypeCode43 = "44";
            SysSettingsModel.SysCardTypeCode44 = "45";
            SysSettingsModel.SysCardTypeCode45 = "46";
            SysSettingsModel.SysCardTypeCode46 = "47";
            SysSettingsModel.SysCardTypeCode47 = "48";
            SysSettingsModel.SysCardTypeCode48 = "49";
            SysSettingsModel.SysCardTypeCode49 = "50";
            SysSettingsModel.SysCardTypeCode50 = "51";
            SysSettingsModel.SysCardTypeCode51 = "52";
            SysSettingsModel.SysCardTypeCode52 = "53";
            SysSettingsModel.SysCardTypeCode53 = "54";
            SysSettingsModel.SysCardTypeCode54 = "55";
            SysSettingsModel.SysCardTypeCode55 = "56";
            SysSettingsModel.SysCardTypeCode56 = "57";
            SysSettingsModel.SysCardTypeCode57 = "58";
            SysSettingsModel.SysCardTypeCode58 = "59";
            SysSettingsModel.SysCardTypeCode59 = "60";
            SysSettingsModel.SysCardTypeCode60 = "61";
            SysSettingsModel.SysCardTypeCode61 = "62";
            SysSettingsModel.SysCardTypeCode62 = "63";
            SysSettingsModel.SysCardTypeCode63 = "64";
            SysSettingsModel.SysCardTypeCode64 = "65";

            // Description N comes from the "cardtype" column of row N, so row position alone pairs
            // a description with the code set above. A DBNull value becomes an empty string
            // through ToString. If the column does not exist, the DataRow indexer throws
            // ArgumentException.
            SysSettingsModel.SysCardTypeDescription0 = drCardTypes[0]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription1 = drCardTypes[1]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription2 = drCardTypes[2]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription3 = drCardTypes[3]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription4 = drCardTypes[4]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription5 = drCardTypes[5]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription6 = drCardTypes[6]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription7 = drCardTypes[7]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription8 = drCardTypes[8]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription9 = drCardTypes[9]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription10 = drCardTypes[10]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription11 = drCardTypes[11]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription12 = drCardTypes[12]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription13 = drCardTypes[13]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription14 = drCardTypes[14]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription15 = drCardTypes[15]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription16 = drCardTypes[16]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription17 = drCardTypes[17]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription18 = drCardTypes[18]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription19 = drCardTypes[19]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription20 = drCardTypes[20]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription21 = drCardTypes[21]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription22 = drCardTypes[22]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription23 = drCardTypes[23]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription24 = drCardTypes[24]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription25 = drCardTypes[25]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription26 = drCardTypes[26]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription27 = drCardTypes[27]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription28 = drCardTypes[28]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription29 = drCardTypes[29]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription30 = drCardTypes[30]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription31 = drCardTypes[31]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription32 = drCardTypes[32]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription33 = drCardTypes[33]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription34 = drCardTypes[34]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription35 = drCardTypes[35]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription36 = drCardTypes[36]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription37 = drCardTypes[37]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription38 = drCardTypes[38]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription39 = drCardTypes[39]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription40 = drCardTypes[40]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription41 = drCardTypes[41]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription42 = drCardTypes[42]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription43 = drCardTypes[43]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription44 = drCardTypes[44]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription45 = drCardTypes[45]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription46 = drCardTypes[46]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription47 = drCardTypes[47]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription48 = drCardTypes[48]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription49 = drCardTypes[49]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription50 = drCardTypes[50]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription51 = drCardTypes[51]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription52 = drCardTypes[52]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription53 = drCardTypes[53]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription54 = drCardTypes[54]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription55 = drCardTypes[55]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription56 = drCardTypes[56]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription57 = drCardTypes[57]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription58 = drCardTypes[58]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription59 = drCardTypes[59]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription60 = drCardTypes[60]["cardtype"].ToString();
            SysSettingsModel.SysCardTypeDescription61 = drCardTypes[61]["cardtype"].ToString();

            // Decides the three tail slots from the row count. With 62 rows all three become
            // empty. With 63 rows slot 62 is filled and slots 63 and 64 are empty. With 64 rows
            // only slot 64 is empty. With 65 or more rows all three are filled.
            if (drCardTypes.Count > 62)
            {
                SysSettingsModel.SysCardTypeDescription62 = drCardTypes[62]["cardtype"].ToString();
                // Each of the last two slots checks the count on its own, so a list of exactly 63
                // rows fills slot 62 here and leaves this slot and the next one empty.
                SysSettingsModel.SysCardTypeDescription63 = drCardTypes.Count > 63 ? drCardTypes[63]["cardtype"].ToString() : "";
                SysSettingsModel.SysCardTypeDescription64 = drCardTypes.Count > 64 ? drCardTypes[64]["cardtype"].ToString() : "";
            }
            else
            {
                // Writing empty strings, rather than leaving the slots alone, overwrites whatever
                // a previous load put in slots 62 to 64 when the new list is shorter.
                SysSettingsModel.SysCardTypeDescription62 = "";
                SysSettingsModel.SysCardTypeDescription63 = "";
                SysSettingsModel.SysCardTypeDescription64 = "";
            }
            
        }

       /// <summary>
       /// Fills ten daily limit slots from a list that must hold at least ten rows. With fewer
       /// rows, indexing throws part way through, after the codes and the earlier descriptions have
       /// already been written.
       /// </summary>
       private void LoadChipKeyDailyLimit(List<DataRow> drChipKeyDailyLimit)
       {
           // Here the code equals the slot index, padded to two digits: slot 0 gets "00" and slot
           // 9 gets "09". Card types instead use the index plus one.
           SysSettingsModel.SysChipKeyDailyLimitCode0 = "00";
           SysSettingsModel.SysChipKeyDailyLimitCode1 = "01";
           SysSettingsModel.SysChipKeyDailyLimitCode2 = "02";
           SysSettingsModel.SysChipKeyDailyLimitCode3 = "03";
           SysSettingsModel.SysChipKeyDailyLimitCode4 = "04";
           SysSettingsModel.SysChipKeyDailyLimitCode5 = "05";
           SysSettingsModel.SysChipKeyDailyLimitCode6 = "06";
           SysSettingsModel.SysChipKeyDailyLimitCode7 = "07";
           SysSettingsModel.SysChipKeyDailyLimitCode8 = "08";
           SysSettingsModel.SysChipKeyDailyLimitCode9 = "09";

           // Description N is read from the "Description" column of row N, so the rows must arrive
           // in the same order as the codes "00" to "09". DBNull becomes an empty string.
           SysSettingsModel.SysChipKeyDailyLimitDescription0 = drChipKeyDailyLimit[0]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription1 = drChipKeyDailyLimit[1]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription2 = drChipKeyDailyLimit[2]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription3 = drChipKeyDailyLimit[3]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription4 = drChipKeyDailyLimit[4]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription5 = drChipKeyDailyLimit[5]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription6 = drChipKeyDailyLimit[6]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription7 = drChipKeyDailyLimit[7]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription8 = drChipKeyDailyLimit[8]["Description"].ToString();
           SysSettingsModel.SysChipKeyDailyLimitDescription9 = drChipKeyDailyLimit[9]["Description"].ToString();
       }

       /// <summary>
       /// Fills five method slots from a list that must hold at least five rows. Codes are the slot
       /// index padded to two digits, "00" to "04", and description N comes from row N's
       /// "Description" column. Rows after index 4 are ignored.
       /// </summary>
       private void LoadChipKeyMethod(List<DataRow> drChipKeyMethod)
        {
            SysSettingsModel.SysChipKeyMethodCode0 = "00";
            SysSettingsModel.SysChipKeyMethodCode1 = "01";
            SysSettingsModel.SysChipKeyMethodCode2 = "02";
            SysSettingsModel.SysChipKeyMethodCode3 = "03";
            SysSettingsModel.SysChipKeyMethodCode4 = "04";

            SysSettingsModel.SysChipKeyMethodDescription0 = drChipKeyMethod[0]["Description"].ToString();
            SysSettingsModel.SysChipKeyMethodDescription1 = drChipKeyMethod[1]["Description"].ToString();
            SysSettingsModel.SysChipKeyMethodDescription2 = drChipKeyMethod[2]["Description"].ToString();
            SysSettingsModel.SysChipKeyMethodDescription3 = drChipKeyMethod[3]["Description"].ToString();
            SysSettingsModel.SysChipKeyMethodDescription4 = drChipKeyMethod[4]["Description"].ToString();
        }

        /// <summary>
        /// Fills fifteen lower limit slots from a list that must hold at least fifteen rows. As
        /// with card types, the code is the slot index plus one, but here it is padded to two
        /// digits: slot 0 gets "01" and slot 14 gets "15".
        /// </summary>
        private void LoadChipKeyLower(List<DataRow> drChipkeyLower)
        {
            SysSettingsModel.SysChipKeyLowLimitCode0 = "01";
            SysSettingsModel.SysChipKeyLowLimitCode1 = "02";
            SysSettingsModel.SysChipKeyLowLimitCode2 = "03";
            SysSettingsModel.SysChipKeyLowLimitCode3 = "04";
            SysSettingsModel.SysChipKeyLowLimitCode4 = "05";
            SysSettingsModel.SysChipKeyLowLimitCode5 = "06";
            SysSettingsModel.SysChipKeyLowLimitCode6 = "07";
            SysSettingsModel.SysChipKeyLowLimitCode7 = "08";
            SysSettingsModel.SysChipKeyLowLimitCode8 = "09";
            SysSettingsModel.SysChipKeyLowLimitCode9 = "10";
            SysSettingsModel.SysChipKeyLowLimitCode10 = "11";
            SysSettingsModel.SysChipKeyLowLimitCode11 = "12";
            SysSettingsModel.SysChipKeyLowLimitCode12 = "13";
            SysSettingsModel.SysChipKeyLowLimitCode13 = "14";
            SysSettingsModel.SysChipKeyLowLimitCode14 = "15";

            // Row N's "Description" sits beside code N + 1, so the first row is paired with "01".
            // A list that starts with a row meant for code "00" would shift every pairing by one.
            SysSettingsModel.SysChipKeyLowLimitDescription0 = drChipkeyLower[0]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription1 = drChipkeyLower[1]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription2 = drChipkeyLower[2]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription3 = drChipkeyLower[3]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription4 = drChipkeyLower[4]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription5 = drChipkeyLower[5]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription6 = drChipkeyLower[6]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription7 = drChipkeyLower[7]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription8 = drChipkeyLower[8]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription9 = drChipkeyLower[9]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription10 = drChipkeyLower[10]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription11 = drChipkeyLower[11]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription12 = drChipkeyLower[12]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription13 = drChipkeyLower[13]["Description"].ToString();
            SysSettingsModel.SysChipKeyLowLimitDescription14 = drChipkeyLower[14]["Description"].ToString();
        }

        /// <summary>
        /// Mirrors LoadChipKeyLower for the upper limit slots. It writes fifteen codes from "01" to
        /// "15", each the slot index plus one padded to two digits, and reads descriptions from
        /// rows 0 to 14. Because there is no count check, the list must hold at least fifteen rows.
        /// </summary>
        private void LoadChipKeyUpper(List<DataRow> drChipkeyUpper)
        {
            SysSettingsModel.SysChipKeyUpperLimitCode0 = "01";
            SysSettingsModel.SysChipKeyUpperLimitCode1 = "02";
            SysSettingsModel.SysChipKeyUpperLimitCode2 = "03";
            SysSettingsModel.SysChipKeyUpperLimitCode3 = "04";
            SysSettingsModel.SysChipKeyUpperLimitCode4 = "05";
            SysSettingsModel.SysChipKeyUpperLimitCode5 = "06";
            SysSettingsModel.SysChipKeyUpperLimitCode6 = "07";
            SysSettingsModel.SysChipKeyUpperLimitCode7 = "08";
            SysSettingsModel.SysChipKeyUpperLimitCode8 = "09";
            SysSettingsModel.SysChipKeyUpperLimitCode9 = "10";
            SysSettingsModel.SysChipKeyUpperLimitCode10 = "11";
            SysSettingsModel.SysChipKeyUpperLimitCode11 = "12";
            SysSettingsModel.SysChipKeyUpperLimitCode12 = "13";
            SysSettingsModel.SysChipKeyUpperLimitCode13 = "14";
            SysSettingsModel.SysChipKeyUpperLimitCode14 = "15";

            // Description N comes from row N, so the row order fixes which text sits beside code N
            // + 1. Extra rows after index 14 are ignored.
            SysSettingsModel.SysChipKeyUpperLimitDescription0 = drChipkeyUpper[0]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription1 = drChipkeyUpper[1]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription2 = drChipkeyUpper[2]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription3 = drChipkeyUpper[3]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription4 = drChipkeyUpper[4]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription5 = drChipkeyUpper[5]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription6 = drChipkeyUpper[6]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription7 = drChipkeyUpper[7]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription8 = drChipkeyUpper[8]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription9 = drChipkeyUpper[9]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription10 = drChipkeyUpper[10]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription11 = drChipkeyUpper[11]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription12 = drChipkeyUpper[12]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription13 = drChipkeyUpper[13]["Description"].ToString();
            SysSettingsModel.SysChipKeyUpperLimitDescription14 = drChipkeyUpper[14]["Description"].ToString();
        }
        
        /// <summary>
        /// Sends the password length, the strength index and the stored timestamp, then replaces
        /// the stored timestamp with the string the call returns. A save made later in the same
        /// session therefore sends the value returned here, not the one that was loaded earlier.
        /// </summary>
        private void SavePasswordRequirements()
        {
            // Convert.ToInt16 throws if the strength index does not fit in a 16-bit integer.
            // Calling ToString on a null timestamp throws NullReferenceException before
            // objClsAdmin is reached, so the timestamp must be set before the first save.
            string result = objClsAdmin.SavePasswordRequirements(SysSettingsModel.SysPasswordLength, Convert.ToInt16(SysSettingsModel.PwdStrenghtIndex), "sysadmin", SysSettingsModel.SysSettingsTimeStamp.ToString());
            SysSettingsModel.SysSettingsTimeStamp = result;
        }

        /// <summary>
        /// Passes the user strings as one positional array, so the receiver relies on index alone:
        /// 0 is the company name, 1 the misc entry title, 2 to 5 the four account fields, 6 to 11
        /// the card fields in pairs, and 12 the user name. Any null property is passed as a null
        /// element.
        /// </summary>
        private void SaveUserStrings()
        {
            // The length of 13 is the twelve model values plus the trailing user name. Adding a
            // field means growing this array and keeping the user name in the last slot the
            // receiver expects.
            string[] strings = new string[13];
            strings[0] = SysSettingsModel.SysUsrCompanyName;
            strings[1] = SysSettingsModel.SysUsrMiscEntryTitle; 
            strings[2] = SysSettingsModel.SysUsrAcctUsr1;
            strings[3] = SysSettingsModel.SysUsrAcctUsr2;
            strings[4] = SysSettingsModel.SysUsrAcctUsr3;
            strings[5] = SysSettingsModel.SysUsrAcctUsr4;
            strings[6] = SysSettingsModel.SysUsrCardUser1;
            strings[7] = SysSettingsModel.SysUsrCardUser2;
            strings[8] = SysSettingsModel.SysUsrCardTitle1;
            strings[9] = SysSettingsModel.SysUsrCardTitle2;
            strings[10] = SysSettingsModel.SysUsrCardShrtName1;
            strings[11] = SysSettingsModel.SysUsrCardShrtName2;
            // The user name takes the final slot, where the other save methods pass it as a
            // separate argument.
            strings[12] = "sysadmin";
            objClsAdmin.SaveUserStrings(strings);
        }

        /// <summary>
        /// Saves sixteen reasonability descriptions and their codes as two parallel strings.
        /// Descriptions are joined with '|', so one may hold a comma, and codes with ','.
        /// </summary>
        private void SaveReasonability()
        {
            // The empty start value is replaced at once by the joined string below.
            string reasonDesc = string.Empty;
            // Joins descriptions 0 to 15 in slot order with '|'. The Nth item lines up with the Nth code in
            // reasonCode. A null description is joined as an empty item, so the item count stays
            // at 16.
            reasonDesc = SysSettingsModel.SysResonDescription0 + '|' + SysSettingsModel.SysResonDescription1 + '|' + SysSettingsModel.SysResonDescription2 + '|' + SysSettingsModel.SysResonDescription3 + '|' + SysSettingsModel.SysResonDescription4 + '|' + SysSettingsModel.SysResonDescription5 + '|' + SysSettingsModel.SysResonDescription6 + '|' + SysSettingsModel.SysResonDescription7 + '|' + SysSettingsModel.SysResonDescription8 + '|' + SysSettingsModel.SysResonDescription9 + '|' + SysSettingsModel.SysResonDescription10 + '|' + SysSettingsModel.SysResonDescription11 + '|' + SysSettingsModel.SysResonDescription12 + '|' + SysSettingsModel.SysResonDescription13 + '|' + SysSettingsModel.SysResonDescription14 + '|' + SysSettingsModel.SysResonDescription15;

            string reasonCode = string.Empty;
            // Unlike SaveCardStatus, these codes are not read from the model. They are the fixed
            // strings "00" to "15" joined with ',', so the result always holds exactly sixteen
            // items. Description N lines up with code N, so the fourth description is saved
            // against "03".
            reasonCode = "00" + ',' + "01" + ',' + "02" + ',' + "03" + ',' + "04" + ',' + "05" + ',' + "06" + ',' + "07" + ',' + "08" + ',' + "09" + ',' + "10" + ',' + "11" + ',' + "12" + ',' + "13" + ',' + "14" + ',' + "15"; 

            // Both strings and the user name go out in one call, and nothing is read back. The two
            // strings must keep sixteen items each, or the positional pairing between them breaks.
            objClsAdmin.SaveReasonability(reasonDesc, reasonCode, "sysadmin");
        }

        /// <summary>
        /// Saves the sixteen card status slots in the same two-string shape as SaveReasonability:
        /// descriptions joined with '|' and codes joined with ','. Here the codes come from the
        /// model's SysCardStatusCode slots instead of being fixed, so whatever codes the user
        /// entered are sent unchanged.
        /// </summary>
        private void SaveCardStatus()
        {
            // Joins descriptions 0 to 15 in slot order. Because string concatenation treats a null
            // as empty, a missing description still leaves an empty item, and the string always
            // has sixteen items unless a description itself contains '|'.
            var statusDescription = SysSettingsModel.SysCardStatusDescription0 + '|' + SysSettingsModel.SysCardStatusDescription1 + '|' + SysSettingsModel.SysCardStatusDescription2 + '|' + SysSettingsModel.SysCardStatusDescription3 + '|' + SysSettingsModel.SysCardStatusDescription4 + '|' + SysSettingsModel.SysCardStatusDescription5 + '|' + SysSettingsModel.SysCardStatusDescription6 + '|' + SysSettingsModel.SysCardStatusDescription7 + '|' + SysSettingsModel.SysCardStatusDescription8 + '|' + SysSettingsModel.SysCardStatusDescription9 + '|' + SysSettingsModel.SysCardStatusDescription10 + '|' + SysSettingsModel.SysCardStatusDescription11 + '|' + SysSettingsModel.SysCardStatusDescription12 + '|' + SysSettingsModel.SysCardStatusDescription13 + '|' + SysSettingsModel.SysCardStatusDescription14 + '|' + SysSettingsModel.SysCardStatusDescription15;
            // Codes 0 to 15 are joined with ',' in the same slot order, so item N pairs with
            // description N. A null code becomes an empty item, and a code containing ',' would
            // split into two items and shift every pairing after it.
            string statusCode = SysSettingsModel.SysCardStatusCode0 + ',' + SysSettingsModel.SysCardStatusCode1 + ',' + SysSettingsModel.SysCardStatusCode2 + ',' + SysSettingsModel.SysCardStatusCode3 + ',' + SysSettingsModel.SysCardStatusCode4 + ',' + SysSettingsModel.SysCardStatusCode5 + ',' + SysSettingsModel.SysCardStatusCode6 + ',' + SysSettingsModel.SysCardStatusCode7 + ',' + SysSettingsModel.SysCardStatusCode8 + ',' + SysSettingsModel.SysCardStatusCode9 + ',' + SysSettingsModel.SysCardStatusCode10 + ',' + SysSettingsModel.SysCardStatusCode11 + ',' + SysSettingsModel.SysCardStatusCode12 + ',' + SysSettingsModel.SysCardStatusCode13 + ',' +  SysSettingsModel.SysCardStatusCode14 + ',' + SysSettingsModel.SysCardStatusCode15;
            // The call returns nothing, so unlike SavePasswordRequirements no timestamp or other
            // state on the model changes after this save.
            objClsAdmin.SaveCardStatus(statusDescription, statusCode, "sysadmin");
        }
        #endregion
    }
}
