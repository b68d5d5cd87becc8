/*
 * Builds and resets a laser-control window on top of BaseGuiForm. The constructor sets display
 * strings and wires common and data-logger events. It then adds the fault list columns, resets
 * everything through ClearForm and binds the numeric up-down controls to named setting keys. On
 * Load, the designer positions and widths are recorded, controls are registered into control
 * stacks and tooltips are set. A first resize pass then runs, and MonacoGui_Resize keeps shifting
 * and widening controls relative to those recorded values. ClearForm returns state fields and
 * controls to an empty, disabled state, and the recorded-layout fields start at -1 until Load
 * fills them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

using DraveLia;
using BaseGui;

namespace MonacoGui
{
    public partial class MonacoBaseGuiForm : BaseGuiForm
    {
        #region Constructor

        /// <summary>
        /// Hands parentGuiForm to the base constructor. CreateNewGuiWindow passes the current form
        /// here, so windows opened from an existing one are built the same way.
        /// </summary>
        public MonacoBaseGuiForm(BaseGuiForm parentGuiForm)
            : base(parentGuiForm)
        {
            // Must come first, because every later step reads or changes designer-created
            // controls.
            InitializeComponent();

            #region Manually Hooked Up Events

            // These texts and the prefix are assigned before HookupCommonEvents is called, so that
            // call and anything it sets up already see them.
            shutterOpenText = "Shutter Open";
            shutterClosedText = "Shutter Closed";
            shutterDisabledText = "Shutter Disabled";
            jenkinsReleaseNotesPrefix = "MSL";

            HookupCommonEvents();

            #endregion

            #region Code To Initialize Classes With Dynamic Data Structures

            // The column order Time, Fault, Cleared, Deactivated fixes the subitem positions that
            // rows added to faultListView are shown under.
            faultListView.Columns.Add("Time");
            faultListView.Columns.Add("Fault");
            faultListView.Columns.Add("Cleared");
            faultListView.Columns.Add("Deactivated");

            #endregion

            // Runs after the columns exist and before any data-logger handler is attached. So the
            // reset cannot race with incoming data, and fields such as outputPowerScale hold their
            // ClearForm values from construction onward.
            ClearForm();

            terminalTextBox.readTimeout = 10000;

            // The delegate is kept in a field, so the exact instance that was added is still
            // referenced if it must later be removed with -=.
            newConnectionDelegate = new DataLogger.ConnectionDelegate(SetConnection);
            dataLogger.connectionEvent += newConnectionDelegate;

            newDataDelegate = new DataLogger.NewDataDelegate(OnNewData);
            dataLogger.newDataEvent += newDataDelegate;

            newAccessLevelDelegate = new DataLogger.AccessLevelChangeDelegate(SetAccessLevel);
            // The event is reached through the type name, so it is static and shared by every
            // DataLogger. Each form built here adds its own handler, and every open form receives
            // access level changes. The static event also keeps a reference to each subscribed
            // form.
            DataLogger.accessLevelChangeEvent += newAccessLevelDelegate;

            // Unlike the three subscriptions above, this delegate is created inline and not stored
            // in any field.
            dataLogger.powerMeterConnectionEvent += new DataLogger.PowerMeterConnectionDelegate(ResetState);

            #region Automatically Hooked up Events
            // Each Configure call passes a setting key, a display name and this form. Some calls
            // also pass a tab-prefixed third text and others use the overload without it.
            structuredLaserTecUpDown1.Configure("laserCurrentNominal", "Laser Tec 1 Current Level", "\tLaser Tec 1 Current Nominal Level", this);
            structuredLaserTecUpDown2.Configure("diode3CurrentState", "Laser Tec 2 Current Level", this);
            laserStructuredUpDown.Configure("laserCurrentLimit", "Laser Current Limit", "\tLaser Current Limit", this);
            temperatureLTUpDown.Configure("temperatureSetpoint", "Temperature LT Set Point", "\tTemperature Set Point", this);
            // diode3Name comes from its field initializer, which runs before this constructor
            // body. With the default value the key here is "Diode 3CurrentNominal". A derived
            // class that changes diode3Name in its own constructor body does so after these keys
            // are built, so the keys keep the old name.
            diode3CurrentSetUpDown.Configure(diode3Name + "CurrentNominal", diode3Name + " Current Set Point", diode3Name + " Current Set Point", this);
            coldPlateSetPointUpDown.Configure("chillerSetPoint", "ColdPlate Set Point", this);
            coldPlateTempWarnSetUpDown.Configure("coldPlateWarningLimit", "ColdPlate Warning Threshold", this);
            coldPlateTempFaultSetUpDown.Configure("coldPlateFaultLimit", "ColdPlate Fault Threshold", this);
            diode3RatedCurrentSetUpDown.Configure(diode3Name + "CurrentMax", diode3Name + " Rated Current", this);
            humidityLimitUpDown.Configure("humidityFaultLimit", "Humidity Warning Threshold", "\tHumidity Warning Threshold", this);
            humiditySetpointUpDown.Configure("lastHumiditySetpoint", "Humidity Set Point", "\tHumidity Set Point", this);
            humidityTempUpDown.Configure("humidityManualCtrlTemperature", "Anti-Condensation Heater Temperature", "\tHumidity Anti-Condensation Heater Temperature", this);
            ncUpDown.Configure("temperatureMenu.diode3.kp", "Diode1 Controller Gain", "\tDiode1 Controller Gain", this);
            pcUpDown.Configure("temperatureMenu.diode3.ki", "Diode1 Controller Pole Frequency", "\tDiode1 Controller Pole Frequency", this);
            pmUpDown.Configure("temperatureMenu.diode3.kd", "Diode1 Controller Derivative Frequency", "\tDiode1 Controller Derivative Frequency", this);
            diode1KpUpDown.Configure("temperatureMenu.diode1.kp", "Diode 1 Controller Gain", "\tDiode 1 Controller Gain", this);
            diode1KiUpDown.Configure("temperatureMenu.diode1.ki", "Diode 1 Controller Pole Frequency", "\tDiode 1 Controller Pole Frequency", this);
            diode1KdUpDown.Configure("temperatureMenu.diode1.kd", "Diode 1 Controller Derivative Frequency", "\tDiode 1 Controller Derivative Frequency", this);
            photodiode1GainUpDown.Configure("photodiode1GainPercent", "Photodiode 1 Gain Percent", this);
            photodiode2GainUpDown.Configure("photodiode2GainPercent", "Photodiode 2 Gain Percent", this);
            photodiode1ThresholdUpDown.Configure("photodiode1LowThreshold", "Photodiode 1 Low Threshold", this);
            photodiode2ThresholdUpDown.Configure("photodiode2LowThreshold", "Photodiode 2 Low Threshold", this);
            humiditySensorUpDown.Configure("humiditySensorHumidity", "Humidity Sensor", "\tHumidity Sensor", this);
            upDownSTemp.Configure("sTempSetpointC", "sTemp Set Point", this);
            upDownShgTemp.Configure("shgTempSetpointC", "shgTemp Set Point", this);
            upDownThg1Temp.Configure("thg1TempSetpointC", "thg1Temp Set Point", this);
            upDownThg2Temp.Configure("thg2TempSetpointC", "thg2Temp Set Point", this);
            upDownStr1PidP.Configure("strAdvancedPIDRegulatorPgain_I", "sTemp P Gain", this);
            upDownStr2PidP.Configure("str2AdvancedPIDRegulatorPgain_I", "str2Temp P Gain", this);
            upDownShgPidP.Configure("shgTemperatureControlBoard_advancedPIDRegulatorPgain_I", "shgTemp P Gain", this);
            upDownThg1PidP.Configure("thg1TemperatureControlBoard_advancedPIDRegulatorPgain_I", "thg1Temp P Gain", this);
            upDownThg2PidP.Configure("thg2TemperatureControlBoard_advancedPIDRegulatorPgain_I", "thg2Temp P Gain", this);
            upDownStrTempI.Configure("strAdvancedPIDRegulatorIgain_I", "sTemp I Gain", this);
            upDownShgTempI.Configure("shgAdvancedPIDRegulatorIgain_I", "shgTemp I Gain", this);
            upDownThg1TempI.Configure("thg1AdvancedPIDRegulatorIgain_I", "thg1Temp I Gain", this);
            upDownThg2TempI.Configure("thg2AdvancedPIDRegulatorIgain_I", "thg2Temp I Gain", this);
            upDownStr1Temp.Configure("STR1_temperature", "sTemp Temperature", this);
            upDownSHGTemp.Configure("SHG_temperature", "shgTemp Temperature", this);
            upDownTHG1Temp.Configure("THG1_temperature", "thg1Temp Temperature", this);
            #endregion
        }

        #endregion

        #region Methods

        #region Event Callbacks

        /// <summary>
        /// Overrides the base factory, so any new window the base class opens is a
        /// MonacoBaseGuiForm parented to this one.
        /// </summary>
        protected override BaseGuiForm CreateNewGuiWindow()
        {
            return new MonacoBaseGuiForm(this);
        }


        //-----------------------------------------------------------------------------------------


        void TargetStateComboBox_TextChanged(object sender, EventArgs e)
        {
            // Returns early when hosted in the designer, so the static DataLogger call is not made
            // at design time.
            if (DesignMode)
                return;

            // Called through the type, not through this form's dataLogger, so it goes to the
            // shared static event rather than one instance.
            DataLogger.SetAccessLevelChangeEvent();
        }


        //-----------------------------------------------------------------------------------------


        void MonacoGui_Load(object sender, EventArgs e)
        {
            // Remember the designer layout so that resizing can be done relative to it.
            tabControlOriginalWidth = tabControl.Width;
            // Once Load has stored these values, tabControlOriginalWidth is no longer -1 and
            // MonacoGui_Resize stops returning early.
            statusListBoxOriginalLeft = statusListBox.Left;
            statusListBoxOriginalWidth = statusListBox.Width;
            statusTabTabOriginalWidth = statusTabPage.Width;
            settingsGroupBoxOriginalWidth = settingsGroupBox.Width;
            faultListPanelOriginalLeft = faultListPanel.Left;
            faultListPanelOriginalWidth = faultListPanel.Width;
            guiTitleLabelOriginalLeft = guiTitleLabel.Left;
            versionLabelOriginalLeft = versionLabel.Left;
            copyrightLabelOriginalLeft = copyrightLabel.Left;
            webPageButtonOriginalLeft = webPageButton.Left;
            tabLogoURLLabelOriginalLeft = tabLogoURLLabel.Left;
            // Horizontal gap between the axial power meter label and the right edge of the
            // humidity sensor control. ClearForm matches widths again only when this gap is
            // positive.
            externalPowerLocationDifference = axialPowerMeterLabel.Left - humiditySensorUpDown.Right;
            // Makes the humidity sensor control as wide as externalPowerUpDown. ClearForm repeats
            // this on later resets.
            humiditySensorUpDown.Width = externalPowerUpDown.Width;
            originalPhotodiode1LabelTop = photodiode1Label.Top;
            originalPhotodiode2LabelTop = photodiode2Label.Top;

            // Every registration below shares this one default-valued options instance.
            ControlStack.Options stackOptions = default(ControlStack.Options);

            // Each Add pairs a container with one child. Within each container the calls are
            // listed in the order the children are registered.
            controlStacks.Add(temperatureTabPage, chillerTempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, baseplateTemperatureGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, baseplateTemperature2GroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, btIntTempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, btExtTempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, humidityGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, humidityLimitGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, diodeSeedTempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, diode1TempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, diode2TempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, strTempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, str2TempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, shgTempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, thg1TempGroupBox, stackOptions);
            controlStacks.Add(temperatureTabPage, thg2TempGroupBox, stackOptions);

            controlStacks.Add(triggerGroupBox, triggerModeComboBox, stackOptions);
            controlStacks.Add(triggerGroupBox, gateModeComboBox, stackOptions);
            controlStacks.Add(triggerGroupBox, pulseEqModeCheckBox, stackOptions);
            controlStacks.Add(triggerGroupBox, dividedModeCheckBox, stackOptions);
            controlStacks.Add(triggerGroupBox, burstLengthComboBox, stackOptions);
            controlStacks.Add(triggerGroupBox, structuredLaserTecUpDown2, stackOptions);
            controlStacks.Add(triggerGroupBox, triggerModeLabel, stackOptions);
            // triggerGroupBox is added to triggeringTabPage only after its own children have been
            // added to it, which nests one stacked container inside another.
            controlStacks.Add(triggeringTabPage, triggerGroupBox, stackOptions);
            controlStacks.Add(triggeringTabPage, pulseWidthAdjustmentGroupBox, stackOptions);

            controlStacks.Add(toolsPanel, graphToolButton, stackOptions);
            controlStacks.Add(toolsPanel, modelockWindowToolButton, stackOptions);
            controlStacks.Add(toolsPanel, faultLogToolButton, stackOptions);
            controlStacks.Add(toolsPanel, seederBurstShapeToolButton, stackOptions);
            controlStacks.Add(toolsPanel, dataLogToolButton, stackOptions);
            controlStacks.Add(toolsPanel, crystalMapButton, stackOptions);
            controlStacks.Add(toolsPanel, blogButton, stackOptions);
            controlStacks.Add(toolsPanel, epromToolButton, stackOptions);

            // Tooltip texts are set here on Load, not in the constructor, alongside the other
            // layout work.
            SetToolTip(externalPowerMinText, "External power meter reading");
            SetToolTip(externalPowerMaxText, "External power meter reading");
            SetToolTip(gateModeComboBox, "Selects the gate mode");
            SetToolTip(chillerSetPointHelpLabel, "Chiller set point information");
            SetToolTip(targetStateComboBox, "Selects the target state of the laser");
            SetToolTip(axialPowerMeterLabel, "Axial power meter");
            SetToolTip(diodeSeedTempLed, "Seed diode temperature status");
            SetToolTip(safetyLatchLed1, "Safety latch status");
            SetToolTip(diodeAllCurrentGraphButton, "Graph all diode currents");
            SetToolTip(safetyLatchLed2, "Safety latch status");
            SetToolTip(photodiodeAllButton, "Graph all photodiodes");
            SetToolTip(faultsLed, "Faults present");
            SetToolTip(warningsLed, "Warnings present");
            SetToolTip(faultTimedOutLed, "Fault timed out");

            // Calls the resize handler directly with null arguments, which it ignores, so the
            // first layout uses the widths recorded just above.
            MonacoGui_Resize(null, null);
        }


        //-----------------------------------------------------------------------------------------


        void MonacoGui_Resize(object sender, EventArgs e)
        {
            // Resize can fire before Load, for example while the designer code sets sizes. With
            // the recorded values still -1, laying out would give wrong positions, so the handler
            // returns instead.
            if (tabControlOriginalWidth == -1)
                return;

            // Total horizontal growth since Load, plus widthChangeWhenOpening. Example:
            // widthChangeWhenOpening 0, tab control 800 at Load and 900 now gives 100.
            int tabWidthChange = widthChangeWhenOpening + tabControl.Width - tabControlOriginalWidth;

            // Integer division splits the growth between the two columns, and an odd change drops
            // one pixel. For example, 101 gives 50 to each side.
            int splitStatusBoxes = tabWidthChange / 2;

            settingsGroupBox.Width = settingsGroupBoxOriginalWidth + splitStatusBoxes;

            statusListBox.Left = statusListBoxOriginalLeft + splitStatusBoxes;
            statusListBox.Width = statusListBoxOriginalWidth + splitStatusBoxes;

            // While the status list is narrower than the fault panel's original width, the panel
            // keeps that width and moves right by the full growth. Otherwise it takes the status
            // list's left edge and width.
            if (statusListBox.Width < faultListPanelOriginalWidth)
            {
                statusTabPage.Width = statusTabTabOriginalWidth + tabWidthChange;
                faultListPanel.Left = faultListPanelOriginalLeft + tabWidthChange;
                faultListPanel.Width = faultListPanelOriginalWidth;
            }
            else
            {
                // In this branch the status tab page tracks the settings group box width instead
                // of growing by the full change.
                statusTabPage.Width = settingsGroupBox.Width;
                faultListPanel.Left = statusListBox.Left;
                faultListPanel.Width = statusListBox.Width;
            }

            guiTitleLabel.Left = guiTitleLabelOriginalLeft + splitStatusBoxes;
            versionLabel.Left = versionLabelOriginalLeft + splitStatusBoxes;
            copyrightLabel.Left = copyrightLabelOriginalLeft + splitStatusBoxes;
            webPageButton.Left = webPageButtonOriginalLeft + splitStatusBoxes;
            tabLogoURLLabel.Left = tabLogoURLLabelOriginalLeft + splitStatusBoxes;

            // These three controls are not recorded on Load; they follow the buttons and labels
            // already moved above.
            laserManualButton.Left = webPageButton.Left;
            laserDatasheetButton.Left = tabLogoURLLabel.Left;
            emailAuthorButton.Left = tabLogoURLLabel.Left;

            // The vertical spacing between two consecutive photodiode group boxes is used as the
            // row pitch. Example: tops of 100 and 140 give 40.
            int photodiodeGroupBoxYDiff = photodiode4GroupBox.Top - photodiode3GroupBox.Top;

            // With the UV photodiode box shown, the safety boxes and the all-photodiodes button
            // sit one pitch below it and the two labels keep their Load positions. Otherwise they
            // sit one pitch below photodiode4GroupBox, the labels move up by one pitch and the UV
            // box is hidden.
            if (showUVDiodeSafety)
            {
                safetyEnableGroupBox.Top = uvPhotodiodeGroupBox.Top + photodiodeGroupBoxYDiff;
                safetySignalGroupBox.Top = uvPhotodiodeGroupBox.Top + photodiodeGroupBoxYDiff;
                safetyLatchGroupBox.Top = uvPhotodiodeGroupBox.Top + photodiodeGroupBoxYDiff;
                photodiodeAllButton.Top = uvPhotodiodeGroupBox.Top + photodiodeGroupBoxYDiff;
                photodiode1Label.Top = originalPhotodiode1LabelTop;
                photodiode2Label.Top = originalPhotodiode2LabelTop;
                uvPhotodiodeGroupBox.Visible = true;
            }
            else
            {
                safetyEnableGroupBox.Top = photodiode4GroupBox.Top + photodiodeGroupBoxYDiff;
                safetySignalGroupBox.Top = photodiode4GroupBox.Top + photodiodeGroupBoxYDiff;
                safetyLatchGroupBox.Top = photodiode4GroupBox.Top + photodiodeGroupBoxYDiff;
                photodiodeAllButton.Top = photodiode4GroupBox.Top + photodiodeGroupBoxYDiff;
                photodiode1Label.Top = originalPhotodiode1LabelTop - photodiodeGroupBoxYDiff;
                photodiode2Label.Top = originalPhotodiode2LabelTop - photodiodeGroupBoxYDiff;
                uvPhotodiodeGroupBox.Visible = false;
            }
        }
        #endregion


        /// <summary>
        /// After the base update, the form height grows when the visible heartbeat picture plus a
        /// 2-pixel margin would pass the bottom of the faults group's client area. Example: picture
        /// bottom 305 and client height 300 give 305 + 2 &gt; 300, so Height grows by 7.
        /// </summary>
        protected override void UpdateHeartBeatDisplay()
        {
            base.UpdateHeartBeatDisplay();

            // Only adjusts once the form is at least its minimum height, so a form still smaller
            // than MinimumSize is left alone.
            if ((heartBeatPictureBox.Visible) && (Height >= MinimumSize.Height))
            {
                if (heartBeatPictureBox.Bottom + 2 > faultsGroupBox.ClientSize.Height)
                {
                    Height = Height + (heartBeatPictureBox.Bottom - faultsGroupBox.ClientSize.Height + 2);

                    // Raising the minimum to the new height stops the user from shrinking the form
                    // back over the heartbeat picture.
                    MinimumSize = new Size(MinimumSize.Width, Height);
                }
            }
        }

        #region Private Member Functions

        /// <summary>
        /// Declared without override and calls base.ClearForm explicitly. The constructor runs it
        /// once, and it puts every field and control it touches back to a disconnected state.
        /// </summary>
        protected void ClearForm()
        {
            // Set before base.ClearForm runs, so the base reset already sees the default
            // photodiode view.
            photodiodeBDefaultView = true;

            base.ClearForm();

            // These -1 values match the field initializers, so after a reset the fields hold the
            // same values they had at construction.
            laserState = -1;
            lastValidBurstMode = -1;
            lookupVersion = -1;
            defaultsLoaded = false;
            modelDetected = false;
            setPower = -1f;
            lmPower = 40;

            seederRepRateKhz = 0;
            repRateBeingUsed = 1;
            repRateMultiplier = 1;
            // The chained assignment sets all five setpoint fields to 0 in one statement.
            lastSetpoint_output = lastSetpoint_output_progThz = lastSetpoint_output_progUv = lastSetpoint_amplifier = lastSetpoint_seeder = 0d;
            outputPowerScaleKnown = false;
            // The field initializer is -1, but since the constructor calls ClearForm, the form
            // always starts with a scale of 1 and outputPowerScaleKnown false.
            outputPowerScale = 1d;

            laserPowerSetpoint = 0;
            seederPower = 0;
            amplifierPower = 0;
            outputPower = 0;
            shgPower = 0;
            thgPower = 0;
            fhgPower = 0;

            isPulseWidthFeedBackAvailable = false;
            externalPower = 0;
            axialPowerMeterLabel.Visible = false;

            // The gap is still -1 during the constructor's call, because Load has not measured it.
            // So this width match only happens on resets after Load.
            if (externalPowerLocationDifference > 0)
            {
                humiditySensorUpDown.Width = externalPowerUpDown.Width;
            }

            //Control States
            setTargetStateButton.Enabled = false;
            // The control-state texts are emptied and the controls that send commands are disabled
            // together, so nothing can be sent until new state data enables them again.
            controlStateText.Text = "";
            targetStateComboBox.Enabled = false;
            targetStateLed.State = Led.LedState.Off;
            highVoltOnButton.Enabled = false;
            highVoltOffButton.Enabled = false;

            //Laser state
            laserStateText.Text = "";
            laserStateGraphButton.Enabled = false;
            laserStateLed.State = Led.LedState.Off;
            laserSubStateText.Text = "";
            laserStateDurationText.Text = "";
            laserStatusText.Text = "";

            //Start and Stop Buttons
            pulsingButton.Enabled = false;
            // The button text returns to its off wording along with being disabled, so the label
            // matches the cleared state.
            pulsingButton.Text = "Pulses Off";

            //Trigger controls
            triggerModeComboBox.Enabled = false;
            gateModeComboBox.Enabled = false;
            dividedModeCheckBox.Enabled = false;
            pulseEqModeCheckBox.Enabled = false;
            burstLengthComboBox.Enabled = false;
            // The humidity sensor label and up-down are both hidden and disabled, not just
            // emptied.
            humiditySensorLabel.Visible = false;
            humiditySensorUpDown.Visible = false;
            humiditySensorUpDown.Enabled = false;

            //Diode currents
            chillerTemperature = 0d;
            diodeSeedCurrentText.Text = "";
            diodeSeedCurrentGraphButton.Enabled = false;
            diodeSeedCurrentLed.State = Led.LedState.Off;
            diodeSeedCurrentLimitText.Text = "";
            diode1CurrentText.Text = "";
            diode1CurrentGraphButton.Enabled = false;
            diode1CurrentLed.State = Led.LedState.Off;
            diode1CurrentLimitText.Text = "";
            diode2CurrentText.Text = "";
            diode2CurrentGraphButton.Enabled = false;
            diode2CurrentLed.State = Led.LedState.Off;
            diode2CurrentLimitText.Text = "";
            diode3CurrentText1.Text = "";
            diode3CurrentGraphButton.Enabled = false;
            diode3CurrentLed.State = Led.LedState.Off;
            diodeAllCurrentGraphButton.Enabled = false;

            //Temperature Status
            chillerTempText.Text = "";
            chillerSetPointText.Text = "";
            chillerSetPointActualText.Text = "";
            chillerTempGraphButton.Enabled = false;
            chillerTempLed.State = Led.LedState.Off;
            chillerSetPointHelpLabel.Visible = false;
            baseplateTemp1Text.Text = "";
            baseplateSetPointText.Text = "";
            baseplateSetPointActualText.Text = "";
            baseplateTempGraphButton.Enabled = false;
            baseplateSetPointLed.State = Led.LedState.Off;
            baseplateTemp2Text.Text = "";
            baseplateSetPointText2.Text = "";
            baseplateSetPointActualText2.Text = "";
            baseplateTemp2GraphButton.Enabled = false;
            baseplateSetPointLed2.State = Led.LedState.Off;
            btIntTempText.Text = "";
            bodyIntSetPointText.Text = "";
            bodyIntSetPointActualText.Text = "";
            bodyIntSetPointGraphButton.Enabled = false;
            bodyIntSetPointLed.State = Led.LedState.Off;
            btExtTempText.Text = "";
            bodyExtSetPointText.Text = "";
            bodyExtSetPointActualText.Text = "";
            bodyExtSetPointGraphButton.Enabled = false;
            bodyExtSetPointLed.State = Led.LedState.Off;
            humidityText.Text = "";
            // The humidity maximums return to 100, the same as their field initializers.
            humidityMax = 100d;
            humidityGraphButton.Enabled = false;
            humidityLed.State = Led.LedState.Off;
            humidityLimitText.Text = "";
            humidityLimitMax = 100d;
            humidityLimitGraphButton.Enabled = false;
            humidityLimitLed.State = Led.LedState.Off;
            diodeSeedTempText.Text = "";
            diodeSeedTempSetPointText.Text = "";
            diodeSeedTempGraphButton.Enabled = false;
            diodeSeedTecGraphButton.Enabled = false;
            diodeSeedTempLed.State = Led.LedState.Off;
            diode1TempText.Text = "";
            diode1TempSetPointText.Text = "";
            diode1TempGraphButton.Enabled = false;
            diode1TecGraphButton.Enabled = false;
            diode1TempLed.State = Led.LedState.Off;
            diode2TempText.Text = "";
            diode2TempSetPointText.Text = "";
            diode2TempGraphButton.Enabled = false;
            diode2TecGraphButton.Enabled = false;
            diode2TempLed.State = Led.LedState.Off;
            strTempText.Text = "";
            strTempSetPointText.Text = "";
            strTempGraphButton.Enabled = false;
            strTempLed.State = Led.LedState.Off;
            str2TempText.Text = "";
            str2TempSetPointText.Text = "";
            str2TempGraphButton.Enabled = false;
            str2TempLed.State = Led.LedState.Off;
            shgTempText.Text = "";
            shgTempSetPointText.Text = "";
            shgTempGraphButton.Enabled = false;
            shgTempLed.State = Led.LedState.Off;
            thg1TempText.Text = "";
            thg1TempSetPointText.Text = "";
            thg1TempPowerText.Text = "";
            thg1TempGraphButton.Enabled = false;
            thg1TempLed.State = Led.LedState.Off;
            thg2TempText.Text = "";
            thg2TempSetPointText.Text = "";
            thg2TempPowerText.Text = "";
            thg2TempGraphButton.Enabled = false;
            thg2TempLed.State = Led.LedState.Off;

            //External power
            externalPowerMinText.Text = "";
            externalPowerText.Text = "";
            externalPowerMaxText.Text = "";
            externalPowerUpDown.Enabled = false;
            structuredLaserTecUpDown2.Enabled = false;

            //Fault list
            faultListView.Items.Clear();
            faultListPreviouslyCopied = false;
            warningsLedPreviouslyOn = false;
            faultsLedPreviouslyOn = false;
            faultTimedOutLedPreviouslyOn = false;

            //Photodiodes
            photodiodeSLed.State = Led.LedState.Off;
            photodiode1Led.State = Led.LedState.Off;
            photodiode2Led.State = Led.LedState.Off;
            photodiode3Led.State = Led.LedState.Off;
            photodiode4Led.State = Led.LedState.Off;

            photodiodeSButton.Enabled = false;
            photodiode1Button.Enabled = false;
            photodiode2Button.Enabled = false;
            photodiode3Button.Enabled = false;
            photodiode4Button.Enabled = false;
            photodiodeAllButton.Enabled = false;

            safetyEnableLed1.State = Led.LedState.Off;
            safetyEnableLed2.State = Led.LedState.Off;
            safetySignalLed1.State = Led.LedState.Off;
            safetySignalLed2.State = Led.LedState.Off;
            safetyLatchLed1.State = Led.LedState.Off;
            safetyLatchLed2.State = Led.LedState.Off;

            //Seed configuration
            lastValidSeedRepRate = -1d;
            lastValidRepRate = 0d;
            lastValidOutputRepRate = 0d;
            masterRepRateDivider = 0;
            setRow = 0;
            seederRepRate = 1;
            // After a reset there is no seed configuration object, so later code reading
            // currentSeedConfiguration has to allow for null.
            currentSeedConfiguration = null;
            seederMultiplier = 0;
            repRateDividerIndex = 1;

            // The combo box items are cleared together with the dictionaries and key list, and the
            // populated flag is reset, so the lists are rebuilt from scratch and not appended to.
            outputRepRateComboBox.Items.Clear();
            seederMultiplierDictionaryValues.Clear();
            seederMultiplierDictionaryKeys.Clear();
            repRateDisplayComboBoxPopulated = false;

            outputRepRateComboBox.Enabled = false;
            amplifierRepRateComboBox.Enabled = false;
            amplifierRepRateComboBox.Items.Clear();
            amplifierRepRateDictionaryKeys.Clear();

            //Crystal temperature controls
            sTempServoOn.Enabled = false;
            sTempServoOff.Enabled = false;
            shgTempServoOn.Enabled = false;
            upDownSTemp.Enabled = false;
            upDownThg1Temp.Enabled = false;
            upDownShgTemp.Enabled = false;
            upDownThg2Temp.Enabled = false;
            upDownStr1PidP.Enabled = false;
            upDownStr2PidP.Enabled = false;
            upDownShgPidP.Enabled = false;
            upDownThg2PidP.Enabled = false;
            upDownThg1PidP.Enabled = false;
            upDownStrTempI.Enabled = false;
            upDownShgTempI.Enabled = false;
            upDownThg1TempI.Enabled = false;
            upDownThg2TempI.Enabled = false;
            upDownStr1Temp.Enabled = false;
            upDownSHGTemp.Enabled = false;

            baseplateServoBtLabel.Text = "";
            baseplateServoChtLabel.Text = "";
            baseplateServoChstLabel.Text = "";
            seedServoPhotodiodeLabel.Text = "";
            seedServoCurrentLabel.Text = "";
            diode3ServoPhotodiodeLabel.Text = "";
            diode3ServoCurrentLabel.Text = "";

            // The group box is hidden on reset. It is also registered in the triggering tab page's
            // control stack on Load.
            pulseWidthAdjustmentGroupBox.Visible = false;
        }

        #endregion

        #region Member Variables

        #region Constant Member Variables

        /// <summary>
        /// The field is readonly but the array's elements can still be changed, since readonly
        /// applies only to the reference.
        /// </summary>
        readonly char[] numberWithPunctuation = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ', '-', '#', '\r', '\n' };

        /// <summary>
        /// Initialized with the field, never replaced and not cleared by ClearForm, so its contents
        /// outlast resets.
        /// </summary>
        Dictionary<int, string> outputRepRateDictionary = new Dictionary<int, string>();
        Dictionary<int, bool> fifteenWattDictionay = new Dictionary<int, bool>();

        #endregion


        #region Class Member Variables

        /// <summary>
        /// Protected, so derived forms share these maps. ClearForm does not clear them.
        /// </summary>
        protected Dictionary<int, State> states = new Dictionary<int, State>();
        protected Dictionary<string, int> stateNumbers = new Dictionary<string, int>();

        bool photodiodeADefaultView = true;
        bool photodiodeBDefaultView = true;
        protected int lookupVersion = -1;
        /// <summary>
        /// Read by the constructor to build setting keys and display names, for example "Diode 3
        /// Rated Current".
        /// </summary>
        protected string diode3Name = "Diode 3";
        protected bool pulsesInAmplifierRepRateComboBox = true;
        protected bool showPulseEQmodeCheckbox = true;
        protected bool showDividedModeCheckBox = true;
        protected bool showTriggerModeText = true;
        protected int repRateScale = 1;
        protected bool allowInterpolation = true;
        int tabWidthScale = 1;
        /// <summary>
        /// -1 marks "not recorded yet". MonacoGui_Resize checks this one field before using any of
        /// the recorded layout values.
        /// </summary>
        int tabControlOriginalWidth = -1;
        int statusListBoxOriginalWidth = -1;
        int statusListBoxOriginalLeft = -1;
        int statusTabTabOriginalWidth = -1;
        int settingsGroupBoxOriginalWidth = -1;
        int faultListPanelOriginalLeft = -1;
        int faultListPanelOriginalWidth = -1;
        protected int originalPhotodiode1LabelTop = -1;
        int originalPhotodiode2LabelTop = -1;
        int guiTitleLabelOriginalLeft = -1;
        int versionLabelOriginalLeft = -1;
        int copyrightLabelOriginalLeft = -1;
        int webPageButtonOriginalLeft = -1;
        int tabLogoURLLabelOriginalLeft = -1;
        /// <summary>
        /// Stays -1 until Load measures the gap, which keeps ClearForm from matching widths before
        /// then.
        /// </summary>
        int externalPowerLocationDifference = -1;

        protected double lastValidSeedRepRate = -1;

        double humidityMax = 100;
        double humidityLimitMax = 100;

        int repRateDisplayComboBoxLastSelectedIndex = -1;

        protected int laserState = -1;
        protected int burstLength = 1;
        protected int repRateDivider = 1;
        protected int repRateDividerMin = 1;
        protected int rrdOffset = 1;
        bool RepRateDividerIsInterlockProtected = true;

        /// <summary>
        /// Chooses between the two photodiode layouts in MonacoGui_Resize. The UV photodiode box is
        /// shown only when this is true.
        /// </summary>
        bool showUVDiodeSafety = true;

        bool checkSafetyBoards = true;

        #endregion

        #region Seed Configuration

        /// <summary>
        /// Replaced with 1 by ClearForm during construction, so -1 is never seen once the form is
        /// built.
        /// </summary>
        double outputPowerScale = -1;
        int seederRepRate = 1;
        int repRateDividerIndex = 1;
        int rrdLastItem = 1;
        int lastValidBurstMode = -1;
        int repRateMultiplier = 1;
        int repRateBeingUsed = 1;

        #endregion

        #region Restore Plasma Gui Intelligence for out of band states

        /// <summary>
        /// ClearForm resets these to the same 40 and -1 as their initializers.
        /// </summary>
        protected float lmPower = 40;
        protected float setPower = -1;
        int original_regeneratorTempBasePlateTempComparison = -1;
        int original_regenOvenCurrentComparison = -1;

        #endregion

        #region Other Variables

        string lastControlState = "";
        int lastMethod = -1;
        /// <summary>
        /// Initialized here and not reset by ClearForm, so its value carries across resets.
        /// </summary>
        float legacyPowerConstant = -2;

        protected string hardwareVersionString = "";

        /// <summary>
        /// Cleared by ClearForm along with the combo boxes they go with, while
        /// outputRepRateDictionary and fifteenWattDictionay are left untouched.
        /// </summary>
        List<int> amplifierRepRateDictionaryKeys = new List<int>();
        Dictionary<int, int> seederMultiplierDictionaryValues = new Dictionary<int, int>();
        Dictionary<int, int> seederMultiplierDictionaryKeys = new Dictionary<int, int>();

        #endregion

        #endregion

        #endregion // MonacoBaseGuiForm
    } // class MonacoBaseGuiForm
} // namespace MonacoGui
