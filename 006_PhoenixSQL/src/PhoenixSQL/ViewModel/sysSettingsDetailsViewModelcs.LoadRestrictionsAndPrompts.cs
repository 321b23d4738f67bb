using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Windows;
using CrystalDecisions.CrystalReports.Engine;
using PhoenixSQL.Model;
using System.Data.Odbc;
using System.ComponentModel;

namespace PhoenixSQL.ViewModel
{
    partial class sysSettingsDetailsViewModelcs : INotifyPropertyChanged
    {
#if REPEATED_MEMBER // the built copy is the notifying property in sysSettingsDetailsViewModelcs.cs
        /// <summary>
        /// The loaders write straight into this instance, so it must be set before any of them
        /// runs; each loader only assigns the slots it reaches and never clears the others.
        /// </summary>
        public SysSettingsModel SysSettingsModel { get; set; }
#endif


        /// <summary>
        /// Will call when load through LoadDataInDetailGrid in LoadGridViewModel
        /// </summary>
        private void LoadProductsRestriction(List<DataRow> drProducts)
        {

            // Only the first row's Description decides which layout is read, so the list must hold
            // at least one row; an empty list throws here before any code is assigned.
            string temp = drProducts[0]["Description"].ToString();

            // The codes are fixed two-digit strings "00" to "15" matching the slot index. They are
            // set before the descriptions and regardless of row count, so every code is always
            // shown even when its description slot stays unset.
            SysSettingsModel.SysPrdRestCode0 = "00";
            SysSettingsModel.SysPrdRestCode1 = "01";
            SysSettingsModel.SysPrdRestCode2 = "02";
            SysSettingsModel.SysPrdRestCode3 = "03";
            SysSettingsModel.SysPrdRestCode4 = "04";
            SysSettingsModel.SysPrdRestCode5 = "05";
            SysSettingsModel.SysPrdRestCode6 = "06";
            SysSettingsModel.SysPrdRestCode7 = "07";
            SysSettingsModel.SysPrdRestCode8 = "08";
            SysSettingsModel.SysPrdRestCode9 = "09";
            SysSettingsModel.SysPrdRestCode10 = "10";
            SysSettingsModel.SysPrdRestCode11 = "11";
            SysSettingsModel.SysPrdRestCode12 = "12";
            SysSettingsModel.SysPrdRestCode13 = "13";
            SysSettingsModel.SysPrdRestCode14 = "14";
            SysSettingsModel.SysPrdRestCode15 = "15";
            if (temp.Contains("~@")) {
                string[] sArr1 = { "~@" };
                // In the packed layout, the first row's Description holds every description joined
                // by "~@", for example "Diesel~@Unleaded~@Oil" gives three entries.
                // RemoveEmptyEntries drops empty segments, so "A~@~@B" gives two entries, not
                // three, and the later slots shift down by one.
                string[] strArr1 = temp.Split(sArr1,
                                              StringSplitOptions.RemoveEmptyEntries);

                // The number of split segments decides how many slots are filled. With three
                // segments, slots 0 to 2 read strArr1[0] to strArr1[2]. Rows after the first are
                // not read at all in this layout.
                if (strArr1.Length > 0) { SysSettingsModel.SysPrdRestDescription0 = strArr1[0].ToString(); }
                if (strArr1.Length > 1) { SysSettingsModel.SysPrdRestDescription1 = strArr1[1].ToString(); }
                if (strArr1.Length > 2) { SysSettingsModel.SysPrdRestDescription2 = strArr1[2].ToString(); }
                if (strArr1.Length > 3) { SysSettingsModel.SysPrdRestDescription3 = strArr1[3].ToString(); }
                if (strArr1.Length > 4) { SysSettingsModel.SysPrdRestDescription4 = strArr1[4].ToString(); }
                if (strArr1.Length > 5) { SysSettingsModel.SysPrdRestDescription5 = strArr1[5].ToString(); }
                if (strArr1.Length > 6) { SysSettingsModel.SysPrdRestDescription6 = strArr1[6].ToString(); }
                if (strArr1.Length > 7) { SysSettingsModel.SysPrdRestDescription7 = strArr1[7].ToString(); }
                if (strArr1.Length > 8) { SysSettingsModel.SysPrdRestDescription8 = strArr1[8].ToString(); }
                if (strArr1.Length > 9) { SysSettingsModel.SysPrdRestDescription9 = strArr1[9].ToString(); }
                if (strArr1.Length > 10) { SysSettingsModel.SysPrdRestDescription10 = strArr1[10].ToString(); }
                if (strArr1.Length > 11) { SysSettingsModel.SysPrdRestDescription11 = strArr1[11].ToString(); }
                if (strArr1.Length > 12) { SysSettingsModel.SysPrdRestDescription12 = strArr1[12].ToString(); }
                if (strArr1.Length > 13) { SysSettingsModel.SysPrdRestDescription13 = strArr1[13].ToString(); }
                if (strArr1.Length > 14) { SysSettingsModel.SysPrdRestDescription14 = strArr1[14].ToString(); }
                // Only sixteen slots exist, so segments past index 15 are ignored, and
                // slots beyond the segment count keep whatever description the model already held.
                if (strArr1.Length > 15) { SysSettingsModel.SysPrdRestDescription15 = strArr1[15].ToString(); }

            }
            else{
                // This is the one-row-per-entry layout: row N's Description goes to slot N in list
                // order, so the caller's row order decides which code each description pairs with.
                if (drProducts.Count > 0) { SysSettingsModel.SysPrdRestDescription0 = drProducts[0]["Description"].ToString(); }
                if (drProducts.Count > 1) { SysSettingsModel.SysPrdRestDescription1 = drProducts[1]["Description"].ToString(); }
                if (drProducts.Count > 2) { SysSettingsModel.SysPrdRestDescription2 = drProducts[2]["Description"].ToString(); }
                if (drProducts.Count > 3) { SysSettingsModel.SysPrdRestDescription3 = drProducts[3]["Description"].ToString(); }
                if (drProducts.Count > 4) { SysSettingsModel.SysPrdRestDescription4 = drProducts[4]["Description"].ToString(); }
                if (drProducts.Count > 5) { SysSettingsModel.SysPrdRestDescription5 = drProducts[5]["Description"].ToString(); }
                if (drProducts.Count > 6) { SysSettingsModel.SysPrdRestDescription6 = drProducts[6]["Description"].ToString(); }
                if (drProducts.Count > 7) { SysSettingsModel.SysPrdRestDescription7 = drProducts[7]["Description"].ToString(); }
                if (drProducts.Count > 8) { SysSettingsModel.SysPrdRestDescription8 = drProducts[8]["Description"].ToString(); }
                if (drProducts.Count > 9) { SysSettingsModel.SysPrdRestDescription9 = drProducts[9]["Description"].ToString(); }
                if (drProducts.Count > 10) { SysSettingsModel.SysPrdRestDescription10 = drProducts[10]["Description"].ToString(); }
                if (drProducts.Count > 11) { SysSettingsModel.SysPrdRestDescription11 = drProducts[11]["Description"].ToString(); }
                if (drProducts.Count > 12) { SysSettingsModel.SysPrdRestDescription12 = drProducts[12]["Description"].ToString(); }
                if (drProducts.Count > 13) { SysSettingsModel.SysPrdRestDescription13 = drProducts[13]["Description"].ToString(); }
                if (drProducts.Count > 14) { SysSettingsModel.SysPrdRestDescription14 = drProducts[14]["Description"].ToString(); }
                if (drProducts.Count > 15) { SysSettingsModel.SysPrdRestDescription15 = drProducts[15]["Description"].ToString(); }

            }
        
        }

