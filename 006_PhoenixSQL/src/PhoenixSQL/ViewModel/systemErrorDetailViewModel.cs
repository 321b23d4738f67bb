/*
 * Backs the system error log screen. On construction it sets the thread's short date pattern,
 * loads one page of logged errors into SysErrorDataCollection and writes the record count into the
 * TotalNoOfRecordCount status. Each assignment of SelectedSysErrorDataCollection from the view
 * flips that error's tick and adds or removes its row in dtError. SendMailCommand checks the view
 * through ValidateView, requires a ticked error and valid semicolon-separated addresses, writes
 * dtError as an HTML-based .xls file, mails it to each address and deletes it. CancelCommand
 * empties the mail fields and unticks the loaded errors. The constructor, the selection setter and
 * the command handlers catch failures and log them through ExceptionLogging.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Input;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using System;
using System.Web.Mail;
using System.IO;
using System.Windows.Forms;
using PhoenixNextGen.PhoenixCore;
using DataBaseLayer;
using System.Configuration;
using System.Timers;
using System.Data.SqlClient;
using System.Web;
using PhoenixSQL.Properties;
using Microsoft.Win32;
using System.Globalization;
using PhoenixNextGen.CommonServices;
namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// systemErrorDetailVeiwModel
    /// </summary>
    internal class systemErrorDetailViewModel : INotifyPropertyChanged
    {

        #region fields

        // Commands used to handle the events
        #region commands

        /// <summary>
        /// Delegate Command for sendMailCommand
        /// </summary>
        DelegateCommand sendMailCommand;
        /// <summary>
        /// TotalNoOfRecordCount instance
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();

        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();

        /// <summary>
        /// Delegate Command for cancelCommand
        /// </summary>
        DelegateCommand cancelCommand;

        #endregion

        #region Model Field
        /// <summary>
        /// initialize Page_Data object of PageNamesModel
        /// </summary>
        PageNamesModel Page_Data;
        /// <summary>
        /// initialize Registration Details Model  
        /// </summary>
        SystemErrorDetailModel sysError_Data;

        /// <summary>
        /// The item the view selected last; the setter changes this same object's IsErrorSelected
        /// rather than a copy.
        /// </summary>
        SystemErrorDetailModel SelectedsysError_Data;

        /// <summary>
        /// The loaded page of errors, filled by GetDataSource from the constructor; the ticks live
        /// on the items' IsErrorSelected flags.
        /// </summary>
        List<SystemErrorDetailModel> sysErrordatacollection;

        /// <summary>
        /// After construction this refers to the same list object as sysErrordatacollection, so
        /// changes to the items show through both properties.
        /// </summary>
        List<SystemErrorDetailModel> tempsysErrordatacollection;

        DataSet dsTempTable = new DataSet();

        /// <summary>
        /// The ticked errors of this screen, as they go to the export: a tick adds a row and an
        /// untick takes it out.
        /// </summary>
        private DataTable dtError = new DataTable();
        #endregion

        #region paging fields
        /// <summary>
        /// Page index passed to Admin.GetDataSource; it starts at the int default of 0.
        /// </summary>
        private int currentPageIndex;
        /// <summary>
        /// Receives the total through Admin.GetDataSource's out parameter; the status text uses the
        /// loaded row count instead.
        /// </summary>
        private int totalResults;
        private int noOfpages;
        /// <summary>
        /// Set to 50 in GetDataSource just before the fetch, so each load requests pages of 50
        /// rows.
        /// </summary>
        private int pageSize;
        #endregion
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="systemErrorDetailViewModel"/> class
        /// </summary>
        public systemErrorDetailViewModel()
        {
            try
            {
                // A new culture object built from the current culture's name can be edited; the
                // thread's current culture itself is usually read-only.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                // Makes general date formatting and parsing put the month first, as used by
                // DateTime.Now.ToString() in SendMailExecuted and Convert.ToDateTime in
                // DataTable2ExcelString.
                ci.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";

                ci.DateTimeFormat.DateSeparator = "/";
                // The changed culture applies to all later formatting and parsing on this thread,
                // not only in this class.
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;

                // Both models must exist before GetDataSource runs, because it reads NoofRecords
                // and SystemErrorLogs from PageNamesModel.
                SystemErrorDetailModel = new SystemErrorDetailModel();
                PageNamesModel = new PageNamesModel();
                this.GetDataSource();
                tempsysErrordatacollection = new List<SystemErrorDetailModel>();
                // Replaces the list created on the line above, so both fields hold the one loaded
                // list.
                tempsysErrordatacollection = sysErrordatacollection;
                // Enables sending only after loading; an exception earlier in the try skips this.
                SystemErrorDetailModel.ISMailEnabled = true;

            }
            catch (Exception ex)
            {
                // If the fetch fails, SysErrorDataCollection still holds the empty list that
                // GetDataSource created first.
                ExceptionLogging.SaveExceptionToLogXML(ex, "systemErrorDetailViewModel", "systemErrorDetailViewModel()", 8);
            }
        }
        #endregion

        #region page property notify

        /// <summary>
        /// PageNamesModel
        /// </summary>
        public PageNamesModel PageNamesModel
        {
            get { return Page_Data; }
            // Raises a change for the whole page-names model, so views bound to its texts read
            // them again.
            set { Page_Data = value; InvokePropertyChanged("PageNamesModel"); }
        }

        /// <summary>
        /// Property of SystemErrorDetailModel
        /// </summary>
        public SystemErrorDetailModel SystemErrorDetailModel
        {
            get
            {
                return sysError_Data;
            }
            set
            {
                this.sysError_Data = value;
                this.InvokePropertyChanged("SystemErrorDetailModel");
            }
        }

        /// <summary>
        /// Gets or sets SelectedSysErrorDataCollection.
        /// </summary>
        public SystemErrorDetailModel SelectedSysErrorDataCollection
        {
            get
            {
                return SelectedsysError_Data;
            }
            set
            {

                try
                {
                    // The field is set first, so the getter used in the checks below returns the
                    // new item.
                    this.SelectedsysError_Data = value;
                    // A null assignment, such as a cleared selection, changes no tick and only
                    // raises the notification.
                    if (this.SelectedSysErrorDataCollection != null)
                    {
                        // Each assignment toggles: a ticked item is unticked and its export row
                        // removed, an unticked item is ticked and a row appended.
                        if (this.SelectedSysErrorDataCollection.IsErrorSelected)
                        {
                            this.SelectedSysErrorDataCollection.IsErrorSelected = false;
                            // A row matches only when all four values are equal. With identical
                            // duplicate rows the first one is removed, which leaves one fewer
                            // identical row either way.
                            DataRow drTicked = dtError.AsEnumerable().FirstOrDefault(r => r["UserName"].ToString() == SelectedsysError_Data.ErrorUserName && r["Module"].ToString() == SelectedsysError_Data.ErrorModule
                                && r["Date"].ToString() == SelectedsysError_Data.ErrorDateTime && r["Exception"].ToString() == SelectedsysError_Data.ErrorException);
                            if (drTicked != null)
                            {
                                dtError.Rows.Remove(drTicked);
                            }
                        }
                        else
                        {
                            this.SelectedSysErrorDataCollection.IsErrorSelected = true;
                            // Appends the values in the same UserName, Module, Date, Exception
                            // order that the match above reads back.
                            this.CreateDataTable(SelectedsysError_Data.ErrorUserName, SelectedsysError_Data.ErrorModule, SelectedsysError_Data.ErrorDateTime, SelectedsysError_Data.ErrorException);
                        }
                    }
                    this.InvokePropertyChanged("SelectedSysErrorDataCollection");
                }
                catch (Exception ex)
                {
                    // The exception does not reach the binding; it is logged and the assignment
                    // ends here.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "systemErrorDetailViewModel", "SelectedSysErrorDataCollection", 8);
                }
            }
        }

        /// <summary>
        /// Gets or sets sysErrorDataCollection.
        /// </summary>
        public List<SystemErrorDetailModel> SysErrorDataCollection
        {
            get
            {
                return this.sysErrordatacollection;
            }
            set
            {
                // Replacing the list does not change TempSysErrorDataCollection, which keeps the
                // reference it already had.
                this.sysErrordatacollection = value;
                InvokePropertyChanged("SysErrorDataCollection");
            }
        }

        /// <summary>
        /// this is used to GetSet the tempsysErrordatacollection
        /// </summary>
        public List<SystemErrorDetailModel> TempSysErrorDataCollection
        {
            get
            {
                return this.tempsysErrordatacollection;
            }
            set
            {
                this.tempsysErrordatacollection = value;
                InvokePropertyChanged("TempSysErrorDataCollection");
            }
        }
      

        #endregion

        #region command properties notify
        /// <summary>
        /// sendMailCommand
        /// </summary>
        public ICommand SendMailCommand
        {
            get
            {
                if (sendMailCommand == null)
                {
                    // Created on the first read and then reused, so every binding shares one
                    // command object; CancelCommand works the same way.
                    sendMailCommand = new DelegateCommand(SendMailExecuted);
                }
                return sendMailCommand;
            }
        }

        /// <summary>
        /// cancelCommand
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new DelegateCommand(CancelExecuted);
                }
                return cancelCommand;
            }
        }
        #endregion
       /// <summary>
        /// CancelExecuted
        /// </summary>
        private void CancelExecuted()
        {
            try
            {
                // Resets the mail form: sending enabled and To, Subject and Content emptied.
                SystemErrorDetailModel.ISMailEnabled = true;
                SystemErrorDetailModel.To = "";
                SystemErrorDetailModel.Subject = "";
                SystemErrorDetailModel.Content = "";

                // Unticks each loaded error so the list shows no selection.
                if (this.SysErrorDataCollection != null && SysErrorDataCollection.Count > 0)
                    foreach (SystemErrorDetailModel Error in SysErrorDataCollection)
                    {
                        Error.IsErrorSelected = false;
                    }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "systemErrorDetailViewModel", "CancelExecuted()", 8);
            }
        }
        /// <summary>
        /// SendMail is created to SendMail in excel
        /// </summary>
        private void SendMailExecuted()
        {
            // Declared outside the try so the catch can delete an export that was written but not
            // sent.
            string excelpath = string.Empty;
            try
            {
                //validate the controls bound to the dataobject
                if (ValidateView())
                {
                    // Only tests whether anything is ticked: the loop breaks at the first ticked
                    // error, so i ends as 0 or 1.
                    int i = 0;
                    foreach (SystemErrorDetailModel Error in SysErrorDataCollection)
                    {
                        if (Error.IsErrorSelected == true)
                        {
                            i++;
                        }
                        if (i > 0)
                        {
                            break;
                        }
                    }
                    if (i == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Select at least one Error Number", Resources.ConfPhoenixSQLLite);
                        return;
                    }
                    // Disabled during the send so a second click cannot start another one. The
                    // address check, the success path and a failure all re-enable it.
                    SystemErrorDetailModel.ISMailEnabled = false;
                    {
                        // decrypt the connection string
                        string sConnectionString = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
                        {
                            // Reads the sender address from the systemsettings table; Fill opens
                            // and closes the connection itself.
                            SqlDataAdapter sqldAdapter = new SqlDataAdapter("select FromAdds from systemsettings", sConnectionString);
                            {
                                DataSet dataset = new DataSet();
                                sqldAdapter.Fill(dataset);
                                {
                                    string fromaddr = "";
                                    // Each check guards the next: no table, no row, or a null or
                                    // empty value leaves fromaddr empty.
                                    if (dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0 && dataset.Tables[0].Rows[0][0] != null && dataset.Tables[0].Rows[0][0].ToString() != string.Empty)
                                    {
                                        fromaddr = dataset.Tables[0].Rows[0][0].ToString();
                                    }
                                    OS_Details objOS_Details = new OS_Details();
                                    {
                                        // The OS description, matched by substring further down to
                                        // choose how System.Net.Mail sends.
                                        string sOSInfo = objOS_Details.getOSInfo().ToString();
                                        Transactions objTransactions = new Transactions();
                                        // Uses the current time, month first because of the
                                        // constructor's pattern, with / and : turned into _
                                        // because neither may appear in a Windows file name.
                                        excelpath = System.AppDomain.CurrentDomain.BaseDirectory + "\\sysadmin_" + System.DateTime.Now.ToString().Replace('/', '_').Replace(':', '_') + ".xls";
                                        // Checking for excel file is their or not and Deleting the file if it is exist .
                                        // We are deleting the file because the file is part in our mail and we are also remobing the attached document when the file is not availble. 
                                        String[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory);
                                        foreach (String s in files)
                                        {
                                            if (Path.GetFileName(s).StartsWith("sysadmin_"))
                                            {
                                                if (File.Exists(s))
                                                {
                                                    File.Delete(s);
                                                }
                                            }
                                        }
                                        // The export is written from dtError, the ticked rows, not
                                        // from the IsErrorSelected flags.
                                        if (dtError.Rows.Count > 0)
                                        {
                                            // CreateExcelFile in the application folder
                                            CreateExcelFile(dtError, excelpath);
                                        }


                                        // AppSettings returns null for a missing key, so a missing
                                        // HOST makes ToString throw into the catch.
                                        string Host = System.Configuration.ConfigurationManager.AppSettings["HOST"].ToString();
                                        {
                                            string[] strToMail = SystemErrorDetailModel.To.Split(';');
                                            {
                                                int icount = 0;
                                                foreach (string s in strToMail)
                                                {
                                                    // Each trimmed entry needs a local part of letters,
                                                    // digits, _, - or ., then @, then dot-separated
                                                    // labels ending in letters or hyphens; the first
                                                    // failure ends the loop.
                                                    if (!System.Text.RegularExpressions.Regex.IsMatch(s.Trim(), @"^[A-Za-z0-9_\-\.]+@(([A-Za-z0-9\-])+\.)+([A-Za-z\-])+$"))
                                                    {
                                                        icount++;
                                                        break;
                                                    }
                                                }
                                                // Re-enables sending and returns before any mail
                                                // server is contacted.
                                                if (icount > 0)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("Please Enter Valid Email Address.If you want to send mail to multiple receipients please enter the mail id's seperated by semicolon(;)");
                                                    SystemErrorDetailModel.ISMailEnabled = true;
                                                    return;
                                                }

                                                // One message is sent per address. If a send fails,
                                                // the addresses before it have already been mailed,
                                                // and control jumps to the catch.
                                                for (int i1 = 0; i1 < strToMail.Length; i1++)
                                                {
                                                    // The transport depends only on the HOST setting. If
                                                    // it contains "com" or "mail", System.Web.Mail sends
                                                    // the message with the export attached. Otherwise
                                                    // System.Net.Mail sends it with the export attached.
                                                    if (Host.ToString().Contains("com") || Host.ToString().Contains("mail"))
                                                    {
                                                        // System.Web.Mail path; only here is the message
                                                        // marked high priority.
                                                        MailMessage Message = new MailMessage();
                                                        Message.From = fromaddr;
                                                        Message.To = strToMail[i1].Trim();
                                                        Message.Subject = SystemErrorDetailModel.Subject;
                                                        Message.Body = SystemErrorDetailModel.Content;
                                                        Message.Priority = MailPriority.High;
                                                        MailAttachment attachment = new MailAttachment(excelpath);
                                                        Message.Attachments.Add(attachment);
                                                        // SmtpServer is a static setting of SmtpMail, so it
                                                        // is assigned again before each send.
                                                        SmtpMail.SmtpServer = Host;
                                                        SmtpMail.Send(Message);
                                                    }
                                                    else
                                                    {
                                                        System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(Host);
                                                        System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();
                                                        msg.From = new System.Net.Mail.MailAddress(fromaddr);
                                                        msg.To.Add(strToMail[i1].Trim());
                                                        msg.Subject = SystemErrorDetailModel.Subject;
                                                        msg.Body = SystemErrorDetailModel.Content;
                                                        // Read into memory, so the export file stays free to delete.
                                                        msg.Attachments.Add(new System.Net.Mail.Attachment(new MemoryStream(File.ReadAllBytes(excelpath)), Path.GetFileName(excelpath)));
                                                        // On this path, sending depends on substrings of the
                                                        // OS description. XP and Server 2003 send with the
                                                        // client defaults. The listed Windows 7 and Vista
                                                        // editions, and a system that is not Windows (Mono),
                                                        // send over port 25 with explicit credentials. Any
                                                        // other system sends nothing and fails the send.
                                                        if (sOSInfo.Contains("XP") || sOSInfo.Contains("Xp") || sOSInfo.Contains("Server 2003"))
                                                        {
                                                            smtp.Send(msg);
                                                        }
                                                        else if (sOSInfo.Contains("7 Ultimate") || sOSInfo.Contains("Vista Business") || sOSInfo.Contains("Professional 32-bit") || sOSInfo.Contains("7 Professional")
                                                            || !sOSInfo.Contains("Windows"))
                                                        {
                                                            // Explicit network delivery on port 25, logging in
                                                            // with a fixed account name and the PASSWORD app
                                                            // setting.
                                                            smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                                                            smtp.Port = 25;
                                                            smtp.UseDefaultCredentials = false;
                                                            smtp.Credentials = new System.Net.NetworkCredential("sender@example.com", System.Configuration.ConfigurationManager.AppSettings["PASSWORD"]);
                                                            smtp.Send(msg);
                                                        }
                                                        else
                                                        {
                                                            // Goes to the catch, which deletes the export, logs
                                                            // and shows this message.
                                                            throw new Exception("Mail could not be sent on this operating system");
                                                        }
                                                    }
                                                }
                                                // Runs only after every address has been sent.
                                                if (File.Exists(excelpath))
                                                {
                                                    File.Delete(excelpath);
                                                }
                                                System.Windows.Forms.MessageBox.Show("Mail sent successfully.", Resources.ConfPhoenixSQLLite);
                                                SystemErrorDetailModel.ISMailEnabled = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, from the query, the file or the mail server, removes the export,
                // logs the error, re-enables the button and tells the user.
                if (File.Exists(excelpath))
                {
                    File.Delete(excelpath);
                }

                ExceptionLogging.SaveExceptionToLogXML(ex, "systemErrorDetailViewModel", "SendMailExecuted()", 8);
                SystemErrorDetailModel.ISMailEnabled = true;
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.ConfPhoenixSQLLite);
            }
        }
        #region data fetching

        /// <summary>
        /// this is used to GetDataSource
        /// </summary>
        private void GetDataSource()
        {
            pageSize = 50;
            // A new list on each load, so fetched rows replace any that came before.
            sysErrordatacollection = new List<SystemErrorDetailModel>();
            DataSet dsadmin = new DataSet();
            Admin objAdmin = new Admin();
            List<DataRow> lstCertificate = new List<DataRow>();

            // Sorted by UserName ascending; the page index and size come from the paging fields.
            dsadmin = objAdmin.GetDataSource(currentPageIndex, pageSize, out totalResults, "UserName", "Asc");

            // Expects at least one table in the result; without one this throws to the
            // constructor's catch.
            lstCertificate = dsadmin.Tables[0].AsEnumerable().ToList();
            if (lstCertificate.Count > 0)
            {
                foreach (var row in lstCertificate)
                {
                    // The DateTime column goes into ErrorDateTime, which later becomes the Date
                    // column of the export.
                    sysErrordatacollection.Add(new SystemErrorDetailModel()
                    {
                        ErrorUserName = row["UserName"].ToString(),
                        ErrorModule = row["Module"].ToString(),
                        ErrorDateTime = row["DateTime"].ToString(),
                        ErrorException = row["Exception"].ToString(),
                        ErrorID = row["ID"].ToString(),
                        ErrorName = row["Name"].ToString(),
                        ErrorDescription = row["Description"].ToString()
                        
                    });
                }
                // Status text is the NoofRecords prefix followed by this page's count, so a full
                // page shows the prefix and "50".
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + sysErrordatacollection.Count.ToString();
            }
            else { objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0"; }                                           
            // Sets the page name in the status instance that TotalNoOfRecordCount.GetInstance
            // returned.
            objTotalNoOfRecordCount.PageName = PageNamesModel.SystemErrorLogs;
        }

        /// <summary>
        /// This method is used to create datatable for excel .
        /// </summary>
        /// <param name="ErrorUserName">Error's Username</param>
        /// <param name="ErrorModule">Error Module</param>
        /// <param name="ErrorDate">Error Date</param>
        /// <param name="ErrorDesc">Error Description</param>
        private void CreateDataTable(string ErrorUserName, string ErrorModule, string ErrorDate, string ErrorDesc)
        {
            // Columns are added only while the table has none. Later calls only append rows in
            // the same four-column order.
            if (dtError == null || dtError.Columns.Count == 0)
            {
            // The names must match those the selection setter reads back and the "Date" name that
            // DataTable2ExcelString checks.
            dtError.Columns.Add("UserName", typeof(string));
            dtError.Columns.Add("Module", typeof(string));
            dtError.Columns.Add("Date", typeof(string));
            dtError.Columns.Add("Exception", typeof(string));
            }
            // Every value is a string, as read from the model, including the date.
            dtError.Rows.Add(new object[] { ErrorUserName, ErrorModule, ErrorDate, ErrorDesc });
        }

        /// <summary>
        /// Create Excel File
        /// </summary>
        /// <param name="dtEport">Datatable</param>
        /// <param name="sFileName">File Name</param>
        public void CreateExcelFile(DataTable dtEport, string sFileName)
        {

            // Writes the whole HTML text at once, overwriting any file with that name.
            string result = DataTable2ExcelString(dtEport);
            File.WriteAllText(sFileName, result);

        }
        /// <summary> . 
        /// This is used to  bind datatable to excel 
        /// </summary> 
        /// <returns>String</returns>
        public string DataTable2ExcelString(DataTable dt)
        {

            StringBuilder sb = new StringBuilder();
            // Excel opens HTML written with these Office namespaces and the Excel.Sheet ProgId as
            // a worksheet; the conditional XML block names the sheet after dt.TableName.
            sb.Append("<html " +
            "xmlns:o=\"urn:schemas-microsoft-com:office:office\" " +
            "xmlns:x=\"urn:schemas-microsoft-com:office:excel\" " +
            "xmlns=\"http://www.w3.org/TR/REC-html40\">" +
            "<head>" +
            "<meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">" +
            "<meta name=ProgId content=Excel.Sheet>" +
            "<meta name=Generator content=\"Microsoft Excel 9\">" +
            "<!--[if gte mso 9]>" +
            "<xml>" +
            "<x:ExcelWorkbook>" +
            "<x:ExcelWorksheets>" +
            "<x:ExcelWorksheet>" +
            "<x:Name>" + dt.TableName + "</x:Name>" +
            "<x:WorksheetOptions>" +
            "<x:Selected/>" +
            "<x:ProtectContents>False</x:ProtectContents>" +
            "<x:ProtectObjects>False</x:ProtectObjects>" +
            "<x:ProtectScenarios>False</x:ProtectScenarios>" +
            "</x:WorksheetOptions>" +
            "</x:ExcelWorksheet>" +
            "</x:ExcelWorksheets>" +
            "<x:ProtectStructure>False</x:ProtectStructure>" +
            "<x:ProtectWindows>False</x:ProtectWindows>" +
            "</x:ExcelWorkbook>" +
            "</xml>" +
            "<![endif]--></head>" +
            "<body>" +
            "<table>");

            const string endExcelXML = "</table>" +
            "</body>" +
            "</html>";

            StringBuilder sbTable = new StringBuilder();
            // First row lists the column names as header cells.
            sbTable.Append("<tr>");

            int col = 0;
            for (col = 0; col < dt.Columns.Count; col++)
            {
                sbTable.Append("<td>" + dt.Columns[col].ColumnName + "</td>");
            }
            string Style = string.Empty;
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                sbTable.Append("<tr>");

                for (int i = 0; i < dt.Columns.Count; i++)
                {

                    // Cells in the column named Date are parsed with Convert.ToDateTime under the
                    // thread culture and written as yyyy-MM-dd; a value that does not parse throws
                    // to the caller.
                    if (dt.Columns[i].ToString() == "Date")
                    {
                        sbTable.Append("<td style='mso-number-format:"+ Style +"'>" + Convert.ToDateTime(dt.Rows[row][i]).ToString("yyyy-MM-dd") + "</td>");
                    }
                    else
                    {
                        Style = "0";
                        // Other cells get Excel number format code 0 and their value's text.
                        sbTable.Append("<td style='mso-number-format:" + Style + "'>" + dt.Rows[row][i] + "</td>");
                    }

                }
                sbTable.Append("</tr>");
            }
            // Joins the head, the rows and the closing tags into one document.
            string total = sb.ToString() + sbTable.ToString() + endExcelXML;
            return total;
        }
        public string ReadKeyValue(string sKeyName)
        {
            RegistryKey key = Registry.CurrentUser;
            RegistryKey mykey = key;
            // Opens HKEY_CURRENT_USER\Control Panel\International for reading; the key holds the
            // user's regional formats.
            RegistryKey skey = mykey.OpenSubKey(@"Control Panel\International");
            if (skey != null)
            {
                return skey.GetValue(sKeyName).ToString();
            }
            // A missing key gives the empty string instead of a value.
            return string.Empty;
        }
        #endregion
        /// <summary>
        /// delegate for view
        /// declare the method signature
        /// </summary>
        /// <returns></returns>
        public delegate bool dlgValidateView();

        /// <summary>
        /// ValidateView declared
        /// </summary>
        public dlgValidateView ValidateView;
       
        /// <summary>
        /// ValidateView is supplied by the view and must be set before it is called; here a false
        /// result shows the required-fields message.
        /// </summary>
        void CommandExecute()
        {
            try
            {
                if (!ValidateView())
                {
                    MessageBox.Show("Please enter the value for the required fields.", Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "systemErrorDetailViewModel", "CommandExecute()", 8);
            }
        }

        bool CanCommandExecute()
        {

            // Always true, so any command using this check can always run.
            return true;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region protected metod
        /// <summary>
        /// this is used to InvokePropertyChanged
        /// </summary>
        /// <param name="propertyName"></param>
        protected void InvokePropertyChanged(string propertyName)
        {
            // With no subscriber the event is null and nothing is raised; otherwise handlers run
            // at once with this instance as sender.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
