/*
 * Runs a background routine that slowly moves the tip/tilt setpoint, sent as TT_ENABLED, around a
 * centre value through a serial link owned by the data logger. It compares averaged COUNTS_MA
 * count rates taken at the two ends of the swing and shifts the centre toward the side with more
 * counts. The form holds the period, amplitude and gain inputs and saves them in the registry.
 * Start launches the worker thread and Stop clears keepRunning, which every wait loop checks. The
 * worker reads the input controls while it runs, and CheckForTTEnabled gates each modulation step
 * on lock and star conditions, which can end the current cycle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using BaseGui;
using DraveLia;
using System.Runtime.InteropServices;

namespace VelmeRix
{
    [ComVisible(false)]
    public class PosiLockDitherForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning main form, used in Start to reach the other dither instance.
        /// </summary>
        private ZenredorGuiForm theZenredorInstance;
        /// <summary>
        /// Supplies the serial interface (iSerial) used for every parameter read and command in
        /// this form.
        /// </summary>
        private DataLogger theDataLogger;

        /// <summary>
        /// True from Start until the worker thread's last step. Closing the form and the dither
        /// button both check it, and it is public so other code can read it.
        /// </summary>
        public bool threadRunning = false;

        private System.ComponentModel.IContainer components = null;
        private MyNumericUpDown scanPeriodNumericUpDown;
        private Label scanPeriodLabel;
        private MyNumericUpDown lockAmplitudeNumericUpDown;
        private Label lockAmplitudeLabel;
        private MyNumericUpDown correctionGainNumericUpDown;
        private Label correctionGainLabel;
        private Button ditherButton;
        private TextBox statusBox;
        private Button exitButton;
        public CheckBox autoStartCheckBox;

        /// <summary>
        /// Cooperative stop flag for the worker thread. Stop clears it, and every loop in dither
        /// and CheckForTTEnabled tests it so that the thread winds down within one sleep period.
        /// </summary>
        private bool keepRunning = true;

        /// <summary>
        /// Number of COUNTS_MA samples averaged for each of the baseline and posi+ readings. At a
        /// 100 ms poll this takes at least one second once the 20 s settle has passed.
        /// </summary>
        private int np = 10;

        /// <summary>
        /// Time of the last moment the count rate was too low. Samples are only accepted 20 s after
        /// this, so it is reset whenever the star is lost or the rate drops to 25 or below.
        /// </summary>
        private DateTime nightOwlOnTime = DateTime.Now;

        /// <summary>
        /// Lets SetStatusText re-invoke itself on the UI thread.
        /// </summary>
        private delegate void SetStatusTextCallback(string message);

        /// <summary>
        /// Copies the parent's font before InitializeComponent so that font-based autoscaling sizes
        /// the controls to match. Settings are then loaded from the registry.
        /// </summary>
        public PosiLockDitherForm(ZenredorGuiForm zenredorGuiForm)
        {
            Font = zenredorGuiForm.Font;
            InitializeComponent();
            theZenredorInstance = zenredorGuiForm;
            theDataLogger = zenredorGuiForm.dataLogger;

            Object o;
            // GetValue returns null when the key is missing and the given default (the control's
            // current value as a string) when only the value is missing. In both cases the control
            // keeps its designer default. The period is stored under the ScanAmplitude value name.
            o = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_ScanAmplitude", scanPeriodNumericUpDown.Value.ToString());
            if (o != null) 
                scanPeriodNumericUpDown.Value = decimal.Parse((string)o);
            o = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_LockAmplitude", lockAmplitudeNumericUpDown.Value.ToString());
            if (o != null) 
                lockAmplitudeNumericUpDown.Value = decimal.Parse((string)o);
            o = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_AutomaticCorrection", correctionGainNumericUpDown.Value.ToString());
            if (o != null) 
                correctionGainNumericUpDown.Value = decimal.Parse((string)o);
            // AutoStart is written as an int by SaveSettings, so it is read back as an int. Only 1
            // ticks the box.
            o = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_AutoStart", 0);
            if (o != null)
                if ((int)o == 1)
                    autoStartCheckBox.Checked = true;
        }

        /// <summary>
        /// While the worker runs, closing only hides the form and cancels the close, so the thread
        /// keeps going. Settings are saved only on a real close.
        /// </summary>
        private void PosiLockDitherForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(threadRunning)
            {
                Hide();
                e.Cancel = true;
            }
            else
                SaveSettings();
        }

        /// <summary>
        /// Decimals are written as strings and parsed back with decimal.Parse in the constructor.
        /// AutoStart is written as 0 or 1.
        /// </summary>
        private void SaveSettings()
        {
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_ScanAmplitude", scanPeriodNumericUpDown.Value);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_LockAmplitude", lockAmplitudeNumericUpDown.Value);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_AutomaticCorrection", correctionGainNumericUpDown.Value);
            if (autoStartCheckBox.Checked)
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_AutoStart", 1);
            else
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", @"PosiLockDitherForm_AutoStart", 0);
        }

        /// <summary>
        /// Toggles the worker thread. Starting requires TTX_ENABLED to be 1, or the user to agree
        /// to enable it.
        /// </summary>
        private void dither_Click(object sender, EventArgs e)
        {
            if (threadRunning)
            {
                Stop();
            }
            else
            {
                int ttx_enabled = 0;
                theDataLogger.iSerial.GetParam("TTX_ENABLED", out ttx_enabled);
                // The question is only shown when TTX is off. Cancel leaves ttx_enabled at 0, so
                // nothing starts.
                if (ttx_enabled == 0 && MessageBox.Show(this, "Tip/tilt control is disabled. Enable it and start dithering?", "PosiLock Dither", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    theDataLogger.iSerial.SendCommand("TTX_ENABLED=1");
                    theDataLogger.iSerial.SendCommand("TT_ENABLED=1");
                    ttx_enabled = 1;
                }
                // Any value other than exactly 1 also prevents a start.
                if (ttx_enabled == 1)
                    Start();
            }
        }

        /// <summary>
        /// The other dither instance is stopped first, so both routines are not left running
        /// together. threadRunning is set after the thread starts.
        /// </summary>
        public void Start()
        {
            if (theZenredorInstance.fhgDitherInstance != null)
            {
                if (theZenredorInstance.fhgDitherInstance.threadRunning)
                    theZenredorInstance.fhgDitherInstance.Stop();
            }
            ditherButton.Text = "&Start Dithering";
            Thread ditherThread = new Thread(new ThreadStart(dither));
            ditherThread.Name = "PosiLock Dither";
            // keepRunning must be set before the thread starts, or a thread started after a Stop
            // would exit at once.
            keepRunning = true;
            ditherThread.Start();
            threadRunning = true;
        }

        /// <summary>
        /// Only requests a stop. The worker finishes its current sleep, restores the centre and
        /// clears threadRunning itself.
        /// </summary>
        public void Stop()
        {
            keepRunning = false;
            ditherButton.Text = "&Stop Dithering";
        }

        private void exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Safely change text on status label
        /// </summary>
        private void SetStatusText(string message)
        {
            // The worker thread may still call this after the form is disposed, so a disposed form
            // is skipped.
            if (this.IsDisposed) return;
            if (InvokeRequired)
            {
                SetStatusTextCallback d = new SetStatusTextCallback(SetStatusText);
                // Invoke is synchronous, so the worker waits until the UI thread has updated the
                // box.
                this.Invoke(d, new object[] { message });
            }
            else
                statusBox.Text = message;
        }

        /// <summary>
        /// Worker thread body. It ramps the setpoint from the centre to +amplitude/2 and holds
        /// there. It then repeats cycles: cosine to -amplitude/2, hold, average counts (baseline),
        /// cosine back to +amplitude/2, hold, average counts (posi1), correct the centre. A
        /// detected external move or a true result from CheckForTTEnabled sets complete and
        /// restarts from the outer loop, which re-reads the centre.
        /// </summary>
        private void dither()
        {
            SetStatusText("Setting tip/tilt to zero...");
            // -10 marks that no centre was ever read. The final restore is skipped in that case.
            float tt_enabled = -10f;
            float current_tt_set = 0f;
            float current_tt1;
            float count_rate_ma;
            bool complete = false;
            while (keepRunning)
            {
                SetStatusText("Setting tip/tilt to zero...");
                complete = false;
                float tt_read = tt_enabled;
                // Retries each second until the read succeeds. tt_enabled then becomes the centre
                // of the modulation.
                while (keepRunning && !theDataLogger.iSerial.GetParam("TT_ENABLED", out tt_read))
                {
                    tt_read = tt_enabled;
                    Thread.Sleep(1000);
                }
                tt_enabled = tt_read;
                // Reference value for spotting setpoint changes made by anything else during the
                // scan.
                while (keepRunning && !theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt_set))
                    Thread.Sleep(1000);
                // The period is truncated to whole minutes before scaling. With 20 minutes the
                // bound is 20*60/8 = 150 s, so i steps 0, 5, ... 145, one step per 5 s sleep.
                for (int i = 0; keepRunning && !complete && i < (int)scanPeriodNumericUpDown.Value * 60 / 8; )
                {
                    complete = CheckForTTEnabled();
                    SetStatusText("V-shape mod " + i.ToString() + " s");
                    // Quarter of a sine period of (period*60)/2 seconds. With amplitude 0.04 and
                    // period 20, i = 145 gives 0.02*sin(0.483π), about 0.0200, so the ramp ends
                    // near +amplitude/2 above the centre.
                    double x = (double)lockAmplitudeNumericUpDown.Value / 2d * (Math.Sin(4 * Math.PI * i / ((double)scanPeriodNumericUpDown.Value * 60d)));
                    x += tt_enabled;
                    theDataLogger.iSerial.SendCommand("TT_ENABLED=" + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    Thread.Sleep(5000);
                    i += 5;
                    // A changed CURRENT_TT_SET means something else moved tip/tilt. The centre is
                    // restored, the cycle ends and the loop pauses 10 s before restarting.
                    if (theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set != current_tt1))
                    {
                        SetStatusText("External TT motion detected, aborting dither!");
                        theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        complete = true;
                        Thread.Sleep(10000);
                    }
                }
                // Holds the +amplitude/2 offset for period*60/4 seconds, 300 s at 20 minutes,
                // while still watching for external motion.
                for (int i = 0; keepRunning && !complete && i < (int)scanPeriodNumericUpDown.Value * 60 / 4; )
                {
                    SetStatusText("Straight line mod " + i.ToString() + " s");
                    Thread.Sleep(5000);
                    i += 5;
                    if (theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set != current_tt1))
                    {
                        SetStatusText("External TT motion detected, aborting dither!");
                        theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        complete = true;
                        Thread.Sleep(10000);
                    }
                }

                // Repeating correction cycle. It runs until stopped or until complete is set.
                while (keepRunning && !complete)
                {
                    // A failed read retries at once without a pause.
                    if (!theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt_set))
                        continue;

                    int iteration = 0;

                    // With period 20, iteration runs 0..295. The cosine takes the offset from
                    // +0.02 through 0 at 150 s to about -0.02 at 295 s when the amplitude is 0.04.
                    while (keepRunning && !complete && iteration < (int)scanPeriodNumericUpDown.Value * 60 / 4)
                    {
                        // check for guide star
                        complete = CheckForTTEnabled();

                        SetStatusText("Cosine mod " + iteration.ToString() + " s");
                        double x = (double)lockAmplitudeNumericUpDown.Value / 2d * (Math.Cos(4 * Math.PI * iteration / ((double)scanPeriodNumericUpDown.Value * 60d)));
                        x += tt_enabled;

                        theDataLogger.iSerial.SendCommand("TT_ENABLED=" + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        Thread.Sleep(5000);
                        iteration += 5;

                        if (theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set != current_tt1))
                        {
                            SetStatusText("External TT motion detected, aborting dither!");
                            theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            complete = true;
                            Thread.Sleep(10000);
                        }
                    }

                    // Holds at -amplitude/2 before sampling the baseline.
                    iteration = 0;
                    while (keepRunning && !complete && iteration < (int)scanPeriodNumericUpDown.Value * 60 / 4)
                    {
                        SetStatusText("Straight line mod " + iteration.ToString() + " s");
                        Thread.Sleep(5000);
                        iteration += 5;

                        if (theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set != current_tt1))
                        {
                            SetStatusText("External TT motion detected, aborting dither!");
                            theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            complete = true;
                            Thread.Sleep(10000);
                        }
                    }

                    float baseline = 0f;
                    iteration = 0;
                    SetStatusText("Collecting baseline data");
                    // Only readings above 25 that arrive at least 20 s after the rate was last low
                    // are summed. A low or failed reading restarts the 20 s wait.
                    while (keepRunning && !complete && iteration < np)
                    {
                        if (theDataLogger.iSerial.GetParam("COUNTS_MA", out count_rate_ma) && count_rate_ma > 25f)
                        {
                            TimeSpan nightOwlDeltaT = DateTime.Now - nightOwlOnTime;
                            if (nightOwlDeltaT.TotalSeconds >= 20d)
                            {
                                baseline += count_rate_ma;
                                iteration++;
                            }
                            else
                                SetStatusText("Waiting for clock to settle: " + nightOwlDeltaT.TotalSeconds.ToString("#.#"));
                        }
                        else
                            nightOwlOnTime = DateTime.Now;
                        Thread.Sleep(100);
                    }
                    // If sampling ended with no samples, this is 0/0 and gives NaN. NaN fails the
                    // > 25 test below, so no correction is applied.
                    baseline /= iteration;

                    iteration = 0;
                    while (keepRunning && !complete && iteration < (int)scanPeriodNumericUpDown.Value * 60 / 4)
                    {
                        // check for guide star
                        complete = CheckForTTEnabled();

                        SetStatusText("Cosine mod " + iteration.ToString() + " s");
                        // Negated cosine, so the offset swings back from -amplitude/2 to about
                        // +amplitude/2. The next cycle's cosine then starts from the same side.
                        double x = -(double)lockAmplitudeNumericUpDown.Value / 2d * (Math.Cos(4 * Math.PI * iteration / ((double)scanPeriodNumericUpDown.Value * 60d)));
                        x += tt_enabled;

                        theDataLogger.iSerial.SendCommand("TT_ENABLED=" + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        Thread.Sleep(5000);
                        iteration += 5;

                        if (theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set != current_tt1))
                        {
                            SetStatusText("External TT motion detected, aborting dither!");
                            theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            complete = true;
                            Thread.Sleep(10000);
                        }
                    }

                    iteration = 0;
                    while (keepRunning && !complete && iteration < (int)scanPeriodNumericUpDown.Value * 60 / 4)
                    {
                        SetStatusText("Straight line mod " + iteration.ToString() + " s");
                        Thread.Sleep(5000);
                        iteration += 5;

                        if (theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set != current_tt1))
                        {
                            SetStatusText("External TT motion detected, aborting dither!");
                            theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            complete = true;
                            Thread.Sleep(10000);
                        }
                    }

                    // Count rate averaged at the +amplitude/2 side, using the same acceptance
                    // rules as the baseline.
                    float posi1 = 0f;
                    iteration = 0;
                    SetStatusText("Collecting posi+ data");
                    while (keepRunning && !complete && iteration < np)
                    {
                        if (theDataLogger.iSerial.GetParam("COUNTS_MA", out count_rate_ma) && count_rate_ma > 25f)
                        {
                            TimeSpan nightOwlDeltaT = DateTime.Now - nightOwlOnTime;
                            if (nightOwlDeltaT.TotalSeconds >= 20d)
                            {
                                posi1 += count_rate_ma;
                                iteration++;
                            }
                            else
                                SetStatusText("Waiting for clock to settle: " + nightOwlDeltaT.TotalSeconds.ToString("#.#"));
                        }
                        else
                            nightOwlOnTime = DateTime.Now;
                        Thread.Sleep(100);
                    }
                    posi1 /= iteration;

                    // A correction is applied only when the setpoint was not moved externally and
                    // both averages are above the count threshold.
                    if (keepRunning && !complete && theDataLogger.iSerial.GetParam("CURRENT_TT_SET", out current_tt1) && (current_tt_set == current_tt1) && baseline > 25f && posi1 > 25f)
                    {
                        // compute correction
                        float correction = (posi1 - baseline) * ((float)correctionGainNumericUpDown.Value);
                        // The step is limited to ±0.5. Example: baseline 100, posi1 110, gain 0.01
                        // gives 0.1. With posi1 at 200 the step would be 1.0, which is clipped to
                        // 0.5.
                        if (correction > 0.5f) 
                            correction = 0.5f;
                        if (correction < -0.5f)
                            correction = -0.5f;
                        // The centre moves toward the side with the higher count rate. The next
                        // cycle modulates around the new centre.
                        tt_enabled += correction;
                    }
                }
            }
            // reset if stopped prematurely
            if (tt_enabled != -10f)
                theDataLogger.iSerial.SendCommand("TT_ENABLED=" + tt_enabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Runs on the worker thread after the loop ends. The centre has already been restored
            // if one was read.
            SetStatusText("Dither complete!");
            SaveSettings();
            // Cleared last, so a new Start or a real form close is only possible after the restore
            // and save have finished.
            threadRunning = false;
        }

        /// <summary>
        /// Blocks the worker until lock flags are clear and the count rate is at least 25. It
        /// returns true when either autogain flag was seen, or when TT_ENABLED read 0 and TTX was
        /// then switched off. A true result ends the current dither cycle.
        /// </summary>
        private bool CheckForTTEnabled()
        {
            int tt_enabled = 0;
            int state;
            float count_rate_ma = 0f;
            // Both start true so that the checks run at least once while keepRunning holds.
            bool lost_lock = true;
            bool no_star = true;
            bool return_flag = false;
            while (keepRunning && (lost_lock || no_star))
            {
                // When TT_ENABLED reads 0 the loop adds a 3 s pause to each pass.
                if (theDataLogger.iSerial.GetParam("TT_ENABLED", out tt_enabled) && tt_enabled == 0)
                    Thread.Sleep(3000);

                count_rate_ma = 0f;
                theDataLogger.iSerial.GetParam("COUNTS_MA", out count_rate_ma);
                no_star = count_rate_ma < 25f;

                // The flags are tested in order, and the first one that reads successfully as
                // nonzero marks lost lock. Only the two autogain flags also force a true result.
                lost_lock = false;
                if (theDataLogger.iSerial.GetParam("ERROR", out state) && state != 0)
                    lost_lock = true;
                else if (theDataLogger.iSerial.GetParam("CURRENT_GTR_SET", out state) && state != 0)
                    lost_lock = true;
                else if (theDataLogger.iSerial.GetParam("GTR_ENABLED", out state) && state != 0)
                    lost_lock = true;
                else if (theDataLogger.iSerial.GetParam("GTR_LOCK_OVERRIDE", out state) && state != 0)
                    lost_lock = true;
                else if (theDataLogger.iSerial.GetParam("GTR_XCORR_STATE", out state) && state != 0)
                    lost_lock = true;
                else if (theDataLogger.iSerial.GetParam("GTR_SATURATED", out state) && state != 0)
                    lost_lock = true;
                else if (theDataLogger.iSerial.GetParam("GTR_AUTOGAIN400", out state) && state != 0)
                {
                    lost_lock = true;
                    return_flag = true;
                }
                else if (theDataLogger.iSerial.GetParam("GTR_AUTOGAIN800", out state) && state != 0)
                {
                    lost_lock = true;
                    return_flag = true;
                }

                // Lost lock is checked before a missing star, so both waiting states are never
                // shown at once. Only the no-star branch resets the settle timer.
                if (lost_lock)
                {
                    SetStatusText("Waiting for grating mirror to settle...");
                    Thread.Sleep(2000);
                }
                else if (no_star)
                {
                    nightOwlOnTime = DateTime.Now;
                    SetStatusText("Waiting for star...");
                    Thread.Sleep(100);
                }
            }
            
            // After the wait, a TT_ENABLED of 0 means waiting until TTX_TICKS_TO_ZERO and TTX_ANS
            // agree within 0.1, checked every 2 s. Then TTX is disabled, the aperture is set and
            // there is a 10 s pause.
            if (keepRunning && theDataLogger.iSerial.GetParam("TT_ENABLED", out tt_enabled) && tt_enabled == 0)
            {
                float ticks_to_zero = -10f;
                float ttxans = 0f;
                theDataLogger.iSerial.GetParam("TTX_TICKS_TO_ZERO", out ticks_to_zero);
                theDataLogger.iSerial.GetParam("TTX_ANS", out ttxans);
                while (keepRunning && Math.Abs(ticks_to_zero - ttxans) > 0.1)
                {
                    Thread.Sleep(2000);
                    theDataLogger.iSerial.GetParam("TTX_TICKS_TO_ZERO", out ticks_to_zero);
                    theDataLogger.iSerial.GetParam("TTX_ANS", out ttxans);
                }
                if (keepRunning)
                {
                    theDataLogger.iSerial.SendCommand("TTX_ENABLED=0");
                    theDataLogger.iSerial.SendCommand("TTX_APERTURE_MM=3");
                    SetStatusText("Auto gain settling...");
                    return_flag = true;
                    Thread.Sleep(10000);
                }
            }
            // Stays false when neither an autogain flag nor the TT_ENABLED = 0 path occurred.
            return return_flag;
        }

        /// <summary>
        /// Releases designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Defaults are a 20 minute period (0.1 minimum, 0.1 step), amplitude 0.04
        /// (at most 1, 0.001 step) and gain 0.01 (at most 10, 0.001 step). The button and close
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.scanPeriodNumericUpDown = new DraveLia.MyNumericUpDown();
            this.scanPeriodLabel = new System.Windows.Forms.Label();
            this.lockAmplitudeNumericUpDown = new DraveLia.MyNumericUpDown();
            this.lockAmplitudeLabel = new System.Windows.Forms.Label();
            this.correctionGainNumericUpDown = new DraveLia.MyNumericUpDown();
            this.correctionGainLabel = new System.Windows.Forms.Label();
            this.ditherButton = new System.Windows.Forms.Button();
            this.statusBox = new System.Windows.Forms.TextBox();
            this.exitButton = new System.Windows.Forms.Button();
            this.autoStartCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.scanPeriodNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockAmplitudeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionGainNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // scanPeriodNumericUpDown
            // 
            this.scanPeriodNumericUpDown.DecimalPlaces = 1;
            this.scanPeriodNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.scanPeriodNumericUpDown.Location = new System.Drawing.Point(86, 13);
            this.scanPeriodNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.scanPeriodNumericUpDown.Name = "scanPeriodNumericUpDown";
            this.scanPeriodNumericUpDown.Size = new System.Drawing.Size(96, 20);
            this.scanPeriodNumericUpDown.TabIndex = 0;
            this.scanPeriodNumericUpDown.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // scanPeriodLabel
            // 
            this.scanPeriodLabel.AutoSize = true;
            this.scanPeriodLabel.Location = new System.Drawing.Point(12, 15);
            this.scanPeriodLabel.Name = "scanPeriodLabel";
            this.scanPeriodLabel.Size = new System.Drawing.Size(68, 13);
            this.scanPeriodLabel.TabIndex = 1;
            this.scanPeriodLabel.Text = "Period (min):";
            // 
            // lockAmplitudeNumericUpDown
            // 
            this.lockAmplitudeNumericUpDown.DecimalPlaces = 3;
            this.lockAmplitudeNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.lockAmplitudeNumericUpDown.Location = new System.Drawing.Point(86, 39);
            this.lockAmplitudeNumericUpDown.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.lockAmplitudeNumericUpDown.Name = "lockAmplitudeNumericUpDown";
            this.lockAmplitudeNumericUpDown.Size = new System.Drawing.Size(96, 20);
            this.lockAmplitudeNumericUpDown.TabIndex = 0;
            this.lockAmplitudeNumericUpDown.Value = new decimal(new int[] { 4, 0, 0, 131072 });
            // 
            // lockAmplitudeLabel
            // 
            this.lockAmplitudeLabel.AutoSize = true;
            this.lockAmplitudeLabel.Location = new System.Drawing.Point(12, 41);
            this.lockAmplitudeLabel.Name = "lockAmplitudeLabel";
            this.lockAmplitudeLabel.Size = new System.Drawing.Size(53, 13);
            this.lockAmplitudeLabel.TabIndex = 1;
            this.lockAmplitudeLabel.Text = "Amplitude:";
            // 
            // correctionGainNumericUpDown
            // 
            this.correctionGainNumericUpDown.DecimalPlaces = 3;
            this.correctionGainNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.correctionGainNumericUpDown.Location = new System.Drawing.Point(86, 65);
            this.correctionGainNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.correctionGainNumericUpDown.Name = "correctionGainNumericUpDown";
            this.correctionGainNumericUpDown.Size = new System.Drawing.Size(96, 20);
            this.correctionGainNumericUpDown.TabIndex = 0;
            this.correctionGainNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 131072 });
            // 
            // correctionGainLabel
            // 
            this.correctionGainLabel.AutoSize = true;
            this.correctionGainLabel.Location = new System.Drawing.Point(12, 67);
            this.correctionGainLabel.Name = "correctionGainLabel";
            this.correctionGainLabel.Size = new System.Drawing.Size(29, 13);
            this.correctionGainLabel.TabIndex = 1;
            this.correctionGainLabel.Text = "Gain:";
            // 
            // ditherButton
            // 
            this.ditherButton.Location = new System.Drawing.Point(19, 141);
            this.ditherButton.Name = "ditherButton";
            this.ditherButton.Size = new System.Drawing.Size(75, 23);
            this.ditherButton.TabIndex = 2;
            this.ditherButton.Text = "&Start";
            this.ditherButton.UseVisualStyleBackColor = true;
            this.ditherButton.Click += new System.EventHandler(this.dither_Click);
            // 
            // statusBox
            // 
            this.statusBox.BackColor = System.Drawing.SystemColors.Window;
            this.statusBox.Location = new System.Drawing.Point(12, 115);
            this.statusBox.Name = "statusBox";
            this.statusBox.ReadOnly = true;
            this.statusBox.Size = new System.Drawing.Size(170, 20);
            this.statusBox.TabIndex = 4;
            this.statusBox.Text = "Idle";
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(100, 141);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "E&xit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exit_Click);
            // 
            // autoStartCheckBox
            // 
            this.autoStartCheckBox.AutoSize = true;
            this.autoStartCheckBox.Location = new System.Drawing.Point(15, 92);
            this.autoStartCheckBox.Name = "autoStartCheckBox";
            this.autoStartCheckBox.Size = new System.Drawing.Size(146, 17);
            this.autoStartCheckBox.TabIndex = 5;
            this.autoStartCheckBox.Text = "Start dithering on startup";
            this.autoStartCheckBox.UseVisualStyleBackColor = true;
            // 
            // PosiLockDitherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 171);
            this.Controls.Add(this.autoStartCheckBox);
            this.Controls.Add(this.statusBox);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.ditherButton);
            this.Controls.Add(this.correctionGainLabel);
            this.Controls.Add(this.lockAmplitudeLabel);
            this.Controls.Add(this.scanPeriodLabel);
            this.Controls.Add(this.correctionGainNumericUpDown);
            this.Controls.Add(this.lockAmplitudeNumericUpDown);
            this.Controls.Add(this.scanPeriodNumericUpDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PosiLockDitherForm";
            this.Text = "PosiLock Dither";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PosiLockDitherForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.scanPeriodNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockAmplitudeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionGainNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
