/*
 * Adds scroll-position access, window redraw locking and a scroll-to-bottom command to a rich text
 * box through user32 calls. A position is written by moving the scroll bar and then posting a
 * scroll message so the text follows. BeginUpdate and EndUpdate must be called in pairs, and
 * Updating reports whether the lock is on.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraveLia {
    #region Scrolling
    public class MyRichTextBox : RichTextBox {

        // Declarations
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int GetScrollPos(int hWnd, int nBar);
        [DllImport("user32.dll")]
        static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        [DllImport("user32.dll")]
        static extern bool PostMessageA(IntPtr hWnd, int nBar, int nPos, int nTrackPos);
        [DllImport("user32.dll")]
        static extern bool LockWindowUpdate(IntPtr hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        // Constants
        const int SB_HORZ = 0x0;
        const int SB_VERT = 0x1;
        const int WM_HSCROLL = 0x114;
        const int WM_VSCROLL = 0x115;
        const int SB_THUMBPOSITION = 4;

        bool _updating;

        public int HScrollPos {
            get { return GetScrollPos((int)this.Handle, SB_HORZ); }
            set {
                SetScrollPos(this.Handle, SB_HORZ, value, true);
                // SetScrollPos moves only the bar. The posted message carries SB_THUMBPOSITION in
                // the low word and the position in the high word, so a value of 5 gives 0x50004
                // and the text scrolls to match.
                PostMessageA(this.Handle,
                WM_HSCROLL, SB_THUMBPOSITION + 0x10000 * value, 0);
            }
        }
        public int VScrollPos {
            get { return GetScrollPos((int)this.Handle, SB_VERT); }
            set {
                SetScrollPos(this.Handle, SB_VERT, value, true);
                PostMessageA(this.Handle,
                WM_VSCROLL, SB_THUMBPOSITION + 0x10000 * value, 0);
            }
        }
        public bool Updating { get { return _updating; } }
        public void BeginUpdate() {
            _updating = true;
            // LockWindowUpdate locks only one window at a time across the whole system; EndUpdate
            // passes zero to release it.
            LockWindowUpdate(this.Handle);
        }
        public void EndUpdate() {
            LockWindowUpdate(IntPtr.Zero);
            _updating = false;
        }
        public void ScrollToBottom() {
            const int SB_BOTTOM = 7;
            // On Unix the user32 message is not sent, so the call does nothing.
            if(Environment.OSVersion.Platform != PlatformID.Unix)
                 SendMessage(this.Handle, WM_VSCROLL, new IntPtr(SB_BOTTOM), IntPtr.Zero);
        }
    }
    #endregion
}
