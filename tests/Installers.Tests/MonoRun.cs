/*
 * Helpers for the installer tests: they locate built programs beside the test assembly, find the
 * repository root, create unique temp folders and lay out a Mono file-backed registry. They then
 * run a program under mono with redirected streams. The folder returned by Registry is what
 * callers pass as Run's registry argument, so it becomes MONO_REGISTRY_PATH for that child only.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Installers.Tests
{
    /// <summary>Runs one of the suite's programs under Mono as its README start command does.</summary>
    static class MonoRun
    {
        /// <summary>
        /// Bare program names resolve to the test assembly's base directory.
        /// </summary>
        public static string Bin(string exe) => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, exe);

        public static string RepoRoot()
        {
            var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
            // This walks upward until a folder holds the solution file. If no ancestor has it,
            // Parent eventually returns null and the loop throws.
            while (!File.Exists(Path.Combine(dir.FullName, "PhoenixSQLLite.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }

        public static string TempDir()
        {
            // A random file name gives each call its own folder. Nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "phx-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes the App Paths key "PhoenixSQL Lite" (value Path) into a Mono registry of the run's own.</summary>
        public static string Registry(string path)
        {
            string reg = TempDir();
            // With null, the registry folder stays empty, so the program finds no App Paths key.
            if (path != null)
            {
                // The lowercase segments follow the layout that Mono's file-backed registry uses
                // under MONO_REGISTRY_PATH.
                string key = Path.Combine(reg, "LocalMachine", "software", "microsoft", "windows", "currentversion", "app paths", "phoenixsql lite");
                Directory.CreateDirectory(key);
                File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"Path\" type=\"string\">" + path + "</value></values>");
            }
            return reg;
        }

        public static string Run(string exe, string workDir, string registry, IDictionary<string, string> env = null, params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + (Path.IsPathRooted(exe) ? exe : Bin(exe)) + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
            };
            // With all mapping on, Windows-style backslash paths used by the programs are resolved
            // under Mono.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            if (env != null)
                foreach (var kv in env) psi.EnvironmentVariables[kv.Key] = kv.Value;
            using (var p = Process.Start(psi))
            {
                // Closing stdin gives the child end of input at once instead of leaving it waiting
                // on a read.
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                // The result is stdout followed by stderr. The exit code is not checked.
                return output;
            }
        }
    }
}
