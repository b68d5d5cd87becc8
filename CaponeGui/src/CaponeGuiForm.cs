/*
 * Runs the window for one laser type on top of BaseGuiForm. Connection, new-data, access-level and
 * power-meter events from the data logger can arrive on other threads; each handler returns if the
 * form is disposed and otherwise moves the work onto the UI thread with Invoke before it updates
 * the key switch, laser state, power setting, faults and the ten motor controls. A background
 * thread reads state names into a dictionary that the UI thread also uses, and every access is
 * made under a lock on that dictionary. Three flags coordinate that thread with
 * StartReadingStateNames, ClearForm and the one-second timer, which delays Close until the thread
 * has stopped. Layout baselines taken in Load and Shown drive Resize, and ClearForm returns
 * everything to the disconnected state.
 */
using BaseGui;
using CommsLibrary;
using DraveLia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;


namespace CaponeGui
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients get no automatically generated class interface for
    /// this form.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CaponeGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Characters trimmed from both ends of fault names: digits, space, '-', '#' and line
        /// breaks.
        /// </summary>
        private char[] intChars = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ', '-', '#', '\r', '\n' };
        /// <summary>
        /// When true, the next timer tick that finds the port at its default mutex timeout reads
        /// Laser Status once, passes it to SetStateText and clears the flag.
        /// </summary>
        private bool needToStartStopInformationRead;
        /// <summary>
        /// While true, OnNewData accepts every entry in a batch, including old and assumed values.
        /// It is set by ClearForm and on connect, and it is cleared at the end of each batch.
        /// </summary>
        private bool refreshAllData = true;
        /// <summary>
        /// Holds the outcome of the most recent ReadStateNames pass: true only if every name up to
        /// State Count was read.
        /// </summary>
        private bool stateNamesReadOk;
        /// <summary>
        /// Caches fault names by fault code for ParseFaultCodes, so a non-latched fault's name is
        /// requested only once per form instance.
        /// </summary>
        private Dictionary<int, string> headStatesDictionary = new Dictionary<int, string>();
        /// <summary>
        /// Records for each fault code whether its name carried the " (Latched)" suffix. Latched
        /// codes have their names read again on every parse.
        /// </summary>
        private Dictionary<int, bool> headStatesStickyDictionary = new Dictionary<int, bool>();
        /// <summary>
        /// Maps a state code to its name. ReadStateNames fills it on a background thread and
        /// SetStateText and OnNewData read it on the UI thread, so every access takes a lock on
        /// this dictionary.
        /// </summary>
        private Dictionary<int, string> stateNamesDictionary = new Dictionary<int, string>();
        /// <summary>
        /// Reverse map from state name to code. CanShowConnectionForm looks up "Head Status ok" in
        /// it and closing looks up "EMISSION PERMITTED", so both checks depend on state names
        /// having been read.
        /// </summary>
        protected Dictionary<string, int> stateCodes = new Dictionary<string, int>();
        /// <summary>
        /// readingStateNames is true while the reader thread runs. Clearing
        /// shouldBeReadingStateNames asks that thread to stop at its next loop check.
        /// stateNamesRead is set when a read starts and is cleared only on failure, so a failed
        /// read is started again later.
        /// </summary>
        private bool readingStateNames = false, shouldBeReadingStateNames = false, stateNamesRead = false;
        /// <summary>
        /// Set on every connection event and cleared by the timer once it has called
        /// UpdatePowerSettingLimits.
        /// </summary>
        private bool needToReadPowerLimits;
        /// <summary>
        /// True while the mouse button is held on the power control. It blocks both incoming values
        /// and writes to the laser.
        /// </summary>
        private bool ignorePowerSetPercentNumericUpDownValueChanged;
        /// <summary>
        /// The motor controls in the order they are added in the constructor. Clearing, resizing,
        /// access changes, data, connection events and closing all walk this list.
        /// </summary>
        private List<MotorControl> motorControlList = new List<MotorControl>();

        /// <summary>
        /// -1 means not yet captured. Resize does nothing until Shown records these values.
        /// </summary>
        private int tabControlWidth = -1, keySwitchGroupBoxWidth = -1, shutterGroupBoxLeft = -1, shutterGroupBoxWidth = -1, motorTabWidth = -1;
        /// <summary>
        /// Left positions of the about-tab items, captured in Shown and offset by half the width
        /// change in Resize.
        /// </summary>
        private int aboutTabTitleLabelLeft = -1, versionLabelLeft = -1, copyrightLabelLeft = -1, webPageButtonLeft = -1, laserWebPageButtonLeft = -1;
        /// <summary>
        /// Recorded in Load only while statusGroupBoxTop is still -1, so they hold the sizes from
        /// the first load.
        /// </summary>
        private int faultsGroupBoxHeight = -1, statusGroupBoxTop = -1, formHeight = -1, minimumHeight = -1;
        /// <summary>
        /// currentPowerPercent is the last reported Power Setting, truncated to an int.
        /// configurationVersionNumber stays -1 until the laser reports one, and the timer waits for
        /// it before it reads power limits.
        /// </summary>
        private int currentPowerPercent, configurationVersionNumber = -1;
        /// <summary>
        /// The three handlers are kept in fields so closing can detach them and set them to null. A
        /// null field also tells the cross-thread handlers not to Invoke.
        /// </summary>
        private BaseGui.DataLogger.ConnectionDelegate connectionDelegate;
        private BaseGui.DataLogger.NewDataDelegate newDataDelegate;
        private BaseGui.DataLogger.AccessLevelChangeDelegate accessLevelChangeDelegate;

        /// <summary>
        /// Creates a new gui window inside an mdi frame.
        /// </summary>
        public CaponeGuiForm(Form mdiParent) : this((BaseGuiForm)null)
        {
            // MdiParent is assigned only after the chained constructor has finished building and
            // clearing the form.
            MdiParent = mdiParent;
        }

        /// <summary>
        /// Creates a new gui window in a separate frame, not inside an mdi frame.
        /// </summary>
        public CaponeGuiForm() : this((BaseGuiForm)null)
        {
        }


        #region Construct/Destroy

        /// <summary>
        /// Holds designer components. Dispose releases it only when disposing is true.
        /// </summary>
        private IContainer components;
        private GroupBox connectionGroupBox;
        private GroupBox shutterGroupBox;
        protected TabControl tabControl;
        private TabPage statusTab;
        private TabPage detailsTab;
        private TabPage terminalTab;
        private GroupBox keySwitchGroupBox;
        private TabPage optionsTab;
        private TabPage aboutTab;
        private Button psuInfoButton;
        protected Label aboutTabTitleLabel;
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
        private Button laserWebPageButton;
        private Label productCodeLabel;
        private Label serialNumberLabel;
        private Button faultsReadButton;
        private Button eventViewerButton;
        private Label laserStateText;
        private Led laserStateLed;
        private Button lookupTablesButton;
        private Button snapshotButton;
        private Button timeZoneButton;
        private Label detailsSearchLabel;
        protected GroupBox statusGroupBox;
        protected GroupBox faultsGroupBox;
        private TabPage motorTab;
        /// <summary>
        /// The ten motor controls are placed 105 pixels apart on the scrolling Motors tab, with
        /// motor0 at the top.
        /// </summary>
        private MotorControl motor9;
        private MotorControl motor8;
        private MotorControl motor7;
        private MotorControl motor6;
        private MotorControl motor5;
        private MotorControl motor4;
        private MotorControl motor3;
        private MotorControl motor2;
        private MotorControl motor1;
        private MotorControl motor0;
        /// <summary>
        /// User edits to this control are written to the laser as "Power Setting"; changes made
        /// from incoming data are not.
        /// </summary>
        private MyNumericUpDown powerSetPercentNumericUpDown;
        private Label powerSettingLabel;

        /// <summary>
        /// Chains to the BaseGuiForm constructor. Both public constructors pass a null parent
        /// through here.
        /// </summary>
        public CaponeGuiForm(BaseGuiForm parentGuiForm) : base(parentGuiForm)
        {
            // Shutter state texts and the release-notes prefix are base-form fields, set here for
            // this laser type before the controls are created.
            shutterOpenText = "Open";
            shutterClosedText = "Closed";
            shutterDisabledText = "Disabled";
            jenkinsReleaseNotesPrefix = "Capone";
            InitializeComponent();
            // The base form's datasheet button is hidden for this laser.
            laserDatasheetButton.Visible = false;
            // Motors 0 to 8 are started with a display label, a one-based motor number and this
            // form. Only the first two get a label.
            motor0.Start("Laser 1", 1, this);
            motor1.Start("Laser 2", 2, this);
            motor2.Start("", 3, this);
            motor3.Start("", 4, this);
            motor4.Start("", 5, this);
            motor5.Start("", 6, this);
            motor6.Start("", 7, this);
            motor7.Start("", 8, this);
            motor8.Start("", 9, this);
            // motor9 is disabled and is never started, but it stays in the list so clearing and
            // resizing still reach it.
            motor9.Enabled = false;
            // The list is filled in display order, motor0 to motor9.
            motorControlList.Add(motor0);
            motorControlList.Add(motor1);
            motorControlList.Add(motor2);
            motorControlList.Add(motor3);
            motorControlList.Add(motor4);
            motorControlList.Add(motor5);
            motorControlList.Add(motor6);
            motorControlList.Add(motor7);
            motorControlList.Add(motor8);
            motorControlList.Add(motor9);

            // ClearForm runs after the list is filled, so every motor control is cleared.
            ClearForm();
            // The terminal waits up to 10000 for a reply before it gives up.
            terminalTextBox.readTimeout = 10000;
            // The data logger handlers are attached only after ClearForm, so no event can reach a
            // half-reset form.
            connectionDelegate = DataLoggerConnectionDelegateMethod;
            dataLogger.connectionEvent += connectionDelegate;
            newDataDelegate = OnNewData;
            dataLogger.newDataEvent += newDataDelegate;
            accessLevelChangeDelegate = DataLoggerAccessLevelChangeDelegateMethod;
            // This subscribes to the static event on the DataLogger class rather than to this
            // form's logger instance.
            DataLogger.accessLevelChangeEvent += accessLevelChangeDelegate;
            // The power meter handler is not kept in a field, and closing does not detach it.
            dataLogger.powerMeterConnectionEvent += PowerMeterConnectionDelegateMethod;
        }

        /// <summary>
        /// The new window gets this form as its parent, so it has a non-null parentGuiForm and
        /// skips the laser-off prompt when it closes.
        /// </summary>
        protected override BaseGuiForm CreateNewGuiWindow()
        {
            return new CaponeGuiForm((BaseGuiForm)this);
        }

        /// <summary>
        /// Disposes the designer container only for an explicit dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Records the first-load sizes, then makes the static access-level call only at run time.
        /// </summary>
        private void CaponeGuiForm_Load(object sender, EventArgs e)
        {
            // Original sizes are recorded only on the first load, so a later load does not replace
            // the baseline.
            if (statusGroupBoxTop == -1)
            {
                faultsGroupBoxHeight = faultsGroupBox.Height;
                statusGroupBoxTop = statusGroupBox.Top;
                formHeight = Height;
                minimumHeight = MinimumSize.Height;
            }
            if (DesignMode) return;
            // This is skipped in the designer by the return above.
            DataLogger.SetAccessLevelChangeEvent();
        }

        /// <summary>
        /// Captures the layout baselines once the form is first shown, then applies the layout
        /// once. Resize does not read its arguments, so nulls are passed.
        /// </summary>
        private void CaponeGuiForm_Shown(object sender, EventArgs e)
        {
            tabControlWidth = tabControl.Width;
            keySwitchGroupBoxWidth = keySwitchGroupBox.Width;
            shutterGroupBoxLeft = shutterGroupBox.Left;
            shutterGroupBoxWidth = shutterGroupBox.Width;
            aboutTabTitleLabelLeft = aboutTabTitleLabel.Left;
            versionLabelLeft = versionLabel.Left;
            copyrightLabelLeft = copyrightLabel.Left;
            webPageButtonLeft = webPageButton.Left;
            laserWebPageButtonLeft = laserWebPageButton.Left;
            // Until this call the baselines are -1 and Resize returns at once.
            CaponeGuiForm_Resize(null, null);
        }

        private void CaponeGuiForm_Resize(object sender, EventArgs e)
        {
            // Widths are captured in Shown. Until then the sentinel -1 means there is no baseline,
            // and layout is skipped.
            if (tabControlWidth == -1)
                return;
            // Extra width is shared out. The key switch box gets one third and the shutter box
            // shifts by that third and takes the rest. For a change of 31, the key switch box
            // grows by 10, the shutter box moves 10 and grows by 21. The about-tab items shift by
            // half, 15.
            int widthChange = widthChangeWhenOpening + tabControl.Width - tabControlWidth;
            int halfWidthChange = widthChange / 2;
            int oneThirdWidthChange = widthChange / 3;
            keySwitchGroupBox.Width = keySwitchGroupBoxWidth + oneThirdWidthChange;
            shutterGroupBox.Left = shutterGroupBoxLeft + oneThirdWidthChange;
            shutterGroupBox.Width = shutterGroupBoxWidth + widthChange - oneThirdWidthChange;
            aboutTabTitleLabel.Left = aboutTabTitleLabelLeft + halfWidthChange;
            versionLabel.Left = versionLabelLeft + halfWidthChange;
            copyrightLabel.Left = copyrightLabelLeft + halfWidthChange;
            webPageButton.Left = webPageButtonLeft + halfWidthChange;
            laserWebPageButton.Left = laserWebPageButtonLeft + halfWidthChange;
            // The manual and email buttons are lined up under the two web buttons, so they move
            // without baselines of their own.
            laserManualButton.Left = webPageButton.Left;
            emailAuthorButton.Left = laserWebPageButton.Left;
            // The Motors tab's client size is used instead of the form's, so the controls fit
            // inside its scroll area.
            var size = motorTab.ClientSize;
            // Every motor control is given the tab width minus a margin equal to motor0's left
            // offset on each side.
            int newWidth = size.Width - 2 * motor0.Left;
            // For a tab client width of 368 and motor0.Left of 3, each control becomes 362 wide.
            // The inner move group keeps a margin equal to its own left offset on each side.
            int newMoveGroupWidth = motor0.Width - 2 * motor0.gruMove.Left;
            foreach (MotorControl mc in motorControlList)
            {
                mc.Width = newWidth;
                mc.gruMove.Width = newMoveGroupWidth;
            }
        }


        /// <summary>
        /// Resets the form to its not-connected state. Resetting configurationVersionNumber to -1
        /// holds off the power-limit read until a new version arrives.
        /// </summary>
        protected void ClearForm()
        {
            // Resetting the version to -1 makes the timer wait for a fresh report before it reads
            // power limits again.
            configurationVersionNumber = -1;
            // The first batch after a clear is then accepted in full by OnNewData.
            refreshAllData = true;
            // This class declares its own ClearForm without override, so a call made through a
            // BaseGuiForm reference runs only the base reset.
            base.ClearForm();
            // Every motor control, including the unstarted motor9, is cleared.
            foreach (MotorControl mc in motorControlList)
            {
                mc.Clear();
            }
            faultsReadButton.Enabled = false;
            laserStateText.Text = "";
            laserStateLed.State = Led.LedState.Off;
            timeZoneButton.Enabled = false;
            // Asks a running reader thread to stop and lets StartReadingStateNames launch a fresh
            // read. readingStateNames is left alone, so no new reader starts until a running one
            // has finished.
            shouldBeReadingStateNames = false;
            stateNamesRead = false;
            powerSetPercentNumericUpDown.Enabled = false;
            // The mouse-hold flag is cleared so a reset during a drag does not leave incoming
            // power values blocked.
            ignorePowerSetPercentNumericUpDownValueChanged = false;
        }

        /// <summary>
        /// Rebuilds access-dependent parts of the form after an access-level change: the Motors
        /// tab, each motor control and the option buttons.
        /// </summary>
        private void DataLoggerAccessLevelChangeDelegateMethod()
        {
            // Events that arrive after the form is disposed are dropped.
            if (IsDisposed)
                return;

            // A null connectionDelegate means closing has already detached the handlers, so the
            // event is not marshalled onto a closing form.
            if (InvokeRequired)
            {
                //Before invoking make sure that the connection event is still bound
                if (connectionDelegate != null)
                {
                    DataLogger.AccessLevelChangeDelegate method = new DataLogger.AccessLevelChangeDelegate(DataLoggerAccessLevelChangeDelegateMethod);
                    // Invoke waits until the UI thread has run the handler.
                    Invoke(method);
                }
                return;
            }

            // The Motors tab is shown only at Customer access or above. It goes back in at index
            // 1, right after Status.
            if (dataLogger.accessLevel < DataLogger.AccessLevels.Customer)
            {
                tabControl.TabPages.Remove(motorTab);
            }
            else if (!tabControl.TabPages.Contains(motorTab))
            {
                tabControl.TabPages.Insert(1, motorTab);
            }

            // Motor controls update for the new access level after the tab change.
            foreach (MotorControl mc in motorControlList)
            {
                mc.OnAccessLevelChange();
            }
            // Option button visibility is recomputed for the new access level.
            hideSettingsControls();
        }


        /// <summary>
        /// This form raises no objection before a firmware upgrade.
        /// </summary>
        protected override bool OkToUpgradeFirmware()
        {
            return true; // no special stuff here
        }

        /// <summary>
        /// These internal wrappers expose the form's SetParam overloads to other types in the
        /// assembly.
        /// </summary>
        internal bool SetPowerSetPercentParam(string param, string toWord, NumericUpDown numericUpDown)
        {
            return SetParam(param, toWord, numericUpDown);
        }

        internal bool SetPowerAdjustmentParam(string param, string toWord, NumericUpDown numericUpDown, string generalErrorMessage)
        {
            // The unit word is used both to send and to read back the value, and the final
            // argument is 1.
            return SetParam(param, toWord, toWord, numericUpDown, generalErrorMessage, 1);
        }

        /// <summary>
        /// The power control's ValueChanged handler binds to this five-argument overload, which
        /// adds the final argument 1.
        /// </summary>
        internal bool SetParam(string param, string toWord, string fromWord, NumericUpDown numericUpDown, string generalErrorMessage)
        {
            return base.SetParam(param, toWord, fromWord, numericUpDown, generalErrorMessage, 1);
        }

        /// <summary>
        /// Gives other types in the assembly a way to open or reuse the time graph form.
        /// </summary>
        internal TimeGraphForm GetTimeGraphForm()
        {
            return CreateTimeGraphForm();
        }

        /// <summary>
        /// Sets the visibility and enabled state of the option buttons from the connection state,
        /// the connection mode and the access level.
        /// </summary>
        private void hideSettingsControls()
        {
            // Visibility and enabled state depend on the port being connected, the connection mode
            // not being StandardPolling, and the access level. The event viewer and lookup tables
            // need Manufacturing level.
            bool connectionMode = (dataLogger.iSerial.connected);
            bool notStandardPolling = (dataLogger.connectionMode != DataLogger.ConnectionModes.StandardPolling);
            bool customerAccessLevel = (dataLogger.accessLevel >= DataLogger.AccessLevels.Customer);
            bool manufacturingAccessLevel = (dataLogger.accessLevel >= DataLogger.AccessLevels.Manufacturing);
            bool notBasicSerialPort = (dataLogger.connectionMode != DataLogger.ConnectionModes.BasicSerialPort);
            // Classic USB and classic Ethernet connections hide the laser web page button.
            bool classicConnection = (dataLogger.connectionMode == DataLogger.ConnectionModes.ClassicUsb || dataLogger.connectionMode == DataLogger.ConnectionModes.ClassicEthernet);

            // For example, a connected Manufacturing user on ClassicUsb sees software upgrade,
            // event viewer and lookup tables, but no laser web page button.
            softwareUpgradeButton.Visible = connectionMode && notStandardPolling && customerAccessLevel && notBasicSerialPort;
            laserWebPageButton.Visible = connectionMode && notStandardPolling && !classicConnection && notBasicSerialPort;
            eventViewerButton.Visible = connectionMode && notStandardPolling && manufacturingAccessLevel;
            lookupTablesButton.Visible = connectionMode && notStandardPolling && manufacturingAccessLevel;
            timeZoneButton.Enabled = connectionMode && notStandardPolling;
            snapshotButton.Enabled = connectionMode && notStandardPolling && notBasicSerialPort;
        }

        #endregion


        #region Business Logic

        /// <summary>
        /// Shows that the external power meter has gone. A reconnection leaves the text for other
        /// code to update.
        /// </summary>
        private void PowerMeterConnectionDelegateMethod(bool connected, bool unknownPowerMeter)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                DataLogger.PowerMeterConnectionDelegate method = new DataLogger.PowerMeterConnectionDelegate(PowerMeterConnectionDelegateMethod);
                Invoke(method, connected, unknownPowerMeter);
                return;
            }
            // Only a disconnect changes the display.
            if (!connected)
                externalPowerText.Text = "0 W (off)";
        }

        /// <summary>
        /// Decides whether the connection form may open. When a head status change is stored, the
        /// user is warned and the stored status is cleared first.
        /// </summary>
        protected override bool CanShowConnectionForm()
        {
            // check for an unsaved head status change
            int storedHeadStatusCode = 0, headStatusCode = 0;
            // Because of short-circuit evaluation, GetParam is not called in StandardPolling or
            // SerialPort mode.
            string responseString;
            // In StandardPolling and SerialPort modes no head status is read. Both codes stay 0
            // and the connection form is allowed.
            if ((dataLogger.connectionMode == DataLogger.ConnectionModes.StandardPolling ||
                 dataLogger.connectionMode == DataLogger.ConnectionModes.SerialPort ||
                 dataLogger.iSerial.GetParam("Laser Configuration Status", out storedHeadStatusCode)) &&
                (dataLogger.connectionMode == DataLogger.ConnectionModes.StandardPolling ||
                 dataLogger.connectionMode == DataLogger.ConnectionModes.SerialPort ||
                 dataLogger.iSerial.GetParam("NVM Head Status", out headStatusCode)))
            {
                // A stored status of zero or below means nothing is pending.
                if (storedHeadStatusCode <= 0)
                    return true;
                // Cancelling the warning keeps the connection form closed.
                if (MessageBox.Show(this, "The laser head needs to be programmed.  If you continue, the laser may not work correctly until the head is programmed.\nDo you wish to continue anyway?", "Capone GUI", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) != DialogResult.OK)
                    return false;
                // If the head status is already at or below the "Head Status ok" code, or command
                // "04" succeeds with an empty reply, command "03" is then sent. Only an empty
                // reply to "03" counts as success.
                if ((stateCodes.ContainsKey("Head Status ok") && headStatusCode <= stateCodes["Head Status ok"])
                    || (dataLogger.iSerial.Transaction("04", out responseString) && responseString == ""))
                {
                    if (dataLogger.iSerial.Transaction("03", out responseString) && responseString == "")
                        return true;
                    MessageBox.Show(this, "Unable to reset Head Status.  Please try again later.", "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                MessageBox.Show(this, "Unable to clear stored Head Status.  Please try again.  If this continues to happen, consider power-cycling.", "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached when either status read fails, or when "04" fails or gives a non-empty reply
            // while the head status is above "Head Status ok".
            return false;
        }

        /// <summary>
        /// Parses a version string into head and OS image numbers, such as the
        /// softwareVersionString passed in on connect.
        /// </summary>
        private void displayHeadVersion(string versionString)
        {
            char[] separators = new char[] { ',', ':' };
            char[] trimChars = new char[] { '-', ' ' };
            string[] parts = versionString.Split(separators);
            // lastPart is the highest index. The loop stops one element short of it so parts[i +
            // 1] always exists.
            int lastPart = parts.GetUpperBound(0);
            // All version fields are reset first, so a label missing from the string leaves its
            // fields empty or zero.
            headVersion = "";
            headMajor = 0;
            headMinor = 0;
            headBuild = 0;
            osImageMajor = 0;
            osImageMinor = 0;
            osImageBeta = 0;
            // After splitting on ',' and ':', each element is taken as a label and the next
            // element as its value. For "Head: 1.2.3a, OS Image: 4.5b6", Head becomes 1.2.3 and OS
            // Image becomes 4.5 beta 6. Value elements are also tried as labels but match no case.
            for (int i = 0; i < lastPart; i++)
            {
                parts[i] = parts[i].Trim(trimChars);
                string[] numbers = parts[i + 1].Trim(trimChars).Split('.');
                int lastNumber;
                // lastNumber is the index of the final number for a two- or three-part value and
                // -1 for any other count, which skips trailing trimming.
                if (numbers.GetUpperBound(0) == 2)
                    lastNumber = 2;
                else if (numbers.GetUpperBound(0) == 1)
                    lastNumber = 1;
                else
                    lastNumber = -1;
                if (lastNumber > 0)
                {
                    // Trailing non-digits are removed from the last number, so "3a" becomes "3".
                    while (numbers[lastNumber].Length > 0 && !char.IsDigit(numbers[lastNumber][numbers[lastNumber].Length - 1]))
                        numbers[lastNumber] = numbers[lastNumber].Substring(0, numbers[lastNumber].Length - 1);
                }
                switch (parts[i])
                {
                    case "Head":
                        if (numbers.GetUpperBound(0) == 2)
                        {
                            // For "1.2.3a" the trailing letter has already been trimmed, so
                            // headVersion is "1.2.3".
                            headVersion = numbers[0] + "." + numbers[1] + "." + numbers[2];
                            // headVersion keeps any suffix on the first two numbers. The suffix is
                            // removed only before parsing.
                            if (!char.IsDigit(numbers[0][numbers[0].Length - 1]))
                                numbers[0] = numbers[0].Substring(0, numbers[0].Length - 1);
                            if (!char.IsDigit(numbers[1][numbers[1].Length - 1]))
                                numbers[1] = numbers[1].Substring(0, numbers[1].Length - 1);
                            // TryParse sets the field to 0 when the text is not a number.
                            int.TryParse(numbers[0], out headMajor);
                            int.TryParse(numbers[1], out headMinor);
                            int.TryParse(numbers[2], out headBuild);
                        }
                        break;
                    case "OS Image":
                        // OS Image is split again on "b", so "4.5b6" gives major 4, minor 5, beta
                        // 6. "4.5" gives beta 0.
                        numbers = parts[i + 1].Trim(trimChars).Split(new string[] { ".", "b" }, StringSplitOptions.None);
                        if (numbers.GetUpperBound(0) == 2)
                        {
                            int.TryParse(numbers[0], out osImageMajor);
                            int.TryParse(numbers[1], out osImageMinor);
                            int.TryParse(numbers[2], out osImageBeta);
                        }
                        else if (numbers.GetUpperBound(0) == 1)
                        {
                            int.TryParse(numbers[0], out osImageMajor);
                            int.TryParse(numbers[1], out osImageMinor);
                            osImageBeta = 0;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads "PCBA Versions" and keeps the Head PCBA major and minor strings. If the read
        /// fails, the previous strings stay unchanged.
        /// </summary>
        private void displaySoftwareVersion()
        {
            string versionString;
            if (!dataLogger.iSerial.GetParam("PCBA Versions", out versionString))
                return;
            char[] separators = new char[] { ',', ':' };
            char[] trimChars = new char[] { '-', ' ' };
            string[] parts = versionString.Split(separators);
            int lastPart = parts.GetUpperBound(0);
            headPcbaMajor = "";
            headPcbaMinor = "";
            for (int i = 0; i < lastPart; i++)
            {
                parts[i] = parts[i].Trim(trimChars);
                string[] numbers = parts[i + 1].Trim(trimChars).Split('.');
                int lastNumber;
                if (numbers.GetUpperBound(0) == 2)
                    lastNumber = 2;
                else if (numbers.GetUpperBound(0) == 1)
                    lastNumber = 1;
                else
                    lastNumber = -1;
                if (lastNumber > 0)
                {
                    while (numbers[lastNumber].Length > 0 && !char.IsDigit(numbers[lastNumber][numbers[lastNumber].Length - 1]))
                        numbers[lastNumber] = numbers[lastNumber].Substring(0, numbers[lastNumber].Length - 1);
                }
                // For "Head PCBA: 2.1" major is "2" and minor "1". For "Head PCBA: 3" major is "3"
                // and minor stays empty.
                if (parts[i] == "Head PCBA")
                {
                    // Minor is set only when the value has exactly two parts.
                    if (numbers.GetLength(0) >= 1)
                        headPcbaMajor = numbers[0];
                    if (numbers.GetLength(0) == 2)
                        headPcbaMinor = numbers[1];
                }
            }
        }

        /// <summary>
        /// Applies a batch of logged values to the status controls, checks the serial number and
        /// fault display, and passes the whole batch to each motor control.
        /// </summary>
        public void OnNewData(LogDataList paramsList)
        {
            // A null batch is ignored.
            if (IsDisposed || paramsList == null)
                return;

            if (InvokeRequired)
            {
                // Same guard as the access-level handler. Once closing has unsubscribed, batches
                // from other threads are not marshalled.
                if (newDataDelegate != null)
                {
                    DataLogger.NewDataDelegate method = new DataLogger.NewDataDelegate(OnNewData);
                    Invoke(method, paramsList);
                }
                return;
            }

            // The counter tells the power control's ValueChanged handler that changes come from
            // data. It is decremented after the try and catch, so an exception does not leave it
            // raised.
            onNewDataRunning++;
            try
            {
                // The batch is a linked list walked from First, with the newest-first or
                // oldest-first order left as the logger sends it.
                for (LinkedListNode<LogData> node = paramsList.First; node != null; node = node.Next)
                {
                    LogData logData = node.Value;
                    // Skip entries that are older than the batch timestamp or are only assumed
                    // values. Fault entries are exempt from the age check. Everything passes when
                    // polling in StandardPolling mode or on the first batch after a connect or
                    // clear (refreshAllData).
                    if (!(((logData.timeStamp >= paramsList.timeStamp || logData.param.StartsWith("Fault")) && !logData.assumedValue)
                          || dataLogger.connectionMode == DataLogger.ConnectionModes.StandardPolling || refreshAllData))
                        continue;

                    // The first switch handles only valid numeric data. The second switch below
                    // runs for every entry that passed the age filter.
                    if (logData.dataValid && !double.IsNaN(logData.data))
                    {
                        switch (logData.param)
                        {
                            case "Key Switch":
                                // Values 1 to 3 show On in red and 0 shows Off in yellow. Any
                                // other value leaves the display unchanged.
                                if (logData.data == 1f || logData.data == 2f || logData.data == 3f)
                                {
                                    keySwitchLed.State = Led.LedState.Red;
                                    keySwitchText.Text = "On";
                                }
                                else if (logData.data == 0f)
                                {
                                    keySwitchLed.State = Led.LedState.Yellow;
                                    keySwitchText.Text = "Off";
                                }
                                break;
                            case "Laser Status":
                                // SetStateText updates both the state text and its LED colour.
                                SetStateText((int)logData.data);
                                break;
                            case "Configuration Version":
                                // The timer reads power limits only after this has been set.
                                configurationVersionNumber = (int)logData.data;
                                break;
                            case "Power Setting":
                                // Truncated, so a report of 49.7 is stored as 49.
                                currentPowerPercent = (int)logData.data;
                                // The NumericUpDown throws if Value is set outside
                                // Minimum..Maximum, so the range is widened to include the
                                // reported value first. For example, a report of 120 with Maximum
                                // 100 raises Maximum to 120.
                                if ((decimal)logData.data < powerSetPercentNumericUpDown.Minimum)
                                    powerSetPercentNumericUpDown.Minimum = (decimal)logData.data;
                                else if ((decimal)logData.data > powerSetPercentNumericUpDown.Maximum)
                                    powerSetPercentNumericUpDown.Maximum = (decimal)logData.data;
                                // While the user holds the mouse on the control, incoming values
                                // must not overwrite what they are adjusting.
                                if (!ignorePowerSetPercentNumericUpDownValueChanged)
                                    powerSetPercentNumericUpDown.Value = (decimal)logData.data;
                                break;
                        }
                    }

                    switch (logData.param)
                    {
                        case "Serial Number":
                            // A serial number that differs from the connected one is treated as a
                            // different laser, and a reconnect is forced. Placeholder replies
                            // ("0", "timeout", "Unknown", empty) and a numeric match are ignored.
                            if (logData.text == null || dataLogger.gettingLatestData)
                                break;
                            // The serial number is normalized before it is compared with the
                            // connected one.
                            logData.text = dataLogger.sqlCe.TrimSerialNumber(logData.text);
                            float serialNumberValue;
                            if (logData.text != null && logData.text != "0" && logData.text != "" && logData.text != "timeout"
                                && logData.text != dataLogger.serialNumber && logData.text != "Unknown"
                                && !(logData.dataValid && float.TryParse(dataLogger.serialNumber, out serialNumberValue) && serialNumberValue == logData.data))
                            {
                                // The reconnect flag makes the end of this batch call ClearForm
                                // and stops StartReadingStateNames.
                                dataLogger.reconnect = true;
                            }
                            break;
                        case "Faults":
                        case "Warnings":
                            // The Info button is enabled only when a fault or warning is shown and
                            // the mode is not StandardPolling.
                            faultsReadButton.Enabled = faultsText.Text != "None" && dataLogger.connectionMode != DataLogger.ConnectionModes.StandardPolling;
                            break;
                        case "Laser Status":
                            // The state name comes from the cache, then from a direct read that is
                            // cached, then from the status text, with "Unknown" as the last
                            // resort.
                            int stateVal = (int)logData.data;
                            string stateName = "";
                            lock (stateNamesDictionary)
                            if (stateNamesDictionary.ContainsKey(stateVal))
                                stateName = stateNamesDictionary[stateVal];
                            else if (dataLogger.iSerial.GetParam("State Name " + stateVal, out stateName) && stateName != "timeout" && stateName != "Unknown parameter"
                                     && !stateName.ToUpper().Contains("ERROR") && !stateName.StartsWith("-"))
                                stateNamesDictionary.Add(stateVal, stateName);
                            else if (!dataLogger.iSerial.GetParam("Laser Status Text", out stateName))
                                stateName = "Unknown";
                            // This case runs for every Laser Status entry, valid or not, and sets
                            // the text again after SetStateText above.
                            laserStateText.Text = stateName;
                            break;
                        case "Versions":
                            // Version strings are parsed only outside a latest-data fetch.
                            if (logData.text != null && !dataLogger.gettingLatestData)
                                displayHeadVersion(logData.text);
                            break;
                    }
                }

                // Motors receive the whole batch, including entries the age filter skipped here.
                foreach (MotorControl mc in motorControlList)
                {
                    mc.OnNewData(paramsList);
                }
                // Called after every batch. It returns at once when names are read, being read, or
                // a reconnect is pending.
                StartReadingStateNames();
                refreshAllData = false;
                // A forced reconnect clears the form. ClearForm also sets refreshAllData, so the
                // next batch is taken in full.
                if (dataLogger.reconnect)
                    ClearForm();
            }
            catch (Exception ex)
            {
                // Exceptions are logged at ExtraVerbose and the rest of the batch is dropped.
                dataLogger.DebugText(NotificationDetails.Level.ExtraVerbose, "OnNewData exception: " + ex.ToString());
            }
            onNewDataRunning--;
        }

        /// <summary>
        /// Reads "Power Limits" and narrows the power control's range to them when the
        /// configuration version is 1.
        /// </summary>
        private void UpdatePowerSettingLimits()
        {
            // Power limits are read only for configuration version 1. Version 0 disables the
            // control, and any other value leaves it as it is.
            if (configurationVersionNumber == 1)
            {
                string response;
                // A failed read leaves the range and enabled state as they were.
                if (!dataLogger.iSerial.GetParam("Power Limits", out response))
                    return;
                if (response.StartsWith("Error"))
                    return;
                string[] separators = new string[] { "-", "," };
                // Starts above any expected value so the first parsed number becomes the minimum.
                // For a response "10-90", the split on '-' and ',' gives 10 and 90, so the range
                // is 10..90. Because '-' is a separator, a sign is never parsed.
                int minimum = 10000;
                int maximum = 0;
                foreach (string part in response.Split(separators, StringSplitOptions.RemoveEmptyEntries))
                {
                    int value;
                    // Non-numeric pieces are skipped. For "10-50,90" the range becomes 10..90.
                    if (int.TryParse(part, out value))
                    {
                        if (value < minimum)
                            minimum = value;
                        if (value > maximum)
                            maximum = value;
                    }
                }
                // This also catches a response with no numbers, which leaves minimum 10000 and
                // maximum 0. A single value gives an empty range and is ignored as well.
                if (maximum <= minimum)
                    return;

                // Raising onNewDataRunning stops the Value and range changes below from being
                // written back to the laser as a new power setting.
                onNewDataRunning++;
                // Order matters. Each bound is widened before Value is moved, so Value is never
                // outside the range when it is assigned. Only then is the range narrowed to the
                // limits.
                if (powerSetPercentNumericUpDown.Value < minimum)
                {
                    // For example, with Value 5 and limits 10..90, Minimum is lowered to 10 if it
                    // is higher, Value becomes 10, and the range is then set to 10..90.
                    if (powerSetPercentNumericUpDown.Minimum > minimum)
                        powerSetPercentNumericUpDown.Minimum = minimum;
                    powerSetPercentNumericUpDown.Value = minimum;
                }
                else if (powerSetPercentNumericUpDown.Value > maximum)
                {
                    if (powerSetPercentNumericUpDown.Maximum < maximum)
                        powerSetPercentNumericUpDown.Maximum = maximum;
                    powerSetPercentNumericUpDown.Value = maximum;
                }
                powerSetPercentNumericUpDown.Maximum = maximum;
                powerSetPercentNumericUpDown.Minimum = minimum;
                // The control is enabled only after limits have been applied.
                powerSetPercentNumericUpDown.Enabled = true;
                onNewDataRunning--;
            }
            else if (configurationVersionNumber == 0)
            {
                powerSetPercentNumericUpDown.Enabled = false;
            }
        }

        /// <summary>
        /// Looks up a state name, shows it, and sets the state LED colour from it.
        /// </summary>
        private void SetStateText(int stateVal)
        {
            string stateName = "";
            // The lock covers the whole if-else chain, including the serial reads, so the reader
            // thread waits while a name is fetched here.
            lock (stateNamesDictionary)
            if (stateNamesDictionary.ContainsKey(stateVal))
            {
                stateName = stateNamesDictionary[stateVal];
            }
            else if (dataLogger.iSerial.GetParam("State Name " + stateVal, out stateName) && stateName != "timeout" && stateName != "Unknown parameter"
                     && !stateName.ToUpper().Contains("ERROR") && !stateName.StartsWith("-"))
            {
                // A directly read name goes into both maps. If two codes share a name, stateCodes
                // keeps the later code.
                stateNamesDictionary.Add(stateVal, stateName);
                if (stateCodes.ContainsKey(stateName))
                    stateCodes[stateName] = stateVal;
                else
                    stateCodes.Add(stateName, stateVal);
            }
            else if (!dataLogger.iSerial.GetParam("Laser Status Text", out stateName))
            {
                // Used only when "Laser Status Text" also cannot be read.
                stateName = "Unknown";
            }

            laserStateText.Text = stateName;
            // Ready and Laser On show green, Warming Up and Standby show yellow, and any other
            // name shows red.
            if (stateName == "Ready" || stateName == "Laser On")
                laserStateLed.State = Led.LedState.Green;
            else if (stateName == "Warming Up" || stateName == "Standby")
                laserStateLed.State = Led.LedState.Yellow;
            else
                laserStateLed.State = Led.LedState.Red;
        }

        /// <summary>
        /// The flags are set before the thread starts, so a second call from the next data batch
        /// cannot start another reader. stateNamesRead stays true unless ReadStateNames fails, in
        /// which case a later batch retries.
        /// </summary>
        private void StartReadingStateNames()
        {
            // Returns without starting a thread while a reconnect is pending or a read is done or
            // running.
            if (dataLogger.reconnect || stateNamesRead || readingStateNames)
                return;
            Thread newStateNamesThread = new Thread(new ThreadStart(ReadStateNames));
            shouldBeReadingStateNames = true;
            readingStateNames = true;
            stateNamesRead = true;
            // The thread is named so it can be found in the debugger.
            newStateNamesThread.Name = "StateNamesThread";
            newStateNamesThread.Start();
        }

        /// <summary>
        /// Turns an '&amp;'-separated list of fault codes into one "code: name" line per code. "No
        /// Faults" and "0" give "No Faults", and null gives an empty string.
        /// </summary>
        protected override string ParseFaultCodes(string faultString)
        {
            string result = "";
            if (faultString == "No Faults" || faultString == "0")
            {
                result = "No Faults";
            }
            else if (faultString != null)
            {
                foreach (string code in faultString.Split('&'))
                {
                    if (result != "")
                        result += "\r\n";
                    // A code that is not a number still gets its "code: " prefix but no name, so
                    // "x" yields "x: ".
                    result = result + code + ": ";
                    int faultCode;
                    if (!int.TryParse(code, out faultCode))
                        continue;
                    // A fault name is re-read when it is not yet cached or when it is latched.
                    // Names of non-latched faults are read once per form instance.
                    if (!headStatesDictionary.ContainsKey(faultCode) || !headStatesStickyDictionary.ContainsKey(faultCode) || headStatesStickyDictionary[faultCode])
                    {
                        string faultName;
                        // This is the form's GetParam, not the serial interface's, unlike the
                        // state name reads.
                        if (GetParam("Fault Name " + faultCode, out faultName))
                        {
                            // The name is trimmed of digits, spaces, '-', '#' and line breaks at
                            // both ends.
                            faultName = faultName.Trim(intChars);
                            bool sticky = false;
                            if (faultName.EndsWith(" (Latched)"))
                            {
                                sticky = true;
                                // Removes the 10 characters of " (Latched)".
                                faultName = faultName.Remove(faultName.Length - 10);
                            }
                            // A cached name is replaced only when the code was latched on its
                            // first read.
                            if (!headStatesDictionary.ContainsKey(faultCode))
                                headStatesDictionary.Add(faultCode, faultName);
                            else if (headStatesStickyDictionary[faultCode])
                                headStatesDictionary[faultCode] = faultName;
                            // The latched flag is recorded once, from the first successful read,
                            // and never changes afterwards.
                            if (!headStatesStickyDictionary.ContainsKey(faultCode))
                                headStatesStickyDictionary.Add(faultCode, sticky);
                        }
                        else if (dataLogger.connectionMode != DataLogger.ConnectionModes.StandardPolling)
                        {
                            // If a name cannot be read outside StandardPolling, a reconnect is
                            // forced.
                            dataLogger.reconnect = true;
                        }
                    }
                    // A code whose name has never been read shows "Unknown fault".
                    if (headStatesDictionary.ContainsKey(faultCode))
                        result += headStatesDictionary[faultCode];
                    else
                        result += "Unknown fault";
                }
            }
            return result;
        }

        /// <summary>
        /// Runs on the thread made by StartReadingStateNames and reads every state name from 0 up
        /// to State Count into both maps.
        /// </summary>
        protected void ReadStateNames()
        {
            int stateVal = 0;
            bool ok = true;
            int stateCount;
            // If State Count cannot be read, ok is false, the loop is skipped and the read is
            // marked failed.
            ok &= dataLogger.iSerial.GetParam("State Count", out stateCount);
            // Stops at the first name that fails the checks, or when shouldBeReadingStateNames is
            // cleared during closing. For example, with a State Count of 5 and name 2 timing out,
            // only states 0 and 1 are stored.
            while (ok && stateVal < stateCount && shouldBeReadingStateNames)
            {
                string stateName;
                // This check also rejects "N/A" and empty names, which SetStateText does not.
                if (dataLogger.iSerial.GetParam("State Name " + stateVal, out stateName)
                    && stateName != "timeout" && stateName != "Unknown parameter" && stateName != "N/A" && stateName != ""
                    && !stateName.ToUpper().Contains("ERROR") && !stateName.StartsWith("-"))
                {
                    // The lock keeps UI-thread lookups from running while the maps are changed.
                    lock (stateNamesDictionary)
                    {
                        if (!stateNamesDictionary.ContainsKey(stateVal))
                            stateNamesDictionary.Add(stateVal, stateName);
                        else if (stateNamesDictionary[stateVal] != stateName)
                            stateNamesDictionary[stateVal] = stateName;
                        if (!stateCodes.ContainsKey(stateName))
                            stateCodes.Add(stateName, stateVal);
                        else if (stateCodes[stateName] != stateVal)
                            stateCodes[stateName] = stateVal;
                    }
                    // The index moves on only after a name is accepted, so a failure ends the loop
                    // at that index.
                    stateVal++;
                }
                else
                {
                    ok = false;
                }
            }
            // On failure stateNamesRead is cleared so StartReadingStateNames tries again later.
            // readingStateNames is cleared last so the close path in the timer can proceed.
            stateNamesReadOk = ok;
            if (!stateNamesReadOk)
                stateNamesRead = false;
            readingStateNames = false;
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Before the top-level window closes, the user is warned if the laser is emitting, and
        /// handlers and motors are stopped when the close goes ahead.
        /// </summary>
        protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            dataLogger.DebugText(NotificationDetails.Level.Info, "Closing capone gui");
            // Only a window without a parent GUI form, and only on the first close request, runs
            // the laser check.
            if (parentGuiForm == null && !closing)
            {
                int fwVal;
                // No check is made in StandardPolling mode or if the firmware version cannot be
                // read.
                if (dataLogger.connectionMode != DataLogger.ConnectionModes.StandardPolling && dataLogger.iSerial.GetParam("FIRMWARE VERSION", out fwVal))
                {
                    dataLogger.DebugText(NotificationDetails.Level.Info, "Firmware version: " + fwVal);
                    int stateVal;
                    if (fwVal > 0 && dataLogger.iSerial.GetParam("Laser Status", out stateVal))
                    {
                        dataLogger.DebugText(NotificationDetails.Level.Info, "Laser Status: " + stateVal);
                        // The close prompt appears only when the state names include "EMISSION
                        // PERMITTED" and the current state code is above it. Otherwise the
                        // heartbeat is disabled directly.
                        if (stateCodes.ContainsKey("EMISSION PERMITTED") && stateVal > stateCodes["EMISSION PERMITTED"])
                        {
                            if (MessageBox.Show(this, "Closing the GUI will turn off the laser.  This may be accompanied by an audible \"click\".\nDo you wish to continue anyway?", "Confirmation Required", MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.Cancel)
                                e.Cancel = true; // laser is enabled and user cancelled close
                        }
                        else
                        {
                            // When no prompt is needed, the heartbeat is disabled before the
                            // window closes.
                            DisableHeartbeat();
                        }
                    }
                }
            }

            // Handlers are removed and nulled only when the close goes ahead. The nulls also stop
            // pending cross-thread invokes.
            if (!e.Cancel)
            {
                if (connectionDelegate != null)
                {
                    dataLogger.connectionEvent -= connectionDelegate;
                    connectionDelegate = null;
                }
                if (newDataDelegate != null)
                {
                    dataLogger.newDataEvent -= newDataDelegate;
                    newDataDelegate = null;
                }
                if (accessLevelChangeDelegate != null)
                {
                    DataLogger.accessLevelChangeEvent -= accessLevelChangeDelegate;
                    accessLevelChangeDelegate = null;
                }

                // Motors are stopped only when the close goes ahead.
                foreach (MotorControl mc in motorControlList)
                {
                    mc.Stop();
                }
            }

            if (!e.Cancel)
            {
                // The base closing logic is skipped when the user cancelled.
                base.SytaZoForm_FormClosing(sender, e);
            }
            // This exit message is logged even when the close was cancelled.
            dataLogger.DebugText(NotificationDetails.Level.Info, "CaponeGui.Dispose exit");
        }

        /// <summary>
        /// Handles connect and disconnect: sets button states, reads version data on connect,
        /// clears the form on disconnect, and passes the event to each motor.
        /// </summary>
        private void DataLoggerConnectionDelegateMethod(bool connected, string stateString, int version)
        {
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                DataLogger.ConnectionDelegate method = new DataLogger.ConnectionDelegate(DataLoggerConnectionDelegateMethod);
                Invoke(method, connected, stateString, version);
                return;
            }

            // Set on disconnect too, but the timer waits for a new configuration version before it
            // reads the limits.
            needToReadPowerLimits = true;
            // The software upgrade button is enabled only while connected and not in
            // StandardPolling or BasicSerialPort mode.
            softwareUpgradeButton.Enabled = (connected && dataLogger.connectionMode != DataLogger.ConnectionModes.StandardPolling &&
                                             dataLogger.connectionMode != DataLogger.ConnectionModes.BasicSerialPort);
            // The laser web page is enabled only for Jenkins USB or Ethernet connections.
            laserWebPageButton.Enabled = (connected && (dataLogger.connectionMode == DataLogger.ConnectionModes.JenkinsUsb || dataLogger.connectionMode == DataLogger.ConnectionModes.JenkinsEthernet));
            eventViewerButton.Enabled = connected;

            if (connected)
            {
                // The next batch after a connect is taken in full.
                refreshAllData = true;
                displayHeadVersion(dataLogger.softwareVersionString);
                displaySoftwareVersion();
                // The window title shows the connected serial number.
                this.Text = "Capone GUI - " + dataLogger.serialNumber;
            }
            else
            {
                this.Text = "Capone GUI";
                // ClearForm resets the configuration version and the state-name flags.
                ClearForm();
            }

            foreach (MotorControl mc in motorControlList)
            {
                // Motors receive the connection event after the form has updated itself.
                mc.OnConnection(connected, stateString, version);
            }
            // The static access-level call runs after every connection change.
            DataLogger.SetAccessLevelChangeEvent();
        }

        /// <summary>
        /// Runs the base tick, then handles a pending close, the deferred power-limit and state
        /// reads, and re-fitting the motor controls.
        /// </summary>
        protected override void oneSecondTimer_Tick(object sender, EventArgs e)
        {
            // The base timer work runs before anything in this form.
            base.oneSecondTimer_Tick(sender, e);
            // A close request waits for the state-name thread to finish. The thread is first told
            // to stop, and Close is retried on a later tick once it has stopped.
            if (closing)
            {
                if (readingStateNames)
                    shouldBeReadingStateNames = false;
                else
                    Close();
            }
            else
            {
                // The default timeout is the port's normal mutex timeout; a larger current value
                // counts as busy.
                int defaultThreshold = dataLogger.iSerial.DefaultMutexTimeout;
                // Power limits and state text are only read when the port is at its default mutex
                // timeout, so these reads are not mixed into a longer transfer.
                if (dataLogger.iSerial.MutexTimeout <= defaultThreshold) // not in a bulk read or write or something
                {
                    // Limits are read only after a configuration version has arrived, since the
                    // read depends on it.
                    if (needToReadPowerLimits && configurationVersionNumber != -1)
                    {
                        UpdatePowerSettingLimits();
                        // The flag is cleared whether or not the limits were applied, so they are
                        // read again only after the next connection event.
                        needToReadPowerLimits = false;
                    }
                    int stateVal;
                    if (needToStartStopInformationRead && dataLogger.iSerial.GetParam("Laser Status", out stateVal))
                    {
                        // Guards SetStateText so its work is treated like incoming data rather
                        // than user input.
                        onNewDataRunning++;
                        SetStateText(stateVal);
                        needToStartStopInformationRead = false;
                        onNewDataRunning--;
                    }
                }
            }
            // The motor tab's client width can change without the form resizing, for example when
            // its scroll bar appears, so the motor controls are re-fitted here.
            if (motorTabWidth != motorTab.ClientSize.Width)
            {
                // The new width is stored first, so each width change is handled once.
                motorTabWidth = motorTab.ClientSize.Width;
                CaponeGuiForm_Resize(null, null);
                motorTab.Invalidate();
            }
        }

        /// <summary>
        /// On the Details tab, graphs the selected row's parameter, named by its first sub-item. On
        /// other tabs it just opens the graph form.
        /// </summary>
        private void GraphListViewItem(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab.Text == "Details")
            {
                if (detailsListView.SelectedItems.Count > 0)
                {
                    GetTimeGraphForm().SelectParam(detailsListView.SelectedItems[0].SubItems[0].Text);
                }
                else
                    MessageBox.Show(this, "Select a parameter first.", "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                GetTimeGraphForm();
        }

        /// <summary>
        /// Re-fits the motor controls whenever the Motors tab is selected.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == motorTab)
            {
                CaponeGuiForm_Resize(null, null);
            }
        }

        /// <summary>
        /// Opens the laser's web page over the XML port if it is connected, else over the IP port,
        /// and does nothing if neither is connected.
        /// </summary>
        private void laserWebPageButton_Click(object sender, EventArgs e)
        {
            if (((XmlPort)dataLogger.xmlPort).connected)
            {
                Process.Start("http://" + ((XmlPort)dataLogger.xmlPort).IPAddress);
            }
            else if (dataLogger.ipPort.connected)
            {
                Process.Start("http://" + dataLogger.ipPort.IPAddress);
            }
        }

        /// <summary>
        /// Sends "50" and shows any non-empty reply. An empty reply shows nothing.
        /// </summary>
        private void faultsReadButton_Click(object sender, EventArgs e)
        {
            string resp;
            if (dataLogger.iSerial.Transaction("50", out resp))
            {
                if (resp != "")
                {
                    MessageBox.Show(this, "Firmware Version Info: " + resp, "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                MessageBox.Show(this, "The firmware did not respond to the firmware version info request.  This may be because the firmware is too old, or something else may be wrong.", "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Command "00" is always sent afterwards, whether or not "50" succeeded.
            dataLogger.Transaction("00", out resp);
        }

        /// <summary>
        /// Each click opens a new event viewer, unlike the snapshot and lookup table buttons, which
        /// reuse an open form.
        /// </summary>
        private void eventViewerButton_Click(object sender, EventArgs e)
        {
            EventViewerForm eventViewerForm = new EventViewerForm(this);
            eventViewerForm.MdiParent = MdiParent;
            eventViewerForm.Icon = Icon;
            eventViewerForm.Show();
            AddForm(eventViewerForm, BaseGuiForm.FormLocation.Pop);
        }

        /// <summary>
        /// Only one snapshot form is kept. A second click brings it to the front.
        /// </summary>
        private void snapshotButton_Click(object sender, EventArgs e)
        {
            SnapshotForm snapshotForm = (SnapshotForm)FindForm(typeof(SnapshotForm));
            if (snapshotForm == null)
            {
                snapshotForm = new SnapshotForm(this, false);
                snapshotForm.MdiParent = MdiParent;
                snapshotForm.Icon = Icon;
                snapshotForm.Show();
                AddForm(snapshotForm, BaseGuiForm.FormLocation.Pop);
            }
            else
                snapshotForm.BringToFront();
        }

        private void powerSetPercentNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Value changes caused by incoming data or limit updates (onNewDataRunning > 0), or
            // made during a mouse drag, are not sent to the laser. Only user edits write "Power
            // Setting".
            if (!ignorePowerSetPercentNumericUpDownValueChanged
                 && onNewDataRunning == 0)
                SetParam("Power Setting", "%", "%", powerSetPercentNumericUpDown, "Unable to change the power setting.");
        }

        /// <summary>
        /// Holding the mouse blocks both writes to the laser and updates from incoming data, so a
        /// spin does not send every step.
        /// </summary>
        private void powerSetPercentNumericUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            ignorePowerSetPercentNumericUpDownValueChanged = true;
        }

        /// <summary>
        /// On release, the final value is sent once.
        /// </summary>
        private void powerSetPercentNumericUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            ignorePowerSetPercentNumericUpDownValueChanged = false;
            // The handler is called directly so the value left after the drag is sent once. It
            // does not read its arguments.
            powerSetPercentNumericUpDown_ValueChanged(sender, e);
        }

        /// <summary>
        /// Opens the time zone dialog modally, offset 20 pixels from the form's top-left corner.
        /// </summary>
        private void timeZoneButton_Click(object sender, EventArgs e)
        {
            // display the time zone form
            Form f = new TimeZoneForm(this);
            f.Icon = Icon;
            f.StartPosition = FormStartPosition.Manual;
            f.Location = new Point(Left + 20, Top + 20);
            f.ShowDialog(this);
        }

        private void lookupTablesButton_Click(object sender, EventArgs e)
        {
            // For configuration version 0, the firmware is first asked to stop monitoring (command
            // "52"). A reply without "success" is reported to the user and the tables stay closed.
            if (configurationVersionNumber == 0)
            {
                DialogResult r = MessageBox.Show(this, "This may affect the laser.  Opening this dialog will suspend the gui's monitoring of the laser and delay updates to the data displayed.  It may be dangerous to modify these tables while the calibration software is using them.  Are you sure you want to do this?", "Capone GUI", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (r != DialogResult.OK)
                    return;
                string resp;
                if (!dataLogger.iSerial.Transaction("52", out resp))
                {
                    MessageBox.Show(this, "Unable to stop low-level monitoring in the laser firmware.  The operation has been cancelled.", "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The test for "success" is case-sensitive.
                if (!resp.Contains("success"))
                {
                    MessageBox.Show(this, "Unable to stop low-level monitoring in the laser firmware.  The operation has been cancelled.  Failure Code: " + resp, "Capone GUI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // One lookup table form is kept, created with 1 as its second argument.
            LookupTableForm lookupTableForm = (LookupTableForm)FindForm(typeof(LookupTableForm));
            if (lookupTableForm == null)
            {
                lookupTableForm = new LookupTableForm(this, 1);
                lookupTableForm.MdiParent = MdiParent;
                lookupTableForm.Icon = Icon;
                lookupTableForm.Show();
                AddForm(lookupTableForm, BaseGuiForm.FormLocation.Pop);
            }
            else
                lookupTableForm.BringToFront();
        }

        #endregion


        #region Designer

        /// <summary>
        /// Creates this form's own controls, positions the controls inherited from BaseGuiForm, and
        /// wires the Load, Shown, Resize, tab change, power control and button handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CaponeGuiForm));
            connectionGroupBox = new GroupBox();
            shutterGroupBox = new GroupBox();
            faultsGroupBox = new GroupBox();
            faultsReadButton = new Button();
            tabControl = new TabControl();
            statusTab = new TabPage();
            statusGroupBox = new GroupBox();
            powerSetPercentNumericUpDown = new MyNumericUpDown();
            powerSettingLabel = new Label();
            laserStateText = new Label();
            laserStateLed = new Led();
            keySwitchGroupBox = new GroupBox();
            motorTab = new TabPage();
            motor9 = new MotorControl();
            motor8 = new MotorControl();
            motor7 = new MotorControl();
            motor6 = new MotorControl();
            motor5 = new MotorControl();
            motor4 = new MotorControl();
            motor3 = new MotorControl();
            motor2 = new MotorControl();
            motor1 = new MotorControl();
            motor0 = new MotorControl();
            detailsTab = new TabPage();
            detailsSearchLabel = new Label();
            terminalTab = new TabPage();
            optionsTab = new TabPage();
            timeZoneButton = new Button();
            snapshotButton = new Button();
            lookupTablesButton = new Button();
            eventViewerButton = new Button();
            aboutTab = new TabPage();
            laserWebPageButton = new Button();
            psuInfoButton = new Button();
            aboutTabTitleLabel = new Label();
            photodiode4GraphButton = new Button();
            label55 = new Label();
            label54 = new Label();
            label45 = new Label();
            photodiode3GraphButton = new Button();
            label53 = new Label();
            label52 = new Label();
            label41 = new Label();
            photodiode2GraphButton = new Button();
            label50 = new Label();
            label48 = new Label();
            label34 = new Label();
            label56 = new Label();
            label58 = new Label();
            label59 = new Label();
            label57 = new Label();
            label61 = new Label();
            label60 = new Label();
            photodiode1GraphButton = new Button();
            label38 = new Label();
            label44 = new Label();
            label37 = new Label();
            productCodeLabel = new Label();
            serialNumberLabel = new Label();
            processorLed = new Led();
            headInterlockLed = new Led();
            systemInterlockLed = new Led();
            customerSoftInterlockLed = new Led();
            customerHardInterlockLed = new Led();
            ((ISupportInitialize)connectionLed).BeginInit();
            ((ISupportInitialize)keySwitchLed).BeginInit();
            ((ISupportInitialize)shutterLed).BeginInit();
            ((ISupportInitialize)faultsLed).BeginInit();
            ((ISupportInitialize)aboutTabPictureBox).BeginInit();
            connectionGroupBox.SuspendLayout();
            shutterGroupBox.SuspendLayout();
            faultsGroupBox.SuspendLayout();
            tabControl.SuspendLayout();
            statusTab.SuspendLayout();
            statusGroupBox.SuspendLayout();
            ((ISupportInitialize)powerSetPercentNumericUpDown).BeginInit();
            ((ISupportInitialize)laserStateLed).BeginInit();
            keySwitchGroupBox.SuspendLayout();
            motorTab.SuspendLayout();
            detailsTab.SuspendLayout();
            terminalTab.SuspendLayout();
            optionsTab.SuspendLayout();
            aboutTab.SuspendLayout();
            ((ISupportInitialize)processorLed).BeginInit();
            ((ISupportInitialize)headInterlockLed).BeginInit();
            ((ISupportInitialize)systemInterlockLed).BeginInit();
            ((ISupportInitialize)customerSoftInterlockLed).BeginInit();
            ((ISupportInitialize)customerHardInterlockLed).BeginInit();
            SuspendLayout();
            // 
            // graphButton
            // 
            graphButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            graphButton.Location = new Point(20, 507);
            graphButton.TabIndex = 1;
            graphButton.Click += new EventHandler(GraphListViewItem);
            // 
            // connectionButton
            // 
            connectionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            connectionButton.Location = new Point(272, 14);
            connectionButton.TabIndex = 0;
            // 
            // connectionText2
            // 
            connectionText2.Location = new Point(42, 36);
            connectionText2.Size = new Size(0, 13);
            connectionText2.Text = "";
            // 
            // connectionText1
            // 
            connectionText1.Location = new Point(42, 19);
            connectionText1.Size = new Size(138, 13);
            connectionText1.Text = "Not Connected";
            // 
            // connectionLed
            // 
            connectionLed.Image = (Image)resources.GetObject("connectionLed.Image");
            connectionLed.Location = new Point(6, 17);
            // 
            // keySwitchText
            // 
            keySwitchText.Location = new Point(42, 28);
            keySwitchText.Size = new Size(0, 13);
            keySwitchText.Text = "";
            // 
            // keySwitchLed
            // 
            keySwitchLed.Image = (Image)resources.GetObject("keySwitchLed.Image");
            keySwitchLed.Location = new Point(6, 17);
            // 
            // shutterButton
            // 
            shutterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            shutterButton.Location = new Point(129, 14);
            shutterButton.TabIndex = 0;
            // 
            // shutterText
            // 
            shutterText.Location = new Point(42, 28);
            shutterText.Size = new Size(0, 13);
            shutterText.Text = "";
            // 
            // shutterLed
            // 
            shutterLed.Image = (Image)resources.GetObject("shutterLed.Image");
            shutterLed.Location = new Point(6, 17);
            // 
            // faultsText
            // 
            faultsText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            faultsText.Location = new Point(45, 19);
            faultsText.Size = new Size(221, 242);
            faultsText.TabIndex = 0;
            // 
            // faultsLed
            // 
            faultsLed.Image = (Image)resources.GetObject("faultsLed.Image");
            faultsLed.Location = new Point(6, 17);
            // 
            // tileFormsButton
            // 
            tileFormsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tileFormsButton.Location = new Point(280, 507);
            tileFormsButton.TabIndex = 7;
            // 
            // settingsButton
            // 
            settingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            settingsButton.Location = new Point(332, 507);
            settingsButton.TabIndex = 6;
            // 
            // scriptButton
            // 
            scriptButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            scriptButton.Location = new Point(228, 507);
            scriptButton.TabIndex = 5;
            // 
            // excelExportButton
            // 
            excelExportButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            excelExportButton.Location = new Point(124, 507);
            excelExportButton.TabIndex = 3;
            // 
            // commandPromptButton
            // 
            commandPromptButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            commandPromptButton.Location = new Point(72, 507);
            commandPromptButton.TabIndex = 2;
            // 
            // detailsListView
            // 
            detailsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            detailsListView.Location = new Point(3, 29);
            detailsListView.Size = new Size(362, 1019);
            // 
            // terminalTextBox
            // 
            terminalTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            terminalTextBox.Location = new Point(3, 3);
            terminalTextBox.Size = new Size(362, 1045);
            terminalTextBox.Text = "";
            // 
            // epromToolButton
            // 
            epromToolButton.Location = new Point(192, 115);
            epromToolButton.Size = new Size(170, 50);
            epromToolButton.TabIndex = 12;
            epromToolButton.Visible = false;
            // 
            // versionLabel
            // 
            versionLabel.Location = new Point(107, 86);
            // 
            // emailAuthorButton
            // 
            emailAuthorButton.Location = new Point(186, 252);
            emailAuthorButton.Size = new Size(179, 50);
            emailAuthorButton.TabIndex = 2;
            // 
            // webPageButton
            // 
            webPageButton.Location = new Point(3, 196);
            webPageButton.Size = new Size(180, 50);
            webPageButton.TabIndex = 0;
            webPageButton.Text = "Web Page";
            // 
            // laserManualButton
            // 
            laserManualButton.Location = new Point(3, 252);
            laserManualButton.Size = new Size(180, 50);
            laserManualButton.TabIndex = 4;
            // 
            // aboutTabPictureBox
            // 
            aboutTabPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            aboutTabPictureBox.Location = new Point(3, 320);
            aboutTabPictureBox.Size = new Size(362, 142);
            aboutTabPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // copyrightLabel
            // 
            copyrightLabel.Location = new Point(46, 165);
            // 
            // blogButton
            // 
            blogButton.Location = new Point(4, 227);
            blogButton.Size = new Size(170, 50);
            blogButton.TabIndex = 6;
            // 
            // lockoutButton
            // 
            lockoutButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lockoutButton.Location = new Point(176, 507);
            lockoutButton.TabIndex = 4;
            // 
            // detailsSearchTextBox
            // 
            detailsSearchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            detailsSearchTextBox.Location = new Point(263, 3);
            // 
            // newGuiButton
            // 
            newGuiButton.Location = new Point(4, 115);
            newGuiButton.Size = new Size(170, 50);
            newGuiButton.TabIndex = 3;
            // 
            // softwareUpgradeButton
            // 
            softwareUpgradeButton.Location = new Point(4, 171);
            softwareUpgradeButton.Size = new Size(170, 50);
            softwareUpgradeButton.TabIndex = 4;
            softwareUpgradeButton.Text = "Software Upgrade";
            // 
            // connectionGroupBox
            // 
            connectionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            connectionGroupBox.Controls.Add(connectionButton);
            connectionGroupBox.Controls.Add(connectionText1);
            connectionGroupBox.Controls.Add(connectionText2);
            connectionGroupBox.Controls.Add(connectionLed);
            connectionGroupBox.Location = new Point(6, 6);
            connectionGroupBox.Name = "connectionGroupBox";
            connectionGroupBox.Size = new Size(354, 56);
            connectionGroupBox.TabIndex = 0;
            connectionGroupBox.TabStop = false;
            connectionGroupBox.Text = "Connection";
            // 
            // shutterGroupBox
            // 
            shutterGroupBox.Controls.Add(shutterLed);
            shutterGroupBox.Controls.Add(shutterText);
            shutterGroupBox.Controls.Add(shutterButton);
            shutterGroupBox.Location = new Point(150, 68);
            shutterGroupBox.Name = "shutterGroupBox";
            shutterGroupBox.Size = new Size(210, 56);
            shutterGroupBox.TabIndex = 2;
            shutterGroupBox.TabStop = false;
            shutterGroupBox.Text = "Shutter";
            // 
            // faultsGroupBox
            // 
            faultsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            faultsGroupBox.Controls.Add(faultsLed);
            faultsGroupBox.Controls.Add(faultsReadButton);
            faultsGroupBox.Controls.Add(faultsText);
            faultsGroupBox.Location = new Point(6, 130);
            faultsGroupBox.Name = "faultsGroupBox";
            faultsGroupBox.Size = new Size(354, 267);
            faultsGroupBox.TabIndex = 3;
            faultsGroupBox.TabStop = false;
            faultsGroupBox.Text = "Faults";
            faultsGroupBox.Controls.SetChildIndex(faultsText, 0);
            faultsGroupBox.Controls.SetChildIndex(faultsReadButton, 0);
            faultsGroupBox.Controls.SetChildIndex(faultsLed, 0);
            // 
            // faultsReadButton
            // 
            faultsReadButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            faultsReadButton.Image = Properties.Resources.ip;
            faultsReadButton.ImageAlign = ContentAlignment.MiddleLeft;
            faultsReadButton.Location = new Point(273, 19);
            faultsReadButton.Name = "faultsReadButton";
            faultsReadButton.Size = new Size(75, 36);
            faultsReadButton.TabIndex = 0;
            faultsReadButton.Text = "Info";
            faultsReadButton.TextAlign = ContentAlignment.MiddleRight;
            faultsReadButton.UseVisualStyleBackColor = true;
            faultsReadButton.Click += new EventHandler(faultsReadButton_Click);
            // 
            // tabControl
            // 
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Controls.Add(statusTab);
            tabControl.Controls.Add(motorTab);
            tabControl.Controls.Add(detailsTab);
            tabControl.Controls.Add(terminalTab);
            tabControl.Controls.Add(optionsTab);
            tabControl.Controls.Add(aboutTab);
            tabControl.Location = new Point(12, 12);
            tabControl.Multiline = true;
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(376, 491);
            tabControl.SizeMode = TabSizeMode.FillToRight;
            tabControl.TabIndex = 0;
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            // 
            // statusTab
            // 
            statusTab.Controls.Add(statusGroupBox);
            statusTab.Controls.Add(shutterGroupBox);
            statusTab.Controls.Add(keySwitchGroupBox);
            statusTab.Controls.Add(connectionGroupBox);
            statusTab.Controls.Add(faultsGroupBox);
            statusTab.Location = new Point(4, 22);
            statusTab.Name = "statusTab";
            statusTab.Padding = new Padding(3);
            statusTab.Size = new Size(368, 465);
            statusTab.TabIndex = 0;
            statusTab.Text = "Status";
            statusTab.UseVisualStyleBackColor = true;
            // 
            // statusGroupBox
            // 
            statusGroupBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            statusGroupBox.Controls.Add(powerSetPercentNumericUpDown);
            statusGroupBox.Controls.Add(powerSettingLabel);
            statusGroupBox.Controls.Add(laserStateText);
            statusGroupBox.Controls.Add(laserStateLed);
            statusGroupBox.Location = new Point(6, 403);
            statusGroupBox.Name = "statusGroupBox";
            statusGroupBox.Size = new Size(354, 56);
            statusGroupBox.TabIndex = 12;
            statusGroupBox.TabStop = false;
            statusGroupBox.Text = "Laser Status";
            // 
            // powerSetPercentNumericUpDown
            // 
            powerSetPercentNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            powerSetPercentNumericUpDown.DecimalPlaces = 2;
            powerSetPercentNumericUpDown.Location = new Point(273, 26);
            powerSetPercentNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            powerSetPercentNumericUpDown.Name = "powerSetPercentNumericUpDown";
            powerSetPercentNumericUpDown.Size = new Size(75, 20);
            powerSetPercentNumericUpDown.TabIndex = 1;
            powerSetPercentNumericUpDown.ValueChanged += new EventHandler(powerSetPercentNumericUpDown_ValueChanged);
            powerSetPercentNumericUpDown.MouseDown += new MouseEventHandler(powerSetPercentNumericUpDown_MouseDown);
            powerSetPercentNumericUpDown.MouseUp += new MouseEventHandler(powerSetPercentNumericUpDown_MouseUp);
            // 
            // powerSettingLabel
            // 
            powerSettingLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            powerSettingLabel.AutoSize = true;
            powerSettingLabel.Location = new Point(179, 28);
            powerSettingLabel.Name = "powerSettingLabel";
            powerSettingLabel.Size = new Size(88, 13);
            powerSettingLabel.TabIndex = 0;
            powerSettingLabel.Text = "Power Setting:";
            // 
            // laserStateText
            // 
            laserStateText.AutoSize = true;
            laserStateText.Location = new Point(41, 28);
            laserStateText.Name = "laserStateText";
            laserStateText.Size = new Size(37, 13);
            laserStateText.TabIndex = 0;
            laserStateText.Text = "State";
            // 
            // laserStateLed
            // 
            laserStateLed.Image = (Image)resources.GetObject("laserStateLed.Image");
            laserStateLed.Location = new Point(6, 17);
            laserStateLed.Name = "laserStateLed";
            laserStateLed.Size = new Size(30, 30);
            laserStateLed.State = Led.LedState.Off;
            laserStateLed.TabIndex = 0;
            laserStateLed.TabStop = false;
            // 
            // keySwitchGroupBox
            // 
            keySwitchGroupBox.Controls.Add(keySwitchLed);
            keySwitchGroupBox.Controls.Add(keySwitchText);
            keySwitchGroupBox.Location = new Point(6, 68);
            keySwitchGroupBox.Name = "keySwitchGroupBox";
            keySwitchGroupBox.Size = new Size(138, 56);
            keySwitchGroupBox.TabIndex = 1;
            keySwitchGroupBox.TabStop = false;
            keySwitchGroupBox.Text = "Key Switch";
            // 
            // motorTab
            // 
            motorTab.AutoScroll = true;
            motorTab.Controls.Add(motor9);
            motorTab.Controls.Add(motor8);
            motorTab.Controls.Add(motor7);
            motorTab.Controls.Add(motor6);
            motorTab.Controls.Add(motor5);
            motorTab.Controls.Add(motor4);
            motorTab.Controls.Add(motor3);
            motorTab.Controls.Add(motor2);
            motorTab.Controls.Add(motor1);
            motorTab.Controls.Add(motor0);
            motorTab.Location = new Point(4, 22);
            motorTab.Name = "motorTab";
            motorTab.Size = new Size(368, 465);
            motorTab.TabIndex = 8;
            motorTab.Text = "Motors";
            motorTab.UseVisualStyleBackColor = true;
            // 
            // motor9
            // 
            motor9.BackColor = SystemColors.Control;
            motor9.Location = new Point(3, 945);
            motor9.Name = "motor9";
            motor9.Size = new Size(345, 99);
            motor9.TabIndex = 2;
            // 
            // motor8
            // 
            motor8.BackColor = SystemColors.Control;
            motor8.Location = new Point(3, 840);
            motor8.Name = "motor8";
            motor8.Size = new Size(345, 99);
            motor8.TabIndex = 2;
            // 
            // motor7
            // 
            motor7.BackColor = SystemColors.Control;
            motor7.Location = new Point(3, 735);
            motor7.Name = "motor7";
            motor7.Size = new Size(345, 99);
            motor7.TabIndex = 2;
            // 
            // motor6
            // 
            motor6.BackColor = SystemColors.Control;
            motor6.Location = new Point(3, 630);
            motor6.Name = "motor6";
            motor6.Size = new Size(345, 99);
            motor6.TabIndex = 2;
            // 
            // motor5
            // 
            motor5.BackColor = SystemColors.Control;
            motor5.Location = new Point(3, 525);
            motor5.Name = "motor5";
            motor5.Size = new Size(345, 99);
            motor5.TabIndex = 2;
            // 
            // motor4
            // 
            motor4.BackColor = SystemColors.Control;
            motor4.Location = new Point(3, 420);
            motor4.Name = "motor4";
            motor4.Size = new Size(345, 99);
            motor4.TabIndex = 2;
            // 
            // motor3
            // 
            motor3.BackColor = SystemColors.Control;
            motor3.Location = new Point(3, 315);
            motor3.Name = "motor3";
            motor3.Size = new Size(345, 99);
            motor3.TabIndex = 2;
            // 
            // motor2
            // 
            motor2.BackColor = SystemColors.Control;
            motor2.Location = new Point(3, 210);
            motor2.Name = "motor2";
            motor2.Size = new Size(345, 99);
            motor2.TabIndex = 2;
            // 
            // motor1
            // 
            motor1.BackColor = SystemColors.Control;
            motor1.Location = new Point(3, 105);
            motor1.Name = "motor1";
            motor1.Size = new Size(345, 99);
            motor1.TabIndex = 2;
            // 
            // motor0
            // 
            motor0.BackColor = SystemColors.Control;
            motor0.Location = new Point(3, 0);
            motor0.Name = "motor0";
            motor0.Size = new Size(345, 99);
            motor0.TabIndex = 2;
            // 
            // detailsTab
            // 
            detailsTab.Controls.Add(detailsSearchLabel);
            detailsTab.Controls.Add(detailsListView);
            detailsTab.Controls.Add(detailsSearchTextBox);
            detailsTab.Location = new Point(4, 22);
            detailsTab.Name = "detailsTab";
            detailsTab.Size = new Size(368, 465);
            detailsTab.TabIndex = 3;
            detailsTab.Text = "Details";
            detailsTab.UseVisualStyleBackColor = true;
            detailsTab.Controls.SetChildIndex(detailsSearchTextBox, 0);
            detailsTab.Controls.SetChildIndex(detailsListView, 0);
            detailsTab.Controls.SetChildIndex(detailsSearchLabel, 0);
            // 
            // detailsSearchLabel
            // 
            detailsSearchLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            detailsSearchLabel.AutoSize = true;
            detailsSearchLabel.Location = new Point(216, 6);
            detailsSearchLabel.Name = "detailsSearchLabel";
            detailsSearchLabel.Size = new Size(41, 13);
            detailsSearchLabel.TabIndex = 35;
            detailsSearchLabel.Text = "Search:";
            // 
            // terminalTab
            // 
            terminalTab.Controls.Add(terminalTextBox);
            terminalTab.Location = new Point(4, 22);
            terminalTab.Name = "terminalTab";
            terminalTab.Size = new Size(368, 465);
            terminalTab.TabIndex = 4;
            terminalTab.Text = "Terminal";
            terminalTab.UseVisualStyleBackColor = true;
            // 
            // optionsTab
            // 
            optionsTab.Controls.Add(timeZoneButton);
            optionsTab.Controls.Add(snapshotButton);
            optionsTab.Controls.Add(lookupTablesButton);
            optionsTab.Controls.Add(softwareUpgradeButton);
            optionsTab.Controls.Add(epromToolButton);
            optionsTab.Controls.Add(eventViewerButton);
            optionsTab.Controls.Add(blogButton);
            optionsTab.Controls.Add(newGuiButton);
            optionsTab.Location = new Point(4, 22);
            optionsTab.Name = "optionsTab";
            optionsTab.Size = new Size(368, 465);
            optionsTab.TabIndex = 7;
            optionsTab.Text = "Options";
            optionsTab.UseVisualStyleBackColor = true;
            optionsTab.Controls.SetChildIndex(newGuiButton, 0);
            optionsTab.Controls.SetChildIndex(blogButton, 0);
            optionsTab.Controls.SetChildIndex(eventViewerButton, 0);
            optionsTab.Controls.SetChildIndex(epromToolButton, 0);
            optionsTab.Controls.SetChildIndex(softwareUpgradeButton, 0);
            optionsTab.Controls.SetChildIndex(lookupTablesButton, 0);
            optionsTab.Controls.SetChildIndex(snapshotButton, 0);
            optionsTab.Controls.SetChildIndex(timeZoneButton, 0);
            // 
            // timeZoneButton
            // 
            timeZoneButton.Image = Properties.Resources.iu;
            timeZoneButton.ImageAlign = ContentAlignment.MiddleLeft;
            timeZoneButton.Location = new Point(4, 3);
            timeZoneButton.Name = "timeZoneButton";
            timeZoneButton.Size = new Size(170, 50);
            timeZoneButton.TabIndex = 0;
            timeZoneButton.Text = "Time Zone";
            timeZoneButton.UseVisualStyleBackColor = true;
            timeZoneButton.Click += new EventHandler(timeZoneButton_Click);
            // 
            // snapshotButton
            // 
            snapshotButton.Image = Properties.Resources.it;
            snapshotButton.ImageAlign = ContentAlignment.MiddleLeft;
            snapshotButton.Location = new Point(4, 59);
            snapshotButton.Name = "snapshotButton";
            snapshotButton.Size = new Size(170, 50);
            snapshotButton.TabIndex = 1;
            snapshotButton.Text = "Snapshot";
            snapshotButton.UseVisualStyleBackColor = true;
            snapshotButton.Click += new EventHandler(snapshotButton_Click);
            // 
            // lookupTablesButton
            // 
            lookupTablesButton.Image = Properties.Resources.ir;
            lookupTablesButton.ImageAlign = ContentAlignment.MiddleLeft;
            lookupTablesButton.Location = new Point(192, 3);
            lookupTablesButton.Name = "lookupTablesButton";
            lookupTablesButton.Size = new Size(170, 50);
            lookupTablesButton.TabIndex = 9;
            lookupTablesButton.Text = "Lookup Tables";
            lookupTablesButton.UseVisualStyleBackColor = true;
            lookupTablesButton.Click += new EventHandler(lookupTablesButton_Click);
            // 
            // eventViewerButton
            // 
            eventViewerButton.Image = Properties.Resources.iq;
            eventViewerButton.ImageAlign = ContentAlignment.MiddleLeft;
            eventViewerButton.Location = new Point(192, 59);
            eventViewerButton.Name = "eventViewerButton";
            eventViewerButton.Size = new Size(170, 50);
            eventViewerButton.TabIndex = 11;
            eventViewerButton.Text = "Event Viewer";
            eventViewerButton.UseVisualStyleBackColor = true;
            eventViewerButton.Click += new EventHandler(eventViewerButton_Click);
            // 
            // aboutTab
            // 
            aboutTab.Controls.Add(laserWebPageButton);
            aboutTab.Controls.Add(psuInfoButton);
            aboutTab.Controls.Add(aboutTabTitleLabel);
            aboutTab.Controls.Add(versionLabel);
            aboutTab.Controls.Add(emailAuthorButton);
            aboutTab.Controls.Add(webPageButton);
            aboutTab.Controls.Add(laserManualButton);
            aboutTab.Controls.Add(aboutTabPictureBox);
            aboutTab.Controls.Add(copyrightLabel);
            aboutTab.Location = new Point(4, 22);
            aboutTab.Name = "aboutTab";
            aboutTab.Size = new Size(368, 465);
            aboutTab.TabIndex = 6;
            aboutTab.Text = "About";
            aboutTab.UseVisualStyleBackColor = true;
            aboutTab.Controls.SetChildIndex(copyrightLabel, 0);
            aboutTab.Controls.SetChildIndex(aboutTabPictureBox, 0);
            aboutTab.Controls.SetChildIndex(laserManualButton, 0);
            aboutTab.Controls.SetChildIndex(webPageButton, 0);
            aboutTab.Controls.SetChildIndex(emailAuthorButton, 0);
            aboutTab.Controls.SetChildIndex(versionLabel, 0);
            aboutTab.Controls.SetChildIndex(aboutTabTitleLabel, 0);
            aboutTab.Controls.SetChildIndex(psuInfoButton, 0);
            aboutTab.Controls.SetChildIndex(laserWebPageButton, 0);
            // 
            // laserWebPageButton
            // 
            laserWebPageButton.Image = (Image)resources.GetObject("laserWebPageButton.Image");
            laserWebPageButton.ImageAlign = ContentAlignment.MiddleLeft;
            laserWebPageButton.Location = new Point(185, 196);
            laserWebPageButton.Name = "laserWebPageButton";
            laserWebPageButton.Size = new Size(180, 50);
            laserWebPageButton.TabIndex = 1;
            laserWebPageButton.Text = "Laser Web Page";
            laserWebPageButton.TextAlign = ContentAlignment.MiddleRight;
            laserWebPageButton.UseVisualStyleBackColor = true;
            laserWebPageButton.Click += new EventHandler(laserWebPageButton_Click);
            // 
            // psuInfoButton
            // 
            psuInfoButton.ImageAlign = ContentAlignment.MiddleLeft;
            psuInfoButton.Location = new Point(89, 450);
            psuInfoButton.Name = "psuInfoButton";
            psuInfoButton.Size = new Size(190, 50);
            psuInfoButton.TabIndex = 4;
            psuInfoButton.Text = "PSU Info";
            psuInfoButton.TextAlign = ContentAlignment.MiddleRight;
            psuInfoButton.UseVisualStyleBackColor = true;
            psuInfoButton.Visible = false;
            // 
            // aboutTabTitleLabel
            // 
            aboutTabTitleLabel.AutoSize = true;
            aboutTabTitleLabel.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            aboutTabTitleLabel.Location = new Point(107, 34);
            aboutTabTitleLabel.Name = "aboutTabTitleLabel";
            aboutTabTitleLabel.Size = new Size(155, 29);
            aboutTabTitleLabel.TabIndex = 0;
            aboutTabTitleLabel.Text = "Capone GUI";
            // 
            // photodiode4GraphButton
            // 
            photodiode4GraphButton.Image = (Image)resources.GetObject("photodiode4GraphButton.Image");
            photodiode4GraphButton.Location = new Point(302, 13);
            photodiode4GraphButton.Name = "photodiode4GraphButton";
            photodiode4GraphButton.Size = new Size(46, 36);
            photodiode4GraphButton.TabIndex = 2;
            photodiode4GraphButton.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            label55.AutoSize = true;
            label55.Location = new Point(176, 25);
            label55.Name = "label55";
            label55.Size = new Size(54, 13);
            label55.TabIndex = 1;
            label55.Text = "Power:";
            // 
            // label54
            // 
            label54.AutoSize = true;
            label54.Location = new Point(42, 36);
            label54.Name = "label54";
            label54.Size = new Size(79, 13);
            label54.TabIndex = 1;
            label54.Text = "Temperature:";
            label54.Visible = false;
            // 
            // label45
            // 
            label45.AutoSize = true;
            label45.Location = new Point(42, 19);
            label45.Name = "label45";
            label45.Size = new Size(61, 13);
            label45.TabIndex = 1;
            label45.Text = "Photodiode";
            // 
            // photodiode3GraphButton
            // 
            photodiode3GraphButton.Image = (Image)resources.GetObject("photodiode3GraphButton.Image");
            photodiode3GraphButton.Location = new Point(302, 13);
            photodiode3GraphButton.Name = "photodiode3GraphButton";
            photodiode3GraphButton.Size = new Size(46, 36);
            photodiode3GraphButton.TabIndex = 2;
            photodiode3GraphButton.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            label53.AutoSize = true;
            label53.Location = new Point(176, 25);
            label53.Name = "label53";
            label53.Size = new Size(54, 13);
            label53.TabIndex = 1;
            label53.Text = "Power:";
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Location = new Point(42, 36);
            label52.Name = "label52";
            label52.Size = new Size(79, 13);
            label52.TabIndex = 1;
            label52.Text = "Temperature:";
            label52.Visible = false;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Location = new Point(42, 19);
            label41.Name = "label41";
            label41.Size = new Size(61, 13);
            label41.TabIndex = 1;
            label41.Text = "Photodiode";
            // 
            // photodiode2GraphButton
            // 
            photodiode2GraphButton.Image = (Image)resources.GetObject("photodiode2GraphButton.Image");
            photodiode2GraphButton.Location = new Point(302, 13);
            photodiode2GraphButton.Name = "photodiode2GraphButton";
            photodiode2GraphButton.Size = new Size(46, 36);
            photodiode2GraphButton.TabIndex = 2;
            photodiode2GraphButton.UseVisualStyleBackColor = true;
            // 
            // label50
            // 
            label50.AutoSize = true;
            label50.Location = new Point(176, 25);
            label50.Name = "label50";
            label50.Size = new Size(54, 13);
            label50.TabIndex = 1;
            label50.Text = "Power:";
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.Location = new Point(42, 36);
            label48.Name = "label48";
            label48.Size = new Size(79, 13);
            label48.TabIndex = 1;
            label48.Text = "Temperature:";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new Point(42, 19);
            label34.Name = "label34";
            label34.Size = new Size(61, 13);
            label34.TabIndex = 1;
            label34.Text = "Photodiode";
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.Location = new Point(133, 27);
            label56.Name = "label56";
            label56.Size = new Size(35, 13);
            label56.TabIndex = 1;
            label56.Text = "Board";
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Location = new Point(42, 27);
            label58.Name = "label58";
            label58.Size = new Size(54, 13);
            label58.TabIndex = 1;
            label58.Text = "Processor";
            // 
            // label59
            // 
            label59.AutoSize = true;
            label59.Location = new Point(315, 27);
            label59.Name = "label59";
            label59.Size = new Size(33, 13);
            label59.TabIndex = 1;
            label59.Text = "Head";
            // 
            // label57
            // 
            label57.AutoSize = true;
            label57.Location = new Point(224, 27);
            label57.Name = "label57";
            label57.Size = new Size(41, 13);
            label57.TabIndex = 1;
            label57.Text = "System";
            // 
            // label61
            // 
            label61.AutoSize = true;
            label61.Location = new Point(133, 27);
            label61.Name = "label61";
            label61.Size = new Size(43, 13);
            label61.TabIndex = 1;
            label61.Text = "Soft";
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Location = new Point(42, 27);
            label60.Name = "label60";
            label60.Size = new Size(44, 13);
            label60.TabIndex = 1;
            label60.Text = "Hard";
            // 
            // photodiode1GraphButton
            // 
            photodiode1GraphButton.Image = (Image)resources.GetObject("photodiode1GraphButton.Image");
            photodiode1GraphButton.Location = new Point(302, 13);
            photodiode1GraphButton.Name = "photodiode1GraphButton";
            photodiode1GraphButton.Size = new Size(46, 36);
            photodiode1GraphButton.TabIndex = 2;
            photodiode1GraphButton.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new Point(176, 25);
            label38.Name = "label38";
            label38.Size = new Size(54, 13);
            label38.TabIndex = 1;
            label38.Text = "Power:";
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Location = new Point(42, 36);
            label44.Name = "label44";
            label44.Size = new Size(79, 13);
            label44.TabIndex = 1;
            label44.Text = "Temperature:";
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Location = new Point(42, 19);
            label37.Name = "label37";
            label37.Size = new Size(61, 13);
            label37.TabIndex = 1;
            label37.Text = "Photodiode";
            // 
            // productCodeLabel
            // 
            productCodeLabel.AutoSize = true;
            productCodeLabel.Location = new Point(42, 16);
            productCodeLabel.Name = "productCodeLabel";
            productCodeLabel.Size = new Size(37, 13);
            productCodeLabel.TabIndex = 7;
            productCodeLabel.Text = "Product";
            // 
            // serialNumberLabel
            // 
            serialNumberLabel.AutoSize = true;
            serialNumberLabel.Location = new Point(42, 34);
            serialNumberLabel.Name = "serialNumberLabel";
            serialNumberLabel.Size = new Size(49, 13);
            serialNumberLabel.TabIndex = 6;
            serialNumberLabel.Text = "Serial";
            // 
            // processorLed
            // 
            processorLed.Image = (Image)resources.GetObject("processorLed.Image");
            processorLed.Location = new Point(6, 19);
            processorLed.Name = "processorLed";
            processorLed.Size = new Size(30, 30);
            processorLed.State = Led.LedState.Off;
            processorLed.TabIndex = 0;
            processorLed.TabStop = false;
            // 
            // headInterlockLed
            // 
            headInterlockLed.Image = (Image)resources.GetObject("headInterlockLed.Image");
            headInterlockLed.Location = new Point(279, 19);
            headInterlockLed.Name = "headInterlockLed";
            headInterlockLed.Size = new Size(30, 30);
            headInterlockLed.State = Led.LedState.Off;
            headInterlockLed.TabIndex = 0;
            headInterlockLed.TabStop = false;
            // 
            // systemInterlockLed
            // 
            systemInterlockLed.Image = (Image)resources.GetObject("systemInterlockLed.Image");
            systemInterlockLed.Location = new Point(188, 19);
            systemInterlockLed.Name = "systemInterlockLed";
            systemInterlockLed.Size = new Size(30, 30);
            systemInterlockLed.State = Led.LedState.Off;
            systemInterlockLed.TabIndex = 0;
            systemInterlockLed.TabStop = false;
            // 
            // customerSoftInterlockLed
            // 
            customerSoftInterlockLed.Image = (Image)resources.GetObject("customerSoftInterlockLed.Image");
            customerSoftInterlockLed.Location = new Point(97, 19);
            customerSoftInterlockLed.Name = "customerSoftInterlockLed";
            customerSoftInterlockLed.Size = new Size(30, 30);
            customerSoftInterlockLed.State = Led.LedState.Off;
            customerSoftInterlockLed.TabIndex = 0;
            customerSoftInterlockLed.TabStop = false;
            // 
            // customerHardInterlockLed
            // 
            customerHardInterlockLed.Image = (Image)resources.GetObject("customerHardInterlockLed.Image");
            customerHardInterlockLed.Location = new Point(6, 19);
            customerHardInterlockLed.Name = "customerHardInterlockLed";
            customerHardInterlockLed.Size = new Size(30, 30);
            customerHardInterlockLed.State = Led.LedState.Off;
            customerHardInterlockLed.TabIndex = 0;
            customerHardInterlockLed.TabStop = false;
            // 
            // CaponeGuiForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(398, 548);
            Controls.Add(tabControl);
            // The base form's own buttons and text sit on the form itself, as the child-index lines below expect.
            Controls.AddRange(new Control[] { wrikeButton, externalPowerText, tileFormsButton, settingsButton, scriptButton, lockoutButton, excelExportButton, commandPromptButton, graphButton });
            // Capone places no Wrike button: it stays hidden, as RenriRel's.
            wrikeButton.Visible = false;
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimumSize = new Size(414, 586);
            Name = "CaponeGuiForm";
            Text = "Capone GUI";
            Load += new EventHandler(CaponeGuiForm_Load);
            Shown += new EventHandler(CaponeGuiForm_Shown);
            Resize += new EventHandler(CaponeGuiForm_Resize);
            Controls.SetChildIndex(wrikeButton, 0);
            Controls.SetChildIndex(externalPowerText, 0);
            Controls.SetChildIndex(tabControl, 0);
            Controls.SetChildIndex(tileFormsButton, 0);
            Controls.SetChildIndex(settingsButton, 0);
            Controls.SetChildIndex(scriptButton, 0);
            Controls.SetChildIndex(lockoutButton, 0);
            Controls.SetChildIndex(excelExportButton, 0);
            Controls.SetChildIndex(commandPromptButton, 0);
            Controls.SetChildIndex(graphButton, 0);
            ((ISupportInitialize)connectionLed).EndInit();
            ((ISupportInitialize)keySwitchLed).EndInit();
            ((ISupportInitialize)shutterLed).EndInit();
            ((ISupportInitialize)faultsLed).EndInit();
            ((ISupportInitialize)aboutTabPictureBox).EndInit();
            connectionGroupBox.ResumeLayout(false);
            connectionGroupBox.PerformLayout();
            shutterGroupBox.ResumeLayout(false);
            shutterGroupBox.PerformLayout();
            faultsGroupBox.ResumeLayout(false);
            faultsGroupBox.PerformLayout();
            tabControl.ResumeLayout(false);
            statusTab.ResumeLayout(false);
            statusGroupBox.ResumeLayout(false);
            statusGroupBox.PerformLayout();
            ((ISupportInitialize)powerSetPercentNumericUpDown).EndInit();
            ((ISupportInitialize)laserStateLed).EndInit();
            keySwitchGroupBox.ResumeLayout(false);
            keySwitchGroupBox.PerformLayout();
            motorTab.ResumeLayout(false);
            detailsTab.ResumeLayout(false);
            detailsTab.PerformLayout();
            terminalTab.ResumeLayout(false);
            terminalTab.PerformLayout();
            optionsTab.ResumeLayout(false);
            aboutTab.ResumeLayout(false);
            aboutTab.PerformLayout();
            ((ISupportInitialize)processorLed).EndInit();
            ((ISupportInitialize)headInterlockLed).EndInit();
            ((ISupportInitialize)systemInterlockLed).EndInit();
            ((ISupportInitialize)customerSoftInterlockLed).EndInit();
            ((ISupportInitialize)customerHardInterlockLed).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
