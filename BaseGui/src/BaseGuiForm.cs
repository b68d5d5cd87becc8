/*
 * Base form for each product window: it holds the DataLogger, builds the shared controls, and
 * keeps the connection, live status, heartbeat and child windows in step with the logger's events.
 * The constructor creates the controls, clears them, subscribes to the logger's connection and
 * new-data events and starts a one-second timer. Logger events are marshalled onto the UI thread
 * and then update the LEDs, the details list and the fault text. Buttons open terminal, graph,
 * settings, script and upgrade windows through AddForm, which tracks them for tiling and
 * cascading. Closing unsubscribes from the logger, and only a window without a parent disconnects
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommsLibrary;
using DraveLia;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;

namespace BaseGui
{
    /// <summary>
    /// Base of every product gui. It owns the DataLogger, creates the shared controls that the
    /// product designers place on their pages, and runs the shared jobs: connect/disconnect, live
    /// status, terminal, time graphs, settings, firmware upgrade, heartbeat and fault display.
    /// </summary>
    [ComVisible(false)]
    public class BaseGuiForm : Form
    {
        /// <summary>
        /// AddForm has no case of its own for Cascade, so Cascade and any unlisted value take the
        /// default diagonal offset; Custom and DONT_CARE keep whatever Location the caller set.
        /// </summary>
        public enum FormLocation { Cascade, CENTERED, CenterPage, Custom, DONT_CARE, ForwardOf, Left, OverParent, Pop, Right, RightJustified };

        // Command names used by the diode and pulsing controls; each value is its own name. The labels are
        // the texts that BravoVel's live status puts on the on/off buttons ("On" offers to turn on).
        protected const string CANCEL_BUTTON = "CANCEL_BUTTON";
        protected const string OK_BUTTON = "OK_BUTTON";
        protected const string DIODE_CONTROL = "DIODE_CONTROL";
        protected const string DIODE_OFF_FAILED = "DIODE_OFF_FAILED";
        protected const string DIODE_ON_FAILED = "DIODE_ON_FAILED";
        protected const string DIODES_OFF = "DIODES_OFF";
        protected const string DIODES_OFF_LABEL = "Off";
        protected const string DIODES_ON = "DIODES_ON";
        protected const string DIODES_ON_LABEL = "On";
        protected const string DIODES_STATUS = "DIODES_STATUS";
        protected const string GET_DIODE_STATUS = "GET_DIODE_STATUS";
        protected const string GET_PULSING_STATUS = "GET_PULSING_STATUS";
        protected const string PULSING_CONTROL = "PULSING_CONTROL";
        protected const string PULSING_OFF = "PULSING_OFF";
        protected const string PULSING_OFF_FAILED = "PULSING_OFF_FAILED";
        protected const string PULSING_OFF_LABEL = "Off";
        protected const string PULSING_ON = "PULSING_ON";
        protected const string PULSING_ON_FAILED = "PULSING_ON_FAILED";
        protected const string PULSING_ON_LABEL = "On";
        protected const string PULSING_STATUS = "PULSING_STATUS";
        protected const string TURNING_ON_DIODES = "TURNING_ON_DIODES";
        protected const string TURNING_ON_PULSING = "TURNING_ON_PULSING";

        /// <summary>
        /// Shared by every window opened from the same first window, so one connection's events
        /// reach all of them; each window subscribes in its constructor and unsubscribes when it
        /// closes.
        /// </summary>
        public DataLogger dataLogger;
        /// <summary>
        /// Read only in the Shown handler, so it must be set before the window is first shown to
        /// take effect.
        /// </summary>
        public bool autoConnect;
        public bool restartGui;
        public string executeOnExit = "";
        /// <summary>
        /// Readings stamped earlier than this local time are left out of both the details list and
        /// the Excel export; the default MinValue keeps everything.
        /// </summary>
        public DateTime ViewDataFrom = DateTime.MinValue;
        public int headMajor;
        public int headMinor;
        public string headPcbaMajor = "";

        /// <summary>
        /// Null for a first window; it decides both where the DataLogger comes from and whether
        /// closing this window disconnects.
        /// </summary>
        protected BaseGuiForm parentGuiForm;
        /// <summary>
        /// Set once closing starts; logger callbacks already posted to the UI thread then return
        /// without touching controls.
        /// </summary>
        protected bool closing;
        protected bool contextMenuEnable = true;
        protected bool displayExternalPowerTextToolTip;
        protected bool hasFpga;
        protected bool restoreWindowsOnCustomerConnection;
        /// <summary>
        /// Advanced by the one-second timer only while the heartbeat is enabled and connected; only
        /// its lowest bit is read, to pick the marker's colour.
        /// </summary>
        protected int hb;
        /// <summary>
        /// A count rather than a flag, so nested updates from code (a data pass and a read-back in
        /// SetParam) each add and remove their own mark without clearing the other's.
        /// </summary>
        protected int onNewDataRunning;
        protected int widthChangeWhenOpening;
        protected int fpgaMajor, fpgaMinor;
        protected int headBuild, headIteration;
        protected int osImageMajor, osImageMinor, osImageBeta;
        protected string headPcbaMinor = "";
        protected string headVersion = "";
        protected string faultString = "";
        protected string warningString = "";
        protected string manifestID = "";
        protected string datasheetPath = "";
        protected string datasheetPrefix = "";
        protected string datasheetSuffix = "";
        protected string datasheetFolderPrefix = "";
        protected string jenkinsDefaultBranch = "";
        protected string jenkinsReleaseNotesPrefix = "";
        protected string jenkinsReleaseNotesSuffix = "";
        protected string shutterOpenText = "Open";
        protected string shutterClosedText = "Closed";
        protected string shutterDisabledText = "Disabled";
        /// <summary>
        /// Lowest DataLogger access level at which the heartbeat marker may show; left unset it is
        /// the enum's zero value.
        /// </summary>
        protected AccessLevel heartbeatPictureBoxAccessLevel;
        protected ControlStacks controlStacks = new ControlStacks();
        /// <summary>
        /// Holds every row created, in arrival order, whether or not the current search shows it;
        /// the list view holds only the matching subset, so clearing the search can restore all
        /// rows.
        /// </summary>
        protected IList detailsListRows = new List<ListViewItem>();

        // Shared controls: created here, placed by each product's designer code.
        protected PictureBox aboutTabPictureBox;
        protected PictureBox heartBeatPictureBox;
        protected Button blogButton;
        protected Button commandPromptButton;
        protected Button connectionButton;
        protected Button emailAuthorButton;
        protected Button epromToolButton;
        protected Button excelExportButton;
        protected Button graphButton;
        protected Button laserDatasheetButton;
        protected Button laserManualButton;
        protected Button newGuiButton;
        protected Button scriptButton;
        protected Button settingsButton;
        protected Button shutterButton;
        protected Button softwareUpgradeButton;
        protected Button tileFormsButton;
        protected Button webPageButton;
        protected Button wrikeButton;
        protected CheckBox lockoutButton;
        protected Led connectionLed;
        protected Led faultsLed;
        protected Led keySwitchLed;
        protected Led shutterLed;
        protected Label connectionText1;
        protected Label connectionText2;
        protected Label copyrightLabel;
        protected Label externalPowerText;
        protected Label faultsText;
        protected Label keySwitchText;
        protected Label shutterText;
        protected Label versionLabel;
        protected ListView detailsListView;
        protected TextBox detailsSearchTextBox;
        protected TerminalControl terminalTextBox;

        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so its handler may touch controls without
        /// invoking.
        /// </summary>
        private Timer oneSecondTimer;
        private ToolTip toolTip;
        /// <summary>
        /// ClearForm resets this, so every disconnection turns the heartbeat off and the product
        /// must enable it again after reconnecting.
        /// </summary>
        private bool heartbeatEnabled;
        /// <summary>
        /// Windows opened through AddForm; each removes itself on FormClosed, so the count reflects
        /// only open windows for tiling and cascade offsets.
        /// </summary>
        private List<Form> childForms = new List<Form>();
        /// <summary>
        /// Keyed by parameter name with the default case-sensitive comparison, so each name gets
        /// one row and later readings only overwrite that row's value cell.
        /// </summary>
        private Dictionary<string, ListViewItem> detailsItems = new Dictionary<string, ListViewItem>();

        /// <summary>
        /// Chains to the main constructor with no parent, so this window creates its own
        /// DataLogger.
        /// </summary>
        protected BaseGuiForm() : this((BaseGuiForm)null)
        {
        }

        protected BaseGuiForm(Form mdiParent) : this((BaseGuiForm)null)
        {
            // Assigned after the main constructor has run, so the shared controls and logger
            // subscriptions already exist.
            MdiParent = mdiParent;
        }

        /// <summary>
        /// A new window of an open gui shares its parent's DataLogger; a first window makes its own.
        /// </summary>
        protected BaseGuiForm(BaseGuiForm parentGuiForm)
        {
            this.parentGuiForm = parentGuiForm;
            dataLogger = parentGuiForm != null ? parentGuiForm.dataLogger : new DataLogger();
            // Must come before ClearForm and the event subscriptions, since both touch the
            // controls created here.
            CreateSharedControls();
            ClearForm();

            // The logger may raise these on another thread; both handlers move themselves to the
            // UI thread before touching controls.
            dataLogger.connectionEvent += OnBaseConnectionEvent;
            dataLogger.newDataEvent += OnBaseNewData;

            oneSecondTimer = new Timer();
            oneSecondTimer.Interval = 1000;
            oneSecondTimer.Tick += oneSecondTimer_Tick;
            oneSecondTimer.Start();
            // Handlers run in subscription order, so an earlier handler that sets Cancel makes
            // this one skip its teardown.
            FormClosing += SytaZoForm_FormClosing;
            Shown += BaseGuiForm_Shown;
        }

        /// <summary>
        /// Only creates and wires the controls; size, position and parent come from each product's
        /// designer code. Controls a product never places still exist, so base code can update them
        /// without null checks.
        /// </summary>
        private void CreateSharedControls()
        {
            toolTip = new ToolTip();
            aboutTabPictureBox = new PictureBox();
            heartBeatPictureBox = new PictureBox();
            // Hidden until UpdateHeartBeatDisplay decides the heartbeat may show.
            heartBeatPictureBox.Visible = false;
            blogButton = new Button();
            commandPromptButton = new Button();
            connectionButton = new Button();
            emailAuthorButton = new Button();
            epromToolButton = new Button();
            excelExportButton = new Button();
            graphButton = new Button();
            laserDatasheetButton = new Button();
            laserManualButton = new Button();
            newGuiButton = new Button();
            scriptButton = new Button();
            settingsButton = new Button();
            shutterButton = new Button();
            softwareUpgradeButton = new Button();
            tileFormsButton = new Button();
            webPageButton = new Button();
            wrikeButton = new Button();
            lockoutButton = new CheckBox();
            lockoutButton.Appearance = Appearance.Button;
            connectionLed = new Led() { Size = new Size(30, 30) };
            faultsLed = new Led() { Size = new Size(30, 30) };
            keySwitchLed = new Led() { Size = new Size(30, 30) };
            shutterLed = new Led() { Size = new Size(30, 30) };
            connectionText1 = new Label() { AutoSize = true };
            connectionText2 = new Label() { AutoSize = true };
            copyrightLabel = new Label();
            externalPowerText = new Label() { AutoSize = true };
            // With mnemonics off, an ampersand in the fault text shows as itself instead of
            // underlining the next letter.
            faultsText = new Label() { UseMnemonic = false };
            keySwitchText = new Label() { AutoSize = true };
            shutterText = new Label() { AutoSize = true };
            versionLabel = new Label();
            versionLabel.Text = Application.ProductVersion;
            detailsListView = new ListView();
            detailsListView.View = View.Details;
            detailsListView.FullRowSelect = true;
            detailsListView.Columns.Add("Parameter", 160);
            detailsListView.Columns.Add("Value", 120);
            detailsSearchTextBox = new TextBox();
            terminalTextBox = new TerminalControl() { Multiline = true };

            newGuiButton.Text = "New GUI";
            blogButton.Text = "Blog";
            emailAuthorButton.Text = "Email Author";
            laserManualButton.Text = "Laser Manual";
            connectionButton.Text = "Connect";
            connectionButton.Click += connectionButton_Click;
            commandPromptButton.Click += commandPromptButton_Click;
            settingsButton.Click += settingsButton_Click;
            shutterButton.Click += shutterButton_Click;
            softwareUpgradeButton.Click += softwareUpgradeButton_Click;
            emailAuthorButton.Click += emailAuthorButton_Click;
            newGuiButton.Click += newGuiButton_Click;
            tileFormsButton.Click += tileFormsButton_Click;
            excelExportButton.Click += excelExportButton_Click;
            // Each click opens a new script window, cascaded by AddForm; existing ones are not
            // reused.
            scriptButton.Click += (s, e) => AddForm(new ScriptForm(this));
            detailsSearchTextBox.TextChanged += detailsSearchTextBox_TextChanged;
        }

        /// <summary>
        /// A product designer that places the bottom row 52 px apart, where its own 46 x 36 image buttons stand,
        /// gives them no text: such a button takes that size, so that none covers the next, and a tip.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Parallel to the tips array below: both must keep the same length and order, or a
            // button gets the wrong tip or the loop runs past the end.
            ButtonBase[] buttons = { graphButton, commandPromptButton, excelExportButton, lockoutButton, scriptButton, tileFormsButton, settingsButton };
            string[] tips = { "Graph", "Terminal", "Export to Excel", "Lockout", "Script", "Tile Windows", "Settings" };
            for (int i = 0; i < buttons.Length; i++)
                if (buttons[i].Text == "")
                {
                    buttons[i].Size = new Size(46, 36);
                    toolTip.SetToolTip(buttons[i], tips[i]);
                }
            // Called after resizing, so Load handlers already see the final button sizes.
            base.OnLoad(e);
        }

        #region Shared jobs: connection

        /// <summary>
        /// An auto connect request (from Program or the welcome screen) connects as soon as the
        /// window shows, without the dialog.
        /// </summary>
        private void BaseGuiForm_Shown(object sender, EventArgs e)
        {
            // Skipped when the logger is already connected, for instance a further window sharing
            // its parent's live connection.
            if (autoConnect && !Connected)
                Connect(LaserAddress);
        }

        private void connectionButton_Click(object sender, EventArgs e)
        {
            // The product's guard asks the connected laser whether its connection may be left.
            if (Connected)
            {
                if (CanShowConnectionForm())
                    Disconnect();
                // Returns even after disconnecting, so one click never both drops and reopens the
                // connection.
                return;
            }
            string address = ShowConnectionDialog(LaserAddress);
            if (address != null)
                Connect(address);
        }

        /// <summary>
        /// Asks for the laser's address (host or host:port). The last one used is remembered by the
        /// DataLogger as a setting. Returns null when cancelled.
        /// </summary>
        private string ShowConnectionDialog(string address)
        {
            // Disposing the dialog at the end of the using block also disposes its child controls;
            // the address text is read before that happens.
            using (Form dialog = new Form())
            {
                dialog.Text = "Connect";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ClientSize = new Size(300, 80);
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                Label label = new Label() { Text = "Laser address:", Location = new Point(8, 12), AutoSize = true };
                TextBox addressTextBox = new TextBox() { Text = address, Location = new Point(100, 8), Width = 190 };
                Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 44) };
                Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(214, 44) };
                dialog.Controls.AddRange(new Control[] { label, addressTextBox, ok, cancel });
                // Enter presses OK and Escape presses Cancel, so the address can be typed and
                // confirmed from the keyboard.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return null;
                // Null comes back only from Cancel or closing the dialog; OK always returns the
                // trimmed text.
                return addressTextBox.Text.Trim();
            }
        }

        private bool Connected
        {
            // Both checks are needed: iSerial is null before the first connection and may stay set
            // but disconnected afterwards.
            get { return dataLogger.iSerial != null && dataLogger.iSerial.connected; }
        }

        /// <summary>
        /// The laser's address (host, host:port or a serial port's name): the DataLogger's
        /// Address setting.
        /// </summary>
        internal static string LaserAddress
        {
            // GetValue returns null when the key or value is missing, and the as cast also turns a
            // non-string value into null, so both cases fall back to the default.
            get { return (Registry.GetValue(DataLogger.SettingsKey, "Address", null) as string) ?? "127.0.0.1"; }
            set { Registry.SetValue(DataLogger.SettingsKey, "Address", value); }
        }

        /// <summary>
        /// Connects through the DataLogger: a serial port by name, otherwise TCP. The result comes
        /// back through connectionEvent.
        /// </summary>
        internal void Connect(string address)
        {
            // Stored before the attempt, so the dialog offers this address next time even if
            // connecting fails.
            LaserAddress = address;
            // For example "COM3" or "com4" chooses serial, while "host:port" or a bare host name
            // chooses TCP.
            bool serial = address.StartsWith("COM", StringComparison.OrdinalIgnoreCase) || address.StartsWith("/dev/");
            connectionText1.Text = "Connecting...";
            Cursor = Cursors.WaitCursor;
            try
            {
                dataLogger.Connect(serial ? DataLogger.ConnectionModes.Serial : DataLogger.ConnectionModes.Tcp, address);
            }
            finally
            {
                // Skipped when the form was disposed while the call ran, since setting Cursor on a
                // disposed form would throw.
                if (!IsDisposed)
                    Cursor = Cursors.Default;
            }
        }

        private void Disconnect()
        {
            dataLogger.Disconnect();
        }

        private void OnBaseConnectionEvent(bool connected, string message, int code)
        {
            // Checked before BeginInvoke, because posting to a form whose handle is gone throws.
            if (IsDisposed || closing)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke posts the call and returns at once, so the logger's thread never
                // waits for the UI; the same method then runs again on the UI thread.
                BeginInvoke(new DataLogger.ConnectionDelegate(OnBaseConnectionEvent), connected, message, code);
                return;
            }
            connectionLed.State = connected ? Led.LedState.Green : Led.LedState.Off;
            connectionButton.Text = connected ? "Disconnect" : "Connect";
            connectionText1.Text = connected ? "Connected" : "Disconnected";
            connectionText2.Text = message;
            // On connect, the terminal attaches to the live port; on disconnect, ClearForm resets
            // LEDs, texts, rows and the heartbeat.
            if (connected)
                terminalTextBox.Connect(dataLogger.iSerial);
            else
                ClearForm();
            // Runs after ClearForm so that, on disconnect, the marker hides as soon as the
            // heartbeat has been switched off.
            UpdateHeartBeatDisplay();
        }

        #endregion

        #region Shared jobs: live status

        /// <summary>
        /// Shows every logged parameter in the details list and the fault codes in the faults box, and keeps the
        /// laser's Warnings in warningString.
        /// Runs before the product's own handler, which was attached after this one.
        /// </summary>
        private void OnBaseNewData(LogDataList paramsList)
        {
            if (IsDisposed || closing)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new DataLogger.NewDataDelegate(OnBaseNewData), paramsList);
                return;
            }
            // Marks that controls are being changed from code while this pass runs; the finally
            // block undoes it even if a reading throws.
            onNewDataRunning++;
            try
            {
                foreach (LogData logData in paramsList)
                {
                    // For example, with ViewDataFrom set to 10:00 local time, a reading stamped
                    // 09:59 is skipped and neither creates nor updates its row.
                    if (logData.timeStamp.ToLocalTime() < ViewDataFrom)
                        continue;
                    // Order of preference: the reading's text, then its number when marked valid,
                    // otherwise an empty cell.
                    string text = logData.text ?? (logData.dataValid ? logData.data.ToString() : "");
                    ListViewItem item;
                    if (!detailsItems.TryGetValue(logData.param, out item))
                    {
                        item = new ListViewItem(new string[] { logData.param, text });
                        detailsItems[logData.param] = item;
                        detailsListRows.Add(item);
                        // A new row always joins the full list, but it enters the view only if it
                        // matches the current search.
                        if (MatchesSearch(item))
                            detailsListView.Items.Add(item);
                    }
                    else
                        item.SubItems[1].Text = text;

                    if (string.Equals(logData.param, "Faults", StringComparison.OrdinalIgnoreCase))
                    {
                        // May be null here; ParseFaultCodes and the no-fault test below both
                        // accept null.
                        faultString = logData.text;
                        faultsText.Text = ParseFaultCodes(faultString);
                        // Only these exact, case-sensitive strings count as no fault; any other
                        // text, such as "none", turns the LED red.
                        bool noFaults = faultString == null || faultString == "" || faultString == "0"
                            || faultString == "None" || faultString == "No Faults";
                        faultsLed.State = noFaults ? Led.LedState.Green : Led.LedState.Red;
                    }
                    if (string.Equals(logData.param, "Warnings", StringComparison.OrdinalIgnoreCase))
                        warningString = logData.text ?? "";
                }
            }
            finally
            {
                onNewDataRunning--;
            }
        }

        /// <summary>
        /// Compares against item.Text, which is the parameter name column, not the value; ignoring
        /// case, so "temp" matches "Head Temp", and an empty search matches every row.
        /// </summary>
        private bool MatchesSearch(ListViewItem item)
        {
            string search = detailsSearchTextBox.Text;
            return search == "" || item.Text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void detailsSearchTextBox_TextChanged(object sender, EventArgs e)
        {
            // The view is rebuilt from the full list, so rows hidden by an earlier search come
            // back; Begin/EndUpdate keeps it from repainting once per row.
            detailsListView.BeginUpdate();
            detailsListView.Items.Clear();
            foreach (ListViewItem item in detailsListRows)
                if (MatchesSearch(item))
                    detailsListView.Items.Add(item);
            detailsListView.EndUpdate();
        }

        /// <summary>
        /// Puts the shared displays back to their disconnected state.
        /// </summary>
        protected void ClearForm()
        {
            // Also called from the constructor, before any connection, to set the starting state.
            connectionLed.State = Led.LedState.Off;
            faultsLed.State = Led.LedState.Off;
            keySwitchLed.State = Led.LedState.Off;
            shutterLed.State = Led.LedState.Off;
            faultsText.Text = "";
            keySwitchText.Text = "";
            shutterText.Text = "";
            externalPowerText.Text = "";
            faultString = "";
            warningString = "";
            // All three row stores are cleared together; otherwise later readings would update
            // rows the view no longer shows, or add duplicates.
            detailsItems.Clear();
            detailsListRows.Clear();
            detailsListView.Items.Clear();
            heartbeatEnabled = false;
            heartBeatPictureBox.Visible = false;
        }

        /// <summary>
        /// Fault hook: turns the laser's fault string into display text. Products look up names.
        /// </summary>
        protected virtual string ParseFaultCodes(string faultString)
        {
            // The base version shows the raw string unchanged, with null shown as empty.
            return faultString ?? "";
        }

        protected virtual void UpdateKeySwitch()
        {
        }

        protected virtual void UpdateShutterDisplay()
        {
        }

        /// <summary>
        /// An override that does not call this base version stops the heartbeat counter and its
        /// display.
        /// </summary>
        protected virtual void oneSecondTimer_Tick(object sender, EventArgs e)
        {
            if (closing)
                return;
            // The counter advances only while both conditions hold, so the marker's colour stays
            // fixed when the heartbeat is off or the laser is disconnected.
            if (heartbeatEnabled && Connected)
                hb++;
            UpdateHeartBeatDisplay();
        }

        #endregion

        #region Shared jobs: heartbeat

        public virtual void EnableHeartbeat()
        {
            heartbeatEnabled = true;
            UpdateHeartBeatDisplay();
        }

        protected void DisableHeartbeat()
        {
            heartbeatEnabled = false;
            UpdateHeartBeatDisplay();
        }

        /// <summary>
        /// Heartbeat hook: shows a beating marker while the heartbeat runs and the user may see it.
        /// </summary>
        protected virtual void UpdateHeartBeatDisplay()
        {
            // All three conditions must hold; for example, with the marker's level set above the
            // logger's current level, an enabled heartbeat on a live connection still stays
            // hidden.
            heartBeatPictureBox.Visible = heartbeatEnabled && Connected
                && dataLogger.accessLevel >= heartbeatPictureBoxAccessLevel;
            // Even counts give red and odd ones dark red, so the marker alternates once a second
            // while hb advances.
            heartBeatPictureBox.BackColor = (hb & 1) == 0 ? Color.Red : Color.DarkRed;
        }

        #endregion

        #region Shared jobs: windows

        /// <summary>
        /// A terminal on the laser's port; null, after saying so, when not connected.
        /// </summary>
        public TerminalForm CreateTerminalForm()
        {
            // Opening a terminal needs a live port; the caller gets null and must check it.
            if (!Connected)
            {
                MessageBox.Show(this, "Connect to a laser first.", "Terminal");
                return null;
            }
            // The terminal gets the same port object the logger uses, not a second connection.
            TerminalForm form = new TerminalForm(this, dataLogger.iSerial);
            form.Text = "Terminal " + dataLogger.serialNumber;
            AddForm(form);
            return form;
        }

        protected TimeGraphForm CreateTimeGraphForm()
        {
            // Shows the graph at once through AddForm, with the default cascade placement.
            return CreateTimeGraphForm(true);
        }

        /// <summary>
        /// With show false the caller sets the graph up and shows it through AddForm.
        /// </summary>
        protected TimeGraphForm CreateTimeGraphForm(bool show)
        {
            TimeGraphForm form = new TimeGraphForm(this);
            form.Text = "Graph " + dataLogger.serialNumber;
            if (show)
                AddForm(form);
            return form;
        }

        /// <summary>
        /// The base version returns null, so the New GUI button does nothing unless a product
        /// overrides this.
        /// </summary>
        protected virtual BaseGuiForm CreateNewGuiWindow()
        {
            return null;
        }

        private void newGuiButton_Click(object sender, EventArgs e)
        {
            BaseGuiForm form = CreateNewGuiWindow();
            if (form != null)
                AddForm(form, FormLocation.Cascade);
        }

        private void tileFormsButton_Click(object sender, EventArgs e)
        {
            // Under an MDI host, the host tiles all of its children, not only those this window
            // opened.
            if (MdiParent != null)
                MdiParent.LayoutMdi(MdiLayout.TileVertical);
            else
            {
                // Side by side across the screen, as the host's TileVertical does.
                Rectangle area = Screen.FromControl(this).WorkingArea;
                // For example, a working area 1920 px wide and three open children gives 640 px
                // each, at left edges 0, 640 and 1280; Math.Max avoids dividing by zero when none
                // are open.
                int width = area.Width / Math.Max(1, childForms.Count);
                for (int i = 0; i < childForms.Count; i++)
                    childForms[i].Bounds = new Rectangle(area.Left + i * width, area.Top, width, area.Height);
            }
        }

        /// <summary>
        /// Saves the logged data, a row a reading (time, parameter, value) as the export as text does, in a new
        /// Excel workbook and shows it.
        /// </summary>
        private void excelExportButton_Click(object sender, EventArgs e)
        {
            // Without a database, nothing is exported and no message is shown.
            if (dataLogger.sqlCe == null)
                return;
            List<object[]> rows = new List<object[]>();
            foreach (string param in dataLogger.sqlCe.GetParams(dataLogger.productID))
            {
                // In each result row, column 0 is read as the reading's time, column 1 as a number
                // and column 2 as text, which is used when column 1 is null.
                SqlCeResultSet rs = dataLogger.sqlCe.ReadData(dataLogger.systemID, dataLogger.sqlCe.GetParamID(dataLogger.productID, param), "", null);
                if (rs == null)
                    continue;
                while (rs.Read())
                    if (rs.GetDateTime(0).ToLocalTime() >= ViewDataFrom)
                        rows.Add(new object[] { rs.GetDateTime(0).ToLocalTime(), param, rs.IsDBNull(1) ? (object)rs.GetString(2) : (decimal)rs.GetFloat(1) });
                rs.Close();
            }
            // Sorting by time merges all parameters into one timeline; the header is inserted
            // after sorting, so it stays in the first row.
            rows.Sort((a, b) => ((DateTime)a[0]).CompareTo((DateTime)b[0]));
            rows.Insert(0, new object[] { "Time", "Parameter", "Value" });
            Excel.Application excel = new Excel.Application();
            Excel.Worksheet sheet = (Excel.Worksheet)excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet).Worksheets[1];
            sheet.Name = "Logged Data";
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < 3; c++)
                    ((Excel.Range)sheet.Cells[r + 1, c + 1]).Value2 = rows[r][c];
            sheet.Columns.AutoFit();
            // The workbook is left open for the user, and nothing is saved to disk here.
            excel.Visible = true;
        }

        protected void AddForm(Form form)
        {
            // Cascade falls to AddForm's default case, offsetting the window from this form's
            // corner.
            AddForm(form, FormLocation.Cascade);
        }

        /// <summary>
        /// Shows a child window of this gui next to it and keeps track of it.
        /// </summary>
        public void AddForm(Form form, FormLocation location)
        {
            // The check keeps a window shown a second time from being listed twice or gaining a
            // second FormClosed handler.
            if (!childForms.Contains(form))
            {
                childForms.Add(form);
                form.FormClosed += (s, e) => childForms.Remove(form);
            }
            // Under an MDI host, the window becomes the host's child and the placement choices
            // below are not used.
            if (MdiParent != null)
                form.MdiParent = MdiParent;
            else
            {
                form.StartPosition = FormStartPosition.Manual;
                Rectangle r = Bounds;
                switch (location)
                {
                    case FormLocation.Left:
                        // Clamped at 0, so a window wider than the space left of this form starts
                        // at the screen's left edge instead of off-screen.
                        form.Location = new Point(Math.Max(0, r.Left - form.Width), r.Top);
                        break;
                    case FormLocation.Right:
                    case FormLocation.RightJustified:
                    case FormLocation.ForwardOf:
                        // All three values put the new window against this form's right edge,
                        // aligned at the top.
                        form.Location = new Point(r.Right, r.Top);
                        break;
                    case FormLocation.CENTERED:
                    case FormLocation.CenterPage:
                    case FormLocation.OverParent:
                    case FormLocation.Pop:
                        // For example, a parent at (100,100) sized 800x600 centres a 400x300 child
                        // at (300,250).
                        form.Location = new Point(Math.Max(0, r.Left + (r.Width - form.Width) / 2), Math.Max(0, r.Top + (r.Height - form.Height) / 2));
                        break;
                    case FormLocation.Custom:
                    case FormLocation.DONT_CARE:
                        break;
                    default:
                        // The count already includes this window, so the first child sits 24 px
                        // down and right, and the third 72 px.
                        int offset = 24 * childForms.Count;
                        form.Location = new Point(r.Left + offset, r.Top + offset);
                        break;
                }
            }
            // Show is skipped for a visible window, so adding an open window only moves it and
            // brings it to the front.
            if (!form.Visible)
                form.Show();
            form.BringToFront();
        }

        protected Form FindForm(Type type)
        {
            // Matches the exact type only, so a subclass of the requested type is not found;
            // disposed windows are skipped.
            foreach (Form form in childForms)
                if (form.GetType() == type && !form.IsDisposed)
                    return form;
            return null;
        }

        protected void ShowSettingsForm(SettingsForm form)
        {
            // Modal, so this call returns only after the settings window closes.
            form.ShowDialog(this);
        }

        protected virtual void settingsButton_Click(object sender, EventArgs e)
        {
            ShowSettingsForm(new SettingsForm(this));
        }

        protected virtual void commandPromptButton_Click(object sender, EventArgs e)
        {
            CreateTerminalForm();
        }

        protected virtual bool OkToUpgradeFirmware()
        {
            return true;
        }

        protected virtual ToradexUpgradeForm CreateToradexUpgradeForm()
        {
            return new ToradexUpgradeForm(this);
        }

        /// <summary>
        /// Opens the firmware upgrade window when connected and the product allows it.
        /// </summary>
        protected virtual void softwareUpgradeButton_Click(object sender, EventArgs e)
        {
            // Not connected, or the product refuses: the click does nothing, with no message.
            if (!Connected || !OkToUpgradeFirmware())
                return;
            AddForm(CreateToradexUpgradeForm(), FormLocation.Pop);
        }

        protected virtual void shutterButton_Click(object sender, EventArgs e)
        {
        }

        protected virtual void emailAuthorButton_Click(object sender, EventArgs e)
        {
        }

        protected virtual string WrikeFormText()
        {
            return Text;
        }

        /// <summary>
        /// A product returns false to keep the connection when the user presses Disconnect.
        /// </summary>
        protected virtual bool CanShowConnectionForm()
        {
            return true;
        }

        /// <summary>
        /// Closing the first window ends the connection; a further window leaves it to its parent.
        /// </summary>
        protected virtual void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
                return;
            // Set before unsubscribing, so callbacks already posted to the UI thread return early.
            closing = true;
            oneSecondTimer.Stop();
            // The shared logger outlives this window, so without this it would keep calling
            // handlers of a closed form.
            dataLogger.connectionEvent -= OnBaseConnectionEvent;
            dataLogger.newDataEvent -= OnBaseNewData;
            // A further window leaves the shared connection to its parent.
            if (parentGuiForm == null && Connected)
                Disconnect();
        }

        #endregion

        #region Helpers used by the products

        protected void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        protected void ContextMenuHover(Control control, string text, string a, string b, string c, bool d)
        {
            // When disabled, any tip the control already has stays as it is.
            if (!contextMenuEnable)
                return;
            string tip = text;
            // The non-empty extra lines each go on a line of their own under text; for example,
            // text "Power" with a = "Watts" gives a two-line tip.
            foreach (string s in new string[] { a, b, c })
                if (!string.IsNullOrEmpty(s))
                    tip += Environment.NewLine + s;
            toolTip.SetToolTip(control, tip);
        }

        protected bool GetParam(string param, out string value)
        {
            value = "";
            // Callers get false and an empty value when disconnected, without a message.
            if (!Connected)
                return false;
            return dataLogger.iSerial.GetParam(param, out value);
        }

        protected bool HeadFirmareAtLeast(int major, int minor, int build)
        {
            // Compares major, then minor, then build; for example, head firmware 2.5.1 against
            // (2,4,99) is true, because minor 5 beats 4 before the build is looked at.
            if (headMajor != major)
                return headMajor > major;
            if (headMinor != minor)
                return headMinor > minor;
            return headBuild >= build;
        }

        /// <summary>
        /// Returns false and rewrites text when the laser refused a command for the access level.
        /// </summary>
        protected bool CheckAccessLevel(string response, ref string text)
        {
            // A null response counts as allowed.
            if (response == null)
                return true;
            string r = response.ToLowerInvariant();
            // Case-insensitive keyword match: for example, "ERROR: Access Denied" fails and text
            // is rewritten to quote it.
            if (r.Contains("access") || r.Contains("denied") || r.Contains("not permitted"))
            {
                text = "The current access level does not allow this: " + response;
                return false;
            }
            return true;
        }

        protected void SetParam(string param, string description, NumericUpDown upDown, string format)
        {
            SetParam(param, description, description, upDown, format, 1);
        }

        protected bool SetParam(string param, string toWord, NumericUpDown upDown)
        {
            return SetParam(param, toWord, toWord, upDown, null, 1);
        }

        protected void SetParam(string param, string toWord, string fromWord, NumericUpDown upDown)
        {
            SetParam(param, toWord, fromWord, upDown, null, 1);
        }

        /// <summary>
        /// Sends the up-down's value (divided by scale) to param, then shows the value read back.
        /// toWord and fromWord name the setting in the error message.
        /// </summary>
        protected bool SetParam(string param, string toWord, string fromWord, NumericUpDown upDown, string errorMessage, float scale = 1)
        {
            if (!Connected)
                return false;
            // The box shows scale times the device value: with scale 10, a box value of 250 sends
            // 25, and a read-back of 24.9 shows 249, clamped to the box's range.
            float value = (float)upDown.Value / scale;
            bool ok = dataLogger.SetParam(param, value);
            float readBack;
            if (dataLogger.iSerial.GetParam(param, out readBack))
            {
                // Marks the following Value change as coming from code, not from the user.
                onNewDataRunning++;
                decimal shown = (decimal)(readBack * scale);
                upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, shown));
                onNewDataRunning--;
            }
            // An error message is shown only when one was passed; the read-back above has already
            // run even if the set failed.
            if (!ok && errorMessage != null)
                MessageBox.Show(this, errorMessage, toWord, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return ok;
        }

        protected void SetParam(string param, string toWord, string fromWord, CheckBox checkBox)
        {
            // Sends 1 when checked and 0 when not; nothing is sent when disconnected.
            if (Connected)
                dataLogger.SetParam(param, checkBox.Checked ? 1 : 0);
        }

        protected void SetParam(string param, string toWord, string fromWord, ComboBox comboBox)
        {
            SetParam(param, toWord, fromWord, comboBox, 0);
        }

        /// <summary>
        /// Sends the selected index plus offset.
        /// </summary>
        protected void SetParam(string param, string toWord, string fromWord, ComboBox comboBox, int offset)
        {
            // Nothing is sent when no item is selected (index -1); for example, index 2 with
            // offset 1 sends 3.
            if (Connected && comboBox.SelectedIndex >= 0)
                dataLogger.SetParam(param, comboBox.SelectedIndex + offset);
        }

        #endregion
    }
}
