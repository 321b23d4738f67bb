using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The tests drive one engine per process (its statics are shared by every job), so they run one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Engine.Tests
{
    /// <summary>
    /// A device stand-in of stubs/ (FscSimulator, AtgSimulator) or the SMTP sink, run under Mono as a
    /// child process for one test: started on the given port with a temp state file and the given
    /// settings ("Key=Value", as on its command line), ended and its state file deleted on Dispose.
    /// </summary>
    public sealed class Simulator : IDisposable
    {
        public readonly int Port;
        /// <summary>The stand-in's state file (the mail folder for the SMTP sink).</summary>
        public readonly string StateFile;
        private readonly Process process;

        private Simulator(string sName, int iPort, string sStateFile, string sArguments)
        {
            Port = iPort;
            StateFile = sStateFile;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe(sName) + "\" " + sArguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(psi);
            // Each stand-in prints one line once it listens (or ends, e.g. when the port is taken).
            string sLine = process.StandardOutput.ReadLine();
            if (sLine == null || sLine.IndexOf("listening", StringComparison.OrdinalIgnoreCase) < 0)
            {
                string sError = process.StandardError.ReadToEnd();
                Dispose();
                throw new InvalidOperationException(sName + " did not start on port " + iPort + ": " + sLine + sError);
            }
            // Whatever it prints later is read and dropped, so it never waits on a full pipe.
            StreamReader output = process.StandardOutput, error = process.StandardError;
            new Thread(() => output.ReadToEnd()) { IsBackground = true }.Start();
            new Thread(() => error.ReadToEnd()) { IsBackground = true }.Start();
        }

        /// <summary>The FSC stand-in; settings e.g. "Password2=OTHER", "RejectCards=100002", "Data=&lt;file&gt;".</summary>
        public static Simulator Fsc(int iPort, params string[] settings)
        {
            string sState = TempPath("fsc-state-" + iPort, ".txt");
            return new Simulator("FscSimulator", iPort, sState, "--Port " + iPort + " --State \"" + sState + "\" " + Arguments(settings));
        }

        /// <summary>The tank gauge stand-in; settings e.g. "SecurityCode=123456", "GaugeType=Standard".</summary>
        public static Simulator Atg(int iPort, params string[] settings)
        {
            string sState = TempPath("atg-state-" + iPort, ".txt");
            return new Simulator("AtgSimulator", iPort, sState, "--Port " + iPort + " --State \"" + sState + "\" " + Arguments(settings));
        }

        /// <summary>The SMTP sink on the given port, storing each mail in a temp folder (StateFile).</summary>
        public static Simulator Smtp(int iPort)
        {
            string sFolder = TempPath("mail-" + iPort, "");
            // The application's and the engine's tests run side by side and both mail to port 25:
            // one waits while the other holds it.
            for (int i = 0; ; i++)
            {
                try
                {
                    return new Simulator("SmtpSink", iPort, sFolder, iPort + " \"" + sFolder + "\"");
                }
                catch (InvalidOperationException) when (i < 120)
                {
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>The state file's lines (the mails for the SMTP sink), empty before it exists.</summary>
        public string[] State
        {
            get
            {
                if (Directory.Exists(StateFile))
                    return Directory.GetFiles(StateFile, "*.eml").OrderBy(f => f).Select(File.ReadAllText).ToArray();
                return File.Exists(StateFile) ? File.ReadAllLines(StateFile) : new string[0];
            }
        }

        /// <summary>Waits up to the given seconds for a state line (or mail) to satisfy the condition.</summary>
        public bool WaitForState(Func<string, bool> condition, int iSeconds = 60)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!State.Any(condition))
            {
                if (sw.Elapsed > TimeSpan.FromSeconds(iSeconds))
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            process.Dispose();
            if (File.Exists(StateFile))
                File.Delete(StateFile);
            else if (Directory.Exists(StateFile))
                Directory.Delete(StateFile, true);
        }

        /// <summary>stubs/&lt;name&gt;/bin/&lt;configuration of this test run&gt;/net48/&lt;name&gt;.exe.</summary>
        private static string Exe(string sName)
        {
            DirectoryInfo dirOut = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            DirectoryInfo dirRoot = dirOut;
            while (!File.Exists(Path.Combine(dirRoot.FullName, "PhoenixSQLLite.slnx")))
                dirRoot = dirRoot.Parent;
            return Path.Combine(dirRoot.FullName, "stubs", sName, "bin", dirOut.Parent.Name, dirOut.Name, sName + ".exe");
        }

        private static string TempPath(string sPrefix, string sExtension)
        {
            return Path.Combine(Path.GetTempPath(), sPrefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + sExtension);
        }

        private static string Arguments(IEnumerable<string> settings)
        {
            return string.Join(" ", settings.Select(s => "\"" + s + "\""));
        }
    }
}
