using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Installers.Tests
{
    // 011_Shortcut run as a child process under Mono, with the IWshRuntimeLibrary stand-in and
    // libshfolder.so beside it, a Mono registry of its own and two desktops in a temp folder.
    public class ShortcutTests : IDisposable
    {
        const string Lnk = "PhoenixSQL Lite.lnk";
        readonly string work = Path.Combine(Path.GetTempPath(), "shortcut-" + Guid.NewGuid().ToString("N"));
        readonly string common;
        readonly string userDesktop;

        public ShortcutTests()
        {
            common = Path.Combine(work, "Common Desktop");
            userDesktop = Path.Combine(work, "home", "Desktop");
            Directory.CreateDirectory(common);
            Directory.CreateDirectory(userDesktop);
            File.WriteAllText(Path.Combine(common, Lnk), "old");
            File.WriteAllText(Path.Combine(userDesktop, Lnk), "old");
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        [Fact]
        public void ReplacesDesktopShortcutsWithOneToTheRegisteredFolder()
        {
            string installed = @"D:\Apps\PhoenixSQL Lite\PhoenixSQLLiteApplication";
            // The App Paths key as Mono's file-backed registry stores it under MONO_REGISTRY_PATH.
            string key = Path.Combine(work, "registry", "LocalMachine", "software", "microsoft", "windows",
                "currentversion", "app paths", "phoenixsql lite");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values>\n<value name=\"Path\"\ntype=\"string\">" + installed + "</value>\n</values>\n");

            RunShortcut();

            Assert.False(File.Exists(Path.Combine(userDesktop, Lnk)));
            string shortcut = File.ReadAllText(Path.Combine(common, Lnk));
            Assert.Contains("TargetPath=" + installed + @"\PhoenixSQL.exe" + "\r\n", shortcut);
            Assert.Contains("WorkingDirectory=" + installed + "\r\n", shortcut);
            Assert.Contains("Description=PhoenixSQL Lite\r\n", shortcut);
        }

        [Fact]
        public void WithoutTheAppPathsKeyTheDefaultTargetIsUsed()
        {
            RunShortcut();

            Assert.False(File.Exists(Path.Combine(userDesktop, Lnk)));
            Assert.Contains(@"TargetPath=C:\Program Files\SYVELOR Fuel Management Systems\PhoenixSQL Lite\PhoenixSQLLiteApplication\PhoenixSQL.exe" + "\r\n",
                File.ReadAllText(Path.Combine(common, Lnk)));
        }

        void RunShortcut()
        {
            // The home folder gives the user desktop; the shfolder stand-in answers the common one.
            MonoRun.Run("Shortcut.exe", work, Path.Combine(work, "registry"), new Dictionary<string, string>
            {
                ["HOME"] = Path.Combine(work, "home"),
                ["SHFOLDER_COMMON_DESKTOP"] = common,
            });
        }
    }
}
