using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for migrationPage.xaml
    /// </summary>
    public partial class migrationPage : UserControl
    {
        /// <summary>
        /// Only the constructor starts this worker. Calling RunWorkerAsync again while it is busy
        /// would throw.
        /// </summary>
        BackgroundWorker WorkerThread = new BackgroundWorker();
        public migrationPage()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
           
        }

        private void InitializeBackgroundWorker()
        {

            try
            {
                // Must be true before DoWork calls ReportProgress, or ReportProgress throws
                // InvalidOperationException. All handlers are attached before RunWorkerAsync, so
                // no event is missed.
                WorkerThread.WorkerReportsProgress = true;
                WorkerThread.DoWork += new DoWorkEventHandler(WorkerThread_DoWork);
                WorkerThread.ProgressChanged += new ProgressChangedEventHandler(WorkerThread_ProgressChanged);
                WorkerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerThread_RunWorkerCompleted);

                // Call the background worker thread to show the doWork progress
                WorkerThread.RunWorkerAsync();
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "migrationPage", "InitializeBackgroundWorker()", 8);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Fills the progress bar once the worker thread has completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                 // The bar is filled even when DoWork caught an exception, because that catch
                 // leaves e.Error null.
                 PBar.Value = PBar.Maximum;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "migrationPage", "WorkerThread_RunWorkerCompleted()", 8);
                MessageBox.Show(ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Called on the main thread each time the worker thread reports progress.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Runs on the thread that called RunWorkerAsync, here the UI thread running the
                // constructor, so PBar can be set directly.
                PBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "migrationPage", "WorkerThread_ProgressChanged()", 8);
                MessageBox.Show(ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Error);
            }
           
     
            
        }

        /// <summary>
        /// Runs on the worker thread and reports progress step by step.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reports 0 through 99 at 50 ms each, about 5 s in all. With the default Maximum
                // of 100 the bar stops one step short, and the completed handler fills it.
                for (int i = 0; i < 100; i++)
                {
                    //Sleep so we can see progress bar update

                    Thread.Sleep(50);

                    //Report back how much work done
                    WorkerThread.ReportProgress(i);

                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "migrationPage", "WorkerThread_DoWork()", 8);
                MessageBox.Show(ex.Message, Properties.Resources.ConfPhoenixSQLLite , MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


    }
}
