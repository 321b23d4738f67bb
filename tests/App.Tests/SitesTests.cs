/*
 * Exercises the Sites module end to end against the suite database. Each test builds its own sites
 * through AddSite and SiteValues, then drives Site, Tanks, Pumps, Admin, UserBL and Transactions
 * the way the screens do. It checks both the codes they return and the rows they leave, and cleans
 * up through DeleteSite. Sql and Query share one lazily built connection string, so the first
 * database call in a run performs the configuration step. Tests that edit a record first read its
 * TimeStamp and pass it back. A second edit with that same, now outdated value is expected to be
 * refused.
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
    /// The Sites module: sites with their connections, polls and poll history, tanks, pumps, site
    /// utilities, fuel providers, fuel and price zones, prices and the FSC communication status,
    /// through PhoenixCore as the screens call it. Each test uses sites of its own (IDs "Z7x").
    /// </summary>
    public class SitesTests
    {
        /// <summary>
        /// Built once, on the first use of conn.Value. AppConfig.UseSuiteDatabase is called before
        /// the encrypted ConnectionString setting is read and passed through CommonBL.Decrypt.
        /// Every later call reuses the result.
        /// </summary>
        static readonly Lazy<string> conn = new Lazy<string>(() =>
        {
            AppConfig.UseSuiteDatabase();
            return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
        });

        static void Sql(string sql, params SqlParameter[] parameters)
        {
            // Runs a text command whose result is discarded; callers bind values such as @s
            // through the parameters rather than putting them into the SQL text.
            SqlHelper.ExecuteNonQuery(conn.Value, CommandType.Text, sql, parameters);
        }

        static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            // Returns only the first table of the result, so a query must return the rows it wants
            // from its first SELECT.
            return SqlHelper.ExecuteDataset(conn.Value, CommandType.Text, sql, parameters).Tables[0];
        }

        /// <summary>
        /// A site's values as siteDetailsViewModel sends them (Site.SaveSiteInfo), reached over
        /// TCP/IP at 127.0.0.1/port, with a gauge behind the site controller.
        /// </summary>
        static string[] SiteValues(string siteId, string name, string mode, string timeStamp)
        {
            // The array is read by position, so adding or removing a value shifts every field
            // after it. Index 18 is the default connection "TCPIP" and 22 is the address that
            // details return as ipaddress. Index 23 holds "COM1" and 30 holds "SHOWPW", which
            // stp_GetSiteConnectInfo returns at columns 4 and 7. The last three values are the
            // mode ("Insert" or "Update"), the user and the timestamp, which is empty for an
            // insert.
            return new[]
            {
                siteId, name, "1 Main St", "", "Springfield", "ON", "K1A", "555-0100", "", "site@example.com", null, "note",
                "SN" + siteId, "1", "1", "0", null, "1",
                "TCPIP", "", "", "", "127.0.0.1/10001", "COM1", "9600", "1", "8", "None", "5", "MODEMPW", "SHOWPW", "MAINPW", "AT&F",
                "2", "3", "", "", "", "", "", "", "", "", "", "Odd", "",
                mode, "sysadmin", timeStamp
            };
        }

        /// <summary>
        /// Clears the poll log, polling, backup/restore and transaction rows before calling
        /// Site.DeleteSite. The order matters because DeleteSite returns "-101" for a site that
        /// still has a Transactions row. Its result is ignored, so the helper also runs when the
        /// site does not exist.
        /// </summary>
        static void DeleteSite(string siteId)
        {
            Sql("DELETE FROM SitePollLog WHERE SiteID = @s", new SqlParameter("@s", siteId));
            Sql("DELETE FROM PollingRequest WHERE SiteId = @s", new SqlParameter("@s", siteId));
            Sql("DELETE FROM SiteBackupRestoreRequest WHERE SiteId = @s", new SqlParameter("@s", siteId));
            Sql("DELETE FROM TransIncomplete WHERE SiteId = @s", new SqlParameter("@s", siteId));
            Sql("DELETE FROM Transactions WHERE SiteId = @s", new SqlParameter("@s", siteId));
            new Site().DeleteSite(siteId, "sysadmin");
        }

        /// <summary>
        /// Removes any leftover site with this ID first, because inserting an ID already in use
        /// returns "-1", which the assertion rejects.
        /// </summary>
        static void AddSite(string siteId)
        {
            DeleteSite(siteId);
            Assert.NotEqual("-1", new Site().SaveSiteInfo(SiteValues(siteId, "Site " + siteId, "Insert", "")));
        }

        [Fact]
        public void SiteIsAddedWithItsConnectionFoundEditedAndDeleted()
        {
            DeleteSite("Z71");
            Site site = new Site();
            // The insert returns the new row's timestamp, the same value GetSiteDetails reports
            // and the one a later Update must pass back.
            string timeStamp = site.SaveSiteInfo(SiteValues("Z71", "North", "Insert", ""));
            // A second insert with an ID already in use is refused with "-1".
            Assert.Equal("-1", site.SaveSiteInfo(SiteValues("Z71", "North", "Insert", "")));

            DataRow row = site.GetSiteInfo().Tables[0].Select("SiteId = 'Z71'").Single();
            Assert.Equal("North", row["Name"]);
            Assert.Equal("FSC", row["FSCType"]);
            DataRow details = site.GetSiteDetails("Z71").Tables[0].Rows[0];
            Assert.Equal(timeStamp, details["TimeStamp"]);
            Assert.Equal("TCPIP", details["DefaultConn"]);
            Assert.Equal("127.0.0.1/10001", details["ipaddress"]);
            Assert.Equal(3, Convert.ToInt32(details["ConnectMethod"]));
            // The engine reads the site controller's connection and the passwords by position.
            DataRow connect = SqlHelper.ExecuteDataset(conn.Value, CommandType.StoredProcedure, "stp_GetSiteConnectInfo",
                new SqlParameter("@vSiteId", "Z71")).Tables[0].Rows[0];
            Assert.Equal("COM1", connect[4]);
            Assert.Equal("SHOWPW", connect[7]);
            // The gauge's parity: the screen's word, kept as the letter the engine's ATGConnection reads.
            Assert.Equal("Odd", details["GaugeParity"]);
            Assert.Equal("O", SqlHelper.ExecuteDataset(conn.Value, CommandType.StoredProcedure, "stp_GetSiteGaugeInfoToPollGauge",
                new SqlParameter("@vSiteID", "Z71")).Tables[0].Rows[0]["Parity"]);

            // The update passes the timestamp from the insert, so it is accepted and returns a new
            // timestamp instead of "909".
            string newTimeStamp = site.SaveSiteInfo(SiteValues("Z71", "North Side", "Update", timeStamp));
            Assert.NotEqual("909", newTimeStamp);
            Assert.Equal("North Side", site.GetSiteDetails("Z71").Tables[0].Rows[0]["Name"]);

            // A successful delete returns "1", and the details query then finds no row.
            Assert.Equal("1", site.DeleteSite("Z71", "sysadmin"));
            Assert.Empty(site.GetSiteDetails("Z71").Tables[0].Rows);
        }

        [Fact]
        public void StaleSiteEditIsRefusedAndSiteWithTransactionsIsKept()
        {
            AddSite("Z72");
            Site site = new Site();
            // The timestamp is read from the details because AddSite does not keep the one the
            // insert returned.
            string timeStamp = site.GetSiteDetails("Z72").Tables[0].Rows[0]["TimeStamp"].ToString();
            Assert.NotEqual("909", site.SaveSiteInfo(SiteValues("Z72", "Edited once", "Update", timeStamp)));
            // The first edit replaced the timestamp, so a second Update carrying the value read
            // before it is refused with "909".
            Assert.Equal("909", site.SaveSiteInfo(SiteValues("Z72", "Edited twice", "Update", timeStamp)));

            // One transaction row is enough for DeleteSite to return "-101"; the DeleteSite helper
            // then removes that row first and deletes the site.
            Sql("INSERT INTO Transactions (SiteId, TransNum) VALUES ('Z72', 1)");
            Assert.Equal("-101", site.DeleteSite("Z72", "sysadmin"));
            DeleteSite("Z72");
        }

        [Fact]
        public void PollIsFiledForTheEngineOnceAndNeedsAConnection()
        {
            AddSite("Z73");
            Site site = new Site();
            // The first request returns 751. A second one, while the first is still filed, returns
            // 752 and adds no row, as the single-row check shows.
            Assert.Equal(751, site.SaveSitePollRequest("Z73", "sysadmin"));
            Assert.Equal(752, site.SaveSitePollRequest("Z73", "sysadmin"));
            Assert.Single(Query("SELECT PollId FROM PollingRequest WHERE SiteId = 'Z73' AND UserId = 'sysadmin'").Rows);
            // Table 1 of the communication status has a row per site and process; the test accepts
            // any of four states, not only Pending.
            DataRow status = site.GetFSCCommunicationStatus().Tables[1].Select("SiteId = 'Z73' AND Process = 'Polling'").First();
            Assert.Contains(status["Status"].ToString(), new[] { "Pending", "Started", "Done", "Failed" });

            // With the site's connection row gone, a request returns 444. The earlier request is
            // removed too, so the call does not meet it and return 752 instead.
            Sql("DELETE FROM SiteConnectInfo WHERE SiteId = 'Z73'");
            Sql("DELETE FROM PollingRequest WHERE SiteId = 'Z73'");
            Assert.Equal(444, site.SaveSitePollRequest("Z73", "sysadmin"));
            DeleteSite("Z73");
        }

        [Fact]
        public void TransactionFileIsImportedIntoThePollHistoryWhichIsCleared()
        {
            AddSite("Z74");
            // Card 9740001 exists with no account; the test never creates card 9749999.
            Sql("INSERT IGNORE INTO Card (CardNumber, AcctNum) VALUES ('9740001', NULL)");
            Site site = new Site();
            // After the first two lines come three records and the "***END***" line. The first
            // record uses card 9740001, the second uses card 9749999, and the third has an empty
            // date field. Together they give 3 records read, 1 successful, 1 unsuccessful and 1
            // discarded.
            DataRow result = site.ImportTrnFile("Z74", new[]
            {
                "Z74", "bcdfghi/cs",
                "101/1015/03152024/9740001/1/10.5/3.499/36.74/00",
                "102/1020/03152024/9749999/2/5.0/3.499/17.50/00",
                "103/0815//9740001/01/8.5/3.6/30.6/00",
                "***END***"
            });
            Assert.Equal(3, Convert.ToInt32(result["NumRecords"]));
            Assert.Equal(1, Convert.ToInt32(result["Successful"]));
            Assert.Equal(1, Convert.ToInt32(result["UnSuccessful"]));
            // A record without a date is discarded.
            Assert.Equal(1, Convert.ToInt32(result["Discarded"]));
            Assert.Single(site.GetSitePollHistory("Z74").Tables[0].Rows);

            // Clearing returns "1" the first time and "-755" when repeated right after.
            Assert.Equal("1", site.ClearSitePollHistory("Z74", "sysadmin"));
            Assert.Equal("-755", site.ClearSitePollHistory("Z74", "sysadmin"));
            DeleteSite("Z74");
            Sql("DELETE FROM Card WHERE CardNumber = '9740001'");
        }

        [Fact]
        public void TankIsAddedEditedAndDeleted()
        {
            AddSite("Z75");
            Tanks tanks = new Tanks();
            // Values are read by position: 0 is the site, 1 the tank number, 2 the product ID, 6
            // the tank type and 8 the user. A second insert of the same tank number returns -1.
            Assert.Equal(1, tanks.InsertSiteTanks(new[] { "Z75", "1", "0", "", null, "", "0", "0", "sysadmin" }));
            Assert.Equal(-1, tanks.InsertSiteTanks(new[] { "Z75", "1", "0", "", null, "", "0", "0", "sysadmin" }));
            Assert.Equal(1, tanks.InsertSiteTanks(new[] { "Z75", "2", "0", "", null, "", "3", "0", "sysadmin" }));

            int total;
            // Page 0 of 50 rows for Z75; row 1 is expected to be tank 2, inserted with type 3 and
            // listed as "Manifold Master".
            DataRow listed = new Site().GetTankConfiguration(0, 50, out total, "SiteId", "Asc", "Z75", "1").Tables[0].Rows[1];
            Assert.Equal("Manifold Master", listed["Ttype"]);
            // Table 2 of GetTankData lists the type 3 tank, tank 2, while tables 0 and 1 hold
            // types 1 and 2, as the next test shows.
            Assert.Equal("2", tanks.GetTankData("Z75").Tables[2].Rows[0]["TankId"].ToString());

            DataRow tank = tanks.GetSiteTankDetails("1", "Z75").Tables[0].Rows[0];
            string timeStamp = tank["TimeStamp"].ToString();
            // A blended tank drawing 60 % from tank 2.
            string updated = tanks.UpdateSiteTanks("Z75", "3", "0", "2", "60", "2", "7", "1", "sysadmin", timeStamp).Tables[0].Rows[0][0].ToString();
            Assert.NotEqual("909", updated);
            DataRow blended = tanks.GetSiteTankDetails("3", "Z75").Tables[0].Rows[0];
            Assert.Equal("60", blended["PrimBlendPercentage"]);
            Assert.Equal("7", blended["TType"]);
            // Repeating the same call, now that tank 1 no longer exists, returns "908".
            Assert.Equal("908", tanks.UpdateSiteTanks("Z75", "3", "0", "2", "60", "2", "7", "1", "sysadmin", timeStamp).Tables[0].Rows[0][0].ToString());
            // Editing tank 3 with the timestamp read before the first update returns "909".
            Assert.Equal("909", tanks.UpdateSiteTanks("Z75", "3", "0", "2", "60", "2", "7", "3", "sysadmin", timeStamp).Tables[0].Rows[0][0].ToString());

            tanks.DeleteSiteTanks("Z75", "sysadmin", "3");
            // After tank 3 is deleted, tank 2 is the only one left.
            Assert.Equal(new[] { "2" }, tanks.GetSitetanks("Z75").Tables[0].Rows.Cast<DataRow>().Select(r => r["TankID"].ToString()));
            DeleteSite("Z75");
        }

        [Fact]
        public void BlendedTankDrawsFromPrimaryAndSecondaryTanks()
        {
            // The Tanks tab's blend lists (tankDetailsViewModel.LoadBlendTanks): a Standard/Primary
            // (TType 1) tank is offered as primary, a Standard/Secondary (2) one as secondary, a
            // Standard (0) tank as neither.
            AddSite("Z81");
            Tanks tanks = new Tanks();
            tanks.InsertSiteTanks(new[] { "Z81", "1", "0", "", null, "", "1", "0", "sysadmin" });
            tanks.InsertSiteTanks(new[] { "Z81", "2", "0", "", null, "", "2", "0", "sysadmin" });
            tanks.InsertSiteTanks(new[] { "Z81", "3", "0", "", null, "", "0", "0", "sysadmin" });
            DataSet blend = tanks.GetTankData("Z81");
            Assert.Equal(new[] { "1" }, blend.Tables[0].Rows.Cast<DataRow>().Select(r => r["TankId"].ToString()));
            Assert.Equal(new[] { "2" }, blend.Tables[1].Rows.Cast<DataRow>().Select(r => r["TankId"].ToString()));
            DeleteSite("Z81");
        }

        [Fact]
        public void PumpIsAddedEditedAndDeleted()
        {
            AddSite("Z76");
            // Records whether product 149 was absent, so the cleanup at the end deletes it only if
            // this test added it.
            bool addedProduct = Query("SELECT ProdId FROM Products WHERE ProdId = 149").Rows.Count == 0;
            Sql("INSERT IGNORE INTO Products (ProdId, Description) VALUES (149, 'Test diesel')");
            // Tank 4 is given product 149 through position 2.
            new Tanks().InsertSiteTanks(new[] { "Z76", "4", "149", "", null, "", "0", "0", "sysadmin" });
            Pumps pumps = new Pumps();
            // Pump values are read by position: 0 is the site, 1 the pump number, 2 the first
            // hose's tank, 3 the second hose's tank and the last the user. A second insert of pump
            // 7 returns -1.
            string[] values = { "Z76", "7", "4", "", "", "", "", "", "", "", "sysadmin" };
            Assert.Equal(1, pumps.InsertSitePumps(values));
            Assert.Equal(-1, pumps.InsertSitePumps(values));
            // The poll import reads the pump's product from its first hose's tank.
            Assert.Equal(149, Convert.ToInt32(Query("SELECT ProdId FROM SitePumps WHERE SiteId = 'Z76' AND Pump = 7").Rows[0][0]));

            DataRow pump = pumps.GetSitePumpDetails("Z76", "7").Tables[0].Rows[0];
            // Moves pump 7 to number 8 and sets tank 4 as its second hose; the old number and the
            // timestamp from the details are passed as separate arguments.
            string[] moved = { "Z76", "8", "4", "4", "", "", "", "", "", "", "sysadmin" };
            Assert.NotEqual("909", pumps.UpdateSitePumps(moved, "7", pump["TimeStamp"].ToString()).Tables[0].Rows[0][0].ToString());
            // Single confirms that the move left one pump for the site rather than adding a
            // second.
            DataRow listed = pumps.GetPumpConfiguration().Tables[0].Select("SiteId = 'Z76'").Single();
            Assert.Equal("8", listed["Pump"].ToString());
            Assert.Equal("4", listed["Hose2"]);

            // After pump 8 is deleted, the site has no pumps.
            pumps.DeleteSitePumps("Z76", "sysadmin", "8");
            Assert.Empty(pumps.GetSitePumps("Z76").Tables[0].Rows);
            DeleteSite("Z76");
            if (addedProduct)
                Sql("DELETE FROM Products WHERE ProdId = 149");
        }

        [Fact]
        public void BackupRestoreAndLogMailAreFiledForTheEngine()
        {
            AddSite("Z77");
            Site site = new Site();
            // A repeat "B" request returns 752 and adds no row, while "R" and "L" still return
            // 751, so the repeat check is made per kind. Only "L" carries a date and an email.
            Assert.Equal(751, site.SaveSiteUtilityRequest("Z77", "sysadmin", "B", null, null));
            Assert.Equal(752, site.SaveSiteUtilityRequest("Z77", "sysadmin", "B", null, null));
            Assert.Equal(751, site.SaveSiteUtilityRequest("Z77", "sysadmin", "R", null, null));
            Assert.Equal(751, site.SaveSiteUtilityRequest("Z77", "sysadmin", "L", "03/15/2024", "ops@example.com"));
            DataTable requests = Query("SELECT BackupOrRestore, LogDate, EmailLog FROM SiteBackupRestoreRequest WHERE SiteId = 'Z77' ORDER BY RequestId");
            Assert.Equal(new[] { "B", "R", "L" }, requests.Rows.Cast<DataRow>().Select(r => r["BackupOrRestore"].ToString()));
            Assert.Equal("ops@example.com", requests.Rows[2]["EmailLog"]);

            Assert.Equal(3, site.GetSiteUtilityStatus("Z77").Tables[0].Rows.Count);
            // Writes a finished status and message straight into the backup row, the way the
            // engine would.
            Sql("UPDATE SiteBackupRestoreRequest SET Status = 'Done', Message = 'Backup completed' WHERE SiteId = 'Z77' AND BackupOrRestore = 'B'");
            Assert.Equal("Backup completed", site.GetSiteUtilityStatus("Z77").Tables[0].Select("UtilityOption = 'Backup'").Single()["Message"]);
            // Clearing returns "1", and after the backup row was marked Done the count drops from
            // three rows to two.
            Assert.Equal("1", site.ClearSiteUtilityStatus("Z77", "sysadmin"));
            Assert.Equal(2, site.GetSiteUtilityStatus("Z77").Tables[0].Rows.Count);

            Sql("DELETE FROM SiteConnectInfo WHERE SiteId = 'Z77'");
            // Without a connection row, a backup request returns 444, just as a poll request does.
            Assert.Equal(444, site.SaveSiteUtilityRequest("Z77", "sysadmin", "B", null, null));
            DeleteSite("Z77");
        }

        [Fact]
        public void FuelProviderIsAddedEditedAndDeleted()
        {
            // A random name keeps reruns from meeting a provider left by an earlier run, which
            // would make the add return -1.
            string name = "FP" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // By position, 7 is the contact name, 18 the mode ("Add" or "Edit") and 20 the
            // provider ID, which is "0" for a new provider.
            string[] values = { name, "2 Oak Rd", "", "Springfield", "ON", "K1A", "Canada", "Pat", "555-0102", "", "", "fp@example.com",
                                "Diesel", "", "", "", "", "memo", "Add", "sysadmin", "0" };
            Site site = new Site();
            int id = site.InsertFuelProviders(values);
            Assert.True(id > 0);
            Assert.Equal(-1, site.InsertFuelProviders(values));

            // The edit changes the contact and targets the ID the add returned; it returns that
            // same ID.
            values[7] = "Sam";
            values[18] = "Edit";
            values[20] = id.ToString();
            Assert.Equal(id, site.InsertFuelProviders(values));
            Assert.Equal("Sam", site.GetFuelProviderData(id.ToString()).Tables[0].Rows[0]["ContactName"]);
            int total;
            Assert.Single(site.GetFuelProvider(0, 50, out total, "Asc", "FuelProvId").Tables[0].Select("Name = '" + name + "'"));

            // The delete goes through UserBL and returns 1, after which GetFuelProviderData finds
            // no row.
            Assert.Equal(1, new UserBL().DeleteFuelProviders(id.ToString(), "sysadmin"));
            Assert.Empty(site.GetFuelProviderData(id.ToString()).Tables[0].Rows);
        }

        [Fact]
        public void FuelZoneIsAddedEditedAndDeletedWithItsSites()
        {
            AddSite("Z78");
            AddSite("Z79");
            string name = "FZ" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Admin admin = new Admin();
            // A new zone is passed ID "0" and timestamp "0" and returns "1"; a second zone with
            // the same name returns "-555".
            Assert.Equal("1", admin.CreateNewSiteZone(name, "sysadmin", "Z78", "0", "0"));
            Assert.Equal("-555", admin.CreateNewSiteZone(name, "sysadmin", "Z79", "0", "0"));
            int total;
            // The zone's ID is looked up by name in the first 500 rows, because CreateNewSiteZone
            // returns only "1".
            string zoneId = new Site().GetSiteZones(0, 500, out total, "Id", "Asc").Tables[0].Select("ZoneName = '" + name + "'").Single()["Id"].ToString();

            DataSet zone = admin.GetSiteZoneForGroup(zoneId);
            // Table 1 holds the zone's timestamp, and table 2 holds its sites, one Value per site
            // ID.
            string timeStamp = zone.Tables[1].Rows[0]["TimeStamp"].ToString();
            // An update passes the zone ID and a comma-separated site list and returns the new
            // timestamp, which is kept for the check after the delete.
            string newTimeStamp = admin.CreateNewSiteZone(name, "sysadmin", "Z78,Z79", zoneId, timeStamp);
            Assert.Equal(new[] { "Z78", "Z79" }, admin.GetSiteZoneForGroup(zoneId).Tables[2].Rows.Cast<DataRow>().Select(r => r["Value"].ToString()));
            // Reusing the timestamp read before that update returns "9999".
            Assert.Equal("9999", admin.CreateNewSiteZone(name, "sysadmin", "Z78", zoneId, timeStamp));

            // A card limited to the zone stops its deleting (the page checks before it deletes).
            Sql("INSERT IGNORE INTO Card (CardNumber, FuelZone) VALUES ('9780001', @z)", new SqlParameter("@z", zoneId));
            // The check returns the number of cards limited to the zone, here 1; the card is
            // removed before the delete.
            Assert.Equal(1, Convert.ToInt32(new Site().CheckforFuelZonesCardAssociation(zoneId).Tables[0].Rows[0][0]));
            Sql("DELETE FROM Card WHERE CardNumber = '9780001'");

            new Site().DeleteSiteZones(zoneId, "sysadmin");
            // Updating the deleted zone with its latest timestamp returns "10001".
            Assert.Equal("10001", admin.CreateNewSiteZone(name, "sysadmin", "Z78", zoneId, newTimeStamp));
            DeleteSite("Z78");
            DeleteSite("Z79");
        }

        [Fact]
        public void PriceZonePricesAreSavedAndSentToItsSites()
        {
            AddSite("Z80");
            string name = "PZ" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Admin admin = new Admin();
            // Price zones are created the same way, with ID "0" and timestamp "0" for a new zone.
            Assert.Equal("1", admin.CreateNewPriceZone(name, "sysadmin", "Z80", "0", "0"));
            string zoneId = admin.GetPriceGroupInfo("Id", "Asc", "1").Tables[0].Select("ZoneName = '" + name + "'").Single()["ID"].ToString();
            // A site is in one price zone at most.
            Assert.Empty(admin.GetPriceDataForGroup("Insert", "").Tables[0].Select("SiteId = 'Z80'"));
            // The Insert list leaves out Z80 now that it has a zone, while the Update list for
            // this zone shows it once.
            Assert.Single(admin.GetPriceDataForGroup("Update", zoneId).Tables[0].Select("SiteId = 'Z80'"));

            DataTable prices = admin.LoadPriceZoneConfigurationSetup(zoneId).Tables[0];
            // The setup has 150 rows before any price is saved, one for each entry in the price
            // string below.
            Assert.Equal(150, prices.Rows.Count);
            // The status is split on '~'; its first field is "-201" before a price is saved and
            // "-202" after.
            Assert.Equal("-201", new Site().GetSiteStatusforPriceZone(zoneId).Split('~')[0]);

            // The first product's price changed, the rest empty, as PricingDetailsViewModel joins them.
            string newPrice = "3.499T," + string.Join(",", Enumerable.Repeat("F", 149));
            // CheckforNewPrice returns 0 for this string before the update and 1 after. Its 150
            // comma-separated entries, "3.499T" followed by 149 "F", match the 150 setup rows.
            Assert.Equal(0, Convert.ToInt32(new Site().CheckforNewPrice(zoneId, newPrice).Tables[0].Rows[0][0]));
            admin.UpdatePriceZone(newPrice, true, zoneId);
            Assert.Equal(1, Convert.ToInt32(new Site().CheckforNewPrice(zoneId, newPrice).Tables[0].Rows[0][0]));
            DataRow first = admin.LoadPriceZoneConfigurationSetup(zoneId).Tables[0].Rows[0];
            // The first row then holds the price in column 0 and the flag "T" in column 2, both
            // split from "3.499T".
            Assert.Equal("3.499", first[0]);
            Assert.Equal("T", first[2]);

            int total;
            Assert.Equal("", new Transactions().GetPriceZoneHistoryStatus(0, 200, out total, "1", zoneId).Tables[0].Rows[0]["REPRICE"]);
            Assert.Equal("-202", new Site().GetSiteStatusforPriceZone(zoneId).Split('~')[0]);
            // Filing a manual reprice for the zone returns 555 and stores a request naming Z80
            // with the full price string.
            Assert.Equal(555, new Transactions().SaveManualPriceRequestForZone(zoneId, "sysadmin"));
            DataRow request = Query("SELECT SiteIds, RePriceValues FROM ProductRepriceRequest WHERE ZoneName = @z", new SqlParameter("@z", name)).Rows[0];
            Assert.Equal("Z80", request["SiteIds"]);
            Assert.Equal(newPrice, request["RePriceValues"]);
            // The engine reads the site's prices through its zone.
            Assert.Equal(newPrice, SqlHelper.ExecuteDataset(conn.Value, "stp_GetRepriceValuesBySite", "Z80").Tables[0].Rows[0][0]);

            // The reprice request is removed by zone name before the zone and the site are
            // deleted.
            Sql("DELETE FROM ProductRepriceRequest WHERE ZoneName = @z", new SqlParameter("@z", name));
            new Site().DeletePriceZones(zoneId, "sysadmin");
            DeleteSite("Z80");
        }
    }
}
