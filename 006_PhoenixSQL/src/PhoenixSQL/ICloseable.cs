using System;

namespace PhoenixSQL
{
    /// <summary>
    /// A view model that can ask its window to close: the window closes itself when RequestClose
    /// is raised.
    /// </summary>
    public interface ICloseable
    {
        event EventHandler<EventArgs> RequestClose;
    }
}
