/*
 * Edits a table of burst settings, each row pairing a microseconds value with a pulse count, read
 * from device parameter "87" and written back with an "SA," command. On construction SetVisibility
 * shows the editing controls only outside demo mode at service access or higher, reads parameters
 * "82" and "83" to set the input ranges, and fills the list. Add/Change updates the row whose
 * padded microseconds text matches or appends a new one, and Remove deletes the first selected
 * row. Upload sends every row; a failure reloads the list from the device, while success asks the
 * parent to refill its rep-rate combo box.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace HyperNxGui
{
    public partial class LowRepRateBurstForm : BaseGui.GuiChildForm
    {
        #region Fields

        //
        // reference to the parent form
        //
        private HyperNxGuiForm parent;

        //
        // data logging object
        //
        private BaseGui.DataLogger dataLogger;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// InitializeComponent must run before SetVisibility, which reads dataLogger and sets the
        /// controls' properties, so all three steps keep this order.
        /// </summary>
        public LowRepRateBurstForm(HyperNxGuiForm hyperNXGuiForm): base(hyperNXGuiForm)
        {
            InitializeComponent();
            this.parent = hyperNXGuiForm;
            this.dataLogger = hyperNXGuiForm.dataLogger;
            SetVisibility();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Methods

        void SetVisibility()
        {
            //
            // show or hide the controls based on the user level
            //
            bool visible = (dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.DEMO &&
                dataLogger.accessLevel >= BaseGui.DataLogger.AccessLevels.SERVICE);
            usPreTriggerLabel.Visible = visible;
            usPreTriggerNumericUpDown.Visible = visible;
            maxRRLabel.Visible = visible;
            maxRRNumericUpDown.Visible = visible;
            burstButton.Visible = visible;
            removeButton.Visible = visible;
            usPerBurstButton.Visible = visible;
            // With the editing controls hidden, the list is widened to take up the freed space.
            if (!visible)
                burstListView.Width = 258;

            //
            // set the control values
            //
            float minPeriod = 15;
            float maxrr = 0F;
            float minrr = 15;
            // GetParam overwrites the defaults, but minrr is never read from the device and stays
            // 15. If "83" returns 3000, the pulse maximum becomes 3000 / 15 = 200.
            dataLogger.iSerial.GetParam("82", out minPeriod);
            dataLogger.iSerial.GetParam("83", out maxrr);
            FillBurstList();
            usPreTriggerNumericUpDown.Minimum = (int)minrr;
            usPreTriggerNumericUpDown.Maximum = (int)minPeriod;
            maxRRNumericUpDown.Maximum = (int)(maxrr / minrr);
        }

        void FillBurstList()
        {
            string csv = "";
            int index = -1;
            burstListView.Items.Clear();
            // The reply is comma-separated "time:pulses" entries; "100.0:5,200.0:3" gives two
            // rows. An empty reply leaves the list cleared.
            dataLogger.iSerial.GetParam("87", out csv);
            if (csv.Length == 0)
                return;

            index = csv.IndexOf(',');
            int count = 0;
            while (index > -1)
            {
                string microStime = csv.Substring(0, index);
                AddBurstItem(microStime, count++);
                csv = csv.Substring(index + 1);
                index = csv.IndexOf(',');
            }
            // The text after the last comma, or the whole reply when it has no comma, is the final
            // entry.
            AddBurstItem(csv, count);
        }

        void OnUsPerBurstChanged(object sender, EventArgs e)
        {
            //
            // get the data values from the controls
            //
            float usPerBurst = (float)usPreTriggerNumericUpDown.Value;
            int maxRR = (int)maxRRNumericUpDown.Value;

            //
            // configure the search text
            //
            string searchText = usPerBurst.ToString("F1", CultureInfo.InvariantCulture);
            // Padding to five characters makes 15.0 read "015.0", matching rows built by
            // AddBurstItem so the text comparison below finds them. It also keeps the list's
            // ascending text sort in numeric order, since the 400 maximum gives "400.0".
            while (searchText.Length < 5)
                searchText = "0" + searchText;

            //
            // see if there is an existing entry with the same usPerBurst value
            //
            for (int i = 0; i < burstListView.Items.Count; i++)
            {
                if (burstListView.Items[i].Text == searchText)
                {
                    //
                    // there is an existing entry, edit it.
                    //
                    burstListView.Items[i].SubItems[1].Text = maxRR.ToString();
                    return;
                }
            }

            //
            // if we get here then there is no existing entry with this usPerBurst value
            // so we have to append a new item
            //
            AddBurstItem(searchText, maxRR.ToString());
        }

        void OnRemoveButton(object sender, EventArgs e)
        {
            if (burstListView.SelectedItems.Count > 0)
                burstListView.Items.Remove(burstListView.SelectedItems[0]);
        }

        void OnUploadButton(object sender, EventArgs e)
        {
            // Rows are sent as "SA,t1,p1,t2,p2"; an empty list sends just "SA,".
            string csv = "SA,";
            for (int i = 0; i < burstListView.Items.Count; i++)
            {
                csv += burstListView.Items[i].Text.Trim();
                csv += ",";
                csv += burstListView.Items[i].SubItems[1].Text;
                if (i < burstListView.Items.Count - 1)
                    csv += ",";
            }
            string answer;
            // A false return means the exchange itself failed, while a non-empty answer is an
            // error reported by the device. Both cases reload the list so it shows the device's
            // settings instead of the unsent edits.
            if (dataLogger.iSerial.Transaction(csv, out answer))
            {
                if (answer != "")
                {
                    MessageBox.Show(this, "An error occurred writing to the device\n\n" +
                        answer, "SA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    FillBurstList();
                }
                else
                {
                    parent.FillRepRateComboBox();
                }
            }
            else
            {
                MessageBox.Show(this, "A comunications error occurred.", ".", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FillBurstList();
            }
        }

        void OnListItemSelectChanged(object sender, EventArgs e)
        {
            int numSelected = burstListView.SelectedItems.Count;
            if (numSelected > 0)
            {
                // Parsing with the invariant culture matches the "F1" invariant formatting used
                // when rows are added, and leading zeros parse normally.
                usPreTriggerNumericUpDown.Value = (decimal)float.Parse(burstListView.SelectedItems[0].Text, CultureInfo.InvariantCulture);
                maxRRNumericUpDown.Value = int.Parse(burstListView.SelectedItems[0].SubItems[1].Text);
            }
        }

        void AddBurstItem(string microSec, string numPulses)
        {
            ListViewItem item = new ListViewItem();
            item.Text = microSec;
            item.SubItems.Add(numPulses);
            burstListView.Items.Add(item);
        }

        void AddBurstItem(string microSecStr, int index)
        {
            // An entry without a colon is skipped, so it adds no row.
            int index1 = microSecStr.IndexOf(':');
            if (index1 < 0)
                return;

            string microSec = microSecStr.Substring(0, index1);
            // Leading spaces are stripped before padding, so " 50.0:4" becomes "050.0" with pulses
            // "4".
            while (microSec.IndexOf(' ') == 0)
                microSec = microSec.Substring(1);
            while (microSec.Length < 5)
                microSec = "0" + microSec;
            AddBurstItem(microSec, microSecStr.Substring(index1 + 1));
        }

        #endregion
    }
}
