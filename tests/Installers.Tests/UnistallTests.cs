using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Installers.Tests
{
    // 003_Unistall run as a child process under Mono, with the msiexec stand-in first on PATH.
    public class UnistallTests : IDisposable
    {
        readonly string work = MonoRun.TempDir();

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
            Process.Start("ln", "-s \"" + sap + "\" \"" + Path.Combine(work, @"C:\Program Files\SAP BusinessObjects") + "\"").WaitForExit();
            string log = Path.Combine(work, "msiexec.log");

            MonoRun.Run("Unistall.exe", work, MonoRun.Registry(null), new Dictionary<string, string>
            {
                ["PATH"] = Path.Combine(MonoRun.RepoRoot(), "stubs", "msiexec") + ":" + Environment.GetEnvironmentVariable("PATH"),
                ["MSIEXEC_LOG"] = log,
            });

            string request = File.ReadAllText(log);
            Assert.StartsWith("/x", request);
            Assert.Contains(@"\{CRRuntime}\CRRuntime_32bit_13_0_17.msi", request);
            Assert.EndsWith("/q", request.TrimEnd());
            Assert.False(Directory.Exists(sap));
        }
    }
}
