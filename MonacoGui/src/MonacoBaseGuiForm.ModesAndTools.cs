/*
 * Handles the mode, interlock and tool controls of the main laser form. Photodiode buttons open
 * time graphs, and the interlock LEDs flip bits in the device's interlock latch by reading it,
 * changing one bit and writing it back. The mode checkboxes send maintenance or output-mode
 * commands, and the form keeps the amplifier and output rep-rate combo boxes in step with values
 * read from the device. The counter onNewDataRunning marks changes made by code, so change
 * handlers return without sending commands, and amplifierUpdateBlockCount stops
 * UpdateAmplifierControls. FillOutputRepRateComboBox rebuilds the output list through
 * FillOutputRepRateComboBoxElements, which keeps two position/divider maps in step with the combo
 * box items.
 */
using DraveLia;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using MonacoGui.Properties;

namespace MonacoGui
{
	public partial class MonacoBaseGuiForm : BaseGuiForm
	{
		private void showPhotodiode1Button_Click(object sender, EventArgs e)
		{
			// Each click creates another graph window. pd1 is the main trace, with pd0 added on
			// the left axis and modelockpower on the right axis.
			TimeGraphForm timeGraphForm = base.CreateTimeGraphForm();
			timeGraphForm.SelectParam("pd1", Color.Red);
			timeGraphForm.AddParam("pd0", Color.Blue, TimeGraphControl.Axis.Left);
			timeGraphForm.AddParam("modelockpower", Color.Green, TimeGraphControl.Axis.Right);
		}

		protected virtual void photodiode3Button_Click(object sender, EventArgs e)
		{
			base.CreateTimeGraphForm().SelectParam("pd3", Color.Red);
		}

		private void showPhotodiode4Button_Click(object sender, EventArgs e)
		{
			base.CreateTimeGraphForm().SelectParam("pd4", Color.Red);
		}

		private void pd1EnableLed_Click(object sender, EventArgs e)
		{
			this.pdEnableLed_Click(pd1Interlock);
		}

		private void pd2EnableLed_Click(object sender, EventArgs e)
		{
			this.pdEnableLed_Click(pd2Interlock);
		}

