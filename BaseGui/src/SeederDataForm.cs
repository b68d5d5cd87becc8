using System;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Collects the replies of seeder commands in one text window. Closing only hides it, so the owner can keep
    /// adding replies; the next reply shows it again.
    /// </summary>
    public class SeederDataForm : GuiChildForm
    {
        private TextBox dataTextBox;

        public SeederDataForm(BaseGuiForm f)
            : base(f)
        {
            Text = "Seeder Data";
            Width = 520;
            Height = 400;

            dataTextBox = new TextBox();
            dataTextBox.Multiline = true;
            dataTextBox.ReadOnly = true;
            dataTextBox.ScrollBars = ScrollBars.Both;
            dataTextBox.WordWrap = false;
            dataTextBox.Dock = DockStyle.Fill;
            dataTextBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, Font.Size);

            Button copyButton = new Button();
            copyButton.Text = "Copy";
            copyButton.Click += delegate { CopyToClipboard(dataTextBox.Text); };
            Button clearButton = new Button();
            clearButton.Text = "Clear";
            clearButton.Click += delegate { dataTextBox.Clear(); };
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Click += delegate { Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { closeButton, clearButton, copyButton });

            Controls.Add(dataTextBox);
            Controls.Add(buttons);
            FormClosing += SeederDataForm_FormClosing;
        }

        /// <summary>
        /// Adds a reply: a heading line first when text is given, then the reply's lines.
        /// </summary>
        public void AddData(string data, string text)
        {
            if (!string.IsNullOrEmpty(text))
                dataTextBox.AppendText(text + Environment.NewLine);
            string[] lines = (data ?? "").Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            dataTextBox.AppendText(string.Join(Environment.NewLine, lines) + Environment.NewLine);
            if (!Visible)
                Show();
        }

        private void SeederDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
