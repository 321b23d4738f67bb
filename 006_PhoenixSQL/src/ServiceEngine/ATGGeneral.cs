/*
 * Holds fixed strings shared by the ATG service code and converts a hex text of four bytes into a
 * fixed-width decimal string. The conversion reverses the parsed bytes before reading them as a
 * 32-bit float. It also sets the calling thread's culture to en-US, so the formatted text always
 * uses "." as the decimal separator. It returns null after logging any error.
 */
using System;
using System.Threading;
using DataBaseLayer;
using PhoenixObjects;

namespace ServiceEngine
{
    static class ATGGeneral
    {
        public const string MISSING_FIELD="-1.00000";
        public const string ERROR_STRING="???";
        public static string START_STRING
        {
            // A new one-character string holding code 0x01 is built on every read.
            get { return Convert.ToChar(0x01).ToString(); }
        }
        public static string END_STRING
        {
            get { return Convert.ToChar(0x03).ToString(); }
        }
        public const string CrLf="\r\n";
        public const string INVENTORY="INVENTORY";
        public const string DELIVERY="DELIVERY";
        public const string ALARMS="ALARMS";
        public const string RECONCILED="RECONCILED";
        public const string ALARMHISTORY="ALARMSHISTORY";

        public static string ConvertHexToSingle(string hexVal, int iFormatLength)
        {
            try
            {
                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = enUS;
                
                int i = 0, c = 0;
                byte[] bytes = new byte[4];
                // An all-"?" field is read as zero bytes, giving "0." padded.
                hexVal = hexVal.Equals("????????") ? "00000000" : hexVal;
                
                // Pairs of characters fill bytes[0..3]. An odd length or more than eight
                // characters throws inside the loop, so the method returns null.
                for (i = 0; i <= hexVal.Length - 1; i = i + 2)
                {
                    //Grab 2 characters at a time
                    bytes[c] = byte.Parse(hexVal[i].ToString() + hexVal[i + 1], System.Globalization.NumberStyles.HexNumber);
                    c++;
                }
                // On a little-endian machine, "3F800000" becomes bytes 00 00 80 3F, which read as
                // 1.0. That gives "1", then "1.", then "1.000000" for a length of 8.
                Array.Reverse(bytes);
                BitConverter.ToSingle(bytes, 0);
                string sSingle=BitConverter.ToSingle(bytes, 0).ToString();

                //Fix-length for output string
                if(!sSingle.Contains("."))
                    sSingle+=".";
                // PadRight only lengthens the string. Longer results are not cut to iFormatLength.
                string tmp =Convert.ToString(sSingle).PadRight(iFormatLength, '0');
                return tmp;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConvertHexToSingle()", Common.PhoenixConstants.SERVICE);
                return null;
            }

        }

    }
}
