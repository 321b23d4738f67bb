/*
 * Parses alarm replies read from a tank gauge and saves one database row per alarm event through
 * the stp_SaveAlarmDetails stored procedure. Two kinds of reply are handled. The first is
 * fixed-width text behind a 17-character header, whose events go straight to SaveAlarmDetails. The
 * second is the 1500 layouts, where each event is first loaded into the shared objstEventData
 * field and then written by WriteAlarmHistoryFor1500 or WriteCurrentAlarmFor1500. Those write
 * methods read that field, so its three assignments must come before every write call. Alarm codes
 * from the 1500 layouts are turned into two-character types by DecipherAlarmCode before saving.
 */
using System;
using System.Data;
using DataBaseLayer;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.ServiceProcess;

namespace ServiceEngine
{
    class ATGAlarms
    {
        /// <summary>
        /// Receives the banner lines printed by the parse methods and, through SaveAlarmDetails,
        /// each raw text-layout event string.
        /// </summary>
        ConsoleMessage objConsoleMessage = new ConsoleMessage();

        /// <summary>
        /// Reads blocks of a two-character code, a two-digit event count and that many 14-character
        /// events, and saves each event with the block's code as its tank id. Example: after the
        /// header, "0502" followed by 28 characters saves two events under "05", k ends at 29, and
        /// Substring(28) moves on to the next block. Reading stops once seven or fewer characters
        /// remain, and that tail is left unread.
        /// </summary>
        public void ParseTLMAlarmHistory(string strIn, string sSiteId)
        {
            try
            {
                string sAlarmCode = string.Empty;
                string sAlarmData = string.Empty;
              
                // The first 17 characters are a header that this method discards.
                strIn = strIn.Substring(17);
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
              
                while (strIn.Length > 7)
                {
                    sAlarmCode = strIn.Substring(0, 2);
                    // A non-numeric count makes Convert.ToInt32 throw a FormatException, which
                    // reaches the caller unchanged through the rethrow below.
                    int iEventCount = Convert.ToInt32(strIn.Substring(2, 2));

                    strIn = strIn.Substring(4);

                    // k is a 1-based offset into the block, so each read uses k - 1.
                    int k = 1;
                    for (int i = 1; i <= iEventCount; i++)
                    {
                        sAlarmData = strIn.Substring(k - 1, 14);
                        SaveAlarmDetails(sAlarmData, sSiteId, sAlarmCode);                        

                        k = k + 14;
                    }

                    // Drops exactly the events consumed, which leaves the next block's code at
                    // position 0.
                    strIn = strIn.Substring(k - 1);
                }
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Steps through 20-character records after the 17-character header until seven or fewer
        /// characters remain; the characters at indexes 2 and 3 of each record are left out of
        /// sAlarmData.
        /// </summary>
        public void ParseAlarmHistory(string strIn, string sSiteId)
        {
            try
            {
                strIn = strIn.Substring(17);

                while (strIn.Length > 7)
                {
                    string sAlarmData = strIn.Substring(0, 2) + strIn.Substring(4, 16);
                    strIn = strIn.Substring(20);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works like ParseTLMAlarmHistory, but each event is only two characters and the timestamp
        /// comes once, from header characters 7 to 16, and is put in front of every event. Example:
        /// header timestamp "2403151230" and event "07" give "240315123007", which SaveAlarmDetails
        /// splits into time "2403151230" and type "07".
        /// </summary>
        public void ParseCurrentAlarms(string strIn, string sSiteId)
        {
            try
            {
                string sAlarmCode = string.Empty;
                string sAlarmData = string.Empty;

                // Must be read before the header is cut off on the next line.
                string sTimeStamp = strIn.Substring(7, 10);                
                strIn = strIn.Substring(17);
               
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
               
                while (strIn.Length > 7)
                {
                    sAlarmCode = strIn.Substring(0, 2);
                    int iEventCount = Convert.ToInt32(strIn.Substring(2, 2));

                    strIn = strIn.Substring(4);

                    int k = 1;

                    for (int i = 1; i <= iEventCount; i++)
                    {
                        sAlarmData = sTimeStamp + strIn.Substring(k - 1, 2);
                        SaveAlarmDetails(sAlarmData, sSiteId, sAlarmCode);

                        // Events are two characters wide here, against 14 in ParseTLMAlarmHistory.
                        k = k + 2;
                    }

                    strIn = strIn.Substring(k - 1);
                }
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
            }
            catch
            {
                throw;
            }
        }

        public void SaveAlarmDetails(string sAlarmData, string sSiteId, string sTankId)
        {
            try
            {
                objConsoleMessage.PrintATGPollMessage(sAlarmData);

                // Reorders the characters to MM/DD/YY hh:mm, e.g. "2403151230" becomes "03/15/24
                // 12:30".
                string date = sAlarmData.Substring(2, 2) + "/" +
                              sAlarmData.Substring(4, 2) + "/" +
                              sAlarmData.Substring(0, 2) + " " +
                              sAlarmData.Substring(6, 2) + ":" +
                              sAlarmData.Substring(8, 2);

                // Convert.ToDateTime parses with the current thread culture; a culture that reads
                // the day first would read "03/15/24" differently or throw.
                DateTime dtAlarmTime = Convert.ToDateTime(date);

                string sAlarmType = sAlarmData.Substring(10);

                SqlParameter[] sqlParam = 
                {
                    new SqlParameter("@vSiteId", sSiteId),
                    new SqlParameter("@vTankId", sTankId),
                    new SqlParameter("@dAlarmTime", dtAlarmTime),
                    new SqlParameter("@vAlarmType", sAlarmType)
                };

                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", sqlParam);      
            }
            catch
            {
                throw;
            }
        }     

        /// <summary>
        /// Drops seven leading and five trailing characters and reads a three-digit event count. It
        /// then takes one 18-character event per count: character 1 is the tank, characters 2 to 5
        /// are the event code and characters 6 to 17 are the date. Each event is loaded into
        /// objstEventData and written before the next one replaces it.
        /// </summary>
        public void ParseAlarmHistoryFor1500(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Substring(7);
                sData = sData.Substring(0, sData.Length - 5);
                int iEventCount = Convert.ToInt32(sData.Substring(0, 3));
                sData = sData.Substring(3);
               
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");

                for (int iCnt = 0; iCnt < iEventCount; iCnt++)
                {
                    // FormatDate moves characters 4 and 5 to the front, e.g. "031524123045"
                    // becomes "240315123045", which is the order the write methods slice.
                    objstEventData.sDateTime = FormatDate(sData.Substring(6, 12));
                    objstEventData.sEventCode = sData.Substring(2, 4);
                    objstEventData.sTLM = sData.Substring(1, 1);

                    WriteAlarmHistoryFor1500(sSiteId);

                    // Character 0 of each event is skipped by the reads above but is consumed by
                    // this 18-character step.
                    sData = sData.Substring(18);

                }
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Drops four leading and five trailing characters, then reads 99-character blocks: a
        /// three-character header whose first digit is the tank, followed by eight 12-character
        /// date slots, one per alarm type in GetAlarmType order. A slot of twelve X characters is
        /// skipped; any other slot is saved with its slot's alarm type.
        /// </summary>
        public void ParseCurrentAlarmFor1500(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);

                while (sData.Length >= 99)
                {                    
                    // Only the first header character is read as the tank, so the tank is a single
                    // digit; the other two header characters are skipped by the next line.
                    int iTankCnt = Convert.ToInt32(sData.Substring(0, 1));
                    sData = sData.Substring(3);

                    // The slot index 0 to 7 picks the alarm type, e.g. slot 2 saves as HIPR.
                    for (int iCnt = 0; iCnt <= 7; iCnt++)
                    {
                        if (sData.Substring(0, 12) != "XXXXXXXXXXXX")
                        {
                            objstEventData.sDateTime = FormatDate(sData.Substring(0, 12));
                            objstEventData.sEventCode = GetAlarmType(iCnt);
                            objstEventData.sTLM = iTankCnt.ToString();

                            WriteCurrentAlarmFor1500(sSiteId);         
                        }

                        sData = sData.Substring(12);                        
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the event held in objstEventData to the minute, so characters 10 and 11 of its
        /// date are not used. The tank is padded to two characters, e.g. "3" becomes "03", and the
        /// four-character code is translated by DecipherAlarmCode.
        /// </summary>
        private void WriteCurrentAlarmFor1500(string sSiteId)
        {
            try
            {
                string date = objstEventData.sDateTime.Substring(2, 2) + "/" +
                              objstEventData.sDateTime.Substring(4, 2) + "/" +
                              objstEventData.sDateTime.Substring(0, 2) + " " +
                              objstEventData.sDateTime.Substring(6, 2) + ":" +
                              objstEventData.sDateTime.Substring(8, 2);

                DateTime dtAlarmTime = Convert.ToDateTime(date);

                SqlParameter[] sqlParam = 
                {
                    new SqlParameter("@vSiteId", sSiteId),
                    new SqlParameter("@vTankId", objstEventData.sTLM.PadLeft(2,'0')),
                    new SqlParameter("@dAlarmTime", dtAlarmTime),
                    new SqlParameter("@vAlarmType", DecipherAlarmCode(objstEventData.sEventCode))
                };

                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", sqlParam);   
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Works like WriteCurrentAlarmFor1500 but keeps the seconds, e.g. "240315123045" becomes
        /// "03/15/24 12:30:45".
        /// </summary>
        private void WriteAlarmHistoryFor1500(string sSiteId)
        {
            try
            {
                string date = objstEventData.sDateTime.Substring(2, 2) + "/" +
                              objstEventData.sDateTime.Substring(4, 2) + "/" +
                              objstEventData.sDateTime.Substring(0, 2) + " " +
                              objstEventData.sDateTime.Substring(6, 2) + ":" +
                              objstEventData.sDateTime.Substring(8, 2) + ":" +
                              objstEventData.sDateTime.Substring(10, 2);

                DateTime dtAlarmTime = Convert.ToDateTime(date);

                SqlParameter[] sqlParam = 
                {
                    new SqlParameter("@vSiteId", sSiteId),
                    new SqlParameter("@vTankId", objstEventData.sTLM.PadLeft(2,'0')),
                    new SqlParameter("@dAlarmTime", dtAlarmTime),
                    new SqlParameter("@vAlarmType", DecipherAlarmCode(objstEventData.sEventCode))
                };

                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", sqlParam);   
            }
            catch
            {
                throw;
            }
        }
  
        /// <summary>
        /// Maps a four-character alarm code to the two-character type stored in the database. A
        /// code starting with TR returns its two digits only when they are above 50: "TR55" gives
        /// "55" but "TR12" gives an empty string, and non-digits after TR throw. Unmatched codes
        /// give "XX". Each code GetAlarmType can return has its own case here.
        /// </summary>
        private string DecipherAlarmCode(string sIn)
        {
            try
            {
                string sRet = string.Empty;

                //Tank Reconcilation Alarm.
                if (sIn.Substring(0, 2).Equals("TR"))
                {
                    if (Convert.ToInt32(sIn.Substring(2, 2)) > 50)
                    {
                        sRet = sIn.Substring(2, 2);
                    }
                }
                else
                {
                    switch (sIn)
                    {
                        case "HIPR"://High Product Alarm
                            sRet = "07";
                            break;

                        case "LOPR"://Low Product Alarm
                            sRet = "05";
                            break;

                        case "HIWT"://High Water Alarm
                            sRet = "03";
                            break;

                        case "THFT"://Theft Alarm
                            sRet = "06";
                            break;

                        case "LK.1"://Liquid Sensor or Hydrostatic Sensor Alarm
                            sRet = "33";
                            break;

                        case "LK.2"://Liquid Sensor or Hydrostatic Sensor Alarm
                            sRet = "33";
                            break;

                        case ".1RQ"://Overfill Prevention RQ Alarm
                            sRet = "34";
                            break;

                        case ".2RQ"://Overfill Prevention RQ Alarm
                            sRet = "34";
                            break;

                        case "WATP"://Water Sensor Alarm
                            sRet = "10";
                            break;

                        case "ORPR"://Overfill Prevention Alarm
                            sRet = "11";
                            break;

                        case "OVFL"://Overfill Alarm
                            sRet = "04";
                            break;

                        case "RECW"://Delivery Needed
                            sRet = "25";
                            break;

                        case "RECA"://Delivery Needed
                            sRet = "26";
                            break;

                        case "SULW"://Sudden Loss
                            sRet = "30";
                            break;

                        case "SULA"://Sudden Loss
                            sRet = "31";
                            break;

                        default:
                            sRet = "XX";
                            break;
                    }
                }
               
                return sRet;
            }
            catch
            {
                throw;
            }
        }      

        /// <summary>
        /// Trims the date, then moves characters 4 and 5 to the front; at least six characters must
        /// remain after trimming or Substring throws.
        /// </summary>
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
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only indexes 0 to 7 have types, matching the eight slots read by
        /// ParseCurrentAlarmFor1500; any other index gives an empty string.
        /// </summary>
        private string GetAlarmType(int iAlarm)
        {
            try
            {
                string sRet = string.Empty;

                switch (iAlarm)
                {
                    case 0:
                        sRet = "THFT";
                        break;
                    case 1:
                        sRet = "LOPR";
                        break;
                    case 2:
                        sRet = "HIPR";
                        break;
                    case 3:
                        sRet = "HIWT";
                        break;
                    case 4:
                        sRet = "LK.1";
                        break;
                    case 5:
                        sRet = "LK.2";
                        break;
                    case 6:
                        sRet=".1RQ";
                        break;
                    case 7:
                        sRet = ".2RQ";
                        break;
                    default:
                        sRet = string.Empty;
                        break;
                }

                return sRet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Carries one 1500-layout event from parsing to writing: sTLM is sent as the tank id,
        /// sEventCode is the four-character code and sDateTime is the reordered date.
        /// </summary>
        private struct stEventData
        {
            public string sTLM;
            public string sEventCode;
            public string sDateTime;
        }
        /// <summary>
        /// One instance shared by both 1500 parse paths and both write methods, so each event
        /// overwrites the one before it.
        /// </summary>
        stEventData objstEventData = new stEventData();
    }
}
