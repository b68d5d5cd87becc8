/*
 * Drives the main form's status displays and operator buttons: fault-string formatting, power and
 * throttle labels, the map-record list, step and goto controls, time-graph shortcuts and the start
 * of optimisation runs. A worker thread started by StartParamUpdateThread reads up to 99 map
 * records from the device and passes each one to AddProfileDatapoint, which switches to the UI
 * thread to fill mapRecordsListView. The step buttons and GotoIterationThread send move commands
 * through dataLogger.iSerial. They share lastStepTime to keep commands at least 5000 ms apart,
 * check gotoRunning so manual and goto stepping cannot overlap, and call ShowLoggingStatus to move
 * the row highlight. The optimisation buttons move their TrackState field from Stopped to Starting
 * and then call IndicateCommandResponses, while SparkOptimize, FuelMapOptimize and
 * StartMapOptimize send the start command and set Busy on an empty reply.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using DraveLia;
using CommsLibrary;
using BaseGui;

namespace VelmeRix
{
    public partial class ZenredorGuiForm : BaseGui.BaseGuiForm
    {
        /// <summary>
        /// Starts the background record read in UpdateParams at most once. It does nothing while
        /// the logger is reconnecting, for the two MS350 product IDs, or when a read has already
        /// been started.
        /// </summary>
        private void StartParamUpdateThread()
        {
            // No thread is started during a reconnect, and updateParamsStarted stays unset, so a
            // later call can still start one.
            if (dataLogger.reconnect)
                return;

            // single thread this for now
            if (updateParamsStarted ||
                dataLogger.productID == SqlCeWrapper.Products.MS350Gs ||
                dataLogger.productID == SqlCeWrapper.Products.MS350Gg)
                return;

            // The updateParamsRunning and updateParamsStarted flags are set before Start. A second
            // call that arrives before the thread runs then sees updateParamsStarted and returns,
            // and the serial loop already sees updateParamsRunning as true.
            Thread updateParamThread = new Thread(new ThreadStart(UpdateParams));
            updateParamsRunning = true;
            updateParamsStarted = true;
            updateParamThread.Name = "ZenredorGuiForm.UpdateParamsThread";
            updateParamThread.Start();
        }

        /// <summary>
        /// Formats the power to one decimal place, so 12.345 shows as "Power: 12.3 kW". The second
        /// label gets the same text so both views agree. ToString uses the current culture, so the
        /// decimal separator can be a comma.
        /// </summary>
        private void UpdateLabels(double physicalPower)
        {
            powerLabel1.Text = "Power: " + physicalPower.ToString("0.0") + " kW";
            powerLabel2.Text = powerLabel1.Text;
        }

        /// <summary>
        /// Same one-decimal format for throttle, for example 87.06 becomes "Throttle: 87.1 %", and
        /// it is mirrored to the second label.
        /// </summary>
        private void UpdateLabels2(double physicalThrottle)
        {
            throttleLabel1.Text = "Throttle: " + physicalThrottle.ToString("0.0") + " %";
            throttleLabel2.Text = throttleLabel1.Text;
        }


        #region Fault codes

        /// <summary>
        /// Turns an '&amp;'-separated list of numeric codes into readable text. For example,
        /// "3&amp;12" becomes "3: " + faultCodes[3] + ", 12: " + faultCodes[12].
        /// </summary>
        protected override string ParseFaultCodes(string faultString)
        {	// called by DataLogger.ParseFaultString
            // A null input skips both branches and returns this empty string.
            string faults = "";

            // The form with a trailing carriage return is accepted too, so a raw serial line still
            // maps to "No Faults".
            if (faultString == "No Faults" || faultString == "No Faults\r")
                faults = "No Faults";
            else if (faultString != null)
            {
                string[] delimitedFaults = faultString.Split('&');
                foreach (string delFault in delimitedFaults)
                {
                    // A separator goes in before every entry except the first.
                    if (faults != "")
                        faults = faults + ", ";
                    // Each token is echoed before its text. A token that does not parse as an int
                    // keeps only "token: " with nothing after it.
                    faults = faults + delFault + ": ";
                    int faultCode;
                    if (int.TryParse(delFault, out faultCode))
                    {
                        // Codes outside the table bounds, negative or too large, get "Unknown
                        // Code" instead of throwing.
                        if (faultCode >= 0 && faultCode <= faultCodes.GetUpperBound(0))
                            faults = faults + faultCodes[faultCode];
                        else
                            faults = faults + "Unknown Code";
                    }
                }
            }
            return faults;
        }

        #endregion

        /// <summary>
        /// Highlights the map record the controller reports as current. It un-highlights the old
        /// row and enables or disables the step buttons. Callers on worker threads are
        /// re-dispatched to the UI thread.
        /// </summary>
        private void ShowLoggingStatus(int logState)
        {
            // After the form closes, a late call from a worker thread must not touch controls or
            // Invoke.
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                ShowLoggingStatusDelegate d = new ShowLoggingStatusDelegate(ShowLoggingStatus);
                // Invoke blocks the calling worker until the UI thread has run this same method
                // with the same argument.
                Invoke(d, new object[] { logState });
            }
            else
            {
                // The old record number is kept before currentRecordNumber is overwritten, so its
                // highlight can be cleared below.
                int prevRecordNumber = currentRecordNumber;

                // A negative argument means "ask the device". GotoIterationThread passes -1 so the
                // row shown follows the controller's actual LogState.
                if (logState < 0)
                    dataLogger.iSerial.GetParam("LogState", out logState);

                // Zero or a failed read leaves the display and currentRecordNumber unchanged. For
                // example, stepping left from record 1 passes 0 and nothing happens.
                if (logState <= 0)
                    return;

                currentRecordNumber = logState;

                // Records are 1-based and list rows 0-based, so record 5 is row 4. The count check
                // skips highlighting when the record is beyond the rows loaded so far.
                if (mapRecordsListView.Items.Count >= currentRecordNumber)
                {
                    mapRecordsListView.Items[currentRecordNumber - 1].BackColor = Color.DarkSeaGreen;
                    mapRecordsListView.Items[currentRecordNumber - 1].ForeColor = Color.White;
                }

                // The old row is cleared only when it differs from the new one. Clearing the same
                // row would undo the highlight just applied.
                if (prevRecordNumber > 0 && prevRecordNumber != currentRecordNumber && mapRecordsListView.Items.Count >= prevRecordNumber)
                {
                    mapRecordsListView.Items[prevRecordNumber - 1].BackColor = Color.White;
                    mapRecordsListView.Items[prevRecordNumber - 1].ForeColor = Color.Black;
                }

                previousRecordButton.Enabled = currentRecordNumber > 1;

                gotoRecordButton.Enabled = true;
                // Next is disabled on the last loaded row. For example, record 99 of 99 rows gives
                // false.
                nextRecordButton.Enabled = (currentRecordNumber < mapRecordsListView.Items.Count);
                // Update repaints at once, because this can run inside a click handler that then
                // sleeps or blocks.
                mapRecordsListView.Update();
            }
        }

        /// <summary>
        /// On the System Health tab, a double-click opens a time graph for the selected row's
        /// first-column name. On other tabs it opens an empty graph window.
        /// </summary>
        private void details_DoubleClick(object sender, EventArgs e)
        {

            if (tabControl.SelectedTab.Text == "System Health")
            {
                if (detailsListView.SelectedItems.Count > 0)
                {
                    TimeGraphForm tgf = CreateTimeGraphForm();
                    tgf.SelectParam(detailsListView.SelectedItems[0].SubItems[0].Text);
                }
                else
                {
                    MessageBox.Show(this, "You must first select a property from the System Health list.",
                        "Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                CreateTimeGraphForm();
            }
        }

        private void powerOnButton_Click(object sender, EventArgs e)
        {
            // The button's own text holds the on/off state, and it flips only when the device
            // accepts the change.
            if (powerOnButton.Text == "Power On")
            {
                DialogResult dlgResult =
                    new MessageBoxCheck(Font).Show(
                        "Caution:\r\rOperation of the engine on dyno is casuing risk of mecahnical damage if operating conditions are not maitained within the design limits. Please ensure you operating conditions are within limits and confirm your decision to proceed.",
                        "Caution:",
                        "Proceed",
                        "Don't show me again.",
                        this);
                // DialogResult.OK has the value 1, so the cast comparison matches a Proceed click.
                int OK = 1; // VisualBasic.MsgBoxResult.Ok;

                if ((int)dlgResult == OK)
                {
                    // The LED, label and button change only if SetParam reports success. A refused
                    // write leaves the form showing power off.
                    if (dataLogger.SetParam("IgnEnaSw", 1))
                    {
                        powerOnLed.State = Led.LedState.Yellow;
                        powerOnLabel.Text = "Powering Up";
                        powerOnButton.Text = "Power Off";
                    }
                }
            }
            else
            {
                // Switching off does not ask for confirmation, and the UI shows off whatever
                // SetParam returns.
                powerOnButton.Text = "Power On";
                dataLogger.SetParam("IgnEnaSw", 0);
                powerOnLed.State = Led.LedState.Off;
                powerOnLabel.Text = "Power Off";
            }
            // This is stamped on every click, including a cancelled dialog or a failed SetParam.
            lastPowerToggleTime = DateTime.Now;
        }

        /// <summary>
        /// Works like powerOnButton_Click, with its state held in the text "Cycle Power".
        /// Confirming writes IgnEnaSw = 1 and shows "Power Lost", and the next click writes 0 and
        /// restores "Full Power".
        /// </summary>
        private void powerOffButton_Click(object sender, EventArgs e)
        {
            if (powerOffButton.Text == "Cycle Power")
            {
                DialogResult dlgResult =
                    new MessageBoxCheck(Font).Show(
                        "Caution:\r\rOperation of the engine on dyno is casuing risk of mecahnical damage if operating conditions are not maitained within the design limits. Please ensure you operating conditions are within limits and confirm your decision to proceed.",
                        "Caution:",
                        "Proceed",
                        "Don't show me again.",
                        this);
                int OK = 1; // VisualBasic.MsgBoxResult.Ok;

                if ((int)dlgResult == OK)
                {
                    if (dataLogger.SetParam("IgnEnaSw", 1))
                    {
                        powerOffLed.State = Led.LedState.Yellow;
                        powerOffLabel.Text = "Power Lost";
                        powerOffButton.Text = "Power Restored";
                    }
                }
            }
            else
            {
                dataLogger.SetParam("IgnEnaSw", 0);
                powerOffLed.State = Led.LedState.Off;
                powerOffLabel.Text = "Full Power";
                powerOffButton.Text = "Cycle Power";
            }
        }

        /// <summary>
        /// Each graph button opens a new time-graph window with a preset trio: a red selected
        /// parameter, green on the left axis and blue on the right axis. Graphs 5 and 8 choose
        /// their trio from the ag and ai flags.
        /// </summary>
        private void graph1Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(21573), Color.Red);
            tgf.AddParam(l.va(21577), Color.Green, TimeGraphControl.Axis.Left);
            tgf.AddParam(l.va(21582), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graph2Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(21939), Color.Red);
            tgf.AddParam(l.va(21943), Color.Green, TimeGraphControl.Axis.Left);
            tgf.AddParam(l.va(21948), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graph3Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(21921), Color.Red);
            tgf.AddParam(l.va(21925), Color.Green, TimeGraphControl.Axis.Left);
            tgf.AddParam(l.va(21930), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graph4Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(21935), Color.Red);
            tgf.AddParam(l.va(21907), Color.Green, TimeGraphControl.Axis.Left);
            tgf.AddParam(l.va(21912), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graph5Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();

            if (ag)
            {
                tgf.SelectParam(l.va(21898), Color.Red);
                tgf.AddParam(l.va(21903), Color.Green, TimeGraphControl.Axis.Left);
                tgf.AddParam(l.va(22005), Color.Blue, TimeGraphControl.Axis.Right);
            }
            else
            {
                tgf.SelectParam(l.va(21917), Color.Red);
                tgf.AddParam(l.va(21889), Color.Green, TimeGraphControl.Axis.Left);
                tgf.AddParam(l.va(21894), Color.Blue, TimeGraphControl.Axis.Right);
            }
        }

        private void graph6Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(22010), Color.Red);
            tgf.AddParam(l.va(22015), Color.Green, TimeGraphControl.Axis.Left);
            tgf.AddParam(l.va(21989), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graph7Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(21994), Color.Red);
            tgf.AddParam(l.va(21999), Color.Green, TimeGraphControl.Axis.Left);
            tgf.AddParam(l.va(21973), Color.Blue, TimeGraphControl.Axis.Right);
        }

        private void graph8Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();

            if (!ai)
            {
                tgf.SelectParam(l.va(21962), Color.Red);
                tgf.AddParam(l.va(21967), Color.Green, TimeGraphControl.Axis.Left);
                tgf.AddParam(l.va(21813), Color.Blue, TimeGraphControl.Axis.Right);
            }
            else
            {
                tgf.SelectParam(l.va(21978), Color.Red);
                tgf.AddParam(l.va(21983), Color.Green, TimeGraphControl.Axis.Left);
                tgf.AddParam(l.va(21957), Color.Blue, TimeGraphControl.Axis.Right);
            }
        }

        /// <summary>
        /// Only two traces here. The selected one uses the graph form's default colour, and the
        /// second goes on the right axis.
        /// </summary>
        private void graph9Button_Click(object sender, EventArgs e)
        {
            TimeGraphForm tgf = CreateTimeGraphForm();
            tgf.SelectParam(l.va(21818));
            tgf.AddParam(l.va(21822), Color.Green, TimeGraphControl.Axis.Right);
        }

        private void showSecondTab_Click(object sender, EventArgs e)
        {
            tabControl.SelectedIndex = 1;
        }

        private void spare1_Click(object sender, EventArgs e)
        {
        }

        private void spare2_Click(object sender, EventArgs e)
        {
        }

        private void spare3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads up to 99 map records, each a reading and a flag. XML connections fetch them all in
        /// one transaction. Other connections read them one at a time until the log thread stops,
        /// updateParamsRunning is cleared or a read fails.
        /// </summary>
        private void UpdateParams()
        {
            int recNum = 1;
            bool ok = true;
            float reading = 0f;
            int flag = 0;

            if (dataLogger.connectionMode == DataLogger.ConnectionModes.XmlSerial ||
                dataLogger.connectionMode == DataLogger.ConnectionModes.XmlTcp)
            {
                string[] names = new string[198];
                for (recNum = 1; recNum < 100; recNum++)
                {
                    names[(recNum - 1) * 2] = l.va(21794) + recNum.ToString();
                    names[(recNum - 1) * 2 + 1] = l.va(21800) + recNum.ToString();
                }

                string[] values;
                int readTimeout = dataLogger.xmlPort.ReadTimeout;
                // The single 198-value transaction gets a 10 s timeout, and the port's previous
                // timeout is restored straight after, whatever the result.
                dataLogger.xmlPort.ReadTimeout = 10000;
                ok = dataLogger.xmlPort.XmlTransaction(names, out values);
                dataLogger.xmlPort.ReadTimeout = readTimeout;

                // Parsing stops at the first reading or flag that fails to parse, so later records
                // are not shown. Readings use the invariant culture, so "1.5" parses the same in
                // any locale.
                for (recNum = 1; ok && recNum < 100; recNum++)
                {
                    ok = float.TryParse(values[(recNum - 1) * 2], NumberStyles.Float, CultureInfo.InvariantCulture, out reading)
                        && int.TryParse(values[(recNum - 1) * 2 + 1], out flag);
                    if (ok)
                        AddProfileDatapoint(recNum, reading, flag);
                }
                return;
            }

            // The serial path reads each record's reading then its flag. It stops at record 99, at
            // the first failed read, or when either running flag is cleared by another thread.
            while (dataLogger.runLogThread && updateParamsRunning && recNum < 100 && ok)
            {
                ok = dataLogger.iSerial.GetParam(l.va(21794) + recNum.ToString(), out reading);
                if (ok)
                    ok = dataLogger.iSerial.GetParam(l.va(21800) + recNum.ToString(), out flag);
                if (ok)
                    AddProfileDatapoint(recNum, reading, flag);
                recNum++;
            }
        }

        /// <summary>
        /// Writes one record into the list on the UI thread, adding empty rows as needed so any
        /// record number can be set directly.
        /// </summary>
        private void AddProfileDatapoint(int recNum, double reading, int flag)
        {
            #region Check
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                AddProfileDatapointDelegate d = new AddProfileDatapointDelegate(AddProfileDatapoint);
                Invoke(d, new object[] { recNum, reading, flag });
                return;
            }
            #endregion

            // Missing rows are added numbered from 1, each with two empty sub-items so SubItems[1]
            // and [2] exist. For example, record 3 on an empty list adds rows "1", "2" and "3".
            while (mapRecordsListView.Items.Count < recNum)
            {
                mapRecordsListView.Items.Add((mapRecordsListView.Items.Count + 1).ToString());
                mapRecordsListView.Items[mapRecordsListView.Items.Count - 1].SubItems.Add("");
                mapRecordsListView.Items[mapRecordsListView.Items.Count - 1].SubItems.Add("");
            }
            mapRecordsListView.Items[recNum - 1].SubItems[1].Text = reading.ToString();

            // Flags 0, 1 and 2 each have their own text. Any other value, including negatives,
            // shares the last one.
            if (flag == 0)
                mapRecordsListView.Items[recNum - 1].SubItems[2].Text = l.va(21806);
            else if (flag == 1)
                mapRecordsListView.Items[recNum - 1].SubItems[2].Text = l.va(21779);
            else if (flag == 2)
                mapRecordsListView.Items[recNum - 1].SubItems[2].Text = l.va(21783);
            else
                mapRecordsListView.Items[recNum - 1].SubItems[2].Text = l.va(21788);
        }

        /// <summary>
        /// After confirmation, opens a script window as a sibling in the same MDI parent.
        /// CalibratePosiLock is called before Show.
        /// </summary>
        private void calibrateButton_Click(object sender, EventArgs e)
        {
            if (new MessageBoxCheck(Font).Show(l.va(21764).Substring(18), l.va(21844), l.va(22193), l.va(22180), this) == DialogResult.OK)
            {
                ScriptFormOld scriptForm = new ScriptFormOld(this) { MdiParent = MdiParent };
                scriptForm.CalibratePosiLock();
                scriptForm.Show();
            }
        }

        private void leftButton_Click(object sender, EventArgs e)
        {
            // gotoRunning is set while a goto run is stepping through points, so manual steps are refused
            // until it ends.
            if (gotoRunning)
            {
                MessageBox.Show(this, l.va(22078), l.va(22137), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UseWaitCursor = true;

            // Step commands are kept at least 5000 ms apart, where lastStepTime is the time of the last one.
            // For example, 1200 ms since the last step gives a 3800 ms sleep. This sleep runs on
            // the UI thread, so the form does not respond meanwhile.
            System.TimeSpan span = (DateTime.Now - lastStepTime);
            if (span.TotalMilliseconds < 5000)
            {
                Thread.Sleep(5000 - (int)span.TotalMilliseconds);
            }
            dataLogger.iSerial.SendCommand(l.va(22073));
            // The highlight moves optimistically to the previous record. When currentRecordNumber
            // is 0, the -1 makes ShowLoggingStatus read LogState from the device instead.
            ShowLoggingStatus(currentRecordNumber - 1);
            // lastStepTime is stamped after the command, so the next step's wait counts from here.
            lastStepTime = DateTime.Now;

            UseWaitCursor = false;
        }

        /// <summary>
        /// Mirror of leftButton_Click with the forward command. It uses the same 5000 ms spacing on
        /// the UI thread and the same refusal while a goto run is active.
        /// </summary>
        private void rightButton_Click(object sender, EventArgs e)
        {
            if (gotoRunning)
            {
                MessageBox.Show(this, l.va(22124), l.va(22439), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UseWaitCursor = true;

            System.TimeSpan span = (DateTime.Now - lastStepTime);
            if (span.TotalMilliseconds < 5000)
            {
                Thread.Sleep(5000 - (int)span.TotalMilliseconds);
            }
            dataLogger.iSerial.SendCommand(l.va(22119));
            // If the next number is past the loaded rows, currentRecordNumber still advances but
            // no row is highlighted and Next is disabled.
            ShowLoggingStatus(currentRecordNumber + 1);
            lastStepTime = DateTime.Now;

            UseWaitCursor = false;
        }

        /// <summary>
        /// Starts a background goto to the first selected row. That row's 0-based index becomes a
        /// 1-based record number, so selected index 4 targets record 5.
        /// </summary>
        private void gotoButton_Click(object sender, EventArgs e)
        {
            if (gotoRunning)
            {
                MessageBox.Show(this, l.va(22465), l.va(22483), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (mapRecordsListView.SelectedIndices.Count <= 0)
            {
                MessageBox.Show(this, l.va(22408), l.va(22483), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int target = mapRecordsListView.SelectedIndices[0] + 1;
            Thread gotoThread = new Thread(new ParameterizedThreadStart(GotoIterationThread));
            gotoThread.Name = l.va(22421);
            // The target is passed boxed as the thread's parameter, so the UI thread stays free
            // during the multi-step run.
            gotoThread.Start(target);
        }

        /// <summary>
        /// Steps the controller one record at a time toward target, re-reading the current position
        /// before each step.
        /// </summary>
        private void GotoIterationThread(object param)
        {
            // gotoRunning stays true for the whole run, so manual stepping and a second goto are refused.
            gotoRunning = true;

            int target = (int)param;
            int current;

            if (dataLogger.iSerial.GetParam(l.va(22300), out current))
            {
                // The try budget is the distance plus 5. For example, current 2 and target 7 give
                // 10 tries. The extra tries let a few failed reads or missed steps happen without
                // giving up early.
                int triesLeft = Math.Abs(current - target) + 5;

                // The loop also ends when the logger thread stops, so the run does not keep
                // sending commands on a closed connection.
                while (target != current && triesLeft > 0 && dataLogger.runLogThread)
                {
                    if (dataLogger.iSerial.GetParam(l.va(22300), out current))
                    {
                        System.TimeSpan span = DateTime.Now - lastStepTime;

                        // The 5000 ms spacing is shared with the manual step buttons through
                        // lastStepTime, so a goto started right after a manual step still waits.
                        if (target != current && span.TotalMilliseconds < 5000)
                            Thread.Sleep(5000 - (int)span.TotalMilliseconds);

                        // No command is sent when the position already equals target. The loop
                        // then ends on its next check.
                        if (target > current)
                            dataLogger.iSerial.SendCommand(l.va(22272));
                        else if (target < current)
                            dataLogger.iSerial.SendCommand(l.va(22277));

                        lastStepTime = DateTime.Now;
                        // -1 makes ShowLoggingStatus fetch LogState itself, so the highlight
                        // follows the device and not a guessed number.
                        ShowLoggingStatus(-1);
                    }
                    else
                    {
                        // A failed position read waits a second and still uses up one try.
                        Thread.Sleep(1000);
                    }
                    triesLeft--;
                }
            }

            // The flag is cleared on every exit path, including a failed first read, so the
            // buttons work again.
            gotoRunning = false;
        }

        /// <summary>
        /// While spark optimisation is in any state other than Stopped, the button hands off to
        /// InitializeButtons(). Otherwise a confirmed dialog sets Starting and hands over to IndicateCommandResponses().
        /// </summary>
        private void sparkOptimizeButton_Click(object sender, EventArgs e)
        {
            if (athOptimizeState != TrackState.Stopped)
            {
                InitializeButtons();
                return;
            }

            DialogResult dlgResult =
                new MessageBoxCheck(Font).Show(
                    l.va(22282).Substring(18),
                    l.va(22362),
                    l.va(22351),
                    l.va(18596),
                    this);

            if (dlgResult == DialogResult.OK)
            {
                // The button text and state change before IndicateCommandResponses runs, so it
                // sees Starting.
                athOptimizeButton.Text = l.va(18667);
                athOptimizeState = TrackState.Starting;
                IndicateCommandResponses();
            }
        }

        /// <summary>
        /// Acts only in the Stopped or Starting state, so repeated calls cannot resend the start
        /// command once the run is Busy.
        /// </summary>
        private void SparkOptimize()
        {
            if (athOptimizeState != TrackState.Stopped && athOptimizeState != TrackState.Starting)
                return;

            string response;
            // Transaction returns the controller's reply text in response.
            dataLogger.iSerial.Transaction(l.va(18642), out response);

            // An empty reply means the controller accepted the command and the run is marked Busy.
            // Any other reply is shown as an error and handed to InitializeButtons().
            if (response == "")
            {
                athOptimizeState = TrackState.Busy;
                athOptimizeButton.Text = l.va(18648);
                return;
            }

            MessageBox.Show(this, l.va(18655) + response, l.va(18437),
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            InitializeButtons();
        }

        #region Fuel Map Optimization

        /// <summary>
        /// Fuel-map start flow. Any state other than Stopped resets through InitializeButtons.
        /// Otherwise a start dialog placed 20 pixels inside the form's top-left corner must return
        /// OK before the state moves to Starting.
        /// </summary>
        private void ckEngineOptimizeButton_Click1(object sender, EventArgs e)
        {
            if (nodeTrackState != TrackState.Stopped)
            {
                InitializeButtons();
                return;
            }

            StartOptimizationForm sof = new StartOptimizationForm(Font);
            sof.label1.Text = l.va(18554);
            sof.StartPosition = FormStartPosition.Manual;
            sof.Location = new Point(Left + 20, Top + 20);
            if (sof.ShowDialog(this) != DialogResult.OK)
                return;

            nodeTrackState = TrackState.Starting;
            nodeTrackButton.Text = l.va(18505);

            // The dialog's check box also queues spark optimisation, but only from Stopped, so a
            // spark run already in progress is left alone.
            if (sof.thermaTrackCheckBox.Checked)
                if (athOptimizeState == TrackState.Stopped)
                    athOptimizeState = TrackState.Starting;  // Start the spark optimizer thread

            IndicateCommandResponses();
        }

        /// <summary>
        /// Same pattern as SparkOptimize for the "StartMap" command: an empty reply means Busy,
        /// anything else is shown and passed to InitializeButtons().
        /// </summary>
        private void FuelMapOptimize()
        {
            if (nodeTrackState != TrackState.Stopped && nodeTrackState != TrackState.Starting)
                return;

            string response;
            // "StartMap" is sent as a literal command, and the empty-reply test below decides
            // between Busy and the error path.
            dataLogger.iSerial.Transaction("StartMap", out response);

            if (response == "")
            {
                nodeTrackState = TrackState.Busy;
                return;
            }

            MessageBox.Show(this, l.va(18870) + response, l.va(18936),
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            InitializeButtons();
        }

        #endregion

        /// <summary>
        /// Works like ckEngineOptimizeButton_Click1, but for fiberTrackState and fiberTrackButton,
        /// with the same optional spark start from the check box.
        /// </summary>
        private void startOptimizeButton_Click1(object sender, EventArgs e)
        {
            if (fiberTrackState != TrackState.Stopped)
            {
                InitializeButtons();
                return;
            }

            StartOptimizationForm sof = new StartOptimizationForm(Font);
            sof.label1.Text = l.va(18921);
            sof.StartPosition = FormStartPosition.Manual;
            sof.Location = new Point(Left + 20, Top + 20);
            if (sof.ShowDialog(this) != DialogResult.OK)
                return;

            fiberTrackState = TrackState.Starting;
            fiberTrackButton.Text = l.va(18744);

            if (sof.thermaTrackCheckBox.Checked)
                if (athOptimizeState == TrackState.Stopped)
                    athOptimizeState = TrackState.Starting;  // Start the spark optimizer thread

            IndicateCommandResponses();
        }

        /// <summary>
        /// Same pattern for "StartMap2", tracked in fiberTrackState.
        /// </summary>
        private void StartMapOptimize()
        {
            if (fiberTrackState != TrackState.Stopped && fiberTrackState != TrackState.Starting)
                return;

            string response;
            dataLogger.iSerial.Transaction("StartMap2", out response);

            if (response == "")
            {
                fiberTrackState = TrackState.Busy;
                return;
            }

            MessageBox.Show(this, l.va(18725) + response, l.va(18791),
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            InitializeButtons();
        }

        /// <summary>
        /// Same start flow as the other optimisation buttons, tracked in optimizeState.
        /// </summary>
        private void profileOptimizeButton_Click1(object sender, EventArgs e)
        {
            if (optimizeState != TrackState.Stopped)
            {
                InitializeButtons();
                return;
            }

            StartOptimizationForm sof = new StartOptimizationForm(Font);
            sof.label1.Text = l.va(18776);
            sof.StartPosition = FormStartPosition.Manual;
            sof.Location = new Point(Left + 20, Top + 20);
            if (sof.ShowDialog(this) != DialogResult.OK)
                return;

            optimizeState = TrackState.Starting;
            optimizeButton.Text = l.va(19111);

            // As in the other start handlers, the spark optimiser is moved to Starting only if it
            // is currently Stopped.
            if (sof.thermaTrackCheckBox.Checked)
                if (athOptimizeState == TrackState.Stopped)
                    athOptimizeState = TrackState.Starting;  // Start the spark optimizer thread

            IndicateCommandResponses();
        }
    }
}
