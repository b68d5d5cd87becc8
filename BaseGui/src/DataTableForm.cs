/*
 * Shows each pass of the log thread as rows in a grid: the form subscribes to the DataLogger's
 * newDataEvent when built and unsubscribes when closed, moves each pass onto the UI thread, and
 * keeps at most maxRows rows.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// A table of the logged data as it arrives: one row per reading (time, parameter, value).
    /// </summary>
    [ComVisible(false)]
    public class DataTableForm : Form
    {
        /// <summary>
        /// Past this count the oldest rows are dropped, so the grid stays bounded on a long run.
        /// </summary>
        private const int maxRows = 10000;
        private BaseGuiForm form;
        private DataGridView grid;

        public DataTableForm(BaseGuiForm form)
        {
            this.form = form;
            Font = form.Font;
            Text = "Data Table";
            ClientSize = new Size(480, 400);
            grid = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            grid.Columns.Add("time", "Time");
            grid.Columns.Add("param", "Parameter");
            grid.Columns.Add("value", "Value");
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
            form.dataLogger.newDataEvent += OnNewData;
            // Unsubscribing on close stops the log thread from calling into a closed form.
            FormClosed += (s, e) => form.dataLogger.newDataEvent -= OnNewData;
        }

        private void OnNewData(LogDataList paramsList)
        {
            // BeginInvoke needs a window handle, so a pass that arrives before the form is shown
            // or after it is disposed is dropped.
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                // Asynchronous, so the log thread does not wait on the UI thread.
                BeginInvoke(new DataLogger.NewDataDelegate(OnNewData), paramsList);
                return;
            }
            foreach (LogData logData in paramsList)
            {
                // Readings older than the main form's ViewDataFrom are left out.
                if (logData.timeStamp.ToLocalTime() < form.ViewDataFrom)
                    continue;
                // The laser's reply text comes first; a reading with no text shows its number if
                // it parsed, else a blank.
                string text = logData.text ?? (logData.dataValid ? logData.data.ToString() : "");
                grid.Rows.Add(logData.timeStamp.ToLocalTime().ToString("G"), logData.param, text);
            }
            while (grid.Rows.Count > maxRows)
                grid.Rows.RemoveAt(0);
        }
    }
}
