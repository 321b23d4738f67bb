using System;
using System.Globalization;
using ConfigarationFile;

namespace PhoenixSQL.Data
{
    /// <summary>
    /// The demo period of a copy that is not activated: it starts at the date under the key "Time"
    /// and lasts the number of days under the key "TrailDays" of this program's config, both read
    /// through ConfigarationFile.ConfigFile and encrypted, like their keys, with TimeService.Security.
    /// </summary>
    internal static class DemoTime
    {
        /// <summary>
        /// Sets Publicvalues.Demotime and TimeRemaining and tells whether the demo is over. A demo
        /// period that cannot be read counts as over.
        /// </summary>
        internal static bool IsOver()
        {
            string sStartTime;
            string sTrailDays;
            try
            {
                sStartTime = TimeService.Security.Decrypt(ConfigFile.GetTime());
                sTrailDays = TimeService.Security.Decrypt(ConfigFile.GetTrailDays());
            }
            catch (Exception)
            {
                sStartTime = String.Empty;
                sTrailDays = String.Empty;
            }
            return IsOver(sStartTime, sTrailDays, DateTime.Now);
        }

        /// <summary>
        /// The time left is given in days while a day or more is left, then in hours, then in
        /// minutes. A start date that cannot be read, lies after dtNow, or a trial length that is
        /// not a whole number leaves no time: the demo is over.
        /// </summary>
        internal static bool IsOver(string sStartTime, string sTrailDays, DateTime dtNow)
        {
            DateTime dtStart;
            int iTrailDays;
            TimeSpan tsLeft = TimeSpan.Zero;
            if (DateTime.TryParse(sStartTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtStart)
                && Int32.TryParse(sTrailDays, out iTrailDays) && dtStart <= dtNow)
            {
                tsLeft = dtStart.AddDays(iTrailDays) - dtNow;
            }
            if (tsLeft.TotalDays >= 1)
            {
                Publicvalues.Demotime = "days";
                Publicvalues.TimeRemaining = ((int)tsLeft.TotalDays).ToString();
            }
            else if (tsLeft.TotalHours >= 1)
            {
                Publicvalues.Demotime = "hours";
                Publicvalues.TimeRemaining = ((int)tsLeft.TotalHours).ToString();
            }
            else
            {
                Publicvalues.Demotime = "mins";
                Publicvalues.TimeRemaining = Math.Max(0, (int)tsLeft.TotalMinutes).ToString();
            }
            return tsLeft <= TimeSpan.Zero;
        }
    }
}
