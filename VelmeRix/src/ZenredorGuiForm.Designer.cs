using System;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using DraveLia;

namespace VelmeRix
{
    /// <summary>
    /// The declarations and designer code that the other partial files of the form use: the
    /// controls that InitializeTabControl() does not build, the state the status and procedure code keeps, and the
    /// handlers that InitializeTabControl() wires.
    /// </summary>
    public partial class ZenredorGuiForm : BaseGuiForm
    {
        private enum DState { IDLE, COMMAND, BUSY, RUNNING, ERROR }

        /// <summary>
        /// The state of one optimise or track procedure. A procedure starts Stopped.
        /// </summary>
        private enum TrackState { Stopped, Starting, Running, Busy, Stopping }

        private delegate void ShowLoggingStatusDelegate(int logState);
        private delegate void AddProfileDatapointDelegate(int recNum, double reading, int flag);

        /// <summary>
        /// Names of the tracking settings and vital signs in the device. Each name stands for itself.
        /// </summary>
        private static class globals
        {
            public static string aggressiveAtoLOGetSetString = "aggressiveAtoLOGetSetString";
            public static string autotrackRefPowerGetSetString = "autotrackRefPowerGetSetString";
            public static string autotrackRefPowerMinString = "autotrackRefPowerMinString";
            public static string itemNotSelectableOrEditableString = "itemNotSelectableOrEditableString";
            public static string laserTempControllerGetSetString = "laserTempControllerGetSetString";
            public static string loopPowerGetSetString = "loopPowerGetSetString";
            public static string loTrackRefPowerGetSetString = "loTrackRefPowerGetSetString";
            public static string loTrackRefPowerMinString = "loTrackRefPowerMinString";
            public static string nodeTrackRefPowerGetSetString = "nodeTrackRefPowerGetSetString";
            public static string nodeTrackRefPowerMinString = "nodeTrackRefPowerMinString";
            public static string posiLockRefPowerGetSetString = "posiLockRefPowerGetSetString";
            public static string posiLockRefPowerIndicate = "posiLockRefPowerIndicate";
            public static string posiLockRefPowerMaxString = "posiLockRefPowerMaxString";
            public static string posiLockRefPowerMinString = "posiLockRefPowerMinString";
            public static string pumpCurrentGetSetString = "pumpCurrentGetSetString";
            public static string readbackReceivedGetString = "readbackReceivedGetString";
            public static string startupDelayGetSetString = "startupDelayGetSetString";
            public static string startupModeGetSetString = "startupModeGetSetString";
            public static string tempIntervalGetSetString = "tempIntervalGetSetString";
        }

        private DState diode2State, doors0State, doors1State, doors2State, doorsSpecialState,
            valveAuxHeatState, ventilationAreaState, ventilationVestibuleState;
        private DateTime lastStepTime, lastPowerToggleTime, doorReceivedUnusualFailureTime;
        private PosiLockDitherForm auxHeatWorker, coolantWorker;
        private TrackState athOptimizeState, loTrackState, posiLockState, autoTrackState, nodeTrackState,
            fiberTrackState, optimizeState, optimizeFrontAndRearState;
        private bool ag, ai, gotoRunning, updateParamsRunning, updateParamsStarted, auxHeatInstalled,
            posiLockRefPowerHeld, nodeTrackRefPowerHeld, loTrackRefPowerHeld, autotrackRefPowerHeld,
            allParametersRead, connectToBusActive,
            connectToDoorsSpecialActive, connectToLogServerActive, connectToMotorActive, connectToRailActive,
            diode0Installed, diode1Installed, doorCommandEnabled, logFileReplay, shutterInstalled;
        private float ambientTempFanRpm, ambientTempValveDegrees, auxHeatFanRpm, auxHeatValvePosition,
            cabinFanRpm, cabinValveDegrees, cargoFanRpm, cargoValveDegrees, coolantFanRpm,
            coolantValveDegrees, coolingFanRpm, coolingValveDegrees, exhaustFanRpm, exhaustValveDegrees,
            intakeFanRpm, intakeValveDegrees, refrigerationFanRpm, refrigerationValveDegrees, thgFanRpm,
            thgValveDegrees;
        private int ambientTempState, ambientTempValveMode, auxHeatValveMode, currentRecordNumber, badCount,
            busyCount, cabinTempState, cabinValveMode, cargoTempState, cargoValveMode, coolantTemperatureState,
            coolantValveMode, coolingCoolingTempState, coolingExhaustTempState, coolingInletTempState,
            coolingValveMode, exhaustValveMode, goodCount, heatCount, heaterValveLedRow, ignoreCount,
            intakeValveMode, refrigerationTempState, refrigerationValveMode, thgTempState, thgValveMode;
        /// <summary>
        /// The folder searched first for the user manual: the program's own.
        /// </summary>
        private string path = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Prefix of the indicate parameter's name when it is read.
        /// </summary>
        private string rbPlantGroupMemberName = "";
        /// <summary>
        /// Set while a numeric box of InitializeTabControl() is held down with the mouse; its value is sent on release.
        /// </summary>
        private bool smartControlHeld;

        // The files name one thing twice: these names stand for the fields and delegate of ZenredorGuiForm.cs.
        public FhgDitherForm fhgDitherInstance { get { return fhgDitherForm; } }
        private DataLogger.NewDataDelegate newDataHandler { get { return newData; } }

