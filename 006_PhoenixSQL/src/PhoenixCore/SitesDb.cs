using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// How the Sites module's methods (the *.Sites.cs files) call their stored procedures: values
    /// go as named parameters, a null value as NULL.
    /// </summary>
    internal static class SitesDb
    {
        internal static SqlParameter In(string sName, object oValue)
        {
            return new SqlParameter(sName, oValue ?? DBNull.Value);
        }

        internal static SqlParameter Out(string sName, SqlDbType type, int iSize)
        {
            return new SqlParameter(sName, type, iSize) { Direction = ParameterDirection.Output };
        }

        internal static DataSet Dataset(string sProcedure, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, sProcedure, parameters);
        }

        internal static void NonQuery(string sProcedure, params SqlParameter[] parameters)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, sProcedure, parameters);
        }

        /// <summary>
        /// The value an OUT parameter came back with: 0 (or "") when it is NULL.
        /// </summary>
        internal static int IntOf(SqlParameter parameter)
        {
            return parameter.Value == null || parameter.Value == DBNull.Value ? 0 : Convert.ToInt32(parameter.Value);
        }

        internal static string TextOf(SqlParameter parameter)
        {
            return parameter.Value == null || parameter.Value == DBNull.Value ? string.Empty : Convert.ToString(parameter.Value);
        }
    }
}
