/*
 * Exercises the Admin scheduler calls, Transactions, Site poll status and exports, ImportExport
 * layouts, Cards reprice and Tanks gauge edits against the suite database. A static constructor
 * writes the connection setting once, then recreates the fixture sites, account and cards, so
 * tests start from known rows. Tests drive the business classes with hand-built form arrays
 * (EventValues, TransactionValues) and check both the returned codes and stamps and the tables
 * themselves through Sql and Query. Edits follow read-stamp-then-save: each accepted save returns
 * a new stamp, and a save carrying an older one is refused. Most tests clear leftovers under their
 * own names or sites before they begin.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataBaseLayer;
using PhoenixNextGen.CommonServices;
using PhoenixNextGen.PhoenixCore;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The Scheduler, FSC Transactions and ATG Transactions screens through PhoenixCore as their
    /// view models call it: scheduled events as the engine's scheduler reads them, transactions,
    /// deleted transactions, poll status, exports, reprice and the gauge data. The tests use sites
    /// "Q31" and "Q32", account "Q3ACCT" and cards "Q3C…" of their own.
    /// </summary>
    public class SchedulerTransactionsTests
    {
        const string SiteA = "Q31", SiteB = "Q32", Account = "Q3ACCT";

        static readonly string conn;

        /// <summary>
        /// Runs once before the class is first used, so conn is set before any Sql or Query call.
        /// </summary>
        static SchedulerTransactionsTests()
        {
            AppConfig.UseSuiteDatabase();
            conn = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
            foreach (string site in new[] { SiteA, SiteB })
            {
                // Delete-then-insert makes a rerun or an aborted run end with the same fixture.
                // Name and ShortName are both "Test Q31" or "Test Q32", the name the transaction
                // and export screens filter by.
                Sql("DELETE FROM Site WHERE SiteId = @s", new SqlParameter("@s", site));
                Sql("INSERT INTO Site (SiteId, Name, ShortName, System) VALUES (@s, @n, @n, 2)", new SqlParameter("@s", site), new SqlParameter("@n", "Test " + site));
            }
            Sql("DELETE FROM Account WHERE AcctNum = @a", new SqlParameter("@a", Account));
            Sql("INSERT INTO Account (AcctNum, AcctName) VALUES (@a, 'Q3 Fleet')", new SqlParameter("@a", Account));
            Sql("DELETE FROM Card WHERE CardNumber IN ('Q3C1', 'Q3C2')");
            // Both cards belong to Q3ACCT, the account the incomplete import fills in from the
            // card.
            Sql("INSERT INTO Card (CardNumber, AcctNum, Name, CardType) VALUES ('Q3C1', @a, 'Ann', 'S'), ('Q3C2', @a, 'Bob', 'S')", new SqlParameter("@a", Account));
        }

        static void Sql(string sql, params SqlParameter[] parameters)
        {
            SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
        }

        static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataset(conn, CommandType.Text, sql, parameters).Tables[0];
        }

        /// <summary>
        /// The 33 values of the scheduler form (schedulerDetailsViewModelcs.InsertSchedulerInfo)
        /// for a poll of the sites that runs every 2 hours from start.
        /// </summary>
        static string[] EventValues(string name, string type, string option, string sites, string schedule, string every, string start, string parameters,
            string mode, string pollId, string timeStamp)
        {
            // Slots as these tests use them: 0 is the name, 7 the count, 8 the unit (Hours, Days,
            // Weeks, Once), 9 and 18 the start, and 13 extra parameters such as week days. Slot 14
            // is the option with a trailing semicolon, 19 the comma-joined sites, 21 FSC or ATG,
            // 22 "1" for inserts only, 23 the stamp, 24 the poll id and 28 the mode.
            string[] v = new string[33];
            v[0] = name; v[1] = ""; v[2] = "True"; v[3] = "3"; v[4] = ""; v[5] = ""; v[6] = "False";
            v[7] = every; v[8] = schedule; v[9] = start; v[10] = ""; v[11] = "False"; v[12] = "False"; v[13] = parameters;
            v[14] = option + ";"; v[15] = ""; v[16] = ""; v[17] = "True"; v[18] = start; v[19] = sites; v[20] = "sysadmin"; v[21] = type;
            v[22] = mode == "Insert" ? "1" : "0"; v[23] = timeStamp; v[24] = pollId; v[25] = "False"; v[26] = "True"; v[27] = "False";
            v[28] = mode; v[29] = ""; v[30] = ""; v[31] = "False"; v[32] = "True";
            return v;
        }

        static DataRow ScheduledEvent(string type, int pollId)
        {
            // Single throws unless the scheduler list has exactly one row for the poll id.
            return new Admin().GetScheduledEvents(type).Tables[0].Select("Poll_ID = " + pollId).Single();
        }

        static void DeleteEvents(string type, string name)
        {
            // Removes events of the same name left by earlier runs, since a second event with that
            // name would be refused. The names passed contain no quote, so the filter string
            // parses.
            foreach (DataRow dr in new Admin().GetScheduledEvents(type).Tables[0].Select("EventName = '" + name + "'"))
                new Admin().DeleteScheduledEvent(type, Convert.ToInt32(dr["Poll_ID"]), "sysadmin");
        }

        [Fact]
        public void ScheduledEventIsAddedEditedAndDeletedInTheEngineTable()
        {
            Admin admin = new Admin();
            DeleteEvents("FSC", "Q3 poll");
            // Starts tomorrow at 8 AM, so the first run is the start itself.
            string start = DateTime.Now.AddDays(1).ToString("MM/dd/yyyy") + " 8:00:00 AM";
            int pollId;
            // The sites are passed out of order, and the check below expects them stored as given.
            string stamp = admin.SaveScheduledEvents(EventValues("Q3 poll", "FSC", "PollSite", SiteB + "," + SiteA, "Hours", "2", start, "", "Insert", "0", "0"), out pollId);
            Assert.True(pollId > 0);

            DataRow engine = Query("SELECT Process, SiteIds, RepeatMinutes, NextRunTime, UpdateCardAfterPoll FROM Event_master WHERE Poll_Id = @p", new SqlParameter("@p", pollId)).Rows[0];
            Assert.Equal("Polling", engine["Process"]);
            Assert.Equal(SiteB + "," + SiteA, engine["SiteIds"]);
            // Every 2 Hours is stored as 2 × 60 = 120 minutes.
            Assert.Equal(120, Convert.ToInt32(engine["RepeatMinutes"]));
            Assert.Equal(DateTime.Now.Date.AddDays(1).AddHours(8), Convert.ToDateTime(engine["NextRunTime"]));
            Assert.True(Convert.ToBoolean(engine["UpdateCardAfterPoll"]));
            DataRow listed = ScheduledEvent("FSC", pollId);
            Assert.Equal("Every 2 Hours", listed["Execute"]);
            Assert.Equal(stamp, listed["TimeStamp"]);

            // Edit with the time stamp read; an edit from a form read before it is refused.
            string newStamp = admin.SaveScheduledEvents(EventValues("Q3 poll", "FSC", "UpdateCard", SiteA, "Days", "1", start, "", "Update", pollId.ToString(), stamp), out pollId);
            // The edit changes the option, and the list shows the new event type under the same
            // poll id.
            Assert.Equal("UpdateCard", ScheduledEvent("FSC", pollId)["EventType"]);
            Assert.Equal("-1000", admin.SaveScheduledEvents(EventValues("Q3 poll", "FSC", "PollSite", SiteA, "Days", "1", start, "", "Update", pollId.ToString(), stamp), out pollId));
            // Each accepted save returns a new stamp.
            Assert.NotEqual(stamp, newStamp);

            admin.DeleteScheduledEvent("FSC", pollId, "sysadmin");
            Assert.Empty(Query("SELECT Poll_Id FROM Event_master WHERE Poll_Id = @p", new SqlParameter("@p", pollId)).Rows);
            // Once the event is deleted, an update for its poll id returns -777.
            Assert.Equal("-777", admin.SaveScheduledEvents(EventValues("Q3 poll", "FSC", "PollSite", SiteA, "Days", "1", start, "", "Update", pollId.ToString(), newStamp), out pollId));
        }

        [Fact]
        public void EventNamesAreUniquePerScheduler()
        {
            Admin admin = new Admin();
            DeleteEvents("ATG", "Q3 inventory");
            string start = DateTime.Now.AddDays(2).ToString("MM/dd/yyyy") + " 6:30:00 AM";
            int pollId;
            admin.SaveScheduledEvents(EventValues("Q3 inventory", "ATG", "Inventory", SiteA, "Once", "1", start, "", "Insert", "0", "0"), out pollId);
            // An ATG event goes to TGEvent_Master rather than Event_master, with its Process taken
            // from the option.
            Assert.Equal("Inventory", Query("SELECT Process FROM TGEvent_Master WHERE Poll_Id = @p", new SqlParameter("@p", pollId)).Rows[0][0]);
            int secondId;
            // The same name in the same scheduler with a different option is refused with -1. The
            // id from this call is not used.
            Assert.Equal("-1", admin.SaveScheduledEvents(EventValues("Q3 inventory", "ATG", "Delivery", SiteA, "Once", "1", start, "", "Insert", "0", "0"), out secondId));
            admin.DeleteScheduledEvent("ATG", pollId, "sysadmin");
        }

        [Fact]
        public void WeeklyEventRunsOnItsWeekDaysWhenTheEngineMovesItOn()
        {
            Admin admin = new Admin();
            DeleteEvents("FSC", "Q3 weekly");
            // Mondays and Thursdays, every week; the first run is the first of them after start.
            DateTime start = DateTime.Now.Date.AddDays(1).AddHours(7);
            int pollId;
            // InvariantCulture keeps the AM/PM text and separators in the form's format whatever
            // the machine culture is.
            admin.SaveScheduledEvents(EventValues("Q3 weekly", "FSC", "BackupCard", SiteA, "Weeks", "1", start.ToString("MM/dd/yyyy h:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture), "2,5", "Insert", "0", "0"), out pollId);
            DateTime next = Convert.ToDateTime(Query("SELECT NextRunTime FROM Event_master WHERE Poll_Id = @p", new SqlParameter("@p", pollId)).Rows[0][0]);
            Assert.True(next.DayOfWeek == DayOfWeek.Monday || next.DayOfWeek == DayOfWeek.Thursday);
            Assert.Equal(7, next.Hour);
            // The first run falls at the start's hour, on the first Monday or Thursday within a
            // week of the start.
            Assert.True(next >= start && next < start.AddDays(7));

            // As stp_Scheduler does once the run is due: the run time moves on by RepeatMinutes,
            // and the week days decide.
            Sql("UPDATE Event_master SET NextRunTime = DATE_SUB(NOW(3), INTERVAL 1 MINUTE) WHERE Poll_Id = @p", new SqlParameter("@p", pollId));
            // The assertions do not pin the day; they require only a Monday or Thursday after now
            // and at most seven days ahead.
            Sql("UPDATE Event_master SET NextRunTime = DATE_ADD(NextRunTime, INTERVAL RepeatMinutes MINUTE) WHERE Poll_Id = @p", new SqlParameter("@p", pollId));
            DateTime moved = Convert.ToDateTime(Query("SELECT NextRunTime FROM Event_master WHERE Poll_Id = @p", new SqlParameter("@p", pollId)).Rows[0][0]);
            Assert.True(moved.DayOfWeek == DayOfWeek.Monday || moved.DayOfWeek == DayOfWeek.Thursday);
            Assert.True(moved > DateTime.Now && moved <= DateTime.Now.AddDays(7));
            admin.DeleteScheduledEvent("FSC", pollId, "sysadmin");
        }

        [Fact]
        public void RunNowFilesTheEngineRequestsOfTheEventsSites()
        {
            Admin admin = new Admin();
            DeleteEvents("FSC", "Q3 run now");
            int pollId;
            // A once-only backup three days ahead, for both sites.
            admin.SaveScheduledEvents(EventValues("Q3 run now", "FSC", "BackupSystem", SiteB + "," + SiteA, "Once", "1", DateTime.Now.AddDays(3).ToString("MM/dd/yyyy") + " 9:00:00 PM", "", "Insert", "0", "0"), out pollId);

            // Run now files one pending request per site of the event and returns 751. Asking
            // again while those requests are pending returns 752.
            Assert.Equal(751, new PollTrans().SaveManualPollRequest(pollId.ToString(), "FSC", "sysadmin"));
            DataTable requests = Query("SELECT SiteId FROM SchedulerRequest WHERE Type = 'FSC' AND PollId = @p AND Status = 'Pending' ORDER BY SiteId", new SqlParameter("@p", pollId));
            // Ordered by SiteId, so Q31 comes before Q32 even though the event lists Q32 first.
            Assert.Equal(new[] { SiteA, SiteB }, requests.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            Assert.Equal(752, new PollTrans().SaveManualPollRequest(pollId.ToString(), "FSC", "sysadmin"));
            admin.DeleteScheduledEvent("FSC", pollId, "sysadmin");
            // Deleting the event also removes its requests.
            Assert.Empty(Query("SELECT SiteId FROM SchedulerRequest WHERE Type = 'FSC' AND PollId = @p", new SqlParameter("@p", pollId)).Rows);
        }

        [Fact]
        public void SchedulerHistoryShowsTheEnginesResultsAndClears()
        {
            Admin admin = new Admin();
            // Clears the site's earlier history so the count below is exactly one.
            admin.ClearSchedulerStatus(SiteB, "Scheduler", "sysadmin");
            // What the engine writes after a scheduled poll of the site (CommonClass.UpdateSchedulerLog).
            SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "stp_UpdateSchedulerPollLog",
                new SqlParameter("@vSiteId", SiteB), new SqlParameter("@bIsSuccess", true), new SqlParameter("@vProcess", "Polling"),
                new SqlParameter("@vPollId", "0"), new SqlParameter("@bIsPollCardUpdate", "0"), new SqlParameter("@bIsPollGauge", "0"));
            int total;
            // The FSC view shows the one logged poll, with no reprice result.
            DataRow history = admin.GetSchedulerStatus(0, 50, out total, SiteB, "FSC").Tables[0].Rows[0];
            Assert.Equal(1, total);
            Assert.Equal("Success", history["TransPoll"]);
            Assert.Equal("", history["Reprice"]);
            // The ATG view of the same site shows nothing, since the logged process was FSC
            // polling.
            Assert.Equal(0, admin.GetSchedulerStatus(0, 50, out total, SiteB, "ATG").Tables[0].Rows.Count);

            // The first clear removes the row and returns 1. The second finds nothing and returns
            // -755.
            Assert.Equal("1", admin.ClearSchedulerStatus(SiteB, "Scheduler", "sysadmin"));
            Assert.Equal("-755", admin.ClearSchedulerStatus(SiteB, "Scheduler", "sysadmin"));
        }

        /// <summary>
        /// The 34 values of the transaction form (TransactionsViewModel.InsertFscTransInfo).
        /// </summary>
        static string[] TransactionValues(string mode, string oldType, string oldSite, string transNo, string date, string qty, string timeStamp)
        {
            // Slots 0-2 hold the old type, site and number an update is keyed on (zeros on
            // insert), and 4-8 the site, number, account, account name and card. Slot 12 is the
            // pump, 14 the time, 15 the date, 16 product 7, 17 the price and 18 the quantity. Slot
            // 19 is the total, 3.25 × quantity (10.000 gives 32.50); 27 is the type, 30 the stamp
            // and 31 the mode.
            return new[]
            {
                oldType, mode == "Insert" ? "0" : oldSite, mode == "Insert" ? "0" : transNo, null, SiteA, transNo, Account, "Q3 Fleet", "Q3C1", "",
                "12", "", "057", "12345", "10:30 AM", date, "7", "3.250", qty, (3.25 * double.Parse(qty)).ToString("0.00"), "Ann", "", "T1",
                "True", "False", "", null, "COMPLETE", "NO", "sysadmin", timeStamp, mode, "False", "false"
            };
        }

        static void ClearTransactions()
        {
            // Empties every table these tests read SiteA rows from, so numbering restarts and the
            // lists hold only this test's rows.
            foreach (string table in new[] { "Transactions", "TransIncomplete", "TransDeleted", "SitePollLog" })
                Sql("DELETE FROM " + table + " WHERE SiteId = @s", new SqlParameter("@s", SiteA));
        }

        [Fact]
        public void TransactionIsAddedEditedFilteredDeletedAndRestored()
        {
            Transactions transactions = new Transactions();
            ClearTransactions();
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            DataRow next = transactions.GetCardsForSite(SiteA).Tables[2].Rows[0];
            // Table 2 of the site lookup holds the next transaction number. After the clear it is
            // 1, which pads to "M001".
            string transNo = "M" + next[0].ToString().PadLeft(3, '0');
            Assert.Equal("M001", transNo);
            string stamp = transactions.SaveTransactions(TransactionValues("Insert", "", "0", transNo, today, "10.000", "0"));
            // Inserting the same number again returns -222.
            Assert.Equal("-222", transactions.SaveTransactions(TransactionValues("Insert", "", "0", transNo, today, "10.000", "0")));

            int total;
            // Filtered by the site's name, the listing shows the number, the zero-padded pump and
            // the type under the screen's column headers.
            DataRow listed = transactions.GetTransactionData(0, 100, out total, "Test " + SiteA, "ALL", today, today, "All", "SiteId", "Asc", "1").Tables[0].Rows[0];
            Assert.Equal("M001", listed["Transaction#"]);
            Assert.Equal("057", listed["Pump #"]);
            Assert.Equal("COMPLETE", listed["TransactionType"]);
            Assert.Equal(0, transactions.GetTransactionData(0, 100, out total, SiteA, "ALL", today, today, "Incomplete", "SiteId", "Asc", "1").Tables[0].Rows.Count);

            // Table 3 is the edit form's row and carries the stamp the insert returned.
            DataRow form = transactions.GetSiteAndCardDetails("COMPLETE", SiteA, "M001", today, "10:30 AM").Tables[3].Rows[0];
            Assert.Equal("Q3 Fleet", form["AcctName"]);
            Assert.Equal(stamp, form["TimeStamp"]);
            string newStamp = transactions.SaveTransactions(TransactionValues("Update", "COMPLETE", SiteA, "M001", today, "20.000", stamp));
            // The 30-gallon save with the old stamp returns -555, so the 20-gallon edit stands:
            // 3.25 × 20 = 65.00.
            Assert.Equal("-555", transactions.SaveTransactions(TransactionValues("Update", "COMPLETE", SiteA, "M001", today, "30.000", stamp)));
            Assert.Equal(65.00m, Convert.ToDecimal(Query("SELECT TransTotal FROM Transactions WHERE SiteId = @s", new SqlParameter("@s", SiteA)).Rows[0][0]));
            Assert.NotEqual(stamp, newStamp);

            // Once deleted, the transaction leaves the list and shows in the deleted list under
            // one flag combination but not under another.
            transactions.DeleteTrans(SiteA, false, "M001", "sysadmin", today, "10:30 AM");
            Assert.Equal(0, transactions.GetTransactionData(0, 100, out total, SiteA, "ALL", today, today, "All", "SiteId", "Asc", "1").Tables[0].Rows.Count);
            DataRow deleted = transactions.GetDeletedTransactionData(0, 50, out total, SiteA, Account, "", "", "0", "0", "0", "1", "TransNum", "Asc", "1").Tables[0].Rows[0];
            Assert.Equal("M001", deleted["Transaction#"]);
            Assert.Equal(0, transactions.GetDeletedTransactionData(0, 50, out total, SiteA, Account, "", "", "0", "0", "1", "0", "TransNum", "Asc", "1").Tables[0].Rows.Count);

            // Restores the transaction using the date and time the deleted list shows, and it
            // returns to the Complete list.
            transactions.MoveDeletedTransToCardTerminal(SiteA, deleted["Transaction#"].ToString(), "sysadmin", deleted["Date"].ToString(), deleted["Time"].ToString());
            Assert.Equal(1, transactions.GetTransactionData(0, 100, out total, SiteA, Account, today, today, "Complete", "SiteId", "Asc", "1").Tables[0].Rows.Count);
            Assert.Equal(0, transactions.GetDeletedTransactionData(0, 50, out total, SiteA, "ALL", "", "", "0", "0", "0", "0", "TransNum", "Asc", "1").Tables[0].Rows.Count);
        }

        [Fact]
        public void UserPromptsOfATransactionAreShown()
        {
            Transactions transactions = new Transactions();
            ClearTransactions();
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            transactions.SaveTransactions(TransactionValues("Insert", "", "0", "M001", today, "10.000", "0"));
            Sql("DELETE FROM TransPrompts WHERE SiteId = @s", new SqlParameter("@s", SiteA));
            // The prompt row is keyed by site, numeric transaction 1 and today, which matches
            // "M001" saved today.
            Sql("INSERT INTO TransPrompts (SiteId, TransNum, Date, PromptNo, Prompt, Entry) VALUES (@s, 1, CURDATE(), 2, 'Trailer', '0477')", new SqlParameter("@s", SiteA));
            DataSet ds = transactions.GetSiteAndCardDetails("COMPLETE", SiteA, "M001", today, "10:30 AM");
            // The details come as 17 tables, and table 6 holds the prompt with its entry.
            Assert.Equal(17, ds.Tables.Count);
            Assert.Empty(ds.Tables[5].Rows);
            Assert.Equal("Trailer", ds.Tables[6].Rows[0][0]);
            Assert.Equal("0477", ds.Tables[6].Rows[0][1]);
            Assert.Equal("2", ds.Tables[15].Rows[0][0]);
        }

        [Fact]
        public void IncompleteTransactionsImportIntoPollStatusWhichClears()
        {
            ClearTransactions();
            // An incomplete transaction with no account, so import takes the account from card
            // Q3C2.
            Sql("INSERT INTO TransIncomplete (SiteId, TransNum, SeqNum, Date, Time, Card1, Pump, ProdId, PPG, Qty, TransTotal) VALUES (@s, 501, 501, CURDATE(), '08:00 AM', 'Q3C2', 1, 7, 3.5, 10, 35)",
                new SqlParameter("@s", SiteA));
            new Transactions().ImportInCompleteTransactions();
            Assert.Equal(Account, Query("SELECT AcctNum FROM Transactions WHERE SiteId = @s AND TransNum = 501", new SqlParameter("@s", SiteA)).Rows[0][0]);

            int total;
            // Poll status records the import as Incomplete, with one successful row.
            DataRow status = new Site().GetPollStatus(0, 50, out total, "1").Tables[0].Select("SiteID = '" + SiteA + "'").Single();
            Assert.Equal("Incomplete", status["ImportType"]);
            Assert.Equal(1, Convert.ToInt32(status["Successful"]));
            // The first clear may return any code except -755. With nothing left, the second
            // returns -755.
            Assert.NotEqual("-755", new Admin().ClearSchedulerStatus(SiteA, "PollStatus", "sysadmin"));
            Assert.Equal("-755", new Admin().ClearSchedulerStatus(SiteA, "PollStatus", "sysadmin"));
        }

        [Fact]
        public void TransactionsExportByDefaultAndCustomLayouts()
        {
            ClearTransactions();
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            new Transactions().SaveTransactions(TransactionValues("Insert", "", "0", "M001", today, "10.000", "0"));
            Site site = new Site();
            // One site as the export screen names it (its short name); the CSV File writer reads Date as yyyyMMdd.
            DataTable exported = site.GetExportData("Test " + SiteA, Account, "3", "0", "1", today + " 12:00 AM", today + " 11:59 PM", "0", "1", false, "Sysadmin", "CSV File", false, "").Tables[0];
            Assert.Equal("Q3C1", exported.Rows.Cast<DataRow>().Single()["Single/Driver"]);
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), exported.Rows[0]["Date"]);
            // As the scheduler names it ("ID Name"); other layouts get the date itself.
            exported = site.GetExportData(SiteA + " Test " + SiteA, Account, "1", "0", "1", today + " 12:00 AM", today + " 11:59 PM", "0", "1", false, "sysadmin", "XML File", false, "").Tables[0];
            Assert.Equal(DateTime.Today, exported.Rows.Cast<DataRow>().Single()["Date"]);
            // Exported once, it is no longer "never exported".
            Assert.Empty(site.GetExportData("All", Account, "3", "0", "1", today + " 12:00 AM", today + " 11:59 PM", "0", "1", false, "Sysadmin", "CSV File", false, "").Tables[0].Rows);

            ImportExport importExport = new ImportExport();
            // The layout's columns are deleted before the layout itself, while the subquery can
            // still find the layout's id.
            Sql("DELETE FROM ExportLayoutColumn WHERE LayoutId IN (SELECT ID FROM ExportLayout WHERE FileName = 'Q3 layout')");
            Sql("DELETE FROM ExportLayout WHERE FileName = 'Q3 layout'");
            // Columns are separated by "|", with their parts separated by "~"; the first part is
            // the column name, as the bound list TransNum,Qty shows. The call returns the new
            // layout's id.
            string layoutId = importExport.SaveCustomExport("Q3 layout", "CSV", ",", "2", true, "TransNum~Number~10~0|Qty~Gallons~10~3", "sysadmin");
            // A second layout with the same file name returns -1.
            Assert.Equal("-1", importExport.SaveCustomExport("Q3 layout", "XML", ",", "2", true, "Qty~Qty~10~3", "sysadmin"));
            Assert.Equal("Custom", importExport.getCustomExportInfo().Select("ID = " + layoutId).Single()["FileType"]);
            DataTable columns = importExport.getColumnNameBind(layoutId);
            string columnList = string.Join(",", columns.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
            Assert.Equal("TransNum,Qty", columnList);
            Assert.Equal("CSV", columns.Rows[0]["Format"]);
            // Passing the bound names limits the export to those columns, in that order.
            DataTable custom = site.GetExportData("All", Account, "1", "0", "1", today, today, "0", "1", false, "Sysadmin", "CSV", false, columnList).Tables[0];
            Assert.Equal(new[] { "TransNum", "Qty" }, custom.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
        }

        [Fact]
        public void RepriceSetsNewPricesOfTheAccountsTransactions()
        {
            ClearTransactions();
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            new Transactions().SaveTransactions(TransactionValues("Insert", "", "0", "M001", today, "10.000", "0"));
            // The reprice form has 150 price slots, one per product row by position, followed by
            // from, to, account and user.
            string[] values = new string[154];
            values[6] = "2.000";
            values[150] = today + " 00:01 AM";
            values[151] = today + " 11:59 PM";
            values[152] = Account;
            values[153] = "sysadmin";
            // The screen reads the product rows by position, 32 (or 150) of them.
            int total;
            DataTable products = new Cards().LoadCardReprice(0, 50, out total, "1", "Asc", "Name", "FALSE").Tables[1];
            // Product row 6 is product 7, the product of the test transaction, so slot 6 reprices
            // it.
            Assert.Equal(150, products.Rows.Count);
            Assert.Equal("7", products.Rows[6]["ProdID"].ToString());
            Assert.Equal("1", new Cards().CardRepriceTrans(values));
            DataRow repriced = Query("SELECT PPG, TransTotal FROM Transactions WHERE SiteId = @s", new SqlParameter("@s", SiteA)).Rows[0];
            Assert.Equal(2m, Convert.ToDecimal(repriced["PPG"]));
            // At 2.000 per gallon, the 10 gallons total 20.
            Assert.Equal(20m, Convert.ToDecimal(repriced["TransTotal"]));
            values[6] = null;
            values[5] = "2.500";
            // With only slot 5 priced, which is not this transaction's product, the call returns
            // -101.
            Assert.Equal("-101", new Cards().CardRepriceTrans(values));
        }

        [Fact]
        public void GaugeDataIsEditedAndItsReconciliationSet()
        {
            // Fresh gauge rows for Q32: one inventory of 5000 and one delivery of 800, both today.
            Sql("DELETE FROM SiteGauge WHERE SiteId = @s", new SqlParameter("@s", SiteB));
            Sql("DELETE FROM SiteTankInventory WHERE SiteId = @s", new SqlParameter("@s", SiteB));
            Sql("DELETE FROM SiteTankDeliveries WHERE SiteId = @s", new SqlParameter("@s", SiteB));
            Sql("INSERT INTO SiteGauge (SiteId, ConnectMethod, GaugeType) VALUES (@s, 4, 2)", new SqlParameter("@s", SiteB));
            Sql("INSERT INTO SiteTankInventory (SiteId, TankId, InventoryDate, InventoryTime, InventoryGross) VALUES (@s, '1', CURDATE(), NOW(), 5000)", new SqlParameter("@s", SiteB));
            Sql("INSERT INTO SiteTankDeliveries (SiteId, TankId, DeliveryDate, Delivered) VALUES (@s, '1', CURDATE(), 800)", new SqlParameter("@s", SiteB));

            Tanks tanks = new Tanks();
            // With a gauge row in place, the site is listed with Reconciliation set.
            Assert.True(Convert.ToBoolean(tanks.GetATGSites().Tables[0].Select("SiteId = '" + SiteB + "'").Single()["Reconciliation"]));
            DataSet data = tanks.GetATGTransData(SiteB, true);
            DataRow inventory = data.Tables[0].Rows[0];
            // Edits the inventory row by its id to gross 4950 and 4900, with the last flag False.
            Assert.Equal("1", tanks.UpdateATGInventory(new[] { inventory["Id"].ToString(), "1", inventory["InventoryDate"].ToString(), "4950", "4900", "", "", "", "", "", "False", "sysadmin" }));
            DataRow delivery = data.Tables[1].Rows[0];
            // Edits the delivery to 810 and 805 with BOL 4411, with its flag True.
            Assert.Equal("1", tanks.UpdateATGDelivery(new[] { delivery["Id"].ToString(), "1", "", delivery["DeliveryDate"].ToString(), "810", "805", "0", "4411", "True", "sysadmin" }));
            // Turns reconciliation off for the site.
            tanks.SaveSiteReconciliation(SiteB, false, "sysadmin");

            // Afterwards the inventory row appears only in the false view, where it keeps 4950,
            // while the delivery still shows in the true view with its BOL.
            Assert.Empty(tanks.GetATGTransData(SiteB, true).Tables[0].Rows);
            Assert.Equal(4950d, Convert.ToDouble(tanks.GetATGTransData(SiteB, false).Tables[0].Rows[0]["InventoryGross"]));
            Assert.Equal("4411", tanks.GetATGTransData(SiteB, true).Tables[1].Rows[0]["BOL"]);
            Assert.False(Convert.ToBoolean(tanks.GetATGSites().Tables[0].Select("SiteId = '" + SiteB + "'").Single()["Reconciliation"]));
            // Id 0 matches no inventory row, and the call returns -777.
            Assert.Equal("-777", tanks.UpdateATGInventory(new[] { "0", "1", "", "1", "1", "", "", "", "", "", "True", "sysadmin" }));
        }
    }
}
