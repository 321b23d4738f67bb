/*
 * Holds constants and one helper shared by the gauge parsers: ConvertHexToSingle turns eight hex
 * digits into a float written as text, which ATGDelivery uses for delivery values.
 */
using System;
using DataBaseLayer;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Threading;
using System.ServiceProcess;


namespace ServiceEngine
{
    static class ATGGeneral
    {
        /// <summary>
        /// Same text that the delivery parsers append literally for absent values.
        /// </summary>
        public const string MISSING_FIELD = "-1.00000";
        public const string ERROR_STRING = "???";
        public const string CrLf = "\r\n";

        public const string INVENTORY = "INVENTORY";
        public const string DELIVERY = "DELIVERY";
        public const string ALARMS = "ALARMS";
        public const string RECONCILED = "RECONCILED";
        public const string ALARMHISTORY = "ALARMSHISTORY";        

        /// <summary>
        /// START_STRING and END_STRING are single control characters with codes 1 and 3.
        /// </summary>
        public static string START_STRING
        {
            get
            {
                return Convert.ToChar(1).ToString();
            }
        }

        public static string END_STRING
        {
            get
            {
                return Convert.ToChar(3).ToString();
            }
        }

        /// <summary>
        /// Reads the hex text most-significant byte first and reverses the bytes for BitConverter
        /// on a little-endian machine. It then formats the float so it contains a dot, right-padded
        /// with zeros to iFormatLength. Example: "3F800000" is 1, giving "1." and then "1.000000".
        /// </summary>
        public static string ConvertHexToSingle(string hexVal, int iFormatLength)
        {
            System.Globalization.CultureInfo currentCulture;
            
            try
            {
                currentCulture = new System.Globalization.CultureInfo("en-US");
                // Sets en-US on the calling thread and leaves it set, so the dot is the decimal
                // separator here and in later parsing on that thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;

                int i = 0;
                int j = 0;
                byte[] bytes = new byte[4];
                // Eight question marks are read as zero.
                hexVal = hexVal.Equals("????????") ? "00000000" : hexVal;
                i = 0;

                for (i = 0; i <= hexVal.Length - 1; i = i + 2)
                {
                    bytes[j] = byte.Parse(hexVal[i].ToString() + hexVal[i + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    j++;
                }

                Array.Reverse(bytes);
                BitConverter.ToSingle(bytes, 0);

                string sValue = BitConverter.ToSingle(bytes, 0).ToString();

                // Values printed in exponent form, such as 1E-05, contain no dot and become
                // "1E-05." before padding.
                if (!sValue.Contains("."))
                {
                    sValue = sValue + ".";
                }

                string sHexValue = Convert.ToString(sValue).PadRight(iFormatLength, '0');

                return sHexValue;
            }
            catch (Exception e)
            {
                // Any failure, including non-hex characters or input of odd length or longer than
                // eight characters, is rethrown as a FormatException with the cause inside.
                throw new FormatException("The supplied hex value is either empty or in an incorrect format", e);
            }
        }

    }
}
