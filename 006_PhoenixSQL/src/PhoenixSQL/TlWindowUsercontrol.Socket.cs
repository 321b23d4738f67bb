using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Threading;

namespace PhoenixSQL
{
    public partial class TlWindowUsercontrol
    {
        /// <summary>
        /// The state of one receive on the terminal's TCP/IP connection to the site controller:
        /// the socket and the buffer the bytes arrive in (the engine's connections use the same).
        /// </summary>
        public class SocketPacket
        {
            public Socket thisSocket;
            /// <summary>
            /// Each receive reads at most 1024 bytes.
            /// </summary>
            public byte[] dataBuffer = new byte[1024];
        }
    }

    /// <summary>
    /// Lets the terminal window's replay thread show each line as it is added: Refresh waits until
    /// the window's dispatcher has rendered.
    /// </summary>
    internal static class UIElementRefresh
    {
        private static readonly Action EmptyDelegate = delegate { };

        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }
    }
}
