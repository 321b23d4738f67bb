/*
 * Runs the engine's scheduled report jobs end to end. Each test seeds a site with two fuelings and
 * a due Event_master row, and runs stp_Scheduler to file the request. It then starts
 * TimerService.exe under mono-service and polls the database until the request is Done or Failed
 * and a last result exists, and stops the service afterwards. Results are read from the Export and
 * Printed folders beside the test output, from the PrintReportRequest row and from mail caught by
 * an SMTP simulator. All tests share those tables and folders and the lock file name.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PhoenixNextGen.CommonServices;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The engine's scheduled report events (Event_master, Process PrintReport): exports, printed
    /// reports through 008 PrintHandler, the MPG calculation before them and the failure mail. Each
    /// event is filed by stp_Scheduler and run by the service as shipped: TimerService.exe under
    /// mono-service, from this test's output folder, where PrintHandler.exe and the report templates
    /// lie beside it (the engine starts PrintHandler from its entry assembly's folder). Sites 94x.
    /// </summary>
    public class ReportJobTests
    {
        /// <summary>
        /// Read once for the class and decrypted, as the engine reads the same setting.
        /// </summary>
        static readonly string sConnectionString = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
        static readonly string sDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>Runs SQL with parameters given as name, value pairs; returns the first value.</summary>
        static object Sql(string sSql, params object[] nameValues)
        {
            using (SqlConnection con = new SqlConnection(sConnectionString))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sSql, con);
                // nameValues holds pairs: even indexes are parameter names and odd ones are
                // values, so its length must be even. A null value, such as sEmailId when no
                // address is given, is sent as DBNull.Value.
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                // ExecuteScalar gives the first column of the first row, or null when there is
                // none. The multi-insert batches below return nothing, and their result is
                // ignored.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Same half-second polling as RepriceTests, but with a 60-second default instead of 90.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int iSeconds = 60)
        {
            return RepriceTests.WaitFor(condition, iSeconds);
        }

        /// <summary>
        /// A site with two fuelings of its vehicle (odometer 1000, then 1300 after 10 gallons) and a
        /// report event of it due now, filed by stp_Scheduler; returns the event's Poll_Id.
        /// </summary>
        static int ScheduledEvent(string sSiteId, string sReportParameters, bool bCalculateMPG = false, string sEmailId = null)
        {
            // Rows left by an earlier run for this site are removed, so the counts, Single calls
            // and status waits below see only this run.
            foreach (string sTable in new[] { "Transactions", "SchedulerRequest", "SchedulerPollLog", "SchedulerLastResult", "Site" })
                Sql("DELETE FROM " + sTable + " WHERE SiteId = @SiteId", "@SiteId", sSiteId);
            Sql("DELETE FROM Event_master WHERE EventName = @Name", "@Name", "Report test " + sSiteId);
            // Products and Card rows are shared, and INSERT IGNORE keeps any existing ones. Card
            // numbers are the site id plus 001 for the driver and 002 for the vehicle. The
            // odometer goes from 1000 to 1300 with 10 gallons each time, and NOW(3) makes the
            // event due at once.
            Sql("INSERT INTO Site (SiteId, Name) VALUES (@SiteId, 'Report test'); " +
                "INSERT IGNORE INTO Products (ProdId, Description, AffectsMPG) VALUES (940, 'Unleaded (report tests)', 1); " +
                "INSERT IGNORE INTO Card (CardNumber, Name, CardType) VALUES (CONCAT(@SiteId, '001'), CONCAT('Driver ', @SiteId), 'D'), (CONCAT(@SiteId, '002'), CONCAT('Truck ', @SiteId), 'V'); " +
                "INSERT INTO Transactions (SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, PPG, Qty, TransTotal) VALUES " +
                "(@SiteId, 1, 1, '2025-03-01 08:00', '08:00', CONCAT(@SiteId, '001'), CONCAT(@SiteId, '002'), 'A1', 1, 940, 1000, 3.199, 10, 31.99), " +
                "(@SiteId, 2, 2, '2025-03-02 09:30', '09:30', CONCAT(@SiteId, '001'), CONCAT(@SiteId, '002'), 'A1', 2, 940, 1300, 3.299, 10, 32.99); " +
                "INSERT INTO Event_master (EventName, Process, SiteIds, NextRunTime, CalculateMPG, EmailId, ReportParameters) " +
                "VALUES (CONCAT('Report test ', @SiteId), 'PrintReport', @SiteId, NOW(3), @MPG, @EmailId, @Parameters)",
                "@SiteId", sSiteId, "@MPG", bCalculateMPG, "@EmailId", sEmailId, "@Parameters", sReportParameters);
            // The event is found by its unique name, because its Poll_Id is assigned by the
            // database.
            int iPollId = Convert.ToInt32(Sql("SELECT Poll_Id FROM Event_master WHERE EventName = @Name", "@Name", "Report test " + sSiteId));
            using (SqlConnection con = new SqlConnection(sConnectionString))
            {
                con.Open();
                // Running stp_Scheduler here files the due event as a SchedulerRequest before the
                // engine starts.
                new SqlCommand("stp_Scheduler", con) { CommandType = CommandType.StoredProcedure }.ExecuteNonQuery();
            }
            return iPollId;
        }

        /// <summary>The status of the event's request once the engine has run it ('Done' or 'Failed') and written the event's result.</summary>
        static string RunEngine(string sSiteId, int iPollId)
        {
            string sLock = Path.Combine(sDir, "ReportJobTests.lock");
            // The old lock file is removed so the wait below reads only the pid written by this
            // run's service. File.Delete does not throw when the file is missing.
            File.Delete(sLock);
            // mono-service is given -l for the lock file that receives the service's pid and -d
            // for the directory to run in. The launched process returns while the service keeps
            // running.
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "-l:\"" + sLock + "\" -d:\"" + sDir + "\" \"" + Path.Combine(sDir, "TimerService.exe") + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = sDir,
            };
            // MONO_IOMAP=all lets Mono resolve Windows-style paths with case and separator
            // differences, and the registry path keeps registry data inside the test folder.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(sDir, "registry");
            Process.Start(psi).WaitForExit();
            // The pid is needed to stop the service, so the test fails if the lock file stays
            // empty for 10 seconds.
            Assert.True(WaitFor(() => File.Exists(sLock) && File.ReadAllText(sLock).Trim().Length > 0, 10));
            string sPid = File.ReadAllText(sLock).Trim();
            try
            {
                string sStatus = null;
                // The lambda stores the last status it read. WaitFor's result is not asserted, so
                // on timeout the last seen status, possibly null, is returned and the caller's
                // Equal assert fails.
                WaitFor(() => ((sStatus = Sql("SELECT Status FROM SchedulerRequest WHERE SiteId = @SiteId AND PollId = @PollId",
                                              "@SiteId", sSiteId, "@PollId", iPollId) as string) == "Done" || sStatus == "Failed")
                        && Convert.ToInt32(Sql("SELECT COUNT(*) FROM SchedulerLastResult WHERE PollId = @PollId", "@PollId", iPollId)) > 0);
                return sStatus;
            }
            finally
            {
                // The finally block sends SIGTERM even when the wait throws, then waits until
                // /proc no longer lists the pid, so the next test does not start a second service
                // beside this one.
                Process.Start(new ProcessStartInfo("kill", "-TERM " + sPid) { UseShellExecute = false }).WaitForExit();
                WaitFor(() => !Directory.Exists("/proc/" + sPid));
            }
        }

        /// <summary>The one file the engine wrote under the folder with the given name start.</summary>
        static string[] Written(string sFolder, string sNameStart)
        {
            // Assert.Single requires exactly one matching file, which is why each test calls Clear
            // before running the engine.
            string[] files = Directory.GetFiles(Path.Combine(sDir, sFolder), sNameStart + "_*");
            Assert.Single(files);
            return File.ReadAllLines(files[0]);
        }

        static void Clear(string sFolder, string sNameStart)
        {
            // A folder that does not exist yet is skipped, since GetFiles would throw
            // DirectoryNotFoundException.
            if (Directory.Exists(Path.Combine(sDir, sFolder)))
                foreach (string sFile in Directory.GetFiles(Path.Combine(sDir, sFolder), sNameStart + "_*"))
                    File.Delete(sFile);
        }

        /// <summary>
        /// The fields placed between each export entry's site and its output name are the same for
        /// every export in this class.
        /// </summary>
        const string sExportOptions = ";All;1;1;1;1;;;1;False;sysadmin;";

        [Fact]
        public void ScheduledExportWritesTheSitesTransactionsInEachLayout()
        {
            foreach (string sLayout in new[] { "CSV 942", "Text 942", "XML 942", "Excel 942", "Custom 942" })
                Clear("Export", sLayout);
            // One event carries five export entries joined by '&'. The custom entry ends with the
            // columns TransNum, SiteId and Qty, which the Custom file shows in that order.
            int iPollId = ScheduledEvent("942", string.Join("&",
                "CSVFile;942" + sExportOptions + "CSV 942;False",
                "txt;942" + sExportOptions + "Text 942;False",
                "Xml;942" + sExportOptions + "XML 942;False",
                "Excel;942" + sExportOptions + "Excel 942;False",
                "Custom-Custom 942;942" + sExportOptions + "CSV;False;TransNum,SiteId,Qty"));

            Assert.Equal("Done", RunEngine("942", iPollId));
            string[] csv = Written("Export", "CSV 942");
            Assert.Equal(2, csv.Length);
            Assert.StartsWith("\"942001\",\"942002\",", csv[0]);
            Assert.Contains(",\"Driver 942\",\"Truck 942\",", csv[1]);
            // The text layout joins the columns and drops '.' and ':'.
            string[] txt = Written("Export", "Text 942");
            Assert.Equal(2, txt.Length);
            Assert.StartsWith("942001942002", txt[1]);
            // Qty 10 written as 10.000 becomes 10000 once the text layout drops the '.'.
            Assert.Contains("10000", txt[1]);
            XElement[] xml = XDocument.Load(Directory.GetFiles(Path.Combine(sDir, "Export"), "XML 942_*").Single()).Root.Elements("Table").ToArray();
            // Each transaction is one Table element, in TransNum order.
            Assert.Equal(new[] { "1", "2" }, xml.Select(t => t.Element("TransNum").Value));
            Assert.Equal("Truck 942", xml[0].Element("VehcName").Value);
            string xls = string.Join("", Written("Export", "Excel 942"));
            Assert.Contains(">Driver 942</td>", xls);
            Assert.Equal(new[] { "\"1\",\"942\",10.000", "\"2\",\"942\",10.000" }, Written("Export", "Custom 942"));
            // A minimum Exported of 1 means every transaction of the site was marked as exported.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT MIN(Exported) FROM Transactions WHERE SiteId = '942'")));
        }

        [Fact]
        public void ScheduledReportIsPrintedByPrintHandler()
        {
            Clear("Printed", "PumpTotalsByDate");
            int iPollId = ScheduledEvent("944",
                "PumpTotalsByDate.rpt;944;944;Current Month;Current Year;3;24;Sites;03/01/2025 12:00 AM;03/31/2025 11:59 PM;S;;Pump Totals By Date;1");

            Assert.Equal("Done", RunEngine("944", iPollId));
            // The engine keeps the first ten ';' fields and the last one, joins them with '~' and
            // drops the three before the last. PrintReportRequest holds a single row, so this
            // SELECT needs no filter.
            Assert.Equal("PumpTotalsByDate.rpt~944~944~Current Month~Current Year~3~24~Sites~03/01/2025 12:00 AM~03/31/2025 11:59 PM~1",
                         Sql("SELECT IsPrintReportRequest FROM PrintReportRequest"));
            string[] printed = Written("Printed", "PumpTotalsByDate");
            Assert.Equal("Report: PumpTotalsByDate.rpt", printed[0]);
            Assert.Contains("Parameter @startSiteId = 944", printed);
            // The 03/01/2025 12:00 AM start reaches the report as 3/01/2025 00:00:00.
            Assert.Contains("Parameter @startDate = 3/01/2025 00:00:00", printed);
            Assert.Contains(printed, l => l.Contains("|944|2|2|"));
        }

        /// <summary>Runs PrintHandler on the given request, as the engine does; returns its exit code.</summary>
        static int PrintHandler(string sRequest)
        {
            // The UPDATE has no WHERE clause because the table's one row is the request
            // PrintHandler reads, and PrintHandler is started without arguments.
            Sql("UPDATE PrintReportRequest SET IsPrintReportRequest = @Request", "@Request", sRequest);
            ProcessStartInfo psi = new ProcessStartInfo("mono", "PrintHandler.exe") { UseShellExecute = false, WorkingDirectory = sDir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process handler = Process.Start(psi);
            // A handler that hangs fails the test after 60 seconds instead of blocking the run.
            Assert.True(handler.WaitForExit(60000));
            return handler.ExitCode;
        }

        [Fact]
        public void PrintHandlerRefusesARequestItCannotPrint()
        {
            Clear("Printed", "PumpTotalsByDate");
            // Too few fields.
            Assert.Equal(1, PrintHandler("PumpTotalsByDate.rpt~944~944"));
            // A report whose template is not there.
            Assert.Equal(1, PrintHandler("NoSuchReport.rpt~944~944~~~3~24~Sites~03/01/2025 12:00 AM~03/31/2025 11:59 PM~1"));
            // Neither refused request may leave a printed file behind.
            Assert.False(Directory.Exists(Path.Combine(sDir, "Printed")) && Directory.GetFiles(Path.Combine(sDir, "Printed"), "PumpTotalsByDate_*").Any());
        }

        [Fact]
        public void PrintHandlerGivesASiteRangeReportBothEndsOfTheRange()
        {
            Clear("Printed", "PumpTotalsByDate");
            // A request whose second and third fields differ, 944 and 946, is printed with
            // starting and ending site parameters.
            Assert.Equal(0, PrintHandler("PumpTotalsByDate.rpt~944~946~~~6~64~Sites~03/01/2025 12:00 AM~03/31/2025 11:59 PM~1"));
            string[] printed = Written("Printed", "PumpTotalsByDate");
            Assert.Contains("Parameter @startingSiteId = 944", printed);
            Assert.Contains("Parameter @endingSiteId = 946", printed);
        }

        [Fact]
        public void ScheduledReportOverThePreviousQuarterRunsFromItsFirstDayToTheEndOfItsLast()
        {
            Clear("Printed", "PumpTotalsByDate");
            int iPollId = ScheduledEvent("946",
                "PumpTotalsByDate.rpt;946;946;Current Month;Current Year;3;24;Sites;03/01/2025 12:00 AM;03/31/2025 11:59 PM;R15;;Pump Totals By Date;1");

            Assert.Equal("Done", RunEngine("946", iPollId));
            // Worked example: in May, (5 - 1) / 3 * 3 + 1 = 4, so the current quarter starts on
            // April 1. Minus three months gives January 1, and the end date is April 1 minus one
            // day, March 31. In January the start is October 1 of the year before.
            DateTime first = new DateTime(DateTime.Today.Year, (DateTime.Today.Month - 1) / 3 * 3 + 1, 1).AddMonths(-3);
            Assert.EndsWith("~" + first.ToShortDateString() + " 00:00:00~" + first.AddMonths(3).AddDays(-1).ToShortDateString() + " 23:59:59~1",
                            (string)Sql("SELECT IsPrintReportRequest FROM PrintReportRequest"));
        }

        [Fact]
        public void MPGIsCalculatedBeforeTheEventsReports()
        {
            Clear("Export", "MPG 943");
            // With bCalculateMPG the MPG calculation must have run before the export reads the
            // transactions.
            int iPollId = ScheduledEvent("943", "Custom-MPG 943;943" + sExportOptions + "CSV;False;TransNum,MPG", bCalculateMPG: true);

            Assert.Equal("Done", RunEngine("943", iPollId));
            // 300 miles on 10 gallons since the vehicle's first fueling; the export already shows it.
            Assert.Equal(new[] { "\"1\",\"\"", "\"2\",\"30.00\"" }, Written("Export", "MPG 943"));
        }

        [Fact]
        public void FailedScheduledJobIsMailedToTheEventsAddresses()
        {
            // System.Web.Mail, which the engine mails with, always dials port 25.
            using (Simulator sink = Simulator.Smtp(25))
            {
                // A report event saved without reports fails when it runs.
                int iPollId = ScheduledEvent("945", "", sEmailId: "ops945@localhost;audit945@localhost");

                Assert.Equal("Failed", RunEngine("945", iPollId));
                // The event's result, as the application's event list shows it.
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT IsSuccess FROM SchedulerLastResult WHERE PollId = @PollId", "@PollId", iPollId)));
                // A mail matches on its subject and on a PollID line for this event. Line endings
                // are reduced to '\n' first so the check works whichever newline the mail uses.
                Func<string, bool> isFailureMail = m => m.Contains("Subject: PSQL - Scheduler Fails") && m.Replace("\r\n", "\n").Contains("PollID=" + iPollId + "\n");
                // Other mail may reach the sink, so the test waits up to 10 seconds for one that
                // matches.
                Assert.True(sink.WaitForState(isFailureMail, 10));
                string sMail = sink.State.Single(isFailureMail).Replace("\r\n", "\n");
                // Both addresses from the ';'-separated EmailId appear in angle brackets, so each
                // one received the failure mail.
                Assert.Contains("<ops945@localhost>", sMail);
                Assert.Contains("<audit945@localhost>", sMail);
                Assert.Contains("SiteId=945\nProcess=PrintReport\n", sMail);
            }
        }
    }
}
