/*
 * Shows the laser's crystal spots in a three-column list and lets the user pick the one the laser
 * should use. ReadSpots fills the list from the port when the window loads, when Refresh is
 * pressed and after each choice is sent. The click handler writes CurrentSpot through the data
 * logger and then reads back, so the list shows what the laser now reports.
 */
using System;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Sets up the crystal: lists its spots (SpotCount, SpotStatus n, SpotStartTime n) with the one in use
    /// (CurrentSpot) marked, and moves the crystal to the spot the user selects.
    /// </summary>
    public class SetupCrystalForm : GuiChildForm
    {
        private DataLogger dataLogger;
        private ListView spotListView;
        private Label currentSpotLabel;

        public SetupCrystalForm(BaseGuiForm f)
            : base(f)
        {
            dataLogger = f.dataLogger;
            Text = "Crystal Setup";
            Width = 420;
            Height = 420;

            currentSpotLabel = new Label();
            currentSpotLabel.Dock = DockStyle.Top;
            spotListView = new ListView();
            spotListView.View = View.Details;
            spotListView.FullRowSelect = true;
            spotListView.MultiSelect = false;
            // Keeps the chosen row highlighted while focus moves to the Use Spot button.
            spotListView.HideSelection = false;
            spotListView.Dock = DockStyle.Fill;
            spotListView.Columns.Add("Spot", 60);
            spotListView.Columns.Add("Status", 80);
            spotListView.Columns.Add("Start Time", 200);

            Button selectButton = new Button();
            selectButton.Text = "Use Spot";
            selectButton.Click += selectButton_Click;
            Button refreshButton = new Button();
            refreshButton.Text = "Refresh";
            refreshButton.Click += delegate { ReadSpots(); };
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Click += delegate { Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            // Right to left puts the first added button, Close, at the right edge, so the row
            // reads Use Spot, Refresh, Close.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { closeButton, refreshButton, selectButton });

            // The filled list is added before the docked label and buttons so it takes only the
            // space they leave.
            Controls.Add(spotListView);
            Controls.Add(currentSpotLabel);
            Controls.Add(buttons);
            Load += delegate { ReadSpots(); };
        }

        private void ReadSpots()
        {
            // Clearing first means a failed SpotCount read leaves an empty list under the error
            // text.
            spotListView.Items.Clear();
            int count, current;
            if (!dataLogger.iSerial.GetParam("SpotCount", out count))
            {
                currentSpotLabel.Text = "Unable to read the crystal spots.";
                return;
            }
            // An unreadable CurrentSpot counts as 0, which no row matches, so nothing is bold and
            // the label says none.
            if (!dataLogger.iSerial.GetParam("CurrentSpot", out current))
                current = 0;
            currentSpotLabel.Text = "Spot in use: " + (current > 0 ? current.ToString() : "none");
            // Spots are numbered from 1: SpotCount 3 with CurrentSpot 2 gives rows 1, 2 and 3,
            // with row 2 in bold. A count of 0 or less adds no rows.
            for (int spot = 1; spot <= count; spot++)
            {
                int status;
                string start;
                ListViewItem item = new ListViewItem(spot.ToString());
                // A failed status or start time read leaves that cell empty instead of dropping
                // the row.
                item.SubItems.Add(dataLogger.iSerial.GetParam("SpotStatus" + spot, out status) ? status.ToString() : "");
                item.SubItems.Add(dataLogger.iSerial.GetParam("SpotStartTime" + spot, out start) ? start : "");
                if (spot == current)
                    item.Font = new System.Drawing.Font(spotListView.Font, System.Drawing.FontStyle.Bold);
                spotListView.Items.Add(item);
            }
        }

        private void selectButton_Click(object sender, EventArgs e)
        {
            if (spotListView.SelectedItems.Count == 0)
                return;
            // The first column holds the spot number that ReadSpots wrote, so parsing it gives the
            // spot back.
            int spot = int.Parse(spotListView.SelectedItems[0].Text);
            if (!dataLogger.SetParam("CurrentSpot", spot))
                MessageBox.Show(this, "The laser did not accept spot " + spot + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Reads back even after a refusal, so the list and label show the spot the laser
            // actually reports.
            ReadSpots();
        }
    }
}
