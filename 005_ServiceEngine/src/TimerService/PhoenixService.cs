using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;
using ServiceEngine;

namespace TimerService
{
    /// <summary>
    /// The Windows service "ServiceEngine" that MyWindowsServiceInstaller installs. While it runs,
    /// a timer makes one dispatcher pass (MyServer.start) a second; each pass sets the engine's
    /// status, starts the pending requests' threads and, once a minute, the scheduler. On stop the
    /// status is reset, the stop mail is sent and the scheduler's worker threads are ended.
    /// </summary>
    public class PhoenixService : ServiceBase
    {
        private const double dDispatchInterval = 1000;
        private readonly System.Timers.Timer tmrDispatcher = new System.Timers.Timer(dDispatchInterval);
        private readonly object oPassLock = new object();
        private bool bStopping;

        public PhoenixService()
        {
            ServiceName = "ServiceEngine";
            CanStop = true;
            CanShutdown = true;
            // The timer is restarted only when a pass has returned, so passes never overlap.
            tmrDispatcher.AutoReset = false;
            tmrDispatcher.Elapsed += new System.Timers.ElapsedEventHandler(tmrDispatcher_Elapsed);
        }

        protected override void OnStart(string[] args)
        {
            bStopping = false;
            tmrDispatcher.Start();
        }

        private void tmrDispatcher_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (oPassLock)
            {
                if (bStopping)
                    return;
                try
                {
                    new MyServer().start();
                }
                catch (Exception ex)
                {
                    // The status call before the dispatcher's own try (e.g. the database is down);
                    // the next pass tries again.
                    ExceptionLogging.SaveExceptionToLogXML(ex, "PhoenixService", "tmrDispatcher_Elapsed()", ThreadProcess.ServiceEngine);
                }
                finally
                {
                    if (!bStopping)
                        tmrDispatcher.Start();
                }
            }
        }

        protected override void OnStop()
        {
            // Waits for a running pass, so no thread is started after this point.
            lock (oPassLock)
            {
                bStopping = true;
                tmrDispatcher.Stop();
            }
            MyServer.OnControlEvent(MyServer.ConsoleEvent.CTRL_CLOSE_EVENT);
            List<Thread> lstWorkers = new List<Thread>(SchedulerRequests.threadsList.ToArray());
            lstWorkers.AddRange(ATGSchedulerRequests.ATGthreadsList.ToArray());
            foreach (Thread thWorker in lstWorkers)
            {
                if (thWorker.IsAlive)
                    thWorker.Abort();
            }
        }

        protected override void OnShutdown()
        {
            OnStop();
        }
    }
}
