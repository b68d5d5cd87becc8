/*
 * A modal one-line input dialog. The caller sets editText, the require flags and textBoxLabel
 * before ShowDialog, and the Shown handler then copies editText into the box. OK checks the
 * trimmed text and only then stores it and closes, while Cancel closes with editText unchanged.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Asks for one line of text. With requireNumber (or requireFloat) OK is accepted only for a
    /// number, which is left in number; the text is left in editText.
    /// </summary>
    [ComVisible(false)]
    public class TextForm : Form
    {
        public string editText = "";
        public int number;
        public bool requireFloat;
        public bool requireNumber;
        public Label textBoxLabel;

        private TextBox textBox;

        public TextForm(Font font)
        {
            Font = font;
            Text = "Enter";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 90);
            textBoxLabel = new Label() { Location = new Point(8, 8), AutoSize = true };
            textBox = new TextBox() { Location = new Point(8, 28), Width = 284 };
            Button ok = new Button() { Text = "OK", Location = new Point(136, 58) };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(217, 58) };
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { textBoxLabel, textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // The text box is filled on Shown rather than in the constructor, so it picks up the
            // editText the caller assigned after construction.
            Shown += (s, e) => { textBox.Text = editText; textBox.SelectAll(); textBox.Focus(); };
        }

        private void ok_Click(object sender, EventArgs e)
        {
            string text = textBox.Text.Trim();
            float f;
            // requireFloat takes precedence over requireNumber. The parsed float is discarded, so
            // number is not set in this mode.
            if (requireFloat && !float.TryParse(text, out f))
            {
                MessageBox.Show(this, "Please enter a number.", Text);
                return;
            }
            // int.TryParse writes number even when it fails. For example, " 42 " is trimmed to
            // "42", number becomes 42, and editText becomes "42".
            if (requireNumber && !requireFloat && !int.TryParse(text, out number))
            {
                MessageBox.Show(this, "Please enter a whole number.", Text);
                return;
            }
            editText = text;
            // The OK button has no DialogResult of its own, so invalid input returns above and
            // leaves the dialog open; only this line closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
