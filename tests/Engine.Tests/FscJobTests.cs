/*
 * Runs the engine's on-demand and scheduled FSC jobs end to end. Each test rewrites a site's rows
 * with Site and points the site at an FSC simulator on a loopback port of its own. It files a
 * request row or a due event with Sql, then runs the service through WithService until WaitFor
 * sees the job's result in the database. The checks then read the request, log and data rows, and
 * the simulator's State, which records what the controller was sent or did. Sql and Rows open a
 * new connection on each call with the one decrypted connection string, and the mail tests use an
 * SMTP simulator on port 25.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using PhoenixNextGen.CommonServices;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The engine's FSC jobs, each started by the service (PhoenixService and its dispatcher) from a
    /// request row put into the database as the application files it, against the FSC stand-in
    /// (stubs/FscSimulator) on a port of its own. Sites 6xx, ports 16001-16099.
    /// </summary>
    public class FscJobTests
    {
        /// <summary>
        /// Decrypted once, when the class is first used, and shared by Sql and Rows.
        /// </summary>
        static readonly string sConnectionString = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);

        /// <summary>Runs SQL with parameters given as name, value pairs; returns the first value.</summary>
        static object Sql(string sSql, params object[] nameValues)
        {
            using (SqlConnection con = new SqlConnection(sConnectionString))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sSql, con);
                // nameValues alternates names and values, so its length must be even; an odd count
                // reads past the end at nameValues[i + 1]. A null value goes in as DBNull.Value,
                // because a parameter whose value is null is not sent as SQL NULL.
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                // ExecuteScalar returns the first column of the first row of the first result set.
                // For "INSERT ...; SELECT LAST_INSERT_ID()" the value therefore comes from the
                // SELECT. It is null when no row comes back and DBNull.Value for a NULL column.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Works like Sql but returns every row. The connection is never opened here, because
        /// SqlDataAdapter.Fill opens a closed connection and closes it again after filling.
        /// </summary>
        static DataTable Rows(string sSql, params object[] nameValues)
        {
            using (SqlConnection con = new SqlConnection(sConnectionString))
            {
                SqlCommand cmd = new SqlCommand(sSql, con);
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Gives RepriceTests.WaitFor a 120-second default in this class; the longer jobs pass 240.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int iSeconds = 120)
        {
            return RepriceTests.WaitFor(condition, iSeconds);
        }

        /// <summary>A site on the FSC stand-in's port, with the stand-in's passwords; its old rows gone.</summary>
        static void Site(string sSiteId, int iPort, bool bClearTransAfterPoll = false, string sPassword2 = "MAINPW")
        {
            // Removes the site's rows from each request, log and transaction table these tests
            // read, with Site last, so a test sees only the rows it files. The table names come
            // from this fixed list.
            foreach (string sTable in new[] { "Transactions", "TransIncomplete", "SitePollLog", "PollLogStatus", "PollingRequest",
                                              "SchedulerRequest", "SchedulerPollLog", "SchedulerLastResult", "CardUpdateSiteRequest",
                                              "ResendCardRequest", "CardBackupRestoreRequest", "SiteBackupRestoreRequest", "TerminalRequest",
                                              "SiteConnectInfo", "Site" })
                Sql("DELETE FROM " + sTable + " WHERE SiteId = @SiteId", "@SiteId", sSiteId);
            // LoginName, Password1 and Password2 are the three log-on passwords; the terminal test
            // types MODEMPW, SHOWPW and MAINPW in that order. A Password2 of WRONGPW makes the
            // simulator refuse the main password, as the scheduled-poll and site-backup tests
            // expect.
            Sql("INSERT INTO Site (SiteId, Name, ClearTransAfterPoll) VALUES (@SiteId, 'SIM SITE 1', @Clear); " +
                "INSERT INTO SiteConnectInfo (SiteId, Baud, Parity, Length, StopBits, InactiveTimeout, defaultConn, ipaddress, LoginName, Password1, Password2) " +
                "VALUES (@SiteId, '9600', 'N', '8', '1', '5', 'TCPIP', @Address, 'MODEMPW', 'SHOWPW', @Password2)",
                "@SiteId", sSiteId, "@Clear", bClearTransAfterPoll, "@Address", "127.0.0.1/" + iPort, "@Password2", sPassword2);
        }

        /// <summary>A data file for the FSC stand-in: its sample's settings with the given records.</summary>
        static string FscData(params string[] records)
        {
            // Eight hex digits of a new Guid keep each test's file name apart in the shared temp
            // folder; the caller deletes the file.
            string sFile = Path.Combine(Path.GetTempPath(), "fsc-data-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            // The sample's settings come first and the records after them. With no records the
            // file describes a controller with settings but no transactions or cards, which the
            // backup tests use as an empty replacement.
            File.WriteAllLines(sFile, new[] { "site SIM SITE 1", "cardcode abcdef", "version 4.21.03", "header bcdfghi", "menu off",
                                              "price 1 3.459" }.Concat(records));
            return sFile;
        }

        /// <summary>Runs the service (as Program.RunInteractive does) while the check waits for the job.</summary>
        static void WithService(Action check)
        {
            RepriceTests.WithService(check);
        }

        [Fact]
        public void OnDemandPollStoresTheTransactionsAndClearsThemAtTheSite()
        {
            // The checks below read sequence, time, date, card, quantity and total from these
            // records. For example, 0203/0902/03162024 becomes TransNum 203 at 09:02 on 16 March
            // 2024, and 15.250 x 3.459 = 52.75.
            string sData = FscData("trans 0201/0712/03152024/6010001/01/12.345/3.459/42.70/",
                                   "trans 0202/0731/03152024/6010002/01/20.000/3.459/69.18/",
                                   "trans 0203/0902/03162024/6010001/01/15.250/3.459/52.75/");
            using (Simulator fsc = Simulator.Fsc(16001, "Data=" + sData))
            {
                // ClearTransAfterPoll is on for 601, so after the poll the controller is expected
                // to have cleared what was read.
                Site("601", fsc.Port, bClearTransAfterPoll: true);
                // Only card 6010001 is given an account here; 6010002 gets no Card row.
                Sql("DELETE FROM Card WHERE CardNumber = '6010001'; INSERT INTO Card (CardNumber, AcctNum) VALUES ('6010001', '601A'); " +
                    "INSERT INTO PollingRequest (SiteId, UserId) VALUES ('601', 'sysadmin')");
                // Site 614's controller closes its side of the connection at once: its poll fails instead of waiting for ever.
                TcpListener closing = new TcpListener(IPAddress.Loopback, 16014);
                // The task accepts one connection on 614's port and shuts its sending side, so the
                // engine reads end of stream. It then reads until the engine closes its side.
                closing.Start();
                Task.Run(() => { using (Socket s = closing.AcceptSocket()) { s.Shutdown(SocketShutdown.Send); while (s.Receive(new byte[64]) > 0) { } } });
                Site("614", 16014);
                Sql("INSERT INTO PollingRequest (SiteId, UserId) VALUES ('614', 'sysadmin')");

                // The wait ends once the two sites have logged at least two rows between them; the
                // checks below expect one for each.
                WithService(() => Assert.True(WaitFor(() => Convert.ToInt32(Sql("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId IN ('601', '614')")) > 1)));
                closing.Stop();

                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId = '601' AND Process = 'Polling' AND IsSuccess = 1")));
                // GROUP_CONCAT gives "0" only when 614 has exactly one Polling row and that row
                // failed.
                Assert.Equal("0", Sql("SELECT GROUP_CONCAT(IsSuccess) FROM PollLogStatus WHERE SiteId = '614' AND Process = 'Polling'"));
                DataRow request = Rows("SELECT Status, Message FROM PollingRequest WHERE SiteId = '601'").Rows[0];
                Assert.Equal("Done", request["Status"]);
                Assert.Equal("Polling process done successfully", request["Message"]);
                // Known card: a transaction; unknown card: an incomplete one.
                DataTable trans = Rows("SELECT TransNum, Date, Time, Card1, AcctNum, Pump, Qty, PPG, TransTotal FROM Transactions WHERE SiteId = '601' ORDER BY TransNum");
                // Transactions 201 and 203 carry card 6010001, so after ordering, row 1 is 203,
                // read from the third data line.
                Assert.Equal(new[] { 201, 203 }, trans.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TransNum"])));
                Assert.Equal(new DateTime(2024, 3, 16), trans.Rows[1]["Date"]);
                Assert.Equal("09:02", trans.Rows[1]["Time"]);
                Assert.Equal("601A", trans.Rows[1]["AcctNum"]);
                Assert.Equal(15.25m, trans.Rows[1]["Qty"]);
                Assert.Equal(52.75m, trans.Rows[1]["TransTotal"]);
                Assert.Equal("6010002", Sql("SELECT Card1 FROM TransIncomplete WHERE SiteId = '601' AND TransNum = 202"));
                // Three records read: two stored, one incomplete, none duplicated or discarded.
                Assert.Equal("3/2/1/0/0", Sql("SELECT CONCAT_WS('/', NumRecords, Successful, UnSuccessful, Duplicates, Discarded) FROM SitePollLog WHERE SiteID = '601'"));
                // Cleared at the site up to the last transaction read.
                Assert.DoesNotContain(fsc.State, l => l.StartsWith("trans "));
                // The date and sequence are those of the last record, 0203 of 03162024, and the
                // count covers all three.
                Assert.Contains("cleared Mar 16, 2024 SEQUENCE 0203 (3 transactions)", fsc.State);
            }
            File.Delete(sData);
        }

        /// <summary>A scheduled event for one site, due now; returns its poll id.</summary>
        static int Event(string sSiteId, string sProcess, int iRetries)
        {
            // Deleting by name first keeps one event per site across runs. A NextRunTime one
            // minute in the past makes the event due when the dispatcher next looks, and the
            // insert's LAST_INSERT_ID() is returned as the Poll_Id used below.
            Sql("DELETE FROM Event_master WHERE EventName = @Name", "@Name", "Engine test " + sSiteId);
            return Convert.ToInt32(Sql("INSERT INTO Event_master (EventName, Process, SiteIds, NextRunTime, Retries) " +
                                       "VALUES (@Name, @Process, @SiteId, DATE_SUB(NOW(3), INTERVAL 1 MINUTE), @Retries); SELECT LAST_INSERT_ID()",
                                       "@Name", "Engine test " + sSiteId, "@Process", sProcess, "@SiteId", sSiteId, "@Retries", iRetries));
        }

        [Fact]
        public void ScheduledPollLogsEachSiteAndRetriesASiteThatRefusesThePassword()
        {
            string sData = FscData("trans 0301/0712/03152024/6020001/01/12.345/3.459/42.70/");
            using (Simulator fsc = Simulator.Fsc(16002, "Data=" + sData))
            {
                Site("602", fsc.Port);
                // Both sites share one simulator, and only 603's main password differs.
                Site("603", fsc.Port, sPassword2: "WRONGPW");
                int iPollOk = Event("602", "Polling", 1);
                // Retries 2 for the refused site, so the wait below expects exactly two refusals.
                int iPollRefused = Event("603", "Polling", 2);
                Sql("UPDATE Event_master SET EmailId = 'ops603@localhost' WHERE Poll_Id = @Poll", "@Poll", iPollRefused);

                // The dispatcher files the due events once a minute (stp_Scheduler); the scheduler
                // thread runs them. 603 is refused at the main password on each of its two tries.
                // The engine mails through port 25, where other runs may have a sink of their own for a while.
                Simulator smtp = null;
                // Simulator.Smtp throws InvalidOperationException while it can't take port 25, and
                // WaitFor keeps trying. The lambda leaves the opened simulator in smtp for the
                // using block.
                Assert.True(WaitFor(() => { try { smtp = Simulator.Smtp(25); return true; } catch (InvalidOperationException) { return false; } }));
                using (smtp)
                {
                    // Counting distinct sites in SchedulerLastResult waits for both jobs, whatever
                    // their outcome.
                    WithService(() => Assert.True(WaitFor(() => fsc.State.Count(l => l == "logon refused: main password") == 2
                        && Convert.ToInt32(Sql("SELECT COUNT(DISTINCT SiteId) FROM SchedulerLastResult WHERE SiteId IN ('602', '603')")) == 2, 240)));
                    // The failure is mailed to the event's address.
                    Assert.True(smtp.WaitForState(m => m.Contains("<ops603@localhost>") && m.Replace("\r\n", "\n").Contains("PollID=" + iPollRefused + "\n"), 10));
                }

                Assert.Equal("Polling/1", Sql("SELECT CONCAT_WS('/', Process, IsSuccess) FROM SchedulerPollLog WHERE SiteId = '602' AND PollId = @Poll", "@Poll", iPollOk));
                Assert.Equal("FSC/1", Sql("SELECT CONCAT_WS('/', Type, IsSuccess) FROM SchedulerLastResult WHERE SiteId = '602' AND PollId = @Poll", "@Poll", iPollOk));
                // This test gives card 6020001 no Card row, and the transaction lands in
                // TransIncomplete.
                Assert.Equal(301, Convert.ToInt32(Sql("SELECT TransNum FROM TransIncomplete WHERE SiteId = '602'")));
                // 603's rows carry IsSuccess 0 under its own PollId.
                Assert.Equal("Polling/0", Sql("SELECT CONCAT_WS('/', Process, IsSuccess) FROM SchedulerPollLog WHERE SiteId = '603' AND PollId = @Poll", "@Poll", iPollRefused));
                Assert.Equal("FSC/0", Sql("SELECT CONCAT_WS('/', Type, IsSuccess) FROM SchedulerLastResult WHERE SiteId = '603' AND PollId = @Poll", "@Poll", iPollRefused));
            }
            File.Delete(sData);
        }

        /// <summary>
        /// Files a backup ('B') or restore ('R') request and waits for the job's result in the poll log
        /// (written after BYE) and its last message; returns the request's message.
        /// </summary>
        static string BackupRequest(string sTable, string sSiteId, string sKind, string sProcess)
        {
            // The count is taken before the request is filed, so a log row from an earlier job for
            // the same site and process doesn't end the wait.
            Func<int> logged = () => Convert.ToInt32(Sql("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId = @Site AND Process = @Process",
                                                         "@Site", sSiteId, "@Process", sProcess));
            int iLogged = logged();
            int iRequest = Convert.ToInt32(Sql("INSERT INTO " + sTable + " (SiteId, UserId, BackupOrRestore) VALUES (@Site, 'sysadmin', @Kind); SELECT LAST_INSERT_ID()",
                                               "@Site", sSiteId, "@Kind", sKind));
            // Convert.ToString turns a null or DBNull message into an empty string, which doesn't
            // start with "Connect". The wait then rests on the new log row alone.
            Func<string> message = () => Convert.ToString(Sql("SELECT Message FROM " + sTable + " WHERE RequestId = @Id", "@Id", iRequest));
            // WaitFor's result is not checked: after 90 seconds the current message is returned,
            // and the caller's Assert.Equal fails on it.
            WaitFor(() => logged() > iLogged && !message().StartsWith("Connect"), 90);
            return message();
        }

        static void MoveSite(string sSiteId, int iPort)
        {
            // Only the address changes, so the site's next job connects to the simulator on the
            // new port.
            Sql("UPDATE SiteConnectInfo SET ipaddress = @Address WHERE SiteId = @Site", "@Address", "127.0.0.1/" + iPort, "@Site", sSiteId);
        }

        [Fact]
        public void CardBackupOfASiteRestoresToAnEmptyController()
        {
            string sEmpty = FscData();
            // fsc runs the default sample; replaced has the settings but no cards.
            using (Simulator fsc = Simulator.Fsc(16007))
            using (Simulator replaced = Simulator.Fsc(16008, "Data=" + sEmpty))
            {
                Site("607", fsc.Port);
                Sql("DELETE FROM CardBackup WHERE SiteId = '607'");
                WithService(() =>
                {
                    // Each request is filed only after the one before has logged its result, so
                    // backup, move and restore run in this order within one service run.
                    Assert.Equal("Card Backup done successfully...", BackupRequest("CardBackupRestoreRequest", "607", "B", "BackupCard"));
                    // The site's controller is replaced by an empty one, which gets the backup.
                    MoveSite("607", replaced.Port);
                    Assert.Equal("Card Restore done successfully...", BackupRequest("CardBackupRestoreRequest", "607", "R", "RestoreCard"));
                });

                string sBackup = Convert.ToString(Sql("SELECT BackupFile FROM CardBackup WHERE SiteId = '607'"));
                Assert.Contains("<Record>100003//A01002//FLEET TWO//0003//", sBackup);
                // The restored card lines equal the original's, in the same order.
                Assert.Equal(fsc.State.Where(l => l.StartsWith("card ")), replaced.State.Where(l => l.StartsWith("card ")));
                Assert.Equal(3, replaced.State.Count(l => l.StartsWith("card ")));
            }
            File.Delete(sEmpty);
        }

        [Fact]
        public void SiteBackupRestoresToAnotherController()
        {
            string sEmpty = FscData();
            string sOtherVersion = FscData("version 5.00.01");
            using (Simulator fsc = Simulator.Fsc(16009))
            using (Simulator replaced = Simulator.Fsc(16010, "Data=" + sEmpty))
            using (Simulator other = Simulator.Fsc(16013, "Data=" + sOtherVersion))
            {
                Site("609", fsc.Port);
                // 613 shares the port but has the wrong main password, for the failed backup
                // below.
                Site("613", fsc.Port, sPassword2: "WRONGPW");
                Sql("DELETE FROM SiteBackup WHERE SiteId = '609'");
                WithService(() =>
                {
                    Assert.Equal("Site Backup done successfully...", BackupRequest("SiteBackupRestoreRequest", "609", "B", "BackupSystem"));
                    MoveSite("609", replaced.Port);
                    Assert.Equal("Site Restore done successfully...", BackupRequest("SiteBackupRestoreRequest", "609", "R", "RestoreSystem"));
                    // A controller of another software version refuses the backup; a wrong main password ends a backup at the log-on.
                    MoveSite("609", other.Port);
                    Assert.Equal("FSC software version is not matching with backup file version", BackupRequest("SiteBackupRestoreRequest", "609", "R", "RestoreSystem"));
                    Assert.Equal("Log on failed on main password", BackupRequest("SiteBackupRestoreRequest", "613", "B", "BackupSystem"));
                });

                Assert.Contains("<FSCAppVersion>4.21.03</FSCAppVersion>", Convert.ToString(Sql("SELECT BackupFile FROM SiteBackup WHERE SiteId = '609'")));
                // Waits up to 10 seconds for this line in replaced's State before the sys lines of
                // both controllers are compared.
                Assert.True(replaced.WaitForState(l => l == "sys GRADE/3/DIESEL/", 10));
                Assert.Equal(fsc.State.Where(l => l.StartsWith("sys ")), replaced.State.Where(l => l.StartsWith("sys ")));
                // Each job logs its result once.
                Assert.Equal("1,0", Sql("SELECT GROUP_CONCAT(IsSuccess ORDER BY Id) FROM PollLogStatus WHERE SiteId = '609' AND Process = 'RestoreSystem'"));
                // A single 0: 613's failed backup logged once.
                Assert.Equal("0", Sql("SELECT GROUP_CONCAT(IsSuccess ORDER BY Id) FROM PollLogStatus WHERE SiteId = '613' AND Process = 'BackupSystem'"));
            }
            File.Delete(sEmpty);
            File.Delete(sOtherVersion);
        }

        [Fact]
        public void LogMailRequestMailsTheSitesLogOfThatDay()
        {
            // The site's communication log of 15 March 2024, as the engine writes it.
            string sDir = Path.Combine(ConfigurationManager.AppSettings["LogFile"], "20240315");
            // The folder under the configured LogFile path is named by date, here 20240315, and
            // the file by site id; the request's LogDate 03/15/2024 selects them.
            Directory.CreateDirectory(sDir);
            File.WriteAllText(Path.Combine(sDir, "610.txt"), "03/15/2024 07:12:00.000 STAT: === START COMMDETAIL LOG ===\r\n");
            // No simulator is opened on 16011; the checks read only the request's message and the
            // mail.
            Site("610", 16011);

            // The engine mails through port 25, where other runs may have a sink of their own for a while.
            Simulator smtp = null;
            Assert.True(WaitFor(() => { try { smtp = Simulator.Smtp(25); return true; } catch (InvalidOperationException) { return false; } }));
            using (smtp)
            {
                // 'L' files a log-mail request in the same table as backups and restores, and
                // EmailLog is the address the mail goes to.
                int iRequest = Convert.ToInt32(Sql("INSERT INTO SiteBackupRestoreRequest (SiteId, UserId, BackupOrRestore, LogDate, EmailLog) " +
                                                   "VALUES ('610', 'sysadmin', 'L', '03/15/2024', 'administrator@localhost'); SELECT LAST_INSERT_ID()"));
                // Sql returns DBNull.Value while Message is NULL, so 'is string' turns true once
                // the job writes any message.
                WithService(() => Assert.True(WaitFor(() => Sql("SELECT Message FROM SiteBackupRestoreRequest WHERE RequestId = @Id", "@Id", iRequest) is string, 60)));

                Assert.Equal("Requested log file has sent", Sql("SELECT Message FROM SiteBackupRestoreRequest WHERE RequestId = @Id", "@Id", iRequest));
                // Mail bodies wrap Base64 into lines, so every line break is removed from a
                // message before searching for the file's Base64 text.
                string sAttached = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(sDir, "610.txt")));
                // The attachment is named date_site.txt, here 20240315_610.txt.
                Assert.Contains(smtp.State, m => m.Contains("X-Envelope-To: <administrator@localhost>") && m.Contains("20240315_610.txt")
                                                 && m.Replace("\r\n", "").Replace("\n", "").Contains(sAttached));
            }
        }

        [Fact]
        public void TerminalSessionSendsEachCommandRowAndStoresTheReply()
        {
            using (Simulator fsc = Simulator.Fsc(16012))
            {
                Site("612", fsc.Port);
                // The commands are filed before the service starts. They are expected to go out in
                // insert order, each reply stored on its own row.
                Sql("DELETE FROM TerminalCommand WHERE SiteId = '612'; " +
                    "INSERT INTO TerminalRequest (SiteId, ConnectionType, UserId) VALUES ('612', 'TCPIP', 'sysadmin')");
                // What a user types: the log-on, a command, the end of the session.
                foreach (string sCommand in new[] { "MODEMPW", "SHOWPW", "HELLO", "MAINPW", "SHOW VERSION", "BYE" })
                    Sql("INSERT INTO TerminalCommand (SiteId, Command, UserId) VALUES ('612', @Command, 'sysadmin')", "@Command", sCommand);

                WithService(() => Assert.True(WaitFor(() => "Done".Equals(Sql("SELECT Status FROM TerminalRequest WHERE SiteId = '612'")))));

                Assert.Equal("DisConnect FSC", Sql("SELECT RecData FROM TerminalRequest WHERE SiteId = '612'"));
                // Each reply starts with the echoed command, then the controller's answer and
                // prompt, with CRLF line ends.
                Assert.Equal("HELLO\r\nENTER MAIN PASSWORD: ", Sql("SELECT Reply FROM TerminalCommand WHERE SiteId = '612' AND Command = 'HELLO'"));
                Assert.Equal("SHOW VERSION\r\n4.21.03\r\nR>", Sql("SELECT Reply FROM TerminalCommand WHERE SiteId = '612' AND Command = 'SHOW VERSION'"));
                // All six commands, the log-on and BYE included, end as Done.
                Assert.Equal(6, Convert.ToInt32(Sql("SELECT COUNT(*) FROM TerminalCommand WHERE SiteId = '612' AND Status = 'Done'")));
            }
        }

        /// <summary>An account and its cards, due at every site (as the Accounts/Cards screens save them).</summary>
        static void Cards(string sAcctNum, params string[] cardNumbers)
        {
            // AcctNum and SysActNum take the same value. The account's old AccountSiteStatus rows
            // are deleted, so a row found later comes from this run.
            Sql("DELETE FROM Account WHERE AcctNum = @Acct; DELETE FROM AccountSiteStatus WHERE AcctNum = @Acct; " +
                "INSERT INTO Account (AcctNum, AcctName, SysActNum, Status) VALUES (@Acct, 'FLEET TEST', @Acct, 'V')", "@Acct", sAcctNum);
            // Each card is flagged for update and for all sites, and its CardSiteStatus rows are
            // removed, so no site counts it as sent. `Update` is quoted because UPDATE is an SQL
            // keyword.
            foreach (string sCard in cardNumbers)
                Sql("DELETE FROM Card WHERE CardNumber = @Card; DELETE FROM CardSiteStatus WHERE CardNumber = @Card; " +
                    "INSERT INTO Card (CardNumber, AcctNum, Name, CardType, StatCode, `Update`, AllSites) VALUES (@Card, @Acct, 'DRIVER', 'S', 'V', 1, 1)",
                    "@Card", sCard, "@Acct", sAcctNum);
        }

        static string CardStatus(string sSiteId, string sCard)
        {
            // Gives 'sent' when the site's SentOn is at or after the card's TimeStamp, and 'due'
            // when it is older. With no CardSiteStatus row, ExecuteScalar gives null and
            // Convert.ToString gives an empty string.
            return Convert.ToString(Sql("SELECT IF(s.SentOn >= c.TimeStamp, 'sent', 'due') FROM CardSiteStatus s JOIN Card c ON c.CardNumber = s.CardNumber " +
                                        "WHERE s.SiteId = @Site AND s.CardNumber = @Card", "@Site", sSiteId, "@Card", sCard));
        }

        [Fact]
        public void CardUpdateSendsTheDueCardsAndStopsAtARejectedRecord()
        {
            using (Simulator fsc = Simulator.Fsc(16004))
            using (Simulator refusing = Simulator.Fsc(16005, "RejectCards=6050002"))
            {
                Site("604", fsc.Port);
                Site("605", refusing.Port);
                // In the zone step below, LAST_INSERT_ID() is the new SiteZone row's id, so
                // 6040003 belongs to a zone whose only member is 604. 6040004 gets zone '0' and
                // loses AllSites.
                Cards("604A", "6040001", "6040002", "6040003", "6040004");
                Cards("605A", "6050001", "6050002");
                // Cards of a fuel zone go to its member sites only.
                Sql("DELETE FROM SiteZone WHERE ZoneName = 'Engine test 604'; INSERT INTO SiteZone (ZoneName, Members) VALUES ('Engine test 604', '604'); " +
                    "UPDATE Card SET AllSites = 0, FuelZone = LAST_INSERT_ID() WHERE CardNumber = '6040003'; " +
                    "UPDATE Card SET AllSites = 0, FuelZone = '0' WHERE CardNumber = '6040004'");
                // 6040002 went to site 604 before and has changed since: sent again under UPDATE.
                Sql("INSERT INTO CardSiteStatus (SiteId, CardNumber, SentOn) VALUES ('604', '6040002', '2000-01-01')");
                // 100003, which site 604 took, has been deleted since: its delete record goes under UPDATE.
                Sql("DELETE FROM CardDeleted WHERE CardNumber = '100003'; DELETE FROM CardSiteStatus WHERE CardNumber = '100003'; " +
                    "INSERT INTO CardDeleted (CardNumber, DeletedOn) VALUES ('100003', NOW(3)); " +
                    "INSERT INTO CardSiteStatus (SiteId, CardNumber, SentOn) VALUES ('604', '100003', '2000-01-01')");
                // Both requests are filed before the service starts, and each site's job ends with
                // one UpdateCard row in PollLogStatus.
                Sql("INSERT INTO CardUpdateSiteRequest (SiteId, UserName) VALUES ('604', 'sysadmin'); " +
                    "INSERT INTO CardUpdateSiteRequest (SiteId, UserName) VALUES ('605', 'sysadmin')");

                WithService(() =>
                {
                    // While the engine is at the site the request is running, so the application turns down a second one.
                    Assert.True(WaitFor(() => "Started".Equals(Sql("SELECT Status FROM CardUpdateSiteRequest WHERE SiteId = '604' AND Message LIKE 'Connect%'")), 60));
                    // The first wait caught 604's request as Started while its Message began with
                    // Connect; this one waits for both sites' results.
                    Assert.True(WaitFor(() => Convert.ToInt32(Sql("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId IN ('604', '605') AND Process = 'UpdateCard'")) == 2));
                });

                Assert.Equal("Card Update process done successfully/Done", Sql("SELECT CONCAT_WS('/', Message, Status) FROM CardUpdateSiteRequest WHERE SiteId = '604'"));
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT IsSuccess FROM PollLogStatus WHERE SiteId = '604'")));
                Assert.Equal("sent", CardStatus("604", "6040001"));
                Assert.Equal("sent", CardStatus("604", "6040002"));
                Assert.Equal("sent", CardStatus("604", "6040003"));
                // 6040004 has no status row at all for 604, so it was never sent there.
                Assert.Equal("", CardStatus("604", "6040004"));
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM AccountSiteStatus WHERE SiteId = '604' AND AcctNum = '604A'")));
                // The FSC holds the records as sent: a, then b (status, two restriction numbers, type), c, d.
                Assert.Contains("card 6040001//V00S//DRIVER//604A//", fsc.State);
                Assert.Contains("card 6040002//V00S//DRIVER//604A//", fsc.State);
                // The sample holds card 100003, whose record the card backup test finds, and after
                // the delete record no card line for it is left.
                Assert.DoesNotContain(fsc.State, l => l.StartsWith("card 100003//"));

                // The update stops at the rejected 6050002. 6050001, sent before it, is marked
                // sent, and 6050002 keeps no status row.
                Assert.Equal("FSC has rejected a record, the operation has been aborted/Failed", Sql("SELECT CONCAT_WS('/', Message, Status) FROM CardUpdateSiteRequest WHERE SiteId = '605'"));
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT IsSuccess FROM PollLogStatus WHERE SiteId = '605'")));
                Assert.Equal("sent", CardStatus("605", "6050001"));
                Assert.Equal("", CardStatus("605", "6050002"));
                Assert.Contains(refusing.State, l => l.StartsWith("rejected 6050002//"));
            }
        }

        [Fact]
        public void CardResendFillsTheEmptyCardFileOfASite()
        {
            // A controller whose card file is empty (its storage defined).
            string sData = FscData();
            using (Simulator fsc = Simulator.Fsc(16006, "Data=" + sData))
            {
                Site("606", fsc.Port);
                Cards("606A", "6060001");
                // SentOn is set to now, so by CardStatus the card already counts as sent when the
                // resend starts.
                Sql("INSERT INTO CardSiteStatus (SiteId, CardNumber, SentOn) VALUES ('606', '6060001', NOW(6)); " +
                    "INSERT INTO ResendCardRequest (SiteId, UserId) VALUES ('606', 'sysadmin')");

                // Waits until Message is a string containing "done"; the exact text is checked
                // next.
                WithService(() => Assert.True(WaitFor(() => Sql("SELECT Message FROM ResendCardRequest WHERE SiteId = '606'") is string sMessage
                                                             && sMessage.Contains("done"))));

                Assert.Equal("Resend Card process done successfully", Sql("SELECT Message FROM ResendCardRequest WHERE SiteId = '606'"));
                // Every card goes, whatever the site took before.
                Assert.Contains("card 6060001//V00S//DRIVER//606A//", fsc.State);
                // The account also goes out as a record of its own, with status V and its name,
                // and an AccountSiteStatus row is written for the site.
                Assert.Contains("card 606A//V//FLEET TEST//606A//", fsc.State);
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM AccountSiteStatus WHERE SiteId = '606' AND AcctNum = '606A'")));
            }
            File.Delete(sData);
        }
    }
}
