using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DraveLia;
using BaseGui;
using CommsLibrary;

namespace MonacoGui
{
	/// <summary>
	/// The declarations and designer code that the other MonacoBaseGuiForm files use: every control
	/// is created and laid out plainly (tabs and group boxes as the code names them), and each
	/// handler of the form's files is wired to the control its name gives.
	/// </summary>
	public partial class MonacoBaseGuiForm : BaseGuiForm
	{
		#region Controls and fields

		private delegate void ListViewEvent(int spot, double value, int startCount, int status);
		private delegate void RefreshStepDelegate(int step);
		private System.Windows.Forms.Label apdA1StatusLabel;
		private DraveLia.Led apdA1Led;
		private System.Windows.Forms.Label apdB1StatusLabel;
		private DraveLia.Led apdB1Led;
		private System.Windows.Forms.CheckBox acToggleCheckbox;
		private bool alwaysWriteBurstMode;
		private int amplifierPower;
		private System.Windows.Forms.GroupBox analogRegistersGroupBox;
		private System.Windows.Forms.Button applySparechannelButton;
		private System.Windows.Forms.Label axialPowerMeterLabel;
		private bool baseplatecControlLoad;
		private System.Windows.Forms.Label baseplateSetPointActualText;
		private System.Windows.Forms.Label baseplateSetPointActualText2;
		private DraveLia.Led baseplateSetPointLed;
		private DraveLia.Led baseplateSetPointLed2;
		private System.Windows.Forms.Label baseplateSetPointText;
		private System.Windows.Forms.Label baseplateSetPointText2;
		private System.Windows.Forms.Button baseplateTec1ReproductionButton;
		private float baseplateTemp1;
		private float baseplateTemp2;
		private float baseplateTempSetting;
		private BaseGui.GuiUpDownControl baseplateTempSetUpDown;
		private System.Windows.Forms.Label bodyExtSetPointActualText;
		private System.Windows.Forms.Button bodyExtSetPointGraphButton;
		private DraveLia.Led bodyExtSetPointLed;
		private System.Windows.Forms.Label bodyExtSetPointText;
		private System.Windows.Forms.Label bodyIntSetPointActualText;
		private System.Windows.Forms.Button bodyIntSetPointGraphButton;
		private DraveLia.Led bodyIntSetPointLed;
		private System.Windows.Forms.Label bodyIntSetPointText;
		private System.Windows.Forms.Label border2Label;
		private System.Windows.Forms.Label borderLabel;
		private float btExtTemp;
		private float btExtTempMax;
		private System.Windows.Forms.Label btExtTempMaxText;
		private float btExtTempMin;
		private System.Windows.Forms.Label btExtTempMinText;
		private float btIntTemp;
		private float btIntTempMax;
		private System.Windows.Forms.Label btIntTempMaxText;
		private float btIntTempMin;
		private System.Windows.Forms.Label btIntTempMinText;
		private System.Windows.Forms.Button btnFaultsDet;
		private int burstEnvelopeSetting;
		private System.Windows.Forms.ComboBox burstLengthComboBox;
		private int burstLengthWriteCount;
		private System.Windows.Forms.CheckBox burstModeCheckBox;
		private int burstModeSetting;
		private System.Windows.Forms.Label carrierSuppressionLabel;
		private float chillerBaseplateTemp;
		private System.Windows.Forms.Label chillerBaseplateTempText;
		private float chillerCoolantTemp;
		private System.Windows.Forms.Label chillerSetPointActualText;
		private System.Windows.Forms.Label chillerSetPointHelpLabel;
		private System.Windows.Forms.Label chillerSetPointText;
		private int chillerState;
		private System.Windows.Forms.Label chillerStateText;
		private double chillerTemperature;
		private System.Windows.Forms.GroupBox chillerTempGroupBox;
		private DraveLia.Led chillerTempLed;
		private DraveLia.Led chillerTempStatusLed;
		private System.Windows.Forms.Label chillerTempText;
		private System.Windows.Forms.CheckBox chkboxDiode3Servo;
		private System.Windows.Forms.CheckBox chkboxPeltierActive;
		private BaseGui.GuiUpDownControl coldPlateSetPointUpDown;
		private BaseGui.GuiUpDownControl coldPlateTempFaultSetUpDown;
		private BaseGui.GuiUpDownControl coldPlateTempWarnSetUpDown;
		private bool connectionEventOccurred;
		private System.Windows.Forms.Label controlStateText;
		private BaseGui.GuiUpDownControl crystalMapToolButton;
		private System.Windows.Forms.Label crystalMapToolText;
		private System.Windows.Forms.TextBox crystalRingThermocoupleTextBox;
		private object currentSeedConfiguration;
		private bool customerDescriptionsSet;
		private System.Windows.Forms.TextBox dataLogTextBox;
		private System.Windows.Forms.Button dataLogToolButton;
		private int decimalPlaceAdjustment;
		private bool defaultsLoaded;
		private float diode1Current;
		private float diode1CurrentDrive;
		private System.Windows.Forms.Label diode1CurrentLimitText;
		private float diode1CurrentSetting;
		private System.Windows.Forms.Label diode1CurrentText1;
		private BaseGui.GuiUpDownControl diode1KdUpDown;
		private BaseGui.GuiUpDownControl diode1KiUpDown;
		private BaseGui.GuiUpDownControl diode1KpUpDown;
		private DraveLia.Led diode1Led;
		private float diode1RatedCurrent;
		private BaseGui.GuiUpDownControl diode1RatedCurrentSetUpDown;
		private System.Windows.Forms.CheckBox diode1TCheckBox;
		private System.Windows.Forms.Button diode1TecGraphButton;
		private DraveLia.Led diode1TempLed;
		private System.Windows.Forms.Label diode1TempSetPointText;
		private float diode2Current;
		private float diode2CurrentDrive;
		private System.Windows.Forms.Label diode2CurrentLimitText;
		private float diode2CurrentSetting;
		private System.Windows.Forms.Label diode2CurrentText1;
		private DraveLia.Led diode2Led;
		private float diode2RatedCurrent;
		private BaseGui.GuiUpDownControl diode2RatedCurrentSetUpDown;
		private System.Windows.Forms.Button diode2TecGraphButton;
		private DraveLia.Led diode2TempLed;
		private System.Windows.Forms.Label diode2TempSetPointText;
		private int diode3Amplitude;
		private float diode3ServoSetting;
		private BaseGui.GuiUpDownControl diode3ServoSetUpDown;
		private float diodeLinearOptPower;
		private System.Windows.Forms.TabPage diodesAndSensingTabPage;
		private System.Windows.Forms.Label diodeSeedCurrentLimitText;
		private System.Windows.Forms.Button diodeSeedTecGraphButton;
		private DraveLia.Led diodeSeedTempLed;
		private System.Windows.Forms.Label diodeSeedTempSetPointText;
		private System.Windows.Forms.CheckBox dividedModeCheckBox;
		private System.Windows.Forms.Label dLabel;
		private System.Windows.Forms.Button emissionButton;
		private int externalPower;
		private System.Windows.Forms.Label externalPowerMaxText;
		private System.Windows.Forms.Label externalPowerMinText;
		private BaseGui.GuiUpDownControl externalPowerUpDown;
		private int factoryOnlyDisplay;
		private int factoryStatus;
		private int fansSwitchedOff;
		private System.Windows.Forms.Label fansSwitchedOffText;
		private string faultCodeHex;
		private Dictionary<int, bool> faultDescriptionRefresh = new Dictionary<int, bool>();
		private Dictionary<int, string> faultDescriptions = new Dictionary<int, string>();
		private System.Windows.Forms.Panel faultListPanel;
		private bool faultListPreviouslyCopied;
		private System.Windows.Forms.ListView faultListView;
		private System.Windows.Forms.Button faultLogToolButton;
		private bool faultsLedPreviouslyOn;
		private DraveLia.Led faultTimedOutLed;
		private bool faultTimedOutLedPreviouslyOn;
		private System.Windows.Forms.Label feedForwardLabel;
		private int fhgPower;
		private System.Windows.Forms.GroupBox fmdfGroupBox;
		private System.Windows.Forms.RadioButton fmdfMaximumInjectionRadioButton;
		private System.Windows.Forms.RadioButton fmdfMaximumSeedCircStepRadioButton;
		private System.Windows.Forms.RadioButton fmdfMinimumInjectionRadioButton;
		private BaseGui.GuiUpDownControl foldingMirrorDitherAmpUpDown;
		private BaseGui.GuiUpDownControl foldingMirrorDitherBiasUpDown;
		private BaseGui.GuiUpDownControl foldingMirrorDitherFreqUpDown;
		private bool forceDisconnect;
		private bool forceReconnect;
		private bool forceRestart;
		private System.Windows.Forms.Label gainLabel;
		private float gainParameter1;
		private float gainParameter2;
		private float gainParameter3;
		private float gainParameter4;
		private float gainParameter5;
		private bool gainParameter5Received;
		private float gainParameter6;
		private System.Windows.Forms.ComboBox gateModeComboBox;
		private System.Windows.Forms.Button graphToolButton;
		private System.Windows.Forms.CheckBox gravityCheckBox;
		private System.Windows.Forms.CheckBox gravityCwCheckBox;
		private DraveLia.Led gravityLed;
		private bool guiNeedsRefresh;
		private decimal harmonicPowerMinimum;
		private float harmonicPowerSetting;
		private bool hasDoubleFid;
		private bool hasSecondSeedModulator;
		private System.Windows.Forms.Button heater1ReproductionButton;
		private BaseGui.GuiUpDownControl heatingStageTemperatureUpDown;
		private bool hideLogData;
		private int hideTargetPulseWidth;
		private System.Windows.Forms.Button highVoltOffButton;
		private System.Windows.Forms.Button highVoltOnButton;
		private float humidDifLevel;
		private float humidity;
		private float humidityDif;
		private System.Windows.Forms.Button humidityDifGraphButton;
		private DraveLia.Led humidityDifLed;
		private System.Windows.Forms.GroupBox humidityGroupBox;
		private System.Windows.Forms.Label humidityHardDifText;
		private DraveLia.Led humidityLed;
		private System.Windows.Forms.Button humidityLimitGraphButton;
		private System.Windows.Forms.GroupBox humidityLimitGroupBox;
		private DraveLia.Led humidityLimitLed;
		private System.Windows.Forms.Label humidityLimitText;
		private BaseGui.GuiUpDownControl humidityLimitUpDown;
		private System.Windows.Forms.Label humiditySensorLabel;
		private BaseGui.GuiUpDownControl humiditySensorUpDown;
		private BaseGui.GuiUpDownControl humiditySetpointUpDown;
		private BaseGui.GuiUpDownControl humidityTempUpDown;
		private System.Windows.Forms.Label humidityText;
		private float humidShutdownLevel;
		private System.Windows.Forms.Button hundredKhzButton;
		private System.Windows.Forms.Label iLabel;
		private bool initialised;
		private BaseGui.GuiUpDownControl injectSeedTemperatureUpDown;
		private BaseGui.GuiUpDownControl injSeedHCurrentUpDown;
		private bool isPulseWidthFeedBackAvailable;
		private System.Windows.Forms.GroupBox isuhGroupBox;
		private System.Windows.Forms.CheckBox itlaOptionCheckbox;
		private System.Windows.Forms.Label lampTriggerSourceText;
		private int laserPowerSetpoint;
		private System.Windows.Forms.Label laserStateDurationText;
		private System.Windows.Forms.Button laserStateGraphButton;
		private DraveLia.Led laserStateLed;
		private System.Windows.Forms.Label laserStateText;
		private System.Windows.Forms.TextBox laserStateTextBox;
		private System.Windows.Forms.Label laserStatusText;
		private BaseGui.GuiUpDownControl laserStructuredUpDown;
		private System.Windows.Forms.Label laserSubStateText;
		private float laserTempMax;
		private System.Windows.Forms.Label laserTempMaxText;
		private float laserTempMin;
		private System.Windows.Forms.Label laserTempMinText;
		private double lastSetpoint_amplifier;
		private double lastSetpoint_output;
		private double lastSetpoint_output_progThz;
		private double lastSetpoint_output_progUv;
		private double lastSetpoint_seeder;
		private double lastValidOutputRepRate;
		private double lastValidRepRate;
		private System.Windows.Forms.Label lblFanSpeedWarning;
		private System.Windows.Forms.Label lblSeedCurrent;
		private DraveLia.Led ledBtExtTemp;
		private DraveLia.Led ledBtIntTemp;
		private DraveLia.Led ledInterlock2;
		private DraveLia.Led ledInterlock3;
		private DraveLia.Led ledInterlockLatch2;
		private DraveLia.Led ledInterlockLatch3;
		private double linearOpt2Power;
		private System.Windows.Forms.ListView listenersListView;
		private bool listenerUpdatePending;
		private System.Windows.Forms.GroupBox liveTrackingGroupBox;
		public System.Drawing.Image lockedImage = new Bitmap(16, 16);
		private BaseGui.GuiUpDownControl lockingCircuitFiltersUpDown;
		private int logDataMaxMinRatio;
		private bool lowPower;
		private System.Windows.Forms.CheckBox lowPowerCheckBox;
		private System.Windows.Forms.Label lowPowerLabel;
		private bool masterCommunication;
		private bool masterForm;
		private float maxHarmPower;
		private int maxPulseWidth;
		private int maxSeedPulseWidth;
		private int measuredPulseWidth;
		private int minPulseWidth;
		private int minSeedPulseWidth;
		private decimal minTargetPulseWidth;
		private bool modelDetected;
		private BaseGui.GuiUpDownControl ncUpDown;
		private DataLogger.AccessLevelChangeDelegate newAccessLevelDelegate;
		private DataLogger.ConnectionDelegate newConnectionDelegate;
		private bool nu;
		private BaseGui.GuiUpDownControl numAbsoluteChangeinLowOutputTreshholdForReLocking;
		private BaseGui.GuiUpDownControl numFanHighWarningLevel;
		private BaseGui.GuiUpDownControl numFanLowWarningLevel;
		private BaseGui.GuiUpDownControl numHighOutputPhotodiodeTreshHold;
		private BaseGui.GuiUpDownControl numLowOutputPhotodiodeTreshHoldForInitialLocked;
		private BaseGui.GuiUpDownControl numLowOutputPhotodiodeTrushHoldForStartLocking;
		private BaseGui.GuiUpDownControl numMinimumAttenuatorSetting;
		private BaseGui.GuiUpDownControl numNumberOfRetriesForLockingBeforeMaxPowerAtFullOffset;
		private BaseGui.GuiUpDownControl numSeedChainInitialLockedAttenuatorSetting;
		private BaseGui.GuiUpDownControl numSeedChainManualLevel;
		private BaseGui.GuiUpDownControl nupBrstLenEnvPct;
		private BaseGui.GuiUpDownControl nupBurstLength;
		private BaseGui.GuiUpDownControl nupHarmonicPower;
		private bool nz;
		private bool amplifierRepRateUndefined;
		private int amplifierUpdateBlockCount;
		private bool amplifierRepRateInserted;
		private bool of;
		private bool lastMaxYValueSaved;
		private int currentStepNumber;
		private bool ok;
		private bool ol;
		private System.Windows.Forms.GroupBox olpStateGroupBox;
		private System.Windows.Forms.Label openLoopIGainLabel;
		private BaseGui.GuiUpDownControl opticalInputDelayUpDown;
		private BaseGui.GuiUpDownControl opticalInputGainUpDown;
		private BaseGui.GuiUpDownControl opticalInputHighLimitUpDown;
		private BaseGui.GuiUpDownControl opticalInputLowLimitUpDown;
		private BaseGui.GuiUpDownControl opticalInputOffsetUpDown;
		private System.Windows.Forms.TabPage opticalInputTabPage;
		private BaseGui.GuiUpDownControl opticalInputWarningHighUpDown;
		private BaseGui.GuiUpDownControl opticalInputWarningLowUpDown;
		private int outputPower;
		private bool outputPowerScaleKnown;
		private System.Windows.Forms.Label overvoltageLabel;
		private bool parametersChanged;
		private BaseGui.GuiUpDownControl pcUpDown;
		private float photodiode1Voltage;
		private bool photoDiodeAverageFixed;
		private float photodiodeSVoltage;
		private double photoDiodeVoltage;
		private double photoDiodeVoltage0;
		private double photoDiodeVoltage1;
		private double photoDiodeVoltage2;
		private double photoDiodeVoltage3;
		private System.Windows.Forms.Label pLabel;
		private BaseGui.GuiUpDownControl pmUpDown;
		private System.Windows.Forms.Panel pnlSlaveLinearOptCtrl;
		private bool populateSeedControl;
		private System.Windows.Forms.CheckBox pulseEqModeCheckBox;
		private System.Windows.Forms.Label pulseLabel;
		private System.Windows.Forms.Label pulseModeLabel;
		private int pulseWidth;
		private DraveLia.Led pulseWidthLed;
		private System.Windows.Forms.NumericUpDown pulseWidthNumeric;
		private DraveLia.Led pulsingLed;
		private System.Windows.Forms.Label pulsingText;
		private System.Windows.Forms.CheckBox pumpOnPulseOnCheckBox;
		private int pumpSourceSetting;
		private DraveLia.Led pwrUpHumidityLed;
		private System.Windows.Forms.Label pwrUpHumidityText;
		private System.Windows.Forms.Label qswitchDelayText;
		private int apdA1CrossingAttemptState;
		private int powerSupplyOutputState;
		private bool qz;
		private int apdB1CrossingAttemptState;
		private int apdB1MaximumState;
		private bool readFirstData = true;
		private bool readingSpots;
		private bool readingStates;
		private bool repRateDisplayComboBoxPopulated;
		private int repRateDividerDefault;
		private int repRateDividerInc;
		private int repRateDividerMax;
		private System.Windows.Forms.Label repRateSeedUnitLabel;
		private int repRateSelect;
		private System.Windows.Forms.Button requestStopButton;
		private BaseGui.GuiUpDownControl resetHourUpDown;
		private bool restartRequested;
		private System.Windows.Forms.TextBox rinDataLogTextBox;
		private int fiveVolt1ACrossingAttemptState;
		private int apdA1MaximumState;
		private int reg0State;
		private int reg00State;
		private int reg10State;
		private int reg20State;
		private DraveLia.Led safetyEnableLed1;
		private DraveLia.Led safetyEnableLed2;
		private DraveLia.Led safetyLatchLed1;
		private DraveLia.Led safetyLatchLed2;
		private DraveLia.Led safetySignalLed1;
		private DraveLia.Led safetySignalLed2;
		private int reg30State;
		private BaseGui.GuiUpDownControl seedCrystalCurrentSetUpDown;
		private BaseGui.GuiUpDownControl seedCrystalTemperatureMaximumAlarmLimitUpDown;
		private BaseGui.GuiUpDownControl seedCrystalTemperatureMinimumAlarmLimitUpDown;
		private BaseGui.GuiUpDownControl seedCrystalTemperatureUpDown;
		private float seedCurrent;
		private float seedCurrentDrive;
		private System.Windows.Forms.Button seedCurrentGraphButton;
		private float seedCurrentSetting;
		private BaseGui.GuiUpDownControl seedCurrentSetUpDown;
		private BaseGui.GuiUpDownControl seedDiodeCurrentSetUpDown;
		private BaseGui.GuiUpDownControl seedDiodeRatedCurrentSetUpDown;
		private System.Windows.Forms.CheckBox seedDiodeTemperatureAlarmLimitCheckbox;
		private BaseGui.GuiUpDownControl seedDiodeTemperatureMaximumAlarmLimitUpDown;
		private BaseGui.GuiUpDownControl seedDiodeTemperatureMinimumAlarmLimitUpDown;
		private BaseGui.GuiUpDownControl seedDiodeTemperatureUpDown;
		private int seederMultiplier;
		private int seederPower;
		private int seederRepRateKhz;
		private System.Windows.Forms.GroupBox seedInjectedGroupBox;
		private DraveLia.Led seedLed;
		private BaseGui.GuiUpDownControl seedPowerMaximumAlarmLimitUpDown;
		private BaseGui.GuiUpDownControl seedPowerMinimumAlarmLimitUpDown;
		private int seedPulseWidth;
		private DraveLia.Led seedPulseWidthLed;
		private System.Windows.Forms.NumericUpDown seedPulseWidthNumeric;
		private float seedRatedCurrent;
		private BaseGui.GuiUpDownControl seedRatedCurrentSetUpDown;
		private System.Windows.Forms.CheckBox seedServoCheckBox;
		private float seedServoSetting;
		private BaseGui.GuiUpDownControl seedServoSetUpDown;
		private System.Windows.Forms.Button seedTec1ReproductionButton;
		private float seedTempMax;
		private System.Windows.Forms.Label seedTempMaxText;
		private float seedTempMin;
		private System.Windows.Forms.Label seedTempMinText;
		private bool seedTrackingCheckbox;
		private BaseGui.GuiUpDownControl seHarmPower;
		private BaseGui.GuiUpDownControl seInitialAttenuatorSettingValue;
		private int selectedListenerRow;
		private System.Windows.Forms.Button setTargetStateButton;
		private bool acceptedMaintMode;
		private int shgPower;
		private bool shgTemperatureSensorPresent;
		private DraveLia.Led shgTempLed;
		private System.Windows.Forms.Button shgTempServoOn;
		private System.Windows.Forms.Label shgTempSetPointText;
		private bool shgThermocouplePresent;
		private bool shouldPopulateLookupVersionValue;
		private ToolStripMenuItem showAnalogRegistersToolStripMenuItem;
		private bool showPhotoDiode;
		private string[] showRepRatePeriodDecimals = { "0.000", "0.00", "0.0", "0" };
		private System.Windows.Forms.GroupBox sichcGroupBox;
		private float slaveLinearOptPower;
		private int sm;
		private bool sn;
		private int setGrid;
		private bool spectraFind;
		private System.Windows.Forms.ListView spotsListView;
		private bool spotsRead;
		private bool spotsThreadRunning;
		private int sq;
		private int sr;
		private int setAmplifierPulsePicker;
		private string setGratingDescription;
		private bool stateNamesRead;
		private bool stateNamesThreadRunning;
		private System.Windows.Forms.ListBox statusListBox;
		private System.Windows.Forms.TabPage statusTabPage;
		private System.Windows.Forms.Button sTempServoOff;
		private System.Windows.Forms.Button sTempServoOn;
		private System.Windows.Forms.GroupBox stInjSeedGroupBox;
		private System.Windows.Forms.GroupBox stMainHGroupBox;
		private System.Windows.Forms.Button stopButton;
		private bool stoppingOutput;
		private int str1Count;
		private System.Windows.Forms.Label str1CountText;
		private System.Windows.Forms.Button str1GraphButton;
		private bool str1Present;
		private float str1SetPoint;
		private BaseGui.GuiUpDownControl str1SetPointUpDown;
		private int str1State;
		private DraveLia.Led str1StateLed;
		private System.Windows.Forms.Label str1StateText;
		private float str1Temp;
		private System.Windows.Forms.Label str1TempText;
		private int str2Count;
		private System.Windows.Forms.Label str2CountText;
		private System.Windows.Forms.Button str2GraphButton;
		private bool str2Present;
		private float str2SetPoint;
		private BaseGui.GuiUpDownControl str2SetPointUpDown;
		private int str2State;
		private DraveLia.Led str2StateLed;
		private System.Windows.Forms.Label str2StateText;
		private float str2Temp;
		private DraveLia.Led str2TempLed;
		private System.Windows.Forms.Label str2TempSetPointText;
		private string STR_Amp = " A";
		private string STR_C = " C";
		private string STR_FormatDecimal = "0.0";
		private string STR_FormatDecimal2 = "0.00";
		private string STR_FormatDecimal4 = "0.0000";
		private string STR_FormatDecimal5 = "0.00000";
		private string STR_FormatDecimal6 = "0.000000";
		private string STR_NoFaults = "No Faults";
		private string STR_NoStatus = "No Status";
		private string STR_Volt = " V";
		private BaseGui.GuiUpDownControl strDiodeCurrentSetUpDown;
		private DraveLia.Led strTempLed;
		private System.Windows.Forms.Label strTempSetPointText;
		private BaseGui.GuiUpDownControl structuredLaserTecUpDown1;
		private BaseGui.GuiUpDownControl structuredLaserTecUpDown2;
		private System.Windows.Forms.GroupBox stSeedFIDGroupBox;
		private int setGratingPulsePicker;
		private System.Windows.Forms.TabPage supervisoryTabPage;
		private int lastRow;
		private int lastGrid;
		private string lastGratingDescription;
		private int lastGratingPulsePicker;
		private System.Windows.Forms.Label tabLogoURLLabel;
		private System.Windows.Forms.Label targetPulseWidthLabel;
		private int targetPulseWidthMode;
		private System.Windows.Forms.NumericUpDown targetPulseWidthNumeric;
		private System.Windows.Forms.Label targetPulseWidthUnitsLabel;
		private DraveLia.Led targetStateLed;
		private float lastPower;
		private decimal lastMaxYValue;
		private List<int> amplifierRepRateTypes = new List<int>();
		private Dictionary<int, int> dividerByOutputIndex = new Dictionary<int, int>();
		private int tec1Count;
		private System.Windows.Forms.Label tec1CountText;
		private System.Windows.Forms.Button tec1GraphButton;
		private int tec1Mode;
		private System.Windows.Forms.Label tec1ModeText;
		private float tec1SetPoint;
		private BaseGui.GuiUpDownControl tec1SetPointUpDown;
		private int tec1State;
		private DraveLia.Led tec1StateLed;
		private System.Windows.Forms.Label tec1StateText;
		private float tec1Temp;
		private System.Windows.Forms.Label tec1TempText;
		private int tec2Count;
		private System.Windows.Forms.Label tec2CountText;
		private System.Windows.Forms.Button tec2GraphButton;
		private int tec2Mode;
		private System.Windows.Forms.Label tec2ModeText;
		private float tec2SetPoint;
		private BaseGui.GuiUpDownControl tec2SetPointUpDown;
		private int tec2State;
		private DraveLia.Led tec2StateLed;
		private System.Windows.Forms.Label tec2StateText;
		private float tec2Temp;
		private System.Windows.Forms.Label tec2TempText;
		private int tec3Count;
		private System.Windows.Forms.Label tec3CountText;
		private System.Windows.Forms.Button tec3GraphButton;
		private int tec3Mode;
		private System.Windows.Forms.Label tec3ModeText;
		private float tec3SetPoint;
		private BaseGui.GuiUpDownControl tec3SetPointUpDown;
		private int tec3State;
		private DraveLia.Led tec3StateLed;
		private System.Windows.Forms.Label tec3StateText;
		private float tec3Temp;
		private System.Windows.Forms.Label tec3TempText;
		private int tec4Count;
		private System.Windows.Forms.Label tec4CountText;
		private System.Windows.Forms.Button tec4GraphButton;
		private float tec4SetPoint;
		private BaseGui.GuiUpDownControl tec4SetPointUpDown;
		private int tec4State;
		private DraveLia.Led tec4StateLed;
		private System.Windows.Forms.Label tec4StateText;
		private float tec4Temp;
		private System.Windows.Forms.Label tec4TempText;
		private int tec5Count;
		private System.Windows.Forms.Label tec5CountText;
		private System.Windows.Forms.Button tec5GraphButton;
		private float tec5SetPoint;
		private BaseGui.GuiUpDownControl tec5SetPointUpDown;
		private int tec5State;
		private DraveLia.Led tec5StateLed;
		private System.Windows.Forms.Label tec5StateText;
		private float tec5Temp;
		private System.Windows.Forms.Label tec5TempText;
		private int tec6Count;
		private System.Windows.Forms.Label tec6CountText;
		private System.Windows.Forms.Button tec6GraphButton;
		private float tec6SetPoint;
		private BaseGui.GuiUpDownControl tec6SetPointUpDown;
		private int tec6State;
		private DraveLia.Led tec6StateLed;
		private System.Windows.Forms.Label tec6StateText;
		private float tec6Temp;
		private System.Windows.Forms.Label tec6TempText;
		private BaseGui.GuiUpDownControl temperatureLTUpDown;
		private System.Windows.Forms.TabPage temperatureSensorTabPage;
		private System.Windows.Forms.TabPage testSetupTabPage;
		private Dictionary<int, int> outputIndexByDivider = new Dictionary<int, int>();
		private bool internalClockListed;
		private System.Windows.Forms.CheckBox thermalSimulatorEnableCheckbox;
		private System.Windows.Forms.Button thg1TempGraphButton;
		private DraveLia.Led thg1TempLed;
		private System.Windows.Forms.Label thg1TempPowerText;
		private System.Windows.Forms.Label thg1TempSetPointText;
		private System.Windows.Forms.Label thg1TempText;
		private System.Windows.Forms.Button thg2TempGraphButton;
		private DraveLia.Led thg2TempLed;
		private System.Windows.Forms.Label thg2TempPowerText;
		private System.Windows.Forms.Label thg2TempSetPointText;
		private System.Windows.Forms.Label thg2TempText;
		private int thgPower;
		private System.Windows.Forms.Label threshold2Label;
		private System.Windows.Forms.Label thresholdLabel;
		private System.Windows.Forms.Label tk;
		private System.Windows.Forms.Panel toolsPanel;
		private bool triedParams;
		private System.Windows.Forms.ComboBox triggerModeComboBox;
		private System.Windows.Forms.Label triggerModeLabel;
		private char[] trimCharacters = { ' ', '\t', '\r', '\n', '"' };
		private BaseGui.GuiUpDownControl trkbarChillerTemp;
		private System.Windows.Forms.Button twentyKhzButton;
		private System.Windows.Forms.Button uc;
		private DraveLia.Led manualPulsingLed;
		private System.Windows.Forms.Label manualPulsingLabel;
		public System.Drawing.Image unlockedImage = new Bitmap(16, 16);
		private int updateCounter;
		private bool updateMonTemperature;
		private BaseGui.GuiUpDownControl upDownShgPidP;
		private BaseGui.GuiUpDownControl upDownShgTemp;
		private BaseGui.GuiUpDownControl upDownSHGTemp;
		private BaseGui.GuiUpDownControl upDownShgTempI;
		private BaseGui.GuiUpDownControl upDownSTemp;
		private BaseGui.GuiUpDownControl upDownStr1PidP;
		private BaseGui.GuiUpDownControl upDownStr1Temp;
		private BaseGui.GuiUpDownControl upDownStr2PidP;
		private BaseGui.GuiUpDownControl upDownStrTempI;
		private BaseGui.GuiUpDownControl upDownThg1PidP;
		private BaseGui.GuiUpDownControl upDownThg1Temp;
		private BaseGui.GuiUpDownControl upDownTHG1Temp;
		private BaseGui.GuiUpDownControl upDownThg1TempI;
		private BaseGui.GuiUpDownControl upDownThg2PidP;
		private BaseGui.GuiUpDownControl upDownThg2Temp;
		private BaseGui.GuiUpDownControl upDownThg2TempI;
		private bool useAlternativeSeedRepRateRegister;
		private bool visionProduct;
		private DraveLia.Led warningsLed;
		private bool warningsLedPreviouslyOn;
		private System.Windows.Forms.Label powerSupplyStateLabel;
		private DraveLia.Led powerSupplyStateLed;
		private System.Windows.Forms.Label xDLabel;
		private System.Windows.Forms.Label xILabel;
		private System.Windows.Forms.Button xl;
		private System.Windows.Forms.Label heartbeatLabel;
		private System.Windows.Forms.Label xPLabel;
		private BaseGui.GuiUpDownControl maxYValueUpDown;
		private System.Windows.Forms.ListView calibrationStepsListView;
		private System.Windows.Forms.Button nextStepButton;
		private System.Windows.Forms.Button yi;
		private System.Windows.Forms.Button previousStepButton;
		private System.Windows.Forms.TabPage advancedTab;
		private System.Windows.Forms.Button animeventsButton;
		private System.Windows.Forms.Button apdA1Button;
		private System.Windows.Forms.Button apdB1Button;
		private System.Windows.Forms.Button baseplateGraphButton;
		private System.Windows.Forms.Button boardTempButton;
		private System.Windows.Forms.Button bp1Temp;
		private System.Windows.Forms.Button buttonAcceptEnergyCalibration;
		private System.Windows.Forms.Button buttonEnergyCalibration;
		private System.Windows.Forms.Button buttonPulseWidthCalibration;
		private System.Windows.Forms.Button buttonSwitchModeToEB;
		private System.Windows.Forms.Button buttonSwitchModeToFE;
		private System.Windows.Forms.Button buttonSwitchModeToPH;
		private System.Windows.Forms.Button capacitance;
		private System.Windows.Forms.Button capLaserTec;
		private System.Windows.Forms.Button caseTemp;
		private System.Windows.Forms.Button caseTempButton;
		private System.Windows.Forms.CheckBox checkBoxChannel1Enabled;
		private System.Windows.Forms.CheckBox checkBoxChannel2Enabled;
		private System.Windows.Forms.CheckBox checkBoxChannel3Enabled;
		private System.Windows.Forms.Button clearHeartbeatFaultButton;
		private System.Windows.Forms.Button enableHeartbeatButton;
		private System.Windows.Forms.Button energyButton;
		private System.Windows.Forms.Button ethernetPingButton;
		private System.Windows.Forms.Button graphPreset1Button;
		private System.Windows.Forms.Button graphPreset2Button;
		private System.Windows.Forms.Button graphPreset3Button;
		private System.Windows.Forms.Button graphPreset4Button;
		private System.Windows.Forms.Button graphPreset5Button;
		private System.Windows.Forms.Button graphPreset6Button;
		private System.Windows.Forms.Button lookupTableToolButton;
		private System.Windows.Forms.Button meterAutoButton;
		private System.Windows.Forms.Button mpd1BCurrent;
		private System.Windows.Forms.Button mpd2BCurrent;
		private System.Windows.Forms.Button mpd3BCurrent;
		private System.Windows.Forms.Button oriTransactionButton;
		private System.Windows.Forms.Button outputPowerButton;
		private DraveLia.Led pd1EnableLed;
		private DraveLia.Led pd2EnableLed;
		private System.Windows.Forms.Button powerSupplyCurrent;
		private System.Windows.Forms.Button pulseOsButton;
		private System.Windows.Forms.Button pulseShapingToolButton;
		private System.Windows.Forms.Button rawVSBurstCountButton;
		private System.Windows.Forms.Button registers00Button;
		private System.Windows.Forms.Button registers10Button;
		private System.Windows.Forms.Button registers20Button;
		private System.Windows.Forms.Button registers30Button;
		private System.Windows.Forms.Button registersButton;
		private System.Windows.Forms.Button restoreYValueButton;
		private System.Windows.Forms.Button setReset5A1Button;
		private System.Windows.Forms.Button setResetApdA1Button;
		private System.Windows.Forms.Button setResetApdB1Button;
		private System.Windows.Forms.Button showPhotodiode1Button;
		private System.Windows.Forms.Button showPhotodiode4Button;
		private System.Windows.Forms.Button snapshotToolButton;
		private System.Windows.Forms.Button systemStartButton;
		private System.Windows.Forms.Button temperatureButton;
		private System.Windows.Forms.Button timeGraphButton;
		private System.Windows.Forms.Button timeZoneToolButton;
		private System.Windows.Forms.Button totalPowerButton;
		private System.Windows.Forms.CheckBox uiBurstMode;
		private System.Windows.Forms.CheckBox uiDoublePulseMode;
		private System.Windows.Forms.CheckBox uiExtSync;
		private System.Windows.Forms.CheckBox uiFreeMode;
		private System.Windows.Forms.Button uiGratingRotationButton;
		private System.Windows.Forms.CheckBox uiMaintMode;
		private System.Windows.Forms.Button wl1Temp;
		private System.Windows.Forms.Button wlFiber1;

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls in their containers, wires the handlers and lays everything out.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			this.tabControl = NewControl<System.Windows.Forms.TabControl>(this, "tabControl");
			this.statusTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "statusTabPage");
			this.temperatureTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "temperatureTabPage");
			this.currentTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "currentTabPage");
			this.photodiodesTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "photodiodesTabPage");
			this.temperatureSensorTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "temperatureSensorTabPage");
			this.triggeringTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "triggeringTabPage");
			this.testSetupTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "testSetupTabPage");
			this.diodesAndSensingTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "diodesAndSensingTabPage");
			this.opticalInputTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "opticalInputTabPage");
			this.supervisoryTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "supervisoryTabPage");
			this.advancedTab = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "advancedTab");
			this.baseplateServoTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "baseplateServoTabPage");
			this.copyrightMonacoTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "copyrightMonacoTabPage");
			this.hardwareTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "hardwareTabPage");
			this.lookupTableDumpTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "lookupTableDumpTabPage");
			this.mltabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "mltabPage");
			this.servoTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "servoTabPage");
			this.sumChatterTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "sumChatterTabPage");
			this.allPowerRatingsGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "allPowerRatingsGroupBox");
			this.analogRegistersGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.hardwareTabPage, "analogRegistersGroupBox");
			this.baseplateServoGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.servoTabPage, "baseplateServoGroupBox");
			this.baseplateTemperature2GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "baseplateTemperature2GroupBox");
			this.baseplateTemperatureGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "baseplateTemperatureGroupBox");
			this.btExtTempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "btExtTempGroupBox");
			this.btIntTempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "btIntTempGroupBox");
			this.chillerTempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "chillerTempGroupBox");
			this.diode1GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "diode1GroupBox");
			this.diode1TempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "diode1TempGroupBox");
			this.diode2GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "diode2GroupBox");
			this.diode2TempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "diode2TempGroupBox");
			this.diode3GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "diode3GroupBox");
			this.diode3StabilizationGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.servoTabPage, "diode3StabilizationGroupBox");
			this.diodeAllCurrentGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "diodeAllCurrentGroupBox");
			this.diodeSeedCurrentGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "diodeSeedCurrentGroupBox");
			this.diodeSeedGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "diodeSeedGroupBox");
			this.diodeSeedTempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "diodeSeedTempGroupBox");
			this.faultListPanel = NewControl<System.Windows.Forms.Panel>(this.statusTabPage, "faultListPanel");
			this.faultsGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "faultsGroupBox");
			this.flashlampGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "flashlampGroupBox");
			this.fmdfGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.opticalInputTabPage, "fmdfGroupBox");
			this.groupBox2 = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "groupBox2");
			this.groupBox7 = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "groupBox7");
			this.humidityGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "humidityGroupBox");
			this.humidityLimitGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "humidityLimitGroupBox");
			this.isuhGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.opticalInputTabPage, "isuhGroupBox");
			this.liveTrackingGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "liveTrackingGroupBox");
			this.modelockGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "modelockGroupBox");
			this.olpStateGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.opticalInputTabPage, "olpStateGroupBox");
			this.outputFrequencyGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "outputFrequencyGroupBox");
			this.photodiode1GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "photodiode1GroupBox");
			this.photodiode2GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "photodiode2GroupBox");
			this.photodiode3GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "photodiode3GroupBox");
			this.photodiode4GroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "photodiode4GroupBox");
			this.pnlSlaveLinearOptCtrl = NewControl<System.Windows.Forms.Panel>(this.statusTabPage, "pnlSlaveLinearOptCtrl");
			this.pulseWidthAdjustmentGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.triggeringTabPage, "pulseWidthAdjustmentGroupBox");
			this.safetyEnableGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "safetyEnableGroupBox");
			this.safetyLatchGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "safetyLatchGroupBox");
			this.safetySignalGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "safetySignalGroupBox");
			this.seedInjectedGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "seedInjectedGroupBox");
			this.settingsGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "settingsGroupBox");
			this.shgTempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "shgTempGroupBox");
			this.sichcGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.opticalInputTabPage, "sichcGroupBox");
			this.stInjSeedGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "stInjSeedGroupBox");
			this.stMainHGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.opticalInputTabPage, "stMainHGroupBox");
			this.stSeedFIDGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.currentTabPage, "stSeedFIDGroupBox");
			this.stateGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "stateGroupBox");
			this.statusGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "statusGroupBox");
			this.str2TempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "str2TempGroupBox");
			this.strTempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "strTempGroupBox");
			this.thg1TempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "thg1TempGroupBox");
			this.thg2TempGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.temperatureTabPage, "thg2TempGroupBox");
			this.toolsGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.statusTabPage, "toolsGroupBox");
			this.toolsPanel = NewControl<System.Windows.Forms.Panel>(this.toolsGroupBox, "toolsPanel");
			this.triggerGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.triggeringTabPage, "triggerGroupBox");
			this.uvPhotodiodeGroupBox = NewControl<System.Windows.Forms.GroupBox>(this.photodiodesTabPage, "uvPhotodiodeGroupBox");
			this.apdA1StatusLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "apdA1StatusLabel");
			this.apdA1Led = NewControl<DraveLia.Led>(this.statusTabPage, "apdA1Led");
			this.apdB1StatusLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "apdB1StatusLabel");
			this.apdB1Led = NewControl<DraveLia.Led>(this.statusTabPage, "apdB1Led");
			this.acToggleCheckbox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "acToggleCheckbox");
			this.adcOverUnderLed = NewControl<DraveLia.Led>(this.statusTabPage, "adcOverUnderLed");
			this.amplifierFrequencySetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "amplifierFrequencySetpointUpDown");
			this.amplifierRepRateComboBox = NewControl<System.Windows.Forms.ComboBox>(this.triggeringTabPage, "amplifierRepRateComboBox");
			this.animeventsButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "animeventsButton");
			this.apdA1Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "apdA1Button");
			this.apdB1Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "apdB1Button");
			this.applySparechannelButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "applySparechannelButton");
			this.axialPowerMeterLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "axialPowerMeterLabel");
			this.baseplateGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "baseplateGraphButton");
			this.baseplateServoBtLabel = NewControl<System.Windows.Forms.Label>(this.baseplateServoGroupBox, "baseplateServoBtLabel");
			this.baseplateServoButton = NewControl<System.Windows.Forms.Button>(this.baseplateServoGroupBox, "baseplateServoButton");
			this.baseplateServoCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.baseplateServoGroupBox, "baseplateServoCheckBox");
			this.baseplateServoChstLabel = NewControl<System.Windows.Forms.Label>(this.baseplateServoGroupBox, "baseplateServoChstLabel");
			this.baseplateServoChtLabel = NewControl<System.Windows.Forms.Label>(this.baseplateServoGroupBox, "baseplateServoChtLabel");
			this.baseplateServoDeadbandUpDown = NewControl<BaseGui.GuiUpDownControl>(this.baseplateServoGroupBox, "baseplateServoDeadbandUpDown");
			this.baseplateServoGainUpDown = NewControl<BaseGui.GuiUpDownControl>(this.baseplateServoGroupBox, "baseplateServoGainUpDown");
			this.baseplateServoLed = NewControl<DraveLia.Led>(this.baseplateServoGroupBox, "baseplateServoLed");
			this.baseplateServoSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.baseplateServoGroupBox, "baseplateServoSetpointUpDown");
			this.baseplateSetPointActualText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateSetPointActualText");
			this.baseplateSetPointActualText2 = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateSetPointActualText2");
			this.baseplateSetPointLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "baseplateSetPointLed");
			this.baseplateSetPointLed2 = NewControl<DraveLia.Led>(this.temperatureTabPage, "baseplateSetPointLed2");
			this.baseplateSetPointText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateSetPointText");
			this.baseplateSetPointText2 = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateSetPointText2");
			this.baseplateTec1ReproductionButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "baseplateTec1ReproductionButton");
			this.baseplateTemp1Text = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateTemp1Text");
			this.baseplateTemp2CaptionLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateTemp2CaptionLabel");
			this.baseplateTemp2GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "baseplateTemp2GraphButton");
			this.baseplateTemp2SetpointCaptionLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateTemp2SetpointCaptionLabel");
			this.baseplateTemp2SetpointLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateTemp2SetpointLabel");
			this.baseplateTemp2Text = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateTemp2Text");
			this.baseplateTemp2UnitsLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "baseplateTemp2UnitsLabel");
			this.baseplateTemp2WarningLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "baseplateTemp2WarningLed");
			this.baseplateTempGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "baseplateTempGraphButton");
			this.baseplateTempSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "baseplateTempSetUpDown");
			this.baseplateTempWarningLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "baseplateTempWarningLed");
			this.baseplateTempWarningLed2 = NewControl<DraveLia.Led>(this.temperatureTabPage, "baseplateTempWarningLed2");
			this.boardTempButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "boardTempButton");
			this.bodyExtSetPointActualText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "bodyExtSetPointActualText");
			this.bodyExtSetPointGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "bodyExtSetPointGraphButton");
			this.bodyExtSetPointLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "bodyExtSetPointLed");
			this.bodyExtSetPointText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "bodyExtSetPointText");
			this.bodyIntSetPointActualText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "bodyIntSetPointActualText");
			this.bodyIntSetPointGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "bodyIntSetPointGraphButton");
			this.bodyIntSetPointLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "bodyIntSetPointLed");
			this.bodyIntSetPointText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "bodyIntSetPointText");
			this.boostCountCaptionLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "boostCountCaptionLabel");
			this.boostCountLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "boostCountLabel");
			this.boostModeCaptionLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "boostModeCaptionLabel");
			this.boostModeLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "boostModeLabel");
			this.boostModeLed = NewControl<DraveLia.Led>(this.statusTabPage, "boostModeLed");
			this.border2Label = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "border2Label");
			this.borderLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "borderLabel");
			this.bp1Temp = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "bp1Temp");
			this.btenLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "btenLabel");
			this.btExtTempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempCaptionLabel");
			this.btExtTempGraphButton = NewControl<System.Windows.Forms.Button>(this.btExtTempGroupBox, "btExtTempGraphButton");
			this.btExtTempLabel = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempLabel");
			this.btExtTempMaxText = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempMaxText");
			this.btExtTempMinText = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempMinText");
			this.btExtTempSetpointCaptionLabel = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempSetpointCaptionLabel");
			this.btExtTempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempSetpointLabel");
			this.btExtTempText = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempText");
			this.btExtTempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.btExtTempGroupBox, "btExtTempUnitsLabel");
			this.btIntTempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempCaptionLabel");
			this.btIntTempGraphButton = NewControl<System.Windows.Forms.Button>(this.btIntTempGroupBox, "btIntTempGraphButton");
			this.btIntTempMaxText = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempMaxText");
			this.btIntTempMinText = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempMinText");
			this.btIntTempSetpointCaptionLabel = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempSetpointCaptionLabel");
			this.btIntTempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempSetpointLabel");
			this.btIntTempText = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempText");
			this.btIntTempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.btIntTempGroupBox, "btIntTempUnitsLabel");
			this.btLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "btLabel");
			this.btnFaultsDet = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "btnFaultsDet");
			this.btstLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "btstLabel");
			this.burstLengthComboBox = NewControl<System.Windows.Forms.ComboBox>(this.triggerGroupBox, "burstLengthComboBox");
			this.burstModeCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.triggeringTabPage, "burstModeCheckBox");
			this.buttonAcceptEnergyCalibration = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "buttonAcceptEnergyCalibration");
			this.buttonEnergyCalibration = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "buttonEnergyCalibration");
			this.buttonPulseWidthCalibration = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "buttonPulseWidthCalibration");
			this.buttonSwitchModeToEB = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "buttonSwitchModeToEB");
			this.buttonSwitchModeToFE = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "buttonSwitchModeToFE");
			this.buttonSwitchModeToPH = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "buttonSwitchModeToPH");
			this.cameraLossLed = NewControl<DraveLia.Led>(this.statusTabPage, "cameraLossLed");
			this.capacitance = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "capacitance");
			this.capLaserTec = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "capLaserTec");
			this.carrierSuppressionLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "carrierSuppressionLabel");
			this.caseTemp = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "caseTemp");
			this.caseTempButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "caseTempButton");
			this.checkBoxChannel1Enabled = NewControl<System.Windows.Forms.CheckBox>(this.testSetupTabPage, "checkBoxChannel1Enabled");
			this.checkBoxChannel2Enabled = NewControl<System.Windows.Forms.CheckBox>(this.testSetupTabPage, "checkBoxChannel2Enabled");
			this.checkBoxChannel3Enabled = NewControl<System.Windows.Forms.CheckBox>(this.testSetupTabPage, "checkBoxChannel3Enabled");
			this.chillerBaseplateTempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "chillerBaseplateTempText");
			this.chillerSetPointActualText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "chillerSetPointActualText");
			this.chillerSetPointHelpLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "chillerSetPointHelpLabel");
			this.chillerSetPointText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "chillerSetPointText");
			this.chillerStateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "chillerStateText");
			this.chillerTempGraphButton = NewControl<System.Windows.Forms.Button>(this.chillerTempGroupBox, "chillerTempGraphButton");
			this.chillerTempLed = NewControl<DraveLia.Led>(this.chillerTempGroupBox, "chillerTempLed");
			this.chillerTempStatusLed = NewControl<DraveLia.Led>(this.chillerTempGroupBox, "chillerTempStatusLed");
			this.chillerTempText = NewControl<System.Windows.Forms.Label>(this.chillerTempGroupBox, "chillerTempText");
			this.chkboxDiode3Servo = NewControl<System.Windows.Forms.CheckBox>(this.servoTabPage, "chkboxDiode3Servo");
			this.chkboxPeltierActive = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "chkboxPeltierActive");
			this.chstLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "chstLabel");
			this.chstoffLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "chstoffLabel");
			this.chstonLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "chstonLabel");
			this.chtLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "chtLabel");
			this.clearAbsMessageButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "clearAbsMessageButton");
			this.clearHeartbeatFaultButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "clearHeartbeatFaultButton");
			this.coldPlateSetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "coldPlateSetPointUpDown");
			this.coldPlateTempFaultSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "coldPlateTempFaultSetUpDown");
			this.coldPlateTempWarnSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "coldPlateTempWarnSetUpDown");
			this.computeLossLed = NewControl<DraveLia.Led>(this.statusTabPage, "computeLossLed");
			this.controlStateText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "controlStateText");
			this.correlateButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "correlateButton");
			this.correlationValueLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "correlationValueLabel");
			this.crystalMapButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "crystalMapButton");
			this.crystalMapToolButton = NewControl<BaseGui.GuiUpDownControl>(this.toolsPanel, "crystalMapToolButton");
			this.crystalMapToolText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "crystalMapToolText");
			this.crystalRingThermocoupleTextBox = NewControl<System.Windows.Forms.TextBox>(this.statusTabPage, "crystalRingThermocoupleTextBox");
			this.customerHardInterlockLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "customerHardInterlockLed");
			this.customerSoftInterlockLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "customerSoftInterlockLed");
			this.d3lldbLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3lldbLabel");
			this.d3llenLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llenLabel");
			this.d3llmaxcLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llmaxcLabel");
			this.d3llmaxLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llmaxLabel");
			this.d3llmaxLeftLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llmaxLeftLabel");
			this.d3llperiodLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llperiodLabel");
			this.d3llrampLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llrampLabel");
			this.d3llsvLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "d3llsvLabel");
			this.dataLogTextBox = NewControl<System.Windows.Forms.TextBox>(this.statusTabPage, "dataLogTextBox");
			this.dataLogToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "dataLogToolButton");
			this.digitalFlybackLed = NewControl<DraveLia.Led>(this.statusTabPage, "digitalFlybackLed");
			this.diode1CurrentCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diode1GroupBox, "diode1CurrentCaptionLabel");
			this.diode1CurrentGraphButton = NewControl<System.Windows.Forms.Button>(this.diode1GroupBox, "diode1CurrentGraphButton");
			this.diode1CurrentLed = NewControl<DraveLia.Led>(this.diode1GroupBox, "diode1CurrentLed");
			this.diode1CurrentLimitText = NewControl<System.Windows.Forms.Label>(this.diode1GroupBox, "diode1CurrentLimitText");
			this.diode1CurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode1GroupBox, "diode1CurrentSetUpDown");
			this.diode1CurrentText = NewControl<System.Windows.Forms.Label>(this.diode1GroupBox, "diode1CurrentText");
			this.diode1CurrentText1 = NewControl<System.Windows.Forms.Label>(this.diode1GroupBox, "diode1CurrentText1");
			this.diode1CurrentUnitsLabel = NewControl<System.Windows.Forms.Label>(this.diode1GroupBox, "diode1CurrentUnitsLabel");
			this.diode1KdUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode1GroupBox, "diode1KdUpDown");
			this.diode1KiUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode1GroupBox, "diode1KiUpDown");
			this.diode1KpUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode1GroupBox, "diode1KpUpDown");
			this.diode1Led = NewControl<DraveLia.Led>(this.diode1GroupBox, "diode1Led");
			this.diode1RatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode1GroupBox, "diode1RatedCurrentSetUpDown");
			this.diode1TCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.diode1GroupBox, "diode1TCheckBox");
			this.diode1TecGraphButton = NewControl<System.Windows.Forms.Button>(this.diode1GroupBox, "diode1TecGraphButton");
			this.diode1TempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diode1TempGroupBox, "diode1TempCaptionLabel");
			this.diode1TempGraphButton = NewControl<System.Windows.Forms.Button>(this.diode1TempGroupBox, "diode1TempGraphButton");
			this.diode1TempLabel = NewControl<System.Windows.Forms.Label>(this.diode1TempGroupBox, "diode1TempLabel");
			this.diode1TempLed = NewControl<DraveLia.Led>(this.diode1TempGroupBox, "diode1TempLed");
			this.diode1TempServoButton = NewControl<System.Windows.Forms.Button>(this.diode1TempGroupBox, "diode1TempServoButton");
			this.diode1TempServoLed = NewControl<DraveLia.Led>(this.diode1TempGroupBox, "diode1TempServoLed");
			this.diode1TempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.diode1TempGroupBox, "diode1TempSetpointLabel");
			this.diode1TempSetPointText = NewControl<System.Windows.Forms.Label>(this.diode1TempGroupBox, "diode1TempSetPointText");
			this.diode1TempSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode1TempGroupBox, "diode1TempSetpointUpDown");
			this.diode1TempText = NewControl<System.Windows.Forms.Label>(this.diode1TempGroupBox, "diode1TempText");
			this.diode1TempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.diode1TempGroupBox, "diode1TempUnitsLabel");
			this.diode2CurrentCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diode2GroupBox, "diode2CurrentCaptionLabel");
			this.diode2CurrentGraphButton = NewControl<System.Windows.Forms.Button>(this.diode2GroupBox, "diode2CurrentGraphButton");
			this.diode2CurrentLed = NewControl<DraveLia.Led>(this.diode2GroupBox, "diode2CurrentLed");
			this.diode2CurrentLimitText = NewControl<System.Windows.Forms.Label>(this.diode2GroupBox, "diode2CurrentLimitText");
			this.diode2CurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode2GroupBox, "diode2CurrentSetUpDown");
			this.diode2CurrentText = NewControl<System.Windows.Forms.Label>(this.diode2GroupBox, "diode2CurrentText");
			this.diode2CurrentText1 = NewControl<System.Windows.Forms.Label>(this.diode2GroupBox, "diode2CurrentText1");
			this.diode2CurrentUnitsLabel = NewControl<System.Windows.Forms.Label>(this.diode2GroupBox, "diode2CurrentUnitsLabel");
			this.diode2Led = NewControl<DraveLia.Led>(this.diode2GroupBox, "diode2Led");
			this.diode2RatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode2GroupBox, "diode2RatedCurrentSetUpDown");
			this.diode2TecGraphButton = NewControl<System.Windows.Forms.Button>(this.diode2GroupBox, "diode2TecGraphButton");
			this.diode2TempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diode2TempGroupBox, "diode2TempCaptionLabel");
			this.diode2TempGraphButton = NewControl<System.Windows.Forms.Button>(this.diode2TempGroupBox, "diode2TempGraphButton");
			this.diode2TempLabel = NewControl<System.Windows.Forms.Label>(this.diode2TempGroupBox, "diode2TempLabel");
			this.diode2TempLed = NewControl<DraveLia.Led>(this.diode2TempGroupBox, "diode2TempLed");
			this.diode2TempServoLed = NewControl<DraveLia.Led>(this.diode2TempGroupBox, "diode2TempServoLed");
			this.diode2TempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.diode2TempGroupBox, "diode2TempSetpointLabel");
			this.diode2TempSetPointText = NewControl<System.Windows.Forms.Label>(this.diode2TempGroupBox, "diode2TempSetPointText");
			this.diode2TempSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode2TempGroupBox, "diode2TempSetpointUpDown");
			this.diode2TempText = NewControl<System.Windows.Forms.Label>(this.diode2TempGroupBox, "diode2TempText");
			this.diode2TempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.diode2TempGroupBox, "diode2TempUnitsLabel");
			this.diode3CurrentCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3CurrentCaptionLabel");
			this.diode3CurrentGraphButton = NewControl<System.Windows.Forms.Button>(this.diode3GroupBox, "diode3CurrentGraphButton");
			this.diode3CurrentLed = NewControl<DraveLia.Led>(this.diode3GroupBox, "diode3CurrentLed");
			this.diode3CurrentSetpointLabel = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3CurrentSetpointLabel");
			this.diode3CurrentSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3CurrentSetpointUpDown");
			this.diode3CurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3CurrentSetUpDown");
			this.diode3CurrentText = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3CurrentText");
			this.diode3CurrentText1 = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3CurrentText1");
			this.diode3RatedCurrentLabel = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3RatedCurrentLabel");
			this.diode3RatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3RatedCurrentSetUpDown");
			this.diode3ServoButton = NewControl<System.Windows.Forms.Button>(this.diode3GroupBox, "diode3ServoButton");
			this.diode3ServoCurrentDeadbandUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3ServoCurrentDeadbandUpDown");
			this.diode3ServoCurrentLabel = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3ServoCurrentLabel");
			this.diode3ServoCurrentLabel2 = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3ServoCurrentLabel2");
			this.diode3ServoCurrentSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3ServoCurrentSetpointUpDown");
			this.diode3ServoLed = NewControl<DraveLia.Led>(this.diode3GroupBox, "diode3ServoLed");
			this.diode3ServoOnlyCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.diode3GroupBox, "diode3ServoOnlyCheckBox");
			this.diode3ServoPhotodiodeDeadbandUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3ServoPhotodiodeDeadbandUpDown");
			this.diode3ServoPhotodiodeLabel = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3ServoPhotodiodeLabel");
			this.diode3ServoPhotodiodeSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3ServoPhotodiodeSetpointUpDown");
			this.diode3ServoResetButton = NewControl<System.Windows.Forms.Button>(this.diode3GroupBox, "diode3ServoResetButton");
			this.diode3ServoSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diode3GroupBox, "diode3ServoSetUpDown");
			this.diode3ServoStatusLabel = NewControl<System.Windows.Forms.Label>(this.diode3GroupBox, "diode3ServoStatusLabel");
			this.diodeAllCurrentButton = NewControl<System.Windows.Forms.Button>(this.diodeAllCurrentGroupBox, "diodeAllCurrentButton");
			this.diodeAllCurrentCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diodeAllCurrentGroupBox, "diodeAllCurrentCaptionLabel");
			this.diodeAllCurrentGraphButton = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "diodeAllCurrentGraphButton");
			this.diodeAllCurrentLed = NewControl<DraveLia.Led>(this.diodeAllCurrentGroupBox, "diodeAllCurrentLed");
			this.diodeAllCurrentSetLabel = NewControl<System.Windows.Forms.Label>(this.diodeAllCurrentGroupBox, "diodeAllCurrentSetLabel");
			this.diodeAllCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diodeAllCurrentGroupBox, "diodeAllCurrentSetUpDown");
			this.diodeAllCurrentText = NewControl<System.Windows.Forms.Label>(this.diodeAllCurrentGroupBox, "diodeAllCurrentText");
			this.diodeAllRatedCurrentLabel = NewControl<System.Windows.Forms.Label>(this.currentTabPage, "diodeAllRatedCurrentLabel");
			this.diodeAllRatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "diodeAllRatedCurrentSetUpDown");
			this.diodeIncreaseAllCurrentButton = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "diodeIncreaseAllCurrentButton");
			this.diodeIncreaseAllCurrentBy = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "diodeIncreaseAllCurrentBy");
			this.diodeIncreaseAllCurrentByLabel = NewControl<System.Windows.Forms.Label>(this.currentTabPage, "diodeIncreaseAllCurrentByLabel");
			this.diodeIncreaseAllCurrentNow = NewControl<System.Windows.Forms.Label>(this.currentTabPage, "diodeIncreaseAllCurrentNow");
			this.diodeSeedCurrentCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentCaptionLabel");
			this.diodeSeedCurrentGraphButton = NewControl<System.Windows.Forms.Button>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentGraphButton");
			this.diodeSeedCurrentLed = NewControl<DraveLia.Led>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentLed");
			this.diodeSeedCurrentLimitText = NewControl<System.Windows.Forms.Label>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentLimitText");
			this.diodeSeedCurrentSetLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentSetLabel");
			this.diodeSeedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentSetUpDown");
			this.diodeSeedCurrentText = NewControl<System.Windows.Forms.Label>(this.diodeSeedCurrentGroupBox, "diodeSeedCurrentText");
			this.diodeSeedRatedCurrentLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedGroupBox, "diodeSeedRatedCurrentLabel");
			this.diodeSeedRatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diodeSeedGroupBox, "diodeSeedRatedCurrentSetUpDown");
			this.diodeSeedTecGraphButton = NewControl<System.Windows.Forms.Button>(this.diodeSeedGroupBox, "diodeSeedTecGraphButton");
			this.diodeSeedTempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedTempGroupBox, "diodeSeedTempCaptionLabel");
			this.diodeSeedTempGraphButton = NewControl<System.Windows.Forms.Button>(this.diodeSeedTempGroupBox, "diodeSeedTempGraphButton");
			this.diodeSeedTempLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedTempGroupBox, "diodeSeedTempLabel");
			this.diodeSeedTempLed = NewControl<DraveLia.Led>(this.diodeSeedTempGroupBox, "diodeSeedTempLed");
			this.diodeSeedTempServoLed = NewControl<DraveLia.Led>(this.diodeSeedTempGroupBox, "diodeSeedTempServoLed");
			this.diodeSeedTempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedTempGroupBox, "diodeSeedTempSetpointLabel");
			this.diodeSeedTempSetPointText = NewControl<System.Windows.Forms.Label>(this.diodeSeedTempGroupBox, "diodeSeedTempSetPointText");
			this.diodeSeedTempSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.diodeSeedTempGroupBox, "diodeSeedTempSetpointUpDown");
			this.diodeSeedTempText = NewControl<System.Windows.Forms.Label>(this.diodeSeedTempGroupBox, "diodeSeedTempText");
			this.diodeSeedTempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.diodeSeedTempGroupBox, "diodeSeedTempUnitsLabel");
			this.dividedModeCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.triggerGroupBox, "dividedModeCheckBox");
			this.dLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dLabel");
			this.dscLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dscLabel");
			this.dslldbLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dslldbLabel");
			this.dsllenLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dsllenLabel");
			this.dsllkickerLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dsllkickerLabel");
			this.dsllktimeLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dsllktimeLabel");
			this.dsllperiodLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dsllperiodLabel");
			this.dsllrampLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dsllrampLabel");
			this.dsllsvLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "dsllsvLabel");
			this.emissionButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "emissionButton");
			this.enableHeartbeatButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "enableHeartbeatButton");
			this.energyButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "energyButton");
			this.ethernetPingButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "ethernetPingButton");
			this.externalPowerMaxText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "externalPowerMaxText");
			this.externalPowerMinText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "externalPowerMinText");
			this.externalPowerUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "externalPowerUpDown");
			this.fansSwitchedOffText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "fansSwitchedOffText");
			this.faultListView = NewControl<System.Windows.Forms.ListView>(this.faultListPanel, "faultListView");
			this.faultLogToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "faultLogToolButton");
			this.faultTimedOutLed = NewControl<DraveLia.Led>(this.statusTabPage, "faultTimedOutLed");
			this.feedForwardLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "feedForwardLabel");
			this.fmdfMaximumInjectionRadioButton = NewControl<System.Windows.Forms.RadioButton>(this.fmdfGroupBox, "fmdfMaximumInjectionRadioButton");
			this.fmdfMaximumSeedCircStepRadioButton = NewControl<System.Windows.Forms.RadioButton>(this.fmdfGroupBox, "fmdfMaximumSeedCircStepRadioButton");
			this.fmdfMinimumInjectionRadioButton = NewControl<System.Windows.Forms.RadioButton>(this.fmdfGroupBox, "fmdfMinimumInjectionRadioButton");
			this.foldingMirrorDitherAmpUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "foldingMirrorDitherAmpUpDown");
			this.foldingMirrorDitherBiasUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "foldingMirrorDitherBiasUpDown");
			this.foldingMirrorDitherFreqUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "foldingMirrorDitherFreqUpDown");
			this.gainLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "gainLabel");
			this.gateModeComboBox = NewControl<System.Windows.Forms.ComboBox>(this.triggerGroupBox, "gateModeComboBox");
			this.graphPreset1Button = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "graphPreset1Button");
			this.graphPreset2Button = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "graphPreset2Button");
			this.graphPreset3Button = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "graphPreset3Button");
			this.graphPreset4Button = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "graphPreset4Button");
			this.graphPreset5Button = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "graphPreset5Button");
			this.graphPreset6Button = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "graphPreset6Button");
			this.graphToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "graphToolButton");
			this.gravityCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "gravityCheckBox");
			this.gravityCwCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "gravityCwCheckBox");
			this.gravityLed = NewControl<DraveLia.Led>(this.statusTabPage, "gravityLed");
			this.guiTitleLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "guiTitleLabel");
			this.hardwareDebugButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "hardwareDebugButton");
			this.headInterlockLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "headInterlockLed");
			this.heater1ReproductionButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "heater1ReproductionButton");
			this.heatingStageTemperatureUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "heatingStageTemperatureUpDown");
			this.heatsinkTempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "heatsinkTempCaptionLabel");
			this.heatsinkTempGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "heatsinkTempGraphButton");
			this.heatsinkTempLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "heatsinkTempLabel");
			this.heatsinkTempServoLed = NewControl<DraveLia.Led>(this.servoTabPage, "heatsinkTempServoLed");
			this.heatsinkTempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "heatsinkTempSetpointLabel");
			this.heatsinkTempSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "heatsinkTempSetpointUpDown");
			this.heatsinkTempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "heatsinkTempText");
			this.heatsinkTempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "heatsinkTempUnitsLabel");
			this.highVoltOffButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "highVoltOffButton");
			this.highVoltOnButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "highVoltOnButton");
			this.humidityDifGraphButton = NewControl<System.Windows.Forms.Button>(this.humidityGroupBox, "humidityDifGraphButton");
			this.humidityDifLed = NewControl<DraveLia.Led>(this.humidityGroupBox, "humidityDifLed");
			this.humidityGraphButton = NewControl<System.Windows.Forms.Button>(this.humidityGroupBox, "humidityGraphButton");
			this.humidityHardDifText = NewControl<System.Windows.Forms.Label>(this.humidityGroupBox, "humidityHardDifText");
			this.humidityLed = NewControl<DraveLia.Led>(this.humidityGroupBox, "humidityLed");
			this.humidityLimitGraphButton = NewControl<System.Windows.Forms.Button>(this.humidityLimitGroupBox, "humidityLimitGraphButton");
			this.humidityLimitLed = NewControl<DraveLia.Led>(this.humidityLimitGroupBox, "humidityLimitLed");
			this.humidityLimitText = NewControl<System.Windows.Forms.Label>(this.humidityLimitGroupBox, "humidityLimitText");
			this.humidityLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.humidityLimitGroupBox, "humidityLimitUpDown");
			this.humiditySensorLabel = NewControl<System.Windows.Forms.Label>(this.humidityGroupBox, "humiditySensorLabel");
			this.humiditySensorUpDown = NewControl<BaseGui.GuiUpDownControl>(this.humidityGroupBox, "humiditySensorUpDown");
			this.humiditySetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.humidityGroupBox, "humiditySetpointUpDown");
			this.humidityTempUpDown = NewControl<BaseGui.GuiUpDownControl>(this.humidityGroupBox, "humidityTempUpDown");
			this.humidityText = NewControl<System.Windows.Forms.Label>(this.humidityGroupBox, "humidityText");
			this.hundredKhzButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "hundredKhzButton");
			this.iLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "iLabel");
			this.injectSeedTemperatureUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "injectSeedTemperatureUpDown");
			this.injSeedHCurrentUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "injSeedHCurrentUpDown");
			this.itlaOptionCheckbox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "itlaOptionCheckbox");
			this.label1 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label1");
			this.label11 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label11");
			this.label123 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label123");
			this.label17 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label17");
			this.label18 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label18");
			this.label26 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label26");
			this.label29 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label29");
			this.label30 = NewControl<System.Windows.Forms.Label>(this.photodiode3GroupBox, "label30");
			this.label33 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label33");
			this.label34 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label34");
			this.label36 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label36");
			this.label37 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label37");
			this.label38 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label38");
			this.label39 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label39");
			this.label41 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label41");
			this.label43 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label43");
			this.label44 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label44");
			this.label45 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label45");
			this.label46 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label46");
			this.label47 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label47");
			this.label48 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label48");
			this.label49 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label49");
			this.label50 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label50");
			this.label52 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label52");
			this.label53 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label53");
			this.label54 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label54");
			this.label55 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label55");
			this.label56 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label56");
			this.label57 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label57");
			this.label58 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label58");
			this.label59 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label59");
			this.label60 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label60");
			this.label61 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label61");
			this.label62 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label62");
			this.label63 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label63");
			this.label64 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label64");
			this.label65 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label65");
			this.label66 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label66");
			this.label67 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label67");
			this.label69 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label69");
			this.label70 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label70");
			this.label73 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label73");
			this.label75 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label75");
			this.label76 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label76");
			this.label77 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label77");
			this.label78 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label78");
			this.label8 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label8");
			this.label80 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label80");
			this.label9 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label9");
			this.label90 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label90");
			this.label94 = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "label94");
			this.lagLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "lagLabel");
			this.lampTriggerSourceText = NewControl<System.Windows.Forms.Label>(this.triggeringTabPage, "lampTriggerSourceText");
			this.laserStateDurationText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "laserStateDurationText");
			this.laserStateGraphButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "laserStateGraphButton");
			this.laserStateLed = NewControl<DraveLia.Led>(this.statusTabPage, "laserStateLed");
			this.laserStateText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "laserStateText");
			this.laserStateTextBox = NewControl<System.Windows.Forms.TextBox>(this.statusTabPage, "laserStateTextBox");
			this.laserStatusText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "laserStatusText");
			this.laserStructuredUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "laserStructuredUpDown");
			this.laserSubStateText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "laserSubStateText");
			this.laserTempMaxText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "laserTempMaxText");
			this.laserTempMinText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "laserTempMinText");
			this.lblFanSpeedWarning = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "lblFanSpeedWarning");
			this.lblSeedCurrent = NewControl<System.Windows.Forms.Label>(this.currentTabPage, "lblSeedCurrent");
			this.ledBtExtTemp = NewControl<DraveLia.Led>(this.temperatureTabPage, "ledBtExtTemp");
			this.ledBtIntTemp = NewControl<DraveLia.Led>(this.temperatureTabPage, "ledBtIntTemp");
			this.ledInterlock2 = NewControl<DraveLia.Led>(this.photodiodesTabPage, "ledInterlock2");
			this.ledInterlock3 = NewControl<DraveLia.Led>(this.photodiodesTabPage, "ledInterlock3");
			this.ledInterlockLatch2 = NewControl<DraveLia.Led>(this.photodiodesTabPage, "ledInterlockLatch2");
			this.ledInterlockLatch3 = NewControl<DraveLia.Led>(this.photodiodesTabPage, "ledInterlockLatch3");
			this.listenersListView = NewControl<System.Windows.Forms.ListView>(this.statusTabPage, "listenersListView");
			this.lockingCircuitFiltersUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "lockingCircuitFiltersUpDown");
			this.logoButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "logoButton");
			this.lookupTableAutoRefreshCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.lookupTableDumpTabPage, "lookupTableAutoRefreshCheckBox");
			this.lookupTableClearButton = NewControl<System.Windows.Forms.Button>(this.lookupTableDumpTabPage, "lookupTableClearButton");
			this.lookupTableDumpButton = NewControl<System.Windows.Forms.Button>(this.lookupTableDumpTabPage, "lookupTableDumpButton");
			this.lookupTableExportButton = NewControl<System.Windows.Forms.Button>(this.lookupTableDumpTabPage, "lookupTableExportButton");
			this.lookupTableListView = NewControl<DraveLia.MyListView>(this.lookupTableDumpTabPage, "lookupTableListView");
			this.lookupTableLoadButton = NewControl<System.Windows.Forms.Button>(this.lookupTableDumpTabPage, "lookupTableLoadButton");
			this.lookupTableSaveButton = NewControl<System.Windows.Forms.Button>(this.lookupTableDumpTabPage, "lookupTableSaveButton");
			this.lookupTableToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "lookupTableToolButton");
			this.lowPowerCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "lowPowerCheckBox");
			this.lowPowerLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "lowPowerLabel");
			this.maxPd3vLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "maxPd3vLabel");
			this.meterAutoButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "meterAutoButton");
			this.minPd3vLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "minPd3vLabel");
			this.minPd3vResetButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "minPd3vResetButton");
			this.modelockCaptionLabel = NewControl<System.Windows.Forms.Label>(this.modelockGroupBox, "modelockCaptionLabel");
			this.modelockLabel = NewControl<System.Windows.Forms.Label>(this.modelockGroupBox, "modelockLabel");
			this.modelockWindowToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "modelockWindowToolButton");
			this.mpd1BCurrent = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "mpd1BCurrent");
			this.mpd2BCurrent = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "mpd2BCurrent");
			this.mpd3BCurrent = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "mpd3BCurrent");
			this.ncUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "ncUpDown");
			this.normalizedCorrelationValueLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "normalizedCorrelationValueLabel");
			this.normalizedLagLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "normalizedLagLabel");
			this.numAbsoluteChangeinLowOutputTreshholdForReLocking = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "numAbsoluteChangeinLowOutputTreshholdForReLocking");
			this.numFanHighWarningLevel = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "numFanHighWarningLevel");
			this.numFanLowWarningLevel = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "numFanLowWarningLevel");
			this.numHighOutputPhotodiodeTreshHold = NewControl<BaseGui.GuiUpDownControl>(this.photodiodesTabPage, "numHighOutputPhotodiodeTreshHold");
			this.numLowOutputPhotodiodeTreshHoldForInitialLocked = NewControl<BaseGui.GuiUpDownControl>(this.photodiodesTabPage, "numLowOutputPhotodiodeTreshHoldForInitialLocked");
			this.numLowOutputPhotodiodeTrushHoldForStartLocking = NewControl<BaseGui.GuiUpDownControl>(this.photodiodesTabPage, "numLowOutputPhotodiodeTrushHoldForStartLocking");
			this.numMinimumAttenuatorSetting = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "numMinimumAttenuatorSetting");
			this.numNumberOfRetriesForLockingBeforeMaxPowerAtFullOffset = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "numNumberOfRetriesForLockingBeforeMaxPowerAtFullOffset");
			this.numSeedChainInitialLockedAttenuatorSetting = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "numSeedChainInitialLockedAttenuatorSetting");
			this.numSeedChainManualLevel = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "numSeedChainManualLevel");
			this.nupBrstLenEnvPct = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "nupBrstLenEnvPct");
			this.nupBurstLength = NewControl<BaseGui.GuiUpDownControl>(this.triggeringTabPage, "nupBurstLength");
			this.nupHarmonicPower = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "nupHarmonicPower");
			this.openLoopIGainLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "openLoopIGainLabel");
			this.opticalInputDelayUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputDelayUpDown");
			this.opticalInputGainUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputGainUpDown");
			this.opticalInputHighLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputHighLimitUpDown");
			this.opticalInputLowLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputLowLimitUpDown");
			this.opticalInputOffsetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputOffsetUpDown");
			this.opticalInputWarningHighUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputWarningHighUpDown");
			this.opticalInputWarningLowUpDown = NewControl<BaseGui.GuiUpDownControl>(this.opticalInputTabPage, "opticalInputWarningLowUpDown");
			this.oriTransactionButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "oriTransactionButton");
			this.outputFrequencyLabel = NewControl<System.Windows.Forms.Label>(this.outputFrequencyGroupBox, "outputFrequencyLabel");
			this.outputFrequencyLed = NewControl<DraveLia.Led>(this.outputFrequencyGroupBox, "outputFrequencyLed");
			this.outputFrequencySetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.outputFrequencyGroupBox, "outputFrequencySetpointUpDown");
			this.outputPowerButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "outputPowerButton");
			this.outputRepRateComboBox = NewControl<System.Windows.Forms.ComboBox>(this.triggeringTabPage, "outputRepRateComboBox");
			this.overvoltageLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "overvoltageLabel");
			this.pcSwitchLed = NewControl<DraveLia.Led>(this.statusTabPage, "pcSwitchLed");
			this.pcUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "pcUpDown");
			this.pd1EnableLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "pd1EnableLed");
			this.pd2EnableLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "pd2EnableLed");
			this.pd3v2ServoEnabledCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.photodiodesTabPage, "pd3v2ServoEnabledCheckBox");
			this.pd3vLabel = NewControl<System.Windows.Forms.Label>(this.photodiodesTabPage, "pd3vLabel");
			this.pd3vLabelCaption = NewControl<System.Windows.Forms.Label>(this.photodiodesTabPage, "pd3vLabelCaption");
			this.pdsvLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "pdsvLabel");
			this.peakPowerOptimizerToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "peakPowerOptimizerToolButton");
			this.photodiode1Button = NewControl<System.Windows.Forms.Button>(this.photodiode1GroupBox, "photodiode1Button");
			this.photodiode1GainUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiode1GroupBox, "photodiode1GainUpDown");
			this.photodiode1GraphButton = NewControl<System.Windows.Forms.Button>(this.photodiode1GroupBox, "photodiode1GraphButton");
			this.photodiode1Label = NewControl<System.Windows.Forms.Label>(this.photodiodesTabPage, "photodiode1Label");
			this.photodiode1Led = NewControl<DraveLia.Led>(this.photodiode1GroupBox, "photodiode1Led");
			this.photodiode1ThresholdUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiode1GroupBox, "photodiode1ThresholdUpDown");
			this.photodiode1VoltageLabel = NewControl<System.Windows.Forms.Label>(this.photodiode1GroupBox, "photodiode1VoltageLabel");
			this.photodiode2Button = NewControl<System.Windows.Forms.Button>(this.photodiode2GroupBox, "photodiode2Button");
			this.photodiode2GainUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiode2GroupBox, "photodiode2GainUpDown");
			this.photodiode2GraphButton = NewControl<System.Windows.Forms.Button>(this.photodiode2GroupBox, "photodiode2GraphButton");
			this.photodiode2Label = NewControl<System.Windows.Forms.Label>(this.photodiodesTabPage, "photodiode2Label");
			this.photodiode2Led = NewControl<DraveLia.Led>(this.photodiode2GroupBox, "photodiode2Led");
			this.photodiode2ThresholdUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiode2GroupBox, "photodiode2ThresholdUpDown");
			this.photodiode2VoltageLabel = NewControl<System.Windows.Forms.Label>(this.photodiode2GroupBox, "photodiode2VoltageLabel");
			this.photodiode3Button = NewControl<System.Windows.Forms.Button>(this.photodiode3GroupBox, "photodiode3Button");
			this.photodiode3GraphButton = NewControl<System.Windows.Forms.Button>(this.photodiode3GroupBox, "photodiode3GraphButton");
			this.photodiode3Led = NewControl<DraveLia.Led>(this.photodiode3GroupBox, "photodiode3Led");
			this.photodiode3VoltageLabel = NewControl<System.Windows.Forms.Label>(this.photodiode3GroupBox, "photodiode3VoltageLabel");
			this.photodiode4Button = NewControl<System.Windows.Forms.Button>(this.photodiode4GroupBox, "photodiode4Button");
			this.photodiode4GraphButton = NewControl<System.Windows.Forms.Button>(this.photodiode4GroupBox, "photodiode4GraphButton");
			this.photodiode4Led = NewControl<DraveLia.Led>(this.photodiode4GroupBox, "photodiode4Led");
			this.photodiode4VoltageLabel = NewControl<System.Windows.Forms.Label>(this.photodiode4GroupBox, "photodiode4VoltageLabel");
			this.photodiodeAllButton = NewControl<System.Windows.Forms.Button>(this.photodiodesTabPage, "photodiodeAllButton");
			this.photodiodeSButton = NewControl<System.Windows.Forms.Button>(this.photodiodesTabPage, "photodiodeSButton");
			this.photodiodeSLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "photodiodeSLed");
			this.photodiodeSVoltageLabel = NewControl<System.Windows.Forms.Label>(this.photodiodesTabPage, "photodiodeSVoltageLabel");
			this.pLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "pLabel");
			this.pmUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "pmUpDown");
			this.powerHeadInterlockLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "powerHeadInterlockLed");
			this.powerRatingsCaptionLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "powerRatingsCaptionLabel");
			this.powerRatingsLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "powerRatingsLabel");
			this.powerSupplyCurrent = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "powerSupplyCurrent");
			this.processorLed = NewControl<DraveLia.Led>(this.statusTabPage, "processorLed");
			this.pulseEqModeCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.triggerGroupBox, "pulseEqModeCheckBox");
			this.pulseLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "pulseLabel");
			this.pulseModeLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "pulseModeLabel");
			this.pulseOsButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "pulseOsButton");
			this.pulseShapingToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "pulseShapingToolButton");
			this.pulseWidthAdjustmentCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.pulseWidthAdjustmentGroupBox, "pulseWidthAdjustmentCheckBox");
			this.pulseWidthApplyButton = NewControl<System.Windows.Forms.Button>(this.triggeringTabPage, "pulseWidthApplyButton");
			this.pulseWidthLed = NewControl<DraveLia.Led>(this.triggeringTabPage, "pulseWidthLed");
			this.pulseWidthNumeric = NewControl<System.Windows.Forms.NumericUpDown>(this.triggeringTabPage, "pulseWidthNumeric");
			this.pulseWidthStepUpDown = NewControl<BaseGui.GuiUpDownControl>(this.triggeringTabPage, "pulseWidthStepUpDown");
			this.pulseWidthUpDown = NewControl<BaseGui.GuiUpDownControl>(this.triggeringTabPage, "pulseWidthUpDown");
			this.pulsingButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "pulsingButton");
			this.pulsingLed = NewControl<DraveLia.Led>(this.statusTabPage, "pulsingLed");
			this.pulsingText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "pulsingText");
			this.pumpOnPulseOnCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "pumpOnPulseOnCheckBox");
			this.pwrUpHumidityLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "pwrUpHumidityLed");
			this.pwrUpHumidityText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "pwrUpHumidityText");
			this.qswitchDelayText = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "qswitchDelayText");
			this.qswitchLed = NewControl<DraveLia.Led>(this.statusTabPage, "qswitchLed");
			this.rawVSBurstCountButton = NewControl<System.Windows.Forms.Button>(this.triggeringTabPage, "rawVSBurstCountButton");
			this.registers00Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "registers00Button");
			this.registers10Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "registers10Button");
			this.registers20Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "registers20Button");
			this.registers30Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "registers30Button");
			this.registersButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "registersButton");
			this.repRateLabel = NewControl<System.Windows.Forms.Label>(this.triggeringTabPage, "repRateLabel");
			this.repRateSeedUnitLabel = NewControl<System.Windows.Forms.Label>(this.triggeringTabPage, "repRateSeedUnitLabel");
			this.requestStopButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "requestStopButton");
			this.resetHourUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "resetHourUpDown");
			this.resetPd3vLimitsButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "resetPd3vLimitsButton");
			this.restoreYValueButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "restoreYValueButton");
			this.rinDataLogTextBox = NewControl<System.Windows.Forms.TextBox>(this.statusTabPage, "rinDataLogTextBox");
			this.safetyEnableLed1 = NewControl<DraveLia.Led>(this.safetyEnableGroupBox, "safetyEnableLed1");
			this.safetyEnableLed2 = NewControl<DraveLia.Led>(this.safetyEnableGroupBox, "safetyEnableLed2");
			this.safetyLatchLed1 = NewControl<DraveLia.Led>(this.safetyLatchGroupBox, "safetyLatchLed1");
			this.safetyLatchLed2 = NewControl<DraveLia.Led>(this.safetyLatchGroupBox, "safetyLatchLed2");
			this.safetySignalLed1 = NewControl<DraveLia.Led>(this.safetySignalGroupBox, "safetySignalLed1");
			this.safetySignalLed2 = NewControl<DraveLia.Led>(this.safetySignalGroupBox, "safetySignalLed2");
			this.seedCrystalCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedCrystalCurrentSetUpDown");
			this.seedCrystalTemperatureMaximumAlarmLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "seedCrystalTemperatureMaximumAlarmLimitUpDown");
			this.seedCrystalTemperatureMinimumAlarmLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "seedCrystalTemperatureMinimumAlarmLimitUpDown");
			this.seedCrystalTemperatureUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "seedCrystalTemperatureUpDown");
			this.seedCurrentGraphButton = NewControl<System.Windows.Forms.Button>(this.currentTabPage, "seedCurrentGraphButton");
			this.seedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedCurrentSetUpDown");
			this.seedDiodeCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedDiodeCurrentSetUpDown");
			this.seedDiodeRatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedDiodeRatedCurrentSetUpDown");
			this.seedDiodeTemperatureAlarmLimitCheckbox = NewControl<System.Windows.Forms.CheckBox>(this.temperatureTabPage, "seedDiodeTemperatureAlarmLimitCheckbox");
			this.seedDiodeTemperatureMaximumAlarmLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "seedDiodeTemperatureMaximumAlarmLimitUpDown");
			this.seedDiodeTemperatureMinimumAlarmLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "seedDiodeTemperatureMinimumAlarmLimitUpDown");
			this.seedDiodeTemperatureUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "seedDiodeTemperatureUpDown");
			this.seederBurstShapeToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "seederBurstShapeToolButton");
			this.seedLed = NewControl<DraveLia.Led>(this.currentTabPage, "seedLed");
			this.seedPowerMaximumAlarmLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedPowerMaximumAlarmLimitUpDown");
			this.seedPowerMinimumAlarmLimitUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedPowerMinimumAlarmLimitUpDown");
			this.seedPulseWidthLed = NewControl<DraveLia.Led>(this.triggeringTabPage, "seedPulseWidthLed");
			this.seedPulseWidthNumeric = NewControl<System.Windows.Forms.NumericUpDown>(this.triggeringTabPage, "seedPulseWidthNumeric");
			this.seedRatedCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.currentTabPage, "seedRatedCurrentSetUpDown");
			this.seedServoButton = NewControl<System.Windows.Forms.Button>(this.servoTabPage, "seedServoButton");
			this.seedServoCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.servoTabPage, "seedServoCheckBox");
			this.seedServoCurrentDeadbandUpDown = NewControl<BaseGui.GuiUpDownControl>(this.servoTabPage, "seedServoCurrentDeadbandUpDown");
			this.seedServoCurrentGainUpDown = NewControl<BaseGui.GuiUpDownControl>(this.servoTabPage, "seedServoCurrentGainUpDown");
			this.seedServoCurrentLabel = NewControl<System.Windows.Forms.Label>(this.servoTabPage, "seedServoCurrentLabel");
			this.seedServoCurrentSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.servoTabPage, "seedServoCurrentSetpointUpDown");
			this.seedServoLed = NewControl<DraveLia.Led>(this.servoTabPage, "seedServoLed");
			this.seedServoOnlyCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.servoTabPage, "seedServoOnlyCheckBox");
			this.seedServoPhotodiodeDeadbandUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiodesTabPage, "seedServoPhotodiodeDeadbandUpDown");
			this.seedServoPhotodiodeGainUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiodesTabPage, "seedServoPhotodiodeGainUpDown");
			this.seedServoPhotodiodeLabel = NewControl<System.Windows.Forms.Label>(this.photodiodesTabPage, "seedServoPhotodiodeLabel");
			this.seedServoPhotodiodeSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.photodiodesTabPage, "seedServoPhotodiodeSetpointUpDown");
			this.seedServoSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.servoTabPage, "seedServoSetUpDown");
			this.seedTec1ReproductionButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "seedTec1ReproductionButton");
			this.seedTempMaxText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "seedTempMaxText");
			this.seedTempMinText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "seedTempMinText");
			this.seHarmPower = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "seHarmPower");
			this.seInitialAttenuatorSettingValue = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "seInitialAttenuatorSettingValue");
			this.setMaxPd3v = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "setMaxPd3v");
			this.setReset5A1Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "setReset5A1Button");
			this.setResetApdA1Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "setResetApdA1Button");
			this.setResetApdB1Button = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "setResetApdB1Button");
			this.setTargetStateButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "setTargetStateButton");
			this.shgTempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.shgTempGroupBox, "shgTempCaptionLabel");
			this.shgTempGraphButton = NewControl<System.Windows.Forms.Button>(this.shgTempGroupBox, "shgTempGraphButton");
			this.shgTempLabel = NewControl<System.Windows.Forms.Label>(this.shgTempGroupBox, "shgTempLabel");
			this.shgTempLed = NewControl<DraveLia.Led>(this.shgTempGroupBox, "shgTempLed");
			this.shgTempServoLed = NewControl<DraveLia.Led>(this.shgTempGroupBox, "shgTempServoLed");
			this.shgTempServoOn = NewControl<System.Windows.Forms.Button>(this.shgTempGroupBox, "shgTempServoOn");
			this.shgTempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.shgTempGroupBox, "shgTempSetpointLabel");
			this.shgTempSetPointText = NewControl<System.Windows.Forms.Label>(this.shgTempGroupBox, "shgTempSetPointText");
			this.shgTempSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.shgTempGroupBox, "shgTempSetpointUpDown");
			this.shgTempText = NewControl<System.Windows.Forms.Label>(this.shgTempGroupBox, "shgTempText");
			this.shgTempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.shgTempGroupBox, "shgTempUnitsLabel");
			this.showPhotodiode1Button = NewControl<System.Windows.Forms.Button>(this.photodiodesTabPage, "showPhotodiode1Button");
			this.showPhotodiode4Button = NewControl<System.Windows.Forms.Button>(this.photodiodesTabPage, "showPhotodiode4Button");
			this.snapshotToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "snapshotToolButton");
			this.softStopLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "softStopLabel");
			this.spotsListView = NewControl<System.Windows.Forms.ListView>(this.statusTabPage, "spotsListView");
			this.statusListBox = NewControl<System.Windows.Forms.ListBox>(this.statusGroupBox, "statusListBox");
			this.statusMessageLabel = NewControl<System.Windows.Forms.Label>(this.statusGroupBox, "statusMessageLabel");
			this.sTempServoOff = NewControl<System.Windows.Forms.Button>(this.servoTabPage, "sTempServoOff");
			this.sTempServoOn = NewControl<System.Windows.Forms.Button>(this.servoTabPage, "sTempServoOn");
			this.stopButton = NewControl<System.Windows.Forms.Button>(this.opticalInputTabPage, "stopButton");
			this.str1CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "str1CountText");
			this.str1GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "str1GraphButton");
			this.str1SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "str1SetPointUpDown");
			this.str1StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "str1StateLed");
			this.str1StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "str1StateText");
			this.str1TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "str1TempText");
			this.str2CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "str2CountText");
			this.str2GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "str2GraphButton");
			this.str2SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "str2SetPointUpDown");
			this.str2StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "str2StateLed");
			this.str2StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "str2StateText");
			this.str2TempGraphButton = NewControl<System.Windows.Forms.Button>(this.str2TempGroupBox, "str2TempGraphButton");
			this.str2TempLabel = NewControl<System.Windows.Forms.Label>(this.str2TempGroupBox, "str2TempLabel");
			this.str2TempLed = NewControl<DraveLia.Led>(this.str2TempGroupBox, "str2TempLed");
			this.str2TempServoButton = NewControl<System.Windows.Forms.Button>(this.str2TempGroupBox, "str2TempServoButton");
			this.str2TempServoLed = NewControl<DraveLia.Led>(this.str2TempGroupBox, "str2TempServoLed");
			this.str2TempSetPointText = NewControl<System.Windows.Forms.Label>(this.str2TempGroupBox, "str2TempSetPointText");
			this.str2TempText = NewControl<System.Windows.Forms.Label>(this.str2TempGroupBox, "str2TempText");
			this.strDiodeCurrentSetUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "strDiodeCurrentSetUpDown");
			this.strPowerWarningLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "strPowerWarningLed");
			this.strTempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.strTempGroupBox, "strTempCaptionLabel");
			this.strTempGraphButton = NewControl<System.Windows.Forms.Button>(this.strTempGroupBox, "strTempGraphButton");
			this.strTempLabel = NewControl<System.Windows.Forms.Label>(this.strTempGroupBox, "strTempLabel");
			this.strTempLed = NewControl<DraveLia.Led>(this.strTempGroupBox, "strTempLed");
			this.strTempServoLed = NewControl<DraveLia.Led>(this.strTempGroupBox, "strTempServoLed");
			this.strTempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.strTempGroupBox, "strTempSetpointLabel");
			this.strTempSetPointText = NewControl<System.Windows.Forms.Label>(this.strTempGroupBox, "strTempSetPointText");
			this.strTempSetpointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.strTempGroupBox, "strTempSetpointUpDown");
			this.strTempText = NewControl<System.Windows.Forms.Label>(this.strTempGroupBox, "strTempText");
			this.strTempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.strTempGroupBox, "strTempUnitsLabel");
			this.structuredLaserTecUpDown1 = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "structuredLaserTecUpDown1");
			this.structuredLaserTecUpDown2 = NewControl<BaseGui.GuiUpDownControl>(this.triggerGroupBox, "structuredLaserTecUpDown2");
			this.systemInterlockLed = NewControl<DraveLia.Led>(this.photodiodesTabPage, "systemInterlockLed");
			this.systemStartButton = NewControl<System.Windows.Forms.Button>(this.hardwareTabPage, "systemStartButton");
			this.tabLogoURLLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "tabLogoURLLabel");
			this.targetPulseWidthLabel = NewControl<System.Windows.Forms.Label>(this.triggeringTabPage, "targetPulseWidthLabel");
			this.targetPulseWidthNumeric = NewControl<System.Windows.Forms.NumericUpDown>(this.triggeringTabPage, "targetPulseWidthNumeric");
			this.targetPulseWidthUnitsLabel = NewControl<System.Windows.Forms.Label>(this.triggeringTabPage, "targetPulseWidthUnitsLabel");
			this.targetStateComboBox = NewControl<System.Windows.Forms.ComboBox>(this.statusTabPage, "targetStateComboBox");
			this.targetStateLed = NewControl<DraveLia.Led>(this.statusTabPage, "targetStateLed");
			this.tec1CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec1CountText");
			this.tec1GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "tec1GraphButton");
			this.tec1ModeText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec1ModeText");
			this.tec1SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "tec1SetPointUpDown");
			this.tec1StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "tec1StateLed");
			this.tec1StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec1StateText");
			this.tec1TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec1TempText");
			this.tec2CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec2CountText");
			this.tec2GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "tec2GraphButton");
			this.tec2ModeText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec2ModeText");
			this.tec2SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "tec2SetPointUpDown");
			this.tec2StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "tec2StateLed");
			this.tec2StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec2StateText");
			this.tec2TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec2TempText");
			this.tec3CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec3CountText");
			this.tec3GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "tec3GraphButton");
			this.tec3ModeText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec3ModeText");
			this.tec3SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "tec3SetPointUpDown");
			this.tec3StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "tec3StateLed");
			this.tec3StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec3StateText");
			this.tec3TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec3TempText");
			this.tec4CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec4CountText");
			this.tec4GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "tec4GraphButton");
			this.tec4SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "tec4SetPointUpDown");
			this.tec4StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "tec4StateLed");
			this.tec4StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec4StateText");
			this.tec4TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec4TempText");
			this.tec5CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec5CountText");
			this.tec5GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "tec5GraphButton");
			this.tec5SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "tec5SetPointUpDown");
			this.tec5StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "tec5StateLed");
			this.tec5StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec5StateText");
			this.tec5TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec5TempText");
			this.tec6CountText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec6CountText");
			this.tec6GraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "tec6GraphButton");
			this.tec6SetPointUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "tec6SetPointUpDown");
			this.tec6StateLed = NewControl<DraveLia.Led>(this.temperatureTabPage, "tec6StateLed");
			this.tec6StateText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec6StateText");
			this.tec6TempText = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "tec6TempText");
			this.temperatureButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "temperatureButton");
			this.temperatureLTUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "temperatureLTUpDown");
			this.thermalSimulatorEnableCheckbox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "thermalSimulatorEnableCheckbox");
			this.thg1TempGraphButton = NewControl<System.Windows.Forms.Button>(this.thg1TempGroupBox, "thg1TempGraphButton");
			this.thg1TempLed = NewControl<DraveLia.Led>(this.thg1TempGroupBox, "thg1TempLed");
			this.thg1TempPowerText = NewControl<System.Windows.Forms.Label>(this.thg1TempGroupBox, "thg1TempPowerText");
			this.thg1TempSetPointText = NewControl<System.Windows.Forms.Label>(this.thg1TempGroupBox, "thg1TempSetPointText");
			this.thg1TempText = NewControl<System.Windows.Forms.Label>(this.thg1TempGroupBox, "thg1TempText");
			this.thg2TempGraphButton = NewControl<System.Windows.Forms.Button>(this.thg2TempGroupBox, "thg2TempGraphButton");
			this.thg2TempLed = NewControl<DraveLia.Led>(this.thg2TempGroupBox, "thg2TempLed");
			this.thg2TempPowerText = NewControl<System.Windows.Forms.Label>(this.thg2TempGroupBox, "thg2TempPowerText");
			this.thg2TempSetPointText = NewControl<System.Windows.Forms.Label>(this.thg2TempGroupBox, "thg2TempSetPointText");
			this.thg2TempText = NewControl<System.Windows.Forms.Label>(this.thg2TempGroupBox, "thg2TempText");
			this.thgStage1TempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage1TempCaptionLabel");
			this.thgStage1TempGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "thgStage1TempGraphButton");
			this.thgStage1TempLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage1TempLabel");
			this.thgStage1TempServoButton = NewControl<System.Windows.Forms.Button>(this.servoTabPage, "thgStage1TempServoButton");
			this.thgStage1TempServoLed = NewControl<DraveLia.Led>(this.servoTabPage, "thgStage1TempServoLed");
			this.thgStage1TempSetBaseplateUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "thgStage1TempSetBaseplateUpDown");
			this.thgStage1TempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage1TempSetpointLabel");
			this.thgStage1TempTextLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage1TempTextLabel");
			this.thgStage1TempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage1TempUnitsLabel");
			this.thgStage2TempCaptionLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage2TempCaptionLabel");
			this.thgStage2TempGraphButton = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "thgStage2TempGraphButton");
			this.thgStage2TempLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage2TempLabel");
			this.thgStage2TempServoButton = NewControl<System.Windows.Forms.Button>(this.servoTabPage, "thgStage2TempServoButton");
			this.thgStage2TempServoLed = NewControl<DraveLia.Led>(this.servoTabPage, "thgStage2TempServoLed");
			this.thgStage2TempSetBaseplateUpDown = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "thgStage2TempSetBaseplateUpDown");
			this.thgStage2TempSetpointLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage2TempSetpointLabel");
			this.thgStage2TempTextLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage2TempTextLabel");
			this.thgStage2TempUnitsLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgStage2TempUnitsLabel");
			this.thgTempLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thgTempLabel");
			this.threshold2Label = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "threshold2Label");
			this.thresholdLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "thresholdLabel");
			this.thy2TempLabel = NewControl<System.Windows.Forms.Label>(this.temperatureTabPage, "thy2TempLabel");
			this.timeBaseLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "timeBaseLabel");
			this.timeGraphButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "timeGraphButton");
			this.timeZoneToolButton = NewControl<System.Windows.Forms.Button>(this.toolsPanel, "timeZoneToolButton");
			this.tk = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "tk");
			this.totalPowerButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "totalPowerButton");
			this.triggerButton = NewControl<System.Windows.Forms.Button>(this.triggerGroupBox, "triggerButton");
			this.triggerModeComboBox = NewControl<System.Windows.Forms.ComboBox>(this.triggerGroupBox, "triggerModeComboBox");
			this.triggerModeLabel = NewControl<System.Windows.Forms.Label>(this.triggerGroupBox, "triggerModeLabel");
			this.trkbarChillerTemp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "trkbarChillerTemp");
			this.twentyKhzButton = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "twentyKhzButton");
			this.uc = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "uc");
			this.manualPulsingLed = NewControl<DraveLia.Led>(this.statusTabPage, "manualPulsingLed");
			this.manualPulsingLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "manualPulsingLabel");
			this.uiBurstMode = NewControl<System.Windows.Forms.CheckBox>(this.triggeringTabPage, "uiBurstMode");
			this.uiDoublePulseMode = NewControl<System.Windows.Forms.CheckBox>(this.triggeringTabPage, "uiDoublePulseMode");
			this.uiExtSync = NewControl<System.Windows.Forms.CheckBox>(this.triggeringTabPage, "uiExtSync");
			this.uiFreeMode = NewControl<System.Windows.Forms.CheckBox>(this.triggeringTabPage, "uiFreeMode");
			this.uiGratingRotationButton = NewControl<System.Windows.Forms.Button>(this.triggeringTabPage, "uiGratingRotationButton");
			this.uiMaintMode = NewControl<System.Windows.Forms.CheckBox>(this.triggeringTabPage, "uiMaintMode");
			this.upDownShgPidP = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownShgPidP");
			this.upDownShgTemp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownShgTemp");
			this.upDownSHGTemp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownSHGTemp");
			this.upDownShgTempI = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownShgTempI");
			this.upDownSTemp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownSTemp");
			this.upDownStr1PidP = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "upDownStr1PidP");
			this.upDownStr1Temp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownStr1Temp");
			this.upDownStr2PidP = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "upDownStr2PidP");
			this.upDownStrTempI = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownStrTempI");
			this.upDownThg1PidP = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownThg1PidP");
			this.upDownThg1Temp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownThg1Temp");
			this.upDownTHG1Temp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownTHG1Temp");
			this.upDownThg1TempI = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownThg1TempI");
			this.upDownThg2PidP = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownThg2PidP");
			this.upDownThg2Temp = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownThg2Temp");
			this.upDownThg2TempI = NewControl<BaseGui.GuiUpDownControl>(this.temperatureTabPage, "upDownThg2TempI");
			this.uvPhotodiodeButton = NewControl<System.Windows.Forms.Button>(this.uvPhotodiodeGroupBox, "uvPhotodiodeButton");
			this.uvPhotodiodeLabel = NewControl<System.Windows.Forms.Label>(this.uvPhotodiodeGroupBox, "uvPhotodiodeLabel");
			this.uvPhotodiodeLed = NewControl<DraveLia.Led>(this.uvPhotodiodeGroupBox, "uvPhotodiodeLed");
			this.vacuumStateMachineAvailableColor = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "vacuumStateMachineAvailableColor");
			this.vacuumStateMachineEnableCheckBox = NewControl<System.Windows.Forms.CheckBox>(this.statusTabPage, "vacuumStateMachineEnableCheckBox");
			this.warningsLed = NewControl<DraveLia.Led>(this.statusTabPage, "warningsLed");
			this.powerSupplyStateLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "powerSupplyStateLabel");
			this.powerSupplyStateLed = NewControl<DraveLia.Led>(this.statusTabPage, "powerSupplyStateLed");
			this.wl1Temp = NewControl<System.Windows.Forms.Button>(this.temperatureTabPage, "wl1Temp");
			this.wlFiber1 = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "wlFiber1");
			this.xDLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "xDLabel");
			this.xILabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "xILabel");
			this.xl = NewControl<System.Windows.Forms.Button>(this.statusTabPage, "xl");
			this.heartbeatLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "heartbeatLabel");
			this.xPLabel = NewControl<System.Windows.Forms.Label>(this.statusTabPage, "xPLabel");
			this.maxYValueUpDown = NewControl<BaseGui.GuiUpDownControl>(this.statusTabPage, "maxYValueUpDown");
			this.calibrationStepsListView = NewControl<System.Windows.Forms.ListView>(this.testSetupTabPage, "calibrationStepsListView");
			this.nextStepButton = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "nextStepButton");
			this.yi = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "yi");
			this.previousStepButton = NewControl<System.Windows.Forms.Button>(this.testSetupTabPage, "previousStepButton");
			this.buttonPulseWidthCalibration.Click += new System.EventHandler(this.buttonPulseWidthCalibration_Click);
			this.buttonEnergyCalibration.Click += new System.EventHandler(this.buttonEnergyCalibration_Click);
			this.buttonSwitchModeToEB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSwitchModeToEB_Click);
			this.buttonSwitchModeToPH.Click += new System.EventHandler(this.buttonSwitchModeToPH_Click);
			this.buttonSwitchModeToFE.Click += new System.EventHandler(this.buttonSwitchModeToFE_Click);
			this.buttonAcceptEnergyCalibration.Click += new System.EventHandler(this.buttonAcceptEnergyCalibration_Click);
			this.checkBoxChannel1Enabled.CheckedChanged += new System.EventHandler(this.checkBoxChannel1Enabled_CheckedChanged);
			this.checkBoxChannel2Enabled.CheckedChanged += new System.EventHandler(this.checkBoxChannel2Enabled_CheckedChanged);
			this.checkBoxChannel3Enabled.CheckedChanged += new System.EventHandler(this.checkBoxChannel3Enabled_CheckedChanged);
			this.timeGraphButton.Click += new System.EventHandler(this.timeGraphButton_Click);
			this.graphPreset1Button.Click += new System.EventHandler(this.graphPreset1Button_Click);
			this.graphPreset2Button.Click += new System.EventHandler(this.graphPreset2Button_Click);
			this.graphPreset3Button.Click += new System.EventHandler(this.graphPreset3Button_Click);
			this.graphPreset4Button.Click += new System.EventHandler(this.graphPreset4Button_Click);
			this.graphPreset5Button.Click += new System.EventHandler(this.graphPreset5Button_Click);
			this.graphPreset6Button.Click += new System.EventHandler(this.graphPreset6Button_Click);
			this.capLaserTec.Click += new System.EventHandler(this.capLaserTec_Click);
			this.capacitance.Click += new System.EventHandler(this.capacitance_Click);
			this.mpd1BCurrent.Click += new System.EventHandler(this.mpd1BCurrent_Click);
			this.mpd2BCurrent.Click += new System.EventHandler(this.mpd2BCurrent_Click);
			this.mpd3BCurrent.Click += new System.EventHandler(this.mpd3BCurrent_Click);
			this.diode3CurrentGraphButton.Click += new System.EventHandler(this.diode3CurrentGraphButton_Click);
			this.diodeAllCurrentGraphButton.Click += new System.EventHandler(this.diodeAllCurrentGraphButton_Click);
			this.bp1Temp.Click += new System.EventHandler(this.bp1Temp_Click);
			this.wl1Temp.Click += new System.EventHandler(this.wl1Temp_Click);
			this.baseplateGraphButton.Click += new System.EventHandler(this.baseplateGraphButton_Click);
			this.powerSupplyCurrent.Click += new System.EventHandler(this.powerSupplyCurrent_Click);
			this.btIntTempGraphButton.Click += new System.EventHandler(this.btIntTempGraphButton_Click);
			this.btExtTempGraphButton.Click += new System.EventHandler(this.btExtTempGraphButton_Click);
			this.caseTemp.Click += new System.EventHandler(this.caseTemp_Click);
			this.totalPowerButton.Click += new System.EventHandler(this.totalPowerButton_Click);
			this.outputPowerButton.Click += new System.EventHandler(this.outputPowerButton_Click);
			this.crystalMapButton.Click += new System.EventHandler(this.crystalMapButton_Click);
			this.restoreYValueButton.Click += new System.EventHandler(this.restoreYValueButton_Click);
			this.wlFiber1.Click += new System.EventHandler(this.wlFiber1_Click);
			this.boardTempButton.Click += new System.EventHandler(this.boardTempButton_Click);
			this.oriTransactionButton.Click += new System.EventHandler(this.oriTransactionButton_Click);
			this.caseTempButton.Click += new System.EventHandler(this.caseTempButton_Click);
			this.pulsingButton.Click += new System.EventHandler(this.pulsingButton_Click);
			this.setResetApdA1Button.Click += new System.EventHandler(this.setResetApdA1Button_Click);
			this.setResetApdB1Button.Click += new System.EventHandler(this.setResetApdB1Button_Click);
			this.setReset5A1Button.Click += new System.EventHandler(this.setReset5A1Button_Click);
			this.pulseOsButton.Click += new System.EventHandler(this.pulseOsButton_Click);
			this.apdA1Button.Click += new System.EventHandler(this.apdA1Button_Click);
			this.apdB1Button.Click += new System.EventHandler(this.apdB1Button_Click);
			this.registersButton.Click += new System.EventHandler(this.registersButton_Click);
			this.registers00Button.Click += new System.EventHandler(this.registers00Button_Click);
			this.registers10Button.Click += new System.EventHandler(this.registers10Button_Click);
			this.registers20Button.Click += new System.EventHandler(this.registers20Button_Click);
			this.registers30Button.Click += new System.EventHandler(this.registers30Button_Click);
			this.amplifierRepRateComboBox.SelectedIndexChanged += new System.EventHandler(this.amplifierRepRateComboBox_SelectedIndexChanged);
			this.outputRepRateComboBox.SelectedIndexChanged += new System.EventHandler(this.outputRepRateComboBox_SelectedIndexChanged);
			this.advancedTab.Enter += new System.EventHandler(this.advancedTab_Enter);
			this.ethernetPingButton.Click += new System.EventHandler(this.ethernetPingButton_Click);
			this.systemStartButton.Click += new System.EventHandler(this.systemStartButton_Click);
			this.enableHeartbeatButton.Click += new System.EventHandler(this.enableHeartbeatButton_Click);
			this.clearHeartbeatFaultButton.Click += new System.EventHandler(this.clearHeartbeatFaultButton_Click);
			this.meterAutoButton.Click += new System.EventHandler(this.meterAutoButton_Click);
			this.energyButton.Click += new System.EventHandler(this.energyButton_Click);
			this.animeventsButton.Click += new System.EventHandler(this.animeventsButton_Click);
			this.photodiodeAllButton.Click += new System.EventHandler(this.photodiodeAllButton_Click);
			this.rawVSBurstCountButton.Click += new System.EventHandler(this.rawVSBurstCountButton_Click);
			this.temperatureButton.Click += new System.EventHandler(this.temperatureButton_Click);
			this.showPhotodiode1Button.Click += new System.EventHandler(this.showPhotodiode1Button_Click);
			this.photodiode3Button.Click += new System.EventHandler(this.photodiode3Button_Click);
			this.showPhotodiode4Button.Click += new System.EventHandler(this.showPhotodiode4Button_Click);
			this.pd1EnableLed.Click += new System.EventHandler(this.pd1EnableLed_Click);
			this.pd2EnableLed.Click += new System.EventHandler(this.pd2EnableLed_Click);
			this.uiBurstMode.CheckedChanged += new System.EventHandler(this.uiBurstMode_CheckedChanged);
			this.uiMaintMode.CheckedChanged += new System.EventHandler(this.uiMaintMode_CheckedChanged);
			this.uiFreeMode.CheckedChanged += new System.EventHandler(this.uiFreeMode_CheckedChanged);
			this.uiExtSync.CheckedChanged += new System.EventHandler(this.uiExtSync_CheckedChanged);
			this.uiDoublePulseMode.CheckedChanged += new System.EventHandler(this.uiDoublePulseMode_CheckedChanged);
			this.lookupTableToolButton.Click += new System.EventHandler(this.lookupTableToolButton_Click);
			this.snapshotToolButton.Click += new System.EventHandler(this.snapshotToolButton_Click);
			this.timeZoneToolButton.Click += new System.EventHandler(this.timeZoneToolButton_Click);
			this.uiGratingRotationButton.Click += new System.EventHandler(this.uiGratingRotationButton_Click);
			this.modelockWindowToolButton.Click += new System.EventHandler(this.modelockWindowToolButton_Click);
			this.peakPowerOptimizerToolButton.Click += new System.EventHandler(this.peakPowerOptimizerToolButton_Click);
			this.pulseShapingToolButton.Click += new System.EventHandler(this.pulseShapingToolButton_Click);
			this.showAnalogRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Show Analog Registers");
			this.analogRegistersGroupBox.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.analogRegistersGroupBox.ContextMenuStrip.Items.Add(this.showAnalogRegistersToolStripMenuItem);
			// The shared controls that BaseGuiForm creates, placed in this form's containers.
			System.Windows.Forms.TabPage detailsTabPage = NewControl<System.Windows.Forms.TabPage>(this.tabControl, "detailsTabPage");
			detailsTabPage.Text = "Details";
			this.detailsListView.Size = new System.Drawing.Size(380, 400);
			detailsTabPage.Controls.AddRange(new Control[] { this.detailsSearchTextBox, this.detailsListView });
			this.sumChatterTabPage.Controls.Add(this.terminalTextBox);
			this.terminalTextBox.Size = new System.Drawing.Size(600, 400);
			this.statusGroupBox.Controls.AddRange(new Control[] { this.connectionButton, this.connectionLed, this.connectionText1, this.connectionText2, this.keySwitchLed, this.keySwitchText, this.shutterButton, this.shutterLed, this.shutterText, this.externalPowerText });
			this.faultsGroupBox.Controls.AddRange(new Control[] { this.faultsLed, this.faultsText, this.heartBeatPictureBox });
			this.toolsPanel.Controls.AddRange(new Control[] { this.graphButton, this.scriptButton, this.settingsButton, this.newGuiButton, this.tileFormsButton, this.commandPromptButton, this.excelExportButton, this.softwareUpgradeButton, this.wrikeButton, this.lockoutButton, this.blogButton, this.epromToolButton });
			this.copyrightMonacoTabPage.Controls.AddRange(new Control[] { this.aboutTabPictureBox, this.copyrightLabel, this.versionLabel, this.webPageButton, this.laserManualButton, this.laserDatasheetButton, this.emailAuthorButton });
			foreach (Control control in new Control[] { this.keySwitchLed, this.shutterLed, this.faultsLed, this.connectionLed })
				control.Size = new Size(16, 16);
			string[] sharedNames = { "graphButton", "scriptButton", "settingsButton", "newGuiButton", "tileFormsButton", "commandPromptButton", "excelExportButton", "softwareUpgradeButton", "wrikeButton", "lockoutButton", "blogButton", "epromToolButton", "shutterButton", "webPageButton", "laserManualButton", "laserDatasheetButton", "emailAuthorButton" };
			Control[] sharedButtons = { this.graphButton, this.scriptButton, this.settingsButton, this.newGuiButton, this.tileFormsButton, this.commandPromptButton, this.excelExportButton, this.softwareUpgradeButton, this.wrikeButton, this.lockoutButton, this.blogButton, this.epromToolButton, this.shutterButton, this.webPageButton, this.laserManualButton, this.laserDatasheetButton, this.emailAuthorButton };
			for (int i = 0; i < sharedButtons.Length; i++)
				if (sharedButtons[i].Text == "")
					sharedButtons[i].Text = DesignerText(sharedNames[i]);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.BringToFront();
			LayOut(this.tabControl);
			this.ClientSize = new System.Drawing.Size(900, 640);
			this.Name = "MonacoBaseGuiForm";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Creates a control named name in parent; buttons, labels, check boxes, group boxes and tab
		/// pages get a text made from the name until the code sets one.
		/// </summary>
		private T NewControl<T>(Control parent, string name) where T : Control, new()
		{
			Control control = new T();
			control.Name = name;
			if (control is Label || control is ButtonBase || control is GroupBox || control is TabPage)
				control.Text = DesignerText(name);
			if (control is Led)
				control.Size = new Size(16, 16);
			if (control is ListView)
			{
				((ListView)control).View = View.Details;
				control.Size = new Size(380, 120);
			}
			if (control is NumericUpDown)
			{
				((NumericUpDown)control).Maximum = 1000000;
				((NumericUpDown)control).Minimum = -1000000;
				((NumericUpDown)control).DecimalPlaces = 4;
			}
			if (control is TabPage)
				((TabPage)control).AutoScroll = true;
			parent.Controls.Add(control);
			return (T)control;
		}

		/// <summary>
		/// A caption made from a control's name: "diode1TempGraphButton" gives "diode1 Temp Graph".
		/// </summary>
		private static string DesignerText(string name)
		{
			return Regex.Replace(Regex.Replace(name, "(GroupBox|TabPage|Button|Label|CheckBox|Checkbox)$", ""), "(?<=[a-z0-9])(?=[A-Z])", " ");
		}

		/// <summary>
		/// Places the children of parent: in rows inside a group box (which then fits them), in
		/// columns down a tab page or panel.
		/// </summary>
		private static void LayOut(Control parent)
		{
			bool rows = parent is GroupBox;
			int x = 6, y = rows ? 18 : 6, right = 0, bottom = 0;
			foreach (Control child in parent.Controls)
			{
				if (child is Panel || child is GroupBox)
					LayOut(child);
				if (parent is TabControl)
					continue;
				if (rows && x > 6 && x + child.Width > 400)
				{
					x = 6;
					y = bottom + 4;
				}
				else if (!rows && y > 6 && y + child.Height > 600)
				{
					x = right + 6;
					y = 6;
				}
				child.Location = new Point(x, y);
				if (rows)
					x += child.Width + 4;
				else
					y += child.Height + 4;
				right = Math.Max(right, child.Right);
				bottom = Math.Max(bottom, child.Bottom);
			}
			if (parent is GroupBox || (parent is Panel && !(parent is TabPage)))
				parent.Size = new Size(right + 6, bottom + 6);
		}

		/// <summary>
		/// Hooks the form's own events and the target state combo box to their handlers.
		/// </summary>
		private void HookupCommonEvents()
		{
			this.Load += new EventHandler(this.MonacoGui_Load);
			this.Resize += new EventHandler(this.MonacoGui_Resize);
			this.targetStateComboBox.TextChanged += new EventHandler(this.TargetStateComboBox_TextChanged);
		}

		#endregion

		#region Methods the other files call

		/// <summary>
		/// Sends the value of upDown to param; the description and errorText make the message shown
		/// when the laser refuses it.
		/// </summary>
		public void AddCommand(string param, string description, MyNumericUpDown upDown, string errorText)
		{
			string reply;
			if (!dataLogger.SetParam(param, (float)upDown.Value, out reply) || reply != "")
				MessageBox.Show(this, description + ": " + errorText + (reply != "" ? "\n" + reply : ""), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Selects the current amplifier rep rate after the list was filled.
		/// </summary>
		private void SelectCurrentAmplifierRepRate()
		{
			if (setRow == 0)
				dataLogger.iSerial.GetParam("amprow", out setRow);
			UpdateAmplifierControls();
		}

		/// <summary>
		/// Puts the amplifier rep rate list back on the rate the laser runs at.
		/// </summary>
		private void onRepRateChange()
		{
			amplifierRepRateComboBox.SelectedIndex = amplifierRepRateComboBox.Items.IndexOf(FormatAmpRepRateComboBoxSetting(setRow, setGrid, setGratingDescription, setGratingPulsePicker, setPower));
		}

		/// <summary>
		/// The list text of an amplifier rep rate: a grating with its own pulse picker (gratingPulsePicker
		/// 1) shows its description, any other the rate, pulses and power as the list is filled.
		/// </summary>
		private string FormatAmpRepRateComboBoxSetting(int row, int grid, string gratingDescription, int gratingPulsePicker, float power)
		{
			return FormatAmplifierRepRate(row.ToString(), grid.ToString(), gratingDescription, gratingPulsePicker == 1 ? 1 : 0, power);
		}

		/// <summary>
		/// Marks the step rows of the last head (lastHead in the first column) in the step list.
		/// </summary>
		private void CheckAeShifts(int lastHead)
		{
			foreach (ListViewItem item in calibrationStepsListView.Items)
				item.BackColor = item.Text == lastHead.ToString() ? Color.LightYellow : Color.White;
		}

		/// <summary>
		/// Rebuilds the output rep rate list when the divider limits change; a divider below the
		/// minimum starts from the default.
		/// </summary>
		private void FillRepRateComboBox()
		{
			if (repRateDivider < repRateDividerMin && repRateDividerDefault >= repRateDividerMin)
				repRateDivider = repRateDividerDefault;
			if (repRateDividerMax > 0 && repRateDivider > repRateDividerMax)
				repRateDivider = repRateDividerMax;
			FillOutputRepRateComboBox();
		}

		public string FormattedBaudRate()
		{
			return dataLogger.iSerial.BaudRate.ToString() + " baud";
		}

		public string FormattedLaserType()
		{
			return dataLogger.productDescription;
		}

		/// <summary>
		/// Reads the hardware versions and the amplifier rates of the connected head, and asks the
		/// timer to read the seed rep rate.
		/// </summary>
		private void InitializeOptions(object sender, EventArgs e)
		{
			ReadHardwareVersion();
			onNewDataRunning++;
			FillAmplifierRepRateComboBox();
			onNewDataRunning--;
			populateSeedControl = true;
		}

		/// <summary>
		/// Takes the head and OS image versions from the module versions text.
		/// </summary>
		private void ModuleStrToVersionDic(string modules)
		{
			ParseVersionInfo(modules);
		}

		/// <summary>
		/// Reads the factory status; a head outside factory calibration (status not 1) is reported
		/// in the status line, and a calibrated one has its monitor temperature read.
		/// </summary>
		private void ReadBadFactoryCalibrationMode()
		{
			if (!dataLogger.iSerial.GetParam(Commands.FACTORY_STATUS_PARAM, out factoryStatus))
				return;
			updateCounter = 0;
			updateMonTemperature = factoryStatus == 1;
			statusMessageLabel.Text = factoryStatus == 1 ? "" : "Factory calibration mode " + factoryStatus.ToString();
		}

		/// <summary>
		/// Reads the settings made at the factory: the register and crossing-attempt states the
		/// toggle buttons start from, whether a lookup table is loaded and the output divider.
		/// </summary>
		private void ReadFactorySettings()
		{
			ISerial port = dataLogger.iSerial;
			if (!port.GetParam("reg0", out reg0State)) reg0State = 0;
			if (!port.GetParam("reg00", out reg00State)) reg00State = 0;
			if (!port.GetParam("reg10", out reg10State)) reg10State = 0;
			if (!port.GetParam("reg20", out reg20State)) reg20State = 0;
			if (!port.GetParam("reg30", out reg30State)) reg30State = 0;
			if (!port.GetParam("SettingApdA1AMinimumCrossingAttempt", out apdA1CrossingAttemptState)) apdA1CrossingAttemptState = 0;
			if (!port.GetParam("SettingApdB1MinimumCrossingAttempt", out apdB1CrossingAttemptState)) apdB1CrossingAttemptState = 0;
			if (!port.GetParam("SettingFiveVolt1AMinimumCrossingAttempt", out fiveVolt1ACrossingAttemptState)) fiveVolt1ACrossingAttemptState = 0;
			sr = port.GetParam("lookupTableRows", out int rows) && rows > 0 ? 1 : 0;
			sq = port.GetParam("rrd", out int divider) ? 1 : 0;
			if (sq == 1)
				repRateDivider = divider;
			readFirstData = true;
			guiNeedsRefresh = true;
		}

		/// <summary>
		/// Brings the displays that follow several values up to date after a batch of new data.
		/// </summary>
		private void RefreshControlStates()
		{
			DisplayStates();
			DisplayState();
			DisplayModeLabel();
			DisplayLabelButtons();
			DisplayLEDs();
			UpdateDisplay();
			UpdateParams();
			if (parametersChanged)
			{
				parametersChanged = false;
				UpdateAmplifierControls();
			}
		}

		/// <summary>
		/// Marks the spot the laser uses now in the spot list. It is called from the spot reader's
		/// thread.
		/// </summary>
		private void SetCurrentSpot(int spot)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				Invoke(new IntDelegate(SetCurrentSpot), new object[] { spot });
				return;
			}
			foreach (ListViewItem item in spotsListView.Items)
				item.BackColor = item.Index == spot - 1 ? Color.LightGreen : Color.White;
		}

		/// <summary>
		/// Shows whether the laser converts to harmonics: the harmonic power settings are usable only
		/// then.
		/// </summary>
		private void SetHarmonicsIndicator()
		{
			bool harmonics = dataLogger.iSerial.GetParam(Commands.CONVERSION_METHOD_PARAM, out int conversion) && conversion > 0;
			nupHarmonicPower.Enabled = harmonics;
			seHarmPower.Enabled = harmonics && !lowPower;
			DisplayState();
		}

		/// <summary>
		/// A system lockout (non-zero value) stops the target state from being set and is shown by
		/// name in the control state.
		/// </summary>
		private void SetSysLockout_W0_S0(LogData lockout)
		{
			bool locked = lockout.dataValid && lockout.data != 0;
			controlStateText.Text = locked ? "Lockout " + lockout.param.Substring(lockout.param.IndexOf('_') + 1) : "";
			setTargetStateButton.Enabled = !locked && dataLogger.iSerial.connected && dataLogger.connectionMode != DataLogger.ConnectionModes.File;
		}

		/// <summary>
		/// Lights the baseplate LEDs when each temperature is inside its limits.
		/// </summary>
		private void SetTempLimitOk()
		{
			baseplateSetPointLed.State = baseplateTemp1 >= laserTempMin && baseplateTemp1 <= laserTempMax ? Led.LedState.On : Led.LedState.Warning;
			baseplateSetPointLed2.State = baseplateTemp2 >= seedTempMin && baseplateTemp2 <= seedTempMax ? Led.LedState.On : Led.LedState.Warning;
		}

		/// <summary>
		/// Enables the laser controls while a laser is connected (not replaying a file).
		/// </summary>
		private void UpdateControlStates()
		{
			bool connected = dataLogger.iSerial.connected && dataLogger.connectionMode != DataLogger.ConnectionModes.File;
			setTargetStateButton.Enabled = connected;
			targetStateComboBox.Enabled = connected;
			highVoltOnButton.Enabled = connected && dataLogger.accessLevel >= DataLogger.AccessLevels.Drs;
			highVoltOffButton.Enabled = connected && dataLogger.accessLevel >= DataLogger.AccessLevels.Drs;
			triggerModeComboBox.Enabled = connected;
			gateModeComboBox.Enabled = connected;
			burstLengthComboBox.Enabled = connected;
			dividedModeCheckBox.Visible = showDividedModeCheckBox;
			dividedModeCheckBox.Enabled = connected;
			pulseEqModeCheckBox.Visible = showPulseEQmodeCheckbox;
			pulseEqModeCheckBox.Enabled = connected;
			externalPowerUpDown.Enabled = connected;
			structuredLaserTecUpDown2.Enabled = connected;
			amplifierRepRateComboBox.Enabled = connected && amplifierRepRateComboBox.Items.Count > 0;
		}

		/// <summary>
		/// Writes a listener's value, level or state into its row (rows from 1); -1 leaves a column.
		/// </summary>
		private void UpdateListViewRow(int row, float value, int level, int state)
		{
			if (row < 1 || row > listenersListView.Items.Count)
				return;
			ListViewItem item = listenersListView.Items[row - 1];
			while (item.SubItems.Count < 4)
				item.SubItems.Add("");
			if (value != -1)
				item.SubItems[1].Text = value.ToString("0.000");
			if (level != -1)
				item.SubItems[2].Text = level.ToString();
			if (state != -1)
				item.SubItems[3].Text = state.ToString();
		}

		/// <summary>
		/// The main chassis mode word: bit 0 pulse equalisation, bit 1 divided mode, bit 2 burst mode.
		/// </summary>
		private void UpdateMainChassisModeCheckBoxes(int mode)
		{
			pulseEqModeCheckBox.Checked = (mode & 1) != 0;
			dividedModeCheckBox.Checked = (mode & 2) != 0;
			burstModeCheckBox.Checked = (mode & 4) != 0;
		}

		/// <summary>
		/// Shows the chiller set point the laser holds while it is factory calibrated; a failed read
		/// stops these reads.
		/// </summary>
		private void UpdateMonitorTemperature()
		{
			if (dataLogger.iSerial.GetParam("chillerSetPoint", out float setPoint))
				chillerSetPointActualText.Text = setPoint.ToString(STR_FormatDecimal) + STR_C;
			else
				updateMonTemperature = false;
		}

		/// <summary>
		/// Sets the output mode check boxes from the mode the laser reported (the inverse of
		/// ToggleOutputMode).
		/// </summary>
		private void UpdateParams()
		{
			onNewDataRunning++;
			uiBurstMode.Checked = pulseMode == 6;
			uiExtSync.Checked = pulseMode == 1 || pulseMode == 3 || pulseMode == 4 || pulseMode == 5;
			uiDoublePulseMode.Checked = pulseMode == 4 || pulseMode == 5;
			uiFreeMode.Checked = pulseMode == 2 || pulseMode == 3 || pulseMode == 5;
			onNewDataRunning--;
		}

		/// <summary>
		/// Shows the photodiode gains: from one reported gain (node), or, with null, from the gain
		/// parameters of the batch.
		/// </summary>
		private void UpdatePhotodiodeGain(LogData node)
		{
			if (node == null)
			{
				photodiode1Gain = gainParameter1;
				photodiode2Gain = gainParameter2;
				photodiode3Gain = gainParameter3;
				photodiode4Gain = gainParameter4;
				if (gainParameter5Received)
					photodiodeAllGain = gainParameter5;
				photodiodeSGain = gainParameter6;
			}
			else if (node.dataValid)
			{
				if (node.param == "Info.UVPhotodiodeGain")
					photodiodeSGain = node.data;
				else if (node.param == "Info.LeftPhotodiodeGain")
					photodiode1Gain = node.data;
				else if (node.param == "Info.RightPhotodiodeGain")
					photodiode2Gain = node.data;
				else
					photodiodeAllGain = node.data;
			}
			photodiode1Label.Text = "Gain " + photodiode1Gain.ToString("0.###");
			photodiode2Label.Text = "Gain " + photodiode2Gain.ToString("0.###");
			uvPhotodiodeLabel.Text = "Gain " + photodiodeSGain.ToString("0.###");
		}

		private void UpdatePumpSourceText()
		{
			lampTriggerSourceText.Text = pumpSourceSetting == 0 ? "Pump Source: Internal" : "Pump Source: External " + pumpSourceSetting.ToString();
		}

		private void UpdateSlaveLinearOptLabel()
		{
			powerRatingsLabel.Text = diodeLinearOptPower.ToString("0.000") + " / " + slaveLinearOptPower.ToString("0.000") + " W";
		}

		/// <summary>
		/// The crystal temperature servo buttons work once the laser reports a running state.
		/// </summary>
		private void UpdateStButtonStates()
		{
			bool running = laserState > 0 && dataLogger.connectionMode != DataLogger.ConnectionModes.File;
			sTempServoOn.Enabled = running;
			sTempServoOff.Enabled = running;
			shgTempServoOn.Enabled = running;
		}

		/// <summary>
		/// Takes the head versions from the firmware version text and shows it with the serial
		/// number.
		/// </summary>
		private void WriteSerialLabelFirmwareVersion(string firmwareVersion)
		{
			if (firmwareVersion == null)
				firmwareVersion = "";
			ParseVersionInfo(firmwareVersion);
			statusMessageLabel.Text = "S/N " + dataLogger.serialNumber + "  Firmware " + firmwareVersion;
		}

		#endregion
	}
}
