/*
 * A small fixed dialog that sends one number from 0 to 99 as the AddConfiguration parameter
 * through the main form's setIntParam.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HyperNxGui
{
	//! Form for adding a denomination configuration to the RF synthesizer.
	public class AddConfigurationForm : Form
	{
		private HyperNxGuiForm mainForm;
		private Label configurationLabel;
		private NumericUpDown configurationUpDown;
		private Button addButton;

		public AddConfigurationForm(HyperNxGuiForm form)
		{
			InitializeComponent();
			this.mainForm = form;
		}

		//! Sends the configuration number; the window closes once the device has accepted it.
		private void addButton_Click(object sender, EventArgs e)
		{
			// Close runs only when setIntParam returns true; on failure the form stays open so the
			// value can be changed and sent again.
			if (this.mainForm.setIntParam("AddConfiguration", (int)this.configurationUpDown.Value, "Add configuration ", "Add Configuration"))
			{
				Close();
			}
		}

		private void InitializeComponent()
		{
			this.configurationLabel = new Label();
			this.configurationUpDown = new NumericUpDown();
			this.addButton = new Button();
			this.SuspendLayout();
			this.configurationLabel.Location = new Point(12, 14);
			this.configurationLabel.Size = new Size(90, 20);
			this.configurationLabel.Text = "Denomination";
			this.configurationUpDown.Location = new Point(108, 12);
			this.configurationUpDown.Size = new Size(80, 20);
			this.configurationUpDown.Maximum = 99;
			this.addButton.Location = new Point(108, 42);
			this.addButton.Size = new Size(80, 23);
			this.addButton.Text = "Add";
			this.addButton.Click += new EventHandler(this.addButton_Click);
			this.ClientSize = new Size(204, 78);
			this.Controls.Add(this.configurationLabel);
			this.Controls.Add(this.configurationUpDown);
			this.Controls.Add(this.addButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Text = "Add Configuration";
			this.ResumeLayout(false);
		}
	}
}
