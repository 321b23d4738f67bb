using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
    /// <summary>
    /// A small window beside the main window that shows the page of a service engine action
    /// (ServiceEngineAction) while it runs; loadPage puts the page into it.
    /// </summary>
    public class ActionWindow : Window
    {
        public ActionWindow()
        {
            Title = "PhoenixSQL Lite";
            Width = 420;
            Height = 240;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (MainPage.main != null && MainPage.main.IsLoaded)
            {
                Owner = MainPage.main;
            }
        }

        public void loadPage(UserControl page)
        {
            Content = page;
        }
    }
}
