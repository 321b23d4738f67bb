using System.Collections.Generic;

namespace PhoenixSQL
{
    /// <summary>
    /// One SYSTEMCODES row as the system settings page loads it: its key (group prefix and code),
    /// description, short name and MPG flag.
    /// </summary>
    public class systemCode
    {
        public string syscode;
        public string sysdescrip;
        public string syssname;
        public bool sysmpg;
    }

    public partial class SystemSettingsPage
    {
        /// <summary>
        /// The rows of the code group being loaded.
        /// </summary>
        private List<systemCode> sysArray = new List<systemCode>();

        /// <summary>
        /// The key a message prompt is saved under ("13" and its ID).
        /// </summary>
        private string computekey;

        // The first row of each code group's boxes, as LoadArray fills them: products start at
        // row 1, the other groups at row 0 (groups 01 and 02 save rows 0 and 1 of their own).
        private const int System01Load = 0;
        private const int System02Load = 1;
        private const int System10Load = 1;
        private const int System11Load = 0;
        private const int System12Load = 0;
        private const int System13Load = 0;
        private const int System20Load = 0;
        private const int System21Load = 0;
        private const int System22Load = 0;
        private const int System23Load = 0;
        private const int System40Load = 0;
        private const int System41Load = 0;
    }
}
