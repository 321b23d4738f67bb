/*
 * Delete transactions control: a new detail view model becomes its data context, so the bindings
 * declared in its markup resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents.DocumentStructures;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for DeleteTransactions.xaml
    /// </summary>
    public partial class DeleteTransactions : UserControl
    {
        #region "Constructor"

        public DeleteTransactions()
        {
            InitializeComponent();
            ViewModel.DeleteTransactionsDetailViewModel vmodel = new ViewModel.DeleteTransactionsDetailViewModel();
            this.DataContext = vmodel;

        }
        #endregion
    }
}
