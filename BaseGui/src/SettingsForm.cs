using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BaseGui
{
    /// <summary>
    /// The gui's settings: the laser address used to connect, the log file folder and the
    /// confirmations asked before diodes, pulsing, shutter and ThermaTrack changes. OK stores them.
    /// </summary>
    [ComVisible(false)]
    public class SettingsForm : Form
    {
        internal const string SettingsKey = @"HKEY_CURRENT_USER\Software\SytaZo\BaseGui";

        public CheckBox confirmDiodesCheckBox;
        public CheckBox confirmPulsingCheckBox;
        public CheckBox confirmShutterCheckBox;
        public CheckBox confirmThermaTrackCheckBox;
        public bool hideTabsInCustomerMode;

        private BaseGuiForm form;
        private TextBox addressTextBox;
        private TextBox logFolderTextBox;
        private Label logFolderLabel;

        public SettingsForm(BaseGuiForm f)
        {
            form = f;
            Font = f.Font;
            Text = "Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 220);

            Controls.Add(new Label() { Text = "Laser address:", Location = new Point(8, 12), AutoSize = true });
            addressTextBox = new TextBox() { Location = new Point(120, 8), Width = 230, Text = BaseGuiForm.LaserAddress };
            Controls.Add(addressTextBox);
            logFolderLabel = new Label() { Text = "Log file folder:", Location = new Point(8, 40), AutoSize = true };
            Controls.Add(logFolderLabel);
            logFolderTextBox = new TextBox() { Location = new Point(120, 36), Width = 230, Text = Read("LogFileFolder", "") };
            Controls.Add(logFolderTextBox);

            confirmShutterCheckBox = AddCheckBox("Confirm shutter changes", 68, "ConfirmShutter");
            confirmDiodesCheckBox = AddCheckBox("Confirm diodes on/off", 92, "ConfirmDiodes");
            confirmPulsingCheckBox = AddCheckBox("Confirm pulsing on/off", 116, "ConfirmPulsing");
            confirmThermaTrackCheckBox = AddCheckBox("Confirm ThermaTrack changes", 140, "ConfirmThermaTrack");

            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, 186) };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(274, 186) };
            ok.Click += ok_Click;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private CheckBox AddCheckBox(string text, int top, string name)
        {
            CheckBox checkBox = new CheckBox() { Text = text, Name = name, Location = new Point(8, top), AutoSize = true };
            checkBox.Checked = Read(name, "1") == "1";
            Controls.Add(checkBox);
            return checkBox;
        }

        private static string Read(string name, string defaultValue)
        {
            object o = Registry.GetValue(SettingsKey, name, null);
            return o == null ? defaultValue : o.ToString();
        }

        public void HideLogFileFolder()
        {
            logFolderLabel.Visible = false;
            logFolderTextBox.Visible = false;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            BaseGuiForm.LaserAddress = addressTextBox.Text.Trim();
            if (logFolderTextBox.Visible)
                Registry.SetValue(SettingsKey, "LogFileFolder", logFolderTextBox.Text);
            foreach (CheckBox checkBox in new CheckBox[] { confirmShutterCheckBox, confirmDiodesCheckBox, confirmPulsingCheckBox, confirmThermaTrackCheckBox })
                if (checkBox.Visible)
                    Registry.SetValue(SettingsKey, checkBox.Name, checkBox.Checked ? "1" : "0");
        }
    }
}
