/*
 * Event handlers for the main form's signal-generator, power, denomination and graph controls,
 * which turn control changes into parameter writes through dataLogger.SetParam and reads through
 * dataLogger.iSerial.GetParam. Several toggle handlers read an integer state from the device, swap
 * 0 and 1, and write the result back, staying silent for a fixed set of replies. The denomination
 * handler rebuilds key prefixes and tooltips from the selected item, then loads device values into
 * controls with loadingControls set, so the two mode combo handlers skip writing those values
 * back. setIntParam and setFloatParam write one value and build an error box from CheckAccessLevel
 * and the reply text. The remaining buttons open TimeGraphForm windows with preset parameters, or
 * child forms that are registered through AddForm.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using BaseGui;
using DraveLia;
using System.Threading;

namespace HyperNxGui
{
    public partial class HyperNxGuiForm : BaseGuiForm
    {
        #region signal generator control event handling code

        /// <summary>
        /// Runs when the frequency box changes. It parses the box text as a float under the current
        /// culture and sends it as "lsg frequency". float.Parse throws if the text is not a number.
        /// </summary>
        private void mCW_ValueChanged(object sender, EventArgs e)
        {
            // Skips the device write when the box already holds the last value read back, so
            // programmatic updates of lsgFrequencyComboBox do not send the same frequency again.
            if (hv == float.Parse(lsgFrequencyComboBox.Text))
                return;

            string ems;
            // A true return from SetParam ends the handler here, showing ems only when it is
            // non-empty. A false return falls through: both boxes are restored from hv and ems is
            // reported.
            if (dataLogger.SetParam("lsg frequency", float.Parse(lsgFrequencyComboBox.Text), out ems))
            {
                if (ems != "")
                    MessageBox.Show(this, "can't update LSG frequency to "+ems, "update frequency error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

		//this will cause that event to fire so...
		
			onNewDataRunning++;	
			// Writing lsgFrequencyComboBox and lsgOffsetFrequencyComboBox fires their ValueChanged handlers again; onNewDataRunning is
			// raised around the writes so other code can tell these updates came from here, not
			// from the user.
			lsgFrequencyComboBox.Text=hv.ToString("F1");
            // Both boxes get the same text with one decimal. For example, an hv of 12.345 becomes
            // "12.3" in each box.
            lsgOffsetFrequencyComboBox.Text = hv.ToString("F1");
			onNewDataRunning--;	
            // This error box is shown only after the boxes have been restored, so the user sees
            // the old value while the message is up.
            MessageBox.Show(this, "can't update LSG frequency to "+ems, "update frequency error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Mirrors mCW_ValueChanged for the offset box, but sends the value as "lsg off offset".
        /// </summary>
        private void lsgOffsetFrequencyComboBox_ValueChanged(object sender, EventArgs e)
        {
            // Same guard as the frequency box: no write when lsgOffsetFrequencyComboBox already matches the last value
            // read back.
            if (hv == float.Parse(lsgOffsetFrequencyComboBox.Text))
                return;

            string ems;
            if (dataLogger.SetParam("lsg off offset", float.Parse(lsgOffsetFrequencyComboBox.Text), out ems))
            {
                if (ems != "")
                    MessageBox.Show(this, "can't update LSG offset frequency to "+ems, "update frequency error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

		//this will cause that event to fire so...
		
			onNewDataRunning++;	
			// Unlike the frequency handler, the restore here uses three decimals, so an hv of
			// 12.345 shows as "12.345" in both boxes.
			lsgFrequencyComboBox.Text=hv.ToString("F3");
            lsgOffsetFrequencyComboBox.Text = hv.ToString("F3");
			onNewDataRunning--;	
            MessageBox.Show(this, "can't update LSG offset frequency to "+ems, "update frequency error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The body is empty, so toggling this control has no effect here.
        /// </summary>
        private void ox_CheckedChanged(object sender, EventArgs e)
        {
            //empty function	
        }

        /// <summary>
        /// Opens AddConfigurationForm without blocking, passing this form to its constructor. The
        /// form is shown first and then handed to AddForm for centred placement.
        /// </summary>
        private void rfSynthButton_Click(object sender, System.EventArgs e)
        {
            AddConfigurationForm frm = new AddConfigurationForm(this);
            frm.Icon = this.Icon;
            frm.Show();
            this.AddForm(frm, FormLocation.CENTERED);
        }
        
        /// <summary>
        /// Flips the device's pulse-enable state by reading it back rather than using the
        /// checkbox's own Checked value. The checkbox and the device can therefore disagree after
        /// this runs.
        /// </summary>
        private void rfPulseEnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
		int pulseEnableState;
		// Reads the current pulse-enable state so the click can flip it; if the read fails, pulseEnableState
		// keeps whatever the call left in it.
		bool readOk = dataLogger.iSerial.GetParam("lsg rfpulse enable", out pulseEnableState);

		if(!readOk)
		{
			// The short pause after a failed read gives the serial link a moment before the write
			// below; the flip still goes ahead using pulseEnableState as it stands.
			Thread.Sleep(10);
		}

		int newState;

		// The device value decides the new state. For example, 0 gives 1, 1 gives 0, and any other
		// value such as 7 gives 0.
		switch(pulseEnableState)
		{
			case 0:	newState=1; break;
			case 1: newState=0; break;

			default: newState=0; break; //in case we got the value wrong
		}

		string ems;

		// The handler returns silently when SetParam reports true, when ems is empty, or when the
		// reply is "-ok".
		if(dataLogger.SetParam("lsg rfpulse enable",newState,out ems) || (ems=="") || ems=="-ok")
			return;

		// These three device error replies are also dropped without showing a message.
		if(ems=="-err unknown command") return;

		if(ems=="-err parameter out of bounds") return;

		if(ems=="-err format parse problem") return;

            // Only a reply that is not in the list above reaches this error box.
            MessageBox.Show(this, "can't update LSG rfpulse enable: " + ems, "update RF pulse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Passes the command name, a description, rfPulseHighTimeNumeric and an error caption to
        /// the form's four-argument SetParam.
        /// </summary>
        private void rfPulseHighTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetParam("lsg rf pulse high time", "Set LSG RF Pulse high time", rfPulseHighTimeNumeric, "update RF pulse high time error");
        }

        private void rfPulseRepeatPeriodCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same delegation for the repeat period, using rfPulseRepeatPeriodNumeric as the value
            // source.
            SetParam("lsg rf pulse repeat", "Set LSG RF Pulse repeat period", rfPulseRepeatPeriodNumeric, "update RF pulse repeat period error");
        }
        #endregion

        #region RF power modulation code

        private void lf_click(object sender, EventArgs e)
        {
            // writingPower stays set only for the length of the write, which lets other handlers tell that
            // this write was started here.
            writingPower = true;
            // lf.Value is a decimal, so the cast to float can round it. Note that this SetParam
            // overload returns no error text here.
            float localPower = (float)lf.Value;
            dataLogger.SetParam(f.anh(43037), localPower);
            writingPower = false;

            // accepted starts at 0 so that a skipped or failed read shows no box.
            int accepted = 0;

            // In remote-terminal mode the acceptance flag is never read, accepted stays 0 and no
            // warning is shown.
            if (dataLogger.connectionMode != DataLogger.ConnectionModes.REMOTE_TERMINAL)
            {
                dataLogger.iSerial.GetParam(f.anh(43046), out accepted);
            }

            // A read-back of exactly 1 is the only value that brings up the warning box.
            if (accepted == 1) MessageBox.Show(this, f.anh(43054), f.anh(43356), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Runs when a denomination is picked. It rebuilds every key prefix from the item name,
        /// refreshes the tooltips, then loads the device's stored values into the controls.
        /// </summary>
        private void denominationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outside remote-terminal mode the controls are enabled again; autorangeModeComboBox, smd25ModeComboBox and their labels
            // need access level 4 or higher.
            if (dataLogger.connectionMode != DataLogger.ConnectionModes.REMOTE_TERMINAL)
            {
                flowReferenceUpDown.Enabled = true;
                fcpsReferenceUpDown.Enabled = true;
                temperatureSetpointUpDown.Enabled = true;
                autorangeModeComboBox.Enabled = ((int)dataLogger.accessLevel >= 4);
                label100.Enabled = ((int)dataLogger.accessLevel >= 4);
                label84.Enabled = ((int)dataLogger.accessLevel >= 4);
                smd25ModeComboBox.Enabled = ((int)dataLogger.accessLevel >= 4);
            }

            int intValue = 0;
            float floatValue = 0f;
            string paramName = "";
            // SelectedItem is null when SelectedIndex is -1, so a selection must exist before this
            // runs.
            string selectedName = denominationComboBox.SelectedItem.ToString();
            // Replace removes every occurrence of "Denomination". For example, "DenominationA"
            // gives configurationName "A", configurationPrefix "DenominationA::" and
            // persistentConfigurationPrefix "DenominationA::persistentConfiguration::".
            configurationName = selectedName.Replace("Denomination", "");
            configurationPrefix = "Denomination" + configurationName + "::";
            persistentConfigurationPrefix = "Denomination" + configurationName + "::persistentConfiguration::";			
			synthControlsPrefix = "Denomination" + configurationName + "::synthControls::";			
            jh = "Denomination" + configurationName + f.anh(43324);
            jf = "Denomination" + configurationName + f.anh(43716);
            jg = "Denomination" + configurationName + f.anh(43725);

            // Each tooltip text starts with the key prefix of the setting its control shows,
            // followed by configurationName.
            string setPowerTip = configurationPrefix + f.anh(43733) + configurationName + f.anh(43741);
            string persistentTip = persistentConfigurationPrefix + f.anh(43750) + configurationName + f.anh(43758);
            string synthControlsTip = synthControlsPrefix + f.anh(43750) + configurationName + f.anh(43762);
            string wasteFractionTip = jh + f.anh(43750) + configurationName + f.anh(43663);
            string autorangeTip = jf + f.anh(43750) + configurationName + f.anh(43675);
            string atmTip = jg + f.anh(43750) + configurationName + f.anh(43702);

            SetToolTip(labelPDSetPower, setPowerTip);
            SetToolTip(temperatureSetpointUpDown, persistentTip);
            SetToolTip(flowReferenceUpDown, synthControlsTip);
            SetToolTip(fcpsReferenceUpDown, wasteFractionTip);
            // Below access level 4, the tooltips on autorangeModeComboBox and smd25ModeComboBox are cleared so they do not show keys
            // for controls that stay disabled.
            if ((int)dataLogger.accessLevel >= 4)
            {
                SetToolTip(autorangeModeComboBox, autorangeTip);
                SetToolTip(smd25ModeComboBox, atmTip);
            }
            else
            {
                SetToolTip(autorangeModeComboBox, "");
                SetToolTip(smd25ModeComboBox, "");
            }
            // loadingControls is held set while the values read from the device are loaded into the controls,
            // so autorangeModeComboBox_SelectedIndexChanged and smd25ModeComboBox_SelectedIndexChanged do not write those same values back to
            // the device.
            loadingControls = true;
            // The read keys start with f.anh(43591) rather than the "Denomination" text used for
            // the prefixes above. The GetParam results are not checked.
            paramName = f.anh(43591) + configurationName + f.anh(43716);
            this.dataLogger.iSerial.GetParam(paramName, out intValue);
            // Setting SelectedIndex raises SelectedIndexChanged, which returns at once because
            // loadingControls is set. An index below -1 or past the last item throws
            // ArgumentOutOfRangeException.
            autorangeModeComboBox.SelectedIndex = intValue;
            paramName = f.anh(43591) + configurationName + f.anh(43725);
            this.dataLogger.iSerial.GetParam(paramName, out intValue);
            smd25ModeComboBox.SelectedIndex = intValue;
            paramName = f.anh(43591) + configurationName + "::persistentConfiguration::";
            this.dataLogger.iSerial.GetParam(paramName, out intValue);
            // Setting a NumericUpDown Value outside its Minimum or Maximum throws
            // ArgumentOutOfRangeException, which would leave loadingControls set.
            temperatureSetpointUpDown.Value = (decimal)intValue;
            paramName = f.anh(43591) + configurationName + "::synthControls::";
            this.dataLogger.iSerial.GetParam(paramName, out floatValue);
            // The float is cast to decimal for the control, and an out-of-range value throws here
            // too.
            flowReferenceUpDown.Value = (decimal)floatValue;
            // loadedFlowReference holds the loaded synth value as a reference for later comparisons.
            loadedFlowReference = floatValue;
            paramName = f.anh(43591) + configurationName + f.anh(43324);
            this.dataLogger.iSerial.GetParam(paramName, out floatValue);
            fcpsReferenceUpDown.Value = (decimal)floatValue;
            paramName = f.anh(43591) + configurationName + "::";
            this.dataLogger.iSerial.GetParam(paramName, out floatValue);
            // The label shows the stored power formatted with f.anh(43587), followed by
            // f.anh(43584).
            labelPDSetPower.Text = floatValue.ToString(f.anh(43587)) + f.anh(43584);
            // The flag is cleared only after the last control has been loaded.
            loadingControls = false;
        }

        /// <summary>
        /// Writes the selected autorange index to the device under the current denomination. It
        /// does nothing while controls are loading or while configurationName is empty.
        /// </summary>
        private void autorangeModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
	    if(loadingControls)return;
            if (configurationName != "")
	    {
		// autorangeMode keeps the index that was sent, even if the write then fails.
		autorangeMode = autorangeModeComboBox.SelectedIndex;
		string command = f.anh(43596) + configurationName + f.anh(43593);

		string ems;
		// The result is handled as in mCW_ValueChanged: a true return ends quietly unless ems has
		// text.
		if(dataLogger.SetParam(command, autorangeMode, out ems))
		{
			if(ems != "")
				MessageBox.Show(this, "can't update LSG denomination autorange mode to " + ems, "update auto range mode error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

            // A false return always shows ems, but the combo box keeps the new index.
            MessageBox.Show(this, "can't update LSG denomination autorange mode to " + ems, "update auto range mode error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	    }
        }

        private void smd25ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
	// Same loading guard and result handling as autorangeModeComboBox_SelectedIndexChanged, but writes smd25ModeComboBox's index through a
	// different command.
	if(loadingControls)return;
        if (configurationName != "")
	    {
		// smd25Mode is stored before the write, so it holds the chosen index whether or not the
		// device accepts it.
		smd25Mode = smd25ModeComboBox.SelectedIndex;
		string command = f.anh(43987) + configurationName + f.anh(43984);

		string ems;
		if(dataLogger.SetParam(command, smd25Mode, out ems))
		{
			if(ems != "")
				MessageBox.Show(this, "can't Change SMD25 mode " + ems, "update auto range mode error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

            MessageBox.Show(this, "can't Change SMD25 mode " + ems, "update auto range mode error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }
        /// <summary>
        /// Opens a new graph window each time it fires. It selects one series in red and adds a
        /// second in green on the left axis.
        /// </summary>
        private void case100_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("steady state y90_1m", System.Drawing.Color.Red);
            frm.AddParam("tau y90_1m", System.Drawing.Color.Green,TimeGraphControl.Axis.LEFT);
        }

        #endregion


        /// <summary>
        /// Like the handlers that follow, this creates a fresh TimeGraphForm on every event and
        /// selects a single red series.
        /// </summary>
        private void case200_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("steady state y90_2m", System.Drawing.Color.Red);
        }

        private void method1_optimum_delay_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("method1 optimum delay", System.Drawing.Color.Red);
        }

        private void method2_optimum_delay_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("method2 optimum delay", System.Drawing.Color.Red);
        }

        private void cart_optimum_xpd_90_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("cart optimum xpd 90", System.Drawing.Color.Red);

        }

        private void cart_optimum_xpd_phase_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("cart optimum xpd phase", System.Drawing.Color.Red);
        }

        private void cart_optimum_90_pulse_width_CheckStateChanged(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam("cart optimum 90 pulse width", System.Drawing.Color.Red);
        }

        private void showGraph1_Click(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam(f.anh(43901), System.Drawing.Color.Red);
        }

        private void setLPPowerOffset_ValueChanged(object sender, EventArgs e)
        {

            // Delegates to SetParam with lpPowerOffsetNumeric as the value source.
            SetParam("setpower lp offset dacbits", "Set LP offset in DAC bits", lpPowerOffsetNumeric, "update LP offset error");
        }

        private void setHPPowerOffset_ValueChanged(object sender, EventArgs e)
        {

            // Same delegation for the HP offset, using hpPowerOffsetNumeric.
            SetParam("setpower hp offset dacbits", "Set HP offset in DAC bits", hpPowerOffsetNumeric, "update HP offset error");
        }

        /// <summary>
        /// Sends pdSetPowerUpDown's value as a float, then reads "set power accepted". The box
        /// appears only when that read gives 1, and the read is skipped in remote-terminal mode.
        /// </summary>
        private void labelPDSetPower_Click(object sender, EventArgs e)
        {
            float localPower = (float)pdSetPowerUpDown.Value;

            dataLogger.SetParam(f.anh(54485), localPower);

            int accepted = 0;

            if (dataLogger.connectionMode != DataLogger.ConnectionModes.REMOTE_TERMINAL)
            {
                dataLogger.iSerial.GetParam("set power accepted", out accepted);
            }

            if (accepted == 1) MessageBox.Show(this, "Set Power Accepted", "ACCEPTED", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void oc_click(object sender, EventArgs e)
        {
            // oc, ob, pw and pv each delegate to SetParam with their own command, description and
            // caption strings.
            SetParam(f.anh(54305), f.anh(54333), oc, f.anh(54726));
	}

        private void ob_click(object sender, EventArgs e)
        {
            SetParam(f.anh(54723), f.anh(54751), ob, f.anh(54744));
	}

        private void pw_click(object sender, EventArgs e)
        {
            SetParam(f.anh(54757), f.anh(54660), pw, f.anh(54669));
	}

        private void pv_click(object sender, EventArgs e)
        {
            SetParam(f.anh(54666), f.anh(54700), pv, f.anh(54709));
	}

	/// <summary>
	/// Toggles a device integer just as rfPulseEnableCheckBox_CheckedChanged does, but with command
	/// strings taken from f.anh.
	/// </summary>
	private void temperatureSetpointUpDown_click(object sender, EventArgs e)
	{
		int ie;

		// On a failed read the pause below still happens, and the toggle then uses ie as GetParam
		// left it.
		bool hs = dataLogger.iSerial.GetParam(f.anh(54707), out ie);

		if(!hs)
		{
			Thread.Sleep(10);
		}

		// Uses the same toggle rule as rfPulseEnableCheckBox_CheckedChanged: 0 and 1 swap, and anything else becomes
		// 0.
		switch(ie)
		{
			case 0:	ie=1; break;
			case 1: ie=0; break;

			default: ie=0; break; //in case we got the value wrong
		}

		string ems;

		// Returns silently on a true result, on an empty reply, or on the reply f.anh(54714).
		if(dataLogger.SetParam(f.anh(54718),ie,out ems) || (ems=="") || ems==f.anh(54714))
			return;

		// These three replies are dropped without a message, like the error strings in the RF
		// pulse toggle.
		if(ems==f.anh(54601))
		return;

		if(ems==f.anh(54631))
		return;

		if(ems==f.anh(54647))
		return;

            MessageBox.Show(this, f.anh(54648) + ems, f.anh(54982), MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

	/// <summary>
	/// The same read-flip-write sequence as temperatureSetpointUpDown_click, with its own command
	/// and reply strings.
	/// </summary>
	private void in_click(object sender, EventArgs e)
	{
		int ie;

		bool hs = dataLogger.iSerial.GetParam(f.anh(54992), out ie);

		if(!hs)
		{
			Thread.Sleep(10);
		}

		switch(ie)
		{
			case 0:	ie=1; break;
			case 1: ie=0; break;

			default: ie=0; break; //in case we got the value wrong
		}

		string ems;

		if(dataLogger.SetParam(f.anh(55003),ie,out ems) || (ems=="") || ems==f.anh(55015))
			return;

		if(ems==f.anh(55030))
		return;


		if(ems==f.anh(54916))
		return;

		if(ems==f.anh(54932))
		return;

            MessageBox.Show(this, f.anh(54949) + ems, f.anh(54883), MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

        /// <summary>
        /// Follows lf_click: the value is written, the acceptance flag is read back outside
        /// remote-terminal mode, and a warning is shown only when that flag equals 1.
        /// </summary>
        private void qu_click(object sender, EventArgs e)
        {
            float localPower = (float)qu.Value;

            dataLogger.SetParam(f.anh(54909), localPower);

            int accepted = 0;

            if (dataLogger.connectionMode != DataLogger.ConnectionModes.REMOTE_TERMINAL)
            {
                dataLogger.iSerial.GetParam(f.anh(54790), out accepted);
            }

            if (accepted == 1) MessageBox.Show(this, f.anh(54798), f.anh(55228), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void qr_ValueChanged(object sender, EventArgs e)
        {
            // qr, qq, qg and qf each hand their own control to SetParam together with their
            // command and caption strings.
            SetParam(f.anh(55113), f.anh(55141), qr, f.anh(55150));
        }

        private void qq_ValueChanged(object sender, EventArgs e)
        {
            SetParam(f.anh(55147), f.anh(55047), qq, f.anh(55040));
        }

        private void qg_ValueChanged(object sender, EventArgs e)
        {
            SetParam(f.anh(55053), f.anh(55084), qg, f.anh(55093));
        }

        private void qf_ValueChanged(object sender, EventArgs e)
        {
            SetParam(f.anh(55090), f.anh(53460), qf, f.anh(53469));
        }

        private void showGraph2_Click(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam(f.anh(53467), System.Drawing.Color.Red);
        }

        private void showGraph3_Click(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam(f.anh(53479), System.Drawing.Color.Red);
        }

        /// <summary>
        /// Opens one window with three series: the selected one in red and two added in blue and
        /// green, all on the left axis.
        /// </summary>
        private void showTripleGraph1_Click(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam(f.anh(53475), System.Drawing.Color.Red);
            frm.AddParam(f.anh(53487), System.Drawing.Color.Blue, TimeGraphControl.Axis.LEFT);
            frm.AddParam(f.anh(53483), System.Drawing.Color.Green, TimeGraphControl.Axis.LEFT);
        }

        private void showTripleGraph2_Click(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam(f.anh(53494), System.Drawing.Color.Red);
            frm.AddParam(f.anh(53490), System.Drawing.Color.Blue, TimeGraphControl.Axis.LEFT);
            frm.AddParam(f.anh(53502), System.Drawing.Color.Green, TimeGraphControl.Axis.LEFT);
        }

        private void showTripleGraph3_Click(object sender, EventArgs e)
        {
            TimeGraphForm frm = this.CreateTimeGraphForm();
            frm.SelectParam(f.anh(53497), System.Drawing.Color.Red);
            frm.AddParam(f.anh(53381), System.Drawing.Color.Blue, TimeGraphControl.Axis.LEFT);
            frm.AddParam(f.anh(53377), System.Drawing.Color.Green, TimeGraphControl.Axis.LEFT);
        }

        private void ampCurrent1Button_Click(object sender, EventArgs e)
        {
            // The integer passed to AmpCurrentForm separates the three amplifier-current buttons.
            // The title is set after Show, so it changes on a window that is already visible.
            AmpCurrentForm frm = new AmpCurrentForm(this, 1);
            frm.Icon = this.Icon;
            frm.Show();
            frm.Text = f.anh(53388);
            this.AddForm(frm, FormLocation.CENTERED);
        }

        private void ampCurrent2Button_Click(object sender, EventArgs e)
        {
            AmpCurrentForm frm = new AmpCurrentForm(this, 2);
            frm.Icon = this.Icon;
            frm.Show();
            frm.Text = f.anh(53408);
            this.AddForm(frm, FormLocation.CENTERED);
        }

        private void ampCurrent3Button_Click(object sender, EventArgs e)
        {
            AmpCurrentForm frm = new AmpCurrentForm(this, 3);
            frm.Icon = this.Icon;
            frm.Show();
            frm.Text = f.anh(53316);
            this.AddForm(frm, FormLocation.CENTERED);
        }

        private void attenuatorButton_Click(object sender, EventArgs e)
        {
            AttenuatorForm frm = new AttenuatorForm(this);
            // Returning here also skips AddForm, so no form is registered.
            if (frm.IsDisposed) return; // closed itself: the access level does not allow it
            frm.Icon = this.Icon;
            frm.Show();
            this.AddForm(frm, FormLocation.CENTERED);
        }

        private void vn_ValueChanged(object sender, EventArgs e)
        {
            // The result of setFloatParam is not used, so a failed write leaves vn showing the
            // rejected value.
            float value = (float)vn.Value;
            setFloatParam(f.anh(53336), value, f.anh(53349), f.anh(53248));
        }

        /// <summary>
        /// Public pass-through to the four-argument SetParam. Its argument order is forwarded
        /// unchanged.
        /// </summary>
        public void SetAmpCurrentParam(string description, string commandString, NumericUpDown upDownControl, string format)
        {
            SetParam(description, commandString, upDownControl, format);
        }

        public bool SetAmpCurrentEnable(string description, string commandString, int ampCurrentEnabled)
        {
            // The error text is f.anh(53276) followed by the caller's description, and it is used
            // only if the write fails.
            string paramMessage = f.anh(53276);
            paramMessage += description;
            return setIntParam(commandString, ampCurrentEnabled, paramMessage, f.anh(53302));
        }

        public void addAmpCurrentGraphForm(AmpCurrentGraphForm ampCurrentGraphForm)
        {
            // This and the next two methods are public wrappers that place the given form centred
            // through AddForm.
            this.AddForm(ampCurrentGraphForm, FormLocation.CENTERED);
        }

        public void addAttenuatorParameterForm(AttenuatorParameterForm attenuatorParameterForm)
        {
            this.AddForm(attenuatorParameterForm, FormLocation.CENTERED);
        }

        public void addPowerRegParameterForm(PowerRegParameterForm powerRegParameterForm)
        {
            this.AddForm(powerRegParameterForm, FormLocation.CENTERED);
        }

        /// <summary>
        /// Returns true only when SetParam succeeds and leaves ems empty; every other outcome shows
        /// one error box and returns false.
        /// </summary>
        public bool setIntParam(string command, int value, string paramMessage, string caption)
        {
            string ems = "";
            if (dataLogger.SetParam(command, value, out ems) && ems == "")
                return true;

            string message = paramMessage;
            // CheckAccessLevel receives the reply and may rewrite message through ref. When it
            // returns false, its message is shown as is.
            if (!CheckAccessLevel(ems, ref message))
            {
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // An empty ems adds nothing, so the box shows paramMessage alone.
            if (ems != "")
            {
                message += f.anh(53719);
                // The lower-cased reply is tested against one prefix, then the length of another
                // prefix string is cut from its front. Remove throws ArgumentOutOfRangeException
                // if that length exceeds ems.
                if (ems.ToLower().StartsWith(f.anh(53737)))
                {
                    message += f.anh(53659);
                    message += caption;
                    string errorPrefix = f.anh(53687);
                    message += ems.Remove(0, errorPrefix.Length);
                }
                else
                {
                    message += ems;
                }
            }

            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Same flow as setIntParam, but the value is written through the float overload of
        /// SetParam and the message pieces use their own strings.
        /// </summary>
        public bool setFloatParam(string command, float value, string paramMessage, string caption)
        {
            string ems = "";
            if (dataLogger.SetParam(command, value, out ems) && ems == "")
                return true;

            string message = paramMessage;
            if (!CheckAccessLevel(ems, ref message))
            {
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ems != "")
            {
                message += f.anh(53577);
                // The case-insensitive prefix test and the cut of the reply work just as in
                // setIntParam.
                if (ems.ToLower().StartsWith(f.anh(53611)))
                {
                    message += f.anh(53533);
                    message += caption;
                    string errorPrefix = f.anh(53545);
                    message += ems.Remove(0, errorPrefix.Length);
                }
                else
                {
                    message += ems;
                }
            }

            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private void uy_ValueChanged(object sender, EventArgs e)
        {
            float value = (float)uy.Value;
            setFloatParam(f.anh(53963), value, f.anh(53971), f.anh(53996));
        }

        private void td_ValueChanged(object sender, EventArgs e)
        {
            float value = (float)td.Value;
            setFloatParam(f.anh(54015), value, f.anh(54010), f.anh(53916));
        }

        private void headCommand1_Click(object sender, EventArgs e)
        {
            // Each head command button calls FinaCode with its command string. The first three
            // pass the result of HeadFirmareAtLeast(1, 10, 2) as the second argument.
            FinaCode(f.anh(53940), HeadFirmareAtLeast(1, 10, 2));
        }

        private void headCommand2_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53949), HeadFirmareAtLeast(1, 10, 2));
        }

        private void headCommand3_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53830), HeadFirmareAtLeast(1, 10, 2));
        }

        private void headCommand4_Click(object sender, EventArgs e)
        {
            // This button and the ones after it always pass false as the second argument.
            FinaCode(f.anh(53838), false);
        }

        private void headCommand5_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53844), false);
        }

        private void headCommand6_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53848), false);
        }

        private void headCommand7_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53867), false);
        }

        private void headCommand8_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53873), false);
        }

        private void headCommand9_Click(object sender, EventArgs e)
        {
            FinaCode(f.anh(53765), false);
        }

    }
}
