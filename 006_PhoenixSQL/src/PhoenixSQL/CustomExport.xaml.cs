/*
 * Custom export window: the remove button gets its caption from code, and the window binds itself
 * to a custom export view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for CustomExport.xaml
    /// </summary>
    
    public partial class CustomExport : Window
    {
       
        public CustomExport()
        {
            InitializeComponent();
            btnRemove.Content = "<";
            
            Model.PageNamesModel model = new Model.PageNamesModel();
            ViewModel.CustomExportViewModel vmodel = new ViewModel.CustomExportViewModel();
            this.DataContext = vmodel;
        }
      
        

    }
}
