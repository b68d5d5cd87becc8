using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Records the logged data while it is open and saves it as tab-separated text
    /// (time, parameter, value).
    /// </summary>
    [ComVisible(false)]
    public class ExportForm : Form
    {
        private BaseGuiForm form;
        private List<string> lines = new List<string>();
        private Label countLabel;

        public ExportForm(BaseGuiForm form)
        {
            this.form = form;
            Font = form.Font;
            Text = "Export as Text";
            ClientSize = new Size(300, 80);
            countLabel = new Label() { Location = new Point(8, 12), AutoSize = true, Text = "0 readings recorded" };
            Button save = new Button() { Text = "Save...", Location = new Point(8, 44) };
            Button clear = new Button() { Text = "Clear", Location = new Point(92, 44) };
            save.Click += save_Click;
            clear.Click += (s, e) => { lines.Clear(); ShowCount(); };
            Controls.AddRange(new Control[] { countLabel, save, clear });
            form.dataLogger.newDataEvent += OnNewData;
            FormClosed += (s, e) => form.dataLogger.newDataEvent -= OnNewData;
        }

        private void ShowCount()
        {
            countLabel.Text = lines.Count + " readings recorded";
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
                if (logData.timeStamp.ToLocalTime() < form.ViewDataFrom)
                    continue;
                string text = logData.text ?? (logData.dataValid ? logData.data.ToString() : "");
                lines.Add(logData.timeStamp.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + "\t" + logData.param + "\t" + text);
            }
            ShowCount();
        }

        private void save_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "Text (*.txt)|*.txt", FileName = form.dataLogger.serialNumber + ".txt" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllLines(dialog.FileName, lines.ToArray(), Encoding.UTF8);
        }
    }
}
