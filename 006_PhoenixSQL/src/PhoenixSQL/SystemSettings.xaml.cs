/*
 * Loads a settings page from the database and writes it back through one stored procedure call.
 * GetSystemSettings reads the SYSTEM record into check boxes, radio buttons and text boxes. It
 * then calls LoadOtherSystemSettings, which walks SYSTEMCODES in key order and gathers rows that
 * share their first two key characters into the shared list sysArray. Each finished group goes to
 * LoadArray, which picks a loader by that prefix, and the loader fills numbered controls found by
 * name. On save, btnSave_Click queues the flags, SaveSystemCodes sends each group's filled rows
 * through SaveSelected, the titles are queued, and the procedure runs once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DataBaseLayer;

namespace PhoenixSQL
{
    public partial class SystemSettingsPage : UserControl
    {
        // The named elements are declared by SystemSettingsPage.xaml. The load and save code builds
        // their names as strings, such as "txtSysProdCode" plus a row number, and finds them with
        // FindName. Each numbered name must therefore exist exactly as written. A missing number
        // makes FindName return null, and the next Text access throws.
        // Reasonability rows run 0 to 15. Group 01 loads at row 0 and group 02 from row 1.
        // Product rows run 1 to 150; there is no row 0.
        // There is no prompt row 16; the box after 15 is numbered 36. It is reached only through
        // the jump in loadMsgPrmtLine.

        volatile string objects;

        /// <summary>
        /// Reads SYSTEM first and the code groups last, because LoadOtherSystemSettings replaces
        /// DataAccess.Query and moves the reader on. Only the record current after the first
        /// LoadRecord is read.
        /// </summary>
        public void GetSystemSettings()
        {
            DataAccess.Query = "SELECT * FROM SYSTEM";
            DataAccess.LoadRecord();

            // Exactly one of the two radio buttons is set here: account cards when the flag is
            // true, the other button when it is false.
            if ((bool)DataAccess.GetFieldData("SYFSCACCTCARDS"))
            {
                this.rtbFSCAcctCards.IsChecked = true;
            }
            else
            {
                this.rtbFSCNotAcctCards.IsChecked = true;
            }

            // The save handler writes 12 when this box is ticked and 0 when it is not. A stored 12
            // therefore reads back as ticked, while a stored 0 or 1 leaves the box as it was.
            if ((decimal)DataAccess.GetFieldData("SYCARDUPDATERATE") > 1) { ckbCardUpdate.IsChecked = true; }

            // Each flag only ever sets its box to checked and never clears it. If this runs again
            // on the same page, a box ticked earlier stays ticked even when the stored flag is now
            // false.
            if ((bool)DataAccess.GetFieldData("SYGALLONS")) { this.ckbGallons.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYMPG")) { this.ckbMiles.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYAUTOPIN")) { this.ckbAutoPin.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYRWCHIPKEY")) { this.ckbRWChipkey.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYMOREPRODS")) { this.ckbMoreProducts.IsChecked = true; }

            if ((bool)DataAccess.GetFieldData("SYFSCBADIGCHK")) { this.ckbSingleDigits.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYFSCBADODOMSAMEDIG"))  { this.ckbSameDigit.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYFSCBADODOMSEQ"))  { this.ckbSequentialVals.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYFSCBADODOMTRACK")) { this.ckbNoDateRange.IsChecked = true; }

            // Every text field goes through ToString, so whatever GetFieldData returns is shown as
            // its string form.
            this.txtCompanyName.Text = DataAccess.GetFieldData("SYCOMPANYNAME").ToString();

            // The account and card user values are saved again under the Yfsc parameter names in
            // btnSave_Click, matched one to one with these boxes.
            this.txtAcctUser1.Text = DataAccess.GetFieldData("SYFSCACCTUSER1").ToString();
            this.txtAcctUser2.Text = DataAccess.GetFieldData("SYFSCACCTUSER2").ToString();
            this.txtAcctUser3.Text = DataAccess.GetFieldData("SYFSCACCTUSER3").ToString();
            this.txtAcctUser4.Text = DataAccess.GetFieldData("SYFSCACCTUSER4").ToString();

            this.txtCardUser1.Text = DataAccess.GetFieldData("SYFSCCARDUSER1").ToString();
            this.txtCardUser2.Text = DataAccess.GetFieldData("SYFSCCARDUSER2").ToString();

            // These five titles, and the company name, go back through AddSystemData rather than
            // AddParameter when the page is saved.
            this.txtCardTitle1.Text = DataAccess.GetFieldData("SYCARDUSERFIELD1TITLE").ToString();
            this.txtCardShortName1.Text = DataAccess.GetFieldData("SYCARDUSERFIELD1SHORTNAME").ToString();
            this.txtCardTitle2.Text = DataAccess.GetFieldData("SYCARDUSERFIELD2TITLE").ToString();
            this.txtCardShortName2.Text = DataAccess.GetFieldData("SYCARDUSERFIELD2SHORTNAME").ToString();
            this.txtMiscEntryTitle.Text = DataAccess.GetFieldData("SYMISCENTRYTITLE").ToString();
            
            // Code groups load last. This call reuses DataAccess for a new query, so every SYSTEM
            // field has to be read before it.
            this.LoadOtherSystemSettings();

        }



        /// <summary>
        /// Uses a control break. Consecutive keys with the same two-character prefix collect in
        /// sysArray, and the group is handed to LoadArray when the prefix changes. Example: keys
        /// 0101, 1001, 1002 give group "01" with one entry, flushed when 1001 arrives, then group
        /// "10" with two entries, flushed after the loop.
        /// </summary>
        public void LoadOtherSystemSettings()
        {
            // An empty codeSoFar means no group has started yet, so nothing is flushed before the
            // first row.
            string sysCodeKey = "", codeSoFar = "";

            DataAccess.Query = "SELECT * FROM SYSTEMCODES " +
                                "ORDER BY SYSTEMCODEKEYID";

            // The first record is read here, before the loop, and every later record at the bottom
            // of the loop body. The loop therefore tests ConnectionBroken after each read.
            DataAccess.LoadRecord();

            // Reading continues until DataAccess reports ConnectionBroken after a LoadRecord call.
            // The loop uses that flag as its end-of-records test.
            while (!DataAccess.ConnectionBroken)
            {
                sysCodeKey = DataAccess.GetFieldData("SYSTEMCODEKEYID").ToString();

                // A key shorter than two characters makes Substring throw. Grouping relies on
                // ORDER BY keeping equal prefixes next to each other. If the same prefix came back
                // in two runs, the second run would meet an already filled first box, and
                // LoadArray would skip it.
                if (sysCodeKey.Substring(0, 2) != codeSoFar)
                {
                    // The finished group is flushed before the list is cleared. The loaders copy
                    // its values into controls during the call, so the list can be reused
                    // afterwards.
                    if (codeSoFar != "") { LoadArray(ref sysArray); }
                    sysArray.Clear();
                    codeSoFar = sysCodeKey.Substring(0, 2);
                }

                // Every row is added after any flush, so a group always holds at least one entry
                // when it reaches LoadArray.
                sysArray.Add(new systemCode
                {
                    syscode = sysCodeKey,
                    sysdescrip = DataAccess.GetFieldData("SYSTEMCODEDESCRIP").ToString(),
                    syssname = DataAccess.GetFieldData("SYSTEMCODESNAME").ToString(),
                    sysmpg = (bool)DataAccess.GetFieldData("SYSTEMCODEMPG")
                });

                // Moves to the next record. The new key is compared with codeSoFar at the top of
                // the next pass.
                DataAccess.LoadRecord();
            }

            // Flushes the last group, which no later prefix change would trigger. An empty
            // SYSTEMCODES table leaves codeSoFar empty, and nothing is loaded.
            if (codeSoFar != "") { LoadArray(ref sysArray); }
        }



        /// <summary>
        /// Chooses the loader from the prefix of the first entry, so the list must not be empty.
        /// Each case loads only when the group's first box is still blank, so a second load leaves
        /// rows already on the page alone. Prefixes with no case are dropped.
        /// </summary>
        public void LoadArray(ref List<systemCode> sysArray)
        {
            switch (sysArray[0].syscode.Substring(0, 2))
            {
                case "01":
                    // Group 01 writes from row 0 and group 02 from row 1. If group 01 held two
                    // entries, its second would fill row 1, and group 02 would then find
                    // txtSyscode1 filled and not load.
                    if (string.IsNullOrEmpty(txtSyscode0.Text)) { loadResLine("0", sysArray); }
                    break;

                case "02":
                    if (string.IsNullOrEmpty(txtSyscode1.Text)) { loadResLine("1", sysArray); }
                    break;

                case "10":
                    // Products begin at row 1, unlike the other groups, which begin at row 0.
                    if (string.IsNullOrEmpty(txtSysProdCode1.Text)) { loadProdLine("1", sysArray); }
                    break;

                case "11":
                    if (string.IsNullOrEmpty(txtSysPrdRestcode0.Text)) { loadPrdResLine("0", sysArray); }
                    break;

                case "12":                            
                    if (string.IsNullOrEmpty(txtSysQtyRestCode0.Text)) { loadQtyResLine("0", sysArray); }
                    break;

                case "13":
                    if (string.IsNullOrEmpty(txtSysMsgPromptID0.Text)) { loadMsgPrmtLine("0", sysArray); }
                    break;

                case "20":
                    if (string.IsNullOrEmpty(txtSysChipKeyLowLimitCode0.Text)) { loadChipKeyLowerLine("0", sysArray); }
                    break;

                case "21":
                    if (string.IsNullOrEmpty(txtSysChipKeyUpperLimitCode0.Text)) { loadChipKeyUpperLine("0", sysArray); }
                    break;

                case "22":
                    if (string.IsNullOrEmpty(txtSysChipKeyDailyLimitCode0.Text)) { loadChipKeyDailyLimitLine("0", sysArray); }
                    break;

                case "23":
                    if (string.IsNullOrEmpty(txtSysChipKeyMethodCode0.Text)) { loadChipKeyMethodLine("0", sysArray); }
                    break;

                case "40":
                    if (string.IsNullOrEmpty(txtSysCardStatuscode0.Text)) { loadCardStatusLine("0", sysArray); }
                    break;

                case "41":
                    if (string.IsNullOrEmpty(txtSysCardTypeCode0.Text)) { loadCardTypeLine("0", sysArray); }
                    break;
            }
        }

        //   *****  load arrays with values *****
        private void loadResLine(string row, List<systemCode> res)
        {
            // This is the only loader with a try block. A failure partway through ends the group,
            // and the exception text is left in objects instead of reaching the caller. The other
            // loaders let exceptions propagate.
            try
            {
                for (int lineIndex = 0; lineIndex < res.Count; lineIndex++)
                {
                    // Code and description boxes share one row number. Both names are built from
                    // it before the row moves on.
                    objects = "txtSyscode" + row.ToString();
                    TextBox object1 = (TextBox)this.FindName(objects);
                    object1.Text = res[lineIndex].syscode;

                    objects = "txtSysDescrip" + row.ToString();
                    TextBox object2 = (TextBox)this.FindName(objects);
                    object2.Text = res[lineIndex].sysdescrip;
                    // The row is kept as a string and advanced by a round trip through Int32.
                    // Example: "0" becomes "1", then "2", one row per entry.
                    row = Convert.ToString(Convert.ToInt32(row) + 1);
                }
            }
            catch (SystemException e)
            {
                objects = e.ToString();
            }

        }

        //   *****  load arrays with values *****
        private void loadProdLine(string row, List<systemCode> prod)
        {

            // Each product row fills four controls: code, description, short name, and the MPG
            // check box taken from sysmpg.
            for (int lineIndex = 0; lineIndex < prod.Count; lineIndex++)
            {
                objects = "txtSysProdCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = prod[lineIndex].syscode;

                objects = "txtSysProdDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = prod[lineIndex].sysdescrip;

                objects = "txtSysProdSName" + row.ToString();
                TextBox object3 = (TextBox)this.FindName(objects);
                object3.Text = prod[lineIndex].syssname;

                objects = "txtSysProdMPG" + row.ToString();
                // The MPG control is cast to CheckBox, unlike the TextBox casts used for every
                // other field.
                CheckBox object4 = (CheckBox)this.FindName(objects);
                object4.IsChecked = prod[lineIndex].sysmpg;
                // Rows advance one per product from the start row, so the nth product in key order
                // lands on row n when starting at 1.
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadPrdResLine(string row, List<systemCode> prodrest)
        {
            int lineIndex;
            // The counter is declared outside the loop here, but it is used the same way as in the
            // other loaders.
            for (lineIndex = 0; lineIndex < prodrest.Count; lineIndex++)
            {
                objects = "txtSysPrdRestcode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = prodrest[lineIndex].syscode;

                objects = "txtSysPrdRestDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = prodrest[lineIndex].sysdescrip;
                // Product restrictions are placed by counting, not by key, so key gaps do not
                // leave empty rows.
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadQtyResLine(string row, List<systemCode> qtyrest)
        {
            // Quantity restrictions follow the two-box pattern, code and description, starting
            // from the row LoadArray passes in.
            for (int lineIndex = 0; lineIndex < qtyrest.Count; lineIndex++)
            {
                objects = "txtSysQtyRestCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = qtyrest[lineIndex].syscode;

                objects = "txtSysQtyRestDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = qtyrest[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadCardTypeLine(string row, List<systemCode> cardtype)
        {
            // Card types fill code and description boxes from row 0, one row per entry in key
            // order.
            for (int lineIndex = 0; lineIndex < cardtype.Count; lineIndex++)
            {
                objects = "txtSysCardTypeCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = cardtype[lineIndex].syscode;

                objects = "txtSysCardTypeDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = cardtype[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadMsgPrmtLine(string row, List<systemCode> msgprompt)
        {
            for (int lineIndex = 0; lineIndex < msgprompt.Count; lineIndex++)
            {
                // Keys in this group need at least five characters, with digits at positions 3 and
                // 4, or Substring or Int32.Parse throws. When those two digits exceed 30, the row
                // jumps to that number and counting carries on from there. Example: key "13436"
                // gives 36, so it lands on row 36. Its ID box shows "36" (characters 3 and 4) and
                // its length box shows "4" (character 2). A jump to a number with no boxes, or a
                // further row after 36, finds no control, and that prompt is not shown.
                if (Int32.Parse(msgprompt[lineIndex].syscode.Substring(3, 2)) > 30)
                {
                    row = msgprompt[lineIndex].syscode.Substring(3, 2);
                }

                // Rows whose two digits are 30 or less are placed by counting from the start row,
                // not by their key. Rows 0 to 15 and 17 to 20 exist but row 16 does not. A 17th
                // prompt counted from row 0 therefore finds no box and is not shown.
                objects = "txtSysMsgPromptID" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                // When no box has this number, continue skips the increment at the bottom. The row
                // stays where it is, and each later counted prompt tries the same number until a
                // key above 30 moves it.
                if (object1 == null) { continue; }
                // The ID box gets only the two characters at positions 3 and 4, not the whole key.
                // Saving rebuilds a key from this box.
                object1.Text = msgprompt[lineIndex].syscode.Substring(3, 2);

                objects = "txtSysMsgPromptDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = msgprompt[lineIndex].sysdescrip;

                objects = "txtSysMsgPromptType" + row.ToString();
                TextBox object3 = (TextBox)this.FindName(objects);
                object3.Text = msgprompt[lineIndex].syssname;

                objects = "txtSysMsgPromptLength" + row.ToString();
                TextBox object4 = (TextBox)this.FindName(objects);
                // The length box takes the single character at position 2 of the key.
                object4.Text = msgprompt[lineIndex].syscode.Substring(2, 1);
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }
        //   *****  load arrays with values *****
        private void loadChipKeyLowerLine(string row, List<systemCode> chipkey)
        {
            // Lower limits use the same code and description pair as the other chip key groups and
            // start from the row LoadArray passes in.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyLowLimitCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyLowLimitDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadChipKeyUpperLine(string row, List<systemCode> chipkey)
        {
            // Upper limits are placed by counting from the start row. The nth entry of group 21
            // lands on row n minus one.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyUpperLimitCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyUpperLimitDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadChipKeyDailyLimitLine(string row, List<systemCode> chipkey)
        { 
            // Daily limits follow the same two-box pattern, one row per entry from the start row.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyDailyLimitCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyDailyLimitDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadChipKeyMethodLine(string row, List<systemCode> chipkey)
        {
            // Method codes also fill code and description boxes in key order from the start row.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyMethodCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyMethodDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadCardStatusLine(string row, List<systemCode> cardstatus)
        {
            // Card statuses fill boxes named with a lower-case "code", which the save branch for
            // group 40 builds the same way.
            for (int lineIndex = 0; lineIndex < cardstatus.Count; lineIndex++)
            {
                objects = "txtSysCardStatuscode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = cardstatus[lineIndex].syscode;

                objects = "txtSysCardStatusDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = cardstatus[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        /// <summary>
        /// Sets the procedure, queues scalar parameters, then system code rows, then titles, and
        /// runs the procedure last, so every value is queued before RunProcedure.
        /// </summary>
        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DataAccess.Procedure = "UPDATESYSTEMSETTINGS";

            // These five comparisons with true send 0 when IsChecked is false or null.
            DataAccess.AddParameter("Yfscacctcards", rtbFSCAcctCards.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadigchk", ckbSingleDigits.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadodomsamedig", ckbSameDigit.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadodomseq", ckbSequentialVals.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadodomtrack", ckbNoDateRange.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscacctuser1", txtAcctUser1.Text);
            DataAccess.AddParameter("Yfscacctuser2", txtAcctUser2.Text);
            DataAccess.AddParameter("Yfscacctuser3", txtAcctUser3.Text);
            DataAccess.AddParameter("Yfscacctuser4", txtAcctUser4.Text);
            DataAccess.AddParameter("Yfsccarduser1", txtCardUser1.Text);
            DataAccess.AddParameter("Yfsccarduser2", txtCardUser2.Text);
            // These lines cast IsChecked straight to bool, which throws if the box's value is
            // null, instead of comparing with true as the lines above do.
            DataAccess.AddParameter("Yghgee", (bool)ckbGallons.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Yhhmpg", (bool)ckbMiles.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Yautopine", (bool)ckbAutoPin.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Yrwchipkeye", (bool)ckbRWChipkey.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Ymoreprodse", (bool)ckbMoreProducts.IsChecked ? 1 : 0);
            // A ticked box sends 12, and loading treats any stored rate above 1 as ticked, so the
            // value survives a round trip.
            DataAccess.AddParameter("Ycardupdaterate", (bool)ckbCardUpdate.IsChecked ? 12 : 0);

            // Code rows are queued between the scalar parameters and the title entries.
            SaveSystemCodes();
            // Titles use AddSystemData with a fixed name as the key, the same call the code rows
            // use with a code as the key.
            DataAccess.AddSystemData("Ycardusertitle1", txtCardTitle1.Text);
            DataAccess.AddSystemData("Ycarduserfield1", txtCardShortName1.Text);
            DataAccess.AddSystemData("Ycardusertitle2", txtCardTitle2.Text);
            DataAccess.AddSystemData("Ycarduserfield2", txtCardShortName2.Text);
            DataAccess.AddSystemData("Ymiscentrytitle", txtMiscEntryTitle.Text);
            DataAccess.AddSystemData("Ycompanyname", txtCompanyName.Text);

            // One procedure call carries everything queued since the Procedure was set.
            DataAccess.RunProcedure();
        }

        //  ********************  Setup Output Arrays to save ********************
        public void SaveSystemCodes()
        {
              // The groups are listed in the same order as the cases in LoadArray. Each
              // System..Load value is the first row passed as firstrow. Groups 01 and 02 ignore it
              // and use rows 0 and 1.
              SaveSelected("01", System01Load);
              SaveSelected("02", System02Load);
              SaveSelected("10", System10Load);
              SaveSelected("11", System11Load);
              SaveSelected("12", System12Load);
              SaveSelected("13", System13Load);
              SaveSelected("20", System20Load);
              SaveSelected("21", System21Load);
              SaveSelected("22", System22Load);
              SaveSelected("23", System23Load);
              SaveSelected("40", System40Load);
              SaveSelected("41", System41Load);
        }
        
        //  ********************  SAVE SELECTED SYSTEM CODES  ********************
        public void SaveSelected(string code, int firstrow)
        {
            // Every row of a group goes out, from firstrow up to its last box: the 150 product rows
            // are the most any group has. A group with fewer boxes stops where FindName finds none.
            for (int rownum = 0; rownum < 150; rownum++)
            {
                // Int32.Parse turns the code into a number, so "01" matches 1 and "02" matches 2.
                // Both single-row branches end with break on the first pass, so each sends one
                // row.
                if ((Int32.Parse(code) == 1) && (rownum ==  0))
                {
                    objects = "txtSyscode" + rownum.ToString();
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }
                    // A row is sent as a series of AddSystemData calls that share its code as key:
                    // first with true, then once for each value. The description follows on the
                    // next call.
                    DataAccess.AddSystemData(object1.Text, true);
                    
                    objects = "txtSysDescrip" + rownum.ToString();
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                    break;
                }
                else if ((Int32.Parse(code) == 2) && (rownum == 0))
                {
                    // Group 02 always reads row 1 and has no blank or null check, so it sends row
                    // 1 even when the code box is empty.
                    objects = "txtSyscode" + Convert.ToString(1 + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysDescrip" + Convert.ToString(1 + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                    break;
                }
                else if (Int32.Parse(code) == 10)
                {
                    // The row number is firstrow plus the loop counter. With firstrow 1, the
                    // counter's 0 to 149 covers product rows 1 to 150.
                    objects = "txtSysProdCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    // Products skip a blank code and keep scanning, so gaps between product rows
                    // are allowed. Every other group stops at its first blank
                    // code, so rows after a gap are not sent.
                    if (object1.Text == "") { continue; }

                    // A product is keyed by its code text, with true sent first, then description,
                    // short name and MPG, in that order.
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysProdDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);

                    objects = "txtSysProdSName" + Convert.ToString(firstrow + rownum);
                    TextBox object3 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object3.Text);

                    objects = "txtSysProdMPG" + Convert.ToString(firstrow + rownum);
                    CheckBox object4 = (CheckBox)this.FindName(objects);
                    // MPG goes out as 1 or 0, through a direct bool cast of IsChecked.
                    DataAccess.AddSystemData(object1.Text, (bool)object4.IsChecked ? 1 : 0);
                }
                else if (Int32.Parse(code) == 11)
                {
                    objects = "txtSysPrdRestcode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    // This group ends at the first missing or blank code box, so a blank row hides
                    // every row after it.
                    if (object1 == null || object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysPrdRestDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 12)
                {
                    // Quantity restrictions stop the same way, at the first missing or blank code,
                    // starting from firstrow.
                    objects = "txtSysQtyRestCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysQtyRestDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 13)
                {
                    // Prompt rows are read in box-number order from firstrow. The scan stops at
                    // the first missing box, so rows beyond a missing number are not reached.
                    objects = "txtSysMsgPromptID" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }

                    // The key is rebuilt as "13" plus the two-character ID. Key "13436", loaded as
                    // ID "36", goes back as "1336". Its length digit is sent as a separate value,
                    // the last of the four calls.
                    computekey = "13" + object1.Text;
                    DataAccess.AddSystemData(computekey, true);

                    objects = "txtSysMsgPromptDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(computekey, object2.Text);

                    objects = "txtSysMsgPromptType" + Convert.ToString(firstrow + rownum);
                    TextBox object3 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(computekey, object3.Text);

                    objects = "txtSysMsgPromptLength" + Convert.ToString(firstrow + rownum);
                    TextBox object4 = (TextBox)this.FindName(objects);
                    // The length text comes last, after the description and type, all under the
                    // same rebuilt key.
                    DataAccess.AddSystemData(computekey, object4.Text);
                }

                else if (Int32.Parse(code) == 20)
                {
                    // Lower limits stop at the first missing or blank code box, like the other
                    // two-box groups.
                    objects = "txtSysChipKeyLowLimitCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyLowLimitDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 21)
                {
                    // Upper limits send code, true, then code and description, for each filled row
                    // from firstrow.
                    objects = "txtSysChipKeyUpperLimitCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyUpperLimitDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 22)
                {
                    // Daily limits follow the same pattern and stop at the first blank or missing
                    // code.
                    objects = "txtSysChipKeyDailyLimitCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyDailyLimitDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 23)
                {
                    // Method codes are sent from firstrow until a code box is blank or missing.
                    objects = "txtSysChipKeyMethodCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyMethodDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 40)
                {

                    // The control name uses "code" in lower case, matching the name that
                    // loadCardStatusLine fills.
                    objects = "txtSysCardStatuscode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysCardStatusDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 41)
                {
                    // Card types are the last group. Their rows go out in box order until the
                    // first blank or missing code.
                    objects = "txtSysCardTypeCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1 == null || object1.Text == "") { break; }
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysCardTypeDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
            }
        }
    }
}
