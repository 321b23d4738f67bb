/*
 * Installs the program as a Windows service named "ServiceEngine" that runs under the LocalSystem
 * account and starts automatically with the system. Setup utilities find this installer through
 * RunInstaller(true). After installation a handler starts the service at once, and after uninstall
 * a message box asks for a restart.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Windows.Forms;

namespace MyWindowsService
{
    [RunInstaller(true)]
    public class MyWindowsServiceInstaller : Installer
    {
        public MyWindowsServiceInstaller()
        {
            ServiceProcessInstaller process = new ServiceProcessInstaller();
            ServiceInstaller serviceAdmin = new ServiceInstaller();

            //set the privileges
            process.Account = ServiceAccount.LocalSystem;

            serviceAdmin.DisplayName = "ServiceEngine";
            serviceAdmin.StartType = ServiceStartMode.Automatic;

            serviceAdmin.ServiceName = "ServiceEngine";
            serviceAdmin.Description = "This service estblishes the communication with Site Controllers and Tank gauges";
            this.Installers.Add(process);
            this.Installers.Add(serviceAdmin);

            AfterInstall += new InstallEventHandler(ServiceInstaller_AfterInstall);
            AfterUninstall += new InstallEventHandler(MyWindowsServiceInstaller_AfterUninstall);
        }

        private void ServiceInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // The name must equal the ServiceName set in the constructor, or Start finds no such
            // service and throws.
            ServiceController sc = new ServiceController("ServiceEngine");
            sc.Start();
        }

        private void MyWindowsServiceInstaller_AfterUninstall(object sender, InstallEventArgs e)
        {
            MessageBox.Show("Please restart the system to remove the Service Engine completely", "PhoenixSQL");
        }
    }
}
