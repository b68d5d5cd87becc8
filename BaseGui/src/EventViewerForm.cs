/*
 * Lists the laser's event log in a window: on load and on Refresh it asks the port for EventCount
 * and then reads Event1 up to that count, one row per event, and Save writes the rows to a text
 * file headed by the laser's serial number.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Reads the laser's event log (EventCount, then Event1..EventN) into a list that can be saved as text.
    /// </summary>
    public class EventViewerForm : Form
    {
        private DataLogger dataLogger;
        private ListView eventListView;

        public EventViewerForm(BaseGuiForm f)
        {
            dataLogger = f.dataLogger;
            Font = f.Font;
            Text = "Event Log";
            Width = 560;
            Height = 420;

            // Details view with two columns, the event's number and its text.
            eventListView = new ListView();
            eventListView.View = View.Details;
            eventListView.FullRowSelect = true;
            eventListView.Dock = DockStyle.Fill;
            eventListView.Columns.Add("#", 50);
            eventListView.Columns.Add("Event", 460);

            Button refreshButton = new Button();
            refreshButton.Text = "Refresh";
            refreshButton.Click += delegate { ReadEvents(); };
            Button saveButton = new Button();
            saveButton.Text = "Save...";
            saveButton.Click += saveButton_Click;
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Click += delegate { Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            // Right to left, so Close sits rightmost, then Save, then Refresh.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { closeButton, saveButton, refreshButton });

            // The filling list is added before the bottom panel, so WinForms docks the panel first
            // and the list takes only the space left over.
            Controls.Add(eventListView);
            Controls.Add(buttons);
            Load += delegate { ReadEvents(); };
        }

        private void ReadEvents()
        {
            eventListView.Items.Clear();
            int count;
            // A failed count read leaves the list empty; a count of zero or less reads no events.
            if (!dataLogger.iSerial.GetParam("EventCount", out count))
            {
                MessageBox.Show(this, "Unable to read the event log.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Cursor = Cursors.WaitCursor;
            // BeginUpdate holds back redrawing until EndUpdate, so the list is drawn once after
            // all rows are in.
            eventListView.BeginUpdate();
            for (int i = 1; i <= count; i++)
            {
                string text;
                if (!dataLogger.iSerial.GetParam("Event" + i.ToString(), out text))
                    break;
                ListViewItem item = new ListViewItem(i.ToString());
                item.SubItems.Add(text);
                eventListView.Items.Add(item);
            }
            eventListView.EndUpdate();
            Cursor = Cursors.Default;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            dialog.FileName = "events.txt";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                using (StreamWriter writer = new StreamWriter(dialog.FileName))
                {
                    // The first line is the serial number, then one line per event: its number, a
                    // tab and its text.
                    writer.WriteLine(dataLogger.serialNumber);
                    foreach (ListViewItem item in eventListView.Items)
                        writer.WriteLine(item.Text + "\t" + item.SubItems[1].Text);
                }
            }
            catch (IOException ex)
            {
                // Only I/O errors are reported here.
                MessageBox.Show(this, "File save error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
