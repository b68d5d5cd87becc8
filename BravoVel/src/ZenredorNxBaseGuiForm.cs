/*
 * Builds a window that shows and drives a connected device through a data logger. Fields hold
 * cached readings, limits, saved layout positions and code-to-text tables. The constructors create
 * the controls, blank and disable them, and attach handlers for the logger's connection, new-data,
 * access-level and power-meter events. ClearForm is the shared reset path: the constructor calls
 * it, and it can run again to drop per-connection state such as log samples, crystal values and
 * optimization flags. InitCrystalColumns and InitLayoutAndTooltips take event-handler signatures;
 * they build the crystal list columns, record initial control positions, group the temperature
 * boxes and set tooltips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Media;
using System.Collections.Generic;
using DraveLia;
using BaseGui;
using Excel = Microsoft.Office.Interop.Excel;

namespace BravoVel
{
   [ClassInterface(ClassInterfaceType.None)]
   public partial class ZenredorNxBaseGuiForm : BaseGuiForm
   {
      #region Data members

      private bool isUpdatingUi;
      private bool isOptimizing;
      private bool isPollingActive;
      private bool crystalIndexChanged;
      internal bool crystalMapUpToDate;
      private bool isStateResetPending;
      private bool isPowerMeterConnected;
      private bool isSettingsLoading;
      private bool isClosing;
      /// <summary>
      /// The handlers are kept in fields so the same delegate instances can later be passed to -=
      /// to detach from the logger's events.
      /// </summary>
      private DataLogger.ConnectionDelegate connectionDelegate;
      private DataLogger.NewDataDelegate newDataDelegate;
      private DataLogger.AccessLevelChangeDelegate accessLevelDelegate;
      private bool axInstalled;
      /// <summary>
      /// Read only when InitCrystalColumns runs: the crystal list gets its spotTemp column only if
      /// this is true by then, so it must be set before that handler fires.
      /// </summary>
      protected bool hasSpotTemperature = false;
      private double pulseEnergyValue;
      private double pulseEnergyLimit;
      private int pulseCountValue;
      private int baseplateStatus;
      private int baseplateOptimizing;
      private double spotTempValue;
      private double spotTempLimit;
      private int heartbeatCount;
      private int heartbeatLimit;
      protected int thgFhgOptimizing = 0;
      private double diode1CurrentValue;
      private double diode1CurrentPercentValue;
      private double diode2CurrentPercentValue;
      private double diode2CurrentValue;
      private double shgPowerValue;
      private double thgPowerValue;
      private double fhgPowerValue;
      private double outputPowerValue;
      private double chillerTempValue;
      private double chillerTempLimit;
      private double rodTempValue;
      private double rodTempLimit;
      private double shgTempValue;
      private double thgTempValue;
      private double fhgTempValue;
      protected double baseplateTemp;
      protected double humidity;
      protected double btMin = 0.0;
      private double baseplateTempLimit;
      private double baseplateTempOffset;
      private int optimizationStepCount;
      protected int pulseMode;
      protected int triggerMode;
      protected int pulseDeleteMode;
      protected int burstLength;
      private double spotPowerValue;
      private double pulseEnergyOffset;
      private double diodeCurrentOffset;
      private double powerOffset;
      private double tempOffset;
      private double tempSetpoint;
      private double humidityLimit;
      private double shgEnergyValue;
      private double thgEnergyValue;
      private double fhgEnergyValue;
      private double outputEnergyValue;
      protected int diodesOn;
      protected int pulsingOn;
      /// <summary>
      /// Both samples start null, and ClearForm sets them back to null, so any reader must cope
      /// with having no current or previous sample right after a reset.
      /// </summary>
      private LogData currentLogData;
      private LogData previousLogData;

      private System.ComponentModel.IContainer components;
      private Label frequencyLabel;
      private Label pulseStatusLabel;
      private Led baseplateStatusLed;
      protected GroupBox chillerTemperatureGroupBox;
      private Led pulsingLed;
      protected TabControl tabControl;
      private TabPage pulsingTabPage;
      protected TabPage temperatureTabPage;
      protected TabPage triggeringTabPage;
      private TabPage diodesTabPage;
      private TabPage serviceTabPage;
      private Button pulsingStartButton;
      private Button diodesStartButton;
      protected TabPage crystalTabPage;
      private Label headerLabel;
      private Label pulseEnergyLabel;
      private Label pulseWidthLabel;
      private TabPage optimizationTabPage;
      private TabPage statusTabPage;
      private Button versionButton;
      protected Label aboutTabTitleLabel;
      private Button pulseResetButton;
      private GuiUpDownControl crystalOffsetUpDown;
      private Label crystalOffsetLabel;
      private Label crystalTempLabel;
      private Label baseplateStatusLabel;
      private Label crystalCountLabel;
      protected GuiUpDownControl currentPercentUpDown;
      private Led crystalLed;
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
      protected Led processorLed;
      protected Label label59;
      protected Label label57;
      protected Label label61;
      protected Label label60;
      protected Led headInterlockLed;
      protected Led systemInterlockLed;
      protected Led customerSoftInterlockLed;
      protected Led customerHardInterlockLed;
      protected Button photodiode1GraphButton;
      protected Label label38;
      protected Label label44;
      protected Label label37;
      private Label connectionStatusLabel;
      protected Button crystalMapButton;
      private Button calibrationButton;
      private Label optimizationLabel1;
      private Label optimizationLabel2;
      private Label optimizationLabel3;
      private Label optimizationStatusLabel;
      private TabPage crystalTabPage2;
      private Label crystalLabel1;
      private Label crystalLabel2;
      private GuiUpDownControl crystalUpDown;
      private Label crystalLabel3;
      private Label crystalLabel4;
      private Label crystalLabel5;
      private Button crystalSetupButton;
      private Led crystalLed2;
      private GuiUpDownControl shgPercentUpDown;
      private Label shgLabel1;
      private Label shgLabel2;
      private Label shgStatusLabel;
      private Button shgSetButton;
      private Led shgLed;
      private Button shgResetButton;
      private Label shgValueLabel;
      private GuiUpDownControl photodiodeUpDown;
      private Label photodiodeLabel;
      private GuiUpDownControl photodiodeOffsetUpDown;
      private Label photodiodeLabel2;
      private GuiUpDownControl photodiodeCurrentUpDown;
      private Label thgLabel1;
      private Label thgLabel2;
      private Label thgLabel3;
      private Button thgStartButton;
      private Led thgLed;
      private Label diodesLabel;
      private Led diodesLed;
      private Label fhgValueLabel;
      private GuiUpDownControl fhgUpDown;
      private Label fhgLabel1;
      protected GuiUpDownControl diode1CurrentPercentUpDown;
      private Label fhgLabel2;
      private Label copyrightTextLabel;
      protected GroupBox triggerServiceGroupBox;
      private Label interlockLabel1;
      private Label interlockLabel2;
      private Label interlockLabel3;
      private Button interlockResetButton;
      private Label interlockLabel4;
      private Label interlockLabel5;
      private Led interlockLed;
      protected GroupBox diode2GroupBox;
      protected Button diode12CurrentGraphButton;
      protected Label diode12CurrentGraphLabel;
      protected GroupBox groupBox29;
      private Label outputLabel1;
      private Label crystalInfoLabel;
      protected Button thermaTrackToolButton;
      protected ComboBox pdComboBox;
      protected GuiUpDownControl tepioffmaxUpDown;
      protected GuiUpDownControl tepirdmaxUpDown;
      protected GuiUpDownControl tepirdUpDown;
      protected GuiUpDownControl bpUpDown;
      protected Label tepioffmaxLabel;
      protected Label tepirdmaxLabel;
      protected Label tepioffmaxDescLabel;
      protected Label tepirdmaxDescLabel;
      protected GroupBox groupBox1;
      protected Button powerCalibrationToolButton;
      protected Button timezoneToolButton;
      protected Button configurationToolButton;
      protected Button lookupTableButton;
      protected Button snapshotsButton;
      protected Button eventLogButton;
      protected GroupBox diodesGroupBox;
      protected GroupBox groupBox18;
      protected GroupBox groupBox8;
      protected GroupBox groupBox3;
      protected GroupBox systemFaultsGroup;
      protected GroupBox laserOutputGroup;
      protected Button thermaTrackOptimizeButton;
      protected GroupBox triggerCustomerGroupBox;
      protected Label tepioffDescLabel;
      protected Label tepirdDescLabel;
      protected GuiUpDownControl tepioffUpDown;
      protected Label tepioffLabel;
      protected Label tepirdLabel;
      protected Label tepenLabel;
      protected CheckBox tepenCheckBox;
      protected Label label42;
      protected Label bpLabel2;
      protected Label label30;
      protected Label label31;
      protected Label label32;
      protected Label label33;
      protected Label label36;
      protected Label label39;
      protected Label label29;
      protected Label label25;
      protected GuiUpDownControl thtUpDown;
      protected Label label15;
      protected GuiUpDownControl rfatUpDown;
      protected Label label16;
      protected GuiUpDownControl pepUpDown;
      protected CheckBox peonCheckBox;
      protected Label label10;
      protected Label label9;
      protected ComboBox tmComboBox;
      protected Label label13;
      protected GuiUpDownControl dtoUpDown;
      protected Label label11;
      protected ComboBox pmComboBox;
      protected Label bpLabel1;
      protected GuiUpDownControl thmtUpDown;
      protected Label label65;
      protected Label label43;
      protected Label label46;
      protected Label label47;
      protected Label label49;
      protected Label label51;
      protected Label label62;
      protected Label label63;
      protected Label label64;
      protected Label label26;
      protected Label label24;
      protected GuiUpDownControl rtoUpDown;
      protected Label label23;
      protected GuiUpDownControl rsUpDown;
      protected Label label20;
      protected GuiUpDownControl tomaxUpDown;
      protected Label label21;
      protected GuiUpDownControl tominUpDown;
      protected Label label22;
      protected GuiUpDownControl rlUpDown;
      protected CheckBox rfCheckBox;
      protected Label label18;
      protected GuiUpDownControl pddtUpDown;
      protected Label label17;
      protected GuiUpDownControl pditUpDown;
      protected GroupBox humidityGroupBox;
      protected GroupBox baseplateTemperatureGroupBox;
      protected GroupBox rodTempGroupBox;
      protected GroupBox thgFhgGroupBox;
      protected GroupBox shgTempGroupBox;
      protected Label thgFhgText3;
      protected Label label6;
      protected Label label7;
      protected GuiUpDownControl thgFhgSetUpDown;
      protected Button tghFhgGraphButton;
      protected Led thgFhgLed;
      protected Label thgFhgText1;
      protected Label thgFhgText2;
      protected Button thgFhgOptimizeButton;
      protected Button shgOptimizeButton;
      private Label mainValueLabel;
      protected Button changeSerialNumberButton;
      protected Led baseplateTempLed;
      protected GuiUpDownControl repRateUpDown;
      protected Button pulsingButton;
      protected Button diodesButton;
      protected Button shiftUpButton;
      protected Button shiftSpecificButton;
      protected Button shiftDownButton;
      protected MyListView crystalListView;

      /// <summary>
      /// Holds the ten digits plus space, hyphen, hash, carriage return and line feed, as one
      /// character set.
      /// </summary>
      private char[] digitSeparators = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ', '-', '#', '\r', '\n' };

      /// <summary>
      /// Lookup tables keyed by integer code or index; stateCodes runs the other way, from name to
      /// code.
      /// </summary>
      private Dictionary<int, string> errorMessages = new Dictionary<int, string>();
      private Dictionary<int, bool> faultPersistentByCode = new Dictionary<int, bool>();
      private Dictionary<int, string> stateNameByIndex = new Dictionary<int, string>();
      protected Dictionary<string, int> stateCodes = new Dictionary<string, int>();

      /// <summary>
      /// Starts true, and ClearForm sets it true again, so the first-load case recurs after every
      /// reset, not just once per window.
      /// </summary>
      private bool isFirstLoad = true;
      /// <summary>
      /// The 1900-01-01 value stands for no optimization yet; ClearForm restores the same value.
      /// </summary>
      private DateTime lastOptimizationTime = new DateTime( 1900, 1, 1 );
      /// <summary>
      /// Each -1 means not yet recorded; InitLayoutAndTooltips overwrites all six with the tab
      /// width and the starting Left positions, and ClearForm does not touch them.
      /// </summary>
      private int lastTabWidth = -1;
      private int savedAboutLeft = -1;
      private int savedVersionLeft = -1;
      private int copyrightLeftBase = -1;
      private int savedWebPageLeft = -1;
      private int licenseLeftBase = -1;
      /// <summary>
      /// One Optimization instance per kind is created with the form, so none of these is ever
      /// null.
      /// </summary>
      private Optimization thermaTrackOptimization = new Optimization();
      protected Optimization shgOptimization = new Optimization();
      protected Optimization thgOptimization = new Optimization();
      private Optimization crystalOptimization = new Optimization();

      /// <summary>
      /// -2 is the starting state code; ClearForm resets it to -2 on every reset.
      /// </summary>
      protected int stateCode = -2;
      /// <summary>
      /// The installed flags all default to true, so a feature counts as present until something
      /// clears its flag.
      /// </summary>
      protected bool twoDiodesInstalled = true;
      protected bool shgInstalled = true;
      protected bool thgInstalled = true;
      /// <summary>
      /// Both maxima start at 100.0, and ClearForm restores that value.
      /// </summary>
      private double primaryMax = 100.0;
      private double secondaryMax = 100.0;
      protected double btMax = 100.0;
      private int lastErrorCode = -1;
      private double baseRateLimit = 10000.0;
      /// <summary>
      /// Each minimum uses -1.0 as its unset value, and ClearForm restores -1.0 for all six.
      /// </summary>
      private double diode1CurrentMin = -1.0;
      private double diode2CurrentMin = -1.0;
      private double shgCurrentMin = -1.0;
      private double tepioffmaxValue = -1.0;
      private double fhgCurrentMin = -1.0;
      private double outputCurrentMin = -1.0;
      private int currentIndex = -1;
      private double crystalValue = -1.0;
      /// <summary>
      /// NaN marks no baseline; NaN compares false with every number, including itself, so a test
      /// for it has to use double.IsNaN rather than ==.
      /// </summary>
      private double crystalBaseline = double.NaN;
      /// <summary>
      /// Starts empty, but the constructor overwrites it with a value read from the current user's
      /// registry.
      /// </summary>
      private string serialNumberText = "";
      protected string hardwareVersionString = "";

      private List<Font> fontCache = new List<Font>();

      #endregion

      #region Constructors

      /// <summary>
      /// Runs the full parent-form constructor with no parent first, so MdiParent is set only after
      /// the controls exist and handlers are attached.
      /// </summary>
      public ZenredorNxBaseGuiForm( System.Windows.Forms.Form mdiParent )
         : this( null )
      {
         this.MdiParent = mdiParent;
      }

      /// <summary>
      /// The null is cast to BaseGuiForm to pick the parent-form overload rather than the one
      /// taking a Form.
      /// </summary>
      public ZenredorNxBaseGuiForm() : this( (BaseGuiForm)null )
      {
      }

      public ZenredorNxBaseGuiForm( BaseGuiForm parentGuiForm )
         : base( parentGuiForm )
      {
         // Display texts and the access level are set before InitializeComponent and the
         // base-class work that follows.
         shutterOpenText = "SHUTTER OPEN  ";
         shutterClosedText = "SHUTTER CLOSED";
         jenkinsReleaseNotesPrefix = "ZenredorNxReleaseNotes";
         heartbeatPictureBoxAccessLevel = AccessLevel.customer;

         // ClearForm reads and writes the control fields, so it has to follow InitializeComponent.
         InitializeComponent();

         ClearForm();
         terminalTextBox.readTimeout = 10000;

         // Connection, new-data and power-meter handlers attach to this form's own logger
         // instance.
         connectionDelegate = new DataLogger.ConnectionDelegate( OnConnectionChanged );
         this.dataLogger.connectionEvent += connectionDelegate;

         newDataDelegate = new DataLogger.NewDataDelegate( OnNewData );
         this.dataLogger.newDataEvent += newDataDelegate;

         accessLevelDelegate = new DataLogger.AccessLevelChangeDelegate( UpdateAccessControls );
         // accessLevelChangeEvent is reached through the type, so it is a static event; the
         // subscription keeps this form reachable until the same delegate is removed.
         BaseGui.DataLogger.accessLevelChangeEvent += accessLevelDelegate;

         // Unlike the other three, this delegate is not stored, so no field reference exists to
         // detach it later.
         this.dataLogger.powerMeterConnectionEvent += new DataLogger.PowerMeterConnectionDelegate( UpdatePowerMeterConnection );

         serialNumberText = (string)Microsoft.Win32.Registry.GetValue( @"HKEY_CURRENT_USER\Software\CYMENEX\ZenredorNx", "logFileDirectory", "" );

         // Runs after the registry read, so the About tab already sees the value just stored.
         UpdateAboutTab();

         // Each up-down gets a caption and a unit and is tied to this form; a few calls pass an
         // extra argument, such as 1000f for the rep rate or a "hex" or empty string as the fourth
         // argument.
         currentPercentUpDown.Configure( "  DIODE1 CURRENT", "%", this );
         diode1CurrentPercentUpDown.Configure( "  TOTAL DIODE POWER", "%", this );
         fhgUpDown.Configure( "PERCENT", "%", this );
         repRateUpDown.Configure( "REP RATE", "Hz", 1000f, this );
         bpUpDown.Configure( "Burst Period", "uS", this );
         dtoUpDown.Configure( "Delay to Open", "uS", this );
         rfatUpDown.Configure( "Repeat Factor", "Pulses", this );
         pepUpDown.Configure( "Post Burst Delay", "uS", this );
         pditUpDown.Configure( "Repeat Interval", "uS", this );
         pddtUpDown.Configure( "Repeat Delay", "uS", this );
         tomaxUpDown.Configure( "Open Time Maximum", "uS", this );
         tominUpDown.Configure( "Open Time Minimum", "uS", this );
         rlUpDown.Configure( "Required Load", "%", this );
         rsUpDown.Configure( "Required Sequencer State", "", this );
         rtoUpDown.Configure( "Relative Time Offset", "uS", this );
         thtUpDown.Configure( "Trigger Holdoff", "uS", this );
         tepioffUpDown.Configure( "Timing External Pulse Input Offset", "uS", this );
         tepirdUpDown.Configure( "TEPI Repeat Delay", "uS", this );
         tepioffmaxUpDown.Configure( "TEPI Offset Max", "uS", this );
         tepirdmaxUpDown.Configure( "TEPI Repeat Delay Max", "uS", this );
         thmtUpDown.Configure( "Trigger Hold Off", "uS", this );
         crystalOffsetUpDown.Configure( "Reference Scale", "cnts", "hex", this );
         thgFhgSetUpDown.Configure( "THG Target", "%", "", this );
         shgPercentUpDown.Configure( "Shutter Delay", "uS", "hex", this );
         crystalUpDown.Configure( "Simmer %", "%", "hex", this );
         photodiodeCurrentUpDown.Configure( "Test Execution Time", "mS", this );
         photodiodeOffsetUpDown.Configure( "Diode State Change Specific", "", this );
         photodiodeUpDown.Configure( "Diode 1 Percent", " ", "hex", this );
      }

      /// <summary>
      /// Called where the base class needs another window; the new form is built with this one as
      /// its parent, so it takes the parent-form constructor path.
      /// </summary>
      protected override BaseGuiForm CreateNewGuiWindow()
      {
         return new ZenredorNxBaseGuiForm( this );
      }

      /// <summary>
      /// Has an event-handler signature; the columns it adds depend on hasSpotTemperature at the
      /// moment it runs, so it should run once, because a second call would add the columns again.
      /// </summary>
      private void InitCrystalColumns( object o, EventArgs e )
      {
         // Keyed by the names UpdateCrystalRow fills (ZenredorNxBaseGuiForm.CrystalAndButtons.cs), column for column.
         ColumnHeader ampsLessThan = crystalListView.Columns.Add( "ampsLT", "ampsLT" );
         // The key and the header text differ here: lookups by key use status and signal, while
         // the user sees ampsGT and ampsE.
         ColumnHeader ampsGreaterThan = crystalListView.Columns.Add( "status", "ampsGT" );
         ColumnHeader ampsError = crystalListView.Columns.Add( "signal", "ampsE" );
         // With spot temperature there are six columns; without it there are five, and hours and
         // shifts move one place to the left.
         if ( hasSpotTemperature )
         {
            crystalListView.Columns.Add( "signalP", "spotTemp" );
         }
         crystalListView.Columns.Add( "background", "hours" );
         crystalListView.Columns.Add( "backgroundP", "shifts" );
         // Sizes each column to its header text, not to row data, since the list is still empty at
         // this point.
         crystalListView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.HeaderSize );

         // In the designer, the method stops after building the columns, so the static
         // access-level hookup below never runs there.
         if ( this.DesignMode )
         {
            return;
         }

         BaseGui.DataLogger.SetAccessLevelChangeEvent();
      }
      #endregion

      #region Methods

      /// <summary>
      /// Has an event-handler signature; it records the starting geometry before calling the
      /// About-tab layout, which then has saved positions to work from.
      /// </summary>
      private void InitLayoutAndTooltips( object o, System.EventArgs e )
      {
         // These snapshots replace the -1 defaults; in this form, the layout positions are
         // recorded only here.
         lastTabWidth = tabControl.Width;
         savedAboutLeft = aboutTabTitleLabel.Left;
         savedVersionLeft = versionLabel.Left;
         copyrightLeftBase = copyrightLabel.Left;
         savedWebPageLeft = webPageButton.Left;
         licenseLeftBase = calibrationButton.Left;

         // The six temperature group boxes are added to one stack for the temperature tab, in this
         // order.
         controlStacks.Add( temperatureTabPage, chillerTemperatureGroupBox );
         controlStacks.Add( temperatureTabPage, baseplateTemperatureGroupBox );
         controlStacks.Add( temperatureTabPage, humidityGroupBox );
         controlStacks.Add( temperatureTabPage, shgTempGroupBox );
         controlStacks.Add( temperatureTabPage, thgFhgGroupBox );
         controlStacks.Add( temperatureTabPage, rodTempGroupBox );

         // The empty strings give these controls a tooltip entry with no text, while the four
         // below get real help text.
         SetToolTip( baseplateStatusLed, "" );
         SetToolTip( thgFhgLed, "" );
         SetToolTip( mainValueLabel, "" );
         SetToolTip( copyrightTextLabel, "" );
         SetToolTip( pulseWidthLabel, "" );
         SetToolTip( headerLabel, "" );
         SetToolTip( interlockLed, "" );
         SetToolTip( diode12CurrentGraphButton, "Double-Click to show recent history of displayed values." );
         SetToolTip( shiftUpButton, "Shifts up to the shift that was active before the current one." );
         SetToolTip( shiftSpecificButton, "Attempts to Shift to the shift showing in the specified shift text box." );
         SetToolTip( shiftDownButton, "Shifts to the shift after the current one." );

         // Called directly with null sender and args, so the layout handler must not depend on
         // either argument.
         OnAboutTabLayout( null, null );
      }

      /// <summary>
      /// Declared new, not override: it hides the base method, so this version runs only when
      /// called through this type, as the constructor does; a call through a BaseGuiForm reference
      /// reaches the base version only.
      /// </summary>
      protected new void ClearForm()
      {
         // stateCode and isFirstLoad are reset before the base reset runs; every assignment after
         // base.ClearForm overrides whatever the base left on the same controls.
         stateCode = -2;
         isFirstLoad = true;
         base.ClearForm();

         // Tool buttons are enabled first; the specific buttons below are then switched off, so
         // those ones end up disabled.
         EnableToolButtons();

         shgResetButton.Enabled = false;
         fhgValueLabel.Text = "";
         crystalInfoLabel.Text = "";
         currentIndex = -1;
         crystalValue = -1.0;
         crystalBaseline = double.NaN;

         // Dropping both samples means the next incoming data starts fresh, with no previous
         // sample to compare against.
         currentLogData = null;
         previousLogData = null;

         crystalLed.State = Led.LedState.OFF;
         connectionStatusLabel.Text = "";
         pulsingButton.Enabled = false;
         // The button texts go back to the Turn On wording, matching diodesOn and pulsingOn being
         // reset to 0 below.
         pulsingButton.Text = "Turn Pulsing On";
         diodesLed.State = Led.LedState.OFF;
         diodesLabel.Text = "";
         diodesButton.Enabled = false;
         diodesButton.Text = "Turn Diodes On";
         diodesOn = 0;
         pulsingOn = 0;
         pulseStatusLabel.Text = "";
         frequencyLabel.Text = "";
         baseplateStatusLabel.Text = "";
         shgOptimizeButton.Enabled = false;
         pulsingStartButton.Enabled = false;
         baseplateStatusLed.State = Led.LedState.OFF;
         thgFhgText1.Text = "";
         thgFhgText2.Text = "";
         thgFhgText3.Text = "";
         thgFhgOptimizeButton.Enabled = false;
         tghFhgGraphButton.Enabled = false;
         thgFhgLed.State = Led.LedState.OFF;
         interlockLabel3.Text = "";
         interlockLabel5.Text = "";
         // The diode percentages drop to zero, while the two maxima go back to their 100.0
         // defaults.
         diode1CurrentPercentValue = 0.0;
         diode2CurrentPercentValue = 0.0;
         primaryMax = 100.0;
         diode2CurrentValue = 0.0;
         secondaryMax = 100.0;
         interlockLabel4.Visible = false;
         interlockResetButton.Enabled = false;
         interlockLed.State = Led.LedState.OFF;
         shgStatusLabel.Text = "";
         shgSetButton.Enabled = false;
         shgLed.State = Led.LedState.OFF;
         crystalLabel5.Text = "";
         crystalSetupButton.Enabled = false;
         crystalLed2.State = Led.LedState.OFF;

         diode12CurrentGraphButton.Enabled = false;
         optimizationLabel2.Text = "";
         shgValueLabel.Text = "";
         interlockLabel1.Text = "";
         diodesStartButton.Enabled = false;
         pulsingLed.State = Led.LedState.OFF;
         // The diode percent input becomes read-only instead of disabled, unlike the other inputs
         // below.
         photodiodeUpDown.ReadOnly = true;
         diodesStartButton.Enabled = false;
         pulseResetButton.Enabled = false;
         optimizationStatusLabel.Text = "";
         pulseResetButton.Enabled = false;
         baseplateTempLed.State = Led.LedState.OFF;
         thgLabel3.Text = "";
         thgStartButton.Enabled = false;
         thgLed.State = Led.LedState.OFF;
         // Every trigger, timing and mode input is disabled after a reset, so none can be changed
         // until something enables it again.
         repRateUpDown.Enabled = false;
         shiftDownButton.Enabled = false;
         shiftSpecificButton.Enabled = false;
         shiftUpButton.Enabled = false;
         mainValueLabel.Text = "";
         externalPowerText.Text = "";
         pulseWidthLabel.Text = "";
         pmComboBox.Enabled = false;
         tmComboBox.Enabled = false;
         pdComboBox.Enabled = false;
         currentPercentUpDown.Enabled = false;
         bpUpDown.Enabled = false;
         dtoUpDown.Enabled = false;
         pditUpDown.Enabled = false;
         pddtUpDown.Enabled = false;
         tomaxUpDown.Enabled = false;
         tominUpDown.Enabled = false;
         rlUpDown.Enabled = false;
         rsUpDown.Enabled = false;
         rtoUpDown.Enabled = false;
         rfatUpDown.Enabled = false;
         pepUpDown.Enabled = false;
         peonCheckBox.Enabled = false;
         rfCheckBox.Enabled = false;
         thtUpDown.Enabled = false;
         thmtUpDown.Enabled = false;
         tepioffUpDown.Enabled = false;
         tepioffmaxUpDown.Enabled = false;
         tepirdUpDown.Enabled = false;
         tepirdmaxUpDown.Enabled = false;

         // All six minima return to their -1.0 unset value, the same as their field defaults.
         diode1CurrentMin = -1.0;
         diode2CurrentMin = -1.0;
         shgCurrentMin = -1.0;
         tepioffmaxValue = -1.0;
         fhgCurrentMin = -1.0;
         outputCurrentMin = -1.0;
         // Only the rows are cleared; the columns built by InitCrystalColumns remain, so it need
         // not run again.
         crystalListView.Items.Clear();

         // The optimization and pending flags are cleared, and crystalMapUpToDate becomes false,
         // which marks the crystal map as stale after every reset.
         isOptimizing = false;
         crystalMapUpToDate = false;
         isStateResetPending = false;
         isSettingsLoading = false;
         // The 1900 date again means no optimization has happened yet.
         lastOptimizationTime = new DateTime( 1900, 1, 1 );
         // The ThermaTrack optimize button is hidden, not just disabled, after a reset.
         thermaTrackOptimizeButton.Visible = false;
         copyrightTextLabel.Text = "";
      }
      #endregion




   }





}
