/*
 * Tests the Security cipher in TimeService and an example program that reads a program's own
 * config. The program and its library are copied into a temp folder and given a generated config,
 * then run through MonoRun. Each test checks what the program prints and what it writes back to
 * that config.
 */
using System.IO;
using Xunit;

namespace Installers.Tests
{
    /// <summary>009: the trial settings of a program's own config and the application's connection string.</summary>
    public class ConfigarationFileTests
    {
        /// <summary>
        /// Key of the first entry, which starts empty. The date test reads the program's write back
        /// from that first entry.
        /// </summary>
        const string DateKey = "xKvONLIzKedsUF9hvUSwxA==";

        /// <summary>
        /// Keys and values alternate, so the count must be even. Each pair becomes an add element
        /// under location/appSettings.
        /// </summary>
        static string Config(params string[] keysAndValues)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <location>\n    <appSettings>\n";
            for (int i = 0; i < keysAndValues.Length; i += 2)
                xml += "      <add key=\"" + keysAndValues[i] + "\" value=\"" + keysAndValues[i + 1] + "\" />\n";
            return xml + "    </appSettings>\n  </location>\n</configuration>\n";
        }

        static string ExampleIn(string dir)
        {
            // The library is copied next to the program so that both run from the same temp folder
            // as the config written there.
            foreach (string f in new[] { "ConfigExample.exe", "ConfigarationFile.dll" })
                File.Copy(MonoRun.Bin(f), Path.Combine(dir, f));
            return Path.Combine(dir, "ConfigExample.exe");
        }

        [Fact]
        public void SecurityRoundTripsAndEscapesPlus()
        {
            string secret = "Data Source=127.0.0.1;Initial Catalog=PhoenixSQL;User ID=phoenix;pwd=p+w";
            string cipher = TimeService.Security.Encrypt(secret);
            Assert.DoesNotContain("+", cipher);
            Assert.Equal(secret, TimeService.Security.Decrypt(cipher));
        }

        [Fact]
        public void TrialSettingsAreReadAndTheDateIsWritten()
        {
            string dir = MonoRun.TempDir();
            string exe = ExampleIn(dir);
            // The setting names are stored encrypted, and the output shows them decrypted with
            // their values, for example Time=30.
            File.WriteAllText(exe + ".config", Config(DateKey, "", TimeService.Security.Encrypt("Time"), "30",
                TimeService.Security.Encrypt("TrailDays"), "45"));

            string output = MonoRun.Run(exe, dir, MonoRun.Registry(null), null, "update", "12/14/2026");

            Assert.Contains("Time=30", output);
            Assert.Contains("TrailDays=45", output);
            string stored = System.Xml.Linq.XDocument.Load(exe + ".config").Root.Element("location").Element("appSettings")
                .Element("add").Attribute("value").Value;
            Assert.Equal("12/14/2026", TimeService.Security.Decrypt(stored));
        }

        [Fact]
        public void ConnectionStringIsBuiltFromTheRegisteredApplicationConfig()
        {
            string dir = MonoRun.TempDir();
            string exe = ExampleIn(dir);
            File.WriteAllText(exe + ".config", Config(TimeService.Security.Encrypt("TrailDays"), "45"));
            string app = MonoRun.TempDir();
            File.WriteAllText(Path.Combine(app, "PhoenixSQL.exe.config"), Config(
                "ConnectionString", TimeService.Security.Encrypt("Data Source=a;Initial Catalog=b;User ID=c;Password=d"),
                "DatabaseServer", "127.0.0.1,14330", "DatabaseName", "PhoenixSQL", "UserId", "phoenix", "Password", "pw"));

            string output = MonoRun.Run(exe, dir, MonoRun.Registry(app));

            // The expected string is built from DatabaseServer, DatabaseName, UserId and Password,
            // with pwd=pw and a 60-second timeout. The values a, b, c and d in the encrypted
            // ConnectionString entry do not appear in it.
            Assert.Contains("ConnectionString=Data Source=127.0.0.1,14330;Initial Catalog=PhoenixSQL;User ID=phoenix;pwd=pw;Connect Timeout=60", output);
        }
    }
}
