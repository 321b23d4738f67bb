/*
 * Turns alarm reply strings into rows saved through the stp_SaveAlarmDetails stored procedure. The
 * generic parsers cut the reply into fixed-width records, each a ten-character yyMMddHHmm stamp
 * plus an alarm code, and pass each one to SaveAlarmDetails with its two-character group prefix as
 * the tank id. The For1500 parsers take a different path: they fill the shared objstEventData
 * field by field and then call a matching Write method, which reads that struct. All three fields
 * must therefore be set before each Write call. Errors in the public and Write methods are logged
 * and rethrown, while the small helpers log them and return null.
 */
using System;
using DataBaseLayer;
using System.Data;
using System.Data.SqlClient;

namespace ServiceEngine
{
    class ATGAlarms
    {
        // ATGAlarms Class Specific
        private struct stEventData
        {
            public string sTLM;
            public string sEventCode;
            public string sDateTime;
        }
        #region Class Declarations
        private ConsoleMessage objConsoleMessage = new ConsoleMessage();
        private stEventData objstEventData = new stEventData();
        #endregion Class Declarations

        #region Parse the ALarm History
        /// <summary>
        /// Skips a 17-character preamble, then reads groups made of a two-character id, a two-digit
        /// count and that many 14-character records (a ten-digit stamp plus a four-character code),
        /// saving each record. Example: after the preamble, "0102" followed by 28 record characters
        /// saves two alarms under id "01" and consumes 32 characters.
        /// </summary>
        public void ParseTLMAlarmHistory(string strIn, string sSiteId)
        {
            try
            {
                string strLen = string.Empty;
                string alarm = string.Empty;

                strIn = strIn.Substring(17);

                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");

                // The loop stops once seven or fewer characters remain, so a short trailing
                // remainder is ignored. A count larger than the records present makes Substring
                // throw, which is logged and rethrown.
                while (strIn.Length > 7)
                {
                    strLen = strIn.Substring(0, 2);

                    int iNum = Convert.ToInt32(strIn.Substring(2, 2));
                    strIn = strIn.Substring(4);
                    // iLen is a 1-based offset, hence the minus one in each Substring. After the
                    // loop, iLen - 1 equals 14 times the count, which is the length of the group's
                    // records.
                    int iLen = 1;

                    for (int j = 1; j <= iNum; j++)
                    {
                        alarm = strIn.Substring(iLen - 1, 14);
                        SaveAlarmDetails(alarm, sSiteId, strLen);
                        iLen = iLen + 14;
                    }
                    strIn = strIn.Substring(iLen - 1);
                }

                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "ParseTLMAlarmHistory()", 8);
                throw;
            }
        }

        /// <summary>
        /// Walks a payload with the same 17-character preamble in fixed 20-character blocks,
        /// joining the first two characters of each block with the sixteen that follow a
        /// two-character gap. A remainder of 8 to 19 characters makes Substring throw.
        /// </summary>
        public void ParseAlarmHistory(string strIn, string sSiteId)
        {
            try
            {
                strIn = strIn.Substring(17);

                while (strIn.Length > 7)
                {
                    string strAlarmData = strIn.Substring(0, 2) + strIn.Substring(4, 16);
                    strIn = strIn.Substring(20);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "ParseAlarmHistory()", 8);
                throw;
            }
        }

