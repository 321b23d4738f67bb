/*
 * Checks DataBaseLayer.SqlHelper against stored procedures, with fresh site rows for each test.
 * AddSite rewrites one site's Site and SiteConnectInfo rows. Each test then calls a procedure
 * through one SqlHelper overload and reads back either a result set or output parameters. The
 * tests use different site ids, 901 and 902, so their rows never overlap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;
using Xunit;

namespace Database.Tests
{
    /// <summary>DataBaseLayer.SqlHelper against the procedures in Database/, as the service engine calls them.</summary>
    public class SqlHelperTests
    {
        static string AddSite(string siteId, bool updateAfterPoll)
        {
            string cs = Db.ConnectionString();
            // The delivery and connection rows are deleted before the Site row, so a rerun starts
            // with exactly one Site row and one SiteConnectInfo row for the id. The value passed
            // in as cs is returned so the caller reuses it.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "DELETE FROM SiteConnectInfo WHERE SiteId = @SiteId; DELETE FROM SiteTankDeliveries WHERE SiteId = @SiteId; DELETE FROM Site WHERE SiteId = @SiteId; " +
                "INSERT INTO Site (SiteId, Name, UpdateCardAfterPoll) VALUES (@SiteId, 'Test', @Update); " +
                "INSERT INTO SiteConnectInfo (SiteId, Baud, Parity, Length, StopBits, InactiveTimeout, defaultConn, ipaddress) VALUES (@SiteId, '9600', 'None', '8', '1', '5', 'TCPIP', '127.0.0.1/7001')",
                new SqlParameter("@SiteId", siteId), new SqlParameter("@Update", updateAfterPoll));
            return cs;
        }

        [Fact]
        public void ObjectOverloadAssignsByPositionAndReturnsRows()
        {
            string cs = AddSite("901", false);
            // The name differs from the procedure's on purpose: values go by position.
            DataSet ds = SqlHelper.ExecuteDataset(cs, "stp_GetSiteConnectInfo", new SqlParameter("@Site", "901"));
            Assert.Equal("TCPIP", ds.Tables[0].Rows[0]["DefaultConn"]);
            Assert.Equal("127.0.0.1/7001", ds.Tables[0].Rows[0]["ipaddress"]);
            // Column 0 of the returned row is expected to hold the Baud value '9600' that AddSite
            // inserted.
            Assert.Equal("9600", ds.Tables[0].Rows[0][0]);
        }

        [Fact]
        public void OutputParametersComeBack()
        {
            string cs = AddSite("902", true);
            SqlParameter[] p = new SqlParameter[3];
            p[0] = new SqlParameter("@vSiteId", "902");
            p[1] = new SqlParameter { ParameterName = "@bUpdate", Direction = ParameterDirection.Output, Size = 1 };
            p[2] = new SqlParameter("@bClear", SqlDbType.Bit, 1) { Direction = ParameterDirection.Output };
            // The scalar result is discarded; only the two output parameters are read after the
            // call. AddSite stored UpdateCardAfterPoll as true, so @bUpdate should come back 1,
            // while @bClear is expected to come back 0.
            SqlHelper.ExecuteScalar(cs, CommandType.StoredProcedure, "stp_CheckUpdateCardAfterPoll", p);
            Assert.Equal(1, Convert.ToInt16(p[1].Value));
            Assert.Equal(0, Convert.ToInt16(p[2].Value));
        }
    }
}
