/*
 * Keeps an in-memory list of snapshots of the data logger's latest parameter values and shows one
 * at a time. TakeSnapshot copies each entry of paramsList into rows of three strings, appends them
 * to snapshots and adds a matching combo box item, so the combo index and the snapshots index name
 * the same snapshot. Selecting an item makes ShowSnapshot fill the list view. Copy and Save both
 * turn the rows shown there into tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Takes snapshots of every parameter the data logger holds (its latest values) and shows, copies or saves
    /// them. Each snapshot is kept until the window closes.
    /// </summary>
    public class SnapshotForm : GuiChildForm
    {
        private DataLogger dataLogger;
        /// <summary>Each snapshot holds parameter, value and time of every logged parameter.</summary>
        private List<List<string[]>> snapshots = new List<List<string[]>>();
        private ComboBox snapshotComboBox;
        private ListView paramListView;

        /// <summary>
        /// takeSnapshotNow takes the first snapshot as soon as the window opens.
        /// </summary>
        public SnapshotForm(BaseGuiForm f, bool takeSnapshotNow)
            : base(f)
        {
            dataLogger = f.dataLogger;
            Text = "Snapshots";
            Width = 520;
            Height = 460;

            snapshotComboBox = new ComboBox();
            snapshotComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            snapshotComboBox.Dock = DockStyle.Top;
            snapshotComboBox.SelectedIndexChanged += delegate { ShowSnapshot(); };
            paramListView = new ListView();
            paramListView.View = View.Details;
            paramListView.FullRowSelect = true;
            paramListView.Dock = DockStyle.Fill;
            paramListView.Columns.Add("Parameter", 180);
            paramListView.Columns.Add("Value", 140);
            paramListView.Columns.Add("Time", 150);

            Button takeButton = new Button();
            takeButton.Text = "Take Snapshot";
            takeButton.AutoSize = true;
            takeButton.Click += delegate { TakeSnapshot(); };
            Button copyButton = new Button();
            copyButton.Text = "Copy";
            copyButton.Click += delegate { CopyToClipboard(SnapshotText()); };
            Button saveButton = new Button();
            saveButton.Text = "Save...";
            saveButton.Click += saveButton_Click;
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Click += delegate { Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { closeButton, saveButton, copyButton, takeButton });

            Controls.Add(paramListView);
            Controls.Add(snapshotComboBox);
            Controls.Add(buttons);
            if (takeSnapshotNow)
                Load += delegate { TakeSnapshot(); };
        }

        private void TakeSnapshot()
        {
            List<string[]> snapshot = new List<string[]>();
            // The logger replaces paramsList with a full list each pass, so the list taken here stays whole.
            LogDataList list = dataLogger.paramsList;
            // A null list still adds a snapshot, listed as 0 parameters.
            if (list != null)
                foreach (LogData data in list)
                    snapshot.Add(new string[] { data.param, ValueText(data), data.timeStamp.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") });
            snapshots.Add(snapshot);
            // The item names the time the snapshot was taken, not the readings' own times, plus
            // how many rows it holds, such as "(12 parameters)".
            snapshotComboBox.Items.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  (" + snapshot.Count + " parameters)");
            // Selecting the new last item raises SelectedIndexChanged, which makes ShowSnapshot
            // display it.
            snapshotComboBox.SelectedIndex = snapshotComboBox.Items.Count - 1;
        }

        private static string ValueText(LogData data)
        {
            // A text reading wins over the number; a reading with neither text nor a valid number
            // shows an empty value.
            if (!string.IsNullOrEmpty(data.text))
                return data.text;
            return data.dataValid ? data.data.ToString() : "";
        }

        private void ShowSnapshot()
        {
            paramListView.Items.Clear();
            // With nothing selected (index -1) the list stays empty.
            if (snapshotComboBox.SelectedIndex < 0)
                return;
            foreach (string[] row in snapshots[snapshotComboBox.SelectedIndex])
                paramListView.Items.Add(new ListViewItem(row));
        }

        /// <summary>
        /// The shown snapshot as tab separated text under a heading of the laser and the snapshot's time.
        /// </summary>
        private string SnapshotText()
        {
            StringBuilder sb = new StringBuilder();
            // The heading is the serial number and the selected combo text; with no snapshot
            // taken, the output is this heading alone.
            sb.Append(dataLogger.serialNumber + "\t" + snapshotComboBox.Text + "\r\n");
            // Built from the rows on screen, so it follows the snapshot currently selected; every
            // row has three cells, so SubItems 1 and 2 exist.
            foreach (ListViewItem item in paramListView.Items)
                sb.Append(item.Text + "\t" + item.SubItems[1].Text + "\t" + item.SubItems[2].Text + "\r\n");
            return sb.ToString();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            dialog.FileName = "snapshot.txt";
            // Cancelling the dialog writes nothing.
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                File.WriteAllText(dialog.FileName, SnapshotText());
            }
            catch (IOException ex)
            {
                // A failed write is reported here and the window stays open.
                MessageBox.Show(this, "File save error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
