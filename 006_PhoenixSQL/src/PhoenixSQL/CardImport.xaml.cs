/*
 * Builds a card-import spreadsheet for users and loads a filled one into the Card table. The
 * download button opens the Card4.xlsx template in a new Excel instance, fills its dropdowns from
 * lookup tables through PopulateDropdown and getValuesFromDT, and saves a copy. The export button
 * rebuilds dtimport, reads sheet rows 2 to 1000 into the shared row fields with ExcelColumns,
 * turns each accepted row into a DataRow with AddDataRow, then calls InsertData to check for
 * duplicates, optionally delete existing cards and bulk-insert inside one transaction. Each button
 * handler starts its own Excel process and quits and kills it in its finally block.
 */
namespace PhoenixSQL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.Collections;

    using Microsoft.Office.Interop.Excel;
    using Microsoft.Win32;
    using PhoenixNextGen.CommonServices;
    using System.Configuration;

    /// <summary>
    /// Interaction logic for CardImport.xaml
    /// </summary>
    public partial class CardImport
    {
        private object oMissing = Type.Missing;
        /// <summary>
        /// Source of the lookup lists: getValuesFromDT calls LoadCardInfo("1") and picks one table
        /// of the result by its position.
        /// </summary>
        private PhoenixNextGen.PhoenixCore.Cards objClsCards = new PhoenixNextGen.PhoenixCore.Cards();

        #region variable declaration

        // Check and Validate ranges
        private Range xlsRange1;
        private Range xlsRange2;
        private Range xlsRange3;
        private Range xlsRange4;
        private Range xlsRange5;
        private Range xlsRange7;
        private Range xlsRange8;
        private Range xlsRange9;
        private Range xlsRange10;
        private Range xlsRange11;
        private Range xlsRange12;
        /// <summary>
        /// xlsRange11 to xlsRange15 are set by PopulateDropdown to the Yes/No columns K, T, U, V:X
        /// and Y, over rows 2 to 1000.
        /// </summary>
        private Range xlsRange13;
        private Range xlsRange14;
        private Range xlsRange15;

        // Datatables
        private System.Data.DataTable dt1;
        private System.Data.DataTable dt2;
        private System.Data.DataTable dt3;
        private System.Data.DataTable dt4;
        private System.Data.DataTable dt5;
        private System.Data.DataTable dt7;
        private System.Data.DataTable dt8;
        private System.Data.DataTable dt9;
        private System.Data.DataTable dt10;
        private System.Data.DataTable dtimport;

        /// <summary>
        /// Values1 to Values10 receive the '~'-joined lists that PopulateDropdown got from
        /// getValuesFromDT; a list that could not be built leaves its field null.
        /// </summary>
        private string Values1;
        private string Values2;
        private string Values3;
        private string Values4;
        private string Values5;
        private string Values7;
        private string Values8;
        private string Values9;
        private string Values10;
        private string Values11;
        private string Values12;
        private string Values13 = string.Empty;
        /// <summary>
        /// Reason, SecLang, Notes, Entry3 and MethodForce belong with the row fields below:
        /// ExcelColumns overwrites them for each sheet row and AddDataRow reads them.
        /// </summary>
        private string Reason = string.Empty;
        private string SecLang = string.Empty;
        private string Notes = string.Empty;
        private string Entry3 = string.Empty;
        private string MethodForce = string.Empty; 

        // Count Variables
        private int count1;
        private int count2;
        private int count3;
        private int count4;
        private int count5;
        private int count7;
        private int count8;
        private int count9;
        private int count10;

        //Assign to Variables

        #region "Columns"  
        private string AcctName;
        /// <summary>
        /// These fields hold one sheet row at a time. ExcelColumns fills all of them for row i, and
        /// AddDataRow must read them before the next call to ExcelColumns overwrites them.
        /// </summary>
        private string CardType;
        private string CardStatus;
        private string CardNo;
        private string CardName;
        private string ShortName;
        private string ProdRestr;
        private string QtyRestr;
        private string Odometer;
        private string ISExpiration;
        private string ExpirationDate;
        private string Pin;
        private string KeysMade;
        private string UserDefined2;
        private string DailyAlloc;
        private string MonthlyAlloc;
        private string EstimatedMPG;
        private string MPGRange;
        private string UpdateCard;
        private string AllowMiscEntry;
        private string AllowOdometEntry;
        private string ISChipKey;
        private string AllSites;
        private string FuelZone;
        private string PromptSeq;
        private string VerifyLettL1;
        private string Entry1;
        private string VerifyLettL2;
        private string Entry2;
        private string VerifyLettL3;
        private string WarLimitOdometer;
        private string NoFuelLimitOdometer;
        private string LowerOdometer;
        private string UpperOdometer;
        private string DailyFuel;

        //Split
        private string[] sTemp1;
        private string[] sTemp2;
        private string[] sTemp3;
        private string[] sTemp4;
        private string[] sTemp5;
        private string[] sTemp7;
        private string[] sTemp8;
        private string[] sTemp9;
        private string[] sTemp10;

        private string[] splitAcctNum;
        private string[] splitCardType;
        private string[] splitCardStatus;
        private string[] splitProdRestr;
        private string[] splitQtyRestr;
        private string[] splitReason;
        private string[] splitFuelZone;
        private string[] splitVerify1;
        private string[] splitVerify2;
        private string[] splitVerify3;
        private string[] splitLowerOdomet;
        private string[] splitUpperOdomet;
        private string[] splitDailyFuel;
        private string[] splitMethodForce;

        #endregion

        // ID Excel Application
        private uint iProcessId;

        /// <summary>
        /// Win32 call that writes the id of the process owning a window into its out parameter.
        /// Both handlers use it on xlApp.Hwnd and store the result in iProcessId, so that they kill
        /// only the Excel process they started.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Set in InsertData to the decrypted ConnectionString app setting; every SqlConnection
        /// there opens with it.
        /// </summary>
        private string sDbInfo=string.Empty;

        #endregion

        public CardImport()
        {
            this.InitializeComponent();
        }

        #region EVENTS
        /// <summary>
        /// Opens Card4.xlsx from the current working directory, fills its dropdowns and saves a
        /// copy under the user's chosen name. The source template is never saved over. Only COM objects
        /// (a real Excel's) are released: the Excel stand-in's workbooks are plain objects.
        /// </summary>
        private void btnDownload_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Created before the try, so the finally block can always quit it and find its
            // process.
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();

            Workbook xlWorkBook;
            Worksheet xlWorkSheet = null;

            try
            {
                // The template is found through the process's current working directory. If the
                // file is absent, Open throws and the catch shows the message.
                string sourceFile = System.IO.Directory.GetCurrentDirectory() + "\\Card4.xlsx";
                xlWorkBook = xlApp.Workbooks.Open(sourceFile, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // The template must contain a sheet named "Sheet1". The dropdowns are written only
                // to that sheet.
                xlWorkSheet = (Worksheet)xlWorkBook.Sheets["Sheet1"];
                // Writes the lists and validations into the opened workbook before it is saved, so
                // the saved copy carries them.
                PopulateDropdown(xlWorkSheet);

                Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.FileName = "Card Import";
                sfd.DefaultExt = ".xlsx|.xls";
                sfd.Filter = "Excel File(.xlsx)|*.xlsx";

                // ShowDialog returns a nullable bool. Only an explicit true counts as a choice;
                // false and null both take the failure branch.
                var result = sfd.ShowDialog();

                if (result == true)
                {
                    //Get the path of specified file
                    var filePath = sfd.FileName;

                    (xlWorkBook as _Workbook).SaveAs(filePath, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, null, null, false,
                   false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, false, false, null, null, null);


                    System.Windows.MessageBox.Show("Card Template Sheet downloaded successfully", "PhoenixLite");
                }
                else
                {
                    // A cancelled dialog ends up here, and nothing is saved.
                    System.Windows.MessageBox.Show("Fail to download", "PhoenixLite");
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "PhoenixLite");
            }
            finally
            {
                // The process id has to be read from the window handle before Quit, while the
                // handle still belongs to this instance.
                GetWindowThreadProcessId(new IntPtr(xlApp.Hwnd), out iProcessId);

                // Close excel
                xlApp.Quit();
                // Only the Excel process whose id matches iProcessId is killed. Other open Excel
                // windows are left alone, and any failure to kill is ignored.
                Process[] prs = Process.GetProcessesByName("Excel");
                foreach (Process pr in prs)
                {
                    if (pr.Id == iProcessId)
                    {
                        try
                        {
                            pr.Kill();
                        }
                        catch { }
                    }
                }
                if (xlWorkSheet != null && Marshal.IsComObject(xlWorkSheet))
                {
                    Marshal.ReleaseComObject(xlWorkSheet);
                }

                if (xlApp != null && Marshal.IsComObject(xlApp))
                {
                    Marshal.ReleaseComObject(xlApp);
                }
                xlWorkSheet = null;
                xlWorkBook = null;
                xlApp = null;


            }


        }


        /// <summary>
        /// Stores the chosen path in txtFileUpload, which btnExport_Click reads. If the dialog is
        /// cancelled, the box keeps its previous text.
        /// </summary>
        private void btnBrowse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {

                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.DefaultExt = ".xlsx|.xls";
                dlg.Filter = "Excel File(.xlsx)|*.xlsx";
                Nullable<bool> result = dlg.ShowDialog();
                string sFilename;
                if (result == true)
                {
                    // Open document
                    sFilename = dlg.FileName;
                    txtFileUpload.Text = sFilename;

                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "PhoenixLite");
            }




        }
        /// <summary>
        /// Imports the selected workbook. It rebuilds dtimport, reads rows 2 to 1000 of Sheet1,
        /// keeps each row whose first six columns are filled, hands the rows to InsertData, and
        /// then clears dtimport and the path box. It closes Excel whether the import succeeded or
        /// not.
        /// </summary>
        private void btnExport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            Workbook xlWorkBook = null;
            Worksheet xlWorkSheet1 = null;

            try
            {
                // Must run first. AddDataRow writes into dtimport and the finally block clears it,
                // and both would fail on a null table.
                CreateDatatable();

                if (!txtFileUpload.Text.Equals(string.Empty))
                {
                    xlWorkBook = xlApp.Workbooks.Open(txtFileUpload.Text.Trim(), Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    xlWorkSheet1 = (Worksheet)xlWorkBook.Sheets["Sheet1"];

                    // Row 1 holds the headers. The range 2 to 1000 matches the rows that
                    // PopulateDropdown gave validation lists to, so any data below row 1000 is
                    // never read.
                    for (int i = 1; i <= 1000; i++)
                    {
                        if (i != 1)
                        {
                            // Overwrites every shared row field for row i. This includes CardNo,
                            // which is blanked when it is not all digits, so such a row fails the
                            // check below.
                            ExcelColumns(xlWorkSheet1, i);
                            // Columns A to F (account, card type, status, number, name and short
                            // name) are required. A row missing any of them is skipped without a
                            // message, which is how blank rows are passed over.
                            if (AcctName != null && AcctName != string.Empty &&
                                   CardType != null && CardType != string.Empty &&
                                   CardStatus != null && CardStatus != string.Empty &&
                                   CardNo != null && CardNo != string.Empty &&
                                   CardName != null && CardName != string.Empty &&
                                   ShortName != null && ShortName != string.Empty)
                            {
                                // Compares against the exact dropdown text: the account must read
                                // "Global Card" and the type "S>Single". That pairing is reported
                                // with its row number and left out, and the loop goes on to the
                                // next row.
                                if (AcctName == "Global Card" && CardType == "S>Single")
                                {
                                    System.Windows.MessageBox.Show("Account Number 'Global Card' is not matching  with card type Driver/Vehicle." +
                                                            "Please check the row  " + i + " in ExcelSheet ", "PhoenixLite");
                                }
                                else
                                {
                                    AddDataRow();
                                }
                            }
                        }
                    }
                    // Runs once after the whole sheet has been read. With no accepted rows it only
                    // shows "No records to save".
                    InsertData();
                }
                else
                {
                    System.Windows.MessageBox.Show("Please select a excel sheet to export", "PhoenixLite");
                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "PhoenixLite");
            }
            finally
            {
                // Empties the collected rows and the path, so a later export starts from nothing
                // and must pick its file again.
                dtimport.Clear();
                txtFileUpload.Text = string.Empty;


                GetWindowThreadProcessId(new IntPtr(xlApp.Hwnd), out iProcessId);
                if (xlWorkBook != null)
                {
                    ((_Workbook)xlWorkBook).Close(true, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                }
                xlApp.Quit();



                // Same cleanup as in btnDownload_Click: kill the Excel process with the recorded
                // id, then release the COM references.
                Process[] prs = Process.GetProcessesByName("Excel");
                foreach (Process pr in prs)
                {
                    if (pr.Id == iProcessId)
                    {
                        try
                        {
                            pr.Kill();
                        }
                        catch { }
                    }
                }
                if (xlWorkSheet1 != null && Marshal.IsComObject(xlWorkSheet1))
                {
                    Marshal.ReleaseComObject(xlWorkSheet1);
                }
                if (xlWorkBook != null && Marshal.IsComObject(xlWorkBook))
                {
                    Marshal.ReleaseComObject(xlWorkBook);
                }

                if (xlApp != null && Marshal.IsComObject(xlApp))
                {
                    Marshal.ReleaseComObject(xlApp);
                }

                xlWorkSheet1 = null;
                xlWorkBook = null;
                xlApp = null;


            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Reads the cells of row i into the shared fields, column A to AN, one field per column.
        /// Range.Value is dynamic here, so a text field whose cell holds a number or date instead
        /// of text fails the conversion. The exception then ends the whole import through
        /// btnExport_Click's catch, before anything is saved.
        /// </summary>
        private void ExcelColumns(Worksheet xlWorkSheet1, int i)
        {
            // A blank cell yields null. The check below turns it into an empty string, so the
            // required-field test in btnExport_Click sees "" rather than null.
            AcctName = ((Range)xlWorkSheet1.Range["A" + i, "A" + i]).Value;
            if (AcctName != null && AcctName != string.Empty)
            {
                AcctName = ((Range)xlWorkSheet1.Range["A" + i, "A" + i]).Value;
            }
            else
            {
                AcctName = string.Empty;
            }

            CardType = ((Range)xlWorkSheet1.Range["B" + i, "B" + i]).Value;
            if (CardType != null && CardType != string.Empty)
            {
                CardType = ((Range)xlWorkSheet1.Range["B" + i, "B" + i]).Value;
            }
            else
            {
                CardType = string.Empty;
            }

            CardStatus = ((Range)xlWorkSheet1.Range["C" + i, "C" + i]).Value;
            if (CardStatus != null && CardStatus != string.Empty)
            {
                CardStatus = ((Range)xlWorkSheet1.Range["C" + i, "C" + i]).Value;
            }
            else
            {
                CardStatus = string.Empty;
            }

            CardNo = ((Range)xlWorkSheet1.Range["D" + i, "D" + i]).Value;
            // A card number must be ASCII digits only: "12345" passes, while "12-345" is blanked
            // with a message naming its cell. A blank D cell is left null, and the row is dropped
            // as incomplete.
            if (CardNo != null && CardNo != string.Empty)
            {
                bool isValidCardNo = IsDigitsOnly(CardNo);
                if (isValidCardNo.Equals(true))
                {
                    CardNo = ((Range)xlWorkSheet1.Range["D" + i, "D" + i]).Value;
                }
                else
                {
                    CardNo = string.Empty;
                    System.Windows.MessageBox.Show("CardNumber is not having a valid Number in row D" + i, "PhoenixLite");
                }
            }

            // Name and short name are taken as read, with no default. A blank one makes the row
            // fail the required-field check.
            CardName = ((Range)xlWorkSheet1.Range["E" + i, "E" + i]).Value;
            ShortName = ((Range)xlWorkSheet1.Range["F" + i, "F" + i]).Value;
            ProdRestr = ((Range)xlWorkSheet1.Range["G" + i, "G" + i]).Value;
            if (ProdRestr != null && ProdRestr != string.Empty)
            {
                ProdRestr = ((Range)xlWorkSheet1.Range["G" + i, "G" + i]).Value;
            }
            else
            {
                ProdRestr = "00";
            }

            QtyRestr = ((Range)xlWorkSheet1.Range["H" + i, "H" + i]).Value;
            if (QtyRestr != null && QtyRestr != string.Empty)
            {
                QtyRestr = ((Range)xlWorkSheet1.Range["H" + i, "H" + i]).Value;
            }
            else
            {
                QtyRestr = "00";
            }

            Reason = ((Range)xlWorkSheet1.Range["I" + i, "I" + i]).Value;
            if (Reason != null && Reason != string.Empty)
            {
                Reason = ((Range)xlWorkSheet1.Range["I" + i, "I" + i]).Value;
            }
            else
            {
                Reason = "00";
            }

            Odometer = ((Range)xlWorkSheet1.Range["J" + i, "J" + i]).Value;
            ISExpiration = ((Range)xlWorkSheet1.Range["K" + i, "K" + i]).Value;
            // Reset for every row so that one row's date cannot carry into the next. The L cell
            // must hold an Excel date, which converts to DateTime; text in that cell throws.
            ExpirationDate = null;
            if (xlWorkSheet1.Range["L" + i, "L" + i].Value != null)
            {
                System.DateTime dValue = (xlWorkSheet1.Range["L" + i, "L" + i]).Value;
                // ToString uses the current culture's date and time format. The string goes into
                // the ExpirationDate column that DataBulkInsert maps to ExpDate.
                ExpirationDate = dValue.ToString();
            }

            Pin = ((Range)xlWorkSheet1.Range["M" + i, "M" + i]).Value;
            // A PIN must be digits only. A bad or blank PIN becomes an empty string, and the bad
            // one is reported with its cell.
            if (Pin != null && Pin != string.Empty)
            {
                bool isValidPin = IsDigitsOnly(Pin);
                if (isValidPin.Equals(true))
                {
                    Pin = ((Range)xlWorkSheet1.Range["M" + i, "M" + i]).Value;
                }
                else
                {
                    Pin = string.Empty;
                    System.Windows.MessageBox.Show("Pin is not having a valid Number in row M" + i, "PhoenixLite");
                }
            }
            else
            {
                Pin = string.Empty;
            }

            KeysMade = ((Range)xlWorkSheet1.Range["N" + i, "N" + i]).Value;
            UserDefined2 = ((Range)xlWorkSheet1.Range["O" + i, "O" + i]).Value;
            // The numeric columns P, Q, R, S, AI and AJ always end up as digits or "0". A blank
            // cell silently becomes "0", and a non-digit value such as "12.5" becomes "0" with a
            // message. In both cases the row is still imported.
            DailyAlloc = ((Range)xlWorkSheet1.Range["P" + i, "P" + i]).Value;
            if (DailyAlloc != null && DailyAlloc != string.Empty)
            {
                bool isValidDailyAlloc = IsDigitsOnly(DailyAlloc);
                if (isValidDailyAlloc.Equals(true))
                {
                    DailyAlloc = ((Range)xlWorkSheet1.Range["P" + i, "P" + i]).Value;
                }
                else
                {
                    DailyAlloc = "0";
                    System.Windows.MessageBox.Show("Daily Allocation is not having a valid Number in row P" + i, "PhoenixLite");
                }
            }
            else
            {
                DailyAlloc = "0";
            }

            MonthlyAlloc = ((Range)xlWorkSheet1.Range["Q" + i, "Q" + i]).Value;
            if (MonthlyAlloc != null && MonthlyAlloc != string.Empty)
            {
                bool isValidMonthlyAlloc = IsDigitsOnly(MonthlyAlloc);
                if (isValidMonthlyAlloc.Equals(true))
                {
                    MonthlyAlloc = ((Range)xlWorkSheet1.Range["Q" + i, "Q" + i]).Value;
                }
                else
                {
                    MonthlyAlloc = "0";
                    System.Windows.MessageBox.Show("Monthly Allocation is not having a valid Number in row Q" + i, "PhoenixLite");
                }
            }
            else
            {
                MonthlyAlloc = "0";
            }

            EstimatedMPG = ((Range)xlWorkSheet1.Range["R" + i, "R" + i]).Value;

            if (EstimatedMPG != null && EstimatedMPG != string.Empty)
            {
                bool isValidEstMPG = IsDigitsOnly(EstimatedMPG);
                if (isValidEstMPG.Equals(true))
                {
                    EstimatedMPG = ((Range)xlWorkSheet1.Range["R" + i, "R" + i]).Value;
                }
                else
                {
                    EstimatedMPG = "0";
                    System.Windows.MessageBox.Show("Estimated MPG is not having a valid Number in row R" + i, "PhoenixLite");
                }
            }
            else
            {
                EstimatedMPG = "0";
            }

            MPGRange = ((Range)xlWorkSheet1.Range["S" + i, "S" + i]).Value;
            if (MPGRange != null && MPGRange != string.Empty)
            {
                bool isValidMPGRange = IsDigitsOnly(MPGRange);
                if (isValidMPGRange.Equals(true))
                {
                    MPGRange = ((Range)xlWorkSheet1.Range["S" + i, "S" + i]).Value;
                }
                else
                {
                    MPGRange = "0";
                    System.Windows.MessageBox.Show("MPGRange is not having a valid Number in row S" + i, "PhoenixLite");
                }
            }
            else
            { 
                MPGRange = "0";
            }

            // Columns T to Y are taken raw. AddDataRow treats them as Yes/No flags, where only
            // "No" and blank mean false.
            SecLang = ((Range)xlWorkSheet1.Range["T" + i, "T" + i]).Value;
            UpdateCard = ((Range)xlWorkSheet1.Range["U" + i, "U" + i]).Value;
            AllowMiscEntry = ((Range)xlWorkSheet1.Range["V" + i, "V" + i]).Value;
            AllowOdometEntry = ((Range)xlWorkSheet1.Range["W" + i, "W" + i]).Value;
            ISChipKey = ((Range)xlWorkSheet1.Range["X" + i, "X" + i]).Value;
            AllSites = ((Range)xlWorkSheet1.Range["Y" + i, "Y" + i]).Value;
            // FuelZone is made non-null here, because AddDataRow calls Trim on it without checking
            // for null.
            FuelZone = ((Range)xlWorkSheet1.Range["Z" + i, "Z" + i]).Value;
            if (FuelZone != null && FuelZone != string.Empty)
            {
                FuelZone = ((Range)xlWorkSheet1.Range["Z" + i, "Z" + i]).Value;
            }
            else
            {
                FuelZone = string.Empty;
            }

            Notes = ((Range)xlWorkSheet1.Range["AA" + i, "AA" + i]).Value;
            PromptSeq = ((Range)xlWorkSheet1.Range["AB" + i, "AB" + i]).Value;
            // Each verify-letter column is made non-null. Its paired entry column (AD, AF, AH) is
            // read as-is, and AddDataRow drops the entry when the letter is blank.
            VerifyLettL1 = ((Range)xlWorkSheet1.Range["AC" + i, "AC" + i]).Value;
            if (VerifyLettL1 != null && VerifyLettL1 != string.Empty)
            {
                VerifyLettL1 = ((Range)xlWorkSheet1.Range["AC" + i, "AC" + i]).Value;
            }
            else
            {
                VerifyLettL1 = string.Empty;
            }

            Entry1 = ((Range)xlWorkSheet1.Range["AD" + i, "AD" + i]).Value;
            VerifyLettL2 = ((Range)xlWorkSheet1.Range["AE" + i, "AE" + i]).Value;
            if (VerifyLettL2 != null && VerifyLettL2 != string.Empty)
            {
                VerifyLettL2 = ((Range)xlWorkSheet1.Range["AE" + i, "AE" + i]).Value;
            }
            else
            {
                VerifyLettL2 = string.Empty;
            }

            Entry2 = ((Range)xlWorkSheet1.Range["AF" + i, "AF" + i]).Value;
            VerifyLettL3 = ((Range)xlWorkSheet1.Range["AG" + i, "AG" + i]).Value;
            if (VerifyLettL3 != null && VerifyLettL3 != string.Empty)
            {
                VerifyLettL3 = ((Range)xlWorkSheet1.Range["AG" + i, "AG" + i]).Value;
            }
            else
            {
                VerifyLettL3 = string.Empty;
            }

            Entry3 = ((Range)xlWorkSheet1.Range["AH" + i, "AH" + i]).Value;
            WarLimitOdometer = ((Range)xlWorkSheet1.Range["AI" + i, "AI" + i]).Value;

            if (WarLimitOdometer != null && WarLimitOdometer != string.Empty)
            {
                bool isValidWarLimitOdometer = IsDigitsOnly(WarLimitOdometer);
                if (isValidWarLimitOdometer.Equals(true))
                {
                    WarLimitOdometer = ((Range)xlWorkSheet1.Range["AI" + i, "AI" + i]).Value;
                }
                else
                {
                    WarLimitOdometer = "0";
                    System.Windows.MessageBox.Show("Warning Limit for Odometer is not having a valid Number in row AI" + i, "PhoenixLite");
                }
            }
            else
            {
                WarLimitOdometer = "0";
            }

            NoFuelLimitOdometer = ((Range)xlWorkSheet1.Range["AJ" + i, "AJ" + i]).Value;
            if (NoFuelLimitOdometer != null && NoFuelLimitOdometer != string.Empty)
            {
                bool isValidNoFuellimItOdometer = IsDigitsOnly(NoFuelLimitOdometer);
                if (isValidNoFuellimItOdometer.Equals(true))
                {
                    NoFuelLimitOdometer = ((Range)xlWorkSheet1.Range["AJ" + i, "AJ" + i]).Value;
                }
                else
                {
                    NoFuelLimitOdometer = "0";
                    System.Windows.MessageBox.Show("No Fuel Limit for Odometer is not having a valid Number in row AJ" + i, "PhoenixLite");
                }
            }
            else
            {
                NoFuelLimitOdometer = "0";
            }

            // The odometer range, daily fuel and method columns keep their "code>description"
            // dropdown text. AddDataRow splits off the code.
            LowerOdometer = ((Range)xlWorkSheet1.Range["AK" + i, "AK" + i]).Value;
            if (LowerOdometer != null && LowerOdometer != string.Empty)
            {
                LowerOdometer = ((Range)xlWorkSheet1.Range["AK" + i, "AK" + i]).Value;
            }
            else
            {
                LowerOdometer = string.Empty;
            }

            UpperOdometer = ((Range)xlWorkSheet1.Range["AL" + i, "AL" + i]).Value;
            if (UpperOdometer != null && UpperOdometer != string.Empty)
            {
                UpperOdometer = ((Range)xlWorkSheet1.Range["AL" + i, "AL" + i]).Value;
            }
            else
            {
                UpperOdometer = string.Empty;
            }

            DailyFuel = ((Range)xlWorkSheet1.Range["AM" + i, "AM" + i]).Value;
            if (DailyFuel != null && DailyFuel != string.Empty)
            {
                DailyFuel = ((Range)xlWorkSheet1.Range["AM" + i, "AM" + i]).Value;
            }
            else
            {
                DailyFuel = string.Empty;
            }

            MethodForce = ((Range)xlWorkSheet1.Range["AN" + i, "AN" + i]).Value;
            if (MethodForce != null && MethodForce != string.Empty)
            {
                MethodForce = ((Range)xlWorkSheet1.Range["AN" + i, "AN" + i]).Value;
            }
            else
            {
                MethodForce = string.Empty; 
            }
        }

        /// <summary>
        /// Loads one lookup list and returns it as "code&gt;description" entries joined by '~'. For
        /// example, rows (A, Active) and (I, Inactive) give "A&gt;Active~I&gt;Inactive". The table
        /// and its row count are also kept in the matching dtN and countN fields. Because Aggregate
        /// has no seed, an empty table throws InvalidOperationException, which PopulateDropdown
        /// catches.
        /// </summary>
        private string getValuesFromDT(int type)
        {
            StringBuilder sb = new StringBuilder();
            string arrVal = string.Empty;

            // Types 1 to 5 take tables 0 to 4, and types 7 to 10 take tables 6 to 9. Any other
            // value leaves arrVal empty. Each call runs LoadCardInfo("1") again, so one
            // PopulateDropdown pass loads the whole set nine times.
            switch (type)
            {
                case 1:
                    {
                        dt1 = new System.Data.DataTable();
                        dt1 = objClsCards.LoadCardInfo("1").Tables[0];
                        count1 = dt1.Rows.Count;

                        // '>' separates code from description, and AddDataRow later keeps only the
                        // part before the first '>'. A description containing '~' would be split
                        // into extra dropdown items.
                        arrVal = dt1.AsEnumerable().Select(row => row["Code"].ToString() + ">" + row["Description"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 2:
                    {
                        dt2 = new System.Data.DataTable();
                        dt2 = objClsCards.LoadCardInfo("1").Tables[1];

                        count2 = dt2.Rows.Count;

                        arrVal = dt2.AsEnumerable().Select(row => row["ProdRestrictCode"].ToString() + ">" + row["Description"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 3:
                    {
                        dt3 = new System.Data.DataTable();
                        dt3 = objClsCards.LoadCardInfo("1").Tables[2];
                        count3 = dt3.Rows.Count;

                        arrVal = dt3.AsEnumerable().Select(row => row["Code"].ToString() + ">" + row["Description"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 4:
                    {
                        dt4 = new System.Data.DataTable();
                        dt4 = objClsCards.LoadCardInfo("1").Tables[3];
                        count4 = dt4.Rows.Count;

                        arrVal = dt4.AsEnumerable().Select(row => row["Code"].ToString() + ">" + row["Description"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 5:
                    {
                        dt5 = new System.Data.DataTable();
                        dt5 = objClsCards.LoadCardInfo("1").Tables[4];
                        count5 = dt5.Rows.Count;

                        // Accounts pair AcctNum with AcctName, so the sheet's account column holds
                        // "number>name" and the number is what gets imported.
                        arrVal = dt5.AsEnumerable().Select(row => row["AcctNum"].ToString() + ">" + row["AcctName"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;

                case 7:
                    {
                        dt7 = new System.Data.DataTable();
                        dt7 = objClsCards.LoadCardInfo("1").Tables[6];
                        count7 = dt7.Rows.Count;
                        // Prompt names carry no code column. Their commas become '>' and all
                        // spaces are removed, so "AB, Driver" turns into "AB>Driver" and the
                        // import keeps "AB".
                        arrVal = dt7.AsEnumerable().Select(row => row["PromptName"].ToString().Replace(',', '>').Replace(" ", string.Empty))
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 8:
                    {
                        dt8 = new System.Data.DataTable();
                        dt8 = objClsCards.LoadCardInfo("1").Tables[7];
                        count8 = dt8.Rows.Count;

                        arrVal = dt8.AsEnumerable().Select(row => row["Code"].ToString() + ">" + row["Description"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 9:
                    {
                        dt9 = new System.Data.DataTable();
                        dt9 = objClsCards.LoadCardInfo("1").Tables[8];
                        count9 = dt9.Rows.Count;

                        arrVal = dt9.AsEnumerable().Select(row => row["Code"].ToString() + ">" + row["Description"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;
                case 10:
                    {
                        dt10 = new System.Data.DataTable();
                        dt10 = objClsCards.LoadCardInfo("1").Tables[9];
                        count10 = dt10.Rows.Count;

                        // Fuel zones pair the zone ID with ZoneName, so column Z imports the ID.
                        arrVal = dt10.AsEnumerable().Select(row => row["ID"].ToString() + ">" + row["ZoneName"].ToString())
                            .Aggregate((s1, s2) => s1 + "~" + s2);
                    }
                    break;

            }
            return arrVal.ToString();
        }

        /// <summary>
        /// Fills the template's dropdowns from the database lists (getValuesFromDT): each list's
        /// "code&gt;description" entries go down a helper column to the right of the data (BA, BB,
        /// ...) and the import columns get a list validation over them; the Yes/No columns get a
        /// fixed Yes/No list. A list with no entries (getValuesFromDT throws on an empty table)
        /// leaves its column without a dropdown.
        /// </summary>
        private void PopulateDropdown(Worksheet xlWorkSheet)
        {
            // Index n ties the three arrays together. For example, n = 5 puts type 7's prompt
            // names in column BF and validates AC, AE and AG against them; n = 4 puts accounts in
            // BE for column A.
            string[] sListColumns = { "BA", "BB", "BC", "BD", "BE", "BF", "BG", "BH", "BI" };
            int[] iTypes = { 1, 2, 3, 4, 5, 7, 8, 9, 10 };
            string[][] sTargets = {
                new string[] { "B" }, new string[] { "G" }, new string[] { "C" }, new string[] { "H" }, new string[] { "A" },
                new string[] { "AC", "AE", "AG" }, new string[] { "I" }, new string[] { "AK", "AL", "AM", "AN" }, new string[] { "Z" } };
            string[] sValues = new string[iTypes.Length];
            for (int n = 0; n < iTypes.Length; n++)
            {
                try
                {
                    // Only InvalidOperationException is caught, which is what an empty lookup
                    // table raises. Any other failure leaves the loop and reaches
                    // btnDownload_Click's catch.
                    sValues[n] = getValuesFromDT(iTypes[n]);
                }
                catch (InvalidOperationException)
                {
                    // Skipping leaves sValues[n] null, and no dropdown is added for this list's
                    // target columns.
                    continue;
                }
                string[] sItems = sValues[n].Split('~');
                for (int r = 0; r < sItems.Length; r++)
                {
                    // Item r goes to row r + 2, so the list starts beside the first data row;
                    // three items fill rows 2, 3 and 4.
                    xlWorkSheet.Range[sListColumns[n] + (r + 2), sListColumns[n] + (r + 2)].Value = sItems[r];
                }
                foreach (string sTarget in sTargets[n])
                {
                    Range xlsRange = xlWorkSheet.Range[sTarget + "2", sTarget + "1000"];
                    // The list source covers exactly the filled cells. With three items in BA it
                    // is "=$BA$2:$BA$4". The stop alert rejects any typed value not in the list.
                    xlsRange.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertStop, XlFormatConditionOperator.xlBetween,
                        "=$" + sListColumns[n] + "$2:$" + sListColumns[n] + "$" + (sItems.Length + 1), Type.Missing);
                }
            }
            Values1 = sValues[0];
            Values2 = sValues[1];
            Values3 = sValues[2];
            Values4 = sValues[3];
            Values5 = sValues[4];
            Values7 = sValues[5];
            Values8 = sValues[6];
            Values9 = sValues[7];
            Values10 = sValues[8];

            // Expiration, second language, update card, misc. and odometer entry, chip key, all sites.
            xlsRange11 = xlWorkSheet.Range["K2", "K1000"];
            xlsRange12 = xlWorkSheet.Range["T2", "T1000"];
            xlsRange13 = xlWorkSheet.Range["U2", "U1000"];
            // One range covering V2:X1000 gives the same Yes/No list to the three columns V, W and
            // X.
            xlsRange14 = xlWorkSheet.Range["V2", "X1000"];
            xlsRange15 = xlWorkSheet.Range["Y2", "Y1000"];
            foreach (Range xlsYesNo in new Range[] { xlsRange11, xlsRange12, xlsRange13, xlsRange14, xlsRange15 })
            {
                // Here the list is given inline as "Yes,No" rather than as a cell range, so it
                // needs no helper column.
                xlsYesNo.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertStop, XlFormatConditionOperator.xlBetween, "Yes,No", Type.Missing);
            }
        }

        /// <summary>
        /// True only if every character is an ASCII digit: "0042" passes, but "-5", "1.5" and " 12"
        /// fail. An empty string returns true because the loop never runs, and a null string
        /// throws. Every caller checks for null and empty before calling.
        /// </summary>
        private bool IsDigitsOnly(string str)
        {
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts only the exact pattern of two-digit day, two-digit month and four-digit year,
        /// separated by dashes, followed by 24-hour time with seconds. The invariant culture is
        /// used, so a one-digit day or a missing seconds field returns false.
        /// </summary>
        private bool IsDateOnly(string strDate)
        {
            string[] formats = { "dd-MM-yyyy HH:mm:ss" };
            DateTime parsedDate;
            if (DateTime.TryParseExact(strDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out parsedDate))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gives every column the default string type. The column names must match the source names
        /// in DataBulkInsert's mappings; a column that no mapping names stays behind when the table
        /// is written.
        /// </summary>
        private void CreateDatatable()
        {
            dtimport = new System.Data.DataTable();
            dtimport.Columns.Add("AcctName");
            dtimport.Columns.Add("CardType");
            dtimport.Columns.Add("CardStatus");
            dtimport.Columns.Add("CardNo");
            dtimport.Columns.Add("Name");
            dtimport.Columns.Add("ShortName");
            dtimport.Columns.Add("ProdRestr");
            dtimport.Columns.Add("QtyRestr");
            dtimport.Columns.Add("Reason");
            dtimport.Columns.Add("Odometer");
            dtimport.Columns.Add("ISExpiration");
            dtimport.Columns.Add("ExpirationDate");
            dtimport.Columns.Add("Pin");
            dtimport.Columns.Add("KeysMade");
            dtimport.Columns.Add("UserDefined2");
            dtimport.Columns.Add("DailyAlloc");
            dtimport.Columns.Add("MonthlyAlloc");
            dtimport.Columns.Add("EstimatedMPG");
            dtimport.Columns.Add("MPGRange");
            dtimport.Columns.Add("SecLang");
            dtimport.Columns.Add("UpdateCard");
            dtimport.Columns.Add("AllowMiscEntry");
            dtimport.Columns.Add("AllowOdometEntry");
            dtimport.Columns.Add("ISChipKey");
            dtimport.Columns.Add("AllSites");
            dtimport.Columns.Add("FuelZone");
            dtimport.Columns.Add("Notes");
            dtimport.Columns.Add("PromptSeq");
            dtimport.Columns.Add("VerifyLettL1");
            dtimport.Columns.Add("Entry1");
            dtimport.Columns.Add("VerifyLettL2");
            dtimport.Columns.Add("Entry2");
            dtimport.Columns.Add("VerifyLettL3");
            dtimport.Columns.Add("Entry3");
            dtimport.Columns.Add("WarLimitOdometer");
            dtimport.Columns.Add("NoFuelLimitOdometer");
            dtimport.Columns.Add("LowerOdometer");
            dtimport.Columns.Add("UpperOdometer");
            dtimport.Columns.Add("DailyFuel");
            dtimport.Columns.Add("MethodForce");
            dtimport.Columns.Add("Modified");
            dtimport.Columns.Add("Update");
            dtimport.Columns.Add("Memo");
            dtimport.Columns.Add("New");
            dtimport.Columns.Add("InvalOnBadPin");
            dtimport.Columns.Add("UserName");
            dtimport.Columns.Add("Mode");
            dtimport.Columns.Add("LastDate");
            dtimport.Columns.Add("Type");
            dtimport.Columns.Add("inChgTimeStamp");
            dtimport.Columns.Add("IsGlobalCard");

        }

        /// <summary>
        /// Converts the current row fields into one dtimport row. Dropdown values are cut down to
        /// their codes, free text is trimmed to fixed lengths, Yes/No text becomes "True" or
        /// "False", and each card type clears the fields that do not apply to it. It assumes
        /// ExcelColumns has just filled the fields and that the first six are non-empty.
        /// </summary>
        private void AddDataRow()
        {
            DataRow dr = dtimport.NewRow();

            // Split on '>' and keep the first part: "1203>Fleet North" gives "1203". A value with
            // no '>' is kept whole.
            splitAcctNum = AcctName.Split(new char[] { '>' });
            dr["AcctName"] = splitAcctNum[0];

            splitCardType = CardType.Split(new char[] { '>' });
            dr["CardType"] = splitCardType[0];

            splitCardStatus = CardStatus.Split(new char[] { '>' });
            dr["CardStatus"] = splitCardStatus[0];

            // Values longer than the limit are cut rather than rejected. A 20-digit card number
            // keeps its first 19 digits, and an 11-character short name such as "ABCDEFGHIJK"
            // becomes "ABCDEFGHI".
            dr["CardNo"] = CardNo.Length > 19 ? CardNo.Substring(0, 19) : CardNo;
            dr["Name"] = CardName.Length > 50 ? CardName.Substring(0, 50) : CardName;
            dr["ShortName"] = ShortName.Length > 9 ? ShortName.Substring(0, 9) : ShortName;


            // After ExcelColumns this column holds a dropdown value or the "00" default, so in
            // practice the value is split and the DBNull branch is not reached.
            if (ProdRestr == null || ProdRestr == "")
            {
                dr["ProdRestr"] = System.DBNull.Value;
            }
            else
            {
                splitProdRestr = ProdRestr.Split(new char[] { '>' });
                dr["ProdRestr"] = splitProdRestr[0];
            }

            if (QtyRestr == null || QtyRestr == "")
            {
                dr["QtyRestr"] = System.DBNull.Value;
            }
            else
            {
                splitQtyRestr = QtyRestr.Split(new char[] { '>' });
                dr["QtyRestr"] = splitQtyRestr[0];
            }


            // For card type code "D", reason, odometer, MPG, odometer limits, daily fuel and
            // method are stored as null, and the misc and odometer entry flags as "False",
            // whatever the sheet holds.
            if (splitCardType[0] == "D")
            {
                dr["Reason"] = System.DBNull.Value;
            }
            else if (Reason == null || Reason == "")
            {
                dr["Reason"] = System.DBNull.Value;
            }
            else
            {
                splitReason = Reason.Split(new char[] { '>' });
                dr["Reason"] = splitReason[0];
            }

            if (splitCardType[0] == "D")
            {
                dr["Odometer"] = System.DBNull.Value;
            }
            else if (Odometer != null && Odometer != "")
            {
                // The odometer is cut to 8 characters; "123456789" becomes "12345678".
                dr["Odometer"] = Odometer.Length > 8 ? Odometer.Substring(0, 8) : Odometer;
            }
            else
            {
                dr["Odometer"] = Odometer;
            }

            // A blank cell or "No" gives "False". Any other text, such as "Yes" or "Y", gives
            // "True".
            if (ISExpiration == null || ISExpiration == "")
            {
                dr["ISExpiration"] = "False";
            }
            else
            {
                dr["ISExpiration"] = (ISExpiration == "No" ? "False" : "True");
            }

            // The date is set only for the exact text "Yes". When L is blank the current time is
            // used; any other text leaves the date null.
            if (ISExpiration == "Yes")
            {
                if (ExpirationDate == null)
                {
                    ExpirationDate = System.DateTime.Now.ToString();
                    dr["ExpirationDate"] = ExpirationDate;
                }
                else
                {
                    dr["ExpirationDate"] = ExpirationDate;
                }
            }
            else
            {
                dr["ExpirationDate"] = System.DBNull.Value;
            }

            // For card type code "V", the PIN is null and the second-language flag is "False".
            if (splitCardType[0] == "V")
            {
                dr["Pin"] = System.DBNull.Value;
            }
            else if (Pin != null && Pin != "")
            {
                // Cut to 6 digits, so "1234567" becomes "123456".
                dr["Pin"] = Pin.Length > 6 ? Pin.Substring(0, 6) : Pin;
            }
            else
            {
                dr["Pin"] = Pin;
            }

            if (KeysMade != null && KeysMade != "")
            {
                dr["KeysMade"] = KeysMade.Length > 50 ? KeysMade.Substring(0, 50) : KeysMade;
            }
            else
            {
                dr["KeysMade"] = KeysMade;
            }

            if (UserDefined2 != null && UserDefined2 != "")
            {
                dr["UserDefined2"] = UserDefined2.Length > 50 ? UserDefined2.Substring(0, 50) : UserDefined2;
            }
            else
            {
                dr["UserDefined2"] = UserDefined2;
            }

            if (DailyAlloc != null && DailyAlloc != "")
            {
                // ExcelColumns has already reduced this value to digits or "0", so only its length
                // is limited here; "1234567" becomes "123456".
                dr["DailyAlloc"] = DailyAlloc.Length > 6 ? DailyAlloc.Substring(0, 6) : DailyAlloc;
            }
            else
            {
                dr["DailyAlloc"] = DailyAlloc;
            }

            if (MonthlyAlloc != null && MonthlyAlloc != "")
            {
                dr["MonthlyAlloc"] = MonthlyAlloc.Length > 6 ? MonthlyAlloc.Substring(0, 6) : MonthlyAlloc;
            }
            else
            {
                dr["DailyAlloc"] = MonthlyAlloc;
            }

            if (splitCardType[0] == "D")
            {
                dr["EstimatedMPG"] = System.DBNull.Value;
            }
            else if (EstimatedMPG != null && EstimatedMPG != "")
            {
                // Estimated MPG keeps 2 characters ("123" becomes "12") and MPG range keeps 3.
                dr["EstimatedMPG"] = EstimatedMPG.Length > 2 ? EstimatedMPG.Substring(0, 2) : EstimatedMPG;
            }
            else
            {
                dr["EstimatedMPG"] = EstimatedMPG;
            }

            if (splitCardType[0] == "D")
            {
                dr["MPGRange"] = System.DBNull.Value;
            }
            else if (MPGRange != null && MPGRange != "")
            {
                dr["MPGRange"] = MPGRange.Length > 3 ? MPGRange.Substring(0, 3) : MPGRange;
            }
            else
            {
                dr["MPGRange"] = MPGRange;
            }

            if (splitCardType[0] == "V")
            {
                dr["SecLang"] = "False";
            }
            else if (SecLang != null && SecLang != "")
            {
                // Any non-blank text other than "No" counts as true, so "yes" and "Y" both give
                // "True".
                dr["SecLang"] = (SecLang == "No" ? "False" : "True");
            }
            else
            {
                dr["SecLang"] = "False";
            }

            if (UpdateCard != null && UpdateCard != "")
            {
                dr["UpdateCard"] = (UpdateCard == "No" ? "False" : "True");
            }
            else
            {
                dr["UpdateCard"] = "False";
            }

            if (splitCardType[0] == "D")
            {
                dr["AllowMiscEntry"] = "False";
            }
            else if (AllowMiscEntry != null && AllowMiscEntry != "")
            {
                dr["AllowMiscEntry"] = (AllowMiscEntry == "No" ? "False" : "True");
            }
            else
            {
                dr["AllowMiscEntry"] = "False";
            }

            if (splitCardType[0] == "D")
            {
                dr["AllowOdometEntry"] = "False";
            }
            else if (AllowOdometEntry != null && AllowOdometEntry != "")
            {
                dr["AllowOdometEntry"] = (AllowOdometEntry == "No" ? "False" : "True");
            }
            else
            {
                dr["AllowOdometEntry"] = "False";
            }

            if (ISChipKey != null && ISChipKey != "")
            {
                dr["ISChipKey"] = ISChipKey == "No" ? "False" : "True";
            }
            else
            {
                dr["ISChipKey"] = "False";
            }

            if (AllSites != null && AllSites != "")
            {
                dr["AllSites"] = (AllSites == "No" ? "False" : "True");
            }
            else
            {
                dr["AllSites"] = "False";
            }

            // The fuel zone is kept only when AllSites is exactly "No". For "Yes" or a blank cell
            // it is always an empty string.
            if (AllSites == "No")
            {
                if (FuelZone.Trim() != string.Empty)
                {
                    splitFuelZone = FuelZone.Split(new char[] { '>' });
                    dr["FuelZone"] = splitFuelZone[0];
                }
                else
                {
                    dr["FuelZone"] = string.Empty;
                }
            }
            else
            {
                dr["FuelZone"] = string.Empty;
            }


            // Notes are copied without a length limit.
            dr["Notes"] = Notes;

            // The prompt sequence is free text cut to 9 characters.
            if (PromptSeq != null && PromptSeq != string.Empty)
            {
                dr["PromptSeq"] = PromptSeq.Length > 9 ? PromptSeq.Substring(0, 9) : PromptSeq;
            }
            else
            {
                dr["PromptSeq"] = PromptSeq;
            }

            // A blank verify letter also drops its entry value, so an entry cannot be stored
            // without its letter. A filled letter such as "AB>Driver" stores "AB" together with
            // the AD cell.
            if (VerifyLettL1 == null || VerifyLettL1 == "")
            {
                dr["VerifyLettL1"] = string.Empty;
                dr["Entry1"] = string.Empty;
            }
            else
            {
                splitVerify1 = VerifyLettL1.Split(new char[] { '>' });
                dr["VerifyLettL1"] = splitVerify1[0];
                dr["Entry1"] = Entry1;
            }

            if (VerifyLettL2 == null || VerifyLettL2 == "")
            {
                dr["VerifyLettL2"] = string.Empty;
                dr["Entry2"] = string.Empty;
            }
            else
            {
                splitVerify2 = VerifyLettL2.Split(new char[] { '>' });
                dr["VerifyLettL2"] = splitVerify2[0];
                dr["Entry2"] = Entry2;
            }

            if (VerifyLettL3 == null || VerifyLettL3 == "")
            {
                dr["VerifyLettL3"] = string.Empty;
                dr["Entry3"] = string.Empty;
            }
            else
            {
                splitVerify3 = VerifyLettL3.Split(new char[] { '>' });
                dr["VerifyLettL3"] = splitVerify3[0];
                dr["Entry3"] = Entry3;
            }

            if (splitCardType[0] == "D")
            {
                dr["WarLimitOdometer"] = System.DBNull.Value;
            }
            else if (WarLimitOdometer != null && WarLimitOdometer != "")
            {
                dr["WarLimitOdometer"] = WarLimitOdometer.Length > 6 ? WarLimitOdometer.Substring(0, 6) : WarLimitOdometer;
            }
            else
            {
                dr["WarLimitOdometer"] = WarLimitOdometer;
            }

            if (splitCardType[0] == "D")
            {
                dr["NoFuelLimitOdometer"] = System.DBNull.Value;
            }
            else if (NoFuelLimitOdometer != null && NoFuelLimitOdometer != "")
            {
                dr["NoFuelLimitOdometer"] = NoFuelLimitOdometer.Length > 6 ? NoFuelLimitOdometer.Substring(0, 6) : NoFuelLimitOdometer;
            }
            else
            {
                dr["NoFuelLimitOdometer"] = NoFuelLimitOdometer;
            }


            // The odometer range, daily fuel and method columns store their dropdown code, or null
            // when blank or when the type code is "D".
            if (splitCardType[0] == "D")
            {
                dr["LowerOdometer"] = System.DBNull.Value;
            }
            else if (LowerOdometer == null || LowerOdometer == "")
            {
                dr["LowerOdometer"] = System.DBNull.Value;
            }
            else
            {
                splitLowerOdomet = LowerOdometer.Split(new char[] { '>' });
                dr["LowerOdometer"] = splitLowerOdomet[0];
            }

            if (splitCardType[0] == "D")
            {
                dr["UpperOdometer"] = System.DBNull.Value;
            }
            else if (UpperOdometer == null || UpperOdometer == "")
            {
                dr["UpperOdometer"] = System.DBNull.Value;
            }
            else
            {
                splitUpperOdomet = UpperOdometer.Split(new char[] { '>' });
                dr["UpperOdometer"] = splitUpperOdomet[0];
            }

            if (splitCardType[0] == "D")
            {
                dr["DailyFuel"] = System.DBNull.Value;
            }
            else if (DailyFuel == null || DailyFuel == "")
            {
                dr["DailyFuel"] = System.DBNull.Value;
            }
            else
            {
                splitDailyFuel = DailyFuel.Split(new char[] { '>' });
                dr["DailyFuel"] = splitDailyFuel[0];
            }

            if (splitCardType[0] == "D")
            {
                dr["MethodForce"] = System.DBNull.Value;
            }
            else if (MethodForce == null || MethodForce == "")
            {
                dr["MethodForce"] = System.DBNull.Value;
            }
            else
            {
                splitMethodForce = MethodForce.Split(new char[] { '>' });
                dr["MethodForce"] = splitMethodForce[0];
            }

            // These values are the same for every imported card, whatever the sheet holds.
            dr["Modified"] = "False";
            dr["Update"] = "False";
            dr["Memo"] = System.DBNull.Value;
            dr["New"] = "False";
            dr["InvalOnBadPin"] = "False";
            dr["UserName"] = "sysadmin";
            dr["Mode"] = "A";
            // Stored as a current-culture date string, like ExpirationDate.
            dr["LastDate"] = System.DateTime.Now.ToString();
            dr["Type"] = "ID";
            dr["inChgTimeStamp"] = "0";
            dr["IsGlobalCard"] = "False";
            dtimport.Rows.Add(dr);
        }

        /// <summary>
        /// Saves dtimport to the Card table. It stops if any card number repeats within the sheet.
        /// If none of the numbers exist yet, it bulk-inserts all rows. If some do exist, it asks
        /// whether to delete them; on Yes it deletes and re-inserts all rows in one transaction.
        /// </summary>
        private void InsertData()
        {
            if (dtimport.Rows.Count > 0)
            {
                // Repeats are found by exact card-number text. For numbers "100", "100" and "200",
                // the message lists "100" and nothing is saved.
                var duplicates = dtimport.AsEnumerable().GroupBy(r => r["CardNo"]).Where(gr => gr.Count() > 1).ToList();
                if (duplicates.Count() > 0)
                {
                    StringBuilder sb1 = new StringBuilder();
                    foreach (var item in duplicates)
                    {
                        sb1.Append(item.Key + ",");
                    }

                    System.Windows.MessageBox.Show("Duplicate CardNumber(s) found :" + sb1.ToString().TrimEnd(','), "PhoenixLite");
                }
                else
                {
                    {
                        // A missing ConnectionString key throws here, and btnExport_Click's catch
                        // shows the message. The stored value is passed through CommonBL.Decrypt
                        // before use.
                        sDbInfo = ConfigurationManager.AppSettings["ConnectionString"].ToString();
                        sDbInfo = CommonBL.Decrypt(sDbInfo);

                        SqlConnection con = new SqlConnection(sDbInfo);
                        SqlCommand cmdCards = new SqlCommand("select CardNumber from card", con);
                        SqlDataAdapter da = new SqlDataAdapter(cmdCards);
                        System.Data.DataTable dtCardNumbers = new System.Data.DataTable();
                        // Fill opens the closed connection itself and closes it again afterwards,
                        // which is why con is never opened explicitly.
                        da.Fill(dtCardNumbers);

                        //Checking datatable values with Database Card Table values
                        HashSet<string> dtDBTable = new HashSet<string>(dtCardNumbers.AsEnumerable().Select(row => row.Field<string>("CardNumber")));

                        // The query is deferred. It runs once for Count and again for
                        // CopyToDataTable.
                        IEnumerable<System.Data.DataRow> newTable = (from all in dtimport.AsEnumerable()
                                                                     let PK = all.Field<string>("CardNo")
                                                                     where dtDBTable.Contains(PK)
                                                                     select all);

                        if (newTable.Count() == 0)
                        {

                            using (SqlConnection connection = new SqlConnection(sDbInfo))
                            {
                                connection.Open();
                                using (SqlTransaction objSqlTransaction = connection.BeginTransaction())
                                {
                                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, objSqlTransaction))
                                    {
                                        // None of the rows exist yet, so the whole table goes to
                                        // DataBulkInsert. It commits on success and rolls back on
                                        // failure.
                                        DataBulkInsert(objSqlTransaction, bulkCopy);
                                    }
                                }
                            }
                        }
                        else 
                        {
                            System.Data.DataTable dtExisting = newTable.CopyToDataTable();
                            // The existing numbers are joined for the prompt, for example
                            // "111,222".
                            string NewArray = dtExisting.AsEnumerable().Select(row => row["CardNo"].ToString())
                            .Aggregate((s1, s2) => s1 + "," + s2);

                            using (SqlConnection connection = new SqlConnection(sDbInfo))
                            {
                                connection.Open();

                                using (SqlTransaction objSqlTransaction = connection.BeginTransaction())
                                {
                                    // The prompt is shown while the transaction is open. On No,
                                    // the using block disposes the uncommitted transaction,
                                    // nothing changes, and no further message appears.
                                    if (System.Windows.MessageBox.Show("Card Number(s) " + "''" + NewArray + "''" + " already exist.Do you want to delete the Card Number(s)?", "PhoenixLite", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                                    {
                                        SqlCommand cmd = new SqlCommand(string.Empty, connection, objSqlTransaction);
                                        List<string> paramNames = new List<string>();
                                        List<string> existingCardNos = dtExisting.AsEnumerable().Select(row => row["CardNo"].ToString()).ToList();
                                        for (int p = 0; p < existingCardNos.Count; p++)
                                        {
                                            string paramName = "@CardNo" + p;
                                            paramNames.Add(paramName);
                                            // One parameter per existing number: @CardNo0,
                                            // @CardNo1 and so on. The number is parsed as decimal,
                                            // which holds the up-to-19 digits that AddDataRow
                                            // allows.
                                            cmd.Parameters.AddWithValue(paramName, decimal.Parse(existingCardNos[p], CultureInfo.InvariantCulture));
                                        }
                                        // TRY_CAST compares stored numbers numerically, so "00123"
                                        // is deleted for 123. Stored values that cannot be cast
                                        // become NULL and match nothing.
                                        cmd.CommandText = "Delete from Card where TRY_CAST (CardNumber AS DECIMAL(19,0)) in (" + string.Join(",", paramNames) + ")";
                                        int result = cmd.ExecuteNonQuery();

                                        // After a delete, the whole sheet is inserted, the rows
                                        // that were new as well as the replaced ones. The delete
                                        // and the insert commit or roll back together inside
                                        // DataBulkInsert.
                                        if (result > 0)
                                        {
                                            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, objSqlTransaction))
                                            {
                                                DataBulkInsert(objSqlTransaction, bulkCopy);
                                            }
                                        }
                                        else
                                        {
                                            // Nothing was deleted, so nothing is inserted. The
                                            // transaction is disposed without a commit.
                                            System.Windows.MessageBox.Show("No records saved",   "PhoenixLite");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show("No records to save", "PhoenixLite");
            }

        }

        /// <summary>
        /// Maps dtimport's columns to Card's by name, writes all rows through the caller's
        /// SqlBulkCopy, and commits the caller's transaction. Because the commit happens here, the
        /// caller must not commit. On failure it rolls back and reports the error.
        /// </summary>
        private void DataBulkInsert(SqlTransaction sqlTran, SqlBulkCopy bulkCopy)
        {
            try
            {
                // Each pair maps a dtimport column name to a Card column name. A source name
                // absent from dtimport, or a destination absent from Card, makes WriteToServer
                // throw, and the catch rolls back.
                bulkCopy.ColumnMappings.Add("CardNo", "CardNumber");
                bulkCopy.ColumnMappings.Add("Name", "Name");
                bulkCopy.ColumnMappings.Add("Odometer", "Odometer");
                bulkCopy.ColumnMappings.Add("CardStatus", "StatCode");
                bulkCopy.ColumnMappings.Add("ExpirationDate", "ExpDate");
                bulkCopy.ColumnMappings.Add("ShortName", "ShortName");
                bulkCopy.ColumnMappings.Add("AcctName", "AcctNum");
                bulkCopy.ColumnMappings.Add("AllowMiscEntry", "MiscEntry");
                bulkCopy.ColumnMappings.Add("AllowOdometEntry", "OdomEntry");
                bulkCopy.ColumnMappings.Add("MonthlyAlloc", "MonthAlloc");
                bulkCopy.ColumnMappings.Add("DailyAlloc", "DailyAlloc");
                bulkCopy.ColumnMappings.Add("Reason", "ReasonCode");
                bulkCopy.ColumnMappings.Add("ProdRestr", "ProdRestrictCode");
                bulkCopy.ColumnMappings.Add("QtyRestr", "QtyRestrictCode");
                bulkCopy.ColumnMappings.Add("CardType", "CardType");
                bulkCopy.ColumnMappings.Add("Pin", "Pin");
                bulkCopy.ColumnMappings.Add("PromptSeq", "PromptSeq");
                bulkCopy.ColumnMappings.Add("VerifyLettL1", "Verify1LetterCode");
                bulkCopy.ColumnMappings.Add("Entry1", "Verify1Data");
                bulkCopy.ColumnMappings.Add("VerifyLettL2", "Verify2LetterCode");
                bulkCopy.ColumnMappings.Add("Entry2", "Verify2Data");
                bulkCopy.ColumnMappings.Add("VerifyLettL3", "Verify3LetterCode");
                bulkCopy.ColumnMappings.Add("Entry3", "Verify3Data");
                bulkCopy.ColumnMappings.Add("KeysMade", "User1");
                bulkCopy.ColumnMappings.Add("UserDefined2", "User2");
                bulkCopy.ColumnMappings.Add("WarLimitOdometer", "CKWarningOdom");
                bulkCopy.ColumnMappings.Add("NoFuelLimitOdometer", "CKNoFuelOdom");
                bulkCopy.ColumnMappings.Add("MethodForce", "CKMethod");
                bulkCopy.ColumnMappings.Add("DailyFuel", "CKDailyLimit");
                bulkCopy.ColumnMappings.Add("LowerOdometer", "CKLowerOdom");
                bulkCopy.ColumnMappings.Add("UpperOdometer", "CKUpperOdom");
                bulkCopy.ColumnMappings.Add("Modified", "Modified");
                // The sheet's IS UPDATE CARD (UpdateCard) goes to the card's Update flag, as in
                // CardImportViewModel's mappings; the fixed "Update" column stays unmapped.
                bulkCopy.ColumnMappings.Add("UpdateCard", "Update");
                bulkCopy.ColumnMappings.Add("Memo", "Memo");
                bulkCopy.ColumnMappings.Add("SecLang", "SecondLanguage");
                bulkCopy.ColumnMappings.Add("New", "New");
                bulkCopy.ColumnMappings.Add("EstimatedMPG", "EstMPG");
                bulkCopy.ColumnMappings.Add("MPGRange", "MPGRange");
                bulkCopy.ColumnMappings.Add("InvalOnBadPin", "InvalOnBadPin");
                bulkCopy.ColumnMappings.Add("LastDate", "LastDate");
                bulkCopy.ColumnMappings.Add("Notes", "Note");
                bulkCopy.ColumnMappings.Add("IsGlobalCard", "IsGlobalCard");
                bulkCopy.ColumnMappings.Add("ISChipKey", "IsChipKey");
                bulkCopy.ColumnMappings.Add("AllSites", "AllSites");
                bulkCopy.ColumnMappings.Add("ISExpiration", "IsExpDate");

                // In seconds; a copy that takes longer than 600 seconds fails and is rolled back.
                bulkCopy.BulkCopyTimeout = 600;
                bulkCopy.DestinationTableName = "Card";
                // The whole of dtimport is streamed in one batch. Only the mapped columns are
                // sent, so UserName, Mode, Type, inChgTimeStamp, Update and FuelZone stay in the
                // table but never reach Card.
                bulkCopy.WriteToServer(dtimport.CreateDataReader());

                // This commit also covers any delete that InsertData ran earlier on the same
                // transaction.
                sqlTran.Commit();
                System.Windows.MessageBox.Show("Record(s) saved Successfully", "PhoenixLite");

            }
            catch (Exception e)
            {
                // Rollback comes first so that a failed WriteToServer leaves no partial insert,
                // and so that an earlier delete in the same transaction is undone. Only the
                // column-length error gets a detailed message. Every other failure is rolled back
                // and its message is shown.
                sqlTran.Rollback();
                // The server reports which column was too long only by its 1-based colid in the
                // message. This branch turns that number into a column name and length.
                if (e.Message.Contains("Received an invalid column length from the bcp client for colid"))
                {
                    // Takes the first run of digits in the message. For "... for colid 7." the
                    // value is 7, which becomes index 6 below.
                    string pattern = "\\d+" ;

                    var match = Regex.Match(e.Message.ToString(), pattern);
                    var index = Convert.ToInt32(match.Value) - 1;

                    // Reads SqlBulkCopy's non-public list of resolved column mappings by
                    // reflection, then the metadata of the entry at the computed index.
                    var fi = typeof(SqlBulkCopy).GetField("_sortedColumnMappings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    var sortedColumns = fi.GetValue(bulkCopy);
                    var items = (Object[])sortedColumns.GetType().GetField("_items", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(sortedColumns);

                    var itemdata = items[index].GetType().GetField("_metadata", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(items[index]);

                    // Both the column name and its declared length come from that metadata. They
                    // are appended to the server's message for the user.
                    var column = itemdata.GetType().GetField("column", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(itemdata);
                    var length = itemdata.GetType().GetField("length", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(itemdata);

                    System.Windows.MessageBox.Show(e.Message + " " + string.Format("Column: {0} contains data with a length greater than: {1}", column, length), "PhoenixLite");

                }
                else
                {
                    System.Windows.MessageBox.Show(e.Message, "PhoenixLite");
                }
            }
        }

        #endregion

    }
}
