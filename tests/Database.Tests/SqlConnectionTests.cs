/*
 * Checks the SQLConnection wrapper against the database given by Db.ConnectionString.
 * OpenConnection sets objConnection, CreateTransaction sets objTransaction, and commands built on
 * both run inside that transaction. CloseConnection sets objConnection back to null. A failed open
 * leaves objConnection null without throwing, and a rolled-back insert leaves no row.
 */
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;
using PhoenixNextGen.PhoenixDAL;
using Xunit;

namespace Database.Tests
{
    /// <summary>004 SQLConnection: open, transaction, command, close through the SQL Server stand-in.</summary>
    public class SqlConnectionTests
    {
        [Fact]
        public void OpensRunsACommandInItsTransactionAndCloses()
        {
            SQLConnection con = new SQLConnection();
            con.OpenConnection(Db.ConnectionString());
            Assert.NotNull(con.objConnection);
            Assert.Equal(ConnectionState.Open, con.objConnection.State);
            con.CreateTransaction();
            Assert.NotNull(con.objTransaction);
            // The delete and insert run as one batch whose affected-row counts are summed, so the
            // result is 1 only when no T1 row exists beforehand.
            SqlCommand cmd = new SqlCommand("DELETE FROM CardType WHERE Code = @Code; INSERT INTO CardType (Code, Description) VALUES (@Code, 'Fleet')", con.objConnection, con.objTransaction);
            cmd.Parameters.AddWithValue("@Code", "T1");
            Assert.Equal(1, cmd.ExecuteNonQuery());
            con.objTransaction.Commit();
            con.CloseConnection();
            Assert.Null(con.objConnection);
            // The value is read on a new connection after the commit and close, and the row is
            // then removed.
            Assert.Equal("Fleet", SqlHelper.ExecuteScalar(Db.ConnectionString(), CommandType.Text, "SELECT Description FROM CardType WHERE Code = 'T1'"));
            SqlHelper.ExecuteNonQuery(Db.ConnectionString(), CommandType.Text, "DELETE FROM CardType WHERE Code = 'T1'");
        }

        [Fact]
        public void AWrongPasswordLeavesNoConnection()
        {
            SQLConnection con = new SQLConnection();
            // With the wrong password, OpenConnection leaves objConnection null without an
            // exception, and the same object can then open with the right one.
            con.OpenConnection(Db.ConnectionString("wrong"));
            Assert.Null(con.objConnection);
            con.OpenConnection(Db.ConnectionString());
            Assert.NotNull(con.objConnection);
            con.CloseConnection();
        }

        [Fact]
        public void RollbackDiscardsAndAnErrorIsASqlException()
        {
            SQLConnection con = new SQLConnection();
            con.OpenConnection(Db.ConnectionString());
            con.CreateTransaction();
            new SqlCommand("INSERT INTO CardType (Code, Description) VALUES ('T2', 'Gone')", con.objConnection, con.objTransaction).ExecuteNonQuery();
            // The failing query throws a SqlException naming the column. The transaction can still
            // be rolled back afterwards, and the count of 0 shows the insert was discarded.
            SqlException ex = Assert.Throws<SqlException>(() =>
                new SqlCommand("SELECT NoSuchColumn FROM CardType", con.objConnection, con.objTransaction).ExecuteScalar());
            Assert.Contains("NoSuchColumn", ex.Message);
            con.objTransaction.Rollback();
            con.CloseConnection();
            Assert.Equal(0, System.Convert.ToInt32(SqlHelper.ExecuteScalar(Db.ConnectionString(), CommandType.Text, "SELECT COUNT(*) FROM CardType WHERE Code = 'T2'")));
        }
    }
}
