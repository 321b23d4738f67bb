using System;

namespace ConfigarationFile.Example
{
    /// <summary>
    /// Example of the ConfigarationFile library: the trial settings kept in this program's own
    /// ConfigExample.exe.config, and the desktop application's connection string built from the
    /// registered install path. "encrypt TEXT" prints TEXT encrypted, for writing such a config;
    /// "update DATE" stores DATE through UpdateDate before the settings are read.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "encrypt")
            {
                Console.WriteLine(TimeService.Security.Encrypt(args[1]));
                return;
            }
            if (args.Length == 2 && args[0] == "update")
                ConfigFile.UpdateDate(args[1]);
            Console.WriteLine("Time=" + ConfigFile.GetTime());
            Console.WriteLine("TrailDays=" + ConfigFile.GetTrailDays());
            Console.WriteLine("ConnectionString=" + PhoenixWeb_Config.FetchPhoenixWebConfig.GetPhoenixSqlConnectionString());
        }
    }
}
