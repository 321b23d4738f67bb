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
            SqlHelper.ExecuteScalar(cs, CommandType.StoredProcedure, "stp_CheckUpdateCardAfterPoll", p);
            Assert.Equal(1, Convert.ToInt16(p[1].Value));
            Assert.Equal(0, Convert.ToInt16(p[2].Value));
        }

        [Fact]
        public void ReturnValueMarksADuplicateDelivery()
        {
            string cs = AddSite("903", false);
            Func<SqlParameter[]> delivery = () => new[]
            {
                new SqlParameter("@vSiteId", "903"), new SqlParameter("@vTankId", "1"),
                new SqlParameter("@dStartTime", new DateTime(2024, 1, 2, 3, 0, 0)), new SqlParameter("@dDeliveryDate", new DateTime(2024, 1, 2, 4, 0, 0)),
                new SqlParameter("@fDelivered", 3500.5), new SqlParameter("@fDeliveredNet", 3400.25), new SqlParameter("@fDeliveredWater", 0.0),
                new SqlParameter("@vUserName", string.Empty), new SqlParameter("@dDeliveryTime", new DateTime(2024, 1, 2, 4, 0, 0)),
                new SqlParameter("@ReturnVal", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue }
            };
            SqlParameter[] first = delivery(), second = delivery();
            Assert.Equal(1, SqlHelper.ExecuteNonQuery(cs, CommandType.StoredProcedure, "stp_SaveATGDeliveryTransForServiceEngine", first));
            Assert.Equal(0, first[9].Value);
            SqlHelper.ExecuteNonQuery(cs, CommandType.StoredProcedure, "stp_SaveATGDeliveryTransForServiceEngine", second);
            Assert.Equal(101, second[9].Value);

            DataSet rows = SqlHelper.ExecuteDataset(cs, CommandType.Text,
                "SELECT TOP 5 TankId, Delivered, DeliveryDate FROM SiteTankDeliveries WHERE SiteId = @SiteId", new SqlParameter("@SiteId", "903"));
            Assert.Single(rows.Tables[0].Rows);
            Assert.Equal(3500.5, rows.Tables[0].Rows[0]["Delivered"]);
            Assert.Equal(new DateTime(2024, 1, 2, 4, 0, 0), rows.Tables[0].Rows[0]["DeliveryDate"]);
        }
    }
}
