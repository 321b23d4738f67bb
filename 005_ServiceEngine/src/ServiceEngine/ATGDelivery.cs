/*
 * Turns delivery replies from a tank gauge into delivery rows saved by a stored procedure,
 * counting saved and duplicate rows and then storing those counts as a poll summary. The text
 * layouts, read by ParseDelivery and ParseReconcileDelivery, build one pipe-delimited record per
 * delivery and pass each straight to SaveDeliveryTrans. The 1500 layout arrives in two replies.
 * ParseDelivery1For1500 fills the objstDelivery grid with start times and end volumes.
 * ParseDelivery2For1500 then matches its records to those start times, adds temperatures and end
 * times, and calls WriteDelivery1For1500 to build and save the records. The two 1500 calls must
 * come in that order on the same instance, since the grid is their only link.
 */
using System;
using System.Data;
using DataBaseLayer;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Threading;
using System.ServiceProcess;

namespace ServiceEngine
{
    class ATGDelivery
    {
        //Structures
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

        /// <summary>
        /// Pairs the readings from the start and end of one delivery; the 1500 parsers fill only
        /// some fields, and CheckIsNull turns the rest into "00000000" when records are built.
        /// </summary>
        private struct stDeleivery
        {
            public stInventory stStartInventory;
            public stInventory stEndInventory;
        }

        //Variables
        string sDateTime = string.Empty;
        stInventory[] objstInventory = new stInventory[16];
        /// <summary>
        /// Grid of deliveries indexed by tank minus one (tanks 1 to 4) and by delivery slot (0 to
        /// 9). A tank digit outside 1 to 4, or more than ten events for one tank, makes the array
        /// access throw. The grid is not reset between calls, so filled slots stay in place for
        /// later calls on the same instance.
        /// </summary>
        stDeleivery[,] objstDelivery = new stDeleivery[4, 10];
        ConsoleMessage objConsoleMessage = new ConsoleMessage();

        /// <summary>
        /// Drops four leading and five trailing characters, then reads blocks of a one-digit tank,
        /// a two-digit event count and 36-character events. Each event holds a 12-character date,
        /// stored as the start time, followed by 12-character gross and net volumes, stored trimmed
        /// as end readings. The loop needs at least 39 characters, one header plus one event.
        /// </summary>
        public void ParseDelivery1For1500(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);

