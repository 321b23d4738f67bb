// SQL Server stand-in for PhoenixSQL Lite (stubs/SqlServer). SQL Server cannot be had here, so this
// program listens for TDS (the SQL Server wire protocol) on 127.0.0.1 (port: setting "Port") and
// hands every request on to MariaDB through MySqlConnector, one MariaDB connection per client, one
// thread per client. It keeps no data and makes up no answers: logins, batches, stored procedure
// calls, sp_executesql, begin/commit/rollback and errors are all MariaDB's. It speaks what the
// suite's unchanged System.Data.SqlClient code sends under Mono: pre-login (answered without
// encryption), LOGIN7, SQL batches, RPC and transaction manager requests, and SqlBulkCopy: its
// metadata batch (@@trancount, the table's columns, sp_tablecollations_100's collation rows, all
// read from MariaDB), "insert bulk" and the bulk load message, whose rows are inserted in the
// session's open transaction. The few T-SQL forms the inline SQL uses are rewritten for MariaDB
// (see Rewrite); the session runs with sql_mode MSSQL, so [bracketed] names work.
// Procedure convention: a MariaDB procedure whose LAST parameter is an OUT parameter named
// ReturnValue has that value sent as the procedure's return value (RETURN_VALUE on the client).
// Settings (App.config, or Key=Value arguments): Port, MariaDbHost, MariaDbPort, MariaDbSocket.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

