/*
 * Runs one SQL command or stored procedure per call against SQL Server, on a connection that is
 * opened, used and disposed before the call returns. The three execute methods follow the same
 * path. PrepareCommand builds the command and attaches the caller's parameters, then the command
 * runs, and a finally block detaches those parameters even when the command throws. The object[]
 * overloads first call GetSpParameters, which runs its own text query through ExecuteDataset on a
 * separate connection, so each of those calls makes two round trips to the server.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DataBaseLayer
{
    /// <summary>
    /// Static helpers that open a connection from a connection string, run one command and close it.
    /// The SqlParameter objects passed in are the ones sent, so callers read OUTPUT and return-value
    /// parameters from their own array after the call; null elements of the array are skipped.
    /// The overloads taking object[] assign the values by position to the procedure's parameters,
    /// read from INFORMATION_SCHEMA.PARAMETERS; a SqlParameter given as a value gives its Value.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// SqlDataAdapter.Fill puts each result set the command returns into the DataSet as Table,
        /// Table1 and so on, and it leaves the already open connection open.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
                {
                    try
                    {
                        DataSet ds = new DataSet();
                        new SqlDataAdapter(command).Fill(ds);
                        return ds;
                    }
                    finally
                    {
                        // Frees the caller's parameters for its next call.
                        command.Parameters.Clear();
                    }
                }
            }
        }

        public static DataSet ExecuteDataset(string connectionString, string spName, params object[] parameterValues)
        {
            return ExecuteDataset(connectionString, CommandType.StoredProcedure, spName, GetSpParameters(connectionString, spName, parameterValues));
        }

        /// <summary>
        /// Output and return-value parameters are readable from the caller's own array once this
        /// returns, because the same objects were sent.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
                {
                    try
                    {
                        return command.ExecuteNonQuery();
                    }
                    finally
                    {
                        command.Parameters.Clear();
                    }
                }
            }
        }

        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            return ExecuteNonQuery(connectionString, CommandType.StoredProcedure, spName, GetSpParameters(connectionString, spName, parameterValues));
        }

        /// <summary>
        /// Gives the first column of the first row, or null when the command returns no rows.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
                {
                    try
                    {
                        return command.ExecuteScalar();
                    }
                    finally
                    {
                        command.Parameters.Clear();
                    }
                }
            }
        }

        public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
        {
            return ExecuteScalar(connectionString, CommandType.StoredProcedure, spName, GetSpParameters(connectionString, spName, parameterValues));
        }

        /// <summary>
        /// The caller's SqlParameter objects are added as they are, not copied. SqlClient refuses
        /// to add a parameter that already belongs to another command's collection, so every
        /// execute method clears the collection after running.
        /// </summary>
        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    if (p == null)
                    {
                        continue;
                    }
                    // An output parameter that was never given a value is sent as NULL.
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    command.Parameters.Add(p);
                }
            }
            return command;
        }

        /// <summary>
        /// Reads the procedure's parameters in order and gives them the values by position.
        /// A trailing OUT parameter named ReturnValue is the procedure's return value and takes no value.
        /// </summary>
        private static SqlParameter[] GetSpParameters(string connectionString, string spName, object[] parameterValues)
        {
            // Looks up the procedure's parameters by SPECIFIC_NAME in declared order. The
            // procedure name goes in as the @sp parameter rather than into the query text.
            DataSet ds = ExecuteDataset(connectionString, CommandType.Text,
                "SELECT PARAMETER_NAME, PARAMETER_MODE, DATA_TYPE FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_NAME=@sp ORDER BY ORDINAL_POSITION",
                new SqlParameter("@sp", spName));
            DataRowCollection rows = ds.Tables[0].Rows;
            int count = rows.Count;
            // For example, a procedure declaring @a (IN), @b (INOUT) and @ReturnValue (OUT) gives
            // 3 rows. The last row is OUT and named ReturnValue, so count becomes 2 and the caller
            // must pass exactly 2 values.
            if (count > 0 && Convert.ToString(rows[count - 1]["PARAMETER_MODE"]).Trim().ToUpper() == "OUT"
                && Convert.ToString(rows[count - 1]["PARAMETER_NAME"]).TrimStart('@').Equals("ReturnValue", StringComparison.OrdinalIgnoreCase))
            {
                count--;
            }
            // A null values array counts as no values, so a procedure without parameters can be
            // called with null.
            if (parameterValues == null)
            {
                parameterValues = new object[0];
            }
            // Nothing is sent to the procedure when the counts differ; the check throws first.
            if (parameterValues.Length != count)
            {
                throw new ArgumentException("Parameter count does not match Parameter Value count.");
            }
            SqlParameter[] parameters = new SqlParameter[count];
            for (int i = 0; i < count; i++)
            {
                string name = Convert.ToString(rows[i]["PARAMETER_NAME"]);
                object value = parameterValues[i] is IDataParameter ? ((IDataParameter)parameterValues[i]).Value : parameterValues[i];
                // The schema may give the name with or without its '@', and the prefix is added
                // only when it is missing. A null value is sent as DBNull.
                parameters[i] = new SqlParameter(name.StartsWith("@") ? name : "@" + name, value ?? DBNull.Value);
                string mode = Convert.ToString(rows[i]["PARAMETER_MODE"]).Trim().ToUpper();
                // OUT and INOUT both become InputOutput, so the value given at that position is
                // also sent in. Size -1 lets a variable-length output come back at its full
                // length.
                if (mode == "OUT" || mode == "INOUT")
                {
                    parameters[i].Direction = ParameterDirection.InputOutput;
                    parameters[i].Size = -1;
                }
            }
            // The array follows the procedure's declared order, so its index i matches
            // parameterValues[i] for callers that read outputs back.
            return parameters;
        }
    }
}