        private Button broadbandButton, broadbandRefreshButton, clearListButton, clearSerialPortButton,
            degasRefreshButton, degasToggleButton, deselectCrystalButton, doorOtherFailureClear,
            doorReceivedUnusualFailureClear, powerOnButton, duplicateCrystalButton, powerOffButton,
            editCrystalButton, loTrackButton, posiLockProcedureButton, nodeTrackButton, eraseSelectedButton,
            fiberTrackButton, externalPowerButton, factoryButton, optimizeButton, optimizeFrontAndRearButton,
            filterButton, filterRefreshButton, gateButton, goodiesPowerButton, goodiesRefreshButton,
            athOptimizeButton, nextRecordButton, gotoRecordButton, previousRecordButton, interlockGroupButton,
            interlockRefreshButton, lampRefreshButton, lampToggleButton, motorResetButton, motorSetButton,
            powerSupplyRefreshButton, sensorStatusButton, serialPortCloseButton, serialPortWriteButton,
            spa3Button, tecButton, ventButton;
        private Button graph1Button, graph2Button, graph3Button, graph4Button, graph5Button, graph6Button,
            graph7Button, graph8Button, graph9Button, showSecondTab, spare1, spare2, spare3, calibrateButton,
            indicateButton, refreshButton, powerCalibrationButton, posiLockDitherMenu, fhgDitherMenu,
            changeSerialNumberMenu;
        private CheckBox doorInitialOpenCheckBox, posiLockAutoStartCheckBox, heater0CheckBox,
            aggressiveAtoLOCheckBox, ledDisableCheckBox, ledTimingDefaultsCheckBox;
        private ColumnHeader messageColumn, timeColumn;
        private ComboBox doors0StateComboBox, doors1StateComboBox, doors2StateComboBox, startupModeComboBox,
            laserComboBox, lecDacComboBox, powerRootComboBox;
        private GroupBox broadbandGroupBox, calibrationValueGroupBox, connectionGroupBox, degasGroupBox,
            externalPowerGroupBox, faultsGroupBox, filterGroupBox, gateGroupBox, interlockGroupBox,
            keySwitchGroupBox, lampToggleGroupBox, ledTimingGroupBox, motorGroupBox, powerGroupBox,
            powerSupplyGroupBox, sensorStatusGroupBox, shutterGroupBox, systemGroupBox, tecGroupBox,
            ventGroupBox;
        private Label ambientTempLabel, ambientTempMethodLabel, ambientTempMethodTempLabel,
            auxHeatMethodLabel, auxHeatMethodTempLabel, broadbandText1, broadbandText2, cabinMethodLabel,
            cabinMethodTempLabel, cabinTempLabel, cargoMethodLabel, cargoMethodTempLabel, cargoTempLabel,
            coolantHeaderLabel, coolantMethodLabel, coolantMethodTempLabel, coolantTempLabel,
            coolingCoolingTempLabel, coolingExhaustTempLabel, coolingInletTempLabel, coolingMethodLabel,
            coolingTempLabel, dacSourceLabel, degasLabel1, degasLabel2, detailsSearchLabel, diodeCountLabel,
            dk, powerOnLabel, doorOtherFailureLabel, doorReceivedUnusualFailureLabel, doors1StateLabel,
            doors2StateLabel, doorsSpecialStateLabel, doorsStateLabel, powerOffLabel, exhaustMethodLabel,
            exhaustTempLabel, externalCurrentLabel, externalFrequencyLabel, externalPowerLabel,
            externalSetpointLabel, externalStateLabel, externalVoltageLabel, filterLabel, filterTimeLabel,
            foreBaselineLabel, foreBaselineValueLabel, foreNominalLabel, foreNominalValueLabel,
            foreReferenceLabel, foreReferenceValueLabel, gateText, goodiesPowerText, goodiesTempText, powerLabel1, throttleLabel1,
            heaterTemperatureLabel, throttleLabel2, intakeMethodLabel, intakeTempLabel, interlockText1, interlockText2,
            powerLabel2, lastUpdateLabel, lampToggleText1, lampToggleText2, laserLabel, laserWarmupLabel1, laserWarmupLabel2,
            lecDacLabel, ledTimingLabel, motorCurrentLabel, motorCurrentText, peakDarkLabel, peakSlotLabel,
            powerRootLabel, powerSupplyText1, powerSupplyText2, rearBaselineLabel, rearBaselineValueLabel,
            rearNominalLabel, rearNominalValueLabel, rearReferenceLabel, rearReferenceValueLabel,
            refrigerationMethodLabel, refrigerationMethodTempLabel, refrigerationTempLabel, sensorStatusText,
            tecText1, tecText2, timeLabel1, timeLabel2, totalCountLabel, valveAuxHeatDurationLabel,
            valveAuxHeatStateLabel, ventText, ventilationAreaStateLabel, ventilationVestibuleStateLabel,
            volumeLabel, volumeValueLabel;
        private Led ambientTempValveStateLed, auxHeatValveStateLed, broadbandLed, cabinValveStateLed,
            cargoValveStateLed, coolingCoolantValveStateLed, coolingValveStateLed, degasLed,
            diodeSummaryStateLed, doorOtherFailureLed, doorReceivedUnusualFailureLed, powerOnLed, powerOffLed,
            exhaustValveStateLed, filterLed, gateLed, indicateLed, goodiesLed, intakeValveStateLed, interlockLed,
            lampToggleLed, motorCurrentLed, powerSupplyLed, refrigerationValveStateLed, sensorStatusLed,
            tecLed, ventLed;
        private ListView mapRecordsListView, vitalSignsListView, valveAuxHeatList;
        private MyListView crystalList, messageList;
        private MyNumericUpDown externalFrequencyNud, externalPowerNud, foreBaselineNud, foreNominalNud,
            foreReferenceNud, laserWarmupNud, lecNud, ledDarkPerSlotNud, rearBaselineNud, rearNominalNud,
            rearReferenceNud, timeNud, volumeNud;
        private NumericUpDown bottomHatchHeat0Numeric, bottomHatchHeat1Numeric, bottomHatchHeat2Numeric,
            doorHeat0Numeric, doorHeat1Numeric, doorHeat2Numeric, doorHeatDurationNumeric, posiLockDelayNumeric,
            tempIntervalNumeric, posiLockRefPowerNumeric, nodeTrackRefPowerNumeric, loTrackRefPowerNumeric,
            autotrackRefPowerNumeric, softstopFinalCloseNumeric, topHatchHeat0Numeric, topHatchHeat1Numeric,
            topHatchHeat2Numeric, valveAuxHeatHoldTimeNumeric, valveAuxHeatTempNumeric;
        private TabPage calibrationTabPage, controlsTabPage, detailsTabPage, vitalSignsTabPage, messageTabPage,
            settingsTabPage;
        public Button posiLockButton;

        #region Designer code

        /// <summary>
        /// InitializeTabControl() builds the tab control and the pages it lays out itself; the controls of the other
        /// files are built here and placed in flows on the pages and group boxes they belong to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // The base form builds its shared controls; InitializeTabControl() places the bottom row on the form and
            // the rest on its pages, and the texts are given here.
            this.graphButton.Text = "Graph";
            this.commandPromptButton.Text = "Terminal";
            this.excelExportButton.Text = "Excel";
            this.lockoutButton.Text = "Lock";
            this.scriptButton.Text = "Script";
            this.tileFormsButton.Text = "Tile";
            this.settingsButton.Text = "Settings";
            this.softwareUpgradeButton.Text = "Upgrade";
            foreach (Control button in new Control[] { this.graphButton, this.commandPromptButton, this.excelExportButton,
                this.lockoutButton, this.scriptButton, this.tileFormsButton, this.settingsButton, this.softwareUpgradeButton })
                button.Size = new Size(50, 40);
            this.epromToolButton.Text = "EPROM Tool";
            this.newGuiButton.Text = "New GUI";
            this.blogButton.Text = "Blog";
            this.wrikeButton.Text = "Wrike";
            this.webPageButton.Text = "Web Page";
            this.emailAuthorButton.Text = "Email Author";
            this.laserManualButton.Text = "Laser Manual";
            this.shutterButton.Text = "Shutter";
            foreach (Control button in new Control[] { this.epromToolButton, this.newGuiButton, this.blogButton,
                this.webPageButton, this.emailAuthorButton, this.laserManualButton })
                button.Size = new Size(190, 50);
            foreach (Led led in new Led[] { this.connectionLed, this.keySwitchLed, this.shutterLed, this.faultsLed })
                led.Size = new Size(30, 30);
            this.Controls.AddRange(new Control[] { this.graphButton, this.commandPromptButton, this.excelExportButton,
                this.lockoutButton, this.scriptButton, this.tileFormsButton, this.settingsButton, this.softwareUpgradeButton });
            InitializeTabControl();
            this.SuspendLayout();

