/*
 * Wires the form's buttons to monitoring windows and device commands. Most graph handlers open a
 * TimeGraphForm through CreateTimeGraphForm, choose one parameter with SelectParam and overlay
 * others with AddParam on the left or right axis. The all-diode handler builds a four-graph window
 * itself. The crystal map handler configures and shows a CrystalMapForm2, and its button stays
 * disabled until that form closes. The remaining handlers send named commands through dataLogger
 * or dataLogger.iSerial, count only a true return with an empty response as success, update LEDs,
 * labels and button captions to match, and report failures in message boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using DraveLia;

namespace MonacoGui
{
    public partial class MonacoBaseGuiForm : BaseGui.BaseGuiForm
    {
        #region TimeGraphPlots

        //to plot Capacitance, TEC voltage, and laser voltage
        private void capLaserTec_Click(Object sender, EventArgs e)
        {
           	TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            // Both branches plot three traces: the selected one in red, a green one on the left
            // axis and a blue one on the right axis. nz alone decides whether the CapMeasPF,
            // DiodeCurr1A and TecVoltage1 names or the CapacitanceUF, LaserCurrentA and
            // TecVoltageV names are used.
            if (nz)
            {
                timeGraphForm.SelectParam(("CapMeasPF"), Color.Red);
                timeGraphForm.AddParam(("DiodeCurr1A"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
                timeGraphForm.AddParam(("TecVoltage1"), Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
            }
            else
            {
                timeGraphForm.SelectParam(("CapacitanceUF"), Color.Red);
                timeGraphForm.AddParam(("LaserCurrentA"), Color.Green,
                    DraveLia.TimeGraphControl.Axis.Left);
                timeGraphForm.AddParam(("TecVoltageV"), Color.Blue, 
                    DraveLia.TimeGraphControl.Axis.Right);
            }
        }

        //only capacitance
        private void capacitance_Click(Object sender, EventArgs e)
        {
            // Plots three parameters, not one. BaseplateCaMeasN goes on the right axis, so its
            // scale is independent of the two left-axis traces.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            timeGraphForm.SelectParam(("BaseplateCaMeasPF"), Color.Red);
            timeGraphForm.AddParam(("CapMeasPF"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("BaseplateCaMeasN"), Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
        }

        //MPD1B current
        private void mpd1BCurrent_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            // The B channel is selected, and the C and D channels of the same MPD share its left
            // axis. The MPD2 and MPD3 handlers below repeat this pattern with their own names.
            timeGraphForm.SelectParam(("MPD1Bcurrent"), Color.Red);
            timeGraphForm.AddParam(("MPD1Ccurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("MPD1Dcurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        //MPD2B current
        private void mpd2BCurrent_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            timeGraphForm.SelectParam(("MPD2Bcurrent"), Color.Red);
            timeGraphForm.AddParam(("MPD2Ccurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("MPD2Dcurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        //MPD3B current
        private void mpd3BCurrent_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            timeGraphForm.SelectParam(("MPD3Bcurrent"), Color.Red);
            timeGraphForm.AddParam(("MPD3Ccurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("MPD3Dcurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        //TEMP 1 (internal and external)
        protected virtual void diode3CurrentGraphButton_Click(object sender, System.EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            // Plots temperatures rather than diode current: TEMP1_int, TEMP1_ext and
            // BaseplateTemp1, all on the left axis, so they share one scale.
            timeGraphForm.SelectParam(("TEMP1_int"), Color.Red);
            timeGraphForm.AddParam(("TEMP1_ext"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("BaseplateTemp1"), Color.Blue,
                DraveLia.TimeGraphControl.Axis.Left);
        }

        protected virtual void diodeAllCurrentGraphButton_Click(object sender, System.EventArgs e)
        {
            // Unlike the other handlers, this one passes false to CreateTimeGraphForm and then
            // does the rest itself: it sets the title, height and placement, adds graphs and calls
            // ReadFromDatabase.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm(false);

            timeGraphForm.Text = "All Diode Current Graph " + dataLogger.serialNumber;

            // The window starts with graph 0 and gains three more, so its height grows by three
            // times the first graph's height. For example, a 150-pixel graph adds 450 pixels.
            timeGraphForm.Height += timeGraphForm.timeGraphControl[0][0].Height * 3;
            AddForm(timeGraphForm, FormLocation.Right);
            // The three AddGraph calls create graph indexes 1, 2 and 3. The AddParam calls below
            // address these along with index 0, so each graph must exist before a parameter is
            // added to it.
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();

            // Each graph holds one MPD's A, B and C currents in red, green and blue, all on the
            // left axis. The D channels plotted by the single-MPD handlers are not included here.
            timeGraphForm.AddParam(0, ("MPD1Acurrent"), Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(0, ("MPD1Bcurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(0, ("MPD1Ccurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);

            timeGraphForm.AddParam(1, ("MPD2Acurrent"), Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(1, ("MPD2Bcurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(1, ("MPD2Ccurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);

            timeGraphForm.AddParam(2, ("MPD3Acurrent"), Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(2, ("MPD3Bcurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(2, ("MPD3Ccurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);

            timeGraphForm.AddParam(3, ("MPD4Acurrent"), Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(3, ("MPD4Bcurrent"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(3, ("MPD4Ccurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
            // Called last, once all twelve parameters are in place across the four graphs.
            timeGraphForm.ReadFromDatabase();
        }

        //BP1 Body Temp
        private void bp1Temp_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam(("BodyTemp1"), Color.Red);
            timeGraphForm.AddParam(("BodyTecCurrent1"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
        }

        //WL1 Body Temp
        private void wl1Temp_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            // Plots baseplate parameters despite the handler's name: BaseplateTemp1 with
            // BaseplateTecCurrent in blue on the left axis.
            timeGraphForm.SelectParam(("BaseplateTemp1"), Color.Red);
            timeGraphForm.AddParam(("BaseplateTecCurrent"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        protected virtual void baseplateGraphButton_Click(object sender, System.EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam(("BaseplateTecCurrent"), Color.Red);
        }

        //Power supply current
        void powerSupplyCurrent_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam(("PowerSupplyCurrentMA"), Color.Red);
        }

        /// <summary>
        /// The btInt and btExt handlers each plot a single parameter with no overlays. The internal
        /// one uses CaseTemp1, which caseTempButton_Click below also plots.
        /// </summary>
        protected virtual void btIntTempGraphButton_Click(object sender, System.EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam(("CaseTemp1"), Color.Red);
        }

        protected virtual void btExtTempGraphButton_Click(object sender, System.EventArgs  e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam(("BTExt1Temp"), Color.Red);
        }

        //Case temp
        private void caseTemp_Click(Object sender, EventArgs e)
        {
            // Plots the five case temperatures CaseTemp2 to CaseTemp6 on one left axis. CaseTemp1
            // is left to the btInt and caseTempButton handlers.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            timeGraphForm.SelectParam(("CaseTemp2"), Color.Red);
            timeGraphForm.AddParam(("CaseTemp3"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("CaseTemp4"), Color.Teal, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("CaseTemp5"), Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("CaseTemp6"), Color.Purple, DraveLia.TimeGraphControl.Axis.Left);
        }

        //Total Laser Power
        private void totalPowerButton_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            // TotalPower is selected, with its maximum on the left axis and its minimum on the
            // right axis, so the two bounds are scaled independently.
            timeGraphForm.SelectParam(("TotalPower"), Color.Red);
            timeGraphForm.AddParam(("TotalPowerMaxUW"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("TotalPowerMinUW"), Color.Green, DraveLia.TimeGraphControl.Axis.Right);
        }

        //Output power
        private void outputPowerButton_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();

            // The fibre output maximum is selected despite the handler's name. LaserCurrentA goes
            // on the right axis, apart from the two microwatt-suffixed power traces on the left.
            timeGraphForm.SelectParam(("FibreOutputPowerMaxUW"), Color.Red);
            timeGraphForm.AddParam(("FibreOutputPowerMinUW"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(("LaserCurrentA"), Color.Green, DraveLia.TimeGraphControl.Axis.Right);
        }

        #endregion

        //Crystal Mapping

        #region CrystalMapping

        private void crystalMapButton_Click(Object sender, EventArgs e)
        {
            // Both handlers are attached before Show, so closing the map form reaches
            // crystalMapForm_FormClosed and re-enables the button.
            CrystalMapForm2 crystalMapForm = new CrystalMapForm2(this);
            crystalMapForm.Icon = Icon;
            crystalMapForm.FormClosed += new FormClosedEventHandler(this.crystalMapForm_FormClosed);
            crystalMapForm.mapChangedEvent += new CrystalMapForm2.MapChangedDelegate(
                this.crystalMapForm_mapChangedEvent);
            // Sets the range limits: up to 10000 for the minimum and maximum boxes and 5000 for
            // spacing. Each steps by new decimal(1, 0, 0, false, 1), which is 1 scaled by one
            // decimal place, that is 0.1, and shows one decimal.
            crystalMapForm.xMaxUpDown.Maximum = new decimal(10000);
            crystalMapForm.yMaxUpDown.Maximum = new decimal(10000);
            crystalMapForm.xMaxUpDown.Increment = new decimal(1, 0, 0, false, 1);
            crystalMapForm.yMaxUpDown.Increment = new decimal(1, 0, 0, false, 1);
            crystalMapForm.xMaxUpDown.DecimalPlaces = 1;
            crystalMapForm.yMaxUpDown.DecimalPlaces = 1;
            crystalMapForm.xMinUpDown.Maximum = new decimal(10000);
            crystalMapForm.yMinUpDown.Maximum = new decimal(10000);
            crystalMapForm.xMinUpDown.Increment = new decimal(1, 0, 0, false, 1);
            crystalMapForm.yMinUpDown.Increment = new decimal(1, 0, 0, false, 1);
            crystalMapForm.xMinUpDown.DecimalPlaces = 1;
            crystalMapForm.yMinUpDown.DecimalPlaces = 1;
            crystalMapForm.xSpacingUpDown.Maximum = new decimal(5000);
            crystalMapForm.ySpacingUpDown.Maximum = new decimal(5000);
            crystalMapForm.xSpacingUpDown.Increment = new decimal(1, 0, 0, false, 1);
            crystalMapForm.ySpacingUpDown.Increment = new decimal(1, 0, 0, false, 1);
            crystalMapForm.xSpacingUpDown.DecimalPlaces = 1;
            crystalMapForm.ySpacingUpDown.DecimalPlaces = 1;

            // Sets fixed map settings: the spot-by-hour command name, column ordering, a 2000
            // map-size cap and one micron per step. Spot pulse counts and the spot map are not
            // read, and no size check is made on apply.
            crystalMapForm.spotHourCommand = "SettingSpotByHour";
            crystalMapForm.orderByColumn = true;
            crystalMapForm.maxMapSize = 2000;
            crystalMapForm.micronsPerStep = 1;
            crystalMapForm.readSpotPulseCount = false;
            crystalMapForm.readSpotMap = false;
            crystalMapForm.checkSizeWhenApplying = false;
        

            // The form is shown before AddForm places it on the left. The button stays disabled
            // until the form closes, so this button opens at most one map form at a time.
            crystalMapForm.Show();
            AddForm(crystalMapForm, FormLocation.Left);
            crystalMapButton.Enabled = false;
        }

        protected void crystalMapForm_mapChangedEvent()
        {
            // A map change only clears ol; nothing else happens here.
            ol = false;
        }

        protected void crystalMapForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            crystalMapButton.Enabled = true;
        }

        #endregion

        //Restore last Maximum Y Axis Value
        private void restoreYValueButton_Click(Object sender, System.EventArgs e)
        {
            // The saved maximum lastMaxYValue is restored only when lastMaxYValueSaved is true.
            if (lastMaxYValueSaved == true)
            {
                // Setting NumericUpDown.Value throws ArgumentOutOfRangeException if lastMaxYValue
                // lies outside the control's Minimum and Maximum, so the saved value must still
                // fit the control's current range.
                maxYValueUpDown.Value = lastMaxYValue;
            }
        }

        //Fiber Power 1A in graph
        void wlFiber1_Click(Object sender, EventArgs e)
        {
            // Plots FibrePower1 with its microwatt average overlaid on the left axis.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam(("FibrePower1"), Color.Red);
            timeGraphForm.AddParam(("FibrePower1AvgUW"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        //Board Temp
        void boardTempButton_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            // Picks the trace as follows: BoardTemp when sn is true; otherwise BoardTemp2 if
            // dataLogger returns a non-null latest value for it; otherwise BoardTemp1 as the
            // fallback.
            if (sn)
                timeGraphForm.SelectParam(("BoardTemp"), Color.Red);
            else if (dataLogger.GetLatestData("BoardTemp2") != null)
                timeGraphForm.SelectParam(("BoardTemp2"), Color.Red);
            else
                timeGraphForm.SelectParam(("BoardTemp1"), Color.Red);
        }

////      One/Three Read end iteration
        void oriTransactionButton_Click(Object sender, EventArgs e)
        {
            // Only a Yes answer sends the command. No closes the dialog with nothing sent, since
            // the switch has no other case.
            DialogResult answer = MessageBox.Show("This will run the Read ExploreOS Software Completion Iteration Command and should NOT be normally used. Click  'Yes' with extreme caution.", "Monaco", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (answer)
            {
                case DialogResult.Yes:
                    {
                        string response;
                        // Success needs both a true return and an empty response. A true return
                        // with text shows that text as the problem, and a false return gives a
                        // generic error.
                        if (dataLogger.Transaction("ReadExploreOsSoftwareCompletionIterationState", out response))
                        {
                            if (response == "")
                                MessageBox.Show("Completion Iteration Successfully Read.", "Monaco", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            else
                                MessageBox.Show("Problem with Sending/Receiving Message: " + response, "Monaco", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        else
                            MessageBox.Show("Error on transaction", "Monaco", MessageBoxButtons.OK, MessageBoxIcon.Stop); break;
                    }
            }
        }

        //Case Temp
        void caseTempButton_Click(Object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            // Plots CaseTemp1 and CaseTemp4 on the left axis; CaseTemp4 also appears in
            // caseTemp_Click above.
            timeGraphForm.SelectParam(("CaseTemp1"), Color.Red);
            timeGraphForm.AddParam(("CaseTemp4"), Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        void pulsingButton_Click(Object sender, EventArgs e)
        {
            // The button caption is the only pulsing state: it offers what a click does. "On" (set
            // by the status while pulsing is off) and "Manual Pulsing ON" (set in enablePulsing
            // after disabling) mean enable; any other text means disable.
            if (pulsingButton.Text == "On" || pulsingButton.Text == "Manual Pulsing ON")
                enablePulsing(true);
            else
                enablePulsing(false);
        }

        private void enablePulsing(bool enable)
        {
			// onNewDataRunning acts as a busy counter. If it is non-zero, the request is dropped
			// without a message; while the commands run it is held at 1, so any code that checks
			// it sees the form as busy.
			if (onNewDataRunning == 0)
			{
				onNewDataRunning++;
				string response;
				if (enable)
				{
					// Enabling is confirmed by reading PowerSupplyOutputState back and requiring
					// 1. Only then do the LED, label and caption change, and the new caption
					// Disable Pulsing sends the next click to the disable path.
					if (dataLogger.Transaction("EnableManualPulsing", out response))
					{
						if (response.Trim() == "")
						{
							int state;
							if (dataLogger.iSerial.GetParam("PowerSupplyOutputState", out state) && state == 1)
							{
								manualPulsingLed.State = Led.LedState.Green;
								manualPulsingLabel.Text = "Manual Pulsing ON";
								pulsingButton.Text = "Disable Pulsing";
							}
							else
								MessageBox.Show(this, "Power supply is not on", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

						}
						else
							MessageBox.Show(this, "Failed power supply command: " + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
						MessageBox.Show(this, "Power supply is not on", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

				}
				else
				{
					// Disabling mirrors enabling but requires PowerSupplyOutputState to read 0.
					// The caption becomes Manual Pulsing ON, which pulsingButton_Click treats as
					// an enable request.
					if (dataLogger.Transaction("DisableManualPulsing", out response))
					{
						if (response.Trim() == "")
						{
							int state;
                            if (dataLogger.iSerial.GetParam("PowerSupplyOutputState", out state) && state == 0)
							{
								manualPulsingLed.State = Led.LedState.Off;
								manualPulsingLabel.Text = "Manual Pulsing OFF";
								pulsingButton.Text = "Manual Pulsing ON";
							}
							else
								MessageBox.Show(this, "Error: Power supply is not off", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
							MessageBox.Show(this, "Failed power supply command: " + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
						MessageBox.Show(this, "Error: Power supply is not off", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Restores the counter after both the success and the error-box paths, so later
				// requests are accepted again.
				onNewDataRunning--;
			}
        }

         // Monaco
        //Set Reset ApdA1
        void setResetApdA1Button_Click(Object sender, EventArgs e)
        {
           	// Runs only above Operator access. At Operator level or below, the click does nothing
           	// and shows no message.
           	if((int)dataLogger.accessLevel>(int)AccessLevel.Operator)
            	{
			int value = 0;
			// The value written is 1 when apdA1CrossingAttemptState is 0 or 5, and 0 for any other apdA1CrossingAttemptState. For example, apdA1CrossingAttemptState =
			// 5 sends 1 and apdA1CrossingAttemptState = 3 sends 0.
			if (apdA1CrossingAttemptState == 0 || apdA1CrossingAttemptState == 5)
				value = 1;

			string error = "", param = "SettingApdA1AMinimumCrossingAttempt";
			// Failure is either a false return or a non-empty error text. A false return with an
			// empty error shows only the base message, before CheckAccessLevel.
			if(!dataLogger.SetParam(param, value, out error) || error != "")
			{
				string errText = "Failed to set parameter";
				if(error!="")
				{
					// The parameter name and value are added only at Debug access or higher. The
					// device error text is appended on its own line at any level.
					if(dataLogger.accessLevel>=AccessLevel.Debug)
						errText += ": " + param + " to " + value.ToString();
					errText += "\r\n" + error;
				}

				// CheckAccessLevel receives errText by ref and may change it before it is shown.
				CheckAccessLevel(error, ref errText);
				MessageBox.Show(this, errText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
          	}
        }

         // Monaco
        //Set Reset ApdB1
        void setResetApdB1Button_Click(Object sender, EventArgs e)
        {
            	// Same flow as the A1 handler, but it writes SettingApdB1MinimumCrossingAttempt.
            	if((int)dataLogger.accessLevel>(int)AccessLevel.Operator)
            	{
			int value = 0;
			// Same rule as the A1 handler: apdB1CrossingAttemptState of 0 or 5 sends 1, any other apdB1CrossingAttemptState sends 0.
			if (apdB1CrossingAttemptState == 0 || apdB1CrossingAttemptState == 5)
				value = 1;

			string error = "", param = "SettingApdB1MinimumCrossingAttempt";
			if(!dataLogger.SetParam(param, value, out error) || error != "")
			{
				string errText = "Failed to set parameter";
				if(error!="")
				{
					if(dataLogger.accessLevel>=AccessLevel.Debug)
						errText += ": " + param + " to " + value.ToString();
					errText += "\r\n" + error;
				}

				CheckAccessLevel(error, ref errText);
				MessageBox.Show(this, errText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
          	}
        }

         // Monaco
        //Set Reset 5A1
        void setReset5A1Button_Click(Object sender, EventArgs e)
        {
            	// Same flow again, writing SettingFiveVolt1AMinimumCrossingAttempt. The access
            	// gate and the error text rules match the A1 handler.
            	if((int)dataLogger.accessLevel>(int)AccessLevel.Operator)
            	{
			int value = 0;
			// fiveVolt1ACrossingAttemptState of 0 or 5 sends 1, any other fiveVolt1ACrossingAttemptState sends 0.
			if (fiveVolt1ACrossingAttemptState == 0 || fiveVolt1ACrossingAttemptState == 5)
				value = 1;

			string error = "", param = "SettingFiveVolt1AMinimumCrossingAttempt";
			if(!dataLogger.SetParam(param, value, out error) || error != "")
			{
				string errText = "Failed to set parameter";
				if(error!="")
				{
					if(dataLogger.accessLevel>=AccessLevel.Debug)
						errText += ": " + param + " to " + value.ToString();
					errText += "\r\n" + error;
				}

				CheckAccessLevel(error, ref errText);
				MessageBox.Show(this, errText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
          	}
        }

        // MPD
        //Pulse Power supply on/off
        void pulseOsButton_Click(Object sender, EventArgs e)
        {
            // Calls dataLogger.iSerial.Transaction directly, unlike the handlers above that go
            // through dataLogger.Transaction.
            string response;
            // Once powerSupplyOutputState is non-zero, a click sends the Off command instead and disables pulseOsButton for good.
            // The Off response is not checked, and powerSupplyOutputState is never reset here, so the On path runs at
            // most once per form.
            if (powerSupplyOutputState != 0)
            {
                dataLogger.iSerial.Transaction("SettingPowerSupply1OutputStateOff", out response);
                pulseOsButton.Enabled = false;
                return;
            }

            if (dataLogger.iSerial.Transaction("SettingPowerSupply1OutputState", out response))
            {
                // The transaction succeeds only with an empty response. powerSupplyOutputState is set only here, so a
                // failed On attempt can be retried.
                if (response == "")
                {
                    powerSupplyOutputState = 1;
                    // The new caption and the LitGreen LED go with powerSupplyOutputState = 1,
                    // which sends the next click to the Off branch.
                    pulseOsButton.Text = "Power Supply Off";
                    powerSupplyStateLed.State = Led.LedState.LitGreen;
                    powerSupplyStateLabel.Text = "Power Supply ON";
                }
                else
                    MessageBox.Show(this, "Failed to send Setting Power Supply Output State On: " + response + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show(this, "Failed to send Setting Power Supply Output State On", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // MPD
        //Setting Max Ladder To Card
        void apdA1Button_Click(Object sender, EventArgs e)
        {
            string response;
            // After a successful set (apdA1MaximumState = 1), the next click sends the clearing command and
            // disables apdA1Button. The clear result is not checked.
            if (apdA1MaximumState != 0)
            {
                dataLogger.iSerial.Transaction("ClearingActiveAPD1A1Maximum", out response);
                apdA1Button.Enabled = false;
                return;
            }

            // A false return and a true return with a non-empty response give separate messages,
            // and the second includes the response text. Neither sets apdA1MaximumState, so the
            // set can be retried.
            if (dataLogger.iSerial.Transaction("SettingActiveAPD1A1Maximum", out response))
            {
                if (response == "")
                {
                    apdA1MaximumState = 1;
                    apdA1Button.Text = "Done";
                    apdA1Led.State = Led.LedState.LitGreen;
                    apdA1StatusLabel.Text = "Complete";
                }
                else
                    MessageBox.Show(this, "Failed to send Settting Active Apd1A1 Maximum To Card: " + response + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show(this, "Failed to send Settting Active Apd1A1 Maximum To Card", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // MPD
        //Setting Max Ladder To Card
        void apdB1Button_Click(Object sender, EventArgs e)
        {
            string response;
            // Same one-shot pattern as the A1 handler, using apdB1MaximumState and apdB1Button.
            if (apdB1MaximumState != 0)
            {
                dataLogger.iSerial.Transaction("ClearingActiveAPD1BMaximum", out response);
                apdB1Button.Enabled = false;
                return;
            }

            // As for A1, only an empty response sets apdB1MaximumState and turns the LED LitGreen.
            if (dataLogger.iSerial.Transaction("SettingActiveAPD1BMaximum", out response))
            {
                if (response == "")
                {
                    apdB1MaximumState = 1;
                    apdB1Button.Text = "Done";
                    apdB1Led.State = Led.LedState.LitGreen;
                    apdB1StatusLabel.Text = "Complete";
                }
                else
                    MessageBox.Show(this, "Failed to send Settting Active Apd1B1 Maximum To Card: " + response + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show(this, "Failed to send Settting Active Apd1B1 Maximum To Card", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
