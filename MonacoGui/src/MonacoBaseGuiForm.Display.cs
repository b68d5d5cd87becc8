/*
 * Drives the display side of a laser-control form. It turns pulse widths into LED colours and
 * pulse mode into a label, check-box states and an output repetition-rate string. It also turns
 * laser state numbers into status text and fault code strings into descriptions. DisplayStates
 * starts background threads that read state names and spot data over the serial link.
 * ReadStateNames fills the shared states and stateNumbers dictionaries under a lock and derives
 * warm-up and stopping percentages, which DisplayState reads under the same lock. A form with a
 * parentGuiForm borrows those dictionaries from its parent instead of reading its own.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DraveLia;

using BaseGui;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

using CommsLibrary;

#endregion

namespace MonacoGui
{
    public partial class MonacoBaseGuiForm: BaseGuiForm
    {

        #region Methods

        //--------------------------------------------------------------------------------
        // LEDs
        //

        private void DisplayLEDs()
        {
            // Red outside the min/max range, yellow within 2 of either limit, green otherwise.
            // With min 10 and max 50: 11 is yellow (11 < 12), 12 is green, 49 is yellow (49 > 48)
            // and 51 is red.
            if (pulseWidth < minPulseWidth || pulseWidth > maxPulseWidth)
                pulseWidthLed.State = Led.LedState.Red;
            else if (pulseWidth < minPulseWidth + 2 || pulseWidth > maxPulseWidth - 2)
                pulseWidthLed.State = Led.LedState.Yellow;
            else
                pulseWidthLed.State = Led.LedState.Green;

            // Same banding as above, applied to the seed pulse width with its own limits.
            if (seedPulseWidth < minSeedPulseWidth || seedPulseWidth > maxSeedPulseWidth)
                seedPulseWidthLed.State = Led.LedState.Red;
            else if (seedPulseWidth < minSeedPulseWidth + 2 || seedPulseWidth > maxSeedPulseWidth - 2)
                seedPulseWidthLed.State = Led.LedState.Yellow;
            else
                seedPulseWidthLed.State = Led.LedState.Green;
        } // DisplayLEDs

        /// <summary>
        /// Maps pulseMode 0 to 6 onto the label text; any other value blanks the label.
        /// </summary>
        private void DisplayModeLabel()
        {
            switch (pulseMode)
            {
                case 0:
                    pulseModeLabel.Text = "Pulse";
                    break;
                case 1:
                    pulseModeLabel.Text = "Off";
                    break;
                case 2:
                    pulseModeLabel.Text = "Quasi-CW";
                    break;
                case 3:
                    pulseModeLabel.Text = "Pulse & Quasi-CW";
                    break;
                case 4:
                    pulseModeLabel.Text = "Pulse Doubled";
                    break;
                case 5:
                    pulseModeLabel.Text = "Pulse & Quasi-CW Doubled";
                    break;
                case 6:
                    pulseModeLabel.Text = "Burst";
                    break;
                default:
                    pulseModeLabel.Text = "";
                    break;
            }

        } // DisplayModeLabel

        private void UpdateDisplay()
        {
            // The target pulse width controls appear only when hideTargetPulseWidth is 0 and
            // targetPulseWidthMode is 1. When factoryOnlyDisplay is non-zero, the access level
            // must also reach FACTORY.
            bool showTargetPulseWidth = hideTargetPulseWidth == 0 && targetPulseWidthMode == 1 &&
                (factoryOnlyDisplay == 0 || dataLogger.accessLevel >= AccessLevel.FACTORY);

            targetPulseWidthLabel.Visible = showTargetPulseWidth;
            targetPulseWidthNumeric.Visible = showTargetPulseWidth;

            if (showTargetPulseWidth)
            {
                // triedParams becomes true only after a successful read, so each call retries
                // while a pulse width has been measured and decimalPlaceAdjustment is positive.
                // Until then the units label stays hidden.
                if (!triedParams && measuredPulseWidth != 0 && decimalPlaceAdjustment > 0 &&
                    dataLogger.iSerial.GetParam("PropMinTargetPulseWidth", out float minTargetPulseWidthFromComms))
                {

                    minTargetPulseWidth = (decimal)minTargetPulseWidthFromComms;
                    
                    // Value is raised to the new minimum before Minimum changes, so the control
                    // never holds a value below its lower bound.
                    if (targetPulseWidthNumeric.Value < minTargetPulseWidth)
                        targetPulseWidthNumeric.Value = minTargetPulseWidth;
                
                    targetPulseWidthNumeric.Minimum = minTargetPulseWidth;
                    
                    // Shrinks the numeric so it ends decimalPlaceAdjustment pixels before the
                    // units label. For example, label Left 200, numeric Left 120 and adjustment 8
                    // give a width of 72.
                    targetPulseWidthNumeric.Width = targetPulseWidthUnitsLabel.Left - targetPulseWidthNumeric.Left - decimalPlaceAdjustment;

                    triedParams = true;

                }
                targetPulseWidthUnitsLabel.Visible = triedParams;
                
            }
            else
            {
                targetPulseWidthUnitsLabel.Visible = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread while ReadStateNames may be writing the same dictionaries, hence
        /// the lock on states around every lookup.
        /// </summary>
        private void DisplayState()
        {
            State state = null;
            lock(states)
            {
                // An unknown state number is looked up on the device only in DIRECT mode. The
                // State built from that reply is used for this call alone and is not added to
                // states.
                if (states.ContainsKey(laserState))
                {
                    state = states[laserState];
                }
                else
                {
                    if (dataLogger.connectionMode == DataLogger.ConnectionModes.DIRECT)
                        if (dataLogger.iSerial.GetParam("PropLaserState", out string stateDesc))
                            state = new State(laserState, stateDesc);
                }
                // In non-DIRECT mode these two controls are re-enabled on every call.
                if (dataLogger.connectionMode != DataLogger.ConnectionModes.DIRECT)
                {
                    emissionButton.Enabled = true;
                    targetStateComboBox.Enabled = true;
                }
                // Status text is shown only after this form, or its parent form, has finished
                // reading state names.
                if (initialised || (parentGuiForm != null && ((MonacoBaseGuiForm)parentGuiForm).initialised))
                {
                    if (state != null)
                    {
                        // stoppingOutput is a field, so when neither branch matches it keeps the
                        // value from an earlier call. For example, with "Stopping Laser" numbered
                        // 3, any state numbered 3 or lower sets it true.
                        if (state.customerDescriptionStopping != null && state.customerDescription == null)
                            // Laser is stopping, but this customer (or access level) is not expecting this to display as stopping
                            stoppingOutput = false;
                        else if (stateNumbers.ContainsKey("Stopping Laser") && state.number <= stateNumbers["Stopping Laser"])
                            // stopping, and either rep rate will remain on, or we are not expecting it to, display as stopping
                            stoppingOutput = true;
                        // Access above NORMAL sees the raw device description. Others see the
                        // customer text, picking the stopping variant when stoppingOutput is true,
                        // or the raw description when neither customer text exists.
                        if (dataLogger.accessLevel > AccessLevel.NORMAL)
                            laserStateTextBox.Text = state.description;
                        else if (state.customerDescription != null || state.customerDescriptionStopping != null)
                        {
                            if (stoppingOutput && state.customerDescriptionStopping != null)
                                laserStateTextBox.Text = state.customerDescriptionStopping;
                            else if (!stoppingOutput && state.customerDescription != null)
                                laserStateTextBox.Text = state.customerDescription;
                            else // this statement should never need to be true
                                laserStateTextBox.Text = state.customerDescription;
                        }
                        else
                            laserStateTextBox.Text = state.description;

                        // The LED colour is decided by exact description strings. Red while
                        // preparing or waiting for temperature, blue while waiting for a trigger
                        // or stopping, green for every other state.
                        if (state.description == "Preparing Laser" || state.description == "Pump On, Waiting Temperature")
                            gravityLed.State = Led.LedState.Red;
                        else if (state.description == "Waiting For Trigger Input" || state.description == "Stopping Laser")
                            gravityLed.State = Led.LedState.Blue;
                        else
                            gravityLed.State = Led.LedState.Green;
                    }
                    else
                        laserStateTextBox.Text = "<not found>";
                }
                else
                    laserStateTextBox.Text = "<wait for initialization>";

                // The stop request is enabled only above the "Stopping Laser" number, or above 0
                // when that name was not among the states read.
                if (dataLogger.connectionMode != DataLogger.ConnectionModes.DIRECT)
                {
                    if (stateNumbers.ContainsKey("Stopping Laser"))
                        requestStopButton.Enabled = laserState > stateNumbers["Stopping Laser"];
                    else
                        requestStopButton.Enabled = laserState > 0;
                }

                // Read-only below FACTORY access, in DIRECT mode, or once laserState has reached
                // the named state. For example, with StateSeedLaserON = 5, state 4 is editable and
                // state 5 is not. When the name is missing, only the first two conditions apply.
                seedPulseWidthNumeric.ReadOnly = dataLogger.accessLevel < AccessLevel.FACTORY
                    || dataLogger.connectionMode == DataLogger.ConnectionModes.DIRECT
                    || (stateNumbers.ContainsKey("StateSeedLaserON") && !(laserState < stateNumbers["StateSeedLaserON"]));

                // Same rule as the seed pulse width, gated by the "StateWaitTriggerInput" state
                // number instead.
                pulseWidthNumeric.ReadOnly = dataLogger.accessLevel < AccessLevel.FACTORY
                    || dataLogger.connectionMode == DataLogger.ConnectionModes.DIRECT
                    || (stateNumbers.ContainsKey("StateWaitTriggerInput") && !(laserState < stateNumbers["StateWaitTriggerInput"]));
                
                // Same rule again, gated by the "StateSafetyShutterOpen" state number.
                diode3RatedCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < AccessLevel.FACTORY
                    || dataLogger.connectionMode == DataLogger.ConnectionModes.DIRECT
                    || (stateNumbers.ContainsKey("StateSafetyShutterOpen") && !(laserState < stateNumbers["StateSafetyShutterOpen"]));

            }
        } // DisplayState

        /// <summary>
        /// Sets the four mode check boxes from pulseMode; a value outside 0 to 6 leaves them as
        /// they were.
        /// </summary>
        private void DisplayLabelButtons()
        {
            switch (pulseMode)
            {
                case 0:
                    pumpOnPulseOnCheckBox.Checked = false;
                    gravityCwCheckBox.Checked = false;
                    gravityCheckBox.Checked = false;
                    burstModeCheckBox.Checked = false;
                    break;
                case 1:
                    pumpOnPulseOnCheckBox.Checked = true;
                    gravityCwCheckBox.Checked = false;
                    gravityCheckBox.Checked = false;
                    burstModeCheckBox.Checked = false;
                    break;
                case 2:
                    pumpOnPulseOnCheckBox.Checked = false;
                    gravityCwCheckBox.Checked = false;
                    gravityCheckBox.Checked = true;
                    burstModeCheckBox.Checked = false;
                    break;
                case 3:
                    pumpOnPulseOnCheckBox.Checked = true;
                    gravityCwCheckBox.Checked = false;
                    gravityCheckBox.Checked = true;
                    burstModeCheckBox.Checked = false;
                    break;
                case 4:
                    pumpOnPulseOnCheckBox.Checked = true;
                    gravityCwCheckBox.Checked = true;
                    gravityCheckBox.Checked = false;
                    burstModeCheckBox.Checked = false;
                    break;
                case 5:
                    pumpOnPulseOnCheckBox.Checked = true;
                    gravityCwCheckBox.Checked = true;
                    gravityCheckBox.Checked = true;
                    burstModeCheckBox.Checked = false;
                    break;
                case 6:
                    pumpOnPulseOnCheckBox.Checked = false;
                    gravityCwCheckBox.Checked = false;
                    gravityCheckBox.Checked = false;
                    burstModeCheckBox.Checked = true;
                    break;
            }
            gravityCwCheckBox.Enabled = pumpOnPulseOnCheckBox.Checked;
            // Burst mode (6) disables the other mode boxes and the stop button.
            pumpOnPulseOnCheckBox.Enabled = !burstModeCheckBox.Checked;
            gravityCheckBox.Enabled = !burstModeCheckBox.Checked;
            gravityCwCheckBox.Enabled = !burstModeCheckBox.Checked;

            stopButton.Enabled = !burstModeCheckBox.Checked;

            // The rep-rate text depends on pulseMode, so it is refreshed whenever the boxes are.
            UpdateOutputRepRateDisplay();
        } // DisplayLabelButtons


        /// <summary>
        /// Seed rate divided by the master divider, or 0 when no valid seed rate exists; for
        /// example, 1000 and 4 give 250. The display caller checks the divider is positive before
        /// calling.
        /// </summary>
        protected virtual double AmplifierRepRate()
        {
            return lastValidSeedRepRate > 0 ? lastValidSeedRepRate / masterRepRateDivider : 0;
        }

        // Needs access to display.  Can't be done in the serial communications threads.
        protected void UpdateOutputRepRateDisplay()
        {
            // With the factory-only flag set and access below FACTORY, the label is cleared and
            // nothing is computed.
            if (factoryOnlyDisplay != 0 && dataLogger.accessLevel < AccessLevel.FACTORY)
            {
                repRateSeedUnitLabel.Text = "";
                return;
            }

            double outputRepRate = 0;
            string answer = "";
            // answer stays empty only when a numeric rate was produced; any text put into it
            // replaces the number. Modes 0 and 4 use the amplifier rate, 2 and 5 divide it by
            // repRateDivider, and 1, 3 and 6 report disabled output.
            if (lastValidSeedRepRate > 0)
            {
                if (masterRepRateDivider > 0)
                {
                    double amplifierRepRate = AmplifierRepRate();

                    switch (pulseMode)
                    {
                        case 0:
                            outputRepRate = amplifierRepRate;
                            break;
                        case 1:
                            answer = "Disabled Output";
                            break;
                        case 2:
                            outputRepRate = amplifierRepRate / repRateDivider;
                            break;
                        case 3:
                            answer = "Disabled Output";
                            break;
                        case 4:
                            outputRepRate = amplifierRepRate;
                            break;
                        case 5:
                            outputRepRate = amplifierRepRate / repRateDivider;
                            break;
                        case 6:
                            answer = "Disabled Output";
                            break;
                        default:
                            answer = "Unknown Mode";
                            break;
                    }
                }
                else
                    answer = "No Divider";
            }
            else
                answer = "None";

            if (answer == "")
            {
                string format = "G2";
                string unit = "Hz";
                // Small rates are rescaled so the number stays readable. Below 0.001 Hz the value
                // is shown in µHz, and below 0.9991 Hz in mHz. For example, 0.004 Hz becomes 4
                // mHz. Values from 0.9991 up stay in Hz.
                if (outputRepRate < 1.0e-3)
                {
                    outputRepRate *= 1.0e6;
                    unit = "\u00b5Hz";
                }
                else if (outputRepRate < 1 - 9.0e-4)
                {
                    outputRepRate *= 1000;
                    unit = "mHz";
                }
                // Picks a format from showRepRatePeriodDecimals by the scaled value, using indices
                // 0 to 3 for below 0.5, 2, 10 and 100. The 4 mHz example falls in index 2, while
                // 100 or more keeps "G2".
                if (outputRepRate < 0.5)
                    format = showRepRatePeriodDecimals[0];
                else if (outputRepRate < 2)
                    format = showRepRatePeriodDecimals[1];
                else if (outputRepRate < 10)
                    format = showRepRatePeriodDecimals[2];
                else if (outputRepRate < 100)
                    format = showRepRatePeriodDecimals[3];

                // The unit is appended directly after the number, with no space.
                string amplifierRepRateString = outputRepRate.ToString(format) + unit;

                repRateSeedUnitLabel.Text = "Output Rep Rate " + amplifierRepRateString;
            }
            else
                repRateSeedUnitLabel.Text = "Output Rep Rate " + answer;
        }

        /// <summary>
        /// Each read is started at most once. The flags are set before the thread starts, so a
        /// repeated call while it runs does nothing. The threads clear the "read" flag on failure
        /// so a later call retries. Nothing starts while dataLogger.reconnect is set.
        /// </summary>
        private void DisplayStates()
        {
            if (!dataLogger.reconnect && !stateNamesRead && !stateNamesThreadRunning)
            {
                if (parentGuiForm == null)
                {
                    Thread readStatesThread = new Thread(new ThreadStart(ReadStateNames));
                    readingStates = true;
                    stateNamesThreadRunning = true;
                    stateNamesRead = true;
                    readStatesThread.Name = "ReadStates";
                    readStatesThread.Start();
                }
                else
                {
                    // A child form copies the parent's dictionary references, so both forms share
                    // the same objects and the same lock, then shows the state at once.
                    states = ((MonacoBaseGuiForm)parentGuiForm).states;
                    stateNumbers = ((MonacoBaseGuiForm)parentGuiForm).stateNumbers;
                    stateNamesRead = true;
                    DisplayState();
                }
            }

            // Spots follow the same once-only pattern. A child form just marks them read without
            // filling its own list.
            if (dataLogger.reconnect || spotsRead || spotsThreadRunning)
                return;

            if (parentGuiForm == null)
            {
                // The list is cleared before each full read, because ReadSpots always starts again
                // from spot 1.
                spotsListView.Items.Clear();

                Thread readSpotsThread = new Thread(new ThreadStart(ReadSpots));
                readingSpots = true;
                spotsThreadRunning = true;
                spotsRead = true;
                readSpotsThread.Name = "ReadStates";
                readSpotsThread.Start();
            }
            else
                spotsRead = true;
        }

        /// <summary>
        /// Runs on a background thread. It reads SpotCount, then for spots 1 to SpotCount reads
        /// start time, status and start count, pausing 10 ms between requests. It stops at the
        /// first failed read or when runLogThread or readingSpots is cleared. A failed or zero
        /// SpotCount adds no rows.
        /// </summary>
        private void ReadSpots()
        {
            int spot = 1;
            bool ok = true;
            float spotValue = 0f;
            int spotStatus = 0;
            int startCount = 0;
            int spotCount = 0;

            ok &= dataLogger.iSerial.GetParam("SpotCount", out spotCount);
            while (dataLogger.runLogThread && readingSpots && spot <= spotCount && ok)
            {
                if (ok)
                {
                    ok &= dataLogger.iSerial.GetParam("SpotStartTime" + spot.ToString(), out spotValue);
                    Thread.Sleep(10);
                }
                if (ok)
                {
                    ok &= dataLogger.iSerial.GetParam("SpotStatus" + spot.ToString(), out spotStatus);
                    Thread.Sleep(10);
                }
                if (ok)
                {
                    ok &= GetSpotStartCount(spot, out startCount);
                    Thread.Sleep(10);
                }
                // readingSpots is checked again because it can be cleared while the reads above
                // are in progress.
                if (ok && readingSpots)
                {
                    ListView_Delegate(spot, spotValue, startCount, spotStatus);
                    Thread.Sleep(10);
                }
                // spot still advances after a failure, but ok is then false and the loop ends.
                spot++;
            }

            // CurrentSpot is requested whenever reading was not cancelled, even after a failed
            // spot read.
            if (readingSpots)
            {
                ok &= dataLogger.iSerial.GetParam("CurrentSpot", out int currentSpot);
                SetCurrentSpot(currentSpot);
            }

            // Clearing spotsRead lets the next DisplayStates call clear the list and read every
            // spot again.
            if (!ok)
                spotsRead = false;
            spotsThreadRunning = false;
        }

        /// <summary>
        /// Firmware head version picks the command. Major above 0 or minor of 504 or more uses the
        /// "Deci" name. For example, 0.503 uses the old name, while 0.504 and 1.0 use the new one.
        /// </summary>
        protected virtual bool GetSpotStartCount(int spotNumber, out int startCount)
        {
            string command = "";
            if (headMajor > 0 || headMinor >= 504)
                command = "StartSpotLocalStateCountDeci";
            else
                command = "StartSpotLocalStateCount";

            command += spotNumber.ToString();
            return dataLogger.iSerial.GetParam(command, out startCount);
        }

        /// <summary>
        /// Invoke is synchronous, so the background spot loop waits until the UI thread has applied
        /// each row. A disposed form is ignored.
        /// </summary>
        private void ListView_Delegate(int spot, double value, int startCount, int status)
        {
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                ListViewEvent listInvoke = new ListViewEvent(ListView_Delegate);
                Invoke(listInvoke, new object[] { spot, value, startCount, status });
                return;
            }

            dataLogger.DebugText(NotificationDetails.Level.Info, "Invoking Fresh Start Listview");

            try
            {
				// Adds 1-based rows, each with three empty sub-items, until the list holds the
				// requested spot, so sub-items 1 to 3 exist for indexing. For example, spot 3 on
				// an empty list adds rows "1", "2" and "3".
				while (readingSpots && spotsListView.Items.Count < spot)
				{
					ListViewItem listViewItem = spotsListView.Items.Add((spotsListView.Items.Count + 1).ToString());
					listViewItem.SubItems.Add("");
					listViewItem.SubItems.Add("");
					listViewItem.SubItems.Add("");
				}

                if (readingSpots)
                {
                    // A negative value or start count leaves that cell unchanged. Status -1 leaves
                    // the status cell, and any unlisted status shows "Error".
                    if (value >= 0)
                        spotsListView.Items[spot - 1].SubItems[1].Text = value.ToString(@"F2");
                    if (startCount >= 0)
                        spotsListView.Items[spot - 1].SubItems[2].Text = startCount.ToString();
                    if (status == 0)
                        spotsListView.Items[spot - 1].SubItems[3].Text = "Idle";
                    else if (status == 1)
                        spotsListView.Items[spot - 1].SubItems[3].Text = "Started";
                    else if (status == 2)
                        spotsListView.Items[spot - 1].SubItems[3].Text = "Finished";
                    else if (status == 3)
                        spotsListView.Items[spot - 1].SubItems[3].Text = "Aborted";
                    else if (status != -1)
                        spotsListView.Items[spot - 1].SubItems[3].Text = "Error";
                }
            }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Shows either the photodiode reading or the pump monitor log entry. The photodiode flag
        /// takes precedence over hideLogData.
        /// </summary>
        private void DisplayLogData(LogData entry)
        {
            if (showPhotoDiode) // used to display photodiode
            {
                // Unless the average is fixed, it is the plain mean of the four channel voltages.
                if (!photoDiodeAverageFixed)
                    photoDiodeVoltage = (photoDiodeVoltage0 + photoDiodeVoltage1 + photoDiodeVoltage2 + photoDiodeVoltage3) / 4.0;

                // A ratio other than -1 is shown in amps instead of the averaged voltage.
                if (logDataMaxMinRatio != -1)
                    dataLogTextBox.Text = "Pump Monitor: " + logDataMaxMinRatio.ToString("E1") + "  A";
                else
                    dataLogTextBox.Text = "Pump Monitor: " + photoDiodeVoltage.ToString("E1") + " V";

                uvPhotodiodeLabel.Text = photoDiodeVoltage.ToString("E1") + " V";

                // The LED turns green only above 0.5 V, otherwise blue.
                if (photoDiodeVoltage > 0.5)
                    uvPhotodiodeLed.State = Led.LedState.Green;
                else
                    uvPhotodiodeLed.State = Led.LedState.Blue;
            }
            else
            {
                // A null entry leaves the current text unchanged.
                if (hideLogData)
                    dataLogTextBox.Text = "";
                else if (entry != null)
                {
                    if (entry.dataValid)
                    {
                        string format;
                        // Decimals grow as the value shrinks. For example, 12.34 shows as "12.3"
                        // (F1) and 0.05 as "0.0500" (F4).
                        if (entry.data >= 10.0)
                            format = "F1";
                        else if (entry.data >= 1)
                            format = "F2";
                        else if (entry.data >= 0.1)
                            format = "F3";
                        else
                            format = "F4";
                        dataLogTextBox.Text = "Pump Monitor: " + entry.data.ToString(format) + "  A";
                    }
                    else
                        dataLogTextBox.Text = "Pump Monitor: " + entry.text;
                }
            }
        }

        private void DisplayRIN(LogData entry)
        {
            if (hideLogData)
                rinDataLogTextBox.Text = "";
            else if (entry.dataValid)
            {
                // Readings below 5 show "waiting". For example, 72.4 is shown as "72 %".
                if (entry.data >= 5)
                    rinDataLogTextBox.Text = "RIN Checker: " + entry.data.ToString("F0") + " %";
                else
                    rinDataLogTextBox.Text = "RIN Checker: waiting ...";
            }
            else
                rinDataLogTextBox.Text = "RIN Checker: " + entry.text;
        }

        /// <summary>
        /// Returns "0" for "0" or "None" and an empty string for null. Otherwise it splits on
        /// '&amp;' and returns "code: description" pairs joined by ", ". For example, "3&amp;7"
        /// gives "3: desc3, 7: desc7". A non-numeric code is listed as "x: " with nothing after it.
        /// </summary>
        protected override string ParseFaultCodes(string faultString)
        {
            string faults = "";
            if (faultString == "0" || faultString == "None")
                faults = "0";
            else if (faultString != null)
            {
                string[] faultCodes = faultString.Split(new char[] { '&' });
                for (int i = 0; i < faultCodes.Length; i++)
                {
                    string faultCode = faultCodes[i];
                    if (faults != "")
                        faults += ", ";
                    faults = faults + faultCode + ": ";

                    if (!int.TryParse(faultCode, out int faultNumber))
                        continue;

                    // A description is fetched when it is not cached, has no refresh flag yet, or
                    // is flagged for refresh on every use.
                    if (!faultDescriptions.ContainsKey(faultNumber) || !faultDescriptionRefresh.ContainsKey(faultNumber) || faultDescriptionRefresh[faultNumber])
                    {
                        // A failed read in non-DIRECT mode sets reconnect, and the code then shows
                        // "Unknown fault" unless a description is already cached.
                        if (GetParam("FaultDescription" + faultNumber.ToString(), out string description))
                        {
                            description = description.Trim(trimCharacters);
                            bool refresh = false;
                            // Removes the 10-character " (refresh)" suffix and marks the code so
                            // its description is fetched again each time.
                            if (description.EndsWith(" (refresh)"))
                            {
                                refresh = true;
                                description = description.Remove(description.Length - 10);
                            }
                            if (!faultDescriptions.ContainsKey(faultNumber))
                                faultDescriptions.Add(faultNumber, description);
                            else if (faultDescriptionRefresh[faultNumber])
                                faultDescriptions[faultNumber] = description;
                            // The refresh flag is recorded only the first time a code is seen, so
                            // a later change in the suffix does not alter it.
                            if (!faultDescriptionRefresh.ContainsKey(faultNumber))
                                faultDescriptionRefresh.Add(faultNumber, refresh);
                        }
                        else if (dataLogger.connectionMode != DataLogger.ConnectionModes.DIRECT)
                            dataLogger.reconnect = true;
                    }

                    if (faultDescriptions.ContainsKey(faultNumber))
                        faults += faultDescriptions[faultNumber];
                    else
                        faults += "Unknown fault";
                }
            }
            return faults;
        }

        /// <summary>
        /// Runs on the "ReadStates" thread started by DisplayStates, or can be called directly. Its
        /// results are what DisplayState reads.
        /// </summary>
        protected void ReadStateNames()
        {
            int stateNumber = -1;
            bool ok = true;

            ok &= dataLogger.iSerial.GetParam("StateCount", out int stateCount);
            // Starts at -1 and runs up to and including StateCount; a failed read ends the loop
            // and leaves initialised false. An ignored name such as "Unused", "Spare", "Reserved",
            // empty, "NOT USED" or a leading "#" is skipped.
            while (ok && stateNumber <= stateCount && readingStates)
            {
                // A failed read sets ok false, and continue then leaves the loop.
                if (!dataLogger.iSerial.GetParam("StateName" + stateNumber.ToString(), out string stateName))
                {
                    ok = false;
                    continue;
                }

                // An ignored name is not stored, but stateNumber still advances so it is skipped.
                if (stateName != "Unused" && stateName != "Spare" && stateName != "Reserved" && stateName != ""
                    && !stateName.ToUpper().Contains("NOT USED") && !stateName.StartsWith("#"))
                {
                    // The lock guards against DisplayState reading on the UI thread at the same
                    // time.
                    lock (states)
                    {
                        // An existing State is updated in place, so references held elsewhere see
                        // the new name.
                        if (!states.ContainsKey(stateNumber))
                            states.Add(stateNumber, new State(stateNumber, stateName));
                        else if (states[stateNumber].description != stateName)
                            states[stateNumber].description = stateName;

                        // stateNumbers is keyed by name, so a duplicate name maps to the last
                        // number read.
                        if (!stateNumbers.ContainsKey(stateName))
                            stateNumbers.Add(stateName, stateNumber);
                        else if (stateNumbers[stateName] != stateNumber)
                            stateNumbers[stateName] = stateNumber;
                    }
                    stateNumber++;
                    Thread.Sleep(10);
                }
                else
                    stateNumber++;
            }

            initialised = ok;
            if (initialised)
            {
                lock (states)
                {
                    // Customer descriptions are derived only when all three named states exist.
                    if (stateNumbers.ContainsKey("State Off") && stateNumbers.ContainsKey("State Warm Up Start") && stateNumbers.ContainsKey("State Ready"))
                    {
                        int readyState = stateNumbers["State Ready"];
                        int warmUpState = stateNumbers["State Warm Up Start"];
                        // Needs "State Ready" at least three above "State Warm Up Start" to do
                        // anything; numbers of ignored names are not in states and are skipped.
                        for (int number = warmUpState + 1; number < readyState - 2; number++)
                        {
                            if (!states.ContainsKey(number))
                                continue;
                            // The percentages spread over the warm-up states. For example, with
                            // Warm Up Start 10 and Ready 16, the loop covers states 11 to 13,
                            // giving 40, 60 and 80 %. Descriptions containing "Wait" keep their
                            // own text.
                            float percent = 100f * (number - warmUpState + 1) / (readyState - 1 - warmUpState);
                            if (states[number].description.Contains("Wait"))
                                states[number].customerDescription = states[number].description;
                            else
                                states[number].customerDescription = "Warming up " + percent.ToString("F0") + " %";
                        }

                        // Collects each state whose description starts with "Stop". Before it goes
                        // the first state containing "Start", "State Ready" and the name left
                        // after removing "Stop"/"Start" and trimming. The loop starts at 0, so
                        // state -1 is never included.
                        List<State> stoppingStates = new List<State>();
                        for (int number = 0; number <= stateCount; number++)
                        {
                            if (states.ContainsKey(number) && states[number].description.StartsWith("Stop"))
                            {
                                string stateName = states[number].description;
                                stateName = stateName.Replace("Stop", "");
                                stateName = stateName.Replace("Start", "");
                                stateName = stateName.Trim();
                                for (int other = 0; other <= stateCount; other++)
                                {
                                    if (states.ContainsKey(other) && states[other].description.Contains("Start")
                                        && states[other].description.Contains(stateName) && states[other].description.Contains("State Ready"))
                                    {
                                        stoppingStates.Add(states[other]);
                                        break;
                                    }
                                }
                                stoppingStates.Add(states[number]);
                            }
                        }

                        // Spreads stopping percentages evenly, so three entries get 25, 50 and 75
                        // %.
                        for (int index = 0; index < stoppingStates.Count; index++)
                        {
                            float percent = 100f * (index + 1) / (stoppingStates.Count + 1);
                            stoppingStates[index].customerDescriptionStopping = "Stopping " + percent.ToString("F0") + " %";
                        }
                    }
                }
                // customerDescriptionsSet becomes true after any successful read, even when the
                // three named states were missing.
                customerDescriptionsSet = true;
            }

            // A failed read clears stateNamesRead so a later DisplayStates call retries. The
            // running flag is cleared last so no second thread can start before this one finishes.
            if (!initialised)
                stateNamesRead = false;
            stateNamesThreadRunning = false;
        }

        /// <summary>
        /// On the Details tab a selected row is required, and its first-column text names the
        /// parameter. Other tabs open an empty graph.
        /// </summary>
        private void timeGraphButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab.Text == "Details")
            {
                if (detailsListView.SelectedItems.Count > 0)
                    CreateTimeGraphForm().SelectParam(detailsListView.SelectedItems[0].SubItems[0].Text);
                else
                    MessageBox.Show(this, "Select a parameter in the list first.", "Time Graph", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                CreateTimeGraphForm();
        }

        /// <summary>
        /// Each preset opens a new graph with current selected in red, temperature in green on the
        /// left axis and a third reading in blue on the right axis.
        /// </summary>
        private void graphPreset1Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("Diode 1 Current", Color.Red);
            timeGraphForm.AddParam("Diode 1 Temperature", Color.Green, TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("Diode 1 Voltage", Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graphPreset2Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("Diode 2 Current", Color.Red);
            timeGraphForm.AddParam("Diode 2 Temperature", Color.Green, TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("Diode 2 Voltage", Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graphPreset3Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("Diode 3 Current", Color.Red);
            timeGraphForm.AddParam("Diode 3 Temperature", Color.Green, TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("Diode 3 Voltage", Color.Blue, TimeGraphControl.Axis.Right);
        }

        /// <summary>
        /// The seed preset graphs power instead of voltage on the right axis.
        /// </summary>
        private void graphPreset4Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("Seed Current", Color.Red);
            timeGraphForm.AddParam("Seed Temperature", Color.Green, TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("Seed Power", Color.Blue, TimeGraphControl.Axis.Right);
        }

        /// <summary>
        /// The amplifier presets also use power on the right axis.
        /// </summary>
        private void graphPreset5Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("Amplifier 1 Current", Color.Red);
            timeGraphForm.AddParam("Amplifier 1 Temperature", Color.Green, TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("Amplifier 1 Power", Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graphPreset6Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("Amplifier 2 Current", Color.Red);
            timeGraphForm.AddParam("Amplifier 2 Temperature", Color.Green, TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("Amplifier 2 Power", Color.Blue, TimeGraphControl.Axis.Right);
        }
        #endregion
    }
}
