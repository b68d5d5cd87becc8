/*
 * Shows the connection state and the latest value of each logged parameter. The constructor
 * subscribes to the DataLogger's connection and new-data events, and FormClosed unsubscribes, so a
 * closed form is no longer called. Both handlers may be raised off the UI thread: they return
 * early once the form is disposed or before its handle exists, and otherwise hand the work to the
 * UI thread with BeginInvoke. Each parameter name keys one list row, which is created the first
 * time the name is seen and updated after that.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Live status of the connection: the laser's product, serial number and connection state,
    /// and every logged parameter with its latest value.
    /// </summary>
    [ComVisible(false)]
    public class StatusForm : Form
    {
        private BaseGuiForm form;
        private Label statusLabel;
        private ListView listView;

        public StatusForm(BaseGuiForm form)
        {
            this.form = form;
            Font = form.Font;
            Text = "Status";
            ClientSize = new Size(360, 400);
            statusLabel = new Label() { Dock = DockStyle.Top, Height = 40 };
            listView = new ListView() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            listView.Columns.Add("Parameter", 180);
            listView.Columns.Add("Value", 150);
            Controls.Add(listView);
            // The list is added before the label so that, with docking applied to later-added
            // controls first, the label takes the top and the list fills the rest.
            Controls.Add(statusLabel);
            form.dataLogger.connectionEvent += OnConnection;
            form.dataLogger.newDataEvent += OnNewData;
            FormClosed += (s, e) =>
            {
                form.dataLogger.connectionEvent -= OnConnection;
                form.dataLogger.newDataEvent -= OnNewData;
            };
            ShowStatus();
        }

        private void ShowStatus()
        {
            DataLogger d = form.dataLogger;
            // A null iSerial counts as not connected, the same as a closed one.
            bool connected = d.iSerial != null && d.iSerial.connected;
            statusLabel.Text = (connected ? "Connected: " : "Not connected ") + d.productDescription
                + Environment.NewLine + d.serialNumber;
        }

        private void OnConnection(bool connected, string message, int code)
        {
            // BeginInvoke needs a window handle, so events before the handle exists or after
            // disposal are dropped.
            if (IsDisposed || !IsHandleCreated)
                return;
            // The event's arguments are ignored; ShowStatus rereads everything from the data
            // logger on the UI thread.
            BeginInvoke(new Action(ShowStatus));
        }

        private void OnNewData(LogDataList paramsList)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new DataLogger.NewDataDelegate(OnNewData), paramsList);
                return;
            }
            foreach (LogData logData in paramsList)
            {
                // Timestamps are converted to local time before the comparison with
                // form.ViewDataFrom, and older entries are skipped.
                if (logData.timeStamp.ToLocalTime() < form.ViewDataFrom)
                    continue;
                // An entry's text takes precedence over its number, and an entry with neither text
                // nor valid data shows an empty value.
                string text = logData.text ?? (logData.dataValid ? logData.data.ToString() : "");
                // The string indexer looks an item up by its key and gives null when none matches.
                ListViewItem item = listView.Items[logData.param];
                if (item == null)
                {
                    // The parameter name serves as both the key and the shown text, so the lookup
                    // above finds this row on later updates.
                    item = listView.Items.Add(logData.param, logData.param, 0);
                    item.SubItems.Add(text);
                }
                else
                    item.SubItems[1].Text = text;
            }
        }
    }
}
