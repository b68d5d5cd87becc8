/*
 * A dialog that reads the laser's SystemTime and TimeZoneOffset through dataLogger.iSerial and
 * writes both from the PC clock and the selected Windows time zone. ShowTimes runs when the form
 * loads and after each set attempt, so the labels show what the laser reports back, not what was
 * sent. The laser's time is parsed and sent in TimeFormat with the invariant culture.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Shows the laser's clock beside the PC's and sets the laser's clock and time zone from the PC.
    /// The laser keeps UTC in SystemTime and its zone as minutes from UTC in TimeZoneOffset.
    /// </summary>
    public class TimeZoneForm : Form
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private DataLogger dataLogger;
        private Label laserTimeLabel;
        private Label pcTimeLabel;
        private ComboBox timeZoneComboBox;

        public TimeZoneForm(BaseGuiForm f)
        {
            dataLogger = f.dataLogger;
            Font = f.Font;
            Text = "Set System Time";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Padding = new Padding(10);
            laserTimeLabel = new Label();
            laserTimeLabel.AutoSize = true;
            pcTimeLabel = new Label();
            pcTimeLabel.AutoSize = true;
            timeZoneComboBox = new ComboBox();
            timeZoneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            timeZoneComboBox.Width = 320;
            // The zone whose Id matches the PC's local zone is preselected.
            foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
            {
                timeZoneComboBox.Items.Add(zone);
                if (zone.Id == TimeZoneInfo.Local.Id)
                    timeZoneComboBox.SelectedItem = zone;
            }
            // If the local zone is not in the system list, it is appended and selected, so
            // setButton_Click always finds a selected zone.
            if (timeZoneComboBox.SelectedIndex < 0)
                timeZoneComboBox.SelectedIndex = timeZoneComboBox.Items.Add(TimeZoneInfo.Local);
            AddRow(table, "Laser time:", laserTimeLabel);
            AddRow(table, "PC time:", pcTimeLabel);
            AddRow(table, "Time zone:", timeZoneComboBox);

            Button setButton = new Button();
            setButton.Text = "Set Laser Time";
            setButton.AutoSize = true;
            setButton.Click += setButton_Click;
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Controls.Add(setButton);
            buttons.Controls.Add(closeButton);
            table.Controls.Add(buttons);
            // Spanning both columns puts the buttons on their own final row.
            table.SetColumnSpan(buttons, 2);

            Controls.Add(table);
            CancelButton = closeButton;
            // The times are read when the form loads and are a snapshot; they refresh only after
            // Set Laser Time.
            Load += delegate { ShowTimes(); };
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = caption;
            table.Controls.Add(label);
            table.Controls.Add(control);
        }

        /// <summary>
        /// Reads the laser's clock and zone; the laser's local time is its UTC plus its offset.
        /// </summary>
        private void ShowTimes()
        {
            pcTimeLabel.Text = DateTime.Now.ToString(TimeFormat);
            string text;
            DateTime utc;
            int offset;
            // Both steps must succeed: the parameter is read, and its text matches TimeFormat
            // exactly. Anything else shows "unknown".
            if (dataLogger.iSerial.GetParam("SystemTime", out text)
                && DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out utc))
            {
                // A missing offset counts as 0, so the label then shows the laser's UTC. For
                // example, an offset of 60 shows one hour later than SystemTime, and -300 shows
                // five hours earlier.
                if (!dataLogger.iSerial.GetParam("TimeZoneOffset", out offset))
                    offset = 0;
                laserTimeLabel.Text = utc.AddMinutes(offset).ToString(TimeFormat);
            }
            else
                laserTimeLabel.Text = "unknown";
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            TimeZoneInfo zone = (TimeZoneInfo)timeZoneComboBox.SelectedItem;
            DateTime utc = DateTime.UtcNow;
            // The offset is taken at the current UTC moment, so it includes any daylight saving
            // then in force; for example, a zone one hour ahead of UTC during summer time gives
            // 120.
            int offset = (int)zone.GetUtcOffset(utc).TotalMinutes;
            string reply;
            // The time is sent as a raw transaction and counts as accepted only when the call
            // succeeds and the reply is empty. Short-circuiting means a rejected time never sets
            // the offset, and any reply text is appended to the error.
            if (!(dataLogger.iSerial.Transaction("SystemTime=" + utc.ToString(TimeFormat, CultureInfo.InvariantCulture), out reply) && reply == ""
                && dataLogger.SetParam("TimeZoneOffset", offset)))
                MessageBox.Show(this, "The laser did not accept the time. " + reply, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The times are reread whatever the outcome, so the labels reflect the laser's actual
            // state.
            ShowTimes();
        }
    }
}
