/*
 * Handles the main form's menu commands. Each handler checks the firmware, the connection mode or
 * a device parameter before it sends a serial command or opens a child window. The calibration
 * commands append a code to this.jy and send it through dataLogger.iSerial.Transaction. Child
 * windows are registered with AddForm using cascade placement. Dispose releases this.ke before the
 * base form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using DraveLia;


namespace HyperNxGui
{
	public partial class HyperNxGuiForm : BaseGuiForm
	{
		protected override void Dispose(bool disposing)
		{
			// this.ke is released only when disposing is true; when disposing is false, only the
			// base disposal runs.
			if (disposing)
			{
				if (this.ke != null)
				{
					this.ke.Dispose();
				}
			}


			base.Dispose(disposing);
		}

		/// <summary>
		/// A failed transaction shows an error and stops. An empty reply shows nothing, and any
		/// other reply is shown in a message box.
		/// </summary>
		private void onMenu_CalRf0(object sender, EventArgs ev)
		{
			string message = this.jy + "ZP0";

			string reply;
			if (!dataLogger.iSerial.Transaction(message, out reply))
			{
				MessageBox.Show(this, "Could not start ZP0.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (reply != "")
			{
				MessageBox.Show(this, "Not yet implemented. The selected utility returned." + reply, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Follows the same flow as onMenu_CalRf0, but sends ZP1.
		/// </summary>
		private void onMenu_CalRf1(object sender, EventArgs ev)
		{
			string message = this.jy + "ZP1";

			string reply;
			if (!dataLogger.iSerial.Transaction(message, out reply))
			{
				MessageBox.Show(this, "Could not start ZP1.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (reply != "")
			{
				MessageBox.Show(this, "Not yet implemented. The selected utility returned." + reply, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// All four controls are enabled only when both the argument and this.jz are true.
		/// Otherwise all four are disabled, so a call with no argument always disables them.
		/// </summary>
		private void setDdsButtons(bool enabled = false)
		{
			if (enabled && this.jz)
			{
				this.wh.Enabled = true;
				this.xy.Enabled = true;
				this.xp.Enabled = true;
				this.xz.Enabled = true;
				return;
			}

			this.wh.Enabled = false;
			this.xy.Enabled = false;
			this.xp.Enabled = false;
			this.xz.Enabled = false;
		}


		private void onMenu_Dds(object sender, EventArgs ev)
		{
			// The firmware version is checked first and the connection mode second. Both checks
			// must pass before the configuration form is created.
			bool supported = base.HeadFirmareAtLeast(1, 6, 1);
			if (!supported)
			{
				MessageBox.Show(this, "The firmware does not support this menu item.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (dataLogger.connectionMode != DataLogger.ConnectionModes.nx1KpCic &&
				dataLogger.connectionMode != DataLogger.ConnectionModes.nx10_cic)
			{
				MessageBox.Show(this, "The DDS menu item works only with nx1Kp or nx10.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			ConfigurationForm configurationForm = new ConfigurationForm(dataLogger);
			// If the form was already disposed while it was being constructed, it is not shown.
			if (!configurationForm.IsDisposed)
			{
				configurationForm.Icon = base.Icon;
				configurationForm.StartPosition = FormStartPosition.Manual;
				// The dialog is offset 20 pixels right and down from this form's top-left corner;
				// for example, a form at (100, 50) places the dialog at (120, 70).
				configurationForm.Location = new Point(base.Left + 20, base.Top + 20);
				configurationForm.ShowDialog(this);
			}
		}

		private void onMenu_Sequence(object sender, EventArgs ev)
		{
			if (dataLogger.connectionMode != DataLogger.ConnectionModes.nx1KpCic && dataLogger.connectionMode != DataLogger.ConnectionModes.nx10_cic)
			{
				MessageBox.Show(this, "The Sequence menu item works only with nx1Kp or nx10.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			SequenceForm sequenceForm = new SequenceForm(this);
			sequenceForm.Icon = this.Icon;
			sequenceForm.MdiParent = this.MdiParent;
			// The window opens as an MDI child when this form has an MDI parent, and otherwise as
			// a window owned by this form.
			if (sequenceForm.MdiParent != null)
			{
				sequenceForm.Show();
			}
			else
			{
				sequenceForm.Show(this);
			}
			base.AddForm(sequenceForm, BaseGuiForm.FormLocation.Cascade);
		}

		private void onMenu_View(object sender, EventArgs ev)
		{
			int value;
			// The window opens only when GetParam returns true; the value it returns is not used.
			bool param = dataLogger.iSerial.GetParam("frequencylookuptable", out value);
			// Both loops act as if statements, because every path through their bodies returns, so
			// each body runs at most once.
			for (; param; param = false)
			{
				LookupTableForm lookupTableForm = (LookupTableForm)base.FindForm(typeof(LookupTableForm));
				// A new window is created only when FindForm returns null. Otherwise the existing
				// window is brought to the front, so this handler never opens a second one.
				for (LookupTableForm frm = lookupTableForm; frm == null; frm = lookupTableForm)
				{
					frm = new LookupTableForm(this, 1);
					frm.MdiParent = base.MdiParent;
					frm.Icon = base.Icon;
					frm.Show();
					frm.displayBurstRowsFirst = false;
					base.AddForm(frm, BaseGuiForm.FormLocation.Cascade);
					return;
				}
				lookupTableForm.BringToFront();
				return;
			}
			MessageBox.Show("The selected utility does not have a frequency lookup table.", "No Lookup Table", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Fills both lists repRateComboBox1 and repRateComboBox2 with the same four names in the same order. The second entry
		/// is "nx1KpCic" when initiallyClear is true, else "nx1Kp", and the fourth is that name
		/// plus "HZ".
		/// </summary>
		private void setCalNamesInApp(bool initiallyClear = false)
		{
			string text = "nx1Kp";
			if (initiallyClear)
			{
				text = "nx1KpCic";
			}

			this.repRateComboBox1.Items.Clear();
			this.repRateComboBox1.Items.Add("nx10");
			this.repRateComboBox1.Items.Add(text);
			this.repRateComboBox1.Items.Add("nx10HZ");
			this.repRateComboBox1.Items.Add(text + "HZ");
			this.repRateComboBox2.Items.Clear();
			this.repRateComboBox2.Items.Add("nx10");
			this.repRateComboBox2.Items.Add(text);
			this.repRateComboBox2.Items.Add("nx10HZ");
			this.repRateComboBox2.Items.Add(text + "HZ");
		}

		private void onMenu_OutputPowerCalibration(object sender, EventArgs ev)
		{
			OutputPowerCalibrationForm outputPowerCalibrationForm = new OutputPowerCalibrationForm(this);
			outputPowerCalibrationForm.Icon = base.Icon;

			outputPowerCalibrationForm.ShowDialog();
			// AddForm runs only after the modal dialog has closed.
			base.AddForm(outputPowerCalibrationForm, BaseGuiForm.FormLocation.Cascade);
		}
	}
}
