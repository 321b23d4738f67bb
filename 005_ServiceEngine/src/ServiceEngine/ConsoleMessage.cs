using System;
using System.Text;


namespace ServiceEngine
{
    /// <summary>
    /// Provides methods to print various messages on the console window
    /// </summary>
    public class ConsoleMessage
    {       

        /// <summary>
        /// Prints connection specific messages on the console window
        /// </summary>
        public void PrintConnectionMessage(string sMessage)
        {

        }


        /// <summary>
        /// Prints polling specific messages on the console window
        /// </summary>
        public void PrintPollingMessage(string sMessage)
        {

        }


        /// <summary>
        /// Prints Card Update specific messages on the console window
        /// </summary>
        public void PrintCardUpdateMessage(string sMessage)
        {

        }


        /// <summary>
        /// Prints Card Backup specific messages on the console window
        /// </summary>
        public void PrintCardBackupMessage(string sMessage)
        {
            try
            {
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.WriteLine("\r\n" + System.DateTime.Now.ToString() + " : " + sMessage + "\r\n");
            }
            catch(Exception )
            {
                throw;
            }
                
        }


        /// <summary>
        /// Prints Card Restore specific messages on the console window
        /// </summary>
        public void PrintCardRestoreMessage(string sMessage)
        {

        }

        /// <summary>
        /// Prints Card Resend specific messages on the console window
        /// </summary>
        public void PrintCardResendMessage(string sMessage)
        {

        }

        /// <summary>
        /// Prints Site Backup specific messages on the console window
        /// </summary>
        public void PrintSiteBackupMessage(string sMessage)
        {

        }


        /// <summary>
        /// Prints Site Restore specific messages on the console window
        /// </summary>
        public void PrintSiteRestoreMessage(string sMessage)
        {

        }


        /// <summary>
        /// Prints ATG polling specific messages on the console window
        /// </summary>
        public void PrintATGPollMessage(string sMessage)
        {

        }

        #region -Print Messages in Terminal Window-

        public void PrintTerminalWindowMessage(StringBuilder sMessage)
        {

        }
        #endregion
   }
}
