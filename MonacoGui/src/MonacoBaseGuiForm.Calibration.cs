/*
 * Runs the calibration controls of the main form. It opens a calibration window in pulse-width or
 * energy mode, sends calibration-mode and accept commands over the serial link, and highlights the
 * current step in the steps list. Each command handler sends one transaction and treats an empty
 * reply as success. On success it waits one second, then calls RefreshStepsWhileCalibrating, which
 * moves to the UI thread and shifts the highlight from the old row to the new one.
 * currentStepNumber is the shared, one-based state: the handlers read it to pick the next step,
 * and only the refresh changes it.
 */
using System;
using System.Threading;

using System.Drawing;
using System.Windows.Forms;

namespace MonacoGui
{
	public partial class MonacoBaseGuiForm : BaseGui.BaseGuiForm
	{
		/// <summary>
		/// A form found by FindForm is reused only if its energyCalibration flag is false. If the
		/// found form is in energy mode, a new pulse-width form is opened instead.
		/// </summary>
		private void buttonPulseWidthCalibration_Click(object sender, System.EventArgs e)
		{
			PulseWidthCalibrationForm form = (PulseWidthCalibrationForm)FindForm(typeof(PulseWidthCalibrationForm));
			if (form == null || form.energyCalibration)
			{
				form = new PulseWidthCalibrationForm(this, false);
				form.Icon = Icon;
				form.Show();
				AddForm(form, FormLocation.OverParent);
			}
			else form.BringToFront();
		}

		/// <summary>
		/// This is the mirror of the pulse-width handler: a found form is brought to front only
		/// when its energyCalibration flag is true, and otherwise a new form is created with true.
		/// </summary>
		private void buttonEnergyCalibration_Click(object sender, System.EventArgs e)
		{
			PulseWidthCalibrationForm form = (PulseWidthCalibrationForm)FindForm(typeof(PulseWidthCalibrationForm));
			if (form == null || !form.energyCalibration)
			{
				form = new PulseWidthCalibrationForm(this, true);
				form.Icon = Icon;
				form.Show();
				AddForm(form, FormLocation.OverParent);
			}
			else form.BringToFront();
		}

		private void buttonSwitchModeToEB_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The FE handler never reads sender or e, so passing null for the event arguments has
			// no effect.
			buttonSwitchModeToFE_Click(sender, null);
		}

