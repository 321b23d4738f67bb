using System.Windows.Controls;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Deleted Accounts: the accounts deleted on Account Info, and their restore
    /// (accountDetailsViewModel).
    /// </summary>
    public partial class AccountRestoreinfoPage : UserControl
    {
        public AccountRestoreinfoPage()
        {
            InitializeComponent();
            accountDetailsViewModel vModel = new accountDetailsViewModel();
            vModel.LoadDeletedAccounts();
            this.DataContext = vModel;
        }
    }
}