		/// <summary>
		/// diodeMask is one bit of the interlocklatch value. Nothing happens below ENGINEERING
		/// access or on a serial connection. The method reads the latch, the access level and the
		/// clear mask, decides which way to flip the bit, writes the latch back as
		/// interlockcontrol, and then re-reads the latch to refresh the LEDs.
		/// </summary>
		protected void pdEnableLed_Click(int diodeMask)
		{
			if (base.dataLogger.accessLevel < AccessLevel.ENGINEERING)
				return;
			if (base.dataLogger.connectionMode == DataLogger.ConnectionModes.SERIAL)
				return;
			int num1 = -1;
			int num2 = -1;
			int num3 = -1;
			// Each read is tried up to six times, with a 10 ms sleep after a failed read; -1 stays
			// the marker for "no value yet".
			for (int index = 0; index <= 5; ++index)
			{
				if (!base.dataLogger.iSerial.GetParam("interlocklatch", out num1))
					Thread.Sleep(10);
				if (num1 != -1)
					break;
			}
			for (int index = 0; index <= 5; ++index)
			{
				if (!base.dataLogger.iSerial.GetParam("accessLevel", out num2))
					Thread.Sleep(10);
				if (num2 != -1)
					break;
			}
			for (int index = 0; index <= 5; ++index)
			{
				if (!base.dataLogger.iSerial.GetParam("interlockClearMask", out num3))
					Thread.Sleep(10);
				if (num3 != -1)
					break;
			}
			// If any of the three reads still holds -1 after its retries, the user is told they
			// lack permission and nothing is written.
			if (num1 == -1 || num2 == -1 || num3 == -1)
			{
				MessageBox.Show(this, "You do not have permission to use this function.", "Interlock control", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			bool flag;
			string error;
			// A clear bit is set. A set bit is cleared at once if its clear-mask bit is 0, and
			// only after confirmation otherwise. Example: latch 0b01, mask 0b10 sends 0b11; latch
			// 0b11, mask 0b01, clear mask 0b01 prompts first.
			if ((num1 & diodeMask) == 0)
			{
				num1 |= diodeMask;
				flag = base.dataLogger.SetParam("interlockcontrol", num1, out error);
			}
			else if ((num3 & diodeMask) == 0)
			{
				num1 &= ~diodeMask;
				flag = base.dataLogger.SetParam("interlockcontrol", num1, out error);
			}
			else if (MessageBox.Show(this, "This interlock has no means to be restarted unless the laser is power cycled\nReset anyway?", "Interlock control", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				num1 &= ~diodeMask;
				flag = base.dataLogger.SetParam("interlockcontrol", num1, out error);
			}
			else
			{
				// Cancelling counts as success with no error, so no warning appears, but the LEDs
				// are still re-read below.
				flag = true;
				error = "";
			}
			// A device error string is shown in preference to a plain false return from SetParam.
			if (error != "")
			{
				MessageBox.Show(this, "Error: " + error, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (!flag)
			{
				MessageBox.Show(this, "Failed to send command interlockcontrol", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// The LEDs are refreshed from a fresh read of interlocklatch. If that read fails,
			// they are left as they were.
			num3 = -1;
			for (int index = 0; index <= 5; ++index)
			{
				if (!base.dataLogger.iSerial.GetParam("interlocklatch", out num3))
					Thread.Sleep(10);
				if (num3 != -1)
					break;
			}
			if (num3 != -1)
				this.UpdateInterlockLatchLeds(num3);
		}

		/// <summary>
		/// An LED is ON exactly when its interlock bit is set in the latch. For example, a latch
		/// holding only pd1Interlock gives pd1 ON and pd2 OFF.
		/// </summary>
		protected virtual void UpdateInterlockLatchLeds(int interlockLatch)
		{
			pd1EnableLed.State = ((interlockLatch & pd1Interlock) == 0) ? Led.LedState.OFF : Led.LedState.ON;
			if ((interlockLatch & pd2Interlock) != 0)
				pd2EnableLed.State = Led.LedState.ON;
			else
				pd2EnableLed.State = Led.LedState.OFF;
		}

		private void uiBurstMode_CheckedChanged(object sender, EventArgs e)
		{
			// Changes made by code while onNewDataRunning is raised must not be sent to the
			// device.
			if (onNewDataRunning != 0)
				return;
			this.ToggleOutputMode();
		}

		private void uiMaintMode_CheckedChanged(object sender, EventArgs e)
		{
			if (onNewDataRunning != 0)
				return;
			// The command is built from the new checkbox state; acceptedMaintMode still holds the
			// previous accepted state for rollback.
			string text1 = uiMaintMode.Checked ? "maintmode 1" : "maintmode 0";
			string error;
			// The laser is switched off before the maintenance mode changes. On any failure the
			// checkbox goes back to acceptedMaintMode, the last state the device accepted.
			if (!base.dataLogger.Transaction("laseronoff 0", out error))
			{
				MessageBox.Show(this, "Error communicating with data logger.", "Maintenance Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				uiMaintMode.Checked = this.acceptedMaintMode;
				return;
			}
			// A true return with a non-empty error means the device answered but refused the
			// command.
			if (!(error == ""))
			{
				MessageBox.Show(this, "Error toggling laser on/off command.  Error: " + error, "Maintenance Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				uiMaintMode.Checked = this.acceptedMaintMode;
				return;
			}
			if (!base.dataLogger.Transaction(text1, out error))
			{
				MessageBox.Show(this, "Error communicating with data logger.", "Maintenance Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				uiMaintMode.Checked = this.acceptedMaintMode;
				return;
			}
			if (error != "")
			{
				MessageBox.Show(this, "Error entering maintenance mode! Error: " + error, "Maintenance Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				uiMaintMode.Checked = this.acceptedMaintMode;
				return;
			}
			// The accepted state is recorded only after both commands succeed. The uc control
			// stays disabled while maintenance mode is on.
			this.acceptedMaintMode = uiMaintMode.Checked;
			uc.Enabled = !this.acceptedMaintMode;
		}

		private void uiFreeMode_CheckedChanged(object sender, EventArgs e)
		{
			// The free, external-sync and double-pulse handlers do not check onNewDataRunning
			// here; ToggleOutputMode checks it after choosing the code.
			this.ToggleOutputMode();
		}

		private void uiExtSync_CheckedChanged(object sender, EventArgs e)
		{
			this.ToggleOutputMode();
		}

		private void uiDoublePulseMode_CheckedChanged(object sender, EventArgs e)
		{
			this.ToggleOutputMode();
		}

		/// <summary>
		/// Mode codes: 6 when uiBurstMode is checked. With uiExtSync checked: 1, 3, 4 or 5, chosen by uiDoublePulseMode and uiFreeMode.
		/// Otherwise 0, or 2 when uiFreeMode is checked. The code is computed before the early return but
		/// is only sent when no programmatic update is running.
		/// </summary>
		private void ToggleOutputMode()
		{
			int num2;
			if (uiBurstMode.Checked)
			{
				num2 = 6;
			}
			else if (uiExtSync.Checked)
			{
				// Example: external sync, double pulse and free mode all checked give code 5;
				// external sync alone gives 1.
				if (uiDoublePulseMode.Checked)
					num2 = uiFreeMode.Checked ? 5 : 4;
				else
					num2 = uiFreeMode.Checked ? 3 : 1;
			}
			else
			{
				num2 = uiFreeMode.Checked ? 2 : 0;
			}
			if (this.onNewDataRunning != 0)
				return;
			string str = "";
			// If the serial mutex cannot be taken, the method returns without sending anything and
			// pulseMode keeps its old value.
			if (!base.dataLogger.iSerial.GetMutex())
				return;
			string error;
			if (base.dataLogger.Transaction("setOutputMode " + num2.ToString(), out error))
			{
				if (error == "")
				{
					// pulseMode changes only when the device accepts the code; it later picks the
					// selection path in SetOutputRepRateComboBox.
					this.pulseMode = num2;
				}
				else
				{
					str = "Error setting output mode! Error returned: " + error;
					// On failure UpdateParams runs with onNewDataRunning raised, so change
					// handlers fired while it runs return without sending a new mode.
					++this.onNewDataRunning;
					this.UpdateParams();
					--this.onNewDataRunning;
				}
			}
			else
			{
				str = "Error transmitting output mode!";
				++this.onNewDataRunning;
				this.UpdateParams();
				--this.onNewDataRunning;
			}
			// The mutex is released before any message box, so the serial link is not held while
			// the dialog waits.
			base.dataLogger.iSerial.ReleaseMutex();
			if (str != "")
				MessageBox.Show(this, str, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void UpdateAmplifierControls()
		{
			// A non-zero amplifierUpdateBlockCount blocks all updates. lookupTableForm_ReadKeys raises it, and a
			// power-only change on the same row and grating raises it too.
			if (this.amplifierUpdateBlockCount != 0)
				return;
			// Without an amplifier row (setRow 0) there is nothing to match, unless the grating
			// pulse picker is 1.
			if (this.setRow == 0 && this.setGratingPulsePicker != 1)
				return;
			// First try: the label built from the cached set* values, looked up among the existing
			// combo box items.
			string setting = this.FormatAmpRepRateComboBoxSetting(this.setRow, this.setGrid, this.setGratingDescription, this.setGratingPulsePicker, this.setPower);
			int index1 = this.amplifierRepRateComboBox.Items.IndexOf(setting);
			if (index1 >= 0)
			{
				this.amplifierRepRateComboBox.SelectedIndex = index1;
				this.amplifierRepRateComboBox.Enabled = true;
				this.amplifierRepRateUndefined = false;
			}
			else if (base.dataLogger.iSerial.GetParam("amprow", out this.setRow) && base.dataLogger.iSerial.GetParam("amplifierPulsePicker", out this.setAmplifierPulsePicker) && (base.dataLogger.iSerial.GetParam("actualgrat", out this.setGrid) || base.dataLogger.iSerial.GetParam("amplifierGrid", out this.setGrid)))
			{
				// Getting here needs amprow, amplifierPulsePicker and a grid (actualgrat, else
				// amplifierGrid). The description becomes null when the read fails or reports no
				// grating; the grating picker falls back to 0, and power falls back to lmPower.
				if (!base.dataLogger.iSerial.GetParam("actualgratdesc", out this.setGratingDescription) || this.setGratingDescription.StartsWith("No Grating Defined"))
					this.setGratingDescription = null;
				if (!base.dataLogger.iSerial.GetParam("gratingpulsepicker", out this.setGratingPulsePicker))
					this.setGratingPulsePicker = 0;
				float result;
				if (base.dataLogger.iSerial.GetParam("ampmodepw", out result))
					this.setPower = result;
				else
					this.setPower = this.lmPower;
				string setting1 = this.FormatAmpRepRateComboBoxSetting(this.setRow, this.setGrid, this.setGratingDescription, this.setGratingPulsePicker, this.setPower);
				int index2 = this.amplifierRepRateComboBox.Items.IndexOf(setting1);
				string result1;
				if (index2 >= 0)
				{
					this.amplifierRepRateComboBox.SelectedIndex = index2;
					this.amplifierRepRateComboBox.Enabled = true;
					this.amplifierRepRateUndefined = false;
				}
				else if (base.dataLogger.iSerial.GetParam("pulserepratingStatus", out result1) && result1 == "not defined")
				{
					// The device says the rate is not defined: only the flag is set, and the
					// selection is left as it was.
					this.amplifierRepRateUndefined = true;
				}
				else if (this.setRow == this.lastRow && this.setGrid == this.lastGrid && this.setGratingDescription == this.lastGratingDescription && this.setPower != this.lastPower)
				{
					// When only the power changed for the same row, grid and description, the
					// block count is raised, so later calls return at the top; the new power is
					// stored as lastPower.
					++this.amplifierUpdateBlockCount;
					this.lastPower = this.setPower;
				}
				else if (this.setGrid == 1 && this.amplifierRepRateComboBox.Items.Count > 0)
				{
					// The loop walks back from the last real item (skipping a trailing "No valid
					// row rates defined"). It reads each label's leading number and scales kHz by
					// 1000, stopping at the first value not above setRow. Example: items "40
					// kHz","80 kHz" with setRow 60000 stop at index 0, so the new label goes in at
					// 1.
					int index3 = this.amplifierRepRateComboBox.Items.Count;
					if (this.amplifierRepRateComboBox.Items[index3 - 1].ToString() == "No valid row rates defined")
						--index3;
					int num1 = 100000;
					char[] chArray = new char[2]{ ' ', ':' };
					while (index3 > 0 && num1 > this.setRow)
					{
						--index3;
						double result2 = 100000.0;
						if (double.TryParse(this.amplifierRepRateComboBox.Items[index3].ToString().Split(chArray)[0], out result2) && this.amplifierRepRateComboBox.Items[index3].ToString().Contains("kHz"))
							result2 *= 1000.0;
						num1 = (int)result2;
					}
					// When setRow is 100000 or more the loop never runs and index3 stays at Count,
					// so the label is appended.
					if (index3 < this.amplifierRepRateComboBox.Items.Count)
					{
						this.amplifierRepRateComboBox.Items.Insert(index3 + 1, setting1);
						// amplifierRepRateTypes runs parallel to the combo box items and gets 0
						// for an inserted label.
						this.amplifierRepRateTypes.Insert(index3 + 1, 0);
					}
					else
					{
						this.amplifierRepRateComboBox.Items.Add(setting1);
						this.amplifierRepRateTypes.Add(0);
					}
					int index4 = this.amplifierRepRateComboBox.Items.IndexOf(setting1);
					if (index4 >= 0)
					{
						this.amplifierRepRateComboBox.SelectedIndex = index4;
						this.amplifierRepRateComboBox.Enabled = true;
						this.amplifierRepRateUndefined = false;
					}
					// amplifierRepRateInserted is set only when the amplifier pulse picker reads
					// 0.
					if (this.setAmplifierPulsePicker == 0)
						this.amplifierRepRateInserted = true;
				}
				else if (base.dataLogger.connectionMode == DataLogger.ConnectionModes.SERIAL)
				{
					// On a serial connection the list is replaced by the single current setting,
					// which is then selected.
					this.amplifierRepRateComboBox.Items.Clear();
					this.amplifierRepRateComboBox.Items.Add(setting1);
					this.amplifierRepRateTypes.Clear();
					this.amplifierRepRateTypes.Add(0);
					this.amplifierRepRateComboBox.SelectedIndex = 0;
				}
				else
				{
					// With no match the selection is cleared, so the last* snapshot below is not
					// updated.
					this.amplifierRepRateComboBox.SelectedIndex = -1;
					this.amplifierRepRateUndefined = true;
				}
			}
			else if (this.sr == 1 && this.setAmplifierPulsePicker == 0)
			{
				this.amplifierRepRateUndefined = false;
				this.amplifierRepRateComboBox.Enabled = this.amplifierRepRateComboBox.Items.Count > 0;
			}
			// The last* values are stored only while something is selected; they feed the
			// power-only comparison above.
			if (this.amplifierRepRateComboBox.SelectedIndex < 0)
				return;
			this.lastRow = this.setRow;
			this.lastGrid = this.setGrid;
			this.lastGratingDescription = this.setGratingDescription;
			this.lastGratingPulsePicker = this.setGratingPulsePicker;
			this.lastPower = this.setPower;
		}

		protected void SetOutputRepRateComboBox()
		{
			// Nothing happens while disconnected or while repRateDivider is below
			// repRateDividerMin.
			if (!base.dataLogger.iSerial.connected)
				return;
			if (this.repRateDivider < this.repRateDividerMin)
				return;
			if (uiBurstMode.Checked)
			{
				// Burst mode replaces the list with one disabled "Not available" entry, once; the
				// Text check skips the rebuild when it is already shown. Leaving burst mode
				// triggers a full refill below.
				if (this.outputRepRateComboBox.Text != "Not available")
				{
					this.outputRepRateComboBox.Items.Clear();
					this.dividerByOutputIndex.Clear();
					this.outputIndexByDivider.Clear();
					this.internalClockListed = false;
					this.outputRepRateComboBox.Items.Add("Not available");
					this.outputRepRateComboBox.SelectedIndex = 0;
					this.outputRepRateComboBox.Enabled = false;
				}
				return;
			}
			if (this.outputRepRateComboBox.Text == "Not available")
				this.FillOutputRepRateComboBox();
			if (this.pulseMode != 0)
			{
				if (this.outputRepRateComboBox.Text != "Not available" && this.repRateDivider - this.repRateDividerMin >= 0)
				{
					// This adds the current divider if it is missing, so the outputIndexByDivider
					// lookup on the next line has its key.
					this.FillOutputRepRateComboBoxElements(this.repRateDivider);
					this.outputRepRateComboBox.SelectedIndex = this.outputIndexByDivider[this.repRateDivider];
				}
				else
					this.FillOutputRepRateComboBox();
			}
			else if (this.outputRepRateComboBox.Items.Count > 0)
				this.outputRepRateComboBox.SelectedIndex = 0;
			// In any mode but burst, the box can be used only when sq is 1.
			this.outputRepRateComboBox.Enabled = this.sq == 1;
		}

		protected virtual void FillOutputRepRateComboBox()
		{
			// Both maps and the Internal Clock flag are reset with the items, so positions restart
			// at 0 and match the new list.
			this.outputRepRateComboBox.Items.Clear();
			this.dividerByOutputIndex.Clear();
			this.outputIndexByDivider.Clear();
			this.internalClockListed = false;
			if (!uiBurstMode.Checked)
			{
				// With no amplifier rate (setRow not positive) and no grating pulse picker (setGratingPulsePicker not
				// positive), the list stays empty.
				if (!((double)this.setRow > 0.0) && this.setGratingPulsePicker <= 0)
					return;
				// Lists 100 dividers starting at repRateDividerMin. The current divider is added
				// afterwards in sorted place if it lies outside that range, so outputIndexByDivider[repRateDivider]
				// always exists for the selection below.
				for (int index = this.repRateDividerMin; index <= this.repRateDividerMin + 99; ++index)
					this.FillOutputRepRateComboBoxElements(index);
				this.FillOutputRepRateComboBoxElements(this.repRateDivider);
				// "Internal Clock" is keyed as divider -1 and always stays last. internalClockListed records that
				// it is present.
				this.dividerByOutputIndex.Add(this.outputRepRateComboBox.Items.Count, -1);
				this.outputIndexByDivider.Add(-1, this.outputRepRateComboBox.Items.Count);
				this.outputRepRateComboBox.Items.Add("Internal Clock");
				this.internalClockListed = true;
				// The selection is set with onNewDataRunning raised, so handlers that check it
				// treat the change as made by code.
				++this.onNewDataRunning;
				this.outputRepRateComboBox.SelectedIndex = this.outputIndexByDivider[this.repRateDivider];
				--this.onNewDataRunning;
			}
			else
			{
				this.outputRepRateComboBox.Items.Add("Not available");
				++this.onNewDataRunning;
				this.outputRepRateComboBox.SelectedIndex = 0;
				--this.onNewDataRunning;
				this.outputRepRateComboBox.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps two maps in step with the combo box: dividerByOutputIndex maps item position to divider and outputIndexByDivider maps
		/// divider to item position. A divider already in outputIndexByDivider is skipped, so repeated calls never
		/// add duplicates.
		/// </summary>
		private void FillOutputRepRateComboBoxElements(int rrd)
		{
			if (this.outputIndexByDivider.ContainsKey(rrd))
				return;
			string text;
			if (this.setGratingPulsePicker != 0)
			{
				text = string.Format(Resources.ARCHITECTURE._4, rrd);
			}
			else
			{
				// Rate = setRow × rrdOffset ÷ (rrd × repRateScale), first taken as kHz. Example: a
				// numerator of 2000 over a denominator of 4 gives 500, shown as "500 kHz"; 4000
				// over 2 gives 2000, which becomes "2 MHz".
				double num1 = (double)(this.setRow * this.rrdOffset) / (double)(rrd * this.repRateScale);
				string str1 = "0.###";
				string str2 = " kHz";
				if (num1 >= 1000.0)
				{
					num1 /= 1000.0;
					str2 = " MHz";
				}
				else if (num1 < 1.0)
				{
					num1 *= 1000.0;
					str2 = " Hz";
				}
				// Precision is chosen after the unit is scaled: smaller numbers keep more
				// decimals, and values of 100 or more keep the default "0.###".
				if (num1 < 0.5)
					str1 = "0.#####";
				else if (num1 < 2.0)
					str1 = "0.####";
				else if (num1 < 10.0)
					str1 = "0.###";
				else if (num1 < 100.0)
					str1 = "0.##";
				text = num1.ToString(str1);
				if (str2 == " MHz")
				{
					if (text.EndsWith(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0000"))
						text = text.Substring(0, text.Length - 4);
					else if (text.EndsWith(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "000"))
						text = text.Substring(0, text.Length - 3);
					else if (text.EndsWith(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00"))
						text = text.Substring(0, text.Length - 2);
				}
				text += str2;
			}
			// During the first fill, before Internal Clock is listed, dividers arrive in ascending
			// order and are simply appended.
			if (this.dividerByOutputIndex.Count == 0 || !this.internalClockListed)
			{
				this.dividerByOutputIndex.Add(this.outputRepRateComboBox.Items.Count, rrd);
				this.outputIndexByDivider.Add(rrd, this.outputRepRateComboBox.Items.Count);
				this.outputRepRateComboBox.Items.Add(text);
				return;
			}
			int num2 = 0;
			// With internalClockListed set, the last position belongs to "Internal Clock" (divider -1), so the
			// search stops before it.
			int limit = this.internalClockListed ? this.dividerByOutputIndex.Count - 1 : this.dividerByOutputIndex.Count;
			while (num2 < limit && this.dividerByOutputIndex[num2] < rrd)
				++num2;
			// Every item from the insert point onward moves down one position, so its outputIndexByDivider index is
			// raised first.
			for (int index = num2; index < this.outputIndexByDivider.Count; ++index)
				this.outputIndexByDivider[this.dividerByOutputIndex[index]]++;
			// Example: dividers [2,3,5,-1] with rrd 4 give num2 = 2. The indices of 5 and -1 move
			// to 3 and 4, and the result is [2,3,4,5,-1].
			this.outputIndexByDivider.Add(rrd, num2);
			// Grows dividerByOutputIndex by one slot at the end, then shifts entries down from num2 to open the slot
			// for rrd. This keeps dividerByOutputIndex keyed by position 0..Count-1.
			this.dividerByOutputIndex.Add(this.outputRepRateComboBox.Items.Count, this.dividerByOutputIndex[this.outputRepRateComboBox.Items.Count - 1]);
			int num3 = this.dividerByOutputIndex.Count - 2;
			while (num3 > num2)
			{
				this.dividerByOutputIndex[num3] = this.dividerByOutputIndex[num3 - 1];
				--num3;
			}
			this.dividerByOutputIndex[num2] = rrd;
			this.outputRepRateComboBox.Items.Insert(num2, text);
		}

		private void lookupTableToolButton_Click(object sender, EventArgs e)
		{
			// When sr is 0, the button clears the table instead of opening a window. It shows the
			// row count, asks for confirmation and sends lookupTableInit, and a reply without "OK"
			// is reported as a laser error.
			if (this.sr == 0)
			{
				int count;
				if (!base.dataLogger.iSerial.GetParam("lookupTableRows", out count))
				{
					MessageBox.Show(this, "Unable to read the lookup table state.", "Lookup Table", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (MessageBox.Show(this, "The lookup table holds " + count.ToString() + " entries.\nContinue?", "Lookup Table", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
					return;
				string reply;
				if (!base.dataLogger.iSerial.Transaction("lookupTableInit", out reply))
				{
					MessageBox.Show(this, "Error communicating with data logger.", "Lookup Table", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (!reply.Contains("OK"))
					MessageBox.Show(this, "Error from laser: " + reply, "Lookup Table", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			string version;
			// The newer form is used unless the version read fails or the version contains "old".
			// Each form type is opened once and then brought to front on later clicks.
			if (base.dataLogger.iSerial.GetParam("lookupTableVersion", out version) && !version.Contains("old"))
			{
				MonacoLookupTableForm lookupTableForm = (MonacoLookupTableForm)this.FindForm(typeof(MonacoLookupTableForm));
				if (lookupTableForm == null)
				{
					lookupTableForm = new MonacoLookupTableForm(this, this.repRateScale);
					lookupTableForm.MdiParent = this.MdiParent;
					lookupTableForm.Icon = this.Icon;
					((Control)lookupTableForm).Show();
					this.AddForm((GuiChildForm)lookupTableForm, BaseGuiForm.FormLocation.DONT_CARE);
					// Once the form reports that keys were read, amplifier refresh is blocked
					// through lookupTableForm_ReadKeys.
					lookupTableForm.readKeysEvent += new LookupTableForm.ReadKeysDelegate(this.lookupTableForm_ReadKeys);
				}
				else
					((Control)lookupTableForm).BringToFront();
				return;
			}
			MonacoLookupTableFormOld lookupTableFormOld = (MonacoLookupTableFormOld)this.FindForm(typeof(MonacoLookupTableFormOld));
			if (lookupTableFormOld == null)
			{
				lookupTableFormOld = new MonacoLookupTableFormOld(this);
				lookupTableFormOld.MdiParent = this.MdiParent;
				lookupTableFormOld.Icon = this.Icon;
				((Control)lookupTableFormOld).Show();
				this.AddForm((GuiChildForm)lookupTableFormOld, BaseGuiForm.FormLocation.DONT_CARE);
				lookupTableFormOld.readKeysEvent += new MonacoLookupTableFormOld.ReadKeysDelegate(this.lookupTableForm_ReadKeys);
			}
			else
				((Control)lookupTableFormOld).BringToFront();
		}

		private void lookupTableForm_ReadKeys()
		{
			++this.amplifierUpdateBlockCount;
		}

		private void snapshotToolButton_Click(object sender, EventArgs e)
		{
			// An existing snapshot window is reused; a new one gets the MDI parent and icon, is
			// shown and is registered with AddForm.
			SnapshotForm snapshotForm = (SnapshotForm)this.FindForm(typeof(SnapshotForm));
			if (snapshotForm == null)
			{
				snapshotForm = new SnapshotForm((BaseGuiForm)this, false);
				snapshotForm.MdiParent = (Form)this.MdiParent;
				snapshotForm.Icon = this.Icon;
				((Control)snapshotForm).Show();
				this.AddForm((GuiChildForm)snapshotForm, BaseGuiForm.FormLocation.DONT_CARE);
			}
			else
				((Control)snapshotForm).BringToFront();
		}

		private void timeZoneToolButton_Click(object sender, EventArgs e)
		{
			// A new modal dialog is created on every click and placed 20 pixels right of and below
			// the form's top-left corner.
			Form form = new TimeZoneForm((BaseGuiForm)this);
			form.Icon = this.Icon;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(this.Left + 20, this.Top + 20);
			form.ShowDialog(this);
		}

		private void uiGratingRotationButton_Click(object sender, EventArgs e)
		{
			GratingRotationForm gratingRotationForm = (GratingRotationForm)this.FindForm(typeof(GratingRotationForm));
			if (gratingRotationForm == null)
			{
				gratingRotationForm = new GratingRotationForm(this);
				gratingRotationForm.MdiParent = (Form)this.MdiParent;
				gratingRotationForm.Icon = this.Icon;
				((Control)gratingRotationForm).Show();
				this.AddForm((GuiChildForm)gratingRotationForm, BaseGuiForm.FormLocation.DONT_CARE);
			}
			else
				((Control)gratingRotationForm).BringToFront();
		}

		protected virtual void modelockWindowToolButton_Click(object sender, EventArgs e)
		{
			// The window is refused only when headMajor is 0 or less and headMinor is below 524.
			// For example, 0/523 is refused, while any headMajor of 1 or more passes.
			if (headMajor <= 0 && headMinor < 524)
			{
				MessageBox.Show(this, "This option is not available for this firmware version", "Modelock Window", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			ModelockWindowForm modelockWindowForm = (ModelockWindowForm)this.FindForm(typeof(ModelockWindowForm));
			if (modelockWindowForm == null)
			{
				modelockWindowForm = new ModelockWindowForm(this);
				modelockWindowForm.MdiParent = (Form)this.MdiParent;
				modelockWindowForm.Icon = this.Icon;
				((Control)modelockWindowForm).Show();
				this.AddForm((GuiChildForm)modelockWindowForm, BaseGuiForm.FormLocation.DONT_CARE);
			}
			else
				((Control)modelockWindowForm).BringToFront();
		}

		protected virtual void peakPowerOptimizerToolButton_Click(object sender, EventArgs e)
		{
			// Same find-or-create pattern as the other tool windows: at most one instance is
			// opened through this button, and a later click brings it forward.
			PeakPowerOptimizerForm peakPowerOptimizerForm = (PeakPowerOptimizerForm)this.FindForm(typeof(PeakPowerOptimizerForm));
			if (peakPowerOptimizerForm == null)
			{
				peakPowerOptimizerForm = new PeakPowerOptimizerForm(this);
				peakPowerOptimizerForm.MdiParent = (Form)this.MdiParent;
				peakPowerOptimizerForm.Icon = this.Icon;
				((Control)peakPowerOptimizerForm).Show();
				this.AddForm((GuiChildForm)peakPowerOptimizerForm, BaseGuiForm.FormLocation.DONT_CARE);
			}
			else
				((Control)peakPowerOptimizerForm).BringToFront();
		}

		private void pulseShapingToolButton_Click(object sender, EventArgs e)
		{
			// The pulse-shaping button opens the burst shape window, with the same single-instance
			// handling.
			BurstShapeForm burstShapeForm = (BurstShapeForm)this.FindForm(typeof(BurstShapeForm));
			if (burstShapeForm == null)
			{
				burstShapeForm = new BurstShapeForm(this);
				burstShapeForm.MdiParent = (Form)this.MdiParent;
				burstShapeForm.Icon = this.Icon;
				((Control)burstShapeForm).Show();
				this.AddForm((GuiChildForm)burstShapeForm, BaseGuiForm.FormLocation.DONT_CARE);
			}
			else
				((Control)burstShapeForm).BringToFront();
		}
	}
}