            // Status and faults
            this.groupBox15 = new GroupBox();
            this.statusLed = NewLed();
            this.statusLabel = new Label { AutoSize = true };
            this.faultInfoButton = new Button { Text = "Fault Info" };
            this.fault1Led = NewLed(); this.fault1Label = new Label { AutoSize = true }; this.fault1ClearButton = new Button();
            this.fault2Led = NewLed(); this.fault2Label = new Label { AutoSize = true }; this.fault2ClearButton = new Button();
            this.fault3Led = NewLed(); this.fault3Label = new Label { AutoSize = true }; this.fault3CodeLabel = new Label { AutoSize = true };
            this.fault3InfoButton = new Button { Text = "Info" };
            this.fault4Led = NewLed(); this.fault4Label = new Label { AutoSize = true }; this.fault4CodeLabel = new Label { AutoSize = true };
            this.fault4InfoButton = new Button { Text = "Info" };
            this.fault5Led = NewLed(); this.fault5Label = new Label { AutoSize = true }; this.fault5CodeLabel = new Label { AutoSize = true };
            this.fault5ClearButton = new Button { Text = "Clear" }; this.fault5InfoButton = new Button { Text = "Info" };
            this.fault6Led = NewLed(); this.fault6Label = new Label { AutoSize = true }; this.fault6CodeLabel = new Label { AutoSize = true };
            this.fault6ClearButton = new Button { Text = "Clear" }; this.fault6InfoButton = new Button { Text = "Info" };
            this.fault7Led = NewLed(); this.fault7Label = new Label { AutoSize = true }; this.fault7CodeLabel = new Label { AutoSize = true };
            this.fault7ClearButton = new Button { Text = "Clear" }; this.fault7InfoButton = new Button { Text = "Info" };
            this.fault8Led = NewLed(); this.fault8Label = new Label { AutoSize = true }; this.fault8CodeLabel = new Label { AutoSize = true };
            this.fault8ClearButton = new Button { Text = "Clear" }; this.fault8InfoButton = new Button { Text = "Info" };
            this.fault9Led = NewLed(); this.fault9Label = new Label { AutoSize = true }; this.fault9CodeLabel = new Label { AutoSize = true };
            this.fault9ClearButton = new Button { Text = "Clear" }; this.fault9InfoButton = new Button { Text = "Info" };
            this.fault10Led = NewLed(); this.fault10Label = new Label { AutoSize = true }; this.fault10CodeLabel = new Label { AutoSize = true };
            this.fault10ClearButton = new Button { Text = "Clear" }; this.fault10InfoButton = new Button { Text = "Info" };
            this.groupBox1 = new GroupBox(); this.groupBox2 = new GroupBox(); this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox(); this.groupBox5 = new GroupBox(); this.groupBox6 = new GroupBox();
            this.groupBox7 = new GroupBox(); this.groupBox8 = new GroupBox(); this.groupBox9 = new GroupBox();
            this.groupBox10 = new GroupBox(); this.groupBox11 = new GroupBox(); this.groupBox12 = new GroupBox();
            this.groupBox13 = new GroupBox(); this.groupBox14 = new GroupBox(); this.groupBox16 = new GroupBox();
            this.groupBox17 = new GroupBox(); this.groupBox18 = new GroupBox(); this.groupBox19 = new GroupBox();
            this.factoryGroupBox = new GroupBox();

            // Modes, temperatures and factory settings
            this.label1 = new Label { Text = "Shutter mode:", AutoSize = true };
            this.ShutterModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.label2 = new Label { Text = "Vertical interpolate mode:", AutoSize = true };
            this.VerticalInterpolateModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.label3 = new Label { Text = "Horizontal interpolate mode:", AutoSize = true };
            this.HorizontalInterpolateModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.label4 = new Label { AutoSize = true };
            this.label5 = new Label { Text = "Setpoint 1:", AutoSize = true };
            this.numericUpDown1 = new MyNumericUpDown();
            this.label6 = new Label { Text = "Setpoint 2:", AutoSize = true };
            this.numericUpDown2 = new MyNumericUpDown();
            this.numericUpDown3 = new MyNumericUpDown();
            this.ambientTempText = new Label { AutoSize = true };
            this.sTemp1Text = new Label { AutoSize = true };
            this.sTemp2Text = new Label { AutoSize = true };
            this.sTemp3Text = new Label { AutoSize = true };
            this.checkBox1 = new CheckBox { Text = "Enable", AutoSize = true };
            this.applyButton = new Button { Text = "Apply" };
            this.label7 = new Label { AutoSize = true }; this.label8 = new Label { AutoSize = true };
            this.label9 = new Label { AutoSize = true }; this.label10 = new Label { AutoSize = true };
            this.label11 = new Label { AutoSize = true }; this.label12 = new Label { AutoSize = true };
            this.label13 = new Label { AutoSize = true }; this.label14 = new Label { AutoSize = true };
            this.label15 = new Label { AutoSize = true }; this.label16 = new Label { AutoSize = true };
            this.label17 = new Label { AutoSize = true }; this.label18 = new Label { AutoSize = true };
            this.label19 = new Label { AutoSize = true }; this.label20 = new Label { AutoSize = true };
            this.label21 = new Label { AutoSize = true }; this.label22 = new Label { AutoSize = true };
            this.label23 = new Label { AutoSize = true }; this.label24 = new Label { AutoSize = true };
            this.numericUpDown4 = new MyNumericUpDown(); this.numericUpDown5 = new MyNumericUpDown();
            this.numericUpDown6 = new MyNumericUpDown(); this.numericUpDown7 = new MyNumericUpDown();
            this.numericUpDown8 = new MyNumericUpDown(); this.numericUpDown9 = new MyNumericUpDown();
            this.numericUpDown10 = new MyNumericUpDown(); this.numericUpDown11 = new MyNumericUpDown();
            this.numericUpDown12 = new MyNumericUpDown();
            this.serviceButton = new Button { Text = "Service" };
            this.debugButton = new Button { Text = "Debug" };
            this.engineeringButton = new Button { Text = "Engineering" };
            this.adminButton = new Button { Text = "Admin" };

            // PosiLock, power, map records and procedures
            this.posiLockLed = NewLed();
            this.posiLockLabel = new Label { AutoSize = true };
            this.posiLockStatusLabel = new Label { AutoSize = true };
            this.posiLockStartButton = new Button { Text = "Start" };
            this.posiLockStopButton = new Button { Text = "Stop" };
            this.posiLockButton = new Button { Text = "PosiLock Servo Optimisation", AutoSize = true };
            this.calibrateButton = new Button { Text = "PosiLock Calibration", AutoSize = true };
            this.posiLockDitherMenu = new Button { Text = "PosiLock Dither", AutoSize = true };
            this.fhgDitherMenu = new Button { Text = "FHG Dither", AutoSize = true };
            this.powerOnLed = NewLed(); this.powerOnLabel = new Label { Text = "Power Off", AutoSize = true }; this.powerOnButton = new Button { Text = "Power On", AutoSize = true };
            this.powerOffLed = NewLed(); this.powerOffLabel = new Label { Text = "Full Power", AutoSize = true }; this.powerOffButton = new Button { Text = "Cycle Power", AutoSize = true };
            this.powerLabel1 = new Label { AutoSize = true }; this.powerLabel2 = new Label { AutoSize = true };
            this.throttleLabel1 = new Label { AutoSize = true }; this.throttleLabel2 = new Label { AutoSize = true };
            this.dk = new Label { AutoSize = true };
            this.mapRecordsListView = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Size = new Size(330, 150) };
            this.mapRecordsListView.Columns.Add("Record", 60);
            this.mapRecordsListView.Columns.Add("Reading", 120);
            this.mapRecordsListView.Columns.Add("Flag", 140);
            this.previousRecordButton = new Button { Text = "<" };
            this.gotoRecordButton = new Button { Text = "Go To" };
            this.nextRecordButton = new Button { Text = ">" };
            this.athOptimizeButton = new Button { Text = "Start" }; this.nodeTrackButton = new Button { Text = "Start" };
            this.fiberTrackButton = new Button { Text = "Start" }; this.optimizeButton = new Button { Text = "Start" };
            this.optimizeFrontAndRearButton = new Button { Text = "Start" }; this.loTrackButton = new Button { Text = "Start" };
            this.posiLockProcedureButton = new Button { Text = "Start" };
            this.indicateLed = NewLed();
            this.indicateButton = new Button { Text = "Indicate" };
            this.tempIntervalNumeric = new NumericUpDown(); this.posiLockDelayNumeric = new NumericUpDown();
            this.startupModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.posiLockAutoStartCheckBox = new CheckBox { Text = "PosiLock auto start", AutoSize = true };
            this.aggressiveAtoLOCheckBox = new CheckBox { Text = "Aggressive autotrack to LO", AutoSize = true };
            this.posiLockRefPowerNumeric = new NumericUpDown(); this.nodeTrackRefPowerNumeric = new NumericUpDown();
            this.loTrackRefPowerNumeric = new NumericUpDown(); this.autotrackRefPowerNumeric = new NumericUpDown();
            this.graph1Button = new Button { Text = "Graph 1" }; this.graph2Button = new Button { Text = "Graph 2" };
            this.graph3Button = new Button { Text = "Graph 3" }; this.graph4Button = new Button { Text = "Graph 4" };
            this.graph5Button = new Button { Text = "Graph 5" }; this.graph6Button = new Button { Text = "Graph 6" };
            this.graph7Button = new Button { Text = "Graph 7" }; this.graph8Button = new Button { Text = "Graph 8" };
            this.graph9Button = new Button { Text = "Graph 9" };
            this.showSecondTab = new Button { Text = "Servos" };
            this.spare1 = new Button { Text = "Spare 1" }; this.spare2 = new Button { Text = "Spare 2" };
            this.spare3 = new Button { Text = "Spare 3" };
            this.powerCalibrationButton = new Button { Text = "Tx Power Calibration", AutoSize = true };
            this.changeSerialNumberMenu = new Button { Text = "Change Serial Number", AutoSize = true };

