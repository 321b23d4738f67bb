/*
 * Runs RegistryHandler.exe and then RemovePSQLLite.exe as Mono child processes through MonoRun,
 * each with a registry folder of its own and temp working folders, and then checks the files and
 * folders they leave. The first test builds an install tree and puts the two helper files under
 * the working folder. It checks that the handler copies them to the root and records the install
 * path, and that removal then deletes the recorded folder. The second test checks that without the
 * registry key nothing is deleted.
 */
using System.IO;
using Xunit;

namespace Installers.Tests
{
    /// <summary>010 RegistryHandler records the install path and copies the helpers; 002 RemovePSQLLite removes it.</summary>
    public class InstallPathTests
    {
        [Fact]
        public void RegistryHandlerCopiesHelpersAndRemoveDeletesTheRecordedFolder()
        {
            string root = MonoRun.TempDir();
            // The registry Path value points at this innermost folder, three levels below root,
            // and every expected result is derived from root.
            string app = Path.Combine(root, "SYVELOR Fuel Management Systems", "PhoenixSQL Lite", "PhoenixSQLLiteApplication");
            Directory.CreateDirectory(app);
            string work = MonoRun.TempDir();
            Directory.CreateDirectory(Path.Combine(work, "ServiceHandler"));
            Directory.CreateDirectory(Path.Combine(work, "RemoveHandler"));
            File.WriteAllText(Path.Combine(work, "ServiceHandler", "ServiceHandler.txt"), "s");
            File.WriteAllText(Path.Combine(work, "RemoveHandler", "RemovePSQLLite.txt"), "r");
            string reg = MonoRun.Registry(app);

            // The working folder is the one that holds the ServiceHandler and RemoveHandler
            // subfolders set up above.
            MonoRun.Run("RegistryHandler.exe", work, reg);

            Assert.Equal("s", File.ReadAllText(Path.Combine(root, "ServiceHandler.txt")));
            Assert.Equal("r", File.ReadAllText(Path.Combine(root, "RemovePSQLLite.txt")));
            string recorded = File.ReadAllText(Path.Combine(root, "PhoenixSQLLitePath.txt"));
            // The recorded value is the registry path with its last segment dropped and a slash
            // added: root/A/B/C becomes root/A/B/.
            Assert.Equal(Path.Combine(root, "SYVELOR Fuel Management Systems", "PhoenixSQL Lite") + "/", recorded);

            MonoRun.Run("RemovePSQLLite.exe", work, reg);

            // The check uses the string the handler wrote, so it follows whatever folder was
            // recorded.
            Assert.False(Directory.Exists(recorded));
            // The path file sits in root, outside the deleted folder, and survives removal.
            Assert.True(File.Exists(Path.Combine(root, "PhoenixSQLLitePath.txt")));
        }

        [Fact]
        public void RemoveWithoutTheKeyDeletesNothing()
        {
            string root = MonoRun.TempDir();
            string product = Path.Combine(root, "SYVELOR Fuel Management Systems", "PhoenixSQL Lite");
            Directory.CreateDirectory(product);
            File.WriteAllText(Path.Combine(root, "PhoenixSQLLitePath.txt"), product);

            // Registry(null) yields an empty registry folder, so the key is missing even though
            // the path file names an existing folder.
            MonoRun.Run("RemovePSQLLite.exe", root, MonoRun.Registry(null));

            Assert.True(Directory.Exists(product));
        }
    }
}
