/*
 * Turns the plant form's procedure buttons, parameter controls, vital signs list and menu items
 * into serial commands and parameter writes through dataLogger. Each procedure has its own
 * TrackState field. A button click confirms through a StartOptimizationForm, marks its procedure
 * Starting (and optionally the thermatrack one), and calls IndicateCommandResponses, which sends
 * stop and clear and then starts the highest-priority Starting procedure through its Start*Command
 * method. A Start*Command moves its state to Running on an empty device response; otherwise it
 * shows the reply and calls InitializeButtons, which writes 0 to every procedure parameter and
 * moves every state to Stopping. Value-change handlers skip writes while onNewDataRunning is
 * nonzero or an arrow is held, and each tool window is kept as one instance that is recreated
 * after disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using BaseGui;
using System.Reflection;
using System.IO;
using System.Threading;
using DraveLia;

namespace VelmeRix
{
    /// <summary>
    /// Summary description for the ZenredorGui PlantForm.
    /// </summary>
    public partial class ZenredorGuiForm : BaseGuiForm
    {
        private void StartOptimizeCommand()
        {
            // Runs only from Stopped or Starting. Running, Busy and Stopping return at once, so a
            // repeated call from IndicateCommandResponses does not resend the command for a
            // procedure already under way.
            if (optimizeState != TrackState.Stopped && optimizeState != TrackState.Starting)
                return;
            // Start the optimize command.
            string response = string.Empty;
            dataLogger.iSerial.Transaction("optimize", out response);
            // An empty response counts as acceptance. Any text at all is treated as the device's
            // reason for refusing.
            if (response == "")
            {
                optimizeState = TrackState.Running;
            }
            //If optimize failed because of this...display error to user
            else
            {
                // The device's reply text is put into the warning after a line break.
                MessageBox.Show(this, "Unable to optimize." + "\r\n" + "Response from device was... " + response, "Optimize Failed!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // On failure every procedure is stopped and every button reset, not only this one.
                // Any other procedure still marked Starting is moved to Stopping too.
                InitializeButtons();
            }
        }

        private void OptimizeFrontAndRearButtonClicked(object sender, System.EventArgs e)
        {
            // Any state other than Stopped, including Starting, Busy and Stopping, makes this
            // click a stop request. InitializeButtons then stops all procedures, not only this
            // one.
            if (optimizeFrontAndRearState != TrackState.Stopped)
                InitializeButtons();
            else
            {
                StartOptimizationForm soform = new StartOptimizationForm(this.Font);
                soform.label1.Text = "This command starts the optimize aes front followed by aes rear procedure.";
                // Manual start position is what makes the Location below take effect. For example,
                // with this form at (100, 50) the dialog opens at (120, 70).
                soform.StartPosition = FormStartPosition.Manual;
                soform.Location = new Point( this.Left + 20, this.Top + 20);
                if (soform.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the state is set here. The command itself is sent later from
                    // IndicateCommandResponses, and the button already shows the stopping caption,
                    // so the next click acts as a stop.
                    optimizeFrontAndRearState = TrackState.Starting;
                    optimizeFrontAndRearButton.Text = "Stopping Optimization";
                    // Thermatrack is queued only while it is Stopped. In any other state the
                    // checkbox has no effect.
                    if (soform.thermaTrackCheckBox.Checked && athOptimizeState == TrackState.Stopped)
                        // If user wants to also thermatrack when optimazation is done, start the ath
                        // optimization command.  This will cause the ath state to be set to the start state
                        // and the indicate command response routine will send the start optimization ath
                        // command.
                        athOptimizeState = TrackState.Starting;
                    // If another procedure is Running or Busy, this call returns without sending
                    // anything, and optimizeFrontAndRearState stays Starting.
                    IndicateCommandResponses();
                }
            }
        }

        private void StartOptimizeFrontAndRearCommand()
        {
            if (optimizeFrontAndRearState != TrackState.Stopped && optimizeFrontAndRearState != TrackState.Starting)
                return;
            // Start the optimize command.
            string response = string.Empty;
            // Follows the same contract as StartOptimizeCommand: an empty reply means Running,
            // while any text is shown and everything is stopped.
            dataLogger.iSerial.Transaction("optimizefrontandrear", out response);
            if (response == "")
            {
                optimizeFrontAndRearState = TrackState.Running;
            }
            //If optimize failed because of this...display error to user
            else
            {
                MessageBox.Show(this, "Unable to start optimize front and rear AES." + "\r\n" + "Response from device was... " + response, "Optimize Front And Rear Failed!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                InitializeButtons();
            }
        }

        private void LtButtonClicked(object sender, System.EventArgs e)
        {
            // This is the same stop-or-start toggle as the front-and-rear button, driven by
            // loTrackState.
            if (loTrackState != TrackState.Stopped)
                InitializeButtons();
            else
            {
                StartOptimizationForm soform = new StartOptimizationForm(this.Font);
                soform.label1.Text = "This command starts the local oscillator fiber track procedure.  " +
                    "It finds the fiber with the greatest amount of power returned.  It then " +
                    "adjusts that fibers AGC until the photodiode reports back the specified frequency variation.";
                soform.StartPosition = FormStartPosition.Manual;
                soform.Location = new Point( this.Left + 20, this.Top + 20);
                if (soform.ShowDialog(this) == DialogResult.OK)
                {
                    // The LO track procedure is only queued here; StartLOTrackCommand sends the
                    // lotrack command once IndicateCommandResponses reaches it.
                    loTrackState = TrackState.Starting;
                    loTrackButton.Text = "Stopping LO Track";
                    if (soform.thermaTrackCheckBox.Checked && athOptimizeState == TrackState.Stopped)
                        // If user wants to also thermatrack, start the ath optimization command
                        athOptimizeState = TrackState.Starting;
                    IndicateCommandResponses();
                }
            }
        }

        private void StartLOTrackCommand()
        {
            if (loTrackState != TrackState.Stopped && loTrackState != TrackState.Starting)
                return;
            string response = string.Empty;
            // We want to LO track, so send the lotrack command...
            dataLogger.iSerial.Transaction("lotrack", out response);
            if (response == "")
            {
                 loTrackState = TrackState.Running;
            }
            //If lotrack failed because of this...display error to user
            else
            {
                MessageBox.Show(this, "Unable to LO track." + "\r\n" + "Response from device was... " + response, "LO Track Failed!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                InitializeButtons();

            }
        }

        private void PosiLockButtonClicked(object sender, System.EventArgs e)
        {
            // When ai is set, this button drives the autotrack procedure (autoTrackState) instead of posilock
            // (posiLockState). Both modes share the posiLockProcedureButton text.
            if (ai)
            {
                // In ai mode only autoTrackState decides between stopping and starting;
                // posiLockState is not consulted on this path.
                if (autoTrackState != TrackState.Stopped)
                {
                    InitializeButtons();
                    return;
                }
                StartOptimizationForm atoForm = new StartOptimizationForm(this.Font);
                atoForm.label1.Text = "This command starts the automatic track optimization procedure.  " +
                    "It finds the fiber with the greatest amount of power returned.  It then " +
                    "adjusts that fibers AGC until the photodiode reports back the specified power.";
                atoForm.StartPosition = FormStartPosition.Manual;
                atoForm.Location = new Point( this.Left + 20, this.Top + 20);
                if (atoForm.ShowDialog(this) == DialogResult.OK)
                {
                    autoTrackState = TrackState.Starting;
                    posiLockProcedureButton.Text = "Stopping PosiLock";
                    if (atoForm.thermaTrackCheckBox.Checked && athOptimizeState == TrackState.Stopped)
                        // If user wants to also thermatrack, start the ath optimization command
                        athOptimizeState = TrackState.Starting;
                    IndicateCommandResponses();
                }
                // Returning here keeps the ai path from falling through to the posilock dialog
                // below.
                return;
            }

            if (posiLockState != TrackState.Stopped)
                InitializeButtons();
            else
            {
                StartOptimizationForm soform = new StartOptimizationForm(this.Font);
                soform.label1.Text = "This command starts the posilock procedure.  " +
                    "It turns posilock on and uses the frequency error signal to corrext " +
                    "the external 10 MHz reference input against the plant's internal crystal.";
                soform.StartPosition = FormStartPosition.Manual;
                soform.Location = new Point( this.Left + 20, this.Top + 20);
                if (soform.ShowDialog(this) == DialogResult.OK)
                {
                    // posiLockState is set only on the non-ai path, so in ai mode this state is
                    // never queued by the button.
                    posiLockState = TrackState.Starting;
                    posiLockProcedureButton.Text = "Stopping PosiLock";
                    if (soform.thermaTrackCheckBox.Checked && athOptimizeState == TrackState.Stopped)
                        // If user wants to also thermatrack, start the ath optimization command
                        athOptimizeState = TrackState.Starting;
                    IndicateCommandResponses();
                }
            }

        }

        private void StartPosiLockCommand()
        {
            // This uses the same accept-on-empty rule and Stopped-or-Starting guard as the other
            // start methods.
            if (posiLockState != TrackState.Stopped && posiLockState != TrackState.Starting)
                return;
            string response = string.Empty;
            // We want to PosiLock, so send the posilock command...
            dataLogger.iSerial.Transaction("posilock", out response);
            if (response == "")
            {
                posiLockState = TrackState.Running;
            }
            //If posilock failed because of this...display error to user
            else
            {
                MessageBox.Show(this, "Unable to PosiLock." + "\r\n" + "Response from device was... " + response, "PosiLock Failed!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                InitializeButtons();

            }

        }

        private void StartAtoCommand()
        {
            // IndicateCommandResponses tries this method last, so a Starting autotrack waits
            // behind every other Starting procedure.
            if (autoTrackState != TrackState.Stopped && autoTrackState != TrackState.Starting)
                return;
            string response = string.Empty;
            // We want to AT0, so send the ato command...
            dataLogger.iSerial.Transaction("autotrack", out response);
            if (response == "")
            {
                autoTrackState = TrackState.Running;
            }
            //If autotrack failed because of this...display error to user
            else
            {
                MessageBox.Show(this, "Unable to AutoTrack." + "\r\n" + "Response from device was... " + response, "AutoTrack Failed!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                InitializeButtons();
            }
        }

        /// <summary>
        /// Each call starts at most one procedure, so the else-if chain below sets priority: a
        /// thermatrack request (athOptimizeState) goes before the optimization it was queued with. The buttons
        /// set a state to Starting and call this, and each Start*Command moves its state to Running
        /// only when the device accepts.
        /// </summary>
        private void IndicateCommandResponses()
        {
            // Nothing new is started while any procedure is still running.
            if (athOptimizeState == TrackState.Running || athOptimizeState == TrackState.Busy ||
                nodeTrackState == TrackState.Running || nodeTrackState == TrackState.Busy ||
                fiberTrackState == TrackState.Running || fiberTrackState == TrackState.Busy ||
                optimizeState == TrackState.Running || optimizeState == TrackState.Busy ||
                optimizeFrontAndRearState == TrackState.Running || optimizeFrontAndRearState == TrackState.Busy ||
                loTrackState == TrackState.Running || loTrackState == TrackState.Busy ||
                posiLockState == TrackState.Running || posiLockState == TrackState.Busy ||
                autoTrackState == TrackState.Running || autoTrackState == TrackState.Busy)
                return;

            // stop and clear are sent only when something is about to start. A call with nothing
            // Starting and nothing Running sends nothing.
            if (athOptimizeState == TrackState.Starting || nodeTrackState == TrackState.Starting || fiberTrackState == TrackState.Starting ||
                optimizeState == TrackState.Starting || optimizeFrontAndRearState == TrackState.Starting || loTrackState == TrackState.Starting ||
                posiLockState == TrackState.Starting || autoTrackState == TrackState.Starting)
            {
                dataLogger.iSerial.SendCommand("stop");
                dataLogger.iSerial.SendCommand("clear");
                // The one-second sleep runs on the calling thread, so when reached from a button
                // handler the window does not respond for that second. It separates stop and clear
                // from the start command that follows.
                Thread.Sleep(1000);
            }

            // Example: after the LO track dialog with thermatrack checked, both athOptimizeState
            // and loTrackState are Starting. This call starts only the ath optimization, and
            // loTrackState stays Starting for a later call made when nothing is Running or Busy.
            // If the ath start is refused, InitializeButtons moves loTrackState to Stopping as
            // well.
            if (athOptimizeState == TrackState.Starting)
                StartOptimizeATHCommand();
            else if (nodeTrackState == TrackState.Starting)
                StartNodeTrackCommand();
            else if (fiberTrackState == TrackState.Starting)
                StartFiberTrackCommand();
            else if (optimizeState == TrackState.Starting)
                StartOptimizeCommand();
            else if (optimizeFrontAndRearState == TrackState.Starting)
                StartOptimizeFrontAndRearCommand();
            else if (loTrackState == TrackState.Starting)
                StartLOTrackCommand();
            else if (posiLockState == TrackState.Starting)
                StartPosiLockCommand();
            else if (autoTrackState == TrackState.Starting)
                StartAtoCommand();
        }

        /// <summary>
        /// States end up Stopping, not Stopped. While a state is Stopping, its Start*Command
        /// returns early, and a click on its button calls this method again instead of opening the
        /// dialog.
        /// </summary>
        private void InitializeButtons()
        {
            // Stop every procedure in the device and reset the buttons.
            dataLogger.SetParam("optimizeath", 0);
            athOptimizeButton.Text = "Start";
            athOptimizeState = TrackState.Stopping;
            dataLogger.SetParam("nodetrack", 0);
            nodeTrackButton.Text = "Start";
            nodeTrackState = TrackState.Stopping;
            dataLogger.SetParam("fibertrack", 0);
            fiberTrackButton.Text = "Start";
            fiberTrackState = TrackState.Stopping;
            dataLogger.SetParam("optimize", 0);
            optimizeButton.Text = "Start";
            optimizeState = TrackState.Stopping;
            dataLogger.SetParam("optimizefrontandrear", 0);
            optimizeFrontAndRearButton.Text = "Start";
            optimizeFrontAndRearState = TrackState.Stopping;
            dataLogger.SetParam("lotrack", 0);
            loTrackButton.Text = "Start";
            loTrackState = TrackState.Stopping;
            dataLogger.SetParam("posilock", 0);
            posiLockProcedureButton.Text = "Start";
            posiLockState = TrackState.Stopping;
            // Autotrack and posilock share posiLockProcedureButton, so both resets set the caption
            // of that one button.
            dataLogger.SetParam("autotrack", 0);
            posiLockProcedureButton.Text = "Start";
            autoTrackState = TrackState.Stopping;
        }
       
        private void IndicateButtonClicked(object sender, EventArgs e)
        {
            // Indicate.
            int indicateParamValue;
            string parameterString;
            // The ai flag selects the short parameter name; otherwise the receiver module name is
            // used. The same name is used for the read and both writes.
            if (ai)
                parameterString = "indicate";
            else
                parameterString = "receivermodule.optimization.indicate";
            // The read prefixes rbPlantGroupMemberName to the name. If it fails, nothing happens:
            // no write is made, the LED is unchanged and the dither window is untouched.
            if (dataLogger.iSerial.GetParam(rbPlantGroupMemberName + parameterString, out indicateParamValue))
            {
                // Only a read value of exactly 1 turns indicate off. Any other value, such as 0 or
                // 2, turns it on.
                if (indicateParamValue == 1)
                {
                    dataLogger.SetParam(parameterString, 0);
                    indicateLed.State = Led.LedState.Off;
                    // Turning indicate off also stops the posilock dither window whenever one has
                    // been created.
                    if (posiLockDitherForm != null)
                        posiLockDitherForm.Stop();
                }
                else
                {
                    dataLogger.SetParam(parameterString, 1);
                    indicateLed.State = Led.LedState.On;
                    if (posiLockDitherForm != null)
                    {
                        // Turning indicate on starts the dither window only when its auto-start
                        // box is checked. Otherwise the window is left as it is.
                        if (posiLockDitherForm.autoStartCheckBox.Checked)
                        {
                            posiLockDitherForm.Start();
                        }
                    }
                }
            }
        }

        private void TempIntervalSelectedIndexChange(object sender, System.EventArgs e)
        {
            // Writes happen only while onNewDataRunning is zero, so values put into this control
            // while it is nonzero are not sent back to the device. Empty min and max strings are
            // passed for this parameter.
            if (onNewDataRunning == 0)
            {
                // Set the interval parameter and indicate of success when available...
                SetParam(globals.tempIntervalGetSetString, "", "", tempIntervalNumeric);
            }
        }

        private void posiLockDelaySelectedIndexChange(object sender, System.EventArgs e)
        {
            if (onNewDataRunning == 0)
            {
                // Set the interval parameter and indicate of success when available...
                SetParam(globals.startupDelayGetSetString, "", "", posiLockDelayNumeric);
            }
        }

        private void startupModeSelectedIndexChange(object sender, System.EventArgs e)
        {
            // This uses the same onNewDataRunning guard as the interval controls, applied to the
            // startup mode combo box.
            if (onNewDataRunning == 0)
            {
                // Set the interval parameter and indicate of success when available...
                SetParam(globals.startupModeGetSetString, "", "", startupModeComboBox, 1);
            }
        }

        private void posiLockAutoStartStateChanged(object sender, System.EventArgs e)
        {
            if (onNewDataRunning == 0)
            {
                // The checkbox maps directly to 1 or 0 on posilockautostart.
                if (posiLockAutoStartCheckBox.Checked)
                    dataLogger.SetParam("posilockautostart", 1);
                else
                    dataLogger.SetParam("posilockautostart", 0);
            }
        }

        private void aggressiveAtoLOstateChanged(object sender, System.EventArgs e)
        {
            // The enabled state follows the checkbox before the guard. The autotrack reference
            // power control is therefore enabled or disabled even while onNewDataRunning is
            // nonzero and nothing is written.
            autotrackRefPowerNumeric.Enabled = aggressiveAtoLOCheckBox.Checked;
            if (onNewDataRunning == 0)
            {
                if (aggressiveAtoLOCheckBox.Checked)
                    dataLogger.SetParam(globals.aggressiveAtoLOGetSetString, 1);
                else
                    dataLogger.SetParam(globals.aggressiveAtoLOGetSetString, 0);
            }
        }

        /// <summary>
        /// While the mouse button is held down on the up/down control, posiLockRefPowerHeld is true and value changes
        /// are not sent, so holding an arrow does not flood the serial link. The final value is
        /// sent once on mouse up.
        /// </summary>
        private void mainCrystalPowerNumericUpDownValueChanged(object sender, System.EventArgs e)
        {
            // While the mouse button is held down on the up/down, the value
            // is sent when the button is released instead.
            if (onNewDataRunning == 0 && !posiLockRefPowerHeld)
            {
                SetParam(globals.posiLockRefPowerGetSetString, 
                                 globals.posiLockRefPowerMinString, 
                                 globals.posiLockRefPowerMaxString,
                                 posiLockRefPowerNumeric,
                                 globals.posiLockRefPowerIndicate);
            }
        }

        private void mainCrystalPowerMousedown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Setting this flag makes the value-change handler above skip every step while an
            // arrow is held.
            posiLockRefPowerHeld = true;
        }

        private void mainCrystalPowerMouseupEvent(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The flag is cleared first, and then the value is always sent, without checking
            // onNewDataRunning. A plain click with no value change still writes the current value.
            posiLockRefPowerHeld = false;
            SetParam(globals.posiLockRefPowerGetSetString, 
                             globals.posiLockRefPowerMinString, 
                             globals.posiLockRefPowerMaxString,
                             posiLockRefPowerNumeric,
                             globals.posiLockRefPowerIndicate);
        }

        /// <summary>
        /// The nodeTrackRefPowerHeld, loTrackRefPowerHeld and autotrackRefPowerHeld flags play the
        /// same hold-to-scroll role as posiLockRefPowerHeld for their own controls.
        /// </summary>
        private void nodeTrackRefPowNumericUpDownValueChanged( object sender, System.EventArgs e)
        {
            // The node track, LO track and autotrack reference powers pass only a min string to
            // SetParam, with no max string or indicate value.
            if (onNewDataRunning == 0 && !nodeTrackRefPowerHeld)
            {
                SetParam(globals.nodeTrackRefPowerGetSetString,
                                 globals.nodeTrackRefPowerMinString,
                                 nodeTrackRefPowerNumeric);
            }

        }

        private void nodeTrackMousedown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            nodeTrackRefPowerHeld = true;
        }

        private void nodeTrackMouseupEvent(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // As with the posilock reference power, the release sends the current value on every
            // mouse up.
            nodeTrackRefPowerHeld = false;
            SetParam(globals.nodeTrackRefPowerGetSetString,
                             globals.nodeTrackRefPowerMinString,
                             nodeTrackRefPowerNumeric);
        }

        private void ltRefPowNumericUpDownValueChanged(object sender, System.EventArgs e)
        {
            if (onNewDataRunning == 0 && !loTrackRefPowerHeld)
            {
                SetParam(globals.loTrackRefPowerGetSetString,
                                globals.loTrackRefPowerMinString,
                                loTrackRefPowerNumeric);
            }

        }

        private void ltRefPowMousedown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            loTrackRefPowerHeld = true;
        }

        private void ltRefPowMouseupEvent(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The LO track reference power is sent on release with the same min-only arguments as
            // its value-change handler.
            loTrackRefPowerHeld = false;
            SetParam(globals.loTrackRefPowerGetSetString,
                             globals.loTrackRefPowerMinString,
                             loTrackRefPowerNumeric);
        }

        private void atoRefPowValueChange(Object sender, EventArgs e)
        {
            if (onNewDataRunning == 0 && !autotrackRefPowerHeld)
            {
                SetParam(globals.autotrackRefPowerGetSetString,
                                 globals.autotrackRefPowerMinString,
                                 autotrackRefPowerNumeric);
            }
        }

        private void atoMousedown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            autotrackRefPowerHeld = true;
        }

        private void atoMouseupEvent(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The autotrack reference power is sent on release whether or not
            // aggressiveAtoLOCheckBox has the control enabled.
            autotrackRefPowerHeld = false;
            SetParam(globals.autotrackRefPowerGetSetString,
                             globals.autotrackRefPowerMinString,
                             autotrackRefPowerNumeric);
        }

        // Power calibration callback methods
        private void powerCalibrationButtonClick(object sender, System.EventArgs e)
        {
            // A new calibration dialog is built for each click and shown modally, so this form is
            // blocked until the dialog closes.
            PowerCalibrationForm form = new PowerCalibrationForm(this);
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(this.Left + 20, this.Top + 20);
            form.ShowDialog(this);
        }

        private void hyperlinkButton_Click(object sender, System.EventArgs e)
        {
            // The manual is searched for in this order: path, the working directory, then the
            // folder of ZenredorGui.dll. The fixed install path is the last fallback.
            string userManualPath = path + @"RbUserManual.pdf";
            // The loop body runs once. Each break ends the search at the first existing file, and
            // the fixed install path is assigned without a check, so the File.Exists test after
            // the loop decides the outcome.
            while (true)
            {
                if (File.Exists(userManualPath))
                    break;
                userManualPath = Directory.GetCurrentDirectory() + @"\RbUserManual.pdf";
                if (File.Exists(userManualPath))
                    break;
                // Example: for an assembly at D:\Tools\ZenredorGui.dll, IndexOf finds the file
                // name at index 9, so the substring is D:\Tools\ and the candidate becomes
                // D:\Tools\RbUserManual.pdf.
                Assembly curAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // The assembly's folder is its location up to its own file name, whatever that
                // name is.
                userManualPath = curAssembly.Location.Substring(0, curAssembly.Location.IndexOf(Path.GetFileName(curAssembly.Location))) +
                                 @"RbUserManual.pdf";
                if (File.Exists(userManualPath))
                    break;
                userManualPath = @"C:\Program Files\Vendor\BaseGui\RbUserManual.pdf";
                break;
            }
            if (File.Exists(userManualPath))
            {
                // Process.Start is given the PDF path itself rather than a viewer program.
                Process.Start(userManualPath);
            }
            else
            {
                // This message appears only when none of the four candidate paths exists.
                MessageBox.Show(this, @"Unable to locate the user's manual.  It might be 
installed at a different place in your computer.  Currently,
we are looking for it in the following locations.

    1. The executable's directory
    2. The current working directory
    3. BaseGui.dll's directory",
                @"Locate User Manual Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }

        }

        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If the tab selected is the display data tab, then request the plant to 
            // send data.  
            TabPage selectedTab = tabControl.SelectedTab;
            // The read runs on the first visit to the vital signs tab and again on later visits
            // after a failed read. The refresh button reads regardless of allParametersRead.
            if (selectedTab == vitalSignsTabPage && !allParametersRead)
            {
                GetAllParameters();
            }
        }

        private void refreshButtonClicked(object sender, System.EventArgs e)
        {
            GetAllParameters();
        }
        
        // Request parameters...
        private void GetAllParameters()
        {
            // row tracks the index of the item just added, so subitems attach to the right row,
            // and each separator row increments it too. A full read yields 26 rows: 0-7 pump
            // currents, 8 blank, 9-16 laser heater currents, 17 blank and 18-25 loop powers.
            int row = 0;
            bool notAborting = true;
            vitalSignsListView.Items.Clear();
            // notAborting in every loop condition stops all reads after the first failed GetParam.
            // Example: if pump current 3 fails, rows 0 and 1 hold values, row 2 shows N/A, and the
            // two later loops add nothing, leaving only the two blank rows after it.
            for (int i = 1; i <= 8 && notAborting; i++)
            {
                int readingInt;
                // Pump currents are read as int, laser heater currents as raw strings and loop
                // powers as float. Each is shown through ToString.
                notAborting = dataLogger.iSerial.GetParam(globals.pumpCurrentGetSetString + i.ToString(), out readingInt);
                vitalSignsListView.Items.Add("Pump Current " + i.ToString());
                if (notAborting)
                    vitalSignsListView.Items[row].SubItems.Add(readingInt.ToString());
                else
                    vitalSignsListView.Items[row].SubItems.Add("N/A");
                row++;
            }
            // The separator row is added even after a failure, which keeps row equal to the item
            // count.
            vitalSignsListView.Items.Add("");
            row++;
            for (int i = 1; i <= 8 && notAborting; i++)
            {
                string readingString;
                notAborting = dataLogger.iSerial.GetParam(globals.laserTempControllerGetSetString + i.ToString(), out readingString);
                vitalSignsListView.Items.Add("Laser Heater Current " + i.ToString());
                if (notAborting)
                    vitalSignsListView.Items[row].SubItems.Add(readingString);
                else
                    vitalSignsListView.Items[row].SubItems.Add("N/A");
                row++;
            }
            vitalSignsListView.Items.Add("");
            row++;
            for (int i = 1; i <= 8 && notAborting; i++)
            {
                float readingFloat;
                notAborting = dataLogger.iSerial.GetParam(globals.loopPowerGetSetString + i.ToString(), out readingFloat);
                vitalSignsListView.Items.Add("Loop Power " + i.ToString());
                if (notAborting)
                    vitalSignsListView.Items[row].SubItems.Add(readingFloat.ToString());
                else
                    vitalSignsListView.Items[row].SubItems.Add("N/A");
                row++;
            }
            // Both columns are resized to their content after filling, including after a partial
            // read.
            vitalSignsListView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            vitalSignsListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The time shown is when the fill finished, whether or not every read succeeded.
            lastUpdateLabel.Text = "Last Update: " + DateTime.Now.ToShortTimeString();
            // The tab handler only reloads while allParametersRead is false. A complete read therefore suppresses
            // the automatic reload, and a failed read lets the next visit to the tab retry.
            allParametersRead = notAborting;
        }

        private void vitalSignsListViewMouseClick(object sender, MouseEventArgs e)
        {
            // The mouse event data is not used, so null is passed on as the EventArgs.
            ListViewMouseClick(sender, null);
        }

        private void ListViewMouseClick(object sender, EventArgs e)
        {
            int count = vitalSignsListView.SelectedIndices.Count;
            // Separator rows have only their text and no second subitem. Selecting one, or nothing
            // at all, therefore falls through to the error message at the end.
            if (count > 0 && vitalSignsListView.Items[vitalSignsListView.SelectedIndices[0]].SubItems.Count > 1)
            {
                // Rows 0-7 hold the pump currents, rows 9-16 the laser heater
                // currents and rows 18-25 the loop powers.
                int port = vitalSignsListView.SelectedIndices[0];
                int group;
                // Example: row 20 is over 16, giving group 2 and port 3. Row 12 gives group 1 and
                // port 4, and row 0 gives group 0 and port 1. Every data row maps to a port from 1
                // to 8.
                if (port > 16)
                {
                    group = 2;
                    port -= 17;
                }
                else if (port > 8)
                {
                    group = 1;
                    port -= 8;
                }
                else
                {
                    group = 0;
                    port++;
                }
                TextForm form = new TextForm(this.Font);
                form.Text = "Enter Value";
                // The dialog starts with the cell's current text, which may be N/A after a failed
                // read.
                form.editText = vitalSignsListView.Items[vitalSignsListView.SelectedIndices[0]].SubItems[1].Text;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point( this.Left + 20, this.Top + 20);
                if (group == 0)
                {
                    form.textBoxLabel.Text = "Enter value for pump current " + port.ToString();
                    // Only pump current and loop power entries are checked, as a whole number and
                    // a float respectively. Laser heater text is not validated by the dialog.
                    form.requireNumber = true;
                }
                else if (group == 1)
                {
                    form.textBoxLabel.Text = "Enter value for laser heater current " + port.ToString();
                }
                else
                {
                    form.textBoxLabel.Text = "Enter value for loop power " + port.ToString();
                    form.requireFloat = true;
                }
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;

                string setCommand;
                if (group == 0)
                {
                    setCommand = "pumpcurrent" + port.ToString() + "set " + form.editText;
                }
                else if (group == 1)
                {
                    string hexString = form.editText;
                    // The laser heater value is forced to exactly eight characters: longer input
                    // is cut and shorter input is padded with trailing zeros. Example: 1A2 becomes
                    // 1A200000, and 123456789 becomes 12345678.
                    if (hexString.Length > 8)
                    {
                        hexString = hexString.Substring(0, 8);
                    }
                    while (hexString.Length < 8)
                    {
                        hexString += "0";
                    }
                    setCommand = "lassertempcnt" + port.ToString() + "set " + hexString;
                }
                else
                {
                    setCommand = "loppoutvolt" + port.ToString() + "set " + form.editText;
                }
                // After the set command is sent, the readback for that exact command string is
                // fetched. The cell takes whatever readback holds after the call, without checking
                // GetParam's return value.
                dataLogger.iSerial.SendCommand(setCommand);
                string readback;
                dataLogger.iSerial.GetParam(globals.readbackReceivedGetString + setCommand, out readback);
                vitalSignsListView.Items[vitalSignsListView.SelectedIndices[0]].SubItems[1].Text = readback;
                return;
            }
            // This is reached when nothing is selected or the selected row has no value column.
            MessageBox.Show(this, globals.itemNotSelectableOrEditableString,
                "Enter Value",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        private void posiLockDitherMenuClick(object sender, System.EventArgs e)
        {
            // The posilock dither window is offered only when posiLockInstalled is set. Otherwise the user is
            // told it applies to receiver modules only.
            if (posiLockInstalled)
            {
                // A single instance is kept in posiLockDitherForm. A new one is created only when none exists or
                // the user closed the old one, since a closed form is disposed and cannot be shown
                // again.
                if (posiLockDitherForm == null)
                {
                    posiLockDitherForm = new PosiLockDitherForm(this);
                    posiLockDitherForm.MdiParent = this.MdiParent;
                    posiLockDitherForm.Icon = this.Icon;
                }
                else if (posiLockDitherForm.IsDisposed)
                {
                    posiLockDitherForm = new PosiLockDitherForm(this);
                    posiLockDitherForm.MdiParent = this.MdiParent;
                    posiLockDitherForm.Icon = this.Icon;
                }
                // Setting WindowState to Normal restores the window if it was minimized, and
                // BringToFront raises it over the other MDI children.
                posiLockDitherForm.Show();
                posiLockDitherForm.WindowState = FormWindowState.Normal;
                posiLockDitherForm.BringToFront();
            }
            else
            {
                MessageBox.Show(this, "This only applies to receiver modules!",
                    "Receiver Module Only",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void FhgDitherMenuClick(object sender, System.EventArgs e)
        {
            // This keeps the same single-instance rule as the posilock dither window, but without
            // the posiLockInstalled check.
            if (fhgDitherForm == null)
            {
                fhgDitherForm = new FhgDitherForm(this);
                fhgDitherForm.MdiParent = this.MdiParent;
                fhgDitherForm.Icon = this.Icon;
            }
            else if (fhgDitherForm.IsDisposed)
            {
                fhgDitherForm = new FhgDitherForm(this);
                fhgDitherForm.MdiParent = this.MdiParent;
                fhgDitherForm.Icon = this.Icon;
            }
            fhgDitherForm.Show();
            fhgDitherForm.WindowState = FormWindowState.Normal;
            fhgDitherForm.BringToFront();
        }

        private void ChangeSerialNumberMenuClick( object sender, System.EventArgs e)
        {
            // Both a non-LAN connection mode and a connected serial link are required. If either
            // is missing, the message below is shown instead.
            if (dataLogger.connectionMode != DataLogger.ConnectionModes.Lan && dataLogger.iSerial.connected)
            {
                Form form = new SerialNumberChangeForm(this);
                form.Icon = this.Icon;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(this.Left + 20, this.Top + 20);
                // This ShowDialog call passes no owner, unlike the other dialogs in this form.
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show(this, "The serial number can only be changed while connected over a serial port.",
                    "Change Serial Number",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        protected override void commandPromptButton_Click(object sender, System.EventArgs e)
        {
            // The terminal comes from the base class helper; this override adds only the uppercase
            // setting.
            TerminalForm customForm = CreateTerminalForm();
            if (dataLogger.connectionMode == DataLogger.ConnectionModes.Serial)
            {
                // Uppercase is turned on only for a serial connection whose checksum mode is not
                // None. LAN connections and serial links without checksums keep the default.
                if (dataLogger.serialPort.UseChecksums != CommsLibrary.CheckSum.None)
                    customForm.textBox.useUpperCase = true;
            }            
        }

        private void SetupCrystalClick(object sender, System.EventArgs e)
        {
            // This follows the same create-once, recreate-after-dispose pattern as the dither
            // windows.
            if (setupCrystalForm == null)
            {
                setupCrystalForm = new SetupCrystalForm(this);
                setupCrystalForm.MdiParent = this.MdiParent;
                setupCrystalForm.Icon = this.Icon;
            }
            else if (setupCrystalForm.IsDisposed)
            {
                setupCrystalForm = new SetupCrystalForm(this);
                setupCrystalForm.MdiParent = this.MdiParent;
                setupCrystalForm.Icon = this.Icon;
            }
            // Any exception thrown while showing, restoring or raising the window is caught and
            // dropped, so the click then has no visible effect.
            try
            {
                setupCrystalForm.Show();
                setupCrystalForm.WindowState = FormWindowState.Normal;
                setupCrystalForm.BringToFront();
            }
            catch (Exception)
            {
            }

        }
    }
}