        /// <summary>
        /// Will call when load through LoadDataInDetailGrid in LoadGridViewModel
        /// </summary>
        private void LoadMessagePrompts(List<DataRow> drMessagePrompt)
        {

            // Letters are fixed by position, A for slot 0 through U for slot 20, and are assigned
            // even when fewer rows exist. Reordering the rows changes which letter a prompt is
            // shown under.
            SysSettingsModel.SysMsgPromptID0 = "A";
            SysSettingsModel.SysMsgPromptID1 = "B";
            SysSettingsModel.SysMsgPromptID2 = "C";
            SysSettingsModel.SysMsgPromptID3 = "D";
            SysSettingsModel.SysMsgPromptID4 = "E";
            SysSettingsModel.SysMsgPromptID5 = "F";
            SysSettingsModel.SysMsgPromptID6 = "G";
            SysSettingsModel.SysMsgPromptID7 = "H";
            SysSettingsModel.SysMsgPromptID8 = "I";
            SysSettingsModel.SysMsgPromptID9 = "J";
            SysSettingsModel.SysMsgPromptID10 = "K";
            SysSettingsModel.SysMsgPromptID11 = "L";
            SysSettingsModel.SysMsgPromptID12 = "M";
            SysSettingsModel.SysMsgPromptID13 = "N";
            SysSettingsModel.SysMsgPromptID14 = "O";
            SysSettingsModel.SysMsgPromptID15 = "P";
            SysSettingsModel.SysMsgPromptID16 = "Q";
            SysSettingsModel.SysMsgPromptID17 = "R";
            SysSettingsModel.SysMsgPromptID18 = "S";
            SysSettingsModel.SysMsgPromptID19 = "T";
            SysSettingsModel.SysMsgPromptID20 = "U";

            // Each slot is guarded by the row count, so a short list leaves the trailing slots
            // unchanged rather than throwing. Rows past index 20 are ignored.
            if (drMessagePrompt.Count > 0) { SysSettingsModel.SysMsgPromptDescription0 = drMessagePrompt[0]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 1) { SysSettingsModel.SysMsgPromptDescription1 = drMessagePrompt[1]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 2) { SysSettingsModel.SysMsgPromptDescription2 = drMessagePrompt[2]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 3) { SysSettingsModel.SysMsgPromptDescription3 = drMessagePrompt[3]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 4) { SysSettingsModel.SysMsgPromptDescription4 = drMessagePrompt[4]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 5) { SysSettingsModel.SysMsgPromptDescription5 = drMessagePrompt[5]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 6) { SysSettingsModel.SysMsgPromptDescription6 = drMessagePrompt[6]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 7) { SysSettingsModel.SysMsgPromptDescription7 = drMessagePrompt[7]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 8) { SysSettingsModel.SysMsgPromptDescription8 = drMessagePrompt[8]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 9) { SysSettingsModel.SysMsgPromptDescription9 = drMessagePrompt[9]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 10) { SysSettingsModel.SysMsgPromptDescription10 = drMessagePrompt[10]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 11) { SysSettingsModel.SysMsgPromptDescription11 = drMessagePrompt[11]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 12) { SysSettingsModel.SysMsgPromptDescription12 = drMessagePrompt[12]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 13) { SysSettingsModel.SysMsgPromptDescription13 = drMessagePrompt[13]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 14) { SysSettingsModel.SysMsgPromptDescription14 = drMessagePrompt[14]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 15) { SysSettingsModel.SysMsgPromptDescription15 = drMessagePrompt[15]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 16) { SysSettingsModel.SysMsgPromptDescription16 = drMessagePrompt[16]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 17) { SysSettingsModel.SysMsgPromptDescription17 = drMessagePrompt[17]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 18) { SysSettingsModel.SysMsgPromptDescription18 = drMessagePrompt[18]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 19) { SysSettingsModel.SysMsgPromptDescription19 = drMessagePrompt[19]["Prompt"].ToString(); }
            if (drMessagePrompt.Count > 20) { SysSettingsModel.SysMsgPromptDescription20 = drMessagePrompt[20]["Prompt"].ToString(); }

            if (drMessagePrompt.Count > 0) { SysSettingsModel.SysMsgPromptType0 = drMessagePrompt[0]["Type"].ToString(); }
            if (drMessagePrompt.Count > 1) { SysSettingsModel.SysMsgPromptType1 = drMessagePrompt[1]["Type"].ToString(); }
            if (drMessagePrompt.Count > 2) { SysSettingsModel.SysMsgPromptType2 = drMessagePrompt[2]["Type"].ToString(); }
            if (drMessagePrompt.Count > 3) { SysSettingsModel.SysMsgPromptType3 = drMessagePrompt[3]["Type"].ToString(); }
            if (drMessagePrompt.Count > 4) { SysSettingsModel.SysMsgPromptType4 = drMessagePrompt[4]["Type"].ToString(); }
            if (drMessagePrompt.Count > 5) { SysSettingsModel.SysMsgPromptType5 = drMessagePrompt[5]["Type"].ToString(); }
            if (drMessagePrompt.Count > 6) { SysSettingsModel.SysMsgPromptType6 = drMessagePrompt[6]["Type"].ToString(); }
            if (drMessagePrompt.Count > 7) { SysSettingsModel.SysMsgPromptType7 = drMessagePrompt[7]["Type"].ToString(); }
            if (drMessagePrompt.Count > 8) { SysSettingsModel.SysMsgPromptType8 = drMessagePrompt[8]["Type"].ToString(); }
            if (drMessagePrompt.Count > 9) { SysSettingsModel.SysMsgPromptType9 = drMessagePrompt[9]["Type"].ToString(); }
            if (drMessagePrompt.Count > 10) { SysSettingsModel.SysMsgPromptType10 = drMessagePrompt[10]["Type"].ToString(); }
            if (drMessagePrompt.Count > 11) { SysSettingsModel.SysMsgPromptType11 = drMessagePrompt[11]["Type"].ToString(); }
            if (drMessagePrompt.Count > 12) { SysSettingsModel.SysMsgPromptType12 = drMessagePrompt[12]["Type"].ToString(); }
            if (drMessagePrompt.Count > 13) { SysSettingsModel.SysMsgPromptType13 = drMessagePrompt[13]["Type"].ToString(); }
            if (drMessagePrompt.Count > 14) { SysSettingsModel.SysMsgPromptType14 = drMessagePrompt[14]["Type"].ToString(); }
            if (drMessagePrompt.Count > 15) { SysSettingsModel.SysMsgPromptType15 = drMessagePrompt[15]["Type"].ToString(); }
            if (drMessagePrompt.Count > 16) { SysSettingsModel.SysMsgPromptType16 = drMessagePrompt[16]["Type"].ToString(); }
            if (drMessagePrompt.Count > 17) { SysSettingsModel.SysMsgPromptType17 = drMessagePrompt[17]["Type"].ToString(); }
            if (drMessagePrompt.Count > 18) { SysSettingsModel.SysMsgPromptType18 = drMessagePrompt[18]["Type"].ToString(); }
            if (drMessagePrompt.Count > 19) { SysSettingsModel.SysMsgPromptType19 = drMessagePrompt[19]["Type"].ToString(); }
            if (drMessagePrompt.Count > 20) { SysSettingsModel.SysMsgPromptType20 = drMessagePrompt[20]["Type"].ToString(); }

            // Length is copied as text through ToString, so the model gets the database value's
            // string form; a DBNull value becomes an empty string.
            if (drMessagePrompt.Count > 0) { SysSettingsModel.SysMsgPromptLength0 = drMessagePrompt[0]["Length"].ToString(); }
            if (drMessagePrompt.Count > 1) { SysSettingsModel.SysMsgPromptLength1 = drMessagePrompt[1]["Length"].ToString(); }
            if (drMessagePrompt.Count > 2) { SysSettingsModel.SysMsgPromptLength2 = drMessagePrompt[2]["Length"].ToString(); }
            if (drMessagePrompt.Count > 3) { SysSettingsModel.SysMsgPromptLength3 = drMessagePrompt[3]["Length"].ToString(); }
            if (drMessagePrompt.Count > 4) { SysSettingsModel.SysMsgPromptLength4 = drMessagePrompt[4]["Length"].ToString(); }
            if (drMessagePrompt.Count > 5) { SysSettingsModel.SysMsgPromptLength5 = drMessagePrompt[5]["Length"].ToString(); }
            if (drMessagePrompt.Count > 6) { SysSettingsModel.SysMsgPromptLength6 = drMessagePrompt[6]["Length"].ToString(); }
            if (drMessagePrompt.Count > 7) { SysSettingsModel.SysMsgPromptLength7 = drMessagePrompt[7]["Length"].ToString(); }
            if (drMessagePrompt.Count > 8) { SysSettingsModel.SysMsgPromptLength8 = drMessagePrompt[8]["Length"].ToString(); }
            if (drMessagePrompt.Count > 9) { SysSettingsModel.SysMsgPromptLength9 = drMessagePrompt[9]["Length"].ToString(); }
            if (drMessagePrompt.Count > 10) { SysSettingsModel.SysMsgPromptLength10 = drMessagePrompt[10]["Length"].ToString(); }
            if (drMessagePrompt.Count > 11) { SysSettingsModel.SysMsgPromptLength11 = drMessagePrompt[11]["Length"].ToString(); }
            if (drMessagePrompt.Count > 12) { SysSettingsModel.SysMsgPromptLength12 = drMessagePrompt[12]["Length"].ToString(); }
            if (drMessagePrompt.Count > 13) { SysSettingsModel.SysMsgPromptLength13 = drMessagePrompt[13]["Length"].ToString(); }
            if (drMessagePrompt.Count > 14) { SysSettingsModel.SysMsgPromptLength14 = drMessagePrompt[14]["Length"].ToString(); }
            if (drMessagePrompt.Count > 15) { SysSettingsModel.SysMsgPromptLength15 = drMessagePrompt[15]["Length"].ToString(); }
            if (drMessagePrompt.Count > 16) { SysSettingsModel.SysMsgPromptLength16 = drMessagePrompt[16]["Length"].ToString(); }
            if (drMessagePrompt.Count > 17) { SysSettingsModel.SysMsgPromptLength17 = drMessagePrompt[17]["Length"].ToString(); }
            if (drMessagePrompt.Count > 18) { SysSettingsModel.SysMsgPromptLength18 = drMessagePrompt[18]["Length"].ToString(); }
            if (drMessagePrompt.Count > 19) { SysSettingsModel.SysMsgPromptLength19 = drMessagePrompt[19]["Length"].ToString(); }
            if (drMessagePrompt.Count > 20) { SysSettingsModel.SysMsgPromptLength20 = drMessagePrompt[20]["Length"].ToString(); }
        }

