/*
 * Runs a laser output power calibration as a Windows Forms child screen, one small step per timer
 * tick. OnRefreshTimer fetches the current data logger, refreshes which buttons are enabled, and,
 * only while keepOnCalibration is set, calls RunLoop and then UpdateProgressBar. RunLoop first
 * checks the connections and the laser state, then issues the start-up commands and optionally
 * probes the SHG and THG temperatures either side of their baselines. It then steps an attenuator
 * percentage upward until the measured power passes a target, interpolates the final setting,
 * verifies it, and finishes with a stop and restore sequence. Progress between ticks is held in
 * fields such as InternalState, waitCounter, lastPower, previousPower, resetTemperature and
 * finalMessage. Start and Exit steer the machine from outside, and the numeric controls rewrite
 * the timing and step fields through their ValueChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using DraveLia;
using System.Diagnostics;
using System.Security.Cryptography;

namespace HyperNxGui
{
    /// <summary>
    /// Calibration screen driven by a one-second timer. Each tick runs one step of the state
    /// machine in RunLoop, so every waitCounter value is a count of ticks, which is roughly
    /// seconds.
    /// </summary>
    public class OutputPowerCalibrationForm : BaseGui.GuiChildForm
    {
        /// <summary>
        /// Step texts keyed by the integer value of eInternalStatePwr. Every state that reaches
        /// GetStringState needs an entry here, or the lookup throws.
        /// </summary>
        public Dictionary<int, string> calibrationSteps_Debug = new Dictionary<int, string>();
        /// <summary>
        /// Release texts group many states under one shared message, so a user only sees broad
        /// phases rather than single steps.
        /// </summary>
        public Dictionary<int, string> calibrationSteps_Release = new Dictionary<int, string>();

        /// <summary>
        /// Main form that owns this screen. It supplies the data logger on every tick, and its
        /// stateNames table turns the raw LASERSTATUS code into a name that is compared against its
        /// state constants.
        /// </summary>
        HyperNxGuiForm nxFormRef;
        /// <summary>
        /// Gives access to the serial link (iSerial) and to the power meter object. The
        /// constructor's parameter reads use the reference taken here, while every tick replaces it
        /// with the main form's current logger.
        /// </summary>
        BaseGui.DataLogger dataLogRef;
        
        /// <summary>
        /// Created and started in the constructor. It ticks whether or not a run is active, and
        /// OnRefreshTimer decides on each tick whether the state machine advances.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;

        // internal state control
        public eInternalStatePwr InternalState;

        /// <summary>
        /// Gate for the timer. It is cleared around modal dialogs and blocking sleeps so that ticks
        /// arriving meanwhile return early instead of re-entering RunLoop halfway through a step.
        /// </summary>
        bool keepOnCalibration;

        /// <summary>
        /// Tick countdown shared by all waiting and retry states. Each state that uses it sets it
        /// just before moving to the next state.
        /// </summary>
        int waitCounter;
        /// <summary>
        /// Ticks to wait after each SHG or THG temperature change before reading power. It can be
        /// changed through numericUpDownWait1.
        /// </summary>
        int shgStabilizationTime = 90;
        /// <summary>
        /// Ticks to wait after each attenuator step in the adjustment loop. It can be changed
        /// through numericUpDownWait2.
        /// </summary>
        int bwTransactions = 20;

        /// <summary>
        /// SHG temperature offset in °C. SHGT_START overwrites it from RRMIN, so the user-set value
        /// does not survive once that step has run.
        /// </summary>
        double delta_shg1 = 0.7;
        /// <summary>
        /// THG temperature offset in °C, used both above and below the THG baseline. Unlike
        /// delta_shg1, no state overwrites it, so the value set through numericUpDownThgDel holds
        /// for the whole run.
        /// </summary>
        double delta_thg1 = 2.0;

        /// <summary>
        /// Attenuator percentage the adjustment loop starts from.
        /// </summary>
        int increment = 50;
        /// <summary>
        /// Attenuator step in percent. It is also the width used by the interpolation in
        /// ADJUSTMENT_CHECK.
        /// </summary>
        int delta = 2;

        /// <summary>
        /// Attenuator percentage currently commanded in the adjustment loop. It starts at
        /// increment, grows by delta in each ADJUSTMENT_INCREASE and is clamped to 100, and
        /// VERIFY_POWER reads it to tell whether the run ended at the cap.
        /// </summary>
        int currentAttenuator;
        /// <summary>
        /// Percentage written by ADJUSTMENT_ATTABSNEW. It is currentAttenuator on an exact power
        /// match, the interpolated value when the target is passed, or 100 at the cap. As a float
        /// it can carry decimals such as 59.3 into the command text.
        /// </summary>
        float finalAttenPerc;
        /// <summary>
        /// Set by ButtonExit_Click when Terminate is confirmed during SEND_MAINT, WAIT_MAINT,
        /// SEND_START or WAIT_START. WAIT_MAINT or WAIT_START act on it and clear it once the laser
        /// reports the expected state.
        /// </summary>
        bool terminateRequested;
        
        /// <summary>
        /// Thermalization wait in ticks. WAIT_THERMALIZE_2 waits twice this value.
        /// </summary>
        int thermalizeTime = 120;

        /// <summary>
        /// Latest valid power reading. It is the reference for the temperature checks and the
        /// adjustment comparisons.
        /// </summary>
        float lastPower;
        /// <summary>
        /// Power at the previous attenuator step. It starts at 0, so the first check in the
        /// adjustment loop always sees an increase when the reading is positive.
        /// </summary>
        float previousPower;

        /// <summary>
        /// Wavelength in nm. The constructor reads it from the laser, and APF_DEFINED,
        /// SET_WAVELENGTH, APF_ENABLED, SET_RRAMPSET and ReadFromPowerMeter read it again. The
        /// combo handler also writes it, and the branches after thermalization test it for 1064,
        /// 532 and 355.
        /// </summary>
        int wavelength = 1064;
        /// <summary>
        /// Filled from RESET_APF_ON_ plus previousAttenuator. A value of 50 selects the APF and 355
        /// branches further on.
        /// </summary>
        int attenuator = 50;

        /// <summary>
        /// These three values are read together in APF_DEFINED and tested only there. Their
        /// combination decides whether a 1064 run with a reset value of 50 may continue.
        /// </summary>
        int apfActive;
        int prepampRefE;
        int pwrampRefE;

        /// <summary>
        /// Baseline SHG temperature captured in SHGT_START. SET_SHGT_UP and SET_SHGT_DOWN offset
        /// from it, and SHGT_RESTORE writes it back, including after a failure or a Terminate.
        /// </summary>
        float finalShgTemperature;
        /// <summary>
        /// Baseline THG temperature captured in THGT_START. The THG probes offset from it and
        /// THGT_RESTORE sends it back unchanged.
        /// </summary>
        float finalThgTemperature;
        /// <summary>
        /// Set when a temperature probe fails, when a probe gives the wrong power trend, or on
        /// Terminate during an excursion. It makes SHGT_RESTORE and THGT_RESTORE go to SEND_STOP
        /// instead of continuing, and SEND_STOP clears it.
        /// </summary>
        bool resetTemperature;

        /// <summary>
        /// Target power: the stored minimum plus a 5 % margin.
        /// </summary>
        double minimumPower;
        /// <summary>
        /// Suffix appended to several parameter names and laser commands.
        /// </summary>
        string previousAttenuator = "130";
        /// <summary>
        /// Chooses the power source in ReadFromPowerMeter, whether the checks are skipped after the
        /// popup, and whether the wavelength combo acts at all.
        /// </summary>
        bool runFromMaintenanceScreen = true;

        /// <summary>
        /// Shown once TERMINATED finishes counting down. An empty string there is displayed as
        /// "Success".
        /// </summary>
        string finalMessage = "Terminated";
        /// <summary>
        /// When true, the advanced controls are hidden, the short Release texts are used, and
        /// errors report only the step number.
        /// </summary>
        bool popupEnabled = true;

        /// <summary>
        /// Designer container that Dispose releases when set. InitializeComponent does not assign
        /// it, so the check in Dispose finds null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelWait1;
        private System.Windows.Forms.Label labelWait2;
        private System.Windows.Forms.Label labelWait3;
        /// <summary>
        /// Placed beside labelWait1, "Adjustment wait time (s)". Through SetShgVerifyTime its value
        /// becomes bwTransactions, the wait after each attenuator step.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWait2;
        /// <summary>
        /// Feeds delta_shg1 through SetDeltaShg, with one decimal place and a 0.1 step.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownDeltaShg;
        /// <summary>
        /// Placed beside labelWait3, "Temperature stabilization (s)". Through SetShgWaitTime its
        /// value becomes shgStabilizationTime, which times both the SHG and the THG probe waits.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWait1;
        /// <summary>
        /// Placed beside labelAttenuatorInit, "Initial %". Through SetIncrement it sets the
        /// starting attenuator percentage of the adjustment loop.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWait3;
        private System.Windows.Forms.Label labelAttenuatorInit;
        /// <summary>
        /// Placed beside label10, "Step %". Through SetDelta it sets both the attenuator step and
        /// the interpolation width.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownTMax;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Offers 355, 532 and 1064. A selection sends the wavelength straight to the power meter
        /// through OnComboChangeWavelength, outside the state machine.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxWavelengths;
        private System.Windows.Forms.Label labelWl;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Placed beside label11, "Thermalization time (s)". Through SetThgWaitTime it sets
        /// thermalizeTime, which times both thermalization waits.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownVerificationTimeout;
        /// <summary>
        /// When checked, SHUTTER_SW_CONTROL skips SEND_MAINT and WAIT_MAINT.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxResetHg;
        /// <summary>
        /// When checked, WAIT_THERMALIZE_2 and SET_RRAMPSET_RRMIN skip the temperature probes on
        /// the way to the adjustment phase.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxReset355;
        /// <summary>
        /// When checked, WAIT_MAINT and the Reset HG path go straight to SEND_START, which skips
        /// zeroing the power meter and setting its wavelength.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxResetTT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownThgDel;

        /// <summary>
        /// Sets up the step texts, reads the target power and wavelength, and starts the timer.
        /// Until Start is pressed, the timer only refreshes which buttons are enabled.
        /// </summary>
        public OutputPowerCalibrationForm(HyperNxGuiForm hyperNXGuiForm) : base(hyperNXGuiForm)
        {
            // load generated code
            InitializeComponent();

            //remember access references
            nxFormRef = hyperNXGuiForm;
            // The logger reference is read again on every tick, because the main form may replace
            // it.
            dataLogRef = hyperNXGuiForm.dataLogger;

            // set the current internal state
            OnInternalStateChanged();

            // controls visibility for advanced struff
            SetAdvancedVisibility();

            // this timer is used to trigger the state machine
            refreshTimer = new System.Windows.Forms.Timer();
            // A one-second interval is what makes the tick-based counters read as seconds.
            refreshTimer.Interval = 1000;
            // Windows Forms timer ticks run on the UI thread, so RunLoop can touch controls
            // directly.
            refreshTimer.Tick += OnRefreshTimer;
            // Started before the step dictionaries are filled below. Ticks are only handled once
            // the constructor has returned to the message loop, and until Start is pressed they
            // only refresh the buttons, so no tick reads an empty dictionary.
            refreshTimer.Start();


            // Debug text
            calibrationSteps_Debug[(int)eInternalStatePwr.SHOW_POPUP] = "Confirmation popup";
            // SHOW_POPUP and PRE_START keep their own names in both dictionaries. Every other
            // Debug text below is what labelInfo shows for that state when popupEnabled is false.
            calibrationSteps_Debug[(int)eInternalStatePwr.PRE_START] = "PRE_START";

            // Connection and laser state checks. Their failures end the run directly, so their
            // texts only appear while the check is in progress.
            calibrationSteps_Debug[(int)eInternalStatePwr.LASER_CONNECTED] = "Check laser connection";
            calibrationSteps_Debug[(int)eInternalStatePwr.POWERMETER_CONNECTED] = "Check powermeter connection";
            calibrationSteps_Debug[(int)eInternalStatePwr.LASER_IS_READY] = "Check laser state";
            calibrationSteps_Debug[(int)eInternalStatePwr.APF_DEFINED] = "If wavelength is not 1064 check if APF is defined";

            calibrationSteps_Debug[(int)eInternalStatePwr.SHUTTER_SW_CONTROL] = "Check if the shutter is open, if closed ask user to open shutter";
            calibrationSteps_Debug[(int)eInternalStatePwr.SEND_MAINT] = "Send maintenance";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_MAINT] = "Wait for laser to be in OFF state";

            // Zeroing and the 30-tick settle that follows happen only on the path that does not
            // skip them through the reset checkboxes.
            calibrationSteps_Debug[(int)eInternalStatePwr.ZERO_POWERMETER] = "Zero the Power Meter";

            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_30] = "Wait for the powermeter to zero";

            calibrationSteps_Debug[(int)eInternalStatePwr.SET_WAVELENGTH] = "Set Powermeter Wavelength";
            calibrationSteps_Debug[(int)eInternalStatePwr.SEND_START] = "Send the laser to ON";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_START] = "Wait for the laser to be in ON";
            calibrationSteps_Debug[(int)eInternalStatePwr.APF_ENABLED] = "If wavelength is not 1064 check if APF is enabled";

            // Set the HG Attenuator % to 0
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_PM_0] = "Set HG Attenuator to 0";
            // Start-up settings sent once the laser confirms ON, before the shutter opens and
            // thermalization begins.
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_RRAMPSET] = "Set Rampset";
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_ATTENUATOR_100] = "Set HG Attenuator to NarrowbandV2 50%";
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_RL_100] = "Set the laser RL to 130";
            // Open the shutter
            calibrationSteps_Debug[(int)eInternalStatePwr.OPEN_SHUTTER] = "Open the shutter";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_THERMALIZE_2] = "Wait for thermalization timeout (2 min)";

            // SHG probe sequence. States 22 to 27 form the excursion range that ButtonExit_Click
            // sends back through SHGT_RESTORE.
            calibrationSteps_Debug[(int)eInternalStatePwr.SHGT_START] = "Start the SHG Temperature variation";
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_SHGT_UP] = "Increase the SHG Temperature";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_SHGT_UP] = "Wait for the Temperature to reach the new value";
            calibrationSteps_Debug[(int)eInternalStatePwr.VERIFY_SHGT_UP] = "Verify if the SHG Temperature is correct";
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_SHGT_DOWN] = "Decrease the SHG Temperature";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_SHGT_DOWN] = "Wait for the Temperature to reach the new value";
            calibrationSteps_Debug[(int)eInternalStatePwr.VERIFY_SHGT_DOWN] = "Verify if the SHG Temperature is correct";
            calibrationSteps_Debug[(int)eInternalStatePwr.SHGT_RESTORE] = "Restore SHG Temperature";

            calibrationSteps_Debug[(int)eInternalStatePwr.SET_RRAMPSET_RRMIN] = "Apply rrampset rrmin";

            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_THGT_START] = "Wait for the SHG Temperature to be restored";
            // THG probe sequence. States 32 to 37 are the matching excursion range for
            // THGT_RESTORE.
            calibrationSteps_Debug[(int)eInternalStatePwr.THGT_START] = "Start the THG Temperature variation";
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_THGT_UP] = "Increase the THG Temperature";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_THGT_UP] = "Wait for the Temperature to reach the new value";
            calibrationSteps_Debug[(int)eInternalStatePwr.VERIFY_THGT_UP] = "Verify if the THG Temperature is correct";
            calibrationSteps_Debug[(int)eInternalStatePwr.SET_THGT_DOWN] = "Decrease the THG Temperature";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_THGT_DOWN] = "Wait for the Temperature to reach the new value";
            calibrationSteps_Debug[(int)eInternalStatePwr.VERIFY_THGT_DOWN] = "Verify if the THG Temperature is correct";
            calibrationSteps_Debug[(int)eInternalStatePwr.THGT_RESTORE] = "Restore THG Temperature";

            // Adjustment phase. States 44 to 47 loop once per attenuator step, and
            // UpdateProgressBar shows them all as one value.
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_SETRRAMPSET_355_50] = "Set Rramset for 355nm, 50% RV2";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP] = "Backup the initial Absorbers values";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_SETATTABS_100] = "Set Narrowband V2 to 50% and HG to 100%";

            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_SETTATT_START] = "Set Narrowband V2";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_WAIT_THERMALIZE] = "Wait for thermalization timeout";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_SETTATT] = "Set Narrowband V2";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_WAIT] = "Wait for 10 seconds";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_CHECK] = "Check if HG power goes down";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_INCREASE] = "Increase attenuator";
            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_SETCALCULATEDTATT] = "Fine tuning";

            calibrationSteps_Debug[(int)eInternalStatePwr.ADJUSTMENT_ATTABSNEW] = "Set Narrow Band V2 to a new value";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_60] = "Wait for the powermeter to stabilize";
            calibrationSteps_Debug[(int)eInternalStatePwr.VERIFY_POWER] = "Verify if the power is 65 mW";

            // Cleanup states. Every path through SEND_STOP continues to WAIT_STOP, ATTABS_RESTORE,
            // CLEAR_FAULTS and TERMINATED in that order.
            calibrationSteps_Debug[(int)eInternalStatePwr.SEND_STOP] = "Send to laser to OFF";
            calibrationSteps_Debug[(int)eInternalStatePwr.WAIT_STOP] = "Wait for laser to be in OFF state";
            calibrationSteps_Debug[(int)eInternalStatePwr.ATTABS_RESTORE] = "Restore Narrowband V2 & HG Attenuator";
            calibrationSteps_Debug[(int)eInternalStatePwr.CLEAR_FAULTS] = "Clear faults";
            calibrationSteps_Debug[(int)eInternalStatePwr.TERMINATED] = "Terminated";



            // Release text
            calibrationSteps_Release[(int)eInternalStatePwr.SHOW_POPUP] = "Confirmation popup";
            calibrationSteps_Release[(int)eInternalStatePwr.PRE_START] = "PRE_START";

            // Chained assignment: the right-most string is given to every key in the chain. All
            // start-up states therefore share one Release message, and in popup mode the label
            // does not change as they pass.
            calibrationSteps_Release[(int)eInternalStatePwr.LASER_CONNECTED] = calibrationSteps_Release[(int)eInternalStatePwr.POWERMETER_CONNECTED] =
            calibrationSteps_Release[(int)eInternalStatePwr.LASER_IS_READY] = calibrationSteps_Release[(int)eInternalStatePwr.APF_DEFINED] =
            calibrationSteps_Release[(int)eInternalStatePwr.SHUTTER_SW_CONTROL] = calibrationSteps_Release[(int)eInternalStatePwr.SEND_MAINT] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_MAINT] = calibrationSteps_Release[(int)eInternalStatePwr.ZERO_POWERMETER] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_30] = calibrationSteps_Release[(int)eInternalStatePwr.SET_WAVELENGTH] =
            calibrationSteps_Release[(int)eInternalStatePwr.SEND_START] = calibrationSteps_Release[(int)eInternalStatePwr.WAIT_START] =
            calibrationSteps_Release[(int)eInternalStatePwr.APF_ENABLED] = calibrationSteps_Release[(int)eInternalStatePwr.SET_PM_0] =
            calibrationSteps_Release[(int)eInternalStatePwr.SET_RRAMPSET] = calibrationSteps_Release[(int)eInternalStatePwr.SET_ATTENUATOR_100] =
            calibrationSteps_Release[(int)eInternalStatePwr.SET_RL_100] = calibrationSteps_Release[(int)eInternalStatePwr.OPEN_SHUTTER] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_THERMALIZE_2] = "Calibrating Laser, do not close calibration screen";

            // The temperature phase reuses the same text as the start-up phase, so in popup mode
            // the user sees no change of message between the two and only the progress bar moves.
            calibrationSteps_Release[(int)eInternalStatePwr.SHGT_START] =
            calibrationSteps_Release[(int)eInternalStatePwr.SET_SHGT_UP] = calibrationSteps_Release[(int)eInternalStatePwr.WAIT_SHGT_UP] =
            calibrationSteps_Release[(int)eInternalStatePwr.VERIFY_SHGT_UP] = calibrationSteps_Release[(int)eInternalStatePwr.SET_SHGT_DOWN] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_SHGT_DOWN] = calibrationSteps_Release[(int)eInternalStatePwr.VERIFY_SHGT_DOWN] =
            calibrationSteps_Release[(int)eInternalStatePwr.SHGT_RESTORE] = calibrationSteps_Release[(int)eInternalStatePwr.SET_RRAMPSET_RRMIN] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_THGT_START] = calibrationSteps_Release[(int)eInternalStatePwr.THGT_START] =
            calibrationSteps_Release[(int)eInternalStatePwr.SET_THGT_UP] = calibrationSteps_Release[(int)eInternalStatePwr.WAIT_THGT_UP] =
            calibrationSteps_Release[(int)eInternalStatePwr.VERIFY_THGT_UP] = calibrationSteps_Release[(int)eInternalStatePwr.SET_THGT_DOWN] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_THGT_DOWN] = calibrationSteps_Release[(int)eInternalStatePwr.VERIFY_THGT_DOWN] =
            calibrationSteps_Release[(int)eInternalStatePwr.THGT_RESTORE] = "Calibrating Laser, do not close calibration screen";

            // The adjustment, verification and stop states also share the same text. The only
            // distinct Release messages after the popup are "Restoring" and "Terminated".
            calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_SETRRAMPSET_355_50] =
            calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP] = calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_SETATTABS_100] =
            calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_SETTATT_START] = calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_WAIT_THERMALIZE] =
            calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_SETTATT] = calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_WAIT] =
            calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_CHECK] = calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_INCREASE] =
            calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_SETCALCULATEDTATT] = calibrationSteps_Release[(int)eInternalStatePwr.ADJUSTMENT_ATTABSNEW] =
            calibrationSteps_Release[(int)eInternalStatePwr.WAIT_60] = calibrationSteps_Release[(int)eInternalStatePwr.VERIFY_POWER] =
            calibrationSteps_Release[(int)eInternalStatePwr.SEND_STOP] = calibrationSteps_Release[(int)eInternalStatePwr.WAIT_STOP] =
            calibrationSteps_Release[(int)eInternalStatePwr.ATTABS_RESTORE] = "Calibrating Laser, do not close calibration screen";

            // CLEAR_FAULTS is passed in a single tick before TERMINATED, so "Restoring" is shown
            // for about one second at the end of each run that reaches cleanup.
            calibrationSteps_Release[(int)eInternalStatePwr.CLEAR_FAULTS] = "Restoring";

            // TERMINATED shows this text only while its two-tick countdown runs. After that
            // finalMessage replaces it, or "Success" when finalMessage is empty.
            calibrationSteps_Release[(int)eInternalStatePwr.TERMINATED] = "Terminated";

            // The optional reset paths start unchecked. While popupEnabled hides these boxes, they
            // stay unchecked.
            checkBoxReset355.Checked = false;
            checkBoxResetTT.Checked = false;
            checkBoxResetHg.Checked = false;

            // Margin in percent added on top of the stored minimum.
            double margin = 5;
            // The stored minimum is an integer parameter, so the margin below can produce a
            // fractional target. For example, 62 gives 62 × 1.05 = 65.1.
            int minimumPwr = 0;
            // The out value stays 0 if the read yields nothing, which makes the target 0.
            dataLogRef.iSerial.GetParam("MMIN_OUTPWR_" + previousAttenuator, out minimumPwr);
            // Example: a stored minimum of 60 gives 60 × 1.05 = 63.
            minimumPower = minimumPwr * (1 + margin/100);

            // Every run reads WAVELENGTH again in APF_DEFINED, so this value matters only before
            // the first run, and the combo handler overwrites it whenever a selection is made.
            dataLogRef.iSerial.GetParam("WAVELENGTH", out wavelength);
            
        }

        #region Private Methods

        /// <summary>
        /// Triggered by the RefreshTimer
        /// </summary>
        /// <param name="source">Not used</param>
        /// <param name="e">Not used</param>
        protected virtual void OnRefreshTimer(Object source, System.EventArgs e)
        {
            // The reference is re-read so the state machine always talks to the logger the main
            // form currently holds.
            this.dataLogRef = nxFormRef.dataLogger;

            // Button enabling is refreshed even when no calibration is running.
            OnInternalStateChanged();

            // The state machine only advances while the flag is set. Start sets it, and dialogs
            // clear it for their duration.
            if (!keepOnCalibration)
                return;

            // Exactly one state step runs per tick. Each retry, wait count or polling pass
            // therefore costs about a second, and a step that sleeps or opens a dialog delays the
            // following ticks.
            RunLoop();

            // Updated after RunLoop so that the bar reflects the state just entered, including a
            // jump straight to TERMINATED.
            UpdateProgressBar();
        }

        /// <summary>
        /// Called after the internal state is changed.
        /// Controls the visibility of some controlls (buttons).
        /// </summary>
        private void OnInternalStateChanged()
        {
            // Start and the wavelength combo are only usable before a run or after it has ended.
            this.buttonStart.Enabled = 
                (this.InternalState == eInternalStatePwr.SHOW_POPUP) 
                || (this.InternalState == eInternalStatePwr.TERMINATED);

            // With the combo disabled during a run, the user cannot call SetWavelength on the
            // meter while readings are being taken. SET_WAVELENGTH instead sets it from the
            // laser's value.
            this.comboBoxWavelengths.Enabled =
                (this.InternalState == eInternalStatePwr.SHOW_POPUP)
                || (this.InternalState == eInternalStatePwr.TERMINATED);
        }

        /// <summary>
        /// Maps the state number onto 0–100. This relies on TERMINATED being the highest enum
        /// value.
        /// </summary>
        private void UpdateProgressBar()
        {
            // The enum value itself is the progress position. Skipped phases move the bar forward
            // in one jump, for example 1064 going from WAIT_THERMALIZE_2 (20) to
            // ADJUSTMENT_ATTABSBACKUP (40).
            int step = (int)this.InternalState;

            // the attenuator adjustment loop shows a single progress value
            if ((this.InternalState >= eInternalStatePwr.ADJUSTMENT_SETTATT)
                && (this.InternalState <= eInternalStatePwr.ADJUSTMENT_INCREASE))
            {
                // Without this the bar would slide back each time ADJUSTMENT_INCREASE (47) returns
                // to ADJUSTMENT_SETTATT (44). Here it holds at 45 × 1.7857 = 80.36, truncated to
                // 80.
                step = (int)eInternalStatePwr.ADJUSTMENT_WAIT;
            }

            // 1.7857… is 100 / 56, so TERMINATED (56) gives 100 and SHGT_RESTORE (28) gives 50.
            // Math.Min keeps the value inside the ProgressBar range.
            progressBar.Value = Math.Min(100, (int)(1.7857142857142858 * step));
        }

        /// <summary>
        /// In popup mode the tuning controls and the wavelength combo are hidden, and the form
        /// shrinks so only the bar, label and buttons remain.
        /// </summary>
        private void SetAdvancedVisibility()
        {
            // Runs once, from the constructor. In popup mode none of the tuning controls can be
            // reached, so the fields keep their initial values unless the code changes them.
            if (popupEnabled)
            {
                // Chained assignment hides every label, numeric box and checkbox of the tuning
                // area in one statement. Because the checkboxes are hidden, they also keep their
                // unchecked state.
                this.labelWait1.Visible = this.labelWait2.Visible = this.labelWait3.Visible = this.labelAttenuatorInit.Visible = this.label10.Visible =
            this.labelWl.Visible = this.label11.Visible = this.label3.Visible =
            this.numericUpDownWait2.Visible = this.numericUpDownDeltaShg.Visible = this.numericUpDownWait1.Visible = this.numericUpDownWait3.Visible =
            this.numericUpDownTMax.Visible = this.numericUpDownVerificationTimeout.Visible = this.numericUpDownThgDel.Visible =
            this.checkBoxResetHg.Visible = this.checkBoxReset355.Visible = this.checkBoxResetTT.Visible = false;

                // The combo is hidden separately. OnInternalStateChanged still enables and
                // disables it, but a hidden combo cannot be used either way.
                this.comboBoxWavelengths.Visible = false;

                // The tuning controls begin at y 208, below the buttons at y 154. An outer size of
                // 377 × 230 crops the form to the progress bar, the label and the two buttons.
                this.Size = new Size(377, 230);
            }
        }

        /// <summary>
        /// One step of the calibration per call. Each case either waits on waitCounter, or issues a
        /// command and picks the next state. On failure the run goes to SEND_STOP, or to a
        /// temperature restore first, so the laser is always brought back to standby.
        /// </summary>
        private bool RunLoop()
        {
            // Local values are rebuilt on each tick. Anything that must survive between ticks is
            // held in fields.
            int tmpReturn = 0;
            string tmpReturnMsg = "";
            string tmpString = "";
            string tmpCommand = "";
            bool tmpRetValue = false;
            // Reused for the MARKER6 reading in WAIT_MAINT and for the parsed RRMIN value in
            // SHGT_START.
            int tmpHgPwr = 0;
            float temperature = 0;
            float currentPower = 0;
            int tmpParamValue = 0;

            // The order of enum values matters. ButtonExit_Click and UpdateProgressBar compare
            // states with < and >, so new states must be inserted in sequence.
            switch (InternalState)
            {
                case eInternalStatePwr.SHOW_POPUP:
                    // MessageBox.Show runs a modal loop that still dispatches timer ticks.
                    // Clearing the flag makes those ticks return early instead of showing the
                    // popup again.
                    keepOnCalibration = false;
                    DialogResult dialogResult = MessageBox.Show("Are you sure you want to start laser power calibration?", "Laser Power Calibration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    keepOnCalibration = true;
                    if (dialogResult == DialogResult.Yes)
                    {
                        // PRE_START only forwards to LASER_CONNECTED on the following tick, so the
                        // connection checks begin about a second after the user confirms.
                        InternalState = eInternalStatePwr.PRE_START;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    else
                    {
                        // A No ends the run here without any laser command. TERMINATED then shows
                        // this text once its countdown is zero.
                        finalMessage = "Operation Cancelled";
                        InternalState = eInternalStatePwr.TERMINATED;
                    }
                    // When not started from the maintenance screen, this overrides the answer,
                    // even a No, and jumps past the connection checks straight to the laser state
                    // check.
                    if (!runFromMaintenanceScreen)
                    {
                        // An empty message makes TERMINATED show "Success" unless a later step
                        // sets an error or result text.
                        finalMessage = "";

                        InternalState = eInternalStatePwr.LASER_IS_READY;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }

                    break;

                case eInternalStatePwr.PRE_START:
                    InternalState = eInternalStatePwr.LASER_CONNECTED;
                    labelInfo.Text = GetStringState((int)this.InternalState);

                    break;

                // Both a disconnected and an offline logger end the run. Neither has reached the
                // laser yet, so no stop sequence is needed.
                case eInternalStatePwr.LASER_CONNECTED:
                    // Any connection mode other than DISCONNECTED and OFFLINE counts as connected.
                    if (dataLogRef.connectionMode != BaseGui.DataLogger.ConnectionModes.DISCONNECTED 
                        && dataLogRef.connectionMode != BaseGui.DataLogger.ConnectionModes.OFFLINE)
                    {
                        InternalState = eInternalStatePwr.POWERMETER_CONNECTED;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    else
                    {
                        // In popup mode the message gives only the step number, which is the enum
                        // value of the failing state (here 2, LASER_CONNECTED). The same pattern
                        // repeats in every failure branch below.
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Laser is not Connected";

                        InternalState = eInternalStatePwr.TERMINATED;
                    }
                    break;

                case eInternalStatePwr.POWERMETER_CONNECTED:
                    // Both a meter object and its connected flag are required. A null meter and a
                    // disconnected one produce the same message.
                    if (dataLogRef.powerMeter != null && dataLogRef.powerMeter.connected == true)
                    {
                        InternalState = eInternalStatePwr.LASER_IS_READY;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Power Meter is not Connected";

                        InternalState = eInternalStatePwr.TERMINATED;
                    }
                    break;

                // Calibration must start from confirmed excitation OFF. ON, or any other state,
                // ends the run before anything is sent to the laser.
                case eInternalStatePwr.LASER_IS_READY:

                    // GetParam writes the raw status code into tmpReturn. The checks below look up
                    // its name in the main form's stateNames table.
                    dataLogRef.iSerial.GetParam("LASERSTATUS", out tmpReturn);
                    // LASERSTATUS indexes stateNames directly, so the reply must be a valid index
                    // into it.
                    if (nxFormRef.stateNames[tmpReturn].Equals(HyperNxGuiForm.state_Confirmed_Excitation_OFF)) // Excitation OFF
                    {
                        InternalState = eInternalStatePwr.APF_DEFINED;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    else if (nxFormRef.stateNames[tmpReturn].Equals(HyperNxGuiForm.state_Excitation_ON)) // Excitation ON
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Critical Error - Laser is ON";

                        InternalState = eInternalStatePwr.TERMINATED;
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Critical Error - Laser is not in a known State";

                        InternalState = eInternalStatePwr.TERMINATED;
                    }
                    break;

                // The APF check only applies when the wavelength is 1064 and the reset value is
                // 50. Any other combination goes straight on to the shutter check.
                case eInternalStatePwr.APF_DEFINED:
                    // The wavelength and the RESET_APF_ON_ value are stored in fields. Later
                    // states such as WAIT_THERMALIZE_2 and THGT_RESTORE branch on whatever
                    // SET_RRAMPSET read into them last.
                    dataLogRef.iSerial.GetParam("WAVELENGTH", out wavelength);
                    dataLogRef.iSerial.GetParam("RESET_APF_ON_" + previousAttenuator, out attenuator);
                    // Example: wavelength 1064 with a reset value of 50 reads the three APF
                    // values. Wavelength 532, or 1064 with any other reset value, continues to
                    // SHUTTER_SW_CONTROL without reading them.
                    if (wavelength == 1064 && attenuator == 50)
                    {
                        dataLogRef.iSerial.GetParam("APF_SM_ON_1064", out apfActive);
                        dataLogRef.iSerial.GetParam("PREPAMP_REF_E", out prepampRefE);
                        dataLogRef.iSerial.GetParam("PWRAMP_REF_E", out pwrampRefE);
                        // This exact combination of values is treated as "no APF defined" and ends
                        // the run.
                        if (apfActive == 0 && prepampRefE == 0 && pwrampRefE == 100)
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "No APF is defined for 1064";
                            
                            InternalState = eInternalStatePwr.TERMINATED;
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.SHUTTER_SW_CONTROL;
                        }
                    }
                    else
                    {
                        InternalState = eInternalStatePwr.SHUTTER_SW_CONTROL;
                    }
                    break;

                // Continues only when SHTP_SW_CONTROL reads 0. The reset checkboxes then choose
                // how much of the startup to skip.
                case eInternalStatePwr.SHUTTER_SW_CONTROL:
                    // Any nonzero value ends the run here, before any command has been sent to the
                    // laser, so TERMINATED is entered directly.
                    dataLogRef.iSerial.GetParam("SHTP_SW_CONTROL", out tmpParamValue);
                    if (tmpParamValue == 0)
                    {
                        // Reset HG only skips maintenance. With tuning-temperature reset, or
                        // outside the maintenance screen, it also skips zeroing the power meter.
                        if (checkBoxResetHg.Checked)
                        {
                            if (checkBoxResetTT.Checked == true || !runFromMaintenanceScreen)
                            {
                                InternalState = eInternalStatePwr.SEND_START;
                            }
                            else
                            {
                                InternalState = eInternalStatePwr.ZERO_POWERMETER;
                            }
                        }
                        else
                        {
                            // This is the path while the checkboxes are hidden and unchecked:
                            // maintenance first, then zeroing the meter or starting.
                            InternalState = eInternalStatePwr.SEND_MAINT;
                        }
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "TTL was oficially disabled";

                        InternalState = eInternalStatePwr.TERMINATED;
                    }

                    break;

                case eInternalStatePwr.SEND_MAINT:
                    // The state commands expect the literal reply "ok". The setter commands
                    // further on expect an empty reply.
                    if (dataLogRef.iSerial.Transaction("set_maintenance", out tmpString))
                    {
                        if (tmpString == "ok")
                        {
                            // Sleep blocks the UI thread for 5 s to let the laser react. The flag
                            // is cleared for the same reason as around the popup.
                            keepOnCalibration = false;
                            // The state moves on before the sleep, so the first tick after the
                            // pause already runs WAIT_MAINT.
                            InternalState = eInternalStatePwr.WAIT_MAINT;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                            // The UI thread does not pump messages while it sleeps. The form
                            // neither repaints nor responds for these 5 s, and the pending timer
                            // ticks are handled only once it returns.
                            Thread.Sleep(5000);
                            keepOnCalibration = true;
                        }
                        else
                        {
                            // setting maintenance didn´t return ok
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Setting maintenance didn´t return ok. Response: " + tmpString;

                            // From here on, failures go to SEND_STOP rather than TERMINATED.
                            // SEND_STOP reads LASERSTATUS and sends standby only if the laser
                            // reports ON, and cleanup then resets the attenuator and clears
                            // faults.
                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        // fail to send Set_Maintenance
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send Set_Maintenance";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // MARKER6 reading 0 is taken as the laser having left the active state. Until then
                // the state repeats on every tick.
                case eInternalStatePwr.WAIT_MAINT:
                    // Polled once per tick with no limit. A Terminate confirmed while waiting only
                    // sets terminateRequested, which is acted on once MARKER6 reads 0.
                    dataLogRef.iSerial.GetParam("MARKER6", out tmpHgPwr);
                    if (tmpHgPwr == 0)
                    {
                        // A terminate requested during maintenance is honoured here. Nothing has
                        // been switched on yet, so the run ends directly.
                        if (terminateRequested)
                        {
                            InternalState = eInternalStatePwr.TERMINATED;
                            terminateRequested = false;
                        }
                        else
                        {
                            // Same choice as in SHUTTER_SW_CONTROL. The tuning-temperature reset,
                            // or running outside the maintenance screen, skips zeroing and the
                            // wavelength step.
                            if (checkBoxResetTT.Checked || !runFromMaintenanceScreen)
                            {
                                InternalState = eInternalStatePwr.SEND_START;
                            }
                            else
                            {
                                InternalState = eInternalStatePwr.ZERO_POWERMETER;
                            }
                        }
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }

                    break;

                case eInternalStatePwr.ZERO_POWERMETER:
                    if (dataLogRef.powerMeter != null && dataLogRef.powerMeter.connected == true)
                    {
                        string powerMeterErrorMessage;
                        // Zero must succeed before the 30-tick settle starts. Any failure, like a
                        // missing meter, goes to SEND_STOP because maintenance has already been
                        // requested.
                        if (dataLogRef.powerMeter.Zero(out powerMeterErrorMessage))
                        {
                            // 30 ticks give the meter about 30 s to settle after zeroing.
                            waitCounter = 30;
                            InternalState = eInternalStatePwr.WAIT_30;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to zero the Powermeter";

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Power Meter is not Connected";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // The counter text in the non-popup branch is shown before the decrement, so it
                // counts 30 down to 1.
                case eInternalStatePwr.WAIT_30:
                    if (waitCounter > 0)
                    {
                        if (popupEnabled)
                        {
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            string tmpSeconds = " seconds";
                            if (waitCounter == 1)
                            {
                                tmpSeconds = " second";
                            }

                            labelInfo.Text = "Wait for the Powermeter to reset... " + waitCounter + tmpSeconds;
                        }
                        waitCounter--;
                    }
                    else
                    {
                        // Reached on the 31st tick in this state: 30 ticks show the countdown from
                        // 30 to 1, and one more moves on.
                        InternalState = eInternalStatePwr.SET_WAVELENGTH;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.SET_WAVELENGTH:
                    // The wavelength is read from the laser again rather than taken from the
                    // combo, so the meter matches the laser's current setting.
                    dataLogRef.iSerial.GetParam("WAVELENGTH", out wavelength);
                    if (dataLogRef.powerMeter != null && dataLogRef.powerMeter.connected == true)
                    {

                        // A false result goes to SEND_STOP. keep_started has not been sent at this
                        // point, so SEND_STOP normally finds the laser not ON and goes straight on
                        // to cleanup.
                        if (dataLogRef.powerMeter.SetWavelength(wavelength))
                        {
                            InternalState = eInternalStatePwr.SEND_START;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set wavelength to the Powermeter";

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Power Meter is not Connected";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SEND_START:
                    // Like set_maintenance, keep_started must reply with the literal "ok". A
                    // successful send with any other reply counts as a failure.
                    if (dataLogRef.iSerial.Transaction("keep_started", out tmpString))
                    {
                        if (tmpString == "ok")
                        {
                            keepOnCalibration = false;
                            InternalState = eInternalStatePwr.WAIT_START;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                            // The same 5 s blocking pause as after set_maintenance, with the flag
                            // cleared around it. WAIT_START then polls LASERSTATUS once per tick.
                            Thread.Sleep(5000);
                            keepOnCalibration = true;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Setting start didn´t return ok. Response: " + tmpString;

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send start";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // Still in standby means not ready yet, so the state loops. Any state other than
                // ON or standby is treated as a failed start.
                case eInternalStatePwr.WAIT_START:
                    // The status is looked up in stateNames again, so the same index rule applies
                    // as in LASER_IS_READY.
                    dataLogRef.iSerial.GetParam("LASERSTATUS", out tmpReturn);
                    if (nxFormRef.stateNames[tmpReturn].Equals(HyperNxGuiForm.state_Confirmed_Excitation_ON)) // Excitation ON)
                    {
                        // A terminate requested while starting is carried out only after the laser
                        // confirms ON, and then goes through the normal stop path.
                        if (terminateRequested)
                        {
                            InternalState = eInternalStatePwr.SEND_STOP;
                            terminateRequested = false;
                        }
                        else
                        {
                            // Continues only when no Terminate is pending. A pending one was
                            // confirmed during SEND_START or WAIT_START and goes to SEND_STOP
                            // instead.
                            InternalState = eInternalStatePwr.APF_ENABLED;
                        }
                    }
                    else if (nxFormRef.stateNames[tmpReturn].Equals(HyperNxGuiForm.state_Confirmed_Excitation_OFF))//Standby
                    {
                        InternalState = eInternalStatePwr.WAIT_START;
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send start";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // Same APF condition as APF_DEFINED, checked again now that the laser is on. Here
                // only APF_SM_ON_1064 is tested.
                case eInternalStatePwr.APF_ENABLED:
                    dataLogRef.iSerial.GetParam("WAVELENGTH", out wavelength);
                    dataLogRef.iSerial.GetParam("RESET_APF_ON_" + previousAttenuator, out attenuator);
                    if (wavelength == 1064 && attenuator == 50)
                    {
                        int isAPFActive = 0;
                        dataLogRef.iSerial.GetParam("APF_SM_ON_1064", out isAPFActive);
                        if (isAPFActive == 0)
                        {
                            // APF is Disabled
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "No APF is enabled for 1064";

                            InternalState = eInternalStatePwr.TERMINATED;
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.SET_PM_0;
                        }
                    }
                    else
                    {
                        InternalState = eInternalStatePwr.SET_PM_0;
                    }
                    break;

                case eInternalStatePwr.SET_PM_0:
                    // Setter commands succeed only on an empty reply. Any text, even a status
                    // word, counts as a failure, and the reply is appended to the message in
                    // non-popup mode.
                    if (dataLogRef.iSerial.Transaction("set_pm 0", out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            waitCounter = 2;
                            InternalState = eInternalStatePwr.SET_RRAMPSET;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to reset HG Attenuator to 0. Response: " + tmpReturnMsg;
                            
                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to reset HG Attenuator to 0";
                        
                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // The ramp setting depends on the wavelength: RR0 or RRMIN at 1064 depending on
                // the reset value, and a fixed 130 otherwise.
                case eInternalStatePwr.SET_RRAMPSET:
                    dataLogRef.iSerial.GetParam("WAVELENGTH", out wavelength);
                    dataLogRef.iSerial.GetParam("RESET_APF_ON_" + previousAttenuator, out attenuator);
                    if (wavelength == 1064)
                    {
                        if (attenuator == 50)
                        {
                            // RR0 and RRMIN are read as text and pasted into the command
                            // unchanged.
                            dataLogRef.iSerial.GetParam("RR0", out tmpString);
                        }
                        else
                        {
                            dataLogRef.iSerial.GetParam("RRMIN", out tmpString);
                        }
                    }
                    else
                    {
                        tmpString = "130"; // For now only this values is valid 
                    }
                    // Example: 1064 with a reset value other than 50 and an RRMIN of 800 gives
                    // "set_rlp 800". Any other wavelength gives "set_rlp 130".
                    tmpCommand = "set_rlp " + tmpString;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            InternalState = eInternalStatePwr.SET_ATTENUATOR_100;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set rampset. Response: " + tmpReturnMsg;
                            
                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set rampset";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SET_ATTENUATOR_100:
                    // Sent without the previousAttenuator suffix, unlike the set_nb commands of
                    // the adjustment phase and cleanup.
                    if (dataLogRef.iSerial.Transaction("set_nb 50", out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // Gives the next state a two-tick delay before the laser current
                            // command.
                            waitCounter = 2;
                            InternalState = eInternalStatePwr.SET_RL_100;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set Narrowband 2 to 50. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Narrowband 2 to 50";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SET_RL_100:
                    // Counts down the two ticks set by SET_ATTENUATOR_100. With 2, the command is
                    // sent on the third tick in this state.
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        // The command sent here is set_rlp 30, even though the state and step text
                        // name 130.
                        if (dataLogRef.iSerial.Transaction("set_rlp 30", out tmpReturnMsg))
                        {
                            if (tmpReturnMsg == "")
                            {
                                InternalState = eInternalStatePwr.OPEN_SHUTTER;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                            }
                            else
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "Fail to set Laser current to 30. Response: " + tmpReturnMsg;

                                InternalState = eInternalStatePwr.SEND_STOP;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                            }
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set rampset to 30";

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                        break;

                case eInternalStatePwr.OPEN_SHUTTER:
                    // open succeeds only on an empty reply. A failure goes to SEND_STOP, because
                    // the laser is already ON at this point.
                    if (dataLogRef.iSerial.Transaction("open", out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // Example: the default 120 gives 240 ticks, about 4 minutes, with the
                            // shutter open.
                            waitCounter = 2 * thermalizeTime;
                            InternalState = eInternalStatePwr.WAIT_THERMALIZE_2;

                            string labelText = "";
                            // Shows the first countdown value straight away instead of waiting a
                            // tick. In popup mode it shows the phase text instead.
                            SetTimeRemaining(out labelText);
                            labelInfo.Text = labelText;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to open the Shutter. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send open to the laser";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.WAIT_THERMALIZE_2:
                    // The label shows the count before the decrement: 240, 239 … 1. On the
                    // following tick the count is 0 and the branch below chooses the next phase.
                    if (waitCounter > 0)
                    {
                        string labelText = "";
                        SetTimeRemaining(out labelText);
                        labelInfo.Text = labelText;
                        waitCounter--;
                    }
                    else
                    {
                        // Chooses the branch after thermalization. 1064 goes straight to
                        // attenuator adjustment. With the 355 reset checked, the temperature
                        // checks are skipped. Otherwise the SHG check runs with 5 tries to get a
                        // reading.
                        if (wavelength == 1064)
                        {
                            // 1064 skips both temperature probes and the 355 ramp step.
                            InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP;
                        }
                        else if ( checkBoxReset355.Checked == true)
                        {
                            // attenuator holds the RESET_APF_ON_ value read last in SET_RRAMPSET.
                            // Example: 532 with the box checked goes to SET_RRAMPSET_RRMIN, which
                            // then also skips the THG probe because the same box is checked.
                            if (wavelength == 355 && attenuator == 50)
                            {
                                InternalState = eInternalStatePwr.ADJUSTMENT_SETRRAMPSET_355_50;
                            }
                            else
                            {
                                InternalState = eInternalStatePwr.SET_RRAMPSET_RRMIN;
                            }
                        }
                        else
                        {
                            // Five tries for the baseline. The ticks with counts 5, 4, 3, 2 and 1
                            // each attempt a reading, and the sixth tick, seeing 0, stops the run.
                            waitCounter = 5;
                            InternalState = eInternalStatePwr.SHGT_START;
                        }
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // The power and the SHG temperature are captured together as the baseline. An
                // invalid reading (-1) costs one of the 5 tries.
                case eInternalStatePwr.SHGT_START:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        // The baseline power goes into lastPower, which both SHG verify states
                        // compare against. A failed read sets lastPower to -1 until a retry
                        // succeeds.
                        ReadFromPowerMeter(out lastPower);
                        if (lastPower != -1f)
                        {
                            double tmpTemperature;
                            // Short-circuit: the parse only runs when the transaction succeeded.
                            // Double.TryParse follows the current culture, as do the ToString
                            // calls that build the set_shg commands.
                            if (!dataLogRef.iSerial.Transaction("get_shglaser_temp1", out tmpReturnMsg) || !Double.TryParse(tmpReturnMsg, out tmpTemperature))
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "Fail to read SHG Temperature";

                                InternalState = eInternalStatePwr.SEND_STOP;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                                // break leaves the switch here. The label has already been set, so
                                // the shared label update after this branch is skipped.
                                break;
                            }
                            finalShgTemperature = (float)tmpTemperature;

                            // A non-numeric RRMIN counts as 0, and so takes the wider 2.0 °C
                            // offset.
                            dataLogRef.iSerial.GetParam("RRMIN", out tmpReturnMsg);
                            // check if doesn't have a valid value
                            if (!int.TryParse(tmpReturnMsg, out tmpHgPwr))
                            {
                                tmpHgPwr = 0;
                            }

                            // A ramp minimum of at least 800 uses 0.7 °C; anything lower uses 2.0
                            // °C.
                            if (tmpHgPwr >= 800){
                                delta_shg1 = 0.7;
                            } else if (tmpHgPwr < 800)
                            {
                                delta_shg1 = 2.0;
                            }

                            InternalState = eInternalStatePwr.SET_SHGT_UP;
                        }
                        else
                        {
                            // An invalid reading stays in this state. The decrement above has
                            // already used up one of the tries.
                            InternalState = eInternalStatePwr.SHGT_START;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to Start SHG Temperature variation";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // The temperature is moved up by the offset. The baseline is assumed to be the
                // optimum, so power must drop.
                case eInternalStatePwr.SET_SHGT_UP:
                    // Example: a baseline of 45.0 °C with delta_shg1 of 0.7 gives 45.7. With the
                    // default suffix, the command then becomes "set_shg 45.7130", with no
                    // separator between the two.
                    temperature = finalShgTemperature + (float)delta_shg1;
                    // Float.ToString follows the current culture. The decimal separator in the
                    // command changes with the system locale.
                    tmpCommand = "set_shg " + temperature.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // shgStabilizationTime is read at the moment the wait starts. With the
                            // default 90, power is read about a minute and a half after the probe
                            // is set.
                            waitCounter = shgStabilizationTime;
                            InternalState = eInternalStatePwr.WAIT_SHGT_UP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to Set SHG Temperature. Response: " + tmpReturnMsg;

                            // Any failure from here on restores the baseline temperature first.
                            // The flag makes SHGT_RESTORE then stop instead of continuing.
                            resetTemperature = true;
                            InternalState = eInternalStatePwr.SHGT_RESTORE;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send set_shg command";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.SHGT_RESTORE;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.WAIT_SHGT_UP:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        // Five tries for the verification reading, counted the same way as in
                        // SHGT_START.
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.VERIFY_SHGT_UP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // A drop in power confirms the temperature is off-peak. Equal or higher power
                // means the baseline was not the optimum, so the run restores and stops.
                case eInternalStatePwr.VERIFY_SHGT_UP:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        ReadFromPowerMeter(out currentPower);
                        if (currentPower != -1f)
                        {
                            if (currentPower < lastPower)
                            {
                                InternalState = eInternalStatePwr.SET_SHGT_DOWN;
                            }
                            else
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "SHGT seems to be wrong. Powermeter reads: " + lastPower.ToString() + ", but the temperature change didn't change the power. Power now is: " + currentPower.ToString();

                                resetTemperature = true;
                                InternalState = eInternalStatePwr.SHGT_RESTORE;
                            }
                        }
                        else
                        {
                            // A failed read repeats this state. After the fifth try the else
                            // branch below restores the baseline and stops.
                            InternalState = eInternalStatePwr.VERIFY_SHGT_UP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to Start SHG Temperature variation";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.SHGT_RESTORE;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SET_SHGT_DOWN:
                    // Example: 45.0 − 0.7 = 44.3, so the two probes lie 1.4 °C apart, centred on
                    // the baseline.
                    temperature = finalShgTemperature - (float)delta_shg1;
                    tmpCommand = "set_shg " + temperature.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            waitCounter = shgStabilizationTime;
                            InternalState = eInternalStatePwr.WAIT_SHGT_DOWN;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to Set SHG Temperature. Response: " + tmpReturnMsg;

                            resetTemperature = true;
                            InternalState = eInternalStatePwr.SHGT_RESTORE;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send set_shg command";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.SHGT_RESTORE;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.WAIT_SHGT_DOWN:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.VERIFY_SHGT_DOWN;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // Moving the temperature below the baseline must also not raise power. Both
                // outcomes restore the temperature, and the flag decides whether the run
                // continues.
                case eInternalStatePwr.VERIFY_SHGT_DOWN:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        ReadFromPowerMeter(out currentPower);
                        if (currentPower != -1f)
                        {
                            // The down probe is compared with the baseline in lastPower, not with
                            // the up probe's reading. Example: baseline 10.0 mW, reading 9.5 →
                            // continue; reading 10.2 → restore and stop.
                            if (currentPower > lastPower)
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "SHGT seems to be wrong. Powermeter reads: " + lastPower.ToString() + ", but the temperature change didn't change the power. Power now is: " + currentPower.ToString();

                                resetTemperature = true;
                            }
                            // A reading that is not above the baseline leaves resetTemperature
                            // false, so SHGT_RESTORE goes on to SET_RRAMPSET_RRMIN.
                            InternalState = eInternalStatePwr.SHGT_RESTORE;
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.VERIFY_SHGT_DOWN;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to Start SHG Temperature variation";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.SHGT_RESTORE;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // The baseline temperature is always written back. The flag set by a failure or by
                // Exit chooses stop over continuing.
                case eInternalStatePwr.SHGT_RESTORE:
                    // The baseline is formatted the same way as the probes, with the current
                    // culture and the suffix, so the restore command has the same shape as the
                    // commands that moved the temperature.
                    tmpCommand = "set_shg " + finalShgTemperature.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            if (resetTemperature)
                            {
                                InternalState = eInternalStatePwr.SEND_STOP;
                            }
                            else
                            {
                                InternalState = eInternalStatePwr.SET_RRAMPSET_RRMIN;
                            }
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to Set SHG Temperature. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send set_shg command";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SET_RRAMPSET_RRMIN:
                    // RRMIN is read as text and sent unchanged, as in SET_RRAMPSET.
                    dataLogRef.iSerial.GetParam("RRMIN", out tmpString);
                    tmpCommand = "set_rlp " + tmpString;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // 532, or the 355 reset, goes straight to adjustment. Otherwise the
                            // THG check follows, after a full stabilization wait.
                            if (wavelength == 532 || checkBoxReset355.Checked == true)
                            {
                                InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP;
                            }
                            else
                            {
                                // The SHG settle time also sets this pause. With the default 90,
                                // the THG baseline is taken about 90 s after the SHG restore.
                                waitCounter = shgStabilizationTime;
                                InternalState = eInternalStatePwr.WAIT_THGT_START;
                            }
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set rampset. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set rampset";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // Waits for SHG to settle back at its baseline before the THG baseline reading is
                // taken.
                case eInternalStatePwr.WAIT_THGT_START:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.THGT_START;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // Same baseline capture as SHGT_START, using the THG temperature and a fixed
                // offset.
                case eInternalStatePwr.THGT_START:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        ReadFromPowerMeter(out lastPower);
                        if (lastPower != -1f)
                        {
                            double tmpTemperature;
                            if (!dataLogRef.iSerial.Transaction("get_thglaser_temp1", out tmpReturnMsg) || !Double.TryParse(tmpReturnMsg, out tmpTemperature))
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "Fail to read THG Temperature";

                                InternalState = eInternalStatePwr.SEND_STOP;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                                break;
                            }
                            // Set only here. THGT_RESTORE writes this value back whether the
                            // probes passed or failed.
                            finalThgTemperature = (float)tmpTemperature;

                            InternalState = eInternalStatePwr.SET_THGT_UP;
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.THGT_START;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to Start THG Temperature variation";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SET_THGT_UP:
                    // Example: a baseline of 60.0 °C with the default delta_thg1 of 2.0 gives 62.0
                    // for the up probe and 58.0 for the down probe.
                    temperature = finalThgTemperature + (float)delta_thg1;
                    tmpCommand = "set_thg " + temperature.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // The THG probes also wait shgStabilizationTime. SetThgWaitTime
                            // changes thermalizeTime, not this wait.
                            waitCounter = shgStabilizationTime;
                            InternalState = eInternalStatePwr.WAIT_THGT_UP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to Set THG Temperature. Response: " + tmpReturnMsg;

                            resetTemperature = true;
                            InternalState = eInternalStatePwr.THGT_RESTORE;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send set_thg command";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.THGT_RESTORE;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.WAIT_THGT_UP:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.VERIFY_THGT_UP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.VERIFY_THGT_UP:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        ReadFromPowerMeter(out currentPower);
                        if (currentPower != -1f)
                        {
                            if (currentPower < lastPower)
                            {
                                InternalState = eInternalStatePwr.SET_THGT_DOWN;
                            }
                            else
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "THGT seems to be wrong. Powermeter reads: " + lastPower.ToString() + ", but the temperature change didn't change the power. Power now is: " + currentPower.ToString();

                                resetTemperature = true;
                                InternalState = eInternalStatePwr.THGT_RESTORE;
                            }
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.VERIFY_THGT_UP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to Start THG Temperature variation";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.THGT_RESTORE;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.SET_THGT_DOWN:
                    temperature = finalThgTemperature - (float)delta_thg1;
                    tmpCommand = "set_thg " + temperature.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            waitCounter = shgStabilizationTime;
                            InternalState = eInternalStatePwr.WAIT_THGT_DOWN;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to Set THG Temperature. Response: " + tmpReturnMsg;

                            resetTemperature = true;
                            InternalState = eInternalStatePwr.THGT_RESTORE;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send set_thg command";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.THGT_RESTORE;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.WAIT_THGT_DOWN:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.VERIFY_THGT_DOWN;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // The same two-sided check as for SHG. Success leads on to attenuator adjustment.
                case eInternalStatePwr.VERIFY_THGT_DOWN:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        ReadFromPowerMeter(out currentPower);
                        if (currentPower != -1f)
                        {
                            // As for SHG, the down reading is compared with the THG baseline in
                            // lastPower. A reading that is not higher continues to THGT_RESTORE
                            // with the flag still clear.
                            if (currentPower > lastPower)
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "THGT seems to be wrong. Powermeter reads: " + lastPower.ToString() + ", but the temperature change didn't change the power. Power now is: " + currentPower.ToString();

                                resetTemperature = true;
                            }
                            InternalState = eInternalStatePwr.THGT_RESTORE;
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.VERIFY_THGT_DOWN;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to Start THG Temperature variation";

                        resetTemperature = true;
                        InternalState = eInternalStatePwr.THGT_RESTORE;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.THGT_RESTORE:
                    tmpCommand = "set_thg " + finalThgTemperature.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            if (resetTemperature)
                            {
                                InternalState = eInternalStatePwr.SEND_STOP;
                            }
                            else
                            {
                                // A reset value of 50 sets the 355 ramp before adjustment.
                                // Otherwise adjustment begins directly.
                                if (attenuator == 50)
                                {
                                    InternalState = eInternalStatePwr.ADJUSTMENT_SETRRAMPSET_355_50;
                                }
                                else
                                {
                                    InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP;
                                }
                            }
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to Set THG Temperature. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to send set_thg command";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.ADJUSTMENT_SETRRAMPSET_355_50:
                    // A fixed set_rlp 50, whatever the wavelength. Reached from THGT_RESTORE with
                    // a reset value of 50, or from WAIT_THERMALIZE_2 for 355 with 50 and the 355
                    // reset checked.
                    if (dataLogRef.iSerial.Transaction("set_rlp 50", out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set rampset. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set rampset";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.ADJUSTMENT_ATTABSBACKUP:
                    // This parameter name has no previousAttenuator suffix. The text read and the
                    // suffix together form the set_nb argument; for example, a value of 50 builds
                    // "set_nb 50130".
                    dataLogRef.iSerial.GetParam("RESET_APF_ON", out tmpString);
                    tmpCommand = "set_nb " + tmpString + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            InternalState = eInternalStatePwr.ADJUSTMENT_SETATTABS_100;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set Attenuators. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Attenuators";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // currentAttenuator starts from increment, 50 % by default. The first
                // thermalization is then timed from that setting.
                case eInternalStatePwr.ADJUSTMENT_SETATTABS_100:
                    // With the default suffix this builds "set_nb 50130".
                    tmpCommand = "set_nb 50" + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            this.currentAttenuator = increment;
                            previousPower = 0;
                            InternalState = eInternalStatePwr.ADJUSTMENT_SETTATT_START;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set Attenuators to 50. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Attenuators to 50";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.ADJUSTMENT_SETTATT_START:
                    // Sends the integer percentage with no suffix, for example "set_nb_hg 50" with
                    // the default increment.
                    tmpCommand = "set_nb_hg " + this.currentAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // Example: the default 120 gives about two minutes at the starting
                            // percentage before the first step.
                            waitCounter = thermalizeTime;
                            InternalState = eInternalStatePwr.ADJUSTMENT_WAIT_THERMALIZE;

                            string labelText = "";
                            SetTimeRemaining(out labelText);
                            labelInfo.Text = labelText;
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set Narrowband 2 to 50. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);

                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Narrowband 2 to 50";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);

                    }
                    break;

                // Longer wait, only before the first measurement of the adjustment loop. Later
                // steps use bwTransactions.
                case eInternalStatePwr.ADJUSTMENT_WAIT_THERMALIZE:
                    if (waitCounter > 0)
                    {
                        // wait until terminate timeout
                        waitCounter--;

                        // show seconds remaining to timeout
                        string labelText = "";
                        SetTimeRemaining(out labelText);
                        labelInfo.Text = labelText;
                    }
                    else
                    {
                        // The first measured step raises the attenuator by delta before any
                        // reading. With the defaults, the first reading is taken at 52 %.
                        InternalState = eInternalStatePwr.ADJUSTMENT_INCREASE;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.ADJUSTMENT_SETTATT:
                    tmpCommand = "set_nb_hg " + this.currentAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // Example: with the defaults, reaching 100 from 52 takes 25 steps of
                            // 20 ticks each, at least 500 ticks of waiting, plus the command and
                            // reading ticks of every step.
                            waitCounter = bwTransactions;
                            InternalState = eInternalStatePwr.ADJUSTMENT_WAIT;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set Narrowband 2 to 50. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);

                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Narrowband 2 to 50";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.ADJUSTMENT_WAIT:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        // Five tries for the step reading. After five invalid readings the run
                        // stops with a meter read failure.
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.ADJUSTMENT_CHECK;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // The loop continues only while the power rises with each step. Otherwise the run
                // stops and the attenuator is left where it is.
                case eInternalStatePwr.ADJUSTMENT_CHECK:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        // Each reading replaces lastPower. previousPower keeps the last valid
                        // reading below target, and for the first check of a run it is 0.
                        ReadFromPowerMeter(out lastPower);
                        if (lastPower != -1f)
                        {
                            // Example with a target of 63: readings of 40, 52 and 61 at 52, 54 and
                            // 56 % each become previousPower. A reading of 66 at 58 % passes the
                            // target, so the interpolation gives 2 / 5 × (63 − 61) + 56 = 56.8 %.
                            if (lastPower > previousPower)
                            {
                                // An exact float match is rare, so most runs end through the
                                // interpolation branch.
                                if (lastPower == (float)minimumPower)
                                {
                                    finalAttenPerc = this.currentAttenuator;
                                    InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSNEW;
                                }
                                else if (lastPower > minimumPower)
                                {
                                    // interpolate between the last two attenuator steps
                                    float slope = delta / (lastPower - previousPower);
                                    // Linear interpolation between the last two steps. Example:
                                    // delta 2 at 60 %, previous 50 mW, now 70 mW, target 63 mW
                                    // gives slope 0.1 and 0.1 × 13 + 58 = 59.3 %.
                                    finalAttenPerc = slope * ((float)minimumPower - previousPower) + (this.currentAttenuator - delta);
                                    InternalState = eInternalStatePwr.ADJUSTMENT_SETCALCULATEDTATT;
                                }
                                else
                                {
                                    // Below target: this reading becomes the reference for the
                                    // next step.
                                    previousPower = lastPower;
                                    // Below target, the next step raises the attenuator by delta
                                    // and measures again after bwTransactions ticks.
                                    InternalState = eInternalStatePwr.ADJUSTMENT_INCREASE;
                                }
                            }
                            else
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "Calibration was unsuccessful. The power didn't increase with the attenuator";

                                // A reading that is equal to or lower than the previous one ends
                                // the loop. Cleanup later sends "set_nb 0" plus the suffix in
                                // ATTABS_RESTORE.
                                InternalState = eInternalStatePwr.SEND_STOP;
                            }
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.ADJUSTMENT_CHECK;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to read the Power Meter";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.ADJUSTMENT_INCREASE:
                    // Capped at 100 %. Reaching the cap records the failure message but still
                    // applies 100 % and verifies, so VERIFY_POWER can confirm the result.
                    this.currentAttenuator += delta;
                    if (this.currentAttenuator > 100)
                    {
                        if(popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Calibration was unsuccessful. The powermeter reads " + lastPower.ToString() + " at 100%, while " + minimumPower.ToString();
                        
                        // Example: with delta 3 from 50, the steps run 53 … 98, then 101, which is
                        // clamped here to 100. With delta 2 from 50, 100 itself is measured, and
                        // the following 102 is clamped.
                        this.currentAttenuator = 100;
                        finalAttenPerc = 100;
                        InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSNEW;
                    }
                    else
                    {
                        InternalState = eInternalStatePwr.ADJUSTMENT_SETTATT;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.ADJUSTMENT_SETCALCULATEDTATT:
                    // finalAttenPerc.ToString follows the current culture, like the temperature
                    // commands. For example, 56.8 is sent as "set_nb_hg 56.8" under a culture that
                    // uses a dot as its decimal separator.
                    tmpCommand = "set_nb_hg " + finalAttenPerc.ToString();
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            InternalState = eInternalStatePwr.ADJUSTMENT_ATTABSNEW;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set attenuators. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);

                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Narrowband 2 to 50";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                // The chosen percentage is written as the new setting, then a 60-tick wait follows
                // before verification.
                case eInternalStatePwr.ADJUSTMENT_ATTABSNEW:
                    // Example: 56.8 and the default suffix give "set_nb 56.8130". After an exact
                    // match or the cap, a whole number such as 100 gives "set_nb 100130".
                    tmpCommand = "set_nb " + finalAttenPerc.ToString() + previousAttenuator;
                    if (dataLogRef.iSerial.Transaction(tmpCommand, out tmpReturnMsg))
                    {
                        if (tmpReturnMsg == "")
                        {
                            // Sixty ticks, about a minute, at the final setting before the
                            // verification reading.
                            waitCounter = 60;
                            InternalState = eInternalStatePwr.WAIT_60;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set attenuators. Response: " + tmpReturnMsg;

                            InternalState = eInternalStatePwr.SEND_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);

                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to set Attenuators";

                        InternalState = eInternalStatePwr.SEND_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.WAIT_60:
                    if (waitCounter > 0)
                    {
                        if (popupEnabled)
                        {
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                        else
                        {
                            string tmpSeconds = " seconds";
                            if (waitCounter == 1)
                            {
                                tmpSeconds = " second";
                            }
                            // Uses the same countdown text as WAIT_30, counting from 60 down to 1
                            // before VERIFY_POWER.
                            labelInfo.Text = "Wait for the Powermeter to reset... " + waitCounter + tmpSeconds;
                        }
                        waitCounter--;
                    }
                    else
                    {
                        waitCounter = 5;
                        InternalState = eInternalStatePwr.VERIFY_POWER;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.VERIFY_POWER:
                    if (waitCounter > 0)
                    {
                        waitCounter--;
                        ReadFromPowerMeter(out lastPower);
                        if (lastPower != -1f)
                        {
                            // Failure is only declared when the attenuator is at 100 % and still
                            // below target. At any other setting the result is accepted.
                            if (this.currentAttenuator == 100 && lastPower < minimumPower)
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "Calibration was unsuccessful. The powermeter reads " + lastPower.ToString() + " at 100%, while " + minimumPower.ToString();
                            }
                            else
                            {
                                // This overwrites finalMessage, including a cap message from
                                // ADJUSTMENT_INCREASE when the reading at 100 % meets the target,
                                // so TERMINATED shows this text instead of "Success".
                                finalMessage = "Calibration was successful";
                            }
                            InternalState = eInternalStatePwr.SEND_STOP;
                        }
                        else
                        {
                            InternalState = eInternalStatePwr.VERIFY_POWER;
                        }
                    }
                    else
                    {
                        if (popupEnabled)
                            finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                        else
                            finalMessage = "Fail to read the Power Meter";

                        InternalState = eInternalStatePwr.SEND_STOP;
                    }
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                // Only sends standby if the laser is actually ON. Every outcome goes on to
                // WAIT_STOP, so the restore steps always run.
                case eInternalStatePwr.SEND_STOP:
                    // Only ON triggers set_standby. Any other status goes to WAIT_STOP without a
                    // command, as happens after a failure before keep_started was sent.
                    dataLogRef.iSerial.GetParam("LASERSTATUS", out tmpReturn);
                    if (nxFormRef.stateNames[tmpReturn].Equals(HyperNxGuiForm.state_Confirmed_Excitation_ON))
                    {
                        if (dataLogRef.iSerial.Transaction("set_standby", out tmpReturnMsg))
                        {
                            if (tmpReturnMsg == "ok")
                            {
                                InternalState = eInternalStatePwr.WAIT_STOP;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                            }
                            else
                            {
                                if (popupEnabled)
                                    finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                                else
                                    finalMessage = "Setting standby didn´t return ok. Response: " + tmpReturnMsg;

                                // A failed or unexpected standby reply still moves on. WAIT_STOP
                                // keeps polling until the laser leaves ON.
                                InternalState = eInternalStatePwr.WAIT_STOP;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                            }
                        }
                        else
                        {
                            if (popupEnabled)
                                finalMessage = "Calibration terminated at step " + (int)this.InternalState;
                            else
                                finalMessage = "Fail to set standby. Please turn laser to standby mode manually.";

                            InternalState = eInternalStatePwr.WAIT_STOP;
                            labelInfo.Text = GetStringState((int)this.InternalState);
                        }
                    }
                    else
                    {
                        InternalState = eInternalStatePwr.WAIT_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    // Cleared here so a later run does not inherit a forced stop after a
                    // temperature restore.
                    resetTemperature = false;
                    break;

                // Loops until the laser is no longer ON. No timeout applies.
                case eInternalStatePwr.WAIT_STOP:
                    dataLogRef.iSerial.GetParam("LASERSTATUS", out tmpReturn);

                    if (nxFormRef.stateNames[tmpReturn].Equals(HyperNxGuiForm.state_Confirmed_Excitation_ON))
                    {
                        // No tick limit applies. If the laser stays ON, the run stays here, and a
                        // confirmed Terminate sends it back to SEND_STOP, since 53 falls inside
                        // the range handled there.
                        InternalState = eInternalStatePwr.WAIT_STOP;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    else
                    {
                        InternalState = eInternalStatePwr.ATTABS_RESTORE;
                        labelInfo.Text = GetStringState((int)this.InternalState);
                    }
                    break;

                case eInternalStatePwr.ATTABS_RESTORE:
                    // The reply is ignored. The restore is done as best effort so cleanup always
                    // reaches TERMINATED.
                    dataLogRef.iSerial.Transaction("set_nb 0" + previousAttenuator, out tmpReturnMsg);

                    InternalState = eInternalStatePwr.CLEAR_FAULTS;
                    labelInfo.Text = GetStringState((int)this.InternalState);
                    break;

                case eInternalStatePwr.CLEAR_FAULTS:
                    // The reply is ignored, as in ATTABS_RESTORE, so cleanup always reaches
                    // TERMINATED.
                    dataLogRef.iSerial.Transaction("clear_faults", out tmpReturnMsg);
                    // Two ticks before the final message, so the last commands can settle.
                    waitCounter = 2;
                    InternalState = eInternalStatePwr.TERMINATED;
                    break;

                case eInternalStatePwr.TERMINATED:
                    // Counts down the two ticks set in CLEAR_FAULTS. TERMINATED stays the state
                    // while the timer runs, so once the count is zero the label and Exit text are
                    // written again on every tick.
                    if(waitCounter > 0)
                    {
                        waitCounter--;
                    }
                    else
                    {
                        // The text goes back to Exit. ButtonExit_Click treats TERMINATED as not
                        // running, so the next press closes the form.
                        this.buttonExit.Text = "Exit";
                        if (finalMessage == "")
                        {
                            finalMessage = "Success";
                            labelInfo.Text = finalMessage;
                        }
                        else
                        {
                            labelInfo.Text = finalMessage;
                        }
                    }
                    break;
            }
            return tmpRetValue;
        }
        
        /// <summary>
        /// Returns -1 when no valid reading is available; callers treat -1 as "try again on the
        /// next tick". In maintenance mode the reading comes from the power meter. Otherwise it
        /// comes from the laser's own power report, which differs for 1064.
        /// </summary>
        private void ReadFromPowerMeter(out float returnValue)
        {
            if (runFromMaintenanceScreen)
            {
                string rdPower = "";
                double ret = 0;

                if (dataLogRef.powerMeter == null || dataLogRef.powerMeter.connected == false)
                {
                    // Returned before any serial traffic, so the caller's tries run out without
                    // get_pm_rd1 being sent.
                    returnValue = -1f;
                    return;
                }

                // check if the Powermeter is returning a valid value
                dataLogRef.iSerial.Transaction("get_pm_rd1", out rdPower);
                ret = 0;
                // Parsing follows the current culture, matching the ToString calls used to build
                // commands. A reply that does not parse becomes the -1 sentinel.
                if (Double.TryParse(rdPower, out ret))
                {
                    // return the read value to caller
                    returnValue = (float)ret;
                }
                else
                {
                    returnValue = -1f;
                }
            }
            else
            {
                string rdLaserPower = "";
                // Outside maintenance mode the wavelength field is refreshed on every reading,
                // which also updates the value that later branches test.
                dataLogRef.iSerial.GetParam("WAVELENGTH", out wavelength);
                if (wavelength == 1064)
                {
                    dataLogRef.iSerial.Transaction("get_power_1064", out rdLaserPower);
                }
                else
                {
                    dataLogRef.iSerial.Transaction("get_power", out rdLaserPower);
                }

                double laserPower = 0;
                if (Double.TryParse(rdLaserPower, out laserPower))
                {
                    returnValue = (float)laserPower;
                }
                else
                {
                    returnValue = -1f;
                }
            }
        }

        /// <summary>
        /// popupEnabled selects the short Release texts. Otherwise the detailed Debug texts are
        /// used.
        /// </summary>
        private string GetStringState(int index)
        {
            if (popupEnabled == true)
            {
                // In popup mode most states map to one shared message, so labelInfo shows the same
                // text through most of the run while the progress bar shows where it is.
                return calibrationSteps_Release[index];
            }
            else
            {
                return calibrationSteps_Debug[index];
            }
        }

        /// <summary>
        /// Builds the thermalization label from waitCounter. In popup mode it is the phase text;
        /// otherwise it is a countdown, for example a count of 1 gives "Wait for thermalize... 1
        /// second".
        /// </summary>
        private void SetTimeRemaining(out string labelText)
        {
            if (popupEnabled == true)
            {
                labelText = GetStringState((int)this.InternalState);
            }
            else
            {
                // Clamped so the text never shows a negative count.
                int tmpCounter = Math.Max(waitCounter, 0);

                string tmpSeconds = " seconds";
                // Singular only for exactly 1. A count of 0 shows "0 seconds".
                if (tmpCounter == 1)
                {
                    tmpSeconds = " second";
                }

                labelText = "Wait for thermalize... " + tmpCounter + tmpSeconds;
            }
        }

        /// <summary>
        /// Resets the message so that a clean run ends with "Success". The next tick shows the
        /// confirmation popup.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // The Exit button becomes Terminate while a run is active. TERMINATED sets it back to
            // Exit.
            this.buttonExit.Text = "Terminate";
            finalMessage = "";
            // Resets to the first state even after a finished run. currentAttenuator and the
            // captured temperatures are not reset here, because each is set again by the state
            // that first needs it in the new run.
            InternalState = eInternalStatePwr.SHOW_POPUP;
            // The flag lets the next tick run SHOW_POPUP. OnInternalStateChanged then keeps Start
            // disabled until the state reaches TERMINATED.
            keepOnCalibration = true;
            labelInfo.Text = GetStringState((int)this.InternalState);
        }

        /// <summary>
        /// When the run is idle or finished, Exit closes the form. During a run it becomes
        /// Terminate and steers the state machine into the proper cleanup path.
        /// </summary>
        private void ButtonExit_Click(object sender, EventArgs e)
        {
            // Not running means the flag is clear, as before Start, or the state has reached
            // TERMINATED. Example: after a cancelled popup the state is TERMINATED, so Exit closes
            // the form.
            if (!keepOnCalibration || InternalState >= eInternalStatePwr.TERMINATED)
            {
                // calibration is not running, just close the form
                this.Close();
                return;
            }

            // Clearing the flag during the confirmation stops ticks from advancing the state while
            // the dialog is open.
            keepOnCalibration = false;
            // While this dialog is open, ticks return early, so the state tested below is the one
            // current when Exit was pressed.
            if (MessageBox.Show("Are you sure you want to Exit?",
                    "Exit Atempt",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                keepOnCalibration = true;
                // Outside the laser-active range, only the attenuator restore and fault clear are
                // needed.
                if (InternalState < eInternalStatePwr.SEND_MAINT || InternalState > eInternalStatePwr.WAIT_STOP)
                {
                    // Example: from LASER_IS_READY (4) or CLEAR_FAULTS (55) the run goes here and
                    // finishes through CLEAR_FAULTS and TERMINATED.
                    InternalState = eInternalStatePwr.ATTABS_RESTORE;
                    labelInfo.Text = GetStringState((int)this.InternalState);
                }
                else
                {
                    // During maintenance or start-up the laser is mid-transition, so the request
                    // is only flagged and handled once the transition is confirmed.
                    if (InternalState == eInternalStatePwr.SEND_MAINT || InternalState == eInternalStatePwr.WAIT_MAINT || InternalState == eInternalStatePwr.SEND_START || InternalState == eInternalStatePwr.WAIT_START)
                    {
                        // The flag was already set to true above, so ticks keep running the state
                        // machine while the information box below is open.
                        terminateRequested = true;
                        MessageBox.Show("Terminate will only complete after cavity reaches stanby.",
                                            "Exit Atempt",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // During a temperature excursion, the baseline is restored first. The flag
                        // then routes the run to stop.
                        if (InternalState >= eInternalStatePwr.SET_SHGT_UP && InternalState < eInternalStatePwr.SHGT_RESTORE)
                        {
                            finalMessage = "Temperatures may be changed.";
                            resetTemperature = true;
                            InternalState = eInternalStatePwr.SHGT_RESTORE;
                        }
                        else
                        {
                            if (InternalState >= eInternalStatePwr.SET_THGT_UP && InternalState < eInternalStatePwr.THGT_RESTORE)
                            {
                                finalMessage = "Temperatures may be changed.";
                                resetTemperature = true;
                                // The label is not updated in these two branches. The restore
                                // state sets it on the next tick.
                                InternalState = eInternalStatePwr.THGT_RESTORE;
                            }
                            else
                            {
                                // Example: Terminate during ADJUSTMENT_CHECK (46) or WAIT_STOP
                                // (53) lands here and follows the normal stop and cleanup path.
                                InternalState = eInternalStatePwr.SEND_STOP;
                                labelInfo.Text = GetStringState((int)this.InternalState);
                            }
                        }
                    }
                }
                // Overwrites any message set above, so every confirmed terminate ends with this
                // text.
                finalMessage = "Temperatures may be changed.";
            }
            else
            {
                // cancel operation
                keepOnCalibration = true;
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Handler for numericUpDownWait1, which sits beside "Temperature stabilization (s)".
        /// decimal.ToInt32 truncates, and the control shows no decimals.
        /// </summary>
        void SetShgWaitTime(object sender, EventArgs e)
        {
            // Changing these values mid-run affects the next wait that reads them.
            shgStabilizationTime = decimal.ToInt32(numericUpDownWait1.Value);
        }

        /// <summary>
        /// Handler for numericUpDownDeltaShg. Its designer default of 0.7 matches the field's
        /// initial value.
        /// </summary>
        private void SetDeltaShg(object sender, EventArgs e)
        {
            delta_shg1 = decimal.ToDouble(numericUpDownDeltaShg.Value);
        }

        /// <summary>
        /// Handler for numericUpDownWait2, which sits beside "Adjustment wait time (s)". Its value
        /// sets the per-step wait of the adjustment loop.
        /// </summary>
        private void SetShgVerifyTime(object sender, EventArgs e)
        {
            bwTransactions = decimal.ToInt32(numericUpDownWait2.Value);
        }

        /// <summary>
        /// Handler for numericUpDownWait3. With no Maximum set, the control keeps the NumericUpDown
        /// default range of 0 to 100, so the starting percentage stays within that range.
        /// </summary>
        void SetIncrement(object sender, EventArgs e)
        {
            increment = decimal.ToInt32(numericUpDownWait3.Value);
        }

        /// <summary>
        /// Handler for numericUpDownTMax beside "Step %". It also uses the default range of 0 to
        /// 100.
        /// </summary>
        void SetDelta(object sender, EventArgs e)
        {
            delta = decimal.ToInt32(numericUpDownTMax.Value);
        }

        /// <summary>
        /// Handler for numericUpDownVerificationTimeout beside "Thermalization time (s)", with a
        /// maximum of 1000. The first wait after the shutter opens is twice this value.
        /// </summary>
        void SetThgWaitTime(object sender, EventArgs e)
        {
            thermalizeTime = decimal.ToInt32(numericUpDownVerificationTimeout.Value);
        }

        void OnComboChangeWavelength(object sender, EventArgs e)
        {
            // Outside the maintenance screen the combo does nothing. The wavelength then comes
            // from the laser.
            if (!runFromMaintenanceScreen)
                return;

            PowerMeter tmpPm = dataLogRef.powerMeter;
            bool isConnected;
            if (tmpPm != null)
            {
                // Reads the connected flag only when a meter object exists. A missing meter is
                // reported the same way as a disconnected one.
                isConnected = dataLogRef.powerMeter.connected;
            }
            else
            {
                isConnected = false;
            }
            if (isConnected)
            {
                if (comboBoxWavelengths.SelectedItem != null)
                {
                    // The items are numeric strings, so int.Parse succeeds for every listed
                    // choice.
                    wavelength = int.Parse(comboBoxWavelengths.SelectedItem.ToString());

                    // The meter is set immediately, outside the state machine. A run that reaches
                    // SET_WAVELENGTH replaces this setting with the laser's own wavelength.
                    if (dataLogRef.powerMeter.SetWavelength(wavelength))
                    {
                        MessageBox.Show("Wavelength Set");
                    }
                    else
                    {
                        MessageBox.Show("Failed to Set Wavelength");
                    }
                }
            }
            else
            {
                MessageBox.Show("Powermeter is not connected");
            }
        }

        /// <summary>
        /// Handler for numericUpDownThgDel. Its designer default of 2 matches the field's initial
        /// value.
        /// </summary>
        void SetThgDelta(object sender, EventArgs e)
        {
            delta_thg1= decimal.ToDouble(numericUpDownThgDel.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The top area holds the progress bar, the label and the two buttons, and
        /// the tuning controls from y 208 down are the ones SetAdvancedVisibility hides. Each
        /// numeric control's default equals the matching field's initial value, and its
        /// ValueChanged handler is attached after the initial Value is set, so construction does
        /// not call the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelWait1 = new System.Windows.Forms.Label();
            this.labelWait2 = new System.Windows.Forms.Label();
            this.labelWait3 = new System.Windows.Forms.Label();
            this.numericUpDownWait2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDeltaShg = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWait1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWait3 = new System.Windows.Forms.NumericUpDown();
            this.labelAttenuatorInit = new System.Windows.Forms.Label();
            this.numericUpDownTMax = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxWavelengths = new System.Windows.Forms.ComboBox();
            this.labelWl = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownVerificationTimeout = new System.Windows.Forms.NumericUpDown();
            this.checkBoxResetHg = new System.Windows.Forms.CheckBox();
            this.checkBoxReset355 = new System.Windows.Forms.CheckBox();
            this.checkBoxResetTT = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownThgDel = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWait2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeltaShg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWait1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWait3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVerificationTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThgDel)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(13, 13);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(336, 23);
            this.progressBar.Step = 2;
            this.progressBar.TabIndex = 0;
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(11, 154);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(273, 154);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(13, 55);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(109, 20);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "Press Start";
            // 
            // labelWait1
            // 
            this.labelWait1.AutoSize = true;
            this.labelWait1.Location = new System.Drawing.Point(17, 210);
            this.labelWait1.Name = "labelWait1";
            this.labelWait1.Size = new System.Drawing.Size(119, 13);
            this.labelWait1.TabIndex = 7;
            this.labelWait1.Text = "Adjustment wait time (s)";
            // 
            // labelWait2
            // 
            this.labelWait2.AutoSize = true;
            this.labelWait2.Location = new System.Drawing.Point(17, 240);
            this.labelWait2.Name = "labelWait2";
            this.labelWait2.Size = new System.Drawing.Size(138, 13);
            this.labelWait2.TabIndex = 8;
            this.labelWait2.Text = "SHG temperature delta (°C)";
            // 
            // labelWait3
            // 
            this.labelWait3.AutoSize = true;
            this.labelWait3.Location = new System.Drawing.Point(17, 300);
            this.labelWait3.Name = "labelWait3";
            this.labelWait3.Size = new System.Drawing.Size(149, 13);
            this.labelWait3.TabIndex = 9;
            this.labelWait3.Text = "Temperature stabilization (s)";
            // 
            // numericUpDownWait2
            // 
            this.numericUpDownWait2.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWait2.Location = new System.Drawing.Point(228, 208);
            this.numericUpDownWait2.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDownWait2.Name = "numericUpDownWait2";
            this.numericUpDownWait2.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownWait2.TabIndex = 11;
            this.numericUpDownWait2.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownWait2.ValueChanged += new System.EventHandler(this.SetShgVerifyTime);
            // 
            // numericUpDownDeltaShg
            // 
            this.numericUpDownDeltaShg.DecimalPlaces = 1;
            this.numericUpDownDeltaShg.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownDeltaShg.Location = new System.Drawing.Point(228, 238);
            this.numericUpDownDeltaShg.Name = "numericUpDownDeltaShg";
            this.numericUpDownDeltaShg.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownDeltaShg.TabIndex = 12;
            this.numericUpDownDeltaShg.Value = new decimal(new int[] {
            7,
            0,
            0,
            65536});
            this.numericUpDownDeltaShg.ValueChanged += new System.EventHandler(this.SetDeltaShg);
            // 
            // numericUpDownWait1
            // 
            this.numericUpDownWait1.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWait1.Location = new System.Drawing.Point(228, 298);
            this.numericUpDownWait1.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDownWait1.Name = "numericUpDownWait1";
            this.numericUpDownWait1.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownWait1.TabIndex = 13;
            this.numericUpDownWait1.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownWait1.ValueChanged += new System.EventHandler(this.SetShgWaitTime);
            // 
            // numericUpDownWait3
            // 
            this.numericUpDownWait3.Location = new System.Drawing.Point(228, 328);
            this.numericUpDownWait3.Name = "numericUpDownWait3";
            this.numericUpDownWait3.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownWait3.TabIndex = 15;
            this.numericUpDownWait3.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownWait3.ValueChanged += new System.EventHandler(this.SetIncrement);
            // 
            // labelAttenuatorInit
            // 
            this.labelAttenuatorInit.AutoSize = true;
            this.labelAttenuatorInit.Location = new System.Drawing.Point(17, 330);
            this.labelAttenuatorInit.Name = "labelAttenuatorInit";
            this.labelAttenuatorInit.Size = new System.Drawing.Size(60, 13);
            this.labelAttenuatorInit.TabIndex = 14;
            this.labelAttenuatorInit.Text = "Initial %";
            // 
            // numericUpDownTMax
            // 
            this.numericUpDownTMax.Location = new System.Drawing.Point(228, 358);
            this.numericUpDownTMax.Name = "numericUpDownTMax";
            this.numericUpDownTMax.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTMax.TabIndex = 17;
            this.numericUpDownTMax.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownTMax.ValueChanged += new System.EventHandler(this.SetDelta);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 360);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Step %";
            // 
            // comboBoxWavelengths
            // 
            this.comboBoxWavelengths.FormattingEnabled = true;
            this.comboBoxWavelengths.Items.AddRange(new object[] {
            "355",
            "532",
            "1064"});
            this.comboBoxWavelengths.Location = new System.Drawing.Point(228, 387);
            this.comboBoxWavelengths.Name = "comboBoxWavelengths";
            this.comboBoxWavelengths.Size = new System.Drawing.Size(121, 21);
            this.comboBoxWavelengths.TabIndex = 18;
            this.comboBoxWavelengths.Text = "1064";
            this.comboBoxWavelengths.SelectedIndexChanged += new System.EventHandler(this.OnComboChangeWavelength);
            // 
            // labelWl
            // 
            this.labelWl.AutoSize = true;
            this.labelWl.Location = new System.Drawing.Point(17, 390);
            this.labelWl.Name = "labelWl";
            this.labelWl.Size = new System.Drawing.Size(65, 13);
            this.labelWl.TabIndex = 19;
            this.labelWl.Text = "Wavelength";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 420);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(208, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Thermalization time (s)";
            // 
            // numericUpDownVerificationTimeout
            // 
            this.numericUpDownVerificationTimeout.Location = new System.Drawing.Point(229, 417);
            this.numericUpDownVerificationTimeout.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownVerificationTimeout.Name = "numericUpDownVerificationTimeout";
            this.numericUpDownVerificationTimeout.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownVerificationTimeout.TabIndex = 21;
            this.numericUpDownVerificationTimeout.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownVerificationTimeout.ValueChanged += new System.EventHandler(this.SetThgWaitTime);
            // 
            // checkBoxResetHg
            // 
            this.checkBoxResetHg.AutoSize = true;
            this.checkBoxResetHg.Location = new System.Drawing.Point(20, 460);
            this.checkBoxResetHg.Name = "checkBoxResetHg";
            this.checkBoxResetHg.Size = new System.Drawing.Size(111, 17);
            this.checkBoxResetHg.TabIndex = 34;
            this.checkBoxResetHg.Text = "Reset HG only";
            this.checkBoxResetHg.UseVisualStyleBackColor = true;
            // 
            // checkBoxReset355
            // 
            this.checkBoxReset355.AutoSize = true;
            this.checkBoxReset355.Location = new System.Drawing.Point(20, 490);
            this.checkBoxReset355.Name = "checkBoxReset355";
            this.checkBoxReset355.Size = new System.Drawing.Size(185, 17);
            this.checkBoxReset355.TabIndex = 35;
            this.checkBoxReset355.Text = "Reset 355 attenuation";
            this.checkBoxReset355.UseVisualStyleBackColor = true;
            // 
            // checkBoxResetTT
            // 
            this.checkBoxResetTT.AutoSize = true;
            this.checkBoxResetTT.Location = new System.Drawing.Point(20, 520);
            this.checkBoxResetTT.Name = "checkBoxResetTT";
            this.checkBoxResetTT.Size = new System.Drawing.Size(244, 17);
            this.checkBoxResetTT.TabIndex = 36;
            this.checkBoxResetTT.Text = "Reset tuning temperatures";
            this.checkBoxResetTT.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 270);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "THG temperature delta (°C)";
            // 
            // numericUpDownThgDel
            // 
            this.numericUpDownThgDel.DecimalPlaces = 1;
            this.numericUpDownThgDel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThgDel.Location = new System.Drawing.Point(228, 268);
            this.numericUpDownThgDel.Name = "numericUpDownThgDel";
            this.numericUpDownThgDel.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownThgDel.TabIndex = 38;
            this.numericUpDownThgDel.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownThgDel.ValueChanged += new System.EventHandler(this.SetThgDelta);
            // 
            // OutputPowerCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 556);
            this.ControlBox = false;
            this.Controls.Add(this.numericUpDownThgDel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxResetTT);
            this.Controls.Add(this.checkBoxReset355);
            this.Controls.Add(this.checkBoxResetHg);
            this.Controls.Add(this.numericUpDownVerificationTimeout);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.labelWl);
            this.Controls.Add(this.comboBoxWavelengths);
            this.Controls.Add(this.numericUpDownTMax);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numericUpDownWait3);
            this.Controls.Add(this.labelAttenuatorInit);
            this.Controls.Add(this.numericUpDownWait1);
            this.Controls.Add(this.numericUpDownDeltaShg);
            this.Controls.Add(this.numericUpDownWait2);
            this.Controls.Add(this.labelWait3);
            this.Controls.Add(this.labelWait2);
            this.Controls.Add(this.labelWait1);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.progressBar);
            this.Name = "OutputPowerCalibrationForm";
            this.Text = "Output Power Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWait2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeltaShg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWait1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWait3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVerificationTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThgDel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Values are cast to int for the text dictionaries and the progress bar, and compared by
        /// range in ButtonExit_Click. Their numeric order must follow the run order.
        /// </summary>
        public enum eInternalStatePwr
        {
            /// <summary>
            /// Zero value of the enum, so it is also the initial state, since the constructor does
            /// not assign InternalState.
            /// </summary>
            SHOW_POPUP = 0,
            PRE_START = 1,
            LASER_CONNECTED = 2,
            POWERMETER_CONNECTED = 3,
            LASER_IS_READY = 4,
            APF_DEFINED = 5,
            SHUTTER_SW_CONTROL = 6,
            /// <summary>
            /// SEND_MAINT through WAIT_STOP (7 to 53) is the range ButtonExit_Click treats as
            /// having reached the laser, so Terminate there goes through stop or restore instead of
            /// straight to ATTABS_RESTORE.
            /// </summary>
            SEND_MAINT = 7,
            WAIT_MAINT = 8,
            ZERO_POWERMETER = 9,
            WAIT_30 = 10,
            SET_WAVELENGTH = 11,
            SEND_START = 12,
            WAIT_START = 13,
            APF_ENABLED = 14,
            SET_PM_0 = 15,
            SET_RRAMPSET = 16,
            SET_ATTENUATOR_100 = 17,
            SET_RL_100 = 18,
            OPEN_SHUTTER = 19,
            WAIT_THERMALIZE_2 = 20,
            SHGT_START = 21,
            /// <summary>
            /// SET_SHGT_UP through VERIFY_SHGT_DOWN (22 to 27) is the SHG excursion range that
            /// Terminate routes through SHGT_RESTORE.
            /// </summary>
            SET_SHGT_UP = 22,
            WAIT_SHGT_UP = 23,
            VERIFY_SHGT_UP = 24,
            SET_SHGT_DOWN = 25,
            WAIT_SHGT_DOWN = 26,
            VERIFY_SHGT_DOWN = 27,
            SHGT_RESTORE = 28,
            SET_RRAMPSET_RRMIN = 29,
            WAIT_THGT_START = 30,
            THGT_START = 31,
            /// <summary>
            /// SET_THGT_UP through VERIFY_THGT_DOWN (32 to 37) is the THG excursion range that
            /// Terminate routes through THGT_RESTORE.
            /// </summary>
            SET_THGT_UP = 32,
            WAIT_THGT_UP = 33,
            VERIFY_THGT_UP = 34,
            SET_THGT_DOWN = 35,
            WAIT_THGT_DOWN = 36,
            VERIFY_THGT_DOWN = 37,
            THGT_RESTORE = 38,
            ADJUSTMENT_SETRRAMPSET_355_50 = 39,
            ADJUSTMENT_ATTABSBACKUP = 40,
            ADJUSTMENT_SETATTABS_100 = 41,
            ADJUSTMENT_SETTATT_START = 42,
            ADJUSTMENT_WAIT_THERMALIZE = 43,
            /// <summary>
            /// ADJUSTMENT_SETTATT through ADJUSTMENT_INCREASE (44 to 47) form the step loop that
            /// UpdateProgressBar shows as 45.
            /// </summary>
            ADJUSTMENT_SETTATT = 44,
            ADJUSTMENT_WAIT = 45,
            ADJUSTMENT_CHECK = 46,
            ADJUSTMENT_INCREASE = 47,
            ADJUSTMENT_SETCALCULATEDTATT = 48,
            ADJUSTMENT_ATTABSNEW = 49,
            WAIT_60 = 50,
            VERIFY_POWER = 51,
            SEND_STOP = 52,
            WAIT_STOP = 53,
            /// <summary>
            /// First state of the laser-independent cleanup. A Terminate outside 7 to 53 jumps here
            /// directly.
            /// </summary>
            ATTABS_RESTORE = 54,
            CLEAR_FAULTS = 55,
            /// <summary>
            /// Must stay the highest value, because progress scaling and the exit check both use it
            /// as the end.
            /// </summary>
            TERMINATED = 56,
        }
    }
}
