using System;
using System.Data;
using System.Windows;
using System.Windows.Threading;
using PhoenixNextGen.PhoenixCore;

namespace PhoenixSQL
{
    /// <summary>
    /// The FSC communication status window that SiteModule opens: whether the service engine runs
    /// and the requests it holds for the sites (polls, card updates, backups, restores, log mails,
    /// terminal sessions, price updates) with their state and the engine's last message.
    /// </summary>
    public partial class FSCCommunicationStatus : Window
    {
        private readonly DispatcherTimer objRefreshTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };

        public FSCCommunicationStatus()
        {
            InitializeComponent();
            Owner = MainPage.main;
            objRefreshTimer.Tick += (sender, e) => RefreshStatus();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshStatus();
            objRefreshTimer.Start();
        }

        private void RefreshStatus()
        {
            try
            {
                DataSet ds = new Site().GetFSCCommunicationStatus();
                bool bRunning = ds.Tables[0].Rows.Count > 0 && Convert.ToBoolean(ds.Tables[0].Rows[0]["EngineStatus"]);
                DataContext = new
                {
                    EngineStatus = "Service engine: " + (bRunning ? "running" : "stopped"),
                    Requests = ds.Tables[1].DefaultView
                };
            }
            catch (Exception ex)
            {
                objRefreshTimer.Stop();
                ExceptionLogging.SaveExceptionToLogXML(ex, "FSCCommunicationStatus", "RefreshStatus()", 8);
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            RefreshStatus();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            objRefreshTimer.Stop();
        }
    }
}
