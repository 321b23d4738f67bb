using System;

namespace PhoenixSQL.BussinessLayer.Exceptions
{
    /// <summary>
    /// An error of the application's business rules (ReAssignAccounts names it through an alias).
    /// </summary>
    public class ClsException : Exception
    {
        public ClsException(string message) : base(message)
        {
        }
    }
}

// Namespaces that screens of the Accounts and Cards module import without using a type of them
// (ReAssignAccounts.xaml.cs, carddefaults.xaml.cs).
namespace PhoenixSQL.Constants
{
}

namespace PhoenixSQL.ConnectionClass
{
}
