using System;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;

namespace Phoenix
{
    /// <summary>
    /// The page an ActionWindow shows for an action of the service engine: whether the Windows
    /// service "ServiceEngine", which carries out the requests the screens file, is running.
    /// </summary>
    public class ServiceEngineAction : UserControl
    {
        public ServiceEngineAction()
        {
            TextBlock txtStatus = new TextBlock() { Margin = new Thickness(12), TextWrapping = TextWrapping.Wrap };
            try
            {
                using (ServiceController service = new ServiceController("ServiceEngine"))
                {
                    txtStatus.Text = "Service engine: " + service.Status.ToString();
                }
            }
            catch (Exception ex)
            {
                txtStatus.Text = "Service engine: not installed (" + ex.Message + ")";
            }
            Content = txtStatus;
        }
    }
}
