/*
 * Imports card records from an Excel spreadsheet by driving Excel through COM interop, behind a
 * loading window. It first checks the registry for an installed Excel, then opens the file named
 * by CardImportModel.TempFileName and checks that row 1 holds the expected header text. Each later
 * row is passed to ExcelColumns, and rows whose required fields are filled are queued with
 * AddDataRow; InsertData runs only when at least one row was queued and nothing stopped the
 * import. Every path that ends the import shows a message box. The finally block clears dtimport
 * and TempFileName, closes the workbook, and ends this Excel instance by process id before
 * releasing the COM references.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using PhoenixSQL.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    partial class CardImportViewModel : INotifyPropertyChanged
    {
        private void ImportTemplate()
        {
            // The loading window is closed before every message box below, so the box is not left
            // behind it, and once more at the end of the method.
            Loading loading = new Loading();
            loading.Show();
            // Only whether this App Paths key exists is used, as the test that Excel is installed;
            // a null key leads to the warning in the else branch.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Excel.exe");
            using (new StackedCursorOverride(Cursors.None))
            {
                if (rk != null)
                {
                    // The key is closed at once because none of its values are read.
                    rk.Close();
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                    // Both start as null so that the finally block can tell whether the workbook
                    // and sheet were ever opened before it closes or releases them.
                    Workbook excelWorkbook = null;
                    Worksheet excelWorksheet = null;
                    // Set to true only when row 1 fails the header check; it then selects the
                    // invalid-template message.
                    bool AlreadyExists = false;

                    try
                    {
                        // Becomes true once a row passes the required-field check and is queued.
                        // The AllSites check resets it to false, which keeps InsertData from
                        // running even for rows queued earlier.
                        bool bISExistTemp = false;

                        // Needs account_Data and a non-empty TempFileName; otherwise nothing is
                        // opened and the user is asked to modify the Excel file.
                        if (account_Data != null && CardImportModel.TempFileName != null && CardImportModel.TempFileName != "")
                        {
                            // Missing.Value fills each optional parameter of Workbooks.Open, and
                            // the stored path is trimmed first.
                            excelWorkbook = excelApp.Workbooks.Open(CardImportModel.TempFileName.Trim(), Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                            // The data must sit on a sheet named exactly "Sheet1"; if the lookup
                            // fails, the exception goes to the catch block below.
                            excelWorksheet = (Worksheet)excelWorkbook.Sheets["Sheet1"];

                            // Excel rows are 1-based, so row 1 is the header and data runs from
                            // row 2 through excelCount inclusive.
                            for (int i = 1; i <= excelCount; i++)
                            {
                                #region GetValue

                                // Each header cell must match its text exactly, with case and
                                // spacing as written, for example the trailing space in "DAILY
                                // ALLOCATION ". Column L is not tested.
                                if (i == 1)
                                {
                                    var chkValue = ((Worksheet)excelWorksheet).get_Range("A" + i, "A" + i).Text;

                                    if (chkValue == "ACCOUNT SELECTION" &&
                                        ((Worksheet)excelWorksheet).get_Range("B" + i, "B" + i).Text == "CARD TYPE" &&
                                        ((Worksheet)excelWorksheet).get_Range("C" + i, "C" + i).Text == "CARD STATUS" &&
                                        ((Worksheet)excelWorksheet).get_Range("D" + i, "D" + i).Text == "CARD #" &&
                                        ((Worksheet)excelWorksheet).get_Range("E" + i, "E" + i).Text == "NAME" &&
                                        ((Worksheet)excelWorksheet).get_Range("F" + i, "F" + i).Text == "SHORT NAME" &&
                                        ((Worksheet)excelWorksheet).get_Range("G" + i, "G" + i).Text == "PRODUCT RESTRICTION" &&
                                        ((Worksheet)excelWorksheet).get_Range("H" + i, "H" + i).Text == "QUANTITY RESTRICTION" &&
                                        ((Worksheet)excelWorksheet).get_Range("I" + i, "I" + i).Text == "REASONABILITY" &&
                                        ((Worksheet)excelWorksheet).get_Range("J" + i, "J" + i).Text == "ODOMETER" &&
                                        ((Worksheet)excelWorksheet).get_Range("K" + i, "K" + i).Text == "IS EXPIRATION DATE" &&
                                        ((Worksheet)excelWorksheet).get_Range("M" + i, "M" + i).Text == "PIN" &&
                                        ((Worksheet)excelWorksheet).get_Range("N" + i, "N" + i).Text == "USER DEFINED1" &&
                                        ((Worksheet)excelWorksheet).get_Range("O" + i, "O" + i).Text == "USER DEFINED 2" &&
                                        ((Worksheet)excelWorksheet).get_Range("P" + i, "P" + i).Text == "DAILY ALLOCATION " &&
                                        ((Worksheet)excelWorksheet).get_Range("Q" + i, "Q" + i).Text == "MONTHLY ALLOCATION" &&
                                        ((Worksheet)excelWorksheet).get_Range("R" + i, "R" + i).Text == "ESTIMATED MPG" &&
                                        ((Worksheet)excelWorksheet).get_Range("S" + i, "S" + i).Text == "MPG RANGE" &&
                                        ((Worksheet)excelWorksheet).get_Range("T" + i, "T" + i).Text == "IS SECOND LANGUAGE" &&
                                        ((Worksheet)excelWorksheet).get_Range("U" + i, "U" + i).Text == "IS UPDATE CARD" &&
                                        ((Worksheet)excelWorksheet).get_Range("V" + i, "V" + i).Text == "IS ALLOW MISC.ENTRY" &&
                                        ((Worksheet)excelWorksheet).get_Range("W" + i, "W" + i).Text == "IS ALLOW ODOMETER ENTRY" &&
                                        ((Worksheet)excelWorksheet).get_Range("X" + i, "X" + i).Text == "IS R/W CHIPKEY" &&
                                        ((Worksheet)excelWorksheet).get_Range("Y" + i, "Y" + i).Text == "IS ALL SITES" &&
                                        ((Worksheet)excelWorksheet).get_Range("Z" + i, "Z" + i).Text == "FUEL ZONE" &&
                                        ((Worksheet)excelWorksheet).get_Range("AA" + i, "AA" + i).Text == "NOTES" &&
                                        ((Worksheet)excelWorksheet).get_Range("AB" + i, "AB" + i).Text == "PROMPT SEQUENCE" &&
                                        ((Worksheet)excelWorksheet).get_Range("AC" + i, "AC" + i).Text == "VERIFY LETTER (L1)" &&
                                        ((Worksheet)excelWorksheet).get_Range("AD" + i, "AD" + i).Text == "ENTRY 1" &&
                                        ((Worksheet)excelWorksheet).get_Range("AE" + i, "AE" + i).Text == "VERIFY LETTER (L2)" &&
                                        ((Worksheet)excelWorksheet).get_Range("AF" + i, "AF" + i).Text == "ENTRY 2" &&
                                        ((Worksheet)excelWorksheet).get_Range("AG" + i, "AG" + i).Text == "VERIFY LETTER (L3)" &&
                                        ((Worksheet)excelWorksheet).get_Range("AH" + i, "AH" + i).Text == "ENTRY 3" &&
                                        ((Worksheet)excelWorksheet).get_Range("AI" + i, "AI" + i).Text == "WARNING LIMIT FOR ODOMETER" &&
                                        ((Worksheet)excelWorksheet).get_Range("AJ" + i, "AJ" + i).Text == "NO FUEL LIMIT FOR ODOMETER" &&
                                        ((Worksheet)excelWorksheet).get_Range("AK" + i, "AK" + i).Text == "LOWER ODOMETER" &&
                                        ((Worksheet)excelWorksheet).get_Range("AL" + i, "AL" + i).Text == "UPPER ODOMETER" &&
                                        ((Worksheet)excelWorksheet).get_Range("AM" + i, "AM" + i).Text == "DAILY FUELING" &&
                                        ((Worksheet)excelWorksheet).get_Range("AN" + i, "AN" + i).Text == "METHOD TO FORCE")
                                    {
                                        // A matching header row has no data, so the loop moves on
                                        // to row 2 without reading it.
                                        AlreadyExists = false;
                                        continue;
                                    }

                                    // Any header mismatch stops the loop before any data row is
                                    // read.
                                    AlreadyExists = true;
                                    break;
                                }

                                #endregion

                                #region ISExist
                                // bExist is checked before each data row; once it is true the loop
                                // stops, and after the loop it selects the no-records message and
                                // is reset.
                                if (bExist)
                                    break;
                                // Called for the current row before the fields below are tested
                                // for that row.
                                ExcelColumns(excelWorksheet, i);

                                // A row with any of these six fields empty is skipped without a
                                // message and does not count toward bISExistTemp.
                                if (!String.IsNullOrEmpty(AcctName)
                                    && !String.IsNullOrEmpty(CardType)
                                    && !String.IsNullOrEmpty(CardStatus)
                                    && !String.IsNullOrEmpty(CardNo)
                                    && !String.IsNullOrEmpty(CardName)
                                    && !String.IsNullOrEmpty(ShortName))
                                {
                                    // A card that is not for all sites must name a fuel zone. One
                                    // such row stops the whole import: the warning names that card
                                    // number, and with bISExistTemp false the no-records message
                                    // follows.
                                    if (AllSites == "No" && FuelZone == "")
                                    {
                                        loading.Close();
                                        MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportSelectAllSites + (CardNo) + ".", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                        bISExistTemp = false;
                                        break;
                                    }
                                    // Queued only after the row passes both checks, and then the
                                    // import is marked as having at least one row.
                                    AddDataRow(i);
                                    bISExistTemp = true;
                                }
                                #endregion
                            }
                            // On a bad header, the four CardImportModel file fields are reset so
                            // that the same file is not taken up again.
                            if (AlreadyExists)
                            {
                                loading.Close();
                                MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportInvalidTemplate, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Hand);
                                CardImportModel.TempFileName = string.Empty;
                                CardImportModel.ISTempFileName = false;
                                CardImportModel.ISDeleteTempFileName = false;
                                CardImportModel.ISFilePathName = false;
                            }
                            else
                            {
                                if (bExist)
                                {
                                    loading.Close();
                                    MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportNoRecordsSaved, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    bExist = false;

                                }
                                else if (bISExistTemp == true)
                                {
                                    // The loading window is not closed on this path; the Close at
                                    // the end of the method does that.
                                    InsertData();
                                }
                                else
                                {
                                    loading.Close();
                                    MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportNoRecordsSaved, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                                // The file fields are reset whether or not anything was inserted.
                                CardImportModel.TempFileName = string.Empty;
                                CardImportModel.ISTempFileName = false;
                                CardImportModel.ISDeleteTempFileName = false;
                                CardImportModel.ISFilePathName = false;
                            }
                        }
                        else
                        {
                            loading.Close();
                            MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportModifyExcel, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                    catch (Exception ex)
                    {
                        loading.Close();
                        // Logged at Error level with the class and method names, then the
                        // exception text is shown; the finally block still runs cleanup.
                        ExceptionLogging.SaveExceptionToLogXML(ex, "CardImportViewModel", "ImportTemplate()", (int)PhoenixWPFLog.LogLevel.Error);
                        MessageBox.Show(ex.Message, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite);
                    }
                    finally
                    {
                        // Runs on every outcome, so nothing left in dtimport carries over into the
                        // next import.
                        dtimport.Clear();
                        CardImportModel.TempFileName = string.Empty;
                        ///killing only that instance of excel for which we used process id.//

                        GetWindowThreadProcessId((IntPtr)excelApp.Hwnd, out iProcessId);
                        // The process id was read from the Excel window handle before this point,
                        // because Quit below ends that window. Close(true, ...) saves changes to
                        // the workbook before closing it.
                        if (excelWorkbook != null)
                        {
                            excelWorkbook.Close(true, Missing.Value, Missing.Value);
                        }
                        excelApp.Quit();
                        // Of all running processes named Excel, only the one whose id matches the
                        // recorded id is killed, so other Excel windows the user has open are left
                        // alone.
                        System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName("Excel");
                        foreach (System.Diagnostics.Process p in process)
                        {
                            if (p.Id == iProcessId)
                            {
                                try
                                {
                                    // A failure here, for example when Quit has already ended the
                                    // process, is ignored so the COM references below are still
                                    // released.
                                    p.Kill();
                                }
                                catch { }
                            }
                        }
                        // References are released from the innermost object outward: sheet, then
                        // workbook, then application.
                        if (excelWorksheet != null)
                        {
                            Marshal.ReleaseComObject(excelWorksheet);
                        }
                        if (excelWorkbook != null)
                        {
                            Marshal.ReleaseComObject(excelWorkbook);
                        }
                        if (excelApp != null)
                        {
                            Marshal.ReleaseComObject(excelApp);
                        }
                        // Clearing the locals drops the last managed references to the released
                        // COM objects.
                        excelWorksheet = null;
                        excelWorkbook = null;
                        excelApp = null;
                    }
                }
                else
                {
                    // Reached when the registry has no Excel App Paths entry; the spreadsheet is
                    // never opened.
                    loading.Close();
                    MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportMicrosoftExcel, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            // Closes the loading window on paths that did not close it earlier, such as after
            // InsertData.
            loading.Close();
        }
    }
}
