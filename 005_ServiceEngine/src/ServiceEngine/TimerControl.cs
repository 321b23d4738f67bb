/*
 * Polls for a timeout: a System.Timers.Timer is created disabled and sets a flag when it elapses,
 * so callers enable it and then read Expired.
 */
using System.Timers;

namespace ServiceEngine
{
    public class TimerControl
    {
        private System.Timers.Timer lTimer;
        /// <summary>
        /// Written from the timer's thread-pool callback; once true, no member here sets it back to
        /// false.
        /// </summary>
        private bool bExpired;

        public TimerControl(long lTimeout)
        {
            // The Timer constructor rejects a timeout of zero or less.
            lTimer = new System.Timers.Timer(lTimeout);
            lTimer.Enabled = false;
            lTimer.Elapsed += new ElapsedEventHandler(lTimer_Elapsed);
        }

        ~TimerControl()
        {
            lTimer.Close();
            lTimer.Dispose();
        }
        
        public bool Enabled
        {
            set
            {
                lTimer.Enabled = value;
            }
        }


        public bool Expired
        {
            get
            {
                return bExpired;
            }
        }


        public long Interval
        {
            set
            {
                lTimer.Interval = value;
            }
        }

        private void lTimer_Elapsed(object Source, ElapsedEventArgs e)
        {
            bExpired = true;
        }
    }
}
