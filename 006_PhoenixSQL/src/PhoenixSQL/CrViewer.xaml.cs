/*
 * Shows one report chosen on the Reports page, driven entirely by the values that page left in
 * Publicvalues, which must be set before this window is built. The constructor loads the template,
 * points each of its tables at the configured database, and calls SetParameters. SetParameters
 * takes the parameter names from ParameterNames, by module, and picks the values to send by the
 * report's type code. Window_Closed releases the loaded document when the window goes away.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Windows;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using PhoenixNextGen.CommonServices;
using PhoenixSQL.Data;

namespace PhoenixSQL.DetailReports
{
    /// <summary>
    /// The report viewer (in PhoenixSQL.DetailReports, the namespace reportDetailsViewModel uses). It
    /// shows the report that the Reports page put in Publicvalues: the template RportFile from the
    /// Reports folder beside the program, its tables logged on to the database of the
    /// ConnectionString setting, and the parameters that the report's type takes, named as its
    /// module's reports name them.
    /// </summary>
    public partial class CrViewer : Window
    {
        ReportDocument cryRpt = new ReportDocument();

        public CrViewer()
        {
            InitializeComponent();
            try
            {
                Title = Title + " - " + Path.GetFileNameWithoutExtension(Publicvalues.RportFile);
                // The file name is resolved against the program's base directory, not the current
                // working directory.
                cryRpt.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", Publicvalues.RportFile));

                SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]));
                // One ConnectionInfo, built from the decrypted setting's server, catalog, user and
                // password, is shared by every table.
                ConnectionInfo connInfo = new ConnectionInfo() { ServerName = conn.DataSource, DatabaseName = conn.InitialCatalog, UserID = conn.UserID, Password = conn.Password };
                foreach (Table table in cryRpt.Database.Tables)
                {
                    // Applying log-on data per table makes the report read from the configured
                    // server and database.
                    table.ApplyLogOnInfo(new TableLogOnInfo() { TableName = table.Name, ConnectionInfo = connInfo });
                }
                SetParameters();
                // The source is handed to the viewer only after every parameter is set.
                crystalReportsViewer1.ViewerCore.ReportSource = cryRpt;
            }
            catch (Exception ex)
            {
                // A failure anywhere above, such as a missing template or unparseable date, is
                // logged and the window still opens, without a report source.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CrViewer", "CrViewer()");
            }
        }

        /// <summary>
        /// Every report gets its number and the group; the report's type code decides which of the
        /// values the Reports page chose it gets besides.
        /// </summary>
        private void SetParameters()
        {
            // Every index used below relies on the six-slot layout that ParameterNames returns.
            string[] names = ParameterNames(Publicvalues.ReportModule);
            cryRpt.SetParameterValue("@rptId", Publicvalues.RportSno);
            // The group sent is always the literal "1", whatever group is selected elsewhere.
            cryRpt.SetParameterValue("@GroupId", "1");
            // A type code not listed here gets only the two values set above.
            switch (Publicvalues.TypeModule)
            {
                case "1":
                    SetRange(names);
                    break;
                case "2":
                    SetRange(names);
                    // Slots 4 and 5 give "@Month" and "@Year" in every module.
                    cryRpt.SetParameterValue(names[4], Publicvalues.MonthSearch);
                    cryRpt.SetParameterValue(names[5], Publicvalues.YearSearch);
                    break;
                case "3":
                case "6":
                    SetRange(names);
                    SetDates(names);
                    break;
                case "4":
                case "5":
                    SetRange(names);
                    cryRpt.SetParameterValue(names[5], Publicvalues.YearSearch);
                    break;
                case "7":
                    // "Current Year" becomes this year's number and "Previous Year" that number
                    // minus one. Any other text is passed unchanged.
                    string year = Publicvalues.Year == "Current Year" ? DateTime.Now.Year.ToString() : Publicvalues.Year == "Previous Year" ? (DateTime.Now.Year - 1).ToString() : Publicvalues.Year;
                    cryRpt.SetParameterValue(names[5], year);
                    break;
                case "8":
                    SetRange(names);
                    SetDates(names);
                    // These four names are fixed and do not come from ParameterNames.
                    cryRpt.SetParameterValue("@grossnet", Publicvalues.RptGross);
                    cryRpt.SetParameterValue("@VarianceType", Publicvalues.VarianceType);
                    cryRpt.SetParameterValue("@VariancePercent", Publicvalues.VariancePercent);
                    cryRpt.SetParameterValue("@Gallons", Publicvalues.Gallonsvalue);
                    break;
                case "9":
                    SetDates(names);
                    cryRpt.SetParameterValue("@UserName", Publicvalues.Rptvaruser);
                    break;
                case "10":
                    cryRpt.SetParameterValue("@vLastName", Publicvalues.RptLastName);
                    cryRpt.SetParameterValue("@vFirstName", Publicvalues.RptFirstName);
                    cryRpt.SetParameterValue("@vOrganization", Publicvalues.RptOrganisation);
                    cryRpt.SetParameterValue("@vTitle", Publicvalues.RptTitle);
                    cryRpt.SetParameterValue("@vCity", Publicvalues.RptCity);
                    cryRpt.SetParameterValue("@vUsrChecked", Publicvalues.RptUser);
                    break;
            }
        }

        private void SetRange(string[] names)
        {
            cryRpt.SetParameterValue(names[0], Publicvalues.StartingAccountNumber);
            cryRpt.SetParameterValue(names[1], Publicvalues.EndingAccountNumber);
        }

        private void SetDates(string[] names)
        {
            // Convert.ToDateTime parses the stored text with the current culture; text it cannot
            // read throws a FormatException, caught by the constructor.
            cryRpt.SetParameterValue(names[2], Convert.ToDateTime(Publicvalues.StartDate));
            cryRpt.SetParameterValue(names[3], Convert.ToDateTime(Publicvalues.EndDate));
        }

        /// <summary>
        /// The names of the range, date, month and year parameters of a module's reports, as the
        /// print handler names them.
        /// </summary>
        private static string[] ParameterNames(string sModuleName)
        {
            // Slots 0 and 1 hold the range, 2 and 3 the dates, 4 the month and 5 the year. With
            // "Cards" and type "3", for example, the values go to @CardNumber1, @CardNumber2,
            // @DateTime1 and @DateTime2.
            switch (sModuleName)
            {
                case "Accounts":
                    return new[] { "@AcctNum1", "@AcctNum2", "@DateTime1", "@DateTime2", "@Month", "@Year" };
                case "Cards":
                    return new[] { "@CardNumber1", "@CardNumber2", "@DateTime1", "@DateTime2", "@Month", "@Year" };
                // Any module other than Accounts or Cards, including a null one, gets the site
                // names.
                default:
                    return new[] { "@startSiteId", "@endSiteId", "@startDate", "@endDate", "@Month", "@Year" };
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The report document is closed, then disposed, so its loaded template is released
            // with the window.
            cryRpt.Close();
            cryRpt.Dispose();
        }
    }
}
