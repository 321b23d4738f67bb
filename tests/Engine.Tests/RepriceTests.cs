using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using PhoenixNextGen.CommonServices;
using TimerService;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The engine's price jobs, run by the "ServiceEngine" service (TimerService.PhoenixService)
    /// against the FSC stand-in: the on-demand reprice of a request row (dispatcher slots 36-40) and
    /// the scheduled reprice of a price zone.
    /// </summary>
    public class RepriceTests
    {
        static readonly string sConnectionString = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);

        internal static object Scalar(string sSql, params object[] values)
        {
            using (SqlConnection con = new SqlConnection(sConnectionString))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sSql, con);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        internal static bool WaitFor(Func<bool> condition, int iSeconds = 90)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed > TimeSpan.FromSeconds(iSeconds))
                    return false;
                Thread.Sleep(500);
            }
            return true;
        }

        /// <summary>Runs the service (started and stopped as Program.RunInteractive does) around the body.</summary>
        internal static void WithService(Action body)
        {
            PhoenixService service = new PhoenixService();
            MethodInfo onStart = typeof(ServiceBase).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo onStop = typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic);
            onStart.Invoke(service, new object[] { new string[0] });
            try
            {
                body();
            }
            finally
            {
                onStop.Invoke(service, new object[0]);
            }
        }

        /// <summary>A site reached over TCP/IP at 127.0.0.1/&lt;port&gt; with the FSC stand-in's passwords.</summary>
        internal static void AddTcpSite(string sSiteId, int iPort)
        {
            Scalar("DELETE FROM SiteGauge WHERE SiteId = @p0; DELETE FROM SiteConnectInfo WHERE SiteId = @p0; DELETE FROM Site WHERE SiteId = @p0; " +
                   "INSERT INTO Site (SiteId, Name) VALUES (@p0, 'Engine test'); " +
                   "INSERT INTO SiteConnectInfo (SiteId, Baud, Parity, Length, StopBits, InactiveTimeout, defaultConn, ipaddress, LoginName, Password1, Password2) " +
                   "VALUES (@p0, '9600', 'N', '8', '1', '5', 'TCPIP', @p1, 'MODEMPW', 'SHOWPW', 'MAINPW')",
                   sSiteId, "127.0.0.1/" + iPort);
        }

        /// <summary>A price zone of the given sites with its price list; the sites' last results are cleared.</summary>
        static void AddZone(string sZone, string sMembers, string sPrices)
        {
            Scalar("DELETE FROM PriceZone WHERE ZoneName = @p0; DELETE FROM PriceZoneSiteStatus WHERE ZoneName = @p0; " +
                   "INSERT INTO PriceZone (ZoneName, Members, RepriceValues) VALUES (@p0, @p1, @p2)", sZone, sMembers, sPrices);
        }

        [Fact]
        public void OnDemandRepriceSendsTheMarkedPricesAndSkipsASiteAlreadyDone()
        {
            AddTcpSite("701", 17001);
            // Site 702 has had these prices already; nothing listens at its address.
            AddTcpSite("702", 17099);
            AddZone("ZONE701", "701,702", "3.519T,3.699F,3.959T");
            // Site 701's send is requested, as Send Prices files it.
            Scalar("INSERT INTO PriceZoneSiteStatus (ZoneName, SiteId, Date, Reprice) VALUES ('ZONE701', '702', NOW(3), 'Pass'), ('ZONE701', '701', NOW(3), 'Requested'); " +
                   "DELETE FROM PollLogStatus WHERE SiteId IN ('701', '702'); DELETE FROM ProductRepriceRequest WHERE SiteIds = '702,701'");

            using (Simulator fsc = Simulator.Fsc(17001))
            {
                WithService(() =>
                {
                    Scalar("INSERT INTO ProductRepriceRequest (SiteIds, UserId, RePriceValues, ZoneName) VALUES ('702,701', 'sysadmin', '3.519T,3.699F,3.959T', 'ZONE701')");
                    // The first site's result does not end the request: 701 is still to come.
                    Assert.True(WaitFor(() => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId = '702' AND Process = 'Reprice'")) == 1));
                    Assert.Equal("Started", Scalar("SELECT Status FROM ProductRepriceRequest WHERE SiteIds = '702,701'"));
                    Assert.True(WaitFor(() => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId IN ('701', '702') AND Process = 'Reprice'")) == 2));
                });
                // Positions 1 and 3 are marked to send; 2 keeps the controller's own price.
                Assert.Contains("price 1 3.519", fsc.State);
                Assert.Contains("price 2 3.659", fsc.State);
                Assert.Contains("price 3 3.959", fsc.State);
                Assert.DoesNotContain(fsc.State, s => s.StartsWith("pending") || s.StartsWith("refused"));
            }
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId IN ('701', '702') AND Process = 'Reprice' AND IsSuccess = 1")));
            Assert.Equal("Done", Scalar("SELECT Status FROM ProductRepriceRequest WHERE SiteIds = '702,701'"));
            Assert.Equal("Pass", Scalar("SELECT Reprice FROM PriceZoneSiteStatus WHERE ZoneName = 'ZONE701' AND SiteId = '701'"));
        }

        [Fact]
        public void OnDemandRepriceLeavesTheZoneMarkedWhileItsSiteIsDownAndSendsItLater()
        {
            AddTcpSite("705", 17003);
            AddZone("ZONE705", "705", "3.419T");
            Scalar("DELETE FROM PollLogStatus WHERE SiteId = '705'; DELETE FROM ProductRepriceRequest WHERE SiteIds = '705'");
            // A request as the application files it; true once the engine has logged the n-th result.
            Func<int, bool> request = n =>
            {
                Scalar("INSERT INTO ProductRepriceRequest (SiteIds, UserId, RePriceValues, ZoneName) SELECT '705', 'sysadmin', RepriceValues, ZoneName FROM PriceZone WHERE ZoneName = 'ZONE705'; " +
                       "INSERT INTO PriceZoneSiteStatus (ZoneName, SiteId, Date, Reprice) VALUES ('ZONE705', '705', NOW(3), 'Requested') ON DUPLICATE KEY UPDATE Reprice = 'Requested'");
                return WaitFor(() => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId = '705' AND Process = 'Reprice'")) == n);
            };
            WithService(() =>
            {
                using (Simulator fsc = Simulator.Fsc(17003))
                    Assert.True(request(1));
                Assert.True(WaitFor(() => "3.419F".Equals(Scalar("SELECT RepriceValues FROM PriceZone WHERE ZoneName = 'ZONE705'"))));
                // Newer prices while the controller is down: they stay marked to send.
                Scalar("UPDATE PriceZone SET RepriceValues = '3.529T' WHERE ZoneName = 'ZONE705'");
                Assert.True(request(2));
                Assert.Equal("3.529T", Scalar("SELECT RepriceValues FROM PriceZone WHERE ZoneName = 'ZONE705'"));
                using (Simulator fsc = Simulator.Fsc(17003))
                {
                    Assert.True(request(3));
                    Assert.Contains("price 1 3.529", fsc.State);
                }
                Assert.True(WaitFor(() => "3.529F".Equals(Scalar("SELECT RepriceValues FROM PriceZone WHERE ZoneName = 'ZONE705'"))));
            });
            Assert.Equal("1,0,1", Scalar("SELECT GROUP_CONCAT(IsSuccess ORDER BY Id) FROM PollLogStatus WHERE SiteId = '705' AND Process = 'Reprice'"));
        }

        /// <summary>A scheduled event (Event_master or TGEvent_Master) of the given sites, due now; returns its poll id.</summary>
        internal static int DueEvent(string sTable, string sName, string sProcess, string sSiteIds, string sZone = null)
        {
            Scalar("DELETE FROM SchedulerRequest WHERE PollId IN (SELECT Poll_Id FROM " + sTable + " WHERE EventName = @p0); " +
                   "DELETE FROM " + sTable + " WHERE EventName = @p0", sName);
            return Convert.ToInt32(Scalar("INSERT INTO " + sTable + " (EventName, Process, SiteIds, NextRunTime, Retries" + (sZone == null ? "" : ", ZoneName") + ") " +
                                          "VALUES (@p0, @p1, @p2, DATE_SUB(NOW(3), INTERVAL 1 MINUTE), 1" + (sZone == null ? "" : ", @p3") + "); SELECT LAST_INSERT_ID()",
                                          sName, sProcess, sSiteIds, sZone ?? ""));
        }

        [Fact]
        public void ScheduledRepriceOfAZoneSendsItsPricesAndRecordsEachSitesStatus()
        {
            // Site 703 has had these prices already and comes first; nothing answers at its address.
            AddTcpSite("703", 17099);
            AddTcpSite("704", 17002);
            AddZone("ZONE703", "703,704", "3.389F,3.579T,3.819F");
            // A second event, due at the same time, sends to two zones; its site is in the second.
            AddTcpSite("706", 17004);
            AddZone("ZONE707", "707", "3.111T");
            AddZone("ZONE706", "706", "3.389F,3.699F,3.869T");
            // A third event reaches its sites over a serial port; site 708 has had the prices, 709 has no port.
            AddTcpSite("708", 0);
            AddTcpSite("709", 0);
            Scalar("UPDATE SiteConnectInfo SET defaultConn = 'DIRECT', Port = 'NOPORT' WHERE SiteId IN ('708', '709')");
            AddZone("ZONE708", "708,709", "3.389T");
            Scalar("INSERT INTO PriceZoneSiteStatus (ZoneName, SiteId, Date, Reprice) VALUES ('ZONE703', '703', NOW(3), 'Pass'), ('ZONE708', '708', NOW(3), 'Pass'); " +
                   "DELETE FROM PollLogStatus WHERE SiteId IN ('703', '704', '706', '708', '709'); DELETE FROM SchedulerPollLog WHERE SiteId IN ('703', '704', '706', '708', '709'); " +
                   "DELETE FROM SchedulerLastResult WHERE SiteId IN ('703', '704', '706', '708', '709')");
            int iPoll = DueEvent("Event_master", "Engine test 703", "Reprice", "703,704", "ZONE703");
            int iPoll2 = DueEvent("Event_master", "Engine test 706", "Reprice", "706", "ZONE707,ZONE706");
            int iPoll3 = DueEvent("Event_master", "Engine test 708", "Reprice", "708,709", "ZONE708");

            using (Simulator fsc = Simulator.Fsc(17002))
            using (Simulator fsc2 = Simulator.Fsc(17004))
            {
                // The dispatcher files the due events once a minute (stp_Scheduler).
                // Over the serial link too, the current site is skipped and the next one is tried.
                WithService(() => Assert.True(WaitFor(() => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SchedulerLastResult WHERE PollId IN (@p0, @p1) AND Type = 'FSC'", iPoll, iPoll2)) == 2
                    && Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SchedulerPollLog WHERE SiteId = '709' AND PollId = @p0 AND IsSuccess = 0", iPoll3)) == 1, 240)));
                Assert.Contains("price 2 3.579", fsc.State);
                Assert.Contains("price 1 3.459", fsc.State);
                Assert.Contains("price 3 3.869", fsc2.State);
            }
            Assert.Equal("Reprice/1", Scalar("SELECT CONCAT_WS('/', Process, IsSuccess) FROM SchedulerPollLog WHERE SiteId = '704' AND PollId = @p0", iPoll));
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId = '704' AND Process = 'Reprice' AND IsSuccess = 1")));
            // Each site's status is recorded under its own event's zone.
            Assert.Equal("Pass", Scalar("SELECT Reprice FROM PriceZoneSiteStatus WHERE ZoneName = 'ZONE703' AND SiteId = '704'"));
            Assert.Equal("Pass", Scalar("SELECT Reprice FROM PriceZoneSiteStatus WHERE ZoneName = 'ZONE706' AND SiteId = '706'"));
            // Site 703 had the prices: not tried (nothing answers there), so the event passed.
            Assert.Equal("FSC/1", Scalar("SELECT CONCAT_WS('/', Type, IsSuccess) FROM SchedulerLastResult WHERE PollId = @p0 AND Type = 'FSC'", iPoll));
            Assert.Equal("Pass", Scalar("SELECT Reprice FROM PriceZoneSiteStatus WHERE ZoneName = 'ZONE703' AND SiteId = '703'"));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SchedulerPollLog WHERE SiteId = '703'")));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SchedulerPollLog WHERE SiteId = '708'")));
        }
    }
}
