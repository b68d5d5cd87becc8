/*
 * Builds a device-control window that adds a third diode, a seed servo, a fifth photodiode,
 * diode-3 temperature and trigger-adjust panels to the base Monaco form. The constructor binds the
 * up-down controls to device parameter names, subscribes to the data logger's connection, new-data
 * and access-level events, and clears the form. Those events arrive on any thread and are
 * marshalled onto the UI thread; each one then updates cached values, LEDs and labels, or calls
 * UpdateForm to re-apply visibility, panel positions and the target-state choices. The isBlue flag
 * comes from either the connection-time parameter read or a data update, and it decides which
 * panels and state names appear. Closing the form removes the three subscriptions and nulls their
 * fields, and late cross-thread calls check those fields before invoking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BaseGui;

using DraveLia;

using MonacoGui;

namespace MonacoHeGui
{
    /// <summary>
    /// Subclass of the shared Monaco form. Several base members are overridden here: state
    /// selection, repetition-rate handling, graph buttons and upgrade settings. The extra diode and
    /// servo controls are declared in this class.
    /// </summary>
    public class MonacoHeGuiForm : MonacoBaseGuiForm
    {
        #region 'Private Variables'

        /// <summary>
        /// Last values received through OnNewData for the diode-3 and seed servo loops. They are
        /// cached so later updates and confirmations can compare against them. diode3ServoSetPoint
        /// is read by the photodiode set-point validator.
        /// </summary>
        private double diode3ServoCurrent;
        private double diode3ServoReading;
        private double diode3ServoSetPoint;
        private double diode3ServoLimit;
        private double seedServoCurrent;
        private double seedServoReading;
        private double seedServoSetPoint;
        private double seedServoLimit;
        /// <summary>
        /// Last voltage received for the fifth photodiode. Values above 0.1 turn its LED red.
        /// </summary>
        private double photodiodeSlapVoltage;
        /// <summary>
        /// Set from a device parameter on connect or from a data update, and reset to false in
        /// ClearForm. It gates the diode-3, photodiode-5 and diode-3 temperature panels, the panel
        /// offsets, and which target-state names UpdateForm offers.
        /// </summary>
        private bool isBlue;
        private double diode3Temperature;
        private double diode3TemperatureSet;
        /// <summary>
        /// The raw integers received for the diode-3 temperature loop. diode3TempState (0 to 5)
        /// chooses the LED colour and label text, and it also picks the value diode3TempLed_Click
        /// sends.
        /// </summary>
        private int diode3TempErrorCode;
        private int diode3TempState;
        /// <summary>
        /// Last trigger-adjust value and trigger monitor voltage received. The adjust value is
        /// mirrored into triggerAdjustUpDown.
        /// </summary>
        private double triggerAdjustValue;
        private double triggerMonitorVoltage;

        /// <summary>
        /// Divider received from the device and used in AmplifierRepRate and
        /// FillOutputRepRateComboBox. ClearForm resets it to 0, which makes AmplifierRepRate return
        /// 0 and keeps the combo offset at 1 until a new value arrives.
        /// </summary>
        private int repRateDividerOption;
        #endregion

        #region 'Designer Variables'

        /// <summary>
        /// Designer component container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls for the panels this form adds. InitializeComponent places them
        /// on the inherited tab pages.
        /// </summary>
        private System.Windows.Forms.GroupBox diode3CtrlGroupBox;
        private BaseGui.GuiUpDownControl diode3ServoCurrentSetUpDown;
        private System.Windows.Forms.Label diode3Label6;
        private BaseGui.GuiUpDownControl diode3ServoPhotodiodeSetUpDown;
        private System.Windows.Forms.Label diode3Label5;
        private System.Windows.Forms.Label diode3Label7;
        private System.Windows.Forms.Label diode3ServoVoltLabel;
        private System.Windows.Forms.Button diode3ServoAdjustButton;
        private DraveLia.Led diode3CtrlLed;
        private System.Windows.Forms.GroupBox spareGroupBox;
        private System.Windows.Forms.GroupBox seedServoGroupBox;
        private BaseGui.GuiUpDownControl seedServoCurrentSetUpDown;
        private System.Windows.Forms.Label seedServoLabel6;
        private BaseGui.GuiUpDownControl seedRatedCurrentSetUpDown;
        private System.Windows.Forms.Label seedServoLabel8;
        private System.Windows.Forms.Label seedServoLabel7;
        private System.Windows.Forms.Label seedServoCurrentLabel;
        private System.Windows.Forms.Button seedServoAdjustButton;
        private DraveLia.Led seedServoCtrlLed;
        private System.Windows.Forms.GroupBox photodiode5GroupBox;
        /// <summary>
        /// These photodiode-5 controls are protected, unlike the other added controls, so derived
        /// forms can reach them.
        /// </summary>
        protected System.Windows.Forms.Button photodiodeSlapButton;
        protected System.Windows.Forms.Label label98;
        protected System.Windows.Forms.Label photodiodeSlapVoltageLabel;
        protected DraveLia.Led photodiodeSlapLed;
        private System.Windows.Forms.GroupBox diode3TempGroupBox;
        private BaseGui.GuiUpDownControl diode3TempSetUpDown;
        private System.Windows.Forms.Button diode3TempGraphButton;
        private System.Windows.Forms.Label diode3TempSetLabel;
        private System.Windows.Forms.Label diode3TempActualLabel;
        private System.Windows.Forms.Label diode3TempStateLabel;
        private System.Windows.Forms.Label diode3TempErrorLabel;
        private System.Windows.Forms.Label diode3TempLabel;
        private DraveLia.Led diode3TempLed;
        private System.Windows.Forms.GroupBox triggerAdjustGroupBox;
        private BaseGui.GuiUpDownControl triggerAdjustUpDown;
        private System.Windows.Forms.Label triggerAdjustLabel;
        private System.Windows.Forms.Label triggerMonitorLabel;
        private System.Windows.Forms.Label triggerMonitorValueLabel;
        private System.Windows.Forms.Label seedServoLabel5;
        private System.Windows.Forms.Label seedServoLabel3;
        private System.Windows.Forms.Label seedServoLabel4;
        private System.Windows.Forms.Label diode3Label3;
        private System.Windows.Forms.Label diode3Label4;
        #endregion

        #region 'Overridden Virtual Variables'

        /// <summary>
        /// Starts the target-state combo on the text Disabled when the form loads. UpdateForm
        /// rewrites this text later only if an item is selected.
        /// </summary>
        private void MonacoHeGuiForm_Load(object sender, EventArgs e)
        {
            targetStateComboBox.Text = "Disabled";
        }

        /// <summary>
        /// Handlers kept in fields so SytaZoForm_FormClosing can remove exactly the instances added
        /// in the constructor. The null checks in the cross-thread branches also use these fields
        /// to tell whether the form is still subscribed.
        /// </summary>
        private DataLogger.ConnectionDelegate connectionEventDelegate;
        private DataLogger.NewDataDelegate onNewDataDelegate;
        private DataLogger.AccessLevelChangeDelegate accessLevelChangeEvent;

        /// <summary>
        /// Once the form is shown, the diode-3 temperature box is placed after the diode-2 box in
        /// the temperature stack, and the trigger-adjust box after the pulse-width box in the
        /// triggering stack. CaptureLayout is called only after both insertions, so the captured
        /// layout includes the two new boxes.
        /// </summary>
        private void MonacoHeGuiForm_Shown(object sender, EventArgs e)
        {
            controlStacks.InsertAfter(temperatureTabPage, diode2TempGroupBox, diode3TempGroupBox);
            controlStacks.InsertAfter(triggeringTabPage, pulseWidthAdjustmentGroupBox, triggerAdjustGroupBox);
            controlStacks.CaptureLayout();
        }

        /// <summary>
        /// True means the next OnNewData batch is accepted without the timestamp/assumed-value
        /// filter. ClearForm and each connection set it to true; OnNewData sets it to false after
        /// each batch, so only the first batch after a connect or clear bypasses the filter.
        /// </summary>
        private bool hardwareDetected = true;
        /// <summary>
        /// MDI-child constructor: builds the form through the parentless constructor, then attaches
        /// it to the given MDI parent.
        /// </summary>
        public MonacoHeGuiForm(System.Windows.Forms.Form mdiParent) : this((BaseGui.BaseGuiForm)null) 
        { 
            this.MdiParent = mdiParent; 
        }

        /// <summary>
        /// Parameterless constructor; delegates with a null parent GUI form.
        /// </summary>
        public MonacoHeGuiForm()
        : this((BaseGui.BaseGuiForm)null)
        {
        }

        /// <summary>
        /// Main constructor. InitializeComponent must run first, because every later statement uses
        /// designer-created controls. The flags set next switch off base-form features this variant
        /// does not show.
        /// </summary>
        public MonacoHeGuiForm(BaseGui.BaseGuiForm parentGuiForm)
            : base(parentGuiForm)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            diode3Name = "DIODE-3";
            pulsesInAmplifierRepRateComboBox = false;
            showPulseEQmodeCheckbox = false;
            showDividedModeCheckBox = false;
            showTriggerModeText = false;
            restoreWindowsOnCustomerConnection = false;
            // Fixed label text for the inherited diode-3 servo current label. It is not bound to a
            // parameter here.
            diode3ServoCurrentLabel2.Text = "10 mA";
            // Hidden until OnAccessLevelChange finds FieldService access or higher on a
            // non-simulated connection.
            triggerAdjustGroupBox.Visible = false;
            allowInterpolation = false;
            seederBurstShapeToolButton.Visible = false;
            disableOutputRepRateComboWhileConfiguring = true;

            //Configure up down controls
            diode3ServoCurrentSetUpDown.Configure("DIODES:D3-SERVO-CURRENT-SET-POINT", "mA", this);
            diode3ServoPhotodiodeSetUpDown.Configure("DIODES:D3-SERVO-PD-SET-POINT", "mV", "F6", this);
            // Hooks the confirmation check, so raising the photodiode set point from zero first
            // passes ConfirmSafetyState.
            diode3ServoPhotodiodeSetUpDown.ValueChanged += diode3ServoPhotodiodeSetUpDown_ValueChanged;
            seedServoCurrentSetUpDown.Configure("SEED:SERVO-CURRENT-SET-POINT", "mA", this);
            // This overload takes three parameter names instead of a unit.
            seedRatedCurrentSetUpDown.Configure("SEED:SERVO-MAX-RATED-CURRENT", "SEED:SERVO-INITIAL-SET-CURRENT", "SEED:SERVO-MAX-RATED-CURRENT", this);
            diode3TempSetUpDown.Configure(ResourceStrings.GetString(29298), ResourceStrings.GetString(29289), ResourceStrings.GetString(29294), this);
            triggerAdjustUpDown.Configure(ResourceStrings.GetString(29270), ResourceStrings.GetString(29254), ResourceStrings.GetString(29254), this);

            // Delegates are created once and stored, so the same instances can be removed on
            // close. The access-level event is static on DataLogger, which makes removal on close
            // the only thing that detaches this form from it.
            connectionEventDelegate = new DataLogger.ConnectionDelegate(OnConnectionEvent);
            dataLogger.connectionEvent += connectionEventDelegate; // not added by designer
            onNewDataDelegate = new DataLogger.NewDataDelegate(OnNewData);
            dataLogger.newDataEvent += onNewDataDelegate; // not added by designer
            accessLevelChangeEvent = new DataLogger.AccessLevelChangeDelegate(OnAccessLevelChange);
            DataLogger.accessLevelChangeEvent += accessLevelChangeEvent; // not added by designer

            // Resets every displayed value and flag to the disconnected state before any event can
            // arrive.
            ClearForm();
        }

        /// <summary>
        /// Lets the base form open further windows of this same type, with this form as their
        /// parent.
        /// </summary>
        protected override BaseGuiForm CreateNewGuiWindow()
        {
            return new MonacoHeGuiForm(this);
        }

        /// <summary>
        /// Connection handler raised by the data logger. When called off the UI thread it
        /// re-invokes itself synchronously with the same arguments and returns. It returns first if
        /// the form is already disposed.
        /// </summary>
        private void OnConnectionEvent(bool connected, string serialNumber, int port)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                DataLogger.ConnectionDelegate cd = new DataLogger.ConnectionDelegate(OnConnectionEvent);
                Invoke(cd, new object[] { connected, serialNumber, port });
                return;
            }
            // On connect the serial number goes into the title and the next data batch is marked
            // as accepted unconditionally. isBlue is true only when the MON-SSHG-PRESENT read
            // succeeds and returns 1; a failed read counts as false. UpdateForm then applies the
            // result.
            if (connected)
            {
                Text = "Device Control:  " + dataLogger.serialNumber;
                hardwareDetected = true;
                int value;
                isBlue = dataLogger.iSerial.GetParam("MON-SSHG-PRESENT", out value) && value == 1;
                UpdateForm();
            }
            else
            {
                // On disconnect the title changes and ClearForm blanks the readings and disables
                // the buttons.
                Text = "Device Control - Not Connected";
                ClearForm();
            }
        }

        /// <summary>
        /// Sets the repetition-rate scale from the lookup table version. A successful read with
        /// version 2 or higher gives 1000, and an older version gives 1. A failed read also gives
        /// 1000, so the newer scale is the default. The base result is passed through unchanged.
        /// </summary>
        protected override bool ReadLookupVersion()
        {
            bool readSuccess = base.ReadLookupVersion();
            if (readSuccess) repRateScale = lookupVersion >= 2 ? 1000 : 1;
            else repRateScale = 1000;
            return readSuccess;
        }

        /// <summary>
        /// Hides the base ClearForm with a new method instead of overriding it; the base version
        /// runs in the middle. lmPower is set to 100 and repRateDividerOption to 0, so
        /// repetition-rate calculations yield 0 until fresh data arrives.
        /// </summary>
        protected void ClearForm()
        {
            hardwareDetected = true;
            base.ClearForm();
            photodiodeSlapButton.Enabled = false;
            isBlue = false;
            lmPower = 100.0F;
            repRateDividerOption = 0;
            triggerMonitorValueLabel.Text = "";
            triggerAdjustUpDown.Enabled = false;
            // The servo labels, buttons and LEDs are reset only when diode3ServoVoltLabel exists,
            // which skips them if this runs before the designer fields are assigned.
            if (diode3ServoVoltLabel != null)
            {
                diode3ServoVoltLabel.Text = "";
                diode3ServoAdjustButton.Enabled = false;
                diode3CtrlLed.State = Led.LedState.Off;
                seedServoCurrentLabel.Text = "";
                seedServoAdjustButton.Enabled = false;
                seedServoCtrlLed.State = Led.LedState.Off;
            }
        }

        /// <summary>
        /// Unsubscribes only when nothing earlier has cancelled the close. Each delegate field is
        /// set to null after removal. OnNewData and OnAccessLevelChange test those fields before
        /// marshalling, so a data or access-level event already queued on another thread stops
        /// instead of invoking into a closing form.
        /// </summary>
        protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                if (connectionEventDelegate != null)
                {
                    dataLogger.connectionEvent -= connectionEventDelegate;
                    connectionEventDelegate = null;
                }
                if (onNewDataDelegate != null)
                {
                    dataLogger.newDataEvent -= onNewDataDelegate;
                    onNewDataDelegate = null;
                }
                if (accessLevelChangeEvent != null)
                {
                    DataLogger.accessLevelChangeEvent -= accessLevelChangeEvent;
                    accessLevelChangeEvent = null;
                }
                base.SytaZoForm_FormClosing(sender, e);
            }
        }

        /// <summary>
        /// Recomputes the layout for the current isBlue, access level and connection state. It
        /// shows or hides the blue-only panels, shifts the servo and safety controls by one
        /// photodiode-row pitch, rebuilds the target-state choices, and finally asks controlStacks
        /// to lay out again. It is called on connect, on the data item that changes isBlue, and on
        /// every access-level change.
        /// </summary>
        private void UpdateForm()
        {
            // The three blue-only panels share one rule: blue hardware, FieldService access or
            // higher, and a live serial connection.
            diode3GroupBox.Visible = isBlue && (dataLogger.accessLevel >= AccessLevel.FieldService) && dataLogger.iSerial.connected;
            photodiode5GroupBox.Visible = isBlue && (dataLogger.accessLevel >= AccessLevel.FieldService) && dataLogger.iSerial.connected;
            diode3TempGroupBox.Visible = isBlue && (dataLogger.accessLevel >= AccessLevel.FieldService) && dataLogger.iSerial.connected;

            // Panel positions are adjusted only after the base form has recorded the photodiode-1
            // label position, which is -1 until then.
            if (originalPhotodiode1LabelTop != -1)
            {
                if (isBlue)
                {
                    // The row pitch is the distance between two stacked boxes. For example, diode1
                    // at Top 10 and diode2 at Top 90 give a pitch of 80. With diode3 at 170, the
                    // servo box goes to 250; without blue hardware it goes to diode2 + 80 = 170
                    // instead.
                    diode3CtrlGroupBox.Top = diode3GroupBox.Top + (diode2GroupBox.Top - diode1GroupBox.Top);
                    // The safety row sitting at the same Top as photodiode 5 marks it as not yet
                    // shifted. It then moves down by one photodiode pitch together with the
                    // all-photodiodes button and labels, so repeated blue updates do not stack the
                    // offset.
                    if (safetyEnableGroupBox.Top == photodiode5GroupBox.Top)
                    {
                        safetyEnableGroupBox.Top += (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        safetySignalGroupBox.Top += (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        safetyLatchGroupBox.Top += (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        photodiodeAllButton.Top += (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        photodiode1Label.Top += (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        photodiode2Label.Top += (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                    }
                }
                else
                {
                    diode3CtrlGroupBox.Top = diode2GroupBox.Top + (diode2GroupBox.Top - diode1GroupBox.Top);
                    // For non-blue hardware the same controls move up one photodiode pitch
                    // whenever the safety row is not at photodiode 5's Top.
                    if (safetyEnableGroupBox.Top != photodiode5GroupBox.Top)
                    {
                        safetyEnableGroupBox.Top -= (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        safetySignalGroupBox.Top -= (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        safetyLatchGroupBox.Top -= (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        photodiodeAllButton.Top -= (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        photodiode1Label.Top -= (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                        photodiode2Label.Top -= (photodiode2GroupBox.Top - photodiode1GroupBox.Top);
                    }
                }
            }

            // The state list is rebuilt only when something is selected. oldText keeps the
            // selection, so it can be mapped to an equivalent name when its item is removed.
            if (targetStateComboBox.SelectedIndex >= 0)
            {
                string oldText = targetStateComboBox.Text;
                if (isBlue)
                {
                    // Blue hardware below FieldService offers only LASER-ON and SAFETY-CLEAR, at
                    // indices 0 and 1. A selection of LASERON becomes SAFETY-CLEAR, and any
                    // selection other than SAFETY-CLEAR becomes LASER-ON.
                    if (dataLogger.accessLevel < AccessLevel.FieldService)
                    {
                        if (targetStateComboBox.Items.Contains("FACTORY"))
                        {
                            targetStateComboBox.Items.Remove("FACTORY");
                        }
                        if (targetStateComboBox.Items.Contains("STANDBY"))
                        {
                            targetStateComboBox.Items.Remove("STANDBY");
                        }
                        if (targetStateComboBox.Items.Contains("PREPARE-TO-START"))
                        {
                            targetStateComboBox.Items.Remove("PREPARE-TO-START");
                        }
                        if (targetStateComboBox.Items.Contains("LASERON"))
                        {
                            targetStateComboBox.Items.Remove("LASERON");
                        }
                        if (!targetStateComboBox.Items.Contains("LASER-ON"))
                        {
                            targetStateComboBox.Items.Insert(0, "LASER-ON");
                        }
                        if (!targetStateComboBox.Items.Contains("SAFETY-CLEAR"))
                        {
                            targetStateComboBox.Items.Insert(1, "SAFETY-CLEAR");
                        }
                        if (oldText == "LASERON")
                        {
                            targetStateComboBox.Text = "SAFETY-CLEAR";
                        }
                        else if (oldText != "SAFETY-CLEAR")
                        {
                            targetStateComboBox.Text = "LASER-ON";
                        }
                    }
                    else
                    {
                        // Blue hardware at FieldService or above gets the full list: FACTORY,
                        // STANDBY, PREPARE-TO-START, LASER-ON and LASERON, each inserted at its
                        // own index only if missing. SAFETY-CLEAR is removed, and a SAFETY-CLEAR
                        // selection is mapped to LASERON.
                        if (!targetStateComboBox.Items.Contains("FACTORY"))
                        {
                            targetStateComboBox.Items.Insert(0, "FACTORY");
                        }
                        if (!targetStateComboBox.Items.Contains("STANDBY"))
                        {
                            targetStateComboBox.Items.Insert(1, "STANDBY");
                        }
                        if (!targetStateComboBox.Items.Contains("PREPARE-TO-START"))
                        {
                            targetStateComboBox.Items.Insert(2, "PREPARE-TO-START");
                        }
                        if (!targetStateComboBox.Items.Contains("LASER-ON"))
                        {
                            targetStateComboBox.Items.Insert(3, "LASER-ON");
                        }
                        if (!targetStateComboBox.Items.Contains("LASERON"))
                        {
                            targetStateComboBox.Items.Insert(4, "LASERON");
                        }
                        if (targetStateComboBox.Items.Contains("SAFETY-CLEAR"))
                        {
                            targetStateComboBox.Items.Remove("SAFETY-CLEAR");
                        }
                        if (oldText == "SAFETY-CLEAR")
                        {
                            targetStateComboBox.Text = "LASERON";
                        }
                    }
                    // On blue hardware the combo is shown only at HardwareSupport access or higher
                    // on a live connection.
                    targetStateComboBox.Visible = (dataLogger.accessLevel >= AccessLevel.HardwareSupport && dataLogger.iSerial.connected);
                }
                else
                {
                    // Non-blue hardware gets FACTORY, STANDBY, PREPARE-TO-START and LASERON, each
                    // inserted only if missing. It loses both blue-only names: a SAFETY-CLEAR
                    // selection becomes LASERON and a LASER-ON selection becomes FACTORY. The
                    // combo shows from FieldService access upward.
                    if (!targetStateComboBox.Items.Contains("FACTORY"))
                    {
                        targetStateComboBox.Items.Insert(0, "FACTORY");
                    }
                    if (!targetStateComboBox.Items.Contains("STANDBY"))
                    {
                        targetStateComboBox.Items.Insert(2, "STANDBY");
                    }
                    if (!targetStateComboBox.Items.Contains("PREPARE-TO-START"))
                    {
                        targetStateComboBox.Items.Insert(3, "PREPARE-TO-START");
                    }
                    if (!targetStateComboBox.Items.Contains("LASERON"))
                    {
                        targetStateComboBox.Items.Insert(4, "LASERON");
                    }
                    if (targetStateComboBox.Items.Contains("LASER-ON"))
                    {
                        targetStateComboBox.Items.Remove("LASER-ON");
                    }
                    if (targetStateComboBox.Items.Contains("SAFETY-CLEAR"))
                    {
                        targetStateComboBox.Items.Remove("SAFETY-CLEAR");
                    }
                    if (oldText == "SAFETY-CLEAR")
                    {
                        targetStateComboBox.Text = "LASERON";
                    }
                    if (oldText == "LASER-ON")
                    {
                        targetStateComboBox.Text = "FACTORY";
                    }
                    targetStateComboBox.Visible = (dataLogger.accessLevel >= AccessLevel.FieldService && dataLogger.iSerial.connected);
                }
            }
            // Reflows the stacked panels after the visibility changes above.
            controlStacks.UpdateLayout();
        }

        /// <summary>
        /// Opens the shared settings dialog with the ThermaTrack confirmation hidden and
        /// customer-mode tab hiding turned on.
        /// </summary>
        protected override void settingsButton_Click(object sender, System.EventArgs e)
        {
            BaseGui.SettingsForm dlg = new BaseGui.SettingsForm(this);
            dlg.confirmThermaTrackCheckBox.Visible = false;
            dlg.hideTabsInCustomerMode = true;
            ShowSettingsForm(dlg);
        }

        /// <summary>
        /// New-data handler from the data logger. Off the UI thread it re-invokes itself
        /// synchronously, but only while onNewDataDelegate is still set, so a batch arriving during
        /// close is dropped. Each item is matched by parameter name, and its value is stored and
        /// shown in the matching control.
        /// </summary>
        public void OnNewData(LogDataList paramsList)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                if (onNewDataDelegate != null)
                {
                    DataLogger.NewDataDelegate dataDelegate = new DataLogger.NewDataDelegate(OnNewData);
                    Invoke(dataDelegate, new object[] { paramsList });
                }
                return;
            }
            if (paramsList != null)
            {
                // onNewDataRunning counts batches being handled. The decrement sits after the
                // catch, so it happens whether or not the batch throws an Exception.
                onNewDataRunning++;
                try
                {
                    for (LinkedListNode<LogData> param = paramsList.First; param != null; param = param.Next)
                    {
                        LogData logData = param.Value;
                        // An item passes in any of three cases. In the first, it is no older than
                        // the batch timestamp, or it is a missed-trigger count, and it is not an
                        // assumed value. In the second, the connection is in production-test mode.
                        // In the third, this is the first batch after a connect or clear.
                        if ((logData.timeStamp >= paramsList.timeStamp || logData.param.StartsWith("SYSTEM:MISSED-TRIGGERS")) && !logData.assumedValue
                        || dataLogger.connectionMode == DataLogger.ConnectionModes.ProductionTest || this.hardwareDetected)
                        {
                            if (logData.dataValid && logData.param != null)
                            {
                                string name = logData.param;
                                if (name == ResourceStrings.GetString(29670))
                                {
                                    // A new divider changes the available output rates, so the
                                    // combo is refilled before the displayed rate is updated.
                                    repRateDividerOption = (int)logData.data;
                                    FillOutputRepRateComboBox();
                                    UpdateOutputRepRateDisplay();
                                }
                                else if (name == ResourceStrings.GetString(29676))
                                {
                                    triggerAdjustValue = logData.data;
                                    // Mirrors the device value into the control, and enables
                                    // editing only after a real value has arrived.
                                    triggerAdjustUpDown.Value = (decimal)triggerAdjustValue;
                                    triggerAdjustUpDown.Enabled = true;
                                }
                                else if (name == ResourceStrings.GetString(29653))
                                {
                                    triggerMonitorVoltage = logData.data;
                                    triggerMonitorValueLabel.Text = triggerMonitorVoltage.ToString(ResourceStrings.GetString(29514)) + "V";
                                }
                                else if (name == ResourceStrings.GetString(29659))
                                {
                                    // The data value 1 means blue hardware; the layout is rebuilt
                                    // immediately.
                                    isBlue = logData.data == 1f;
                                    UpdateForm();
                                }
                                else if (name == ResourceStrings.GetString(29632))
                                {
                                    // Both servo LEDs follow the diode-3 on flag: red when on,
                                    // grey when off.
                                    diode3On = logData.data == 1f;
                                    if (diode3On)
                                    {
                                        diode3CtrlLed.State = Led.LedState.Red;
                                        seedServoCtrlLed.State = Led.LedState.Red;
                                    }
                                    else
                                    {
                                        diode3CtrlLed.State = Led.LedState.Grey;
                                        seedServoCtrlLed.State = Led.LedState.Grey;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29639))
                                {
                                    diode3Current = logData.data;
                                    diode3CurrentText1.Text = diode3Current.ToString("f3") + "mA";
                                    diode3CurrentGraphButton.Enabled = true;
                                    diodeAllCurrentGraphButton.Enabled = true;
                                    // The LED turns red only for a set current above 0.01 that has
                                    // reached more than half of the set value. For example, set
                                    // 6.0 and actual 3.5: 3.5 > 3.0, so red. With actual 2.9 it
                                    // stays grey.
                                    if (diode3SetCurrent > 0.01 && diode3Current > 0.5 * diode3SetCurrent)
                                    {
                                        diode3CurrentLed.State = Led.LedState.Red;
                                    }
                                    else
                                    {
                                        diode3CurrentLed.State = Led.LedState.Grey;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29644))
                                {
                                    diode3SetCurrent = logData.data;
                                    // The set value is rounded to four places. If it lies within
                                    // the rated value and the control's Maximum is still above the
                                    // rated value, Maximum is lowered to the rated value. For
                                    // example, rated 8.0 and set 5.0 give Maximum 8.0.
                                    decimal value = Math.Round((decimal)diode3SetCurrent, 4);
                                    diode3CurrentSetUpDown.Value = value;
                                    if (value <= diode3RatedCurrentSetUpDown.Value && diode3CurrentSetUpDown.Maximum > diode3RatedCurrentSetUpDown.Value)
                                    {
                                        diode3CurrentSetUpDown.Maximum = diode3RatedCurrentSetUpDown.Value;
                                    }
                                    // Same half-of-set test as for the actual-current item,
                                    // re-evaluated because the set value changed.
                                    if (diode3SetCurrent > 0.01 && diode3Current > 0.5 * diode3SetCurrent)
                                    {
                                        diode3CurrentLed.State = Led.LedState.Red;
                                    }
                                    else
                                    {
                                        diode3CurrentLed.State = Led.LedState.Grey;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29492))
                                {
                                    diode3RatedCurrent = logData.data;
                                    decimal value = Math.Round((decimal)diode3RatedCurrent, 4);
                                    diode3RatedCurrentSetUpDown.Value = value;
                                    // The rated value becomes the set-current control's Maximum,
                                    // but only if the current setting does not already exceed it.
                                    if (diode3CurrentSetUpDown.Value <= value) diode3CurrentSetUpDown.Maximum = value;
                                }
                                else if (name == "DIODE3:AMPLITUDE")
                                {
                                    // Stored only; nothing on this form displays the drive
                                    // amplitude.
                                    diode3CurrentDrive = logData.data;
                                }
                                else if (name == ResourceStrings.GetString(29476))
                                {
                                    diode3ServoCurrent = logData.data;
                                    // The same formatted reading also feeds the inherited diode-3
                                    // servo current label.
                                    diode3ServoVoltLabel.Text = diode3ServoCurrent.ToString("f3") + "mA";
                                    diode3ServoCurrentLabel.Text = diode3ServoVoltLabel.Text;
                                    diode3ServoAdjustButton.Enabled = true;
                                    diodeAllCurrentGraphButton.Enabled = true;
                                }
                                else if (name == ResourceStrings.GetString(29483))
                                {
                                    diode3ServoSetPoint = logData.data;
                                    decimal value = Math.Round((decimal)diode3ServoSetPoint, 4);
                                    diode3ServoPhotodiodeSetUpDown.Value = value;
                                    // Uses the same pairing as the diode-3 set and rated currents.
                                    // The photodiode set-point control is capped by
                                    // diode3ServoCurrentSetUpDown's value, and it is capped only
                                    // when that value is not below the new set point.
                                    if (value <= diode3ServoCurrentSetUpDown.Value && diode3ServoPhotodiodeSetUpDown.Maximum > diode3ServoCurrentSetUpDown.Value)
                                    {
                                        diode3ServoPhotodiodeSetUpDown.Maximum = diode3ServoCurrentSetUpDown.Value;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29457))
                                {
                                    diode3ServoLimit = logData.data;
                                    decimal value = Math.Round((decimal)diode3ServoLimit, 4);
                                    diode3ServoCurrentSetUpDown.Value = value;
                                    // The limit update raises or lowers the set-point control's
                                    // Maximum to the limit, unless the current set point already
                                    // exceeds it.
                                    if (diode3ServoPhotodiodeSetUpDown.Value <= value) diode3ServoPhotodiodeSetUpDown.Maximum = value;
                                }
                                else if (name == ResourceStrings.GetString(29463))
                                {
                                    // Stored only; this reading is not shown on the form.
                                    diode3ServoReading = logData.data;
                                }
                                else if (name == ResourceStrings.GetString(29469))
                                {
                                    seedServoCurrent = logData.data;
                                    seedServoCurrentLabel.Text = seedServoCurrent.ToString("f3") + "mA";
                                    seedServoAdjustButton.Enabled = true;
                                    diodeAllCurrentGraphButton.Enabled = true;
                                }
                                else if (name == ResourceStrings.GetString(29440))
                                {
                                    seedServoSetPoint = logData.data;
                                    decimal value = Math.Round((decimal)seedServoSetPoint, 4);
                                    // The seed servo uses the same pairing:
                                    // seedRatedCurrentSetUpDown holds this value and is capped by
                                    // seedServoCurrentSetUpDown.
                                    seedRatedCurrentSetUpDown.Value = value;
                                    if (value <= seedServoCurrentSetUpDown.Value && seedRatedCurrentSetUpDown.Maximum > seedServoCurrentSetUpDown.Value)
                                    {
                                        seedRatedCurrentSetUpDown.Maximum = seedServoCurrentSetUpDown.Value;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29446))
                                {
                                    seedServoLimit = logData.data;
                                    decimal value = Math.Round((decimal)seedServoLimit, 4);
                                    seedServoCurrentSetUpDown.Value = value;
                                    // Moves the seed control's Maximum to the new limit, unless
                                    // its current value already exceeds it.
                                    if (seedRatedCurrentSetUpDown.Value <= value) seedRatedCurrentSetUpDown.Maximum = value;
                                }
                                else if (name == ResourceStrings.GetString(29452))
                                {
                                    seedServoReading = logData.data;
                                }
                                else if (name == "DIODE3:PHOTODIODE-VOLTAGE")
                                {
                                    // The photodiode-3 voltage is shown with four decimals on both
                                    // the photodiode tab and the servo panel. Above 0.1 V the LED
                                    // turns red.
                                    pd3v = logData.data;
                                    photodiode3VoltageLabel.Text = pd3v.ToString("f4") + "V";
                                    diode3ServoPhotodiodeLabel.Text = photodiode3VoltageLabel.Text;
                                    photodiode3Button.Enabled = true;
                                    photodiodeAllButton.Enabled = true;
                                    if (pd3v > 0.1)
                                    {
                                        photodiode3Led.State = Led.LedState.Red;
                                    }
                                    else
                                    {
                                        photodiode3Led.State = Led.LedState.Grey;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29561))
                                {
                                    // Photodiode 5 uses the same 0.1 V threshold for its LED. Its
                                    // format string comes from the resource table.
                                    photodiodeSlapVoltage = logData.data;
                                    photodiodeSlapVoltageLabel.Text = photodiodeSlapVoltage.ToString(ResourceStrings.GetString(28857)) + "V";
                                    photodiodeSlapButton.Enabled = true;
                                    photodiodeAllButton.Enabled = true;
                                    if (photodiodeSlapVoltage > 0.1)
                                    {
                                        photodiodeSlapLed.State = Led.LedState.Red;
                                    }
                                    else
                                    {
                                        photodiodeSlapLed.State = Led.LedState.Grey;
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29537))
                                {
                                    diode3Temperature = logData.data;
                                    diode3TempLabel.Text = diode3Temperature.ToString("f3") + ResourceStrings.GetString(28858);
                                    diode3TempGraphButton.Enabled = true;
                                }
                                else if (name == ResourceStrings.GetString(29542) || name == ResourceStrings.GetString(29521))
                                {
                                    diode3TemperatureSet = logData.data;
                                    diode3TempSetUpDown.Value = (decimal)diode3TemperatureSet;
                                }
                                else if (name == "DIODE3:ERROR-STATE")
                                {
                                    diode3TempErrorCode = (int)logData.data;
                                    // The error code is shown as a raw integer after the D3:
                                    // prefix.
                                    diode3TempErrorLabel.Text = "D3:" + diode3TempErrorCode.ToString();
                                }
                                else if (name == "DIODE3:TEMPERATURE-STATE")
                                {
                                    diode3TempState = (int)logData.data;
                                    // States 0 to 5 each set a label. Only state 1 turns the LED
                                    // red; the others are green. Any other number leaves the LED
                                    // and label unchanged.
                                    if (diode3TempState == 0)
                                    {
                                        diode3TempLed.State = Led.LedState.Green;
                                        diode3TempStateLabel.Text = "Diode3:NONE";
                                    }
                                    else if (diode3TempState == 1)
                                    {
                                        diode3TempLed.State = Led.LedState.Red;
                                        diode3TempStateLabel.Text = "Diode3:OVER-TEMP";
                                    }
                                    else if (diode3TempState == 2)
                                    {
                                        diode3TempLed.State = Led.LedState.Green;
                                        diode3TempStateLabel.Text = "Diode3:STABLE";
                                    }
                                    else if (diode3TempState == 3)
                                    {
                                        diode3TempLed.State = Led.LedState.Green;
                                        diode3TempStateLabel.Text = "Diode3:LOW-TEMP";
                                    }
                                    else if (diode3TempState == 4)
                                    {
                                        diode3TempLed.State = Led.LedState.Green;
                                        diode3TempStateLabel.Text = "Diode3:LOCKED";
                                    }
                                    else if (diode3TempState == 5)
                                    {
                                        diode3TempLed.State = Led.LedState.Green;
                                        diode3TempStateLabel.Text = "Diode3:UNKNOWN";
                                    }
                                }
                                else if (name == ResourceStrings.GetString(29512))
                                {
                                    laserState = (int)logData.data;
                                    // The output rate combo is disabled while the laser is in the
                                    // state named by this key. If the key is absent from
                                    // stateNumbers, the combo's enabled state is left alone.
                                    if (stateNumbers.ContainsKey(ResourceStrings.GetString(28912)))
                                    {
                                        outputRepRateComboBox.Enabled = laserState != stateNumbers[ResourceStrings.GetString(28912)];
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception in the loop is logged, and the remaining items of the batch
                    // are skipped.
                    dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.Error, "Caught exception in set on safety clear: " + e);
                }
                // Closes the one-batch bypass that a connect or ClearForm opened.
                hardwareDetected = false;
                onNewDataRunning--;
            }
        }

        /// <summary>
        /// Applies permissions after an access-level change. Off the UI thread it invokes itself
        /// only while connectionEventDelegate is still set, so events after close are dropped.
        /// Nothing runs in the designer.
        /// </summary>
        private void OnAccessLevelChange()
        {
            if (IsDisposed || DesignMode) return;
            if (InvokeRequired)
            {
                if (connectionEventDelegate != null)
                {
                    Invoke(new DataLogger.AccessLevelChangeDelegate(OnAccessLevelChange));
                }
                return;
            }
            bool notSimulated = dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation;
            // The four servo set-point controls are editable only at FieldService access or above,
            // and never in production-test mode.
            diode3ServoPhotodiodeSetUpDown.ReadOnly = dataLogger.accessLevel < AccessLevel.FieldService || dataLogger.connectionMode == DataLogger.ConnectionModes.ProductionTest;
            seedRatedCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < AccessLevel.FieldService || dataLogger.connectionMode == DataLogger.ConnectionModes.ProductionTest;
            diode3ServoCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < AccessLevel.FieldService || dataLogger.connectionMode == DataLogger.ConnectionModes.ProductionTest;
            seedServoCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < AccessLevel.FieldService || dataLogger.connectionMode == DataLogger.ConnectionModes.ProductionTest;
            // Graph and diagnostic buttons are hidden on simulated connections. Each has its own
            // minimum access level.
            pulsingButton.Visible = (dataLogger.accessLevel >= AccessLevel.Factory) && notSimulated;
            chillerTempGraphButton.Visible = (dataLogger.accessLevel >= AccessLevel.HardwareSupport) && notSimulated;
            baseplateTempGraphButton.Visible = (dataLogger.accessLevel >= AccessLevel.HardwareSupport) && notSimulated;
            baseplateTemp2GraphButton.Visible = (dataLogger.accessLevel >= AccessLevel.HardwareSupport) && notSimulated;
            humidityGraphButton.Visible = (dataLogger.accessLevel >= AccessLevel.HardwareSupport) && notSimulated;
            triggerAdjustGroupBox.Visible = (dataLogger.accessLevel >= AccessLevel.FieldService) && notSimulated;
            graphButton.Visible = (dataLogger.accessLevel > AccessLevel.User) && notSimulated;
            commandPromptButton.Visible = (dataLogger.accessLevel > AccessLevel.User) && notSimulated;
            // Re-applies panel visibility and target-state choices for the new level.
            UpdateForm();
        }

        /// <summary>
        /// At Factory access or above, a target state of 1 requires ConfirmSafetyState to succeed
        /// before the base start runs. All other cases start without a prompt.
        /// </summary>
        protected override void systemStartButton_Click(object sender, EventArgs e)
        {
            bool confirmed = true;
            if (dataLogger.accessLevel >= AccessLevel.Factory)
            {
                int laserState;
                if (GetTargetState(out laserState) && laserState == 1)
                {
                    confirmed = ConfirmSafetyState("Enter Safety Unlock Code");
                }
            }
            if (confirmed) base.systemStartButton_Click(sender, e);
        }

        /// <summary>
        /// Maps two extra combo texts to state numbers and defers all others to the base. Start
        /// Ampli gives 1, and Start Seed gives the number stored for SAFETY-CLEAR. If that entry is
        /// missing, the result is -1 with failure. The lookup holds the states lock.
        /// </summary>
        protected override bool GetTargetState(out int targetState)
        {
            bool success = true;
            lock (states)
            {
                if (targetStateComboBox.Text == "Start Ampli")
                {
                    targetState = 1;
                }
                else if (targetStateComboBox.Text == "Start Seed")
                {
                    if (stateNumbers.ContainsKey("SAFETY-CLEAR"))
                    {
                        targetState = stateNumbers["SAFETY-CLEAR"];
                    }
                    else
                    {
                        targetState = -1;
                        success = false;
                    }
                }
                else
                {
                    success = base.GetTargetState(out targetState);
                }
            }

            return success;
        }

        /// <summary>
        /// Return value for the photodiode set-point control's change check. A move from a zero
        /// stored set point to a positive value needs the safety confirmation, and false is
        /// returned if it is refused. Other changes are accepted.
        /// </summary>
        private bool diode3ServoPhotodiodeSetUpDown_ValueChanged(decimal value)
        {
            bool accepted = true;
            if (value > 0 && diode3ServoSetPoint == 0)
            {
                accepted = ConfirmSafetyState(ResourceStrings.GetString(28731));
            }
            return accepted;
        }

        /// <summary>
        /// Reads a safety parameter and returns true at once when it equals 1. If the read fails,
        /// an error box is shown and false is returned. Otherwise the user is asked: Yes sends a
        /// command and fails on a transaction error or a non-empty reply, No continues with true
        /// without sending anything, and Cancel returns false.
        /// </summary>
        private bool ConfirmSafetyState(string caption)
        {
            bool result = true;
            int value;
            if (!dataLogger.iSerial.GetParam(ResourceStrings.GetString(28706), out value))
            {
                MessageBox.Show(this, ResourceStrings.GetString(29077), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (value != 1)
            {
                DialogResult answer = MessageBox.Show(this, ResourceStrings.GetString(28710), caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
                if (answer == DialogResult.Yes)
                {
                    string reply;
                    if (dataLogger.iSerial.Transaction(ResourceStrings.GetString(28799), out reply))
                    {
                        // An empty reply counts as success; any text is shown to the user as the
                        // failure reason.
                        if (reply != "")
                        {
                            MessageBox.Show(this, ResourceStrings.GetString(28770) + reply, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            result = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceStrings.GetString(29113), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        result = false;
                    }
                }
                else if (answer == DialogResult.Cancel)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the base upgrade form, then turns on the multiple-FPGA-file check and sets the
        /// release-notes prefix from the resource table.
        /// </summary>
        protected override ToradexUpgradeForm CreateToradexUpgradeForm()
        {
            ToradexUpgradeForm upgradeForm = base.CreateToradexUpgradeForm();
            upgradeForm.checkForMultipleFpgaFiles = true;
            upgradeForm.releaseNotesPrefix = ResourceStrings.GetString(29178);
            return upgradeForm;
        }

        /// <summary>
        /// Builds the parameter name by appending the spot number to a fixed prefix, so spot 3
        /// reads prefix + "3". It returns whether the read succeeded.
        /// </summary>
        protected override bool GetSpotStartCount(int spotNumber, out int startCount)
        {
            string param = ResourceStrings.GetString(29157) + spotNumber.ToString();
            return dataLogger.iSerial.GetParam(param, out startCount);
        }

        /// <summary>
        /// Opens a time graph with one primary parameter in red and two more in green and blue on
        /// the left axis. The graph handlers below follow the same pattern.
        /// </summary>
        protected override void diode3CurrentGraphButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm();
            graph.SelectParam(ResourceStrings.GetString(29162), Color.Red);
            graph.AddParam(ResourceStrings.GetString(29139), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(ResourceStrings.GetString(29147), Color.Blue, TimeGraphControl.Axis.Left);
        }

        private void diode3ServoAdjustButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm();
            graph.SelectParam(ResourceStrings.GetString(29123), Color.Red);
            graph.AddParam(ResourceStrings.GetString(29126), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(ResourceStrings.GetString(29132), Color.Blue, TimeGraphControl.Axis.Left);
        }

        private void diode3TempGraphButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm();
            graph.SelectParam(ResourceStrings.GetString(28978), Color.Red);
            graph.AddParam(ResourceStrings.GetString(28987), Color.Green, TimeGraphControl.Axis.Left);
            // Here the third parameter goes on the right axis, since it is plotted on a separate
            // scale from the first two.
            graph.AddParam(ResourceStrings.GetString(28963), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void seedServoAdjustButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm();
            graph.SelectParam(ResourceStrings.GetString(28971), Color.Red);
            graph.AddParam(ResourceStrings.GetString(28974), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(ResourceStrings.GetString(28948), Color.Blue, TimeGraphControl.Axis.Left);
        }

        /// <summary>
        /// Builds a multi-pane current graph for this device. The window is sized before it is
        /// docked to the right. For blue hardware or a visible seed servo it gets two extra pane
        /// heights and one extra pane width for a second column; otherwise it gets three extra
        /// heights in a single column.
        /// </summary>
        protected override void diodeAllCurrentGraphButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm(false);
            graph.Text = ResourceStrings.GetString(28954) + dataLogger.serialNumber;
            if (isBlue || seedServoGroupBox.Visible)
            {
                graph.Height += graph.timeGraphControl[0][0].Height * 2;
                graph.Width += graph.timeGraphControl[0][0].Width;
            }
            else
            {
                graph.Height += graph.timeGraphControl[0][0].Height * 3;
            }
            AddForm(graph, BaseGuiForm.FormLocation.Right);
            // Two graphs are added to column 0 before rows 0 to 2 of that column are filled with
            // three parameters each.
            graph.AddGraph(0);
            graph.AddGraph(0);
            int row = 0;
            int column = 0;
            graph.AddParam(column, row, ResourceStrings.GetString(29040), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(29044), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(29051), Color.Blue, TimeGraphControl.Axis.Left);
            row++;
            graph.AddParam(column, row, ResourceStrings.GetString(29054), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(29026), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(29033), Color.Blue, TimeGraphControl.Axis.Left);
            row++;
            graph.AddParam(column, row, ResourceStrings.GetString(29036), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(29008), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(29015), Color.Blue, TimeGraphControl.Axis.Left);
            row++;
            // The column test must match the sizing test above. With blue hardware or a visible
            // seed servo, the later rows restart at row 0 in column 1. Otherwise they continue in
            // column 0 at row 3.
            if (isBlue || seedServoGroupBox.Visible)
            {
                column++;
                row = 0;
            }
            // Trace for blue hardware with the seed servo hidden: the blue set takes column 1 row
            // 0, the next set takes column 1 row 1, and the seed set is skipped.
            if (isBlue)
            {
                graph.AddGraph(column);
                graph.AddParam(column, row, ResourceStrings.GetString(29018), Color.Red, TimeGraphControl.Axis.Left);
                graph.AddParam(column, row, ResourceStrings.GetString(28995), Color.Green, TimeGraphControl.Axis.Left);
                graph.AddParam(column, row, ResourceStrings.GetString(29003), Color.Blue, TimeGraphControl.Axis.Left);
                row++;
            }
            graph.AddGraph(column);
            graph.AddParam(column, row, ResourceStrings.GetString(30387), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(30390), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(column, row, ResourceStrings.GetString(30396), Color.Blue, TimeGraphControl.Axis.Left);
            row++;
            if (seedServoGroupBox.Visible)
            {
                graph.AddGraph(column);
                graph.AddParam(column, row, ResourceStrings.GetString(30370), Color.Red, TimeGraphControl.Axis.Left);
                graph.AddParam(column, row, ResourceStrings.GetString(30377), Color.Green, TimeGraphControl.Axis.Left);
                graph.AddParam(column, row, ResourceStrings.GetString(30383), Color.Blue, TimeGraphControl.Axis.Left);
            }
            // Loads the stored history into the panes once every parameter is attached.
            graph.ReadFromDatabase();
        }

        /// <summary>
        /// Photodiode-3 graph: the primary parameter in red and one companion in blue.
        /// </summary>
        protected override void photodiode3Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm();
            graph.SelectParam(ResourceStrings.GetString(30357), Color.Red);
            graph.AddParam(ResourceStrings.GetString(30360), Color.Blue, TimeGraphControl.Axis.Left);
        }

        /// <summary>
        /// Single-parameter graph for photodiode 5.
        /// </summary>
        private void photodiodeSlapButton_Click(object sender, EventArgs e)
        {
            CreateTimeGraphForm().SelectParam(ResourceStrings.GetString(30349), Color.Red);
        }

        /// <summary>
        /// Builds the all-photodiode graph in two columns, with three extra graphs added to each.
        /// Column 0 gets rows 0 to 3 and column 1 rows 0 to 2, and some rows put a third parameter
        /// on the right axis. The window grows by three pane heights and one pane width before it
        /// docks right.
        /// </summary>
        protected override void photodiodeAllButton_Click(object sender, EventArgs e)
        {
            TimeGraphForm graph = CreateTimeGraphForm(false);
            graph.Text = ResourceStrings.GetString(30453) + dataLogger.serialNumber;
            graph.Height = graph.Height + graph.timeGraphControl[0][0].Height * 3;
            graph.Width += graph.timeGraphControl[0][0].Width;
            AddForm(graph, BaseGuiForm.FormLocation.Right);
            graph.AddGraph(0);
            graph.AddGraph(0);
            graph.AddGraph(0);
            graph.AddGraph(1);
            graph.AddGraph(1);
            graph.AddGraph(1);
            graph.AddParam(0, 0, ResourceStrings.GetString(30417), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(0, 1, ResourceStrings.GetString(30420), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(0, 1, ResourceStrings.GetString(30427), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(0, 1, ResourceStrings.GetString(30400), Color.Blue, TimeGraphControl.Axis.Right);
            graph.AddParam(0, 2, ResourceStrings.GetString(30408), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(0, 2, ResourceStrings.GetString(30415), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(0, 2, ResourceStrings.GetString(30260), Color.Blue, TimeGraphControl.Axis.Right);
            graph.AddParam(0, 3, ResourceStrings.GetString(30268), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(0, 3, ResourceStrings.GetString(30243), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(1, 0, ResourceStrings.GetString(30248), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(1, 1, ResourceStrings.GetString(30255), Color.Red, TimeGraphControl.Axis.Left);
            graph.AddParam(1, 1, ResourceStrings.GetString(30226), Color.Green, TimeGraphControl.Axis.Left);
            graph.AddParam(1, 2, ResourceStrings.GetString(30235), Color.Red, TimeGraphControl.Axis.Left);
            graph.ReadFromDatabase();
        }

        /// <summary>
        /// Does nothing at User access or below. Otherwise it writes 1 when the temperature state
        /// is 0 or 5, and 0 for any other state. A successful write with an empty reply ends
        /// silently.
        /// </summary>
        private void diode3TempLed_Click(object sender, EventArgs e)
        {
            if (dataLogger.accessLevel <= AccessLevel.User) return;
            int value = 0;
            if (diode3TempState == 0 || diode3TempState == 5)
            {
                value = 1;
            }
            string param = ResourceStrings.GetString(30238);
            string reply = "";
            if (dataLogger.SetParam(param, value, out reply) && reply == "") return;
            string message = ResourceStrings.GetString(30217);
            // On a non-empty reply the message gets the reply text, and at FieldService access it
            // also gets the parameter name and value sent. CheckAccessLevel may then change the
            // message before it is shown.
            if (reply != "")
            {
                if (dataLogger.accessLevel >= AccessLevel.FieldService)
                {
                    message = message + ResourceStrings.GetString(30292) + param + ResourceStrings.GetString(30655) + value.ToString();
                }
                message = message + ResourceStrings.GetString(30625) + reply;
            }
            CheckAccessLevel(reply, ref message);
            MessageBox.Show(this, message, ResourceStrings.GetString(30623), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion

        #region 'Misc non-virtual, overriding Methods'

        /// <summary>
        /// Divides the last valid seed rate by the master divider times the device divider option.
        /// For example, 1000 / (2 × 5) = 100. If no valid seed rate or no divider option has
        /// arrived yet, it returns 0.
        /// </summary>
        protected override double AmplifierRepRate()
        {
            if (lastValidSeedRepRate > 0 && repRateDividerOption > 0)
            {
                return lastValidSeedRepRate / (masterRepRateDivider * repRateDividerOption);
            }
            return 0;
        }

        /// <summary>
        /// Chooses the divider offset before the base fills the combo. The offset stays 1 unless
        /// the scaled rate exceeds 1.5 times setRow and repRateDividerMin is above 1. Example:
        /// scale 1000, seed 1, master 1 and option 2 give 500000. With setRow 100000 the limit is
        /// 150000, so the offset becomes repRateDividerMin.
        /// </summary>
        protected override void FillOutputRepRateComboBox()
        {
            rrdOffset = 1;
            if (setRow > 0 && masterRepRateDivider > 0 && repRateDividerOption > 0
                && 1000.0 * repRateScale * lastValidSeedRepRate / (masterRepRateDivider * repRateDividerOption) > setRow * 1.5)
            {
                if (repRateDividerMin > 1)
                {
                    rrdOffset = repRateDividerMin;
                }
            }
            base.FillOutputRepRateComboBox();
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then always hands over to the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        
        /// <summary>
        /// Designer layout: it creates the added panels and places them on the inherited tabs.
        /// Diode-3 temperature goes on the temperature tab, the servo boxes on the current tab,
        /// photodiode 5 on the photodiodes tab and trigger adjust on the triggering tab. It also
        /// resizes inherited controls, and for several up-downs sets Increment to 0.01 (decimal
        /// scale 2). Load and Shown handlers are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonacoHeGuiForm));
            this.diode3CtrlGroupBox = new System.Windows.Forms.GroupBox();
            this.diode3Label3 = new System.Windows.Forms.Label();
            this.diode3Label4 = new System.Windows.Forms.Label();
            this.diode3ServoCurrentSetUpDown = new BaseGui.GuiUpDownControl();
            this.diode3ServoPhotodiodeSetUpDown = new BaseGui.GuiUpDownControl();
            this.diode3Label5 = new System.Windows.Forms.Label();
            this.diode3ServoVoltLabel = new System.Windows.Forms.Label();
            this.diode3ServoAdjustButton = new System.Windows.Forms.Button();
            this.diode3CtrlLed = new DraveLia.Led();
            this.diode3Label6 = new System.Windows.Forms.Label();
            this.diode3Label7 = new System.Windows.Forms.Label();
            this.spareGroupBox = new System.Windows.Forms.GroupBox();
            this.seedServoGroupBox = new System.Windows.Forms.GroupBox();
            this.seedServoLabel3 = new System.Windows.Forms.Label();
            this.seedServoLabel4 = new System.Windows.Forms.Label();
            this.seedServoLabel5 = new System.Windows.Forms.Label();
            this.seedServoCurrentSetUpDown = new BaseGui.GuiUpDownControl();
            this.seedRatedCurrentSetUpDown = new BaseGui.GuiUpDownControl();
            this.seedServoCurrentLabel = new System.Windows.Forms.Label();
            this.seedServoAdjustButton = new System.Windows.Forms.Button();
            this.seedServoCtrlLed = new DraveLia.Led();
            this.seedServoLabel6 = new System.Windows.Forms.Label();
            this.seedServoLabel8 = new System.Windows.Forms.Label();
            this.seedServoLabel7 = new System.Windows.Forms.Label();
            this.photodiode5GroupBox = new System.Windows.Forms.GroupBox();
            this.photodiodeSlapButton = new System.Windows.Forms.Button();
            this.label98 = new System.Windows.Forms.Label();
            this.photodiodeSlapVoltageLabel = new System.Windows.Forms.Label();
            this.photodiodeSlapLed = new DraveLia.Led();
            this.diode3TempGroupBox = new System.Windows.Forms.GroupBox();
            this.diode3TempSetUpDown = new BaseGui.GuiUpDownControl();
            this.diode3TempGraphButton = new System.Windows.Forms.Button();
            this.diode3TempStateLabel = new System.Windows.Forms.Label();
            this.diode3TempErrorLabel = new System.Windows.Forms.Label();
            this.diode3TempLabel = new System.Windows.Forms.Label();
            this.diode3TempLed = new DraveLia.Led();
            this.diode3TempActualLabel = new System.Windows.Forms.Label();
            this.diode3TempSetLabel = new System.Windows.Forms.Label();
            this.triggerAdjustGroupBox = new System.Windows.Forms.GroupBox();
            this.triggerAdjustUpDown = new BaseGui.GuiUpDownControl();
            this.triggerMonitorLabel = new System.Windows.Forms.Label();
            this.triggerMonitorValueLabel = new System.Windows.Forms.Label();
            this.triggerAdjustLabel = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.temperatureTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processorLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).BeginInit();
            this.currentTabPage.SuspendLayout();
            this.diode3GroupBox.SuspendLayout();
            this.photodiode3GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode3Led)).BeginInit();
            this.photodiode2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2Led)).BeginInit();
            this.photodiode1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1Led)).BeginInit();
            this.photodiode4GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode4Led)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeSLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateServoLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoLed)).BeginInit();
            this.photodiodesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2GainUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2ThresholdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1GainUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1ThresholdUpDown)).BeginInit();
            this.settingsGroupBox.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.faultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3RatedCurrentSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentSetUpDown)).BeginInit();
            this.triggeringTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentLed)).BeginInit();
            this.baseplateTemperatureGroupBox.SuspendLayout();
            this.btExtTempGroupBox.SuspendLayout();
            this.btIntTempGroupBox.SuspendLayout();
            this.uvPhotodiodeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvPhotodiodeLed)).BeginInit();
            this.baseplateTemperature2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).BeginInit();
            this.diode3CtrlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoCurrentSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoPhotodiodeSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CtrlLed)).BeginInit();
            this.seedServoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoCurrentSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedRatedCurrentSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoCtrlLed)).BeginInit();
            this.photodiode5GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeSlapLed)).BeginInit();
            this.diode3TempGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3TempSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3TempLed)).BeginInit();
            this.triggerAdjustGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggerAdjustUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // temperatureTabPage
            // 
            this.temperatureTabPage.Controls.Add(this.diode3TempGroupBox);
            this.temperatureTabPage.Controls.SetChildIndex(this.baseplateTemperature2GroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.baseplateTemperatureGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.btIntTempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.btExtTempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.thg1TempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.thg2TempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.diodeSeedTempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.diode1TempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.diode2TempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.shgTempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.strTempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.str2TempGroupBox, 0);
            this.temperatureTabPage.Controls.SetChildIndex(this.diode3TempGroupBox, 0);
            // 
            // currentTabPage
            // 
            this.currentTabPage.Controls.Add(this.seedServoGroupBox);
            this.currentTabPage.Controls.Add(this.diode3CtrlGroupBox);
            this.currentTabPage.Controls.SetChildIndex(this.diode1GroupBox, 0);
            this.currentTabPage.Controls.SetChildIndex(this.diode2GroupBox, 0);
            this.currentTabPage.Controls.SetChildIndex(this.diodeAllCurrentGraphButton, 0);
            this.currentTabPage.Controls.SetChildIndex(this.diode3GroupBox, 0);
            this.currentTabPage.Controls.SetChildIndex(this.diode3CtrlGroupBox, 0);
            this.currentTabPage.Controls.SetChildIndex(this.seedServoGroupBox, 0);
            // 
            // diode3GroupBox
            // 
            this.diode3GroupBox.Text = ResourceStrings.GetString(30606);
            // 
            // photodiode3GroupBox
            // 
            this.photodiode3GroupBox.Size = new System.Drawing.Size(341, 56);
            // 
            // photodiode3Button
            // 
            this.photodiode3Button.Location = new System.Drawing.Point(284, 13);
            // 
            // label30
            // 
            this.label30.Size = new System.Drawing.Size(43, 13);
            this.label30.Text = ResourceStrings.GetString(30715);
            // 
            // photodiode3VoltageLabel
            // 
            this.photodiode3VoltageLabel.Location = new System.Drawing.Point(91, 25);
            // 
            // photodiode2GroupBox
            // 
            this.photodiode2GroupBox.Size = new System.Drawing.Size(341, 56);
            // 
            // photodiode2Button
            // 
            this.photodiode2Button.Location = new System.Drawing.Point(284, 13);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(158, 34);
            // 
            // label39
            // 
            this.label39.Size = new System.Drawing.Size(43, 13);
            this.label39.Text = ResourceStrings.GetString(30715);
            // 
            // photodiode2VoltageLabel
            // 
            this.photodiode2VoltageLabel.Location = new System.Drawing.Point(91, 16);
            // 
            // photodiode1GroupBox
            // 
            this.photodiode1GroupBox.Size = new System.Drawing.Size(341, 56);
            // 
            // photodiode1Button
            // 
            this.photodiode1Button.Location = new System.Drawing.Point(284, 13);
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(158, 34);
            // 
            // label43
            // 
            this.label43.Size = new System.Drawing.Size(43, 13);
            this.label43.Text = ResourceStrings.GetString(30715);
            // 
            // photodiode1VoltageLabel
            // 
            this.photodiode1VoltageLabel.Location = new System.Drawing.Point(91, 16);
            // 
            // photodiode4GroupBox
            // 
            this.photodiode4GroupBox.Size = new System.Drawing.Size(341, 56);
            // 
            // photodiode4Button
            // 
            this.photodiode4Button.Location = new System.Drawing.Point(284, 13);
            // 
            // label17
            // 
            this.label17.Size = new System.Drawing.Size(43, 13);
            this.label17.Text = ResourceStrings.GetString(30715);
            // 
            // photodiode4VoltageLabel
            // 
            this.photodiode4VoltageLabel.Location = new System.Drawing.Point(91, 25);
            // 
            // groupBox7
            // 
            this.groupBox7.Size = new System.Drawing.Size(341, 56);
            // 
            // photodiodeSButton
            // 
            this.photodiodeSButton.Location = new System.Drawing.Point(284, 13);
            // 
            // label1
            // 
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.Text = ResourceStrings.GetString(30715);
            // 
            // photodiodeSVoltageLabel
            // 
            this.photodiodeSVoltageLabel.Location = new System.Drawing.Point(91, 25);
            // 
            // safetyLatchGroupBox
            // 
            this.safetyLatchGroupBox.Location = new System.Drawing.Point(220, 375);
            // 
            // safetySignalGroupBox
            // 
            this.safetySignalGroupBox.Location = new System.Drawing.Point(154, 375);
            // 
            // safetyEnableGroupBox
            // 
            this.safetyEnableGroupBox.Location = new System.Drawing.Point(87, 375);
            // 
            // photodiodeAllButton
            // 
            this.photodiodeAllButton.Location = new System.Drawing.Point(290, 375);
            // 
            // photodiodesTabPage
            // 
            this.photodiodesTabPage.AutoScroll = true;
            this.photodiodesTabPage.Controls.Add(this.photodiode5GroupBox);
            this.photodiodesTabPage.Controls.SetChildIndex(this.uvPhotodiodeGroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode5GroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode1GroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode2GroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode3GroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.groupBox7, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode4GroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiodeAllButton, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.safetyEnableGroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.safetySignalGroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.safetyLatchGroupBox, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode1Label, 0);
            this.photodiodesTabPage.Controls.SetChildIndex(this.photodiode2Label, 0);
            // 
            // photodiode2GainUpDown
            // 
            this.photodiode2GainUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.photodiode2GainUpDown.Location = new System.Drawing.Point(92, 32);
            this.photodiode2GainUpDown.ReadOnly = true;
            // 
            // photodiode2ThresholdUpDown
            // 
            this.photodiode2ThresholdUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.photodiode2ThresholdUpDown.Location = new System.Drawing.Point(218, 32);
            this.photodiode2ThresholdUpDown.ReadOnly = true;
            // 
            // photodiode1GainUpDown
            // 
            this.photodiode1GainUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.photodiode1GainUpDown.Location = new System.Drawing.Point(92, 32);
            this.photodiode1GainUpDown.ReadOnly = true;
            // 
            // photodiode1ThresholdUpDown
            // 
            this.photodiode1ThresholdUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.photodiode1ThresholdUpDown.Location = new System.Drawing.Point(218, 32);
            this.photodiode1ThresholdUpDown.ReadOnly = true;
            // 
            // shgTempGroupBox
            // 
            this.shgTempGroupBox.Location = new System.Drawing.Point(6, 812);
            // 
            // strTempGroupBox
            // 
            this.strTempGroupBox.Location = new System.Drawing.Point(6, 688);
            // 
            // str2TempGroupBox
            // 
            this.str2TempGroupBox.Location = new System.Drawing.Point(6, 750);
            // 
            // diode3RatedCurrentSetUpDown
            // 
            this.diode3RatedCurrentSetUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.diode3RatedCurrentSetUpDown.ReadOnly = true;
            // 
            // diode3CurrentSetUpDown
            // 
            this.diode3CurrentSetUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.diode3CurrentSetUpDown.ReadOnly = true;
            // 
            // triggeringTabPage
            // 
            this.triggeringTabPage.Controls.Add(this.triggerAdjustGroupBox);
            this.triggeringTabPage.Controls.SetChildIndex(this.triggerGroupBox, 0);
            this.triggeringTabPage.Controls.SetChildIndex(this.pulseWidthAdjustmentGroupBox, 0);
            this.triggeringTabPage.Controls.SetChildIndex(this.triggerAdjustGroupBox, 0);
            // 
            // thg2TempGroupBox
            // 
            this.thg2TempGroupBox.Location = new System.Drawing.Point(6, 936);
            // 
            // thg1TempGroupBox
            // 
            this.thg1TempGroupBox.Location = new System.Drawing.Point(6, 874);
            // 
            // connectionText1
            // 
            this.connectionText1.Size = new System.Drawing.Size(206, 13);
            this.connectionText1.Text = ResourceStrings.GetString(30691);
            // 
            // diode3CtrlGroupBox
            // 
            this.diode3CtrlGroupBox.Controls.Add(this.diode3Label3);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3Label4);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3ServoCurrentSetUpDown);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3ServoPhotodiodeSetUpDown);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3Label5);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3ServoVoltLabel);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3ServoAdjustButton);
            this.diode3CtrlGroupBox.Controls.Add(this.diode3CtrlLed);
            this.diode3CtrlGroupBox.Location = new System.Drawing.Point(4, 363);
            this.diode3CtrlGroupBox.Name = "diode3CtrlGroupBox";
            this.diode3CtrlGroupBox.Size = new System.Drawing.Size(278, 84);
            this.diode3CtrlGroupBox.TabIndex = 8;
            this.diode3CtrlGroupBox.TabStop = false;
            this.diode3CtrlGroupBox.Text = "Mother Module, Photodiode 3 - Servo";
            // 
            // diode3Label3
            // 
            this.diode3Label3.AutoSize = true;
            this.diode3Label3.Location = new System.Drawing.Point(42, 60);
            this.diode3Label3.Name = "diode3Label3";
            this.diode3Label3.Size = new System.Drawing.Size(36, 13);
            this.diode3Label3.TabIndex = 11;
            this.diode3Label3.Text = "Target";
            // 
            // diode3Label4
            // 
            this.diode3Label4.AutoSize = true;
            this.diode3Label4.Location = new System.Drawing.Point(42, 34);
            this.diode3Label4.Name = "diode3Label4";
            this.diode3Label4.Size = new System.Drawing.Size(49, 13);
            this.diode3Label4.TabIndex = 11;
            this.diode3Label4.Text = "Max A";
            // 
            // diode3ServoCurrentSetUpDown
            // 
            this.diode3ServoCurrentSetUpDown.DecimalPlaces = 2;
            this.diode3ServoCurrentSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.diode3ServoCurrentSetUpDown.Location = new System.Drawing.Point(97, 58);
            this.diode3ServoCurrentSetUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.diode3ServoCurrentSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.diode3ServoCurrentSetUpDown.Name = "diode3ServoCurrentSetUpDown";
            this.diode3ServoCurrentSetUpDown.Size = new System.Drawing.Size(55, 20);
            this.diode3ServoCurrentSetUpDown.TabIndex = 10;
            this.diode3ServoCurrentSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // diode3ServoPhotodiodeSetUpDown
            // 
            this.diode3ServoPhotodiodeSetUpDown.DecimalPlaces = 2;
            this.diode3ServoPhotodiodeSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.diode3ServoPhotodiodeSetUpDown.Location = new System.Drawing.Point(97, 32);
            this.diode3ServoPhotodiodeSetUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.diode3ServoPhotodiodeSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.diode3ServoPhotodiodeSetUpDown.Name = "diode3ServoPhotodiodeSetUpDown";
            this.diode3ServoPhotodiodeSetUpDown.Size = new System.Drawing.Size(55, 20);
            this.diode3ServoPhotodiodeSetUpDown.TabIndex = 5;
            this.diode3ServoPhotodiodeSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // diode3Label5
            // 
            this.diode3Label5.AutoSize = true;
            this.diode3Label5.Location = new System.Drawing.Point(42, 16);
            this.diode3Label5.Name = "diode3Label5";
            this.diode3Label5.Size = new System.Drawing.Size(41, 13);
            this.diode3Label5.TabIndex = 7;
            this.diode3Label5.Text = "Monitored";
            // 
            // diode3ServoVoltLabel
            // 
            this.diode3ServoVoltLabel.AutoSize = true;
            this.diode3ServoVoltLabel.Location = new System.Drawing.Point(96, 16);
            this.diode3ServoVoltLabel.Name = "diode3ServoVoltLabel";
            this.diode3ServoVoltLabel.Size = new System.Drawing.Size(35, 13);
            this.diode3ServoVoltLabel.TabIndex = 4;
            this.diode3ServoVoltLabel.Text = "V";
            // 
            // diode3ServoAdjustButton
            // 
            this.diode3ServoAdjustButton.Image = ((System.Drawing.Image)(resources.GetObject("diode3ServoAdjustButton.Image")));
            this.diode3ServoAdjustButton.Location = new System.Drawing.Point(220, 24);
            this.diode3ServoAdjustButton.Name = "diode3ServoAdjustButton";
            this.diode3ServoAdjustButton.Size = new System.Drawing.Size(46, 36);
            this.diode3ServoAdjustButton.TabIndex = 0;
            this.diode3ServoAdjustButton.UseVisualStyleBackColor = true;
            this.diode3ServoAdjustButton.Click += new System.EventHandler(this.diode3ServoAdjustButton_Click);
            // 
            // diode3CtrlLed
            // 
            this.diode3CtrlLed.Image = ((System.Drawing.Image)(resources.GetObject("diode3ServoLed.Image")));
            this.diode3CtrlLed.Location = new System.Drawing.Point(6, 25);
            this.diode3CtrlLed.Name = "diode3ServoLed";
            this.diode3CtrlLed.Size = new System.Drawing.Size(30, 30);
            this.diode3CtrlLed.State = DraveLia.Led.LedState.Off;
            this.diode3CtrlLed.TabIndex = 0;
            this.diode3CtrlLed.TabStop = false;
            // 
            // diode3Label6
            // 
            this.diode3Label6.AutoSize = true;
            this.diode3Label6.Location = new System.Drawing.Point(42, 60);
            this.diode3Label6.Name = "diode3Label6";
            this.diode3Label6.Size = new System.Drawing.Size(36, 13);
            this.diode3Label6.TabIndex = 11;
            this.diode3Label6.Text = "Target";
            // 
            // diode3Label7
            // 
            this.diode3Label7.AutoSize = true;
            this.diode3Label7.Location = new System.Drawing.Point(42, 34);
            this.diode3Label7.Name = "diode3Label7";
            this.diode3Label7.Size = new System.Drawing.Size(49, 13);
            this.diode3Label7.TabIndex = 6;
            this.diode3Label7.Text = "Max A";
            // 
            // spareGroupBox
            // 
            this.spareGroupBox.Location = new System.Drawing.Point(20, 20);
            this.spareGroupBox.Name = ResourceStrings.GetString(29755);
            this.spareGroupBox.Size = new System.Drawing.Size(200, 100);
            this.spareGroupBox.TabIndex = 13;
            this.spareGroupBox.TabStop = false;
            this.spareGroupBox.Text = ResourceStrings.GetString(29755);
            // 
            // seedServoGroupBox
            // 
            this.seedServoGroupBox.Controls.Add(this.seedServoLabel3);
            this.seedServoGroupBox.Controls.Add(this.seedServoLabel4);
            this.seedServoGroupBox.Controls.Add(this.seedServoLabel5);
            this.seedServoGroupBox.Controls.Add(this.seedServoCurrentSetUpDown);
            this.seedServoGroupBox.Controls.Add(this.seedRatedCurrentSetUpDown);
            this.seedServoGroupBox.Controls.Add(this.seedServoCurrentLabel);
            this.seedServoGroupBox.Controls.Add(this.seedServoAdjustButton);
            this.seedServoGroupBox.Controls.Add(this.seedServoCtrlLed);
            this.seedServoGroupBox.Location = new System.Drawing.Point(4, 453);
            this.seedServoGroupBox.Name = ResourceStrings.GetString(29732);
            this.seedServoGroupBox.Size = new System.Drawing.Size(278, 84);
            this.seedServoGroupBox.TabIndex = 8;
            this.seedServoGroupBox.TabStop = false;
            this.seedServoGroupBox.Text = ResourceStrings.GetString(29716);
            this.seedServoGroupBox.Visible = false;
            // 
            // seedServoLabel3
            // 
            this.seedServoLabel3.AutoSize = true;
            this.seedServoLabel3.Location = new System.Drawing.Point(42, 60);
            this.seedServoLabel3.Name = ResourceStrings.GetString(29727);
            this.seedServoLabel3.Size = new System.Drawing.Size(36, 13);
            this.seedServoLabel3.TabIndex = 12;
            this.seedServoLabel3.Text = "Target";
            // 
            // seedServoLabel4
            // 
            this.seedServoLabel4.AutoSize = true;
            this.seedServoLabel4.Location = new System.Drawing.Point(42, 34);
            this.seedServoLabel4.Name = ResourceStrings.GetString(29703);
            this.seedServoLabel4.Size = new System.Drawing.Size(49, 13);
            this.seedServoLabel4.TabIndex = 13;
            this.seedServoLabel4.Text = "Max A";
            // 
            // seedServoLabel5
            // 
            this.seedServoLabel5.AutoSize = true;
            this.seedServoLabel5.Location = new System.Drawing.Point(42, 16);
            this.seedServoLabel5.Name = ResourceStrings.GetString(29711);
            this.seedServoLabel5.Size = new System.Drawing.Size(41, 13);
            this.seedServoLabel5.TabIndex = 11;
            this.seedServoLabel5.Text = "Monitored";
            // 
            // seedServoCurrentSetUpDown
            // 
            this.seedServoCurrentSetUpDown.DecimalPlaces = 2;
            this.seedServoCurrentSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seedServoCurrentSetUpDown.Location = new System.Drawing.Point(97, 58);
            this.seedServoCurrentSetUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seedServoCurrentSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seedServoCurrentSetUpDown.Name = ResourceStrings.GetString(29812);
            this.seedServoCurrentSetUpDown.Size = new System.Drawing.Size(55, 20);
            this.seedServoCurrentSetUpDown.TabIndex = 10;
            this.seedServoCurrentSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // seedRatedCurrentSetUpDown
            // 
            this.seedRatedCurrentSetUpDown.DecimalPlaces = 2;
            this.seedRatedCurrentSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seedRatedCurrentSetUpDown.Location = new System.Drawing.Point(97, 32);
            this.seedRatedCurrentSetUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seedRatedCurrentSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seedRatedCurrentSetUpDown.Name = ResourceStrings.GetString(29779);
            this.seedRatedCurrentSetUpDown.Size = new System.Drawing.Size(55, 20);
            this.seedRatedCurrentSetUpDown.TabIndex = 5;
            this.seedRatedCurrentSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // seedServoCurrentLabel
            // 
            this.seedServoCurrentLabel.AutoSize = true;
            this.seedServoCurrentLabel.Location = new System.Drawing.Point(96, 16);
            this.seedServoCurrentLabel.Name = ResourceStrings.GetString(29771);
            this.seedServoCurrentLabel.Size = new System.Drawing.Size(35, 13);
            this.seedServoCurrentLabel.TabIndex = 4;
            this.seedServoCurrentLabel.Text = "V";
            // 
            // seedServoAdjustButton
            // 
            this.seedServoAdjustButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(30143))));
            this.seedServoAdjustButton.Location = new System.Drawing.Point(220, 24);
            this.seedServoAdjustButton.Name = ResourceStrings.GetString(30111);
            this.seedServoAdjustButton.Size = new System.Drawing.Size(46, 36);
            this.seedServoAdjustButton.TabIndex = 0;
            this.seedServoAdjustButton.UseVisualStyleBackColor = true;
            this.seedServoAdjustButton.Click += new System.EventHandler(this.seedServoAdjustButton_Click);
            // 
            // seedServoCtrlLed
            // 
            this.seedServoCtrlLed.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(30201))));
            this.seedServoCtrlLed.Location = new System.Drawing.Point(6, 25);
            this.seedServoCtrlLed.Name = ResourceStrings.GetString(30161);
            this.seedServoCtrlLed.Size = new System.Drawing.Size(30, 30);
            this.seedServoCtrlLed.State = DraveLia.Led.LedState.Off;
            this.seedServoCtrlLed.TabIndex = 0;
            this.seedServoCtrlLed.TabStop = false;
            // 
            // seedServoLabel6
            // 
            this.seedServoLabel6.AutoSize = true;
            this.seedServoLabel6.Location = new System.Drawing.Point(42, 60);
            this.seedServoLabel6.Name = ResourceStrings.GetString(30147);
            this.seedServoLabel6.Size = new System.Drawing.Size(36, 13);
            this.seedServoLabel6.TabIndex = 11;
            this.seedServoLabel6.Text = "Target";
            // 
            // seedServoLabel8
            // 
            this.seedServoLabel8.AutoSize = true;
            this.seedServoLabel8.Location = new System.Drawing.Point(42, 16);
            this.seedServoLabel8.Name = ResourceStrings.GetString(30155);
            this.seedServoLabel8.Size = new System.Drawing.Size(41, 13);
            this.seedServoLabel8.TabIndex = 7;
            this.seedServoLabel8.Text = "Monitored";
            // 
            // seedServoLabel7
            // 
            this.seedServoLabel7.AutoSize = true;
            this.seedServoLabel7.Location = new System.Drawing.Point(42, 34);
            this.seedServoLabel7.Name = ResourceStrings.GetString(30003);
            this.seedServoLabel7.Size = new System.Drawing.Size(49, 13);
            this.seedServoLabel7.TabIndex = 6;
            this.seedServoLabel7.Text = "Max A";
            // 
            // photodiode5GroupBox
            // 
            this.photodiode5GroupBox.Controls.Add(this.photodiodeSlapButton);
            this.photodiode5GroupBox.Controls.Add(this.label98);
            this.photodiode5GroupBox.Controls.Add(this.photodiodeSlapVoltageLabel);
            this.photodiode5GroupBox.Controls.Add(this.photodiodeSlapLed);
            this.photodiode5GroupBox.Location = new System.Drawing.Point(6, 313);
            this.photodiode5GroupBox.Name = ResourceStrings.GetString(30011);
            this.photodiode5GroupBox.Size = new System.Drawing.Size(341, 56);
            this.photodiode5GroupBox.TabIndex = 27;
            this.photodiode5GroupBox.TabStop = false;
            this.photodiode5GroupBox.Text = ResourceStrings.GetString(29968);
            // 
            // photodiodeSlapButton
            // 
            this.photodiodeSlapButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(29952))));
            this.photodiodeSlapButton.Location = new System.Drawing.Point(284, 13);
            this.photodiodeSlapButton.Name = ResourceStrings.GetString(30077);
            this.photodiodeSlapButton.Size = new System.Drawing.Size(46, 36);
            this.photodiodeSlapButton.TabIndex = 6;
            this.photodiodeSlapButton.UseVisualStyleBackColor = true;
            this.photodiodeSlapButton.Click += new System.EventHandler(this.photodiodeSlapButton_Click);
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(42, 25);
            this.label98.Name = ResourceStrings.GetString(30032);
            this.label98.Size = new System.Drawing.Size(43, 13);
            this.label98.TabIndex = 4;
            this.label98.Text = ResourceStrings.GetString(30715);
            // 
            // photodiodeSlapVoltageLabel
            // 
            this.photodiodeSlapVoltageLabel.AutoSize = true;
            this.photodiodeSlapVoltageLabel.Location = new System.Drawing.Point(91, 25);
            this.photodiodeSlapVoltageLabel.Name = ResourceStrings.GetString(30040);
            this.photodiodeSlapVoltageLabel.Size = new System.Drawing.Size(35, 13);
            this.photodiodeSlapVoltageLabel.TabIndex = 5;
            this.photodiodeSlapVoltageLabel.Text = ResourceStrings.GetString(29711);
            // 
            // photodiodeSlapLed
            // 
            this.photodiodeSlapLed.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(31413))));
            this.photodiodeSlapLed.Location = new System.Drawing.Point(6, 17);
            this.photodiodeSlapLed.Name = ResourceStrings.GetString(31405);
            this.photodiodeSlapLed.Size = new System.Drawing.Size(30, 30);
            this.photodiodeSlapLed.State = DraveLia.Led.LedState.Off;
            this.photodiodeSlapLed.TabIndex = 3;
            this.photodiodeSlapLed.TabStop = false;
            // 
            // diode3TempGroupBox
            // 
            this.diode3TempGroupBox.Controls.Add(this.diode3TempSetUpDown);
            this.diode3TempGroupBox.Controls.Add(this.diode3TempGraphButton);
            this.diode3TempGroupBox.Controls.Add(this.diode3TempStateLabel);
            this.diode3TempGroupBox.Controls.Add(this.diode3TempErrorLabel);
            this.diode3TempGroupBox.Controls.Add(this.diode3TempLabel);
            this.diode3TempGroupBox.Controls.Add(this.diode3TempLed);
            this.diode3TempGroupBox.Location = new System.Drawing.Point(6, 626);
            this.diode3TempGroupBox.Name = ResourceStrings.GetString(31391);
            this.diode3TempGroupBox.Size = new System.Drawing.Size(341, 56);
            this.diode3TempGroupBox.TabIndex = 9;
            this.diode3TempGroupBox.TabStop = false;
            this.diode3TempGroupBox.Text = ResourceStrings.GetString(31477);
            // 
            // diode3TempSetUpDown
            // 
            this.diode3TempSetUpDown.DecimalPlaces = 2;
            this.diode3TempSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.diode3TempSetUpDown.Location = new System.Drawing.Point(87, 32);
            this.diode3TempSetUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.diode3TempSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.diode3TempSetUpDown.Name = ResourceStrings.GetString(31440);
            this.diode3TempSetUpDown.Size = new System.Drawing.Size(60, 20);
            this.diode3TempSetUpDown.TabIndex = 1;
            this.diode3TempSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // diode3TempGraphButton
            // 
            this.diode3TempGraphButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(31433))));
            this.diode3TempGraphButton.Location = new System.Drawing.Point(220, 14);
            this.diode3TempGraphButton.Name = ResourceStrings.GetString(31270);
            this.diode3TempGraphButton.Size = new System.Drawing.Size(46, 36);
            this.diode3TempGraphButton.TabIndex = 4;
            this.diode3TempGraphButton.UseVisualStyleBackColor = true;
            this.diode3TempGraphButton.Click += new System.EventHandler(this.diode3TempGraphButton_Click);
            // 
            // diode3TempStateLabel
            // 
            this.diode3TempStateLabel.AutoSize = true;
            this.diode3TempStateLabel.Location = new System.Drawing.Point(153, 16);
            this.diode3TempStateLabel.Name = ResourceStrings.GetString(31233);
            this.diode3TempStateLabel.Size = new System.Drawing.Size(35, 13);
            this.diode3TempStateLabel.TabIndex = 2;
            this.diode3TempStateLabel.Text = ResourceStrings.GetString(31346);
            // 
            // diode3TempErrorLabel
            // 
            this.diode3TempErrorLabel.AutoSize = true;
            this.diode3TempErrorLabel.Location = new System.Drawing.Point(153, 34);
            this.diode3TempErrorLabel.Name = ResourceStrings.GetString(31355);
            this.diode3TempErrorLabel.Size = new System.Drawing.Size(35, 13);
            this.diode3TempErrorLabel.TabIndex = 3;
            this.diode3TempErrorLabel.Text = ResourceStrings.GetString(29711);
            // 
            // diode3TempLabel
            // 
            this.diode3TempLabel.AutoSize = true;
            this.diode3TempLabel.Location = new System.Drawing.Point(86, 16);
            this.diode3TempLabel.Name = ResourceStrings.GetString(31340);
            this.diode3TempLabel.Size = new System.Drawing.Size(35, 13);
            this.diode3TempLabel.TabIndex = 0;
            this.diode3TempLabel.Text = "V";
            // 
            // diode3TempLed
            // 
            this.diode3TempLed.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(31297))));
            this.diode3TempLed.Location = new System.Drawing.Point(6, 17);
            this.diode3TempLed.Name = ResourceStrings.GetString(31670);
            this.diode3TempLed.Size = new System.Drawing.Size(30, 30);
            this.diode3TempLed.State = DraveLia.Led.LedState.Off;
            this.diode3TempLed.TabIndex = 0;
            this.diode3TempLed.TabStop = false;
            this.diode3TempLed.Click += new System.EventHandler(this.diode3TempLed_Click);
            // 
            // diode3TempActualLabel
            // 
            this.diode3TempActualLabel.AutoSize = true;
            this.diode3TempActualLabel.Location = new System.Drawing.Point(42, 34);
            this.diode3TempActualLabel.Name = ResourceStrings.GetString(31657);
            this.diode3TempActualLabel.Size = new System.Drawing.Size(23, 13);
            this.diode3TempActualLabel.TabIndex = 1;
            this.diode3TempActualLabel.Text = ResourceStrings.GetString(31633);
            // 
            // diode3TempSetLabel
            // 
            this.diode3TempSetLabel.AutoSize = true;
            this.diode3TempSetLabel.Location = new System.Drawing.Point(42, 16);
            this.diode3TempSetLabel.Name = ResourceStrings.GetString(31637);
            this.diode3TempSetLabel.Size = new System.Drawing.Size(37, 13);
            this.diode3TempSetLabel.TabIndex = 1;
            this.diode3TempSetLabel.Text = ResourceStrings.GetString(31645);
            // 
            // triggerAdjustGroupBox
            // 
            this.triggerAdjustGroupBox.Controls.Add(this.triggerAdjustUpDown);
            this.triggerAdjustGroupBox.Controls.Add(this.triggerMonitorLabel);
            this.triggerAdjustGroupBox.Controls.Add(this.triggerMonitorValueLabel);
            this.triggerAdjustGroupBox.Controls.Add(this.triggerAdjustLabel);
            this.triggerAdjustGroupBox.Location = new System.Drawing.Point(6, 236);
            this.triggerAdjustGroupBox.Name = ResourceStrings.GetString(31619);
            this.triggerAdjustGroupBox.Size = new System.Drawing.Size(354, 73);
            this.triggerAdjustGroupBox.TabIndex = 1;
            this.triggerAdjustGroupBox.TabStop = false;
            this.triggerAdjustGroupBox.Text = ResourceStrings.GetString(31736);
            // 
            // triggerAdjustUpDown
            // 
            this.triggerAdjustUpDown.DecimalPlaces = 1;
            this.triggerAdjustUpDown.Location = new System.Drawing.Point(123, 19);
            this.triggerAdjustUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.triggerAdjustUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.triggerAdjustUpDown.Name = ResourceStrings.GetString(31718);
            this.triggerAdjustUpDown.Size = new System.Drawing.Size(121, 20);
            this.triggerAdjustUpDown.TabIndex = 14;
            this.triggerAdjustUpDown.ThousandsSeparator = true;
            this.triggerAdjustUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // triggerMonitorLabel
            // 
            this.triggerMonitorLabel.AutoSize = true;
            this.triggerMonitorLabel.Location = new System.Drawing.Point(7, 48);
            this.triggerMonitorLabel.Name = ResourceStrings.GetString(31698);
            this.triggerMonitorLabel.Size = new System.Drawing.Size(113, 13);
            this.triggerMonitorLabel.TabIndex = 13;
            this.triggerMonitorLabel.Text = ResourceStrings.GetString(31706);
            // 
            // triggerMonitorValueLabel
            // 
            this.triggerMonitorValueLabel.AutoSize = true;
            this.triggerMonitorValueLabel.Location = new System.Drawing.Point(121, 48);
            this.triggerMonitorValueLabel.Name = ResourceStrings.GetString(31537);
            this.triggerMonitorValueLabel.Size = new System.Drawing.Size(20, 13);
            this.triggerMonitorValueLabel.TabIndex = 13;
            this.triggerMonitorValueLabel.Text = ResourceStrings.GetString(31546);
            // 
            // triggerAdjustLabel
            // 
            this.triggerAdjustLabel.AutoSize = true;
            this.triggerAdjustLabel.Location = new System.Drawing.Point(7, 22);
            this.triggerAdjustLabel.Name = ResourceStrings.GetString(31551);
            this.triggerAdjustLabel.Size = new System.Drawing.Size(103, 13);
            this.triggerAdjustLabel.TabIndex = 13;
            this.triggerAdjustLabel.Text = ResourceStrings.GetString(31527);
            // 
            // MonacoHeGuiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 548);
            this.Name = "HE-Gui Form";
            this.Text = "Device-Control";
            this.Load += new System.EventHandler(this.MonacoHeGuiForm_Load);
            this.Shown += new System.EventHandler(this.MonacoHeGuiForm_Shown);
            this.tabControl.ResumeLayout(false);
            this.temperatureTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.processorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).EndInit();
            this.currentTabPage.ResumeLayout(false);
            this.diode3GroupBox.ResumeLayout(false);
            this.diode3GroupBox.PerformLayout();
            this.photodiode3GroupBox.ResumeLayout(false);
            this.photodiode3GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode3Led)).EndInit();
            this.photodiode2GroupBox.ResumeLayout(false);
            this.photodiode2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2Led)).EndInit();
            this.photodiode1GroupBox.ResumeLayout(false);
            this.photodiode1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1Led)).EndInit();
            this.photodiode4GroupBox.ResumeLayout(false);
            this.photodiode4GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode4Led)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeSLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateServoLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoLed)).EndInit();
            this.photodiodesTabPage.ResumeLayout(false);
            this.photodiodesTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2GainUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2ThresholdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1GainUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1ThresholdUpDown)).EndInit();
            this.settingsGroupBox.ResumeLayout(false);
            this.settingsGroupBox.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.faultsGroupBox.ResumeLayout(false);
            this.faultsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3RatedCurrentSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentSetUpDown)).EndInit();
            this.triggeringTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentLed)).EndInit();
            this.baseplateTemperatureGroupBox.ResumeLayout(false);
            this.baseplateTemperatureGroupBox.PerformLayout();
            this.btExtTempGroupBox.ResumeLayout(false);
            this.btExtTempGroupBox.PerformLayout();
            this.btIntTempGroupBox.ResumeLayout(false);
            this.btIntTempGroupBox.PerformLayout();
            this.uvPhotodiodeGroupBox.ResumeLayout(false);
            this.uvPhotodiodeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvPhotodiodeLed)).EndInit();
            this.baseplateTemperature2GroupBox.ResumeLayout(false);
            this.baseplateTemperature2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).EndInit();
            this.diode3CtrlGroupBox.ResumeLayout(false);
            this.diode3CtrlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoCurrentSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoPhotodiodeSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CtrlLed)).EndInit();
            this.seedServoGroupBox.ResumeLayout(false);
            this.seedServoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoCurrentSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedRatedCurrentSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoCtrlLed)).EndInit();
            this.photodiode5GroupBox.ResumeLayout(false);
            this.photodiode5GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeSlapLed)).EndInit();
            this.diode3TempGroupBox.ResumeLayout(false);
            this.diode3TempGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3TempSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3TempLed)).EndInit();
            this.triggerAdjustGroupBox.ResumeLayout(false);
            this.triggerAdjustGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggerAdjustUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
