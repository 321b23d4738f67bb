/*
 * Command-line tool that either counts sites in an Access database or copies a fixed set of its
 * tables into a SQL Server database, and reports the result through the process exit code. Main
 * rebuilds one string from the arguments, splits it on semicolons into database file, catalog,
 * server, user and password, and picks the mode by whether the server part is blank.
 * MigrateMDBTables reads each chosen table through Jet OLE DB, keeps only the columns the server
 * table also has, and bulk-copies the rows. ReturnNoOfSiteCount runs a single count query. Errors
 * are shown in a message box rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ReadMDBFile.Properties;

namespace ReadMDBFile
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {

                string arguments = "";
                string dbLocation = "";
                string Mdbname = "";
                string dbserver = "";
                string username = "";
                string pwd = "";
                int extercode;

                // Each argument is appended after a space, so a file path that the shell split at
                // its spaces is rebuilt. For example, args "C:\My" and "Data.mdb;Db;Srv;sa;pw"
                // give " C:\My Data.mdb;Db;Srv;sa;pw", and the first part keeps that leading
                // space.
                for (int i = 0; i < args.Length; i++)
                {
                    arguments = arguments + " " + args[i];
                }
                // Fewer than five semicolon-separated parts make one of these indexes throw. The
                // catch below handles it, and the exit code stays at its default of 0. A password
                // containing ';' is cut at that character.
                dbLocation = arguments.Split(';')[0];
                Mdbname = arguments.Split(';')[1];
                dbserver = arguments.Split(';')[2];
                username = arguments.Split(';')[3];
                pwd = arguments.Split(';')[4];


                // A blank or whitespace-only server part selects count mode. In that mode the exit
                // code carries the number of sites instead of a success flag.
                if (dbserver == " " || dbserver.Trim() == "")
                {
                    Environment.ExitCode = ReturnNoOfSiteCount(dbLocation.ToString());
                }
                else
                {
                    // The result is 1 only when every listed table was copied, and 0 once any step
                    // fails.
                    extercode = MigrateMDBTables(dbLocation.ToString(), Mdbname, dbserver, username, pwd);
                    Environment.ExitCode = extercode;



                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "PhoenixSQL");
            }
        }

        /// <summary>
        /// Copies each listed Access table into the same-named server table and returns 1 on full
        /// success or 0 on the first exception. Tables copied before a failure stay written.
        /// </summary>
        private static int MigrateMDBTables(string MdbLocation, string databasename, string dbserver, string username, string pwd)
        {
            int IntMigrateTables = 0;
            string TableName = string.Empty;
            try
            {
                string connetionString = null;
                OleDbConnection cnn;
                OleDbDataAdapter mycommand;
                DataTable dt;

                DataSet ds = new DataSet();   //Initializing the dataset

                connetionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + MdbLocation;

                cnn = new OleDbConnection(connetionString);
                cnn.Open();

                // The "TABLE" restriction keeps only user tables. Column 2 of each schema row
                // holds the table name, used below as dr[2].
                dt = cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                // One server connection serves every table; it is opened and closed once per
                // copied table.
                SqlConnection cs = new SqlConnection("data source=" + dbserver + "; initial catalog=" + databasename + "; User ID=" + username + ";pwd=" + pwd + ";Connect Timeout=200;");
                foreach (DataRow dr in dt.Rows)
                {
                    // Table names are compared with the fixed list without regard to case. Any
                    // other table in the file is skipped.
                    if (dr[2].ToString().ToUpper().ToUpper() == Convert.ToString("Account").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("AccountCard").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("CannedControl").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Card").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("CardDefaults").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("CardDeleted").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("CardType").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("ChipCodes").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("FuelProviders").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("GaugeTypes").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("ODReason").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("ProdRestriction").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Prompts").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("QtyRestriction").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Reasonability").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Site").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteconnectInfo").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteEmps").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SitePollLog").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SitePumps").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteReconciliation").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteTankDeliveries").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteTankInventory").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteTanks").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SystemSettings").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SystemTypes").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Terminations").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Transactions").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("TransIncomplete").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("TransProcessed").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Userstrings").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("SiteGauge").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("CardStatus").ToUpper() || dr[2].ToString().ToUpper() == Convert.ToString("Products").ToUpper())
                    {
                        // The table is filled twice on purpose. The copy in ds ends up listing the
                        // columns that don't match the server, and the copy in ds1 is the data
                        // actually written. ds.Tables[0] is the current table only because ds is
                        // cleared at the end of each pass.
                        mycommand = new OleDbDataAdapter("Select * FROM  " + dr[2] + " ", cnn);
                        mycommand.Fill(ds, " " + dr[2]);

                        DataSet ds1 = new DataSet();
                        mycommand.Fill(ds1, " " + dr[2]);
                        cs.Open();
                        //write to DB
                        SqlBulkCopy bulkCopy = new SqlBulkCopy(cs);

                        // The filter is on table name alone, so the result lists the server's
                        // columns for every table of that name.
                        SqlDataAdapter myCommand = new SqlDataAdapter("SELECT COLUMN_NAME FROM .INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName", cs);
                        myCommand.SelectCommand.Parameters.AddWithValue("@TableName", dr[2].ToString());

                        DataSet dsColmsn = new DataSet();
                        myCommand.Fill(dsColmsn);


                        DataTable dt1 = new DataTable();
                        dt1 = ds.Tables[0];

                        string RemoveColumns = string.Empty;

                        // A column is mapped to the server only if some server column has
                        // exactly the same name. The break keeps each source column mapped at most once.
                        foreach (DataColumn dc in ds.Tables[0].Columns)
                        {
                            // For Account, ContName is never mapped, so it is later stripped from
                            // the written data even if the server has it.
                            if (dr[2].ToString().ToUpper() == Convert.ToString("Account").ToUpper())
                            {
                                if (dc.ColumnName.ToUpper() != Convert.ToString("ContName").ToUpper())
                                {
                                    foreach (DataRow dr1 in dsColmsn.Tables[0].Rows)
                                    {
                                        // Column names must match exactly, including case, unlike
                                        // the table names above.
                                        if (dr1[0].ToString() == dc.ColumnName)
                                        {
                                            bulkCopy.ColumnMappings.Add(dc.ColumnName, dc.ColumnName);
                                            RemoveColumns = RemoveColumns + dc.ColumnName + ",";
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (DataRow dr1 in dsColmsn.Tables[0].Rows)
                                {
                                    if (dr1[0].ToString() == dc.ColumnName)
                                    {
                                        bulkCopy.ColumnMappings.Add(dc.ColumnName, dc.ColumnName);
                                        RemoveColumns = RemoveColumns + dc.ColumnName + ",";
                                        break;
                                    }
                                }
                            }
                        }

                        // Trimming drops the trailing comma. The length check matters when nothing
                        // matched: splitting an empty string would yield one empty name, which
                        // Columns.Remove would reject.
                        RemoveColumns = RemoveColumns.TrimEnd(' ', ',');
                        if (RemoveColumns.TrimEnd().Length > 0)
                        {
                            foreach (string ss in RemoveColumns.Split(','))
                            {
                                // Removing the matched columns leaves only unmatched ones in dt1.
                                // For example, source columns A, B and ContName on Account against
                                // server columns A and ContName leave B and ContName here.
                                dt1.Columns.Remove(ss.ToString());
                            }
                        }
                        RemoveColumns = string.Empty;
                        foreach (DataColumn dc in dt1.Columns)
                        {
                            RemoveColumns = RemoveColumns + dc.ColumnName + ",";
                        }
                        RemoveColumns = RemoveColumns.TrimEnd(' ', ',');
                        if (RemoveColumns.TrimEnd().Length > 0)
                        {
                            foreach (string ss in RemoveColumns.Split(','))
                            {
                                // Removing those unmatched names from ds1 leaves only the mapped
                                // columns. In the example, ds1 keeps just A.
                                ds1.Tables[0].Columns.Remove(ss.ToString());
                            }
                        }
                        RemoveColumns = string.Empty;


                        bulkCopy.DestinationTableName = dr[2].ToString();
                        // TableName is used only in the error message. Because it is set here, an
                        // error earlier in a pass reports the previous table's name, or an empty
                        // one for the first table.
                        TableName = dr[2].ToString().ToUpper();


                        // SiteConnectInfo is dropped and recreated, so its server rows are
                        // replaced. Every other table gets the migrated rows appended to whatever
                        // it already holds. The DROP fails if the table does not exist, which ends
                        // the migration.
                        if (dr[2].ToString().ToUpper() == Convert.ToString("SiteConnectInfo").ToUpper())
                        {
                            string dropstraement = "DROP TABLE [dbo].[SiteConnectInfo]";
                            SqlCommand dropcmd = new SqlCommand(dropstraement, cs);
                            dropcmd.ExecuteNonQuery();

                            // The column mappings were built from the table as it was before this
                            // drop. The new definition must therefore still contain every mapped
                            // column name, or the bulk copy fails.
                            string createtablscript = "CREATE TABLE [dbo].[SiteConnectInfo](" +
                                    "[SiteId] [nvarchar](3) NOT NULL," +
	                                "[Baud] [nvarchar](10) NOT NULL," +
	                                "[Parity] [nvarchar](25) NOT NULL," +
	                                "[Length] [nvarchar](2) NOT NULL," +
	                                "[StopBits] [nvarchar](4) NOT NULL," +
	                                "[ipaddress] [nvarchar](50) NULL," +
	                                "[Port] [nvarchar](10) NULL," +
	                                "[modemname] [nvarchar](50) NULL," +
	                                "[SitePhone] [nvarchar](30) NULL," +
	                                "[PreDialStr] [nvarchar](30) NULL," +
	                                "[PostDialStr] [nvarchar](30) NULL," +
	                                "[LoginName] [nvarchar](40) NULL," +
	                                "[Password1] [nvarchar](40) NULL," +
	                                "[Password2] [nvarchar](40) NULL," +
	                                "[InactiveTimeout] [nvarchar](2) NOT NULL," +
	                                "[PDQLocation] [nvarchar](96) NULL," +
	                                "[comport] [nvarchar](50) NULL," +
	                                "[defaultConn] [nvarchar](50) NULL," +
	                                "[phoneport] [int] NULL," +
	                                "[sno] [int] IDENTITY(1,1) NOT NULL," +
	                                "[ModemInitString] [varchar](50) NULL DEFAULT ('0')," +
	                                "[SubNetMask] [nvarchar](25) NULL," +
	                                "[DefaultGateWay] [nvarchar](25) NULL," +
	                                "[ChgTimeStamp] [timestamp] NULL ) ON [PRIMARY]";

                            SqlCommand cmd = new SqlCommand(createtablscript, cs);
                            cmd.ExecuteNonQuery();

                        }


                        // Only ds1's remaining columns are sent, each to the server column of the
                        // same name.
                        bulkCopy.WriteToServer(ds1.Tables[0]);

                        cs.Close();
                        // Clearing ds puts the next table at index 0 when it is filled.
                        ds.Tables.Clear();
                    }
                }
                // This is reached only if no table's pass threw.
                IntMigrateTables = 1;
            }
            catch (Exception Ex)
            {
                // The message carries the last recorded table name, the error and the stack trace.
                // The method then returns 0.
                MessageBox.Show(TableName +"--" + Ex.Message + "--" + Ex.StackTrace.ToString(), "PhoenixSQL");
            }
            return IntMigrateTables;

        }

        /// <summary>
        /// Returns how many rows in the Site table have a non-null SiteID other than '999'. On any
        /// failure it shows the error and returns 0.
        /// </summary>
        private static int ReturnNoOfSiteCount(string MdbLocation)
        {
            int IntNoOfSites = 0;

            try
            {
                string connetionString = null;
                OleDbConnection cnn;
                connetionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + MdbLocation;

                cnn = new OleDbConnection(connetionString);
                cnn.Open();

                // Count(SiteID) skips null IDs, and the WHERE clause drops the '999' rows.
                OleDbCommand cmd = new OleDbCommand("Select Count(SiteID) FROM Site where SiteID <> '999'", cnn);
                IntNoOfSites = Convert.ToInt32(cmd.ExecuteScalar());

                return IntNoOfSites;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "--" + Ex.StackTrace.ToString(), "PhoenixSQL");
            }
            // A failure returns 0, the same as a Site table with no counted rows, so the exit code
            // alone can't tell the two apart.
            return IntNoOfSites;

        }
    }
}
