/*
 * Starts and stops the engine service inside the test process by calling its protected OnStart and
 * OnStop through reflection. It then checks the database for the results, using WaitFor because
 * the engine does its work on its own threads. The tests share the ServiceEngineStatus row with Id
 * 1, which must read 1 after a start and 0 after a stop. Each test stops the service itself.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using PhoenixNextGen.CommonServices;
using TimerService;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The "ServiceEngine" service (TimerService.PhoenixService) against the database of
    /// stubs/SqlServer/db.sh, started and stopped the way Program.RunInteractive does it.
    /// </summary>
    public class ServiceTests
    {
        static readonly string sConnectionString = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);

        /// <summary>
        /// Opens a new connection for each call. Returns the first column of the first row, or null
        /// when the statement returns no rows.
        /// </summary>
        static object Scalar(string sSql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(sConnectionString))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sSql, con);
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// OnStart and OnStop are protected, so they are looked up as non-public instance methods
        /// on ServiceBase. Invoking that MethodInfo runs PhoenixService's override.
        /// </summary>
        static void Call(ServiceBase service, string sMethod, params object[] args)
        {
            typeof(ServiceBase).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        static bool WaitFor(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed > TimeSpan.FromSeconds(30))
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        static int EngineStatus()
        {
            // If no row has Id 1, the result is null, and Convert.ToInt32 turns it into 0.
            return Convert.ToInt32(Scalar("SELECT EngineStatus FROM ServiceEngineStatus WHERE Id = 1"));
        }

        /// <summary>A port on this machine where nothing listens (the engine takes ports up to 32767).</summary>
        static int ClosedPort()
        {
            for (int iPort = 29000; ; iPort++)
            {
                try
                {
                    TcpListener listener = new TcpListener(IPAddress.Loopback, iPort);
                    // Start succeeds only on a free port, and Stop releases it straight away, so
                    // nothing listens on the returned port. A SocketException means the port is
                    // taken, so the loop tries the next one.
                    listener.Start();
                    listener.Stop();
                    return iPort;
                }
                catch (SocketException)
                {
                }
            }
        }

        [Fact]
        public void StartsReportsItsStatusAndDispatchesAPendingPollOnce()
        {
            SqlParameter site = new SqlParameter("@SiteId", "951");
            // EngineStatus is set to 0 first, so a later reading of 1 shows that this start set
            // it.
            Scalar("DELETE FROM PollingRequest WHERE SiteId = @SiteId; DELETE FROM PollLogStatus WHERE SiteId = @SiteId; " +
                   "DELETE FROM SiteConnectInfo WHERE SiteId = @SiteId; DELETE FROM Site WHERE SiteId = @SiteId; " +
                   "INSERT INTO Site (SiteId, Name) VALUES (@SiteId, 'Engine test'); " +
                   "INSERT INTO SiteConnectInfo (SiteId, Baud, Parity, Length, StopBits, InactiveTimeout, defaultConn, ipaddress) " +
                   "VALUES (@SiteId, '9600', 'N', '8', '1', '5', 'TCPIP', @Address); " +
                   "UPDATE ServiceEngineStatus SET EngineStatus = 0 WHERE Id = 1; " +
                   "INSERT INTO PollingRequest (SiteId, UserId) VALUES (@SiteId, 'sysadmin')",
                   site, new SqlParameter("@Address", "127.0.0.1/" + ClosedPort()));

            PhoenixService service = new PhoenixService();
            // The string array is wrapped in an object array so that OnStart receives it as its
            // single argument. Passed on its own, the array would be taken as the whole argument
            // list, which is empty.
            Call(service, "OnStart", new object[] { new string[0] });
            try
            {
                Assert.True(WaitFor(() => EngineStatus() == 1));
                // Nothing answers at the site, so the poll fails and says so.
                Assert.True(WaitFor(() => "Failed".Equals(Scalar("SELECT Status FROM PollingRequest WHERE SiteId = '951'"))));
                // If the same request were dispatched again, a second failed row would appear
                // during this pause, and the count of 1 would fail.
                Thread.Sleep(3000);
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PollLogStatus WHERE SiteId = '951' AND Process = 'Polling' AND IsSuccess = 0")));
            }
            finally
            {
                // Stopping in finally keeps a failed assertion from leaving the engine running for
                // the next test.
                Call(service, "OnStop");
            }
        }

        [Fact]
        public void StopsAndResetsItsStatus()
        {
            PhoenixService service = new PhoenixService();
            Call(service, "OnStart", new object[] { new string[0] });
            Assert.True(WaitFor(() => EngineStatus() == 1));
            Call(service, "OnStop");
            Assert.Equal(0, EngineStatus());
            // No pass runs after the stop.
            Thread.Sleep(2500);
            // The pause gives any pass still scheduled time to run; the status must stay 0
            // afterwards.
            Assert.Equal(0, EngineStatus());
        }
    }
}
