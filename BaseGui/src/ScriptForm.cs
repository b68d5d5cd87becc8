using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Runs a script of laser commands, one a line (blank lines and lines starting with # are
    /// skipped), and shows each reply. Scripts can be loaded from and saved to text files.
    /// </summary>
    [ComVisible(false)]
    public class ScriptForm : Form
    {
        private BaseGuiForm form;
        private TextBox scriptTextBox;
        private TextBox outputTextBox;

        public ScriptForm(BaseGuiForm form)
        {
            this.form = form;
            Font = form.Font;
            Text = "Script";
            ClientSize = new Size(500, 400);
            scriptTextBox = new TextBox() { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, AcceptsReturn = true };
            outputTextBox = new TextBox() { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 150, ReadOnly = true };
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 32 };
            Button run = new Button() { Text = "Run" };
            Button open = new Button() { Text = "Open..." };
            Button save = new Button() { Text = "Save..." };
            run.Click += (s, e) => Run();
            open.Click += open_Click;
            save.Click += save_Click;
            buttons.Controls.AddRange(new Control[] { run, open, save });
            Controls.Add(scriptTextBox);
            Controls.Add(outputTextBox);
            Controls.Add(buttons);
        }

        private void Run()
        {
            if (form.dataLogger.iSerial == null || !form.dataLogger.iSerial.connected)
            {
                outputTextBox.AppendText("Not connected" + Environment.NewLine);
                return;
            }
            foreach (string raw in scriptTextBox.Lines)
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#"))
                    continue;
                string reply;
                bool ok = form.dataLogger.Transaction(line, out reply);
                outputTextBox.AppendText(line + " -> " + (ok ? reply : "failed") + Environment.NewLine);
                if (!ok)
                    break;
            }
        }

        private void open_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "Scripts (*.txt)|*.txt|All files (*.*)|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    scriptTextBox.Text = File.ReadAllText(dialog.FileName);
        }

        private void save_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "Scripts (*.txt)|*.txt|All files (*.*)|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllText(dialog.FileName, scriptTextBox.Text);
        }
    }
}
