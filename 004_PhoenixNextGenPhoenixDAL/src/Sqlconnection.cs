/*
 * Holds one SQL Server connection and its transaction as shared state for data-access callers.
 * OpenConnection must run first, CreateTransaction only begins a transaction on a connection left
 * open by it, and CloseConnection closes it and clears both references. Exceptions are swallowed,
 * and each method reports failure by leaving its field null, so callers check objConnection or
 * objTransaction afterwards.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.Data;

namespace PhoenixNextGen.PhoenixDAL
{
    public class SQLConnection
    {
        public SqlConnection _objConnection;
        public SqlTransaction _objTransaction;
        public SqlConnection objConnection { get { return _objConnection; } set { _objConnection = value; } }
        public SqlTransaction objTransaction { get { return _objTransaction; } set { _objTransaction = value; } }
        
        public void OpenConnection(string ConnectionString)
        {
            try
            {
                // A connection that is already open is kept as is, so repeated calls reuse it and
                // ignore a different connection string.
                if (_objConnection == null)
                {
                    _objConnection = new SqlConnection(ConnectionString.Trim());
                    _objConnection.Open();
                }
                else if (_objConnection.State != ConnectionState.Open)
                {
                    _objConnection = null;
                    _objConnection = new SqlConnection(ConnectionString.Trim());
                    _objConnection.Open();
                }
            }
            catch (Exception)
            {
                // A null or invalid connection string or an unreachable server ends here, leaving
                // objConnection null.
                _objConnection = null;
            }
        }

        public void CloseConnection()
        {
            try
            {
                if (_objConnection != null && _objConnection.State != ConnectionState.Closed)
                {
                    if (_objTransaction != null)
                    {
                        _objTransaction = null;
                    }
                    _objConnection.Close();
                }
                // Runs even when the connection was already closed, so a later OpenConnection
                // always builds a new one.
                _objConnection = null;
            }
            catch (Exception)
            {
                _objConnection = null;
            }
        }

        public void CreateTransaction()
        {
            try
            {
                if (_objConnection != null)
                {
                    if (_objConnection.State == ConnectionState.Open)
                    {
                        _objTransaction = _objConnection.BeginTransaction();
                    }
                    else
                    {
                        _objTransaction = null;
                    }
                }
                else
                {
                    _objTransaction = null;
                }
            }
            catch (Exception)
            {
                _objTransaction = null;
            }
        }
    }
}
