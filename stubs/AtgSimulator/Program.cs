// Stand-in for a site's automatic tank gauge (ATG), the site hardware that the service engine polls
// and that cannot be had here (stubs/AtgSimulator). It listens on 127.0.0.1 (setting "Port") and
// answers the TLS-350 style computer-format commands the engine sends (006 Connections.cs
// GetDataFromTLS350): SOH + security code + command, the answer SOH + command + YYMMDDhhmm + data
// + "&&" + checksum + ETX, built from the tanks, deliveries and alarms loaded from its data file
// (setting "Data") and encoded the way the engine's parsers read them (ATGInventory.ParseInventory,
// ATGDelivery.ParseDelivery / ParseReconcileDelivery, ATGAlarms.ParseCurrentAlarms /
// ParseTLMAlarmHistory): numbers as 8 hex digits of a big-endian IEEE single. Unsupported commands
// and commands with a wrong security code get SOH "???" + checksum + ETX. The commands it was sent
// are written to its state file (setting "State"). Settings come from App.config and may be
// overridden as "--Key value" or "Key=Value", e.g.
// mono AtgSimulator.exe --port 10002 --data atg-data.txt --securitycode 123456 --gaugetype Standard
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AtgSimulator
{
    public static class Program
    {
        private static readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string Setting(string sKey)
        {
            string sValue;
            return settings.TryGetValue(sKey, out sValue) && sValue != null ? sValue : string.Empty;
        }

        public static void Main(string[] args)
        {
            foreach (string sKey in ConfigurationManager.AppSettings.AllKeys)
            {
                settings[sKey] = ConfigurationManager.AppSettings[sKey];
            }
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("--") && i + 1 < args.Length)
                {
                    settings[args[i].Substring(2)] = args[++i];
                }
                else if (args[i].IndexOf('=') > 0)
                {
                    settings[args[i].Substring(0, args[i].IndexOf('='))] = args[i].Substring(args[i].IndexOf('=') + 1);
                }
            }

            string sData = Setting("Data");
            if (!File.Exists(sData) && !Path.IsPathRooted(sData))
            {
                sData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sData);
            }
            AtgState state = AtgState.Load(sData, Setting("State"));
            lock (state)
            {
                state.Save();
            }

            int iPort = int.Parse(Setting("Port"));
            TcpListener listener = new TcpListener(IPAddress.Loopback, iPort);
            listener.Start();
            Console.WriteLine("Tank gauge stand-in listening on 127.0.0.1:" + iPort + " (data " + sData + ")");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                AtgSession session = new AtgSession(client, state);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>What the gauge holds: its tanks' readings, deliveries and alarms, and the commands it was sent.</summary>
    public class AtgState
    {
        public class Tank
        {
            public int Number;
            public string Product;
            /// <summary>Volume, TC volume, ullage, height, water, temperature, water volume.</summary>
            public float[] Readings;
        }

        public class Delivery
        {
            public int Tank;
            public string Start;
            public string End;
            /// <summary>Start volume, TC volume, water, temperature; end the same; start height, end height.</summary>
            public float[] Values;
        }

        public class Alarm
        {
            public int Tank;
            public string Type;
            public string Time;
            public bool Active;
        }

        public string Version = string.Empty;
        public List<Tank> Tanks = new List<Tank>();
        public List<Delivery> Deliveries = new List<Delivery>();
        public List<Alarm> Alarms = new List<Alarm>();
        public List<string> Commands = new List<string>();
        private string sStatePath = string.Empty;

        public static AtgState Load(string sDataPath, string sStatePath)
        {
            AtgState state = new AtgState();
            state.sStatePath = sStatePath;
            foreach (string sRaw in File.ReadAllLines(sDataPath))
            {
                string sLine = sRaw.Trim();
                if (sLine.Length == 0 || sLine.StartsWith("#"))
                {
                    continue;
                }
                string[] s = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                switch (s[0].ToLowerInvariant())
                {
                    case "version":
                        state.Version = sLine.Substring(s[0].Length).Trim();
                        break;
                    case "tank":
                        state.Tanks.Add(new Tank { Number = int.Parse(s[1]), Product = s[2].Substring(0, 1), Readings = Floats(s, 3, 7) });
                        break;
                    case "delivery":
                        state.Deliveries.Add(new Delivery { Tank = int.Parse(s[1]), Start = s[2], End = s[3], Values = Floats(s, 4, 10) });
                        break;
                    case "alarm":
                        state.Alarms.Add(new Alarm { Tank = int.Parse(s[1]), Type = s[2], Time = s[3], Active = s[4].Equals("active", StringComparison.OrdinalIgnoreCase) });
                        break;
                }
            }
            return state;
        }

        private static float[] Floats(string[] s, int iFirst, int iCount)
        {
            float[] values = new float[iCount];
            for (int i = 0; i < iCount; i++)
            {
                values[i] = float.Parse(s[iFirst + i], CultureInfo.InvariantCulture);
            }
            return values;
        }

        /// <summary>Rewrites the state file (when one is set). Callers lock the state.</summary>
        public void Save()
        {
            if (sStatePath.Length == 0)
            {
                return;
            }
            StringBuilder sb = new StringBuilder("# Tank gauge stand-in: the commands it was sent, rewritten after each\n");
            foreach (string s in Commands)
            {
                sb.Append("command " + s + "\n");
            }
            File.WriteAllText(sStatePath + ".tmp", sb.ToString());
            if (File.Exists(sStatePath))
            {
                File.Delete(sStatePath);
            }
            File.Move(sStatePath + ".tmp", sStatePath);
        }
    }

    /// <summary>One connection to the gauge, straight or through a site controller's pass-through port.</summary>
    public class AtgSession
    {
        private const char SOH = (char)1;
        private const char ETX = (char)3;

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly AtgState state;
        private StringBuilder command;

        public AtgSession(TcpClient client, AtgState state)
        {
            this.client = client;
            this.state = state;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte[] buffer = new byte[1024];
                int iRead;
                while ((iRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < iRead; i++)
                    {
                        char ch = (char)buffer[i];
                        if (ch == SOH)
                        {
                            command = new StringBuilder();
                        }
                        else if (command != null && (ch == '\r' || ch == '\n'))
                        {
                            Answer(command.ToString());
                            command = null;
                        }
                        else if (command != null)
                        {
                            command.Append(ch);
                            // A command needs no line end: "i" + function + tank, or EB0N, after the code.
                            string sCode = Program.Setting("SecurityCode");
                            string sText = command.ToString();
                            if ((sText.Length == sCode.Length + 6 && sText[sCode.Length] == 'i') || sText == sCode + "EB0N")
                            {
                                Answer(sText);
                                command = null;
                            }
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                client.Close();
            }
        }

        private void Answer(string sText)
        {
            string sCode = Program.Setting("SecurityCode");
            string sResult;
            string sReply;
            if (!sText.StartsWith(sCode))
            {
                sResult = "refused (security code)";
                sReply = Unsupported();
            }
            else
            {
                string sCmd = sText.Substring(sCode.Length);
                sReply = Report(sCmd);
                sResult = sReply == null ? "unsupported" : "answered";
                if (sReply == null)
                {
                    sReply = Unsupported();
                }
                sText = sCmd;
            }
            lock (state)
            {
                state.Commands.Add(sText + " " + sResult);
                state.Save();
            }
            byte[] bytes = new byte[sReply.Length];
            for (int i = 0; i < sReply.Length; i++)
            {
                bytes[i] = (byte)sReply[i];
            }
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>The answer to one command, or null when the gauge does not support it.</summary>
        private string Report(string sCmd)
        {
            if (sCmd == "EB0N")
            {
                return Frame("EB0N");
            }
            if (sCmd.Length != 6 || sCmd[0] != 'i')
            {
                return null;
            }
            string sFunction = sCmd.Substring(0, 4);
            int iTank;
            if (!int.TryParse(sCmd.Substring(4, 2), NumberStyles.None, CultureInfo.InvariantCulture, out iTank))
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(sCmd + DateTime.Now.ToString("yyMMddHHmm", CultureInfo.InvariantCulture));
            if (sFunction == "i902")
            {
                if (!Program.Setting("GaugeType").Equals("ThirdParty", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                return Frame(sb.Append(state.Version).ToString());
            }
            string sKind = null;
            foreach (string sPair in Program.Setting("Reports").Split(','))
            {
                string[] s = sPair.Split('=');
                if (s.Length == 2 && s[0].Trim() == sFunction)
                {
                    sKind = s[1].Trim().ToUpperInvariant();
                }
            }
            if (sKind == null)
            {
                return null;
            }
            foreach (AtgState.Tank tank in state.Tanks)
            {
                if (iTank != 0 && tank.Number != iTank)
                {
                    continue;
                }
                string sTank = tank.Number.ToString("00", CultureInfo.InvariantCulture);
                List<AtgState.Delivery> deliveries = state.Deliveries.FindAll(d => d.Tank == tank.Number);
                switch (sKind)
                {
                    case "INVENTORY":
                        // TT, product, 4-digit status, field count, then the fields.
                        sb.Append(sTank + tank.Product + "0000" + tank.Readings.Length.ToString("00", CultureInfo.InvariantCulture));
                        foreach (float f in tank.Readings)
                        {
                            sb.Append(Hex(f));
                        }
                        break;
                    case "DELIVERY":
                    case "RECONCILED":
                        // TT, product (delivery report only), delivery count, then per delivery start,
                        // end, field count as 2 hex digits and the fields.
                        sb.Append(sTank + (sKind == "DELIVERY" ? tank.Product : string.Empty) + deliveries.Count.ToString("00", CultureInfo.InvariantCulture));
                        foreach (AtgState.Delivery d in deliveries)
                        {
                            sb.Append(d.Start + d.End + d.Values.Length.ToString("X2", CultureInfo.InvariantCulture));
                            foreach (float f in d.Values)
                            {
                                sb.Append(Hex(f));
                            }
                        }
                        break;
                    case "ALARMS":
                        // TT, count, then the two-digit types of its active alarms.
                        List<AtgState.Alarm> active = state.Alarms.FindAll(a => a.Tank == tank.Number && a.Active);
                        sb.Append(sTank + active.Count.ToString("00", CultureInfo.InvariantCulture));
                        foreach (AtgState.Alarm a in active)
                        {
                            sb.Append(a.Type.PadLeft(2, '0'));
                        }
                        break;
                    case "ALARMSHISTORY":
                        // TT, count, then per alarm its time and its type in 4 digits.
                        List<AtgState.Alarm> all = state.Alarms.FindAll(a => a.Tank == tank.Number);
                        sb.Append(sTank + all.Count.ToString("00", CultureInfo.InvariantCulture));
                        foreach (AtgState.Alarm a in all)
                        {
                            sb.Append(a.Time + a.Type.PadLeft(4, '0'));
                        }
                        break;
                    default:
                        return null;
                }
            }
            return Frame(sb.Append("&&").ToString());
        }

        /// <summary>SOH + text + checksum (16-bit two's complement of the sum of SOH and text) + ETX.</summary>
        private static string Frame(string sText)
        {
            string sBody = SOH + sText;
            int iSum = 0;
            foreach (char ch in sBody)
            {
                iSum += ch;
            }
            return sBody + ((0x10000 - (iSum & 0xFFFF)) & 0xFFFF).ToString("X4", CultureInfo.InvariantCulture) + ETX;
        }

        /// <summary>The answer that carries no data: SOH "???" and its checksum (FF42), ETX.</summary>
        private static string Unsupported()
        {
            return Frame("???");
        }

        private static string Hex(float f)
        {
            byte[] bytes = BitConverter.GetBytes(f);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
