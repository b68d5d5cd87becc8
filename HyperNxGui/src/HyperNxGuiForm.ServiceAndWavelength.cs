/*
 * Event handlers for one form: they send text commands to a connected device through dataLogger,
 * report failures in message boxes, open helper windows, and refresh the shutter and lockout
 * indicators. FinaCode handles one command-and-reply path and sends successful replies to a single
 * seeder data window. Two parallel groups of wavelength controls share one pattern. A selection
 * handler builds a command prefix (modeCmd or setCMD) and caches values read from the device. The
 * later set, increase and decrease buttons prepend that prefix, so the selection handler must run
 * before them. The integer onNewDataRunning stops the option handlers from acting on their own
 * re-raised events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;

namespace HyperNxGui
{
    public partial class HyperNxGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Sends the text from f.anh(53782) with the action flag left false.
        /// </summary>
        private void verifyServiceApprovedChipsClick(System.Object sender, System.EventArgs e)
        {
            FinaCode(f.anh(53782), false);
        }
        /// <summary>
        /// Sends whatever is typed into agentText. The box is cleared afterwards whatever the
        /// outcome, because FinaCode returns nothing to check.
        /// </summary>
        private void dataLoggersSetOem(System.Object sender, System.EventArgs e)
        {
            FinaCode(agentText.Text, false);
            agentText.Text = "";
        }
        private void finalizeButton_Click(System.Object sender, System.EventArgs e)
        {
            // The action flag is true only when HeadFirmareAtLeast(1, 10, 2) holds, and that flag
            // picks which prefix FinaCode puts before the command.
            FinaCode(f.anh(53799), HeadFirmareAtLeast(1, 10, 2));
        }
        /// <summary>
        /// Sends cmd after one of two prefixes and checks the reply in order: a prefix match, a
        /// second prefix match, then two substring matches. The first check that matches shows an
        /// error and returns. A reply that matches none is passed to the seeder data window. The
        /// order matters, because a reply matching both the first prefix and a later substring is
        /// reported only by the first branch.
        /// </summary>
        private void FinaCode(string cmd, bool actionRequired = false)
        {
            string answer = "";
            if (actionRequired)
            {
                dataLogger.iSerial.GetParam(f.anh(53795) + cmd, out answer);
            }
            else
            {
                dataLogger.iSerial.GetParam(f.anh(53801) + cmd, out answer);
            }
            if (answer.ToLower().StartsWith(f.anh(53808)))
            {
                AccessLevel transportLevel;
                string error_msg;
                // The longer message, with the extra text from f.anh(54259), appears only when the
                // access level is FactoryPC or higher and ReadLaserAccess succeeds and reports
                // TransportLocked. In every other case the shorter message below is used.
                if (dataLogger.accessLevel >= AccessLevel.FactoryPC)
                {
                    if (dataLogger.ReadLaserAccess(out transportLevel) && transportLevel == AccessLevel.TransportLocked)
                    {
                        error_msg = f.anh(54221);
                        error_msg += cmd;
                        error_msg += f.anh(54233);
                        error_msg += f.anh(54259);
                        MessageBox.Show(this, error_msg, f.anh(54139), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                error_msg = f.anh(54221);
                error_msg += cmd;
                error_msg += f.anh(54233);
                MessageBox.Show(this, error_msg, f.anh(54139), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (answer.ToLower().StartsWith(f.anh(54031)))
            {
                // This branch shows the device reply as it came, not a composed message.
                MessageBox.Show(this, answer, f.anh(54139), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (answer.ToLower().Contains(f.anh(54046)))
            {
                // This branch names the command that was sent rather than showing the reply.
                string message = cmd + f.anh(54060);
                MessageBox.Show(this, message, f.anh(54139), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (answer.ToLower().Contains(f.anh(56542)))
            {
                MessageBox.Show(this, answer, f.anh(54139), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The flag makes later successful replies reuse one window. It is cleared only through
            // SetSeederDataWindowDisplayed, so until that is called with false, AddData goes to
            // the same instance.
            if (!seederDataWindowVisible)
            {
                seederDataWindowVisible = true;
                seederDataForm = new SeederDataForm(this);
                seederDataForm.Icon = base.Icon;
                seederDataForm.Show();
                seederDataForm.Text = f.anh(56544);
                AddForm(seederDataForm);
            }
            // Only the command equal to f.anh(56564) gets a second argument for AddData; every
            // other reply is added with an empty one.
            if (cmd == f.anh(56564))
            {
                seederDataForm.AddData(answer, f.anh(56560));
            }
            else
            {
                seederDataForm.AddData(answer, "");
            }
        }

        /// <summary>
        /// Lets code outside this form clear the flag, so that the next successful FinaCode creates
        /// and registers a new SeederDataForm.
        /// </summary>
        public void SetSeederDataWindowDisplayed(bool displayed)
        {
            seederDataWindowVisible = displayed;
        }

        /// <summary>
        /// Only '.' and ',' are touched; every other key passes through unchanged, letters
        /// included.
        /// </summary>
        public void validateDecimalSeparator(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c.Equals('.') || e.KeyChar.Equals(','))
            {
                // Replace coma with point as decimal separator 
                e.KeyChar = '.';
            }
        }
        /// <summary>
        /// Process.Start hands the text from f.anh(56449) to the shell, which decides what program
        /// opens it.
        /// </summary>
        protected override void emailAuthorButton_Click(System.Object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(f.anh(56449));
        }
        #region Shutter
        /// <summary>
        /// The button caption decides the direction. Opening asks for confirmation first and then
        /// sets the parameter to 1; closing sets it to 0 with no prompt. Neither path changes the
        /// display here, which follows shutterStatus in UpdateShutterDisplay.
        /// </summary>
        protected override void shutterButton_Click(System.Object sender, EventArgs e)
        {
            // If the button says Open, give a warning and then open the shutter
            if ((shutterButton.Text == f.anh(56481)))
            {
                var check = new DraveLia.MessageBoxCheck(this.Font);
                // Only the part of the prompt text from index 18 onward is shown.
                DialogResult answer = check.Show(f.anh(56492).Substring(18), f.anh(56412), f.anh(56427), f.anh(56446), this);
                if (answer == DialogResult.OK)
                {
                    string reply;
                    // An error is shown only when SetParam fails and the reply also differs from
                    // f.anh(56353). A failed call that returns that reply is treated as accepted.
                    if (!(dataLogger.SetParam(f.anh(56355), 1, out reply)) && !(reply == f.anh(56353)))
                    {
                        MessageBox.Show(this, f.anh(56808) + reply, f.anh(56427), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                string reply;
                if (!(dataLogger.SetParam(f.anh(56355), 0, out reply)))
                {
                    MessageBox.Show(this, f.anh(56747) + reply, f.anh(56685), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Maps shutterStatus to the LED, label, caption and tooltip. A value of 1 flashes green
        /// and locks the controls. A value of 0 shows orange with locked controls when
        /// shutterEnable is 1, and red with unlocked controls otherwise. Any other value except -1
        /// reaches the SetShutterControls(true) after the switch through break.
        /// </summary>
        protected override void UpdateShutterDisplay()
        {
            switch (shutterStatus)
            {
                case 1:
                    shutterLed.State = DraveLia.Led.LedState.GreenFlash;
                    shutterText.Text = shutterOpenText;
                    shutterButton.Text = f.anh(56703);
                    SetToolTip(shutterButton, f.anh(56697));
                    SetShutterControls(false);
                    return;
                // This case returns without calling SetShutterControls, so the controls keep
                // whatever enabled state they had before.
                case -1:
                    shutterLed.State = DraveLia.Led.LedState.Off;
                    shutterText.Text = f.anh(56599);
                    shutterButton.Text = f.anh(56592);
                    SetToolTip(shutterButton, f.anh(56603));
                    return;
                case 0:
                    if (shutterEnable == 1)
                    {
                        shutterLed.State = DraveLia.Led.LedState.OrangeOn;
                        shutterText.Text = shutterDisabledText;
                        shutterButton.Text = f.anh(56703);
                        SetToolTip(shutterButton, f.anh(56697));
                        SetShutterControls(false);
                    }
                    else
                    {
                        shutterLed.State = DraveLia.Led.LedState.RedOn;
                        shutterText.Text = shutterClosedText;
                        shutterButton.Text = f.anh(56592);
                        SetToolTip(shutterButton, f.anh(56603));
                        SetShutterControls(true);
                    }
                    return;
                default:
                    shutterLed.State = DraveLia.Led.LedState.GreenOn;
                    shutterText.Text = "";
                    shutterButton.Text = f.anh(56592);
                    SetToolTip(shutterButton, f.anh(56603));
                    break;
            }
            SetShutterControls(true);
        }
        #endregion
        #region Laser Lockout
        /// <summary>
        /// The lockout string is compared with two values. The first marks the lockout as set by
        /// the GUI and shows the locked state. The second shows the unlocked state. Any other value
        /// returns and leaves the button untouched. guiLockedOutLaser is only ever set to true
        /// here.
        /// </summary>
        protected void UpdateLockoutToolTip()
        {
            if (lockout == f.anh(56618))
            {
                guiLockedOutLaser = true;
                lockoutButton.Image = lockedImage;
                lockoutButton.Enabled = true;
                lockoutButton.Checked = true;
                SetToolTip(lockoutButton, f.anh(56616));
                return;
            }
            if (lockout == f.anh(57073))
            {
                lockoutButton.Image = unlockedImage;
                lockoutButton.Enabled = true;
            }
            else
            {
                return;
            }
            lockoutButton.Checked = false;
            SetToolTip(lockoutButton, f.anh(57087));
        }
        #endregion

        #region Heartbeat
        /// <summary>
        /// The flag is set between the two commands, so it is already true before the second
        /// command is sent.
        /// </summary>
        public override void EnableHeartbeat()
        {
            dataLogger.iSerial.SendCommand(f.anh(57017));
            guiEnabledHeatbeat = true;
            dataLogger.iSerial.SendCommand(f.anh(56899));
        }
        #endregion

        /// <summary>
        /// Acts only when the box becomes checked. A successful transaction with an empty or
        /// expected reply returns and leaves the box checked. Any other reply, or a failed
        /// transaction, shows an error and unchecks the box.
        /// </summary>
        private void disableGUIMode(object sender, EventArgs e)
        {
            if (onNewDataRunning != 0)
            {
                return;
            }
            bool flag = disableGUITMode_options.Checked;
            if (!flag)
            {
                return;
            }
            string cmd = f.anh(56905);
            string message;
            if (dataLogger.Transaction(cmd, out message))
            {
                if (message == "" || message == f.anh(56926))
                {
                    return;
                }
                MessageBox.Show(this, f.anh(56948) + message, f.anh(56873), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show(this, f.anh(56895), f.anh(56873), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Unchecking the box raises this handler again. Raising the counter first makes that
            // nested call return at the guard above instead of sending the command a second time.
            onNewDataRunning++;
            // The checkbox is re-enabled only for connections other than Serial; over Serial its
            // Enabled state is left as it was.
            if (dataLogger.connectionMode != DataLogger.ConnectionModes.Serial)
            {
                disableGUITMode_options.Enabled = true;
            }
            disableGUITMode_options.Checked = false;
            onNewDataRunning--;
        }

        /// <summary>
        /// Follows the same checked-only, send-once, uncheck-on-error pattern as disableGUIMode,
        /// for a different option and command.
        /// </summary>
        private void supportVbLaserModeActive(object sender, EventArgs e)
        {
            if (onNewDataRunning != 0)
            {
                return;
            }
            bool flag = supportChirpLaserMode_options.Checked;
            if (!flag)
            {
                return;
            }
            string cmd = f.anh(57297);
            string message;
            if (dataLogger.Transaction(cmd, out message))
            {
                if (message == "" || message == f.anh(57318))
                {
                    return;
                }
                MessageBox.Show(this, f.anh(57340) + message, f.anh(57279), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show(this, f.anh(57155), f.anh(57279), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            onNewDataRunning++;
            if (dataLogger.connectionMode != DataLogger.ConnectionModes.Serial)
            {
                supportChirpLaserMode_options.Enabled = true;
            }
            supportChirpLaserMode_options.Checked = false;
            onNewDataRunning--;
        }

        /// <summary>
        /// Each call creates and registers a new LowRepRateBurstForm. Unlike the seeder window,
        /// nothing stops several copies from being open at once.
        /// </summary>
        private void lowRepMain(object sender, EventArgs e)
        {
            LowRepRateBurstForm lowRepRateBurstForm = new LowRepRateBurstForm(this);
            lowRepRateBurstForm.Icon = base.Icon;
            lowRepRateBurstForm.Show();
            base.AddForm(lowRepRateBurstForm);
        }

        /// <summary>
        /// Does exactly what lowRepMain does, so both events open the same kind of window.
        /// </summary>
        private void burstFrequencyVerify(object sender, EventArgs e)
        {
            LowRepRateBurstForm lowRepRateBurstForm = new LowRepRateBurstForm(this);
            lowRepRateBurstForm.Icon = base.Icon;
            lowRepRateBurstForm.Show();
            base.AddForm(lowRepRateBurstForm);
        }

        /// <summary>
        /// On the first call the checkbox is moved out of the group box into the group's parent, so
        /// disabling the group does not disable the checkbox. Its location is shifted by the
        /// group's offset so it stays in the same place on screen: (8, 0) inside a group at (12,
        /// 100) becomes (20, 100). Later calls only toggle the group.
        /// </summary>
        private void wavelengthFixCheckBoxChanged(CheckBox checkBox, GroupBox groupBox)
        {
            if (checkBox.Parent == groupBox)
            {
                groupBox.Parent.Controls.Add(checkBox);
                checkBox.Location = new Point(checkBox.Left + groupBox.Left, checkBox.Top + groupBox.Top);
                checkBox.BringToFront();
            }
            groupBox.Enabled = checkBox.Checked;
        }

        /// <summary>
        /// Makes the two checkboxes exclusive. Unchecking the other box raises its own handler,
        /// which then disables that box's group.
        /// </summary>
        private void wavelengthFix1(object sender, EventArgs e)
        {
            wavelengthFixCheckBoxChanged(wavelengthFixBeamSharpenerCheckBox, wavelengthFixBeamSharpenerGroup);
            if (wavelengthFixBeamSharpenerCheckBox.Checked)
            {
                wavelengthFixFixWavelengthCheckBox.Checked = false;
            }
        }

        private void wavelengthFix2(object sender, EventArgs e)
        {
            wavelengthFixCheckBoxChanged(wavelengthFixFixWavelengthCheckBox, wavelengthFixFixWavelengthGroup);
            if (wavelengthFixFixWavelengthCheckBox.Checked)
            {
                wavelengthFixBeamSharpenerCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Builds modeCmd from the selected index. Index 0 clears both boxes, 3 or 4 checks the
        /// beam-sharpener box, and any other index, including -1 when nothing is selected, checks
        /// the fixed-wavelength box. It then queries two values, which the code treats as tenths,
        /// and shows each divided by 10.
        /// </summary>
        private void wavelengthFixBsMode(object sender, EventArgs e)
        {
            mode = wavelengthFixBs.SelectedIndex;
            modeCmd = f.anh(57187) + mode.ToString();
            wavelengthFixSetFixedWidthButton.Enabled = true;
            wavelengthFixSetWavelengthButton.Enabled = true;
            if (mode == 0)
            {
                wavelengthFixBeamSharpenerCheckBox.Checked = false;
                wavelengthFixFixWavelengthCheckBox.Checked = false;
            }
            else
            {
                bool check = mode == 3 || mode == 4;
                if (check)
                {
                    wavelengthFixBeamSharpenerCheckBox.Checked = true;
                    wavelengthFixFixWavelengthCheckBox.Checked = false;
                }
                else
                {
                    wavelengthFixFixWavelengthCheckBox.Checked = true;
                    wavelengthFixBeamSharpenerCheckBox.Checked = false;
                }
            }
            string answer;
            string cmd = f.anh(57184) + modeCmd + f.anh(57198);
            dataLogger.iSerial.GetParam(cmd, out answer);
            // An unparseable reply becomes -1, so the box shows -0.1. Because of that assignment,
            // the parse error message written in the catch block is replaced right away.
            double b1w0 = 0;
            try
            {
                b1w0 = Convert.ToDouble(answer);
            }
            catch (FormatException err)
            {
                wavelengthFixTargetBs.Text = err.Message;
                b1w0 = -1;
            }
            b1w0 /= 10;
            wavelengthFixTargetBs.Text = Convert.ToString(b1w0);
            cmd = f.anh(57184) + modeCmd + f.anh(57194);
            dataLogger.iSerial.GetParam(cmd, out answer);
            try
            {
                b1w0 = Convert.ToDouble(answer);
            }
            catch (FormatException err)
            {
                wavelengthFixsbBs.Text = err.Message;
                b1w0 = -1;
            }
            // fixedwidth keeps the raw tenths value before the division. A reply of "5325" caches
            // 5325 and displays 532.5. Convert.ToInt32 rounds a fractional reply to the nearest
            // integer rather than truncating it.
            fixedwidth = Convert.ToInt32(b1w0);
            b1w0 /= 10;
            wavelengthFixsbBs.Text = Convert.ToString(b1w0);
        }

        /// <summary>
        /// The spinner value is scaled to tenths, so 1.5 becomes 15. Only a zero result enables the
        /// queried-width spinner, which is the one wavelengthFixSetWidthFixed sends.
        /// </summary>
        private void wavelengthFixBsModeActivated(object sender, EventArgs e)
        {
            double value = Convert.ToDouble(wavelengthFixSetWidthBs.Value);
            value *= 10;
            fixedsetWidth = Convert.ToInt32(value);
            if (fixedsetWidth == 0)
            {
                wavelengthFixQueriedWidthFixed.Enabled = true;
                return;
            }
            wavelengthFixQueriedWidthFixed.Enabled = false;
        }

        /// <summary>
        /// The dialog is modal and opens 20 pixels right of and below this form's top-left corner.
        /// </summary>
        private void timeZoneButton_Click(object sender, EventArgs e)
        {
            Form timeZoneForm = new TimeZoneForm(this);
            timeZoneForm.Icon = base.Icon;
            timeZoneForm.StartPosition = FormStartPosition.Manual;
            timeZoneForm.Location = new Point(base.Left + 20, base.Top + 20);
            timeZoneForm.ShowDialog(this);
        }

        /// <summary>
        /// Sends only while fixedsetWidth is 0, meaning the set-width spinner is at zero. The
        /// queried-width value is scaled to tenths before sending.
        /// </summary>
        private void wavelengthFixSetWidthFixed(object sender, System.EventArgs e)
        {
            int num = fixedsetWidth;
            if (num == 0)
            {
                string text = modeCmd + f.anh(57201);
                int temp = (int)(Convert.ToDouble(wavelengthFixQueriedWidthFixed.Value) * 10);
                setIntParam(text, temp, f.anh(57215), f.anh(57123));
            }
        }
        /// <summary>
        /// Parses the target box, which is shown in units and read with the current culture. It
        /// converts the value back to tenths and truncates it: 532.47 becomes 5324. If the box
        /// holds text that does not parse, it returns without sending. The result is also cached in
        /// fixedwidth, so setmodeBsBw sends it next.
        /// </summary>
        private void wavelengthFixBsWlSet(object sender, EventArgs e)
        {
            string text = modeCmd + f.anh(55494);
            double value;
            if (!double.TryParse(wavelengthFixTargetBs.Text, out value))
            {
                return;
            }
            value *= 10;
            targetBs = (int)(value);
            setIntParam(text, targetBs, f.anh(55501), f.anh(55541));
            fixedwidth = targetBs;
        }

        /// <summary>
        /// Sends fixedwidth, which holds either the value read during mode selection or the last
        /// target that was set.
        /// </summary>
        private void setmodeBsBw(object sender, EventArgs e)
        {
            string text = modeCmd + f.anh(55434);
            int temp = fixedwidth;
            setIntParam(text, temp, f.anh(55432), f.anh(55484));
        }

        /// <summary>
        /// This cached value is separate from what the increase and decrease buttons send, because
        /// they read wavelengthFixStep.Value directly.
        /// </summary>
        private void wavelengthFixStepChanged(object sender, System.EventArgs e)
        {
            wavelengthFixStepValue = (int)wavelengthFixStep.Value;
        }

        /// <summary>
        /// The cached value is updated after setIntParam is called, whatever the outcome of that
        /// call.
        /// </summary>
        private void wavelengthFixSetParameter(object sender, System.EventArgs e)
        {
            string cmd = modeCmd + f.anh(55391);
            int value = (int)wavelengthFixParameter.Value;
            setIntParam(cmd, value, f.anh(55387), f.anh(55297));
            wavelengthFixParameterValue = value;
        }

        /// <summary>
        /// With the fixed-wavelength box checked, it sends the lower bound and then the step
        /// negated (a step of 5 is sent as -5). Otherwise it sends the negated fixedsetWidth under
        /// a different command suffix.
        /// </summary>
        private void wavelengthFixDecrease(object sender, System.EventArgs e)
        {
            string cmd = modeCmd;
            if (wavelengthFixFixWavelengthCheckBox.Checked)
            {
                cmd = cmd + f.anh(55320);
                int value = (int)wavelengthFixLowerValue.Value;
                setIntParam(cmd, value, f.anh(55332), f.anh(55752));
                cmd = modeCmd + f.anh(55791);
                value = (int)wavelengthFixStep.Value;
                value *= -1;
                setIntParam(cmd, value, f.anh(55789), f.anh(55690));
                return;
            }
            cmd += f.anh(55718);
            int width = fixedsetWidth;
            width *= -1;
            setIntParam(cmd, width, f.anh(55789), f.anh(55716));
        }

        /// <summary>
        /// Mirrors wavelengthFixDecrease with the upper bound and a positive step. Without the
        /// fixed-wavelength box checked, it sends fixedsetWidth unchanged.
        /// </summary>
        private void wavelengthFixIncrease(object sender, System.EventArgs e)
        {
            string cmd = modeCmd;
            if (wavelengthFixFixWavelengthCheckBox.Checked)
            {
                cmd = cmd + f.anh(55740);
                int value = (int)wavelengthFixUpperValue.Value;
                setIntParam(cmd, value, f.anh(55736), f.anh(55660));
                cmd = modeCmd + f.anh(55555);
                value = (int)wavelengthFixStep.Value;
                setIntParam(cmd, value, f.anh(55553), f.anh(55598));
                return;
            }
            cmd += f.anh(55610);
            int width = fixedsetWidth;
            setIntParam(cmd, width, f.anh(55553), f.anh(55608));
        }

        /// <summary>
        /// A successful transaction with an empty reply stays silent. Any non-empty reply is shown
        /// as an error, and a failed transaction shows a generic message.
        /// </summary>
        private void wavelength1QData(object sender, EventArgs e)
        {
            string cmd = modeCmd + f.anh(56016);
            if (dataLogger.iSerial.Transaction(cmd, out string answer))
            {
                if (answer != "")
                {
                    MessageBox.Show(this, f.anh(56025) + answer, f.anh(55967), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }
            MessageBox.Show(this, f.anh(55975), f.anh(55967), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Same reply handling as wavelength1QData, using a different command suffix.
        /// </summary>
        private void wavelength1SetData(object sender, EventArgs e)
        {
            string cmd = modeCmd + f.anh(55995);
            if (dataLogger.iSerial.Transaction(cmd, out string answer))
            {
                if (answer != "")
                {
                    MessageBox.Show(this, f.anh(55876) + answer, f.anh(55930), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }
            MessageBox.Show(this, f.anh(55810), f.anh(55930), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Applies the same exclusive-checkbox rule to the second group of controls.
        /// </summary>
        private void wavelengthFix1CheckBoxChanged(object sender, EventArgs e)
        {
            wavelengthFixCheckBoxChanged(wavelength1BeamSharpenerCheckBox, wavelength1BeamSharpenerGroup);
            if (wavelength1BeamSharpenerCheckBox.Checked)
            {
                wavelength1FixWavelengthCheckBox.Checked = false;
            }
        }

        private void WaveLengthFix2CheckBoxChanged(object sender, EventArgs e)
        {
            wavelengthFixCheckBoxChanged(wavelength1FixWavelengthCheckBox, wavelength1FixWavelengthGroup);
            if (wavelength1FixWavelengthCheckBox.Checked)
            {
                wavelength1BeamSharpenerCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Mirrors wavelengthFixBsMode for the second group, building setCMD from the selected
        /// index and caching the raw second reply in bandwidthmodel.
        /// </summary>
        private void modeVBS(object sender, EventArgs e)
        {
            vbsMode = wavelengthFixVariableBandwidthSpectrum.SelectedIndex;
            setCMD = f.anh(55846) + vbsMode.ToString();
            wavelength1SetWidthFixed.Enabled = true;
            wavelength1SetWavelengthButton.Enabled = true;
            if (vbsMode == 0)
            {
                wavelength1BeamSharpenerCheckBox.Checked = false;
                wavelength1FixWavelengthCheckBox.Checked = false;
            }
            else
            {
                bool check = vbsMode == 3 || vbsMode == 4;
                if (check)
                {
                    wavelength1BeamSharpenerCheckBox.Checked = true;
                    wavelength1FixWavelengthCheckBox.Checked = false;
                }
                else
                {
                    wavelength1FixWavelengthCheckBox.Checked = true;
                    wavelength1BeamSharpenerCheckBox.Checked = false;
                }
            }
            string answer;
            double CurrentmodelWavelength = 0;
            string cmd = f.anh(55843) + setCMD + f.anh(55841);
            dataLogger.iSerial.GetParam(cmd, out answer);
            try
            {
                CurrentmodelWavelength = Convert.ToDouble(answer);
            }
            catch (FormatException err)
            {
                wavelength1TargetWavelength.Text = err.Message;
                CurrentmodelWavelength = -1;
            }
            CurrentmodelWavelength /= 10;
            wavelength1TargetWavelength.Text = Convert.ToString(CurrentmodelWavelength);
            cmd = f.anh(55843) + setCMD + f.anh(55853);
            dataLogger.iSerial.GetParam(cmd, out answer);
            try
            {
                CurrentmodelWavelength = Convert.ToDouble(answer);
            }
            catch (FormatException err)
            {
                wavelength1sbWL.Text = err.Message;
                CurrentmodelWavelength = -1;
            }
            // bandwidthmodel takes the unscaled reply, or -1 when parsing fails, before the value
            // is divided for display.
            bandwidthmodel = Convert.ToInt32(CurrentmodelWavelength);
            CurrentmodelWavelength /= 10;
            wavelength1sbWL.Text = Convert.ToString(CurrentmodelWavelength);
        }

        /// <summary>
        /// Mirrors wavelengthFixBsModeActivated. setWidthBW is in tenths, and zero enables the
        /// acquired-width spinner.
        /// </summary>
        private void modeVBSValuesUsed(object sender, EventArgs e)
        {
            double setWidthState = Convert.ToDouble(wavelength1SetWidth.Value);
            setWidthState *= 10;
            setWidthBW = Convert.ToInt32(setWidthState);
            if (setWidthBW == 0)
            {
                wavelength1AcquiredVaforiableBandWidthSpec.Enabled = true;
                return;
            }
            wavelength1AcquiredVaforiableBandWidthSpec.Enabled = false;
        }

        /// <summary>
        /// Sends only while setWidthBW is 0. The acquired value is scaled by 10 and truncated by
        /// the int cast.
        /// </summary>
        private void wavelength1setVBS(object sender, EventArgs e)
        {
            int setWidthState = setWidthBW;
            if (setWidthState == 0)
            {
                string cmd = setCMD + f.anh(55860);
                int j = (int)(Convert.ToDouble(wavelength1AcquiredVaforiableBandWidthSpec.Value) * 10);

                setIntParam(cmd, j, f.anh(55858), f.anh(56294));
            }
        }

        /// <summary>
        /// Converts the shown target back to tenths with truncation, returns silently on
        /// unparseable text, and caches the result in bandwidthmodel for wavelength1SetBandwidth.
        /// </summary>
        private void wavelength1SetWavelength(object sender, EventArgs e)
        {
            string cmd = setCMD + f.anh(56313);
            double value;
            if (!double.TryParse(wavelength1TargetWavelength.Text, out value))
            {
                return;
            }
            value *= 10;
            targetVbs = (int)(value);
            setIntParam(cmd, targetVbs, f.anh(56192), f.anh(56232));
            bandwidthmodel = targetVbs;
        }

        private void wavelength1SetBandwidth(object sender, EventArgs e)
        {
            string cmd = setCMD + f.anh(56141);
            int temp = bandwidthmodel;
            setIntParam(cmd, temp, f.anh(56139), f.anh(56191));
        }

        private void wavelength1StepChanged(object sender, System.EventArgs e)
        {
            wavelength1StepValue = (int)wavelength1Step.Value;
        }

        private void wavelength1SetParameter(object sender, System.EventArgs e)
        {
            string cmd = setCMD + f.anh(56082);
            int value = (int)wavelength1Parameter.Value;
            setIntParam(cmd, value, f.anh(56094), f.anh(50372));
            wavelength1ParameterValue = value;
        }

        /// <summary>
        /// With the fixed-wavelength box checked, it sends the lower bound and then the negated
        /// step; otherwise it sends setWidthBW negated.
        /// </summary>
        private void wavelength1Decrease(object sender, System.EventArgs e)
        {
            string cmd = setCMD;
            if (wavelength1FixWavelengthCheckBox.Checked)
            {
                cmd = cmd + f.anh(50395);
                int value = (int)wavelength1LowerValue.Value;
                setIntParam(cmd, value, f.anh(50407), f.anh(50315));
                cmd = setCMD + f.anh(50338);
                value = (int)wavelength1Step.Value;
                value *= -1;
                setIntParam(cmd, value, f.anh(50336), f.anh(50253));
                return;
            }
            cmd += f.anh(50265);
            int width = setWidthBW;
            width *= -1;
            setIntParam(cmd, width, f.anh(50336), f.anh(50279));
        }

        /// <summary>
        /// Like wavelength1Decrease, but with the upper bound, a positive step, and setWidthBW
        /// unchanged.
        /// </summary>
        private void wavelength1Increase(object sender, System.EventArgs e)
        {
            string cmd = setCMD;
            if (wavelength1FixWavelengthCheckBox.Checked)
            {
                cmd = cmd + f.anh(50303);
                int value = (int)wavelength1UpperValue.Value;
                setIntParam(cmd, value, f.anh(50299), f.anh(50223));
                cmd = setCMD + f.anh(50630);
                value = (int)wavelength1Step.Value;
                setIntParam(cmd, value, f.anh(50628), f.anh(50657));
                return;
            }
            cmd += f.anh(50685);
            int width = setWidthBW;
            setIntParam(cmd, width, f.anh(50628), f.anh(50683));
        }
    }
}
