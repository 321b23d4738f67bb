using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PhoenixNextGen.CommonServices;

namespace PhoenixSQL
{
    /// <summary>
    /// The record access of the older system settings page (SystemSettingsPage): a query read one
    /// record at a time, and one stored procedure run with named parameters and "system data", the
    /// key/value items of the page's code rows and titles. Connects with the program's
    /// ConnectionString setting.
    /// </summary>
    public static class DataAccess
    {
        private static string query;
        private static DataTable records;
        private static int iRecord;
        private static string procedure;
        private static readonly List<SqlParameter> parameters = new List<SqlParameter>();
        private static readonly StringBuilder systemData = new StringBuilder();

        /// <summary>
        /// The query LoadRecord reads. Setting it starts over at its first record.
        /// </summary>
        public static string Query
        {
            get { return query; }
            set
            {
                query = value;
                records = null;
                iRecord = -1;
                ConnectionBroken = false;
            }
        }

        /// <summary>
        /// True once LoadRecord has gone past the query's last record.
        /// </summary>
        public static bool ConnectionBroken { get; private set; }

        /// <summary>
        /// Moves to the query's next record, the first one on the first call.
        /// </summary>
        public static void LoadRecord()
        {
            if (records == null)
            {
                records = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(query, ConnectionString))
                {
                    adapter.Fill(records);
                }
            }
            iRecord++;
            ConnectionBroken = iRecord >= records.Rows.Count;
        }

        /// <summary>
        /// A column of the current record, as the database gives it (bit as bool, decimal as
        /// decimal); null past the last record.
        /// </summary>
        public static object GetFieldData(string sColumn)
        {
            if (records == null || ConnectionBroken || iRecord < 0)
            {
                return null;
            }
            return records.Rows[iRecord][sColumn];
        }

        /// <summary>
        /// The stored procedure RunProcedure runs. Setting it clears the parameters and system data
        /// of the previous one.
        /// </summary>
        public static string Procedure
        {
            get { return procedure; }
            set
            {
                procedure = value;
                parameters.Clear();
                systemData.Length = 0;
            }
        }

        public static void AddParameter(string sName, int iValue)
        {
            parameters.Add(new SqlParameter("@" + sName, iValue));
        }

        public static void AddParameter(string sName, string sValue)
        {
            parameters.Add(new SqlParameter("@" + sName, (object)sValue ?? String.Empty));
        }

        public static void AddSystemData(string sKey, string sValue)
        {
            // Items are separated by CHAR(30) and key from value by CHAR(31), as UPDATESYSTEMSETTINGS reads them.
            if (systemData.Length > 0)
            {
                systemData.Append('\u001e');
            }
            systemData.Append(sKey).Append('\u001f').Append(sValue);
        }

        public static void AddSystemData(string sKey, bool bValue)
        {
            AddSystemData(sKey, bValue.ToString());
        }

        public static void AddSystemData(string sKey, int iValue)
        {
            AddSystemData(sKey, iValue.ToString());
        }

        /// <summary>
        /// Runs the procedure with the parameters added and the system data as its parameter
        /// SystemData.
        /// </summary>
        public static void RunProcedure()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(procedure, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddRange(parameters.ToArray());
                command.Parameters.Add(new SqlParameter("@SystemData", systemData.ToString()));
                connection.Open();
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
            parameters.Clear();
            systemData.Length = 0;
        }

        private static string ConnectionString
        {
            get { return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]); }
        }
    }
}
