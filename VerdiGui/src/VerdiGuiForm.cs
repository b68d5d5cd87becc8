/*
 * Places the inherited BaseGui controls on four tab pages and opens a time graph from the Graph
 * button or a double click on the details list.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BaseGui;

namespace VerdiGui
{
    /// <summary>
    /// The Verdi gui: the shared BaseGui jobs on four pages (status, details, terminal, about).
    /// </summary>
    [ComVisible(false)]
    public class VerdiGuiForm : BaseGuiForm
    {
        private TabControl tabControl;

        public VerdiGuiForm() : base()
        {
            InitializeComponent();
        }

        public VerdiGuiForm(Form mdiParent) : base(mdiParent)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Text = "Verdi";
            ClientSize = new Size(420, 480);
            tabControl = new TabControl() { Dock = DockStyle.Fill };
            TabPage statusTab = new TabPage("Status");
            TabPage detailsTab = new TabPage("Details");
            TabPage terminalTab = new TabPage("Terminal");
            TabPage aboutTab = new TabPage("About");
            tabControl.TabPages.AddRange(new TabPage[] { statusTab, detailsTab, terminalTab, aboutTab });

            GroupBox connectionGroupBox = new GroupBox() { Text = "Connection", Location = new Point(6, 6), Size = new Size(396, 84) };
            connectionLed.SetBounds(10, 24, 16, 16);
            connectionText1.SetBounds(34, 24, 220, 18);
            connectionText2.SetBounds(34, 48, 220, 18);
            connectionButton.SetBounds(290, 20, 96, 28);
            connectionGroupBox.Controls.AddRange(new Control[] { connectionLed, connectionText1, connectionText2, connectionButton });

            GroupBox faultsGroupBox = new GroupBox() { Text = "Faults", Location = new Point(6, 96), Size = new Size(396, 84) };
            faultsLed.SetBounds(10, 24, 16, 16);
            faultsText.SetBounds(34, 24, 350, 50);
            heartBeatPictureBox.SetBounds(370, 60, 12, 12);
            faultsGroupBox.Controls.AddRange(new Control[] { faultsLed, faultsText, heartBeatPictureBox });

            settingsButton.Text = "Settings";
            settingsButton.SetBounds(6, 186, 96, 28);
            softwareUpgradeButton.Text = "Upgrade";
            softwareUpgradeButton.SetBounds(108, 186, 96, 28);
            commandPromptButton.Text = "Terminal";
            commandPromptButton.SetBounds(210, 186, 96, 28);
            statusTab.Controls.AddRange(new Control[] { connectionGroupBox, faultsGroupBox, settingsButton, softwareUpgradeButton, commandPromptButton });

            detailsSearchTextBox.Dock = DockStyle.Top;
            detailsListView.Dock = DockStyle.Fill;
            graphButton.Text = "Graph";
            graphButton.Dock = DockStyle.Bottom;
            graphButton.Click += graphButton_Click;
            detailsListView.DoubleClick += graphButton_Click;
            detailsTab.Controls.AddRange(new Control[] { detailsListView, detailsSearchTextBox, graphButton });

            terminalTextBox.Multiline = true;
            terminalTextBox.Dock = DockStyle.Fill;
            terminalTab.Controls.Add(terminalTextBox);

            versionLabel.SetBounds(12, 12, 300, 18);
            copyrightLabel.SetBounds(12, 36, 300, 18);
            aboutTab.Controls.AddRange(new Control[] { versionLabel, copyrightLabel });

            Controls.Add(tabControl);
        }

        private void graphButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm form = CreateTimeGraphForm();
            // With no row selected the graph opens with no parameter chosen; otherwise the first
            // selected row's text is passed.
            if (detailsListView.SelectedItems.Count > 0)
                form.SelectParam(detailsListView.SelectedItems[0].Text);
        }
    }
}
