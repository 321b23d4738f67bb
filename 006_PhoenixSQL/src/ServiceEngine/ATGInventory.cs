/*
 * Turns inventory replies polled from a tank gauge into per-tank rows and stores them.
 * ParseInventory decodes a reply of hex-encoded values. ParseInventoryFor1500 reads a fixed-width
 * text reply into the shared objstInventory slots, and WriteInventoryFor1500 then emits one row
 * per filled slot. Both paths build a pipe-joined string per tank, which SaveInventoryTrans splits
 * back into stored-procedure parameters, and then record the poll's row count through
 * SaveATGPollSummary. Each method logs an exception through ExceptionLogging and rethrows it.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Threading;
using System.Data.SqlClient;

namespace ServiceEngine
{
    class ATGInventory
    {
        string sDateTime = string.Empty;

        /// <summary>
        /// One tank's fields from a fixed-width reply, kept as trimmed text exactly as
        /// ParseInventoryFor1500 cut them.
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

        /// <summary>
        /// Sixteen slots, indexed by tank number minus one. Being a field, the array keeps its
        /// values between calls on the same instance, and WriteInventoryFor1500 writes every slot
        /// whose gross volume is set.
        /// </summary>
        stInventory[] objstInventory = new stInventory[16];

        ConsoleMessage objConsoleMessage = new ConsoleMessage();

        /// <summary>
        /// strIn is read by fixed offsets: the ten characters from offset 7 give the timestamp, and
        /// the records start at offset 17. Each record becomes 'site|tank|date time|value|...' and
        /// is stored straight away, so an error partway through leaves the earlier records saved.
        /// </summary>
        public void ParseInventory(string strIn, string sSiteId)
        {
            try
            {
                int InventoryRecs = 0;
                string sInventory = String.Empty;
                int iStartPos, ii, iNumTanks;
                string date = strIn.Substring(7, 10);
                // The ten timestamp characters are read as year, month, day, hour and minute
                // pairs: characters ABCDEFGHIJ give 'CD/EF/AB' and 'GH:IJ'.
                string InvDate = date.Substring(2, 2) + "/" + date.Substring(4, 2) + "/" + date.Substring(0, 2);
                string InvTime = date.Substring(6, 2) + ":" + date.Substring(8, 2);
                // Convert.ToDateTime parses with the current thread's culture, so the thread gets
                // a clone whose short date pattern is M/dd/yyyy. The change stays on the thread
                // after this method returns.
                CultureInfo MyCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                MyCulture.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                MyCulture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = MyCulture;
                DateTime dt = Convert.ToDateTime(InvDate + " " + InvTime);

                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");

                strIn = strIn.Substring(17);
                // Each pass consumes one record, and the loop ends once seven or fewer characters
                // remain.
                while (strIn.Length > 7)
                {
                    sInventory = sSiteId;
                    // A record's first two characters are its tank number, and characters 7-8 give
                    // iNumTanks, the count of 8-character hex values that follow from offset 9.
                    sInventory = sInventory + "|" + strIn.Substring(0, 2);
                    iNumTanks = Convert.ToInt32(strIn.Substring(7, 2));
                    iStartPos = 10;
                    sInventory = sInventory + "|" + dt.ToString();
                    // iStartPos is one-based, hence the -1 in Substring. With iNumTanks 8, the
                    // values sit at offsets 9, 17 ... 65, and the next record starts at offset 73.
                    for (ii = 1; ii <= iNumTanks; ii++)
                    {
                        // SaveInventoryTrans reads the values after the date in order as gross,
                        // net, ullage, product height, water height, temperature and water volume,
                        // so a record needs at least seven of them or the split fields run out.
                        sInventory = sInventory + "|" + ATGGeneral.ConvertHexToSingle(strIn.Substring((iStartPos - 1), 8), 8);
                        iStartPos = iStartPos + 8;
                    }

                    strIn = strIn.Substring((iStartPos - 1));

                    SaveInventoryTrans(sInventory);

                    InventoryRecs++;
                    objConsoleMessage.PrintATGPollMessage(sInventory);
                    sInventory = "";
                }

                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");

                // Both inventory parsers pass 0 for deliveries and duplicates; only the stored
                // inventory rows are counted.
                SaveATGPollSummary(InventoryRecs, 0, 0, sSiteId);

            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "ATGInventory", "ParseInventory()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// Records through stp_SaveATGPollSummary how many rows one poll of sSiteID produced.
        /// </summary>
        public void SaveATGPollSummary(Int32 iNoofInventory, Int32 iNoofDeliveries, Int32 iNoofDuplicateDeliveries, String sSiteID)
        {
            try
            {
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = new SqlParameter("@iInventoryRecs", iNoofInventory);
                sparam[1] = new SqlParameter("@iDeliveryRecs", iNoofDeliveries);
                sparam[2] = new SqlParameter("@iDeliveryDups", iNoofDuplicateDeliveries);
                sparam[3] = new SqlParameter("@vSiteID", sSiteID);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveATGPollSummary", sparam);
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "ATGInventory", "SaveATGPollSummary()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// sData loses its first four and last five characters. What remains is a run of
        /// 85-character records: one tank digit, then seven 12-character fields (height, gross,
        /// net, temperature, ullage, water, water volume), each trimmed. sDateTime is copied
        /// unchanged into every slot parsed.
        /// </summary>
        public void ParseInventoryFor1500(string sData, string sSiteId, string sDateTime)
        {
            try
            {
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);

                while (sData.Length >= 57)
                {
                    // A single digit reaches only the first nine of the 16 slots, and a later
                    // record with the same digit overwrites the earlier one.
                    int sTankNo = Convert.ToInt32(sData.Substring(0, 1));
                    objstInventory[sTankNo - 1].sDateTime = sDateTime;
                    objstInventory[sTankNo - 1].sHeight = sData.Substring(1, 12).Trim();
                    objstInventory[sTankNo - 1].sGrossVol = sData.Substring(13, 12).Trim();
                    objstInventory[sTankNo - 1].sNetVol = sData.Substring(25, 12).Trim();
                    objstInventory[sTankNo - 1].sTemperature = sData.Substring(37, 12).Trim();
                    objstInventory[sTankNo - 1].sUllage = sData.Substring(49, 12).Trim();
                    objstInventory[sTankNo - 1].sWater = sData.Substring(61, 12).Trim();
                    objstInventory[sTankNo - 1].sWaterVolume = sData.Substring(73, 12).Trim();
                    sData = sData.Substring(85);
                }

                WriteInventoryFor1500(sSiteId);
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "ATGInventory", "ParseInventoryFor1500()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// Writes one row per slot that has a gross volume, in slot order. The tank number written
        /// is the slot's, so slots 2 and 5 stay tanks 02 and 05.
        /// </summary>
        private void WriteInventoryFor1500(string sSiteId)
        {
            try
            {
                int InventoryRecs = 0;
                string sInventory = string.Empty;
                int iIndex = 1;

                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");

                foreach (stInventory objInventory in objstInventory)
                {
                    sInventory = sSiteId;

                    // Slots never filled have a null sGrossVol and produce no row.
                    if (objInventory.sGrossVol != null && objInventory.sGrossVol != string.Empty)
                    {
                        // Each value is right-padded with '0' to eight characters, so '12.5'
                        // becomes '12.50000'. The water height and water volume positions get the
                        // fixed text -1.00000.
                        sInventory = sInventory + "|" + iIndex.ToString().PadLeft(2, '0') + "|" + objInventory.sDateTime + "|" + objInventory.sGrossVol.PadRight(8, '0') + "|" + objInventory.sNetVol.PadRight(8, '0') + "|" + objInventory.sUllage.PadRight(8, '0') + "|" + objInventory.sHeight.PadRight(8, '0') + "|-1.00000|" + objInventory.sTemperature.PadRight(8, '0') + "|-1.00000";
                        SaveInventoryTrans(sInventory);
                        objConsoleMessage.PrintATGPollMessage(sInventory);
                        InventoryRecs++;
                    }
                    iIndex++;
                }

                SaveATGPollSummary(InventoryRecs, 0, 0, sSiteId);

                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "ATGInventory", "WriteInventoryFor1500()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// Splits a record built by either parser back into its fields and inserts it through
        /// stp_SaveATGInventoryTransForServiceEngine. The tank field goes through Convert.ToInt32,
        /// so '02' is sent as '2' and a non-numeric tank throws. Every value from field 3 on must
        /// parse as a double.
        /// </summary>
        public bool SaveInventoryTrans(string sTransData)
        {
            try
            {
                string[] sInvData = sTransData.Split('|');

                SqlParameter[] objParam = new SqlParameter[14];
                objParam[0] = new SqlParameter("@SiteID", (object)sInvData[0]);
                objParam[1] = new SqlParameter("@TankID", (object)Convert.ToInt32(sInvData[1]).ToString());
                // The date and time parameters both receive field 2, the whole date-time text.
                objParam[2] = new SqlParameter("@InventoryDate", (object)sInvData[2]);
                objParam[3] = new SqlParameter("@InventoryTime", (object)sInvData[2]);
                objParam[4] = new SqlParameter("@InventoryGross", (object)Convert.ToDouble(sInvData[3]));
                objParam[5] = new SqlParameter("@InventoryNet", (object)Convert.ToDouble(sInvData[4]));
                objParam[6] = new SqlParameter("@Ullage", (object)Convert.ToDouble(sInvData[5]));
                objParam[7] = new SqlParameter("@ProductHeight", (object)Convert.ToDouble(sInvData[6]));
                objParam[8] = new SqlParameter("@WaterHeight", (object)Convert.ToDouble(sInvData[7]));
                objParam[9] = new SqlParameter("@Temperature", (object)Convert.ToDouble(sInvData[8]));

                objParam[10] = new SqlParameter("@WaterVolume", (object)Convert.ToDouble(sInvData[9]));

                objParam[11] = new SqlParameter("@UseInRec", (object)1);
                objParam[12] = new SqlParameter("@vUserName", (object)"");
                objParam[13] = new SqlParameter("@vOPMode", (object)"Insert");

                int iRetValue;

                iRetValue = DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveATGInventoryTransForServiceEngine", objParam);

                // Returns true only when the call reports at least one affected row; neither
                // parser in this class looks at the result.
                if (iRetValue > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "ATGInventory", "SaveInventoryTrans()", ThreadProcess.ServiceEngine);
                throw;
            }
        }
    }
}