                while (sData.Length >= 39)
                {
                    int iTankCnt = Convert.ToInt32(sData.Substring(0, 1));
                    int iEventCount = Convert.ToInt32(sData.Substring(1, 2));
                    sData = sData.Substring(3);

                    for (int iCnt = 0; iCnt < iEventCount; iCnt++)
                    {
                        // FormatDate puts characters 4 and 5 first, e.g. "031524123045" becomes
                        // "240315123045"; FindTime later matches on characters 2 to 9 of this
                        // stored value.
                        objstDelivery[iTankCnt - 1, iCnt].stStartInventory.sDateTime = FormatDate(sData.Substring(0, 12));
                        objstDelivery[iTankCnt - 1, iCnt].stEndInventory.sGrossVol = sData.Substring(12, 12).Trim();
                        objstDelivery[iTankCnt - 1, iCnt].stEndInventory.sNetVol = sData.Substring(24, 12).Trim();

                        sData = sData.Substring(36);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads blocks of a one-digit tank at position 0, a two-digit count at positions 2 and 3,
        /// and 38-character events. Each event's first eight characters are looked up among that
        /// tank's start times. On a match, its temperatures and end time fill that slot; otherwise
        /// the event is skipped. Afterwards every filled slot is written, so this method must run
        /// after ParseDelivery1For1500.
        /// </summary>
        public void ParseDelivery2For1500(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);

                while (sData.Length >= 38)
                {
                    int iTankCnt = Convert.ToInt32(sData.Substring(0, 1));
                    int iEventCount = Convert.ToInt32(sData.Substring(2, 2));
                    sData = sData.Substring(4);

                    for (int iCnt = 0; iCnt < iEventCount; iCnt++)
                    {
                        int iIndex = 0;
                        string sTime = sData.Substring(0, 8);
                        // On a match, FindTime returns a 1-based slot and replaces sTime with the
                        // two leading characters of the stored start time, which then prefix the
                        // end time below.
                        iIndex = FindTime(iTankCnt, ref sTime);

                        if (iIndex != -1)
                        {
                            // Each temperature is rebuilt from four characters, a dot and one more
                            // character, e.g. "0062" and "5" give "0062.5"; character 18 is
                            // skipped.
                            objstDelivery[iTankCnt - 1, iIndex - 1].stStartInventory.sTemperature = sData.Substring(14, 4) + "." + sData.Substring(19, 1);
                            // The end time is the two matched characters followed by up to eight
                            // trimmed characters taken from position 19.
                            objstDelivery[iTankCnt - 1, iIndex - 1].stEndInventory.sDateTime = sTime + sData.Substring(19, 8).Trim();
                            objstDelivery[iTankCnt - 1, iIndex - 1].stEndInventory.sTemperature = sData.Substring(33, 4) + "." + sData.Substring(38, 1);
                        }

                        sData = sData.Substring(38);
                    }
                }

                WriteDelivery1For1500(sSiteId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes each slot whose end gross volume is set, building the 14-field record that
        /// SaveDeliveryTrans splits on "|". The fields are: site, two-digit tank, start and end
        /// times cut to ten characters, start gross, net, a fixed zero field and temperature, end
        /// gross, net, "-1.00000" and temperature, and finally start and end heights. The 1500
        /// parsers set neither heights nor start volumes, so CheckIsNull makes them "00000000" and
        /// the delivered amount is the end volume minus zero.
        /// </summary>
        private void WriteDelivery1For1500(string sSiteId)
        {
            try
            {
                int iTankCnt, iCnt;

                string sDevliveyData = string.Empty;
                string sHeight;

                int iDuplicateDeliveries = 0;
                int iSavedDeliveries = 0;

                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");

                for (iTankCnt = 0; iTankCnt <= objstDelivery.GetUpperBound(0); iTankCnt++)
                {
                    for (iCnt = 0; iCnt <= objstDelivery.GetUpperBound(1); iCnt++)
                    {
                        if (objstDelivery[iTankCnt, iCnt].stEndInventory.sGrossVol != null && objstDelivery[iTankCnt, iCnt].stEndInventory.sGrossVol != string.Empty)
                        {
                            // Substring(0, 10) needs both times, so a slot with an end volume but
                            // no end time matched by ParseDelivery2For1500 throws here.
                            sDevliveyData = sSiteId + "|" +
                                                 Convert.ToString(iTankCnt + 1).PadLeft(2, '0') + "|" +
                                                 objstDelivery[iTankCnt, iCnt].stStartInventory.sDateTime.Substring(0, 10) + "|" +
                                                 objstDelivery[iTankCnt, iCnt].stEndInventory.sDateTime.Substring(0, 10);

                            // These are fields 4 to 7. SaveDeliveryTrans subtracts field 6 from
                            // field 10 for the water amount, so the fixed "00000000" here and the
                            // "-1.00000" below yield -1.
                            sDevliveyData = sDevliveyData + "|" +
                                                 CheckIsNull(objstDelivery[iTankCnt, iCnt].stStartInventory.sGrossVol) + "|" +
                                                 CheckIsNull(objstDelivery[iTankCnt, iCnt].stStartInventory.sNetVol) + "|" +
                                                 "0".PadLeft(8, '0') + "|" +
                                                 CheckIsNull(objstDelivery[iTankCnt, iCnt].stStartInventory.sTemperature);
                            // Heights are gathered separately so that they land last, as fields 12
                            // and 13.
                            sHeight = CheckIsNull(objstDelivery[iTankCnt, iCnt].stStartInventory.sHeight);

                            sDevliveyData = sDevliveyData + "|" +
                                                    CheckIsNull(objstDelivery[iTankCnt, iCnt].stEndInventory.sGrossVol) + "|" +
                                                    CheckIsNull(objstDelivery[iTankCnt, iCnt].stEndInventory.sNetVol) + "|" +
                                                    "-1.00000" + "|" +
                                                    CheckIsNull(objstDelivery[iTankCnt, iCnt].stEndInventory.sTemperature);

                            sHeight = sHeight + "|" + CheckIsNull(objstDelivery[iTankCnt, iCnt].stEndInventory.sHeight);

                            sDevliveyData = sDevliveyData + "|" + sHeight;

                            // A false result, whether from a 101 return or from a record
                            // SaveDeliveryTrans skips, is counted as a duplicate.
                            if (SaveDeliveryTrans(sDevliveyData))
                            {
                                iSavedDeliveries = iSavedDeliveries + 1;
                            }
                            else
                            {
                                iDuplicateDeliveries = iDuplicateDeliveries + 1;
                            }

                            objConsoleMessage.PrintATGPollMessage(sDevliveyData);
                        }                       
                    }
                }

                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");

                // Only delivery counts are reported; the inventory count is passed as zero.
                SaveATGPollSummary(0, iSavedDeliveries, iDuplicateDeliveries, sSiteId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Left-pads to eight characters with zeros, e.g. "123.4" gives "000123.4", and turns null
        /// into "00000000"; longer values pass through unchanged.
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
            catch
            {
                throw;
            }
           
        }

        private string FormatDate(string sDate)
        {
            try
            {
                sDate = sDate.Trim();

                sDate = sDate.Substring(4, 2) +
                        sDate.Substring(0, 4) +
                        sDate.Substring(6);
                return sDate;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Scans the tank's ten slots in order for a start time whose characters 2 to 9 equal sIn,
        /// and returns that slot number plus one, or -1 if none matches. Every slot reached before
        /// a match must hold a start time, since a null one makes Substring throw.
        /// </summary>
        private int FindTime(int iTank, ref string sIn)
        {
            try
            {
                int i;
                int iIndex = -1;

                for (i = 0; i < 10; i++)
                {
                    if (objstDelivery[iTank - 1, i].stStartInventory.sDateTime.Substring(2, 8).Equals(sIn))
                    {
                        // Returning the two leading characters through ref lets
                        // ParseDelivery2For1500 rebuild a full end time.
                        sIn = objstDelivery[iTank - 1, i].stStartInventory.sDateTime.Substring(0, 2);
                        iIndex = i + 1;
                        break;
                    }
                }

                return iIndex;
            }
            catch
            {
                throw;
            }            
        }

        /// <summary>
        /// Reads text-layout deliveries after a 17-character header, in blocks of a two-character
        /// code (which SaveDeliveryTrans reads as the tank), one skipped character, a two-digit
        /// count and that many records. Each record holds two 10-character times, a two-hex-digit
        /// count n and n 8-hex-digit values converted by ConvertHexToSingle; "-1.00000" is then
        /// appended. Example with n = 3: k moves 6, 16, 26, 28, then through three values to 52, so
        /// the next record starts at k = 52.
        /// </summary>
        public void ParseDelivery(string strIn, string sSiteId)
        {
            try
            {
                int iDuplicateDeliveries = 0;
                int iSavedDeliveries = 0;
                
                string stringCode;
                string AckMess = string.Empty;
                int i, j, loop, iNoOfData;
                int k = 6;
                int iNozzleFlag = 0;
                
                strIn = strIn.Substring(17);                
                AckMess = "";
                
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
               
                while (strIn.Length > 7)
                {
                    stringCode = strIn.Substring(0, 2);                    
                    // The count sits at positions 3 and 4, so k starts at 6, just past it in
                    // 1-based terms.
                    iNoOfData = Convert.ToInt32(strIn.Substring(3, 2));
                    k = 6;

                    for (i = 1; i <= iNoOfData; i++)
                    {
                        AckMess = AckMess + sSiteId + "|" + stringCode;

                        for (j = 1; j <= 13; j++)
                        {
                            // iNozzleFlag is set at j = 3 before any of these fields is reached,
                            // so each record's value count comes from that record itself.
                            if (j >= 4 && j <= (iNozzleFlag + 3))
                            {
                                AckMess = AckMess + "|" + ATGGeneral.ConvertHexToSingle(strIn.Substring(k - 1, 8), 8);

                                k = k + 8;
                                continue;
                            }

                            if (j == 1 || j == 2)
                            {
                                AckMess = AckMess + "|" + strIn.Substring(k - 1, 10);

                                k = k + 10;
                                continue;
                            }

                            if (j == 3)
                            {
                                iNozzleFlag = int.Parse(strIn.Substring(k - 1, 2), System.Globalization.NumberStyles.HexNumber);

                                k = k + 2;
                                continue;
                            }

                            // Reached only at j = n + 4 when n is below 10; with n of 10 or more,
                            // the loop ends at 13 without appending this.
                            AckMess = AckMess + "|" + "-1.00000";
                            
                            break;                            
                        }

                        if (SaveDeliveryTrans(AckMess))
                        {
                            iSavedDeliveries = iSavedDeliveries + 1;
                        }
                        else
                        {
                            iDuplicateDeliveries = iDuplicateDeliveries + 1;
                        }
                        
                        objConsoleMessage.PrintATGPollMessage(AckMess);

                        AckMess = "";
                    }

                    // k - 1 is the length of everything read in this block, so the next block
                    // begins at index 0.
                    strIn = strIn.Substring(k - 1);
                }

                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");

                SaveATGPollSummary(0, iSavedDeliveries, iDuplicateDeliveries, sSiteId);
            }
            catch
            {
                throw;
            }
        }
       
        /// <summary>
        /// Records one poll's counts; every caller in this class passes zero inventory records.
        /// </summary>
        private void SaveATGPollSummary (int iNoofInventory, int iNoofDeliveries, int iNoofDuplicateDeliveries, string sSiteID)
        {
            try
            {
                SqlParameter[] sqlParam = 
				{
					new SqlParameter("@iInventoryRecs", iNoofInventory),
					new SqlParameter("@iDeliveryRecs", iNoofDeliveries),
					new SqlParameter("@iDeliveryDups", iNoofDuplicateDeliveries),
                    new SqlParameter("@vSiteID", sSiteID)
				};

                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveATGPollSummary", sqlParam);   
            }
            catch(Exception)
            {
                throw;
            }
        }
    
        /// <summary>
        /// Works like ParseDelivery, but the count sits at positions 2 and 3, k starts at 5, and
        /// "-1.00000" is appended for each j from n + 4 to 14. So for n up to 11, each record
        /// yields eleven values after the two times, filling the fields that SaveDeliveryTrans
        /// reads up to index 10.
        /// </summary>
        public void ParseReconcileDelivery(string strIn, string sSiteId)
        {
            try
            {
                int iDuplicateDeliveries = 0;
                int iSavedDeliveries = 0;

                string stringCode = string.Empty;
                string AckMess = string.Empty;
                int i, j, loop, iNoOfData;
                int k = 5;
                int iNozzleFlag = 0;

                string sTimeStamp = strIn.Substring(7, 10);
                strIn = strIn.Substring(17);

                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");

                while (strIn.Length > 7)
                {
                    stringCode = strIn.Substring(0, 2);
                    iNoOfData = Convert.ToInt32(strIn.Substring(2, 2));
                    k = 5;

                    for (i = 1; i <= iNoOfData; i++)
                    {
                        AckMess = AckMess + sSiteId + "|" + stringCode;

                        // The loop has no bound in its header; the j >= 15 check below ends it,
                        // and with n above 11 it stops at the first position after the values.
                        for (j = 1; ; j++)
                        {
                            if (j >= 4 && j <= (iNozzleFlag + 3))
                            {
                                AckMess = AckMess + "|" + ATGGeneral.ConvertHexToSingle(strIn.Substring(k - 1, 8), 8);

                                k = k + 8;
                                continue;
                            }

                            if (j == 1 || j == 2)
                            {
                                AckMess = AckMess + "|" + strIn.Substring(k - 1, 10);

                                k = k + 10;
                                continue;
                            }

                            if (j == 3)
                            {
                                iNozzleFlag = int.Parse(strIn.Substring(k - 1, 2), System.Globalization.NumberStyles.HexNumber);

                                k = k + 2;
                                continue;
                            }
                            else
                            {
                                if (j >= 15)
                                {
                                    break;
                                }
                                AckMess = AckMess + "|" + "-1.00000";
                            }
                        }

                        if (SaveDeliveryTrans(AckMess))
                        {
                            iSavedDeliveries = iSavedDeliveries + 1;
                        }
                        else
                        {
                            iDuplicateDeliveries = iDuplicateDeliveries + 1;                            
                        }

                        objConsoleMessage.PrintATGPollMessage(AckMess);

                        AckMess = "";
                    }

                    strIn = strIn.Substring(k - 1);
                }

                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
            
                SaveATGPollSummary(0, iSavedDeliveries, iDuplicateDeliveries, sSiteId);
            }            
            catch
            {
                throw;                
            }
        }

        public void SaveReconcileDeliveryTrans(string sTransData)
        {
            //no implementation
        }

        /// <summary>
        /// Splits a pipe-delimited record: field 0 is the site, 1 the tank, 2 the start time and 3
        /// the end time. Fields 8 minus 4, 9 minus 5 and 10 minus 6 give the delivered gross, net
        /// and water amounts, rounded to three decimals, so at least eleven fields are needed.
        /// Returns true only when the stored procedure runs and does not return 101. A record with
        /// tank -1, or with an end time on or before 1900-01-01, is not sent and returns false.
        /// </summary>
        public bool SaveDeliveryTrans(string sTransData)
        {
            bool isSaved = false;

            try
            {
                DateTime date1;
                DateTime date2;

                DateTime dtMidnight = Convert.ToDateTime("01/01/1900");
                string[] arr = sTransData.Split('|');

                // Changes the culture of the calling thread, not just of this call, so later date
                // and number parsing on that thread also uses M/dd/yyyy with "/".
                System.Globalization.CultureInfo cultureInfo =
                (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                cultureInfo.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                cultureInfo.DateTimeFormat.DateSeparator = "/";

                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
              
                // Times without "/" are taken as YYMMDDhhmm and rebuilt as MM/DD/YY hh:mm, e.g.
                // "2403151230" gives "03/15/24 12:30"; times with "/" are parsed as written.
                if (!arr[2].Contains("/"))
                {
                    string date = arr[2].Substring(2, 2) + "/" +
                              arr[2].Substring(4, 2) + "/" +
                              arr[2].Substring(0, 2) + " " +
                              arr[2].Substring(6, 2) + ":" +
                              arr[2].Substring(8, 2);

                    date1 = Convert.ToDateTime(date);
                }
                else
                {
                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                    date1 = Convert.ToDateTime(arr[2]);

                }

                if (!arr[3].Contains("/"))
                {
                    string date = arr[3].Substring(2, 2) + "/" +
                              arr[3].Substring(4, 2) + "/" +
                              arr[3].Substring(0, 2) + " " +
                              arr[3].Substring(6, 2) + ":" +
                              arr[3].Substring(8, 2);

                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                    date2 = Convert.ToDateTime(date);

                }
                else
                {
                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                    date2 = Convert.ToDateTime(arr[3]);
                }

                // An end time that is not after 1900-01-01 sends nothing.
                if (date2 > dtMidnight)
                {
                    Convert.ToInt32(arr[1]);

                    if (Convert.ToInt32(arr[1]) != -1)
                    {
                        // Example: end gross "1500.25" and start gross "1000.1" give 500.15.
                        double fDelivered = Math.Round(Convert.ToDouble(arr[8]) - Convert.ToDouble(arr[4]), 3);
                        double fDeliveredNet = Math.Round(Convert.ToDouble(arr[9]) - Convert.ToDouble(arr[5]), 3);
                        double fDeliveredWater = Math.Round(Convert.ToDouble(arr[10]) - Convert.ToDouble(arr[6]), 3);

                        SqlParameter[] sqlParam = 
                        {
                            new SqlParameter("@vSiteId",arr[0]),
                            new SqlParameter("@vTankId", Convert.ToInt32(arr[1]).ToString()),
                            new SqlParameter("@dStartTime", date1),
                            new SqlParameter("@dDeliveryDate", date2),
                            new SqlParameter("@fDelivered", Convert.ToDouble(fDelivered)),
                            new SqlParameter("@fDeliveredNet", Convert.ToDouble(fDeliveredNet)),
                            new SqlParameter("@fDeliveredWater", Convert.ToDouble(fDeliveredWater)),
                            new SqlParameter("@vUserName", string.Empty),
                            new SqlParameter("@dDeliveryTime", date2),
                            new SqlParameter("@ReturnVal", SqlDbType.Int)
                        };

                        // The stored procedure's return value arrives in the tenth parameter; 101
                        // maps to false, which callers count as a duplicate.
                        sqlParam[9].Direction = ParameterDirection.ReturnValue;

                        SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveATGDeliveryTransForServiceEngine", sqlParam);

                        int retVal = Convert.ToInt32(sqlParam[9].Value);

                        if (retVal == 101)
                        {
                            isSaved = false;
                        }
                        else
                        {
                            isSaved = true;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return isSaved;
        }
    }
}