            // Doors, heaters and valves
            this.doorsStateLabel = new Label { Text = "Doors state", AutoSize = true };
            this.doors0StateComboBox = NewStateComboBox();
            this.doors1StateLabel = new Label { Text = "Doors 1 state", AutoSize = true };
            this.doors1StateComboBox = NewStateComboBox();
            this.doors2StateLabel = new Label { Text = "Doors 2 state", AutoSize = true };
            this.doors2StateComboBox = NewStateComboBox();
            this.doorsSpecialStateLabel = new Label { Text = "Doors special state", AutoSize = true };
            this.ventilationAreaStateLabel = new Label { Text = "Ventilation area state", AutoSize = true };
            this.ventilationVestibuleStateLabel = new Label { Text = "Ventilation vestibule state", AutoSize = true };
            this.doorReceivedUnusualFailureLed = NewLed();
            this.doorReceivedUnusualFailureLabel = new Label { Text = "Received unusual failure", AutoSize = true };
            this.doorReceivedUnusualFailureClear = new Button { Text = "Clear", AutoSize = true };
            this.doorOtherFailureLed = NewLed();
            this.doorOtherFailureLabel = new Label { Text = "Other failure", AutoSize = true };
            this.doorOtherFailureClear = new Button { Text = "Clear", AutoSize = true };
            this.doorHeat0Numeric = new NumericUpDown(); this.doorHeat1Numeric = new NumericUpDown();
            this.doorHeat2Numeric = new NumericUpDown(); this.doorHeatDurationNumeric = new NumericUpDown();
            this.topHatchHeat0Numeric = new NumericUpDown(); this.topHatchHeat1Numeric = new NumericUpDown();
            this.topHatchHeat2Numeric = new NumericUpDown(); this.bottomHatchHeat0Numeric = new NumericUpDown();
            this.bottomHatchHeat1Numeric = new NumericUpDown(); this.bottomHatchHeat2Numeric = new NumericUpDown();
            this.softstopFinalCloseNumeric = new NumericUpDown { Value = 100 };
            this.doorInitialOpenCheckBox = new CheckBox { Text = "Initial open door", AutoSize = true };
            this.heater0CheckBox = new CheckBox { Text = "Heaters on", AutoSize = true };
            this.heaterTemperatureLabel = new Label { Text = "Heater temperature", AutoSize = true };
            this.valveAuxHeatHoldTimeNumeric = new NumericUpDown();
            this.valveAuxHeatTempNumeric = new NumericUpDown { DecimalPlaces = 1 };
            this.valveAuxHeatDurationLabel = new Label { Text = "Aux heat duration", AutoSize = true };
            this.valveAuxHeatStateLabel = new Label { Text = "Aux heat state", AutoSize = true };
            this.valveAuxHeatList = new ListView { View = View.Details, Size = new Size(330, 80) };
            this.valveAuxHeatList.Columns.Add("Heater valve", 160);
            this.valveAuxHeatList.Columns.Add("Open", 120);

            // Fans and cooling units
            this.diodeSummaryStateLed = NewLed();
            this.diodeCountLabel = new Label { Text = "Units", AutoSize = true };
            this.intakeValveStateLed = NewLed(); this.intakeTempLabel = new Label { Text = "Intake", AutoSize = true };
            this.intakeMethodLabel = new Label { AutoSize = true };
            this.exhaustValveStateLed = NewLed(); this.exhaustTempLabel = new Label { Text = "Exhaust", AutoSize = true };
            this.exhaustMethodLabel = new Label { AutoSize = true };
            this.coolingValveStateLed = NewLed(); this.coolingTempLabel = new Label { Text = "Cooling", AutoSize = true };
            this.coolingMethodLabel = new Label { AutoSize = true };
            this.coolingInletTempLabel = new Label { AutoSize = true };
            this.coolingExhaustTempLabel = new Label { AutoSize = true };
            this.coolingCoolingTempLabel = new Label { AutoSize = true };
            this.coolingCoolantValveStateLed = NewLed(); this.coolantHeaderLabel = new Label { Text = "Coolant", AutoSize = true };
            this.coolantTempLabel = new Label { AutoSize = true };
            this.coolantMethodLabel = new Label { AutoSize = true };
            this.coolantMethodTempLabel = new Label { AutoSize = true };
            this.refrigerationValveStateLed = NewLed(); this.refrigerationTempLabel = new Label { Text = "Refrigeration", AutoSize = true };
            this.refrigerationMethodLabel = new Label { AutoSize = true };
            this.refrigerationMethodTempLabel = new Label { AutoSize = true };
            this.ambientTempValveStateLed = NewLed(); this.ambientTempLabel = new Label { Text = "Ambient", AutoSize = true };
            this.ambientTempMethodLabel = new Label { AutoSize = true };
            this.ambientTempMethodTempLabel = new Label { AutoSize = true };
            this.cabinValveStateLed = NewLed(); this.cabinTempLabel = new Label { Text = "Cabin", AutoSize = true };
            this.cabinMethodLabel = new Label { AutoSize = true };
            this.cabinMethodTempLabel = new Label { AutoSize = true };
            this.cargoValveStateLed = NewLed(); this.cargoTempLabel = new Label { Text = "Cargo", AutoSize = true };
            this.cargoMethodLabel = new Label { AutoSize = true };
            this.cargoMethodTempLabel = new Label { AutoSize = true };
            this.auxHeatValveStateLed = NewLed(); this.auxHeatMethodLabel = new Label { AutoSize = true };
            this.auxHeatMethodTempLabel = new Label { AutoSize = true };

            // Attenuator and soft interlocks
            this.wizardNowButton = new Button { Text = "Wizard Now", AutoSize = true };
            this.slowWaveButton = new Button { Text = "Slow Wave", AutoSize = true };
            this.scanButton = new Button { Text = "Scan", AutoSize = true };
            this.attenuatorListView = new MyListView { View = View.Details, Size = new Size(330, 250) };
            this.autoInterpolateHLowerYCheckBox = new CheckBox { Text = "Auto interpolate H lower Y", AutoSize = true };
            this.autoInterpolateHLowerYNumeric = new MyNumericUpDown();
            this.label25 = new Label { AutoSize = true };
            this.attenuatorPositionText = new Label { AutoSize = true };
            this.outputPowerText = new Label { AutoSize = true };
            this.columnHeader1 = new ColumnHeader { Text = "Interlock", Width = 200 };
            this.columnHeader2 = new ColumnHeader { Text = "Value", Width = 100 };
            this.softInterlocksListView = new MyListView { View = View.Details, Size = new Size(330, 400) };
            this.softInterlocksListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.readInterlocksButton = new Button { Text = "Read", AutoSize = true };
            this.writeInterlocksButton = new Button { Text = "Write", AutoSize = true };
            this.label26 = new Label { AutoSize = true };
            this.label27 = new Label { AutoSize = true };