        /// <summary>
        /// Will call when load through LoadDataInDetailGrid in LoadGridViewModel
        /// </summary>
        private void LoadQtyRestriction(List<DataRow> drQuantityRestriction)
        {

            // Codes "00" to "15" are positional and are set before any row is read, so they are in
            // place even if reading the descriptions later throws.
            SysSettingsModel.SysQtyRestCode0 = "00";
            SysSettingsModel.SysQtyRestCode1 = "01";
            SysSettingsModel.SysQtyRestCode2 = "02";
            SysSettingsModel.SysQtyRestCode3 = "03";
            SysSettingsModel.SysQtyRestCode4 = "04";
            SysSettingsModel.SysQtyRestCode5 = "05";
            SysSettingsModel.SysQtyRestCode6 = "06";
            SysSettingsModel.SysQtyRestCode7 = "07";
            SysSettingsModel.SysQtyRestCode8 = "08";
            SysSettingsModel.SysQtyRestCode9 = "09";
            SysSettingsModel.SysQtyRestCode10 = "10";
            SysSettingsModel.SysQtyRestCode11 = "11";
            SysSettingsModel.SysQtyRestCode12 = "12";
            SysSettingsModel.SysQtyRestCode13 = "13";
            SysSettingsModel.SysQtyRestCode14 = "14";
            SysSettingsModel.SysQtyRestCode15 = "15";

            // Row N supplies the description for code N, so the rows must arrive in code order;
            // rows after index 15 are not read.
            SysSettingsModel.SysQtyRestDescription0 = drQuantityRestriction[0]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription1 = drQuantityRestriction[1]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription2 = drQuantityRestriction[2]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription3 = drQuantityRestriction[3]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription4 = drQuantityRestriction[4]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription5 = drQuantityRestriction[5]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription6 = drQuantityRestriction[6]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription7 = drQuantityRestriction[7]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription8 = drQuantityRestriction[8]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription9 = drQuantityRestriction[9]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription10 = drQuantityRestriction[10]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription11 = drQuantityRestriction[11]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription12 = drQuantityRestriction[12]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription13 = drQuantityRestriction[13]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription14 = drQuantityRestriction[14]["Description"].ToString();
            SysSettingsModel.SysQtyRestDescription15 = drQuantityRestriction[15]["Description"].ToString();
        }

