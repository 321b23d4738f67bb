using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Installers.Tests
{
    // 003_Unistall run as a child process under Mono, with the msiexec stand-in first on PATH.
    public class UnistallTests : IDisposable
    {
        readonly string work = Path.Combine(Path.GetTempPath(), "unistall-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        [Fact]
        public void UninstallsCrystalRuntimeAndDeletesItsFolder()
        {
            // Under MONO_IOMAP=all, C:\Program Files\SAP BusinessObjects is taken relative to the working
            // folder: Directory.Delete maps the backslashes (C:/Program Files/...), while Directory.Exists
            // looks up the unmapped name, so that name is a link to the real folder.
            string sap = Path.Combine(work, "C:", "Program Files", "SAP BusinessObjects");
            Directory.CreateDirectory(Path.Combine(sap, "Crystal Reports"));
            File.WriteAllText(Path.Combine(sap, "Crystal Reports", "crpe32.dll"), "");
            Run("ln", "-s \"C:/Program Files/SAP BusinessObjects\" \"C:\\Program Files\\SAP BusinessObjects\"");
            string log = Path.Combine(work, "msiexec.log");

            Assert.Equal(0, Run("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unistall.exe") + "\"", log));

            string request = File.ReadAllText(log);
            Assert.StartsWith("/x", request);
            Assert.Contains(@"\{CRRuntime}\CRRuntime_32bit_13_0_17.msi", request);
            Assert.EndsWith("/q", request.TrimEnd());
            Assert.False(Directory.Exists(sap));
        }

        int Run(string file, string arguments, string msiexecLog = null)
        {
            Directory.CreateDirectory(work);
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = work };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["PATH"] = Path.Combine(RepoRoot(), "stubs", "msiexec") + ":" + Environment.GetEnvironmentVariable("PATH");
            if (msiexecLog != null)
                start.EnvironmentVariables["MSIEXEC_LOG"] = msiexecLog;
            using (var p = Process.Start(start))
            {
                Assert.True(p.WaitForExit(60000));
                return p.ExitCode;
            }
        }

        static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "PhoenixSQLLite.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
