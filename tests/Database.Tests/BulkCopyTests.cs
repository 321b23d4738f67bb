using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Database.Tests
{
    /// <summary>
    /// SqlBulkCopy into Card as the card import (CardImport.xaml.cs InsertData, DataBulkInsert) runs it:
    /// untyped string columns, column mappings, the caller's transaction, then Commit or Rollback.
    /// </summary>
    public class BulkCopyTests
    {
        static void BulkInsert(SqlConnection connection, SqlTransaction transaction, params string[][] cards)
        {
            DataTable dtimport = new DataTable();
            foreach (string column in new[] { "CardNo", "Name", "AcctName", "Odometer", "ExpirationDate", "MonthlyAlloc", "AllowMiscEntry", "AllSites" })
            {
                dtimport.Columns.Add(column);
            }
            foreach (string[] card in cards)
            {
                dtimport.Rows.Add(card[0], card[1], "Global Card", "1500", "2026-03-31", "250.5", "True", DBNull.Value);
            }
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction))
            {
                bulkCopy.ColumnMappings.Add("CardNo", "CardNumber");
                bulkCopy.ColumnMappings.Add("Name", "Name");
                bulkCopy.ColumnMappings.Add("Odometer", "Odometer");
                bulkCopy.ColumnMappings.Add("ExpirationDate", "ExpDate");
                bulkCopy.ColumnMappings.Add("AcctName", "AcctNum");
                bulkCopy.ColumnMappings.Add("AllowMiscEntry", "MiscEntry");
                bulkCopy.ColumnMappings.Add("MonthlyAlloc", "MonthAlloc");
                bulkCopy.ColumnMappings.Add("AllSites", "AllSites");
                bulkCopy.BulkCopyTimeout = 600;
                bulkCopy.DestinationTableName = "Card";
                bulkCopy.WriteToServer(dtimport.CreateDataReader());
            }
        }

        static DataTable Cards(SqlConnection connection)
        {
            DataTable rows = new DataTable();
            new SqlDataAdapter(new SqlCommand("SELECT CardNumber, Name, AcctNum, Odometer, ExpDate, MonthAlloc, MiscEntry, AllSites FROM Card " +
                "WHERE CardNumber IN ('88410001', '88410002') ORDER BY CardNumber", connection)).Fill(rows);
            return rows;
        }

        static void DeleteCards(SqlConnection connection)
        {
            new SqlCommand("DELETE FROM Card WHERE CardNumber IN ('88410001', '88410002')", connection).ExecuteNonQuery();
        }

        [Fact]
        public void CommittedRowsAreInCardWithTheirColumnTypes()
        {
            using (SqlConnection connection = new SqlConnection(Db.ConnectionString()))
            {
                connection.Open();
                DeleteCards(connection);
                try
                {
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        BulkInsert(connection, transaction, new[] { "88410001", "First" }, new[] { "88410002", "Second" });
                        transaction.Commit();
                    }
                    DataTable rows = Cards(connection);
                    Assert.Equal(2, rows.Rows.Count);
                    Assert.Equal("Second", rows.Rows[1]["Name"]);
                    Assert.Equal("Global Card", rows.Rows[0]["AcctNum"]);
                    Assert.Equal(1500, rows.Rows[0]["Odometer"]);
                    Assert.Equal(new DateTime(2026, 3, 31), rows.Rows[0]["ExpDate"]);
                    Assert.Equal(250.5m, rows.Rows[0]["MonthAlloc"]);
                    Assert.Equal(true, rows.Rows[0]["MiscEntry"]);
                    // No KeepNulls option: a null takes the column's default (AllSites DEFAULT 1).
                    Assert.Equal(true, rows.Rows[0]["AllSites"]);
                }
                finally
                {
                    DeleteCards(connection);
                }
            }
        }

        [Fact]
        public void ReplacingCardsThenRollingBackLeavesThemAsTheyWere()
        {
            using (SqlConnection connection = new SqlConnection(Db.ConnectionString()))
            {
                connection.Open();
                DeleteCards(connection);
                try
                {
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        BulkInsert(connection, transaction, new[] { "88410001", "Kept" });
                        transaction.Commit();
                    }
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        SqlCommand cmd = new SqlCommand("Delete from Card where TRY_CAST (CardNumber AS INT) in (@CardNo0)", connection, transaction);
                        cmd.Parameters.AddWithValue("@CardNo0", 88410001m);
                        Assert.Equal(1, cmd.ExecuteNonQuery());
                        BulkInsert(connection, transaction, new[] { "88410001", "Replaced" }, new[] { "88410002", "New" });
                        transaction.Rollback();
                    }
                    DataTable rows = Cards(connection);
                    Assert.Equal(1, rows.Rows.Count);
                    Assert.Equal("Kept", rows.Rows[0]["Name"]);
                }
                finally
                {
                    DeleteCards(connection);
                }
            }
        }
    }
}
