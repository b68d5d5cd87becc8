/*
 * Turns each batch of logged device parameters into updates of the form's controls, always on the
 * UI thread. OnNewData moves itself onto the UI thread and walks the linked list of LogData nodes.
 * It matches each node's parameter name against names looked up from StringTable to choose which
 * labels, LEDs, numerics and buttons to change. Some values are only stored in fields during the
 * walk and are drawn after it. Values are shown in every connection mode, but most controls are
 * enabled only outside Emulation, and many only for Service access or higher. Fields such as
 * firstRunSinceConnect, jumpMode and the controller values carry state from one batch to the next,
 * and the call ends by refreshing the status summary and clearing the form when the logger asks
 * for a reconnect.
 */
namespace HyperNxGui
{
    using BaseGui;
    using CommsLibrary;
    using DraveLia;
    using System;
    using System.Collections.Generic;

    public partial class HyperNxGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Handles one batch from the data logger and has the DataLogger.NewDataDelegate shape, so
        /// it can re-invoke itself. Each node is accepted or skipped by timestamp and mode, then
        /// handed to one long if/else chain on its name, where the first matching name wins. A name
        /// listed in two branches is therefore handled only by the earlier one. Any exception
        /// during processing is logged and ends the batch: the remaining nodes and the drawing
        /// after the loop are skipped for that call.
        /// </summary>
        public void OnNewData(LogDataList paramsList)
        {
            // A disposed form has no controls left to update, so the batch is dropped before any
            // thread check.
            if (base.IsDisposed)
            {
                return;
            }
            // A call from a non-UI thread is posted to the form's thread with Control.Invoke,
            // which blocks the caller until the UI thread has run the handler. The nested call
            // then finds InvokeRequired false and falls through to the processing below.
            if (base.InvokeRequired)
            {
                // While invokeTarget is null, batches that arrive from other threads are dropped
                // instead of being passed to the UI thread.
                if (this.invokeTarget == null)
                {
                    return;
                }
                // The delegate wraps this same method, so the work runs once on the UI thread with
                // the same list reference.
                DataLogger.NewDataDelegate method = new DataLogger.NewDataDelegate(OnNewData);
                base.Invoke(method, new object[] { paramsList });
                return;
            }
            // The null check comes after the thread hand-off, so a null batch from another thread
            // is still sent to the UI thread and discarded there.
            if (paramsList == null)
            {
                return;
            }
            // Counts handler runs in progress. It is raised only after every early return, and it
            // is lowered after the catch, so each increment is matched whether or not processing
            // throws.
            this.onNewDataRunning++;
            try
            {
                LinkedListNode<LogData> node = paramsList.First;
                // flag records whether any diode node was removed during this walk; at the end it
                // decides whether the details list is cleared.
                bool flag = false;
                // numOn and numOff restart at zero for each batch. They are counted only by the
                // controller drawing after the loop, so they reflect this call's controllers
                // alone.
                this.numOn = 0;
                this.numOff = 0;
                // The loop moves forward through Next. The diode removal below therefore saves the
                // successor before it removes a node, and then carries on with that successor in
                // the same iteration.
                for (; node != null; node = node.Next)
                {
                    // On the first batch after a connect, unless noDiodeD1 is set, a node whose
                    // name contains "Diode 1" is removed from the logger's parameter list and
                    // replaced by its successor. Reaching the end of the list leaves the loop. The
                    // successor then goes through the "Diode 2" test and normal processing in this
                    // same pass.
                    if ((this.firstRunSinceConnect && !this.noDiodeD1) && (node.Value.param.IndexOf("Diode 1") >= 0))
                    {
                        LinkedListNode<LogData> next = node.Next;
                        // The node is removed from dataLogger.paramsList, the logger's own list,
                        // and not only from the local walk.
                        this.dataLogger.paramsList.Remove(node);
                        node = next;
                        flag = true;
                        if (node == null)
                        {
                            break;
                        }
                    }
                    // Same filtering for "Diode 2", controlled by noDiodeD2. It runs after the
                    // first filter, so a "Diode 1" node followed directly by a "Diode 2" node
                    // loses both in one iteration.
                    if ((this.firstRunSinceConnect && !this.noDiodeD2) && (node.Value.param.IndexOf("Diode 2") >= 0))
                    {
                        LinkedListNode<LogData> next2 = node.Next;
                        this.dataLogger.paramsList.Remove(node);
                        node = next2;
                        flag = true;
                        if (node == null)
                        {
                            break;
                        }
                    }
                    // A node is accepted when it is not an assumed value and is either at least as
                    // new as the batch timestamp or a "Server System Uptime" entry. In Emulation
                    // and on the first batch after a connect, every node is accepted, assumed or
                    // older ones included. Example: the batch is stamped T and a live, non-assumed
                    // node is stamped one tick before T outside the first run; it is skipped.
                    if ((((node.Value.timeStamp >= paramsList.timeStamp) || node.Value.param.StartsWith("Server System Uptime")) && !node.Value.assumedValue) || ((this.dataLogger.connectionMode == DataLogger.ConnectionModes.Emulation) || this.firstRunSinceConnect))
                    {
                        string param;
                        // Only valid, non-NaN samples reach the name chain below. This gate also
                        // covers the text-based parameters further down. Because NaN is excluded
                        // here, the (decimal) casts in the chain never receive NaN.
                        if (node.Value.dataValid && !double.IsNaN((double) node.Value.data))
                        {
                            param = node.Value.param;
                            if (param != null)
                            {
                                // Key switch: values 1, 2 and 3 all give the green state and 0
                                // gives red. Any other value leaves the LED and its text as they
                                // were.
                                if (param == StringTable.Get(48017))
                                {
                                    if ((node.Value.data == 1f) || ((node.Value.data == 2f) || (node.Value.data == 3f)))
                                    {
                                        this.keySwitchLed.State = Led.LedState.Green;
                                        this.keySwitchText.Text = StringTable.Get(42815);
                                    }
                                    else if (node.Value.data == 0f)
                                    {
                                        this.keySwitchLed.State = Led.LedState.Red;
                                        this.keySwitchText.Text = StringTable.Get(42808);
                                    }
                                }
                                else if (param == StringTable.Get(48031))
                                {
                                    // The machine state code is the value truncated to int and
                                    // looked up in stateNames, and codes that are not found show
                                    // "undefined". Example: 2.9 becomes state 2.
                                    int state = (int) node.Value.data;
                                    string str = "";
                                    if (this.stateNames.ContainsKey(state))
                                    {
                                        str = this.stateNames[state];
                                    }
                                    else
                                    {
                                        str = "undefined";
                                    }
                                    // An "Error" text is never replaced by "Startup"; every other
                                    // combination overwrites the text. A device going from an
                                    // error back to start-up therefore keeps showing "Error" until
                                    // it reports some other state.
                                    if ((this.machineStateText.Text != "Error") || (str != "Startup"))
                                    {
                                        this.machineStateText.Text = str;
                                    }
                                    // The state button becomes usable once a state has arrived,
                                    // except in Emulation, where values are shown but controls
                                    // stay as they were.
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.machineStateButton.Enabled = true;
                                    }
                                    // The LED rules apply in order. Startup gives red unless the
                                    // text still reads "Error", in which case the LED is left
                                    // alone. Every other name, "undefined" included, gives green.
                                    // "Service" then overrides that green with Off.
                                    if (str == "Startup")
                                    {
                                        if (this.machineStateText.Text != "Error")
                                        {
                                            this.machineStateLed.State = Led.LedState.Red;
                                        }
                                    }
                                    else
                                    {
                                        this.machineStateLed.State = Led.LedState.Green;
                                    }
                                    if (str == "Service")
                                    {
                                        this.machineStateLed.State = Led.LedState.Off;
                                    }
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        // When formloadErrorValues holds both a "Startup" and a
                                        // "Ready" code, the ready action is allowed for any state
                                        // other than Startup, up to the Ready code. Example: with
                                        // Startup 1 and Ready 6, state 5 enables it and states 1
                                        // and 7 disable it. Without both codes, any positive state
                                        // enables it.
                                        if (this.formloadErrorValues.ContainsKey("Startup") && this.formloadErrorValues.ContainsKey("Ready"))
                                        {
                                            this.readyActionButton.Enabled = (state != this.formloadErrorValues["Startup"]) && (state <= this.formloadErrorValues["Ready"]);
                                        }
                                        else
                                        {
                                            this.readyActionButton.Enabled = state > 0;
                                        }
                                    }
                                }
                                else if (param == StringTable.Get(48025))
                                {
                                    // The mode value is used directly as the selected index of
                                    // both mode combo boxes, which keeps the two in step. The
                                    // average power title, value and unit are visible only when
                                    // the value is exactly 1.
                                    this.modeComboBox.SelectedIndex = (int) node.Value.data;
                                    this.modeComboBoxPanel.SelectedIndex = (int) node.Value.data;
                                    this.averagePowerTitle.Visible = node.Value.data == 1f;
                                    this.averagePowerLabel.Visible = node.Value.data == 1f;
                                    this.averagePowerUnit.Visible = node.Value.data == 1f;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        // Both combos become editable together outside Emulation.
                                        this.modeComboBox.Enabled = true;
                                        this.modeComboBoxPanel.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(48038))
                                {
                                    // jumpMode is kept in a field because the setpoint branch
                                    // further down reads it too, possibly in a later batch. The
                                    // radios are enabled crosswise, so only the mode not in force
                                    // can be chosen, and setpoint editing is off in jump mode.
                                    this.jumpMode = node.Value.data == 1.0;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.jumpModeRadio.Enabled = !this.jumpMode;
                                        this.normalModeRadio.Enabled = this.jumpMode;
                                        this.setpointNumeric.Enabled = !this.jumpMode;
                                        this.setpointApplyButton.Enabled = !this.jumpMode;
                                        // The service setpoint needs both normal mode and Service
                                        // access or higher.
                                        this.serviceSetpointNumeric.Enabled = !this.jumpMode && (this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service);
                                    }
                                    // Checked states are set in every mode, while the Enabled
                                    // states above are skipped in Emulation.
                                    this.jumpModeRadio.Checked = this.jumpMode;
                                    this.normalModeRadio.Checked = !this.jumpMode;
                                }
                                else if (param == StringTable.Get(48035))
                                {
                                    double num = node.Value.data;
                                    // Both ready labels use the same format string from the string
                                    // table.
                                    this.labelReady.Text = num.ToString(StringTable.Get(41205));
                                    this.labelReadyNP.Text = num.ToString(StringTable.Get(41205));
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        // The four key on/off buttons share one rule: a positive
                                        // value enables all four, and zero or a negative value
                                        // disables all four.
                                        this.buttonKeyOn.Enabled = num > 0.0;
                                        this.buttonPDKeyOn.Enabled = num > 0.0;
                                        this.buttonKeyOff.Enabled = num > 0.0;
                                        this.buttonPDKeyoff.Enabled = num > 0.0;
                                    }
                                }
                                else if (param == StringTable.Get(48045))
                                {
                                    double num2 = node.Value.data;
                                    // Only shown; no control state depends on this value.
                                    this.statusValueLabel.Text = num2.ToString(StringTable.Get(41205));
                                }
                                else if (param == StringTable.Get(48042))
                                {
                                    // The value is written straight into the numeric without a
                                    // range check, so if the assignment throws, the batch ends in
                                    // the catch below. Outside Emulation the control becomes
                                    // editable once a value has arrived; paramNumeric2 to
                                    // paramNumeric5 follow the same pattern.
                                    this.paramNumeric1.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.paramNumeric1.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(48053))
                                {
                                    this.paramNumeric2.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.paramNumeric2.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(48048))
                                {
                                    this.paramNumeric3.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.paramNumeric3.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(48059))
                                {
                                    this.paramNumeric4.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.paramNumeric4.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(47942))
                                {
                                    this.paramNumeric5.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.paramNumeric5.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(47937))
                                {
                                    this.paramNumeric6.Value = (decimal) node.Value.data;
                                    // The same value feeds both the normal and the service copy of
                                    // this control, so the two pages agree.
                                    this.paramNumeric6Service.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.paramNumeric6.Enabled = true;
                                        this.paramNumeric6Service.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(47949))
                                {
                                    // Both the normal and the service setpoint controls take this
                                    // value. Their enabled state repeats the jump-mode rules,
                                    // using the jumpMode value from this batch or an earlier one.
                                    this.setpointNumeric.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.setpointNumeric.Enabled = !this.jumpMode;
                                        this.setpointApplyButton.Enabled = !this.jumpMode;
                                    }
                                    this.serviceSetpointNumeric.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        // The service copy also requires Service access.
                                        this.serviceSetpointNumeric.Enabled = !this.jumpMode && (this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service);
                                    }
                                }
                                else if (param == StringTable.Get(47946))
                                {
                                    this.serviceNumeric1.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        // The service numerics are enabled only when the logger's
                                        // access level is Service or higher, and only outside
                                        // Emulation.
                                        this.serviceNumeric1.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(47956))
                                {
                                    this.serviceSetpointNumeric.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        // Unlike the setpoint branch above, this writes the
                                        // service setpoint and enables it on access level alone,
                                        // without checking jumpMode. Whichever of the two branches
                                        // runs later in the batch leaves the final value and
                                        // enabled state.
                                        this.serviceSetpointNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(47966))
                                {
                                    this.serviceNumeric2.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.serviceNumeric2.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(47975))
                                {
                                    this.serviceNumeric3.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.serviceNumeric3.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(47981))
                                {
                                    // The last output value is kept in a field and also becomes
                                    // the caption of both key-on buttons.
                                    this.lastOutputValue = node.Value.data;
                                    this.buttonKeyOn.Text = this.lastOutputValue.ToString(StringTable.Get(41205));
                                    this.buttonPDKeyOn.Text = this.lastOutputValue.ToString(StringTable.Get(41205));
                                }
                                else if (param == StringTable.Get(47988))
                                {
                                    // The low limit is stored in its field and mirrored in its
                                    // numeric, and only then is FillRepRateComboBox called, so the
                                    // refill runs after the field holds the new limit.
                                    this.repRateLowLimit = node.Value.data;
                                    this.repRateLowNumeric.Value = (decimal) this.repRateLowLimit;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.repRateLowNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                    // The combo is refilled each time either limit arrives, so a
                                    // batch carrying both limits refills it twice.
                                    this.FillRepRateComboBox();
                                }
                                else if (param == StringTable.Get(47998))
                                {
                                    this.repRateHighLimit = node.Value.data;
                                    this.repRateHighNumeric.Value = (decimal) this.repRateHighLimit;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.repRateHighNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                    // Same order as the low limit: store, mirror, enable for
                                    // Service access, then refill.
                                    this.FillRepRateComboBox();
                                }
                                else if (param == StringTable.Get(47992))
                                {
                                    // Shown in every mode, and editable only with Service access
                                    // outside Emulation.
                                    this.repRateNumeric.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.repRateNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(47887))
                                {
                                    // Both divisor controls get the same value and are enabled
                                    // together.
                                    this.divisorNumeric.Value = (decimal) node.Value.data;
                                    this.divisorNumericPanel.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.divisorNumeric.Enabled = true;
                                        this.divisorNumericPanel.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(47881))
                                {
                                    // The maximum is truncated to int, stored, and applied to both
                                    // divisor controls. A divisor value processed earlier in the
                                    // same batch was written while the previous maximum was in
                                    // force.
                                    this.divisorMaximum = (int) node.Value.data;
                                    this.divisorNumeric.Maximum = (decimal) this.divisorMaximum;
                                    this.divisorNumericPanel.Maximum = (decimal) this.divisorMaximum;
                                }
                                else if (param == StringTable.Get(47888))
                                {
                                    // This parameter only triggers a refill of the rep-rate combo;
                                    // its value is not used.
                                    this.FillRepRateComboBox();
                                }
                                else if (param == StringTable.Get(47899))
                                {
                                    double num3 = node.Value.data;
                                    // Convert.ToInt32 rounds to the nearest integer, with halves
                                    // going to even. Values 0.4 and 0.5 both give 0 and set
                                    // temperatureWarningResetCount. Values 0.6 or 3 clear it and
                                    // call ResetTempWarningCount(false).
                                    if (Convert.ToInt32(num3) == 0)
                                    {
                                        this.temperatureWarningResetCount = true;
                                    }
                                    else
                                    {
                                        this.temperatureWarningResetCount = false;
                                        this.ResetTempWarningCount(false);
                                    }
                                    // The value is shown in both text boxes whichever way the flag
                                    // went. The automatic branch further down copies
                                    // textboxShgFundPercent into the target box.
                                    this.textboxShgFundPercent.Text = num3.ToString(StringTable.Get(41205));
                                    this.textboxShgFundTarget.Text = num3.ToString(StringTable.Get(41205));
                                }
                                else if (param == StringTable.Get(47910))
                                {
                                    // The target is always stored in the field, but it is copied
                                    // to the numeric only when it lies between the control's
                                    // Minimum and Maximum. An out-of-range target leaves the shown
                                    // value unchanged while the field holds the new one.
                                    this.shgFundPhDTarget = node.Value.data;
                                    if ((((decimal) this.shgFundPhDTarget) >= this.numericShgFundPhDTarget.Minimum) && (((decimal) this.shgFundPhDTarget) <= this.numericShgFundPhDTarget.Maximum))
                                    {
                                        this.numericShgFundPhDTarget.Value = (decimal) this.shgFundPhDTarget;
                                    }
                                }
                                else if (param == StringTable.Get(47918))
                                {
                                    // A truncated value of 1 selects the manual branch; anything
                                    // else, including 0, 2 or 0.9, selects automatic. In each case
                                    // the radio for the mode in force is disabled and the other is
                                    // enabled, so the user can only switch modes.
                                    if (((int) node.Value.data) == 1)
                                    {
                                        if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                        {
                                            this.rbShgFundAutomatic.Enabled = true;
                                            this.rbShgFundManual.Enabled = false;
                                            this.shgFundManualLabel.Enabled = true;
                                            this.numericShgFundPhDTarget.Enabled = true;
                                            this.shgFundTargetLabel.Enabled = false;
                                            this.textboxShgFundTarget.Enabled = false;
                                        }
                                        this.rbShgFundAutomatic.Checked = false;
                                        this.rbShgFundManual.Checked = true;
                                        // Manual mode shows shgFundPhDTarget as stored by the
                                        // target branch. If the target node comes later in the
                                        // list than this one, the text shows the target from an
                                        // earlier batch.
                                        this.numericShgFundPhDTarget.Text = this.shgFundPhDTarget.ToString();
                                    }
                                    else
                                    {
                                        if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                        {
                                            this.rbShgFundAutomatic.Enabled = false;
                                            this.rbShgFundManual.Enabled = true;
                                            this.shgFundManualLabel.Enabled = false;
                                            this.numericShgFundPhDTarget.Enabled = false;
                                            this.shgFundTargetLabel.Enabled = true;
                                            this.textboxShgFundTarget.Enabled = true;
                                        }
                                        this.rbShgFundAutomatic.Checked = true;
                                        this.rbShgFundManual.Checked = false;
                                        // Automatic mode copies the text last written into
                                        // textboxShgFundPercent by the percent branch, so the same
                                        // list-order dependency applies.
                                        this.textboxShgFundTarget.Text = this.textboxShgFundPercent.Text;
                                    }
                                }
                                else if (param == StringTable.Get(47925))
                                {
                                    // Marks diode 1 as reported. The LED and button caption follow
                                    // the value: 1 gives green and "Open", 0 gives red and
                                    // "Closed", and other values leave both unchanged.
                                    this.diodeD1Initialized = true;
                                    if (node.Value.data == 1f)
                                    {
                                        this.diodeD1Led.State = Led.LedState.Green;
                                        this.diodeD1StateButton.Text = "Open";
                                        base.SetToolTip(this.diodeD1StateButton, "Open command given via the path the laser will travel through.");
                                    }
                                    else if (node.Value.data == 0f)
                                    {
                                        this.diodeD1Led.State = Led.LedState.Red;
                                        this.diodeD1StateButton.Text = "Closed";
                                        base.SetToolTip(this.diodeD1StateButton, "Closed command given via the path the laser will travel through.");
                                    }
                                    // The panel is enabled whatever the access level or mode, and
                                    // the reset-all button follows access level even in Emulation.
                                    // The remaining diode 1 inputs need Service access and are set
                                    // only outside Emulation, while the label and state button are
                                    // enabled for every access level.
                                    this.diodeD1Panel.Enabled = true;
                                    this.diodeResetAllButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.diodeD1OnButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1OffButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1ResetButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1ApplyButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1Label.Enabled = true;
                                        this.diodeD1StateButton.Enabled = true;
                                        this.diodeD1PowerNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1Numeric2.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1Numeric3.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1Numeric4.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1Numeric5.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD1CheckBox.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                    // The tooltips are set after the enabled states above.
                                    this.InitDiodeD1ToolTips();
                                }
                                else if (param == StringTable.Get(47921))
                                {
                                    // While diodeD1PowerEditing is true the device value is not
                                    // written, so an edit in progress survives incoming data. The
                                    // diode 2 and diode 3 power numerics below have no such guard.
                                    if (!this.diodeD1PowerEditing)
                                    {
                                        this.diodeD1PowerNumeric.Value = (decimal) node.Value.data;
                                    }
                                }
                                else if (param == StringTable.Get(47930))
                                {
                                    this.diodeD2PowerNumeric.Value = (decimal) node.Value.data;
                                }
                                else if (param == StringTable.Get(42179))
                                {
                                    this.diodeD3PowerNumeric.Value = (decimal) node.Value.data;
                                }
                                else if (param == StringTable.Get(42188))
                                {
                                    // Readings use a format string and a unit suffix, both from
                                    // the string table. The counter labels below use ToString()
                                    // without a format, so they follow the current culture.
                                    this.diodeD1PowerLabel.Text = node.Value.data.ToString(StringTable.Get(41142)) + StringTable.Get(41139);
                                }
                                else if (param == StringTable.Get(42184))
                                {
                                    this.diodeD1CounterLabel1.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42193))
                                {
                                    this.diodeD1CounterLabel2.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42202))
                                {
                                    this.diodeD1CounterLabel3.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42211))
                                {
                                    this.diodeD1CounterLabel4.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42220))
                                {
                                    this.diodeD1ReadingLabel.Text = node.Value.data.ToString(StringTable.Get(41142)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42216))
                                {
                                    this.diodeD3ReadingLabel.Text = node.Value.data.ToString(StringTable.Get(41142)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42228))
                                {
                                    this.diodeD2ReadingLabel.Text = node.Value.data.ToString(StringTable.Get(41142)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42224))
                                {
                                    // Diode 2 follows the diode 1 pattern, with two differences:
                                    // its panel, label and state button are also tied to Service
                                    // access, and its tooltips come from the string table.
                                    this.diodeD2Initialized = true;
                                    if (node.Value.data == 1f)
                                    {
                                        this.diodeD2Led.State = Led.LedState.Green;
                                        this.diodeD2StateButton.Text = "Open";
                                        // The tooltip text is chosen from the same 1 or 0 value as
                                        // the LED, so a value other than 1 or 0 leaves the tooltip
                                        // unchanged as well.
                                        base.SetToolTip(this.diodeD2StateButton, StringTable.Get(41147));
                                    }
                                    else if (node.Value.data == 0f)
                                    {
                                        this.diodeD2Led.State = Led.LedState.Red;
                                        this.diodeD2StateButton.Text = "Closed";
                                        base.SetToolTip(this.diodeD2StateButton, StringTable.Get(41044));
                                    }
                                    // Every diode branch reapplies the reset-all rule, so the
                                    // button reflects the access level whenever any diode reports.
                                    this.diodeD2Panel.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    this.diodeResetAllButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.diodeD2OnButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2OffButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2ResetButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2ApplyButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2Label.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2StateButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2PowerNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2Numeric2.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2Numeric3.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2Numeric4.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2Numeric5.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD2CheckBox.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                    this.InitDiodeD2ToolTips();
                                }
                                else if (param == StringTable.Get(42236))
                                {
                                    this.diodeD1ValueLabel.Text = node.Value.data.ToString(StringTable.Get(41142));
                                }
                                else if (param == StringTable.Get(42232))
                                {
                                    this.diodeD2ValueLabel.Text = node.Value.data.ToString(StringTable.Get(41142));
                                }
                                else if (param == StringTable.Get(42116))
                                {
                                    this.diodeD2PowerLabel.Text = node.Value.data.ToString(StringTable.Get(41142)) + StringTable.Get(41139);
                                }
                                else if (param == StringTable.Get(42112))
                                {
                                    this.diodeD2CounterLabel1.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42121))
                                {
                                    this.diodeD2CounterLabel2.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42130))
                                {
                                    this.diodeD2CounterLabel3.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42139))
                                {
                                    this.diodeD2CounterLabel4.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42148))
                                {
                                    // Diode 3 repeats the diode 2 pattern with its own controls
                                    // and tooltip strings.
                                    this.diodeD3Initialized = true;
                                    if (node.Value.data == 1f)
                                    {
                                        this.diodeD3Led.State = Led.LedState.Green;
                                        this.diodeD3StateButton.Text = "Open";
                                        base.SetToolTip(this.diodeD3StateButton, StringTable.Get(41070));
                                    }
                                    else if (node.Value.data == 0f)
                                    {
                                        this.diodeD3Led.State = Led.LedState.Red;
                                        this.diodeD3StateButton.Text = "Closed";
                                        base.SetToolTip(this.diodeD3StateButton, StringTable.Get(40967));
                                    }
                                    this.diodeD3Panel.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    this.diodeResetAllButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.diodeD3OnButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3OffButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3ResetButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3ApplyButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3Label.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3StateButton.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3PowerNumeric.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3Numeric2.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3Numeric3.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3Numeric4.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3Numeric5.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                        this.diodeD3CheckBox.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                    this.InitDiodeD3ToolTips();
                                }
                                else if (param == StringTable.Get(42144))
                                {
                                    this.diodeD3ValueLabel.Text = node.Value.data.ToString(StringTable.Get(41142));
                                }
                                else if (param == StringTable.Get(42156))
                                {
                                    this.diodeD3PowerLabel.Text = node.Value.data.ToString(StringTable.Get(41142)) + StringTable.Get(41139);
                                }
                                else if (param == StringTable.Get(42152))
                                {
                                    this.diodeD3CounterLabel1.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42161))
                                {
                                    this.diodeD3CounterLabel2.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42170))
                                {
                                    this.diodeD3CounterLabel3.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42051))
                                {
                                    this.diodeD3CounterLabel4.Text = node.Value.data.ToString();
                                }
                                else if (param == StringTable.Get(42060))
                                {
                                    // Controller A values are only stored here. The labels and LED
                                    // are drawn after the loop from the fields, so a batch without
                                    // these nodes still redraws the last known values.
                                    this.controllerAActual = node.Value.data;
                                    this.controllerAPanel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42056))
                                {
                                    this.controllerASetpoint = node.Value.data;
                                    this.controllerASetpointNumeric.Value = (decimal) this.controllerASetpoint;
                                }
                                else if (param == StringTable.Get(42067))
                                {
                                    // The enabled flag and the counter are truncated to int; the
                                    // drawing after the loop compares them with exactly 1 and 0.
                                    this.controllerAEnabled = (int) node.Value.data;
                                }
                                else if (param == StringTable.Get(42078))
                                {
                                    this.controllerACounter = (int) node.Value.data;
                                }
                                else if (param == StringTable.Get(42086))
                                {
                                    this.controllerBActual = node.Value.data;
                                    this.controllerBPanel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42081))
                                {
                                    // The controller B setpoint goes straight into its numeric,
                                    // while its actual value, counter and state are stored for the
                                    // drawing after the loop.
                                    this.controllerBSetpointNumeric.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.controllerBSetpointNumeric.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(42089))
                                {
                                    this.controllerBCounter = (int) node.Value.data;
                                }
                                else if (param == StringTable.Get(42100))
                                {
                                    // The truncated state selects the LED and label after the
                                    // loop; codes outside 0 to 5 are left undrawn there.
                                    this.controllerBState = (int) node.Value.data;
                                }
                                else if (param == StringTable.Get(42111))
                                {
                                    this.controllerCActual = node.Value.data;
                                    this.controllerCPanel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42106))
                                {
                                    // Controller C mirrors controller B: the setpoint is shown
                                    // now, and the actual value, counter and state are stored for
                                    // later.
                                    this.controllerCSetpointNumeric.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.controllerCSetpointNumeric.Enabled = true;
                                    }
                                }
                                else if (param == StringTable.Get(41986))
                                {
                                    this.controllerCCounter = (int) node.Value.data;
                                }
                                else if (param == StringTable.Get(41997))
                                {
                                    this.controllerCState = (int) node.Value.data;
                                }
                                else if (param == StringTable.Get(41992))
                                {
                                    double num4 = node.Value.data;
                                    // Monitor values use a different format string from the string
                                    // table than the readings above.
                                    this.monitorValueLabel1.Text = num4.ToString(StringTable.Get(40977));
                                }
                                else if (param == StringTable.Get(42003))
                                {
                                    double num5 = node.Value.data;
                                    this.monitorValueLabel2.Text = num5.ToString(StringTable.Get(40977));
                                }
                                else if (param == StringTable.Get(42014))
                                {
                                    // Photodiodes: a strictly positive value gives green, and zero
                                    // or a negative value gives red. The voltage label gets a "V"
                                    // suffix. All eleven photodiode branches share this pattern.
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode1Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode1Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode1VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    // labelPDSetPower mirrors this photodiode only when
                                    // pdSetPowerTip equals its parameter name, so the label
                                    // follows whichever photodiode is selected there.
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42014)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42009))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode2Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode2Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode2VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42009)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42020))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode3Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode3Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode3VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42020)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42031))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode4Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode4Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode4VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42031)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42026))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode5Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode5Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode5VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42026)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42037))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode6Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode6Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode6VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42037)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42032))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode7Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode7Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode7VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42032)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42043))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode8Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode8Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode8VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42043)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42438))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode9Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode9Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode9VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42438)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42433))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode10Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode10Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode10VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42433)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if (param == StringTable.Get(42443))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.photodiode11Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.photodiode11Led.State = Led.LedState.Red;
                                    }
                                    this.photodiode11VoltageLabel.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    if (this.pdSetPowerTip.Equals(StringTable.Get(42443)))
                                    {
                                        this.labelPDSetPower.Text = node.Value.data.ToString(StringTable.Get(40977)) + "V";
                                    }
                                }
                                else if ((param == StringTable.Get(42453)) || (param == StringTable.Get(42461)) || (param == StringTable.Get(42469)) || (param == StringTable.Get(42477))
                                    || (param == StringTable.Get(42485)) || (param == StringTable.Get(42493)) || (param == StringTable.Get(42373)) || (param == StringTable.Get(42381))
                                    || (param == StringTable.Get(42389)) || (param == StringTable.Get(42397)) || (param == StringTable.Get(42404)))
                                {
                                    // Each of these groups accepts any of eleven parameter names,
                                    // but a value is applied only when the node's name equals the
                                    // one held in shgfundPParam and the value lies within the
                                    // control's range. One control therefore follows whichever
                                    // source name is selected, and values from the other ten are
                                    // ignored.
                                    if (((((decimal) node.Value.data) >= this.shgfundPFactor.Minimum) && (((decimal) node.Value.data) <= this.shgfundPFactor.Maximum)) && this.shgfundPParam.Equals(node.Value.param))
                                    {
                                        // updatingFromDevice is true only while the device value
                                        // is written, so code that checks it can tell this write
                                        // from a user edit.
                                        this.updatingFromDevice = true;
                                        this.shgfundPFactor.Value = (decimal) node.Value.data;
                                        this.updatingFromDevice = false;
                                    }
                                }
                                else if ((param == StringTable.Get(42411)) || (param == StringTable.Get(42417)) || (param == StringTable.Get(42311)) || (param == StringTable.Get(42317))
                                    || (param == StringTable.Get(42323)) || (param == StringTable.Get(42329)) || (param == StringTable.Get(42351)) || (param == StringTable.Get(42357))
                                    || (param == StringTable.Get(42363)) || (param == StringTable.Get(42241)) || (param == StringTable.Get(42262)))
                                {
                                    if (((((decimal) node.Value.data) >= this.shgfundIFactor.Minimum) && (((decimal) node.Value.data) <= this.shgfundIFactor.Maximum)) && this.shgfundIParam.Equals(node.Value.param))
                                    {
                                        this.updatingFromDevice = true;
                                        this.shgfundIFactor.Value = (decimal) node.Value.data;
                                        // The accepted value is also kept in peltierAverage, under
                                        // the same name and range conditions.
                                        this.peltierAverage = node.Value.data;
                                        this.updatingFromDevice = false;
                                    }
                                }
                                else if ((param == StringTable.Get(42267)) || (param == StringTable.Get(42272)) || (param == StringTable.Get(42293)) || (param == StringTable.Get(42298))
                                    || (param == StringTable.Get(42703)) || (param == StringTable.Get(42708)) || (param == StringTable.Get(42713)) || (param == StringTable.Get(42734))
                                    || (param == StringTable.Get(42739)) || (param == StringTable.Get(42744)) || (param == StringTable.Get(42636)))
                                {
                                    // Same selection rule, using outsideTempParam and the range of
                                    // outsideTempPFactor.
                                    if (((((decimal) node.Value.data) >= this.outsideTempPFactor.Minimum) && (((decimal) node.Value.data) <= this.outsideTempPFactor.Maximum)) && this.outsideTempPParam.Equals(node.Value.param))
                                    {
                                        this.updatingFromDevice = true;
                                        this.outsideTempPFactor.Value = (decimal) node.Value.data;
                                        this.updatingFromDevice = false;
                                    }
                                }
                                else if ((param == StringTable.Get(42640)) || (param == StringTable.Get(42662)) || (param == StringTable.Get(42668)) || (param == StringTable.Get(42674))
                                    || (param == StringTable.Get(42680)) || (param == StringTable.Get(42574)) || (param == StringTable.Get(42580)) || (param == StringTable.Get(42586))
                                    || (param == StringTable.Get(42592)) || (param == StringTable.Get(42614)) || (param == StringTable.Get(42619)))
                                {
                                    // Fan mode: the value must lie between 0 and the combo's item
                                    // count and the name must match fanMode. The value is
                                    // truncated to an index, so 1.7 selects index 1.
                                    if (((node.Value.data >= 0f) && (node.Value.data <= this.comboBoxFanMode.Items.Count)) && this.fanMode.Equals(node.Value.param))
                                    {
                                        this.updatingFromDevice = true;
                                        this.comboBoxFanMode.SelectedIndex = (int) node.Value.data;
                                        this.updatingFromDevice = false;
                                    }
                                }
                                else if ((param == StringTable.Get(42496)) || (param == StringTable.Get(42517)) || (param == StringTable.Get(42522)) || (param == StringTable.Get(42543))
                                    || (param == StringTable.Get(42548)) || (param == StringTable.Get(42553)) || (param == StringTable.Get(42958)) || (param == StringTable.Get(42963))
                                    || (param == StringTable.Get(42968)) || (param == StringTable.Get(42989)) || (param == StringTable.Get(42993)))
                                {
                                    // Same rule for the low-ignore combo, keyed by wflLowIgnore.
                                    if (((node.Value.data >= 0f) && (node.Value.data <= this.comboBoxWFLLowIgnore.Items.Count)) && this.wflLowIgnore.Equals(node.Value.param))
                                    {
                                        this.updatingFromDevice = true;
                                        this.comboBoxWFLLowIgnore.SelectedIndex = (int) node.Value.data;
                                        this.updatingFromDevice = false;
                                    }
                                }
                                else if (param == StringTable.Get(42885))
                                {
                                    this.auxValueLabel1.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42882))
                                {
                                    // A positive aux reading gives green and enables the aux
                                    // panel. Zero or a negative reading gives red but leaves the
                                    // panel's enabled state as it was.
                                    this.auxValueLabel2.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(40987);
                                    if (node.Value.data > 0f)
                                    {
                                        this.auxLed.State = Led.LedState.Green;
                                        this.auxPanel.Enabled = true;
                                    }
                                    else
                                    {
                                        this.auxLed.State = Led.LedState.Red;
                                    }
                                }
                                else if (param == StringTable.Get(42895))
                                {
                                    // The aux numerics are written in every mode and enabled for
                                    // Service access outside Emulation.
                                    this.auxNumeric1.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.auxNumeric1.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(42889))
                                {
                                    this.auxNumeric2.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.auxNumeric2.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(42899))
                                {
                                    this.auxNumeric3.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.auxNumeric3.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(42909))
                                {
                                    this.auxNumeric4.Value = (decimal) node.Value.data;
                                    if (this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation)
                                    {
                                        this.auxNumeric4.Enabled = this.dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
                                    }
                                }
                                else if (param == StringTable.Get(42919))
                                {
                                    // A positive sensor reading gives green, and zero or a
                                    // negative reading gives red. The panel is enabled as soon as
                                    // any reading arrives, whatever its value.
                                    if (node.Value.data > 0f)
                                    {
                                        this.sensor1Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.sensor1Led.State = Led.LedState.Red;
                                    }
                                    this.sensor1Label.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                    this.sensor1Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42915))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.sensor2Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.sensor2Led.State = Led.LedState.Red;
                                    }
                                    this.sensor2Label.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                    this.sensor2Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42927))
                                {
                                    // Readings A and B of a supply drive the same LED, so it shows
                                    // the result of whichever comes later in the list. Example: A
                                    // reads 12 and then B reads 0, so the LED ends red.
                                    if (node.Value.data > 0f)
                                    {
                                        this.supply1Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.supply1Led.State = Led.LedState.Red;
                                    }
                                    this.supply1LabelA.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(40996);
                                    this.supply1Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42923))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.supply1Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.supply1Led.State = Led.LedState.Red;
                                    }
                                    this.supply1LabelB.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                    this.supply1Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42935))
                                {
                                    // Reading C only updates its label and does not touch the LED.
                                    this.supply1LabelC.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42930))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.supply2Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.supply2Led.State = Led.LedState.Red;
                                    }
                                    this.supply2LabelA.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(40996);
                                    this.supply2Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42942))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.supply2Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.supply2Led.State = Led.LedState.Red;
                                    }
                                    this.supply2LabelB.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                    this.supply1Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42938))
                                {
                                    this.supply2LabelC.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42821))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.supply3Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.supply3Led.State = Led.LedState.Red;
                                    }
                                    this.supply3LabelA.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(40996);
                                    this.supply3Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42817))
                                {
                                    if (node.Value.data > 0f)
                                    {
                                        this.supply3Led.State = Led.LedState.Green;
                                    }
                                    else
                                    {
                                        this.supply3Led.State = Led.LedState.Red;
                                    }
                                    this.supply3LabelB.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                    this.supply3Panel.Enabled = true;
                                }
                                else if (param == StringTable.Get(42829))
                                {
                                    this.supply3LabelC.Text = node.Value.data.ToString(StringTable.Get(40977)) + StringTable.Get(41136);
                                }
                                else if (param == StringTable.Get(42824))
                                {
                                    // A null text leaves the label unchanged. Text starting with
                                    // the string-table prefix is replaced by the formatted numeric
                                    // value; any other text is shown as it is.
                                    if (node.Value.text != null)
                                    {
                                        if (node.Value.text.StartsWith(StringTable.Get(41007)) && node.Value.dataValid)
                                        {
                                            this.infoLabel1.Text = node.Value.data.ToString(StringTable.Get(41005));
                                        }
                                        else
                                        {
                                            this.infoLabel1.Text = node.Value.text;
                                        }
                                    }
                                }
                                else if (param == StringTable.Get(42837))
                                {
                                    if (node.Value.text != null)
                                    {
                                        this.infoLabel2.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42845))
                                {
                                    if (node.Value.text != null)
                                    {
                                        this.infoLabel3.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42853))
                                {
                                    if (node.Value.text != null)
                                    {
                                        this.infoLabel4.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42865))
                                {
                                    // Each readout parameter is shown in slot 1 when the first
                                    // selector holds its index, otherwise in slot 2 when the
                                    // second does. If both selectors hold the same index, only
                                    // slot 1 is updated.
                                    if (1 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        this.readoutValueText1.Text = node.Value.text;
                                    }
                                    else if (1 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        this.readoutValueText2.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42874))
                                {
                                    if (2 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        this.readoutValueText1.Text = node.Value.text;
                                    }
                                    else if (2 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        this.readoutValueText2.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42755))
                                {
                                    if (3 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        double value = Convert.ToDouble(node.Value.text);
                                        value /= 10.0;
                                        this.readoutValueText1.Text = Convert.ToString(value);
                                    }
                                    else if (3 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        double value2 = Convert.ToDouble(node.Value.text);
                                        value2 /= 10.0;
                                        this.readoutValueText2.Text = Convert.ToString(value2);
                                    }
                                }
                                else if (param == StringTable.Get(42764))
                                {
                                    if (4 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        double value = Convert.ToDouble(node.Value.text);
                                        value /= 10.0;
                                        this.readoutValueText1.Text = Convert.ToString(value);
                                    }
                                    else if (4 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        double value2 = Convert.ToDouble(node.Value.text);
                                        value2 /= 10.0;
                                        this.readoutValueText2.Text = Convert.ToString(value2);
                                    }
                                }
                                else if (param == StringTable.Get(42773))
                                {
                                    // Indices 5 and 6 pass the text through unscaled, as indices 1
                                    // and 2 do.
                                    if (5 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        this.readoutValueText1.Text = node.Value.text;
                                    }
                                    else if (5 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        this.readoutValueText2.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42782))
                                {
                                    if (6 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        this.readoutValueText1.Text = node.Value.text;
                                    }
                                    else if (6 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        this.readoutValueText2.Text = node.Value.text;
                                    }
                                }
                                else if (param == StringTable.Get(42791))
                                {
                                    if (3 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        // Before dividing by ten, the rounded integer is stored in
                                        // readoutRaw1, or in readoutRaw2 for slot 2. Example:
                                        // "235" stores 235 and shows 23.5; "235.5" stores 236,
                                        // because halves round to even, and shows 23.55.
                                        double raw = Convert.ToDouble(node.Value.text);
                                        this.readoutRaw1 = Convert.ToInt32(raw);
                                        raw /= 10.0;
                                        this.readoutRawText1.Text = Convert.ToString(raw);
                                    }
                                    else if (3 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        double raw2 = Convert.ToDouble(node.Value.text);
                                        this.readoutRaw2 = Convert.ToInt32(raw2);
                                        raw2 /= 10.0;
                                        this.readoutRawText2.Text = Convert.ToString(raw2);
                                    }
                                }
                                else if (param == StringTable.Get(42795))
                                {
                                    // Same raw handling for selector index 4.
                                    if (4 == this.readoutSelectCombo1.SelectedIndex)
                                    {
                                        double raw = Convert.ToDouble(node.Value.text);
                                        this.readoutRaw1 = Convert.ToInt32(raw);
                                        raw /= 10.0;
                                        this.readoutRawText1.Text = Convert.ToString(raw);
                                    }
                                    else if (4 == this.readoutSelectCombo2.SelectedIndex)
                                    {
                                        double raw2 = Convert.ToDouble(node.Value.text);
                                        this.readoutRaw2 = Convert.ToInt32(raw2);
                                        raw2 /= 10.0;
                                        this.readoutRawText2.Text = Convert.ToString(raw2);
                                    }
                                }
                            }
                        }
                        // This second chain runs for every accepted node, including invalid or NaN
                        // samples, because these names are acted on by their text or by their
                        // arrival alone.
                        param = node.Value.param;
                        if (param != null)
                        {
                            if (param == StringTable.Get(41002))
                            {
                                // Skipped while the logger is fetching its latest data. Otherwise
                                // the text is trimmed by sqlCe.TrimSerialNumber and written back
                                // into the node itself.
                                if ((node.Value.text != null) && !this.dataLogger.gettingLatestData)
                                {
                                    node.Value.text = this.dataLogger.sqlCe.TrimSerialNumber(node.Value.text);
                                    float serial;
                                    // A reconnect is requested only when the trimmed text is
                                    // non-empty, is neither of two string-table values, differs
                                    // from the known serial, and is not numerically equal to it.
                                    // Example: with known serial "1234", text "01234" with valid
                                    // data 1234 requests nothing, while "5678" requests a
                                    // reconnect.
                                    if ((node.Value.text != null) && (node.Value.text != StringTable.Get(41023)) && (node.Value.text != "") && (node.Value.text != StringTable.Get(41021)) && (node.Value.text != this.dataLogger.serialNumber)
                                        && !(node.Value.dataValid && float.TryParse(this.dataLogger.serialNumber, out serial) && (serial == node.Value.data)))
                                    {
                                        this.dataLogger.reconnect = true;
                                    }
                                }
                            }
                            else if ((param == StringTable.Get(41014)) || (param == StringTable.Get(41012)))
                            {
                                // The live-connection button is enabled when either of these names
                                // arrives, except in Emulation, where it is disabled.
                                this.liveConnectionButton.Enabled = this.dataLogger.connectionMode != DataLogger.ConnectionModes.Emulation;
                            }
                            else if (param == StringTable.Get(41010))
                            {
                                if ((node.Value.text != null) && !this.dataLogger.gettingLatestData)
                                {
                                    // Free text from the device goes to ProcessDeviceText, except
                                    // while the logger is fetching its latest data.
                                    this.ProcessDeviceText(node.Value.text);
                                }
                            }
                        }
                    }
                }
                // Modes 0 and 4 show averagePower, modes 2 and 5 show averagePowerCw, and modes 1
                // and 3 show a fixed string-table text. Any other mode shows a second fixed text.
                // This runs for every batch, even one that changed nothing.
                switch (this.averagePowerMode)
                {
                    case 0:
                        this.averagePowerLabel.Text = this.averagePower.ToString(StringTable.Get(41205));
                        break;

                    case 1:
                        this.averagePowerLabel.Text = StringTable.Get(41430);
                        break;

                    case 2:
                        this.averagePowerLabel.Text = this.averagePowerCw.ToString(StringTable.Get(41205));
                        break;

                    case 3:
                        this.averagePowerLabel.Text = StringTable.Get(41430);
                        break;

                    case 4:
                        this.averagePowerLabel.Text = this.averagePower.ToString(StringTable.Get(41205));
                        break;

                    case 5:
                        this.averagePowerLabel.Text = this.averagePowerCw.ToString(StringTable.Get(41205));
                        break;

                    default:
                        this.averagePowerLabel.Text = StringTable.Get(41433);
                        break;
                }
                // Controller B is drawn from its stored fields. States 0 and 5 count as off and 1
                // is green and counts as on. States 2, 3 and 4 add to numPending, numEnabling and
                // numDisabling. Any other state leaves the LED and label unchanged and counts
                // nothing.
                this.controllerBActualLabel.Text = this.controllerBActual.ToString(StringTable.Get(41142)) + StringTable.Get(41136);
                this.controllerBCounterLabel.Text = StringTable.Get(41462) + this.controllerBCounter.ToString();
                if (this.controllerBState == 0)
                {
                    this.controllerBLed.State = Led.LedState.Off;
                    this.controllerBStateLabel.Text = StringTable.Get(41471);
                    this.numOff++;
                }
                else if (this.controllerBState == 1)
                {
                    this.controllerBLed.State = Led.LedState.Green;
                    this.controllerBStateLabel.Text = StringTable.Get(41466);
                    this.numOn++;
                }
                else if (this.controllerBState == 2)
                {
                    this.controllerBLed.State = Led.LedState.Off;
                    this.controllerBStateLabel.Text = StringTable.Get(41347);
                    this.numPending++;
                }
                else if (this.controllerBState == 3)
                {
                    this.controllerBLed.State = Led.LedState.Off;
                    this.controllerBStateLabel.Text = StringTable.Get(41355);
                    this.numEnabling++;
                }
                else if (this.controllerBState == 4)
                {
                    this.controllerBLed.State = Led.LedState.Off;
                    this.controllerBStateLabel.Text = StringTable.Get(41364);
                    this.numDisabling++;
                }
                else if (this.controllerBState == 5)
                {
                    this.controllerBLed.State = Led.LedState.Off;
                    this.controllerBStateLabel.Text = StringTable.Get(41369);
                    this.numOff++;
                }
                // Controller C uses the same state table and counters as controller B.
                this.controllerCActualLabel.Text = this.controllerCActual.ToString(StringTable.Get(41142)) + StringTable.Get(41136);
                this.controllerCCounterLabel.Text = StringTable.Get(41462) + this.controllerCCounter.ToString();
                if (this.controllerCState == 0)
                {
                    this.controllerCLed.State = Led.LedState.Off;
                    this.controllerCStateLabel.Text = StringTable.Get(41471);
                    this.numOff++;
                }
                else if (this.controllerCState == 1)
                {
                    this.controllerCLed.State = Led.LedState.Green;
                    this.controllerCStateLabel.Text = StringTable.Get(41466);
                    this.numOn++;
                }
                else if (this.controllerCState == 2)
                {
                    this.controllerCLed.State = Led.LedState.Off;
                    this.controllerCStateLabel.Text = StringTable.Get(41347);
                    this.numPending++;
                }
                else if (this.controllerCState == 3)
                {
                    this.controllerCLed.State = Led.LedState.Off;
                    this.controllerCStateLabel.Text = StringTable.Get(41355);
                    this.numEnabling++;
                }
                else if (this.controllerCState == 4)
                {
                    this.controllerCLed.State = Led.LedState.Off;
                    this.controllerCStateLabel.Text = StringTable.Get(41364);
                    this.numDisabling++;
                }
                else if (this.controllerCState == 5)
                {
                    this.controllerCLed.State = Led.LedState.Off;
                    this.controllerCStateLabel.Text = StringTable.Get(41369);
                    this.numOff++;
                }
                this.controllerAActualLabel.Text = this.controllerAActual.ToString(StringTable.Get(41142)) + StringTable.Get(41136);
                this.controllerACounterLabel.Text = StringTable.Get(41381) + this.controllerACounter.ToString();
                // Controller A is green only when its actual value is non-zero, its counter is 0,
                // its enabled flag is 1, and it is within 0.5 of its setpoint. Example: actual
                // 25.3 with setpoint 25.0 is green and adds to numOn; 25.6 is Off and adds to
                // numOff. Each batch adds exactly one to numOn or numOff for controller A.
                if ((this.controllerAActual != 0.0) && (this.controllerACounter == 0) && (this.controllerAEnabled == 1) && (Math.Abs(this.controllerAActual - this.controllerASetpoint) < 0.5))
                {
                    this.controllerALed.State = Led.LedState.Green;
                    this.numOn++;
                }
                else
                {
                    this.controllerALed.State = Led.LedState.Off;
                    this.numOff++;
                }
                // The summary is refreshed only after all three controllers have been counted, so
                // it sees this batch's totals.
                this.UpdateStatusSummary();
                // firstRunSinceConnect is cleared only when a batch finishes. If an exception
                // reaches the catch first, the next batch is again treated as a first run, with
                // diode filtering and every node accepted.
                this.firstRunSinceConnect = false;
                // The form is cleared whenever reconnect is set at this point, whether by this
                // batch's serial check or otherwise.
                if (this.dataLogger.reconnect)
                {
                    this.ClearForm();
                }
                // The details list view and its row collection are cleared together after diode
                // nodes were removed, which keeps the two in step.
                if (flag)
                {
                    this.detailsListView.Items.Clear();
                    this.detailsListRows.Clear();
                }
            }
            catch (Exception exception)
            {
                // The exception is logged at Error level with its full text and is not rethrown,
                // so the caller and any thread blocked in Invoke carry on.
                this.dataLogger.DebugText(NotificationDetails.Level.Error, "Exception caught while processing data received from Device: " + exception.ToString());
            }
            // Runs after the try/catch on every path that passed the early returns, balancing the
            // increment above.
            this.onNewDataRunning--;
        }
    }
}
