using System;
using System.Windows.Input;

namespace PhoenixSQL.Commands
{
    /// <summary>
    /// The command the view models expose to the views: it runs the method it was built with and
    /// can always execute. The command parameter is not used.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action executeMethod;

        public DelegateCommand(Action executeMethod)
        {
            this.executeMethod = executeMethod;
        }

        // CanExecute never changes, so the event is never raised.
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            executeMethod();
        }
    }
}
