/*
 * Runs a terminal window that talks to a site's equipment over one of three channels: a TCP
 * socket, a modem dialed on a serial port, or a direct serial COM port, with the choice and
 * settings read per site from SQL tables. Picking a site loads its connection row and sets the
 * default channel's radio button and the pass-through flag; Connect opens that channel and unlocks
 * the text box, and Disconnect closes every channel. The key handlers mirror keystrokes into the
 * shared sEnterdStr buffer, and Return, a lone Space, Ctrl+C or Ctrl+Z send that buffer or a
 * control code through Send, SendModemCommand or SendCOMCommand. Data arrives on background
 * threads (socket callbacks and serial DataReceived events) and is marshalled to the UI
 * dispatcher, which appends it or redraws the box with control codes turned into spaces. Length
 * counters (iIpResposeLen, itxtChatWinLen, mModemOP) compare received text with displayed text, so
 * Backspace stops before it reaches output from the device.
 */
using CrystalDecisions.Shared;
using PhoenixNextGen.CommonServices;
using PhoenixSQL.Properties;
using WPF.Themes;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;

namespace PhoenixSQL
{
    /// <summary>
    /// Interaction logic for TlWindowUsercontrol.xaml
    /// </summary>
    public partial class TlWindowUsercontrol : Window
    {

        #region Property
        /// <summary>
        /// Printable placeholders for control characters. FormatRecvMessage swaps each control
        /// character for its "(n)" form so that received data can be handled as plain text, and
        /// sCrLf is also the line ending that SendCOMCommand appends to commands.
        /// </summary>
        public const string sCrLf = "\r\n";
        public const string sCrAscii = "(13)";
        public const string sLf = "\n";
        public const string sLfAscii = "(10)";
        public const string sCmdCtrlCAscii = "(3)";
        public const string sCtrlAAscii = "(1)";
        public const string sBackSpace = "\b";
        public const string sBackSpaceAscii = "(8)";
        public const string sCr = "\r";
        //Added for PowerCall soft link
        public static string sSTART_STRING = Convert.ToChar(1).ToString();
        /// <summary>
        /// Code 3 as a one-character string. FormatRecvMessage replaces it with sCmdCtrlCAscii, and
        /// the Ctrl+C handlers send the same code on the socket and on both serial ports.
        /// </summary>
        public static string sCmdCtrlC = Convert.ToChar(3).ToString();
        #endregion Property

        #region Internal Variables
        /// <summary>
        /// Raw copy of the last text that SetText put in the box, taken before backspaces and
        /// control codes 3, 1 and 7 are replaced with spaces.
        /// </summary>
        static string sTxtChatWinDataWithoutReplaceTxt = string.Empty;
        /// <summary>
        /// Last string passed to Send, stored before it is written to the socket.
        /// </summary>
        static string sTempTcpIpCmd = string.Empty;
        StreamWriter SW;
        int timeDuration;
        /// <summary>
        /// Handle of the pending BeginReceive that WaitForData started.
        /// </summary>
        IAsyncResult m_result;
        /// <summary>
        /// OnDataReceived delegate, created once by WaitForData and reused for every later receive.
        /// </summary>
        AsyncCallback m_pfnCallBack;
        DateTime startTime;
        /// <summary>
        /// Text received over TCP, appended to by OnDataReceived. SetText redraws the whole box
        /// from it, and its length marks where received text ends when the Backspace guard runs.
        /// </summary>
        string Response;
        string inputCommand;
        //Added for PowerCall
        static bool isStop = false;
        /// <summary>
        /// Static accumulation of received TCP text. OnDataReceived grows it, and SetFSCOutPut
        /// splits it into lines and then clears it.
        /// </summary>
        static string sData = string.Empty;
        /// <summary>
        /// Set by HandleSpacebarandBackSpace: true after a lone space was sent as an empty command,
        /// false after any other space.
        /// </summary>
        static bool bIsQuit = false;
        static bool bIsCtrlKey = false;
        //End of PowerCall
        SqlDataAdapter adapSites;
        DataSet dsSite;
        /// <summary>
        /// Modem port. ModemConnect creates a new instance on every connect, so it stays null until
        /// the first modem connect; that is why the checks elsewhere test for null before IsOpen.
        /// </summary>
        SerialPort serialPort1;
        public SerialPort objSerPort = new SerialPort();
        /// <summary>
        /// Transcript collected while dialing. ModemConnect fills it and displays it, and Modem
        /// later splits it on '\n'.
        /// </summary>
        string strData = string.Empty;
        string strTemp = string.Empty;
        string sConnStr = string.Empty;
        /// <summary>
        /// Set to true by ModemConnect whichever way its dial loop ends.
        /// </summary>
        bool status;
        /// <summary>
        /// Records "BACKUP" or "SYSBACKUP" whenever exactly one of those words is sent through
        /// SendModemCommand or SendCOMCommand.
        /// </summary>
        static string sModeCommand = string.Empty;
        bool isBackup = false;
        bool isSysBackup = false;
        /// <summary>
        /// lblConnect_Click declares a local variable with this same name, so its thread is held in
        /// that local and not in this field.
        /// </summary>
        Thread newThread;
        /// <summary>
        /// Built around Modem by lblConnect_Click and started by Modem1. A Thread can be started
        /// only once, so Modem1 needs a fresh instance each time.
        /// </summary>
        Thread newThread1;
        /// <summary>
        /// Flipped by each lone Space on a modem connection. The Modem loop checks it before each
        /// line, stops when it is true and resets it.
        /// </summary>
        static bool sIsBreak = false;
        /// <summary>
        /// Set to 1 by a mouse press in the text box; sTmp is set to "yes" at the same time.
        /// </summary>
        public static int iCursorPos = 0;
        public static string sInputStr = string.Empty;
        public static string sTmp = string.Empty;
        /// <summary>
        /// Text box contents captured by TextChanged whenever the caret is past the last character.
        /// </summary>
        public static string sTxtBoxPreviousData = string.Empty;
        private string treminalIpCmd = string.Empty;
        /// <summary>
        /// Length of Response, refreshed before a key is handled. A TCP Backspace is allowed only
        /// while the box is longer than this.
        /// </summary>
        public static int iIpResposeLen = 0;
        /// <summary>
        /// Length of the box text before the current key is applied. It is set in PreviewKeyDown
        /// and TextChanged and compared with the caret in KeyDown and SelectionChanged.
        /// </summary>
        public static int itxtChatWinLen = 0;
        string printCommand = string.Empty;
        public static int mResponseLen = 0;
        public static int mtxtChatWinLen = 0;
        /// <summary>
        /// Every serial chunk that AddTextToTextBox displayed. The serial Backspace guard compares
        /// its length with the box, and ConnectFSC clears it on each connect.
        /// </summary>
        public static string mModemOP= string.Empty;
        /// <summary>
        /// The command being typed. It is built key by key apart from the box text, because the box
        /// also holds received output; Return, a lone Space or a send clears it.
        /// </summary>
        public string sEnterdStr = string.Empty;
        /// <summary>
        /// The four fields below come from the selected site's connection row in
        /// SelectConnectionInfo. sIpAddress holds "host/port", which ConnectFSC splits on '/'.
        /// </summary>
        string sCommConn = string.Empty;
        string sDefaultConn = string.Empty;
        string sPhonePort = string.Empty;
        string sIpAddress = string.Empty;
        /// <summary>
        /// Starts as an unconnected socket so that code reading Connected works before any TCP
        /// connect; TCPIPConnect replaces it with a new socket on each connect.
        /// </summary>
        Socket m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        string received = string.Empty;
        private string[] arInfo = new string[3];
        public bool isValidInput = true;
        char[] splitter = new char[0];
        string strUserName = string.Empty;
        string timeCheck = string.Empty;
        string siteIdForConnection = string.Empty;
        string recData = string.Empty;
        DataSet dsConnInfo;
        #region PowerCallSoftLink
        /// <summary>
        /// True when the selected site's ConnectMethod column is "3". While it is true, Ctrl with
        /// any letter key is turned into a control code in PreviewKeyDown.
        /// </summary>
        public static bool isEnabledPassThrough = false;
        string sInputChar = string.Empty;
        /// <summary>
        /// Offset from an uppercase letter code to its control code, for example Ctrl+C gives 67 −
        /// 64 = 3 and Ctrl+Z gives 90 − 64 = 26.
        /// </summary>
        public static int iDefautlVal = 64;
        /// <summary>
        /// Scratch value shared by PreviewKeyDown, which holds the letter's code in it, and
        /// FilterFSCCommand, which holds the first character of the key's name.
        /// </summary>
        public static int iPassThroughAsciiValue = 0;
        /// <summary>
        /// Prefix put in front of sEnterdStr when Return sends a command. FilterFSCCommand resets
        /// it to "" on every key it sees.
        /// </summary>
        public static string sPasThrCmd = "";
        /// <summary>
        /// COM port, created once and reused by every COM connect. Disconnect closes it but keeps
        /// the object, so ComConnection configures the same instance again.
        /// </summary>
        SerialPort cCommPort = new SerialPort();
        /// <summary>
        /// Chunk of serial text waiting to be shown. The two DataReceived handlers and ModemConnect
        /// write it, and AddTextToTextBox appends it to the box and then clears it.
        /// </summary>
        string g = string.Empty;
        /// <summary>
        /// Last command passed to SendCOMCommand; ConnectFSC clears it.
        /// </summary>
        string sCOMCmd = string.Empty;
        /// <summary>
        /// Set by Window_Closing: true when the window closes with no open connection or after the
        /// user agreed to disconnect.
        /// </summary>
        public static bool isTerminalWindowClosed = false;
        /// <summary>
        /// True once lblConnect_Click has connected and false after a disconnect. Window_Closing
        /// asks before closing while it is true.
        /// </summary>
        public static bool isDisconnected = false;

        #endregion PowerCallSoftLink
        //End of Variables
        #endregion Internal Variables

        #region Initialization
        public TlWindowUsercontrol()
        {
            InitializeComponent();
            Owner = MainPage.main;
            // Also sets sConnStr, which every later query uses. Setting the combo box to the
            // placeholder fires SelectionChanged, and SelectConnectionInfo ignores index 0, so no
            // site loads yet.
            SiteIDBind();
            // Setting SelectedIndex on the colour and size combo boxes fires their
            // SelectionChanged handlers, so the default colours and size are applied right away.
            FontsAndColors();
            // Registers the window-level Undo/Redo interceptors that turn Ctrl+Z into a code sent
            // to the device.
            HandleCtrlZ();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the theme picker from ThemeManager.
            themes.ItemsSource = ThemeManager.GetThemes();
        }


