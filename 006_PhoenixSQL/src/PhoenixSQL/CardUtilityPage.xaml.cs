/*
 * Sets up a card utility control bound to its details view model, and can pass a new service
 * engine action to an action window.
 */
using Phoenix;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for CardUtilityPage.xaml
    /// </summary>
    public partial class CardUtilityPage : UserControl
    {
        ActionWindow actwnd;
       
        public CardUtilityPage()
        {
            InitializeComponent();
            ViewModel.cardUtilDetailsViewModel vmodel = new ViewModel.cardUtilDetailsViewModel();
            
            this.DataContext = vmodel;
        }
        private void poll()
        {
            try
            {
           ServiceEngineAction ser = new ServiceEngineAction();
                int count;
                count = Application.Current.Windows.Count;
                // With fewer than two application windows, a new action window is created and
                // shown before the action is loaded; otherwise the one already held in actwnd
                // receives it.
                if (count < 2)
                {
                    actwnd = new ActionWindow();
                    actwnd.Show();
                }
                actwnd.loadPage(ser);

            }
            catch (Exception) {
                throw;
            }
        }
    }
}
