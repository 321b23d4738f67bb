/*
 * Turns ATG delivery reports in three text layouts into pipe-delimited delivery records, saves
 * each one through a stored procedure, and then records a poll summary per site. For the 1500
 * layout, ParseDelivery1For1500 must run before ParseDelivery2For1500. The first call fills start
 * times and end volumes in the shared objstDelivery grid. The second matches its records to those
 * times, adds temperatures and end times, and then writes every filled cell. The 900 layouts
 * decode hex fields and build each record on the spot. SaveDeliveryTrans turns a record into dates
 * and end-minus-start amounts, and callers count a false result as a duplicate.
 */
using System;
using QuickLogger;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;
using System.IO.Ports;
using CommonServices;
using System.Threading;
using DataTransferLayer;
using System.Linq;
using System.Globalization;

namespace ServiceEngine
{
    /// <summary>
    /// Holds the 1500-layout parse state between the two parse calls in objstDelivery, so one
    /// instance should serve both calls of a poll.
    /// </summary>
    internal class ATGDelivery
    {

      

        /// <summary>
        /// Pairs the start and end readings of one delivery; the 1500 parsers fill only some fields
        /// of each half.
        /// </summary>
        private struct stDeleivery
        {
            public stInventory stStartInventory;
            public stInventory stEndInventory;
        }

        /// <summary>
        /// Readings are kept as raw strings. Fields the parsers never set stay null, and
        /// CheckIsNull later writes them as "00000000".
        /// </summary>
        private struct stInventory
        {
            public string sDateTime;
            public string sNetVol;
            public string sGrossVol;
            public string sUllage;
            public string sHeight;
            public string sTemperature;
            public string sWater;
            public string sWaterVolume;
        }

        string sDateTime = string.Empty;

        stInventory[] objstInventory = new stInventory[16];
        /// <summary>
        /// Indexed as [tank - 1, delivery slot], so it holds tanks 1 to 4 with up to 10 deliveries
        /// each.
        /// </summary>
        stDeleivery[,] objstDelivery = new stDeleivery[4,10];
        ConsoleMessage objConsoleMessage = new ConsoleMessage();