		private void buttonSwitchModeToPH_Click(object sender, System.EventArgs e)
		{
			UseWaitCursor = true;
			string response;
			// An empty reply means success, and any text is shown as an error. A false return
			// means the device gave no reply at all.
			if (dataLogger.iSerial.Transaction(PPT_Constants.SET_CALIBRATION_MODE + ":PH", out response))
			{
				if (response == "")
				{
					// The one-second pause runs on the UI thread, so the form is blocked until the
					// highlight is refreshed.
					Thread.Sleep(1000);
					// Refreshes with the step after the current one, currentStepNumber + 1.
					RefreshStepsWhileCalibrating(currentStepNumber + 1);
				}
				else MessageBox.Show(this, "Switch Mode returned: " + response, "EB Cal Error", 
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else MessageBox.Show(this, "No Response to Switch Mode to PH command", 
						 "EB Cal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			UseWaitCursor = false;
		}

		private void buttonSwitchModeToFE_Click(object sender, System.EventArgs e)
		{
			int selectedCount = calibrationStepsListView.SelectedIndices.Count;
			// This needs a selected row and a live connection. With no selection, or while
			// simulating, only the "All done" note is shown.
			if (selectedCount > 0 && dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.eSimulating)
			{
				// SelectedIndices is zero-based while steps are one-based, so selecting the first
				// row (index 0) sends ":1" and refreshes step 1.
				int stepNumber = (int)(calibrationStepsListView.SelectedIndices[0] + 1);
				UseWaitCursor = true;
				string response;
				int stepToRefresh = stepNumber;
				if (dataLogger.iSerial.Transaction(PPT_Constants.SET_CALIBRATION_MODE + ":" + stepToRefresh.ToString(), out response))
				{
					if (response == "")
					{
						Thread.Sleep(1000);
						RefreshStepsWhileCalibrating(stepToRefresh);
					}
					else MessageBox.Show(this, "Switch Mode returned: " + response, "PH Cal Error", 
							 MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else MessageBox.Show(this, "No Response to Switch Mode to FE command", 
						 "PH Cal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				UseWaitCursor = false;
			}
			else MessageBox.Show(this, "All done switching modes.\r\n" +
						"Note: This does not store the current values; they will be reloaded if you stop and re-start the scan.", 
						"PH Cal Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void buttonAcceptEnergyCalibration_Click(object sender, System.EventArgs e)
		{
			UseWaitCursor = true;
			string response;
			if (dataLogger.iSerial.Transaction(PPT_Constants.SET_ENERGY_CALIBRATION, out response))
			{
				if (response == "")
				{
					Thread.Sleep(1000);
					// Acceptance advances the highlight by one step. For example, going from step
					// 4 to 5 with only 4 rows colours no row, but currentStepNumber still becomes
					// 5 and step 4 is reset.
					RefreshStepsWhileCalibrating(currentStepNumber + 1);
				}
				else MessageBox.Show(this, "Accept Energy Calibration returned: " + response, "EB Cal Error",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else MessageBox.Show(this, "No Response to Accept Energy Calibration command", 
						 "EB Cal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			UseWaitCursor = false;
		}

		/// <param name="e">in, if less than 0 then look up the state</param>
		private void RefreshStepsWhileCalibrating(int stepNumber)
		{
			if (IsDisposed) return;
			// When called off the UI thread, the method re-runs itself synchronously on the UI
			// thread with the same argument, so the code below only touches controls there.
			if (InvokeRequired)
			{
				RefreshStepDelegate rsd = new RefreshStepDelegate(RefreshStepsWhileCalibrating);
				Invoke(rsd, new object[] { stepNumber });
				return;
			}
			int oldStepNumber = currentStepNumber;
			// A negative argument asks the device for its last step; zero, or a read that leaves stepNumber
			// at zero or below, changes nothing.
			if (stepNumber < 0)
			{
				dataLogger.iSerial.GetParam(PPT_Constants.GET_LAST_STEP, out stepNumber);
			}
			if (stepNumber > 0)
			{
				currentStepNumber = stepNumber;
				// currentStepNumber is one-based, so currentStepNumber rows are needed to reach index currentStepNumber - 1; e.g. currentStepNumber = 3 needs
				// at least 3 items.
				if (calibrationStepsListView.Items.Count >= currentStepNumber)
				{
					calibrationStepsListView.Items[currentStepNumber - 1].BackColor = Color.DarkSeaGreen;
					calibrationStepsListView.Items[currentStepNumber - 1].ForeColor = Color.White;
				}
				// The old row is reset to white on black only when the step really changed and its
				// index is in range. An oldStepNumber of 0 skips this.
				if (oldStepNumber != currentStepNumber && calibrationStepsListView.Items.Count >= oldStepNumber && oldStepNumber > 0)
				{
					calibrationStepsListView.Items[oldStepNumber - 1].BackColor = Color.White;
					calibrationStepsListView.Items[oldStepNumber - 1].ForeColor = Color.Black;
				}
				// previousStepButton needs a step before the current one and nextStepButton a step after it; all three stay
				// off while simulating.
				previousStepButton.Enabled = currentStepNumber > 1 &&
					dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.eSimulating;
				yi.Enabled = !(dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.eSimulating);
				// With 5 rows, step 4 enables nextStepButton (4 < 5) and step 5 disables it.
				nextStepButton.Enabled = (currentStepNumber < (calibrationStepsListView.Items.Count)) && !(dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.eSimulating);
				// Update paints the invalidated rows at once instead of waiting for the message
				// loop.
				calibrationStepsListView.Update();
			}
		}

		private void checkBoxChannel1Enabled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each channel box passes the same constant twice, then itself, to SetParam.
			SetParam(PPT_Constants.SET_OUTPUTCHANNEL1_ENABLED, PPT_Constants.OUTPUTCHANNEL1_ENABLED, PPT_Constants.OUTPUTCHANNEL1_ENABLED, checkBoxChannel1Enabled);
		}

		private void checkBoxChannel2Enabled_CheckedChanged(object sender, System.EventArgs e)
		{
			SetParam(PPT_Constants.SET_OUTPUTCHANNEL2_ENABLED, PPT_Constants.OUTPUTCHANNEL2_ENABLED, PPT_Constants.OUTPUTCHANNEL2_ENABLED, checkBoxChannel2Enabled);
		}

		private void checkBoxChannel3Enabled_CheckedChanged(object sender, System.EventArgs e)
		{
			SetParam(PPT_Constants.SET_OUTPUTCHANNEL3_ENABLED, PPT_Constants.OUTPUTCHANNEL3_ENABLED, PPT_Constants.OUTPUTCHANNEL3_ENABLED, checkBoxChannel3Enabled);
		}

		protected override string WrikeFormText()
		{
			string s = base.WrikeFormText();
			// The " V" + hardwareVersionString suffix is added only while the serial link is
			// connected.
			if (dataLogger.iSerial.connected)
			{
				s += " V" + hardwareVersionString;
			}
			return s;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only when disposing is true; base.Dispose runs in both
			// cases.
			if (disposing)
			{
				if (tk != null)
				{
					tk.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
