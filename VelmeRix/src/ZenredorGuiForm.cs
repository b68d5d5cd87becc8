/*
 * A main window for a laser head's diagnostics connection. It builds the status, servo, crystal,
 * attenuator, soft-interlock and about tabs, then subscribes to a shared DataLogger's connection,
 * new-data and access-level events. When a connection comes up, ConnectionHandler decides from the
 * product ID which diodes, crystals and harmonic stages exist, adds or removes tabs to match, and
 * probes device parameters to decide whether the PosiLock controls and the shutter apply. It can
 * also auto-start a dither form from registry settings. ClearForm returns every indicator to a
 * no-status state on disconnect. Closing is held off while a dither thread still runs, and the
 * one-second timer retries the close.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DraveLia;
using Microsoft.Win32;
using BaseGui;
using System.ComponentModel;
using CommsLibrary;

namespace VelmeRix
{
	[ClassInterface(ClassInterfaceType.None)]
	public partial class ZenredorGuiForm : BaseGui.BaseGuiForm
	{
		/// <summary>
		/// The three handler delegates are kept in fields so FormClosing can detach exactly the
		/// instances that were attached. A null conEvent also tells AccessLevelChangeHandler that
		/// the form is shutting down.
		/// </summary>
		private DataLogger.ConnectionDelegate conEvent;
		private DataLogger.NewDataDelegate newData;
		private DataLogger.AccessLevelChangeDelegate accessLevelChangeEvent;
		/// <summary>
		/// Set per product in ConnectionHandler. Some product branches leave it unchanged, so it
		/// keeps whatever an earlier connection set.
		/// </summary>
		private bool is2i;
		/// <summary>
		/// Like the diode flags below, this is only assigned in some ConnectionHandler branches.
		/// Branches that skip it keep the value left by the previous connection.
		/// </summary>
		private bool crystalInstalled;
		protected bool diode2Installed, diode3Installed, diode4Installed;
		public bool thgInstalled;
		/// <summary>
		/// Together with thgInstalled, this chooses which parameter, DV or RV, is probed to detect
		/// PosiLock.
		/// </summary>
		private bool fhgInstalled;
		private bool posiLockInstalled;
		private bool externalPowerInstalled;
		/// <summary>
		/// Both run flags are reset by ClearForm. wizardRunning is also cleared when the form
		/// closes.
		/// </summary>
		private bool wizardRunning;
		private bool slowWaveRunning;
		private DitherAxis diode1Axis;
		private DitherAxis diode2Axis;
		private DitherAxis diode3Axis;
		private DitherAxis diode4Axis;
		private DitherAxis thg1Axis;
		private DitherAxis thg2Axis;
		private DitherAxis fhg1Axis;
		private DitherAxis fhg2Axis;
		private int darkStatus = 1;
		private DateTime lastRevMessageTime = DateTime.Now;
		private const int revMessageTimeout = 5000;
		private bool customerAdjustInstalled;
		private bool customerAdjustLocked;
		private bool diagnosticsInstalled;
		private bool reversePowerProblem;
		private DateTime fanQueryTime = DateTime.Now;
		private bool rev6Bad;
		/// <summary>
		/// The dither forms stay null until their show handlers create them. The closing and timer
		/// code checks for null before touching them.
		/// </summary>
		internal PosiLockDitherForm posiLockDitherForm;
		internal SetupCrystalForm setupCrystalForm;
		internal FhgDitherForm fhgDitherForm;
		/// <summary>
		/// Starts true and is set back to true by ClearForm and on every connection.
		/// </summary>
		private bool isShuttered = true;
		private double diode1XAmps;
		private double diode1YAmps;
		private int diode1XAdjust;
		private int diode1YAdjust;
		private double diode2XAmps;
		private double diode2YAmps;
		private int diode2XAdjust;
		private int diode2YAdjust;
		private double diode3XAmps;
		private double diode3YAmps;
		private int diode3XAdjust;
		private int diode3YAdjust;
		private double diode4XAmps;
		private double diode4YAmps;
		private int diode4XAdjust;
		private int diode4YAdjust;
		private double thg1XAmps;
		private double thg1YAmps;
		private int thg1XAdjust;
		private int thg1YAdjust;
		private double thg2XAmps;
		private double thg2YAmps;
		private int thg2XAdjust;
		private int thg2YAdjust;
		private double fhg1XAmps;
		private double fhg1YAmps;
		private int fhg1XAdjust;
		private int fhg1YAdjust;
		private double fhg2XAmps;
		private double fhg2YAmps;
		private int fhg2XAdjust;
		private int fhg2YAdjust;
		private double crystal1AngleAmps;
		private double crystal1AngleVolts;
		private int crystal1AngleAdjust;
		private int crystal1TemperatureAdjust;
		private int fhgGl;
		private int fhgGc;
		private int fhgUmax;
		private int fhgError;
		private int crystal1TempCounts;
		private double crystal1Ttc;
		private double fhgGlGcVolts;
		private int humidityBits;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label fault1Label;
		private DraveLia.Led fault1Led;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button fault1ClearButton;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label fault3Label;
		private DraveLia.Led fault3Led;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button fault2ClearButton;
		private System.Windows.Forms.Label fault2Label;
		private DraveLia.Led fault2Led;
		private System.Windows.Forms.Label fault3CodeLabel;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label fault4CodeLabel;
		private System.Windows.Forms.Label fault4Label;
		private DraveLia.Led fault4Led;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button fault5ClearButton;
		private System.Windows.Forms.Label fault5CodeLabel;
		private System.Windows.Forms.Label fault5Label;
		private DraveLia.Led fault5Led;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button fault6ClearButton;
		private System.Windows.Forms.Label fault6CodeLabel;
		private System.Windows.Forms.Label fault6Label;
		private DraveLia.Led fault6Led;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Button fault7ClearButton;
		private System.Windows.Forms.Label fault7CodeLabel;
		private System.Windows.Forms.Label fault7Label;
		private DraveLia.Led fault7Led;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Button fault8ClearButton;
		private System.Windows.Forms.Label fault8CodeLabel;
		private System.Windows.Forms.Label fault8Label;
		private DraveLia.Led fault8Led;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Button fault9ClearButton;
		private System.Windows.Forms.Label fault9CodeLabel;
		private System.Windows.Forms.Label fault9Label;
		private DraveLia.Led fault9Led;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.Button fault10ClearButton;
		private System.Windows.Forms.Label fault10CodeLabel;
		private System.Windows.Forms.Label fault10Label;
		private DraveLia.Led fault10Led;
		private System.Windows.Forms.ComboBox ShutterModeComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox VerticalInterpolateModeComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox HorizontalInterpolateModeComboBox;
		private System.Windows.Forms.Label label4;
		protected System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage statusTabPage;
		protected System.Windows.Forms.TabPage servosTabPage;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.Label statusLabel;
		private DraveLia.Led statusLed;
		private System.Windows.Forms.Button faultInfoButton;
		private System.Windows.Forms.Button fault7InfoButton;
		private System.Windows.Forms.Button fault3InfoButton;
		private System.Windows.Forms.Button fault4InfoButton;
		private System.Windows.Forms.Button fault5InfoButton;
		private System.Windows.Forms.Button fault6InfoButton;
		private System.Windows.Forms.Button fault8InfoButton;
		private System.Windows.Forms.Button fault9InfoButton;
		private System.Windows.Forms.Button fault10InfoButton;
		protected System.Windows.Forms.TabPage crystalTabPage;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.Button posiLockStartButton;
		private System.Windows.Forms.Button posiLockStopButton;
		private System.Windows.Forms.Label posiLockLabel;
		private System.Windows.Forms.Label posiLockStatusLabel;
		private DraveLia.Led posiLockLed;
		private System.Windows.Forms.GroupBox groupBox18;
		private DraveLia.MyNumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label ambientTempText;
		private System.Windows.Forms.Label label6;
		private DraveLia.MyNumericUpDown numericUpDown2;
		private System.Windows.Forms.Label sTemp1Text;
		private System.Windows.Forms.Label sTemp3Text;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Label sTemp2Text;
		private DraveLia.MyNumericUpDown numericUpDown3;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox factoryGroupBox;
		private DraveLia.MyNumericUpDown numericUpDown4;
		private System.Windows.Forms.Label label7;
		private DraveLia.MyNumericUpDown numericUpDown5;
		private System.Windows.Forms.Label label8;
		private DraveLia.MyNumericUpDown numericUpDown6;
		private System.Windows.Forms.Label label9;
		private DraveLia.MyNumericUpDown numericUpDown7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private DraveLia.MyNumericUpDown numericUpDown8;
		private System.Windows.Forms.Label label12;
		private DraveLia.MyNumericUpDown numericUpDown9;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private DraveLia.MyNumericUpDown numericUpDown10;
		private System.Windows.Forms.Label label21;
		private DraveLia.MyNumericUpDown numericUpDown11;
		private System.Windows.Forms.Label label22;
		private DraveLia.MyNumericUpDown numericUpDown12;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TabPage attenuatorTabPage;
		private System.Windows.Forms.Button wizardNowButton;
		private System.Windows.Forms.Button slowWaveButton;
		private System.Windows.Forms.Button scanButton;
		private DraveLia.MyListView attenuatorListView;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.CheckBox autoInterpolateHLowerYCheckBox;
		private DraveLia.MyNumericUpDown autoInterpolateHLowerYNumeric;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label attenuatorPositionText;
		private System.Windows.Forms.Label outputPowerText;
		private System.Windows.Forms.TabPage aboutTabPage;
		private System.Windows.Forms.Button helpButton;
		protected System.Windows.Forms.Label aboutTabTitleLabel;
		private System.Windows.Forms.TabPage softInterlocksTabPage;
		private DraveLia.MyListView softInterlocksListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button readInterlocksButton;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button writeInterlocksButton;
		internal System.Windows.Forms.Button serviceButton;
		internal System.Windows.Forms.Button debugButton;
		private System.Windows.Forms.Button engineeringButton;
		private System.Windows.Forms.Button adminButton;
		private System.Windows.Forms.Label label27;

		private DateTime compDate = new DateTime(2010, 6, 1);
		/// <summary>
		/// Index 0 and the last three entries are empty strings. The codes IV, IL and IDL each
		/// occur twice, so a search by text finds the earlier index.
		/// </summary>
		public String[] faultCodes = new String[] {"",
													"ID",
													"RV",
													"PX",
													"CA",
													"CG",
													"CF",
													"RB",
													"PO",
													"PG",
													"PF",
													"DB",
													"CU",
													"CT",
													"DN",
													"CE",
													"CD",
													"CC",
													"RD",
													"RC",
													"RA",
													"PB",
													"PA",
													"DC",
													"DM",
													"DL",
													"CI",
													"CH",
													"CQ",
													"PT",
													"PN",
													"PM",
													"DV",
													"DI",
													"DG",
													"RM",
													"RL",
													"RK",
													"OA",
													"OB",
													"IV",
													"IL",
													"IDL",
													"1PDM",
													"PDMBD",
													"PDMGT",
													"DDCDV",
													"CELV",
													"DRRL",
													"DRSZ",
													"CRSZ",
													"1PDMBD",
													"IBIDL",
													"EG",
													"RBDB",
													"RMRN",
													"RKRL",
													"IV",
													"IL",
													"IDL",
													"DBIL",
													"DBCB",
													"DGDF",
													"IBIL",
													"DNIL",
													"DNDK",
													"SUPS",
													"OV",
													"",
													"",
													""};

		/// <summary>
		/// Chains through the parameterless constructor, so the component setup and event
		/// subscriptions are done before the MDI parent is assigned.
		/// </summary>
		public ZenredorGuiForm(Form mdiParent)
			: this()
		{
			this.MdiParent = mdiParent;
		}
		/// <summary>
		/// Casting null to BaseGuiForm makes the call bind to the parent-form overload rather than
		/// the Form overload.
		/// </summary>
		public ZenredorGuiForm()
			: this((BaseGui.BaseGuiForm)null)
		{
		}

		/// <summary>
		/// The base constructor receives the parent GUI form, which is null for a top-level window.
		/// InitializeComponent must run first, because every later step touches designer-created
		/// controls.
		/// </summary>
		public ZenredorGuiForm(BaseGui.BaseGuiForm parentGuiForm)
			: base(parentGuiForm)
		{
			InitializeComponent();

			laserDatasheetButton.Visible = false;
			
			// Columns are added once here. ClearForm removes only the list's items, so these
			// headers survive every disconnect.
			attenuatorListView.Columns.Add("Position (steps)");
			attenuatorListView.Columns.Add("Energy (mJ)");
			attenuatorListView.Columns.Add("Purged/Unpurged");
			// Puts all indicators into the no-status state before any connection event can arrive.
			ClearForm();

			// The order of the items sets each entry's index in these combo boxes.
			HorizontalInterpolateModeComboBox.Items.Add("Stretch/Pinch");
			HorizontalInterpolateModeComboBox.Items.Add("Quadrilateral");
			HorizontalInterpolateModeComboBox.Items.Add("1st Order");
			VerticalInterpolateModeComboBox.Items.Add("Stretch/Pinch");
			VerticalInterpolateModeComboBox.Items.Add("Quadrilateral");
			VerticalInterpolateModeComboBox.Items.Add("1st Order");
			ShutterModeComboBox.Items.Add("Closed");
			ShutterModeComboBox.Items.Add("Single Shot");
			ShutterModeComboBox.Items.Add("Burst");
			ShutterModeComboBox.Items.Add("Continuous");
			ShutterModeComboBox.Items.Add("Closed/Extern Trig");

			// Subscribing last means handlers cannot fire against half-built controls.
			// accessLevelChangeEvent is static on DataLogger, so it holds a reference to this form
			// until FormClosing removes the handler.
			this.conEvent = new DataLogger.ConnectionDelegate(this.ConnectionHandler);
			dataLogger.connectionEvent += this.conEvent;

			this.newData = new DataLogger.NewDataDelegate(this.OnNewData);
			dataLogger.newDataEvent += this.newData;

			this.accessLevelChangeEvent = new DataLogger.AccessLevelChangeDelegate(this.AccessLevelChangeHandler);
			BaseGui.DataLogger.accessLevelChangeEvent += this.accessLevelChangeEvent;
			BaseGui.DataLogger.SetAccessLevelChangeEvent();
		}


		// This function returns a new instance of the GuiWindow.  This is required so that we
		// can create MDI children from an MDI parent.
		override protected BaseGui.BaseGuiForm CreateNewGuiWindow()
		{
			// Passing this makes the new window a child of the current one through the BaseGuiForm
			// constructor.
			return new ZenredorGuiForm(this);
		}


		private void ZenredorGuiForm_Shown(object sender, System.EventArgs e)
		{
		}


		// When the window changes width, move the about tab bits to keep the layout's shape.
		private int tabControlWidthOnOpen = -1;
		/// <summary>
		/// Each original-left field stays at -1 until Load records the designer positions.
		/// ResizeEnd uses tabControlWidthOnOpen being -1 as its sign that nothing has been recorded
		/// yet.
		/// </summary>
		private int aboutTabTitleLabelOriginalLeft = -1;
		private int versionLabelOriginalLeft = -1;
		private int copyrightLabelOriginalLeft = -1;
		private int webPageButtonOriginalLeft = -1;
		private int helpButtonOriginalLeft = -1;
		private int laserManualButtonOriginalLeft = -1;
		private int emailAuthorButtonOriginalLeft = -1;
		/// <summary>
		/// Records the tab control width and the about-tab control positions once, before any
		/// resize. ResizeEnd offsets from these saved values instead of from current positions, so
		/// repeated resizes don't pile up shifts.
		/// </summary>
		private void ZenredorGuiForm_Load(object sender, System.EventArgs e)
		{
			this.tabControlWidthOnOpen = this.tabControl.Width;
			this.aboutTabTitleLabelOriginalLeft = this.aboutTabTitleLabel.Left;
			this.versionLabelOriginalLeft = this.versionLabel.Left;
			this.copyrightLabelOriginalLeft = this.copyrightLabel.Left;
			this.webPageButtonOriginalLeft = this.webPageButton.Left;
			this.helpButtonOriginalLeft = this.helpButton.Left;
			this.emailAuthorButtonOriginalLeft = this.emailAuthorButton.Left;
			this.laserManualButtonOriginalLeft = this.laserManualButton.Left;

			// Tooltips are attached here, not in the designer, through the base form's SetToolTip
			// helper. The scan button gets an empty tooltip.
			this.SetToolTip(this.posiLockLed, "Plots lock status if red/yellow and only select if working.  Makes slower positional corrections if dither is done with the shutter closed and crystals are not shaking.");
			this.SetToolTip(this.autoInterpolateHLowerYCheckBox, "Center along the bottom must be set before top.  Center all wavelengths when done.");
			this.SetToolTip(this.autoInterpolateHLowerYNumeric, "Minimize difference between top and bottom voltages.");
			this.SetToolTip(this.wizardNowButton, "Starts a sequence of clicks that do the Interpolate Center, Interpolate Spread, Position Search, and Performance Scan tasks usually required to tune the unit the first time.");
			this.SetToolTip(this.slowWaveButton, "Used to search for fasters set-ups on a new laser or after a big wavelength change.");
			this.SetToolTip(this.scanButton, "");

			// Calls the resize logic once so the width change inherited through
			// widthChangeWhenOpening is applied straight away.
			ZenredorGuiForm_ResizeEnd(null, null);
		}


		private void ZenredorGuiForm_ResizeEnd(object sender, System.EventArgs e)
		{
			// Guards against a resize arriving before Load has recorded the original positions.
			if (this.tabControlWidthOnOpen == -1)
				return;

			// The shift is half the total width change, which keeps the about-tab items centred.
			// For example, with widthChangeWhenOpening 0 and the tab control grown from 600 to
			// 800, the change is 200 and each item moves 100 right. Integer division truncates
			// toward zero, so a change of -101 gives a shift of -50.
			int widthChange = this.widthChangeWhenOpening + this.tabControl.Width - this.tabControlWidthOnOpen;
			int shiftAmount = widthChange / 2;

			// Each position is written only when it differs, so an unchanged width triggers no
			// relayout of these controls.
			if (this.aboutTabTitleLabel.Left != this.aboutTabTitleLabelOriginalLeft + shiftAmount)
				this.aboutTabTitleLabel.Left = this.aboutTabTitleLabelOriginalLeft + shiftAmount;

			if (this.versionLabel.Left != this.versionLabelOriginalLeft + shiftAmount)
				this.versionLabel.Left = this.versionLabelOriginalLeft + shiftAmount;

			if (this.copyrightLabel.Left != this.copyrightLabelOriginalLeft + shiftAmount)
				this.copyrightLabel.Left = this.copyrightLabelOriginalLeft + shiftAmount;

			if (this.webPageButton.Left != this.webPageButtonOriginalLeft + shiftAmount)
				this.webPageButton.Left = this.webPageButtonOriginalLeft + shiftAmount;

			if (this.helpButton.Left != this.helpButtonOriginalLeft + shiftAmount)
				this.helpButton.Left = this.helpButtonOriginalLeft + shiftAmount;

			if (this.emailAuthorButton.Left != this.emailAuthorButtonOriginalLeft + shiftAmount)
				this.emailAuthorButton.Left = this.emailAuthorButtonOriginalLeft + shiftAmount;

			if (this.laserManualButton.Left != this.laserManualButtonOriginalLeft + shiftAmount)
				this.laserManualButton.Left = this.laserManualButtonOriginalLeft + shiftAmount;
		}
		
		
		// Intitialize the form as if there is no status from the laser
		protected void ClearForm()
		{
			this.isShuttered = true;
			base.ClearForm();
			// Faults
			this.fault1Label.Text = "";
			// Faults 1 and 2 have a Clear button but no code label. Faults 3 and 4 have an info
			// button but no Clear button. Faults 5 to 10 have all three.
			this.fault1ClearButton.Text = "Clear";
			this.fault1ClearButton.Enabled = false;
			this.fault1Led.State = Led.LedState.OFF;
			this.fault2Label.Text = "";
			this.fault2ClearButton.Text = "Clear";
			this.fault2ClearButton.Enabled = false;
			this.fault2Led.State = Led.LedState.OFF;
			this.fault3Label.Text = "";
			this.fault3CodeLabel.Text = "";
			this.fault3InfoButton.Enabled = false;
			this.fault3Led.State = Led.LedState.OFF;
			this.fault4Label.Text = "";
			this.fault4CodeLabel.Text = "";
			this.fault4InfoButton.Enabled = false;
			this.fault4Led.State = Led.LedState.OFF;
			this.fault5Label.Text = "";
			this.fault5CodeLabel.Text = "";
			this.fault5ClearButton.Enabled = false;
			this.fault5InfoButton.Enabled = false;
			this.fault5Led.State = Led.LedState.OFF;
			this.fault6Label.Text = "";
			this.fault6CodeLabel.Text = "";
			this.fault6ClearButton.Enabled = false;
			this.fault6InfoButton.Enabled = false;
			this.fault6Led.State = Led.LedState.OFF;
			this.fault7Label.Text = "";
			this.fault7CodeLabel.Text = "";
			this.fault7ClearButton.Enabled = false;
			this.fault7InfoButton.Enabled = false;
			this.fault7Led.State = Led.LedState.OFF;
			this.fault8Label.Text = "";
			this.fault8CodeLabel.Text = "";
			this.fault8ClearButton.Enabled = false;
			this.fault8InfoButton.Enabled = false;
			this.fault8Led.State = Led.LedState.OFF;
			this.fault9Label.Text = "";
			this.fault9CodeLabel.Text = "";
			this.fault9ClearButton.Enabled = false;
			this.fault9InfoButton.Enabled = false;
			this.fault9Led.State = Led.LedState.OFF;
			this.fault10Label.Text = "";
			this.fault10CodeLabel.Text = "";
			this.fault10ClearButton.Enabled = false;
			this.fault10InfoButton.Enabled = false;
			this.fault10Led.State = Led.LedState.OFF;
			this.posiLockStatusLabel.Text = "";
			this.posiLockLabel.Text = "";
			// Both PosiLock buttons stay disabled until ConnectionHandler finds PosiLock support.
			this.posiLockStopButton.Enabled = false;
			this.posiLockStartButton.Enabled = false;
			this.posiLockLed.State = Led.LedState.OFF;
			this.statusLabel.Text = "";
			this.statusLed.State = Led.LedState.OFF;
			this.numericUpDown1.Enabled = false;
			this.numericUpDown2.Enabled = false;
			this.applyButton.Enabled = false;
			this.scanButton.Enabled = false;
			this.slowWaveButton.Enabled = false;
			this.wizardNowButton.Enabled = false;
			this.ambientTempText.Text = "";
			this.outputPowerText.Text = "";
			this.externalPowerText.Text = "";
			this.sTemp1Text.Text = "";
			this.sTemp2Text.Text = "";
			this.sTemp3Text.Text = "";
			this.attenuatorPositionText.Text = "";
			this.HorizontalInterpolateModeComboBox.Enabled = false;
			this.VerticalInterpolateModeComboBox.Enabled = false;
			this.ShutterModeComboBox.Enabled = false;
			this.numericUpDown3.Enabled = false;
			this.checkBox1.Enabled = false;
			this.autoInterpolateHLowerYCheckBox.Enabled = false;
			this.autoInterpolateHLowerYNumeric.Enabled = false;
			// Only the rows are removed. The three columns added in the constructor remain.
			this.attenuatorListView.Items.Clear();
			this.wizardRunning = false;
			this.slowWaveRunning = false;
		}


		/// <summary>
		/// May be raised from a non-UI thread. After a disposal check, it re-invokes itself on the
		/// UI thread, but skips that when conEvent is null, which means FormClosing has already
		/// detached the handlers.
		/// </summary>
		private void AccessLevelChangeHandler()
		{
			if (this.IsDisposed == true)
				return;

			if (this.InvokeRequired == true) {
				if (this.conEvent == null)
					return;
				DataLogger.AccessLevelChangeDelegate d = new DataLogger.AccessLevelChangeDelegate(AccessLevelChangeHandler);
				this.Invoke(d);
				return;
			}

			// Factory level and above shows the factory group and the service and engineering
			// buttons. The admin button also needs LDAP to authorise the Engineering level. Below
			// Factory, all four are hidden.
			LdapAccess ldapAccess = new LdapAccess();
			if (dataLogger.accessLevel >= DataLogger.AccessLevels.Factory) {
				this.factoryGroupBox.Visible = true;
				this.serviceButton.Visible = true;
				this.engineeringButton.Visible = true;
				this.adminButton.Visible = ldapAccess.Authorized(LdapAccess.Level.Engineering);
			} else {
				this.factoryGroupBox.Visible = false;
				this.serviceButton.Visible = false;
				this.engineeringButton.Visible = false;
				this.adminButton.Visible = false;
			}

			// Depends only on the intranet connection, not on the access level.
			this.wrikeButton.Visible = DataLogger.connectedToIntranet;
		}


		/// <summary>
		/// Runs on the UI thread, marshalling itself through Invoke when needed. Serial mode takes
		/// the connected path even when connected is false. Every other disconnect clears the form.
		/// </summary>
		private void ConnectionHandler(bool connected, string message, int reason)
		{
			if (this.IsDisposed == true)
				return;

			if (this.InvokeRequired == true) {
				BaseGui.DataLogger.ConnectionDelegate d = new DataLogger.ConnectionDelegate(ConnectionHandler);
				this.Invoke(d, new object[] { connected, message, reason });
				return;
			}

			// Set diode3 and 4 installed
			if (connected == true || dataLogger.connectionMode == DataLogger.ConnectionModes.SERIAL) {
				// The shutter is assumed present here. The product switch or the DB parameter
				// check below may then turn it off.
				isShuttered = true;
				shutterInstalled = true;

				// On a serial link, commands are sent in upper case.
				if (dataLogger.serialPort != null)
					((SerialCom)dataLogger.serialPort).sendUppercase = true;

				// Every switch branch assigns this local. It is needed only for the PosiLock test
				// below.
				bool is2iSupported;
				
				// Each product group fixes the installed-hardware flags and which tabs are shown.
				// The crystal tab is reinserted at index 4 only if it is missing, so reconnecting
				// never adds it twice. The Oscillator group removes the crystal tab but never
				// touches the soft-interlocks tab.
				switch (dataLogger.productID) {
					case SqlCeWrapper.Products.Wedge:
					case SqlCeWrapper.Products.FrequencyQuintupler:
					case SqlCeWrapper.Products.Tripler:
					case SqlCeWrapper.Products.Quadrupler:
						this.diode2Installed = true;
						this.crystalInstalled = true;
						this.thgInstalled = true;
						this.fhgInstalled = false;
						is2iSupported = true;
						this.is2i = false;

						if (!this.tabControl.TabPages.Contains(crystalTabPage))
							this.tabControl.TabPages.Insert(4, crystalTabPage);

						// The soft-interlocks tab appears only for this product group, and only
						// when the controller's software version is at least 7.573. It is placed
						// at index 6.
						if (dataLogger.softwareVersion < 7.573)
							this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						else {
							if (!this.tabControl.TabPages.Contains(this.softInterlocksTabPage))
								this.tabControl.TabPages.Insert(6, this.softInterlocksTabPage);
						}
						break;
					// This branch leaves crystalInstalled, diode3Installed, diode4Installed and
					// is2i unchanged. It also reports no shutter, which skips the DB shutter check
					// further down.
					case SqlCeWrapper.Products.TransverseExcitedAtmosphericFHGHarmonicSeparator:
						this.diode2Installed = false;
						this.thgInstalled = true;
						this.fhgInstalled = false;
						is2iSupported = true;
						this.shutterInstalled = false;

						if (!this.tabControl.TabPages.Contains(this.crystalTabPage))
							this.tabControl.TabPages.Insert(4, this.crystalTabPage);

						this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						break;
					case SqlCeWrapper.Products.FrequencyTripler:
						this.crystalInstalled = true;
						this.diode2Installed = true;
						this.diode3Installed = true;
						this.diode4Installed = true;
						this.is2i = true;
						this.thgInstalled = true;
						this.fhgInstalled = false;
						is2iSupported = true;

						if (!this.tabControl.TabPages.Contains(this.crystalTabPage))
							this.tabControl.TabPages.Insert(4, this.crystalTabPage);

						this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						break;
					case SqlCeWrapper.Products.FourHarmonicGenerator:
						this.crystalInstalled = true;
						this.diode2Installed = true;
						this.diode3Installed = true;
						this.diode4Installed = true;
						this.is2i = true;
						this.thgInstalled = false;
						this.fhgInstalled = false;
						is2iSupported = false;

						this.tabControl.TabPages.Remove(this.crystalTabPage);
						this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						break;
					case SqlCeWrapper.Products.FourthHarmonicLaser:
						this.crystalInstalled = true;
						this.diode2Installed = true;
						this.fhgInstalled = true;
						this.thgInstalled = false;
						this.diode3Installed = true;
						this.diode4Installed = true;
						this.is2i = true;
						is2iSupported = true;

						if (!this.tabControl.TabPages.Contains(this.crystalTabPage))
							this.tabControl.TabPages.Insert(4, this.crystalTabPage);

						this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						break;
					case SqlCeWrapper.Products.Harmonic_Generator:
						this.crystalInstalled = true;
						this.diode2Installed = true;
						this.diode3Installed = false;
						this.diode4Installed = false;
						this.is2i = false;
						this.thgInstalled = false;
						this.fhgInstalled = false;
						is2iSupported = false;

						this.tabControl.TabPages.Remove(this.crystalTabPage);
						this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						break;
					case SqlCeWrapper.Products.Laser:
						this.crystalInstalled = true;
						this.diode2Installed = true;
						this.thgInstalled = false;
						this.fhgInstalled = true;
						this.diode3Installed = false;
						this.diode4Installed = false;
						this.is2i = false;
						is2iSupported = true;

						if (!this.tabControl.TabPages.Contains(this.crystalTabPage))
							this.tabControl.TabPages.Insert(4, this.crystalTabPage);
				
						this.tabControl.TabPages.Remove(this.softInterlocksTabPage);
						break;
					case SqlCeWrapper.Products.Oscillator:
					case SqlCeWrapper.Products.PRSL:
					case SqlCeWrapper.Products.ASE_FLEX:
						this.diode2Installed = true;
						this.diode3Installed = false;
						this.diode4Installed = false;
						this.thgInstalled = false;
						this.fhgInstalled = false;
						this.is2i = true;
						is2iSupported = false;
						this.tabControl.TabPages.Remove(this.crystalTabPage);
						break;
					default:
						this.crystalInstalled = false;
						this.diode2Installed = false;
						this.diode3Installed = false;
						this.diode4Installed = false;
						this.is2i = false;
						this.thgInstalled = false;
						this.fhgInstalled = false;
						is2iSupported = false;
						break;
				}

				// Show PosiLock controls?
				this.posiLockInstalled = false;
				int value;
				if (is2iSupported == true && (this.thgInstalled == true && dataLogger.iSerial.GetParam("RV", out value) == true ||
				                              this.fhgInstalled == true && dataLogger.iSerial.GetParam("DV", out value) == true)) {
					if (value == 1 || value == 0)
						this.posiLockInstalled = true;
				}

				if (this.posiLockInstalled == true) {
					this.posiLockStartButton.Enabled = true;
					this.posiLockStopButton.Enabled = true;
				}

				// Is the shutter in reality positional based?
				int shutterServoBit;
				// The DB parameter is read only when the shutter is still assumed present. A
				// reading of 0 marks the shutter as not installed. A failed read leaves the flag
				// as it is.
				if (this.shutterInstalled == true && dataLogger.iSerial.GetParam("DB", out shutterServoBit) == true && shutterServoBit == 0)
					this.shutterInstalled = false;

				// Covers the crystal-bearing products. The Oscillator, PRSL and ASE_FLEX groups
				// and unknown products skip the first-session prompt.
				if (dataLogger.productID == SqlCeWrapper.Products.Laser ||
				    dataLogger.productID == SqlCeWrapper.Products.FrequencyQuintupler ||
				    dataLogger.productID == SqlCeWrapper.Products.Wedge ||
				    dataLogger.productID == SqlCeWrapper.Products.TransverseExcitedAtmosphericFHGHarmonicSeparator ||
				    dataLogger.productID == SqlCeWrapper.Products.Tripler ||
				    dataLogger.productID == SqlCeWrapper.Products.Quadrupler ||
				    dataLogger.productID == SqlCeWrapper.Products.Harmonic_Generator ||
				    dataLogger.productID == SqlCeWrapper.Products.FourthHarmonicLaser ||
				    dataLogger.productID == SqlCeWrapper.Products.FrequencyTripler ||
				    dataLogger.productID == SqlCeWrapper.Products.FourHarmonicGenerator) {
					// Offer the tutorial the first time
					if (Registry.GetValue("HKEY_CURRENT_USER\\Software\\ExampleVendor\\Diag VA", "FirstSession", null) == null) {
						// The prompt appears only while the FirstSession value is absent. The
						// value is then written as 1 whatever the answer, so later connections
						// skip the prompt. Only a Yes answer opens the tutorials.
						DialogResult dr = MessageBox.Show(this, "This is your first diagnostics session for this laser head today. Since we don't want missed a critical alert you will be automatically taken to a dialog box of information about the shutter. Press OK to continue.", "First time today Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dr == DialogResult.Yes)
							this.tutorialsMenuItem_Click(null, null);
						Registry.SetValue("HKEY_CURRENT_USER\\Software\\ExampleVendor\\Diag VA", "FirstSession", 1);
					}
				}
				
				// Dither auto-start is skipped on serial links. The registry values are unboxed
				// straight to int, so they must be stored as DWORDs.
				if (dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.SERIAL) {
					object lookForFHGDitherForm = Registry.GetValue("HKEY_CURRENT_USER\\Software\\ExampleVendor\\Diag VA", "FhgDitherForm", null);
					// The FHG dither setting takes priority. Its form is created through the click
					// handler, hidden, and started so it runs in the background. The PosiLock
					// auto-start value is read from the local-machine hive, and only when PosiLock
					// was detected.
					if (lookForFHGDitherForm != null && (int)lookForFHGDitherForm == 1) {
						this.fhgForm_Click(null, null);
						this.fhgDitherForm.Hide();
						this.fhgDitherForm.Start();
					} else if (this.posiLockInstalled == true) {
						object lookForPosiLockDitherForm = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_AutoStart", null);
						if (lookForPosiLockDitherForm != null && (int)lookForPosiLockDitherForm == 1) {
							this.ShowPosiLockForm(null, null);
							posiLockDitherForm.Hide();
							posiLockDitherForm.Start();
						}
					}
				}
			} else
				this.ClearForm();
		}

		
		/// <summary>
		/// Does nothing if another handler has already cancelled the close. Handlers are detached
		/// and the fields set to null, so a later retry skips the detaching. The dither forms are
		/// told to stop. While either thread is still running, the close is cancelled and the base
		/// handler is not called, which leaves the timer to finish the close.
		/// </summary>
		protected override void SytaZoForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (e.Cancel == true)
				return;

			if (this.conEvent != null) {
				dataLogger.connectionEvent -= this.conEvent;
				this.conEvent = null;
			}

			if (this.newData != null) {
				dataLogger.newDataEvent -= this.newData;
				this.newData = null;
			}

			if (this.accessLevelChangeEvent != null) {
				DataLogger.accessLevelChangeEvent -= this.accessLevelChangeEvent;
				this.accessLevelChangeEvent = null;
			}

			this.wizardRunning = false;
			if (this.posiLockDitherForm != null)
				this.posiLockDitherForm.Stop();
			if (this.fhgDitherForm != null)
				this.fhgDitherForm.Stop();
			// Hmmm, close doesn't until the exit command responds back...which never comes when the
			// connection is messed up.
			if ((this.posiLockDitherForm != null && this.posiLockDitherForm.threadRunning == true) ||
			    (this.fhgDitherForm != null && this.fhgDitherForm.threadRunning == true))
				e.Cancel = true;

			if (e.Cancel == false)
				 base.SytaZoForm_FormClosing(sender, e);
		}



		/// <summary>
		/// Once the base form has set closing, each tick calls Close when neither dither thread is
		/// running, which passes through FormClosing again. Otherwise it asks both forms to stop
		/// again, so a stop request lost on a broken connection is retried every second.
		/// </summary>
		protected override void oneSecondTimer_Tick(System.Object sender, System.EventArgs e)
		{
			base.oneSecondTimer_Tick(sender, e);
			
			// While closing, wait for the dither threads to stop before closing the window.
			if (this.closing == true) {
				if ((this.posiLockDitherForm == null || this.posiLockDitherForm.threadRunning == false) &&
				    (this.fhgDitherForm == null || this.fhgDitherForm.threadRunning == false))
					this.Close();
				else {
					if (this.posiLockDitherForm != null)
						this.posiLockDitherForm.Stop();
					if (this.fhgDitherForm != null)
						this.fhgDitherForm.Stop();
				}
			}
		}
	}
}
