/*
 * Checks that CommonClass writes status, send and receive messages to a per-site text file under
 * the LogFile setting, in a folder named after today's date. The first test sends two messages and
 * checks for four lines. The second test holds the file open exclusively, so one write fails with
 * an IOException, and then checks that a later write on the same object still lands once the file
 * is free.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ServiceEngine;
using Xunit;

namespace Engine.Tests
{
    /// <summary>The per-site communication log: &lt;LogFile&gt;/&lt;yyyyMMdd&gt;/&lt;site&gt;.txt.</summary>
    public class LogTests
    {
        [Fact]
        public void SendReceiveAndStatusLinesLandInTheSitesFileOfTheDay()
        {
            // The file from an earlier run is deleted so the count of four below sees only this
            // test's lines.
            string sFile = Path.Combine(ConfigurationManager.AppSettings["LogFile"], DateTime.Now.ToString("yyyyMMdd"), "952.txt");
            if (File.Exists(sFile))
                File.Delete(sFile);

            CommonClass objClsCommon = new CommonClass();
            // FormatStatusMessage takes no site argument, so SiteID must be set before it is
            // called.
            objClsCommon.SiteID = "952";
            objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
            objClsCommon.FormatSendMessage("952", "SHOW TRANS CF\r\n");
            objClsCommon.FormatRecvMessage("952", "SHOW TRANS CF\r\nbcdfghi/42\r\n");

            string[] lines = File.ReadAllLines(sFile);
            // Two calls give four lines because the received text's two CRLF-ended lines are
            // logged separately, each with its CR and LF written as (13)(10).
            Assert.Equal(4, lines.Length);
            Assert.EndsWith("STAT: === START COMMDETAIL LOG ===", lines[0]);
            Assert.EndsWith("SEND: SHOW TRANS CF(13)(10)", lines[1]);
            Assert.EndsWith("RECV: SHOW TRANS CF(13)(10)", lines[2]);
            Assert.EndsWith("RECV: bcdfghi/42(13)(10)", lines[3]);
        }

        [Fact]
        public void ALineForAFileThatStaysLockedFailsAndLaterLinesStillLand()
        {
            string sFile = Path.Combine(ConfigurationManager.AppSettings["LogFile"], DateTime.Now.ToString("yyyyMMdd"), "953.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            CommonClass objClsCommon = new CommonClass();
            objClsCommon.SiteID = "953";
            // FileShare.None makes every other open of the file fail until this using block
            // disposes the stream.
            using (new FileStream(sFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                // The write runs on another task with a 60-second bound, so a writer that waits on
                // the lock fails the Wait assert instead of hanging the test.
                Task<Exception> write = Task.Run(() => Record.Exception(() => objClsCommon.FormatStatusMessage("while locked")));
                Assert.True(write.Wait(TimeSpan.FromSeconds(60)));
                Assert.IsAssignableFrom<IOException>(write.Result);
            }
            objClsCommon.FormatStatusMessage("once free");
            // FileMode.Create left the file empty, so Single also proves the failed write added
            // nothing.
            Assert.EndsWith("STAT: once free", File.ReadAllLines(sFile).Single());
        }
    }
}
