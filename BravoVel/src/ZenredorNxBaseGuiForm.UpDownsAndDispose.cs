/*
 * Handles the pulse modulation and pulse-delete combo boxes, enables the up-down controls that fit
 * the chosen pulse-delete mode, adds the hardware version to the form text while the serial link
 * is connected, and disposes the form's components. The shared onNewDataRunning counter is nonzero
 * while the form sets controls itself, so the change handlers skip that work and do not re-enter.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using DraveLia;
using CommsLibrary;
using BaseGui;
using VelmeRix;
using Microsoft.Office.Interop.Excel;

namespace BravoVel
{
	public partial class ZenredorNxBaseGuiForm : BaseGui.BaseGuiForm
	{
		// ***************************************************************************
		// **** ZenredorNxBaseGUIForm event handlers from NxGuiForm component ************
		// ***************************************************************************

		private void SyncPmWithLatestData(object sender, System.EventArgs e)
		{ // annoying code to solve recursive control changed problem
			if (onNewDataRunning == 0)
			{
				// Index 1 in both combos is the test-only setup: warn, then put the modulation
				// combo back to the last logged value.
				if (((tmComboBox.SelectedIndex == 1) && (pmComboBox.SelectedIndex == 1)))
				{
					MessageBox.Show(this, "This configuration is for test purposes only. Some real-time performance measurements are unavailable.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					LogData latestData = dataLogger.GetLatestData("pulseModulation");
					if ((latestData != null)
						&& latestData.dataValid
						&& (latestData.data >= 0))
					{
						// Logged values outside the item range are ignored, so with 2 items a
						// value of 3 leaves the selection as it is.
						if (latestData.data < pmComboBox.Items.Count)
						{
							onNewDataRunning += 1;
							pmComboBox.SelectedIndex = (int)latestData.data;
							onNewDataRunning -= 1;
						}
					}
				}
				else
				{
					SetParam("pulseModulation", "WARNING", "pulseModulation", pmComboBox);
				}
			}
		}

		private void OnPulseComboChanged(object sender, System.EventArgs e)
		{ // annoying code to solve recursive control changed problem
			if (onNewDataRunning == 0)
			{
				// Maps the combo index to a mode number: with "None" first, index 0 is mode 1;
				// otherwise index 0 is mode 2.
				int base1 = (pdComboBox.Items[0].ToString() == "None") ? 1 : 2;
				SetParam("pulseDeleteMode", "pulse delete", "pulseDeleteMode", pdComboBox, base1);
				pulseDeleteMode = pdComboBox.SelectedIndex + base1;
				UpdateUpDownEnabledStates();
			}
		}

		private void UpdateUpDownEnabledStates()
		{
			// A value of -1 means that limit is unavailable, so its control stays disabled even in
			// modes 5 or 6.
			thtUpDown.Enabled = ((pulseDeleteMode == 5) || (pulseDeleteMode == 6))
				&& (diode1CurrentMin != -1);
			thmtUpDown.Enabled = thtUpDown.Enabled;
			tepioffUpDown.Enabled = (pulseDeleteMode == 6) && (shgCurrentMin != -1);
			tepioffmaxUpDown.Enabled = (pulseDeleteMode == 6) && (tepioffmaxValue != -1);
			tepirdUpDown.Enabled = (pulseDeleteMode == 6) && (fhgCurrentMin != -1);
			tepirdmaxUpDown.Enabled = (pulseDeleteMode == 6) && (outputCurrentMin != -1);
			tepenCheckBox.Enabled = (pulseDeleteMode == 6);
		}

		protected override string WrikeFormText()
		{
			string res = base.WrikeFormText();
			// The hardware version is added only while the serial link is connected.
			if (dataLogger.iSerial.connected)
				res += ", Hardware = " + hardwareVersionString;
			return res;
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not from the finalizer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
