/*
 * Runs the engine's scheduled tank-gauge jobs end to end. Each test writes a site and its gauge
 * row, then files a due event. It opens a gauge simulator on fixed ports, plus an FSC simulator
 * when the gauge is reached through pass-through. It runs the service until a scheduler result row
 * appears, then checks the simulator's command log and the rows the job wrote. Database access,
 * event filing and the service run come from RepriceTests' static members, and every test has its
 * own site id and ports.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Engine.Tests.RepriceTests;

namespace Engine.Tests
{
    /// <summary>
    /// The engine's scheduled tank-gauge jobs, run by the service against the gauge stand-in
    /// (stubs/AtgSimulator, its sample tanks, deliveries and alarms), reached straight over TCP/IP or
    /// through the FSC stand-in's pass-through port. Sites 705-710, ports 17003-17010.
    /// </summary>
    public class AtgTests
    {
        /// <summary>The site's gauge: ConnectMethod 4 (network, at 127.0.0.1/port) or 3 (through its FSC).</summary>
        static void AddGauge(string sSiteId, int iConnectMethod, int iGaugePort)
        {
            // Every table these tests count is cleared for the site before the gauge row goes in,
            // so counts and GROUP_CONCAT results reflect only this run's job. The password 123456
            // matches the SecurityCode each simulator is opened with, and @p0 to @p2 take the
            // arguments in order.
            Scalar("DELETE FROM SiteGauge WHERE SiteId = @p0; DELETE FROM SiteTankInventory WHERE SiteId = @p0; DELETE FROM SiteTankDeliveries WHERE SiteId = @p0; " +
                   "DELETE FROM ATGCurrentAlarm WHERE SiteId = @p0; DELETE FROM SitePollLog WHERE SiteID = @p0; DELETE FROM SchedulerPollLog WHERE SiteId = @p0; " +
                   "DELETE FROM SchedulerLastResult WHERE SiteId = @p0; " +
                   "INSERT INTO SiteGauge (SiteId, ConnectMethod, GaugeType, Password, Baud, Parity, Length, StopBits, IPAddress) " +
                   "VALUES (@p0, @p1, 2, '123456', '9600', 'N', '8', '1', @p2)", sSiteId, iConnectMethod, "127.0.0.1/" + iGaugePort);
        }

        static int Count(string sSql, string sSiteId)
        {
            return Convert.ToInt32(Scalar(sSql, sSiteId));
        }

        /// <summary>Waits for the site's scheduled gauge job to have its result.</summary>
        static bool LastResult(string sSiteId)
        {
            // Polls for up to 240 seconds. The ATG result row only shows that the job has ended,
            // so callers check the outcome in other rows.
            return WaitFor(() => Count("SELECT COUNT(*) FROM SchedulerLastResult WHERE SiteId = @p0 AND Type = 'ATG'", sSiteId) > 0, 240);
        }

        [Fact]
        public void ScheduledInventoryOverTcpSavesTheTankReadingsAndAlarms()
        {
            // With ConnectMethod 4 the gauge is reached straight at 17003; no simulator is opened
            // on the site's own port 17099.
            AddTcpSite("705", 17099);
            AddGauge("705", 4, 17003);
            DueEvent("TGEvent_Master", "Engine test 705", "Inventory", "705");

            using (Simulator atg = Simulator.Atg(17003, "SecurityCode=123456"))
            {
                WithService(() => Assert.True(LastResult("705")));
                Assert.Contains("command i20100 answered", atg.State);
                Assert.Contains("command i20500 answered", atg.State);
            }
            // These are tank 1's figures from the simulator's default sample, the same numbers as
            // the first tank line of the delivery test's data file. Heights, temperature and water
            // volume are rounded in SQL, so the text doesn't depend on stored float digits.
            Assert.Equal("1/8123.5/8040.2/3876.5/52.31/0.42/61.3/3.1",
                         Scalar("SELECT CONCAT_WS('/', TankId, InventoryGross, InventoryNet, Ullage, ROUND(ProductHeight, 2), ROUND(WaterHeight, 2), ROUND(Temperature, 1), ROUND(WaterVolume, 1)) " +
                                "FROM SiteTankInventory WHERE SiteId = '705' AND TankId = '1'"));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM SiteTankInventory WHERE SiteId = @p0", "705"));
            // One alarm row each for tanks 2 and 3, in TankId order; tank 1 has none.
            Assert.Equal("02:05,03:03", Scalar("SELECT GROUP_CONCAT(CONCAT(TankId, ':', AlarmType) ORDER BY TankId) FROM ATGCurrentAlarm WHERE SiteId = '705'"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SitePollLog WHERE SiteID = @p0 AND ImportType = 'ATG' AND InventoryRecs = 3", "705"));
            Assert.Equal("Inventory/1", Scalar("SELECT CONCAT_WS('/', Process, IsSuccess) FROM SchedulerPollLog WHERE SiteId = '705'"));
            Assert.Equal("ATG/1", Scalar("SELECT CONCAT_WS('/', Type, IsSuccess) FROM SchedulerLastResult WHERE SiteId = '705'"));
        }

        [Fact]
        public void ScheduledDeliveryThroughTheFscPassThroughSavesNewDeliveriesAndCountsADuplicate()
        {
            AddTcpSite("707", 17005);
            // With ConnectMethod 3 the gauge's own port 17099 goes unused. The job reaches the
            // gauge through the site's FSC at 17005, which is opened below with AtgPort=17006,
            // where the gauge listens.
            AddGauge("707", 3, 17099);
            // Three deliveries at the gauge; the site already holds the one of tank 3.
            string sData = Path.Combine(Path.GetTempPath(), "atg-data-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            // Delivery 3 ends at 2403141437, which is 2024-03-14 14:37, the time of the row
            // inserted below for tank 3. Its 9700.0 - 3500.0 = 6200 is that row's Delivered, so
            // the poll log is expected to count it as the one duplicate.
            File.WriteAllLines(sData, new[] {
                "tank 1 1 8123.5 8040.2 3876.5 52.31 0.42 61.3 3.1", "tank 2 2 4210.0 4175.8 7790.0 31.07 0.00 60.2 0.0",
                "tank 3 3 9650.4 9590.1 2349.6 63.88 1.15 58.9 7.9",
                "delivery 1 2403150810 2403150842 2100.0 2080.5 0.3 60.1 8100.0 8030.2 0.3 60.8 20.10 52.30",
                "delivery 2 2403151000 2403151020 1200.0 1190.0 0.0 60.0 4200.0 4170.0 0.0 60.2 10.00 31.00",
                "delivery 3 2403141405 2403141437 3500.0 3470.0 1.1 57.9 9700.0 9640.3 1.2 58.5 27.40 64.10" });
            Scalar("INSERT INTO SiteTankDeliveries (SiteId, TankId, DeliveryDate, Delivered) VALUES ('707', '3', '2024-03-14 14:37:00', 6200)");
            DueEvent("TGEvent_Master", "Engine test 707", "Delivery", "707");

            // The gauge is opened first, then the FSC that forwards to it, and both are up before
            // the service starts.
            using (Simulator atg = Simulator.Atg(17006, "SecurityCode=123456", "Data=" + sData))
            using (Simulator fsc = Simulator.Fsc(17005, "AtgPort=17006"))
            {
                WithService(() => Assert.True(LastResult("707")));
                Assert.Contains("command i20200 answered", atg.State);
            }
            // Tank 1's end time 2403150842 becomes 2024-03-15 08:42. The amounts are the
            // differences of that line's figures: 8100.0 - 2100.0 = 6000.0 and 8030.2 - 2080.5 =
            // 5949.7.
            Assert.Equal("1/2024-03-15 08:42:00.000/6000.0/5949.7", Scalar("SELECT CONCAT_WS('/', TankId, DeliveryDate, ROUND(Delivered, 1), ROUND(DeliveredNet, 1)) FROM SiteTankDeliveries WHERE SiteId = '707' AND TankId = '1'"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SiteTankDeliveries WHERE SiteId = @p0 AND TankId = '3'", "707"));
            // The two new deliveries plus the one already held give three rows.
            Assert.Equal(3, Count("SELECT COUNT(*) FROM SiteTankDeliveries WHERE SiteId = @p0", "707"));
            File.Delete(sData);
            Assert.Equal("2/1", Scalar("SELECT CONCAT_WS('/', DeliveryRecs, DeliveryDups) FROM SitePollLog WHERE SiteID = '707' AND ImportType = 'ATG'"));
            Assert.Equal("Delivery/1", Scalar("SELECT CONCAT_WS('/', Process, IsSuccess) FROM SchedulerPollLog WHERE SiteId = '707'"));
        }

        [Fact]
        public void GaugeOfAnFscPollIsPolledThroughTheFscAfterThePoll()
        {
            AddTcpSite("708", 17007);
            AddGauge("708", 3, 17099);
            Scalar("DELETE FROM Transactions WHERE SiteId = '708'; DELETE FROM TransIncomplete WHERE SiteId = '708'; DELETE FROM PollLogStatus WHERE SiteId = '708'");
            int iPoll = DueEvent("Event_master", "Engine test 708", "Polling", "708");
            // The flag is set on the polling event itself, and no gauge event is filed. The gauge
            // is expected to be read through the FSC after the poll.
            Scalar("UPDATE Event_master SET PollTankGauge = 1 WHERE Poll_Id = @p0", iPoll);

            using (Simulator atg = Simulator.Atg(17008, "SecurityCode=123456"))
            using (Simulator fsc = Simulator.Fsc(17007, "AtgPort=17008"))
            {
                // Waits on the FSC job's result row; the inventory and delivery rows are checked
                // after the service stops.
                WithService(() => Assert.True(WaitFor(() => Count("SELECT COUNT(*) FROM SchedulerLastResult WHERE SiteId = @p0 AND Type = 'FSC'", "708") > 0, 240)));
                Assert.Contains("command i20100 answered", atg.State);
                Assert.Contains("command i20200 answered", atg.State);
            }
            Assert.Equal("Polling/1", Scalar("SELECT CONCAT_WS('/', Process, IsSuccess) FROM SchedulerPollLog WHERE SiteId = '708'"));
            // The default sample gives three inventory rows and two delivery rows for this site.
            Assert.Equal(3, Count("SELECT COUNT(*) FROM SiteTankInventory WHERE SiteId = @p0", "708"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM SiteTankDeliveries WHERE SiteId = @p0", "708"));
        }

        [Fact]
        public void StandardGaugeIsNotPolledWithoutTheLicence()
        {
            AddTcpSite("706", 17099);
            AddGauge("706", 4, 17004);
            DueEvent("TGEvent_Master", "Engine test 706", "Inventory", "706");

            using (Simulator atg = Simulator.Atg(17004, "SecurityCode=123456", "GaugeType=Standard"))
            {
                WithService(() => Assert.True(LastResult("706")));
                // Asked its type before each command, it answers as a Standard gauge: no report is asked for.
                Assert.Contains("command i90200 unsupported", atg.State);
                // No command starting with i2, the family answered in the other tests, reached the
                // gauge.
                Assert.DoesNotContain(atg.State, s => s.StartsWith("command i2"));
            }
            // Without a report nothing is saved for the site, although LastResult still found its
            // result row.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM SiteTankInventory WHERE SiteId = @p0", "706"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM ATGCurrentAlarm WHERE SiteId = @p0", "706"));
        }
    }
}
