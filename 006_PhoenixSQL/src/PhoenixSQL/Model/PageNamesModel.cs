/*
 * Supplies fixed upper-case caption text for the application's screens and sections as read-only
 * string properties. Each property returns a private field initialised with its literal. Nothing
 * in the class writes those fields afterwards, so every instance yields the same text. The class
 * has no access modifier, which makes it internal, so only code in this assembly can create it.
 */
namespace PhoenixSQL.Model
{
    class PageNamesModel
    {
        /// <summary>
        /// Each caption sits in a private field with only a getter exposed, so callers can read the
        /// text but not replace it. Changing a label means editing its literal here.
        /// </summary>
        string sites = "SITES";
        public string Sites
        {
            get { return sites; }           
        }

        string siteinfo = "SITE INFO";

        public string Siteinfo
        {
            get { return siteinfo; }
        }

        string tanks = "TANKS";

        public string Tanks
        {
            get { return tanks; }
        }

        string pumps = "PUMPS";

        public string Pumps
        {
            get { return pumps; }
        }

        string terminalwindow = "TERMINAL WINDOW";

        public string TerminalWindow
        {
            get { return terminalwindow; }
        }

        string siteutilities = "SITE UTILITIES";
        public string SiteUtilities
        {
            get { return siteutilities; }
        }

        string fuelprovider = "FUEL PROVIDER";

        public string FuelProvider
        {
            get { return fuelprovider; }
        }

        string pricing = "PRICING";

        public string Pricing
        {
            get { return pricing; }
        }

        /// <summary>
        /// The literal ends in a space, so a value appended straight after it stays separated. For
        /// example, "NO OF RECORD(S) " + 12 gives "NO OF RECORD(S) 12".
        /// </summary>
        string noofrecords = "NO OF RECORD(S) ";
         public string NoofRecords
        {
            get { return noofrecords;  }
        }

        string accounts = "ACCOUNTS";

        public string Accounts
        {
            get { return accounts; }
        }


        string accountsinfo = "ACCOUNT INFO";
        public string AccountsInfo
        {
            get { return accountsinfo; }
        }

        string delaccounts = "DELETED ACCOUNTS";

        public string DelAccounts
        {
            get { return delaccounts; }
        }

        string cards = "CARDS";

        public string Cards
        {
            get { return cards;}
        }

        string cardsinfo = "CARD INFO";

        public string CardsInfo
        {
            get { return cardsinfo; }
        }

        /// <summary>
        /// The caption contains a hyphen that the property name lacks, so any comparison against
        /// the displayed text must use "CARD RE-ASSIGN".
        /// </summary>
        string cardsReassign = "CARD RE-ASSIGN";

        public string CardsReassign
        {
            get { return cardsReassign; }
        }

        string cardutilities = "CARD UTILITIES";

        public string CardUtilities
        {
            get { return cardutilities; }
        }
        
        string scheduler = "SCHEDULER";

        public string Scheduler
        {
            get { return scheduler; }
        }

        /// <summary>
        /// FSC and ATG are kept as they stand, and the two scheduler captions differ only in that
        /// prefix.
        /// </summary>
        string fscschedulerinfo = "FSC SCHEDULER";

        public string FscSchedulerInfo
        {
            get { return fscschedulerinfo; }
        }

        string atgschedulerinfo = "ATG SCHEDULER";

        public string AtgSchedulerInfo
        {
            get { return atgschedulerinfo; }
        }

        string fsctransactions = "FSC TRANSACTIONS";

        public string FscTransactions
        {
            get { return fsctransactions; }
        }

        /// <summary>
        /// This caption is "TRANSACTION INFO" without the FSC prefix that the property name and the
        /// FscTransactions caption carry. The text alone therefore does not show which transaction
        /// kind it belongs to.
        /// </summary>
        string fsctransactionsinfo = "TRANSACTION INFO";
        public string FscTransactionsInfo
        {
            get { return fsctransactionsinfo; }
        }

        string exportdata = "EXPORT DATA";

        public string ExportData
        {
            get { return exportdata; }
        }

        string reprice = "REPRICE";

        public string Reprice
        {
            get { return reprice; }
        }

        string delFscTransctions = "DELETED TRANSACTIONS";

        public string DelFscTransctions
        {
            get { return delFscTransctions; }
        }

        string atgtransactions = "ATG TRANSACTIONS";

        public string AtgTransactions
        {
            get { return atgtransactions; }
        }

        /// <summary>
        /// The property yields "ATG DATA", not wording built from its name, so screens bound to it
        /// show that text.
        /// </summary>
        string atgtransactionsinfo = "ATG DATA";

        public string AtgTransactionsInfo
        {
            get { return atgtransactionsinfo; }
        }


        string administration = "ADMINISTRATION";
        public string Administration
        {
            get { return administration; }
        }
        string addressbook = "ADDRESS BOOK";
        public string AddressBook
        {
            get { return addressbook; }
        }
        string systemsetup = "SYSTEM SETUP";
        public string SystemSetup
        {
            get { return systemsetup; }
        }
        /// <summary>
        /// The text reads "SYSTEM ERRORS LOG" while the property is SystemErrorLogs, so code
        /// matching on captions must use the literal.
        /// </summary>
        string systemerrorlogs = "SYSTEM ERRORS LOG";
        public string SystemErrorLogs
        {
            get { return systemerrorlogs; }
        }
        string useraudittrail = "USER AUDIT TRAIL";
        public string UserAuditTrail
        {
            get { return useraudittrail; }
        }
        string fuelzones = "FUEL ZONES";
        public string FuelZones
        {
            get { return fuelzones; }
        }
        string pricezones = "PRICE ZONES";
        public string PriceZones
        {
            get { return pricezones; }
        }
        string home = "HOME";
        public string Home
        {
            get { return home; }
        }

        string customexport = "CUSTOM EXPORT";
        public string CustomExport
        {
            get { return customexport; }
        }

        /// <summary>
        /// This property carries a Name suffix that the other properties lack, but it is read the
        /// same way, through a getter over its field.
        /// </summary>
        string cardImportName = "CARD IMPORT";
        public string CardImportName
        {
            get { return cardImportName; }
        }	
    }
}
