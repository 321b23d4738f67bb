using System;
using System.Data.SqlClient;
using System.IO;

namespace Database.Tests
{
    /// <summary>
    /// The suite's database as stubs/SqlServer/db.sh start leaves it: the login from
    /// .run/connection.txt, the stand-in's port from PHOENIX_SQL_PORT (default 14330).
    /// </summary>
    static class Db
    {
        /// <summary>The repository's root folder, above the test's output folder.</summary>
        public static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "PhoenixSQLLite.slnx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        public static string ConnectionString(string password = null)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(File.ReadAllText(Path.Combine(RepoRoot(), ".run", "connection.txt")).Trim());
            b.DataSource = "127.0.0.1," + (Environment.GetEnvironmentVariable("PHOENIX_SQL_PORT") ?? "14330");
            if (password != null)
            {
                b.Password = password;
            }
            return b.ConnectionString;
        }
    }
}
