using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataBaseLayer;
using Xunit;

namespace Database.Tests
{
    /// <summary>Inline T-SQL of the programs, sent as their code has it, through the stand-in's rewrites.</summary>
    public class InlineSqlTests
    {
        [Fact]
        public void TerminalWindowSiteListPadsIdsAndJoinsShortNames()
        {
            string cs = Db.ConnectionString();
            const string clear = "DELETE FROM Site WHERE SiteId IN ('5', '57', '58')";
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text, clear + "; INSERT INTO Site (SiteId, ShortName, System) VALUES ('5', 'Depot', 1), ('57', NULL, 1), ('58', 'NoSystem', 0)");
            try
            {
                // TlWindowUsercontrol.SiteIDBind
                SqlDataAdapter adapter = new SqlDataAdapter("SELECT RIGHT(REPLICATE('0',3)+CONVERT(VARCHAR(3),S.SiteId),3)AS 'SiteId', RIGHT(REPLICATE('0',3)+CONVERT(VARCHAR(3),S.SiteId),3) + ' ' +S.ShortName AS 'ShortName' FROM site S JOIN Systemtypes ST ON S.System= ST.SysCode  WHERE ST.SysCode <>0 ORDER BY S.SiteId", cs);
                DataSet dsSite = new DataSet();
                adapter.Fill(dsSite);
                DataRow[] rows = dsSite.Tables[0].Rows.Cast<DataRow>().Where(r => new[] { "005", "057", "058" }.Contains(r["SiteId"])).ToArray();
                Assert.Equal(new[] { "005", "057" }, rows.Select(r => (string)r["SiteId"]));
                Assert.Equal("005 Depot", rows[0]["ShortName"]);
                Assert.Equal(DBNull.Value, rows[1]["ShortName"]);
            }
            finally
            {
                SqlHelper.ExecuteNonQuery(cs, CommandType.Text, clear);
            }
        }
    }
}
