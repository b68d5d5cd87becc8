/*
 * Defines a Windows Forms window, derived from BaseGuiForm, that holds the settings, readings and
 * on-screen controls of a Monaco panel as per-instance fields. The fields fall into three groups:
 * single-bit interlock masks, plain values (flags, gains, thresholds, temperatures, currents,
 * counters) that act as state shared by the form's code, and references to labels, LEDs, up-down
 * controls, buttons, combo boxes and tab pages arranged in group boxes. Both constructors pass
 * null to the constructor whose parameter is a BaseGuiForm, and the one taking a Form assigns
 * MdiParent only after that chained setup has run. Because ClassInterfaceType.None is applied, COM
 * clients get no generated class interface and see only interfaces the class implements
 * explicitly. Protected members can be reached from derived forms, and internal ones from anywhere
 * in the assembly.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DraveLia;
using BaseGui;

namespace MonacoGui
{
	/// <summary>
	/// MonacoBaseGuiForm provides support for generic Basegui interface to Monaco.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public partial class MonacoBaseGuiForm : BaseGuiForm
	{
		// Interlock bits.
		//
		protected const int pd1Interlock = 32;
		/// <summary>
		/// Each interlock mask is a single bit: 32 is bit 5, 64 is bit 6 and 128 is bit 7, so no
		/// two overlap. For example, a status word of 96 has the 32 and 64 bits set, 96 &amp; 64
		/// gives 64 (set), and 96 &amp; 128 gives 0 (clear).
		/// </summary>
		protected const int pd2Interlock = 64;
		/// <summary>
		/// The three masks add up to 32 + 64 + 128 = 224 (0xE0), so value &amp; 224 is non-zero
		/// exactly when at least one of the three bits is set in value.
		/// </summary>
		protected const int pd3Interlock = 128;

		// Boolean variables.
		//
		private bool disableDiode1Temp;
		/// <summary>
		/// Like disableDiode1Temp above, each disable flag in this run is a private bool. C#
		/// zero-initialises fields, so every one of them reads false until some code assigns true.
		/// </summary>
		private bool disableDiode2Temp;
		private bool disableDiode3Temp;
		private bool disableDiodeSeedTemp;
		private bool disableStrIntTemp;
		private bool disableStrExtTemp;
		/// <summary>
		/// numRows sits among the bool flags but is an internal int. Any code in the assembly can
		/// read or change it, not just this class, and it starts at 0.
		/// </summary>
		internal int numRows;
		/// <summary>
		/// disableStr2IntTemp and disableStr2ExtTemp are separate fields from disableStrIntTemp and
		/// disableStrExtTemp above, so setting one pair leaves the other pair unchanged.
		/// </summary>
		private bool disableStr2IntTemp;
		private bool disableStr2ExtTemp;
		private bool disableBaseplateTemp;
		private bool disableHeatsinkTemp;
		private bool disableFloatValues;
		private bool disableBaseplateTemp2;
		/// <summary>
		/// Unlike the private flags around it, this one is protected, so forms derived from this
		/// class can set or read it directly.
		/// </summary>
		protected bool disableOutputRepRateComboWhileConfiguring;
		/// <summary>
		/// The two servo-touch disable flags are private bools that start false. They are distinct
		/// from the double fields touchBaseplate and touchDiode3 declared further down.
		/// </summary>
		private bool disableBaseplateServoTouch;
		private bool disableDiode3ServoTouch;

		// Documented communications variables.
		//
		internal bool modelockOn;
		/// <summary>
		/// Photodiode settings are stored as double gain/threshold pairs: one pair each for
		/// photodiodes 1 to 4, plus pairs named All and S. All twelve values start at 0.0.
		/// modelockOn, just above, is internal and therefore visible to the whole assembly.
		/// </summary>
		private double photodiode1Gain;
		private double photodiode1Threshold;
		private double photodiode2Gain;
		private double photodiode2Threshold;
		private double photodiode3Gain;
		private double photodiode3Threshold;
		private double photodiode4Gain;
		private double photodiode4Threshold;
		private double photodiodeAllGain;
		private double photodiodeAllThreshold;
		private double photodiodeSGain;
		private double photodiodeSThreshold;
		/// <summary>
		/// The diode3 current values and the diode on/off flags that follow are protected, so
		/// derived forms share the same storage instead of keeping copies. The doubles start at 0.0
		/// and the flags start false.
		/// </summary>
		protected double diode3Current;
		protected double diode3CurrentDrive;
		protected double diode3SetCurrent;
		protected double diode3RatedCurrent;
		protected bool diodeSeedOn;
		protected bool diode1On;
		protected bool diode2On;
		protected bool diode3On;
		/// <summary>
		/// d3setCurrent and d3ratedCurrent are private doubles held apart from the protected
		/// diode3SetCurrent and diode3RatedCurrent. They are distinct storage, so writing one pair
		/// never changes the other.
		/// </summary>
		private double d3setCurrent;
		private double d3ratedCurrent;
		/// <summary>
		/// These doubles, from thgstr down to baseplateTemp, start at 0.0, so a stored 0.0 cannot
		/// be told apart from a value that was never assigned.
		/// </summary>
		private double thgstr;
		private double thgstr2;
		private double str;
		private double str2;
		private double chst;
		private double heatstTemp;
		private double seedStemp;
		private double d1t;
		private double d2t;
		private double d3t;
		private double baseplateTemp;
		/// <summary>
		/// d3llEn and dsllEn are doubles rather than bools, so any on/off reading taken from them
		/// depends on how their numeric value is compared.
		/// </summary>
		private double d3llEn;
		private double dsllEn;
		private double sigOffset;
		private double shgAlign;
		private double uvIntensity;
		/// <summary>
		/// The two output-power-stabilizer values and the two powerStabilizer values are four
		/// independent doubles, each starting at 0.0.
		/// </summary>
		private double outputPowerStabilizerCenterFrequency;
		private double outputPowerStabilizerSpan;
		private double powerStabilizerControlFrequency;
		private double powerStabilizerManualVoltage;
		/// <summary>
		/// The baseplate temperature setpoint, deadband and gain are doubles, while the averaging
		/// sample count two lines below is an int. The protected pd3v is declared between them and
		/// is not part of that set.
		/// </summary>
		private double baseplateTemperatureSetpoint;
		protected double pd3v;
		private double baseplateTemperatureDeadband;
		private double baseplateTemperatureGain;
		/// <summary>
		/// As an int, the sample count starts at 0. Any code that divides by it before it is
		/// assigned would divide by zero.
		/// </summary>
		private int baseplateTemperatureAvgSamples;
		/// <summary>
		/// pulseMode and masterRepRateDivider are protected ints, so derived forms can read or
		/// change them. Both start at 0.
		/// </summary>
		protected int pulseMode;
		protected int masterRepRateDivider;
		/// <summary>
		/// The two bypass flags are independent private bools. Either one can be true without the
		/// other, and both start false.
		/// </summary>
		private bool bypassOutputUvStabilizer;
		private bool bypassAmplifierUvStabilizer;
		private double d3dbDTrig;
		private double avgPowerAlarmThreshold;
		/// <summary>
		/// The three webcam counters are plain ints that start at 0. Their names are kept as they
		/// stand.
		/// </summary>
		private int webcamShutOnStart;
		private int webcamShutOnEnd;
		private int webcamShutCount;
		/// <summary>
		/// maxPd3v and minPd3v both start at 0.0, so until either is assigned the maximum equals
		/// the minimum.
		/// </summary>
		private double maxPd3v;
		private double minPd3v;
		/// <summary>
		/// boostMode, boostCount and boostCountMonitor are three separate ints. Each starts at 0
		/// and can change independently of the others.
		/// </summary>
		private int boostMode;
		private int boostCount;
		private int boostCountMonitor;
		/// <summary>
		/// touchBaseplate and touchDiode3 are doubles that start at 0.0. They are separate from the
		/// disable…ServoTouch bool flags declared earlier.
		/// </summary>
		private double touchBaseplate;
		private double touchDiode3;
		/// <summary>
		/// From here on, the seed servo, diode3 servo, baseplate servo and photodiode 1–3
		/// stabilizer fields are declared interleaved rather than grouped. Each start/end counter
		/// pair is a pair of ints that both start at 0.
		/// </summary>
		private int seedServoOnStartCounter;
		private int seedServoOnEndCounter;
		private int seedServoSampleCount;
		/// <summary>
		/// The seed servo photodiode and current setpoints are two separate doubles, followed by
		/// deadband and gain doubles for each of the same two quantities.
		/// </summary>
		private double seedServoPhotodiodeSetpoint;
		private double seedServoCurrentSetpoint;
		/// <summary>
		/// The diode3 servo start/end counters and the diode3 servo setpoint, deadband and gain
		/// doubles mirror the seed servo fields one for one. They are stored separately, so
		/// changing one servo's values leaves the other's untouched.
		/// </summary>
		private int diode3ServoOnStartCounter;
		private int diode3ServoOnEndCounter;
		private double seedServoPhotodiodeDeadband;
		private double seedServoCurrentDeadband;
		/// <summary>
		/// The baseplate servo counters are ints declared alongside the seed servo deadbands, not
		/// next to the baseplate temperature settings above.
		/// </summary>
		private int baseplateServoOnStartCounter;
		private int baseplateServoOnEndCounter;
		private double seedServoPhotodiodeGain;
		private double seedServoCurrentGain;
		/// <summary>
		/// The photodiode 1, 2 and 3 stabilizer start/end counters are six ints, one start and one
		/// end for each photodiode, all starting at 0.
		/// </summary>
		private int photodiode1StabilizerStartCounter;
		private int photodiode1StabilizerEndCounter;
		private double diode3ServoPhotodiodeSetpoint;
		private double diode3ServoCurrentSetpoint;
		private int photodiode2StabilizerStartCounter;
		private int photodiode2StabilizerEndCounter;
		private double diode3ServoPhotodiodeDeadband;
		private double diode3ServoCurrentDeadband;
		private int photodiode3StabilizerStartCounter;
		private int photodiode3StabilizerEndCounter;
		/// <summary>
		/// diode3ServoEnabled and seedServoEnabled (below) are private bools that start false,
		/// separate from the diode on/off flags above.
		/// </summary>
		private bool diode3ServoEnabled;
		private double diode3ServoPhotodiodeGain;
		private double diode3ServoCurrentGain;
		/// <summary>
		/// bumpSeedCurrent and bumpDiode3Current are doubles separate from the setpoint and current
		/// fields, so assigning them leaves those fields unchanged.
		/// </summary>
		private double bumpSeedCurrent;
		private double bumpDiode3Current;
		private double powerStabilizerVacuumPressureMaximum;
		/// <summary>
		/// photodiode2GainFactor is a double distinct from photodiode2Gain. The two are stored
		/// independently.
		/// </summary>
		private double photodiode2GainFactor;
		private bool seedServoEnabled;
		/// <summary>
		/// setRow is protected, whereas numRows is internal, so derived forms in other assemblies
		/// can reach setRow but not numRows.
		/// </summary>
		protected int setRow;
		/// <summary>
		/// statusMessage starts as null, not as an empty string, so any string operation on it
		/// before it is first assigned would meet null.
		/// </summary>
		private string statusMessage;
		/// <summary>
		/// peakComputationMethod and peakSearchSamples are ints that start at 0.
		/// </summary>
		private int peakComputationMethod;
		private int peakSearchSamples;
		/// <summary>
		/// The step is stored as decimal, while the surrounding settings are double. Decimal holds
		/// a value such as 0.1 exactly, so ten additions of 0.1 give exactly 1.0, which double
		/// arithmetic does not guarantee.
		/// </summary>
		private decimal increaseAllCurrentStep;
		/// <summary>
		/// vacuumStateMachineGranted starts false, independent of the two vacuum state machine
		/// check boxes declared among the controls.
		/// </summary>
		private bool vacuumStateMachineGranted;

		/// <summary>
		/// These three fields hold instances of delegate types nested in DataLogger, one each for
		/// connection, new-data and access-level-change callbacks. Each stays null until it is
		/// assigned.
		/// </summary>
		private DataLogger.ConnectionDelegate connectionDelegate;
		private DataLogger.NewDataDelegate newDataDelegate;
		private DataLogger.AccessLevelChangeDelegate accessLevelChangeDelegate;

		/// <summary>
		/// components is typed as the System.ComponentModel.IContainer interface, so any container
		/// implementation can be stored in it. It is null until assigned.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The control fields from here to the constructors are references to Windows Forms
		/// controls and to the Led, MyListView and GuiUpDownControl types from DraveLia and
		/// BaseGui. Each is null until it is created and assigned.
		/// </summary>
		private System.Windows.Forms.GroupBox stateGroupBox;
		private System.Windows.Forms.GroupBox flashlampGroupBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private DraveLia.Led qswitchLed;
		private System.Windows.Forms.Label softStopLabel;
		/// <summary>
		/// tabControl and several tab pages are protected, so derived forms can add, remove or
		/// reorder pages. The other tab pages are private.
		/// </summary>
		protected System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage mltabPage;
		protected System.Windows.Forms.TabPage temperatureTabPage;
		private System.Windows.Forms.TabPage hardwareTabPage;
		private System.Windows.Forms.TabPage servoTabPage;
		private System.Windows.Forms.GroupBox modelockGroupBox;
		private System.Windows.Forms.Label modelockLabel;
		private System.Windows.Forms.Label modelockCaptionLabel;
		private System.Windows.Forms.Label repRateLabel;
		/// <summary>
		/// The output and amplifier frequency setpoints use BaseGui.GuiUpDownControl rather than
		/// the standard NumericUpDown.
		/// </summary>
		private BaseGui.GuiUpDownControl outputFrequencySetpointUpDown;
		private System.Windows.Forms.TabPage sumChatterTabPage;
		private System.Windows.Forms.TabPage copyrightMonacoTabPage;
		private System.Windows.Forms.Button logoButton;
		protected System.Windows.Forms.Label guiTitleLabel;
		private System.Windows.Forms.Label outputFrequencyLabel;
		private BaseGui.GuiUpDownControl amplifierFrequencySetpointUpDown;
		private System.Windows.Forms.GroupBox outputFrequencyGroupBox;
		private DraveLia.Led outputFrequencyLed;
		/// <summary>
		/// The photodiode graph buttons and the numbered labels in this run are protected, so
		/// derived forms can relabel or move them. The number in a label's name is the only thing
		/// that tells one label from another.
		/// </summary>
		protected System.Windows.Forms.Button photodiode4GraphButton;
		protected System.Windows.Forms.Label label55;
		protected System.Windows.Forms.Label label54;
		protected System.Windows.Forms.Label label45;
		protected System.Windows.Forms.Button photodiode3GraphButton;
		protected System.Windows.Forms.Label label53;
		protected System.Windows.Forms.Label label52;
		protected System.Windows.Forms.Label label41;
		protected System.Windows.Forms.Button photodiode2GraphButton;
		protected System.Windows.Forms.Label label50;
		protected System.Windows.Forms.Label label48;
		protected System.Windows.Forms.Label label34;
		protected System.Windows.Forms.Label label56;
		protected System.Windows.Forms.Label label58;
		/// <summary>
		/// processorLed and the four interlock LEDs are protected DraveLia.Led references, open to
		/// derived forms.
		/// </summary>
		protected DraveLia.Led processorLed;
		protected System.Windows.Forms.Label label59;
		protected System.Windows.Forms.Label label57;
		protected System.Windows.Forms.Label label61;
		protected System.Windows.Forms.Label label60;
		protected DraveLia.Led headInterlockLed;
		protected DraveLia.Led systemInterlockLed;
		protected DraveLia.Led customerSoftInterlockLed;
		protected DraveLia.Led customerHardInterlockLed;
		protected System.Windows.Forms.Button photodiode1GraphButton;
		protected System.Windows.Forms.Label label38;
		protected System.Windows.Forms.Label label44;
		protected System.Windows.Forms.Label label37;
		/// <summary>
		/// The correlation controls are private: two value labels, lag and normalized lag labels, a
		/// time base label and a correlate button.
		/// </summary>
		private System.Windows.Forms.Label correlationValueLabel;
		private System.Windows.Forms.Button correlateButton;
		private System.Windows.Forms.Label lagLabel;
		private System.Windows.Forms.Label normalizedLagLabel;
		protected System.Windows.Forms.TabPage currentTabPage;
		private System.Windows.Forms.Label timeBaseLabel;
		private System.Windows.Forms.Label normalizedCorrelationValueLabel;
		/// <summary>
		/// The diode 1 and diode 2 group boxes are protected, but the set-up-down, text, caption,
		/// units, graph button and LED inside each are private. Derived forms can move the whole
		/// group but cannot reach its parts.
		/// </summary>
		protected System.Windows.Forms.GroupBox diode2GroupBox;
		private BaseGui.GuiUpDownControl diode2CurrentSetUpDown;
		private System.Windows.Forms.Label diode2CurrentText;
		private System.Windows.Forms.Label diode2CurrentCaptionLabel;
		private System.Windows.Forms.Label diode2CurrentUnitsLabel;
		private System.Windows.Forms.Button diode2CurrentGraphButton;
		private DraveLia.Led diode2CurrentLed;
		protected System.Windows.Forms.GroupBox diode1GroupBox;
		private BaseGui.GuiUpDownControl diode1CurrentSetUpDown;
		private System.Windows.Forms.Label diode1CurrentText;
		private System.Windows.Forms.Label diode1CurrentCaptionLabel;
		private System.Windows.Forms.Label diode1CurrentUnitsLabel;
		private System.Windows.Forms.Button diode1CurrentGraphButton;
		private DraveLia.Led diode1CurrentLed;
		/// <summary>
		/// The increase-all-current controls: a button, a label, and the GuiUpDownControl
		/// diodeIncreaseAllCurrentBy with its caption label.
		/// </summary>
		private System.Windows.Forms.Button diodeIncreaseAllCurrentButton;
		private System.Windows.Forms.Label diodeIncreaseAllCurrentNow;
		private BaseGui.GuiUpDownControl diodeIncreaseAllCurrentBy;
		private System.Windows.Forms.Label diodeIncreaseAllCurrentByLabel;
		/// <summary>
		/// The seed diode current block has separate rated-current and current-set up-down
		/// controls, each with its own label.
		/// </summary>
		private BaseGui.GuiUpDownControl diodeSeedRatedCurrentSetUpDown;
		private System.Windows.Forms.Label diodeSeedRatedCurrentLabel;
		private BaseGui.GuiUpDownControl diodeSeedCurrentSetUpDown;
		private System.Windows.Forms.Label diodeSeedCurrentSetLabel;
		private System.Windows.Forms.Button diodeSeedCurrentGraphButton;
		private System.Windows.Forms.GroupBox diodeSeedCurrentGroupBox;
		private System.Windows.Forms.Label diodeSeedCurrentText;
		private System.Windows.Forms.Label diodeSeedCurrentCaptionLabel;
		private DraveLia.Led diodeSeedCurrentLed;
		protected System.Windows.Forms.Button diodeAllCurrentGraphButton;
		/// <summary>
		/// The All current block mirrors the seed block and adds a plain button,
		/// diodeAllCurrentButton, next to the protected graph button declared just before it.
		/// </summary>
		private System.Windows.Forms.GroupBox diodeAllCurrentGroupBox;
		private BaseGui.GuiUpDownControl diodeAllRatedCurrentSetUpDown;
		private System.Windows.Forms.Label diodeAllRatedCurrentLabel;
		private BaseGui.GuiUpDownControl diodeAllCurrentSetUpDown;
		private System.Windows.Forms.Label diodeAllCurrentSetLabel;
		private System.Windows.Forms.Label diodeAllCurrentText;
		private System.Windows.Forms.Label diodeAllCurrentCaptionLabel;
		private System.Windows.Forms.Button diodeAllCurrentButton;
		private DraveLia.Led diodeAllCurrentLed;
		/// <summary>
		/// diode3GroupBox is protected, while the diode3 text, caption and rated-current labels are
		/// private.
		/// </summary>
		protected System.Windows.Forms.GroupBox diode3GroupBox;
		private System.Windows.Forms.Label diode3CurrentText;
		private System.Windows.Forms.Label diode3CurrentCaptionLabel;
		private System.Windows.Forms.Label diode3RatedCurrentLabel;
		/// <summary>
		/// The diode 1 temperature controls are the only temperature block in this run with a servo
		/// button. The diode 2, seed, shg and str blocks that follow each have a setpoint up-down,
		/// graph button, text, labels and servo LED, but no servo button.
		/// </summary>
		private BaseGui.GuiUpDownControl diode1TempSetpointUpDown;
		private System.Windows.Forms.Button diode1TempGraphButton;
		private System.Windows.Forms.Button diode1TempServoButton;
		private System.Windows.Forms.Label diode1TempText;
		private System.Windows.Forms.Label diode1TempLabel;
		private System.Windows.Forms.Label diode1TempSetpointLabel;
		private System.Windows.Forms.Label diode1TempCaptionLabel;
		private System.Windows.Forms.Label diode1TempUnitsLabel;
		private DraveLia.Led diode1TempServoLed;
		private BaseGui.GuiUpDownControl diode2TempSetpointUpDown;
		private System.Windows.Forms.Button diode2TempGraphButton;
		private System.Windows.Forms.Label diode2TempText;
		private System.Windows.Forms.Label diode2TempLabel;
		private System.Windows.Forms.Label diode2TempSetpointLabel;
		private System.Windows.Forms.Label diode2TempCaptionLabel;
		private System.Windows.Forms.Label diode2TempUnitsLabel;
		private DraveLia.Led diode2TempServoLed;
		private BaseGui.GuiUpDownControl diodeSeedTempSetpointUpDown;
		private System.Windows.Forms.Button diodeSeedTempGraphButton;
		private System.Windows.Forms.Label diodeSeedTempText;
		private System.Windows.Forms.Label diodeSeedTempLabel;
		private System.Windows.Forms.Label diodeSeedTempSetpointLabel;
		private System.Windows.Forms.Label diodeSeedTempCaptionLabel;
		private System.Windows.Forms.Label diodeSeedTempUnitsLabel;
		private DraveLia.Led diodeSeedTempServoLed;
		private BaseGui.GuiUpDownControl shgTempSetpointUpDown;
		private System.Windows.Forms.Button shgTempGraphButton;
		private System.Windows.Forms.Label shgTempText;
		private System.Windows.Forms.Label shgTempLabel;
		private System.Windows.Forms.Label shgTempSetpointLabel;
		private System.Windows.Forms.Label shgTempCaptionLabel;
		private System.Windows.Forms.Label shgTempUnitsLabel;
		private DraveLia.Led shgTempServoLed;
		private BaseGui.GuiUpDownControl strTempSetpointUpDown;
		private System.Windows.Forms.Button strTempGraphButton;
		private System.Windows.Forms.Label strTempText;
		private System.Windows.Forms.Label strTempLabel;
		private System.Windows.Forms.Label strTempSetpointLabel;
		private System.Windows.Forms.Label strTempCaptionLabel;
		private System.Windows.Forms.Label strTempUnitsLabel;
		private DraveLia.Led strTempServoLed;
		/// <summary>
		/// The str2 block declares only a graph button, a servo button, text and an LED. Its group
		/// box is declared further down.
		/// </summary>
		private System.Windows.Forms.Button str2TempGraphButton;
		private System.Windows.Forms.Button str2TempServoButton;
		private System.Windows.Forms.Label str2TempText;
		private DraveLia.Led str2TempServoLed;
		/// <summary>
		/// The photodiode 1–4 and S group boxes, buttons, voltage labels and LEDs are all
		/// protected, so derived forms can reach every part of these blocks.
		/// </summary>
		protected System.Windows.Forms.GroupBox photodiode3GroupBox;
		protected System.Windows.Forms.Button photodiode3Button;
		protected System.Windows.Forms.Label label30;
		protected System.Windows.Forms.Label photodiode3VoltageLabel;
		protected DraveLia.Led photodiode3Led;
		protected System.Windows.Forms.GroupBox photodiode2GroupBox;
		protected System.Windows.Forms.Label label33;
		protected System.Windows.Forms.Button photodiode2Button;
		protected System.Windows.Forms.Label label36;
		protected System.Windows.Forms.Label label39;
		protected System.Windows.Forms.Label photodiode2VoltageLabel;
		protected DraveLia.Led photodiode2Led;
		protected System.Windows.Forms.GroupBox photodiode1GroupBox;
		protected System.Windows.Forms.Label label49;
		protected System.Windows.Forms.Button photodiode1Button;
		protected System.Windows.Forms.Label label47;
		protected System.Windows.Forms.Label label43;
		protected System.Windows.Forms.Label photodiode1VoltageLabel;
		protected DraveLia.Led photodiode1Led;
		/// <summary>
		/// Six private LEDs, one each for digital flyback, ADC over/under, PC switch, power head
		/// interlock, compute loss and camera loss.
		/// </summary>
		private DraveLia.Led digitalFlybackLed;
		private DraveLia.Led adcOverUnderLed;
		private DraveLia.Led pcSwitchLed;
		private DraveLia.Led powerHeadInterlockLed;
		private DraveLia.Led computeLossLed;
		private DraveLia.Led cameraLossLed;
		protected System.Windows.Forms.GroupBox photodiode4GroupBox;
		protected System.Windows.Forms.Button photodiode4Button;
		protected System.Windows.Forms.Label label17;
		protected System.Windows.Forms.Label photodiode4VoltageLabel;
		protected DraveLia.Led photodiode4Led;
		/// <summary>
		/// vacuumStateMachineAvailableColor is declared as a CheckBox, not as a Label or Led, and
		/// sits next to the enable check box.
		/// </summary>
		private System.Windows.Forms.CheckBox vacuumStateMachineAvailableColor;
		private System.Windows.Forms.CheckBox vacuumStateMachineEnableCheckBox;
		/// <summary>
		/// The pd3v limit controls: a max label and up-down, a reset-limits button, a caption, a
		/// min reset button and a min label.
		/// </summary>
		private System.Windows.Forms.Label maxPd3vLabel;
		private BaseGui.GuiUpDownControl setMaxPd3v;
		private System.Windows.Forms.Button resetPd3vLimitsButton;
		private System.Windows.Forms.Label pd3vLabelCaption;
		private System.Windows.Forms.Button minPd3vResetButton;
		private System.Windows.Forms.Label minPd3vLabel;
		/// <summary>
		/// The lookup table controls: load, save, dump, clear and export buttons, an auto-refresh
		/// check box, and a dedicated tab page.
		/// </summary>
		private System.Windows.Forms.Button lookupTableLoadButton;
		private System.Windows.Forms.Button lookupTableSaveButton;
		private System.Windows.Forms.TabPage lookupTableDumpTabPage;
		/// <summary>
		/// The lookup table list uses DraveLia.MyListView rather than the standard ListView.
		/// </summary>
		private DraveLia.MyListView lookupTableListView;
		private System.Windows.Forms.Button lookupTableDumpButton;
		private System.Windows.Forms.Button lookupTableClearButton;
		private System.Windows.Forms.Button lookupTableExportButton;
		private System.Windows.Forms.CheckBox lookupTableAutoRefreshCheckBox;
		/// <summary>
		/// groupBox7 holds the protected photodiode S button, voltage label and LED declared right
		/// after it.
		/// </summary>
		protected System.Windows.Forms.GroupBox groupBox7;
		protected System.Windows.Forms.Button photodiodeSButton;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label photodiodeSVoltageLabel;
		protected DraveLia.Led photodiodeSLed;
		/// <summary>
		/// The baseplate servo page and group box are private, but its LED, labels and button are
		/// protected. The check box and the gain, setpoint and deadband up-downs are private.
		/// </summary>
		private System.Windows.Forms.TabPage baseplateServoTabPage;
		private System.Windows.Forms.GroupBox baseplateServoGroupBox;
		protected DraveLia.Led baseplateServoLed;
		private System.Windows.Forms.CheckBox baseplateServoCheckBox;
		private BaseGui.GuiUpDownControl baseplateServoGainUpDown;
		protected System.Windows.Forms.Label label18;
		protected System.Windows.Forms.Label label8;
		protected System.Windows.Forms.Label baseplateServoBtLabel;
		private BaseGui.GuiUpDownControl baseplateServoSetpointUpDown;
		protected System.Windows.Forms.Label label26;
		protected System.Windows.Forms.Button baseplateServoButton;
		protected System.Windows.Forms.Label label63;
		protected System.Windows.Forms.Label baseplateServoChstLabel;
		protected System.Windows.Forms.Label label46;
		protected System.Windows.Forms.Label baseplateServoChtLabel;
		private BaseGui.GuiUpDownControl baseplateServoDeadbandUpDown;
		protected System.Windows.Forms.Label label11;
		/// <summary>
		/// The seed servo group has up-downs for photodiode and current setpoint, deadband and
		/// gain, plus an only-check-box and an LED.
		/// </summary>
		private System.Windows.Forms.GroupBox diodeSeedGroupBox;
		protected System.Windows.Forms.Button seedServoButton;
		private BaseGui.GuiUpDownControl seedServoPhotodiodeSetpointUpDown;
		protected System.Windows.Forms.Label label29;
		private BaseGui.GuiUpDownControl seedServoCurrentSetpointUpDown;
		protected System.Windows.Forms.Label label62;
		private BaseGui.GuiUpDownControl seedServoCurrentDeadbandUpDown;
		protected System.Windows.Forms.Label label64;
		protected System.Windows.Forms.Label label67;
		protected System.Windows.Forms.Label seedServoCurrentLabel;
		protected System.Windows.Forms.Label label70;
		protected System.Windows.Forms.Label seedServoPhotodiodeLabel;
		private System.Windows.Forms.CheckBox seedServoOnlyCheckBox;
		protected DraveLia.Led seedServoLed;
		private BaseGui.GuiUpDownControl seedServoPhotodiodeDeadbandUpDown;
		protected System.Windows.Forms.Label label65;
		private BaseGui.GuiUpDownControl seedServoCurrentGainUpDown;
		protected System.Windows.Forms.Label label69;
		private BaseGui.GuiUpDownControl seedServoPhotodiodeGainUpDown;
		protected System.Windows.Forms.Label label66;
		/// <summary>
		/// The diode3 stabilization group mirrors the seed servo group and adds a pd3v2 enable
		/// check box, a reset button and a status label.
		/// </summary>
		private System.Windows.Forms.GroupBox diode3StabilizationGroupBox;
		protected System.Windows.Forms.Button diode3ServoButton;
		private BaseGui.GuiUpDownControl diode3ServoCurrentSetpointUpDown;
		protected System.Windows.Forms.Label label73;
		private BaseGui.GuiUpDownControl diode3ServoPhotodiodeSetpointUpDown;
		protected System.Windows.Forms.Label label75;
		private BaseGui.GuiUpDownControl diode3ServoCurrentDeadbandUpDown;
		protected System.Windows.Forms.Label label76;
		private BaseGui.GuiUpDownControl diode3ServoPhotodiodeDeadbandUpDown;
		protected System.Windows.Forms.Label label77;
		protected System.Windows.Forms.Label label78;
		protected System.Windows.Forms.Label diode3ServoCurrentLabel;
		protected System.Windows.Forms.Label label80;
		protected System.Windows.Forms.Label diode3ServoPhotodiodeLabel;
		private System.Windows.Forms.CheckBox diode3ServoOnlyCheckBox;
		protected DraveLia.Led diode3ServoLed;
		private System.Windows.Forms.CheckBox pd3v2ServoEnabledCheckBox;
		private System.Windows.Forms.Button diode3ServoResetButton;
		private System.Windows.Forms.Label diode3ServoStatusLabel;
		/// <summary>
		/// The heatsink temperature block follows the same layout as the diode temperature blocks.
		/// </summary>
		private BaseGui.GuiUpDownControl heatsinkTempSetpointUpDown;
		private System.Windows.Forms.Button heatsinkTempGraphButton;
		private System.Windows.Forms.Label heatsinkTempText;
		private System.Windows.Forms.Label heatsinkTempLabel;
		private System.Windows.Forms.Label heatsinkTempSetpointLabel;
		private System.Windows.Forms.Label heatsinkTempCaptionLabel;
		private System.Windows.Forms.Label heatsinkTempUnitsLabel;
		private DraveLia.Led heatsinkTempServoLed;
		/// <summary>
		/// targetStateComboBox is protected, so derived forms can change its items.
		/// </summary>
		protected System.Windows.Forms.ComboBox targetStateComboBox;
		protected System.Windows.Forms.Label photodiode2Label;
		protected System.Windows.Forms.Label photodiode1Label;
		/// <summary>
		/// The safety latch, signal and enable group boxes, along with settings, status and faults,
		/// are protected containers.
		/// </summary>
		protected System.Windows.Forms.GroupBox safetyLatchGroupBox;
		protected System.Windows.Forms.GroupBox safetySignalGroupBox;
		protected System.Windows.Forms.GroupBox safetyEnableGroupBox;
		protected System.Windows.Forms.Button photodiodeAllButton;
		protected System.Windows.Forms.TabPage photodiodesTabPage;
		protected BaseGui.GuiUpDownControl photodiode2GainUpDown;
		protected BaseGui.GuiUpDownControl photodiode2ThresholdUpDown;
		protected System.Windows.Forms.Button modelockWindowToolButton;
		protected BaseGui.GuiUpDownControl photodiode1GainUpDown;
		protected BaseGui.GuiUpDownControl photodiode1ThresholdUpDown;
		protected System.Windows.Forms.GroupBox settingsGroupBox;
		protected System.Windows.Forms.GroupBox statusGroupBox;
		protected System.Windows.Forms.GroupBox faultsGroupBox;
		private System.Windows.Forms.Label statusMessageLabel;
		private System.Windows.Forms.GroupBox toolsGroupBox;
		/// <summary>
		/// The seeder burst shape and peak power optimizer tool buttons are protected. The
		/// toolsGroupBox that holds them is private.
		/// </summary>
		protected System.Windows.Forms.Button seederBurstShapeToolButton;
		protected System.Windows.Forms.Button peakPowerOptimizerToolButton;
		protected System.Windows.Forms.GroupBox shgTempGroupBox;
		protected System.Windows.Forms.GroupBox strTempGroupBox;
		protected System.Windows.Forms.GroupBox str2TempGroupBox;
		/// <summary>
		/// diode3RatedCurrentSetUpDown and diode3CurrentSetUpDown are protected, but
		/// diode3CurrentSetpointUpDown below is a separate, private up-down. Changing one control
		/// does not change the other.
		/// </summary>
		protected BaseGui.GuiUpDownControl diode3RatedCurrentSetUpDown;
		protected BaseGui.GuiUpDownControl diode3CurrentSetUpDown;
		protected System.Windows.Forms.Label diode3CurrentText1;
		protected System.Windows.Forms.Button diode3CurrentGraphButton;
		protected System.Windows.Forms.TabPage triggeringTabPage;
		protected System.Windows.Forms.GroupBox diode2TempGroupBox;
		protected System.Windows.Forms.GroupBox diode1TempGroupBox;
		protected DraveLia.Led diode3CurrentLed;
		private BaseGui.GuiUpDownControl diode3CurrentSetpointUpDown;
		private System.Windows.Forms.Label diode3CurrentSetpointLabel;
		protected System.Windows.Forms.Label label90;
		protected System.Windows.Forms.Label baseplateTemp1Text;
		protected System.Windows.Forms.GroupBox diodeSeedTempGroupBox;
		protected System.Windows.Forms.GroupBox baseplateTemperatureGroupBox;
		/// <summary>
		/// The boost mode and boost count indicators are an LED plus value and caption labels.
		/// </summary>
		private DraveLia.Led boostModeLed;
		private System.Windows.Forms.Label boostModeLabel;
		private System.Windows.Forms.Label boostCountLabel;
		private System.Windows.Forms.Label boostCountCaptionLabel;
		private System.Windows.Forms.Label boostModeCaptionLabel;
		/// <summary>
		/// The THG stage 2 and stage 1 blocks each have a setpoint up-down, graph and servo
		/// buttons, labels and an LED. Only their group boxes are protected.
		/// </summary>
		protected System.Windows.Forms.GroupBox thg2TempGroupBox;
		private BaseGui.GuiUpDownControl thgStage2TempSetBaseplateUpDown;
		private System.Windows.Forms.Button thgStage2TempGraphButton;
		private System.Windows.Forms.Button thgStage2TempServoButton;
		private System.Windows.Forms.Label thgStage2TempTextLabel;
		private System.Windows.Forms.Label thgStage2TempLabel;
		private System.Windows.Forms.Label thgStage2TempSetpointLabel;
		private System.Windows.Forms.Label thgStage2TempCaptionLabel;
		private System.Windows.Forms.Label thgStage2TempUnitsLabel;
		private DraveLia.Led thgStage2TempServoLed;
		protected System.Windows.Forms.GroupBox thg1TempGroupBox;
		private BaseGui.GuiUpDownControl thgStage1TempSetBaseplateUpDown;
		private System.Windows.Forms.Button thgStage1TempGraphButton;
		private System.Windows.Forms.Button thgStage1TempServoButton;
		private System.Windows.Forms.Label thgStage1TempTextLabel;
		private System.Windows.Forms.Label thgStage1TempLabel;
		private System.Windows.Forms.Label thgStage1TempSetpointLabel;
		private System.Windows.Forms.Label thgStage1TempCaptionLabel;
		private System.Windows.Forms.Label thgStage1TempUnitsLabel;
		private DraveLia.Led thgStage1TempServoLed;
		/// <summary>
		/// The power ratings group has a value label and a caption label. The clear button and the
		/// str power warning LED follow it.
		/// </summary>
		private System.Windows.Forms.GroupBox allPowerRatingsGroupBox;
		private System.Windows.Forms.Label powerRatingsLabel;
		private System.Windows.Forms.Label powerRatingsCaptionLabel;
		private System.Windows.Forms.Button clearAbsMessageButton;
		private DraveLia.Led strPowerWarningLed;
		/// <summary>
		/// The bt external and internal temperature blocks each have setpoint, caption and units
		/// labels, a graph button and a warning LED. Their value labels are protected.
		/// </summary>
		protected System.Windows.Forms.GroupBox btExtTempGroupBox;
		private System.Windows.Forms.Label btExtTempSetpointLabel;
		private System.Windows.Forms.Label btExtTempSetpointCaptionLabel;
		private System.Windows.Forms.Label btExtTempCaptionLabel;
		private System.Windows.Forms.Label btExtTempUnitsLabel;
		protected System.Windows.Forms.Label btExtTempLabel;
		protected System.Windows.Forms.Label btExtTempText;
		private System.Windows.Forms.Button btExtTempGraphButton;
		private DraveLia.Led baseplateTempWarningLed;
		protected System.Windows.Forms.GroupBox btIntTempGroupBox;
		private System.Windows.Forms.Label btIntTempSetpointLabel;
		private System.Windows.Forms.Label btIntTempSetpointCaptionLabel;
		private System.Windows.Forms.Label btIntTempCaptionLabel;
		private System.Windows.Forms.Label btIntTempUnitsLabel;
		protected System.Windows.Forms.Label label94;
		protected System.Windows.Forms.Label btIntTempText;
		private System.Windows.Forms.Button btIntTempGraphButton;
		private DraveLia.Led baseplateTempWarningLed2;
		/// <summary>
		/// The UV photodiode group box, button, label and LED are all protected.
		/// </summary>
		protected System.Windows.Forms.GroupBox uvPhotodiodeGroupBox;
		protected System.Windows.Forms.Button uvPhotodiodeButton;
		protected System.Windows.Forms.Label uvPhotodiodeLabel;
		protected DraveLia.Led uvPhotodiodeLed;
		private System.Windows.Forms.Label thy2TempLabel;
		private System.Windows.Forms.Label str2TempLabel;
		private System.Windows.Forms.Label thgTempLabel;
		/// <summary>
		/// crystalMapButton and pulsingButton are protected, while hardwareDebugButton between them
		/// is private.
		/// </summary>
		protected System.Windows.Forms.Button crystalMapButton;
		private System.Windows.Forms.Button hardwareDebugButton;
		protected System.Windows.Forms.Button pulsingButton;
		private System.Windows.Forms.Button pulseWidthApplyButton;
		/// <summary>
		/// The pulse width adjustment controls are a check box, width and step up-downs, and an
		/// apply button inside a protected group box.
		/// </summary>
		protected System.Windows.Forms.GroupBox pulseWidthAdjustmentGroupBox;
		private System.Windows.Forms.CheckBox pulseWidthAdjustmentCheckBox;
		private BaseGui.GuiUpDownControl pulseWidthUpDown;
		/// <summary>
		/// The d3ll, dsll, chst, bt and pd labels are protected, so derived forms can write text
		/// into them. Their names are kept as they stand.
		/// </summary>
		protected System.Windows.Forms.Label d3lldbLabel;
		protected System.Windows.Forms.Label d3llmaxLabel;
		protected System.Windows.Forms.Label d3llmaxcLabel;
		protected System.Windows.Forms.Label label9;
		private BaseGui.GuiUpDownControl pulseWidthStepUpDown;
		protected System.Windows.Forms.Label d3llmaxLeftLabel;
		protected System.Windows.Forms.Label d3llrampLabel;
		protected System.Windows.Forms.Label d3llsvLabel;
		protected System.Windows.Forms.Label d3llperiodLabel;
		protected System.Windows.Forms.Label pd3vLabel;
		protected System.Windows.Forms.Label diode3ServoCurrentLabel2;
		protected System.Windows.Forms.Label dsllkickerLabel;
		protected System.Windows.Forms.Label dslldbLabel;
		protected System.Windows.Forms.Label dsllrampLabel;
		protected System.Windows.Forms.Label dsllperiodLabel;
		protected System.Windows.Forms.Label dsllsvLabel;
		protected System.Windows.Forms.Label dscLabel;
		protected System.Windows.Forms.Label pdsvLabel;
		protected System.Windows.Forms.Label dsllktimeLabel;
		protected System.Windows.Forms.Label d3llenLabel;
		protected System.Windows.Forms.Label dsllenLabel;
		protected System.Windows.Forms.Label chstonLabel;
		protected System.Windows.Forms.Label chstoffLabel;
		protected System.Windows.Forms.Label chstLabel;
		protected System.Windows.Forms.Label chtLabel;
		protected System.Windows.Forms.Label btenLabel;
		protected System.Windows.Forms.Label btLabel;
		protected System.Windows.Forms.Label btstLabel;
		/// <summary>
		/// The chiller, humidity and baseplate temperature graph buttons are protected.
		/// </summary>
		protected System.Windows.Forms.Button chillerTempGraphButton;
		protected System.Windows.Forms.Button humidityGraphButton;
		protected System.Windows.Forms.Button baseplateTempGraphButton;
		/// <summary>
		/// The amplifier and output rep-rate combo boxes are protected. The
		/// disableOutputRepRateComboWhileConfiguring flag above is protected too.
		/// </summary>
		protected System.Windows.Forms.ComboBox amplifierRepRateComboBox;
		protected System.Windows.Forms.ComboBox outputRepRateComboBox;
		/// <summary>
		/// The second baseplate temperature block mirrors the bt blocks, with a protected graph
		/// button and value label.
		/// </summary>
		protected System.Windows.Forms.GroupBox baseplateTemperature2GroupBox;
		private System.Windows.Forms.Label baseplateTemp2SetpointLabel;
		private System.Windows.Forms.Label baseplateTemp2SetpointCaptionLabel;
		private System.Windows.Forms.Label baseplateTemp2CaptionLabel;
		private System.Windows.Forms.Label baseplateTemp2UnitsLabel;
		protected System.Windows.Forms.Label label123;
		protected System.Windows.Forms.Label baseplateTemp2Text;
		protected System.Windows.Forms.Button baseplateTemp2GraphButton;
		private DraveLia.Led baseplateTemp2WarningLed;
		/// <summary>
		/// The trigger group box is protected and the trigger button is private.
		/// </summary>
		protected System.Windows.Forms.GroupBox triggerGroupBox;
		private System.Windows.Forms.Button triggerButton;

		/// <summary>
		/// Creates the form as an MDI child of mdiParent. The chained constructor runs first, and
		/// only then is MdiParent assigned.
		/// </summary>
		public MonacoBaseGuiForm(Form mdiParent)
				: this((BaseGuiForm)null)
		{
			// In Windows Forms, MdiParent must be a form whose IsMdiContainer is true, otherwise
			// the assignment throws ArgumentException. Passing null leaves the form top-level.
			this.MdiParent = mdiParent;
		}
		/// <summary>
		/// The parameterless constructor leaves MdiParent unset. The (BaseGuiForm) cast on null
		/// makes the call bind to the constructor typed BaseGuiForm instead of the one taking Form.
		/// </summary>
		public MonacoBaseGuiForm() : this((BaseGuiForm)null)
		{
		}
	}
}
