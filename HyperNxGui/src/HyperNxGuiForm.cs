using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using DraveLia;
using Microsoft.Win32;
using BaseGui;

namespace HyperNxGui
{
    [ClassInterface(ClassInterfaceType.None)]
    public partial class HyperNxGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Has no initializer and none of the constructors assign it, so it is null until some
        /// other code sets it. Anything that uses it must create it first or check for null.
        /// </summary>
        private SeederDataForm seederDataForm;
        /// <summary>
        /// These are the characters allowed in seeder photodiode data. The period is deliberately
        /// not in the list.
        /// </summary>
        private char[] validPhotodiodeCharacters = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ', '-', '#', '\r', '\n' }; // Characters valid in seeder data, minus the periods.
        /// <summary>
        /// Maps a state index to a name, but the constructor fills stateNames rather than this
        /// table. It therefore starts empty, and a lookup by index here throws KeyNotFoundException
        /// until entries are added.
        /// </summary>
        private Dictionary<int, string> stateIndexToStateName = new Dictionary<int, string>();
        /// <summary>
        /// Holds one bool per state index and starts empty. Reading a key that was never set
        /// through the indexer throws, so callers need ContainsKey or TryGetValue unless they know
        /// the key exists.
        /// </summary>
        private Dictionary<int, bool> stateFlags = new Dictionary<int, bool>();
        /// <summary>
        /// Public and mutable, so any other class can read or overwrite entries. A change made
        /// there is not reflected in stateNameToStateIndex, and the two tables then disagree.
        /// </summary>
        public Dictionary<int, string> stateNames = new Dictionary<int, string>();
        /// <summary>
        /// Lookups use the default string comparer, which is case-sensitive. "locked" or
        /// "LOCKEDDLCDONE" therefore do not match the keys added in the constructor.
        /// </summary>
        private Dictionary<string, int> stateNameToStateIndex = new Dictionary<string, int>();
        /// <summary>
        /// These three flags start true and no constructor resets them. A form made through
        /// CreateNewGuiWindow starts with its own fresh set at true and does not share them with
        /// the form that created it.
        /// </summary>
        private bool firstGains = true;
        private bool firstPowerTime = true;
        private bool firstPDCalibration = true;
        /// <summary>
        /// The nine display texts start as empty strings rather than null, so string operations on
        /// them are possible before any data has arrived.
        /// </summary>
        private string displayText1 = "";
        private string displayText2 = "";
        private string displayText3 = "";
        private string displayText4 = "";
        private string displayText5 = "";
        private string displayText6 = "";
        private string displayText7 = "";
        private string displayText8 = "";
        private string displayText9 = "";
        /// <summary>
        /// Each seeder data line is 32 characters long.
        /// </summary>
        private const int seederDataLineLength = 32;
        /// <summary>
        /// The index 64 is where a seeder data line starts.
        /// </summary>
        private const int startOfSeederLineIndex = 64;
        /// <summary>
        /// No initializer or constructor line sets these flags, so each starts at the language
        /// default of false.
        /// </summary>
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private bool flag4;
        private bool flag5;
        private bool flag6;
        private bool flag7;
        private bool flag8;
        private bool flag9;
        private bool flag10;
        /// <summary>
        /// These doubles have no initializer and start at 0.0. A division by one of them before it
        /// is assigned gives infinity or NaN rather than throwing.
        /// </summary>
        private double doubleValue1;
        private double doubleValue2;
        private double doubleValue3;
        private double doubleValue4;
        private double doubleValue5;
        /// <summary>
        /// Starts at 0 like every int field in this block, since none of them is initialized or
        /// assigned in the constructors.
        /// </summary>
        private int intValue1;
        private double doubleValue6;
        private double doubleValue7;
        private int intValue2;
        private int intValue3;
        private int intValue4;
        private int intValue5;
        private int intValue6;
        private int intValue7;
        private int intValue8;
        private int intValue9;
        private double doubleValue8;
        private double doubleValue9;
        private int intValue10;
        private int intValue11;
        private double doubleValue10;
        private int intValue12;
        private int intValue13;
        /// <summary>
        /// Like the flags above, these six start false in every new form instance.
        /// </summary>
        private bool flag11;
        private bool flag12;
        private bool flag13;
        private bool flag14;
        private bool flag15;
        private bool flag16;
        private int intValue14;
        private int intValue15;
        /// <summary>
        /// Defaults to 0.0f until assigned.
        /// </summary>
        private float floatValue;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned. An elapsed time measured from it before
        /// the first assignment comes out as a span of thousands of years rather than a small
        /// value.
        /// </summary>
        private DateTime lastTime;
        private bool flag17;
        /// <summary>
        /// These twelve ints all start at 0, so any code that treats 0 as "not yet set" cannot tell
        /// that apart from a real reading of 0.
        /// </summary>
        private int intValue16;
        private int intValue17;
        private int intValue18;
        private int intValue19;
        private int intValue20;
        private int intValue21;
        private int intValue22;
        private int intValue23;
        private int intValue24;
        private int intValue25;
        private int intValue26;
        private int intValue27;
        private bool flag18;
        private int intValue28;
        /// <summary>
        /// Null until the constructor assigns it. The constructor then subscribes the same instance
        /// to dataLogger.connectionEvent, which is why it is kept as a field.
        /// </summary>
        private BaseGui.DataLogger.ConnectionDelegate connectionDelegate;
        private BaseGui.DataLogger.NewDataDelegate newDataDelegate;
        /// <summary>
        /// This one is subscribed to the static DataLogger.accessLevelChangeEvent. The subscription
        /// therefore outlives this form for as long as the static event does, unless it is removed
        /// with -= using this same field.
        /// </summary>
        private BaseGui.DataLogger.AccessLevelChangeDelegate accessLevelChangeDelegate;
        /// <summary>
        /// Has no initializer, so it stays null unless InitializeComponent assigns it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// None of the control fields from here to the end of the list has an initializer. Each
        /// holds whatever InitializeComponent assigns.
        /// </summary>
        private GroupBox greenTemperatureGroupbox;
        private GroupBox groupBox25;
        private GroupBox quadDiodeGroupbox;
        private GroupBox orangeTemperatureGroupbox;
        private GroupBox headTemperatureGroupbox;
        private Led processorLed2;
        private Label label11;
        private ComboBox stateComboBox;
        private Label label10;
        /// <summary>
        /// Protected rather than private, so a derived form can reach the tab control and its pages
        /// directly. Renaming or removing it can break such a form.
        /// </summary>
        protected TabControl tabControl;
        private TabPage operationTabPage;
        protected TabPage temperatureTabPage;
        private TabPage diagnosticsTabPage;
        private TabPage tabPage1;
        private Button light3SnapshotButton;
        private GroupBox laserGroupbox;
        private Label orangeTemperatureLabel;
        /// <summary>
        /// Configured in the constructor with exactly the same prompt and width text as
        /// offsetFrequencyGuiUpdown, so the two look identical to the operator.
        /// </summary>
        private GuiUpDownControl offsetFrequencyGuiUpdown2;
        private TabPage gainOptimizationTabPage;
        private TabPage powerTimeTabPage;
        private Button loadSeederDataFromHardwareButton;
        /// <summary>
        /// The protected labels, buttons and Leds from here on are visible to subclasses. Changing
        /// their names or types is a change to what derived forms can compile against.
        /// </summary>
        protected Label label2;
        protected Button photodiode4GraphButton;
        protected Label label55;
        protected Label label54;
        protected Label label45;
        protected Button photodiode3GraphButton;
        protected Label label53;
        protected Label label52;
        protected Label label41;
        protected Button photodiode2GraphButton;
        protected Label label50;
        protected Label label48;
        protected Label label34;
        protected Label label56;
        protected Label label58;
        /// <summary>
        /// Protected, unlike processorLed2 above, which is private and can only be reached from
        /// this class.
        /// </summary>
        protected Led processorLed;
        protected Label label59;
        protected Label label57;
        protected Label label61;
        protected Label label60;
        /// <summary>
        /// The four interlock Leds are protected, so a derived form can read or drive them
        /// directly.
        /// </summary>
        protected Led headInterlockLed;
        protected Led systemInterlockLed;
        protected Led customerSoftInterlockLed;
        protected Led customerHardInterlockLed;
        protected Button photodiode1GraphButton;
        protected Label label38;
        protected Label label44;
        protected Label label37;
        private Button button1;
        private Label label115;
        private Label label116;
        private TabPage numCounterTabPage;
        private Label label20;
        private Label label117;
        private GroupBox groupBox26;
        private MyNumericUpDown myNumericUpDown1;
        private Label label118;
        private Label label119;
        private Button button2;
        private Led led1;
        private Label label120;
        private Button button3;
        private Label label121;
        /// <summary>
        /// The one up-down control that the constructor configures with three label strings instead
        /// of two.
        /// </summary>
        private GuiUpDownControl gainsUpDownControl;
        private Label label122;
        private MyNumericUpDown myNumericUpDown2;
        private Label label16;
        private Button photodiodesSetToCurrentVoltageButton;
        private Button button4;
        private GroupBox resonatorPowerSupplyGroupbox;
        private GuiUpDownControl resonatorCurrentSetpointNumericupdown;
        private Button photodiodeSetpointDeadBandSetButton;
        private Label label17;
        private Label label18;
        private Label label123;
        private Label label124;
        private Label label125;
        private Led led2;
        private GroupBox photodiodesGroupBox;
        private Button button5;
        private Button button6;
        private Label label126;
        private Led led3;
        private TabPage temperatureLoggingTabPage;
        /// <summary>
        /// Each numbered photodiode has a protected button, voltage label and Led, and most also
        /// have a group box and caption label. A change to one photodiode's set normally needs the
        /// matching change in the others.
        /// </summary>
        protected Button photodiode3Button;
        protected Label photodiode3VoltageLabel;
        protected Led photodiode3Led;
        protected GroupBox groupBox21;
        protected Button photodiode2Button;
        protected Label label39;
        protected Label photodiode2VoltageLabel;
        protected Led photodiode2Led;
        protected GroupBox groupBox24;
        protected Button photodiode1Button;
        protected Label label43;
        protected Label photodiode1VoltageLabel;
        protected Led photodiode1Led;
        private Button button7;
        private TextBox textBox1;
        private Label label127;
        private Label label128;
        private TextBox textBox2;
        private Label label129;
        private Label label130;
        protected Button photodiode4Button;
        protected Label photodiode4VoltageLabel;
        protected Led photodiode4Led;
        private ComboBox comboBox1;
        private Button button8;
        private GroupBox groupBox27;
        private Label label131;
        private Label label132;
        private Label label133;
        /// <summary>
        /// The constructor gives this control the same prompt as resonatorPzt2UpdownControl. The
        /// PZT 1 control below is likewise paired with resonatorPzt1UpDownControl.
        /// </summary>
        private GuiUpDownControl resonatorPzt2VoltageNumericupdown;
        /// <summary>
        /// Configured in the constructor with the Mephisto current setpoint prompt and width label.
        /// </summary>
        private GuiUpDownControl mephistoCurrentSetpointNumericUpDown;
        private GuiUpDownControl resonatorPzt1VoltageNumericupdown;
        private TextBox textBox3;
        private Button button9;
        private Label label134;
        private Label label135;
        private Label label136;
        private GroupBox groupBox28;
        private Label label137;
        /// <summary>
        /// Configured in the constructor. The prompt it receives ends with "Pump Current 3 (mA):"
        /// as written there.
        /// </summary>
        private GuiUpDownControl soa1PumpCurrentNumericupdown;
        private ComboBox mephistoWaveplate3PositionCombobox;
        private Button button10;
        private GuiUpDownControl resonatorPzt2UpdownControl;
        private Label label138;
        private Button button11;
        private MyNumericUpDown myNumericUpDown3;
        private Label label139;
        private Button button12;
        private Button button13;
        private Button button14;
        private Label label140;
        private Label label141;
        private Label label142;
        private Label label143;
        private Label label144;
        private Label label145;
        private GroupBox groupBox29;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private MyNumericUpDown myNumericUpDown4;
        private MyNumericUpDown myNumericUpDown5;
        private Label label146;
        private Label label147;
        private MyNumericUpDown myNumericUpDown6;
        private Label label148;
        private Label label149;
        private Label label150;
        private Label label151;
        private Label label152;
        private Label label153;
        private Label label154;
        private Led led4;
        protected GroupBox groupBox4;
        protected Label label7;
        protected GroupBox groupBox5;
        protected Label label70;
        protected GroupBox groupBox6;
        protected Button photodiode8Button;
        protected Led photodiode8Led;
        protected Label photodiode8VoltageLabel;
        protected Label labelPD8W;
        protected GroupBox groupBox13;
        protected Button photodiode7Button;
        protected Led photodiode7Led;
        protected Label photodiode7VoltageLabel;
        protected Label label75;
        protected GroupBox groupBox14;
        protected Button photodiode6Button;
        protected Label label78;
        protected Label photodiode6VoltageLabel;
        protected Led photodiode6Led;
        protected GroupBox groupBox16;
        protected Button photodiode5Button;
        protected Label label82;
        protected Label photodiode5VoltageLabel;
        protected Led photodiode5Led;
        protected GroupBox groupBox19;
        protected Button photodiode11Button;
        protected Led photodiode11Led;
        protected Label photodiode11VoltageLabel;
        protected Label label83;
        protected GroupBox groupBox20;
        protected Button photodiode10Button;
        protected Led photodiode10Led;
        protected Label photodiode10VoltageLabel;
        protected Label label88;
        protected GroupBox groupBox22;
        protected Button photodiode9Button;
        protected Label label95;
        protected Label photodiode9VoltageLabel;
        protected Led photodiode9Led;
        protected GroupBox groupBox23;
        /// <summary>
        /// Unlike the GuiUpDownControl fields, the MyNumericUpDown fields are not passed to
        /// Configure in the constructor.
        /// </summary>
        private MyNumericUpDown photodiode1PowerUpDown;
        protected Label labelPDW;
        private MyNumericUpDown lpPdFeedbackSetPowerNumericupdown;
        protected Label label96;
        protected Label label99;
        private ComboBox keyStateComboBox;
        private ComboBox diodeResonatorTempSensorTypeCombobox;
        protected Label label84;
        private ComboBox lpRefCavityTempSensorTypeCombobox;
        protected Label label100;
        protected Label label101;
        protected Label labelPDSetPower;
        protected Label label103;
        protected Label label36;
        private GroupBox innerCavityGroupBox;
        private Label shutter2IndicatorLabel;
        private Label shutter1IndicatorLabel;
        private Label innerCavityTempLabel;
        private Button outerCavityVVBExcluderButton;
        private Led innerCavityVacLed;
        private Label label40;
        /// <summary>
        /// The five cavity TEC target controls use the same width label, "Cavity TEC Control
        /// Width:". TEC 4 is configured through cavityTec4TargetTempNumericUpDown, declared further
        /// down.
        /// </summary>
        private GuiUpDownControl cavityTec1TargetTempControl;
        private Label label42;
        private GuiUpDownControl cavityTec2TargetTempControl;
        private Label label30;
        private GuiUpDownControl cavityTec3TargetTempControl;
        private Label label98;
        private GuiUpDownControl cavityTec5TargetTempControl;
        private Label label105;
        private Button thorlabsTecEnableButton;
        private MyNumericUpDown thorlabsTecUpDown;
        private MyNumericUpDown innerCavityReferencePdTargetPowerUpdown;
        private Label label107;
        private Label label108;
        private Label label31;
        private Label label25;
        private Button set1500mASoa1CurrentButton;
        private Button soa1ReadButton;
        private Button enableSoa1Button;
        private Button button19;
        private MyNumericUpDown photodiode2PowerUpDown;
        private MyNumericUpDown photodiode3PowerUpDown;
        private Label labelPD2W;
        private Label labelPD3W;
        private Label labelSoa1Current;
        private Label label29;
        private Label label62;
        private GroupBox groupBox30;
        private Button button20;
        private Button button21;
        private MyNumericUpDown soa1CurrentUpdown;
        private MyNumericUpDown photodiode2PowerUpDown2;
        private Label label106;
        private Label label109;
        private Label label156;
        private Label label157;
        private Button button22;
        private Button button23;
        private Button button24;
        private Button button25;
        private Button button26;
        private MyNumericUpDown photodiode2PowerUpDown3;
        private MyNumericUpDown myNumericUpDown7;
        private Label label110;
        private Label label111;
        private MyNumericUpDown myNumericUpDown8;
        private Label label158;
        private Label label159;
        private Label label160;
        private Label label161;
        private Label label162;
        private Label label163;
        private Label label164;
        private Label label165;
        private Led soa1IndicatorLed;
        private GroupBox groupBox31;
        private Label label166;
        private Label label167;
        private Label label168;
        private Label label169;
        private Button button27;
        private Led led5;
        private GroupBox groupBox32;
        private Label label170;
        private Label label171;
        private Label label172;
        private Label label173;
        private Button button28;
        private Led led6;
        private GroupBox groupBox33;
        private Label label174;
        private Label label175;
        private Label label176;
        private Label label177;
        private Button button29;
        private Led led7;
        private Label label178;
        private Label label179;
        private Label label180;
        private Label label181;
        private Label label182;
        private Label label183;
        protected Label label3;
        private GroupBox shgTcGroupbox;
        private Label label4;
        /// <summary>
        /// SHG TEC 1 and SHG TEC 5 each have a second control, shgTec1TargetTempControl2 and
        /// shgTec5TargetTempControl2, set up with the same text. An edit to one of a pair usually
        /// needs the same edit to the other.
        /// </summary>
        private GuiUpDownControl shgTec1TargetTempControl;
        private Label label8;
        private GuiUpDownControl shgTec2TargetTempControl;
        private GuiUpDownControl shgTec3TargetTempControl;
        private GuiUpDownControl shgTec4TargetTempControl;
        private Label label49;
        private Label label13;
        private GuiUpDownControl shgTec5TargetTempControl;
        private TabPage seederDataTabPage;
        private Label label32;
        private GuiUpDownControl squeezerTec1TargetTempControl;
        private Label label35;
        private GuiUpDownControl squeezerTec2TargetTempControl;
        private Label label51;
        /// <summary>
        /// Configured in the constructor with a prompt for a target voltage in volts.
        /// </summary>
        private GuiUpDownControl innerCavityReferencePdTargetVoltageUpDown;
        private Button discardChanges;
        private Button terminalResetButton;
        private Button saveToRemote;
        private Button loadLocalFromRemoteButton;
        private Button loadFromFileButton;
        private Label orangeTempSetpointFirstLabelBold;
        private Label greenTempSetpointFirstLabelBold;
        private GuiUpDownControl cavityTec4TargetTempNumericUpDown;
        private TabPage testPointsTabPage;
        private Label label73;
        private Label label72;
        private Label label71;
        private Label label69;
        private Label label68;
        private Label label67;
        private Label label66;
        private Label label65;
        private Button diagnosticsMonitorStartButton;
        private Button diagnosticsMonitorStopButton;
        private Button testPointRefreshButton;
        private Button button30;
        private Button button31;
        private Button button32;
        private GroupBox groupBox1;
        private GroupBox offsetLockGroupbox;
        private Button resonatorPzt2Button;
        private Button resonatorPzt1Button;
        private Button laser2Set1500mArampButton;
        private Button button33;
        private Button button34;
        private Label label186;
        private Button button35;
        private TextBox trackedVoltageMVTextbox;
        private GroupBox squeezerTecGroupbox;
        private GuiUpDownControl resonatorPzt1UpDownControl;
        private Button button36;
        private Label label187;
        private Label label188;
        private Label label189;
        private Label label190;
        private Label label191;
        private Led led8;
        private GroupBox groupBox34;
        private Label label192;
        private Label label193;
        private Button button37;
        private Led led9;
        private GroupBox groupBox35;
        private Label label194;
        private Label label195;
        private Button button38;
        private Led led10;
        private Label label196;
        private Label label197;
        private MyNumericUpDown myNumericUpDown9;
        private Button button39;
        private GroupBox groupBox36;
        private ComboBox comboBox2;
        private Label label198;
        private Label label199;
        private GuiUpDownControl shgTec1TargetTempControl2;
        private Label label200;
        private TextBox textBox4;
        private GuiUpDownControl offsetFrequencyGuiUpdown;
        private Label label201;
        private GroupBox groupBox37;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private Label label202;
        private GuiUpDownControl shgTec5TargetTempControl2;
        private GroupBox groupBox38;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private GroupBox groupBox39;
        private Label label203;
        private TextBox textBox5;
        private Button button40;
        private Button button41;
        private MyNumericUpDown myNumericUpDown10;
        protected Label label12;
        private Label label204;
        private Button button42;
        private Label label205;
        /// <summary>
        /// A TextBox despite the name. Its Bottom edge sets the form's minimum scroll height in the
        /// constructor, so moving or resizing this control changes how far the form can scroll.
        /// </summary>
        private TextBox interlocksUpdateTimer;
        private TabPage tabPage2;
        private GroupBox groupBox40;
        private Label label206;
        private Label label207;
        private ComboBox comboBox3;
        private GroupBox groupBox41;
        private Button button43;
        private MyNumericUpDown myNumericUpDown11;
        private Label label208;
        private Label label209;
        private Label label210;
        private MyNumericUpDown myNumericUpDown12;
        private Button button44;
        private Button button45;
        private Label label211;
        private Label label212;
        private Button button46;
        private Button button47;
        private GroupBox groupBox42;
        private CheckBox checkBox5;
        private MyNumericUpDown myNumericUpDown13;
        private Label label213;
        private MyNumericUpDown myNumericUpDown14;
        private Label label214;
        private CheckBox checkBox6;
        private GroupBox groupBox43;
        private Button button48;
        private Button button49;
        private GroupBox groupBox44;
        private CheckBox checkBox7;
        private MyNumericUpDown myNumericUpDown15;
        private Label label215;
        private MyNumericUpDown myNumericUpDown16;
        private Label label216;
        private GroupBox groupBox45;
        private CheckBox checkBox8;
        private Button button50;
        private Button button51;
        private Label label217;
        private Label label218;
        private Button button52;
        private MyNumericUpDown myNumericUpDown17;
        private Label label219;
        private Label label220;
        private Label label221;
        private MyNumericUpDown myNumericUpDown18;
        private Label label222;
        private Label label223;
        private ComboBox comboBox4;
        private Button button53;
        private Button button54;
        private Label label224;
        private Label label225;
        private Label label226;
        private Label label227;
        private Label label228;
        private Label label229;
        private Label label230;
        private Label label231;
        private MyNumericUpDown myNumericUpDown19;
        private MyNumericUpDown myNumericUpDown20;
        private Label label232;
        private Label label233;
        private MyNumericUpDown myNumericUpDown21;
        private MyNumericUpDown myNumericUpDown22;
        private Label label234;
        private Label label235;
        private Button button55;
        private Button button56;
        private Button button57;
        private Button button58;
        /// <summary>
        /// The last designer control field. InitializeComponent has to create it and all the fields
        /// above before the constructor code that follows it runs.
        /// </summary>
        private Button button59;

