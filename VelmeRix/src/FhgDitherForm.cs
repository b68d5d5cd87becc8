/*
 * Runs a background dither loop that tunes the laser amplitude over the serial link held by the
 * shared DataLogger. Each cycle reads the amplitude, waits until the lasers and temperatures
 * settle, and steps the amplitude half a tolerance below and then above that value. It averages an
 * error reading at each step and moves the stored amplitude by the gain-scaled difference, limited
 * to ±0.5. Tolerance, gain and the two checkboxes are loaded from the registry in the constructor
 * and written back when the form really closes or the loop ends. Start launches ThreadProc on a
 * new thread, and Stop only clears continueThreads, which the loops poll; status text reaches the
 * window through UpdateStatus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using DraveLia;
using BaseGui;

namespace VelmeRix
{
    /// <summary>
    /// Hides this form type from COM clients.
    /// </summary>
    [ComVisible(false)]
    public class FhgDitherForm : Form
    {
        /// <summary>
        /// Lets UpdateStatus re-invoke itself on the window's thread with the status string.
        /// </summary>
        private delegate void StatusUpdater(string status);

        private ZenredorGuiForm zenredorGuiForm;
        private DataLogger dataLogger;
        /// <summary>
        /// Cleared by Stop and set by Start; the loops in ThreadProc, WaitForScanComplete and
        /// GetError test it, so a stop takes effect at the next check, after any sleep in progress.
        /// </summary>
        private bool continueThreads = true;
        /// <summary>
        /// True from just after the worker thread starts until the last line of ThreadProc; while
        /// it is set, closing the form only hides it.
        /// </summary>
        public bool threadRunning = false;
        /// <summary>
        /// Set in ThreadProc from each WaitForScanComplete result and read by GetError;
        /// WaitForScanComplete has a local of the same name, so its own checks do not touch this
        /// field.
        /// </summary>
        private bool abortThread = false;
        /// <summary>
        /// Number of valid readings GetError averages before returning.
        /// </summary>
        private int nSamples = 10;
        /// <summary>
        /// Time of the last low or invalid error reading; GetError counts a sample only once 20 s
        /// have passed since it.
        /// </summary>
        private DateTime plusTimer = DateTime.Now;
        /// <summary>
        /// Starts 60 s in the past so the first 30 s settle wait in WaitForScanComplete passes at
        /// once unless the set temperature changes.
        /// </summary>
        private DateTime tempTimer = DateTime.Now.AddSeconds(-60);
        /// <summary>
        /// Case temperature captured at the start of a cycle; any later reading that differs
        /// discards the cycle.
        /// </summary>
        private float caseTemperature = 0.0F;
        /// <summary>
        /// Best known amplitude; -10 means it was never read, and ThreadProc then sends nothing
        /// when it ends.
        /// </summary>
        private float ampPref = -10.0F;
        /// <summary>
        /// Last set temperature seen; a different reading restarts the 30 s settle wait and aborts
        /// the cycle.
        /// </summary>
        private float temperature = -10.0F;

        private System.ComponentModel.IContainer components;
        private MyNumericUpDown tolerenceNumericUpDown;
        private System.Windows.Forms.Label tolerenceLabel;
        private MyNumericUpDown gainNumericUpDown;
        private System.Windows.Forms.Label gainLabel;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.TextBox statusBox;
        private System.Windows.Forms.Button exitButton;
        public CheckBox autoStartCheckBox;
        public CheckBox externalPowerMeterCheckBox;

        public FhgDitherForm(ZenredorGuiForm zenredorGuiForm)
        {
            // Load the form
            this.Font = zenredorGuiForm.Font;
            InitializeComponent();

            // The logger and its serial link are shared with the main form, so connection state
            // and readings are the same ones it sees.
            this.zenredorGuiForm = zenredorGuiForm;
            this.dataLogger = zenredorGuiForm.dataLogger;
            object regSetting;

            // Load preferences - defaults
            // and convert to program values
            regSetting = Registry.GetValue(ControlFile.RegistryRoot, ControlFile.RegistryToleranceKey, tolerenceNumericUpDown.Value.ToString());
            if (regSetting != null)
                tolerenceNumericUpDown.Value = decimal.Parse((string)regSetting);

            regSetting = Registry.GetValue(ControlFile.RegistryRoot, ControlFile.RegistryGainKey, gainNumericUpDown.Value.ToString());
            if (regSetting != null)
                gainNumericUpDown.Value = decimal.Parse((string)regSetting);
  
            // The two checkbox settings are stored as integers 1 or 0, which the cast expects.
            regSetting = Registry.GetValue(ControlFile.RegistryRoot, ControlFile.RegistryAutoStartKey, 0);
            if (regSetting != null)
                if ((int)regSetting == 1)
                    this.autoStartCheckBox.Checked = true;

            regSetting = Registry.GetValue(ControlFile.RegistryRoot, ControlFile.RegistryExternalPowerMeterKey, 0);
            if (regSetting != null)
                if ((int)regSetting == 1)
                    this.externalPowerMeterCheckBox.Checked = true;

            // The handler is attached to a static event, so it can still be raised after this form
            // is disposed; that is why it checks IsDisposed first.
            DataLogger.accessLevelChangeEvent += new DataLogger.AccessLevelChangeDelegate(dataLogger_accessLevelChangeEvent);
            DataLogger.SetAccessLevelChangeEvent();
        }

        /// <summary>
        /// Re-invokes itself on the window's thread when needed. At or above LEVEL_TALLAREX,
        /// tolerance and gain are editable in 0.01 steps. Below it they become read-only with a
        /// zero increment, so the spin arrows change nothing. The auto-start box is then locked
        /// only while checked: a lower level can turn it on but cannot turn it off.
        /// </summary>
        private void dataLogger_accessLevelChangeEvent()
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == true)
                {
                    DataLogger.AccessLevelChangeDelegate method = new DataLogger.AccessLevelChangeDelegate(dataLogger_accessLevelChangeEvent);
                    this.Invoke(method);
                }
                else
                {
                    if (this.dataLogger.accessLevel >= AccessLevel.LEVEL_TALLAREX)
                    {
                        this.tolerenceNumericUpDown.ReadOnly = false;
                        this.tolerenceNumericUpDown.Increment = 0.01M;
                        this.gainNumericUpDown.ReadOnly = false;
                        this.gainNumericUpDown.Increment = 0.01M;
                        this.autoStartCheckBox.Enabled = true;
                    }
                    else
                    {
                        this.tolerenceNumericUpDown.ReadOnly = true;
                        this.tolerenceNumericUpDown.Increment = 0;
                        this.gainNumericUpDown.ReadOnly = true;
                        this.gainNumericUpDown.Increment = 0;

                        if (this.autoStartCheckBox.Checked)
                            this.autoStartCheckBox.Enabled = false;
                        else
                            this.autoStartCheckBox.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// While the worker runs, closing only hides the window and cancels, so the loop keeps
        /// going and the form can be shown again; settings are saved here only on a real close.
        /// </summary>
        private void FhgDitherForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the thread is running
            if (this.threadRunning == true)
            {
                this.Hide();
                e.Cancel = true;
                return;
            }

            SavePrefs();
        }

        /// <summary>
        /// Called on the window's thread at close and on the worker thread at the end of
        /// ThreadProc. Registry.SetValue stores the decimals as strings, which the constructor
        /// parses back.
        /// </summary>
        private void SavePrefs()
        {
            // Store the settings in the registry
            string registryRoot = ControlFile.RegistryRoot;
            string registryKey = ControlFile.RegistryToleranceKey;
            Registry.SetValue(registryRoot, registryKey, tolerenceNumericUpDown.Value);
            registryRoot = ControlFile.RegistryRoot;
            registryKey = ControlFile.RegistryGainKey;
            Registry.SetValue(registryRoot, registryKey, gainNumericUpDown.Value);

            if (this.autoStartCheckBox.Checked == true)
                Registry.SetValue(ControlFile.RegistryRoot, ControlFile.RegistryAutoStartKey, 1);
            else
                Registry.SetValue(ControlFile.RegistryRoot, ControlFile.RegistryAutoStartKey, 0);

            if (this.externalPowerMeterCheckBox.Checked == true)
                Registry.SetValue(ControlFile.RegistryRoot, ControlFile.RegistryExternalPowerMeterKey, 1);
            else
                Registry.SetValue(ControlFile.RegistryRoot, ControlFile.RegistryExternalPowerMeterKey, 0);
        }

        private void startStopButton_Click(object sender, EventArgs e)
        {
            // If the thread is no running
            if (this.threadRunning == false)
            {
                // Start the thread
                this.Start();
            }
            else
            {
                this.Stop();
            }
        }

        /// <summary>
        /// Any running PosiLockDither loop is stopped first, so the two loops do not drive the
        /// laser at the same time.
        /// </summary>
        public void Start()
        {
            // If the PosiLockDither form exists
            if (this.zenredorGuiForm.posiLockDitherForm != null)
            {
                // If the PosiLockDither form is running
                if (this.zenredorGuiForm.posiLockDitherForm.threadRunning == true)
                {
                    // Stop it
                    this.zenredorGuiForm.posiLockDitherForm.Stop();
                }
            }
            // While running, the button reads "Scan Now"; Stop sets it back to "Start".
            stopButton.Text = "Scan Now";
            // Start the thread
            Thread main_thread = new Thread(new ThreadStart(ThreadProc));
            main_thread.Name = "FHG Dither";
            // Set before the thread starts, so a false left by an earlier Stop does not end the
            // new run at once.
            this.continueThreads = true;
            main_thread.Start();
            this.threadRunning = true;
        }

        /// <summary>
        /// Does not wait for the thread: the worker finishes its current sleep, sends the kept
        /// amplitude, saves settings and only then clears threadRunning.
        /// </summary>
        public void Stop()
        {
            // Stop the thread
            this.continueThreads = false;
            stopButton.Text = "Start";
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Invoke blocks the worker until the window has applied the text; after the form is
        /// disposed, the update is dropped.
        /// </summary>
        private void UpdateStatus(string status)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == true)
                {
                    StatusUpdater method = new StatusUpdater(UpdateStatus);
                    this.Invoke(method, new object[] { status });
                }
                else
                {
                    statusBox.Text = status;
                }
            }
        }

        /// <summary>
        /// Reads the starting amplitude, then repeats cycles until stopped. Each cycle snapshots
        /// the case and set temperatures, waits for stable conditions, takes the low step and its
        /// error, then the high step and its error, and adjusts ampPref only if the case
        /// temperature is unchanged.
        /// </summary>
        private void ThreadProc()
        {
            UpdateStatus(ControlFile.DitherInitialText);
            float minError = 0.0F;
            float maxError = 0.0F;
            float delta;

            // Read the starting laser amplitude
            while (this.continueThreads == true && this.dataLogger.iSerial.connected == true)
            {
                if (this.dataLogger.iSerial.GetParam(ControlFile.LaserAmp, out this.ampPref) == true)
                    break;

                Thread.Sleep(1000);
            }

            while (this.continueThreads == true)
            {
                UpdateStatus(ControlFile.DitherInitialText);

                this.abortThread = false;
                // Blocks once a second while disconnected; the inner loop then begins again.
                if (this.dataLogger.iSerial.connected == false)
                {
                    UpdateStatus(ControlFile.DitherNotConnectedText);
                    while (this.dataLogger.iSerial.connected == false)
                    {
                        if (this.continueThreads == false)
                            break;

                        Thread.Sleep(1000);
                    }
                }

                while (this.continueThreads == true && this.abortThread == false)
                {
                    if (this.dataLogger.iSerial.connected == false)
                        this.abortThread = true;

                    // If either temperature read fails, the cycle is skipped after a one-second
                    // sleep.
                    if (this.abortThread == false &&
                        this.dataLogger.iSerial.GetParam(ControlFile.CompTemp, out this.caseTemperature) &&
                        this.dataLogger.iSerial.GetParam(ControlFile.TempSet, out this.temperature))
                    {
                        // Waits for stability before the first step, so the first measurement
                        // starts from settled conditions.
                        this.abortThread = WaitForScanComplete();

                        if (this.continueThreads == true && this.abortThread == false)
                        {
                            // Dither positive
                            UpdateStatus(ControlFile.PositiveDitherText);
                            // Only the sent value moves, not ampPref. Example: ampPref 1.20 and
                            // tolerance 0.4 send 1.00 here and 1.40 for the high step.
                            delta = (this.ampPref - 0.5F * (float)this.tolerenceNumericUpDown.Value);
                            this.dataLogger.iSerial.SendCommand(ControlFile.ChangeDitherAmp + delta.ToString());
                        }

                        if (this.continueThreads == true && this.abortThread == false)
                            this.abortThread = WaitForScanComplete();
                        // The error average taken at the lower amplitude; maxError below is the
                        // one taken at the higher amplitude, whatever their sizes.
                        if (this.continueThreads == true && this.abortThread == false)
                            minError = GetError(ControlFile.CalculatingMinimumErrorText);

                        if (this.continueThreads == true && this.abortThread == false)
                        {
                            // Dither negative
                            UpdateStatus(ControlFile.NegativeDitherText);
                            delta = (this.ampPref + 0.5F * (float)this.tolerenceNumericUpDown.Value);
                            this.dataLogger.iSerial.SendCommand(ControlFile.ChangeDitherAmp + delta.ToString());
                        }

                        if (this.continueThreads == true && this.abortThread == false)
                            this.abortThread = WaitForScanComplete();
                        if (this.continueThreads == true && this.abortThread == false)
                            maxError = GetError(ControlFile.CalculatingMaximumErrorText);

                        float tmpTemperature;
                        // Confirm that scan is still valid
                        if (this.continueThreads == true && this.abortThread == false && this.dataLogger.iSerial.GetParam(ControlFile.CompTemp, out tmpTemperature) && this.caseTemperature == tmpTemperature)
                        {
                            // If dithering with laser diode power meter
                            if (this.externalPowerMeterCheckBox.Checked == false)
                            {
                                // Set ampPreference if min & max found
                                if (minError > 25 && maxError > 25)
                                {
                                    // Example: maxError 40, minError 30 and gain 0.03 give +0.3;
                                    // with gain 0.1 the step would be 1.0 and is limited to 0.5.
                                    float amplitude = (maxError - minError) * (float)this.gainNumericUpDown.Value;
                                    if (amplitude > 0.5F) amplitude = 0.5F;
                                    if (amplitude < -0.5F) amplitude = -0.5F;
                                    this.ampPref += amplitude;
                                }
                            }
                            // If dithering with external power meter
                            else
                            {
                                // Set ampPreference if min & max found
                                if (minError > 0.5F && maxError > 0.5F)
                                {
                                    // Meter readings are on a smaller scale, so the difference is
                                    // also multiplied by 25. Example: 1.2 and 1.0 with gain 0.05
                                    // give 0.25.
                                    float amplitude = (maxError - minError) * (float)this.gainNumericUpDown.Value * 25;
                                    if (amplitude > 0.5F) amplitude = 0.5F;
                                    if (amplitude < -0.5F) amplitude = -0.5F;
                                    this.ampPref += amplitude;
                                }
                            }
                        }
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            }

            // Returns the laser to ampPref after the last step, unless the amplitude was never
            // read.
            if (this.ampPref != -10.0F)
            {
                // Leave laser at best known preference
                this.dataLogger.iSerial.SendCommand(ControlFile.ChangeDitherAmp + this.ampPref.ToString());
            }
            UpdateStatus(ControlFile.DitherFinalText);
            SavePrefs(); // Save Parameters
            // Cleared last, so the form keeps hiding on close until the settings are saved.
            this.threadRunning = false;
        }

        /// <summary>
        /// Loops until no laser is adjusting, any 90 s post-adjustment pause has ended, the
        /// amplitude and actual temperature are steady, and the error is not low. It returns true
        /// when the cycle must be thrown away: on disconnect, a set or case temperature change, or
        /// any laser adjustment.
        /// </summary>
        private bool WaitForScanComplete()
        {
            bool dontScan = true;
            bool lasersAdjusted = false; // Set when any laser reports that it is adjusting
            bool errorLow = true; // Checks that laser powers are low
            bool locked = true; // Checks laser lock state
            // The flags start true, so the main loop runs at least one pass and checks every
            // condition.
            bool powerChanged = true; // Used to check if a power change has occured
            bool inStartup = false;
            bool abortThread = false;
            System.DateTime ditherTimer = System.DateTime.Now;
            System.DateTime waitForChangeTimer = System.DateTime.Now;
            System.TimeSpan elapsedTime;
            float ampNow = 0.0F;
            float tempNow = 0.0F;
            float power = 0.0F;

            // Record amp(n)
            while (this.continueThreads == true && this.dataLogger.iSerial.GetParam(ControlFile.LaserAmp, out ampNow) == false)
            {
                Thread.Sleep(100);
            }

            // Wait until the case temperature has stablised
            while (this.continueThreads == true && (abortThread == false && dontScan | inStartup | locked | powerChanged | errorLow))
            {
                // Marks the abort but finishes this pass; the loop ends at its next test.
                if (this.dataLogger.iSerial.connected == false)
                {
                    abortThread = true;
                }

                // Check if starting up
                int startupMode;
                // In startup mode, the set temperature is forced to 0, followed by a 3 s pause.
                if (this.dataLogger.iSerial.GetParam(ControlFile.StartupMode, out startupMode) && startupMode == 1)
                {
                    this.dataLogger.SetParam(ControlFile.TempSet, 0);
                    System.Threading.Thread.Sleep(3000);
                }

                // Update the amp tracking every 30s
                elapsedTime = DateTime.Now.Subtract(ditherTimer);
                if (elapsedTime.TotalSeconds > 30)
                    if (this.dataLogger.iSerial.GetParam(ControlFile.LaserAmp, out ampNow) == true)
                        ditherTimer = System.DateTime.Now;

                // We now want to wait for the temperature to stabilize
                do
                {
                    // Update the temperature tracker.  If it changes then
                    // we don't want to use this run.
                    if (this.dataLogger.iSerial.GetParam(ControlFile.TempSet, out tempNow) == true && tempNow != this.temperature)
                    {
                        this.temperature = tempNow;
                        abortThread = true;
                        this.tempTimer = System.DateTime.Now;
                    }

                    // Wait for the temperarure to settle 
                    elapsedTime = DateTime.Now.Subtract(this.tempTimer);
                    if (elapsedTime.TotalSeconds < 30)
                    {
                        // Display our progress
                        UpdateStatus(ControlFile.WaitingForTemperatureToSettle + (30.0 - elapsedTime.TotalSeconds).ToString(ControlFile.TemperatureSettleTimeFormat) + ControlFile.TemperatureSettleTimeUnits);
                        Thread.Sleep(1000);
                    }
                } while (this.continueThreads == true && (elapsedTime.TotalSeconds < 30));

                float tempDiff;
                // The actual temperature must lie within 0.02 of the set temperature.
                if (this.dataLogger.iSerial.GetParam(ControlFile.ActualTemperature, out tempDiff))
                    powerChanged = Math.Abs(this.temperature - tempDiff) > 0.02F;

                float ampDiff;
                // Not steady while the amplitude differs from the reference by more than 0.02.
                if (this.dataLogger.iSerial.GetParam(ControlFile.LaserAmp, out ampDiff))
                    locked = Math.Abs(ampNow - ampDiff) > 0.02F;

                if (this.externalPowerMeterCheckBox.Checked == false)
                {
                    if (this.dataLogger.iSerial.GetParam(ControlFile.PowAmps, out power))
                        errorLow = power < 25F;
                }
                else
                {
                    // With no meter or no reading, the error counts as low, so the wait continues.
                    if (this.dataLogger.powerMeter != null && this.dataLogger.powerMeter.ReadPower(out power))
                    {
                        errorLow = power < 0.5F;
                    }
                    else
                    {
                        power = 0.0F;
                        errorLow = true;
                    }
                }

                // Read the laser1/2/3/4 flags
                int flag;
                // Recomputed on every pass; the reads stop at the first laser reporting a nonzero
                // flag.
                dontScan = false;
                if ((this.dataLogger.iSerial.GetParam(ControlFile.Laser1isAdjusting, out flag) && flag != 0) ||
                    (this.dataLogger.iSerial.GetParam(ControlFile.Laser2isAdjusting, out flag) && flag != 0) ||
                    (this.dataLogger.iSerial.GetParam(ControlFile.Laser3isAdjusting, out flag) && flag != 0) ||
                    (this.dataLogger.iSerial.GetParam(ControlFile.Laser4isAdjusting, out flag) && flag != 0) ||
                    (this.dataLogger.iSerial.GetParam(ControlFile.Laser5isAdjusting, out flag) && flag != 0) ||
                    (this.dataLogger.iSerial.GetParam(ControlFile.Laser6isAdjusting, out flag) && flag != 0) ||
                    (this.dataLogger.iSerial.GetParam(ControlFile.Laser7isAdjusting, out flag) && flag != 0))
                {
                    // An adjustment discards the cycle at the end and starts a 90 s pause that
                    // restarts with each new adjustment.
                    dontScan = true;
                    lasersAdjusted = true;
                    inStartup = true;
                    waitForChangeTimer = DateTime.Now;
                }

                float compTemp;
                if (this.dataLogger.iSerial.GetParam(ControlFile.CompTemp, out compTemp) && this.caseTemperature != compTemp)
                {
                    UpdateStatus(ControlFile.CaseTemperatureHasChangedText);
                    abortThread = true;
                }

                // Only the first matching condition shows its status and sleeps on each pass.
                if (dontScan == true)
                {
                    UpdateStatus(ControlFile.WaitForScanWaitingText);
                    Thread.Sleep(2000);
                }
                else if (errorLow == true)
                {
                    // A low error also restarts GetError's 20 s settle time.
                    this.plusTimer = System.DateTime.Now;
                    UpdateStatus(ControlFile.WaitForScanErrorLowText);
                    Thread.Sleep(100);
                }
                else if (powerChanged == true && abortThread == false)
                {
                    UpdateStatus(ControlFile.WaitForScanErrorTemperatureText);
                    Thread.Sleep(1000);
                    // During the startup pause, temperature or amplitude movement restarts the 90
                    // s count, so it runs only while both are steady.
                    if (inStartup == true)
                        waitForChangeTimer = System.DateTime.Now;
                }
                else if (locked == true && abortThread == false)
                {
                    UpdateStatus(ControlFile.WaitForScanErrorLasersNotStableText);
                    Thread.Sleep(1000);
                    if (inStartup == true)
                        waitForChangeTimer = System.DateTime.Now;
                }
                else if (inStartup == true)
                {
                    TimeSpan elapsedTime2 = DateTime.Now.Subtract(waitForChangeTimer);
                    if (elapsedTime2.TotalSeconds < 90)
                    {
                        UpdateStatus(ControlFile.WaitForScanPausingAfterUpdateText + elapsedTime2.TotalSeconds.ToString(ControlFile.TemperatureSettleTimeFormat) + ControlFile.TemperatureSettleTimeUnits);
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        inStartup = false;
                    }
                }
            }

            // After any laser adjustment, ampPref is re-read from the laser and the cycle is
            // discarded, so the next cycle steps around the new amplitude.
            if (this.continueThreads == true && lasersAdjusted == true)
            {
                while (this.continueThreads == true)
                {
                    if (this.dataLogger.iSerial.GetParam(ControlFile.LaserAmp, out this.ampPref))
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                abortThread = true;
            }
            return abortThread;
        }

        /// <summary>
        /// Averages nSamples readings taken 100 ms apart once a valid reading has lasted 20 s; an
        /// invalid reading restarts that 20 s. A stop before any sample leaves count at 0, and 0/0
        /// in float gives NaN.
        /// </summary>
        private float GetError(string message)
        {
            float error = 0.0F;
            float total = 0;
            int count = 0;

            UpdateStatus(message);
            while (this.continueThreads == true)
            {
                if (abortThread == true)
                {
                    break;
                }
                if (count >= this.nSamples)
                    break;

                bool valid = false;
                if (this.externalPowerMeterCheckBox.Checked == false)
                    valid = this.dataLogger.iSerial.GetParam(ControlFile.PowAmpsMinimum, out error) && (error > 25F);
                else
                    valid = this.dataLogger.powerMeter != null && this.dataLogger.powerMeter.ReadPower(out error) && (error > 0.5F);

                if (valid == true)
                {
                    System.TimeSpan elapsedTime = DateTime.Now.Subtract(this.plusTimer);
                    if (elapsedTime.TotalSeconds >= 20)
                    {
                        total += error;
                        count++;
                    }
                    else
                    {
                        // Shows the seconds elapsed so far toward the 20 s settle time.
                        UpdateStatus(message + ControlFile.WaitingToSettleText + elapsedTime.TotalSeconds.ToString(ControlFile.WaitingToSettleTimeFormat));
                    }
                }
                else
                {
                    this.plusTimer = System.DateTime.Now;
                }
                Thread.Sleep(100);
            }
            total = total / count;
            return total;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Release the resources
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

        /// <summary>
        /// Builds the controls and wires the button clicks and the FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.tolerenceNumericUpDown = new MyNumericUpDown();
            this.tolerenceLabel = new System.Windows.Forms.Label();
            this.gainNumericUpDown = new MyNumericUpDown();
            this.gainLabel = new System.Windows.Forms.Label();
            this.stopButton = new System.Windows.Forms.Button();
            this.statusBox = new System.Windows.Forms.TextBox();
            this.exitButton = new System.Windows.Forms.Button();
            this.autoStartCheckBox = new System.Windows.Forms.CheckBox();
            this.externalPowerMeterCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tolerenceNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tolerenceNumericUpDown
            // 
            this.tolerenceNumericUpDown.DecimalPlaces = 2;
            this.tolerenceNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.tolerenceNumericUpDown.Location = new System.Drawing.Point(86, 12);
            this.tolerenceNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tolerenceNumericUpDown.Name = "tolerenceNumericUpDown";
            this.tolerenceNumericUpDown.Size = new System.Drawing.Size(96, 20);
            this.tolerenceNumericUpDown.TabIndex = 0;
            this.tolerenceNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            // 
            // tolerenceLabel
            // 
            this.tolerenceLabel.AutoSize = true;
            this.tolerenceLabel.Location = new System.Drawing.Point(12, 14);
            this.tolerenceLabel.Name = "tolerenceLabel";
            this.tolerenceLabel.Size = new System.Drawing.Size(69, 13);
            this.tolerenceLabel.TabIndex = 1;
            this.tolerenceLabel.Text = "Tolerance";
            // 
            // gainNumericUpDown
            // 
            this.gainNumericUpDown.DecimalPlaces = 2;
            this.gainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.gainNumericUpDown.Location = new System.Drawing.Point(86, 38);
            this.gainNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.gainNumericUpDown.Name = "gainNumericUpDown";
            this.gainNumericUpDown.Size = new System.Drawing.Size(96, 20);
            this.gainNumericUpDown.TabIndex = 1;
            this.gainNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // gainLabel
            // 
            this.gainLabel.AutoSize = true;
            this.gainLabel.Location = new System.Drawing.Point(12, 40);
            this.gainLabel.Name = "gainLabel";
            this.gainLabel.Size = new System.Drawing.Size(29, 13);
            this.gainLabel.TabIndex = 1;
            this.gainLabel.Text = "Gain";
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(19, 137);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 5;
            this.stopButton.Text = "Scan Now";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.startStopButton_Click);
            // 
            // statusBox
            // 
            this.statusBox.BackColor = System.Drawing.SystemColors.Window;
            this.statusBox.Location = new System.Drawing.Point(12, 111);
            this.statusBox.Name = "statusBox";
            this.statusBox.ReadOnly = true;
            this.statusBox.Size = new System.Drawing.Size(170, 20);
            this.statusBox.TabIndex = 4;
            this.statusBox.Text = "Not Running";
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(100, 137);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 6;
            this.exitButton.Text = "Exit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // autoStartCheckBox
            // 
            this.autoStartCheckBox.AutoSize = true;
            this.autoStartCheckBox.Location = new System.Drawing.Point(15, 65);
            this.autoStartCheckBox.Name = "autoStartCheckBox";
            this.autoStartCheckBox.Size = new System.Drawing.Size(124, 17);
            this.autoStartCheckBox.TabIndex = 2;
            this.autoStartCheckBox.Text = "Auto Start on Lock";
            this.autoStartCheckBox.UseVisualStyleBackColor = true;
            // 
            // externalPowerMeterCheckBox
            // 
            this.externalPowerMeterCheckBox.AutoSize = true;
            this.externalPowerMeterCheckBox.Location = new System.Drawing.Point(15, 88);
            this.externalPowerMeterCheckBox.Name = "externalPowerMeterCheckBox";
            this.externalPowerMeterCheckBox.Size = new System.Drawing.Size(125, 17);
            this.externalPowerMeterCheckBox.TabIndex = 3;
            this.externalPowerMeterCheckBox.Text = "External Power Meter";
            this.externalPowerMeterCheckBox.UseVisualStyleBackColor = true;
            // 
            // FhgDitherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 168);
            this.Controls.Add(this.externalPowerMeterCheckBox);
            this.Controls.Add(this.autoStartCheckBox);
            this.Controls.Add(this.statusBox);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.gainLabel);
            this.Controls.Add(this.tolerenceLabel);
            this.Controls.Add(this.gainNumericUpDown);
            this.Controls.Add(this.tolerenceNumericUpDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FhgDitherForm";
            this.Text = "Fibre Heated Grating Dither";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FhgDitherForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tolerenceNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
