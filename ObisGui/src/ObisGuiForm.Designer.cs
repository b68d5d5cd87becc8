using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;

namespace ObisGui
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ObisGuiForm : BaseGui.BaseGuiForm
	{
		private double brfActual;
		private double brfSetPt;
		private double brfOutput;
		private double etalonActual;
		private double etalonSetPt;
		private double etalonOutput;
		private double shgActual;
		private double shgSetPt;
		private double shgOutput;
		private double thgActual;
		private double thgSetPt;
		private double thgOutput;
		private double resonatorActual;
		private double resonatorSetPt;
		private double resonatorOutput;
		private double diode1Current;
		private double currentLimit;
		private double diode2Current;
		private bool hasSecondDiode;
		private bool configuring;
		private bool configuringMaintenanceList;
		private bool snapshotChangePending;
		internal bool readingInProgress;
		private BaseGui.DataLogger.ConnectionDelegate connectionDelegate;
		private BaseGui.DataLogger.NewDataDelegate newDataDelegate;
		private BaseGui.DataLogger.AccessLevelChangeDelegate accessLevelDelegate;
		private System.ComponentModel.IContainer components;

		protected GroupBox groupBox1;
		protected GroupBox groupBox3;
		protected GroupBox resonatorTemperatreGroupBox;
		protected DraveLia.Led resonatorLed;
		protected GroupBox groupBox9;
		protected GroupBox brfTemperatureGroupBox;
		protected Label brfText1;
		protected DraveLia.Led brfLed;
		protected GroupBox shgTemperatureGroupBox;
		protected DraveLia.Led shgLed;
		protected TabControl tabControl;
		protected TabPage mainTabPage;
		protected TabPage servosTabPage;
		protected TabPage detailsTabPage;
		protected TabPage promptTabPage;
		protected Button brfGraphButton;
		protected Button resonatorGraphButton;
		protected Button shgGraphButton;
		protected GroupBox groupBox8;
		protected GroupBox groupBox17;
		protected BaseGui.GuiUpDownControl setPowerUpDown;
		protected Label internalPowerLabel;
		protected TabPage aboutTabPage;
		protected Label aboutTabTitleLabel;
		protected TabPage toolsTabPage;
		protected Label setPowerLabel;
		protected Label currentText;
		protected Label readPowerText;
		private Label label7;
		private Label label8;
		private Label label11;
		private Label label18;
		protected Label brfText3;
		private Label label12;
		private Label label16;
		private Label label17;
		protected Label resonatorText3;
		protected Label resonatorText1;
		private Label label24;
		private Label label26;
		private Label label29;
		protected Label shgText1;
		protected Label shgText3;
		private BaseGui.GuiUpDownControl shgSetTempUpDown;
		private BaseGui.GuiUpDownControl resonatorSetTempUpDown;
		private BaseGui.GuiUpDownControl brfSetTempUpDown;
		protected GroupBox thgTemperatureGroupBox;
		private BaseGui.GuiUpDownControl thgSetTempUpDown;
		private Label label19;
		protected Button thgGraphButton;
		private Label label21;
		private Label label22;
		protected DraveLia.Led thgLed;
		protected Label thgText1;
		protected Label thgText3;
		protected GroupBox etalonTemperatureGroupBox;
		private BaseGui.GuiUpDownControl etalonSetTempUpDown;
		private Label label13;
		protected Button etalonGraphButton;
		protected DraveLia.Led etalonLed;
		private Label label20;
		private Label label23;
		protected Label etalonText3;
		protected Label etalonText1;
		private TabPage maintenanceTabPage;
		private DraveLia.MyListView maintenanceListView;
		private Button nextSnapshotButton;
		private Button selectSnapshotButton;
		private Button previousSnapshotButton;
		private Button keySwitchOverrideButton;
		private Button maintenanceRestoreDefaultsButton;
		private Button maintenanceSaveSetPointsButton;
		protected Button snapshotsButton;
		protected Button changeSerialNumberButton;
		private TabPage diodeCurrentTab;
		protected GroupBox diode1CurrentGroupBox;
		private BaseGui.GuiUpDownControl diode1SetCurrentUpDown;
		private Label label14;
		private BaseGui.GuiUpDownControl diode1ThresholdUpDown;
		private Label label15;
		private Label label25;
		private Label diode1CurrentText;
		private Button diode1GraphButton;
		private DraveLia.Led laserTempLockLed;
		private Label diode2Label;
		private Label diode2CurrentText;
		protected BaseGui.GuiUpDownControl powerLimitUpDown;
		protected Label powerLimitLabel;
		private CheckBox standbyCheck;

		public ObisGuiForm(Form mdiParent)
			: this((BaseGui.BaseGuiForm) null)
		{
			MdiParent = mdiParent;
		}

		public ObisGuiForm() : this((BaseGui.BaseGuiForm) null)
		{
		}

		private bool first = true;
		private Dictionary<int, string> textDictionary = new Dictionary<int, string>();
		private Dictionary<int, bool> dictionaryValid = new Dictionary<int, bool>();
		private readonly char[] badChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ', '-', '#', '\r', '\n' };
		private int currentSnapshot = -1;
		private double lastSnapshotValue = -1;
		private int operatingMode = -1;
		private double powerSetpoint = -1;
		private double currentSetpoint = -1;
		private double powerLimit = -1;
		private int lineInterlock = -1;
		private int keySwitchOverride = -1;
		private int tabControlWidthOriginal = -1;
		private int aboutTabTitleLeft = -1;
		private int versionLabelLeft = -1;
		private int copyrightLabelLeft = -1;
		private int webPageButtonLeft = -1;
		private int emailAuthorButtonLeft = -1;
		private int laserManualButtonLeft = -1;

		public ObisGuiForm(BaseGui.BaseGuiForm parentGuiForm) : base(parentGuiForm)
		{
			InitializeComponent();
			laserDatasheetButton.Visible = false;

			ClearForm();
			jenkinsReleaseNotesPrefix = "https://build.example/view/LASW/job/OBIS_Get_Revision_Notes/ws/Documentation/obisbase.html#34";
			hasFpga = false;

			connectionDelegate = new BaseGui.DataLogger.ConnectionDelegate(ConnectionChange);
			dataLogger.connectionEvent += connectionDelegate;

			newDataDelegate = new BaseGui.DataLogger.NewDataDelegate(OnNewData);
			dataLogger.newDataEvent += newDataDelegate;

			accessLevelDelegate = new BaseGui.DataLogger.AccessLevelChangeDelegate(AccessLevelChange);
			BaseGui.DataLogger.accessLevelChangeEvent += accessLevelDelegate;

			diode1ThresholdUpDown.Configure(ResourceStringTable.LookupString(19854), ResourceStringTable.LookupString(19858), ResourceStringTable.LookupString(19858), this);
			diode1SetCurrentUpDown.Configure(ResourceStringTable.LookupString(19817), ResourceStringTable.LookupString(19839), this);
			resonatorSetTempUpDown.Configure(ResourceStringTable.LookupString(19826), ResourceStringTable.LookupString(19782), ResourceStringTable.LookupString(19782), this);
			brfSetTempUpDown.Configure(ResourceStringTable.LookupString(19806), ResourceStringTable.LookupString(19756), ResourceStringTable.LookupString(19756), this);
			shgSetTempUpDown.Configure(ResourceStringTable.LookupString(19748), ResourceStringTable.LookupString(19762), ResourceStringTable.LookupString(19762), this);
			thgSetTempUpDown.Configure(ResourceStringTable.LookupString(19722), ResourceStringTable.LookupString(19736), ResourceStringTable.LookupString(19736), this);
			etalonSetTempUpDown.Configure(ResourceStringTable.LookupString(19728), ResourceStringTable.LookupString(19683), ResourceStringTable.LookupString(19683), this);
		}

		protected override BaseGui.BaseGuiForm CreateNewGuiWindow()
		{
			return new ObisGuiForm(this);
		}

		private void ObisGuiForm_Load(object sender, EventArgs e)
		{
			maintenanceListView.Columns.Add("Sequence", "Sequence");
			// Keyed by the names AddSnapshotRow looks up (description, value, current), in the order it fills them.
			maintenanceListView.Columns.Add(ResourceStringTable.LookupString(18743), ResourceStringTable.LookupString(19710));
			maintenanceListView.Columns.Add(ResourceStringTable.LookupString(18689), ResourceStringTable.LookupString(19703));
			maintenanceListView.Columns.Add(ResourceStringTable.LookupString(18695), "Current");
			maintenanceListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		private void ObisGuiForm_Shown(object sender, EventArgs e)
		{
			tabControlWidthOriginal = tabControl.Width;
			aboutTabTitleLeft = aboutTabTitleLabel.Left;
			versionLabelLeft = versionLabel.Left;
			copyrightLabelLeft = copyrightLabel.Left;
			webPageButtonLeft = webPageButton.Left;
			laserManualButtonLeft = laserManualButton.Left;
			emailAuthorButtonLeft = emailAuthorButton.Left;

			controlStacks.Add(servosTabPage, brfTemperatureGroupBox);
			controlStacks.Add(servosTabPage, resonatorTemperatreGroupBox);
			controlStacks.Add(servosTabPage, shgTemperatureGroupBox);
			controlStacks.Add(servosTabPage, thgTemperatureGroupBox);
			controlStacks.Add(servosTabPage, etalonTemperatureGroupBox);
			SetToolTip(nextSnapshotButton, "changes between LowNoise and LowCoherence\r(double click for two second slow current changes)");
			SetToolTip(previousSnapshotButton, "four second slow current change from LowNoise\rto LowCoherence");
			SetToolTip(selectSnapshotButton, "four second slow current change from LowCoherence\rback to LowNoise");

			ObisGuiForm_Resize(null, null);
		}

        private void ObisGuiForm_Resize(object sender, EventArgs e)
		{
			if (tabControlWidthOriginal == -1)
				return;

			// First center the title on the whole tabcontrol
			int dx = (widthChangeWhenOpening + tabControl.Width - tabControlWidthOriginal) / 2;
			aboutTabTitleLabel.Left = aboutTabTitleLeft + dx;

			// then center the things under the title under the title.
			versionLabel.Left = versionLabelLeft + dx;
			copyrightLabel.Left = copyrightLabelLeft + dx;
			webPageButton.Left = webPageButtonLeft + dx;
			laserManualButton.Left = laserManualButtonLeft + dx;
			emailAuthorButton.Left = emailAuthorButtonLeft + dx;
		}


		protected void ClearForm()
		{
			if (DesignMode)
				return;

			first = true;
			base.ClearForm();

			diode1CurrentText.Text = "";
			diode1GraphButton.Enabled = false;
			laserTempLockLed.State = DraveLia.Led.LedState.ErrorBlink;
			powerLimitUpDown.Enabled = false;
			diode2CurrentText.Text = "";
			hasSecondDiode = false;
			keySwitchOverrideButton.Visible = false;

			operatingMode = -1;
			powerSetpoint = -1;
			currentSetpoint = -1;
			diode1Current = 0;
			diode2Current = 0;

			resonatorText1.Text = "";
			resonatorText3.Text = "";
			resonatorGraphButton.Enabled = false;
			resonatorLed.State = DraveLia.Led.LedState.ErrorBlink;
			resonatorTemperatreGroupBox.Visible = false;

			brfText1.Text = "";
			brfText3.Text = "";
			brfGraphButton.Enabled = false;
			brfLed.State = DraveLia.Led.LedState.ErrorBlink;

			shgText1.Text = "";
			shgText3.Text = "";
			shgSetTempUpDown.Enabled = false;
			shgLed.State = DraveLia.Led.LedState.ErrorBlink;

			thgTemperatureGroupBox.Visible = false;
			thgText1.Text = "";
			thgText3.Text = "";
			thgSetTempUpDown.Enabled = false;
			thgLed.State = DraveLia.Led.LedState.ErrorBlink;

			etalonTemperatureGroupBox.Visible = false;
			etalonText1.Text = "";
			etalonText3.Text = "";
			etalonSetTempUpDown.Enabled = false;
			etalonLed.State = DraveLia.Led.LedState.ErrorBlink;

			setPowerUpDown.Enabled = false;
			powerLimitUpDown.Enabled = false;
			externalPowerText.Text = "";
			currentText.Text = "";
			readPowerText.Text = "";

			currentSnapshot = -1;
			lastSnapshotValue = -1;
			lineInterlock = -1;
			keySwitchOverride = -1;

			maintenanceListView.Items.Clear();

			configuring = false;
			readingInProgress = false;
		}

		private void AccessLevelChange()
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BaseGui.DataLogger.ConnectionDelegate cleanup = connectionDelegate;
				if (cleanup == null)
					return;
				BaseGui.DataLogger.AccessLevelChangeDelegate command =
					new BaseGui.DataLogger.AccessLevelChangeDelegate(AccessLevelChange);
				Invoke(command);
				return;
			}

			bool upgradeEnabled = dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.Simulate;

			// These are service or above.
			brfSetTempUpDown.Enabled = dataLogger.accessLevel >= BaseGui.AccessLevel.Service;
			shgSetTempUpDown.Enabled = dataLogger.accessLevel >= BaseGui.AccessLevel.Service;
			thgSetTempUpDown.Enabled = dataLogger.accessLevel >= BaseGui.AccessLevel.Service;
			etalonSetTempUpDown.Enabled = dataLogger.accessLevel >= BaseGui.AccessLevel.Service;
			resonatorSetTempUpDown.Enabled = dataLogger.accessLevel >= BaseGui.AccessLevel.Service;
			powerLimitUpDown.Enabled = dataLogger.accessLevel >= BaseGui.AccessLevel.Service;
			wrikeButton.Visible = BaseGui.DataLogger.connectedToIntranet;

			if (dataLogger.accessLevel >= BaseGui.AccessLevel.Service)
			{
				maintenanceSaveSetPointsButton.Visible = true;
				maintenanceRestoreDefaultsButton.Visible = true;
				softwareUpgradeButton.Visible = dataLogger.productID == BaseGui.SqlCeWrapper.Products.Silla;
				snapshotsButton.Visible = dataLogger.productID == BaseGui.SqlCeWrapper.Products.Silla;
				changeSerialNumberButton.Visible = dataLogger.productID == BaseGui.SqlCeWrapper.Products.Silla;

				int newMaintHeight = maintenanceRestoreDefaultsButton.Top - maintenanceListView.Top - (previousSnapshotButton.Top - maintenanceRestoreDefaultsButton.Bottom);
				maintenanceListView.Height = newMaintHeight;
			}
			else
			{
				maintenanceSaveSetPointsButton.Visible = false;
				maintenanceRestoreDefaultsButton.Visible = false;
				softwareUpgradeButton.Visible = false;
				snapshotsButton.Visible = false;
				changeSerialNumberButton.Visible = false;

				int newMaintHeight = maintenanceRestoreDefaultsButton.Bottom - maintenanceListView.Top;
				maintenanceListView.Height = newMaintHeight;
			}

			if ((dataLogger.accessLevel >= BaseGui.AccessLevel.Service) && upgradeEnabled)
			{
				if (!tabControl.TabPages.Contains(diodeCurrentTab))
					tabControl.TabPages.Insert(1, diodeCurrentTab);
			}
			else
			{
				tabControl.TabPages.Remove(diodeCurrentTab);
			}
		}

		protected override void SytaZoForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (e.Cancel)
				return;
			BaseGui.DataLogger.ConnectionDelegate cleanup = connectionDelegate;
			if (cleanup != null)
			{
				dataLogger.connectionEvent -= connectionDelegate;
				connectionDelegate = null;
			}
			if (newDataDelegate != null)
			{
				dataLogger.newDataEvent -= newDataDelegate;
				newDataDelegate = null;
			}
			if (accessLevelDelegate != null)
			{
				BaseGui.DataLogger.accessLevelChangeEvent -= accessLevelDelegate;
				accessLevelDelegate = null;
			}

            if (configuringMaintenanceList)
			{
				configuring = false;
				e.Cancel = true;
				closing = true;
				return;
			}
            base.SytaZoForm_FormClosing(sender, e);
		}

		protected override bool OkToUpgradeFirmware()
		{
			return true;
		}

		private void ConnectionChange(bool connected, string serialNumber, int productID)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BaseGui.DataLogger.ConnectionDelegate cleanup = new BaseGui.DataLogger.ConnectionDelegate(ConnectionChange);
				Invoke(cleanup, connected, serialNumber, productID);
				return;
			}
			if (connected == true)
			{
				resonatorTemperatreGroupBox.Visible = true;

				hasSecondDiode = false;

				switch (dataLogger.productID)
				{
					case BaseGui.SqlCeWrapper.Products.ObisLx:
						Text = "Cobolt OBIS (LX/LS/LM)";
						break;
					case BaseGui.SqlCeWrapper.Products.Silla:
						Text = "Cobolt OBIS (LX/LS/LM)";
						resonatorTemperatreGroupBox.Visible = false;
						hasSecondDiode = true;
						break;
					case BaseGui.SqlCeWrapper.Products.ObisLx87:
						Text = "Cobolt OBIS (LX-87)";
						break;
					case BaseGui.SqlCeWrapper.Products.Obis0408:
						Text = "Cobolt OBIS (0408-4xx)";
						break;
					default:
						Text = "Cobolt OBIS Series";
						break;
				}
				aboutTabTitleLabel.Text = Text;

				diode2Label.Visible = hasSecondDiode;
				diode2CurrentText.Visible = hasSecondDiode;
                tabControl.TabPages.Remove(maintenanceTabPage);
			}
			else
			{
                ClearForm();
			}
		}

		public void OnNewData(BaseGui.LogDataList paramsList)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BaseGui.DataLogger.NewDataDelegate cleanup = newDataDelegate;
				if (cleanup != null)
					Invoke(new BaseGui.DataLogger.NewDataDelegate(OnNewData), paramsList);
				return;
			}
			if (paramsList == null)
				return;
			onNewDataRunning++;

			bool keySwitchUpdated = false;
			LinkedListNode<BaseGui.LogData> node = paramsList.First;
			while (node != null)
			{
				if (((node.Value.timeStamp >= paramsList.timeStamp) ||
					 node.Value.param.StartsWith("*")) &&
					(!node.Value.assumedValue) ||
                    ((dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.Playback) || (first == true)))
				{
					if (node.Value.dataValid)
					{
						string parameter = node.Value.param;
						if (parameter != null)
						{
							if (parameter == ResourceStringTable.LookupString(19572))
							{
								keySwitchOverride = (int)node.Value.data;
								keySwitchUpdated = true;
								keySwitchOverrideButton.Visible = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19533))
							{
								lineInterlock = (int)node.Value.data;
								keySwitchUpdated = true;
								keySwitchOverrideButton.Visible = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19521))
							{
								brfActual = node.Value.data;
								brfText1.Text = brfActual.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20403);
								brfGraphButton.Enabled = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19524))
							{
								brfSetPt = node.Value.data;
								brfSetTempUpDown.Value = (decimal)brfSetPt;
							}
							else if (parameter == ResourceStringTable.LookupString(19548))
							{
								brfOutput = node.Value.data;
								brfText3.Text = brfOutput.ToString(ResourceStringTable.LookupString(20414));
							}
							else if (parameter == ResourceStringTable.LookupString(19539))
							{
								shgActual = node.Value.data;
								shgText1.Text = shgActual.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20403);
								shgGraphButton.Enabled = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19542))
							{
								shgSetPt = node.Value.data;
								shgSetTempUpDown.Value = (decimal)shgSetPt;
							}
							else if (parameter == ResourceStringTable.LookupString(19502))
							{
								shgOutput = node.Value.data;
								shgText3.Text = shgOutput.ToString(ResourceStringTable.LookupString(20414));
							}
							else if (parameter == ResourceStringTable.LookupString(19493))
							{
								thgActual = node.Value.data;
								thgTemperatureGroupBox.Visible = thgActual > -50;
								thgText1.Text = thgActual.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20403);
								thgGraphButton.Enabled = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19512))
							{
								thgSetPt = node.Value.data;
								thgSetTempUpDown.Value = (decimal)thgSetPt;
							}
							else if (parameter == ResourceStringTable.LookupString(19504))
							{
								thgOutput = node.Value.data;
								thgText3.Text = thgOutput.ToString(ResourceStringTable.LookupString(20414));
							}
							else if (parameter == ResourceStringTable.LookupString(19511))
							{
								etalonActual = node.Value.data;
								etalonTemperatureGroupBox.Visible = etalonActual > -50;
								etalonText1.Text = etalonActual.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20403);
								etalonGraphButton.Enabled = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19466))
							{
								etalonSetPt = node.Value.data;
								etalonSetTempUpDown.Value = (decimal)etalonSetPt;
							}
							else if (parameter == ResourceStringTable.LookupString(19458))
							{
								etalonOutput = node.Value.data;
								etalonText3.Text = etalonOutput.ToString(ResourceStringTable.LookupString(20414));
							}
							else if (parameter == ResourceStringTable.LookupString(19481))
							{
								resonatorActual = node.Value.data;
								resonatorText1.Text = resonatorActual.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20403);
								resonatorGraphButton.Enabled = true;
							}
							else if (parameter == ResourceStringTable.LookupString(19484))
							{
								resonatorSetPt = node.Value.data;
								resonatorSetTempUpDown.Value = (decimal)resonatorSetPt;
							}
							else if (parameter == ResourceStringTable.LookupString(19476))
							{
								resonatorOutput = node.Value.data;
								resonatorText3.Text = resonatorOutput.ToString(ResourceStringTable.LookupString(20414));
							}
							else if (parameter == ResourceStringTable.LookupString(20459))
							{
								readPowerText.Text = node.Value.data.ToString(ResourceStringTable.LookupString(20406)) + ResourceStringTable.LookupString(20363);
							}
							else if (parameter == ResourceStringTable.LookupString(20454))
							{
								currentText.Text = ResourceStringTable.LookupString(20365) + node.Value.data.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20358);
							}
							else if (parameter == ResourceStringTable.LookupString(20468))
							{
								UpdateCurrentSnapshot((int)node.Value.data);
							}
							else if (parameter == ResourceStringTable.LookupString(20425))
							{
								lastSnapshotValue = node.Value.data;
								if ((maintenanceListView.Items.Count >= currentSnapshot) && (currentSnapshot > 0))
									AddSnapshotRow(currentSnapshot, node.Value.data, "", -1);
							}
							else if (parameter == ResourceStringTable.LookupString(20429))
							{
								if ((maintenanceListView.Items.Count >= currentSnapshot) && (currentSnapshot > 0))
									AddSnapshotRow(currentSnapshot, node.Value.data, "", -1);
							}
							else if (parameter == ResourceStringTable.LookupString(20417))
							{
								operatingMode = (int)node.Value.data;
								standbyCheck.Checked = operatingMode == 1;
								if (operatingMode == 0)
								{
									setPowerUpDown.Configure(ResourceStringTable.LookupString(20379), ResourceStringTable.LookupString(20447), ResourceStringTable.LookupString(20447), this);
									setPowerUpDown.Value = (decimal)powerSetpoint;
									setPowerUpDown.Increment = 0.01m;
									powerLimitUpDown.Configure(ResourceStringTable.LookupString(20373), ResourceStringTable.LookupString(20440), ResourceStringTable.LookupString(20440), this);
									powerLimitUpDown.Value = (decimal)powerLimit;
									powerLimitUpDown.Increment = 0.01m;
									setPowerLabel.Text = ResourceStringTable.LookupString(20321);
									powerLimitLabel.Text = ResourceStringTable.LookupString(20351);
									setPowerUpDown.Enabled = true;
									diode1ThresholdUpDown.ReadOnly = true;
								}
								else if (operatingMode == 1)
								{
									setPowerUpDown.Configure(ResourceStringTable.LookupString(20303), ResourceStringTable.LookupString(20436), ResourceStringTable.LookupString(20436), this);
									setPowerUpDown.Value = (decimal)currentSetpoint;
									setPowerUpDown.Increment = 0.1m;
									powerLimitUpDown.Configure(ResourceStringTable.LookupString(20315), ResourceStringTable.LookupString(20411), ResourceStringTable.LookupString(20411), this);
									powerLimitUpDown.Value = (decimal)currentLimit;
									powerLimitUpDown.Increment = 0.1m;
									setPowerLabel.Text = ResourceStringTable.LookupString(20265);
									powerLimitLabel.Text = ResourceStringTable.LookupString(20281);
									setPowerUpDown.Enabled = true;
									diode1ThresholdUpDown.ReadOnly = false;
								}
							}
							else if (parameter == ResourceStringTable.LookupString(20440))
							{
								powerLimit = node.Value.data;
								if (operatingMode == 0)
									powerLimitUpDown.Value = (decimal)powerLimit;
							}
							else if (parameter == ResourceStringTable.LookupString(20447))
							{
								powerSetpoint = node.Value.data;
								if (operatingMode == 0)
									setPowerUpDown.Value = (decimal)powerSetpoint;
							}
							else if (parameter == ResourceStringTable.LookupString(20434))
							{
								if (node.Value.data < 1f)
									readPowerText.Text = node.Value.data.ToString(ResourceStringTable.LookupString(20235)) + ResourceStringTable.LookupString(20363);
								else
									readPowerText.Text = node.Value.data.ToString(ResourceStringTable.LookupString(20236)) + ResourceStringTable.LookupString(20363);
							}
							else if (parameter == ResourceStringTable.LookupString(20436))
							{
								currentSetpoint = node.Value.data;
								if (operatingMode == 1)
									setPowerUpDown.Value = (decimal)currentSetpoint;
								decimal roundedSetpoint = Math.Round((decimal)currentSetpoint, 4);
								diode1ThresholdUpDown.Value = roundedSetpoint;
								if ((roundedSetpoint <= diode1SetCurrentUpDown.Value) && (diode1ThresholdUpDown.Maximum > diode1SetCurrentUpDown.Value))
									diode1ThresholdUpDown.Maximum = diode1SetCurrentUpDown.Value;
							}
							else if (parameter == ResourceStringTable.LookupString(20395))
							{
								diode1Current = node.Value.data;
								diode1CurrentText.Text = diode1Current.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20225);
								currentText.Text = ResourceStringTable.LookupString(20365) + ((diode1Current + diode2Current) / 2).ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20358);
								diode1GraphButton.Enabled = true;
								if (diode1Current > 0)
									laserTempLockLed.State = DraveLia.Led.LedState.Connected;
								else
									laserTempLockLed.State = DraveLia.Led.LedState.Blinking;
							}
							else if (parameter == ResourceStringTable.LookupString(20387))
							{
								diode2Current = node.Value.data;
								diode2CurrentText.Text = diode2Current.ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20225);
								currentText.Text = ResourceStringTable.LookupString(20365) + ((diode1Current + diode2Current) / 2).ToString(ResourceStringTable.LookupString(20414)) + ResourceStringTable.LookupString(20358);
							}
							else if (parameter == ResourceStringTable.LookupString(20411))
							{
								currentLimit = node.Value.data;
								decimal roundedLimit = Math.Round((decimal)currentLimit, 4);
								diode1SetCurrentUpDown.Value = roundedLimit;
								if (diode1ThresholdUpDown.Value <= roundedLimit)
									diode1ThresholdUpDown.Maximum = roundedLimit;
								if (operatingMode == 1)
									powerLimitUpDown.Value = roundedLimit;
							}
						}
					}

					string textParameter = node.Value.param;
					if (textParameter == ResourceStringTable.LookupString(20227))
					{
						if ((node.Value.text != null) && !dataLogger.gettingLatestData)
						{
							node.Value.text = dataLogger.sqlCe.TrimSerialNumber(node.Value.text);
							if ((node.Value.text != null) &&
								(node.Value.text != BaseGui.SqlCeInterface.DeleteLogText) &&
								(node.Value.text != dataLogger.serialNumber) &&
								((node.Value.text != "") ||
								(dataLogger.serialNumber != "0")))
							{
                                dataLogger.reconnect = true;
							}
						}
					}
					else if (textParameter == ResourceStringTable.LookupString(20231))
					{
						if ((node.Value.text != null) && !dataLogger.gettingLatestData)
						{
							node.Value.text = dataLogger.sqlCe.TrimSerialNumber(node.Value.text);
							if ((node.Value.text != null) &&
								(node.Value.text != BaseGui.SqlCeInterface.DeleteLogText) &&
								(node.Value.text != "") &&
								(node.Value.text != "NA") &&
								(node.Value.text != dataLogger.serialNumber))
							{
								float value;
								if (!(node.Value.dataValid) || 
									(!(Single.TryParse(dataLogger.serialNumber, out value))) ||
									(value != node.Value.data))
								{
									dataLogger.reconnect = true;
								}
							}
						}
					}
				}
				node = node.Next;
			}
            if (keySwitchUpdated == true)
            {
                UpdateKeySwitch();
            }
			if (Math.Abs(brfActual - brfSetPt) < 0.5)
				brfLed.State = DraveLia.Led.LedState.Connected;
			else
				brfLed.State = DraveLia.Led.LedState.Disconnected;

			if (Math.Abs(shgActual - shgSetPt) < 0.5)
				shgLed.State = DraveLia.Led.LedState.Connected;
			else
				shgLed.State = DraveLia.Led.LedState.Disconnected;

			if (Math.Abs(thgActual - thgSetPt) < 0.5)
				thgLed.State = DraveLia.Led.LedState.Connected;
			else
				thgLed.State = DraveLia.Led.LedState.Disconnected;

			if (Math.Abs(etalonActual - etalonSetPt) < 0.5)
				etalonLed.State = DraveLia.Led.LedState.Connected;
			else
				etalonLed.State = DraveLia.Led.LedState.Disconnected;


			if (Math.Abs(resonatorActual - resonatorSetPt) < 1.0)
				resonatorLed.State = DraveLia.Led.LedState.Connected;
			else
				resonatorLed.State = DraveLia.Led.LedState.Disconnected;

			StartSnapshotRead();

			first = false;

            if (dataLogger.reconnect == true)
            {
                ClearForm();
            }
			onNewDataRunning--;
		}

        protected override void UpdateKeySwitch()
        {
            if ((lineInterlock == 1) && (keySwitchOverride == 1))
            {
                keySwitchLed.State = DraveLia.Led.LedState.Connected;
                keySwitchText.Text = "Key on";
				keySwitchOverrideButton.Text = ResourceStringTable.LookupString(20184);
				return;
			}
            if ((lineInterlock == 0) && (keySwitchOverride == 0))
            {
                keySwitchLed.State = DraveLia.Led.LedState.Blinking;
                keySwitchText.Text = "Key off and not latched";
				keySwitchOverrideButton.Text = ResourceStringTable.LookupString(20180);
				return;
			}
            if ((lineInterlock == 0) && (keySwitchOverride == 1))
            {
                keySwitchLed.State = DraveLia.Led.LedState.Blinking;
				keySwitchText.Text = "Key off but originally true. CDRH lockout.";
				keySwitchOverrideButton.Text = ResourceStringTable.LookupString(20184);
				return;
			}
            if ((lineInterlock == 1) && (keySwitchOverride == 0))
            {
                keySwitchLed.State = DraveLia.Led.LedState.Blinking;
                keySwitchText.Text = "Key on but not latched";
				keySwitchOverrideButton.Text = ResourceStringTable.LookupString(20180);
				return;
			}
            if ((lineInterlock == -1) && (keySwitchOverride == -1))
            {
                keySwitchLed.State = DraveLia.Led.LedState.ErrorBlink;
                keySwitchText.Text = "";
				return;
			}
            keySwitchLed.State = DraveLia.Led.LedState.ErrorBlink;
            keySwitchText.Text = ResourceStringTable.LookupString(20104);
        }

        protected override void oneSecondTimer_Tick(object sender, EventArgs e)
        {
           base.oneSecondTimer_Tick(sender, e);

            if (closing)
            {
                if (configuringMaintenanceList)
                {
                    configuring = false;
                    return;
                }
                Close();
                return;
            }

            if (dataLogger.iSerial.MutexTimeout > dataLogger.iSerial.DefaultMutexTimeout)
            {
                // Looks like we had a disconnect.  To avoid a deadlock where the mutex
                // timesout, then immediately locks again, I don't start a new transaction
                // for a bit.
                return;
            }

            // Handle another request if we're waiting for one.
            if (snapshotChangePending)
            {
                if (currentSnapshot >= 0)
                {
                    if (ReadSnapshot(currentSnapshot) == true)
                    {
                        snapshotChangePending = false;
                    }
                }
            }
        }
        #region Event Handlers
        private void keySwitchOverrideButton_Click(object sender, EventArgs e)
        {
            string parameterName = ResourceStringTable.LookupString(20122);
            int value;
            if (keySwitchOverrideButton.Text == "Unlock")
                value = 1;
            else
                value = 0;

            string response;
            if (!dataLogger.iSerial.Transaction(string.Format(ResourceStringTable.LookupString(20119), parameterName, value), out response))
            {
                MessageBox.Show(this, ResourceStringTable.LookupString(19972), "Bypass Line Interlock (Key Switch)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool usingEp = dataLogger.UsingEP();
            if ((usingEp && (response == "")) || (!usingEp && (response == value.ToString())) || (lineInterlock == 0))
            {
                keySwitchOverride = value;
            }
            else
            {
                MessageBox.Show(this, "Interface Error\r" + response, "Bypass Line Interlock (Key Switch)", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            int readValue;
            if (dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(19977), out readValue))
            {
               keySwitchOverride = readValue;
            }

            int interlockValue;
            if (dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(19969), out interlockValue))
            {
               lineInterlock = interlockValue;
            }

            UpdateKeySwitch();
        }
        #endregion

        private void StartSnapshotRead()
        {
            if (dataLogger.reconnect || readingInProgress)
                return;
            if (configuringMaintenanceList)
                return;
            if (dataLogger.productID != BaseGui.SqlCeWrapper.Products.Obis0408)
                return;

            maintenanceListView.Items.Clear();
            System.Threading.Thread readThread = new System.Threading.Thread(new System.Threading.ThreadStart(ReadSnapshots));
            configuring = true;
            configuringMaintenanceList = true;
            readingInProgress = true;
            readThread.Name = ResourceStringTable.LookupString(18889);
            readThread.Start();
        }

        private void ReadSnapshots()
        {
            bool success = true;
            int index = 1;
            int count = 9;
            dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18907), out count);
            while (dataLogger.runLogThread && configuring && (index <= count) && success)
            {
                success &= ReadSnapshot(index);
                index++;
            }
            if (configuring)
            {
                int selected;
                success &= dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18851), out selected);
                UpdateCurrentSnapshot(selected);
            }
            if (!success)
                readingInProgress = false;
            maintenanceListView.AutoResizeColumns();
            configuringMaintenanceList = false;
        }

        private bool ReadSnapshot(int index)
        {
            bool success = true;
            float value = 0f;
            float current = 0f;
            int previousIndex = -1;
            string description = "";
            if (success)
                success &= dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18855), out previousIndex);
            if (success)
            {
                string reply;
                success &= dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(18829) + index.ToString(), out reply);
            }
            if (success)
                success &= dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18835), out value);
            if (success)
                success &= dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18808), out description);
            if (success)
                success &= dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18753), out current);
            if (success)
                AddSnapshotRow(index, value, description, current);
            return success;
        }

        private void AddSnapshotRow(int index, double value, string description, double current)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                RowUpdateDelegate command = new RowUpdateDelegate(AddSnapshotRow);
                Invoke(command, index, value, description, current);
                return;
            }
            while (maintenanceListView.Items.Count < index)
            {
                maintenanceListView.Items.Add((maintenanceListView.Items.Count + 1).ToString());
                maintenanceListView.Items[maintenanceListView.Items.Count - 1].SubItems.Add("");
                maintenanceListView.Items[maintenanceListView.Items.Count - 1].SubItems.Add("");
                maintenanceListView.Items[maintenanceListView.Items.Count - 1].SubItems.Add("");
            }
            int column = maintenanceListView.Columns.IndexOfKey(ResourceStringTable.LookupString(18743));
            if (description != "")
                maintenanceListView.Items[index - 1].SubItems[column].Text = description;
            string valueText = value.ToString(ResourceStringTable.LookupString(18700));
            string currentValueText = current.ToString(ResourceStringTable.LookupString(18700));
            if (value >= 0)
            {
                column = maintenanceListView.Columns.IndexOfKey(ResourceStringTable.LookupString(18689));
                maintenanceListView.Items[index - 1].SubItems[column].Text = valueText;
            }
            if (current >= 0)
            {
                column = maintenanceListView.Columns.IndexOfKey(ResourceStringTable.LookupString(18695));
                maintenanceListView.Items[index - 1].SubItems[column].Text = currentValueText;
            }
        }

        private void UpdateCurrentSnapshot(int index)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                RowSelectDelegate command = new RowSelectDelegate(UpdateCurrentSnapshot);
                Invoke(command, index);
                return;
            }
            int previous = currentSnapshot;
            if (index < 0)
                dataLogger.iSerial.GetParam(ResourceStringTable.LookupString(18707), out index);
            if (index <= 0)
                return;
            currentSnapshot = index;
            if (maintenanceListView.Items.Count >= currentSnapshot)
            {
                maintenanceListView.Items[currentSnapshot - 1].BackColor = Color.DarkSeaGreen;
                maintenanceListView.Items[currentSnapshot - 1].ForeColor = Color.White;
            }
            if ((previous != currentSnapshot) && (maintenanceListView.Items.Count >= previous) && (previous > 0))
            {
                maintenanceListView.Items[previous - 1].BackColor = Color.White;
                maintenanceListView.Items[previous - 1].ForeColor = Color.Black;
            }
            previousSnapshotButton.Enabled = (currentSnapshot > 1) && (dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.Playback);
            selectSnapshotButton.Enabled = dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.Playback;
            nextSnapshotButton.Enabled = (currentSnapshot < maintenanceListView.Items.Count) && (dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.Playback);
            maintenanceListView.Update();
            if (index != previous)
                snapshotChangePending = true;
        }

		private void maintenanceSaveSetPointsButton_Click(object sender, EventArgs e)
		{
			string returnValue;
			if (!dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(18711), out returnValue))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(18620), ResourceStringTable.LookupString(18593), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (returnValue != ResourceStringTable.LookupString(18670))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(18663) + returnValue, ResourceStringTable.LookupString(18593), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void maintenanceRestoreDefaultsButton_Click(object sender, EventArgs e)
		{
			string returnValue;
			if (!dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(18585), out returnValue))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(19449), ResourceStringTable.LookupString(18455), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (returnValue != ResourceStringTable.LookupString(18534))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(18518) + returnValue, ResourceStringTable.LookupString(18455), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(18546), out returnValue))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(19449), ResourceStringTable.LookupString(18455), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (returnValue != ResourceStringTable.LookupString(18522))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(18518) + returnValue, ResourceStringTable.LookupString(18455), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void snapshotsButton_Click(object sender, EventArgs e)
		{
			BaseGui.SnapshotForm snapshot = new BaseGui.SnapshotForm(this, false);
			snapshot.MdiParent = MdiParent;
			snapshot.Icon = Icon;
			snapshot.Show();
			AddForm(snapshot, FormLocation.CenterPage);
		}

		private void changeSerialNumberButton_Click(object sender, EventArgs e)
		{
			ShowChangeSerialNumberForm(new BaseGui.SerialNumberChangeForm(this));
		}

		protected void ShowChangeSerialNumberForm(BaseGui.SerialNumberChangeForm form)
		{
			if ((dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.Playback) || (!dataLogger.iSerial.connected))
			{
				MessageBox.Show(this, "Can't open Serial Number change form if not connected.", "Change Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			BaseGui.AccessLevel accessLevel;
			if ((dataLogger.ReadLaserAccess(out accessLevel) == false) || (accessLevel < BaseGui.AccessLevel.Factory))
			{
				MessageBox.Show(this, "Can't open Serial Number change form if not logged in as factory.", "Change Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
            form.Icon = Icon;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(Left + 20, Top + 20);
			form.serialQuery = "L27_1_SerialNumber?";
			form.serialCommand = ResourceStringTable.LookupString(19414);
			form.ShowDialog();
		}

		private void UpdateBothGraphs(object sender, EventArgs e)
		{
			if (controlStacks.ContainsKey(tabControl.SelectedTab) &&
				(controlStacks[tabControl.SelectedTab].firstUpdate))
			{
				controlStacks.UpdateLayout();
				controlStacks[tabControl.SelectedTab].firstUpdate = false;
			}


		}

		private void standbyCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (onNewDataRunning == 0)
				dataLogger.SetParam(ResourceStringTable.LookupString(19247), standbyCheck.Checked);
		}

		private void diode1GraphButton_Click(object sender, EventArgs e)
		{
			BaseGui.TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam("diode_tec_actual", Color.Red);
			if (hasSecondDiode)
			{
				form.AddParam("diode_voltage_nowrap", Color.Purple, DraveLia.TimeGraphControl.Axis.Left);
			}
			form.AddParam("diode1_current_set", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
			form.AddParam("diode_power_actual", Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
		}

		private void maintenanceListView_DoubleClick(object sender, EventArgs e)
		{
			selectSnapshotButton_Click(sender, null);
		}

		private void previousSnapshotButton_Click(object sender, EventArgs e)
		{
			if (currentSnapshot <= 1)
				return;
			UseWaitCursor = true;
			string returnValue;
			if (!dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(19200) + (currentSnapshot - 1).ToString(), out returnValue))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(19152), ResourceStringTable.LookupString(19138), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if ((returnValue == "") || (returnValue == (currentSnapshot - 1).ToString()))
			{
				System.Threading.Thread.Sleep(1000);
				UpdateCurrentSnapshot(currentSnapshot - 1);
			}
			else
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(19225) + returnValue, ResourceStringTable.LookupString(19138), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			UseWaitCursor = false;
		}

		private void selectSnapshotButton_Click(object sender, EventArgs e)
		{
			if ((maintenanceListView.SelectedIndices.Count <= 0) || (dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.Playback))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(18984), ResourceStringTable.LookupString(19070), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			int selected = maintenanceListView.SelectedIndices[0] + 1;
			UseWaitCursor = true;
			string returnValue;
			if (!dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(19132) + selected.ToString(), out returnValue))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(19020), ResourceStringTable.LookupString(19070), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if ((returnValue == "") || (returnValue == selected.ToString()))
			{
				System.Threading.Thread.Sleep(1000);
				UpdateCurrentSnapshot(selected);
			}
			else
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(19125) + returnValue, ResourceStringTable.LookupString(19070), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			UseWaitCursor = false;
		}

		private void nextSnapshotButton_Click(object sender, EventArgs e)
		{
			UseWaitCursor = true;
			string returnValue;
			if (!dataLogger.iSerial.Transaction(ResourceStringTable.LookupString(18949) + (currentSnapshot + 1).ToString(), out returnValue))
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(17877), ResourceStringTable.LookupString(17863), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if ((returnValue == "") || (returnValue == (currentSnapshot + 1).ToString()))
			{
				System.Threading.Thread.Sleep(1000);
				UpdateCurrentSnapshot(currentSnapshot + 1);
			}
			else
			{
				MessageBox.Show(this, ResourceStringTable.LookupString(18970) + returnValue, ResourceStringTable.LookupString(17863), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			UseWaitCursor = false;
		}

		private void resonatorGraphButton1_Click(object sender, EventArgs e)
		{
			BaseGui.TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam("resonator_actual", Color.Red);
			form.AddParam("resonator_setting", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
			form.AddParam("rvolt_actual", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
		}

		private void shgGraphButton_Click(object sender, EventArgs e)
		{
			BaseGui.TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam("shg_actual", Color.Red);
			form.AddParam("shg_setting", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
			form.AddParam("svolt_actual", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
		}

		private void diode2GraphButton_Click(object sender, EventArgs e)
		{
			BaseGui.TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam("brf_actual", Color.Red);
			form.AddParam("brf_setting", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
			form.AddParam("bvolt_actual", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
		}

		private void thgGraphButton_Click(object sender, EventArgs e)
		{
			BaseGui.TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam("thg_actual", Color.Red);
			form.AddParam("thg_setting", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
			form.AddParam("thg_cooler", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
		}

		private void etalonGraphButton_Click(object sender, EventArgs e)
		{
			BaseGui.TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam("etalon_actual", Color.Red);
			form.AddParam("etalon_setting", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
			form.AddParam("etalon_cooler", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
		}

		protected override string ParseFaultCodes(string faultString)
		{
			// Faults.
			string result = "";
			if ((faultString == ResourceStringTable.LookupString(17755)) || (faultString == ResourceStringTable.LookupString(17749)))
				return ResourceStringTable.LookupString(17755);
			if (faultString != null)
			{
				string[] codes = faultString.Split('&');
				int i = 0;
				while (i < codes.Length)
				{
					string code = codes[i];
					if (result != "")
						result += ResourceStringTable.LookupString(17751);
					result += code + ResourceStringTable.LookupString(17704);
					int codeInt;
					if (int.TryParse(code, out codeInt))
					{
						if (dataLogger.UseHelpQuery)
						{
							if (!textDictionary.ContainsKey(codeInt)
								|| !dictionaryValid.ContainsKey(codeInt)
								|| dictionaryValid[codeInt])
							{
								string codeText;
								if (GetParam(
									ResourceStringTable.LookupString(17706) + codeInt.ToString(), out codeText))
								{
									codeText = codeText.Trim(badChars);
									bool valid = false;
									if (codeText.EndsWith(ResourceStringTable.LookupString(17698)))
									{
										valid = true;
										codeText = codeText.Remove(codeText.Length - 10);
									}
									if (!textDictionary.ContainsKey(codeInt))
										textDictionary.Add(codeInt, codeText);
									else if (dictionaryValid[codeInt])
											textDictionary[codeInt] = codeText;

									if (!dictionaryValid.ContainsKey(codeInt))
										dictionaryValid.Add(codeInt, valid);
								}
								else if (dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.Playback)
								{
									dataLogger.reconnect = true;
								}
							}
						}
						if (textDictionary.ContainsKey(codeInt))
						{
							result += textDictionary[codeInt];
						}
						else
						{
							result += "None";
						}
					}
					i++;
				}
			}
			return result;

		}

		private void detailsGraphButton_Click(object sender, EventArgs e)
		{
			bool detailsPageIsSelected = tabControl.SelectedTab.Text == "Details";

			if (detailsPageIsSelected)
			{
				// Starting a time plot from the details page makes it easy to find
				// variables to put in the time plot.
				if (detailsListView.SelectedItems.Count > 0)
				{
					CreateTimeGraphForm().SelectParam(detailsListView.SelectedItems[0].SubItems[0].Text);
				}
				else
				{
					MessageBox.Show(this, "Please select a line in the details page 'param' column.", "Create Time Graph From Details", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				CreateTimeGraphForm();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObisGuiForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.resonatorTemperatreGroupBox = new System.Windows.Forms.GroupBox();
            this.resonatorSetTempUpDown = new BaseGui.GuiUpDownControl();
            this.label12 = new System.Windows.Forms.Label();
            this.resonatorGraphButton = new System.Windows.Forms.Button();
            this.resonatorLed = new DraveLia.Led();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.resonatorText3 = new System.Windows.Forms.Label();
            this.resonatorText1 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.brfTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.brfSetTempUpDown = new BaseGui.GuiUpDownControl();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.brfGraphButton = new System.Windows.Forms.Button();
            this.brfText3 = new System.Windows.Forms.Label();
            this.brfText1 = new System.Windows.Forms.Label();
            this.brfLed = new DraveLia.Led();
            this.shgTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.shgSetTempUpDown = new BaseGui.GuiUpDownControl();
            this.label24 = new System.Windows.Forms.Label();
            this.shgGraphButton = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.shgLed = new DraveLia.Led();
            this.shgText1 = new System.Windows.Forms.Label();
            this.shgText3 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.mainTabPage = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.standbyCheck = new System.Windows.Forms.CheckBox();
            this.powerLimitUpDown = new BaseGui.GuiUpDownControl();
            this.setPowerUpDown = new BaseGui.GuiUpDownControl();
            this.currentText = new System.Windows.Forms.Label();
            this.powerLimitLabel = new System.Windows.Forms.Label();
            this.setPowerLabel = new System.Windows.Forms.Label();
            this.readPowerText = new System.Windows.Forms.Label();
            this.internalPowerLabel = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.keySwitchOverrideButton = new System.Windows.Forms.Button();
            this.diodeCurrentTab = new System.Windows.Forms.TabPage();
            this.diode2Label = new System.Windows.Forms.Label();
            this.diode2CurrentText = new System.Windows.Forms.Label();
            this.diode1CurrentGroupBox = new System.Windows.Forms.GroupBox();
            this.diode1SetCurrentUpDown = new BaseGui.GuiUpDownControl();
            this.label14 = new System.Windows.Forms.Label();
            this.diode1ThresholdUpDown = new BaseGui.GuiUpDownControl();
            this.label15 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.diode1CurrentText = new System.Windows.Forms.Label();
            this.diode1GraphButton = new System.Windows.Forms.Button();
            this.laserTempLockLed = new DraveLia.Led();
            this.servosTabPage = new System.Windows.Forms.TabPage();
            this.thgTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.thgSetTempUpDown = new BaseGui.GuiUpDownControl();
            this.label19 = new System.Windows.Forms.Label();
            this.thgGraphButton = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.thgLed = new DraveLia.Led();
            this.thgText1 = new System.Windows.Forms.Label();
            this.thgText3 = new System.Windows.Forms.Label();
            this.etalonTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.etalonSetTempUpDown = new BaseGui.GuiUpDownControl();
            this.label13 = new System.Windows.Forms.Label();
            this.etalonGraphButton = new System.Windows.Forms.Button();
            this.etalonLed = new DraveLia.Led();
            this.label20 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.etalonText3 = new System.Windows.Forms.Label();
            this.etalonText1 = new System.Windows.Forms.Label();
            this.detailsTabPage = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.maintenanceTabPage = new System.Windows.Forms.TabPage();
            this.maintenanceRestoreDefaultsButton = new System.Windows.Forms.Button();
            this.maintenanceSaveSetPointsButton = new System.Windows.Forms.Button();
            this.nextSnapshotButton = new System.Windows.Forms.Button();
            this.selectSnapshotButton = new System.Windows.Forms.Button();
            this.previousSnapshotButton = new System.Windows.Forms.Button();
            this.maintenanceListView = new DraveLia.MyListView();
            this.promptTabPage = new System.Windows.Forms.TabPage();
            this.toolsTabPage = new System.Windows.Forms.TabPage();
            this.changeSerialNumberButton = new System.Windows.Forms.Button();
            this.snapshotsButton = new System.Windows.Forms.Button();
            this.aboutTabPage = new System.Windows.Forms.TabPage();
            this.aboutTabTitleLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.connectionLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faultsLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.resonatorTemperatreGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resonatorSetTempUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resonatorLed)).BeginInit();
			this.groupBox9.SuspendLayout();
			this.brfTemperatureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.brfSetTempUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brfLed)).BeginInit();
			this.shgTemperatureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.shgSetTempUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shgLed)).BeginInit();
			this.tabControl.SuspendLayout();
			this.mainTabPage.SuspendLayout();
			this.groupBox17.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.powerLimitUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setPowerUpDown)).BeginInit();
			this.groupBox8.SuspendLayout();
			this.diodeCurrentTab.SuspendLayout();
			this.diode1CurrentGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.diode1SetCurrentUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diode1ThresholdUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.laserTempLockLed)).BeginInit();
			this.servosTabPage.SuspendLayout();
			this.thgTemperatureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.thgSetTempUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thgLed)).BeginInit();
			this.etalonTemperatureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.etalonSetTempUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.etalonLed)).BeginInit();
			this.detailsTabPage.SuspendLayout();
			this.maintenanceTabPage.SuspendLayout();
			this.promptTabPage.SuspendLayout();
			this.toolsTabPage.SuspendLayout();
			this.aboutTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// graphButton
			// 
			this.graphButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.graphButton.Location = new System.Drawing.Point(20, 472);
			this.graphButton.Click += new System.EventHandler(this.detailsGraphButton_Click);
			// 
			// connectionButton
			// 
			this.connectionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.connectionButton.Location = new System.Drawing.Point(272, 14);
			// 
			// connectionText2
			// 
			this.connectionText2.Location = new System.Drawing.Point(42, 36);
			this.connectionText2.Size = new System.Drawing.Size(0, 13);
			this.connectionText2.Text = "";
			// 
			// connectionText1
			// 
			this.connectionText1.Location = new System.Drawing.Point(42, 19);
			this.connectionText1.Size = new System.Drawing.Size(206, 13);
			this.connectionText1.Text = "Link 1 Serial Number";
			// 
			// connectionLed
			// 
			this.connectionLed.Image = ((System.Drawing.Image)(resources.GetObject("connectionLed.Image")));
			this.connectionLed.Location = new System.Drawing.Point(6, 17);
			this.connectionLed.State = DraveLia.Led.LedState.Disconnected;
			// 
			// keySwitchText
			// 
			this.keySwitchText.Location = new System.Drawing.Point(42, 28);
			// 
			// keySwitchLed
			// 
			this.keySwitchLed.Location = new System.Drawing.Point(6, 17);
			// 
			// shutterButton
			// 
			this.shutterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.shutterButton.Location = new System.Drawing.Point(272, 14);
			// 
			// shutterText
			// 
			this.shutterText.Location = new System.Drawing.Point(42, 28);
			// 
			// shutterLed
			// 
			this.shutterLed.Location = new System.Drawing.Point(6, 17);
			// 
			// faultsText
			// 
			this.faultsText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.faultsText.Location = new System.Drawing.Point(45, 19);
			this.faultsText.Size = new System.Drawing.Size(302, 156);
			// 
			// faultsLed
			// 
			this.faultsLed.Location = new System.Drawing.Point(6, 17);
			// 
			// tileFormsButton
			// 
			this.tileFormsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tileFormsButton.Location = new System.Drawing.Point(280, 472);
			// 
			// settingsButton
			// 
			this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.settingsButton.Location = new System.Drawing.Point(332, 472);
			// 
			// scriptButton
			// 
			this.scriptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.scriptButton.Location = new System.Drawing.Point(228, 472);
			// 
			// excelExportButton
			// 
			this.excelExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.excelExportButton.Location = new System.Drawing.Point(124, 472);
			// 
			// commandPromptButton
			// 
			this.commandPromptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.commandPromptButton.Location = new System.Drawing.Point(72, 472);
			// 
			// detailsListView
			// 
			this.detailsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.detailsListView.Location = new System.Drawing.Point(3, 29);
			this.detailsListView.Size = new System.Drawing.Size(362, 396);
			// 
			// terminalTextBox
			// 
			this.terminalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.terminalTextBox.Location = new System.Drawing.Point(3, 3);
			this.terminalTextBox.Size = new System.Drawing.Size(362, 422);
			// 
			// epromToolButton
			// 
			this.epromToolButton.Enabled = false;
			this.epromToolButton.Location = new System.Drawing.Point(89, 375);
			this.epromToolButton.TabIndex = 2;
			this.epromToolButton.Text = "EEPROM Tool";
			this.epromToolButton.Visible = false;
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(107, 60);
			// 
			// emailAuthorButton
			// 
			this.emailAuthorButton.Location = new System.Drawing.Point(89, 206);
			// 
			// webPageButton
			// 
			this.webPageButton.Location = new System.Drawing.Point(89, 150);
			this.webPageButton.Text = "Contoso Labs";
			// 
			// laserManualButton
			// 
			this.laserManualButton.Location = new System.Drawing.Point(89, 262);
			// 
			// aboutTabPictureBox
			// 
			this.aboutTabPictureBox.Location = new System.Drawing.Point(0, 300);
			this.aboutTabPictureBox.Size = new System.Drawing.Size(365, 125);
			this.aboutTabPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// externalPowerText
			// 
			this.externalPowerText.Location = new System.Drawing.Point(6, 47);
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.Location = new System.Drawing.Point(46, 124);
			// 
			// blogButton
			// 
			this.blogButton.Location = new System.Drawing.Point(89, 3);
			this.blogButton.TabIndex = 0;
			// 
			// lockoutButton
			// 
			this.lockoutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lockoutButton.Location = new System.Drawing.Point(176, 472);
			// 
			// detailsSearchTextBox
			// 
			this.detailsSearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.detailsSearchTextBox.Location = new System.Drawing.Point(263, 3);
			// 
			// newGuiButton
			// 
            this.newGuiButton.Location = new System.Drawing.Point(89, 59);
			this.newGuiButton.TabIndex = 1;
			// 
			// softwareUpgradeButton
			// 
			this.softwareUpgradeButton.Location = new System.Drawing.Point(88, 227);
			this.softwareUpgradeButton.TabIndex = 1;
			this.softwareUpgradeButton.Text = "Firmware Upgrade";
			// 
			// wrikeButton
			// 
			this.wrikeButton.Location = new System.Drawing.Point(88, 115);
			this.wrikeButton.Size = new System.Drawing.Size(191, 50);
			this.wrikeButton.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.connectionButton);
			this.groupBox1.Controls.Add(this.connectionText1);
			this.groupBox1.Controls.Add(this.connectionText2);
			this.groupBox1.Controls.Add(this.connectionLed);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(354, 56);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Connection";
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.shutterLed);
			this.groupBox3.Controls.Add(this.shutterText);
			this.groupBox3.Controls.Add(this.shutterButton);
			this.groupBox3.Location = new System.Drawing.Point(316, 339);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(354, 56);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Laser Key Switch";
			this.groupBox3.Visible = false;
			// 
			// resonatorTemperatreGroupBox
			// 
			this.resonatorTemperatreGroupBox.Controls.Add(this.resonatorSetTempUpDown);
			this.resonatorTemperatreGroupBox.Controls.Add(this.label12);
			this.resonatorTemperatreGroupBox.Controls.Add(this.resonatorGraphButton);
			this.resonatorTemperatreGroupBox.Controls.Add(this.resonatorLed);
			this.resonatorTemperatreGroupBox.Controls.Add(this.label16);
			this.resonatorTemperatreGroupBox.Controls.Add(this.label17);
			this.resonatorTemperatreGroupBox.Controls.Add(this.resonatorText3);
			this.resonatorTemperatreGroupBox.Controls.Add(this.resonatorText1);
			this.resonatorTemperatreGroupBox.Location = new System.Drawing.Point(6, 68);
			this.resonatorTemperatreGroupBox.Name = "resonatorTemperatreGroupBox";
			this.resonatorTemperatreGroupBox.Size = new System.Drawing.Size(354, 56);
			this.resonatorTemperatreGroupBox.TabIndex = 4;
			this.resonatorTemperatreGroupBox.TabStop = false;
			this.resonatorTemperatreGroupBox.Text = "Resonator Temperature";
			// 
			// resonatorSetTempUpDown
			// 
			this.resonatorSetTempUpDown.DecimalPlaces = 2;
			this.resonatorSetTempUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.resonatorSetTempUpDown.Location = new System.Drawing.Point(88, 32);
			this.resonatorSetTempUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.resonatorSetTempUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.resonatorSetTempUpDown.Name = "resonatorSetTempUpDown";
			this.resonatorSetTempUpDown.Size = new System.Drawing.Size(60, 20);
			this.resonatorSetTempUpDown.TabIndex = 7;
			this.resonatorSetTempUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(163, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 13);
			this.label12.TabIndex = 3;
			this.label12.Text = "(Set C)";
			// 
			// resonatorGraphButton
			// 
			this.resonatorGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("resonatorGraphButton.Image")));
			this.resonatorGraphButton.Location = new System.Drawing.Point(302, 14);
			this.resonatorGraphButton.Name = "resonatorGraphButton";
			this.resonatorGraphButton.Size = new System.Drawing.Size(46, 36);
			this.resonatorGraphButton.TabIndex = 2;
			this.resonatorGraphButton.UseVisualStyleBackColor = true;
			this.resonatorGraphButton.Click += new System.EventHandler(this.resonatorGraphButton1_Click);
			// 
			// resonatorLed
			// 
			this.resonatorLed.Image = ((System.Drawing.Image)(resources.GetObject("resonatorLed.Image")));
			this.resonatorLed.Location = new System.Drawing.Point(6, 17);
			this.resonatorLed.Name = "resonatorLed";
			this.resonatorLed.Size = new System.Drawing.Size(30, 30);
			this.resonatorLed.State = DraveLia.Led.LedState.ErrorBlink;
			this.resonatorLed.TabIndex = 0;
			this.resonatorLed.TabStop = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(42, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(37, 13);
			this.label16.TabIndex = 3;
			this.label16.Text = "Actual";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(42, 34);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(23, 13);
			this.label17.TabIndex = 4;
			this.label17.Text = "Set:";
			// 
			// resonatorText3
			// 
			this.resonatorText3.AutoSize = true;
			this.resonatorText3.Location = new System.Drawing.Point(206, 16);
			this.resonatorText3.Name = "resonatorText3";
			this.resonatorText3.Size = new System.Drawing.Size(35, 13);
			this.resonatorText3.TabIndex = 0;
			this.resonatorText3.Text = "label7";
			// 
			// resonatorText1
			// 
			this.resonatorText1.AutoSize = true;
			this.resonatorText1.Location = new System.Drawing.Point(85, 16);
			this.resonatorText1.Name = "resonatorText1";
			this.resonatorText1.Size = new System.Drawing.Size(35, 13);
			this.resonatorText1.TabIndex = 0;
			this.resonatorText1.Text = "label7";
			// 
			// groupBox9
			// 
			this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox9.Controls.Add(this.faultsLed);
			this.groupBox9.Controls.Add(this.faultsText);
			this.groupBox9.Location = new System.Drawing.Point(6, 68);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(354, 181);
			this.groupBox9.TabIndex = 5;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Faults";
			// 
			// brfTemperatureGroupBox
			// 
			this.brfTemperatureGroupBox.Controls.Add(this.brfSetTempUpDown);
			this.brfTemperatureGroupBox.Controls.Add(this.label8);
			this.brfTemperatureGroupBox.Controls.Add(this.label11);
			this.brfTemperatureGroupBox.Controls.Add(this.label18);
			this.brfTemperatureGroupBox.Controls.Add(this.brfGraphButton);
			this.brfTemperatureGroupBox.Controls.Add(this.brfText3);
			this.brfTemperatureGroupBox.Controls.Add(this.brfText1);
			this.brfTemperatureGroupBox.Controls.Add(this.brfLed);
			this.brfTemperatureGroupBox.Location = new System.Drawing.Point(6, 6);
			this.brfTemperatureGroupBox.Name = "brfTemperatureGroupBox";
			this.brfTemperatureGroupBox.Size = new System.Drawing.Size(354, 56);
			this.brfTemperatureGroupBox.TabIndex = 0;
			this.brfTemperatureGroupBox.TabStop = false;
			this.brfTemperatureGroupBox.Text = "BRF Temperature";
			// 
			// brfSetTempUpDown
			// 
			this.brfSetTempUpDown.DecimalPlaces = 2;
			this.brfSetTempUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.brfSetTempUpDown.Location = new System.Drawing.Point(88, 32);
			this.brfSetTempUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.brfSetTempUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.brfSetTempUpDown.Name = "brfSetTempUpDown";
			this.brfSetTempUpDown.Size = new System.Drawing.Size(60, 20);
			this.brfSetTempUpDown.TabIndex = 6;
			this.brfSetTempUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(163, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 13);
			this.label8.TabIndex = 3;
			this.label8.Text = "(Set C)";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(42, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(37, 13);
			this.label11.TabIndex = 3;
			this.label11.Text = "Actual";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(42, 34);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(23, 13);
			this.label18.TabIndex = 4;
			this.label18.Text = "Set:";
			// 
			// brfGraphButton
			// 
			this.brfGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("brfGraphButton.Image")));
			this.brfGraphButton.Location = new System.Drawing.Point(302, 14);
			this.brfGraphButton.Name = "brfGraphButton";
			this.brfGraphButton.Size = new System.Drawing.Size(46, 36);
			this.brfGraphButton.TabIndex = 2;
			this.brfGraphButton.UseVisualStyleBackColor = true;
			this.brfGraphButton.Click += new System.EventHandler(this.diode2GraphButton_Click);
			// 
			// brfText3
			// 
			this.brfText3.AutoSize = true;
			this.brfText3.Location = new System.Drawing.Point(206, 16);
			this.brfText3.Name = "brfText3";
			this.brfText3.Size = new System.Drawing.Size(35, 13);
			this.brfText3.TabIndex = 0;
			this.brfText3.Text = "label7";
			// 
			// brfText1
			// 
			this.brfText1.AutoSize = true;
			this.brfText1.Location = new System.Drawing.Point(85, 16);
			this.brfText1.Name = "brfText1";
			this.brfText1.Size = new System.Drawing.Size(35, 13);
			this.brfText1.TabIndex = 0;
			this.brfText1.Text = "label7";
			// 
			// brfLed
			// 
			this.brfLed.Image = ((System.Drawing.Image)(resources.GetObject("brfLed.Image")));
			this.brfLed.Location = new System.Drawing.Point(6, 17);
			this.brfLed.Name = "brfLed";
			this.brfLed.Size = new System.Drawing.Size(30, 30);
			this.brfLed.State = DraveLia.Led.LedState.ErrorBlink;
			this.brfLed.TabIndex = 0;
			this.brfLed.TabStop = false;
			// 
			// shgTemperatureGroupBox
			// 
			this.shgTemperatureGroupBox.Controls.Add(this.shgSetTempUpDown);
			this.shgTemperatureGroupBox.Controls.Add(this.label24);
			this.shgTemperatureGroupBox.Controls.Add(this.shgGraphButton);
			this.shgTemperatureGroupBox.Controls.Add(this.label26);
			this.shgTemperatureGroupBox.Controls.Add(this.label29);
			this.shgTemperatureGroupBox.Controls.Add(this.shgLed);
			this.shgTemperatureGroupBox.Controls.Add(this.shgText1);
			this.shgTemperatureGroupBox.Controls.Add(this.shgText3);
			this.shgTemperatureGroupBox.Location = new System.Drawing.Point(6, 130);
			this.shgTemperatureGroupBox.Name = "shgTemperatureGroupBox";
			this.shgTemperatureGroupBox.Size = new System.Drawing.Size(354, 56);
			this.shgTemperatureGroupBox.TabIndex = 1;
			this.shgTemperatureGroupBox.TabStop = false;
			this.shgTemperatureGroupBox.Text = "SHG Temperature";
			// 
			// shgSetTempUpDown
			// 
			this.shgSetTempUpDown.DecimalPlaces = 2;
			this.shgSetTempUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.shgSetTempUpDown.Location = new System.Drawing.Point(88, 32);
			this.shgSetTempUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.shgSetTempUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.shgSetTempUpDown.Name = "shgSetTempUpDown";
			this.shgSetTempUpDown.Size = new System.Drawing.Size(60, 20);
			this.shgSetTempUpDown.TabIndex = 5;
			this.shgSetTempUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(163, 16);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(32, 13);
			this.label24.TabIndex = 3;
			this.label24.Text = "(Set C)";
			// 
			// shgGraphButton
			// 
			this.shgGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("shgGraphButton.Image")));
			this.shgGraphButton.Location = new System.Drawing.Point(302, 14);
			this.shgGraphButton.Name = "shgGraphButton";
			this.shgGraphButton.Size = new System.Drawing.Size(46, 36);
			this.shgGraphButton.TabIndex = 2;
			this.shgGraphButton.UseVisualStyleBackColor = true;
			this.shgGraphButton.Click += new System.EventHandler(this.shgGraphButton_Click);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(42, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(37, 13);
			this.label26.TabIndex = 3;
			this.label26.Text = "Actual";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(42, 34);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(23, 13);
			this.label29.TabIndex = 4;
			this.label29.Text = "Set:";
			// 
			// shgLed
			// 
			this.shgLed.Image = ((System.Drawing.Image)(resources.GetObject("shgLed.Image")));
			this.shgLed.Location = new System.Drawing.Point(6, 17);
			this.shgLed.Name = "shgLed";
			this.shgLed.Size = new System.Drawing.Size(30, 30);
			this.shgLed.State = DraveLia.Led.LedState.ErrorBlink;
			this.shgLed.TabIndex = 0;
			this.shgLed.TabStop = false;
			// 
			// shgText1
			// 
			this.shgText1.AutoSize = true;
			this.shgText1.Location = new System.Drawing.Point(85, 16);
			this.shgText1.Name = "shgText1";
			this.shgText1.Size = new System.Drawing.Size(35, 13);
			this.shgText1.TabIndex = 0;
			this.shgText1.Text = "label7";
			// 
			// shgText3
			// 
			this.shgText3.AutoSize = true;
			this.shgText3.Location = new System.Drawing.Point(206, 16);
			this.shgText3.Name = "shgText3";
			this.shgText3.Size = new System.Drawing.Size(35, 13);
			this.shgText3.TabIndex = 0;
			this.shgText3.Text = "label7";
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.mainTabPage);
			this.tabControl.Controls.Add(this.diodeCurrentTab);
			this.tabControl.Controls.Add(this.servosTabPage);
			this.tabControl.Controls.Add(this.detailsTabPage);
			this.tabControl.Controls.Add(this.maintenanceTabPage);
			this.tabControl.Controls.Add(this.promptTabPage);
			this.tabControl.Controls.Add(this.toolsTabPage);
			this.tabControl.Controls.Add(this.aboutTabPage);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(376, 454);
			this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.UpdateBothGraphs);
			// 
			// mainTabPage
			// 
			this.mainTabPage.Controls.Add(this.groupBox17);
			this.mainTabPage.Controls.Add(this.groupBox8);
			this.mainTabPage.Controls.Add(this.groupBox3);
			this.mainTabPage.Controls.Add(this.groupBox1);
			this.mainTabPage.Controls.Add(this.groupBox9);
			this.mainTabPage.Location = new System.Drawing.Point(4, 22);
			this.mainTabPage.Name = "mainTabPage";
			this.mainTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.mainTabPage.Size = new System.Drawing.Size(368, 428);
			this.mainTabPage.TabIndex = 0;
			this.mainTabPage.Text = "Main";
			this.mainTabPage.UseVisualStyleBackColor = true;
			// 
			// groupBox17
			// 
			this.groupBox17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox17.Controls.Add(this.standbyCheck);
			this.groupBox17.Controls.Add(this.powerLimitUpDown);
			this.groupBox17.Controls.Add(this.setPowerUpDown);
			this.groupBox17.Controls.Add(this.currentText);
			this.groupBox17.Controls.Add(this.powerLimitLabel);
			this.groupBox17.Controls.Add(this.setPowerLabel);
			this.groupBox17.Controls.Add(this.readPowerText);
			this.groupBox17.Controls.Add(this.internalPowerLabel);
			this.groupBox17.Controls.Add(this.externalPowerText);
			this.groupBox17.Location = new System.Drawing.Point(6, 317);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(354, 105);
			this.groupBox17.TabIndex = 7;
			this.groupBox17.TabStop = false;
			this.groupBox17.Text = "Power Control";
			this.groupBox17.Controls.SetChildIndex(this.externalPowerText, 0);
			this.groupBox17.Controls.SetChildIndex(this.internalPowerLabel, 0);
			this.groupBox17.Controls.SetChildIndex(this.readPowerText, 0);
			this.groupBox17.Controls.SetChildIndex(this.setPowerLabel, 0);
			this.groupBox17.Controls.SetChildIndex(this.powerLimitLabel, 0);
			this.groupBox17.Controls.SetChildIndex(this.currentText, 0);
			this.groupBox17.Controls.SetChildIndex(this.setPowerUpDown, 0);
			this.groupBox17.Controls.SetChildIndex(this.powerLimitUpDown, 0);
			this.groupBox17.Controls.SetChildIndex(this.standbyCheck, 0);
			// 
			// standbyCheck
			// 
			this.standbyCheck.AutoSize = true;
			this.standbyCheck.Location = new System.Drawing.Point(9, 75);
			this.standbyCheck.Name = "standbyCheck";
			this.standbyCheck.Size = new System.Drawing.Size(90, 17);
			this.standbyCheck.TabIndex = 30;
			this.standbyCheck.Text = "Standby";
			this.standbyCheck.UseVisualStyleBackColor = true;
			this.standbyCheck.CheckedChanged += new System.EventHandler(this.standbyCheck_CheckedChanged);
			// 
			// powerLimitUpDown
			// 
			this.powerLimitUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.powerLimitUpDown.DecimalPlaces = 3;
			this.powerLimitUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.powerLimitUpDown.Location = new System.Drawing.Point(273, 45);
			this.powerLimitUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.powerLimitUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.powerLimitUpDown.Name = "powerLimitUpDown";
			this.powerLimitUpDown.Size = new System.Drawing.Size(74, 20);
			this.powerLimitUpDown.TabIndex = 7;
			this.powerLimitUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// setPowerUpDown
			// 
			this.setPowerUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.setPowerUpDown.DecimalPlaces = 3;
			this.setPowerUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.setPowerUpDown.Location = new System.Drawing.Point(273, 19);
			this.setPowerUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.setPowerUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.setPowerUpDown.Name = "setPowerUpDown";
			this.setPowerUpDown.Size = new System.Drawing.Size(74, 20);
			this.setPowerUpDown.TabIndex = 7;
			this.setPowerUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// currentText
			// 
			this.currentText.AutoSize = true;
			this.currentText.Location = new System.Drawing.Point(6, 21);
			this.currentText.Name = "currentText";
			this.currentText.Size = new System.Drawing.Size(57, 13);
			this.currentText.TabIndex = 4;
			this.currentText.Text = "Diode I = ";
			// 
			// powerLimitLabel
			// 
			this.powerLimitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.powerLimitLabel.AutoSize = true;
			this.powerLimitLabel.Location = new System.Drawing.Point(150, 47);
			this.powerLimitLabel.Name = "powerLimitLabel";
			this.powerLimitLabel.Size = new System.Drawing.Size(81, 13);
			this.powerLimitLabel.TabIndex = 4;
			this.powerLimitLabel.Text = "Max Power (W):";
			// 
			// setPowerLabel
			// 
			this.setPowerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.setPowerLabel.AutoSize = true;
			this.setPowerLabel.Location = new System.Drawing.Point(150, 21);
			this.setPowerLabel.Name = "setPowerLabel";
			this.setPowerLabel.Size = new System.Drawing.Size(76, 13);
			this.setPowerLabel.TabIndex = 4;
			this.setPowerLabel.Text = "Set Power (W):";
			// 
			// readPowerText
			// 
			this.readPowerText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.readPowerText.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.readPowerText.Location = new System.Drawing.Point(236, 68);
			this.readPowerText.Name = "readPowerText";
			this.readPowerText.Size = new System.Drawing.Size(118, 33);
			this.readPowerText.TabIndex = 0;
			this.readPowerText.Text = "label7";
			this.readPowerText.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// internalPowerLabel
			// 
			this.internalPowerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.internalPowerLabel.AutoSize = true;
			this.internalPowerLabel.Location = new System.Drawing.Point(150, 79);
			this.internalPowerLabel.Name = "internalPowerLabel";
			this.internalPowerLabel.Size = new System.Drawing.Size(86, 13);
			this.internalPowerLabel.TabIndex = 0;
			this.internalPowerLabel.Text = "Controlled Power";
			// 
			// groupBox8
			// 
			this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox8.Controls.Add(this.keySwitchOverrideButton);
			this.groupBox8.Controls.Add(this.keySwitchLed);
			this.groupBox8.Controls.Add(this.keySwitchText);
			this.groupBox8.Location = new System.Drawing.Point(6, 255);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(354, 56);
			this.groupBox8.TabIndex = 1;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Key Switch";
			this.groupBox8.Controls.SetChildIndex(this.keySwitchText, 0);
			this.groupBox8.Controls.SetChildIndex(this.keySwitchLed, 0);
			this.groupBox8.Controls.SetChildIndex(this.keySwitchOverrideButton, 0);
			// 
			// keySwitchOverrideButton
			// 
			this.keySwitchOverrideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.keySwitchOverrideButton.Image = global::ObisGui.Properties.Resources.PrimaryBitmap;
			this.keySwitchOverrideButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.keySwitchOverrideButton.Location = new System.Drawing.Point(272, 14);
			this.keySwitchOverrideButton.Name = ResourceStringTable.LookupString(16595);
			this.keySwitchOverrideButton.Size = new System.Drawing.Size(75, 36);
			this.keySwitchOverrideButton.TabIndex = 9;
			this.keySwitchOverrideButton.Text = "Unlock";
			this.keySwitchOverrideButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.keySwitchOverrideButton.UseVisualStyleBackColor = true;
            this.keySwitchOverrideButton.Click += new System.EventHandler(this.keySwitchOverrideButton_Click);
			// 
			// diodeCurrentTab
			// 
			this.diodeCurrentTab.Controls.Add(this.diode1CurrentGroupBox);
			this.diodeCurrentTab.Location = new System.Drawing.Point(4, 22);
			this.diodeCurrentTab.Name = "diodeCurrentTab";
			this.diodeCurrentTab.Size = new System.Drawing.Size(368, 428);
			this.diodeCurrentTab.TabIndex = 9;
			this.diodeCurrentTab.Text = "Diode Current";
			this.diodeCurrentTab.UseVisualStyleBackColor = true;
			// 
			// diode2Label
			// 
			this.diode2Label.AutoSize = true;
			this.diode2Label.Location = new System.Drawing.Point(167, 45);
			this.diode2Label.Name = ResourceStringTable.LookupString(16525);
			this.diode2Label.Size = new System.Drawing.Size(50, 13);
			this.diode2Label.TabIndex = 7;
			this.diode2Label.Text = "Threshold";
			// 
			// diode2CurrentText
			// 
			this.diode2CurrentText.AutoSize = true;
			this.diode2CurrentText.Location = new System.Drawing.Point(221, 45);
			this.diode2CurrentText.Name = ResourceStringTable.LookupString(16488);
			this.diode2CurrentText.Size = new System.Drawing.Size(35, 13);
			this.diode2CurrentText.TabIndex = 4;
			this.diode2CurrentText.Text = "label7";
			// 
			// diode1CurrentGroupBox
			// 
			this.diode1CurrentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.diode1CurrentGroupBox.Controls.Add(this.diode2Label);
			this.diode1CurrentGroupBox.Controls.Add(this.diode2CurrentText);
			this.diode1CurrentGroupBox.Controls.Add(this.diode1SetCurrentUpDown);
			this.diode1CurrentGroupBox.Controls.Add(this.label14);
			this.diode1CurrentGroupBox.Controls.Add(this.diode1ThresholdUpDown);
			this.diode1CurrentGroupBox.Controls.Add(this.label15);
			this.diode1CurrentGroupBox.Controls.Add(this.label25);
			this.diode1CurrentGroupBox.Controls.Add(this.diode1CurrentText);
			this.diode1CurrentGroupBox.Controls.Add(this.diode1GraphButton);
			this.diode1CurrentGroupBox.Controls.Add(this.laserTempLockLed);
			this.diode1CurrentGroupBox.Location = new System.Drawing.Point(6, 6);
			this.diode1CurrentGroupBox.Name = "diode1CurrentGroupBox";
			this.diode1CurrentGroupBox.Size = new System.Drawing.Size(354, 72);
			this.diode1CurrentGroupBox.TabIndex = 4;
			this.diode1CurrentGroupBox.TabStop = false;
			this.diode1CurrentGroupBox.Text = "Diode Parameterization";
			// 
			// diode1SetCurrentUpDown
			// 
			this.diode1SetCurrentUpDown.DecimalPlaces = 3;
			this.diode1SetCurrentUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.diode1SetCurrentUpDown.Location = new System.Drawing.Point(97, 43);
			this.diode1SetCurrentUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.diode1SetCurrentUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.diode1SetCurrentUpDown.Name = "diode1SetCurrentUpDown";
			this.diode1SetCurrentUpDown.Size = new System.Drawing.Size(55, 20);
			this.diode1SetCurrentUpDown.TabIndex = 10;
			this.diode1SetCurrentUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(43, 45);
			this.label14.Name = ResourceStringTable.LookupString(16421);
			this.label14.Size = new System.Drawing.Size(28, 13);
			this.label14.TabIndex = 11;
			this.label14.Text = "Input";
			// 
			// diode1ThresholdUpDown
			// 
			this.diode1ThresholdUpDown.DecimalPlaces = 3;
			this.diode1ThresholdUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.diode1ThresholdUpDown.Location = new System.Drawing.Point(97, 17);
			this.diode1ThresholdUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.diode1ThresholdUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.diode1ThresholdUpDown.Name = "diode1ThresholdUpDown";
			this.diode1ThresholdUpDown.Size = new System.Drawing.Size(55, 20);
			this.diode1ThresholdUpDown.TabIndex = 5;
			this.diode1ThresholdUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(167, 19);
			this.label15.Name = ResourceStringTable.LookupString(16408);
			this.label15.Size = new System.Drawing.Size(50, 13);
			this.label15.TabIndex = 7;
			this.label15.Text = "Maximum";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(43, 19);
			this.label25.Name = ResourceStringTable.LookupString(17383);
			this.label25.Size = new System.Drawing.Size(49, 13);
			this.label25.TabIndex = 6;
			this.label25.Text = "Threshold";
			// 
			// diode1CurrentText
			// 
			this.diode1CurrentText.AutoSize = true;
			this.diode1CurrentText.Location = new System.Drawing.Point(221, 19);
			this.diode1CurrentText.Name = ResourceStringTable.LookupString(17353);
			this.diode1CurrentText.Size = new System.Drawing.Size(35, 13);
			this.diode1CurrentText.TabIndex = 4;
			this.diode1CurrentText.Text = "label7";
			// 
			// diode1GraphButton
			// 
			this.diode1GraphButton.Image = ((System.Drawing.Image)(resources.GetObject("diode1GraphButton.Image")));
			this.diode1GraphButton.Location = new System.Drawing.Point(302, 14);
			this.diode1GraphButton.Name = "diode1GraphButton";
			this.diode1GraphButton.Size = new System.Drawing.Size(46, 36);
			this.diode1GraphButton.TabIndex = 0;
			this.diode1GraphButton.UseVisualStyleBackColor = true;
			this.diode1GraphButton.Click += new System.EventHandler(this.diode1GraphButton_Click);
			// 
			// laserTempLockLed
			// 
			this.laserTempLockLed.Image = ((System.Drawing.Image)(resources.GetObject("laserTempLockLed.Image")));
			this.laserTempLockLed.Location = new System.Drawing.Point(6, 17);
			this.laserTempLockLed.Name = "laserTempLockLed";
			this.laserTempLockLed.Size = new System.Drawing.Size(30, 30);
			this.laserTempLockLed.State = DraveLia.Led.LedState.ErrorBlink;
			this.laserTempLockLed.TabIndex = 0;
			this.laserTempLockLed.TabStop = false;
			// 
			// servosTabPage
			// 
			this.servosTabPage.Controls.Add(this.brfTemperatureGroupBox);
			this.servosTabPage.Controls.Add(this.thgTemperatureGroupBox);
			this.servosTabPage.Controls.Add(this.shgTemperatureGroupBox);
			this.servosTabPage.Controls.Add(this.etalonTemperatureGroupBox);
			this.servosTabPage.Controls.Add(this.resonatorTemperatreGroupBox);
			this.servosTabPage.Location = new System.Drawing.Point(4, 22);
			this.servosTabPage.Name = "servosTabPage";
			this.servosTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.servosTabPage.Size = new System.Drawing.Size(368, 428);
			this.servosTabPage.TabIndex = 1;
			this.servosTabPage.Text = "Servos";
			this.servosTabPage.UseVisualStyleBackColor = true;
			// 
			// thgTemperatureGroupBox
			// 
			this.thgTemperatureGroupBox.Controls.Add(this.thgSetTempUpDown);
			this.thgTemperatureGroupBox.Controls.Add(this.label19);
			this.thgTemperatureGroupBox.Controls.Add(this.thgGraphButton);
			this.thgTemperatureGroupBox.Controls.Add(this.label21);
			this.thgTemperatureGroupBox.Controls.Add(this.label22);
			this.thgTemperatureGroupBox.Controls.Add(this.thgLed);
			this.thgTemperatureGroupBox.Controls.Add(this.thgText1);
			this.thgTemperatureGroupBox.Controls.Add(this.thgText3);
			this.thgTemperatureGroupBox.Location = new System.Drawing.Point(6, 192);
			this.thgTemperatureGroupBox.Name = "thgTemperatureGroupBox";
			this.thgTemperatureGroupBox.Size = new System.Drawing.Size(354, 56);
			this.thgTemperatureGroupBox.TabIndex = 1;
			this.thgTemperatureGroupBox.TabStop = false;
			this.thgTemperatureGroupBox.Text = "THG Temperature";
			// 
			// thgSetTempUpDown
			// 
			this.thgSetTempUpDown.DecimalPlaces = 2;
			this.thgSetTempUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.thgSetTempUpDown.Location = new System.Drawing.Point(88, 32);
			this.thgSetTempUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.thgSetTempUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.thgSetTempUpDown.Name = "thgSetTempUpDown";
			this.thgSetTempUpDown.Size = new System.Drawing.Size(60, 20);
			this.thgSetTempUpDown.TabIndex = 5;
			this.thgSetTempUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(163, 16);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(32, 13);
			this.label19.TabIndex = 3;
			this.label19.Text = "(Set C)";
			// 
			// thgGraphButton
			// 
			this.thgGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("thgGraphButton.Image")));
			this.thgGraphButton.Location = new System.Drawing.Point(302, 14);
			this.thgGraphButton.Name = "thgGraphButton";
			this.thgGraphButton.Size = new System.Drawing.Size(46, 36);
			this.thgGraphButton.TabIndex = 2;
			this.thgGraphButton.UseVisualStyleBackColor = true;
			this.thgGraphButton.Click += new System.EventHandler(this.thgGraphButton_Click);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(42, 16);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(37, 13);
			this.label21.TabIndex = 3;
			this.label21.Text = "Actual";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(42, 34);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(23, 13);
			this.label22.TabIndex = 4;
			this.label22.Text = "Set:";
			// 
			// thgLed
			// 
			this.thgLed.Image = ((System.Drawing.Image)(resources.GetObject("thgLed.Image")));
			this.thgLed.Location = new System.Drawing.Point(6, 17);
			this.thgLed.Name = "thgLed";
			this.thgLed.Size = new System.Drawing.Size(30, 30);
			this.thgLed.State = DraveLia.Led.LedState.ErrorBlink;
			this.thgLed.TabIndex = 0;
			this.thgLed.TabStop = false;
			// 
			// thgText1
			// 
			this.thgText1.AutoSize = true;
			this.thgText1.Location = new System.Drawing.Point(85, 16);
			this.thgText1.Name = "thgText1";
			this.thgText1.Size = new System.Drawing.Size(35, 13);
			this.thgText1.TabIndex = 0;
			this.thgText1.Text = "label7";
			// 
			// thgText3
			// 
			this.thgText3.AutoSize = true;
			this.thgText3.Location = new System.Drawing.Point(206, 16);
			this.thgText3.Name = "thgText3";
			this.thgText3.Size = new System.Drawing.Size(35, 13);
			this.thgText3.TabIndex = 0;
			this.thgText3.Text = "label7";
			// 
			// etalonTemperatureGroupBox
			// 
			this.etalonTemperatureGroupBox.Controls.Add(this.etalonSetTempUpDown);
			this.etalonTemperatureGroupBox.Controls.Add(this.label13);
			this.etalonTemperatureGroupBox.Controls.Add(this.etalonGraphButton);
			this.etalonTemperatureGroupBox.Controls.Add(this.etalonLed);
			this.etalonTemperatureGroupBox.Controls.Add(this.label20);
			this.etalonTemperatureGroupBox.Controls.Add(this.label23);
			this.etalonTemperatureGroupBox.Controls.Add(this.etalonText3);
			this.etalonTemperatureGroupBox.Controls.Add(this.etalonText1);
			this.etalonTemperatureGroupBox.Location = new System.Drawing.Point(6, 254);
			this.etalonTemperatureGroupBox.Name = "etalonTemperatureGroupBox";
			this.etalonTemperatureGroupBox.Size = new System.Drawing.Size(354, 56);
			this.etalonTemperatureGroupBox.TabIndex = 4;
			this.etalonTemperatureGroupBox.TabStop = false;
			this.etalonTemperatureGroupBox.Text = "Etalon Temperature";
			// 
			// etalonSetTempUpDown
			// 
			this.etalonSetTempUpDown.DecimalPlaces = 2;
			this.etalonSetTempUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.etalonSetTempUpDown.Location = new System.Drawing.Point(88, 32);
			this.etalonSetTempUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.etalonSetTempUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.etalonSetTempUpDown.Name = "etalonSetTempUpDown";
			this.etalonSetTempUpDown.Size = new System.Drawing.Size(60, 20);
			this.etalonSetTempUpDown.TabIndex = 7;
			this.etalonSetTempUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(163, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(32, 13);
			this.label13.TabIndex = 3;
			this.label13.Text = "(Set C)";
			// 
			// etalonGraphButton
			// 
			this.etalonGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("etalonGraphButton.Image")));
			this.etalonGraphButton.Location = new System.Drawing.Point(302, 14);
			this.etalonGraphButton.Name = "etalonGraphButton";
			this.etalonGraphButton.Size = new System.Drawing.Size(46, 36);
			this.etalonGraphButton.TabIndex = 2;
			this.etalonGraphButton.UseVisualStyleBackColor = true;
			this.etalonGraphButton.Click += new System.EventHandler(this.etalonGraphButton_Click);
			// 
			// etalonLed
			// 
			this.etalonLed.Image = ((System.Drawing.Image)(resources.GetObject("etalonLed.Image")));
			this.etalonLed.Location = new System.Drawing.Point(6, 17);
			this.etalonLed.Name = "etalonLed";
			this.etalonLed.Size = new System.Drawing.Size(30, 30);
			this.etalonLed.State = DraveLia.Led.LedState.ErrorBlink;
			this.etalonLed.TabIndex = 0;
			this.etalonLed.TabStop = false;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(42, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(37, 13);
			this.label20.TabIndex = 3;
			this.label20.Text = "Actual";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(42, 34);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(23, 13);
			this.label23.TabIndex = 4;
			this.label23.Text = "Set:";
			// 
			// etalonText3
			// 
			this.etalonText3.AutoSize = true;
			this.etalonText3.Location = new System.Drawing.Point(206, 16);
			this.etalonText3.Name = "etalonText3";
			this.etalonText3.Size = new System.Drawing.Size(35, 13);
			this.etalonText3.TabIndex = 0;
			this.etalonText3.Text = "label7";
			// 
			// etalonText1
			// 
			this.etalonText1.AutoSize = true;
			this.etalonText1.Location = new System.Drawing.Point(85, 16);
			this.etalonText1.Name = "etalonText1";
			this.etalonText1.Size = new System.Drawing.Size(35, 13);
			this.etalonText1.TabIndex = 0;
			this.etalonText1.Text = "label7";
			// 
			// detailsTabPage
			// 
			this.detailsTabPage.Controls.Add(this.label7);
			this.detailsTabPage.Controls.Add(this.detailsListView);
			this.detailsTabPage.Controls.Add(this.detailsSearchTextBox);
			this.detailsTabPage.Location = new System.Drawing.Point(4, 22);
			this.detailsTabPage.Name = "detailsTabPage";
			this.detailsTabPage.Size = new System.Drawing.Size(368, 428);
			this.detailsTabPage.TabIndex = 3;
			this.detailsTabPage.Text = "Details";
			this.detailsTabPage.UseVisualStyleBackColor = true;
			this.detailsTabPage.Controls.SetChildIndex(this.detailsSearchTextBox, 0);
			this.detailsTabPage.Controls.SetChildIndex(this.detailsListView, 0);
			this.detailsTabPage.Controls.SetChildIndex(this.label7, 0);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(216, 6);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 13);
			this.label7.TabIndex = 36;
			this.label7.Text = "Search";
			// 
			// maintenanceTabPage
			// 
			this.maintenanceTabPage.Controls.Add(this.maintenanceRestoreDefaultsButton);
			this.maintenanceTabPage.Controls.Add(this.maintenanceSaveSetPointsButton);
			this.maintenanceTabPage.Controls.Add(this.nextSnapshotButton);
			this.maintenanceTabPage.Controls.Add(this.selectSnapshotButton);
			this.maintenanceTabPage.Controls.Add(this.previousSnapshotButton);
			this.maintenanceTabPage.Controls.Add(this.maintenanceListView);
			this.maintenanceTabPage.Location = new System.Drawing.Point(4, 22);
			this.maintenanceTabPage.Name = "maintenanceTabPage";
			this.maintenanceTabPage.Size = new System.Drawing.Size(368, 428);
			this.maintenanceTabPage.TabIndex = 8;
			this.maintenanceTabPage.Text = "Snapshots";
			this.maintenanceTabPage.UseVisualStyleBackColor = true;
			// 
			// maintenanceRestoreDefaultsButton
			// 
			this.maintenanceRestoreDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.maintenanceRestoreDefaultsButton.Location = new System.Drawing.Point(188, 360);
			this.maintenanceRestoreDefaultsButton.Name = "maintenanceRestoreDefaultsButton";
			this.maintenanceRestoreDefaultsButton.Size = new System.Drawing.Size(94, 23);
			this.maintenanceRestoreDefaultsButton.TabIndex = 7;
			this.maintenanceRestoreDefaultsButton.Text = "Restore Defaults";
			this.maintenanceRestoreDefaultsButton.UseVisualStyleBackColor = true;
			this.maintenanceRestoreDefaultsButton.Click += new System.EventHandler(this.maintenanceRestoreDefaultsButton_Click);
			// 
			// maintenanceSaveSetPointsButton
			// 
			this.maintenanceSaveSetPointsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.maintenanceSaveSetPointsButton.Location = new System.Drawing.Point(88, 360);
			this.maintenanceSaveSetPointsButton.Name = "maintenanceSaveSetPointsButton";
			this.maintenanceSaveSetPointsButton.Size = new System.Drawing.Size(94, 23);
			this.maintenanceSaveSetPointsButton.TabIndex = 7;
			this.maintenanceSaveSetPointsButton.Text = "Save Memory";
			this.maintenanceSaveSetPointsButton.UseVisualStyleBackColor = true;
			this.maintenanceSaveSetPointsButton.Click += new System.EventHandler(this.maintenanceSaveSetPointsButton_Click);
			// 
			// nextSnapshotButton
			// 
			this.nextSnapshotButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.nextSnapshotButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStringTable.LookupString(23916))));
			this.nextSnapshotButton.Location = new System.Drawing.Point(212, 389);
			this.nextSnapshotButton.Name = ResourceStringTable.LookupString(23920);
			this.nextSnapshotButton.Size = new System.Drawing.Size(46, 36);
			this.nextSnapshotButton.TabIndex = 6;
			this.nextSnapshotButton.UseVisualStyleBackColor = true;
			this.nextSnapshotButton.Click += new System.EventHandler(this.nextSnapshotButton_Click);
			// 
			// selectSnapshotButton
			// 
			this.selectSnapshotButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.selectSnapshotButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStringTable.LookupString(23886))));
			this.selectSnapshotButton.Location = new System.Drawing.Point(160, 389);
			this.selectSnapshotButton.Name = ResourceStringTable.LookupString(23848);
			this.selectSnapshotButton.Size = new System.Drawing.Size(46, 36);
			this.selectSnapshotButton.TabIndex = 5;
			this.selectSnapshotButton.UseVisualStyleBackColor = true;
			this.selectSnapshotButton.Click += new System.EventHandler(this.selectSnapshotButton_Click);
			// 
			// previousSnapshotButton
			// 
			this.previousSnapshotButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.previousSnapshotButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStringTable.LookupString(23868))));
			this.previousSnapshotButton.Location = new System.Drawing.Point(108, 389);
			this.previousSnapshotButton.Name = ResourceStringTable.LookupString(23810);
			this.previousSnapshotButton.Size = new System.Drawing.Size(46, 36);
			this.previousSnapshotButton.TabIndex = 4;
			this.previousSnapshotButton.UseVisualStyleBackColor = true;
			this.previousSnapshotButton.Click += new System.EventHandler(this.previousSnapshotButton_Click);
			// 
			// maintenanceListView
			// 
			this.maintenanceListView.AllowColumnReorder = true;
			this.maintenanceListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.maintenanceListView.DoubleClickActivation = false;
			this.maintenanceListView.FullRowSelect = true;
			this.maintenanceListView.GridLines = true;
			this.maintenanceListView.HideSelection = false;
			this.maintenanceListView.Location = new System.Drawing.Point(3, 3);
			this.maintenanceListView.Name = "maintenanceListView";
			this.maintenanceListView.Size = new System.Drawing.Size(362, 351);
			this.maintenanceListView.TabIndex = 1;
			this.maintenanceListView.UseCompatibleStateImageBehavior = false;
			this.maintenanceListView.View = System.Windows.Forms.View.Details;
			this.maintenanceListView.DoubleClick += new System.EventHandler(this.maintenanceListView_DoubleClick);
			// 
			// promptTabPage
			// 
			this.promptTabPage.Controls.Add(this.terminalTextBox);
			this.promptTabPage.Location = new System.Drawing.Point(4, 22);
			this.promptTabPage.Name = "promptTabPage";
			this.promptTabPage.Size = new System.Drawing.Size(368, 428);
			this.promptTabPage.TabIndex = 4;
			this.promptTabPage.Text = "Prompt";
			this.promptTabPage.UseVisualStyleBackColor = true;
			// 
			// toolsTabPage
			// 
			this.toolsTabPage.Controls.Add(this.changeSerialNumberButton);
			this.toolsTabPage.Controls.Add(this.snapshotsButton);
			this.toolsTabPage.Controls.Add(this.epromToolButton);
			this.toolsTabPage.Controls.Add(this.blogButton);
			this.toolsTabPage.Controls.Add(this.newGuiButton);
			this.toolsTabPage.Controls.Add(this.wrikeButton);
			this.toolsTabPage.Controls.Add(this.softwareUpgradeButton);
			this.toolsTabPage.Location = new System.Drawing.Point(4, 22);
			this.toolsTabPage.Name = "toolsTabPage";
			this.toolsTabPage.Size = new System.Drawing.Size(368, 428);
			this.toolsTabPage.TabIndex = 7;
			this.toolsTabPage.Text = "Tools";
			this.toolsTabPage.UseVisualStyleBackColor = true;
			this.toolsTabPage.Controls.SetChildIndex(this.softwareUpgradeButton, 0);
			this.toolsTabPage.Controls.SetChildIndex(this.wrikeButton, 0);
			this.toolsTabPage.Controls.SetChildIndex(this.newGuiButton, 0);
			this.toolsTabPage.Controls.SetChildIndex(this.blogButton, 0);
			this.toolsTabPage.Controls.SetChildIndex(this.epromToolButton, 0);
			this.toolsTabPage.Controls.SetChildIndex(this.snapshotsButton, 0);
			this.toolsTabPage.Controls.SetChildIndex(this.changeSerialNumberButton, 0);
			// 
			// changeSerialNumberButton
			// 
			this.changeSerialNumberButton.Image = global::ObisGui.Properties.Resources.SecondaryBitmap;
			this.changeSerialNumberButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.changeSerialNumberButton.Location = new System.Drawing.Point(88, 283);
			this.changeSerialNumberButton.Name = "changeSerialNumberButton";
			this.changeSerialNumberButton.Size = new System.Drawing.Size(190, 50);
			this.changeSerialNumberButton.TabIndex = 5;
			this.changeSerialNumberButton.Text = "Change Serial Number";
			this.changeSerialNumberButton.UseVisualStyleBackColor = true;
			this.changeSerialNumberButton.Click += new System.EventHandler(this.changeSerialNumberButton_Click);
			// 
			// snapshotsButton
			// 
			this.snapshotsButton.Image = global::ObisGui.Properties.Resources.TertiaryBitmap;
			this.snapshotsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.snapshotsButton.Location = new System.Drawing.Point(89, 171);
			this.snapshotsButton.Name = "snapshotsButton";
			this.snapshotsButton.Size = new System.Drawing.Size(190, 50);
			this.snapshotsButton.TabIndex = 5;
			this.snapshotsButton.Text = "Snapshots";
			this.snapshotsButton.UseVisualStyleBackColor = true;
			this.snapshotsButton.Click += new System.EventHandler(this.snapshotsButton_Click);
			// 
			// aboutTabPage
			// 
			this.aboutTabPage.Controls.Add(this.aboutTabTitleLabel);
			this.aboutTabPage.Controls.Add(this.versionLabel);
			this.aboutTabPage.Controls.Add(this.emailAuthorButton);
			this.aboutTabPage.Controls.Add(this.webPageButton);
			this.aboutTabPage.Controls.Add(this.laserManualButton);
			this.aboutTabPage.Controls.Add(this.aboutTabPictureBox);
			this.aboutTabPage.Controls.Add(this.copyrightLabel);
			this.aboutTabPage.Location = new System.Drawing.Point(4, 22);
			this.aboutTabPage.Name = "aboutTabPage";
			this.aboutTabPage.Size = new System.Drawing.Size(368, 428);
			this.aboutTabPage.TabIndex = 6;
			this.aboutTabPage.Text = "About";
			this.aboutTabPage.UseVisualStyleBackColor = true;
			this.aboutTabPage.Controls.SetChildIndex(this.copyrightLabel, 0);
			this.aboutTabPage.Controls.SetChildIndex(this.aboutTabPictureBox, 0);
			this.aboutTabPage.Controls.SetChildIndex(this.laserManualButton, 0);
			this.aboutTabPage.Controls.SetChildIndex(this.webPageButton, 0);
			this.aboutTabPage.Controls.SetChildIndex(this.emailAuthorButton, 0);
			this.aboutTabPage.Controls.SetChildIndex(this.versionLabel, 0);
			this.aboutTabPage.Controls.SetChildIndex(this.aboutTabTitleLabel, 0);
			// 
			// aboutTabTitleLabel
			// 
			this.aboutTabTitleLabel.AutoSize = true;
			this.aboutTabTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aboutTabTitleLabel.Location = new System.Drawing.Point(122, 17);
			this.aboutTabTitleLabel.Name = "aboutTabTitleLabel";
			this.aboutTabTitleLabel.Size = new System.Drawing.Size(125, 29);
			this.aboutTabTitleLabel.TabIndex = 0;
			this.aboutTabTitleLabel.Text = "OBIS GUI";
			// 
			// ObisGuiForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(398, 514);
			this.Controls.Add(this.tabControl);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(414, 552);
			this.Name = "ObisGuiForm";
			this.Text = "OBIS GUI";
			this.Load += new System.EventHandler(this.ObisGuiForm_Load);
			this.Shown += new System.EventHandler(this.ObisGuiForm_Shown);
			this.Resize += new System.EventHandler(this.ObisGuiForm_Resize);
			// The bottom row of the base form's shared controls goes on the form itself.
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.laserDatasheetButton, this.heartBeatPictureBox, this.graphButton, this.commandPromptButton, this.excelExportButton, this.scriptButton, this.settingsButton, this.tileFormsButton, this.lockoutButton });
			this.Controls.SetChildIndex(this.laserDatasheetButton, 0);
			this.Controls.SetChildIndex(this.heartBeatPictureBox, 0);
			this.Controls.SetChildIndex(this.graphButton, 0);
			this.Controls.SetChildIndex(this.commandPromptButton, 0);
			this.Controls.SetChildIndex(this.excelExportButton, 0);
			this.Controls.SetChildIndex(this.scriptButton, 0);
			this.Controls.SetChildIndex(this.settingsButton, 0);
			this.Controls.SetChildIndex(this.tileFormsButton, 0);
			this.Controls.SetChildIndex(this.lockoutButton, 0);
			this.Controls.SetChildIndex(this.tabControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.connectionLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faultsLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.resonatorTemperatreGroupBox.ResumeLayout(false);
			this.resonatorTemperatreGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resonatorSetTempUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resonatorLed)).EndInit();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.brfTemperatureGroupBox.ResumeLayout(false);
			this.brfTemperatureGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.brfSetTempUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brfLed)).EndInit();
			this.shgTemperatureGroupBox.ResumeLayout(false);
			this.shgTemperatureGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.shgSetTempUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shgLed)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.mainTabPage.ResumeLayout(false);
			this.groupBox17.ResumeLayout(false);
			this.groupBox17.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.powerLimitUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setPowerUpDown)).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.diodeCurrentTab.ResumeLayout(false);
			this.diode1CurrentGroupBox.ResumeLayout(false);
			this.diode1CurrentGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.diode1SetCurrentUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diode1ThresholdUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.laserTempLockLed)).EndInit();
			this.servosTabPage.ResumeLayout(false);
			this.thgTemperatureGroupBox.ResumeLayout(false);
			this.thgTemperatureGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.thgSetTempUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thgLed)).EndInit();
			this.etalonTemperatureGroupBox.ResumeLayout(false);
			this.etalonTemperatureGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.etalonSetTempUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.etalonLed)).EndInit();
			this.detailsTabPage.ResumeLayout(false);
			this.detailsTabPage.PerformLayout();
			this.maintenanceTabPage.ResumeLayout(false);
			this.promptTabPage.ResumeLayout(false);
			this.promptTabPage.PerformLayout();
			this.toolsTabPage.ResumeLayout(false);
			this.aboutTabPage.ResumeLayout(false);
			this.aboutTabPage.PerformLayout();
			this.ResumeLayout(false);

        }

		private delegate void RowUpdateDelegate(int index, double value, string description, double current);
		private delegate void RowSelectDelegate(int index);
	}
}