        /// <summary>
        /// The MDI parent is assigned only after the whole chained constructor has finished.
        /// </summary>
        public HyperNxGuiForm(Form mdiParent)
            : this(null)
        {
            // The chained call has already passed null as the parent GUI form, so a form built
            // this way has an MDI parent but no parent GUI form. Passing null for mdiParent leaves
            // the form top-level.
            this.MdiParent = mdiParent;
        }

        /// <summary>
        /// Behaves exactly like calling the parent-form constructor with null. It is the form used
        /// when no parent or MDI window is available.
        /// </summary>
        public HyperNxGuiForm()
            : this(null)
        {
        }

        /// <summary>
        /// This constructor does all the setup; the other two constructors forward to it with null.
        /// </summary>
        public HyperNxGuiForm(BaseGuiForm parentGuiForm)
            : base(parentGuiForm)
        {
            // Pin both cultures to en-US before any control is created, so that numbers are parsed
            // and formatted with a period as the decimal separator and a comma as the group
            // separator whatever the operator's Windows locale is. Setpoints typed into the
            // up-down controls and values read from the terminal depend on this; a comma-decimal
            // locale would misread "1.5" or show it as "1,5".
            CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
            // The culture is set on the current thread only. Other threads keep their own culture,
            // and code running later on this thread, including other forms on the UI thread, keeps
            // en-US after this form is gone.
            Thread.CurrentThread.CurrentCulture = ci;
            // The UI culture governs resource lookup. Setting it as well keeps any localized
            // resources in step with the number format.
            Thread.CurrentThread.CurrentUICulture = ci;

            // These four base-class settings are assigned before InitializeComponent and
            // SharedConstructor, so anything called later in this constructor that reads them sees
            // the values set here rather than the base defaults.
            shutterOpenText = "OPEN";
            shutterClosedText = "CLOSED";
            jenkinsReleaseNotesPrefix = "!";
            // Set to false here, so whatever the base form does when
            // checkForReleasedFirmwareEnable is true does not happen for this form.
            checkForReleasedFirmwareEnable = false;

            // InitializeComponent must run before any line below touches a control; every designer
            // field is null until it returns.
            InitializeComponent();

            // The datasheet button is hidden for this laser type even though the base form creates
            // it.
            laserDatasheetButton.Visible = false;

            // Runs after InitializeComponent, so every control a tooltip might be attached to
            // already exists.
            InitToolTips();
            // ClearForm runs before the state tables are filled and before the data-logger events
            // are hooked up, so it cannot depend on either of them.
            ClearForm();

            // State index -1 maps to "BAD"; 0 through 4 are the states in order. Changing or
            // adding a state here needs the same change in stateNameToStateIndex below, because
            // the two tables are kept in step by hand and nothing checks them against each other.
            stateNames[-1] = "BAD";
            // Worked example: stateNames[3] is "LOCKED", and stateNameToStateIndex["LOCKED"] below
            // is 3, so a round trip from index to name and back returns 3.
            stateNames[0] = "START";
            stateNames[1] = "PREPPING";
            stateNames[2] = "READY";
            stateNames[3] = "LOCKED";
            // The indexer assigns rather than adds. A repeated key overwrites the earlier name
            // silently instead of throwing, as Dictionary.Add would.
            stateNames[4] = "LockedDlcDone";

            // This is the reverse of stateNames. A name missing here makes a dictionary lookup
            // throw KeyNotFoundException instead of returning a default.
            stateNameToStateIndex["BAD"] = -1;
            // Every key here must match its stateNames entry character for character.
            // "LockedDlcDone" keeps its mixed case because the comparer is case-sensitive.
            stateNameToStateIndex["START"] = 0;
            stateNameToStateIndex["PREPPING"] = 1;
            stateNameToStateIndex["READY"] = 2;
            stateNameToStateIndex["LOCKED"] = 3;
            // Indices beyond 4 have no entry in either table. A state number outside -1 to 4
            // therefore cannot be turned into a name by indexing, and would need a TryGetValue
            // guard.
            stateNameToStateIndex["LockedDlcDone"] = 4;

            // Each Configure call sets the prompt text and the width label for one up-down control
            // and passes this form as its owner. The two offset-frequency controls, the pairs of
            // SHG TEC 1 and TEC 5 controls, and the pairs of PZT 1 and PZT 2 voltage controls are
            // configured with the same text, so an edit to one of a pair should normally be made
            // to the other too.
            offsetFrequencyGuiUpdown.Configure("Enter a new Cavity Scan Offset Frequency (GHz):", "Cavity Scan Offset Frequency Width:", this);
            // Configure receives this form as its last argument, so each control is tied to the
            // form instance that built it, and a second window's controls are tied to that second
            // window.
            offsetFrequencyGuiUpdown2.Configure("Enter a new Cavity Scan Offset Frequency (GHz):", "Cavity Scan Offset Frequency Width:", this);
            // The gains control takes three labels where the others take two.
            gainsUpDownControl.Configure("Gain", "Diode Current (mA)", "Iodine Amplitude (V)", this);
            // Configured through the name cavityTec4TargetTempNumericUpDown, while the other
            // cavity TECs use the cavityTecNTargetTempControl pattern.
            cavityTec4TargetTempNumericUpDown.Configure("Cavity TEC 4 Temperature (C):", "Cavity TEC Control Width:", this);
            shgTec5TargetTempControl2.Configure("SHG TEC 5 Temperature (C):", "SHG TEC Control Width:", this);
            shgTec1TargetTempControl2.Configure("SHG TEC 1 Temperature (C):", "SHG TEC Control Width:", this);
            shgTec1TargetTempControl.Configure("SHG TEC 1 Temperature (C):", "SHG TEC Control Width:", this);
            resonatorPzt1UpDownControl.Configure("Enter new Resonator PZT 1 Voltage (V):", "Resonator PZT 1 Voltage Width:", this);
            cavityTec3TargetTempControl.Configure("Cavity TEC 3 Temperature (C):", "Cavity TEC Control Width:", this);
            cavityTec5TargetTempControl.Configure("Cavity TEC 5 Temperature (C):", "Cavity TEC Control Width:", this);
            cavityTec1TargetTempControl.Configure("Cavity TEC 1 Temperature (C):", "Cavity TEC Control Width:", this);
            cavityTec2TargetTempControl.Configure("Cavity TEC 2 Temperature (C):", "Cavity TEC Control Width:", this);
            // The resonator diode current prompt asks for milliamps. The PZT prompts further down
            // ask for volts.
            resonatorCurrentSetpointNumericupdown.Configure("Enter a new resonator diode current setting (mA):", "Resonator Diode Current Setting Width:", this);
            squeezerTec1TargetTempControl.Configure("Squeezer TEC 1 Temperature (C):", "Squeezer TEC Control Width:", this);
            shgTec5TargetTempControl.Configure("SHG TEC 5 Temperature (C):", "SHG TEC Control Width:", this);
            shgTec2TargetTempControl.Configure("SHG TEC 2 Temperature (C):", "SHG TEC Control Width:", this);
            shgTec3TargetTempControl.Configure("SHG TEC 3 Temperature (C):", "SHG TEC Control Width:", this);
            shgTec4TargetTempControl.Configure("SHG TEC 4 Temperature (C):", "SHG TEC Control Width:", this);
            squeezerTec2TargetTempControl.Configure("Squeezer TEC 2 Temperature (C):", "Squeezer TEC Control Width:", this);
            innerCavityReferencePdTargetVoltageUpDown.Configure("Enter a new Inner Cavity Reference Photodiode Target Voltage (V):", "Inner Cavity Reference Photodiode Target Voltage Width:", this);
            resonatorPzt2UpdownControl.Configure("Enter new Resonator PZT 2 Voltage (V):", "Resonator PZT 2 Voltage Width:", this);
            // The SOA 1 and Mephisto current prompts both ask for milliamps.
            soa1PumpCurrentNumericupdown.Configure("Enter SOA 1 Pump Current 3 (mA):", "SOA 1 Pump Current Setting Width:", this);
            mephistoCurrentSetpointNumericUpDown.Configure("Enter Mephisto Current Setpoint (mA):", "Mephisto Current Setpoint Width:", this);
            resonatorPzt1VoltageNumericupdown.Configure("Enter new Resonator PZT 1 Voltage (V):", "Resonator PZT 1 Voltage Width:", this);
            // After this line every GuiUpDownControl field has been configured. A new
            // GuiUpDownControl added to the form needs its own Configure call here to get its
            // prompt and width text.
            resonatorPzt2VoltageNumericupdown.Configure("Enter new Resonator PZT 2 Voltage (V):", "Resonator PZT 2 Voltage Width:", this);

            // The terminal read timeout is 10000, which would be ten seconds if the unit is
            // milliseconds.
            terminalTextBox.readTimeout = 10000;

            // Each handler delegate is kept in a field rather than created inline, so the exact
            // same instance can later be passed to -= to unsubscribe. An inline new delegate could
            // not be removed that way. The power-meter handler below is not kept in a field.
            connectionDelegate = new BaseGui.DataLogger.ConnectionDelegate(ConnectionChanged);
            // += adds a handler without checking for an earlier one. ConnectionChanged runs on
            // whichever thread raises connectionEvent, so if that is not the UI thread, touching
            // controls from it needs marshalling through Invoke.
            dataLogger.connectionEvent += connectionDelegate;

            // Created before it is subscribed, so newDataDelegate is never null at the point it is
            // added to the event.
            newDataDelegate = new BaseGui.DataLogger.NewDataDelegate(OnNewData);
            // OnNewData runs each time dataLogger raises newDataEvent, and on the raising thread,
            // just as the connection handler does.
            dataLogger.newDataEvent += newDataDelegate;

            // The handler belongs to this form instance. The static event therefore holds a
            // reference to this form until the handler is removed.
            accessLevelChangeDelegate = new BaseGui.DataLogger.AccessLevelChangeDelegate(converterFrame_AccessLevelChanged);
            // accessLevelChangeEvent is accessed through the type name DataLogger rather than
            // through the dataLogger instance, so the subscription is shared by all forms. Every
            // window that is constructed adds another handler to it.
            DataLogger.accessLevelChangeEvent += accessLevelChangeDelegate;
            // This is called straight after subscribing, so the new handler is in place before it
            // runs.
            DataLogger.SetAccessLevelChangeEvent();

            // Not stored in a field. Removing it later needs a delegate equal to this one, meaning
            // the same method on the same form instance.
            dataLogger.powerMeterConnectionEvent += new DataLogger.PowerMeterConnectionDelegate(PowerMeterConnectionChanged);

            // Registry.GetValue returns the supplied default 0 when a value is missing. It returns
            // null only when the key itself does not exist, and then the (int) cast throws
            // NullReferenceException. A value stored as anything other than a DWORD makes the cast
            // throw InvalidCastException.
            int portAutoConnect = (int)Registry.GetValue(VolatileRegistryKey, "autoConnect", 0);
            // Read from the same VolatileRegistryKey as the flag above. All three reads take place
            // before any of them is written below.
            int autoConnect = (int)Registry.GetValue(VolatileRegistryKey, "resetFormAutoConnect", 0);
            // Worked example: a first form that reads autoConnect 1, resetFormAutoConnect 1 and
            // resetFormLogging 0 writes 0, 0 and 1. A second form then reads 0, 0 and 1, and the
            // condition below is false.
            int resetFormLogging = (int)Registry.GetValue(VolatileRegistryKey, "resetFormLogging", 0);

            // The flags are cleared only when both auto-connect flags are 1 and logging-reset is
            // 0. The two connect flags are then set to 0 and resetFormLogging to 1, so the next
            // form built in this session sees resetFormLogging equal to 1 and does not repeat this
            // step.
            if ((portAutoConnect == 1) && (autoConnect == 1) && (resetFormLogging == 0))
            {
                // SetValue with an int value stores a DWORD. That matches what the (int) casts
                // above expect when the next form reads these values.
                Registry.SetValue(VolatileRegistryKey, "autoConnect", 0);
                Registry.SetValue(VolatileRegistryKey, "resetFormAutoConnect", 0);
                // Once this is 1, the block cannot run again in another form until something else
                // writes 0 to resetFormLogging.
                Registry.SetValue(VolatileRegistryKey, "resetFormLogging", 1);
            }

            // Fix the auto-scroll minsize.
            AutoScrollMinSize = new Size(0, interlocksUpdateTimer.Bottom);

            // SharedConstructor runs last, after the controls, event handlers and registry flags
            // are all set up.
            SharedConstructor();
        }

        /// <summary>
        /// The new window receives this form as its parent GUI form and is given no MDI parent
        /// here. It gets its own state tables, flags and control fields, none of them shared with
        /// this form.
        /// </summary>
        protected override BaseGuiForm CreateNewGuiWindow()
        {
            // A new window is built through the parent-form constructor, so it goes through the
            // full setup above, including hooking up another set of data-logger handlers.
            return new HyperNxGuiForm(this);
        }
    }
}
