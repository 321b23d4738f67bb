using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using PhoenixNextGen.CommonServices;
using PhoenixSQL;

namespace SqlMigration
{
    /// <summary>
    /// The migration step of the P4W migration wizard. Migrate runs ReadMDBFile.exe (beside this
    /// program) on the P4W database chosen in SelectP4wAccessDBFrm with the argument
    /// "location;catalog;server;user;password", the database being the one of this program's
    /// ConnectionString setting. Its exit code 1 means every table was copied; the close step
    /// follows. Any other code is a failed migration.
    /// </summary>
    public partial class MigrateP4wDB : Window
    {
        private readonly BackgroundWorker worker = new BackgroundWorker();

        public MigrateP4wDB()
        {
            InitializeComponent();
            this.Owner = MainPage.main;
            lblDatabase.Text = "P4W database: " + SelectP4wAccessDBFrm.sP4wDBPath;
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        /// <summary>
        /// The argument ReadMDBFile takes for a copy of sMdbPath into the database of the
        /// connection string.
        /// </summary>
        public static string MigrationArguments(string sMdbPath, string sConnectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sConnectionString);
            return sMdbPath + ";" + builder.InitialCatalog + ";" + builder.DataSource + ";" + builder.UserID + ";" + builder.Password;
        }

        private void btnMigrate_Click(object sender, RoutedEventArgs e)
        {
            btnMigrate.IsEnabled = false;
            btnBack.IsEnabled = false;
            pbMigration.IsIndeterminate = true;
            lblStatus.Text = "Copying the P4W database. Please wait...";
            string sConnectionString = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
            worker.RunWorkerAsync(MigrationArguments(SelectP4wAccessDBFrm.sP4wDBPath, sConnectionString));
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string sTool = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ReadMDBFile.exe");
            using (Process process = Process.Start(new ProcessStartInfo(sTool, "\"" + (string)e.Argument + "\"") { UseShellExecute = false }))
            {
                process.WaitForExit();
                e.Result = process.ExitCode;
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pbMigration.IsIndeterminate = false;
            if (e.Error == null && (int)e.Result == 1)
            {
                pbMigration.Value = pbMigration.Maximum;
                lblStatus.Text = "The P4W database has been migrated.";
                new PGClose().Show();
                this.Hide();
            }
            else
            {
                if (e.Error != null)
                {
                    ExceptionLogging.SaveExceptionToLogXML(e.Error, "MigrateP4wDB", "Worker_DoWork", 8);
                }
                lblStatus.Text = "The migration failed; no P4W data has been copied completely.";
                btnMigrate.IsEnabled = true;
                btnBack.IsEnabled = true;
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            new SelectP4wAccessDBFrm().Show();
            this.Hide();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(PhoenixSQL.Properties.Resources.MigClose, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Leaving the wizard here resets its shared state as the other steps do.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            PGLicenseAgreement.bchkAcceptLicense = false;
            SelectP4wAccessDBFrm.sMsAccessFileLcation = "";
        }
    }
}