            // Vital signs
            this.vitalSignsListView = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, Size = new Size(330, 480) };
            this.vitalSignsListView.Columns.Add("Parameter");
            this.vitalSignsListView.Columns.Add("Value");
            this.refreshButton = new Button { Text = "Refresh" };
            this.lastUpdateLabel = new Label { AutoSize = true };

            this.tabPage1 = new TabPage { Text = "Faults", UseVisualStyleBackColor = true };
            this.tabPage2 = new TabPage { Text = "Doors", UseVisualStyleBackColor = true };
            this.tabPage3 = new TabPage { Text = "Procedures", UseVisualStyleBackColor = true };
            this.vitalSignsTabPage = new TabPage { Text = "Vital Signs", UseVisualStyleBackColor = true };
            this.attenuatorTabPage = new TabPage { Text = "Attenuator", UseVisualStyleBackColor = true };
            this.softInterlocksTabPage = new TabPage { Text = "Soft Interlocks", UseVisualStyleBackColor = true };
            this.helpButton = new Button { Text = "User Manual", Location = new Point(89, 412), Size = new Size(190, 23) };

            Place(this.groupBox15, "Status", this.statusLed, this.statusLabel, this.faultInfoButton);
            Place(this.groupBox3, "Fault 1", this.fault1Led, this.fault1Label, this.fault1ClearButton);
            Place(this.groupBox5, "Fault 2", this.fault2Led, this.fault2Label, this.fault2ClearButton);
            Place(this.groupBox4, "Fault 3", this.fault3Led, this.fault3Label, this.fault3CodeLabel, this.fault3InfoButton);
            Place(this.groupBox6, "Fault 4", this.fault4Led, this.fault4Label, this.fault4CodeLabel, this.fault4InfoButton);
            Place(this.groupBox7, "Fault 5", this.fault5Led, this.fault5Label, this.fault5CodeLabel, this.fault5ClearButton, this.fault5InfoButton);
            Place(this.groupBox8, "Fault 6", this.fault6Led, this.fault6Label, this.fault6CodeLabel, this.fault6ClearButton, this.fault6InfoButton);
            Place(this.groupBox11, "Fault 7", this.fault7Led, this.fault7Label, this.fault7CodeLabel, this.fault7ClearButton, this.fault7InfoButton);
            Place(this.groupBox12, "Fault 8", this.fault8Led, this.fault8Label, this.fault8CodeLabel, this.fault8ClearButton, this.fault8InfoButton);
            Place(this.groupBox13, "Fault 9", this.fault9Led, this.fault9Label, this.fault9CodeLabel, this.fault9ClearButton, this.fault9InfoButton);
            Place(this.groupBox14, "Fault 10", this.fault10Led, this.fault10Label, this.fault10CodeLabel, this.fault10ClearButton, this.fault10InfoButton);
            Place(this.groupBox1, "Shutter", this.label1, this.ShutterModeComboBox);
            Place(this.groupBox2, "Interpolation", this.label2, this.VerticalInterpolateModeComboBox, this.label3,
                this.HorizontalInterpolateModeComboBox, this.label4);
            Place(this.groupBox18, "Temperatures", this.ambientTempText, this.sTemp1Text, this.sTemp2Text, this.sTemp3Text,
                Pair(this.label5, this.numericUpDown1), Pair(this.label6, this.numericUpDown2), this.numericUpDown3, this.checkBox1, this.applyButton);
            Place(this.factoryGroupBox, "Factory", this.label7, this.numericUpDown4, this.label8, this.numericUpDown5,
                this.label9, this.numericUpDown6, this.label10, this.numericUpDown7, this.label11, this.numericUpDown8,
                this.label12, this.numericUpDown9, this.label13, this.label14, this.label15, this.label16, this.label17,
                this.label18, this.label19, this.label20, this.numericUpDown10, this.label21, this.numericUpDown11,
                this.label22, this.numericUpDown12, this.label23, this.label24,
                this.serviceButton, this.debugButton, this.engineeringButton, this.adminButton);
            Place(this.tabPage1, null, this.groupBox15, this.groupBox3, this.groupBox5, this.groupBox4, this.groupBox6,
                this.groupBox7, this.groupBox8, this.groupBox11, this.groupBox12, this.groupBox13, this.groupBox14,
                this.groupBox1, this.groupBox2, this.groupBox18, this.factoryGroupBox);

            Place(this.groupBox17, "PosiLock", this.posiLockLed, this.posiLockLabel, this.posiLockStatusLabel,
                this.posiLockStartButton, this.posiLockStopButton, this.posiLockButton, this.calibrateButton,
                this.posiLockDitherMenu, this.fhgDitherMenu);
            Place(this.groupBox9, "Power", this.powerOnLed, this.powerOnLabel, this.powerOnButton, this.powerOffLed, this.powerOffLabel, this.powerOffButton, this.powerLabel1, this.powerLabel2, this.throttleLabel1, this.throttleLabel2, this.dk);
            Place(this.groupBox10, "Map Records", this.mapRecordsListView, this.previousRecordButton, this.gotoRecordButton, this.nextRecordButton);
            Place(this.groupBox16, "Optimization", "ATH optimize", this.athOptimizeButton, "Node track", this.nodeTrackButton, "Fiber track", this.fiberTrackButton,
                "Optimize", this.optimizeButton, "Front and rear", this.optimizeFrontAndRearButton, "LO track", this.loTrackButton, "PosiLock", this.posiLockProcedureButton,
                this.indicateLed, this.indicateButton);
            Place(this.groupBox19, "Tracking Settings", "Temperature interval", this.tempIntervalNumeric, "PosiLock delay", this.posiLockDelayNumeric,
                "Startup mode", this.startupModeComboBox, this.posiLockAutoStartCheckBox, this.aggressiveAtoLOCheckBox, "PosiLock reference power", this.posiLockRefPowerNumeric,
                "Node track reference power", this.nodeTrackRefPowerNumeric, "LO track reference power", this.loTrackRefPowerNumeric,
                "Autotrack reference power", this.autotrackRefPowerNumeric);
            Place(this.tabPage3, null, this.groupBox17, this.groupBox9, this.groupBox10, this.groupBox16, this.groupBox19,
                this.graph1Button, this.graph2Button, this.graph3Button, this.graph4Button, this.graph5Button,
                this.graph6Button, this.graph7Button, this.graph8Button, this.graph9Button, this.showSecondTab,
                this.spare1, this.spare2, this.spare3, this.powerCalibrationButton, this.changeSerialNumberMenu);

            Place(this.tabPage2, null, this.doorsStateLabel, this.doors0StateComboBox, this.doors1StateLabel,
                this.doors1StateComboBox, this.doors2StateLabel, this.doors2StateComboBox, this.doorsSpecialStateLabel,
                this.ventilationAreaStateLabel, this.ventilationVestibuleStateLabel,
                this.doorReceivedUnusualFailureLed, this.doorReceivedUnusualFailureLabel, this.doorReceivedUnusualFailureClear,
                this.doorOtherFailureLed, this.doorOtherFailureLabel, this.doorOtherFailureClear,
                "Door heat 0", this.doorHeat0Numeric, "Door heat 1", this.doorHeat1Numeric, "Door heat 2", this.doorHeat2Numeric,
                "Door heat duration", this.doorHeatDurationNumeric, "Top hatch heat 0", this.topHatchHeat0Numeric,
                "Top hatch heat 1", this.topHatchHeat1Numeric, "Top hatch heat 2", this.topHatchHeat2Numeric,
                "Bottom hatch heat 0", this.bottomHatchHeat0Numeric, "Bottom hatch heat 1", this.bottomHatchHeat1Numeric,
                "Bottom hatch heat 2", this.bottomHatchHeat2Numeric, "Final close softstop", this.softstopFinalCloseNumeric,
                this.doorInitialOpenCheckBox, this.heater0CheckBox, this.heaterTemperatureLabel,
                "Aux heat hold time", this.valveAuxHeatHoldTimeNumeric, "Aux heat temperature", this.valveAuxHeatTempNumeric,
                this.valveAuxHeatDurationLabel, this.valveAuxHeatStateLabel, this.valveAuxHeatList,
                this.diodeSummaryStateLed, this.diodeCountLabel,
                this.intakeValveStateLed, this.intakeTempLabel, this.intakeMethodLabel,
                this.exhaustValveStateLed, this.exhaustTempLabel, this.exhaustMethodLabel,
                this.coolingValveStateLed, this.coolingTempLabel, this.coolingMethodLabel, this.coolingInletTempLabel,
                this.coolingExhaustTempLabel, this.coolingCoolingTempLabel,
                this.coolingCoolantValveStateLed, this.coolantHeaderLabel, this.coolantTempLabel, this.coolantMethodLabel,
                this.coolantMethodTempLabel,
                this.refrigerationValveStateLed, this.refrigerationTempLabel, this.refrigerationMethodLabel,
                this.refrigerationMethodTempLabel,
                this.ambientTempValveStateLed, this.ambientTempLabel, this.ambientTempMethodLabel, this.ambientTempMethodTempLabel,
                this.cabinValveStateLed, this.cabinTempLabel, this.cabinMethodLabel, this.cabinMethodTempLabel,
                this.cargoValveStateLed, this.cargoTempLabel, this.cargoMethodLabel, this.cargoMethodTempLabel,
                this.auxHeatValveStateLed, this.auxHeatMethodLabel, this.auxHeatMethodTempLabel);
            Place(this.vitalSignsTabPage, null, this.vitalSignsListView, this.refreshButton, this.lastUpdateLabel);
            Place(this.attenuatorTabPage, null, this.wizardNowButton, this.slowWaveButton, this.scanButton,
                this.attenuatorPositionText, this.outputPowerText, this.attenuatorListView,
                this.autoInterpolateHLowerYCheckBox, this.autoInterpolateHLowerYNumeric, this.label25);
            Place(this.softInterlocksTabPage, null, this.softInterlocksListView, this.readInterlocksButton,
                this.writeInterlocksButton, this.label26, this.label27);
            // Below the SPA3 button as the font scaling left it.
            this.helpButton.Location = new Point(this.spa3Button.Left, this.spa3Button.Bottom + 6);
            this.aboutTabPage.Controls.Add(this.helpButton);
            this.tabControl.TabPages.AddRange(new TabPage[] { this.tabPage1, this.tabPage2, this.tabPage3, this.vitalSignsTabPage,
                this.attenuatorTabPage, this.softInterlocksTabPage });

            // Handlers of the other files, each on the control that its name or its code names.
            this.ResizeEnd += new EventHandler(this.ZenredorGuiForm_ResizeEnd);
            this.detailsListView.DoubleClick += new EventHandler(this.details_DoubleClick);
            this.powerOnButton.Click += new EventHandler(this.powerOnButton_Click);
            this.powerOffButton.Click += new EventHandler(this.powerOffButton_Click);
            this.graph1Button.Click += new EventHandler(this.graph1Button_Click);
            this.graph2Button.Click += new EventHandler(this.graph2Button_Click);
            this.graph3Button.Click += new EventHandler(this.graph3Button_Click);
            this.graph4Button.Click += new EventHandler(this.graph4Button_Click);
            this.graph5Button.Click += new EventHandler(this.graph5Button_Click);
            this.graph6Button.Click += new EventHandler(this.graph6Button_Click);
            this.graph7Button.Click += new EventHandler(this.graph7Button_Click);
            this.graph8Button.Click += new EventHandler(this.graph8Button_Click);
            this.graph9Button.Click += new EventHandler(this.graph9Button_Click);
            this.showSecondTab.Click += new EventHandler(this.showSecondTab_Click);
            this.spare1.Click += new EventHandler(this.spare1_Click);
            this.spare2.Click += new EventHandler(this.spare2_Click);
            this.spare3.Click += new EventHandler(this.spare3_Click);
            this.calibrateButton.Click += new EventHandler(this.calibrateButton_Click);
            this.previousRecordButton.Click += new EventHandler(this.leftButton_Click);
            this.nextRecordButton.Click += new EventHandler(this.rightButton_Click);
            this.gotoRecordButton.Click += new EventHandler(this.gotoButton_Click);
            this.athOptimizeButton.Click += new EventHandler(this.sparkOptimizeButton_Click);
            this.nodeTrackButton.Click += new EventHandler(this.ckEngineOptimizeButton_Click1);
            this.fiberTrackButton.Click += new EventHandler(this.startOptimizeButton_Click1);
            this.optimizeButton.Click += new EventHandler(this.profileOptimizeButton_Click1);
            this.optimizeFrontAndRearButton.Click += new EventHandler(this.OptimizeFrontAndRearButtonClicked);
            this.loTrackButton.Click += new EventHandler(this.LtButtonClicked);
            this.posiLockProcedureButton.Click += new EventHandler(this.PosiLockButtonClicked);
            this.indicateButton.Click += new EventHandler(this.IndicateButtonClicked);
            this.tempIntervalNumeric.ValueChanged += new EventHandler(this.TempIntervalSelectedIndexChange);
            this.posiLockDelayNumeric.ValueChanged += new EventHandler(this.posiLockDelaySelectedIndexChange);
            this.startupModeComboBox.SelectedIndexChanged += new EventHandler(this.startupModeSelectedIndexChange);
            this.posiLockAutoStartCheckBox.CheckedChanged += new EventHandler(this.posiLockAutoStartStateChanged);
            this.aggressiveAtoLOCheckBox.CheckedChanged += new EventHandler(this.aggressiveAtoLOstateChanged);
            this.posiLockRefPowerNumeric.ValueChanged += new EventHandler(this.mainCrystalPowerNumericUpDownValueChanged);
            this.posiLockRefPowerNumeric.MouseDown += new MouseEventHandler(this.mainCrystalPowerMousedown);
            this.posiLockRefPowerNumeric.MouseUp += new MouseEventHandler(this.mainCrystalPowerMouseupEvent);
            this.nodeTrackRefPowerNumeric.ValueChanged += new EventHandler(this.nodeTrackRefPowNumericUpDownValueChanged);
            this.nodeTrackRefPowerNumeric.MouseDown += new MouseEventHandler(this.nodeTrackMousedown);
            this.nodeTrackRefPowerNumeric.MouseUp += new MouseEventHandler(this.nodeTrackMouseupEvent);
            this.loTrackRefPowerNumeric.ValueChanged += new EventHandler(this.ltRefPowNumericUpDownValueChanged);
            this.loTrackRefPowerNumeric.MouseDown += new MouseEventHandler(this.ltRefPowMousedown);
            this.loTrackRefPowerNumeric.MouseUp += new MouseEventHandler(this.ltRefPowMouseupEvent);
            this.autotrackRefPowerNumeric.ValueChanged += new EventHandler(this.atoRefPowValueChange);
            this.autotrackRefPowerNumeric.MouseDown += new MouseEventHandler(this.atoMousedown);
            this.autotrackRefPowerNumeric.MouseUp += new MouseEventHandler(this.atoMouseupEvent);
            this.powerCalibrationButton.Click += new EventHandler(this.powerCalibrationButtonClick);
            this.helpButton.Click += new EventHandler(this.hyperlinkButton_Click);
            this.refreshButton.Click += new EventHandler(this.refreshButtonClicked);
            this.vitalSignsListView.MouseClick += new MouseEventHandler(this.vitalSignsListViewMouseClick);
            this.posiLockDitherMenu.Click += new EventHandler(this.posiLockDitherMenuClick);
            this.posiLockStartButton.Click += new EventHandler(this.ShowPosiLockForm);
            this.fhgDitherMenu.Click += new EventHandler(this.FhgDitherMenuClick);
            this.changeSerialNumberMenu.Click += new EventHandler(this.ChangeSerialNumberMenuClick);
            this.posiLockButton.Click += new EventHandler(this.posiLockButton_Click);
            this.ResumeLayout(false);
        }

        private static Led NewLed()
        {
            return new Led { Size = new Size(30, 30), State = Led.LedState.Off };
        }

        /// <summary>
        /// A state list whose items are the command states, so a state read from the device selects
        /// its name.
        /// </summary>
        private static ComboBox NewStateComboBox()
        {
            ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            comboBox.Items.AddRange(Enum.GetNames(typeof(DState)));
            return comboBox;
        }

        /// <summary>
        /// Puts the items in a flow on a group box (titled text) or, with no text, filling a tab page.
        /// A string item becomes a caption label kept with the control after it, as one unit of the flow.
        /// </summary>
        private static void Place(Control parent, string text, params object[] items)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            for (int i = 0; i < items.Length; i++)
                flow.Controls.Add(items[i] as Control ?? Pair(new Label { Text = (string)items[i], AutoSize = true }, (Control)items[++i]));
            if (text == null)
            {
                flow.Dock = DockStyle.Fill;
                flow.AutoScroll = true;
                flow.FlowDirection = FlowDirection.TopDown;
                flow.WrapContents = false;
            }
            else
            {
                parent.Text = text;
                parent.AutoSize = true;
                ((GroupBox)parent).AutoSizeMode = AutoSizeMode.GrowAndShrink;
                flow.Location = new Point(3, 16);
                flow.AutoSize = true;
                flow.MaximumSize = new Size(340, 0);
                // Mono sizes an AutoSize flow as one row: its height is that of the rows wrapped at 340.
                flow.MinimumSize = new Size(0, flow.GetPreferredSize(flow.MaximumSize).Height);
            }
            parent.Controls.Add(flow);
        }

        /// <summary>
        /// A caption and the control it names, side by side as one unit that a wrapping flow does not split.
        /// </summary>
        private static Control Pair(Label caption, Control control)
        {
            FlowLayoutPanel pair = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            pair.Controls.AddRange(new Control[] { caption, control });
            return pair;
        }

        #endregion

        #region Methods the other files call

        // The procedure code of ZenredorGuiForm.StatusAndButtons.cs and ZenredorGuiForm.Commands.cs drives one state
        // set: these are the Commands file's names for the StatusAndButtons file's start commands.
        private void StartOptimizeATHCommand()
        {
            SparkOptimize();
        }

        private void StartNodeTrackCommand()
        {
            FuelMapOptimize();
        }

        private void StartFiberTrackCommand()
        {
            StartMapOptimize();
        }

        private void fhgForm_Click(object sender, EventArgs e)
        {
            FhgDitherMenuClick(sender, e);
        }

        private void ShowPosiLockForm(object sender, EventArgs e)
        {
            posiLockDitherMenuClick(sender, e);
        }

        /// <summary>
        /// The tutorial offered on the first session of the day is the user manual.
        /// </summary>
        private void tutorialsMenuItem_Click(object sender, EventArgs e)
        {
            hyperlinkButton_Click(sender, e);
        }

        /// <summary>
        /// Opens the PosiLock servo optimisation script; the script form enables the button again
        /// when it closes.
        /// </summary>
        private void posiLockButton_Click(object sender, EventArgs e)
        {
            posiLockButton.Enabled = false;
            PosiLockForm form = new PosiLockForm(this);
            form.MdiParent = MdiParent;
            form.Show();
        }

        /// <summary>
        /// Runs after each pass of new data. The device has answered since any stop was sent, so a
        /// stopping procedure now counts as stopped and its button starts it again. The map records
        /// are loaded once the data flows.
        /// </summary>
        private void enableControls()
        {
            if (athOptimizeState == TrackState.Stopping) athOptimizeState = TrackState.Stopped;
            if (loTrackState == TrackState.Stopping) loTrackState = TrackState.Stopped;
            if (posiLockState == TrackState.Stopping) posiLockState = TrackState.Stopped;
            if (autoTrackState == TrackState.Stopping) autoTrackState = TrackState.Stopped;
            if (nodeTrackState == TrackState.Stopping) nodeTrackState = TrackState.Stopped;
            if (fiberTrackState == TrackState.Stopping) fiberTrackState = TrackState.Stopped;
            if (optimizeState == TrackState.Stopping) optimizeState = TrackState.Stopped;
            if (optimizeFrontAndRearState == TrackState.Stopping) optimizeFrontAndRearState = TrackState.Stopped;
            if (dataLogger.connectionMode != DataLogger.ConnectionModes.logFile)
                StartParamUpdateThread();
        }

        /// <summary>
        /// A command has ended: each door state list can be changed again while its doors are idle.
        /// </summary>
        private void updateGuiState()
        {
            doors0StateComboBox.Enabled = doors0State == DState.IDLE;
            doors1StateComboBox.Enabled = doors1State == DState.IDLE;
            doors2StateComboBox.Enabled = doors2State == DState.IDLE;
        }

        private void parseMotorSet(int setting)
        {
            motorCurrentLed.State = setting != 0 ? Led.LedState.On : Led.LedState.Off;
            motorCurrentText.Text = "Motor setting " + setting.ToString();
        }

        private void parseOut1(float value)
        {
            powerSupplyText1.Text = "Output 1: " + value.ToString("0.00");
        }

        private void parseOut2(float value)
        {
            powerSupplyText2.Text = "Output 2: " + value.ToString("0.00");
        }

        #endregion

        #region Handlers that InitializeTabControl() wires

        /// <summary>
        /// Reads the device's 0/1 setting of a group and shows it on the group's lamp, label and
        /// button; with toggle set, the opposite value is written first. The setting carries the
        /// group's name.
        /// </summary>
        private void ShowSwitch(string name, Led led, Label text, Button button, bool toggle)
        {
            int state;
            if (!dataLogger.iSerial.GetParam(name, out state))
                return;
            if (toggle && dataLogger.SetParam(name, state == 1 ? 0 : 1))
                state = state == 1 ? 0 : 1;
            if (led != null)
                led.State = state == 1 ? Led.LedState.On : Led.LedState.Off;
            text.Text = name + (state == 1 ? " on" : " off");
            if (button != null)
                button.Text = state == 1 ? "Turn Off" : "Turn On";
        }

        private void gateButton_Click(object sender, EventArgs e) { ShowSwitch("gate", gateLed, gateText, gateButton, true); }
        private void tecButton_Click(object sender, EventArgs e) { ShowSwitch("tec", tecLed, tecText1, tecButton, true); }
        private void ventButton_Click(object sender, EventArgs e) { ShowSwitch("vent", ventLed, ventText, ventButton, true); }
        private void powerSupplyRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("powerSupply", powerSupplyLed, powerSupplyText1, null, false); }
        private void goodiesRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("systemPower", goodiesLed, goodiesPowerText, goodiesPowerButton, false); }
        private void goodiesPowerButton_Click(object sender, EventArgs e) { ShowSwitch("systemPower", goodiesLed, goodiesPowerText, goodiesPowerButton, true); }
        private void interlockRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("interlock", interlockLed, interlockText1, interlockGroupButton, false); }
        private void interlockGroupButton_Click(object sender, EventArgs e) { ShowSwitch("interlock", interlockLed, interlockText1, interlockGroupButton, true); }
        private void lampRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("lamp", lampToggleLed, lampToggleText1, lampToggleButton, false); }
        private void lampToggleButton_Click(object sender, EventArgs e) { ShowSwitch("lamp", lampToggleLed, lampToggleText1, lampToggleButton, true); }
        private void spa3Button_Click(object sender, EventArgs e) { lampToggleButton_Click(sender, e); }
        private void degasRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("degas", degasLed, degasLabel1, degasToggleButton, false); }
        private void degasLed_Click(object sender, EventArgs e) { degasRefreshButton_Click(sender, e); }
        private void degasToggleButton_Click(object sender, EventArgs e) { ShowSwitch("degas", degasLed, degasLabel1, degasToggleButton, true); }
        private void broadbandRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("broadband", broadbandLed, broadbandText1, broadbandButton, false); }
        private void broadbandLed_Click(object sender, EventArgs e) { broadbandRefreshButton_Click(sender, e); }
        private void broadbandButton_Click(object sender, EventArgs e) { ShowSwitch("broadband", broadbandLed, broadbandText1, broadbandButton, true); }
        private void filterRefreshButton_Click(object sender, EventArgs e) { ShowSwitch("filter", filterLed, filterLabel, filterButton, false); }
        private void filterLabel_Click(object sender, EventArgs e) { filterRefreshButton_Click(sender, e); }
        private void filterButton_Click(object sender, EventArgs e) { ShowSwitch("filter", filterLed, filterLabel, filterButton, true); }
        private void externalPowerButton_Click(object sender, EventArgs e) { ShowSwitch("externalPower", null, externalStateLabel, externalPowerButton, true); }

        private void sensorStatusButton_Click(object sender, EventArgs e)
        {
            tabControl.SelectedTab = detailsTabPage;
        }

        private void motorSetButton_Click(object sender, EventArgs e)
        {
            if (dataLogger.SetParam("motor", 1))
                parseMotorSet(1);
        }

        private void motorResetButton_Click(object sender, EventArgs e)
        {
            if (dataLogger.SetParam("motor", 0))
                parseMotorSet(0);
        }

        private void motorCurrentLed_Click(object sender, EventArgs e)
        {
            int setting;
            if (dataLogger.iSerial.GetParam("motor", out setting))
                parseMotorSet(setting);
        }

        /// <summary>
        /// A numeric box's value is the device setting named after the box. While the mouse holds
        /// the box, changes wait for the release, as the tracking settings do.
        /// </summary>
        private void smartControlValue_ValueChanged(object sender, EventArgs e)
        {
            if (onNewDataRunning == 0 && !smartControlHeld)
                SendSetting((NumericUpDown)sender);
        }

        private void smartControlValue_MouseDown(object sender, MouseEventArgs e)
        {
            smartControlHeld = true;
        }

        private void smartControlValue_MouseUp(object sender, MouseEventArgs e)
        {
            smartControlHeld = false;
            SendSetting((NumericUpDown)sender);
        }

        private void SendSetting(NumericUpDown upDown)
        {
            dataLogger.SetParam(upDown.Name.Replace("Nud", ""), (float)upDown.Value);
        }

        private void externalPowerNud_ValueChanged(object sender, EventArgs e) { smartControlValue_ValueChanged(sender, e); }
        private void externalPowerNud_MouseDown(object sender, MouseEventArgs e) { smartControlValue_MouseDown(sender, e); }
        private void externalPowerNud_MouseUp(object sender, MouseEventArgs e) { smartControlValue_MouseUp(sender, e); }
        private void externalFrequencyNud_ValueChanged(object sender, EventArgs e) { smartControlValue_ValueChanged(sender, e); }
        private void externalFrequencyNud_MouseDown(object sender, MouseEventArgs e) { smartControlValue_MouseDown(sender, e); }
        private void externalFrequencyNud_MouseUp(object sender, MouseEventArgs e) { smartControlValue_MouseUp(sender, e); }
        private void ledDarkPerSlotNud_ValueChanged(object sender, EventArgs e) { smartControlValue_ValueChanged(sender, e); }
        private void ledDarkPerSlotNud_MouseDown(object sender, MouseEventArgs e) { smartControlValue_MouseDown(sender, e); }
        private void ledDarkPerSlotNud_MouseUp(object sender, MouseEventArgs e) { smartControlValue_MouseUp(sender, e); }

        /// <summary>
        /// A source list's selected index is the device setting named after the list.
        /// </summary>
        private void SelectSource(ComboBox comboBox)
        {
            if (onNewDataRunning == 0 && comboBox.SelectedIndex >= 0)
                dataLogger.SetParam(comboBox.Name.Replace("ComboBox", ""), comboBox.SelectedIndex);
        }

        private void msControlSelected_SelectedIndexChanged(object sender, EventArgs e) { SelectSource(lecDacComboBox); }
        private void powerSource_SelectedIndexChanged(object sender, EventArgs e) { SelectSource(laserComboBox); }
        private void powerRootPath_SelectedIndexChanged(object sender, EventArgs e) { SelectSource(powerRootComboBox); }

        private void ledDisableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (onNewDataRunning == 0)
                dataLogger.SetParam("ledDisable", ledDisableCheckBox.Checked ? 1 : 0);
        }

        /// <summary>
        /// While the defaults are chosen, the co-sampling dark count is not edited.
        /// </summary>
        private void ledTimingDefaultsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ledDarkPerSlotNud.Enabled = !ledTimingDefaultsCheckBox.Checked;
        }

        private void deselectCrystalButton_Click(object sender, EventArgs e)
        {
            crystalList.SelectedItems.Clear();
        }

        private void duplicateCrystalButton_Click(object sender, EventArgs e)
        {
            ListViewItem[] selected = new ListViewItem[crystalList.SelectedItems.Count];
            crystalList.SelectedItems.CopyTo(selected, 0);
            foreach (ListViewItem item in selected)
                crystalList.Items.Add((ListViewItem)item.Clone());
        }

        private void editCrystalButton_Click(object sender, EventArgs e)
        {
            SetupCrystalClick(sender, e);
        }

        private void eraseSelectedButton_Click(object sender, EventArgs e)
        {
            ListViewItem[] selected = new ListViewItem[messageList.SelectedItems.Count];
            messageList.SelectedItems.CopyTo(selected, 0);
            foreach (ListViewItem item in selected)
                messageList.Items.Remove(item);
            totalCountLabel.Text = messageList.Items.Count.ToString() + " messages";
        }

        private void clearListButton_Click(object sender, EventArgs e)
        {
            messageList.Items.Clear();
            totalCountLabel.Text = "0 messages";
        }

        private void messageList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = messageList.GetItemAt(e.X, e.Y);
            if (item != null && item.SubItems.Count > 1)
                MessageBox.Show(this, item.SubItems[1].Text, item.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the page that holds the factory settings.
        /// </summary>
        private void factoryButton_Click(object sender, EventArgs e)
        {
            tabControl.SelectedTab = tabPage1;
        }

        private void serialPortCloseButton_Click(object sender, EventArgs e)
        {
            if (dataLogger.iSerial != null && dataLogger.iSerial.connected)
                dataLogger.iSerial.Close();
        }

        private void clearSerialPortButton_Click(object sender, EventArgs e)
        {
            terminalTextBox.Clear();
        }

        private void serialPortWriteButton_Click(object sender, EventArgs e)
        {
            commandPromptButton_Click(sender, e);
        }

        private void graphButton_Click(object sender, EventArgs e)
        {
            CreateTimeGraphForm();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ZenredorGuiForm_Shown(sender, e);
        }

        private void ZenredorGuiForm_Resize(object sender, EventArgs e)
        {
            ZenredorGuiForm_ResizeEnd(sender, e);
        }

        #endregion
    }
}
