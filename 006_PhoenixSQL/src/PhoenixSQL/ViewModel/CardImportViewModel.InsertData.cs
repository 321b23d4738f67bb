/*
 * Imports the card rows held in dtimport into the database's Card table. InsertData rejects the
 * batch if any CardNo repeats, then compares the card numbers with those returned by
 * objImportExport.getCardNoInfo. When none already exist, every row is passed to CardUpdateinsert
 * and DataBulkInsert copies the whole table inside one transaction. When some exist, those rows
 * are split off and removed from dtimport, and the user chooses between handing them to
 * CardUpdateinsert alongside the new rows or adding only the new ones. On a failed copy the
 * transaction is rolled back, CatchBind inspects the bulk copy, and the error is logged and shown.
 */
using DataBaseLayer;
using Microsoft.Win32;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace PhoenixSQL.ViewModel
{
    partial class CardImportViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by InvokePropertyChanged; it has no subscribers until a view binds to this view
        /// model.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs the whole import from dtimport: validation, comparison with the database, the user
        /// prompts and the transactional bulk copy. Errors outside the per-transaction handlers
        /// reach the final catch, which only logs them and shows nothing.
        /// </summary>
        void InsertData()
        {
            try
            {
                // An empty table skips straight to the no-records message at the bottom, so no
                // connection is opened.
                if (dtimport.Rows.Count > 0)
                {
                    // Groups by the raw CardNo cell value, so DBNull cells also form one group;
                    // for CardNo values 100, 200, 100 the only group kept is 100, with a count of
                    // 2.
                    List<IGrouping<object, DataRow>> dups = dtimport.AsEnumerable().GroupBy(r => r["CardNo"]).Where(gr => gr.Count() > 1).ToList();
                    // Any duplicate blocks the entire import; no row is written.
                    if (dups.Count() > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (var grup in dups)
                        {
                            // Keys are joined with a trailing comma that is trimmed below, so
                            // groups 100 and 300 produce "100,300" followed by a period.
                            sb.Append(grup.Key + ",");
                        }
                        MessageBox.Show(Resources.CardImportDupliacteCard + sb.ToString().TrimEnd(',') + ".", Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    else
                    {
                        DataTable dtCardNo = new DataTable();
                        dtCardNo = objImportExport.getCardNoInfo();
                        string skey = "";
                        // Card numbers already stored, held in a set for constant-time lookups;
                        // matching is an exact, case-sensitive string comparison with no trimming.
                        HashSet<string> dtDBTable = new HashSet<string>(dtCardNo.AsEnumerable().Select(row => row.Field<string>("CardNumber")));
                        var CardNoExist = from all in dtimport.AsEnumerable()
                                          select new cn<DataRow, string>(all, all.Field<string>("CardNo"));

                        // This query is deferred and reads dtimport each time it is enumerated,
                        // both at the Count below and at CopyToDataTable.
                        var CardNoExistmatched = from a in CardNoExist
                                                 where dtDBTable.Contains(a.id)
                                                 select a.all;

                        // No imported card exists yet, so every row takes the add path.
                        if (CardNoExistmatched.Count() == 0)
                        {
                            using (SqlConnection oConn = new SqlConnection(sDbInfo))
                            {
                                oConn.Open();

                                // The bulk copy is enlisted in this transaction, so the rows
                                // written by DataBulkInsert become visible only on Commit and
                                // vanish together on Rollback.
                                using (SqlTransaction sqlTran = oConn.BeginTransaction())
                                {
                                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(oConn, SqlBulkCopyOptions.Default, sqlTran))
                                    {
                                        try
                                        {
                                            foreach (DataRow dr in dtimport.Rows)
                                            {
                                                // Every row is passed to CardUpdateinsert with "A"
                                                // and an empty timestamp before the bulk copy runs.
                                                CardUpdateinsert(dr, "A", "");
                                            }

                                            // DataBulkInsert rethrows after logging, so a failed
                                            // copy lands in the catch below and the transaction is
                                            // rolled back.
                                            DataBulkInsert(sqlTran, bulkCopy);

                                            sqlTran.Commit();

                                            MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportRecordSaved, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                        }
                                        catch (Exception ex)
                                        {
                                            //Roll TakeUp KeyChanges
                                            sqlTran.Rollback();
                                            // Runs after the rollback but while bulkCopy is still
                                            // undisposed, so its internal column mappings can
                                            // still be read. An exception thrown inside CatchBind
                                            // bypasses the logging and message below and reaches
                                            // only the outer catch.
                                            CatchBind(bulkCopy, ex);
                                            ExceptionLogging.SaveExceptionToLogXML(ex, "CardImportViewModel", "InsertData()", 8);
                                            MessageBox.Show(ex.Message, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Hand);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            DataTable DTT = new DataTable();
                            // The matched rows must be copied out now: the lazy query reads
                            // dtimport, and the rows are deleted from it just below. This copy
                            // cannot be empty because the Count above was non-zero.
                            DTT = CardNoExistmatched.CopyToDataTable<DataRow>();

                            // Builds the comma list shown to the user; matched cards "100" and
                            // "200" give "100,200". Aggregate would throw on an empty sequence,
                            // but DTT always has at least one row here.
                            skey = DTT.AsEnumerable().Select(row => row["CardNo"].ToString()).Aggregate((s1, s2) => s1 + ("," + s2));

                            foreach (DataRow dr in DTT.Rows)
                            {
                                // Removes every import row whose CardNo matches. AcceptChanges
                                // then drops the Deleted rows for good, since iterating
                                // dtimport.Rows and reading a Deleted row's fields would throw.
                                // After this loop dtimport holds only new cards.
                                dtimport.AsEnumerable().Where(r => r.Field<string>("CardNo") == dr["CardNo"].ToString()).ToList().ForEach(row => row.Delete());
                                dtimport.AcceptChanges();
                            }

                            using (SqlConnection oConn = new SqlConnection(sDbInfo))
                            {
                                oConn.Open();

                                using (SqlTransaction sqlTran = oConn.BeginTransaction())
                                {
                                    // The connection and transaction are already open while this
                                    // prompt waits. Yes passes the existing cards to
                                    // CardUpdateinsert as well as adding the new ones.
                                    if (MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportAlreadyExist1 + "'" + skey + "'" + PhoenixSQL.Properties.Resources.CardImportAlreadyExist2, Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                                    {
                                        // DataBulkInsert writes only dtimport, so the
                                        // existing-card rows in DTT never enter the bulk copy;
                                        // they are handled solely through the CardUpdateinsert
                                        // calls below.
                                        using (SqlBulkCopy bulkCopy = new SqlBulkCopy(oConn, SqlBulkCopyOptions.Default, sqlTran))
                                        {
                                            try
                                            {
                                                foreach (DataRow dr in DTT.Rows)
                                                {
                                                    DataTable dtCardNoTimeStamp = new DataTable();
                                                    dtCardNoTimeStamp = objImportExport.getCardNoTimeStampInfo(dr["CardNo"].ToString());
                                                    // Takes the first cell of the first row as the
                                                    // card's stored timestamp. If the query returns no
                                                    // rows this throws, which rolls back the transaction
                                                    // through the catch below.
                                                    string LastUpdate = dtCardNoTimeStamp.Rows[0][0].ToString();

                                                    // Existing cards go to CardUpdateinsert with "U" and
                                                    // their stored timestamp; new cards follow with "A".
                                                    CardUpdateinsert(dr, "U", LastUpdate);
                                                }

                                                foreach (DataRow dr in dtimport.Rows)
                                                {
                                                    CardUpdateinsert(dr, "A", "");
                                                }

                                                DataBulkInsert(sqlTran, bulkCopy);

                                                sqlTran.Commit();

                                                MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportRecordSaved, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            }
                                            catch (Exception ex)
                                            {
                                                //Roll TakeUp KeyChanges
                                                sqlTran.Rollback();
                                                CatchBind(bulkCopy, ex);
                                                ExceptionLogging.SaveExceptionToLogXML(ex, "CardImportViewModel", "InsertData()", 8);
                                                MessageBox.Show(ex.Message, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Hand);
                                            }
                                        }
                                    }
                                    else if (dtimport.Rows.Count > 0)
                                    {
                                        // Only new cards remain in dtimport at this point, so Yes
                                        // adds them and leaves the existing cards untouched.
                                        if (MessageBox.Show("Do you want to add new card(s)?", Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                                        {
                                            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(oConn, SqlBulkCopyOptions.Default, sqlTran))
                                            {
                                                try
                                                {
                                                    foreach (DataRow dr in dtimport.Rows)
                                                    {
                                                        CardUpdateinsert(dr, "A", "");
                                                    }

                                                    DataBulkInsert(sqlTran, bulkCopy);

                                                    sqlTran.Commit();

                                                    MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportRecordSaved, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                                }
                                                catch (Exception ex)
                                                {
                                                    //Roll TakeUp KeyChanges
                                                    sqlTran.Rollback();
                                                    CatchBind(bulkCopy, ex);
                                                    ExceptionLogging.SaveExceptionToLogXML(ex, "CardImportViewModel", "InsertData()", 8);
                                                    MessageBox.Show(ex.Message, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Hand);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Shown only when dtimport had no rows at all.
                    MessageBox.Show(PhoenixSQL.Properties.Resources.CardImportNoRecords, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            catch (Exception ex)
            {
                // Final handler that only logs, so a failure here, for example in getCardNoInfo or
                // while opening the connection, gives the user no message.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardImportViewModel", "InsertData()", 8);
            }
        }

        /// <summary>
        /// Called after a failed bulk copy. It acts only on the server's invalid-column-length
        /// error and uses reflection on private SqlBulkCopy fields to reach the metadata of the
        /// failing column mapping.
        /// </summary>
        static void CatchBind(SqlBulkCopy bulkCopy, Exception ex)
        {
            if (ex.Message.Contains("Received an invalid column length from the bcp client for colid"))
            {
                // Takes the first run of digits in the message as the column id; a message ending
                // "for colid 6." yields "6".
                string PATTERN = @"\d+";
                string errorMessage = ex.Message.ToString();
                Match match = Regex.Match(errorMessage, PATTERN);
                // The column id is one-based and the sorted mapping list is zero-based, so colid 6
                // becomes index 5.
                int index = Convert.ToInt32(match.Value) - 1;
                // Reads a private field by name; the lookups that follow assume these field names
                // exist on the SqlBulkCopy type that is loaded at run time.
                System.Reflection.FieldInfo fi = typeof(SqlBulkCopy).GetField("_sortedColumnMappings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var sortedColumns = fi.GetValue(bulkCopy);
                var items = (Object[])sortedColumns.GetType().GetField("_items", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(sortedColumns);
                System.Reflection.FieldInfo itemdata = items[index].GetType().GetField("_metadata", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var metadata = itemdata.GetValue(items[index]);
                // Pulls the destination column name and its length from the mapping's metadata
                // object for the column named in the error.
                var column = metadata.GetType().GetField("column", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(metadata);
                var length = metadata.GetType().GetField("length", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(metadata);
            }
        }

        /// <summary>
        /// Maps dtimport column names to Card table columns and streams the table to the server
        /// inside the caller's transaction. Each call adds a full set of mappings, so it relies on
        /// receiving a new SqlBulkCopy every time, as each InsertData path does.
        /// </summary>
        void DataBulkInsert(SqlTransaction sqlTran, SqlBulkCopy bulkCopy)
        {
            try
            {
                // Source names on the left must match dtimport's columns, and destination names on
                // the right must match Card's columns. Any dtimport column left unmapped here is
                // not copied.
                bulkCopy.ColumnMappings.Add("CardNo", "CardNumber");
                bulkCopy.ColumnMappings.Add("Name", "Name");
                bulkCopy.ColumnMappings.Add("Odometer", "Odometer");
                bulkCopy.ColumnMappings.Add("CardStatus", "StatCode");             
                
                bulkCopy.ColumnMappings.Add("ExpirationDate", "ExpDate");
                bulkCopy.ColumnMappings.Add("ShortName", "ShortName");
                bulkCopy.ColumnMappings.Add("AcctName", "AcctNum");
                bulkCopy.ColumnMappings.Add("AllowMiscEntry", "MiscEntry");
                bulkCopy.ColumnMappings.Add("AllowOdometEntry", "OdomEntry");
                bulkCopy.ColumnMappings.Add("MonthlyAlloc", "MonthAlloc");
                bulkCopy.ColumnMappings.Add("DailyAlloc", "DailyAlloc");
                bulkCopy.ColumnMappings.Add("Reason", "ReasonCode");
                bulkCopy.ColumnMappings.Add("ProdRestr", "ProdRestrictCode");                
                bulkCopy.ColumnMappings.Add("QtyRestr", "QtyRestrictCode");
                bulkCopy.ColumnMappings.Add("CardType", "CardType");
                bulkCopy.ColumnMappings.Add("Pin", "Pin");
                bulkCopy.ColumnMappings.Add("PromptSeq", "PromptSeq");
                bulkCopy.ColumnMappings.Add("VerifyLettL1", "Verify1LetterCode");                
                bulkCopy.ColumnMappings.Add("Entry1", "Verify1Data");
                bulkCopy.ColumnMappings.Add("VerifyLettL2", "Verify2LetterCode");
                bulkCopy.ColumnMappings.Add("Entry2", "Verify2Data");
                bulkCopy.ColumnMappings.Add("VerifyLettL3", "Verify3LetterCode");
                bulkCopy.ColumnMappings.Add("Entry3", "Verify3Data");
                bulkCopy.ColumnMappings.Add("KeysMade", "User1");
                bulkCopy.ColumnMappings.Add("UserDefined2", "User2");                 
                bulkCopy.ColumnMappings.Add("WarLimitOdometer", "CKWarningOdom");     
                bulkCopy.ColumnMappings.Add("NoFuelLimitOdometer", "CKNoFuelOdom");   
                bulkCopy.ColumnMappings.Add("MethodForce", "CKMethod");
                bulkCopy.ColumnMappings.Add("DailyFuel", "CKDailyLimit");
                bulkCopy.ColumnMappings.Add("LowerOdometer", "CKLowerOdom");
                bulkCopy.ColumnMappings.Add("UpperOdometer", "CKUpperOdom");
                bulkCopy.ColumnMappings.Add("Modified", "Modified");
                bulkCopy.ColumnMappings.Add("UpdateCard", "Update");
                bulkCopy.ColumnMappings.Add("Memo", "Memo");
                bulkCopy.ColumnMappings.Add("SecLang", "SecondLanguage");
                bulkCopy.ColumnMappings.Add("New", "New");
                bulkCopy.ColumnMappings.Add("EstimatedMPG", "EstMPG");
                bulkCopy.ColumnMappings.Add("MPGRange", "MPGRange");
                bulkCopy.ColumnMappings.Add("InvalOnBadPin", "InvalOnBadPin");
                bulkCopy.ColumnMappings.Add("LastDate", "LastDate");
                bulkCopy.ColumnMappings.Add("Notes", "Note");
                bulkCopy.ColumnMappings.Add("IsGlobalCard", "IsGlobalCard");
                bulkCopy.ColumnMappings.Add("ISChipKey", "IsChipKey");
                bulkCopy.ColumnMappings.Add("AllSites", "AllSites");
                bulkCopy.ColumnMappings.Add("ISExpiration", "IsExpDate");

                // Measured in seconds, so one write may run for up to 1000 seconds before it times
                // out.
                bulkCopy.BulkCopyTimeout = 1000;

                bulkCopy.DestinationTableName = "Card";
                // The reader skips rows in the Deleted state, and existing cards were already
                // removed from dtimport, so only the rows still in the table are inserted.
                bulkCopy.WriteToServer(dtimport.CreateDataReader());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardImportViewModel", "DataBulkInsert()", 8);
                // Rethrowing keeps the original exception and stack, so the caller can roll back
                // and report the failure.
                throw;
            }
        }

        void CommandExecute()
        {
        }

        bool CanCommandExecute()
        {
            // The command is always enabled, whatever state the import is in.
            return true;
        }

        protected void InvokePropertyChanged(string propertyName)
        {
            // Skips raising the event when nothing is subscribed, since invoking a null delegate
            // would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