        /// <summary>
        /// Reads the ten-character stamp at offset 7 once, then parses groups the same way as
        /// ParseTLMAlarmHistory but with two-character codes. Each code is prefixed with that
        /// stamp, so SaveAlarmDetails sees the same stamp-plus-code layout and every alarm in the
        /// reply gets the same time.
        /// </summary>
        public void ParseCurrentAlarms(string strIn, string sSiteId)
        {
            try
            {
                string strLen = string.Empty;
                string alarm = string.Empty;

                string header = strIn.Substring(7, 10);
                strIn = strIn.Substring(17);

                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");

                while (strIn.Length > 7)
                {
                    strLen = strIn.Substring(0, 2);

                    int iNum = Convert.ToInt32(strIn.Substring(2, 2));
                    strIn = strIn.Substring(4);
                    int iLen = 1;

                    for (int j = 1; j <= iNum; j++)
                    {
                        // Example: header "2403151230" and code "05" give "240315123005".
                        alarm = header + strIn.Substring(iLen - 1, 2);
                        //Save the alarm details to the database
                        SaveAlarmDetails(alarm, sSiteId, strLen);
                        iLen = iLen + 2;
                    }
                    strIn = strIn.Substring(iLen - 1);
                }
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "ParseCurrentAlarms()", 8);
                throw;
            }
        }

        /// <summary>
        /// Expects a yyMMddHHmm stamp in the first ten characters and treats everything after it as
        /// the alarm type. Records shorter than ten characters throw here.
        /// </summary>
        public void SaveAlarmDetails(string sAlarmData, string sSiteId, string sTankId)
        {
            try
            {
                objConsoleMessage.PrintATGPollMessage(sAlarmData);

                // Reorders the stamp to MM/dd/yy HH:mm, e.g. "2403151230" becomes "03/15/24
                // 12:30", which Convert.ToDateTime then parses under the current culture.
                string sDateTime = sAlarmData.Substring(2, 2) + "/" + sAlarmData.Substring(4, 2) +
                    "/" + sAlarmData.Substring(0, 2) + " " + sAlarmData.Substring(6, 2) + ":" +
                    sAlarmData.Substring(8, 2);

                DateTime dt = Convert.ToDateTime(sDateTime);

                // Substring(10) keeps the rest at any length, so four-character history codes and
                // two-character current codes both pass through unchanged.
                string sAlarmType = sAlarmData.Substring(10);

                SqlParameter[] arParams = new SqlParameter[4];
                arParams[0] = new SqlParameter("@vSiteId", sSiteId);
                // The group prefix chosen by the calling parser is stored as the tank id.
                arParams[1] = new SqlParameter("@vTankId", sTankId);
                arParams[2] = new SqlParameter("@dAlarmTime", dt);
                arParams[3] = new SqlParameter("@vAlarmType", sAlarmType);


                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", arParams);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "SaveAlarmDetails()", 8);
                throw;
            }
        }

        /// <summary>
        /// Strips a 7-character head and a 5-character tail, reads a three-digit record count, then
        /// reads 18-character records. In each record, character 1 is the TLM digit, characters 2
        /// to 5 are the event code and characters 6 to 17 are a date that FormatDate reorders.
        /// </summary>
        public void ParseAlarmHistoryFor1500(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Substring(7);
                sData = sData.Substring(0, sData.Length - 5);
                int iAlarmCount = Convert.ToInt32(sData.Substring(0, 3));
                sData = sData.Substring(3);

                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");

                // The fields must be set before WriteAlarmHistoryFor1500, which reads them from
                // objstEventData. A count above the records present makes Substring throw.
                for (int i = 0; i < iAlarmCount; i++)
                {
                    objstEventData.sDateTime = FormatDate(sData.Substring(6, 12));
                    objstEventData.sEventCode = sData.Substring(2, 4);
                    objstEventData.sTLM = sData.Substring(1, 1);

                    WriteAlarmHistoryFor1500(sSiteId);
                    sData = sData.Substring(18);
                }
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "ParseAlarmHistoryFor1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// Removes a 4-character head and a 5-character tail, then reads 99-character blocks. Each
        /// block is a TLM digit and two more characters, followed by eight 12-character date slots,
        /// one per alarm kind in GetAlarmType order.
        /// </summary>
        public void ParseCurrentAlarmFor1500(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Substring(4);
                sData = sData.Substring(0, sData.Length - 5);
                while (sData.Length >= 99)
                {
                    int iTLM = Convert.ToInt32(sData.Substring(0, 1));
                    sData = sData.Substring(3);
                    for (int i = 0; i <= 7; i++)
                    {
                        // A slot of twelve X characters means that alarm is not set and is
                        // skipped. Every slot, set or not, still advances the string by 12,
                        // keeping the index i aligned with GetAlarmType.
                        if (sData.Substring(0, 12) != "XXXXXXXXXXXX")
                        {
                            objstEventData.sDateTime = FormatDate(sData.Substring(0, 12));
                            objstEventData.sEventCode = GetAlarmType(i);
                            objstEventData.sTLM = iTLM.ToString();

                            WriteCurrentAlarmFor1500(sSiteId);
                        }
                        sData = sData.Substring(12);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "ParseCurrentAlarmFor1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// Builds an MM/dd/yy HH:mm time from the reordered date and drops the seconds that the
        /// history writer keeps. The four-character event code is mapped through DecipherAlarmCode.
        /// </summary>
        private void WriteCurrentAlarmFor1500(string sSiteId)
        {
            try
            {
                // A null date from a failed FormatDate makes this line throw, which is logged and
                // rethrown.
                string sDateTime = objstEventData.sDateTime.Substring(2, 2) + "/" + objstEventData.sDateTime.Substring(4, 2) +
                    "/" + objstEventData.sDateTime.Substring(0, 2) + " " + objstEventData.sDateTime.Substring(6, 2) + ":" +
                    objstEventData.sDateTime.Substring(8, 2);

                DateTime dt = Convert.ToDateTime(sDateTime);

                SqlParameter[] arParams = new SqlParameter[4];
                arParams[0] = new SqlParameter("@vSiteId", sSiteId);
                // PadLeft turns a single TLM digit such as "3" into "03", the same two-character
                // width as the ids passed to SaveAlarmDetails.
                arParams[1] = new SqlParameter("@vTankId", objstEventData.sTLM.PadLeft(2, '0'));
                arParams[2] = new SqlParameter("@dAlarmTime", dt);
                arParams[3] = new SqlParameter("@vAlarmType", DecipherAlarmCode(objstEventData.sEventCode));


                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", arParams);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "WriteCurrentAlarmFor1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// Works like WriteCurrentAlarmFor1500 but keeps seconds: "240315123045" becomes "03/15/24
        /// 12:30:45".
        /// </summary>
        private void WriteAlarmHistoryFor1500(string sSiteId)
        {
            try
            {
                string sDateTime = objstEventData.sDateTime.Substring(2, 2) + "/" + objstEventData.sDateTime.Substring(4, 2) +
                    "/" + objstEventData.sDateTime.Substring(0, 2) + " " + objstEventData.sDateTime.Substring(6, 2) + ":" +
                    objstEventData.sDateTime.Substring(8, 2) + ":" + objstEventData.sDateTime.Substring(10, 2);

                DateTime dt = Convert.ToDateTime(sDateTime);

                SqlParameter[] arParams = new SqlParameter[4];
                arParams[0] = new SqlParameter("@vSiteId", sSiteId);
                arParams[1] = new SqlParameter("@vTankId", objstEventData.sTLM.PadLeft(2, '0'));
                arParams[2] = new SqlParameter("@dAlarmTime", dt);
                arParams[3] = new SqlParameter("@vAlarmType", DecipherAlarmCode(objstEventData.sEventCode));


                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", arParams);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "WriteAlarmHistoryFor1500()", 8);
                throw;
            }
        }

        /// <summary>
        /// Maps a four-character event code to the two-digit alarm type that is saved. Codes
        /// starting with TR yield their two digits only when these are above 50, so "TR55" gives
        /// "55" and "TR12" gives an empty string. Unknown codes give "XX", and input that is too
        /// short or not numeric after TR is logged and gives null.
        /// </summary>
        private string DecipherAlarmCode(string sIn)
        {
            try
            {
                string sOut = string.Empty;

                if (sIn.Substring(0, 2).Equals("TR"))
                {
                    int iData = Convert.ToInt32(sIn.Substring(2, 2));

                    if (iData > 50)
                        sOut = sIn.Substring(2, 2);
                }
                else
                {
                    switch (sIn)
                    {
                        case "HIPR":
                            sOut = "07";
                            break;
                        case "LOPR":
                            sOut = "05";
                            break;
                        case "HIWT":
                            sOut = "03";
                            break;
                        case "THFT":
                            sOut = "06";
                            break;
                        // Both LK codes share 33 and both RQ codes share 34, so the saved type
                        // does not record which of the pair was reported.
                        case "LK.1":
                            sOut = "33";
                            break;
                        case "LK.2":
                            sOut = "33";
                            break;
                        case ".1RQ":
                            sOut = "34";
                            break;
                        case ".2RQ":
                            sOut = "34";
                            break;
                        case "WATP":
                            sOut = "10";
                            break;
                        case "ORPR":
                            sOut = "11";
                            break;
                        case "OVFL":
                            sOut = "04";
                            break;
                        case "RECW":
                            sOut = "25";
                            break;
                        case "RECA":
                            sOut = "26";
                            break;
                        case "SULW":
                            sOut = "30";
                            break;
                        case "SULA":
                            sOut = "31";
                            break;
                        default:
                            sOut = "XX";
                            break;
                    }
                }
                return sOut;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "DecipherAlarmCode()", 8);
                return null;
            }
        }

        /// <summary>
        /// Moves characters 4 and 5 of the trimmed date to the front, e.g. "031524123045" becomes
        /// "240315123045", the yy-first order that the Write methods slice. Input shorter than six
        /// characters after trimming is logged and gives null.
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
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "FormatDate()", 8);
                return null;
            }
        }

        /// <summary>
        /// Maps a slot index from ParseCurrentAlarmFor1500 to an event code, so this order must
        /// match the slot order in the reply. Indexes outside 0 to 7 give an empty string.
        /// </summary>
        private string GetAlarmType(int iAlarm)
        {
            try
            {
                string strAlarmType = string.Empty;
                switch (iAlarm)
                {
                    case 0: strAlarmType = "THFT";
                        break;
                    case 1: strAlarmType = "LOPR";
                        break;
                    case 2: strAlarmType = "HIPR";
                        break;
                    case 3: strAlarmType = "HIWT";
                        break;
                    case 4: strAlarmType = "LK.1";
                        break;
                    case 5: strAlarmType = "LK.2";
                        break;
                    case 6: strAlarmType = ".1RQ";
                        break;
                    case 7: strAlarmType = ".2RQ";
                        break;
                    default: strAlarmType = string.Empty;
                        break;
                }
                return strAlarmType;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGAlarms", "GetAlarmType()", 8);
                return null;
            }
        }

        #endregion Parse the Alarm History
    }
}
