/*
 * Shows a read-only, auto-scrolling text view of one site's status and keeps it current from a
 * background polling thread. The constructor builds a header and a text box, then starts the
 * poller. Once a second, the poller copies the site's entry from ServiceEngine.Server.dictFscDatas
 * onto the UI thread. It also drains ServiceEngine.Log.sLiveData and counts consecutive empty
 * reads. The loop ends when the window closes, or after about a minute of idle reads, when it
 * shows a message.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.Windows.Threading;
namespace WPFWindowCreation
{
    public class WPFWindow : System.Windows.Window
    {
        System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
        System.Windows.Controls.StackPanel stackpanel = new System.Windows.Controls.StackPanel();
        System.Windows.Controls.Canvas lblcanvas = new System.Windows.Controls.Canvas();
        System.Windows.Controls.TextBox txtBox = new System.Windows.Controls.TextBox();
        System.Windows.Controls.TextBlock tbTextBlock = new System.Windows.Controls.TextBlock();

        public WPFWindow(string sSelectedSiteId)
        {
            
            
            lblcanvas.Width = 300;
            lblcanvas.Height = 50;

            tbTextBlock.Background = Brushes.Black;
            tbTextBlock.Foreground = Brushes.White;
            tbTextBlock.TextWrapping = TextWrapping.Wrap;
            tbTextBlock.Margin = new Thickness(10);
            
            // The header names the site this window was opened for, in bold italic.
            tbTextBlock.Inlines.Add(new Bold(new Italic(new Run("Site " + sSelectedSiteId + " Process  "))));
            // The poller uses this as the key into dictFscDatas.
            sSiteId = sSelectedSiteId;
            Name = "frmName";

          

            this.Width = 700;
            this.Height = 440;
            stackpanel.Width = this.Width;
            stackpanel.Height = this.Height;


            txtBox.AcceptsReturn = true;
            txtBox.TextWrapping = System.Windows.TextWrapping.Wrap;
            txtBox.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            txtBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            txtBox.TextChanged += new TextChangedEventHandler(txtBox_TextChanged);
            txtBox.Foreground = System.Windows.Media.Brushes.Blue;
            txtBox.BorderBrush = System.Windows.Media.Brushes.Brown;
            txtBox.Background = System.Windows.Media.Brushes.Cornsilk;
            txtBox.Focusable = true;
            txtBox.ForceCursor = false;
            // Read-only because the poller overwrites the whole text on every tick, so any edits
            // would be lost.
            txtBox.IsReadOnly = true;
            txtBox.IsEnabled = true;
            txtBox.FontWeight = FontWeights.Bold;
            txtBox.BorderThickness = new System.Windows.Thickness(0, 0, 0, 0);
            txtBox.FontFamily = new System.Windows.Media.FontFamily("Simplified Arabic Fixed");
            txtBox.MaxLines = 999999999;
            txtBox.MaxLength = 999999999;
            txtBox.Height = 350;
            txtBox.Width = 650;


            stackpanel.Children.Add(tbTextBlock);
            stackpanel.Children.Add(txtBox);

            Content = stackpanel;

            // A background thread does not keep the process alive, so closing the application is
            // not blocked by this loop.
            Thread th = new Thread(GetFscCommunicationStatus);
            th.IsBackground = true;
            th.Start();
        }
        int iCount = 0;
        /// <summary>
        /// Written by the UI thread in OnClosed and read by the poller on each pass, so the loop
        /// stops within about one second of the window closing.
        /// </summary>
        volatile bool bClosed = false;
        string sTemp = string.Empty;

        string sSiteId = string.Empty;
        protected override void OnClosed(EventArgs e)
        {
            bClosed = true;
            base.OnClosed(e);
        }
       
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Brings the first FSCCommunicationStatus window to the front whenever this window is
            // activated. Setting Topmost on and then off raises it without pinning it above other
            // windows.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(PhoenixSQL.FSCCommunicationStatus))
                {
                    window.Activate();
                    window.Topmost = true;
                    window.Topmost = false;
                    window.Focus();

                    break;
                }
            }
            Topmost = false;
        }
        protected override void OnDeactivated(EventArgs e)
        {
        }
        /// <summary>
        /// Runs after each text replacement by the poller, moving the caret to the end and
        /// scrolling so the newest output stays visible.
        /// </summary>
        private void txtBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtBox.SelectionStart = txtBox.Text.Length;
            txtBox.Focus();
            txtBox.ScrollToEnd();
        }
        private void GetFscCommunicationStatus()
        {
            try
            {
                while (!bClosed)
                {
                    // Invoke is synchronous and runs on the UI thread, which is the only thread
                    // allowed to touch txtBox.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate()
                    {
                        if (ServiceEngine.Server.dictFscDatas.ContainsKey(sSiteId))
                        {
                            txtBox.Text = ServiceEngine.Server.dictFscDatas[sSiteId].ToString();
                        }
                    });
                    // Reading and then blanking the shared string takes whatever log output has
                    // built up since the last pass.
                    sTemp = ServiceEngine.Log.sLiveData;
                    ServiceEngine.Log.sLiveData = "";

                    if (sTemp.Contains("=== STOP COMMDETAIL LOG ==="))
                    {
                        iCount = 0;
                    }
                    // While the site has no entry, iCount is reset here and then rises to at most
                    // 1, so the idle message never fires.
                    if (!ServiceEngine.Server.dictFscDatas.ContainsKey(sSiteId))
                    {
                        iCount = 0;
                    }
                    if (sTemp == string.Empty)
                    {
                        iCount++;
                    }
                    else
                    {
                        iCount = 0;
                    }
                    // With one pass per second, 61 empty reads in a row (about 61 seconds) end the
                    // loop. After that the text box no longer updates.
                    if (iCount > 60)
                    {
                        iCount = 0;
                        MessageBox.Show("Site " + sSiteId + " Process Idel close this window and open again.");
                        break;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }
    }
}
