using System.Windows.Controls;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Account Info: the accounts, searched by account ID, name or address, and the account form
    /// (accountDetailsViewModel).
    /// </summary>
    public partial class AccountsinfoPage : UserControl
    {
        public AccountsinfoPage()
        {
            InitializeComponent();
            accountDetailsViewModel vModel = new accountDetailsViewModel();
            vModel.Focus = new accountDetailsViewModel.dlgFocus(this.AccountFocus);
            this.DataContext = vModel;
        }

        private bool AccountFocus()
        {
            return txtAcctID.IsEnabled ? txtAcctID.Focus() : txtAcctName.Focus();
        }
    }
}
