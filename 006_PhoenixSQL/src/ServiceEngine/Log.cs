using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Mail;
using DataBaseLayer;
using System.Configuration;
using System.Threading;
using System.Windows;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;
using PhoenixSQL;
using PhoenixSQL.ViewModel;
using System.Web;
using System.Net;


namespace ServiceEngine
{
    public class Log : INotifyPropertyChanged
    {
        siteDetailsViewModel objsiteDetailsViewModel = new siteDetailsViewModel();
        public String siteNote = "";
        #region declarations and definitions

        // Path for Log files read from the config file
        private string RootPath
        {
            get
            {
                return ConfigurationManager.AppSettings["LogFile"].ToString();
            }
        }

        private string RootTrnPath
        {
            get
            {
                return ConfigurationManager.AppSettings["TrnFile"].ToString();
            }
        }

		/// <summary>
		/// Create file to log
		/// </summary>
        /// <param name="sFileName">Name of file</param>
		/// <returns>Operation status</returns>
		private bool OpenLog(string sFileName)
        {
            FileInfo FileInfo;
            FileStream fs;
            try
            {
                FileInfo = new FileInfo(GetFilePath(sFileName));
                if (!FileInfo.Exists)
                {
                    lock (this)
                    {
                        // Create a new file and dispose close that file 
                        //Ex. Engine directory should contain file named engine.txt
                        fs = FileInfo.Create();
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "OpenLog()", 8);
                throw;
            }
            return true;
        }


        private bool OpenTrnLog(string sFileName)
        {
            FileInfo FileInfo;
            FileStream fs;
            try
            {
                FileInfo = new FileInfo(GetTrnFilePath(sFileName));
                if (!FileInfo.Exists)
                {
                    lock (this)
                    {
                        // Create a new file and dispose close that file 
                        //Ex. Engine directory should contain file named 
                        //and the file will be a txt
                        fs = FileInfo.Create();
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "OpenTrnLog()", 8);
                throw;
            }
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged = null;

        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public string SiteNote
        {
            get
            {
                return siteNote;
            }
            set
            {
                siteNote = value;
                OnPropertyChanged("SiteNote");
            }
        }
        public void OnPropertyChanged(string propertyName)
        {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    MainPage.isDataChanged = true;
                }
        }

        #endregion

        public static string sLiveData = string.Empty;
        static object locker = new Object();
        /// <summary>
        /// Log message to respective log file
        /// </summary>
        /// <param name="sFileName">Log file to write to</param>
        /// <param name="sData">Message to be logged</param>
        public void WriteLog(string sFileName, string sData)
        {
            //locker is a class socpe object to lock other thread while one is wrigting to files    
            lock (locker)
            {
                FileInfo filename;
                StreamWriter sw;

                try
                {
                    filename = new FileInfo(GetFilePath(sFileName));
                    if (OpenLog(sFileName))
                    {
                        // Construct message in format: 
                        // timestamp + tab + message
                        sData = GetCurrentTimeStamp() + " " + sData;

                        //To write values to one instance of filename
                        //This will help to prevent file lock issues
                        lock (this)
                        {
                            int iTries = 0;
                            while (true)
                            {
                                try
                                {
                                    //The below mentioned can cause issues when log file  
                                    //is changing dates. Not sure of any better way.
                                    using (sw = filename.AppendText())
                                    {
                                        sw.WriteLine(sData);
                                    }
                                    break;
                                }
                                catch (IOException ex)
                                {
                                    // The stream cannot be accessed, so wait till the
                                    // the stream is accessible. 
                                    // To check when the stream is accessible or not, 
                                    // user has tried to access different codes. 
                                    // Only Exception usage helps in this matter
                                    // A lasting error, such as a full disk, ends the wait after five tries.
                                    if (++iTries >= 5)
                                    {
                                        throw;
                                    }
                                    Thread.Sleep(2000);

                                }
                            }

                            String s = sFileName; //dictionary key
                            sData = sData;   //Dictionary Value
                            //Livelog
                            sLiveData = sLiveData + sData + "\n";

                            if (!Server.dictFscDatas.ContainsKey(s))
                            {
                                Server.dictFscDatas.Add(s, sLiveData);
                                sLiveData = "";
                            }
                            else if (Server.dictFscDatas.ContainsKey(s))
                            {
                                Server.dictFscDatas[s] = Server.dictFscDatas[s].ToString() + sLiveData;
                                sLiveData = "";
                            }




                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WriteLog()", 8);
                    throw;
                }
            }
        }
     

        public void UpdateStatus()
        {
        }

        /// <summary>
        /// Create trn	 file to log
        /// </summary>
        /// <param name="sFileName">Name of file</param>
        /// <param name="sData">Message to be logged</param>
        public  void WriteTrnFile(string sFileName, string sData)
        {
            FileInfo FileInfo;
            StreamWriter sw;

            try
            {
                FileInfo = new FileInfo(GetTrnFilePath(sFileName));
                if (OpenTrnLog(sFileName))
                {
                    // Construct message in format: 
                    // space + message
                    sData = " " + sData;

                    //To write values to one instance of filename
                    //This will help to prevent file lock issues
                    lock (this)
                    {
                        //The below mentioned can cause issues when log file  
                        //is changing dates. Not sure of any better way.
                        sw = FileInfo.AppendText();
                        sw.WriteLine(sData);
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WriteTrnFile()", 8);
                throw;
            }
        }

        #region Controller methods

        /// <summary>
        /// Create the path for holding recent log files
        /// </summary>
        private string GetTodayDirectoryName()
        {
            string name = string.Format("{0:yyyyMMdd}", DateTime.Now);
            try
            {
                DirectoryInfo dir = new DirectoryInfo(RootPath + "/" + name);
                if (!dir.Exists)
                {
                    dir.Create();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetTodayDirectoryName()", 8);
                throw;
            }
            return name;
        }

        private string GetTodayTrnDirectoryName()
        {
            string name = string.Format("{0:yyyyMMdd}", DateTime.Now);
            try
            {
                DirectoryInfo dir = new DirectoryInfo(RootTrnPath + "/" + name);
                if (!dir.Exists)
                {
                    dir.Create();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetTodayTrnDirectoryName()", 8);
                throw;
            }
            return name;
        }


        /// <summary>
        /// Format the date to create folder 20150324 is the ouput considering date as input.
        /// Date specific folder Ex. 20140324
        /// </summary>
        /// <param name="sDate"></param>
        /// <returns></returns>
        private string FormatDirectoryName(string sDate)
        {
            try
            {
                DateTime dt = Convert.ToDateTime(sDate.Trim(), CultureInfo.GetCultureInfo("en-US"));
                string temp = string.Format("{0:yyyyMMdd}", dt);

                return temp;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FormatDirectoryName()", 8);
                throw;
            }
        }


        /// <summary>
        /// To retrieve current time stamp
        /// </summary>
        /// <returns>Current time stamp</returns>
        private string GetCurrentTimeStamp()
        {

            try
            {
                return string.Format("{0:MM/dd/yyyy HH:mm:ss.fff}", System.DateTime.Now);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetCurrentTimeStamp()", 8);
                throw;
            }
        }


        /// <summary>
        /// Get path to write log messages
        /// </summary>
        /// <param name="sFileName">Log file Name</param>
        /// <returns>Path for the corresponding log file</returns>
        private string GetFilePath(string sFileName)
        {
            try
            {
                return RootPath + "\\" + GetTodayDirectoryName() + "\\" + sFileName + ".txt";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetFilePath()", 8);
                throw;
            }
        }

        /// <summary>
        /// Get path to write trn files
        /// </summary>
        /// <param name="sFileName">Log file Name</param>
        /// <returns>Path for the corresponding log file</returns>
        private string GetTrnFilePath(string sFileName)
        {
            try
            {
                return RootTrnPath + "/" + GetTodayTrnDirectoryName() + "/" + sFileName + ".txt";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetTrnFilePath()", 8);
                throw;
            }
        }
        /// <summary>
        /// Get path to write log messages.
        /// If Transaction Specific log file is trouble shooted then need to append Directory name along with source Name
        /// </summary>
        /// <param name="sFileName">Log file Name</param>
        /// <param name="sDirectoryName">Directory/Folder Name</param>
        /// <returns>Path for the corresponding log file</returns>
        private string GetFilePath(string sDirectoryName, string sFileName)
        {
            try
            {
                return RootPath + "\\" + sDirectoryName + "\\" + sFileName + ".txt";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetFilePath()", 8);
                throw;
            }
        }

        /// <summary>
        /// Checks whether the given path lies within the log folder of the given date
        /// </summary>
        private bool IsInLogDirectory(string sDirectoryName, string sPath)
        {
            string sBaseDir = Path.GetFullPath(RootPath + "\\" + sDirectoryName).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            return Path.GetFullPath(sPath).StartsWith(sBaseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gives the account the given rights on the log file for the purpose of Log file troubleshooting
        /// </summary>
        /// <param name="fileName"></param>
        private void AddFileSecurity(string fileName, string useraccount,
            FileSystemRights rights, AccessControlType controlType)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    FileSystemRights Rights = rights;
                    // Set the new access settings.
                    bool InheritanceFlag;
                    InheritanceFlags inheritanceFlags = InheritanceFlags.None;
                    inheritanceFlags = System.Security.AccessControl.InheritanceFlags.None;

                    FileSystemAccessRule Rule = new FileSystemAccessRule(useraccount, Rights, inheritanceFlags, System.Security.AccessControl.PropagationFlags.NoPropagateInherit, AccessControlType.Allow);

                    DirectoryInfo Info = new DirectoryInfo(fileName);
                    DirectorySecurity Security = Info.GetAccessControl();
                    Security.ModifyAccessRule(AccessControlModification.Set, Rule, out InheritanceFlag);


                    // For sub files
                    inheritanceFlags = System.Security.AccessControl.InheritanceFlags.None;
                    inheritanceFlags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;

                    FileSystemAccessRule Rule1 = new FileSystemAccessRule(useraccount, Rights, inheritanceFlags, System.Security.AccessControl.PropagationFlags.InheritOnly, AccessControlType.Allow);

                    Security.ModifyAccessRule(AccessControlModification.Add, Rule1, out InheritanceFlag);

                    Info.SetAccessControl(Security);
                }
                else
                {
                    throw new Exception("Could not find any log file");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "AddFileSecurity()", 8);
                throw;
            }
        }

        /// <summary>
        /// copy and create log file and send email with attachment associated
        /// </summary>
        public void GetLogFilesToTroubleShoot(object objParam)
        {

            DatabaseMessage db = new DatabaseMessage();
            int nLogTransactionID = 0;


            try
            {
                SqlParameter[] sqlParam = (SqlParameter[])objParam;

                nLogTransactionID = Convert.ToInt32(sqlParam[3].Value);
                string sLogFile = sqlParam[0].Value.ToString();
                string sDate = sqlParam[5].Value.ToString();
                string sToMailAddress = sqlParam[6].Value.ToString();

                string sDirectoryName = FormatDirectoryName(sDate);

                // Path of the file
                string origFilePath = this.GetFilePath(sDirectoryName, sLogFile);

                // Path of the temp File
                string sWPath = this.GetFilePath(sDirectoryName, (sDirectoryName + "_" + sLogFile));

                if (!IsInLogDirectory(sDirectoryName, origFilePath) || !IsInLogDirectory(sDirectoryName, sWPath))
                {
                    throw new Exception("Could not find any log file");
                }

                // Allow user access for this file
                this.AddFileSecurity(origFilePath, "Authenticated Users",
                    FileSystemRights.Read, AccessControlType.Allow);

                // Check if file exists and proceed for further process of deleting the file
                if (File.Exists(origFilePath))
                {
                    //If exists
                    if (File.Exists(sWPath))
                    {
                        File.Delete(sWPath);
                    }

                    File.Copy(origFilePath, sWPath);

                    // Send Email with attachment of a log file
                    SendMail(sToMailAddress, sWPath, sDirectoryName + "_" + sLogFile + ".txt");

                    // Wait until the temp file is released before deleting it
                    do
                    {

                    } while (FileInUse(sWPath));

                    File.Delete(sWPath);
                }
                else
                {
                    throw new Exception("Could not find any log file");
                }

                db.SiteLogMailRequestedStatus(nLogTransactionID, "Requested log file has sent");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetLogFilesToTroubleShoot()", 8);
                db.SiteLogMailRequestedStatus(nLogTransactionID, ex.Message);
            }
            finally
            {
                db = null;
                Thread.CurrentThread.Abort();
            }
        }

        private void SendMail(string sToMailAddress, string sLogFilePath, string sAttachmentName)
        {
            Encoding encoding = Encoding.ASCII;
            string sLogContent;
            using (StreamReader reader = new StreamReader(sLogFilePath))
            {
                sLogContent = reader.ReadToEnd();
            }
            byte[] logBytes = encoding.GetBytes(sLogContent);
            MemoryStream logStream = new MemoryStream(logBytes, false);
            Attachment attachment = new Attachment(logStream, sAttachmentName);

            try
            {

                MailAddress From = new MailAddress(ConfigurationManager.AppSettings["FROM"].ToString(), "ServiceEngine Log");
                MailAddress To = new MailAddress(sToMailAddress);
                MailMessage msg = new MailMessage(From, To);

                msg.Subject = "ServiceEngine Log";
                msg.Body = "Please find an attached log file which you have requested for.";
                msg.Attachments.Add(attachment);

                //If an smtp server has been utilized we need to enter the SMTP Server to send the mail.
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(ConfigurationManager.AppSettings["HOST"].ToString());

                

                OS_Details osDetails = new OS_Details();
                string OSInfo = osDetails.getOSInfo(); //function declared in OS_Details.cs which will detail out the OS info
                String smtpHost = ConfigurationManager.AppSettings["HOST"].ToString();
                 
                if (smtpHost.Contains("mail"))
                {
                    System.Web.Mail.MailMessage Msg = new System.Web.Mail.MailMessage();
                    Msg.From = ConfigurationManager.AppSettings["FROM"].ToString();
                    Msg.To = sToMailAddress;
                    Msg.Subject = "ServiceEngine Log";
                    Msg.Body = "Please find an attached log file which you have requested for.";
                    Msg.Priority = System.Web.Mail.MailPriority.High;
                    System.Web.Mail.MailAttachment attach = new System.Web.Mail.MailAttachment(sLogFilePath);
                    Msg.Attachments.Add(attach);
                    System.Web.Mail.SmtpMail.SmtpServer = smtpHost;
                    System.Web.Mail.SmtpMail.Send(Msg);
                }
                else
                {

                    if ((OSInfo.Contains("XP")) || (OSInfo.Contains("Xp")) || (OSInfo.Contains("Server 2003")) || (OSInfo.Contains("Server 2008")) || (OSInfo.Contains("Server 2012")))
                    {

                        client.Send(msg);
                    }

                    else if ((OSInfo.Contains("7 Ultimate")) || (OSInfo.Contains("Vista Business")) || (OSInfo.Contains("Professional 32-bit")) || (OSInfo.Contains("Professional 64-bit")) || (OSInfo.Contains("Windows 7")) || (OSInfo.Contains("Windows 8")))
                    {

                        // The below mentioned lines should work for email to have client user id and password for out going email smtp port server

                        client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                        client.Port = 25;
                        client.UseDefaultCredentials = false;
                        client.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["FROM"].ToString(), ConfigurationManager.AppSettings["PASSWORD"]);
                        client.Send(msg);
                    }
                    else
                    {
                        throw new Exception("Log file could not be sent on this operating system");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendMail()", 8);
                throw;
            }
            finally
            {
                // Dispose attachment if used
                attachment.Dispose();
            }
        }

        #endregion

        #region Other Methods
        /// <summary>
        /// Verified the file is in use 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool FileInUse(string path)
        {
            try
            {
                //Just opening the file as open/create 
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                { }

                return false;
            }
            catch (IOException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FileInUse()", 8);
                string sfpte = ex.Message.ToString();
                if (sfpte.Contains("The process cannot access the file"))
                    return true;



                throw;
            }
        }

        #endregion
    }
}
