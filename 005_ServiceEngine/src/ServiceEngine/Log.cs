/*
 * Writes timestamped lines to text log files kept in one folder per day, and on request mails a
 * past day's log to an address. WriteLog and WriteTrnFile build a path under a root folder read
 * from app settings (LogFile or TrnFile). They create that day's yyyyMMdd folder and the file on
 * first use, then append while holding a lock on the Log instance. GetLogFilesToTroubleShoot runs
 * as a thread body. It unpacks a SqlParameter array and copies the requested day's file under a
 * dated name. It then mails the copy through SendMail, waits until the copy can be opened again,
 * deletes it and records the outcome through DatabaseMessage.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Threading;
using System.Configuration;
using System.Web;
using System.Net.Mail;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;


namespace ServiceEngine
{
    /// <summary>
    /// Every lock in this class is taken on the instance. Writes are serialised only among callers
    /// sharing one Log object; separate Log objects writing the same file are not kept apart.
    /// </summary>
    public class Log
    {

        /// <summary>
        /// The setting is read on every use and not cached. A missing LogFile key makes the indexer
        /// return null, and ToString then throws NullReferenceException.
        /// </summary>
        private string RootPath
        {
            get
            {
                return ConfigurationManager.AppSettings["LogFile"].ToString();
            }
        }
        /// <summary>
        /// Same as RootPath but for the TrnFile key, which can point at a different root folder.
        /// </summary>
        private string RootTrnPath
        {
            get
            {
                return ConfigurationManager.AppSettings["TrnFile"].ToString();
            }
        }


        /// <summary>
        /// Open Log file
        /// </summary>
        /// <returns></returns>
        private bool OpenLog(string sFileName)
        {
            try
            {

                // GetFilePath also creates today's folder as a side effect. That folder therefore
                // exists before the file is created below.
                FileInfo fileName = new FileInfo(GetFilePath(sFileName));

                if (!fileName.Exists)
                {
                    lock (this)
                    {
                        // FileInfo.Create would empty an existing file of that name, which is why
                        // it runs only after Exists reported the file absent. The stream is closed
                        // at once; the file is only needed to exist.
                        FileStream fs = fileName.Create();
                        fs.Close();
                        fs.Dispose();
                    }
                }

            }
            catch (Exception )
            {
                throw;

            }


            // Returns true whenever it does not throw, so the callers' if checks never skip the
            // write.
            return true;
        }

        /// <summary>
        /// Open Log file
        /// </summary>
        /// <returns></returns>
        private bool OpenTrnLog(string sFileName)
        {
            try
            {

                FileInfo fileName = new FileInfo(GetTrnFilePath(sFileName));

                if (!fileName.Exists)
                {
                    lock (this)
                    {
                        FileStream fs = fileName.Create();
                        fs.Close();
                        fs.Dispose();
                    }
                }

            }
            catch (Exception )
            {
                throw;

            }
            return true;
        }


        /// <summary>
        /// write in the log file
        /// </summary>

        public void WriteLog(string sFileName, string sData)
        {
            try
            {
                StreamWriter writeStream;
                // The path is built here, before OpenLog builds it again. Both name the same day's
                // file unless midnight passes between the two calls.
                FileInfo writeFile = new FileInfo(GetFilePath(sFileName));
                if (OpenLog(sFileName))
                {
                    // A line reads like "MM/dd/yyyy HH:mm:ss.fff message", with local time taken
                    // when the line is built, not when it finally gets written.
                    sData = GetCurrentTimeStamp() + " " + sData;
                    lock (this)
                    {
                        // Only IOException is retried, with 2 s pauses: failures one to four each
                        // sleep, and the fifth is rethrown. A file held open elsewhere can
                        // therefore delay the write by at most 8 s. Any other exception leaves at
                        // once.
                        int iTries = 0;
                        while (true)
                        {
                            try
                            {
                                // The using block closes the writer even if WriteLine throws, so
                                // the next attempt does not find the file still held by this
                                // thread.
                                using (writeStream = writeFile.AppendText())
                                {
                                    writeStream.WriteLine(sData);
                                }
                                break;
                            }
                            catch (IOException)
                            {
                                // A lasting error, such as a full disk, ends the wait after five tries.
                                if (++iTries >= 5)
                                {
                                    throw;
                                }
                                Thread.Sleep(2000); // Give the other thread(s) time to close the file.
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {
                throw;

            }
        }
        /// <summary>
        /// write in the log file
        /// </summary>

        public void WriteTrnFile(string sFileName, string sData)
        {
            try
            {
                StreamWriter writeStream;
                FileInfo writeFile = new FileInfo(GetTrnFilePath(sFileName));
                if (OpenTrnLog(sFileName))
                {
                    // Transaction lines get only a leading space and no timestamp, unlike
                    // WriteLog.
                    sData = " " + sData;
                    lock (this)
                    {
                        // There is no retry here. An IOException from a file held elsewhere goes
                        // straight to the caller.
                        writeStream = writeFile.AppendText();
                        writeStream.WriteLine(sData);
                        writeStream.Close();
                        writeStream.Dispose();
                    }
                }
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// create directory name(if not exist) on day basis
        /// </summary>
        /// <returns></returns>
        private string GetTodayDirectoryName()
        {
            // Uses local time at the moment of the call, so a write just after midnight lands in
            // the new day's folder. yyyyMMdd names sort in date order.
            string sDirectoryName = string.Format("{0:yyyyMMdd}", DateTime.Now);

            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(RootPath + "/" + sDirectoryName);
                if (!directoryInfo.Exists)
                {
                    // DirectoryInfo.Create also makes any missing parent folders, so the LogFile
                    // root need not exist beforehand.
                    directoryInfo.Create();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return sDirectoryName;
        }
        /// <summary>
        /// create directory name(if not exist) on day basis
        /// </summary>
        /// <returns></returns>
        private string GetTodayTrnDirectoryName()
        {
            string sDirectoryName = string.Format("{0:yyyyMMdd}", DateTime.Now);

            try
            {
                // Same check under the TrnFile root. Each call re-tests the folder, so a folder
                // deleted during the day is recreated on the next write.
                DirectoryInfo directoryInfo = new DirectoryInfo(RootTrnPath + "/" + sDirectoryName);
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return sDirectoryName;
        }


        /// <summary>
        /// format the given date as a directory name
        /// </summary>
        /// <returns></returns>
        private string FormatDirectoryName(string sDate)
        {
            try
            {
                // Invariant culture reads slash dates month first, so the requested date must use
                // that order. An unparsable string throws FormatException, which ends up as the
                // request's status message.
                DateTime scheduleDate = Convert.ToDateTime(sDate.ToString(), CultureInfo.InvariantCulture); ;
                string formatteddate = scheduleDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                return formatteddate;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// to get the current time stamp.
        /// </summary>
        private string GetCurrentTimeStamp()
        {
            try
            {
                // In a custom format, '/' is replaced by the current culture's date separator, so
                // the separator in log lines can differ between machines.
                return string.Format("{0:MM/dd/yyyy HH:mm:ss.fff}", DateTime.Now);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// to generate the file path.
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        private string GetFilePath(string sFileName)
        {
            try
            {
                // For root "Logs" and file name "Poll", this gives "Logs/<yyyyMMdd>/Poll.txt" for
                // the current day.
                return RootPath + "/" + GetTodayDirectoryName() + "/" + sFileName + ".txt";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// to get the file path.
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        private string GetTrnFilePath(string sFileName)
        {
            try
            {
                return RootTrnPath + "/" + GetTodayTrnDirectoryName() + "/" + sFileName + ".txt";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// To generate the file path.
        /// </summary>
        /// <param name="sDirectoryName"></param>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        private string GetFilePath(string sDirectoryName, string sFileName)
        {
            try
            {
                // Unlike the one-argument overload, this one does not create the folder. A request
                // for a day with no logs therefore creates nothing on disk.
                return RootPath + "/" + sDirectoryName + "/" + sFileName + ".txt";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// grant access rights on the log file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="useraccount"></param>
        /// <param name="rights"></param>
        /// <param name="controlType"></param>
        private void AddFileSecurity(string fileName, string useraccount, FileSystemRights rights, AccessControlType controlType)
        {

            try
            {
                // A missing file throws the same message GetLogFilesToTroubleShoot uses, so the
                // mailed request reports it as "Could not find any log file".
                if (File.Exists(fileName))
                {
                    FileSystemRights Rights = rights;
                    bool Result;
                    InheritanceFlags iFlags = new InheritanceFlags();



                    iFlags = InheritanceFlags.None;

                    // AccessControlModification.Set replaces the account's existing allow rules
                    // with this single rule, which does not inherit.
                    FileSystemAccessRule FSAR = new FileSystemAccessRule(useraccount, Rights, iFlags, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
                    DirectoryInfo dInfo = new DirectoryInfo(fileName);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    dSecurity.ModifyAccessRule(AccessControlModification.Set, FSAR, out Result);

                    InheritanceFlags iFlagsNew = new InheritanceFlags();
                    iFlagsNew = InheritanceFlags.None;

                    iFlagsNew = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;

                    // The second rule is inherit-only, for child folders and files. It is merged
                    // with Add, so the rule set just above stays in place.
                    FileSystemAccessRule FSARDir = new FileSystemAccessRule(useraccount, Rights, iFlagsNew, PropagationFlags.InheritOnly, AccessControlType.Allow);
                    dSecurity.ModifyAccessRule(AccessControlModification.Add, FSARDir, out Result);



                    // Nothing changes on disk until SetAccessControl runs. A refusal here, such as
                    // UnauthorizedAccessException, is rethrown by the last catch and fails the
                    // request.
                    dInfo.SetAccessControl(dSecurity);

                }
                else
                {
                    throw new Exception("Could not find any log file");
                }
            }
            catch (PlatformNotSupportedException)
            {
                // No access control lists where the engine runs under Mono: the file keeps the
                // permissions it has.
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// read the log file and send file as an attachment
        /// </summary>
        /// <param name="objParam"></param>
        public void GetLogFilesToTroubleShoot(Object objParam)
        {
            // Created before the try so the catch can still report a failure.
            DatabaseMessage objMessage = new DatabaseMessage();
            // Starts at 0, so a failure before the id is read reports its status against request
            // id 0.
            int iRequestID = 0;
            try
            {
                // Only slots 0, 3, 5 and 6 are read: file name, request id, date and mail address.
                // If objParam is not a SqlParameter[], the cast throws and the failure is reported
                // under id 0.
                SqlParameter[] objArParam = (SqlParameter[])(objParam);

                iRequestID = Convert.ToInt32(objArParam[3].Value);

                string sLogFile = objArParam[0].Value.ToString();
                string sDate = objArParam[5].Value.ToString();
                string sMailAddress = objArParam[6].Value.ToString();

                string sDirectoryName = FormatDirectoryName(sDate);
                string sLogFilePath = GetFilePath(sDirectoryName, sLogFile);
                // For file "Poll" and folder D, the copy is "<root>/D/D_Poll.txt", next to the
                // original, and the attachment is named "D_Poll.txt".
                string sFinalLogFilePath = GetFilePath(sDirectoryName, sDirectoryName + "_" + sLogFile);

                string sLogDirectory = Path.GetFullPath(RootPath + "/" + sDirectoryName);
                // Both resolved paths must sit directly in the requested day's folder. A file name
                // containing separators or ".." that resolves anywhere else is rejected with the
                // same message as a missing file.
                if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(sLogFilePath)), sLogDirectory, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(Path.GetDirectoryName(Path.GetFullPath(sFinalLogFilePath)), sLogDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Could not find any log file");
                }

                // AddFileSecurity already throws when the file is missing. The else branch below
                // is therefore reached only if the file disappears between the two checks.
                AddFileSecurity(sLogFilePath, "Authenticated Users", FileSystemRights.Read, AccessControlType.Allow);

                if (File.Exists(sLogFilePath))
                {
                    // File.Copy without overwrite fails if the target exists, so a copy left from
                    // an earlier request is removed first.
                    if (File.Exists(sFinalLogFilePath))
                        File.Delete(sFinalLogFilePath);

                    File.Copy(sLogFilePath, sFinalLogFilePath);


                    // The copy is mailed, not the live log, so WriteLog can keep appending to the
                    // original meanwhile.
                    SendMail(sMailAddress, sFinalLogFilePath, sDirectoryName + "_" + sLogFile + ".txt");

                    // Spins without sleeping until FileInUse can open the copy. Any IOException
                    // other than the "in use" one escapes from FileInUse and fails the request.
                    do
                    {
                    } while (FileInUse(sFinalLogFilePath));
                    File.Delete(sFinalLogFilePath);
                }
                else
                {


                    throw new Exception("Could not find any log file");
                }

                // Success is recorded only after the copy has been mailed and deleted.
                objMessage.SiteLogMailRequestedStatus(iRequestID, "Requested log file has sent");
            }
            catch (Exception objException)
            {
                // Any failure, including mail errors, is stored as the exception's message text
                // for this request id.
                objMessage.SiteLogMailRequestedStatus(iRequestID, objException.Message);
            }
            finally
            {
                objMessage = null;

                // Aborts the thread running this method once the status is written, so it should
                // only be started on a thread of its own.
                Thread.CurrentThread.Abort();

            }
        }




        /// <summary>
        /// To send the mail of given attachment
        /// </summary>
        /// <param name="sToMailAddress"></param>
        /// <param name="sLogFilePath"></param>
        /// <param name="sAttachmentName"></param>
        private void SendMail(string sToMailAddress, string sLogFilePath, string sAttachmentName)
        {

            // Encoding.ASCII replaces every non-ASCII character with '?', which affects only the
            // in-memory attachment used by the System.Net.Mail sends.
            Encoding ascii = Encoding.ASCII;

            // The reader is closed before the attachment is built, so this read does not keep the
            // copy open.
            StreamReader oFileReader = new System.IO.StreamReader(sLogFilePath);
            string oStrReadContents = oFileReader.ReadToEnd();
            oFileReader.Close();
            Byte[] oByteData = ascii.GetBytes(oStrReadContents);
            MemoryStream oMemoryStream = new MemoryStream(oByteData, false);
            // The System.Web.Mail branches ignore this in-memory attachment and attach the file
            // from disk by its path instead.
            Attachment oAttachment = new Attachment(oMemoryStream, sAttachmentName);

            #region Mail Send
            try
            {
                MailAddress oFromMailAddress =
                    new MailAddress(ConfigurationManager.AppSettings["FROM"].ToString(), "ServiceEngine Log");
                MailAddress oToMailAddress = new MailAddress(sToMailAddress);
                MailMessage oMessage = new MailMessage(oFromMailAddress, oToMailAddress);
                oMessage.Subject = "ServiceEngine Log";
                oMessage.Body = "Please find an attached log file which you have requested for.";
                oMessage.Attachments.Add(oAttachment);

                SmtpClient client = new SmtpClient(ConfigurationManager.AppSettings["HOST"].ToString());
                OS_Details OD = new OS_Details();
                string OSInfo = OD.getOSInfo();
                string gsHost = ConfigurationManager.AppSettings["HOST"].ToString();
                // Any HOST containing the lowercase text "mail" (ordinal, case-sensitive) uses
                // System.Web.Mail and skips the operating-system checks.
                if (gsHost.ToString().Contains("mail"))
                {
                    System.Web.Mail.MailMessage oMSGMail = new System.Web.Mail.MailMessage();

                    oMSGMail.From = ConfigurationManager.AppSettings["FROM"].ToString();
                    oMSGMail.To = sToMailAddress;
                    oMSGMail.Subject = "ServiceEngine Log";
                    oMSGMail.Body = "Please find an attached log file which you have requested for.";
                    oMSGMail.Priority = System.Web.Mail.MailPriority.High;
                    System.Web.Mail.MailAttachment attachment = new System.Web.Mail.MailAttachment(sLogFilePath);
                    oMSGMail.Attachments.Add(attachment);

                    // SmtpMail.SmtpServer is static, so setting it affects every System.Web.Mail
                    // send in the process.
                    System.Web.Mail.SmtpMail.SmtpServer = gsHost;
                    System.Web.Mail.SmtpMail.Send(oMSGMail);
                }
                else
                
                    {
                        // The OS name is matched by substring. On a match from this list, the
                        // client built from HOST alone sends, with no port or credentials set
                        // here.
                        if (OSInfo.Contains("XP") || OSInfo.Contains("Xp") || OSInfo.Contains("Server 2003") || OSInfo.Contains("Server 2008") || OSInfo.Contains("Server 2012"))
                        {
                            client.Send(oMessage);
                        }
                        // A system that is not Windows (Mono) takes this way too; one in neither list
                        // sends nothing and fails the request.
                        else if (OSInfo.Contains("7 Ultimate") || OSInfo.Contains("Vista Business") || OSInfo.Contains("Professional 32-bit") ||
                            OSInfo.Contains("Professional 64-bit") || OSInfo.Contains("Windows 7") || OSInfo.Contains("Windows 8") || OSInfo.Contains("Windows 10") || OSInfo.Contains("Windows 2016")
                            || !OSInfo.Contains("Windows"))
                        {
                            try
                            {
                                System.Web.Mail.MailMessage mail = new System.Web.Mail.MailMessage();
                                
                                mail.From = ConfigurationManager.AppSettings["FROM"].ToString();
                                mail.To = sToMailAddress;
                                mail.Subject = "ServiceEngine Log";
                                mail.Body = "Please find an attached log file which you have requested for.";
                                mail.Priority = System.Web.Mail.MailPriority.High;
                                System.Web.Mail.MailAttachment attachment = new System.Web.Mail.MailAttachment(sLogFilePath);
                                mail.Attachments.Add(attachment);
                               

                                System.Web.Mail.SmtpMail.SmtpServer = gsHost;
                                System.Web.Mail.SmtpMail.Send(mail);
                            }
                            catch (Exception)
                            {
                                // Fallback: the same message is sent on port 25, logging in with
                                // the FROM address and the PASSWORD setting. If this also fails,
                                // its error is the one thrown and the first error is lost.
                                try
                                {
                                    client.Port = 25;
                                    client.UseDefaultCredentials = false;
                                    client.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["FROM"].ToString(), ConfigurationManager.AppSettings["PASSWORD"]);
                                    client.Send(oMessage);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Log file could not be sent on this operating system");
                        }
                    }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Disposing the attachment also disposes its memory stream. This runs whether the
                // send succeeded or failed.
                oAttachment.Dispose();
            }
            #endregion

        }



        /// <summary>
        /// to check the file is already in use.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool FileInUse(string path)
        {
            try
            {
                // The open succeeds only once no other handle blocks it. OpenOrCreate means a
                // missing path is created empty and reported as free.
                using (FileStream file = new FileStream(path, FileMode.OpenOrCreate))
                { };
                return false;
            }
            catch (IOException ex)
            {
                var message = ex.Message.ToString();

                // Only an IOException whose message contains this English text counts as "in use".
                // Any other IOException is rethrown, including the same error worded in another
                // language.
                if (message.Contains("The process cannot access the file"))
                {
                    return true;
                }
                throw;
            }
        }












    }
}
