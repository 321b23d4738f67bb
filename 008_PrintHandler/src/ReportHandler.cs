/*
 * Prints one Crystal report per run, driven by one request row in the database. Main reads that
 * row's tilde-separated text, splits it into eleven fields and hands them to
 * ScheduledPrintReports. That method first calls wswsAssignProceduresParm, which fills the
 * instance's wsParm fields with the parameter names for the chosen module. The switch on report
 * type later reads those fields, so that call must come before any parameter is set. The report's
 * tables are then logged on with the server, database, user and password taken from the shared
 * connection string, its fonts are reduced, its parameters are set and it is sent to the
 * configured printer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Configuration;
using PhoenixNextGen.CommonServices;
using System.Data.OleDb;
using System.Drawing;

namespace PrintHandler
{
    /// <summary>
    /// One instance serves one print request: its wsParm fields act as state passed from
    /// wswsAssignProceduresParm to ScheduledPrintReports.
    /// </summary>
    public class ReportHandler
    {
        string wsRptNo = string.Empty;

        /// <summary>
        /// Parameter names, not values, chosen per module. They start empty and are only
        /// overwritten for the names a module assigns, so on a fresh instance a Transactions
        /// request leaves wsParm1 and wsParm2 empty.
        /// </summary>
        string wsParm1 = string.Empty;
        string wsParm2 = string.Empty;
        string wsParm3 = string.Empty;
        string wsParm4 = string.Empty;
        string wsParm5 = string.Empty;
        string wsParm6 = string.Empty;
        string wsParm7 = string.Empty;
        string wsParm8 = string.Empty;
        string wsParm9 = string.Empty;
        string sPrintingRptFilePath = string.Empty;

        /// <summary>
        /// Decrypted once, when the type is first initialized, and shared by the request query in
        /// Main and the logon parsing in ScheduledPrintReports.
        /// </summary>
        public static string _ConnString = CommonBL.Decrypt(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);

        /// <summary>
        /// Returns 0 after the request's report has printed. It returns 1 if reading or
        /// splitting the request, or printing it, fails.
        /// </summary>
        public static int Main(string[] args)
        {
            // Any exception from the query, the split or printing ends here as exit code 1, so the
            // caller only learns success or failure.
            try
            {
                ReportHandler wsReportHandler = new ReportHandler();

                DataSet ds = new DataSet();
                SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter("Select IsPrintReportRequest From PrintReportRequest", _ConnString);
                mySqlDataAdapter.Fill(ds);
                // Only the first column of the first row is read; an empty table makes Rows[0]
                // throw, which returns 1.
                string str = ds.Tables[0].Rows[0][0].ToString();
                // The text must hold at least eleven '~'-separated fields, in the order
                // ReportFileName, StartingNo, EndingNo, Month, Year, ReportType, Sno, ModuleName,
                // StartDate, EndDate, GroupId. With ten fields, spl[10] throws and Main returns 1.
                // Fields past the eleventh are ignored.
                string[] spl = str.ToString().Split('~');
               wsReportHandler.ScheduledPrintReports(spl[0].ToString(),spl[1].ToString(),spl[2].ToString(),spl[3].ToString(),spl[4].ToString(),spl[5].ToString(),spl[6].ToString(),spl[7].ToString(),spl[8].ToString(),spl[9].ToString(),spl[10].ToString());
            }
            catch (Exception)
            {
                return 1;
            }
            return 0;

           
        }

        /// <summary>
        /// Loads the named template from RptFilePath and logs its tables on with the configured
        /// account. It then shrinks the fonts, sets parameters by report type and module, and
        /// prints. Errors go on to the caller, so a failed print is seen.
        /// </summary>
        public void ScheduledPrintReports(string ReportFileName, string StartingNo, string EndingNo, string Month, string Year, string ReportType, string Sno, string ModuleName, string StartDate, string EndDate,string GroupId)
        {
            // Created outside the try so the finally block can always close and dispose it,
            // whether printing succeeds or throws.
            ReportDocument cryRpt = new ReportDocument();
            try
            {
                // The current culture is cloned because the thread's own culture object may be
                // read-only. Setting the clone as the thread culture makes the later
                // Convert.ToDateTime calls on StartDate and EndDate parse with the M/dd/yyyy short
                // date pattern. The change stays on the thread after this method returns.
                System.Globalization.CultureInfo originalCi = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                originalCi.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                System.Threading.Thread.CurrentThread.CurrentCulture = originalCi;

                string retConnString = _ConnString;
                // AppSettings returns null for a missing key, so a missing PrinterName throws
                // here, before the report is loaded.
                string PrintReport = System.Configuration.ConfigurationManager.AppSettings["PrinterName"].ToString();
                DiskFileDestinationOptions myDiskFileDestinationOptions = new DiskFileDestinationOptions();
                ParameterDiscreteValue myDiscreteValue1 = new ParameterDiscreteValue();
                ParameterField myParameterField1 = new ParameterField();
                ParameterDiscreteValue myDiscreteValue2 = new ParameterDiscreteValue();
                ParameterField myParameterField2 = new ParameterField();
                ParameterDiscreteValue myDiscreteValue3 = new ParameterDiscreteValue();
                ParameterField myParameterField3 = new ParameterField();
                ParameterDiscreteValue myDiscreteValue4 = new ParameterDiscreteValue();
                ParameterField myParameterField4 = new ParameterField();
                ParameterDiscreteValue myDiscreteValue5 = new ParameterDiscreteValue();
                ParameterField myParameterField5 = new ParameterField();
                ParameterDiscreteValue myDiscreteValue6 = new ParameterDiscreteValue();
                ParameterField myParameterField6 = new ParameterField();
                ParameterDiscreteValue myDiscteValueSite = new ParameterDiscreteValue();
                ParameterField myParameterFieldSite = new ParameterField();
                ParameterDiscreteValue myDiscreteValueGrossnet = new ParameterDiscreteValue();
                ParameterField myParameterFieldGrossnet = new ParameterField();
                ParameterDiscreteValue myDiscteValueCurrCur = new ParameterDiscreteValue();
                ParameterField myParameterFieldCurrCur = new ParameterField();
                ParameterDiscreteValue myDiscteValueBlend = new ParameterDiscreteValue();
                ParameterField myParameterFieldBlend = new ParameterField();
                ParameterFields myParameterFields = new ParameterFields();

                string SchedulerValues = String.Empty;
                string sOutputPath = String.Empty;
                string sPrintReportFileName = String.Empty;
                string strConnectionString = String.Empty;
                string sDBType = String.Empty;


                // Must run before the switch below, which passes wsParm1 to wsParm6 as parameter
                // names.
                wswsAssignProceduresParm(ModuleName);

                strConnectionString = retConnString;

                // Expects the first four ';'-separated parts to be, in order, server, database,
                // user and password, each as key=value. The value is the text after the first '=',
                // so "Data Source=X" yields "X". Fewer than four parts throws
                // IndexOutOfRangeException.
                string[] plist = strConnectionString.Split(';');
                string Server = plist[0]; Server = Server.Substring(Server.IndexOf('=') + 1);
                string DB = plist[1]; DB = DB.Substring(DB.IndexOf('=') + 1);
                string User = plist[2]; User = User.Substring(User.IndexOf('=') + 1);
                string Pass = plist[3]; Pass = Pass.Substring(Pass.IndexOf('=') + 1);

                ConnectionInfo connInfo = new ConnectionInfo();
                TableLogOnInfos tableLogOnInfos = new TableLogOnInfos();
                TableLogOnInfo tableLogOnInfo = new TableLogOnInfo();
                connInfo.ServerName = Server;
                connInfo.DatabaseName = DB;
                connInfo.UserID = User;
                connInfo.Password = Pass;

                // Plain concatenation, so RptFilePath must already end with a path separator.
                cryRpt.Load(ConfigurationManager.AppSettings["RptFilePath"].ToString() + ReportFileName);

                string PrintReportPath = PrintReport + ReportFileName;

                // Every table gets the same ConnectionInfo, so all of the report's tables read
                // from the configured server and database with that account.
                foreach (Table table in cryRpt.Database.Tables)
                {
                    tableLogOnInfo = new TableLogOnInfo();
                    tableLogOnInfo.TableName = table.Name;
                    tableLogOnInfo.ConnectionInfo = connInfo;
                    tableLogOnInfos.Add(tableLogOnInfo);

                    table.ApplyLogOnInfo(tableLogOnInfo);
                }


                {
                    PrintReportPath = ReportType;
                    cryRpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["PrinterName"].ToString();
                    cryRpt.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    cryRpt.PrintOptions.PaperSource = PaperSource.Auto;
                    cryRpt.PrintOptions.PrinterDuplex = PrinterDuplex.Simplex;

                    System.Drawing.Printing.PrinterSettings currentPrinterSettings = new System.Drawing.Printing.PrinterSettings();
                    cryRpt.PrintOptions.PrinterDuplex = PrinterDuplex.Simplex;

                    // Every text and field object is shrunk by three points, e.g. 10 pt becomes 7
                    // pt. A font of 3 pt or less gives a size the Font constructor rejects, and
                    // the resulting exception reaches the caller.
                    foreach (ReportObject reportObject in cryRpt.ReportDefinition.ReportObjects)
                    {
                        if (reportObject.Kind == ReportObjectKind.TextObject)
                        {
                            TextObject myTextObject = (TextObject)reportObject;
                            Font designedFont = new Font(myTextObject.Font.FontFamily, myTextObject.Font.Size - 3, myTextObject.Font.Style);
                            myTextObject.ApplyFont(designedFont);

                        }

                        if (reportObject.Kind == ReportObjectKind.FieldObject)
                        {
                            FieldObject myFieldObject = (FieldObject)reportObject;
                            Font designedFont = new Font(myFieldObject.Font.FontFamily, myFieldObject.Font.Size - 3, myFieldObject.Font.Style);
                            myFieldObject.ApplyFont(designedFont);

                        }
                    }

                    // ReportType selects which parameters are set. A value outside "0" to "10"
                    // sets none, and the report is still printed.
                    switch (ReportType)
                    {

                        case "0":
                            if (ModuleName == "Sites" || ModuleName == "Accounts")
                            {
                                cryRpt.SetParameterValue("@GroupId", GroupId);
                            }
                            break;

                        case "1":
                            // Unlike type "0", type "1" also passes @GroupId for Cards, and always
                            // sets the start and end range under the module's names.
                            if (ModuleName == "Sites" || ModuleName == "Accounts" || ModuleName == "Cards")
                            {
                                cryRpt.SetParameterValue("@GroupId", GroupId);
                            }
                            cryRpt.SetParameterValue(wsParm1, StartingNo);
                            cryRpt.SetParameterValue(wsParm2, EndingNo);
                            break;


                        case "2":
                            // Year is resolved while Month still holds its text, because Month is
                            // overwritten with a number below. With "Current Year" and "Previous
                            // Month", the year is that of one month ago.
                            if (Year.Equals("Current Year"))
                            {
                                Year = (Month == "Previous Month" ? DateTime.Now.AddMonths(-1) : DateTime.Now).Year.ToString();
                            }
                            else if (Year.Equals("Previous Year"))
                             {
                                Year = DateTime.Now.AddYears(-1).Year.ToString();
                            }
                            
                            if (Month == "Current Month")
                            {
                                Month = DateTime.Now.Month.ToString();
                            }
                            else if (Month == "Previous Month")
                            {
                                // The month before the current one: in January, 12, and "Current
                                // Year" above is then the year before.
                                Month = DateTime.Now.AddMonths(-1).Month.ToString();
                            }

                            // In type "2" only Accounts receives @GroupId.
                            if (ModuleName == "Accounts")
                            {
                                cryRpt.SetParameterValue("@GroupId", GroupId);
                            }
                            cryRpt.SetParameterValue(wsParm1, StartingNo);
                            cryRpt.SetParameterValue(wsParm2, EndingNo);
                            cryRpt.SetParameterValue(wsParm5, Month);
                            cryRpt.SetParameterValue(wsParm6, Year);
                            break;

                        case "3":

                            // Sno "97" is the one Sites or Products report that gets no @rptId.
                            if (ModuleName == "Sites" || ModuleName == "Products")
                            {
                                if (Sno != "97")
                                    cryRpt.SetParameterValue("@rptId", Sno);
                            }

                            if (ModuleName == "Sites" || ModuleName == "Accounts" || ModuleName == "Cards" || ModuleName == "Products")
                            {
                                // Reports 85 and 101 get no plain @GroupId. For the three named
                                // files, @GroupId is set with a suffix instead, e.g. GroupId "12"
                                // on SimpleInvoiceAcctForVehicle.rpt becomes "12~VEHRPT".
                                if (Sno != "85" && Sno != "101")
                                    cryRpt.SetParameterValue("@GroupId", GroupId);

                                if (ReportFileName.Equals("SimpleInvoiceAcctForVehicle.rpt"))
                                {
                                    cryRpt.SetParameterValue("@GroupId", GroupId + "~VEHRPT");
                                }
                                else if (ReportFileName.Equals("SimpleInvoiceAcctForDriver.rpt"))
                                {
                                    cryRpt.SetParameterValue("@GroupId", GroupId + "~DRVRPT");
                                }
                                else if (ReportFileName.Equals("ActSumRptByVehicleCRD.rpt"))
                                {
                                    cryRpt.SetParameterValue("@GroupId", GroupId + "~VEHCRD");
                                }
                                else
                                {
                                    myDiscreteValue6.Value = GroupId;
                                }

                            }

                            // Reports 85 and 101 take the range under fixed site parameter names
                            // whatever the module. All others use the module's names from wsParm1
                            // and wsParm2.
                            if (Sno == "85" || Sno == "101")
                            {
                                cryRpt.SetParameterValue("@startingSiteId", StartingNo);
                                cryRpt.SetParameterValue("@endingSiteId", EndingNo);
                            }
                            else
                            {
                                cryRpt.SetParameterValue(wsParm1, StartingNo);
                                cryRpt.SetParameterValue(wsParm2, EndingNo);
                            }

                            // Parsed with the M/dd/yyyy culture set at the top; text that does not
                            // parse throws FormatException, which reaches the caller.
                            cryRpt.SetParameterValue(wsParm3, Convert.ToDateTime(StartDate));
                            cryRpt.SetParameterValue(wsParm4, Convert.ToDateTime(EndDate));
                            break;

                        case "4":

                            // Unlike type "2", the Year here does not depend on Month, and Month
                            // is never passed.
                            if (Year.Equals("Current Year"))
                            {
                                Year = DateTime.Now.Year.ToString();
                            }
                            else if (Year.Equals("Previous Year"))
                            {
                                Year = DateTime.Now.AddYears(-1).Year.ToString();
                            }

                            if (ModuleName == "Sites" || ModuleName == "Accounts")
                            {
                                cryRpt.SetParameterValue("@GroupId", GroupId);
                            }
                            cryRpt.SetParameterValue(wsParm1, StartingNo);
                            cryRpt.SetParameterValue(wsParm2, EndingNo);
                            cryRpt.SetParameterValue(wsParm6, Year);
                            break;

                        case "5":
                            // Type "5" passes only the date range, under the module's date
                            // parameter names.
                            cryRpt.SetParameterValue(wsParm3, Convert.ToDateTime(StartDate));
                            cryRpt.SetParameterValue(wsParm4, Convert.ToDateTime(EndDate));


                            break;

                        case "6":
                            if (ModuleName == "Sites")
                            {
                                cryRpt.SetParameterValue("@GroupId", GroupId);
                            }
                            // For the listed report numbers, @startingSiteId and @endingSiteId
                            // receive the site range.
                            if (Sno == "64" || Sno == "65" || Sno == "66" || Sno == "67" || Sno == "68" || Sno == "69" || Sno == "70" || Sno == "71" || Sno == "72" || Sno == "73" || Sno == "74" || Sno == "85" || Sno == "98" || Sno == "99" || Sno == "100"  || Sno == "101")
                                {
                                    // These reports also take @rptId, set to their own Sno.
                                    cryRpt.SetParameterValue("@rptId", Sno);
                                    cryRpt.SetParameterValue("@startingSiteId", StartingNo);
                                    cryRpt.SetParameterValue("@endingSiteId", EndingNo);
                                }

                                // Sets the date range for every type "6" report, listed or not.
                                cryRpt.SetParameterValue(wsParm3, Convert.ToDateTime(StartDate));
                                cryRpt.SetParameterValue(wsParm4, Convert.ToDateTime(EndDate));
                            break;

                        case "7":
                            if (Year.Equals("Current Year"))
                            {
                                Year = DateTime.Now.Year.ToString();
                            }
                            else if (Year.Equals("Previous Year"))
                            {
                                Year = DateTime.Now.AddYears(-1).Year.ToString();
                            }

                            
                            // Type "7" passes only the resolved year under the module's year
                            // parameter name.
                            cryRpt.SetParameterValue(wsParm6, Year);
                            
                            break;

                        case "8":

                            // Type "8" uses fixed parameter names rather than the wsParm fields,
                            // so the module does not change them.
                            cryRpt.SetParameterValue("@rptId", Sno);
                            cryRpt.SetParameterValue("@GroupId", GroupId);
                            cryRpt.SetParameterValue("@startDate", Convert.ToDateTime(StartDate));
                            cryRpt.SetParameterValue("@endDate", EndDate);
                            cryRpt.SetParameterValue("@startSiteId", StartingNo);
                            cryRpt.SetParameterValue("@endSiteId", EndingNo);
                            // In this report type the Month field carries the @grossnet value.
                            cryRpt.SetParameterValue("@grossnet", Month);

                            break;

                        case "9":
                            // Type "9" reports print with no parameters set.
                            break;

                        case "10":
                            // Same date pair as type "5".
                            cryRpt.SetParameterValue(wsParm3, Convert.ToDateTime(StartDate));
                            cryRpt.SetParameterValue(wsParm4, Convert.ToDateTime(EndDate));

                            break;



                    }


                }

                // Prints one copy, collated, starting at page 1, on the printer named in
                // PrintOptions.
                cryRpt.PrintToPrinter(1, true, 1, -1);
            }


            catch (Exception)
            {
                // Rethrown so Main sees the failure and returns 1.
                throw;
            }
            finally
            {
                // Runs on success and on failure, freeing the loaded report before the process
                // exits.
                cryRpt.Close();
                cryRpt.Dispose();
            }

        }           

        
       
        /// <summary>
        /// Maps a module name to the report parameter names it uses, writing them into the wsParm
        /// fields. Null, empty or unknown names change nothing. Each branch writes only some
        /// fields, so values from an earlier call on the same instance stay in the fields it skips.
        /// </summary>
        private void wswsAssignProceduresParm(string sModuleName)
        {
            try
            {
                if (sModuleName != null && sModuleName != string.Empty)
                {
                    // Sites is the only module that sets wsParm9.
                    if (sModuleName == "Sites")
                    {
                        wsParm1 = "@startSiteId";
                        wsParm2 = "@endSiteId";
                        wsParm3 = "@startDate";
                        wsParm4 = "@endDate";
                        wsParm5 = "@Month";
                        wsParm6 = "@Year";
                        wsParm9 = "@grossnet";
                    }
                    else if (sModuleName == "Accounts")
                    {
                        wsParm1 = "@AcctNum1";
                        wsParm2 = "@AcctNum2";
                        wsParm3 = "@DateTime1";
                        wsParm4 = "@DateTime2";
                        wsParm5 = "@Month";
                        wsParm6 = "@Year";
                    }
                    else if (sModuleName == "Cards")
                    {
                        wsParm1 = "@CardNumber1";
                        wsParm2 = "@CardNumber2";
                        wsParm3 = "@DateTime1";
                        wsParm4 = "@DateTime2";
                        wsParm5 = "@Month";
                        wsParm6 = "@Year";
                    }
                    else if (sModuleName == "Transactions")
                    {
                        // Transactions sets only the date, month and year names, not the range
                        // names.
                        wsParm3 = "@startDate";
                        wsParm4 = "@endDate";
                        wsParm5 = "@Month";
                        wsParm6 = "@Year";
                    }
                    else if (sModuleName == "Support Tables")
                    {
                        // Support Tables sets the range and date names only, so month and year
                        // stay as they were.
                        wsParm1 = "@startSiteId";
                        wsParm2 = "@endSiteId";
                        wsParm3 = "@startDate";
                        wsParm4 = "@endDate";
                    }
                    else if (sModuleName == "Products")
                    {
                        // Products sets the year name but no month name, matching the types that
                        // pass only Year.
                        wsParm1 = "@startSiteId";
                        wsParm2 = "@endSiteId";
                        wsParm3 = "@startDate";
                        wsParm4 = "@endDate";
                        wsParm6 = "@Year";
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged, so a failure here ends ScheduledPrintReports before the
                // report is loaded.
                throw;
            }

        }

    }
}