        #region ATG 800 Delivery
        /// <summary>
        /// Each tank block is a 1-digit tank number, a 2-digit record count, then that many
        /// 36-character records (a 12-character time, a 12-character gross value and a 12-character
        /// net value). The loop needs 39 characters: a 3-character header plus one record. For
        /// example, "1" then "02" fills slots [0,0] and [0,1].
        /// </summary>
        public void ParseDelivery1For1500(string sData, string sSiteId) // Tank Details
        {
            try
            {
                // Drops 4 framing characters at the front and 5 at the end before the tank blocks
                // are read.
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);
                while (sData.Length >= 39)
                {
                    int iTank = Convert.ToInt32(sData.Substring(0, 1));
                    int iTagHoldReading = Convert.ToInt32(sData.Substring(1, 2));
                    sData = sData.Substring(3);
                    for (int i = 0; i < iTagHoldReading; i++)
                    {
                        // The time goes into the start half, while the two volumes go into the end
                        // half. Start gross and net stay null, so the saved delivered amounts are
                        // end minus zero.
                        objstDelivery[iTank - 1, i].stStartInventory.sDateTime = FormatDate(sData.Substring(0, 12));
                        objstDelivery[iTank - 1, i].stEndInventory.sGrossVol = sData.Substring(12, 12).Trim();
                        objstDelivery[iTank - 1, i].stEndInventory.sNetVol = sData.Substring(24, 12).Trim();
                        sData = sData.Substring(36);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and rethrows it, so the caller still sees the failure.
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "ParseDelivery1For1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// In this layout the count is at characters 2-3 and the header is 4 characters long. Each
        /// record is 38 characters and is matched to a slot from the first pass by its first 8
        /// characters.
        /// </summary>
        public void ParseDelivery2For1500(string sData, string sSiteId) // Tank About
        {
            try
            {
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);
                while (sData.Length >= 38)
                {
                    int iTank = Convert.ToInt32(sData.Substring(0, 1));
                    int iTagHoldReading = Convert.ToInt32(sData.Substring(2, 2));
                    sData = sData.Substring(4);
                    for (int i = 0; i < iTagHoldReading; i++)
                    {

                        int iHasFind;
                        string sTTime = sData.Substring(0, 8);
                        // FindTime gives a 1-based slot or -1. Records with no matching start time
                        // are skipped, but the reader still moves past them.
                        iHasFind = FindTime(iTank, ref sTTime);

                        if (iHasFind != -1)
                        {
                            // Builds a temperature from four characters, a dot and one more
                            // character; the end temperature is built the same way further along.
                            objstDelivery[iTank - 1, iHasFind - 1].stStartInventory.sTemperature =
                                                                sData.Substring(14, 4) + "." + sData.Substring(19, 1);
                            // sTTime now holds the first two characters of the matched start time
                            // (FindTime set it through ref), so the end time reuses that prefix.
                            objstDelivery[iTank - 1, iHasFind - 1].stEndInventory.sDateTime = sTTime
                                + sData.Substring(19, 8).Trim();
                            objstDelivery[iTank - 1, iHasFind - 1].stEndInventory.sTemperature =
                                                        sData.Substring(33, 4) + "." + sData.Substring(38, 1);
                        }
                        sData = sData.Substring(38);
                    }
                }
                // Writes only after every tank block has been merged, because the writer walks the
                // whole grid.
                WriteDelivery1For1500(sSiteId);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "ParseDelivery2For1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// Walks all 40 cells and writes only those with an end gross value. The record fields are
        /// site, tank, start time, end time, start gross, start net, "00000000", start temperature,
        /// end gross, end net, "-1.00000", end temperature, start height and end height.
        /// SaveDeliveryTrans pairs fields 8/4, 9/5 and 10/6, so the water amount here is -1 minus
        /// 0.
        /// </summary>
        private void WriteDelivery1For1500(string sSiteId) // Tank About
        {
            try
            {
                int i, j;
                string strString = string.Empty;
                string temp;
                int iDupDelivery = 0;
                int iNoofDeliveries = 0;
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                for (i = 0; i <= objstDelivery.GetUpperBound(0); i++)
                {
                    for (j = 0; j <= objstDelivery.GetUpperBound(1); j++)
                    {
                        if (objstDelivery[i, j].stEndInventory.sGrossVol != null && objstDelivery[i, j].stEndInventory.sGrossVol != string.Empty)
                        {
                            // Pads the tank number to two digits (tank 4 becomes "04") and keeps
                            // the first 10 characters of each time. A time shorter than that
                            // throws.
                            strString = sSiteId + "|" + Convert.ToString(i + 1).PadLeft(2, '0') + "|" +
                                     objstDelivery[i, j].stStartInventory.sDateTime.Substring(0, 10) + "|" +
                                     objstDelivery[i, j].stEndInventory.sDateTime.Substring(0, 10);

                            strString = strString + "|" + CheckIsNull(objstDelivery[i, j].stStartInventory.sGrossVol) + "|"
                                + CheckIsNull(objstDelivery[i, j].stStartInventory.sNetVol) + "|" + "0".PadLeft(8, '0') + "|"
                                + CheckIsNull(objstDelivery[i, j].stStartInventory.sTemperature);
                            temp = CheckIsNull(objstDelivery[i, j].stStartInventory.sHeight);

                            strString = strString + "|" + CheckIsNull(objstDelivery[i, j].stEndInventory.sGrossVol) + "|"
                                        + CheckIsNull(objstDelivery[i, j].stEndInventory.sNetVol) + "|-1.00000|"
                                        + CheckIsNull(objstDelivery[i, j].stEndInventory.sTemperature);
                            temp = temp + "|" + CheckIsNull(objstDelivery[i, j].stEndInventory.sHeight);
                            strString = strString + "|" + temp;

                            // A false result covers both a duplicate in the database and a record
                            // skipped by the date or tank checks.
                            if (SaveDeliveryTrans(strString))
                                iNoofDeliveries += 1;
                            else
                                iDupDelivery += 1;
                            objConsoleMessage.PrintATGPollMessage(strString);

                        }
                    }
                }
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                // Inventory count is passed as 0 because only deliveries are handled here.
                SaveATGPollSummary(0, iNoofDeliveries, iDupDelivery, sSiteId);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "WriteDelivery1For1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// Left-pads with zeros to 8 characters; for example "1234.5" becomes "001234.5". Null
        /// becomes "00000000", and longer values are returned unchanged.
        /// </summary>
        private string CheckIsNull(string sValue)
        {
            try
            {
                if (sValue != null)
                {
                    sValue = sValue.PadLeft(8, '0');
                }
                else
                {
                    sValue = string.Empty;
                    sValue = sValue.PadLeft(8, '0');
                }
                return sValue;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "CheckIsNull()", 8);
                return null;
            }
        }

        /// <summary>
        /// Trims, then moves characters 4-5 to the front: "ABCDEFGHIJKL" becomes "EFABCDGHIJKL".
        /// Input shorter than 6 characters after trimming is logged and gives null.
        /// </summary>
        private string FormatDate(string sDate)
        {
            try
            {
                sDate = sDate.Trim();
                return sDate.Substring(4, 2) + sDate.Substring(0, 4) + sDate.Substring(6);

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "FormatDate()", 8);
                return null;
            }
        }

        /// <summary>
        /// Compares characters 2-9 of each stored start time in the tank's row with sIn. On a match
        /// it replaces sIn with the first two stored characters and returns slot + 1. An unfilled
        /// slot has a null time, so Substring throws there and the catch returns -1; the search
        /// effectively ends at the first empty slot.
        /// </summary>
        private int FindTime(int iTank, ref string sIn)
        {
            int i;
            int iReturn = -1;
            try
            {
                for (i = 0; i < 10; i++)
                {
                    if (objstDelivery[iTank - 1, i].stStartInventory.sDateTime.Substring(2, 8).Equals(sIn))
                    {
                        sIn = objstDelivery[iTank - 1, i].stStartInventory.sDateTime.Substring(0, 2);
                        iReturn = i + 1;
                        break;
                    }
                }
                return iReturn;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "FindTime()", 8);
                return iReturn;
            }
        }
        #endregion

        #region ATG 900 Delivery
        /// <summary>
        /// Each tank block is a 2-character tank id, one skipped character, a 2-digit delivery
        /// count, one more skipped character, then contiguous records. A record holds two
        /// 10-character fields, a 2-hex-digit value count, that many 8-hex-digit floats, and then
        /// "-1.00000" as a closing field. For example, count "07" gives seven floats, so
        /// SaveDeliveryTrans works out delivered = float5 - float1, net = float6 - float2 and water
        /// = float7 - float3.
        /// </summary>
        public void ParseDelivery(string strIn, string sSiteId)
        {
            try
            {
                int iDupDelivery = 0;
                int iNoofDeliveries = 0;
                string strTank;
                string strString;
                int iHoldCount;
                int j, k;
                int iMax = 0;
                // Skips a 17-character report header.
                strIn = strIn.Substring(17);
                strString = string.Empty;
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                // A tail of 7 characters or fewer is too short to hold a tank header and is
                // ignored.
                while (strIn.Length > 7)
                {
                    strTank = strIn.Substring(0, 2);
                    iHoldCount = Convert.ToInt32(strIn.Substring(3, 2));
                    // iPos is 1-based, hence every Substring(iPos - 1, ...).
                    int iPos = 6;
                    for (j = 1; j <= iHoldCount; j++)
                    {
                        strString = strString + sSiteId + "|" + strTank;
                        for (k = 1; k <= 13; k++)
                        {
                            // k == 3 resets iMax before any k >= 4 test, so the count left over
                            // from an earlier record never leaks in. With 10 or more values the
                            // loop ends at k = 13 without adding the closing "-1.00000".
                            if (k >= 4 && k <= iMax + 3)
                            {
                                strString = strString + "|" + ATGGeneral.ConvertHexToSingle(strIn.Substring(iPos - 1, 8), 8);
                                iPos = iPos + 8;
                            }
                            else if (k == 1 || k == 2)
                            {
                                strString = strString + "|" + strIn.Substring(iPos - 1, 10);
                                iPos = iPos + 10;
                            }
                            else if (k == 3)
                            {
                                // Reads the value count as two hex digits; for example "0A" means
                                // 10.
                                iMax = int.Parse(strIn.Substring(iPos - 1, 2), System.Globalization.NumberStyles.HexNumber);
                                iPos = iPos + 2;
                            }
                            else
                            {
                                strString += "|-1.00000";
                                break;
                            }
                        }
                        if (SaveDeliveryTrans(strString))
                            iNoofDeliveries += 1;
                        else
                            iDupDelivery += 1;

                        objConsoleMessage.PrintATGPollMessage(strString);
                        // Clears the buffer so the next record starts fresh instead of adding to
                        // this one.
                        strString = "";
                    }
                    // Records in a block are contiguous, so the next tank block begins where the
                    // last record ended.
                    strIn = strIn.Substring(iPos - 1);
                }
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                SaveATGPollSummary(0, iNoofDeliveries, iDupDelivery, sSiteId);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "ParseDelivery()", 8);
                throw;
            }
        }


        /// <summary>
        /// Sends the poll counts and site id to stp_SaveATGPollSummary.
        /// </summary>
        private void SaveATGPollSummary(int iNoofInventory, int iNoofDeliveries, int iNoofDuplicateDeliveries, string sSiteID)
        {
            try
            {
                SqlParameter[] arParams = new SqlParameter[4];
                arParams[0] = new SqlParameter("@iInventoryRecs", iNoofInventory);
                arParams[1] = new SqlParameter("@iDeliveryRecs", iNoofDeliveries);
                arParams[2] = new SqlParameter("@iDeliveryDups", iNoofDuplicateDeliveries);
                arParams[3] = new SqlParameter("@vSiteID", sSiteID);
                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveATGPollSummary", arParams);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "SaveATGPollSummary()", 8);
                throw;
            }
        }

        #endregion

        #region ATG 900 Recon
        /// <summary>
        /// Same scheme as ParseDelivery, except the count sits at characters 2-3 with no separator,
        /// fields start at index 4, and records are padded. After the floats, "-1.00000" is added
        /// for each k up to 14, and the loop stops at k = 15. For example, seven values fill k
        /// 4-10, and k 11-14 add four fillers.
        /// </summary>
        public void ParseReconcileDelivery(string strIn, string sSiteId)
        {
            try
            {
                int iDupDelivery = 0;
                int iNoofDeliveries = 0;
                string strTank = string.Empty;
                string strString = string.Empty;
                string sHeader = strIn.Substring(7, 10);
                int iHoldCount;
                int j, k;
                int iMax = 0;
                strIn = strIn.Substring(17);
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                while (strIn.Length > 7)
                {
                    strTank = strIn.Substring(0, 2);
                    iHoldCount = Convert.ToInt32(strIn.Substring(2, 2));
                    int iPos = 5;
                    for (j = 1; j <= iHoldCount; j++)
                    {
                        strString = strString + sSiteId + "|" + strTank;
                        // This loop has no end condition of its own; only the k >= 15 branch ends
                        // it, which can happen only once k passes iMax + 3.
                        for (k = 1; ; k++)
                        {
                            if (k >= 4 && k <= iMax + 3)
                            {
                                strString = strString + "|" + ATGGeneral.ConvertHexToSingle(strIn.Substring(iPos - 1, 8), 8);
                                iPos = iPos + 8;
                            }
                            else if (k == 1 || k == 2)
                            {
                                strString = strString + "|" + strIn.Substring(iPos - 1, 10);
                                iPos = iPos + 10;
                            }
                            else if (k == 3)
                            {
                                iMax = int.Parse(strIn.Substring(iPos - 1, 2), System.Globalization.NumberStyles.HexNumber);
                                iPos = iPos + 2;
                            }
                            else
                            {
                                if (k >= 15)
                                {
                                    break;
                                }
                                else
                                    strString += "|-1.00000";
                            }
                        }
                        if (SaveDeliveryTrans(strString))
                            iNoofDeliveries += 1;
                        else
                            iDupDelivery += 1;

                        objConsoleMessage.PrintATGPollMessage(strString);
                        strString = "";
                    }
                    // Moves to the next tank block, as in ParseDelivery.
                    strIn = strIn.Substring(iPos - 1);
                }
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                SaveATGPollSummary(0, iNoofDeliveries, iDupDelivery, sSiteId);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "ParseReconcileDelivery()", 8);
                throw;
            }
        }

        public void SaveReconcileDeliveryTrans(string sTransData)
        {
        }

        #endregion

        #region Save Delivery Trans

        /// <summary>
        /// Returns true only when the procedure is called and its return value is not 101. A
        /// missing or early date, or tank -1, returns false without a database call.
        /// </summary>
        public bool SaveDeliveryTrans(string sTransData)
        {
            bool bTransSaved = false;
            string vSiteId = string.Empty;
            DateTime dStartTime, dDeliveryDate, DateBeg;
            double fDelivered, fDeliveredNet, fDeliveredWater;
            
            /*
             ***** Delivery Data *****
            1|04|140717030252|140718075616|0003329|0000000|-1.00000|0000000|0000000|-1.00000|0|-1.00000|0000000|-1.00000|0000000|-1.00000|-1.00000|-1.00000000|-1.00000000|-1.00000000|-1.00000000|-1.00000000|-1.00000000
             */
            try
            {
                DateBeg = Convert.ToDateTime("01/01/1900");

                string[] aTransData = sTransData.Split('|');
                vSiteId = aTransData[0];

                // Clones the culture because the current one may be read-only. Assigning it back
                // changes the date format for all later code on this thread, not only this method.
                CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                culture.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                culture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = culture;

                // A time without "/" is treated as compact digits and rebuilt. For example,
                // "140717030252" becomes "07/17/14 03:02" (characters 2-3, 4-5 and 0-1, then 6-7
                // and 8-9), and seconds are dropped.
                if (!aTransData[2].Contains("/"))
                {
                    string strTime1 = aTransData[2].Substring(2, 2) + "/" + aTransData[2].Substring(4, 2) + "/" + aTransData[2].Substring(0, 2) + " " + aTransData[2].Substring(6, 2) + ":" + aTransData[2].Substring(8, 2);
                    dStartTime = Convert.ToDateTime(strTime1);
                }
                else
                {
                    CultureInfo provider = new CultureInfo("en-US");
                    dStartTime = Convert.ToDateTime(aTransData[2]);
                }

                if (!aTransData[3].Contains("/"))
                {
                    string strTime2 = aTransData[3].Substring(2, 2) + "/" + aTransData[3].Substring(4, 2) + "/" + aTransData[3].Substring(0, 2) + " " + aTransData[3].Substring(6, 2) + ":" + aTransData[3].Substring(8, 2);
                    CultureInfo provider = new CultureInfo("en-US");
                    dDeliveryDate = Convert.ToDateTime(strTime2);
                }
                else
                {
                    CultureInfo provider1 = new CultureInfo("en-US");
                    dDeliveryDate = Convert.ToDateTime(aTransData[3]);
                }

                // End dates not after 1900-01-01 are not saved.
                if (dDeliveryDate > DateBeg)
                {
                    int test = Convert.ToInt32(aTransData[1]);
                    // Tank value -1 marks a record that is not saved.
                    if (Convert.ToInt32(aTransData[1]) != -1)
                    {
                        // Amounts are end minus start, rounded to 3 places. For example, end gross
                        // "001234.5" minus start "00000000" gives 1234.5. The decimal separator
                        // still follows the thread's culture.
                        fDelivered = Math.Round(Convert.ToDouble(aTransData[8]) - Convert.ToDouble(aTransData[4]), 3);
                        fDeliveredNet = Math.Round(Convert.ToDouble(aTransData[9]) - Convert.ToDouble(aTransData[5]), 3);
                        fDeliveredWater = Math.Round(Convert.ToDouble(aTransData[10]) - Convert.ToDouble(aTransData[6]), 3);

                        SqlParameter[] arParams = new SqlParameter[10];
                        arParams[0] = new SqlParameter("@vSiteId", vSiteId);
                        // Round-trips through int so "04" is sent as "4".
                        arParams[1] = new SqlParameter("@vTankId", (Convert.ToInt32(aTransData[1]).ToString()));
                        arParams[2] = new SqlParameter("@dStartTime", dStartTime);
                        arParams[3] = new SqlParameter("@dDeliveryDate", dDeliveryDate);
                        arParams[4] = new SqlParameter("@fDelivered", Convert.ToDouble(fDelivered));
                        arParams[5] = new SqlParameter("@fDeliveredNet", Convert.ToDouble(fDeliveredNet));
                        arParams[6] = new SqlParameter("@fDeliveredWater", Convert.ToDouble(fDeliveredWater));
                        arParams[7] = new SqlParameter("@vUserName", "");
                        arParams[8] = new SqlParameter("@dDeliveryTime", dDeliveryDate);
                        // Receives the procedure's return code, which the check below reads.
                        arParams[9] = new SqlParameter("@ReturnVal", SqlDbType.Int);
                        arParams[9].Direction = ParameterDirection.ReturnValue;

                        SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveATGDeliveryTransForServiceEngine", arParams);

                        if (Convert.ToInt32(arParams[9].Value) == 101) //Delivery already in Db 
                        {
                            bTransSaved = false;
                        }
                        else
                        {
                            bTransSaved = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGDelivery", "SaveDeliveryTrans()", 8);
                // Rethrows to the parse method, which logs again and rethrows. The remaining
                // records of that poll and its summary are then not saved.
                throw;
            }
            return bTransSaved;
        }
        #endregion
    }
}
