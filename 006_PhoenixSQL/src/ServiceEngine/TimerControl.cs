namespace ServiceEngine
{
    /// <summary>
    /// Reports whether a timeout has elapsed. The timer starts disabled, and Expired becomes true
    /// on the first tick.
    /// </summary>
    public class TimerControl
    {
        private System.Timers.Timer lTimer;
        private bool bExpired;

        public TimerControl(long lTimeout)
        {
            lTimer = new System.Timers.Timer(lTimeout);
            lTimer.Enabled = false;
            lTimer.Elapsed += new System.Timers.ElapsedEventHandler(lTimer_Elapsed);
        }
        // kill the timer and destroy resources
       
        ~TimerControl()
        {
            lTimer.Close();
            lTimer.Dispose();
        }

        // Port to makea the timer enable or disable
      
        public bool Enabled
        {
            set { lTimer.Enabled = value; }
        }

        // this routine is called when the timer elapses
       
        private void lTimer_Elapsed(object Source, System.Timers.ElapsedEventArgs e)
        {
            // The flag is raised on a timer thread and nothing here resets it. Once set, Expired
            // stays true for the life of the object, even if the timer is re-enabled.
            bExpired = true;
        }

        // return the status
        public bool Expired
        {
            get
            {
                return bExpired;
            }
        }
        //Port to set the timer speed
            
        public long Interval
        {
            // Timer.Interval throws if the value is zero or negative.
            set { lTimer.Interval = value; }
        }
    }
}
