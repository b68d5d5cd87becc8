/*
 * A text box that acts as a serial terminal: keystrokes build a pending command, and Enter or ';'
 * either hands it to OnCommand subscribers or sends it through iSerial under its mutex. Each
 * finished command is appended to a log, and the whole text is rebuilt from that log plus the
 * pending line on every change. The log also drives Up/Down history recall. For SAVE or RAM
 * commands the mutex timeout and device heartbeat are raised for the call and restored afterwards.
 * Connect must run before any key reaches OnKeyPress, since redrawing reads iSerial.promptText.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using CommsLibrary;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;
using System.Text;

// Remember: all text manipulations calling Serial PORT commands 
// must use the mutex and respect the heart beat if open!!

namespace DraveLia
{
    [ComVisible(false)]
    public partial class TerminalControl : TextBox
    {
        #region properties, delegates and variables
        public ISerial iSerial;
        /// <summary>
        /// Timeouts given for 19200 baud; OnKeyPress scales them by the actual baud rate.
        /// </summary>
        public int readTimeout;
        public int mutexTimeout;
        /// <summary>
        /// When set, the sent command is upper-cased, but the logged commandRaw keeps the text as
        /// typed, because it was captured before the conversion.
        /// </summary>
        public bool useUpperCase;

        public class Command
        {
            public string commandRaw;
            public string commandFiltered;
            /// <summary>
            /// Stays null if the mutex could not be taken; redraw then appends nothing after the
            /// space.
            /// </summary>
            public string reply;
            /// <summary>
            /// Set by an OnCommand subscriber to skip the serial transaction; the command is still
            /// logged and shown.
            /// </summary>
            public bool handled;
        }

        public delegate void CommandDelegate(Command command);
        public event CommandDelegate OnCommand;

        /// <summary>
        /// The pending line: raw is what gets sent, filtered is what is displayed. Every edit path
        /// changes both by one character, so their lengths stay equal, which backspace relies on.
        /// </summary>
        private string kCommandRaw = "";
        private string kCommandFiltered = "";
        private List<Command> commandLog = new List<Command>();
        /// <summary>
        /// Index into commandLog for history recall; equal to commandLog.Count means no entry is
        /// recalled and a new line is being edited.
        /// </summary>
        private int commandLogPointer = -1;

        /// <summary>
        /// Reentrancy guard for resizeTextBox.
        /// </summary>
        private bool resizeScrollBarDelayedAction = false;
        private const int WM_HSCROLL = 0x114;
        private const int SB_PAGELEFT = 2;
        private const int SB_PAGERIGHT = 3;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        private const int SB_LINELEFT = 0;
        private const int SB_LINERIGHT = 1;
        private const int SB_LEFT = 6;
        private const int SB_RIGHT = 7;
        #endregion

        public TerminalControl()
        {
            InitializeComponent();
            resizeTextBox();
        }



        // iSerial should have been initialized appropriately before
        // calling this method.
        public void Connect(ISerial _iSerial)
        {
            iSerial = _iSerial;
            // The prompt is only written into an empty box, so reconnecting keeps existing output.
            if (Text == "")
            {
                Text = iSerial.promptText + ">"; ;
            }
            // Puts the caret at the end of the text.
            this.SelectionStart = this.Text.Length;
            resizeTextBox();
        }

        #region overidden key press events
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c;

            c = e.KeyChar;
            if (c == 0x0d || c == ';')
            {
                string sRaw = null;
                string sFiltered = "";
                Command command = new Command();
                command.commandRaw = kCommandRaw;
                command.commandFiltered = kCommandFiltered;

                if (OnCommand != null) OnCommand(command);

                if (!command.handled && iSerial.GetMutex())
                {
                    int oldMutexTimeout = -1, oldHeartbeat = -1;
                    string rawUpperCase = kCommandRaw.ToUpper();
                    // Long-running commands get a longer mutex timeout: any text containing RAM,
                    // or containing SAVE with no '_' and without ALLSAVE. For example, "save"
                    // qualifies, but "SAVE_X" and "ALLSAVE" do not.
                    if ((rawUpperCase.Contains("SAVE") && (!rawUpperCase.Contains("_") && !rawUpperCase.Contains("ALLSAVE"))) || rawUpperCase.Contains("RAM"))
                    {
                        int q = readTimeout;
                        int w = mutexTimeout;
                        // Slower links get proportionally longer: mutexTimeout 5000 at 9600 baud
                        // gives w = 5000*19200/9600 = 10000. A baud rate of 0 leaves the values
                        // unscaled and avoids dividing by zero.
                        if (iSerial.BaudRate > 0)
                        {
                            q *= 19200;
                            q /= iSerial.BaudRate;
                            w *= 19200;
                            w /= iSerial.BaudRate;
                        }
                        ExtendMutexTimout(w, out oldMutexTimeout, out oldHeartbeat);
                    }

                    if (useUpperCase) kCommandRaw = rawUpperCase;
                    // A reply that is only the prompt counts as no reply.
                    if (iSerial.Transaction(kCommandRaw, out sRaw) && sRaw != iSerial.promptText + ">")
                    {
                        for (int i = 0; i < sRaw.Length; i++)
                        {
                            char ch = sRaw[i];
                            // Keeps printable ASCII (32..126) plus tab, CR and LF, and drops
                            // everything else.
                            if ((ch < 32 || ch > 126) && (ch != 0x09 && ch != 0x0d && ch != 0x0a)) continue;
                            sFiltered += ch.ToString();
                        }
                        command.reply = sFiltered;
                    }
                    else
                    {
                        command.reply = "NO REPLY";
                    }
                    // oldMutexTimeout stays -1 unless ExtendMutexTimout ran and got the mutex, so
                    // the restore is paired only with a real extension.
                    if (oldMutexTimeout != -1)
                    {
                        RestoreMutexTimeout(oldMutexTimeout, oldHeartbeat);
                    }
                    iSerial.ReleaseMutex();
                }

                // reinitialize
                kCommandRaw = "";
                kCommandFiltered = "";

                commandLog.Add(command);
                // Resets history to one past the newest entry.
                commandLogPointer = commandLog.Count;
            }
            else if (c == 0x08)
            {
                // Backspace on an empty pending line does nothing. The old text cannot be erased,
                // because e.Handled suppresses the default editing and redraw rebuilds from the
                // log.
                if (kCommandRaw.Length > 0)
                {
                    kCommandRaw = kCommandRaw.Substring(0, kCommandRaw.Length - 1);
                    kCommandFiltered = kCommandFiltered.Substring(0, kCommandFiltered.Length - 1);
                }
            }
            else if (c == 0x1b)
            {
                // do nothing -- this would have been handled by prevous lines;
            }
            else if (c == 0x03)
            {
                CopyToClipboard();
            }
            else if (c == 0x16)
            {
                PasteFromClipboard();
            }
            else if (c == '\n')
            {
                // do nothing -- this would have been handled by prevous lines;
            }
            else
            {
                kCommandRaw += c;
                // After "ECHO ON" plus at least one more character (case-insensitive), further
                // characters are displayed as '*'. For example, typing "echo on ab": the 8th
                // character ' ' fails the "ECHO NOW" prefix test, so the display reads "echo
                // on***" while the raw text keeps the real characters.
                if (kCommandRaw.Length > 7 && kCommandRaw.ToUpper().StartsWith("ECHO ON"))
                {
                    string s = "ECHO NOW";
                    if (s.Length > kCommandRaw.Length) s = s.Substring(0, kCommandRaw.Length);
                    if (kCommandRaw.ToUpper().StartsWith(s))
                    {
                        kCommandFiltered += c;
                    }
                    else
                    {
                        kCommandFiltered += "*";
                    }

                }
                else
                {
                    kCommandFiltered += c;
                }
            }
            // Every key path ends with a full redraw, including paste and Ctrl+C.
            redrawTextBox();
            e.Handled = true;
        }

        /// <summary>
        /// Raises the mutex timeout only if the new value is larger. It then raises the device
        /// heartbeat to twice the timeout in seconds, capped at 300, if the heartbeat is nonzero
        /// and lower. For example, 10000 ms gives a heartbeat of 20. The out values let
        /// RestoreMutexTimeout undo the change.
        /// </summary>
        public void ExtendMutexTimout(int newMutexTimeout, out int oldMutexTimeout, out int oldHeartbeat)
        {
            oldMutexTimeout = -1;
            oldHeartbeat = -1;
            if (iSerial.GetMutex())
            {
                oldMutexTimeout = iSerial.MutexTimeout;
                if (newMutexTimeout > oldMutexTimeout)
                {
                    iSerial.MutexTimeout = newMutexTimeout;
                    if (iSerial.GetParam("HBEAT", out oldHeartbeat))
                    {
                        int newHeartbeat = (newMutexTimeout * 2) / 1000;
                        if (newHeartbeat > 300) newHeartbeat = 300;
                        if (oldHeartbeat != 0)
                        {
                            if (oldHeartbeat < newHeartbeat)
                            {
                                iSerial.SendCommand("HBEAT " + newHeartbeat.ToString());
                            }
                        }
                    }
                }
                iSerial.ReleaseMutex();
            }
        }

        /// <summary>
        /// Reverses ExtendMutexTimout: it acts only if the current timeout is still above the saved
        /// one, and lowers the heartbeat back only when the saved value is below the current one.
        /// </summary>
        public void RestoreMutexTimeout(int oldMutexTimeout, int oldHeartbeat)
        {
            if (iSerial.GetMutex())
            {
                int mt = iSerial.MutexTimeout;
                if (mt > oldMutexTimeout)
                {
                    iSerial.MutexTimeout = oldMutexTimeout;
                    int nowHeartbeat;
                    if (iSerial.GetParam("HBEAT", out nowHeartbeat))
                    {
                        if (oldHeartbeat < nowHeartbeat)
                        {
                            iSerial.SendCommand("HBEAT " + oldHeartbeat.ToString());
                        }
                    }
                }
                iSerial.ReleaseMutex();
            }
        }

        private void CopyToClipboard()
        {
            string s;
            // With no selection the whole terminal text is copied.
            if (SelectionLength == 0)
            {
                s = Text;
            }
            else
            {
                s = SelectedText;
            }

            try
            {
                Clipboard.Clear();
                Clipboard.SetText(s);
            }
            catch (Exception e)
            {
                // A second attempt is made after 250 ms, because the clipboard can be briefly held
                // by another process. An error box appears only if the retry also fails.
                Thread.Sleep(250);

                try
                {
                    Clipboard.Clear();
                    Clipboard.SetText(s);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Problem writing to clipboard", "Problem clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        private void PasteFromClipboard()
        {
            // Only the first line of the clipboard is taken, so pasting cannot submit a command.
            // An empty clipboard yields one empty string and adds nothing. Characters above 0xFF
            // are dropped from both buffers so their lengths stay equal.
            string s = Clipboard.GetText().Split(new char[] { '\r', '\n' })[0];

            foreach (char c in s)
            {
                if (c <= 0xff)
                {
                    kCommandRaw += c.ToString();
                    kCommandFiltered += c.ToString();
                }
            }
        }
        #endregion







        #region handle keypress event
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // Up stops at the oldest entry (index 0).
                if (commandLogPointer > 0)
                {
                    commandLogPointer -= 1;
                    kCommandRaw = commandLog[commandLogPointer].commandRaw;
                    kCommandFiltered = commandLog[commandLogPointer].commandFiltered;
                    redrawTextBox();
                }
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Down)
            {
                // Moving Down past the newest entry clears the pending line but leaves the pointer
                // in place.
                if (commandLogPointer < commandLog.Count - 1)
                {
                    commandLogPointer += 1;
                    kCommandRaw = commandLog[commandLogPointer].commandRaw;
                    kCommandFiltered = commandLog[commandLogPointer].commandFiltered;
                    redrawTextBox();
                }
                else
                {
                    kCommandRaw = "";
                    kCommandFiltered = "";
                    redrawTextBox();
                }
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape abandons a recalled entry and returns to a fresh line. When nothing is
                // recalled the key is left unhandled.
                if (commandLogPointer < commandLog.Count)
                {
                    kCommandRaw = "";
                    kCommandFiltered = "";
                    commandLogPointer = commandLog.Count;
                    redrawTextBox();
                    e.Handled = true;
                }
                return;
            }
        }
        #endregion
        
        #region redraw
        private void redrawTextBox()
        {
            // Each logged command is rendered as prompt, filtered command, a space, the reply, and
            // CRLF; the pending line follows last. Raw text is never shown, so masked input stays
            // masked.
            StringBuilder sb = new StringBuilder();
            string lines = iSerial.promptText + ">";
            foreach (Command command in commandLog)
            {
                sb.Append(lines);
                sb.Append(command.commandFiltered);
                sb.Append(' ');
                sb.Append(command.reply);
                sb.Append("\r\n");
            }
            sb.Append(lines);
            sb.Append(kCommandFiltered);
            this.Text = sb.ToString();
            resizeTextBox();
            // Moves the caret to the end and scrolls it into view after the full text replacement.
            this.SelectionStart = sb.Length;
            this.ScrollToCaret();
        }
        #endregion

        #region resize textbox
        private void resizeTextBox()
        {
            // Changing ScrollBars can trigger layout and resize events that call back here; the
            // flag stops nested runs.
            if (resizeScrollBarDelayedAction) return; // reentrance
            if (IsDisposed) return;
            resizeScrollBarDelayedAction = true;
            if (Width > 0 && Height > 0)
            {
                // Reading Handle forces the native window to exist before the text is measured.
                IntPtr p = this.Handle;
                Size textSize = TextRenderer.MeasureText(this.Text, this.Font);
                // Adds the font size as a margin. For example, a client height of 200, text height
                // of 195 and font size 8.25 (rounded to 8) give 200 < 203, so a vertical bar is
                // shown.
                bool scrollBarV = (this.ClientSize.Height < textSize.Height + Convert.ToInt32(this.Font.Size));
                bool scrollBarH = (this.ClientSize.Width < textSize.Width);
                if (scrollBarV && scrollBarH)
                {
                    ScrollBars = ScrollBars.Both;
                }
                else if (!scrollBarV && !scrollBarH)
                {
                    ScrollBars = ScrollBars.None;
                }
                else if (scrollBarV && !scrollBarH)
                {
                    ScrollBars = ScrollBars.Vertical;
                }
                else if (!scrollBarV && scrollBarH)
                {
                    ScrollBars = ScrollBars.Horizontal;
                }
            }
            resizeScrollBarDelayedAction = false;
        }
        #endregion

        private void onTextBoxResize(object sender, EventArgs e)
        {
            resizeTextBox();
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            switch (ScrollBars)
            {
                 case ScrollBars.Both:
                     // Shift plus the wheel scrolls horizontally, but only when both bars exist.
                     // Three line steps are issued per notch (two posted, one sent), and a
                     // positive delta moves left.
                     int keyDown = (int)Control.ModifierKeys & (int)Keys.Shift;
                     if (keyDown == (int)Keys.Shift)
                     {
                         PostMessage(this.Handle, WM_HSCROLL, (IntPtr)(e.Delta > 0 ? SB_LINELEFT : SB_LINERIGHT), IntPtr.Zero);
                         PostMessage(this.Handle, WM_HSCROLL, (IntPtr)(e.Delta > 0 ? SB_LINELEFT : SB_LINERIGHT), IntPtr.Zero);
                         SendMessage(this.Handle, WM_HSCROLL, (IntPtr)(e.Delta > 0 ? SB_LINELEFT : SB_LINERIGHT), IntPtr.Zero);
                     }
                     else
                     {
                         base.OnMouseWheel(e);
                     }
                     break;
                 default:
                    base.OnMouseWheel(e);
                    break;
             }
        }
    }
}
