/*
 * Drives the HyperNX form's heartbeat start-up, fault-code text, graph-window shortcuts and
 * device-setting controls. Button and menu handlers either open TimeGraphForm windows preloaded
 * with named parameters, or send parameter writes and raw transactions through dataLogger and its
 * iSerial link, reporting failures in message boxes. ParseFaultCodes turns an '&'-separated code
 * list into readable text and keeps looked-up texts in nimFaultTexts and nimFaultTextReread
 * between calls. The numeric setpoint controls share one pattern: a mouse-down flag holds back the
 * Leave handler while a spinner is pressed, and mouse-up clears the flag and calls Leave to send
 * the final value. While onNewDataRunning is nonzero, the repetition-rate combo handlers send
 * nothing.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BaseGui;
using DraveLia;

#endregion

namespace HyperNxGui
{
    /// <summary>
    ///     GUI Form for HyperNX
    /// </summary>
    public partial class HyperNxGuiForm : BaseGuiForm
    {
        private void StartHeartbeatThread()
        {
            // When dataLogger.reconnect is true the call does nothing at all, so a heartbeat
            // thread only starts on a later call made after that flag has cleared.
            if (!(dataLogger.reconnect)) // Don't run right after connecting
            {
                // heartbeatThreadStarted and heartbeatThreadRunning are both set before the thread starts, so a second call arriving
                // before the thread runs cannot start another heartbeat thread.
                if (!heartbeatThreadStarted && !heartbeatThreadRunning)
                {
                    // The thread is created before the flags are set but started only after all
                    // three are true, so HeartbeatThread always sees heartbeatKeepRunning already
                    // set.
                    Thread heartbeatThread = new Thread(HeartbeatThread);
                    heartbeatKeepRunning = true;
                    heartbeatThreadRunning = true;
                    heartbeatThreadStarted = true;
                    heartbeatThread.Name = "Heartbeat Thread";
                    // HeartbeatThread clears heartbeatThreadRunning but not
                    // heartbeatThreadStarted, so once it has run, a later call starts another
                    // thread only after something resets heartbeatThreadStarted.
                    heartbeatThread.Start();
                }
            }
        }

        protected override string ParseFaultCodes(string faultString)
        {
            // A null faultString matches neither branch below, so the result stays the empty
            // string.
            string faults = "";

            // Both the "Unknown Faults" and "No Faults" inputs produce "Unknown Faults".
            if ((faultString == "Unknown Faults") || (faultString == "No Faults"))
            {
                faults = "Unknown Faults";
            }
            else if (faultString != null)
            {
                // Each '&'-separated piece becomes one "code-text" entry joined by ", ". For
                // example, "3&7", where 3 has cached text T and the lookup for 7 fails, gives
                // "3-T, 7-Unknown".
                string[] faultCodes = faultString.Split('&');
                for (int i = 0; i < faultCodes.Length; i++)
                {
                    string faultCode = faultCodes[i];
                    // The separator is added before every entry except the first, so the result
                    // has no leading or trailing comma.
                    if (faults != "")
                    {
                        faults += ", ";
                    }
                    // The dash is written before parsing, so a piece that is not an integer leaves
                    // just "piece-" with no text after it.
                    faults += faultCode + "-";
                    int code;
                    if (int.TryParse(faultCode, out code))
                    {
                        // Looks the text up only when the code is not cached yet or its nimFaultTextReread flag is
                        // true. The ContainsKey checks come first so the nimFaultTextReread[code] index is never
                        // read for a missing key.
                        if (!nimFaultTexts.ContainsKey(code) || !nimFaultTextReread.ContainsKey(code) || nimFaultTextReread[code])
                        {
                            string nimFault1;
                            // The lookup name is built from the parsed integer, so "007" and "7"
                            // both read NIMFaultCode_7 and share one cache entry.
                            if (GetParam("NIMFaultCode_" + code.ToString(), out nimFault1))
                            {
                                // Trimming with faultTextTrimChars happens before the suffix test,
                                // so trailing trim characters cannot hide the "NIM_FAULT_1"
                                // ending.
                                nimFault1 = nimFault1.Trim(faultTextTrimChars);
                                bool first = false;
                                // A text ending in "NIM_FAULT_1" loses its last ten characters,
                                // and the code's reread flag is recorded as true, so later calls
                                // look it up again instead of using the cache.
                                if (nimFault1.EndsWith("NIM_FAULT_1"))
                                {
                                    first = true;
                                    nimFault1 = nimFault1.Remove(nimFault1.Length - 10);
                                }
                                // The first successful read adds the text; later reads replace it
                                // only for codes whose nimFaultTextReread flag is true. Codes flagged false keep
                                // their first text for the life of the form.
                                if (!nimFaultTexts.ContainsKey(code))
                                {
                                    nimFaultTexts.Add(code, nimFault1);
                                }
                                else if (nimFaultTextReread[code])
                                {
                                    nimFaultTexts[code] = nimFault1;
                                }
                                // The reread flag is fixed by the first successful read and never
                                // changed afterwards, even if a later text has a different ending.
                                if (!nimFaultTextReread.ContainsKey(code))
                                {
                                    nimFaultTextReread.Add(code, first);
                                }
                            }
                        }
                        // If GetParam fails and nothing was cached before, the entry reads
                        // "Unknown". A cached text from an earlier call is still used when a
                        // reread fails.
                        if (nimFaultTexts.ContainsKey(code))
                        {
                            faults += nimFaultTexts[code];
                        }
                        else
                        {
                            faults += "Unknown";
                        }
                    }
                }
            }
            return faults;
        }

        private void HeartbeatThread()
        {
            // The thread body only sets hg and clears heartbeatThreadRunning. It returns at once
            // and never checks heartbeatKeepRunning.
            hg = true;
            heartbeatThreadRunning = false;
        }

        private void graphButton_Click(object sender, EventArgs e)
        {
            // The tab is matched by its visible caption, so renaming the Status tab changes which
            // branch runs.
            if (tabControl.SelectedTab.Text == "Status")
            {
                if (detailsListView.SelectedItems.Count > 0)
                {
                    // Only the first selected row is graphed, using the text of its first column
                    // as the parameter name.
                    CreateTimeGraphForm().SelectParam(detailsListView.SelectedItems[0].SubItems[0].Text);
                }
                else
                {
                    MessageBox.Show(this, "Select a parameter from the Detailed Status table\r\nto create a graph",
                                    "Create Transient Graph", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // On any other tab, an empty graph window opens with no parameter selected.
                CreateTimeGraphForm();
            }
        }

        private void QuickFaultsGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectParam sets the graph's first trace. The AddParam calls add further traces,
            // with QuerySystemState on the right axis so its scale stays apart from the fault and
            // warning values.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("QueryFaultStatus", Color.Red);
            timeGraphForm.AddParam("QueryWarningCode", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("QuerySystemState", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
        }

        private void QuickQCGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("QueryQCDelay", Color.Red);
            timeGraphForm.AddParam("QueryCompletedQCDelay", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam("QuerySystemState", Color.Blue, DraveLia.TimeGraphControl.Axis.Right);
        }

        private void QuickCABGraphOneStripMenuItem_Click(object sender, EventArgs e)
        {
            // Humidity goes on the right axis so it is scaled apart from the temperature on the
            // left.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("CabinetTemperature", Color.Red);
            timeGraphForm.AddParam("CabinetHumidity", Color.Purple, DraveLia.TimeGraphControl.Axis.Right);
        }

        private void QuickCABGraphTwoStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("CavityATemperature", Color.Red);
            timeGraphForm.AddParam("CavityBTemperature", Color.Purple, DraveLia.TimeGraphControl.Axis.Right);
        }

        private void QuickCABGraphThreeStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("MagnetATemperature", Color.Red);
            timeGraphForm.AddParam("MagnetBTemperature", Color.Purple, DraveLia.TimeGraphControl.Axis.Right);
        }

        private void QuickOTDRGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the plain quick graphs, this window is titled, resized and registered with
            // AddForm here before its graphs are added and it reads from the database.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm(false);
            timeGraphForm.Text = "OTDR (Compare) (#" + dataLogger.serialNumber;
            // The form grows by three times the height of its first graph, one per added graph.
            // For example, a 100-pixel graph makes the form 300 pixels taller.
            timeGraphForm.Height = timeGraphForm.Height + timeGraphForm.timeGraphControl[0][0].Height * 3;
            AddForm(timeGraphForm);
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            // Indices 1 to 3 refer to the three graphs just added. Graph 0 gets no parameter in
            // this handler.
            timeGraphForm.AddParam(1, "EstimatedOpticalPower_1_70F4", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(2, "EstimatedOpticalPower_2_70F4", Color.Red,
                                   DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(3, "EstimatedOpticalPower_3_70F4", Color.Red,
                                   DraveLia.TimeGraphControl.Axis.Left);
            // ReadFromDatabase runs last, after every graph has its parameter.
            timeGraphForm.ReadFromDatabase();
        }

        private void QuickTDGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("TemperatureDropStatus", Color.Red);
            timeGraphForm.AddParam("TemperatureDropState", Color.Green, DraveLia.TimeGraphControl.Axis.Left);
        }

        private void QuickFlowIntGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeGraphForm timeGraphForm = CreateTimeGraphForm();
            timeGraphForm.SelectParam("IntegralStatus", Color.Red);
            timeGraphForm.AddParam("IntegralState", Color.Blue, DraveLia.TimeGraphControl.Axis.Left);
        }

        private void repRateComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A nonzero onNewDataRunning means the selection is being changed by code, as in
            // autoTemperatureCheckBox_Click, and then no RepRateCommand is sent.
            if (onNewDataRunning == 0)
            {
                SetParam("RepRateCommand", "Select Repetition Rate", "Select Repetition Rate",
                    repRateComboBox1);
            }
        }

        private void repRateComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onNewDataRunning == 0)
            {
                // Same guard as repRateComboBox1, but it writes RepRateCommand2 from the second
                // combo box.
                SetParam("RepRateCommand2", "Select Repetition Rate 2", "Select Repetition Rate 2",
                    repRateComboBox2);
            }
        }

        private void flowResetButton_Click(object sender, EventArgs e)
        {
            // Below factory access, or while offline, the click does nothing and shows no message.
            if (dataLogger.accessLevel >= AccessLevel.Factory)
            {
                if (dataLogger.connectionMode != DataLogger.ConnectionModes.Offline)
                {
                    int flowReset;
                    // The value written is 1 when im is 0 or 5, and 5 for any other im.
                    if ((im == 0 || im == 5))
                    {
                        flowReset = 1;
                    }
                    else
                    {
                        flowReset = 5;
                    }
                    string g_sResult = "";
                    bool getValue = dataLogger.SetParam("FlowReset", flowReset, out g_sResult);
                    // Reply text is checked first, so a device message is shown even when SetParam
                    // returns true. The generic message is shown only for a false return with no
                    // reply text.
                    if (g_sResult != "")
                    {
                        MessageBox.Show(this, "Error setting parameter 'Flow Reset'\r\n" + g_sResult, "NX Gui",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (!getValue)
                    {
                        MessageBox.Show(this, "Error setting parameter 'Flow Reset'", "NX Gui",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void flowReset2Button_Click(object sender, EventArgs e)
        {
            if (dataLogger.accessLevel >= AccessLevel.Factory)
            {
                if (dataLogger.connectionMode != DataLogger.ConnectionModes.Offline)
                {
                    int flowReset;
                    // Same logic as flowResetButton_Click, but it reads ir and writes the
                    // flowResetInt2 parameter.
                    if ((ir == 0 || ir == 5))
                    {
                        flowReset = 1;
                    }
                    else
                    {
                        flowReset = 5;
                    }
                    string g_sResult = "";
                    bool getValue = dataLogger.SetParam("flowResetInt2", flowReset, out g_sResult);
                    if (g_sResult != "")
                    {
                        MessageBox.Show(this, "Error setting parameter 'Flow Reset'\r\n" + g_sResult, "NX Gui",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (!getValue)
                    {
                        MessageBox.Show(this, "Error setting parameter 'Flow Reset'", "NX Gui",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tooltips are set up again on every tab change, whether or not the tab has a control
            // stack.
            InitToolTips();
            if ((controlStacks.ContainsKey(tabControl.SelectedTab)))
            {
                // The layout is updated only the first time a tab with a control stack is shown.
                // Clearing firstUpdate keeps later visits from redoing it.
                if ((controlStacks[tabControl.SelectedTab].firstUpdate))
                {
                    // UpdateLayout is called on the whole controlStacks collection, not on the
                    // selected entry.
                    controlStacks.UpdateLayout();
                    controlStacks[tabControl.SelectedTab].firstUpdate = false;
                }
            }
        }

        private void udpButton_Click(object sender, EventArgs e)
        {
            // The XML port takes priority over the IP port. If neither is connected, the click
            // does nothing.
            if ((dataLogger.xmlPort.connected))
            {
                // The address is opened as an http URL through the shell, which hands it to the
                // system's default browser.
                Process.Start("http://" + dataLogger.xmlPort.IPAddress);
            }
            else if (dataLogger.ipPort.connected)
            {
                Process.Start("http://" + dataLogger.ipPort.IPAddress);
            }
        }

        private void connectSerialButton_Click(object sender, EventArgs e)
        {
            string s_Result = "";
            // If the mutex cannot be taken, the click ends silently with no ping and no message.
            if (dataLogger.iSerial.GetMutex())
            {
                // The current read timeout is saved so the longer ping timeout applies only to
                // this transaction.
                int timeout = dataLogger.iSerial.ReadTimeout;
                dataLogger.iSerial.ReadTimeout = 10000;
                string reply;
                if (dataLogger.iSerial.Transaction("ping", out reply))
                {
                    // Only the exact reply "PONG" counts as success. It turns the heartbeat LED
                    // on, records the start time and enables the heartbeat.
                    if (reply == "PONG")
                    {
                        heartbeatLabel.Text = "Heartbeat (Serial)";
                        heartbeatLed.State = Led.LedState.On;
                        serialHeartbeatStartTime = DateTime.Now;
                        EnableHeartbeat();
                    }
                    else
                    {
                        s_Result = "Unexpected response received to ping: " + reply + "\r\nCheck connection";
                    }
                }
                else
                {
                    s_Result = "Ping to Gui Board failed\r\nCheck Connection";
                }
                // The timeout is restored and the mutex released on every path before any message
                // box, so the port is not held while a dialog is open.
                dataLogger.iSerial.ReadTimeout = timeout;
                dataLogger.iSerial.ReleaseMutex();
                if ((s_Result != ""))
                {
                    MessageBox.Show(this, s_Result, "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void reconnectSerialButton_Click(object sender, EventArgs e)
        {
            string reply;
            if ((dataLogger.iSerial.Transaction("detach", out reply)))
            {
                // An empty reply counts as a successful detach. Any other text is shown as
                // unexpected.
                if (reply == "")
                {
                    heartbeatLabel.Text = "Heartbeat (OFF)";
                    DisableHeartbeat();
                }
                else
                {
                    MessageBox.Show(this, "Unexpected response received to detach: " + reply, "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(this, "Detach failed\r\nCheck Connection", "NX Gui",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void transientGraphButton_Click(object sender, EventArgs e)
        {
            string s_Result;
            if (!(dataLogger.iSerial.Transaction("transientGraphButton", out s_Result)))
            {
                MessageBox.Show(this, "Transaction failed\r\nCheck Connection", "NX Gui",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // An empty reply means success. Any text returned is shown as an error.
                if (s_Result != "")
                {
                    MessageBox.Show(this, "Unexpected response received to Transaction: " + s_Result, "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The "-mc" transaction is sent through dataLogger whether or not the serial
            // transaction succeeded, and its result is ignored.
            dataLogger.Transaction("-mc", out s_Result);
        }

        private void compareOTDRButton_Click(object sender, EventArgs e)
        {
            if (dataLogger.accessLevel >= AccessLevel.Factory)
            {
                // Users below factory access get no graph and no message.
                CreateTimeGraphForm().SelectParam("OTDR_Left", Color.Red);
            }
        }

        private void viewEventsButton_Click(object sender, EventArgs e)
        {
            EventViewerForm cform = new EventViewerForm(this);
            // The event viewer opens as a child of the same MDI parent with this form's icon, and
            // AddForm registers it with this form.
            cform.MdiParent = MdiParent;
            cform.Icon = Icon;
            cform.Show();
            AddForm(cform);
        }

        private void cabOTDRButton_Click(object sender, EventArgs e)
        {
            // Built the same way as the quick OTDR graph, but with eleven added graphs and one
            // parameter on each of indices 0 to 10.
            TimeGraphForm timeGraphForm = CreateTimeGraphForm(false);
            timeGraphForm.Text = "OTDR (Compare) (#" + dataLogger.serialNumber;
            // The form grows by three graph heights, the same amount as the quick OTDR graph, even
            // though more graphs are added here.
            timeGraphForm.Height = timeGraphForm.Height + timeGraphForm.timeGraphControl[0][0].Height * 3;
            AddForm(timeGraphForm);
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            timeGraphForm.AddGraph();
            // Indices 0 to 10 must stay in step with the AddGraph calls above. Removing an
            // AddGraph call leaves a later index with no graph to receive it.
            timeGraphForm.AddParam(0, "MagnetA_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(1, "MagnetB_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(2, "MagnetC_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(3, "MagnetD_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);

            timeGraphForm.AddParam(4, "CavityA_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(5, "CavityB_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(6, "CavityC_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(7, "CavityD_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(8, "Aperture_1_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(9, "Aperture_2_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.AddParam(10, "Aperture_3_OTDR", Color.Red, DraveLia.TimeGraphControl.Axis.Left);
            timeGraphForm.ReadFromDatabase();
        }

        private void QuickPulseWidthGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            // These single-trace quick graphs select one parameter in red and add nothing else.
            CreateTimeGraphForm().SelectParam("MeasuredPulseWidth", Color.Red);
        }

        private void QuickPulseEnergyGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateTimeGraphForm().SelectParam("MeasuredPulseEnergy", Color.Red);
        }

        private void QuickSeedingWattageGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateTimeGraphForm().SelectParam("FundamentalWattage", Color.Red);
        }

        private void QuickRepRateGraphStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateTimeGraphForm().SelectParam("RepRate", Color.Red);
        }

        /// <summary>
        /// Nothing is sent while the mouse holds the spinner (temperatureSetpointMouseDown), while loadingControls is set, or when configurationName is
        /// empty. configurationName becomes the suffix of the parameter name.
        /// </summary>
        private void temperatureSetpoint_NumericUpDown_Leave(object sender, EventArgs e)
        {
            // The value is sent on every qualifying Leave, even when it has not changed.
            if (!temperatureSetpointMouseDown && !loadingControls && (configurationName != ""))
            {
                string paramName = "CoolingFlowTemperatureCommand_" + configurationName;
                decimal value = temperatureSetpointUpDown.Value;
                // The setpoint is sent as a decimal under the label "Cooling Flow Setpoint". Its
                // success or failure is not checked here.
                dataLogger.SetParam(paramName, value, "Cooling Flow Setpoint");
            }
        }

        private void temperatureSetpoint_MouseDown(object sender, MouseEventArgs e)
        {
            // While this flag is set, the Leave handler sends nothing, so leaving focus during a
            // spinner press is ignored until MouseUp.
            temperatureSetpointMouseDown = true;
        }

        private void temperatureSetpoint_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing temperatureSetpointMouseDown first lets the Leave handler send the value reached once the mouse is
            // released.
            temperatureSetpointMouseDown = false;
            temperatureSetpoint_NumericUpDown_Leave(sender, e);
        }

        private void flow_NumericUpDown_Leave(object sender, EventArgs e)
        {
            if (!flowMouseDown && !loadingControls && (configurationName != ""))
            {
                // The decimal control value is cast to float before it is compared, so the change
                // test is done in float precision.
                float flowReference = (float)flowReferenceUpDown.Value;
                // The value is sent only when it differs from loadedFlowReference, so leaving the control unchanged
                // sends nothing.
                if ((loadedFlowReference != flowReference))
                {
                    string paramName = "cavityFlowReferenceCommand_" + configurationName;
                    string s_Result;
                    if (!(dataLogger.SetParam(paramName, flowReference, "Cavity Flow Reference", out s_Result)))
                    {
                        // On "not permitted" the control goes back to loadedFlowReference. Other failures leave the
                        // typed value in place without a message.
                        if ((s_Result == "not permitted"))
                        {
                            // loadedFlowReference is not updated after a successful send, so later
                            // Leaves compare against the originally loaded value.
                            flowReferenceUpDown.Value = (decimal)loadedFlowReference;
                            // The message shows the fixed "not permitted" reply after the text,
                            // under a window caption different from the other handlers.
                            MessageBox.Show(this, "Flow Reference set not permitted: " + s_Result, "HyperNG Gui",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        private void fcpsNumericUpDown_Leave(object sender, EventArgs e)
        {
            if (!fcpsMouseDown && !loadingControls && (configurationName != ""))
            {
                string paramName = "FCPS_ReferenceCommand_" + configurationName;
                // Unlike the flow handler, the FCPS reference is sent on every qualifying Leave
                // without comparing it to a loaded value, and the result is not checked.
                float fcpsReference = (float)fcpsReferenceUpDown.Value;
                dataLogger.SetParam(paramName, fcpsReference, "FCPS_Reference");
            }
        }

        private void flow_MouseDown(object sender, MouseEventArgs e)
        {
            // Set on press so a Leave during the drag sends nothing. It is cleared in
            // flow_MouseUp.
            flowMouseDown = true;
        }

        private void flow_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears flowMouseDown before calling the Leave handler so the final value is sent once.
            flowMouseDown = false;
            flow_NumericUpDown_Leave(sender, e);
        }

        private void fcps_MouseDown(object sender, MouseEventArgs e)
        {
            fcpsMouseDown = true;
        }

        private void fcps_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears fcpsMouseDown before calling the Leave handler so the final value is sent once.
            fcpsMouseDown = false;
            fcpsNumericUpDown_Leave(sender, e);
        }

        private void autoTemperatureCheckBox_Click(object sender, EventArgs e)
        {
            // The command is sent only when the click leaves the box checked. Unchecking sends
            // nothing.
            if ((onNewDataRunning == 0) && autoTemperatureCheckBox.Checked)
            {
                string command = "SetPccTempControl_ON";
                string s_Result;
                if (dataLogger.Transaction(command, out s_Result))
                {
                    if (s_Result == "")
                    {
                        // On success the box stays checked and the combo boxes are not touched.
                        return;
                    }
                    MessageBox.Show(this, "Transaction failed\r\nReason: " + s_Result, "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Transaction failed\r\nCheck Connection", "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Raising onNewDataRunning around the resets keeps the repetition-rate handlers
                // from sending RepRateCommand for these code-made changes. The box is then
                // unchecked to show the failure.
                onNewDataRunning++;
                // Both combo boxes are set to the same index, ih.
                repRateComboBox1.SelectedIndex = ih;
                repRateComboBox2.SelectedIndex = ih;
                autoTemperatureCheckBox.Checked = false;
                onNewDataRunning--;
            }
        }

        private void autoFcpsCheckBox_Click(object sender, EventArgs e)
        {
            // Same flow as autoTemperatureCheckBox_Click with SetFlowControl_30F0, except that on
            // failure only the combo boxes are reset.
            if ((onNewDataRunning == 0) && autoFcpsCheckBox.Checked)
            {
                string command = "SetFlowControl_30F0";
                string s_Result;
                if (dataLogger.Transaction(command, out s_Result))
                {
                    if (s_Result == "")
                    {
                        return;
                    }
                    MessageBox.Show(this, "Transaction failed\r\nReason: " + s_Result, "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Transaction failed\r\nCheck Connection", "NX Gui",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // These resets run with onNewDataRunning as it was, which is zero when this branch
                // runs, and the checkbox is left checked.
                repRateComboBox1.SelectedIndex = ih;
                repRateComboBox2.SelectedIndex = ih;
            }
        }

        /// <summary>
        /// The list runs from the minimum rate, through every multiple of 100 strictly between that
        /// minimum and maximumRepRate, up to maximumRepRate. For example, ht=250, maximumRepRate=1000 and a device minimum of 150 give
        /// 150, 200, 300, ... 900, 1000. Both lists are left empty unless ht and maximumRepRate are positive.
        /// </summary>
        public void FillRepRateComboBox()
        {
            // Both lists are cleared first, so an early exit leaves them empty rather than holding
            // stale rates.
            lsgFrequencyComboBox.Items.Clear();
            lsgOffsetFrequencyComboBox.Items.Clear();
            if ((ht > 0d) && (maximumRepRate > 0d))
            {
                double minimumRate = GetMinimumRepRate();
                // The device minimum is capped at ht. When the device gives no minimum, maximumRepRate is
                // used, so the cap gives ht.
                minimumRate = Math.Min(minimumRate, ht);
                // Rates are formatted with "0", so a fractional rate is rounded to a whole number;
                // for example, 150.6 shows as "151".
                lsgFrequencyComboBox.Items.Add(minimumRate.ToString("0"));
                lsgOffsetFrequencyComboBox.Items.Add(minimumRate.ToString("0"));
                // i stops below maximumRepRate/100, so no step reaches maximumRepRate, which is added once after the loop.
                for (int i = 1; i < maximumRepRate / 100d; i++)
                {
                    double rate = i * 100;
                    if (rate > minimumRate && rate < maximumRepRate)
                    {
                        lsgFrequencyComboBox.Items.Add(rate.ToString("0"));
                        lsgOffsetFrequencyComboBox.Items.Add(rate.ToString("0"));
                    }
                }
                // If minimumRate equals maximumRepRate, for example ht and maximumRepRate both
                // 1000 with no device minimum, the list holds that value twice.
                lsgFrequencyComboBox.Items.Add(maximumRepRate.ToString("0"));
                lsgOffsetFrequencyComboBox.Items.Add(maximumRepRate.ToString("0"));
            }
        }

        private double GetMinimumRepRate()
        {
            string reply = "";
            // The reply is read as a number followed by a space, and only the text before the
            // first space is parsed, e.g. "150 Hz" gives 150. An empty or failed reply falls back
            // to maximumRepRate.
            if (dataLogger.iSerial.GetParam("MinimumRepRate", out reply) && (reply.Length > 0))
            {
                int index = reply.IndexOf(" ");
                // Text after the first space, such as a unit, is discarded.
                return double.Parse(reply.Substring(0, index));
            }
            return maximumRepRate;
        }

        private void snapshotButton_Click(object sender, EventArgs e)
        {
            // The snapshot window is created with false as its second argument, opened as an MDI
            // child with this form's icon, and registered through AddForm.
            SnapshotForm sform = new SnapshotForm(this, false);
            sform.MdiParent = MdiParent;
            sform.Icon = Icon;
            sform.Show();
            AddForm(sform);
        }

        protected override void settingsButton_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm(this);
            // The ThermaTrack confirmation box is hidden before the form is shown, so it never
            // appears for this device.
            settingsForm.confirmThermaTrackCheckBox.Visible = false;
            ShowSettingsForm(settingsForm);
        }
    }
}
