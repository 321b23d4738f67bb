/*
 * Holds message texts for modem, port, socket, device, backup, gauge and report failures as public
 * string constants on one sealed class with no other members. Code elsewhere picks a message by
 * its constant name, and nothing here selects or formats one. Because these are const fields, C#
 * copies each value into every assembly that uses it at compile time, so an edited text reaches a
 * caller only after that caller is rebuilt.
 */
namespace PhoenixSQLLiteServiceEngine
{
    /// <summary>
    /// Every member is a const, which is implicitly static, so members are read through the type
    /// name, as in SEExceptions.SEerr104, without creating an instance.
    /// </summary>
    public sealed class SEExceptions
    {
        /// <summary>
        /// The numeric suffixes run without gaps from 101 to 142 across the class, even where the
        /// prefix changes spelling.
        /// </summary>
        public const string SEerr101 = "Log on failed on modem password";
        public const string SEerr102 = "Log on failed on main password";
        public const string SEerr103 = "Port has been opened already";
        public const string SEerr104 = "No response from modem";
        public const string SEerr105 = "Unable to connect";
        public const string SEerr106 = "Invalid FSC transaction header received";
        public const string SEerr107 = "Define Card/Account record";
        public const string SEerr108 = "No connection could be made because the target machine actively refused it or IP or port number is incorrect";
        public const string SEerr109 = "Timeout expired";
        public const string SEerr110 = "Connection lost or timeout expired, So disconnected from site";
        public const string SEerr111 = "Data lost while backingup. So please try again...";
        public const string SEerr112 = "Data lost while restoring. So please try again...";
        public const string SEerr113 = "FSC software version is not matching with backup file version";
        public const string SEerr114 = "Port does not exist";
        public const string SEerr115 = "Established connection failed because connected host has failed to respond";
        public const string SEerr116 = "Could not disconnect properly because socket has been colsed already";

        /// <summary>
        /// These three names use the SEErr prefix while the rest use SEerr, and C# names are case
        /// sensitive, so callers must match each spelling exactly.
        /// </summary>
        public const string SEErr117 = "Log on failed on show password";
        public const string SEErr118 = "Access to the port is denied";
        public const string SEErr119 = "Prints report error";
        public const string SEerr120 = "Request has been cancelled by the user";
        public const string SEerr121 = "Site has not been configured. Check connection info";
        public const string SEerr122 = "Unknown response received from device";
        public const string SEerr123 = "Checksum out of range";
        public const string SEerr124 = "Checksum is incorrect";
        public const string SEerr125 = "No Dialtone";
        public const string SEerr126 = "No Carrier";
        public const string SEerr127 = "No Answer";
        public const string SEerr128 = "Busy";
        public const string SEerr129 = "Error";
        public const string SEerr130 = "FSC has rejected a record, the operation has been aborted";
        public const string SEerr131 = "Waited too long for sort to finish";
        public const string SEerr132 = "The supplied hex value is either empty or in an incorrect format";
        public const string SEerr133 = "Took too long in set prompt";
        public const string SEerr134 = "Took too long to respond, so timed out";
        public const string SEerr135 = "Gauge not supported";
        public const string SEerr136 = "Unknown response from gauge";
        public const string SEerr137 = "Could not find any log file";
        
        //System related messages
        public const string SEerr138 = "Carrier is not Detected";
        public const string SEerr139 = "Number is outside of ASCII range";
        public const string SEerr140 = "No closing paren";
        public const string SEerr141 = "Could not parse pre-dial or post-dial string";
        public const string SEerr142 = "Retires exceeded to set the prompt";

        /// <summary>
        /// These two report messages carry no numeric suffix, so they sit outside the 101 to 142
        /// sequence.
        /// </summary>
        public const string ReportSuccess = "Not able to mail PDF report";
        public const string sRptPrint = "Report not able to print";        
        
    }
}
