// FSC stand-in (stubs/FscSimulator): one connection to the simulated fuel site controller. It
// speaks the controller's prompt-driven line protocol as the service engine uses it over TCP
// (006 Connections.cs): log-on with its passwords, SET MENU and the menu, SHOW TRANS CF, CLEAR
// TRANSACTIONS, BACKUP / SYSBACKUP listings, UPDATE / RESTORE / SYSRESTORE loads, SORT, SHOW
// VERSION, SHOW CARD SUMMARY, price frames and "dwn pct", PASS (pass-through to the tank gauge
// until Ctrl-Z), Ctrl-C and BYE. Every answer is built from the FscState it shares.
// Input: CR, LF and CRLF end a line; a run of line ends received together counts once (the
// engine's StreamWriter.WriteLine adds LF under Mono and CRLF on Windows after commands that may
// already end in CRLF). Commands are echoed with their answer in one write, as the engine reads
// the echo and the first record of a listing together.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FscSimulator
{
    public class FscSession
    {
        private const char STX = (char)2;
        private const char ETX = (char)3;
        private const char CtrlC = (char)3;
        private const char BEL = (char)7;
        private const char CtrlZ = (char)26;
        private const char FS = (char)28;
        private const string PassEnabled = "PASSTHRU TERMINAL MODE ENABLED ([ctrl][Z] to disable)";

        private enum Stage { ModemPassword, ShowPassword, Hello, MainPassword, LoggedIn }
        private enum Mode { Prompt, MenuReturn, MenuCategory, MenuQuestion, Listing, CardLoad, SysLoad, Pass, Closed }

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly FscState state;
        private readonly object writeLock = new object();
        private Stage stage;
        private Mode mode = Mode.Prompt;
        private readonly StringBuilder line = new StringBuilder();
        private bool bLastEol;
        private bool bWroteSinceEol;
        private List<string> listing = new List<string>();
        private int iListIndex;
        private List<string> sysLoad = new List<string>();
        private TcpClient atg;

        public FscSession(TcpClient client, FscState state)
        {
            this.client = client;
            this.state = state;
            stream = client.GetStream();
            stage = Program.Setting("LoginName").Length > 0 ? Stage.ModemPassword : Stage.Hello;
        }

        private string Prompt
        {
            get { return (Program.Setting("Prompt").ToUpperInvariant() == "L" ? "L" : "R") + ">"; }
        }

        private string LogOnPrompt
        {
            get { return Prompt.ToLowerInvariant(); }
        }

        public void Run()
        {
            try
            {
                byte[] buffer = new byte[4096];
                while (mode != Mode.Closed)
                {
                    int iRead = stream.Read(buffer, 0, buffer.Length);
                    if (iRead <= 0)
                    {
                        break;
                    }
                    Feed(buffer, iRead);
                }
                if (mode == Mode.Closed)
                {
                    // After BYE or DISCONNECT: stop sending, let the engine read the rest and close.
                    client.Client.Shutdown(SocketShutdown.Send);
                    stream.ReadTimeout = 60000;
                    byte[] rest = new byte[1024];
                    while (stream.Read(rest, 0, rest.Length) > 0)
                    {
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                CloseGauge();
                client.Close();
            }
        }

        private void Feed(byte[] buffer, int iCount)
        {
            List<byte> toGauge = new List<byte>();
            for (int i = 0; i < iCount && mode != Mode.Closed; i++)
            {
                char ch = (char)buffer[i];
                bool bEol = ch == '\r' || ch == '\n';
                // A line end right after another belongs to the same line end, unless it opens a
                // new read after this side has answered the previous line.
                if (bEol && bLastEol && !(i == 0 && bWroteSinceEol))
                {
                    continue;
                }
                if (mode == Mode.Pass)
                {
                    if (ch == CtrlZ)
                    {
                        SendToGauge(toGauge);
                        EndPass();
                        bLastEol = true;
                        bWroteSinceEol = false;
                        continue;
                    }
                    toGauge.Add(buffer[i]);
                    bLastEol = bEol;
                    continue;
                }
                if (bEol)
                {
                    bLastEol = true;
                    bWroteSinceEol = false;
                    string sLine = line.ToString();
                    line.Length = 0;
                    HandleLine(sLine);
                    continue;
                }
                bLastEol = false;
                if (ch == CtrlC && !(line.Length > 0 && line[0] == STX))
                {
                    // Ctrl-C breaks off at once; the line end that follows it is part of it.
                    line.Length = 0;
                    Break();
                    bLastEol = true;
                    bWroteSinceEol = false;
                    continue;
                }
                line.Append(ch);
            }
            SendToGauge(toGauge);
        }

        private void Write(string sText)
        {
            byte[] bytes = new byte[sText.Length];
            for (int i = 0; i < sText.Length; i++)
            {
                bytes[i] = (byte)sText[i];
            }
            lock (writeLock)
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
            bWroteSinceEol = true;
        }

        private void Save()
        {
            state.Save();
        }

        private void HandleLine(string sLine)
        {
            string sCmd = sLine.Trim();
            if (stage != Stage.LoggedIn)
            {
                LogOn(sCmd);
                return;
            }
            switch (mode)
            {
                case Mode.MenuReturn:
                    mode = Mode.MenuCategory;
                    Write("\r\nENTER CATEGORY: ");
                    return;
                case Mode.MenuCategory:
                    mode = Mode.Prompt;
                    Write("\r\n" + Prompt);
                    return;
                case Mode.MenuQuestion:
                    if (sCmd.Equals("Y", StringComparison.OrdinalIgnoreCase) || sCmd.Equals("N", StringComparison.OrdinalIgnoreCase))
                    {
                        lock (state.Lock)
                        {
                            state.Menu = sCmd.Equals("Y", StringComparison.OrdinalIgnoreCase);
                            Save();
                        }
                        if (state.Menu)
                        {
                            ShowMenu(sCmd + "\r\n");
                        }
                        else
                        {
                            mode = Mode.Prompt;
                            Write(sCmd + "\r\n" + Prompt);
                        }
                    }
                    else
                    {
                        Write(sCmd + "\r\nMENU MODE (Y/N)? ");
                    }
                    return;
                case Mode.Listing:
                    if (sCmd.Length == 0)
                    {
                        NextListed();
                        return;
                    }
                    // Anything but an acknowledgement ends the listing and is taken as a command.
                    mode = Mode.Prompt;
                    break;
                case Mode.CardLoad:
                    LoadCard(sLine.Trim('\r', '\n'));
                    return;
                case Mode.SysLoad:
                    LoadSys(sLine.Trim('\r', '\n'));
                    return;
            }
            if (sCmd.Length == 0)
            {
                Write("\r\n" + Prompt);
                return;
            }
            Command(sCmd);
        }

        private void LogOn(string sCmd)
        {
            switch (stage)
            {
                case Stage.ModemPassword:
                    if (sCmd.Length == 0)
                    {
                        Write("\r\n" + LogOnPrompt);
                    }
                    else if (sCmd == Program.Setting("LoginName").Trim())
                    {
                        stage = Program.Setting("Password1").Length > 0 ? Stage.ShowPassword : Stage.Hello;
                        Write("\r\nHELLO!\r\n" + (stage == Stage.ShowPassword ? "$" : LogOnPrompt));
                    }
                    else
                    {
                        Event("logon refused: modem password");
                        Write("\r\nBAD PASSWORD\r\nDISCONNECT\r\n");
                        mode = Mode.Closed;
                    }
                    break;
                case Stage.ShowPassword:
                    if (sCmd == Program.Setting("Password1").Trim())
                    {
                        stage = Stage.Hello;
                        Write("\r\nHELLO!\r\n" + LogOnPrompt);
                    }
                    else
                    {
                        Event("logon refused: show password");
                        Write("\r\nBAD PASSWORD\r\n$");
                    }
                    break;
                case Stage.Hello:
                    if (sCmd.Length == 0)
                    {
                        Write("\r\n" + LogOnPrompt);
                    }
                    else if (sCmd.Equals("HELLO", StringComparison.OrdinalIgnoreCase))
                    {
                        if (Program.Setting("Password2").Length > 0)
                        {
                            stage = Stage.MainPassword;
                            Write(sCmd + "\r\nENTER MAIN PASSWORD: ");
                        }
                        else
                        {
                            LoggedIn(sCmd + "\r\n");
                        }
                    }
                    else
                    {
                        Write(sCmd + "\r\nINVALID COMMAND\r\n" + LogOnPrompt);
                    }
                    break;
                case Stage.MainPassword:
                    if (sCmd == Program.Setting("Password2").Trim())
                    {
                        LoggedIn("\r\n");
                    }
                    else
                    {
                        // The bell marks a wrong main password; the log-on starts over at HELLO.
                        Event("logon refused: main password");
                        stage = Stage.Hello;
                        Write(BEL + "\r\nBAD PASSWORD\r\n" + LogOnPrompt);
                    }
                    break;
            }
        }

        private void LoggedIn(string sLead)
        {
            stage = Stage.LoggedIn;
            if (state.Menu)
            {
                ShowMenu(sLead);
            }
            else
            {
                mode = Mode.Prompt;
                Write(sLead + Prompt);
            }
        }

        private void ShowMenu(string sLead)
        {
            mode = Mode.MenuReturn;
            Write(sLead + state.SiteName + " MAIN MENU\r\nPress 'RETURN' key");
        }

        private void Break()
        {
            if (stage != Stage.LoggedIn)
            {
                Write("\r\n" + LogOnPrompt);
                return;
            }
            mode = Mode.Prompt;
            Write("\r\n" + Prompt);
        }

        private void Command(string sCmd)
        {
            string sUpper = sCmd.ToUpperInvariant();
            if (sCmd[0] == STX)
            {
                PriceFrame(sCmd);
            }
            else if (sUpper == "SHOW TRANS CF")
            {
                string sHeader;
                lock (state.Lock)
                {
                    sHeader = state.Header + "/";
                    StartListing(state.Trans);
                }
                Write(sCmd + "\r\n" + sHeader + FscState.CheckSum(sHeader) + "\r\n");
            }
            else if (sUpper.StartsWith("CLEAR TRANSACTIONS "))
            {
                ClearTransactions(sCmd);
            }
            else if (sUpper == "SET MENU")
            {
                mode = Mode.MenuQuestion;
                Write(sCmd + "\r\nMENU MODE (Y/N)? ");
            }
            else if (sUpper == "BACKUP")
            {
                string sFirst;
                lock (state.Lock)
                {
                    sFirst = state.SiteName + "/" + state.CardCode + "/";
                    StartListing(state.Cards);
                }
                Write(sCmd + "\r\n" + sFirst + FscState.CheckSum(sFirst) + "\r\n");
            }
            else if (sUpper == "SYSBACKUP")
            {
                string sFirst;
                lock (state.Lock)
                {
                    sFirst = state.SiteName + "/";
                    StartListing(state.Sys);
                }
                Write(sCmd + "\r\n" + sFirst + FscState.CheckSum(sFirst) + "\r\n");
            }
            else if (sUpper.StartsWith("UPDATE ") || sUpper.StartsWith("RESTORE "))
            {
                StartCardLoad(sCmd);
            }
            else if (sUpper.StartsWith("SYSRESTORE "))
            {
                StartSysLoad(sCmd);
            }
            else if (sUpper == "SORT")
            {
                lock (state.Lock)
                {
                    state.Cards.Sort((a, b) => string.CompareOrdinal(FscState.CardKey(a), FscState.CardKey(b)));
                    Save();
                }
                Write(sCmd + "\r\nSORT COMPLETE\r\n" + Prompt);
            }
            else if (sUpper == "SHOW VERSION")
            {
                Write(sCmd + "\r\n" + state.Version + "\r\n" + Prompt);
            }
            else if (sUpper == "SHOW CARD SUMMARY")
            {
                if (state.CardCode.Length == 0)
                {
                    Write(sCmd + "\r\nCARD/ACCOUNT STORAGE NOT YET DEFINED\r\n" + Prompt);
                }
                else
                {
                    // Its records do not say whether they are single, driver or vehicle cards;
                    // all are counted as single cards.
                    Write(sCmd + "\r\n" + state.Cards.Count + " SINGLE CARDS\r\n0 DRIVER CARDS\r\n0 VEHICLE CARDS\r\n" + Prompt);
                }
            }
            else if (sUpper == "DWN PCT")
            {
                int iCount;
                lock (state.Lock)
                {
                    iCount = state.Pending.Count;
                    foreach (KeyValuePair<int, string> kv in state.Pending)
                    {
                        state.Prices[kv.Key] = kv.Value;
                    }
                    state.Pending.Clear();
                    Save();
                }
                Write(sCmd + "\r\n" + iCount + " PRICES DOWNLOADED\r\n" + Prompt);
            }
            else if (sUpper == "PASS")
            {
                StartPass(sCmd);
            }
            else if (sUpper == "BYE")
            {
                Write(sCmd + "\r\nBYE!\r\n");
                mode = Mode.Closed;
            }
            else if (sUpper == "HELLO")
            {
                Write(sCmd + "\r\nHELLO!\r\n" + Prompt);
            }
            else
            {
                Write(sCmd + "\r\nINVALID COMMAND\r\n" + Prompt);
            }
        }

        /// <summary>Lists the records (with their checksums) one per acknowledgement. Callers hold Lock.</summary>
        private void StartListing(List<string> records)
        {
            listing = new List<string>();
            foreach (string s in records)
            {
                listing.Add(s + FscState.CheckSum(s));
            }
            iListIndex = 0;
            mode = Mode.Listing;
        }

        private void NextListed()
        {
            if (iListIndex < listing.Count)
            {
                Write(listing[iListIndex++] + "\r\n");
            }
            else
            {
                mode = Mode.Prompt;
                Write("//\r\n" + Prompt);
            }
        }

        private void ClearTransactions(string sCmd)
        {
            Match m = Regex.Match(sCmd, @"^CLEAR TRANSACTIONS\s+(.+?)\s+SEQUENCE\s+(\S+)$", RegexOptions.IgnoreCase);
            DateTime dtDate;
            if (!m.Success || !(DateTime.TryParseExact(m.Groups[1].Value, "MMM dd, yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate)
                || DateTime.TryParseExact(m.Groups[1].Value, "MMM dd, yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out dtDate)))
            {
                Write(sCmd + "\r\nINVALID COMMAND\r\n" + Prompt);
                return;
            }
            string sSequence = m.Groups[2].Value;
            int iCleared = 0;
            lock (state.Lock)
            {
                // The named transaction must be held with that date; it and all before it go.
                int iIndex = state.Trans.FindIndex(t =>
                {
                    string[] sFields = t.Split('/');
                    return sFields.Length > state.DateIndex && SameSequence(sFields[0], sSequence)
                        && sFields[state.DateIndex] == dtDate.ToString("MMddyyyy", CultureInfo.InvariantCulture);
                });
                if (iIndex >= 0)
                {
                    iCleared = iIndex + 1;
                    state.Trans.RemoveRange(0, iCleared);
                    state.Events.Add("cleared " + m.Groups[1].Value + " SEQUENCE " + sSequence + " (" + iCleared + " transactions)");
                    Save();
                }
            }
            if (iCleared > 0)
            {
                Write(sCmd + "\r\n" + iCleared + " TRANSACTIONS CLEARED\r\n" + Prompt);
            }
            else
            {
                Write(sCmd + "\r\nSEQUENCE " + sSequence + " NOT FOUND\r\n" + Prompt);
            }
        }

        private static bool SameSequence(string a, string b)
        {
            long la, lb;
            if (long.TryParse(a, out la) && long.TryParse(b, out lb))
            {
                return la == lb;
            }
            return a == b;
        }

        private void StartCardLoad(string sCmd)
        {
            // "UPDATE <name>/<code>/<cs>": the site name and its card field letters (with or
            // without 'e' and 'f', which the engine drops), checksummed.
            if (!FscState.CheckSumCorrect(sCmd))
            {
                Write(sCmd + "R\r\n");
                return;
            }
            string[] sParts = sCmd.Substring(sCmd.IndexOf(' ') + 1).Split('/');
            string sCode = state.CardCode;
            if (sParts.Length != 3 || sCode.Length == 0 || sParts[0] != state.SiteName
                || (sParts[1] != sCode && sParts[1] != sCode.Replace("e", "").Replace("f", "")))
            {
                Event("rejected " + sCmd);
                Write(sCmd + "X\r\n");
                return;
            }
            mode = Mode.CardLoad;
            Write(sCmd + "\r\n");
        }

        private void LoadCard(string sRecord)
        {
            if (sRecord.Length == 0)
            {
                return;
            }
            if (sRecord == "//")
            {
                mode = Mode.Prompt;
                Write(sRecord + "\r\n" + Prompt);
                return;
            }
            if (!FscState.CheckSumCorrect(sRecord))
            {
                // Asks for the record again.
                Write(sRecord + "R\r\n");
                return;
            }
            string sText = sRecord.Substring(0, sRecord.Length - 2);
            List<string> reject = new List<string>();
            foreach (string s in Program.Setting("RejectCards").Split(','))
            {
                if (s.Trim().Length > 0)
                {
                    reject.Add(s.Trim());
                }
            }
            foreach (string sValue in sText.Split(new string[] { "//" }, StringSplitOptions.None))
            {
                if (reject.Contains(sValue.Trim()))
                {
                    Event("rejected " + sRecord);
                    Write(sRecord + "X\r\n");
                    return;
                }
            }
            lock (state.Lock)
            {
                string sKey = FscState.CardKey(sText);
                int iIndex = state.Cards.FindIndex(c => FscState.CardKey(c) == sKey);
                if (sText.Substring(sKey.Length).Trim('/').Length == 0)
                {
                    // A delete record: the number with every other field empty removes the record.
                    state.Cards.RemoveAll(c => FscState.CardKey(c) == sKey);
                }
                else if (iIndex >= 0)
                {
                    state.Cards[iIndex] = sText;
                }
                else
                {
                    state.Cards.Add(sText);
                }
                Save();
            }
            Write(sRecord + "\r\n");
        }

        private void StartSysLoad(string sCmd)
        {
            // "SYSRESTORE <name>/<cs>", then the backed-up records as they were listed, then "//".
            if (!FscState.CheckSumCorrect(sCmd))
            {
                Write(sCmd + "R\r\n");
                return;
            }
            if (sCmd.Substring(sCmd.IndexOf(' ') + 1).Split('/')[0] != state.SiteName)
            {
                Event("rejected " + sCmd);
                Write(sCmd + "X\r\n");
                return;
            }
            sysLoad = new List<string>();
            mode = Mode.SysLoad;
            Write(sCmd + "\r\n");
        }

        private void LoadSys(string sRecord)
        {
            if (sRecord.Length == 0)
            {
                return;
            }
            if (sRecord == "//")
            {
                lock (state.Lock)
                {
                    state.Sys = sysLoad;
                    Save();
                }
                mode = Mode.Prompt;
                Write(sRecord + "\r\n" + Prompt);
                return;
            }
            if (!FscState.CheckSumCorrect(sRecord))
            {
                Write(sRecord + "R\r\n");
                return;
            }
            sysLoad.Add(sRecord.Substring(0, sRecord.Length - 2));
            Write(sRecord + "\r\n");
        }

        private void PriceFrame(string sFrame)
        {
            // STX "PPRD...." FS <position> FS FS FS <price> FS... ETX <checksum of all after STX up to ETX>
            bool bOk = false;
            int iEtx = sFrame.IndexOf(ETX);
            if (iEtx > 0 && sFrame.Length == iEtx + 3 && FscState.CheckSum(sFrame.Substring(1, iEtx)) == sFrame.Substring(iEtx + 1))
            {
                string[] sFields = sFrame.Substring(1, iEtx - 1).Split(FS);
                int iPosition;
                decimal dPrice;
                if (sFields.Length > 4 && sFields[0].StartsWith("PPRD") && int.TryParse(sFields[1], NumberStyles.None, CultureInfo.InvariantCulture, out iPosition)
                    && decimal.TryParse(sFields[4], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dPrice))
                {
                    lock (state.Lock)
                    {
                        if (state.Prices.ContainsKey(iPosition))
                        {
                            state.Pending[iPosition] = sFields[4];
                            Save();
                            bOk = true;
                        }
                    }
                }
            }
            if (!bOk)
            {
                Event("refused price frame " + sFrame.Replace(STX, '<').Replace(ETX, '>').Replace(FS, '|'));
            }
            // No echo: the answer starts with STX and 'A' (taken) or 'N' (refused).
            Write(STX + (bOk ? "A" : "N") + ETX + "\r\n" + Prompt);
        }

        private void StartPass(string sCmd)
        {
            // The gauge hangs off the controller's pass-through port. When it cannot be reached
            // the port is open all the same and what is sent to it goes nowhere.
            try
            {
                atg = new TcpClient();
                atg.Connect(Program.Setting("AtgHost"), int.Parse(Program.Setting("AtgPort"), CultureInfo.InvariantCulture));
                TcpClient gauge = atg;
                new Thread(() => RelayFromGauge(gauge)) { IsBackground = true }.Start();
            }
            catch (Exception)
            {
                atg = null;
                Event("pass-through: no gauge at " + Program.Setting("AtgHost") + ":" + Program.Setting("AtgPort"));
            }
            mode = Mode.Pass;
            Write(sCmd + "\r\n" + PassEnabled + "\r\n");
        }

        private void RelayFromGauge(TcpClient gauge)
        {
            try
            {
                NetworkStream gaugeStream = gauge.GetStream();
                byte[] buffer = new byte[1024];
                int iRead;
                while ((iRead = gaugeStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (writeLock)
                    {
                        stream.Write(buffer, 0, iRead);
                        stream.Flush();
                    }
                    bWroteSinceEol = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void SendToGauge(List<byte> bytes)
        {
            if (bytes.Count == 0)
            {
                return;
            }
            try
            {
                if (atg != null)
                {
                    atg.GetStream().Write(bytes.ToArray(), 0, bytes.Count);
                }
            }
            catch (Exception)
            {
                CloseGauge();
            }
            bytes.Clear();
        }

        private void EndPass()
        {
            CloseGauge();
            mode = Mode.Prompt;
            Write("\r\nPASSTHRU TERMINAL MODE DISABLED\r\n" + Prompt);
        }

        private void CloseGauge()
        {
            if (atg != null)
            {
                atg.Close();
                atg = null;
            }
        }

        private void Event(string sText)
        {
            lock (state.Lock)
            {
                state.Events.Add(sText);
                Save();
            }
        }
    }
}