namespace SqlServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                settings[key] = ConfigurationManager.AppSettings[key];
            }
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                {
                    settings[arg.Substring(0, eq)] = arg.Substring(eq + 1);
                }
            }
            int port = int.Parse(settings["Port"]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            int spid = 50;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                TdsSession session = new TdsSession(client, settings, Interlocked.Increment(ref spid));
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>How one value travels in TDS: the type byte and its TYPE_INFO figures.</summary>
    public class TdsType
    {
        public byte Type;
        public int MaxLen;
        public byte Precision;
        public byte Scale;
        public bool Plp;
        public bool Fixed;
        public bool Ansi;

        public static TdsType Of(byte type, int maxLen)
        {
            return new TdsType { Type = type, MaxLen = maxLen };
        }
    }

    public class TdsSession
    {
        private const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        private const ushort CmdSelect = 0xC1, CmdUpdate = 0xC5;
        /// <summary>
        /// One fixed collation is reported at login and for every string column, whatever
        /// collations MariaDB's columns have.
        /// </summary>
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static long transactionCounter;
        private static readonly Encoding Ansi = GetAnsi();

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly Dictionary<string, string> settings;
        private readonly int spid;
        private int packetSize = 4096;
        private MySqlConnection db;
        private byte[] transaction;
        private string bulkTable;
        private bool bulkKeepNulls;
        private MemoryStream output = new MemoryStream();

        public TdsSession(TcpClient client, Dictionary<string, string> settings, int spid)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.settings = settings;
            this.spid = spid;
        }

        private static Encoding GetAnsi()
        {
            try
            {
                return Encoding.GetEncoding(1252);
            }
            catch (Exception)
            {
                return Encoding.GetEncoding(28591);
            }
        }

        public void Run()
        {
            try
            {
                byte[] payload;
                int status;
                while (true)
                {
                    int type = ReadMessage(out payload, out status);
                    if (type < 0)
                    {
                        break;
                    }
                    // Only the open transaction is rolled back on a reset. SQL Server's connection
                    // reset also clears the rest of the session state, such as temporary tables
                    // and SET options, which here stay on the MariaDB connection.
                    if ((status & 0x08) != 0 && transaction != null)
                    {
                        // Reset of a pooled connection: what it left open is rolled back.
                        Exec("ROLLBACK");
                        transaction = null;
                    }
                    switch (type)
                    {
                        // Pre-login never offers encryption, so a client set to require it cannot
                        // connect, where SQL Server can encrypt the session.
                        case 0x12: PreLogin(); break;
                        case 0x10:
                            if (!Login(payload))
                            {
                                return;
                            }
                            break;
                        case 0x01: Batch(payload); break;
                        case 0x03: Rpc(payload); break;
                        case 0x0E: TransactionManager(payload); break;
                        case 0x07: BulkLoad(payload); break;
                        // Attention is read only after the previous request has fully run and its
                        // reply been sent. This acknowledges it without cancelling anything,
                        // whereas SQL Server stops the request still in progress.
                        case 0x06: Done(DoneToken, DoneAttn, 0, 0); break;
                        default:
                            Error(50000, 16, "Request type " + type + " is not served by the stand-in.");
                            Done(DoneToken, DoneError, 0, 0);
                            break;
                    }
                    Flush();
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException))
                {
                    Console.WriteLine("session " + spid + ": " + ex);
                }
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
                client.Close();
            }
        }

        // ---------------------------------------------------------------- packets

        private int ReadMessage(out byte[] payload, out int status)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            payload = null;
            status = 0;
            int type = -1;
            while (true)
            {
                if (!ReadFully(header, 8))
                {
                    return -1;
                }
                if (type < 0)
                {
                    status = header[1];
                }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadFully(body, body.Length))
                {
                    return -1;
                }
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    break;
                }
            }
            payload = message.ToArray();
            return type;
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        private void Flush()
        {
            byte[] data = output.ToArray();
            output = new MemoryStream();
            int chunk = packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }

        private void W(byte b) { output.WriteByte(b); }
        private void W(byte[] b) { output.Write(b, 0, b.Length); }
        private void W16(int v) { W((byte)v); W((byte)(v >> 8)); }
        private void W32(int v) { W(BitConverter.GetBytes(v)); }
        private void W64(long v) { W(BitConverter.GetBytes(v)); }
        private void WB(string s) { s = s ?? ""; if (s.Length > 255) s = s.Substring(0, 255); W((byte)s.Length); W(Encoding.Unicode.GetBytes(s)); }
        private void WUs(string s) { s = s ?? ""; W16(s.Length); W(Encoding.Unicode.GetBytes(s)); }

        // ---------------------------------------------------------------- tokens

        private void Done(byte token, ushort status, ushort curCmd, long rows)
        {
            W(token);
            W16(status);
            W16(curCmd);
            W64(rows);
        }

        private void Error(int number, byte severity, string message)
        {
            MemoryStream body = new MemoryStream();
            MemoryStream saved = output;
            output = body;
            W32(number);
            // State and line number are always 1 and the procedure name is empty, where SQL Server
            // reports the state, line and procedure at which the error arose.
            W(1);
            W(severity);
            WUs(message);
            WB("PhoenixSQL");
            WB("");
            W32(1);
            output = saved;
            W(0xAA);
            W16((int)body.Length);
            W(body.ToArray());
        }

        /// <summary>MariaDB's error (or the stand-in's own) as an ERROR token, which SqlClient raises as SqlException.</summary>
        private void Fail(Exception ex, byte doneToken)
        {
            MySqlException mex = ex as MySqlException;
            if (mex == null && !(ex is InvalidOperationException || ex is NotSupportedException || ex is FormatException
                || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException))
            {
                throw ex;
            }
            // The number is MariaDB's own error code, so code that tests SqlException.Number sees
            // MariaDB's numbers, not SQL Server's, and the severity is always 16.
            Error(mex != null ? mex.Number : 50000, 16, ex.Message);
            Done(doneToken, DoneError, 0, 0);
        }

        private void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            W(0xE3);
            W16(3 + newValue.Length + oldValue.Length);
            W(type);
            W((byte)newValue.Length);
            W(newValue);
            W((byte)oldValue.Length);
            W(oldValue);
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
            W(0xE3);
            W16(3 + n.Length + o.Length);
            W(type);
            W((byte)newValue.Length);
            W(n);
            W((byte)oldValue.Length);
            W(o);
        }

        // ---------------------------------------------------------------- pre-login and login

        private void PreLogin()
        {
            // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, terminator.
            byte[][] values = { new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                W((byte)i);
                W((byte)(offset >> 8)); W((byte)offset);
                W((byte)(values[i].Length >> 8)); W((byte)values[i].Length);
                offset += values[i].Length;
            }
            W(0xFF);
            foreach (byte[] v in values)
            {
                W(v);
            }
        }

        private bool Login(byte[] p)
        {
            Func<int, string> str = at => Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, at), BitConverter.ToUInt16(p, at + 2) * 2);
            int requested = BitConverter.ToInt32(p, 8);
            string user = str(40);
            byte[] pw = new byte[BitConverter.ToUInt16(p, 46) * 2];
            Buffer.BlockCopy(p, BitConverter.ToUInt16(p, 44), pw, 0, pw.Length);
            for (int i = 0; i < pw.Length; i++)
            {
                int b = pw[i] ^ 0xA5;
                pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            string database = str(68);

            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder();
            string socket;
            if (settings.TryGetValue("MariaDbSocket", out socket) && socket != "")
            {
                cs.Server = socket;
                cs.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket;
            }
            else
            {
                cs.Server = settings["MariaDbHost"];
                cs.Port = uint.Parse(settings["MariaDbPort"]);
            }
            cs.UserID = user;
            cs.Password = Encoding.Unicode.GetString(pw);
            cs.Database = database;
            cs.Pooling = false;
            cs.AllowUserVariables = true;
            cs.SslMode = MySqlSslMode.None;
            cs.DefaultCommandTimeout = 0;
            cs.ConvertZeroDateTime = true;
            try
            {
                db = new MySqlConnection(cs.ConnectionString);
                db.Open();
                Exec("SET SESSION sql_mode = CONCAT(@@sql_mode, ',MSSQL')");
            }
            catch (Exception ex)
            {
                Error(18456, 14, "Login failed for user '" + user + "'. " + ex.Message);
                Done(DoneToken, DoneError, 0, 0);
                Flush();
                return false;
            }
            if (requested >= 512 && requested <= 32767)
            {
                packetSize = requested;
            }
            EnvChange(1, database, "");
            EnvChange(2, "us_english", "");
            EnvChange(7, Collation, new byte[0]);
            // LOGINACK: SQL_TSQL, TDS 7.4, program name, version 12.0.2000.
            string prog = "Microsoft SQL Server";
            W(0xAD);
            W16(1 + 4 + 1 + prog.Length * 2 + 4);
            W(1);
            W(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            WB(prog);
            W(new byte[] { 12, 0, 0x07, 0xD0 });
            EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            Done(DoneToken, 0, 0, 0);
            return true;
        }

        // ---------------------------------------------------------------- requests

        private void Exec(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, db))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private static int SkipHeaders(byte[] p)
        {
            return BitConverter.ToInt32(p, 0);
        }

        private void Batch(byte[] p)
        {
            int start = SkipHeaders(p);
            string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
            try
            {
                Match bulk = BulkMetadataRx.Match(sql);
                if (bulk.Success)
                {
                    BulkMetadata(TableName(bulk.Groups[1].Value));
                    return;
                }
                bulk = InsertBulkRx.Match(sql);
                if (bulk.Success)
                {
                    // The rows follow as a bulk load message; the column list comes again in its COLMETADATA.
                    bulkTable = TableName(bulk.Groups[1].Value);
                    bulkKeepNulls = Regex.IsMatch(sql, @"\)\s*with\s*\([^()]*\bKEEP_NULLS\b[^()]*\)\s*$", RegexOptions.IgnoreCase);
                    Done(DoneToken, 0, 0, 0);
                    return;
                }
                using (MySqlCommand cmd = new MySqlCommand(Rewrite(sql), db))
                {
                    long affected = Execute(cmd, DoneToken);
                    // One DONE closes the whole batch, carrying the reader's RecordsAffected,
                    // where SQL Server sends a count for each statement.
                    Done(DoneToken, (ushort)(affected >= 0 ? DoneCount : 0), affected >= 0 ? CmdUpdate : (ushort)0, Math.Max(affected, 0));
                }
            }
            catch (Exception ex)
            {
                Fail(ex, DoneToken);
            }
        }

        /// <summary>Sends every result set of the command; returns the rows it changed (-1: none).</summary>
        private long Execute(MySqlCommand cmd, byte doneToken)
        {
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount > 0)
                    {
                        TdsType[] columns = new TdsType[reader.FieldCount];
                        var schema = reader.GetColumnSchema();
                        W(0x81);
                        W16(columns.Length);
                        for (int i = 0; i < columns.Length; i++)
                        {
                            columns[i] = ColumnType(schema[i]);
                            W32(0);
                            // Every column is flagged nullable and has user type 0, whatever
                            // MariaDB declares, unlike SQL Server, which clears the nullable flag
                            // for NOT NULL columns.
                            W16(0x0009);
                            WriteTypeInfo(columns[i]);
                            WB(reader.GetName(i));
                        }
                        long rows = 0;
                        while (reader.Read())
                        {
                            W(0xD1);
                            for (int i = 0; i < columns.Length; i++)
                            {
                                WriteValue(columns[i], reader.IsDBNull(i) ? null : reader.GetValue(i));
                            }
                            rows++;
                        }
                        Done(doneToken, DoneMore | DoneCount, CmdSelect, rows);
                    }
                } while (reader.NextResult());
                return reader.RecordsAffected;
            }
        }

        private void Rpc(byte[] p)
        {
            int pos = SkipHeaders(p);
            while (pos < p.Length)
            {
                string name;
                int nameLen = BitConverter.ToUInt16(p, pos);
                pos += 2;
                if (nameLen == 0xFFFF)
                {
                    int procId = BitConverter.ToUInt16(p, pos);
                    pos += 2;
                    name = procId == 10 ? "sp_executesql" : "#" + procId;
                }
                else
                {
                    name = Encoding.Unicode.GetString(p, pos, nameLen * 2);
                    pos += nameLen * 2;
                }
                pos += 2; // option flags
                List<RpcParam> args = new List<RpcParam>();
                while (pos < p.Length && p[pos] != 0x80 && p[pos] != 0xFF && p[pos] != 0xFE)
                {
                    RpcParam a = new RpcParam();
                    int len = p[pos++];
                    a.Name = Encoding.Unicode.GetString(p, pos, len * 2);
                    pos += len * 2;
                    a.Output = (p[pos++] & 0x01) != 0;
                    TdsType t = ReadTypeInfo(p, ref pos);
                    a.Value = ReadValue(p, ref pos, t);
                    args.Add(a);
                }
                if (pos < p.Length)
                {
                    pos++;
                }
                try
                {
                    if (name == "sp_executesql")
                    {
                        ExecuteSql(args);
                    }
                    else
                    {
                        CallProcedure(name, args);
                    }
                }
                catch (Exception ex)
                {
                    Fail(ex, DoneProcToken);
                }
            }
        }

        private class RpcParam
        {
            public string Name;
            public bool Output;
            public object Value;
        }

        private void ExecuteSql(List<RpcParam> args)
        {
            using (MySqlCommand cmd = new MySqlCommand(Rewrite(Convert.ToString(args[0].Value)), db))
            {
                for (int i = 2; i < args.Count; i++)
                {
                    // The second argument, the parameter declaration list, is skipped. Each
                    // parameter's type therefore comes from the value sent, not from its declared
                    // type as in SQL Server.
                    cmd.Parameters.AddWithValue(args[i].Name.Trim(), args[i].Value ?? DBNull.Value);
                }
                long affected = Execute(cmd, DoneInProcToken);
                if (affected >= 0)
                {
                    Done(DoneInProcToken, DoneMore | DoneCount, CmdUpdate, affected);
                }
                W(0x79);
                W32(0);
                Done(DoneProcToken, 0, 0, 0);
            }
        }

        private void CallProcedure(string name, List<RpcParam> args)
        {
            // dbo.stp_X, [dbo].[stp_X], PhoenixSQL.dbo.stp_X -> stp_X
            string[] parts = name.Replace("[", "").Replace("]", "").Split('.');
            string proc = parts[parts.Length - 1].Trim();
            List<string[]> declared = new List<string[]>();
            using (MySqlCommand meta = new MySqlCommand(
                "SELECT PARAMETER_NAME, PARAMETER_MODE, DATA_TYPE FROM INFORMATION_SCHEMA.PARAMETERS " +
                "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @proc AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", db))
            {
                meta.Parameters.AddWithValue("@proc", proc);
                using (MySqlDataReader r = meta.ExecuteReader())
                {
                    while (r.Read())
                    {
                        declared.Add(new[] { r.GetString(0), r.GetString(1), r.GetString(2) });
                    }
                }
            }
            bool hasReturn = declared.Count > 0 && declared[declared.Count - 1][1] == "OUT"
                && string.Equals(declared[declared.Count - 1][0], "ReturnValue", StringComparison.OrdinalIgnoreCase);
            Dictionary<RpcParam, MySqlParameter> matched = new Dictionary<RpcParam, MySqlParameter>();
            using (MySqlCommand cmd = new MySqlCommand(proc, db))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < declared.Count; i++)
                {
                    MySqlParameter mp = new MySqlParameter(declared[i][0], DBNull.Value);
                    mp.Direction = declared[i][1] == "OUT" ? ParameterDirection.Output
                        : declared[i][1] == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input;
                    if (!(hasReturn && i == declared.Count - 1))
                    {
                        // Arguments are matched to MariaDB's declared parameters by name alone.
                        // One without a name, or with a name the procedure lacks, is dropped,
                        // where SQL Server takes unnamed arguments by position and rejects unknown
                        // names.
                        RpcParam a = args.Find(x => string.Equals(x.Name.Trim().TrimStart('@'), declared[i][0], StringComparison.OrdinalIgnoreCase));
                        if (a != null)
                        {
                            mp.Value = a.Value ?? DBNull.Value;
                            matched[a] = mp;
                        }
                    }
                    cmd.Parameters.Add(mp);
                }
                long affected = Execute(cmd, DoneInProcToken);
                if (affected > 0)
                {
                    Done(DoneInProcToken, DoneMore | DoneCount, CmdUpdate, affected);
                }
                object returned = hasReturn ? cmd.Parameters[declared.Count - 1].Value : null;
                W(0x79);
                W32(returned == null || returned == DBNull.Value ? 0 : Convert.ToInt32(returned, CultureInfo.InvariantCulture));
                for (int i = 0; i < args.Count; i++)
                {
                    if (!args[i].Output)
                    {
                        continue;
                    }
                    MySqlParameter mp;
                    object value = matched.TryGetValue(args[i], out mp) ? mp.Value : args[i].Value;
                    if (value == DBNull.Value)
                    {
                        value = null;
                    }
                    // An output parameter's type is chosen from the value that comes back, with a
                    // null sent as nvarchar(4000), not from the type the client declared as SQL
                    // Server does.
                    TdsType t = value == null ? TdsType.Of(0xE7, 8000) : TypeOf(value.GetType(), value is string ? ((string)value).Length : 0, 38, 10);
                    if (t.Type == 0x6A && value is decimal)
                    {
                        t.Scale = (byte)((decimal.GetBits((decimal)value)[3] >> 16) & 0xFF);
                    }
                    W(0xAC);
                    W16(i);
                    WB(args[i].Name);
                    W(0x01);
                    W32(0);
                    W16(0x0009);
                    WriteTypeInfo(t);
                    WriteValue(t, value);
                }
                Done(DoneProcToken, 0, 0, 0);
            }
        }

        // ---------------------------------------------------------------- bulk copy (SqlBulkCopy)

        private static readonly Regex BulkMetadataRx = new Regex(
            @"^\s*select\s+@@trancount\s*;\s*SET\s+FMTONLY\s+ON\s+select\s+\*\s+from\s+(.+?)\s+SET\s+FMTONLY\s+OFF\s*;?\s*exec\s+\S*sp_tablecollations_\d+\s+N'.*'\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex InsertBulkRx = new Regex(@"^\s*insert\s+bulk\s+(.+?)\s*\(", RegexOptions.IgnoreCase);

        /// <summary>Card, dbo.Card, [PhoenixSQL].[dbo].[Card] -> Card</summary>
        private static string TableName(string name)
        {
            string[] parts = name.Replace("[", "").Replace("]", "").Replace("\"", "").Replace("`", "").Split('.');
            return parts[parts.Length - 1].Trim();
        }

        /// <summary>
        /// SqlBulkCopy's first batch: the open transaction count, the table's columns (no rows) and
        /// one collation row per column in column order (colid, name, tds_collation_100, collation_100;
        /// SqlBulkCopy reads the 4th), all from MariaDB.
        /// </summary>
        private void BulkMetadata(string table)
        {
            using (MySqlCommand cmd = new MySqlCommand(
                "SELECT @@in_transaction; SELECT * FROM `" + table + "` LIMIT 0; " +
                "SELECT ORDINAL_POSITION AS colid, COLUMN_NAME AS name, NULL AS tds_collation_100, COLLATION_NAME AS collation_100 " +
                "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table ORDER BY ORDINAL_POSITION", db))
            {
                cmd.Parameters.AddWithValue("@table", table);
                // The first result is @@in_transaction, 0 or 1, where SQL Server's @@trancount
                // counts nested transactions. The tds_collation_100 column of the collation rows
                // is always null here, unlike SQL Server, which fills it for character columns.
                Execute(cmd, DoneToken);
                Done(DoneToken, 0, 0, 0);
            }
        }

        /// <summary>
        /// The bulk load message after "insert bulk": COLMETADATA, ROW tokens, DONE. Each row is
        /// inserted into the table named by "insert bulk", in the session's open transaction; without
        /// KEEP_NULLS a null takes the column's default, as SQL Server does.
        /// </summary>
        private void BulkLoad(byte[] p)
        {
            string table = bulkTable;
            bulkTable = null;
            try
            {
                if (table == null || p.Length == 0 || p[0] != 0x81)
                {
                    throw new InvalidOperationException("A bulk load must follow an insert bulk statement.");
                }
                int pos = 1;
                int count = BitConverter.ToUInt16(p, pos);
                pos += 2;
                TdsType[] types = new TdsType[count];
                string[] names = new string[count];
                for (int i = 0; i < count; i++)
                {
                    pos += 6; // UserType, Flags
                    types[i] = ReadTypeInfo(p, ref pos);
                    names[i] = Encoding.Unicode.GetString(p, pos + 1, p[pos] * 2).Replace("`", "");
                    pos += 1 + p[pos] * 2;
                }
                long rows = 0;
                while (pos < p.Length && p[pos] == 0xD1)
                {
                    pos++;
                    using (MySqlCommand cmd = new MySqlCommand("", db))
                    {
                        StringBuilder values = new StringBuilder();
                        for (int i = 0; i < count; i++)
                        {
                            object v = ReadValue(p, ref pos, types[i]);
                            values.Append(i > 0 ? ", " : "");
                            if (v == null && !bulkKeepNulls)
                            {
                                values.Append("DEFAULT");
                                continue;
                            }
                            values.Append("@p" + i);
                            cmd.Parameters.AddWithValue("@p" + i, v ?? DBNull.Value);
                        }
                        // Each row goes in as its own INSERT, so the table's triggers fire and its
                        // constraints apply to every row, and insert bulk hints other than
                        // KEEP_NULLS are ignored. SQL Server's bulk load, by default, fires no
                        // triggers and skips check constraints.
                        cmd.CommandText = "INSERT INTO `" + table + "` (`" + string.Join("`, `", names) + "`) VALUES (" + values + ")";
                        cmd.ExecuteNonQuery();
                    }
                    rows++;
                }
                if (pos >= p.Length || p[pos] != DoneToken)
                {
                    throw new FormatException("The bulk load's rows do not end in DONE.");
                }
                Done(DoneToken, DoneCount, CmdUpdate, rows);
            }
            catch (Exception ex)
            {
                Fail(ex, DoneToken);
            }
        }

        private void TransactionManager(byte[] p)
        {
            int pos = SkipHeaders(p);
            int request = BitConverter.ToUInt16(p, pos);
            pos += 2;
            try
            {
                if (request == 5)
                {
                    Begin(p[pos]);
                }
                else if (request == 7 || request == 8)
                {
                    int nameLen = p[pos];
                    string savepoint = Encoding.Unicode.GetString(p, pos + 1, nameLen * 2);
                    pos += 1 + nameLen * 2;
                    if (request == 8 && savepoint != "")
                    {
                        Exec("ROLLBACK TO SAVEPOINT `" + savepoint.Replace("`", "") + "`");
                    }
                    else
                    {
                        Exec(request == 7 ? "COMMIT" : "ROLLBACK");
                        byte[] old = transaction ?? new byte[0];
                        transaction = null;
                        EnvChange((byte)(request == 7 ? 9 : 10), new byte[0], old);
                        if (pos < p.Length && p[pos] == 1)
                        {
                            Begin(pos + 1 < p.Length ? p[pos + 1] : (byte)0);
                        }
                    }
                }
                else if (request == 9)
                {
                    int nameLen = p[pos];
                    Exec("SAVEPOINT `" + Encoding.Unicode.GetString(p, pos + 1, nameLen * 2).Replace("`", "") + "`");
                }
                else
                {
                    throw new NotSupportedException("Transaction manager request " + request + " is not served by the stand-in.");
                }
                Done(DoneToken, 0, 0, 0);
            }
            catch (Exception ex)
            {
                Fail(ex, DoneToken);
            }
        }

        private void Begin(byte isolation)
        {
            // Level 5, which TDS uses for SNAPSHOT, runs as MariaDB's REPEATABLE READ, and level 0
            // keeps the session's current level.
            string[] levels = { null, "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SERIALIZABLE", "REPEATABLE READ" };
            if (isolation > 0 && isolation < levels.Length)
            {
                Exec("SET TRANSACTION ISOLATION LEVEL " + levels[isolation]);
            }
            // MariaDB's START TRANSACTION first commits any transaction already open, where SQL
            // Server nests a second BEGIN inside the first.
            Exec("START TRANSACTION");
            // The descriptor comes from a counter shared by all sessions; MariaDB never sees it.
            transaction = BitConverter.GetBytes(Interlocked.Increment(ref transactionCounter));
            EnvChange(8, transaction, new byte[0]);
        }

        // ---------------------------------------------------------------- T-SQL forms MariaDB lacks

        // A term: a string literal, or a name with an optional argument list (nested parentheses allowed).
        private const string Term = @"(?:'(?:[^']|'')*'|(?<![\w@.])[A-Za-z_][\w.]*(?:\s*\((?>[^()']+|'(?:[^']|'')*'|\((?<d>)|\)(?<-d>))*(?(d)(?!))\))?)";
        private static readonly Regex ConcatRx = new Regex("(?<t>" + Term + @")(?:\s*\+\s*(?<t>" + Term + "))+");

        public static string Rewrite(string sql)
        {
            RegexOptions ic = RegexOptions.IgnoreCase;
            // NOW() gives whole seconds under MariaDB's default precision, where GETDATE carries
            // fractions of a second.
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "NOW()", ic);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", ic);
            // TRY_CAST(x AS INT): NULL unless x is an integer in INT's range, as SQL Server gives it.
            sql = Regex.Replace(sql, @"\bTRY_CAST\s*\(\s*([^()]+?)\s+AS\s+INT\s*\)",
                "(CASE WHEN TRIM($1) REGEXP '^[+-]?[0-9]*$$' AND CAST($1 AS SIGNED) BETWEEN -2147483648 AND 2147483647 THEN CAST($1 AS SIGNED) END)", ic);
            // TRY_CAST(x AS DECIMAL(p,0)): NULL unless x is a whole number of at most p digits.
            sql = Regex.Replace(sql, @"\bTRY_CAST\s*\(\s*([^()]+?)\s+AS\s+DECIMAL\s*\(\s*(\d+)\s*,\s*0\s*\)\s*\)",
                "(CASE WHEN TRIM($1) REGEXP '^[+-]?0*[0-9]{1,$2}$$' THEN CAST($1 AS DECIMAL($2,0)) END)", ic);
            // RIGHT(REPLICATE('0',n)+CONVERT(VARCHAR(n),x),n): x zero-padded to n characters.
            sql = Regex.Replace(sql, @"\bRIGHT\s*\(\s*REPLICATE\s*\(\s*'0'\s*,\s*(\d+)\s*\)\s*\+\s*CONVERT\s*\(\s*VARCHAR\s*\(\s*\1\s*\)\s*,\s*([\w.]+)\s*\)\s*,\s*\1\s*\)",
                "LPAD($2, $1, '0')", ic);
            // a + ' ' + b, where a string literal is one of the terms: string concatenation.
            string text = sql;
            sql = ConcatRx.Replace(text, m =>
            {
                List<string> terms = new List<string>();
                foreach (Capture c in m.Groups["t"].Captures)
                {
                    terms.Add(c.Value);
                }
                bool inLiteral = text.Substring(0, m.Index).Split('\'').Length % 2 == 0;
                return inLiteral || !terms.Exists(t => t.StartsWith("'")) ? m.Value : "CONCAT(" + string.Join(", ", terms) + ")";
            });
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\s*\.\s*", "", ic);
            sql = Regex.Replace(sql, @"(?<![\w\]`.])\.(INFORMATION_SCHEMA\.)", "$1", ic);
            // SELECT TOP n ... -> SELECT ... LIMIT n, at the end of that statement.
            Regex topRx = new Regex(@"\bSELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?\s+", ic);
            Match top;
            while ((top = topRx.Match(sql)).Success)
            {
                int end = sql.IndexOf(';', top.Index);
                if (end < 0)
                {
                    end = sql.Length;
                }
                string body = sql.Substring(top.Index + top.Length, end - top.Index - top.Length).TrimEnd();
                sql = sql.Substring(0, top.Index) + "SELECT " + top.Groups[1].Value + body + " LIMIT " + top.Groups[2].Value + sql.Substring(end);
            }
            return sql;
        }

        // ---------------------------------------------------------------- types

        private static TdsType ColumnType(System.Data.Common.DbColumn c)
        {
            MySqlDbColumn m = c as MySqlDbColumn;
            Type type = c.DataType ?? typeof(string);
            if (type == typeof(DateTime) && m != null && (m.ProviderType == MySqlDbType.Date || m.ProviderType == MySqlDbType.Newdate))
            {
                return TdsType.Of(0x28, 3);
            }
            bool text = m != null && (m.ProviderType == MySqlDbType.Text || m.ProviderType == MySqlDbType.MediumText
                || m.ProviderType == MySqlDbType.LongText || m.ProviderType == MySqlDbType.JSON
                || m.ProviderType == MySqlDbType.Blob || m.ProviderType == MySqlDbType.MediumBlob || m.ProviderType == MySqlDbType.LongBlob);
            int size = c.ColumnSize ?? 0;
            if (m != null && m.ProviderType == MySqlDbType.Bit && size == 1)
            {
                type = typeof(bool);
            }
            return TypeOf(type, text ? int.MaxValue : size, c.NumericPrecision ?? 38, c.NumericScale ?? 0);
        }

        private static TdsType TypeOf(Type type, int size, int precision, int scale)
        {
            if (type == typeof(int) || type == typeof(ushort)) return TdsType.Of(0x26, 4);
            if (type == typeof(long) || type == typeof(uint)) return TdsType.Of(0x26, 8);
            if (type == typeof(short) || type == typeof(sbyte)) return TdsType.Of(0x26, 2);
            if (type == typeof(byte)) return TdsType.Of(0x26, 1);
            if (type == typeof(bool)) return TdsType.Of(0x68, 1);
            if (type == typeof(double)) return TdsType.Of(0x6D, 8);
            if (type == typeof(float)) return TdsType.Of(0x6D, 4);
            if (type == typeof(Guid)) return TdsType.Of(0x24, 16);
            // A MariaDB DATETIME or TIMESTAMP is described as datetime2(7), whatever its
            // fractional digits.
            if (type == typeof(DateTime)) return new TdsType { Type = 0x2A, MaxLen = 8, Scale = 7 };
            if (type == typeof(TimeSpan)) return new TdsType { Type = 0x29, MaxLen = 5, Scale = 7 };
            if (type == typeof(decimal) || type == typeof(ulong))
            {
                int p = type == typeof(ulong) ? 20 : Math.Max(1, Math.Min(38, precision));
                int s = Math.Min(Math.Min(scale, 28), p);
                // 17 whatever the precision: SqlBulkCopy writes each decimal value as 17 bytes
                // under the length given here.
                return new TdsType { Type = 0x6A, MaxLen = 17, Precision = (byte)p, Scale = (byte)s };
            }
            if (type == typeof(byte[])) return new TdsType { Type = 0xA5, MaxLen = size > 0 && size <= 8000 ? 8000 : 0xFFFF, Plp = !(size > 0 && size <= 8000) };
            // Strings are always described as nvarchar(4000) or nvarchar(max), never with the
            // column's own length or as varchar, as SQL Server would.
            return new TdsType { Type = 0xE7, MaxLen = size <= 4000 ? 8000 : 0xFFFF, Plp = size > 4000 };
        }

        private void WriteTypeInfo(TdsType t)
        {
            W(t.Type);
            switch (t.Type)
            {
                case 0x28: break;
                case 0x29:
                case 0x2A: W(t.Scale); break;
                case 0x6A: W((byte)t.MaxLen); W(t.Precision); W(t.Scale); break;
                case 0xA5: W16(t.MaxLen); break;
                case 0xE7: W16(t.MaxLen); W(Collation); break;
                default: W((byte)t.MaxLen); break;
            }
        }

        private void WriteValue(TdsType t, object v)
        {
            if (t.Type == 0xE7 || t.Type == 0xA5)
            {
                byte[] data = v == null ? null : t.Type == 0xA5 ? (byte[])v : Encoding.Unicode.GetBytes(Text(v));
                if (t.Plp)
                {
                    if (data == null)
                    {
                        W64(-1);
                        return;
                    }
                    W64(data.Length);
                    if (data.Length > 0)
                    {
                        W32(data.Length);
                        W(data);
                    }
                    W32(0);
                    return;
                }
                if (data == null)
                {
                    W16(0xFFFF);
                    return;
                }
                W16(data.Length);
                W(data);
                return;
            }
            if (v == null)
            {
                W(0);
                return;
            }
            switch (t.Type)
            {
                case 0x26:
                    W((byte)t.MaxLen);
                    long n = Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    for (int i = 0; i < t.MaxLen; i++) W((byte)(n >> (8 * i)));
                    break;
                case 0x68: W(1); W((byte)(Convert.ToBoolean(v, CultureInfo.InvariantCulture) ? 1 : 0)); break;
                case 0x6D:
                    W((byte)t.MaxLen);
                    if (t.MaxLen == 4) W(BitConverter.GetBytes(Convert.ToSingle(v, CultureInfo.InvariantCulture)));
                    else W(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
                    break;
                case 0x24: W(16); W(((Guid)v).ToByteArray()); break;
                case 0x28: W(3); Days((DateTime)v); break;
                case 0x29: W(5); Time(((TimeSpan)v).Ticks); break;
                case 0x2A:
                    DateTime dt = (DateTime)v;
                    W(8);
                    Time(dt.TimeOfDay.Ticks);
                    Days(dt);
                    break;
                case 0x6A:
                    decimal d = Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    W((byte)t.MaxLen);
                    W((byte)(d >= 0 ? 1 : 0));
                    int[] bits = decimal.GetBits(Math.Round(Math.Abs(d), t.Scale));
                    BigInteger m = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                    int s = (bits[3] >> 16) & 0xFF;
                    m = s <= t.Scale ? m * BigInteger.Pow(10, t.Scale - s) : m / BigInteger.Pow(10, s - t.Scale);
                    byte[] mb = m.ToByteArray();
                    for (int i = 0; i < t.MaxLen - 1; i++) W(i < mb.Length ? mb[i] : (byte)0);
                    break;
            }
        }

        private void Days(DateTime dt)
        {
            int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
            W((byte)days); W((byte)(days >> 8)); W((byte)(days >> 16));
        }

        private void Time(long ticks)
        {
            for (int i = 0; i < 5; i++) W((byte)(ticks >> (8 * i)));
        }

        private static string Text(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static TdsType ReadTypeInfo(byte[] p, ref int pos)
        {
            TdsType t = new TdsType { Type = p[pos++] };
            switch (t.Type)
            {
                case 0x30: case 0x32: t.Fixed = true; t.MaxLen = 1; break;
                case 0x34: t.Fixed = true; t.MaxLen = 2; break;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: t.Fixed = true; t.MaxLen = 4; break;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: t.Fixed = true; t.MaxLen = 8; break;
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: t.MaxLen = p[pos++]; break;
                case 0x37: case 0x3F: case 0x6A: case 0x6C: t.MaxLen = p[pos++]; t.Precision = p[pos++]; t.Scale = p[pos++]; break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = p[pos++]; break;
                case 0xA5: case 0xAD:
                    t.MaxLen = BitConverter.ToUInt16(p, pos); pos += 2; t.Plp = t.MaxLen == 0xFFFF; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    t.MaxLen = BitConverter.ToUInt16(p, pos); pos += 2 + 5; t.Plp = t.MaxLen == 0xFFFF;
                    t.Ansi = t.Type == 0xA7 || t.Type == 0xAF; break;
                case 0x22: t.MaxLen = BitConverter.ToInt32(p, pos); pos += 4; break;
                case 0x23: case 0x63: t.MaxLen = BitConverter.ToInt32(p, pos); pos += 4 + 5; t.Ansi = t.Type == 0x23; break;
                case 0xF1:
                    t.Plp = true;
                    if (p[pos++] == 1)
                    {
                        pos += 1 + p[pos] * 2;
                        pos += 1 + p[pos] * 2;
                        pos += 2 + BitConverter.ToUInt16(p, pos) * 2;
                    }
                    break;
                default: throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2") + " is not served by the stand-in.");
            }
            return t;
        }

        private static object ReadValue(byte[] p, ref int pos, TdsType t)
        {
            byte[] data;
            if (t.Plp)
            {
                if (BitConverter.ToInt64(p, pos) == -1)
                {
                    pos += 8;
                    return null;
                }
                pos += 8;
                MemoryStream ms = new MemoryStream();
                int chunk;
                while ((chunk = BitConverter.ToInt32(p, pos)) != 0)
                {
                    ms.Write(p, pos + 4, chunk);
                    pos += 4 + chunk;
                }
                pos += 4;
                data = ms.ToArray();
            }
            else
            {
                int len;
                if (t.Fixed) len = t.MaxLen;
                else if (t.Type == 0x22 || t.Type == 0x23 || t.Type == 0x63) { len = BitConverter.ToInt32(p, pos); pos += 4; }
                else if (t.Type >= 0xA0) { len = BitConverter.ToUInt16(p, pos); pos += 2; if (len == 0xFFFF) len = -1; }
                else { len = p[pos++]; if (len == 0) len = -1; }
                if (len < 0)
                {
                    return null;
                }
                data = new byte[len];
                Buffer.BlockCopy(p, pos, data, 0, len);
                pos += len;
            }
            switch (t.Type)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    if (data.Length == 1) return data[0];
                    if (data.Length == 2) return BitConverter.ToInt16(data, 0);
                    if (data.Length == 4) return BitConverter.ToInt32(data, 0);
                    return BitConverter.ToInt64(data, 0);
                case 0x32: case 0x68: return data[0] != 0;
                case 0x3B: case 0x3E: case 0x6D:
                    return data.Length == 4 ? (double)BitConverter.ToSingle(data, 0) : BitConverter.ToDouble(data, 0);
                case 0x3C: case 0x7A: case 0x6E:
                    if (data.Length == 4) return BitConverter.ToInt32(data, 0) / 10000m;
                    return (((long)BitConverter.ToInt32(data, 0) << 32) | BitConverter.ToUInt32(data, 4)) / 10000m;
                case 0x3A: case 0x3D: case 0x6F:
                    if (data.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(data, 0)).AddMinutes(BitConverter.ToUInt16(data, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) * 10 / 3.0));
                case 0x37: case 0x3F: case 0x6A: case 0x6C:
                    byte[] mant = new byte[data.Length];
                    Buffer.BlockCopy(data, 1, mant, 0, data.Length - 1);
                    BigInteger m = new BigInteger(mant);
                    decimal d = (decimal)m;
                    for (int i = 0; i < t.Scale; i++) d /= 10m;
                    return data[0] == 1 ? d : -d;
                case 0x24: return new Guid(data);
                case 0x28: return DateTime.MinValue.AddDays(data[0] | (data[1] << 8) | (data[2] << 16));
                case 0x29: return new TimeSpan(TimeUnits(data, 0, data.Length, t.Scale));
                case 0x2A: case 0x2B:
                    int tl = data.Length - 3 - (t.Type == 0x2B ? 2 : 0);
                    DateTime v = DateTime.MinValue.AddDays(data[tl] | (data[tl + 1] << 8) | (data[tl + 2] << 16)).AddTicks(TimeUnits(data, 0, tl, t.Scale));
                    if (t.Type == 0x2B) return new DateTimeOffset(v.AddMinutes(BitConverter.ToInt16(data, tl + 3)), TimeSpan.FromMinutes(BitConverter.ToInt16(data, tl + 3)));
                    return v;
                case 0xA5: case 0xAD: case 0x22: return data;
                default: return t.Ansi ? Ansi.GetString(data) : Encoding.Unicode.GetString(data);
            }
        }

        private static long TimeUnits(byte[] data, int offset, int length, int scale)
        {
            long units = 0;
            for (int i = length - 1; i >= 0; i--) units = (units << 8) | data[offset + i];
            for (int i = scale; i < 7; i++) units *= 10;
            return units;
        }
    }
}
