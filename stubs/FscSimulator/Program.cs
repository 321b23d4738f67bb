// Stand-in for a site's fuel site controller (FSC), the site hardware that the service engine polls
// and that cannot be had here (stubs/FscSimulator). It listens on 127.0.0.1 (setting "Port") and
// plays the controller over TCP, answering from what it holds: the transactions, cards, system
// backup records, version and prices loaded from its data file (setting "Data"), changed by what
// the sessions send and written to its state file (setting "State") after every change. Settings
// come from App.config and may be overridden on the command line as "--Key value" or "Key=Value",
// e.g. mono FscSimulator.exe --port 10001 --data fsc-data.txt --state fsc-state.txt
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FscSimulator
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
            FscState state = FscState.Load(sData, Setting("State"));
            lock (state.Lock)
            {
                state.Save();
            }

            int iPort = int.Parse(Setting("Port"));
            TcpListener listener = new TcpListener(IPAddress.Loopback, iPort);
            listener.Start();
            Console.WriteLine("FSC stand-in listening on 127.0.0.1:" + iPort + " (data " + sData + ")");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                FscSession session = new FscSession(client, state);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