        private void themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                string theme = e.AddedItems[0].ToString();
            }
        }
        #endregion Initialization

        /// <summary>
        /// Saves the terminal text to a file in a folder the user chooses; any failure is shown in
        /// a message box, followed by the inner exception if there is one.
        /// </summary>
        private void btnDownLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DownloadFile();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.ToString(), Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
        }

        #region Windows Control Events
        /// <summary>
        /// Starts a connection to the selected site on the channel whose radio button is checked.
        /// </summary>
        private void lblConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Index 0 is the "<--Select-->" row that SiteIDBind inserts, so only a real site
                // gets past this check.
                if (comBoxSiteId.SelectedIndex > 0)
                {
                    // Runs Cuenta once on a background thread. SetText inside it does nothing
                    // unless the socket is already connected and isStop is false.
                    Thread newThread;
                    newThread = new Thread(Cuenta);
                    newThread.Start();
                    SetDeActiveImgToConnBtn();
                    // The thread is only built here; Modem1 is the call that starts it.
                    newThread1 = new Thread(Modem);
                    // On a modem connect this blocks the UI thread through ModemConnect's dial
                    // loop; exceptions from any channel land in the catch below.
                    ConnectFSC();
                    // Reached only when ConnectFSC did not throw. Window_Closing reads this flag
                    // to decide whether to offer a disconnect.
                    isDisconnected = true;
                }
                else
                {
                    MessageBox.Show("Select a Site ID", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            catch (Exception Ex)
            {
                // A serial write timeout carries this message text, for example when the dial
                // command is not written within the WriteTimeout that ModemTimeOut returns.
                if (Ex.Message.Contains("The write timed out."))
                {
                    MessageBox.Show("Modem Connection Timed Out.", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
                }
                else
                {
                    MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
        }
        private void lblConnect_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (lblConnect.IsEnabled)
                {
                    SetActiveImgToConnBtn();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        private void lblConnect_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (lblConnect.IsEnabled)
                {
                    SetDeActiveImgToConnBtn();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Closes every open channel and clears the flag, so closing the window afterwards does not
        /// prompt.
        /// </summary>
        private void lblDisconnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Disconnect();
                isDisconnected = false;
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack included, not just the message.
                MessageBox.Show(ex.ToString(), Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }


        private void lblDisconnect_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (lblDisconnect.IsEnabled)
                {
                    SetActiveImgToDisConnBtn();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
        private void lblDisconnect_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (lblDisconnect.IsEnabled)
                {
                    SetDeActiveImgToDisConnBtn();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }


        /// <summary>
        /// Closes the top-level window, but only when no channel is open.
        /// </summary>
        private void lblExit_MouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exit shows a message and returns false while the socket or either serial port is
                // open.
                if (Exit())
                {
                    // Finds the window that hosts this one and asks GetAncestor, with flag 2, for
                    // the ancestor handle that receives the message.
                    Window owner = Window.GetWindow(this);
                    System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(owner);
                    IntPtr parentHwnd = GetAncestor(wih.Handle, 2);
                    try
                    {
                        // PostMessage queues message 0x0010 for the ancestor window and returns
                        // without waiting for it to be processed.
                        PostMessage(parentHwnd, 0x0010, IntPtr.Zero, IntPtr.Zero);
                    }
                    catch (Exception)
                    {

                        // Repeats the same post once if the first call threw.
                        PostMessage(parentHwnd, 0x0010, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
        #endregion Windows Control Events

        #region Text Box events

        /// <summary>
        /// Accepts a key only when the caret is at the end of the box, and records the typed
        /// character in sEnterdStr.
        /// </summary>
        private void txtChatWindow_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                #region Handling Letters,Digits,Special characters and Backspace
                // itxtChatWinLen was set in PreviewKeyDown to the text length before this key, so
                // the test passes only when the caret sits at or after the old end of the text.
                if ((txtChatWindow.Text.Length - 1 > 0 && txtChatWindow.CaretIndex > itxtChatWinLen) || txtChatWindow.CaretIndex == itxtChatWinLen)
                {
                    // Pulls the caret to the end through the CursorPosition property; its change
                    // callback moves CaretIndex.
                    this.SetValue(CursorPositionProperty, txtChatWindow.Text.Length);
                    // Shift+digit must be checked here before FilterFSCCommand, because that
                    // method's digit branch ignores modifiers and would append "1" for Shift+D1
                    // instead of "!".
                    if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D0)
                    {
                        sEnterdStr += ")";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D1)
                    {
                        sEnterdStr += "!";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D2)
                    {
                        sEnterdStr += "@";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D3)
                    {
                        sEnterdStr += "#";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D4)
                    {
                        sEnterdStr += "$";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D5)
                    {
                        sEnterdStr += "%";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D6)
                    {
                        sEnterdStr += "^";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D7)
                    {
                        sEnterdStr += "&";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8)
                    {
                        sEnterdStr += "*";
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D9)
                    {
                        sEnterdStr += "(";
                    }
                    else
                    {
                        // Every other key is mapped to its character, if it has one, by
                        // FilterFSCCommand.
                        FilterFSCCommand(e);

                    }
                    // Leaving the key unhandled lets the text box show the character too, so the
                    // display and sEnterdStr grow together.
                    e.Handled = false;
                }
                else
                {
                    // When the caret is inside earlier text, the key is swallowed and the caret is
                    // sent back to the end, so received output cannot be edited.
                    this.SetValue(CursorPositionProperty, txtChatWindow.Text.Length);
                    e.Handled = true;
                }
                #endregion Handling Letters,Digits,Special characters and Backspace

            }

            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Runs before KeyDown for every key. It records spaces and control codes, refreshes the
        /// length counters, guards Delete and Backspace, and passes Return on to
        /// HandleCommunication.
        /// </summary>
        private void txtChatWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region Handling Spacebar
                // Space is recorded only here, because FilterFSCCommand has no branch that appends
                // a space.
                if (e.Key == Key.Space)
                {
                    sEnterdStr += " ";
                }
                #endregion Handling Spacebar

                #region #PowerCall' soft link
                // This runs in preview, before KeyDown, so iPassThroughAsciiValue is set here from
                // the current key: 'A' (65) to 'Z' (90) for letters and 0 for any other key.
                // 'L' (76) and 'R' (82) are excluded here and handled by the branches below.
                iPassThroughAsciiValue = (e.Key >= Key.A && e.Key <= Key.Z) ? 'A' + (e.Key - Key.A) : 0;
                // With pass-through on, Ctrl+letter becomes its control code, for example Ctrl+G:
                // 71 − 64 = 7 is appended as a single character.
                if (isEnabledPassThrough && Keyboard.Modifiers == ModifierKeys.Control
                    && ((iPassThroughAsciiValue >=48 && iPassThroughAsciiValue <=57)||(iPassThroughAsciiValue>=65 && iPassThroughAsciiValue<=90)||(iPassThroughAsciiValue >= 97 && iPassThroughAsciiValue <= 122))
                    && iPassThroughAsciiValue != 76 && iPassThroughAsciiValue != 82 && iPassThroughAsciiValue != 82)//"L","R"
                {
                    iPassThroughAsciiValue = iPassThroughAsciiValue - iDefautlVal;
                    sEnterdStr += Convert.ToChar(iPassThroughAsciiValue).ToString();
                }
                else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.L)
                {
                    iPassThroughAsciiValue = iPassThroughAsciiValue - iDefautlVal;
                    sEnterdStr += Convert.ToChar(iPassThroughAsciiValue).ToString();

                }
                else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.R)
                {
                    iPassThroughAsciiValue = iPassThroughAsciiValue - iDefautlVal;
                    sEnterdStr += Convert.ToChar(iPassThroughAsciiValue).ToString();
                }
                else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.A)
                {
                    sEnterdStr += Convert.ToChar(1).ToString();

                } 
                #endregion
                // Takes the length before this key reaches the text box, so KeyDown compares the
                // caret with where the text ended before the key.
                itxtChatWinLen = txtChatWindow.Text.Length;
                if (Response != null && Response != string.Empty)
                {
                    iIpResposeLen = Response.Length;
                }
                if (Response != null && Response != string.Empty)
                {
                    iIpResposeLen = Response.Length;
                }
                #region Handling Delete
                // Delete is always blocked, so no character can be removed to the right of the
                // caret.
                if (e.Key == Key.Delete)
                {
                    e.Handled = true;
                }
                #endregion Handling Delete

                #region Handling Backspace
                if (e.Key == Key.Back)
                {
                    // Example: Response "R>" has length 2 and the user typed "AB", so the box has
                    // length 4; Backspace is allowed twice and blocked when 2 < 2 fails.
                    if (radBtnTCPIP.IsChecked == true && m_clientSocket.Connected == true)
                    {
                        if (iIpResposeLen < itxtChatWinLen)
                        {
                            if (sEnterdStr.Length > 0)
                            {
                                // The last character is removed from sEnterdStr as well, so the
                                // buffer matches what is left on screen.
                                sEnterdStr = sEnterdStr.Remove(sEnterdStr.Length - 1, 1);
                            }
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }

                    }
                    else if ((serialPort1 != null && serialPort1.IsOpen == true) ||( cCommPort != null && cCommPort.IsOpen == true ))
                    {
                        int dCurPosition = txtChatWindow.CaretIndex;
                        string sTemp = txtChatWindow.Text.Replace(sCrLf, "");
                        mModemOP = mModemOP.Replace(Convert.ToChar(3).ToString(), "");
                        string sResponse = mModemOP.Replace(sCrLf, "");
                        int iTempValue = sResponse.Length;
                        // Example: received "R>\r\n" becomes "R>" (2) and the box "R>\r\nAB"
                        // becomes "R>AB" (4), so Backspace works until only the received text is
                        // left.
                        if (iTempValue < sTemp.Length)
                        {
                            if (sEnterdStr.Length > 0)
                            {
                                sEnterdStr = sEnterdStr.Remove(sEnterdStr.Length - 1, 1);
                            }
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }

                }
                #endregion Handling Backspace

                #region Handling Cntrl+A
                // Marking Ctrl+A handled stops the text box from acting on it; the code 1 was
                // already added to sEnterdStr above.
                if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.A)
                {
                    e.Handled = true;
                } 
                #endregion

                // Acts only on Return. Because this runs in preview, the command is sent before
                // the text box processes the key.
                HandleCommunication(e);


            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Every change, whether typed or appended from received data, updates the length counters
        /// and pulls the caret and scroll position to the end.
        /// </summary>
        private void txtChatWindow_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Captures the text only when the caret is past the last character, that is, at
                // the end.
                if ((txtChatWindow.Text.Length - 1 > 0 && txtChatWindow.CaretIndex > txtChatWindow.Text.Length - 1))
                {
                    sTxtBoxPreviousData = txtChatWindow.Text;
                }
                if (Response != null && Response != string.Empty)
                {
                    iIpResposeLen = Response.Length;
                }
                // Updated here as well so that text appended by the receive paths moves the edit
                // boundary that KeyDown checks.
                itxtChatWinLen = txtChatWindow.Text.Length;
                txtChatWindow.SelectionStart = txtChatWindow.Text.Length;
                txtChatWindow.Focus();
                txtChatWindow.ScrollToEnd();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);

            }
        }


        /// <summary>
        /// Moves the caret to the end and focuses the text box when it is unloaded.
        /// </summary>
        private void txtChatWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            MoveDown();
        }

        /// <summary>
        /// Claims Undo and Redo at the window before the text box sees them. CanExecute true lets
        /// the Ctrl+Z gesture reach OnPreviewExecutedEvent, and Handled stops the text box's own
        /// answer from being used.
        /// </summary>
        private void OnPreviewCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Undo)
            {
                e.CanExecute = true; // enable the custom command
                e.Handled = true;
            }
            else if (e.Command == ApplicationCommands.Redo)
            {
                e.CanExecute = true; // enable the custom command
                e.Handled = true;
            }
        }

        /// <summary>
        /// Turns Undo (Ctrl+Z) into character code 26, sent on each open channel whose radio button
        /// is checked, and never lets the text box undo its text.
        /// </summary>
        private void OnPreviewExecutedEvent(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Undo)
            {
                if (radBtnTCPIP.IsChecked == true && m_clientSocket != null && m_clientSocket.Connected == true)
                {
                    char cCtrlZ = Convert.ToChar(26);
                    // Send writes with WriteLine, so a line break follows the code on TCP.
                    Send(cCtrlZ.ToString());
                }

                if (radBtnModem.IsChecked == true && serialPort1 != null && serialPort1.IsOpen == true)
                {
                    // The serial ports are given the single character with nothing after it.
                    serialPort1.Write(Convert.ToChar(26).ToString());
                }
                if (rdbBtnCOM.IsChecked == true && cCommPort != null && cCommPort.IsOpen)
                {
                    cCommPort.Write(Convert.ToChar(26).ToString());
                }
                // Handling Undo stops the text box from reverting received text or typed input.
                e.Handled = true;
            }
            else if (e.Command == ApplicationCommands.Redo)
            {
                // Redo is swallowed without effect.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Only sets the two public flags; a caret moved by the click is pulled back to the end by
        /// SelectionChanged.
        /// </summary>
        private void txtChatWindow_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            iCursorPos = 1;
            sTmp = "yes";
        }
        private void txtChatWindow_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Both branches set CursorPosition to the text length; they differ only in whether the
        /// event is marked handled.
        /// </summary>
        private void txtChatWindow_SelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same edit boundary as KeyDown: the caret must be after the length recorded
                // before the last key.
                if ((txtChatWindow.Text.Length - 1 > 0 && txtChatWindow.CaretIndex > itxtChatWinLen))
                {
                    this.SetValue(CursorPositionProperty, txtChatWindow.Text.Length);
                    e.Handled = false;
                }
                else
                {
                    this.SetValue(CursorPositionProperty, txtChatWindow.Text.Length);
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
        #endregion Text Box events

        #region Radio Buttons Events

        /// <summary>
        /// Space and Ctrl+C are acted on at key-up, after the text box and the preview handler have
        /// already processed the key.
        /// </summary>
        private void txtChatWindow_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                HandleSpacebarandBackSpace(e);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Turning the option on shows the download label and button again if they were hidden;
        /// exceptions here are ignored.
        /// </summary>
        private void rdbBtnOn_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (btnDownLoad.Visibility == Visibility.Hidden)
                {
                    lblDownload.Visibility = Visibility.Visible;
                    btnDownLoad.Visibility = Visibility.Visible;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Turning the option off hides the download controls.
        /// </summary>
        private void rdbBtnOff_Checked(object sender, RoutedEventArgs e)
        {

            try
            {

                lblDownload.Visibility = Visibility.Hidden;
                btnDownLoad.Visibility = Visibility.Hidden;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Leaving the off state re-enables the download button.
        /// </summary>
        private void rdbBtnOff_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!btnDownLoad.IsEnabled)
                {
                    btnDownLoad.IsEnabled = true;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        #endregion Radio Buttons Events

        #region Events

        /// <summary>
        /// The order matters: all three radio buttons are enabled first, then SelectConnectionInfo
        /// disables the two that are not the site's default. Reversed, the defaults would be
        /// undone.
        /// </summary>
        private void comBoxSiteId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                EnableOrDisableRdbBtn();
                SelectConnectionInfo();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        private void cmbBoxFontColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Called the function to set Text box font color changed
            try
            {
                SelectForeground();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
        private void cmbBoxFontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Called the function to set Text box font size
            try
            {
                // The items are the strings "10" to "15" from FontsAndColors, so the parse only
                // fails if the list changes.
                txtChatWindow.FontSize = Convert.ToInt32(cmbBoxFontSize.SelectedItem.ToString());
                txtChatWindow.Focus();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        private void cmbSystemColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Called the function to set Text box background color changed
            try
            {
                SelectBackground();
                

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
        #endregion Events
        #region PowerCallSoftlink
        /// <summary>
        /// Raised on a serial worker thread. The sleep lets more of the burst arrive so that one
        /// ReadExisting takes it, and AddTextToTextBox marshals the display to the UI thread.
        /// </summary>
        private void cCommPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {

                Thread.Sleep(100);
                // g is shared with the modem handler and ModemConnect; AddTextToTextBox clears it
                // after showing it.
                g = cCommPort.ReadExisting();
                AddTextToTextBox();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString(), Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);

            }
        }
        /// <summary>
        /// Same pattern for the modem port, with a 300 ms wait before reading.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {

                Thread.Sleep(300);
                g = serialPort1.ReadExisting();
                AddTextToTextBox();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString(), Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);

            }
        }
        #endregion PowerCallSoftLink
        /// <summary>
        /// While a connection made by Connect is still marked open, closing asks for confirmation.
        /// Yes disconnects first, and No cancels the close.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isDisconnected == false)
            {
                isTerminalWindowClosed = true;
            }
            else
            {
                isTerminalWindowClosed = false;
                if (MessageBox.Show(Properties.Resources.TermWindDisconnect, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Disconnect();
                    isDisconnected = false;
                    isTerminalWindowClosed = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        #region Functions
        /// <summary>
        /// Loads the site list into the combo box with a placeholder first, and sets sConnStr for
        /// every later query.
        /// </summary>
        private void SiteIDBind()
        {
            // The configured connection string is passed through CommonBL.Decrypt, and the result
            // is used as the SQL Server connection string.
            sConnStr = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString();
            sConnStr = PhoenixNextGen.CommonServices.CommonBL.Decrypt(sConnStr);
            // SiteId is left-padded with zeros to three digits, so site 7 shows as "007" followed
            // by its ShortName; sites whose system type has SysCode 0 are left out.
            SqlDataAdapter adapter = new SqlDataAdapter("SELECT RIGHT(REPLICATE('0',3)+CONVERT(VARCHAR(3),S.SiteId),3)AS 'SiteId', RIGHT(REPLICATE('0',3)+CONVERT(VARCHAR(3),S.SiteId),3) + ' ' +S.ShortName AS 'ShortName' FROM site S JOIN Systemtypes ST ON S.System= ST.SysCode  WHERE ST.SysCode <>0 ORDER BY S.SiteId", sConnStr);
            // This local hides the dsSite field, which keeps whatever GetSiteIDs last put in it.
            DataSet dsSite = new DataSet();
            adapter.Fill(dsSite);
            if (dsSite.Tables.Count > 0 && dsSite.Tables[0].Rows.Count > 0)
            {
                DataTable data = dsSite.Tables[0];
                DataRow dr = data.NewRow();

                // The placeholder row is why every other check treats SelectedIndex 0 as "no
                // site".
                dr["SiteId"] = "<--Select-->";
                data.Rows.InsertAt(dr, 0);

                // Bound through DataContext to the table's default view; if the query returns no
                // rows, the combo box is left unbound.
                comBoxSiteId.DataContext = data.DefaultView;

                comBoxSiteId.SelectedIndex = 0;
            }
        }

        #endregion Functions

        #region PowerCallSoftLink
        /// <summary>
        /// Key-up handling for a lone Space, which sends an empty command or toggles the modem
        /// break flag, and for Ctrl+C, which sends code 3 on whichever channel is open.
        /// </summary>
        private void HandleSpacebarandBackSpace(KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Space)
                {
                    // Blocks the UI thread for 300 ms before reading the box.
                    Thread.Sleep(300);
                    string sBeforeSpace = string.Empty;
                    string strPreData = string.Empty;
                    strPreData = txtChatWindow.Text;
                    // When the box ends in a '>' prompt, the text after the last '>' is only
                    // spaces, so strPreData becomes "" and the space stays in sEnterdStr as typed
                    // input.
                    if (txtChatWindow.Text.Trim().EndsWith(">"))
                    {
                        sBeforeSpace = txtChatWindow.Text;
                        int index = sBeforeSpace.LastIndexOf('>');
                        strPreData = sBeforeSpace.Substring(index + 1, sBeforeSpace.Length - 1 - index);
                        strPreData = strPreData.Trim();

                    }
                    // A space that is the only typed character, with no trailing prompt, is sent
                    // as an empty command; any other space is just part of the command.
                    if (sEnterdStr == " " && strPreData.Length > 0)
                    {
                        if (radBtnTCPIP.IsChecked == true && m_clientSocket.Connected == true)
                        {
                            // Send("") writes only a line break.
                            Send("");
                            sEnterdStr = string.Empty;
                        }
                        else if (radBtnModem.IsChecked == true)
                        {
                            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C))
                            {
                                if (m_clientSocket.Connected == true)
                                {
                                    Send(Convert.ToChar(3).ToString());
                                }
                                else if (serialPort1.IsOpen && serialPort1.IsOpen == true)
                                {
                                    SendModemCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }

                            }
                            else if (e.Key == Key.Space)
                            {
                                // Each such space flips sIsBreak, which the Modem line loop
                                // checks, and then sends a bare carriage return.
                                if (serialPort1.IsOpen == true)
                                {
                                    if (sIsBreak == true)
                                    {
                                        sIsBreak = false;
                                    }
                                    else
                                    {
                                        sIsBreak = true;
                                    }

                                    if (serialPort1.IsOpen == true)
                                    {
                                        // An empty string makes SendModemCommand write only
                                        // character 13.
                                        SendModemCommand("");
                                    }
                                    MoveDown();
                                }

                            }
                            else
                            {
                                SendModemCommand("");
                                MoveDown();
                                sEnterdStr = string.Empty;
                            }
                        }
                        else if (rdbBtnCOM.IsChecked == true)
                        {
                            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C))
                            {
                                if (cCommPort.IsOpen == true)
                                {
                                    SendCOMCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }

                            }
                            else if (e.Key == Key.Space)
                            {
                                if (cCommPort.IsOpen == true)
                                {
                                    // An empty string makes SendCOMCommand write only character
                                    // 13.
                                    SendCOMCommand("");
                                    MoveDown();
                                }

                            }
                            else
                            {
                                SendCOMCommand("");
                                MoveDown();
                                sEnterdStr = string.Empty;
                            }
                        }
                        // The buffer is cleared whichever channel sent, so the space is not
                        // carried into the next command.
                        sEnterdStr = string.Empty;
                        bIsQuit = true;
                    }
                    else
                    {
                        bIsQuit = false;
                    }
                }

                // Ctrl+C goes to the first open channel in the order socket, modem port, COM port,
                // whatever radio button is checked. TCP and modem append a line break after code
                // 3, and COM sends code 3 alone.
                if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C)
                {
                    if (m_clientSocket != null && m_clientSocket.Connected == true)
                    {
                        Send(Convert.ToChar(3).ToString());

                    }
                    else if (serialPort1 != null && serialPort1.IsOpen == true)
                    {
                        SendModemCommand(Convert.ToChar(3).ToString());
                        MoveDown();
                    }
                    else if (cCommPort != null && cCommPort.IsOpen == true)
                    {
                        SendCOMCommand(Convert.ToChar(3).ToString());
                        MoveDown();
                    }

                }

                // Keeps the caret at the end and the focus in the box.
                txtChatWindow.SelectionStart = txtChatWindow.Text.Length;
                txtChatWindow.Focus();
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Maps a key to the character it types and appends it to sEnterdStr; keys with no mapping
        /// add nothing.
        /// </summary>
        private void FilterFSCCommand(KeyEventArgs e)//Added for FSCPowerCall soft link filter commands
        {
            try
            {

                iPassThroughAsciiValue = 0;
                // The tests below use the key's enum name, not the typed character. Key.D5 gives
                // "D5", so iTemp is 'D' = 68, and Key.OemComma gives 'O' = 79.
                sInputChar = e.Key.ToString();
                char[] sInputArray = sInputChar.ToCharArray();
                sInputStr = e.Key.ToString();
                if (sInputArray.Count() > 0)
                {
                    char cValue = sInputArray[0];
                    int iTemp = Convert.ToInt32(cValue);
                    iPassThroughAsciiValue = iTemp;
                    string strCapsData = Convert.ToString(e.Key);
                    sPasThrCmd = "";
                    // Every key name starts with a letter, so these range checks pass for any key
                    // and the branches below make the choice.
                    if ((iTemp >= 48 && iTemp <= 57) || (iTemp >= 65 && iTemp <= 90) || (iTemp >= 97 && iTemp <= 122))
                    {
                        if (iTemp != 127 && iTemp != 32 && iTemp != 27 && iTemp != 13 && iTemp != 8 && iTemp != 9 && iTemp != 0)
                        {
                            // Names with these words are matched only against the punctuation keys
                            // below. Tab, Left, Right, Escape, Caps Lock, Apps, Win and System
                            // match none of them and add nothing.
                            if (strCapsData.Contains("Tab") || strCapsData.Contains("Right") || strCapsData.Contains("Left") || strCapsData.Contains("LWin") || strCapsData.Contains("System") || strCapsData.Contains("Apps") || strCapsData.Contains("Capital") || strCapsData.Contains("Escape") || strCapsData.Contains("Oem"))
                            {
                                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem3)
                                {
                                    sEnterdStr += "~";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemMinus)
                                {
                                    sEnterdStr += "_";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPlus)
                                {
                                    sEnterdStr += "+";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem4)
                                {
                                    sEnterdStr += "{";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem6)
                                {
                                    sEnterdStr += "}";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5)
                                {
                                    sEnterdStr += "|";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1)
                                {
                                    sEnterdStr += ":";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7)
                                {
                                    sEnterdStr += "\"";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma)
                                {
                                    sEnterdStr += "<";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod)
                                {
                                    sEnterdStr += ">";
                                }
                                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2)
                                {
                                    sEnterdStr += "?";
                                }
                                else if (e.Key == Key.Oem3)
                                {
                                    sEnterdStr += "`";
                                }
                                else if (e.Key == Key.OemMinus)
                                {
                                    sEnterdStr += "-";
                                }
                                else if (e.Key == Key.OemPlus)
                                {
                                    sEnterdStr += "=";
                                }
                                else if (e.Key == Key.Oem4)
                                {
                                    sEnterdStr += "[";
                                }
                                else if (e.Key == Key.Oem6)
                                {
                                    sEnterdStr += "]";
                                }
                                else if (e.Key == Key.Oem5)
                                {
                                    sEnterdStr += "\\";
                                }
                                else if (e.Key == Key.Oem1)
                                {
                                    sEnterdStr += ";";
                                }
                                else if (e.Key == Key.Oem7)
                                {
                                    sEnterdStr += "'";
                                }
                                else if (e.Key == Key.OemComma)
                                {
                                    sEnterdStr += ",";
                                }
                                else if (e.Key == Key.OemPeriod)
                                {
                                    sEnterdStr += ".";
                                }
                                else if (e.Key == Key.Oem2)
                                {
                                    sEnterdStr += "/";
                                }
                            }
                            else if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9)
                            {
                                // "D5".Replace("D", "") leaves "5"; Shift+digit never gets here
                                // because KeyDown handles it first.
                                sEnterdStr += (e.Key).ToString().Replace("D", "");
                            }
                            else if (e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Decimal || e.Key == Key.Divide || e.Key == Key.Multiply || e.Key == Key.Subtract || e.Key == Key.Add)
                            {
                                if (e.Key == Key.Decimal)
                                {
                                    // The keypad operators become their symbols, and "NumPad7"
                                    // with "NumPad" removed leaves "7".
                                    sEnterdStr += (e.Key).ToString().Replace("Decimal", ".");
                                }
                                else if (e.Key == Key.Divide)
                                {
                                    sEnterdStr += (e.Key).ToString().Replace("Divide", "/");
                                }
                                else if (e.Key == Key.Multiply)
                                {
                                    sEnterdStr += (e.Key).ToString().Replace("Multiply", "*");
                                }
                                else if (e.Key == Key.Subtract)
                                {
                                    sEnterdStr += (e.Key).ToString().Replace("Subtract", "-");
                                }
                                else if (e.Key == Key.Add)
                                {
                                    sEnterdStr += (e.Key).ToString().Replace("Add", "+");
                                }
                                else
                                {
                                    sEnterdStr += (e.Key).ToString().Replace("NumPad", "");
                                }
                            }
                            else if ((e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.A) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.B) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.C) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.E) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.F) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.G) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.N) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.V) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.H) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.O) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.W) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.I) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.P) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.X) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.J) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Q) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Y) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.K) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.S) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Z) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.L) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.T) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.R) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.M) || (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.U))
                            {
                                // Enum names are uppercase, so Shift+letter appends the uppercase
                                // letter.
                                sEnterdStr += (e.Key).ToString();
                            }
                            else if (e.Key == Key.A || e.Key == Key.B || e.Key == Key.C || e.Key == Key.D || e.Key == Key.E || e.Key == Key.F || e.Key == Key.G || e.Key == Key.N || e.Key == Key.V || e.Key == Key.H || e.Key == Key.O || e.Key == Key.W || e.Key == Key.I || e.Key == Key.P || e.Key == Key.X || e.Key == Key.J || e.Key == Key.Q || e.Key == Key.Y || e.Key == Key.K || e.Key == Key.S || e.Key == Key.Z || e.Key == Key.L || e.Key == Key.T || e.Key == Key.R || e.Key == Key.M || e.Key == Key.U)
                            {
                                // Waits 200 ms on the UI thread before reading Caps Lock. The
                                // letter is uppercase only when the state is exactly Toggled, and
                                // lowercase otherwise.
                                Thread.Sleep(200);
                                if (Keyboard.GetKeyStates(Key.CapsLock) == KeyStates.Toggled)
                                {
                                    sEnterdStr += (e.Key).ToString();
                                }
                                else
                                {
                                    sEnterdStr += (e.Key).ToString().ToLower();
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Maps symbol and digit keys using two separate if-chains. The first covers shifted
        /// symbols, shifted and plain digits and the keypad; the second runs after it, whatever the
        /// first matched, and tests only the key, not the modifiers.
        /// </summary>
        private void HandleSpecialCharacters(KeyEventArgs e)
        {

            if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem3)
            {
                sEnterdStr += "~";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemMinus)
            {
                sEnterdStr += "_";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPlus)
            {
                sEnterdStr += "+";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem4)
            {
                sEnterdStr += "{";
            }

            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem6)
            {
                sEnterdStr += "}";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5)
            {
                sEnterdStr += "|";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1)
            {
                sEnterdStr += ":";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7)
            {
                sEnterdStr += "\"";
            }

            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma)
            {
                sEnterdStr += "<";
            }

            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod)
            {
                sEnterdStr += ">";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2)
            {
                sEnterdStr += "?";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D0)
            {
                sEnterdStr += ")";
            }
            else if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Apps)
            {
                sEnterdStr += "!";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D2)
            {
                sEnterdStr += "@";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D3)
            {
                sEnterdStr += "#";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D4)
            {
                sEnterdStr += "$";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D5)
            {
                sEnterdStr += "%";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D6)
            {
                sEnterdStr += "^";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D7)
            {
                sEnterdStr += "&";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D8)
            {
                sEnterdStr += "*";
            }
            else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.D9)
            {
                sEnterdStr += "(";
            }

            else if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9)
            {
                sEnterdStr += (e.Key).ToString().Replace("D", "");
            }
            else if (e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
            {
                sEnterdStr += (e.Key).ToString().Replace("NumPad", "");
            }


            //end of Number Pad and Digit Keys 

            if (e.Key == Key.Oem3)
            {
                sEnterdStr += "`";
            }
            else if (e.Key == Key.OemMinus)
            {
                sEnterdStr += "-";
            }
            else if (e.Key == Key.OemPlus)
            {
                sEnterdStr += "=";
            }
            else if (e.Key == Key.Oem4)
            {
                sEnterdStr += "[";
            }
            else if (e.Key == Key.Oem6)
            {
                sEnterdStr += "]";
            }
            else if (e.Key == Key.Oem5)
            {
                sEnterdStr += "\\";
            }
            else if (e.Key == Key.Oem1)
            {
                sEnterdStr += ";";
            }
            else if (e.Key == Key.Oem7)
            {
                sEnterdStr += "'";
            }

            else if (e.Key == Key.OemComma)
            {
                sEnterdStr += ",";
            }
            else if (e.Key == Key.OemPeriod)
            {
                sEnterdStr += ".";
            }
            else if (e.Key == Key.Oem2)
            {
                sEnterdStr += "/";
            }
        }
        /// <summary>
        /// Fills the colour and font size pickers and selects their defaults.
        /// </summary>
        public void FontsAndColors()
        {
            try
            {

                List<string> sBackColorList = new List<string>();
                sBackColorList.Add("Black");
                sBackColorList.Add("Blue");
                sBackColorList.Add("Brown");
                sBackColorList.Add("Green");
                sBackColorList.Add("Navy Blue");
                sBackColorList.Add("Olive");
                sBackColorList.Add("Pink");
                sBackColorList.Add("Red");
                sBackColorList.Add("Salmon");
                sBackColorList.Add("Violet");
                sBackColorList.Add("White");
                sBackColorList.Add("Yellow");
                // Background and foreground use the same list: index 0 is "Black" for the
                // background, and index 10 is "White" for the text.
                cmbSystemColor.ItemsSource = sBackColorList;
                cmbSystemColor.SelectedIndex = 0;
                cmbBoxFontColor.ItemsSource = sBackColorList;
                cmbBoxFontColor.SelectedIndex = 10;
                List<string> sFontList = new List<string>();
                sFontList.Add("10");
                sFontList.Add("11");
                sFontList.Add("12");
                sFontList.Add("13");
                sFontList.Add("14");
                sFontList.Add("15");
                cmbBoxFontSize.ItemsSource = sFontList;
                // Index 2 selects "12" as the starting font size.
                cmbBoxFontSize.SelectedIndex = 2;

            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, "PhoenixSQL", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
        //End of PowerCall


        #endregion PowerCallSoftLink
        //******ATTACHED PROPERTIES*********************//
        public int CursorPosition
        {
            // Setting this moves the caret through the change callback below.
            get { return (int)GetValue(CursorPositionProperty); }
            set { SetValue(CursorPositionProperty, value); }
        }
        /// <summary>
        /// WPF runs the callback only when the stored value changes, so setting the same length
        /// twice in a row does not move the caret again. The callback casts its target to this
        /// window type, so the property only works on this window.
        /// </summary>
        public static readonly DependencyProperty CursorPositionProperty =
            DependencyProperty.RegisterAttached(
            "CursorPosition",
            typeof(int),
            typeof(TlWindowUsercontrol),
            new UIPropertyMetadata(0, (o, e) =>
                {
                    if (e.NewValue != e.OldValue)
                    {
                        TlWindowUsercontrol textBoxDetails = (TlWindowUsercontrol)o;
                        // Applies the new value as the text box caret index.
                        textBoxDetails.txtChatWindow.CaretIndex = (int)e.NewValue;
                    }
                }
            )
        );

        /// <summary>
        /// Redraws the box from Response; it runs on the thread started by lblConnect_Click and on
        /// the receive callback thread.
        /// </summary>
        private void Cuenta()
        {
            SetText(this.Response);
        }

        private delegate void SetTextDelegate(string value);

        public delegate void AddnewTextDelegate(string str);

        /// <summary>
        /// Replaces the whole box with value on the application dispatcher, only while isStop is
        /// false and the socket is connected.
        /// </summary>
        public void SetText(string value)
        {
            if (!isStop)
            {
                if (m_clientSocket.Connected == true)
                {
                    // The 200 ms wait happens on the calling thread, which is usually the socket
                    // callback thread.
                    System.Threading.Thread.Sleep(200);
                    Dispatcher TheDispatcher = System.Windows.Application.Current.Dispatcher;
                    // Invoke is synchronous, so the caller waits until the UI thread has updated
                    // the box.
                    TheDispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(delegate
                        {
                            // set the value of the textbox to the value passed into the method
                            this.txtChatWindow.Text = value;
                            sTxtChatWinDataWithoutReplaceTxt = value;
                            // Each control code is replaced by exactly one space, so the box
                            // length stays equal to Response.Length, which the TCP Backspace guard
                            // relies on.
                            txtChatWindow.Text = txtChatWindow.Text.Replace("\b", " ");
                            txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(3).ToString(), " ");
                            txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(1).ToString(), " ");
                            txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(7).ToString(), " ");
                        }));
                }
            }
        }

        /// <summary>
        /// Makes received text printable by turning control characters into "(n)" markers and
        /// dropping '@' characters.
        /// </summary>
        public string FormatRecvMessage(string sData) 
        {

            try
            {
                char[] cArr = new char[] { '@'  };
                // Runs first so that line pairs are marked before CR and LF are rewritten.
                // Example: "A\r\nB" becomes "A\r\n@B", then "A(13)(10)@B", and after the split and
                // join "A(13)(10)B".
                sData = sData.Replace(sCrLf, "\r\n@");//Added on 25-04-2016 for validating EOT
                sData = sData.Replace(sCr, sCrAscii).Replace(sLf, sLfAscii).Replace(sCmdCtrlC, sCmdCtrlCAscii).Replace(sSTART_STRING, sCtrlAAscii);//(13) => (10) => (03) => (01)
                sData = sData.Replace(sBackSpace, sBackSpaceAscii);
                // Splitting on '@' and joining the pieces removes every '@', including any that
                // were in the received data. The parameter hides the static sData field, so that
                // field is untouched.
                string[] removed = sData.Split(cArr, StringSplitOptions.RemoveEmptyEntries);
                sData = string.Empty;
                foreach (string str in removed)
                {
                   sData = sData + str; 
                }
                return sData;
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends to the box through a synchronous dispatcher call, so it can be called from any
        /// thread.
        /// </summary>
        public void SetModemText(string value)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    // set the value of the textbox to the value passed into the method
                    this.txtChatWindow.Text = this.txtChatWindow.Text + value;
                }));
        }

        /// <summary>
        /// For any non-null argument other than the string.Empty instance, appends the numbers 0
        /// through 9999, each through its own synchronous dispatcher call.
        /// </summary>
        public void RefereshModemStrOnTxtBox(object s)
        {
            if (s != null && s != (object)string.Empty)
            {
                string sValue = s.ToString();
                for (int i = 0; i < 10000; i++)
                {
                    SetModemText(i.ToString());
                }
            }
        }

        /// <summary>
        /// Needs newThread1 from lblConnect_Click, and it starts that thread only if the thread is
        /// not already running.
        /// </summary>
        public void Modem1(object s)
        {
            if (newThread1.IsAlive == false)
            {
                newThread1.Start(string.Empty);
            }
        }
        /// <summary>
        /// Appends strData line by line; splitting on '\n' drops that character, so only the '\r'
        /// of each line ending stays.
        /// </summary>
        public void Modem(object s)
        {
            string[] arrstr = strData.Split('\n');
            for (int i = 0; i <= arrstr.Length - 1; i++)
            {
                // A Space on the modem connection sets this flag, which stops the output at the
                // next line and clears the flag for the next run.
                if (sIsBreak)
                {
                    sIsBreak = false;
                    break;
                }
                SetValues(arrstr[i].ToString());
                this.Refresh();
            }
        }
        /// <summary>
        /// Appends one piece of text to the box on the UI thread; the caller waits until it is
        /// done.
        /// </summary>
        private void SetValues(string str)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    // set the value of the textbox to the value passed into the method
                    this.txtChatWindow.Text = this.txtChatWindow.Text + str;
                }));
        }


        #region TCPIP
        /// <summary>
        /// Opens a new TCP connection, sends an initial carriage return and starts the receive
        /// loop. The finally block sets the connect and disconnect buttons from the result even
        /// when an exception passes through.
        /// </summary>
        private void TCPIPConnect(string sIpAddress, string sPortNo)
        {
            try
            {
                #region TCPIP
                IPAddress ipAddress;

                // A new socket is made for every connect, so earlier sockets are not reused.
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (!IPAddress.TryParse(sIpAddress, out ipAddress))
                {
                    // A host name that is not an address is resolved, and the first address found
                    // is used; a name that cannot be resolved raises SocketException, which is
                    // rethrown.
                    ipAddress = Dns.GetHostEntry(sIpAddress).AddressList[0];
                }
                else
                {
                    ipAddress = IPAddress.Parse(sIpAddress);
                }
                // A port that is not a number throws FormatException up to lblConnect_Click.
                int sPort = Convert.ToInt32(sPortNo);
                IPEndPoint ipEnd = new IPEndPoint(ipAddress, sPort);
                txtChatWindow.Text = "";
                // The socket was just created, so it is neither connected nor bound, and Connect
                // always runs.
                if (m_clientSocket.Connected)
                {
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Close();
                }
                if (!m_clientSocket.IsBound)
                {
                    m_clientSocket.Connect(ipEnd);
                }
                Thread.Sleep(100);
                if (m_clientSocket.Connected)
                {
                    // Send uses WriteLine, so "\r" is followed by a line break.
                    Send("\r");
                    // Arms the first asynchronous receive; OnDataReceived re-arms it after every
                    // chunk.
                    WaitForData();
                }
                #endregion TCPIP
            }
            catch (SocketException)
            {
                throw;
            }
            finally
            {
                if (m_clientSocket.Connected == true)
                {
                    lblConnect.IsEnabled = false;
                    SetDeActiveImgToConnBtn();
                    lblDisconnect.IsEnabled = true;
                    SetActiveImgToDisConnBtn();
                }
                else
                {
                    lblConnect.IsEnabled = true;
                    SetActiveImgToConnBtn();
                    lblDisconnect.IsEnabled = false;
                    SetDeActiveImgToDisConnBtn();
                }
            }
        }
        /// <summary>
        /// Writes cmd and a line break to the socket and flushes it, through a new stream and
        /// writer made for each call.
        /// </summary>
        private void Send(string cmd)
        {
            try
            {
                string sdd = cmd;
                sTempTcpIpCmd = cmd;
                NetworkStream objectStream = new NetworkStream(m_clientSocket);
                StreamWriter objectWriter = new StreamWriter(objectStream);
                // WriteLine adds the line ending, so every TCP command, even "", ends with a line
                // break.
                objectWriter.WriteLine(sdd);
                objectWriter.Flush();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Completes one receive on a worker thread, decodes it as UTF-8, adds it to Response and
        /// sData, redraws the box and asks for the next chunk.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {

                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;

                // EndReceive returns the byte count, and the char array is sized from it. A count
                // of 0 gives an empty string, which is appended before the next receive is armed.
                int sizeOfReceivedBuffer = theSockId.thisSocket.EndReceive(asyn);
                char[] chars = new char[sizeOfReceivedBuffer];
                System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
                int charLen = decoder.GetChars(theSockId.dataBuffer, 0, sizeOfReceivedBuffer, chars, 0);
                System.String szData = new System.String(chars);
                Thread.Sleep(200);
                // A chunk that begins with "\bN\r\n" has every occurrence of that sequence
                // replaced by a plain CR LF.
                if (szData.Length >= 4)
                {
                    string sTem = szData.Substring(0, 4);
                    if (sTem == "\bN\r\n")
                    {
                        szData = szData.Replace("\bN\r\n", sCrLf);
                    }
                }
                Response += szData;
                // sData grows by the whole accumulated Response each time, not just the new chunk.
                sData = sData + Response;
                Cuenta();
                // Re-arming here keeps the receive loop going; an exception before this line ends
                // the loop.
                WaitForData();
            }
            catch (ObjectDisposedException)
            {
                // Closing the socket in Disconnect completes the pending receive with this
                // exception, which is logged to the debugger.
                System.Diagnostics.Debugger.Log(0, "1", "\nOnDataReceived: Socket has been closed\n");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts one asynchronous receive into a new SocketPacket buffer, passing the packet as
        /// state so that OnDataReceived reads the socket and buffer from it.
        /// </summary>
        private void WaitForData()
        {
            try
            {
                if (m_pfnCallBack == null)
                {
                    m_pfnCallBack = new AsyncCallback(OnDataReceived);
                }
                SocketPacket theSocPkt = new SocketPacket();
                theSocPkt.thisSocket = m_clientSocket;
                m_result = m_clientSocket.BeginReceive(theSocPkt.dataBuffer, 0, theSocPkt.dataBuffer.Length, SocketFlags.None, m_pfnCallBack, theSocPkt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Splits sData into lines and hands each one to SetText, which replaces the box with that
        /// line.
        /// </summary>
        public void SetFSCOutPut(string value)
        {
            string[] arrstr = sData.Split('\n');
            if (!isStop)
            {

                for (int i = 0; i <= arrstr.Length - 1; i++)
                {
                    if (!isStop)
                    {
                        SetText(arrstr[i].ToString());
                    }
                    else
                    {
                        while (isStop) ;
                    }
                    // sData is cleared during the first pass of the loop, while the lines already
                    // split out are still shown.
                    sData = string.Empty;
                }
            }
        }
        #endregion TCPIP


        //Added for PowerCall Soft link
        private void HandleCommunication(KeyEventArgs e)
        {
            #region HandlingReturn
            // On Return, sends the typed command on the selected channel. If the last line of the
            // box is a prompt or one of the listed messages, the pass-through prefix is added on
            // every channel; otherwise the prefix is added for TCP only.
            try
            {
                if (e.Key == Key.Return)
                {
                    isStop = false;
                    string sExtractFSCCommand = string.Empty;
                    string sTxtInput = txtChatWindow.Text;
                    string[] sCheckLastStr = sTxtInput.Split('\n');
                    string sTempStr = sCheckLastStr[(sCheckLastStr.Length - 1)].ToString();
                    // The last line is the text after the final '\n', for example "R>" or the
                    // pass-through banner.
                    if (sCheckLastStr[(sCheckLastStr.Length - 1)].ToString().Contains("r>") || sCheckLastStr[(sCheckLastStr.Length - 1)].ToString().Contains("R>") || sCheckLastStr[(sCheckLastStr.Length - 1)].ToString().Contains("ENTER MAIN PASSWORD") || sCheckLastStr[(sCheckLastStr.Length - 1)].ToString().Contains("PASSTHRU TERMINAL MODE ENABLED ([ctrl][Z] to disable)"))
                    {
                        // Any "System" text is stripped from the buffer before it is sent.
                        sEnterdStr = sEnterdStr.Replace("System", "");
                        if (radBtnTCPIP.IsChecked == true)
                        {
                            if (m_clientSocket.Connected == true)
                            {
                                // On TCP the command goes out only while the socket is connected;
                                // Send then adds the line break.
                                Send(sPasThrCmd + sEnterdStr);
                                sEnterdStr = string.Empty;
                            }
                        }
                        else if (radBtnModem.IsChecked == true)
                        {
                            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C))
                            {
                                if (m_clientSocket.Connected == true)
                                {
                                    Send(Convert.ToChar(3).ToString());
                                }
                                else if (serialPort1.IsOpen && serialPort1.IsOpen == true)
                                {
                                    SendModemCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }

                            }
                            else
                            {
                                // SendModemCommand removes the typed characters from the end of
                                // the box and writes the command with CR LF.
                                SendModemCommand(sPasThrCmd + sEnterdStr);
                                MoveDown();
                                sEnterdStr = string.Empty;
                            }
                        }
                        else if (rdbBtnCOM.IsChecked == true)
                        {
                            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C))
                            {
                                if (m_clientSocket.Connected == true)
                                {
                                    Send(Convert.ToChar(3).ToString());
                                }
                                else if (serialPort1.IsOpen && serialPort1.IsOpen == true)
                                {
                                    SendModemCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }
                                else if (cCommPort.IsOpen == true)
                                {
                                    SendCOMCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }

                            }
                            else
                            {
                                SendCOMCommand(sPasThrCmd + sEnterdStr);
                                MoveDown();
                                sEnterdStr = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        sEnterdStr = sEnterdStr.Replace("System", "");
                        // Character code 4 is also stripped from commands typed after something
                        // other than a prompt.
                        sEnterdStr = sEnterdStr.Replace(Convert.ToChar(4).ToString(), "");
                        if (sEnterdStr.ToLower().Contains("pass") == true)
                        {
                            // When the command contains "pass" in any case, every '>' is removed
                            // from it.
                            sEnterdStr = sEnterdStr.Replace(">", "");
                        }
                        if (radBtnTCPIP.IsChecked == true && m_clientSocket.Connected == true)
                        {
                            Send(sPasThrCmd + sEnterdStr);
                            sEnterdStr = string.Empty;
                        }
                        else if (radBtnModem.IsChecked == true)
                        {
                            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C))
                            {
                                if (m_clientSocket.Connected == true)
                                {
                                    Send(Convert.ToChar(3).ToString());
                                }
                                else if (serialPort1.IsOpen && serialPort1.IsOpen == true)
                                {
                                    SendModemCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }

                            }
                            else
                            {
                                // Modem and COM send the bare command here without the sPasThrCmd
                                // prefix, while TCP above keeps it.
                                SendModemCommand(sEnterdStr);
                                MoveDown();
                                sEnterdStr = string.Empty;
                            }
                        }
                        else if (rdbBtnCOM.IsChecked == true)
                        {
                            if ((Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C))
                            {
                                if (m_clientSocket.Connected == true)
                                {
                                    Send(Convert.ToChar(3).ToString());
                                }
                                else if (serialPort1.IsOpen && serialPort1.IsOpen == true)
                                {
                                    SendModemCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }
                                else if (cCommPort.IsOpen == true)
                                {
                                    SendCOMCommand(Convert.ToChar(3).ToString());
                                    MoveDown();
                                }

                            }
                            else
                            {
                                SendCOMCommand(sEnterdStr);
                                MoveDown();
                                sEnterdStr = string.Empty;
                            }
                        }
                        sEnterdStr = string.Empty;
                    }
                }
                string sdata = sData;
            }
            catch (Exception)
            {

                throw;
            }

            #endregion HandlingReturn
        }
        /// <summary>
        /// Applies the background colour named in the picker; a name with no case leaves the colour
        /// unchanged.
        /// </summary>
        private void SelectBackground()
        {
            try
            {
                switch (cmbSystemColor.SelectedItem.ToString())
                {
                    case "White":
                        txtChatWindow.Background = System.Windows.Media.Brushes.White;
                        break;
                    case "Red":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Red;
                        break;
                    case "Blue":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Blue;
                        break;
                    case "Green":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Green;
                        break;
                    case "Yellow":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Yellow;
                        break;
                    case "Brown":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Brown;
                        break;
                    case "Navy Blue":
                        // The list entry "Navy Blue" maps to Brushes.Navy.
                        txtChatWindow.Background = System.Windows.Media.Brushes.Navy;
                        break;
                    case "Olive":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Olive;
                        break;
                    case "Pink":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Pink;
                        break;
                    case "Salmon":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Salmon;
                        break;
                    case "Violet":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Violet;
                        break;
                    case "Black":
                        txtChatWindow.Background = System.Windows.Media.Brushes.Black;
                        break;
                }
                txtChatWindow.Focus();

            }
            catch (Exception)
            {
                throw;

            }

        }
        /// <summary>
        /// Applies the text colour named in the picker, using the same names as the background
        /// list.
        /// </summary>
        private void SelectForeground()
        {

            try
            {
                switch (cmbBoxFontColor.SelectedItem.ToString())
                {
                    case "White":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.White;
                        break;
                    case "Red":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Red;
                        break;
                    case "Green":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Green;
                        break;
                    case "Yellow":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Yellow;
                        break;
                    case "Brown":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Brown;
                        break;
                    case "Navy Blue":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Navy;
                        break;
                    case "Olive":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Olive;
                        break;
                    case "Pink":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Pink;
                        break;
                    case "Salmon":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Salmon;
                        break;
                    case "Violet":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Violet;
                        break;
                    case "Blue":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Blue;
                        break;
                    case "Black":
                        txtChatWindow.Foreground = System.Windows.Media.Brushes.Black;
                        break;

                }
                txtChatWindow.Focus();
            }
            catch (Exception)
            {

                throw;
            }
        }
        private void LoadSiteID()
        {
        }

        /// <summary>
        /// Saves the current terminal text as FSC.txt in the chosen folder, replacing any existing
        /// file of that name.
        /// </summary>
        private void DownloadFile()
        {
            try
            {
                if (!comBoxSiteId.SelectedIndex.Equals(0))
                {
                    // A Windows Forms folder dialog is used from this WPF window; nothing is
                    // written if the user cancels.
                    System.Windows.Forms.FolderBrowserDialog fldr = new System.Windows.Forms.FolderBrowserDialog();
                    if (fldr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        using (StreamWriter s = new StreamWriter(fldr.SelectedPath + "\\FSC.txt"))
                        {
                            s.WriteLine(txtChatWindow.Text);
                            s.Close();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select the Site ID", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the selected site's connection row, sets the pass-through flag and selects the
        /// default channel's radio button, disabling the other two.
        /// </summary>
        private void SelectConnectionInfo()
        {

            try
            {
                if (comBoxSiteId.SelectedIndex > 0)
                {

                    SqlDataAdapter adapSites = new SqlDataAdapter("Select [SiteConnectInfo].comport,[SiteConnectInfo].defaultconn,[SiteConnectInfo].phoneport,[SiteConnectInfo].ipaddress,[SiteGauge].ConnectMethod,[SiteConnectInfo].SiteId From [SiteConnectInfo] inner join [SiteGauge] on SiteGauge.siteID=SiteConnectInfo.siteID where SiteConnectInfo.siteID =@SiteId", sConnStr);
                    // The value is the padded SiteId text from the combo box, such as "007".
                    adapSites.SelectCommand.Parameters.AddWithValue("@SiteId", comBoxSiteId.SelectedValue.ToString());
                    DataSet dsConnInfo = new DataSet();
                    adapSites.Fill(dsConnInfo);
                    if (dsConnInfo.Tables.Count > 0 && dsConnInfo.Tables[0].Rows.Count > 0)
                    {
                        //Added for PowerCall
                        if (dsConnInfo.Tables[0].Rows[0][3] != null)
                        {
                            // Columns are read by position: 0 comport, 1 defaultconn, 2 phoneport,
                            // 3 ipaddress, 4 ConnectMethod. Only the first joined row is used.
                            if (dsConnInfo.Tables[0].Rows[0][4].ToString() == "3")
                            {
                                isEnabledPassThrough = true;
                            }
                            else
                            {
                                isEnabledPassThrough = false;
                            }
                        }
                        //End
                        sCommConn = dsConnInfo.Tables[0].Rows[0][0].ToString();
                        sDefaultConn = dsConnInfo.Tables[0].Rows[0][1].ToString();
                        sPhonePort = dsConnInfo.Tables[0].Rows[0][2].ToString();
                        sIpAddress = dsConnInfo.Tables[0].Rows[0][3].ToString();

                        // "TCPIP" and "IP" in any case both select TCP/IP. A value that matches
                        // none of the branches leaves the radio buttons as EnableOrDisableRdbBtn
                        // set them.
                        if (sDefaultConn.ToUpper() == "TCPIP" || sDefaultConn.ToUpper() == "IP")
                        {
                            radBtnTCPIP.Content = "TCP/IP (DEFAULT)";
                            radBtnModem.Content = "MODEM";
                            rdbBtnCOM.Content = "COM";
                            radBtnTCPIP.IsChecked = true;
                            radBtnModem.IsEnabled = false;
                            rdbBtnCOM.IsEnabled = false;
                            rdbBtnOn.IsChecked = true;
                            rdbBtnOn.IsEnabled = true;
                            rdbBtnOff.IsEnabled = true;
                            btnDownLoad.IsEnabled = true;
                        }
                        else if (sDefaultConn.ToUpper() == "MODEM")
                        {
                            radBtnTCPIP.Content = "TCP/IP";
                            radBtnModem.Content = "MODEM (DEFAULT)";
                            rdbBtnCOM.Content = "COM";
                            radBtnModem.IsChecked = true;
                            radBtnTCPIP.IsEnabled = false;
                            rdbBtnCOM.IsEnabled = false;
                            rdbBtnOn.IsChecked = true;
                            rdbBtnOn.IsEnabled = true;
                            rdbBtnOff.IsEnabled = true;
                            btnDownLoad.IsEnabled = true;
                        }
                        else if (sDefaultConn.ToUpper() == "COM")
                        {
                            radBtnTCPIP.Content = "TCP/IP";
                            radBtnModem.Content = "MODEM";
                            rdbBtnCOM.Content = "COM (DEFAULT)";
                            rdbBtnCOM.IsChecked = true;
                            radBtnModem.IsEnabled = false;
                            radBtnTCPIP.IsEnabled = false;
                            rdbBtnOn.IsChecked = true;
                            rdbBtnOn.IsEnabled = true;
                            rdbBtnOff.IsEnabled = true;
                            btnDownLoad.IsEnabled = true;
                        }
                        else if (sDefaultConn == null || sDefaultConn == string.Empty)
                        {
                            if (sIpAddress != null && sIpAddress != string.Empty)
                            {
                                radBtnTCPIP.IsChecked = true;
                            }
                            else if (sPhonePort != null && sPhonePort != string.Empty)
                            {
                                radBtnModem.IsChecked = true;
                            }
                            else if (sCommConn != null && sCommConn != string.Empty)
                            {
                                rdbBtnCOM.IsChecked = true;
                            }
                            else
                            {
                                radBtnTCPIP.IsEnabled = false;
                                radBtnModem.IsEnabled = false;
                                rdbBtnCOM.IsEnabled = false;
                                radBtnTCPIP.IsChecked = false;
                                radBtnModem.IsChecked = false;
                                rdbBtnCOM.IsChecked = false;
                                rdbBtnOn.IsChecked = false;
                                rdbBtnOff.IsChecked = false;
                                rdbBtnOn.IsEnabled = false;
                                rdbBtnOff.IsEnabled = false;
                                btnDownLoad.IsEnabled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resets the per-connection buffers and opens the channel whose radio button is checked,
        /// tested in the order COM, modem, TCP.
        /// </summary>
        private void ConnectFSC()
        {
            try
            {
                // Clearing mModemOP resets the serial Backspace guard, so output from an earlier
                // session does not count.
                mModemOP = string.Empty;
                sCOMCmd = string.Empty;
                sEnterdStr = string.Empty;
                if (rdbBtnCOM.IsChecked == true)
                {
                    ComConnection();
                }
                else if (radBtnModem.IsChecked == true)
                {
                    ModemConnect();
                }
                else if (radBtnTCPIP.IsChecked == true)
                {
                    // sIpAddress must look like "host/4000"; without a '/', reading the port
                    // element throws IndexOutOfRangeException.
                    string[] sIpPort = sIpAddress.ToString().Split("/".ToCharArray());
                    TCPIPConnect(sIpPort[0].ToString(), sIpPort[1].ToString());
                }
                // The box becomes editable and the site picker is locked only when some channel
                // really opened; Disconnect undoes both.
                if ((radBtnTCPIP.IsChecked == true && m_clientSocket.Connected == true) || ((serialPort1 != null && serialPort1.IsOpen == true) || (cCommPort != null && cCommPort.IsOpen == true)))
                {
                    txtChatWindow.IsReadOnly = false;
                    comBoxSiteId.IsEnabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Configures the shared COM port from the site's settings and opens it.
        /// </summary>
        private void ComConnection()
        {
            try
            {
                DataSet dsConnInfo = new DataSet();
                dsConnInfo = GetModemConnInfo(comBoxSiteId.SelectedValue.ToString());
                if (dsConnInfo.Tables.Count > 0 && dsConnInfo.Tables[0].Rows.Count > 0)
                {
                    // Columns 0 to 4 of the query in GetModemConnInfo are Baud, Parity, Length
                    // (data bits), Stopbits and Port.
                    int iBaud = Convert.ToInt32(dsConnInfo.Tables[0].Rows[0][0].ToString());
                    Parity parity = GetParity(dsConnInfo.Tables[0].Rows[0][1].ToString().ToUpper());
                    int iBit = Convert.ToInt32(dsConnInfo.Tables[0].Rows[0][2].ToString());
                    StopBits stopBit = GetStopBits(dsConnInfo.Tables[0].Rows[0][3].ToString());
                    string sPort = dsConnInfo.Tables[0].Rows[0][4].ToString();
                    cCommPort.PortName = sPort;
                    cCommPort.BaudRate = iBaud;
                    cCommPort.Parity = parity;
                    cCommPort.DataBits = iBit;
                    cCommPort.StopBits = stopBit;
                    // Reads wait up to 60 seconds; the handler uses ReadExisting.
                    cCommPort.ReadTimeout = 60000;
                    // The DataReceived handler is attached each time this runs on the reused
                    // cCommPort.
                    cCommPort.DataReceived += new SerialDataReceivedEventHandler(cCommPort_DataReceived);
                    cCommPort.DtrEnable = true;
                    cCommPort.Handshake = Handshake.None;
                    // If the port is already open, the buttons show it as connected and the
                    // exception tells the user so.
                    if (cCommPort.IsOpen)
                    {
                        lblDisconnect.IsEnabled = true;
                        SetActiveImgToDisConnBtn();
                        lblConnect.IsEnabled = false;
                        SetDeActiveImgToConnBtn();
                        throw new Exception("Port has been opened already");
                    }
                    if (cCommPort.IsOpen)
                    {
                        cCommPort.Close();
                    }
                    cCommPort.Open();
                    txtChatWindow.Text = "";
                    // SetText does nothing unless the TCP socket is connected.
                    SetText(strData);
                }
            }
            catch (Exception)
            {
                // On failure, Disconnect is enabled before the error goes up; the finally block
                // then sets both buttons from whether the port is actually open.
                lblDisconnect.IsEnabled = true;
                SetActiveImgToDisConnBtn();
                throw;
            }
            finally
            {
                if (cCommPort.IsOpen == true)
                {
                    lblConnect.IsEnabled = false;
                    SetDeActiveImgToConnBtn();
                    lblDisconnect.IsEnabled = true;
                    SetActiveImgToDisConnBtn();
                }
                else
                {
                    lblConnect.IsEnabled = true;
                    SetActiveImgToConnBtn();
                    lblDisconnect.IsEnabled = false;
                    SetDeActiveImgToDisConnBtn();
                }
                txtChatWindow.Focus();
            }
        }

        /// <summary>
        /// Returns every SiteId from the Site table, keeping the adapter and data set in fields.
        /// </summary>
        public DataSet GetSiteIDs()
        {
            try
            {

                adapSites = new SqlDataAdapter("Select siteid from [Site]", sConnStr);
                dsSite = new DataSet();
                adapSites.Fill(dsSite);
                return dsSite;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the connection columns for one site; a null id is passed to SQL as DBNull.
        /// </summary>
        public DataSet GetConnectionInfo(string sSiteId)
        {
            try
            {
                adapSites = new SqlDataAdapter("Select comport,defaultconn,phoneport,ipaddress From [SiteConnectInfo] where SiteId =@SiteId", sConnStr);
                adapSites.SelectCommand.Parameters.AddWithValue("@SiteId", (object)sSiteId ?? DBNull.Value);
                DataSet dsConnInfo = new DataSet();
                dsConnInfo = new DataSet();
                adapSites.Fill(dsConnInfo);
                return dsConnInfo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the serial and dial settings for one site. The callers read columns 0 to 5 by
        /// position: Baud, Parity, Length, Stopbits, Port and SitePhone.
        /// </summary>
        public DataSet GetModemConnInfo(string sSiteId)
        {
            try
            {

                adapSites = new SqlDataAdapter("SELECT Baud,Parity,Length,Stopbits,Port,SitePhone,LoginName,PassWord1,PassWord2 ,comport,DefaultConn,ipaddress,ModemInitString,PreDialStr,PostDialStr,Site.System FROM SiteConnectInfo JOIN Site on Site.SiteId=SiteConnectInfo.SiteId WHERE SiteconnectInfo.SiteId=@SiteId", sConnStr);
                adapSites.SelectCommand.Parameters.AddWithValue("@SiteId", (object)sSiteId ?? DBNull.Value);
                DataSet dsConnInfo = new DataSet();
                dsConnInfo = new DataSet();
                adapSites.Fill(dsConnInfo);
                return dsConnInfo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the modem port, dials the site, and polls on the UI thread until a prompt, a modem
        /// result or a long silence, then shows the transcript and switches to event-driven
        /// reading.
        /// </summary>
        private void ModemConnect()
        {
            try
            {
                serialPort1 = new SerialPort();
                strData = string.Empty;
                DataSet dsConnInfo = new DataSet();
                dsConnInfo = GetModemConnInfo(comBoxSiteId.SelectedValue.ToString());
                if (dsConnInfo.Tables.Count > 0 && dsConnInfo.Tables[0].Rows.Count > 0)
                {
                    int iBaud = Convert.ToInt32(dsConnInfo.Tables[0].Rows[0][0].ToString());
                    Parity parity = GetParity(dsConnInfo.Tables[0].Rows[0][1].ToString().ToUpper());
                    int iBit = Convert.ToInt32(dsConnInfo.Tables[0].Rows[0][2].ToString());
                    StopBits stopBit = GetStopBits(dsConnInfo.Tables[0].Rows[0][3].ToString());
                    string sPort = dsConnInfo.Tables[0].Rows[0][4].ToString();
                    // Builds the AT dial command from the SitePhone column.
                    string sCommandStr = "ATDT" + dsConnInfo.Tables[0].Rows[0][5].ToString();
                    serialPort1.PortName = sPort;
                    serialPort1.BaudRate = iBaud;
                    serialPort1.Parity = parity;
                    serialPort1.DataBits = iBit;
                    serialPort1.StopBits = stopBit;
                    // The read timeout is 5 ms, and the loop reads with ReadExisting, which does
                    // not wait for data.
                    serialPort1.ReadTimeout = 5;
                    serialPort1.DtrEnable = true;
                    // Modem flow control uses RTS/CTS, unlike the COM connection, which uses none.
                    serialPort1.Handshake = Handshake.RequestToSend;
                    if (serialPort1.IsOpen)
                    {
                        lblDisconnect.IsEnabled = true;
                        SetActiveImgToDisConnBtn();
                        lblConnect.IsEnabled = false;
                        SetDeActiveImgToConnBtn();
                        throw new Exception("Port has been opened already");
                    }
                    serialPort1.Open();
                    // The write timeout comes from the config file (60000 ms by default) and is
                    // set after the port opens; a dial write that times out reaches
                    // lblConnect_Click's timeout message.
                    serialPort1.WriteTimeout = ModemTimeOut();
                    // The dial command is terminated with CR LF.
                    serialPort1.Write(sCommandStr + Convert.ToChar(13) + Convert.ToChar(10));
                    txtChatWindow.Text = "";
                    int iCount = 0;
                    // This loop polls on the UI thread once a second, so the window does not
                    // respond until it exits. The counter advances on every poll that reads
                    // nothing: after 31 empty polls, about 31 seconds, the loop gives up.
                    while (true)
                    {
                        strTemp = serialPort1.ReadExisting();
                        strData = strData + strTemp;
                        if (strTemp == "")
                        {
                            iCount++;
                        }
                        // The loop stops at a prompt, a line ending in ':' or '?', or a modem
                        // failure message such as BUSY or NO CARRIER.
                        if (strData.ToUpper().Contains("r>") || strData.ToUpper().Contains("R>") || (strData.Trim().EndsWith(":")) || (strData.Trim().EndsWith("?")) || (strData.ToUpper().Contains("BUSY")) || (strData.ToUpper().Contains("NO CARRIER")) || (strData.ToUpper().Contains("NO DIALTONE")) || (strData.ToUpper().Contains("NO ANSWER")))
                        {
                            status = true;
                            break;
                        }
                        if (iCount > 30)
                        {
                            status = true;
                            break;
                        }

                        Thread.Sleep(1000);
                    }
                    // If nothing was received at all, a fixed message is shown in place of the
                    // transcript.
                    if (strData == "")
                    {
                        strData = "Could not establish connection.";
                    }
                    g = strData;
                    AddTextToTextBox();
                    // The handler is attached only after the polling loop, so the loop and the
                    // event never read the port at the same time.
                    serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
                }
            }
            catch (Exception)
            {
                lblDisconnect.IsEnabled = true;
                SetActiveImgToDisConnBtn();
                throw;
            }
            finally
            {
                if (serialPort1.IsOpen == true)
                {
                    lblConnect.IsEnabled = false;
                    SetDeActiveImgToConnBtn();
                    lblDisconnect.IsEnabled = true;
                    SetActiveImgToDisConnBtn();
                }
                else
                {
                    lblConnect.IsEnabled = true;
                    SetActiveImgToConnBtn();
                    lblDisconnect.IsEnabled = false;
                    SetDeActiveImgToDisConnBtn();
                }
            }
        }
        /// <summary>
        /// Returns the modem write timeout in milliseconds from the ModemConnectionSleepTime
        /// setting, or 60000 when the file or key is missing.
        /// </summary>
        private int ModemTimeOut()//Modem write timeout read from the application config
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node;
            string strDestConfigpath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // The config file path comes from the executing assembly's path, with the exe name
            // replaced by the config file name.
            strDestConfigpath = strDestConfigpath.Replace("PhoenixSQL.exe", "PhoenixSQL.exe.config");
            int iModemConnSleepTime = 60000;
            if (File.Exists(strDestConfigpath))
            {
                doc.Load(strDestConfigpath);
                // The setting is looked up under a location element of the configuration file, not
                // under the top-level appSettings.
                node = doc.SelectSingleNode("configuration/location/appSettings/add[@key='ModemConnectionSleepTime']");
                if (node != null)
                {
                    // A value that is not a number throws FormatException here.
                    iModemConnSleepTime = Convert.ToInt32(node.Attributes["value"].Value);
                }
            }

            return iModemConnSleepTime;
        }
        /// <summary>
        /// Closes the socket and both serial ports if they are open, then returns the window to its
        /// not-connected state.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                if (m_clientSocket != null)
                {
                    if (m_clientSocket.Connected)
                    {
                        // Closing the socket completes the pending receive, and OnDataReceived
                        // catches the ObjectDisposedException.
                        m_clientSocket.Close();
                    }
                }
                if (serialPort1 != null)
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                        // The modem port is disposed, which is why ModemConnect creates a new one
                        // for each connect.
                        serialPort1.Dispose();
                    }
                }
                if (cCommPort != null && cCommPort.IsOpen)
                {
                    // The COM port is closed but kept, because ComConnection reuses the same
                    // object.
                    cCommPort.Close();
                }
                lblConnect.IsEnabled = true;
                SetActiveImgToConnBtn();
                lblDisconnect.IsEnabled = false;
                SetDeActiveImgToDisConnBtn();
                // The UI thread pauses 500 ms before the box becomes read-only and the site picker
                // is unlocked.
                Thread.Sleep(500);
                txtChatWindow.IsReadOnly = true;
                comBoxSiteId.IsEnabled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns false while the socket or either serial port is open; otherwise resets the
        /// buttons and the box and returns true.
        /// </summary>
        private bool Exit()
        {
            try
            {
                if ((m_clientSocket != null && m_clientSocket.Connected) || (serialPort1 != null && serialPort1.IsOpen) || (cCommPort != null && cCommPort.IsOpen))
                {
                    MessageBox.Show("Terminal Window is currently in use", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
                lblConnect.IsEnabled = true;
                SetActiveImgToConnBtn();
                lblDisconnect.IsEnabled = false;
                SetDeActiveImgToDisConnBtn();
                Thread.Sleep(500);
                txtChatWindow.IsReadOnly = true;
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The radio buttons are enabled only when a real site is selected, not the placeholder.
        /// </summary>
        private void EnableOrDisableRdbBtn()
        {
            try
            {
                if (comBoxSiteId.SelectedIndex > 0)
                {
                    rdbBtnCOM.IsEnabled = true;
                    radBtnModem.IsEnabled = true;
                    radBtnTCPIP.IsEnabled = true;
                }
                else
                {
                    rdbBtnCOM.IsEnabled = false;
                    radBtnModem.IsEnabled = false;
                    radBtnTCPIP.IsEnabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Maps uppercase text to Parity; ComConnection and ModemConnect uppercase it first, so
        /// "none" gives Parity.None. Unknown text gives Parity.Even.
        /// </summary>
        private Parity GetParity(string sParity)
        {
            Parity p = Parity.Even;
            try
            {
                switch (sParity)
                {
                    case "EVEN":
                        p = Parity.Even;
                        break;
                    case "ODD":
                        p = Parity.Odd;
                        break;
                    case "NONE":
                        p = Parity.None;
                        break;
                    case "MARK":
                        p = Parity.Mark;
                        break;
                    case "SPACE":
                        p = Parity.Space;
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return p;

        }
        /// <summary>
        /// Matches the exact text, so "1.0" or " 1" falls through to StopBits.None.
        /// </summary>
        private StopBits GetStopBits(string sStopBits)
        {
            StopBits oStopBits;
            try
            {
                switch (sStopBits)
                {
                    case "1":
                        oStopBits = StopBits.One;
                        break;
                    case "1.5":
                        oStopBits = StopBits.OnePointFive;
                        break;
                    case "2":
                        oStopBits = StopBits.Two;
                        break;
                    default:
                        oStopBits = StopBits.None;
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return oStopBits;
        }
        #region PowerCall Softlink
        /// <summary>
        /// Appends g to the box and to mModemOP on the UI thread, turning control codes into
        /// spaces; called from another thread, it re-runs itself through a synchronous Invoke.
        /// </summary>
        public void AddTextToTextBox()
        {
            if (txtChatWindow.Dispatcher.CheckAccess())
            {
                // mModemOP keeps the raw chunk, control codes included; the serial Backspace guard
                // compares its length with the box.
                mModemOP = mModemOP + g;
                // A trailing CR LF is dropped before the new text is appended: "R>\r\n" followed
                // by "X" shows as "R>X".
                if (txtChatWindow.Text.EndsWith(sCrLf))
                {
                    txtChatWindow.Text = txtChatWindow.Text.Substring(0, txtChatWindow.Text.Length - 2);
                }
                txtChatWindow.Text = txtChatWindow.Text + g;
                // Codes 3, 1 and 7 and backspace each become a single space.
                txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(3).ToString(), " ");
                txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(1).ToString(), " ");
                txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(7).ToString(), " ");
                txtChatWindow.Text = txtChatWindow.Text.Replace("\b", " ");
                txtChatWindow.Text = txtChatWindow.Text.Replace(Convert.ToChar(7).ToString(), " ");
                // Clearing g makes sure the same chunk is not shown twice.
                g = string.Empty;
            }
            else
            {
                txtChatWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(AddTextToTextBox));
            }
        }
        /// <summary>
        /// Writes a typed command to the modem port, first removing the characters that were typed
        /// into the box.
        /// </summary>
        public void SendModemCommand(object oModemCmd)
        {
            try
            {
                if (serialPort1.IsOpen == true)
                {

                    string sModemCmd = oModemCmd.ToString();
                    if (sModemCmd == "BACKUP" || sModemCmd == "SYSBACKUP")
                    {
                        sModeCommand = sModemCmd;
                    }
                    // An empty or single-space command writes only character 13.
                    if (sModemCmd == "" || sModemCmd == " ")
                    {
                        serialPort1.Write(Convert.ToChar(13).ToString());
                    }
                    else
                    {
                        int iLen = sModemCmd.Length;
                        // Example: after typing "STATUS", the last 6 characters of the box are
                        // removed and "STATUS\r\n" is written. If the box is shorter than the
                        // command, Remove throws.
                        if (sModemCmd != Convert.ToChar(3).ToString())
                        {
                            txtChatWindow.Text = txtChatWindow.Text.Remove(txtChatWindow.Text.Length - sModemCmd.Length, sModemCmd.Length);
                        }
                        // Code 3 is written with CR LF after it and without touching the box.
                        serialPort1.Write(sModemCmd + Convert.ToChar(13) + Convert.ToChar(10));
                    }
                    MoveDown();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same as SendModemCommand but for the COM port, except that code 3 is written on its own
        /// with no line ending.
        /// </summary>
        public void SendCOMCommand(object oCOMCmd)
        {
            try
            {
                if (cCommPort.IsOpen == true)
                {

                    sCOMCmd = oCOMCmd.ToString();
                    if (sCOMCmd == "BACKUP" || sCOMCmd == "SYSBACKUP")
                    {
                        sModeCommand = sCOMCmd;
                    }
                    if (sCOMCmd == "" || sCOMCmd == " ")
                    {
                        cCommPort.Write(Convert.ToChar(13).ToString());
                    }
                    else if (sCOMCmd == Convert.ToChar(3).ToString())
                    {
                        cCommPort.Write(Convert.ToChar(3).ToString());
                    }
                    else
                    {
                        int iLen = sCOMCmd.Length;
                        if (sCOMCmd != Convert.ToChar(3).ToString())
                        {
                            txtChatWindow.Text = txtChatWindow.Text.Remove(txtChatWindow.Text.Length - sCOMCmd.Length, sCOMCmd.Length);
                        }
                        // Other commands get CR LF after the typed text is removed from the end of
                        // the box.
                        cCommPort.Write(sCOMCmd + sCrLf);
                    }
                    MoveDown();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion PowerCall Softlink

        /// <summary>
        /// Puts the caret after the last character and gives the box focus.
        /// </summary>
        public void MoveDown()
        {
            try
            {
                txtChatWindow.SelectionStart = txtChatWindow.Text.Length;
                txtChatWindow.Focus();
            }
            catch (Exception)
            {

                throw;
            }
        }
        #region ControlZSoftLink
        /// <summary>
        /// Preview handlers on the window see command routing before the text box, so Undo and Redo
        /// from the box are caught here.
        /// </summary>
        public void HandleCtrlZ()
        {
            CommandManager.AddPreviewCanExecuteHandler(this, OnPreviewCanExecuteHandler);
            CommandManager.AddPreviewExecutedHandler(this, OnPreviewExecutedEvent);

        }
        #endregion ControlZSoftLink
        #region Animation
        private void SetActiveImgToConnBtn()
        {
        }

        private void SetDeActiveImgToConnBtn()
        {
        }


        private void SetActiveImgToDisConnBtn()
        {
        }

        private void SetDeActiveImgToDisConnBtn()
        {
        }
        #endregion Animation



        #region Dispose
        /// <summary>
        /// Win32 functions used by lblExit_MouseLeftButtonUp to find the ancestor window and post
        /// it a message.
        /// </summary>
        [DllImport("user32", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern IntPtr GetAncestor(IntPtr hwnd, int flags);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        #endregion Dispose




    }
}