        /// <summary>
        /// Will call when load through LoadDataInDetailGrid in LoadGridViewModel
        /// </summary>
        private void LoadCardStatus(List<DataRow> drCardStatus)
        {

            // The status codes are fixed by slot, "00" to "15", and do not come from the rows, so
            // a row's own code column, if any, is never checked against the slot it lands in.
            SysSettingsModel.SysCardStatusCode0 = "00";
            SysSettingsModel.SysCardStatusCode1 = "01";
            SysSettingsModel.SysCardStatusCode2 = "02";
            SysSettingsModel.SysCardStatusCode3 = "03";
            SysSettingsModel.SysCardStatusCode4 = "04";
            SysSettingsModel.SysCardStatusCode5 = "05";
            SysSettingsModel.SysCardStatusCode6 = "06";
            SysSettingsModel.SysCardStatusCode7 = "07";
            SysSettingsModel.SysCardStatusCode8 = "08";
            SysSettingsModel.SysCardStatusCode9 = "09";
            SysSettingsModel.SysCardStatusCode10 = "10";
            SysSettingsModel.SysCardStatusCode11 = "11";
            SysSettingsModel.SysCardStatusCode12 = "12";
            SysSettingsModel.SysCardStatusCode13 = "13";
            SysSettingsModel.SysCardStatusCode14 = "14";
            SysSettingsModel.SysCardStatusCode15 = "15";

            // With fewer than sixteen rows this throws part way through, leaving earlier slots set
            // from this list and later slots holding prior values.
            SysSettingsModel.SysCardStatusDescription0 = drCardStatus[0]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription1 = drCardStatus[1]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription2 = drCardStatus[2]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription3 = drCardStatus[3]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription4 = drCardStatus[4]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription5 = drCardStatus[5]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription6 = drCardStatus[6]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription7 = drCardStatus[7]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription8 = drCardStatus[8]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription9 = drCardStatus[9]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription10 = drCardStatus[10]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription11 = drCardStatus[11]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription12 = drCardStatus[12]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription13 = drCardStatus[13]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription14 = drCardStatus[14]["Description"].ToString();
            SysSettingsModel.SysCardStatusDescription15 = drCardStatus[15]["Description"].ToString();

        }
    }
}
