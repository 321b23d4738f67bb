using System.Windows;
using PhoenixNextGen.CommonServices;
using PhoenixSQL.Data;

namespace PhoenixSQL
{
    /// <summary>
    /// The start of PhoenixSQL Lite. A copy whose licence is not activated runs as a demo; once its
    /// demo time is over only the licence activation window opens, and closing it ends the program.
    /// Otherwise the main window opens.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Publicvalues.IsLicenseActivated = CommonBL.sLicenseType != "Demo";
            if (!Publicvalues.IsLicenseActivated && DemoTime.IsOver())
            {
                new ActivateSerialNumber().Show();
            }
            else
            {
                new MainPage().Show();
            }
        }
    }
}
