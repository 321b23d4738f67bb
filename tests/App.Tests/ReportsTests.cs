/*
 * Exercises Reports.RptModule and Admin's MPG calculation against the suite database. Each test
 * seeds its own rows with raw SQL under fixed test identifiers, runs the call, checks the result
 * sets or the Transactions rows directly, and removes its rows in finally. The connection string
 * is built once, lazily, after AppConfig has written it.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using DataBaseLayer;
using PhoenixNextGen.CommonServices;
using PhoenixNextGen.PhoenixCore;
using Xunit;

namespace App.Tests
{
    /// <summary>The Reports page's report lists and the report utilities' MPG calculation.</summary>
    public class ReportsTests
    {
        static readonly Lazy<string> conn = new Lazy<string>(() =>
        {
            AppConfig.UseSuiteDatabase();
            return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
        });

        static string Conn()
        {
            return conn.Value;
        }

        static void Sql(string sql)
        {
            SqlHelper.ExecuteNonQuery(Conn(), CommandType.Text, sql);
        }

        [Fact]
        public void AModulesReportsComeWithTheirTemplatesAndCardLists()
        {
            // Deleting first means a row left by an aborted run cannot break the insert.
            Sql("DELETE FROM Card WHERE CardNumber = 'RPT340D'; INSERT INTO Card (CardNumber, Name, CardType) VALUES ('RPT340D', 'Report Driver', 'D')");
            try
            {
                // Table 0 holds the module's reports sorted by ReportName, and table 1 the module
                // names. Table 8 is the card list, where a card's number and name come back as
                // AcctNum and AcctName.
                DataSet ds = new Reports().RptModule("Cards", "ReportName", "Asc", "1");
                DataRow report = ds.Tables[0].Select("ReportName = 'Driver Card Master List'").Single();
                Assert.Equal("1", report["Type"].ToString());
                Assert.Equal("Card1ConstData.rpt", report["ReportFile"]);
                Assert.Equal("D", report["CardFilter"]);
                Assert.Single(ds.Tables[8].Select("AcctNum = 'RPT340D' AND AcctName = 'Report Driver'"));

                string dir = Database.Tests.Db.RepoRoot();
                // Every report of every module must have its file in the application's Reports
                // folder under the repository root. The assertion message names any missing file.
                foreach (string module in ds.Tables[1].Rows.Cast<DataRow>().Select(r => r["ModuleName"].ToString()))
                    foreach (DataRow row in new Reports().RptModule(module, "ReportName", "Asc", "1").Tables[0].Rows)
                        Assert.True(File.Exists(Path.Combine(dir, "006_PhoenixSQL", "src", "PhoenixSQL", "Reports", row["ReportFile"].ToString())), row["ReportFile"].ToString());
            }
            finally
            {
                Sql("DELETE FROM Card WHERE CardNumber = 'RPT340D'");
            }
        }

        [Fact]
        public void NewTransactionsGetTheMilesPerGallonSinceTheVehiclesLastFueling()
        {
            // Vehicle card RPT340NV fuels twice, at 1000 and then 1300 miles, taking 10 and then
            // 12 gallons, with a product marked as affecting MPG.
            Sql("INSERT IGNORE INTO Products (ProdId, Description, AffectsMPG) VALUES (340, 'Diesel', 1);" +
                "INSERT INTO Transactions (SiteId, TransNum, Date, Card1, Card2, ProdId, Odometer, Qty) VALUES " +
                "('340', 1, '2001-03-01', 'RPT340N1', 'RPT340NV', 340, 1000, 10), ('340', 2, '2001-03-02', 'RPT340N1', 'RPT340NV', 340, 1300, 12)");
            try
            {
                Admin admin = new Admin();
                // With the first argument true, these rows from years back are computed even
                // though the range given is today, so that run is not bound to the range. The call
                // returns 101.
                Assert.Equal(101, admin.CalculateMPG(true, false, DateTime.Today, DateTime.Today.AddDays(1).AddMinutes(-1)));
                DataTable mpg = SqlHelper.ExecuteDataset(Conn(), CommandType.Text, "SELECT TransNum, MPG, MPGCalculated FROM Transactions WHERE Card2 = 'RPT340NV' ORDER BY TransNum").Tables[0];
                // The first fueling has none before it and stays NULL. The second gets (1300 -
                // 1000) / 12 = 25.
                Assert.Equal(DBNull.Value, mpg.Rows[0]["MPG"]);
                Assert.Equal(25m, Convert.ToDecimal(mpg.Rows[1]["MPG"]));
                Assert.True(Convert.ToBoolean(mpg.Rows[1]["MPGCalculated"]));
                Assert.StartsWith("MPG calculated for ", admin.GetMPGCalcStatus().Tables[0].Rows[0]["Status"].ToString());
            }
            finally
            {
                Sql("DELETE FROM Transactions WHERE Card2 = 'RPT340NV'");
            }
        }

        [Fact]
        public void ADateRangeRecalculatesOnlyTheTransactionsInIt()
        {
            // Two fuelings are already marked calculated. A third, at 2500 miles and outside the
            // range, is still marked 0.
            Sql("INSERT IGNORE INTO Products (ProdId, Description, AffectsMPG) VALUES (340, 'Diesel', 1);" +
                "INSERT INTO Transactions (SiteId, TransNum, Date, Card1, Card2, ProdId, Odometer, Qty, MPGCalculated) VALUES " +
                "('340', 1, '2001-04-01', 'RPT340R1', 'RPT340RV', 340, 2000, 10, 1), ('340', 2, '2001-04-02', 'RPT340R1', 'RPT340RV', 340, 2200, 8, 1)," +
                "('340', 3, '2001-04-10', 'RPT340R1', 'RPT340RV', 340, 2500, 10, 0)");
            try
            {
                // The range covers only the second transaction, which gets (2200 - 2000) / 8 = 25.
                // The third, though not yet calculated, stays NULL and unflagged because it lies
                // outside the range.
                Assert.Equal(101, new Admin().CalculateMPG(false, false, new DateTime(2001, 4, 2), new DateTime(2001, 4, 2, 23, 59, 0)));
                DataTable mpg = SqlHelper.ExecuteDataset(Conn(), CommandType.Text, "SELECT TransNum, MPG, MPGCalculated FROM Transactions WHERE Card2 = 'RPT340RV' ORDER BY TransNum").Tables[0];
                Assert.Equal(25m, Convert.ToDecimal(mpg.Rows[1]["MPG"]));
                Assert.Equal(DBNull.Value, mpg.Rows[2]["MPG"]);
                Assert.False(Convert.ToBoolean(mpg.Rows[2]["MPGCalculated"]));
            }
            finally
            {
                Sql("DELETE FROM Transactions WHERE Card2 = 'RPT340RV'");
            }
        }
    }
}
