/*
 * Builds a fresh modal dialog on each Show call, with the caller's text and two buttons labelled
 * by the caller, and returns which answer closed it. The font given at construction is reused for
 * every dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DraveLia
{
    /// <summary>
    /// A message box whose two buttons carry the caller's own texts: the first answers OK, the second Cancel.
    /// </summary>
    public class MessageBoxCheck
    {
        private readonly Font font;

        public MessageBoxCheck(Font font)
        {
            this.font = font;
        }

        public DialogResult Show(string text, string caption, string okText, string cancelText, IWin32Window owner)
        {
            // The using block disposes the form after ShowDialog returns, because a form shown
            // modally stays undisposed when it closes.
            using (Form form = new Form())
            {
                form.Text = caption;
                form.Font = font;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(420, 170);
                Label label = new Label { Text = text, Location = new Point(12, 12), Size = new Size(396, 110) };
                // A button's DialogResult makes a click close the modal form with that value, so
                // no click handler is needed.
                Button ok = new Button { Text = okText, DialogResult = DialogResult.OK, Location = new Point(12, 130), AutoSize = true };
                // Placed at x 220 of the 420-wide client; AutoSize widens either button for long
                // texts.
                Button cancel = new Button { Text = cancelText, DialogResult = DialogResult.Cancel, Location = new Point(220, 130), AutoSize = true };
                form.Controls.AddRange(new Control[] { label, ok, cancel });
                // Enter presses ok and Esc presses cancel.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner);
            }
        }
    }
}
