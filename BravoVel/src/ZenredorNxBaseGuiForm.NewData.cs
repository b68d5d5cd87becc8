/*
 * Copies a batch of logged device parameters into this form's controls and cached fields.
 * OnNewData re-runs itself on the UI thread when called from another thread, then walks the linked
 * list node by node. It first unlinks entries for options that are not installed. It then sends
 * each current, valid numeric value by parameter name to LEDs, labels, up-downs and crystal-list
 * rows, and checks text values that may set the logger's reconnect flag. Cached fields such as
 * pulseDeleteMode and baseplateTempLimit are read by several cases, so the order of entries in a
 * batch affects the result. After the walk it refreshes the baseplate LED once, starts the worker
 * threads and clears the form or details list when asked to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlTypes;
using Microsoft.Win32;
using DraveLia;
using CommsLibrary;
using BaseGui;
using Microsoft.Office.Interop.Excel;

namespace BravoVel
{
    public partial class ZenredorNxBaseGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Handles one batch from the data logger. The catch at the end logs any exception from a
        /// case, stops work on the rest of the batch and skips the post-loop steps. Such exceptions
        /// include an up-down value outside its range, a NaN cast to decimal, or a prefixed name
        /// with no ':' part.
        /// </summary>
        public void OnNewData(LogDataList paramsList)
        {
            // A batch can arrive after the form has closed. Touching its controls then would
            // throw, so the batch is dropped.
            if (IsDisposed)
                return;
            // Control updates must run on the UI thread. Invoke blocks the calling logger thread
            // until this same method has finished on the UI thread, so batches are applied one at
            // a time and in order.
            if (InvokeRequired)
            {
                // If newDataDelegate is null, a batch that arrives off the UI thread is dropped,
                // not marshalled.
                if (newDataDelegate != null)
                {
                    DataLogger.NewDataDelegate dataDelegate = new DataLogger.NewDataDelegate(OnNewData);              
                    Invoke(dataDelegate, new object[] { paramsList });
                }
                // The off-thread call returns here; the real work already ran inside Invoke on the
                // UI thread.
                return;
            }
            if (paramsList == null)
            {
                return;
            }
            // Raised for the length of the processing and lowered at the very end. The decrement
            // sits after the catch, so a caught exception still brings the counter back.
            onNewDataRunning++;
            try
            {
                // Collected across the whole batch so SetBaseplateTempLed runs once, even if the
                // temperature and its min and max all arrive together.
                bool baseplateTempChanged = false;
                LinkedListNode<LogData> node = paramsList.First;
                // Set when any entry was dropped because its option is not installed; the details
                // list is then cleared after the walk.
                bool clearDetails = false;
                while (node != null)
                {
                    // Each pass unlinks one node whose parameter belongs to a missing option: the
                    // second or third harmonic, the ax option or a second diode. Only the
                    // registrationInfoShg test also needs isFirstLoad; the other four tests apply
                    // on every call. A run of several such nodes in a row is removed before any of
                    // them is handled.
                    while (isFirstLoad && !shgInstalled && node.Value.param.IndexOf("registrationInfoShg") >= 0 || !thgInstalled && node.Value.param.IndexOf("regInfoThg") >= 0 || !axInstalled && node.Value.param.IndexOf("diode1CurrentPercent") >= 0 || !twoDiodesInstalled && node.Value.param.IndexOf("diode2CurrentPercent") >= 0 || !twoDiodesInstalled && node.Value.param.IndexOf("user.diode2CurrentOverride") >= 0)
                    {
                        // Next is read before Remove, because a removed node no longer links to
                        // the rest of the list.
                        LinkedListNode<LogData> next = node.Next;
                        dataLogger.paramsList.Remove(node);
                        node = next;
                        clearDetails = true;
                        if (node == null)
                            break;
                    }
                    // The inner loop can stop at the end of the list, so the null must be checked
                    // again before node.Value is read.
                    if (node == null)
                        break;
                    // A node is handled when it is at least as new as the batch timestamp (or is a
                    // "details" entry) and was not assumed. In simulation mode and on the first
                    // load, every node is handled so the form fills completely. Stale or assumed
                    // values are skipped and left in the list.
                    if ((node.Value.timeStamp >= paramsList.timeStamp || node.Value.param.StartsWith("details")) && !node.Value.assumedValue 
                        || dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation || isFirstLoad)
                    {
                        // Numeric cases run only for valid data. The text switch further down runs
                        // regardless, because those entries carry their value in text.
                        if (node.Value.dataValid)
                        {
                            switch (node.Value.param)
                            {
                                case "temperatureControl":
                                    // Codes 1, 2 and 3 all mean on and 0 means off. Any other code
                                    // leaves the LED and text as they were.
                                    if (node.Value.data == 1 || node.Value.data == 2 || node.Value.data == 3)
                                    {
                                        keySwitchLed.State = Led.LedState.Yellow;
                                        keySwitchText.Text = "Key switch is turned on. Temperature control is on.";
                                    }
                                    else if (node.Value.data == 0)
                                    {
                                        keySwitchLed.State = Led.LedState.Gray;
                                        keySwitchText.Text = "Key switch is turned off. Temperature control is off";
                                    }
                                    break;
                                case "pulsingOn":
                                    // The value is stored even when it is neither 0 nor 1. The LED
                                    // and button text then keep their last state, but the labels
                                    // below are still refreshed.
                                    pulsingOn = (int)node.Value.data;
                                    if (pulsingOn == 1)
                                    {
                                        crystalLed.State = Led.LedState.Yellow;
                                        connectionStatusLabel.Text = "On";
                                        pulsingButton.Text = "Off";
                                    }
                                    else if (pulsingOn == 0)
                                    {
                                        crystalLed.State = Led.LedState.Gray;
                                        connectionStatusLabel.Text = "Off";
                                        pulsingButton.Text = "On";
                                    }
                                    // In simulation the button is never enabled here, so the user
                                    // cannot send commands to a simulated device.
                                    if (dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation)
                                    {
                                        pulsingButton.Enabled = true;
                                    }
                                    // Both value labels are refreshed here, so they pick up the
                                    // new pulsing state.
                                    UpdateSecondaryValueLabel();
                                    UpdateMainValueLabel();
                                    break;
                                case "deviceEnabled":
                                    // Works the same way as pulsingOn: 0 and 1 set the LED, label
                                    // and button text, and other values only update diodesOn.
                                    diodesOn = (int)node.Value.data;
                                    if(diodesOn == 1)
                                    {
                                        diodesLed.State = Led.LedState.Yellow;
                                        diodesLabel.Text = "On";
                                        diodesButton.Text = "Off";
                                    }
                                    else if(diodesOn == 0)
                                    {
                                        diodesLed.State = Led.LedState.Gray;
                                        diodesLabel.Text = "Off";
                                        diodesButton.Text = "On";
                                    }
                                    if(dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation)
                                    {
                                        diodesButton.Enabled = true;
                                    }
                                    break;
                                case "currentRepRate":
                                    // The device value is divided by 1000 before it is shown, for
                                    // example 25000 becomes 25 in repRateUpDown.
                                    fhgTempValue = node.Value.data / 1000f;
                                    // Assigning a value outside the up-down's Minimum/Maximum
                                    // throws. The outer catch then drops the rest of the batch.
                                    repRateUpDown.Value = (decimal)fhgTempValue;
                                    repRateUpDown.Enabled = true;
                                    break;
                                case "currentBurstLength":
                                    burstLength = (int)node.Value.data;
                                    bpUpDown.Value = (decimal)burstLength;
                                    bpUpDown.Enabled = true;
                                    break;
                                case "triggerMode":
                                    triggerMode = (int)node.Value.data;
                                    // An out-of-range code leaves the combo box's selection and
                                    // enabled state unchanged rather than throwing on
                                    // SelectedIndex.
                                    if (triggerMode >= 0 && triggerMode < tmComboBox.Items.Count)
                                    {
                                        tmComboBox.SelectedIndex = triggerMode;
                                        tmComboBox.Enabled = true;
                                    }
                                    break;
                                case "pulseMode":
                                    pulseMode = (int)node.Value.data;
                                    if (pulseMode >= 0 && pulseMode < pmComboBox.Items.Count)
                                    {
                                        pmComboBox.SelectedIndex = pulseMode;
                                        pmComboBox.Enabled = true;
                                    }
                                    break;
                                case "pulseDeleteMode":
                                    // Maps the device mode to a combo box index. Mode 2 is the
                                    // first regular entry, and an optional "Off to None" entry at
                                    // the top shifts every index by one.
                                    pulseDeleteMode = (int)node.Value.data;
                                    // Example: mode 4 gives 2 without the extra entry and 3 once
                                    // it is present; mode 1 gives -1 before the insertion.
                                    int item = pulseDeleteMode - 2;
                                    // The extra entry is inserted only once, the first time mode 1
                                    // is reported. From then on its presence alone shifts the
                                    // index.
                                    if (pdComboBox.Items[0].ToString() == "Off to None")
                                        item++;
                                    else if (pulseDeleteMode == 1)
                                    {
                                        // Example: mode 1 with no extra entry yet inserts it and
                                        // raises item from -1 to 0, so "Off to None" is selected.
                                        pdComboBox.Items.Insert(0, "Off to None");
                                        item++;
                                    }
                                    // Modes below 1, or modes whose index passes the end of the
                                    // list, leave the selection and enabled state untouched.
                                    if (item >= 0 && item < pdComboBox.Items.Count)
                                    {
                                        pdComboBox.SelectedIndex = item;
                                        pdComboBox.Enabled = true;
                                    }
                                    // Runs even when the index was rejected, so the dependent
                                    // up-downs follow the newly stored pulseDeleteMode.
                                    UpdateUpDownEnabledStates();
                                    break;
                                case "pulseOffTime":
                                    fhgEnergyValue = node.Value.data;
                                    rfatUpDown.Value = (decimal)fhgEnergyValue;
                                    rfatUpDown.Enabled = true;
                                    break;
                                case "minPulseOnTime":
                                    outputEnergyValue = node.Value.data;
                                    pepUpDown.Value = (decimal)outputEnergyValue;
                                    pepUpDown.Enabled = true;
                                    break;
                                case "user.enablePulseOffEnable":
                                    // Only an exact 1.0 checks the box; any other value, including
                                    // 2, clears it.
                                    if (node.Value.data == 1.0)
                                        peonCheckBox.Checked = true;
                                    else
                                        peonCheckBox.Checked = false;
                                    peonCheckBox.Enabled = true;
                                    break;
                                case "user.enablePulseDelay":
                                    if (node.Value.data == 1.0)
                                        rfCheckBox.Checked = true;
                                    else
                                        rfCheckBox.Checked = false;
                                    rfCheckBox.Enabled = true;
                                    break;
                                case "took.":
                                    pulseEnergyOffset = node.Value.data;
                                    dtoUpDown.Value = (decimal)pulseEnergyOffset;
                                    dtoUpDown.Enabled = true;
                                    break;
                                case "tidst.":
                                    diodeCurrentOffset = node.Value.data;
                                    pditUpDown.Value = (decimal)diodeCurrentOffset;
                                    pditUpDown.Enabled = true;
                                    break;
                                case "pddst.":
                                    powerOffset = node.Value.data;
                                    pddtUpDown.Value = (decimal)powerOffset;
                                    pddtUpDown.Enabled = true;
                                    break;
                                case "tiaxT.":
                                    tempSetpoint = node.Value.data;
                                    tomaxUpDown.Value = (decimal)tempSetpoint;
                                    tomaxUpDown.Enabled = true;
                                    break;
                                case "tiinT.":
                                    tempOffset = node.Value.data;
                                    tominUpDown.Value = (decimal)tempOffset;
                                    tominUpDown.Enabled = true;
                                    break;
                                case "pulseDelayOffDataLimit":
                                    humidityLimit = node.Value.data;
                                    rlUpDown.Value = (decimal)humidityLimit;
                                    rlUpDown.Enabled = true;
                                    break;
                                case "syncOutTOFF":
                                    shgEnergyValue = node.Value.data;
                                    rsUpDown.Value = (decimal)shgEnergyValue;
                                    rsUpDown.Enabled = true;
                                    break;
                                case "thermoTrackTimeout":
                                    thgEnergyValue = node.Value.data;
                                    rtoUpDown.Value = (decimal)thgEnergyValue;
                                    rtoUpDown.Enabled = true;
                                    break;
                                case "thermoTrackHeatingShutoffTimeout":
                                    diode1CurrentMin = node.Value.data;
                                    thtUpDown.Value = (decimal)diode1CurrentMin;
                                    // Enabled state follows the pulseDeleteMode held at this
                                    // moment. If pulseDeleteMode arrives later in the same batch,
                                    // this control is not re-evaluated until its own parameter
                                    // comes again.
                                    thtUpDown.Enabled = pulseDeleteMode == 5 || pulseDeleteMode == 6;
                                    break;
                                case "thermoTrackHeatingMaxTime":
                                    diode2CurrentMin = node.Value.data;
                                    thmtUpDown.Value = (decimal)diode2CurrentMin;
                                    // Unlike the previous control, this one is enabled only for
                                    // mode 5.
                                    thmtUpDown.Enabled = pulseDeleteMode == 5;
                                    break;
                                case "user.enableThermoTrackPulseOffDelay":
                                    if (node.Value.data == 1.0)
                                        tepenCheckBox.Checked = true;
                                    else
                                        tepenCheckBox.Checked = false;
                                    // This and the following thermoTrack offset and denominator
                                    // controls are enabled only in mode 6. They have the same
                                    // order dependency on pulseDeleteMode within a batch.
                                    tepenCheckBox.Enabled = pulseDeleteMode == 6;
                                    break;
                                case "thermoTrackPulseOffDelayTemperatureOffset":
                                    shgCurrentMin = node.Value.data;
                                    tepioffUpDown.Value = (decimal)shgCurrentMin;
                                    tepioffUpDown.Enabled = pulseDeleteMode == 6;
                                    break;
                                case "thermoTrackPulseOffDelayTemperatureOffsetMax":
                                    tepioffmaxValue = node.Value.data;
                                    tepioffmaxUpDown.Value = (decimal)tepioffmaxValue;
                                    tepioffmaxUpDown.Enabled = pulseDeleteMode == 6;
                                    break;
                                case "thermoTrackPulseOffDelayReductionDenominator":
                                    fhgCurrentMin = node.Value.data;
                                    tepirdUpDown.Value = (decimal)fhgCurrentMin;
                                    tepirdUpDown.Enabled = pulseDeleteMode == 6;
                                    break;
                                case "thermoTrackPulseOffDelayReductionDenominatorMax":
                                    outputCurrentMin = node.Value.data;
                                    tepirdmaxUpDown.Value = (decimal)outputCurrentMin;
                                    tepirdmaxUpDown.Enabled = pulseDeleteMode == 6;
                                    break;
                                case "xtal.currentPercent":
                                    // One percentage drives two up-downs. Both must accept the
                                    // value within their ranges, or the second assignment is
                                    // skipped by the exception.
                                    shgTempValue = node.Value.data;
                                    currentPercentUpDown.Value = (decimal)shgTempValue;
                                    currentPercentUpDown.Enabled = true;
                                    diode1CurrentPercentUpDown.Value = (decimal)shgTempValue;
                                    diode1CurrentPercentUpDown.Enabled = true;
                                    break;
                                case "user.diode2CurrentOverride":
                                    thgTempValue = node.Value.data;
                                    fhgUpDown.Value = (decimal)thgTempValue;
                                    fhgUpDown.Enabled = true;
                                    break;
                                case "tddd.pd.ca":
                                    pulseEnergyValue = node.Value.data;
                                    // Shown with one decimal and a " C" suffix. For example, 23.46
                                    // displays as "23.5 C".
                                    pulseStatusLabel.Text = pulseEnergyValue.ToString("F1") + " C";
                                    pulsingStartButton.Enabled = true;
                                    break;
                                case "shg.t.o":
                                    pulseEnergyLimit = node.Value.data;
                                    // The up-down is updated but not enabled here, unlike most of
                                    // the other setpoint cases.
                                    crystalOffsetUpDown.Value = (decimal)pulseEnergyLimit;
                                    break;
                                case "tddd.pd.er":
                                    pulseCountValue = (int)node.Value.data;
                                    frequencyLabel.Text = "Count: " + pulseCountValue.ToString();
                                    break;
                                case "shg.o.d":
                                    baseplateStatus = (int)node.Value.data;
                                    // The status code is stored first, because
                                    // UpdateBaseplateStatus reads the cached fields.
                                    UpdateBaseplateStatus();
                                    break;
                                case "shg.o.i":
                                    baseplateOptimizing = (int)node.Value.data;
                                    // Any positive value counts as optimizing, and the button then
                                    // offers to stop.
                                    if (baseplateOptimizing > 0)
                                        shgOptimizeButton.Text = "Stop Optimizing";
                                    else
                                        shgOptimizeButton.Text = "Start Optimizing";
                                    shgOptimizeButton.Enabled = !(dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation);
                                    UpdateBaseplateStatus();
                                    // The optimization check runs only while shgOptimization
                                    // reports status 0.
                                    if ((int)shgOptimization.status == 0)
                                        CheckShgOptimization();
                                    break;
                                case "thg.o.r":
                                // The thg and fhg variants share one set of controls, so whichever
                                // of the two the device reports fills the same fields.
                                case "fhg.o.r":
                                    spotTempValue = node.Value.data;
                                    thgFhgText1.Text = spotTempValue.ToString("F1") + " C";
                                    tghFhgGraphButton.Enabled = true;
                                    break;
                                case "thg.o.s":
                                case "fhg.o.s":
                                    spotTempLimit = node.Value.data;
                                    thgFhgSetUpDown.Value = (decimal)spotTempLimit;
                                    break;
                                case "thg.o.c":
                                case "fhg.o.c":
                                    heartbeatCount = (int)node.Value.data;
                                    thgFhgText2.Text = "Count: " + heartbeatCount.ToString();
                                    break;
                                case "thg.o.d":
                                case "fhg.o.d":
                                    heartbeatLimit = (int)node.Value.data;
                                    UpdateThgFhgStatus();
                                    break;
                                // Apart from the check it triggers, this case matches the fhg.o.i
                                // case below. This one tests thgOptimization and calls
                                // CheckThgOptimization.
                                case "thg.o.i":
                                    thgFhgOptimizing = (int)node.Value.data;
                                    if (thgFhgOptimizing>0)
                                    {
                                        thgFhgOptimizeButton.Text = "Stop Optimizing";
                                    }
                                        
                                    else
                                    {
                                        thgFhgOptimizeButton.Text = "Start Optimizing";
                                    }
                                        
                                    thgFhgOptimizeButton.Enabled = !(dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation);
                                    UpdateThgFhgStatus();
                                    if ((int)thgOptimization.status == 0)
                                        CheckThgOptimization();
                                    break;
                                case "fhg.o.i":
                                    thgFhgOptimizing = (int)node.Value.data;
                                    if (thgFhgOptimizing > 0)
                                    {
                                        thgFhgOptimizeButton.Text = "Stop Optimizing";
                                    }

                                    else
                                    {
                                        thgFhgOptimizeButton.Text = "Start Optimizing";
                                    }
                                    
                                    thgFhgOptimizeButton.Enabled = !(dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation);
                                    UpdateThgFhgStatus();
                                    // The fhg variant tests crystalOptimization, not a separate
                                    // fhg field, before calling CheckFhgOptimization.
                                    if ((int)crystalOptimization.status == 0)
                                        CheckFhgOptimization();
                                    break;
                                case "diode1CurrentActual":
                                // The actual and set names store into the same field, so the
                                // readout shows whichever arrived last in the batch.
                                case "diode1Current":
                                    diode1CurrentValue = node.Value.data;
                                    // Each of these cases only stores its value and lets
                                    // UpdateSecondaryReadout rebuild the readout from all cached
                                    // fields. A partial update still shows the other fields' last
                                    // values.
                                    UpdateSecondaryReadout();
                                    break;
                                case "diode2CurrentPercentActual":
                                case "diode2CurrentPercentSet":
                                    diode2CurrentPercentValue = node.Value.data;
                                    UpdateSecondaryReadout();
                                    break;
                                case "primaryMax":
                                case "primaryMaximum":
                                    primaryMax = node.Value.data;
                                    UpdateSecondaryReadout();
                                    break;
                                case "diode1CurrentPercentActual":
                                    diode1CurrentPercentValue = node.Value.data;
                                    UpdateSecondaryReadout();
                                    break;
                                case "diode2CurrentActual":
                                    diode2CurrentValue = node.Value.data;
                                    UpdateSecondaryReadout();
                                    break;
                                case "secondaryMax":
                                    secondaryMax = node.Value.data;
                                    UpdateSecondaryReadout();
                                    break;
                                case "diode1TempsActual":
                                    shgPowerValue = node.Value.data;
                                    // A reading of -1 or lower shows "N/A". For example, -1
                                    // displays as "N/A" and 0 displays as "0.0 W".
                                    if (shgPowerValue > -1)
                                        shgStatusLabel.Text = shgPowerValue.ToString("F1") + " W";
                                    else
                                        shgStatusLabel.Text = "N/A";
                                    shgSetButton.Enabled = true;
                                    diode12CurrentGraphButton.Enabled = true;
                                    break;
                                case "diode1TempsTarget":
                                    fhgPowerValue = node.Value.data;
                                    shgPercentUpDown.Value = (decimal)fhgPowerValue;
                                    // The LED is yellow only for a positive target; zero or a
                                    // negative target greys it.
                                    if (fhgPowerValue > 0)
                                        shgLed.State = Led.LedState.Yellow;
                                    else
                                        shgLed.State = Led.LedState.Gray;
                                    break;
                                case "diode1VoltageActual":
                                    outputPowerValue = node.Value.data;
                                    photodiodeCurrentUpDown.Value = (decimal)outputPowerValue;
                                    break;
                                case "diode1VoltageTarget":
                                    // Only cached; no control is updated for this parameter.
                                    thgPowerValue = node.Value.data;
                                    break;
                                case "diode2TempsActual":
                                    chillerTempValue = node.Value.data;
                                    // The label text uses a " W" suffix with one decimal, for
                                    // example 3.25 shows as "3.3 W" (rounded).
                                    crystalLabel5.Text = chillerTempValue.ToString("F1") + " W";
                                    crystalSetupButton.Enabled = true;
                                    diode12CurrentGraphButton.Enabled = true;
                                    break;
                                case "diode2TempsTarget":
                                    rodTempValue = node.Value.data;
                                    crystalUpDown.Value = (decimal)rodTempValue;
                                    if (rodTempValue > 0)
                                        crystalLed2.State = Led.LedState.Yellow;
                                    else
                                        crystalLed2.State = Led.LedState.Gray;
                                    break;
                                case "diode2VoltageActual":
                                    rodTempLimit = node.Value.data;
                                    photodiodeOffsetUpDown.Value = (decimal)rodTempLimit;
                                    break;
                                case "diode2VoltageTarget":
                                    // Only cached, like diode1VoltageTarget.
                                    chillerTempLimit = node.Value.data;
                                    break;
                                case "intbp":
                                    baseplateTemp = node.Value.data;
                                    optimizationStatusLabel.Text = baseplateTemp.ToString("F1") + " C";
                                    // Setting the flag defers the LED update until after the loop,
                                    // once min and max have also been read.
                                    baseplateTempChanged = true;
                                    pulseResetButton.Enabled = true;
                                    break;
                                case "intbpmn":
                                    btMin = node.Value.data;
                                    baseplateTempChanged = true;
                                    break;
                                case "intbpmx":
                                    btMax = node.Value.data;
                                    baseplateTempChanged = true;
                                    break;
                                case "intrhu":
                                    humidity = node.Value.data;
                                    thgLabel3.Text = humidity.ToString("F0") + " %";
                                    // The LED is yellow below 8 and green from 8 up. For example,
                                    // 7.9 gives yellow and 8.0 gives green. The label is rounded
                                    // to whole percent.
                                    if (humidity < 8)
                                        thgLed.State = Led.LedState.Yellow;
                                    else
                                        thgLed.State = Led.LedState.Green;
                                    thgStartButton.Enabled = true;
                                    break;
                                case "targetSpotTemperatureActual":
                                    baseplateTempLimit = node.Value.data;
                                    optimizationLabel2.Text = baseplateTempLimit.ToString("F1") + " C";
                                    diodesStartButton.Enabled = true;
                                    // The LED turns yellow only when the actual value is nonzero,
                                    // the TCS code is 0, and actual and target are within 1 of
                                    // each other. For example, actual 45.3 and target 45.0 differ
                                    // by 0.3, so it turns yellow.
                                    if (baseplateTempLimit != 0 && optimizationStepCount == 0 && Math.Abs(baseplateTempLimit - baseplateTempOffset) <= 1)
                                        pulsingLed.State = Led.LedState.Yellow;
                                    else
                                        pulsingLed.State = Led.LedState.Off;
                                    break;
                                case "targetSpotTemperatureTarget":
                                    // The same test runs here, so the LED is right whichever of
                                    // actual or target arrives second.
                                    baseplateTempOffset = node.Value.data;
                                    photodiodeUpDown.Value = (decimal)baseplateTempOffset;
                                    if (baseplateTempLimit != 0 && optimizationStepCount == 0 && Math.Abs(baseplateTempLimit - baseplateTempOffset) <= 1)
                                        pulsingLed.State = Led.LedState.Yellow;
                                    else
                                        pulsingLed.State = Led.LedState.Off;
                                    diodesStartButton.Enabled = true;
                                    break;
                                case "temperatureStatus":
                                    lastErrorCode = (int)node.Value.data;
                                    // Code 1 shows "Converged" and 0 shows "Converging". Any other
                                    // code blanks the label.
                                    if (lastErrorCode == 1)
                                        interlockLabel1.Text = "Converged";
                                    else if (lastErrorCode == 0)
                                        interlockLabel1.Text = "Converging";
                                    else
                                        interlockLabel1.Text = "";
                                    diodesStartButton.Enabled = true;
                                    break;
                                case "temperatureControlStatus":
                                    // The code is cached because the spot temperature LED test
                                    // requires it to be 0.
                                    optimizationStepCount = (int)node.Value.data;
                                    shgValueLabel.Text = "TCS Code: " + optimizationStepCount.ToString();
                                    diodesStartButton.Enabled = true;
                                    break;
                                case "outputPower":
                                    // The value is taken as a crystal selection. UpdateCrystalInfo
                                    // then refreshes the summary from the cached crystal fields.
                                    SelectCrystal((int)node.Value.data);
                                    UpdateCrystalInfo();
                                    break;
                                case "power2nd":
                                    crystalValue = node.Value.data;
                                    // The row index is 1-based: currentIndex must be between 1 and
                                    // the number of list items. Zero means no row is written, but
                                    // the summary still refreshes.
                                    if (crystalListView.Items.Count >= currentIndex && currentIndex > 0)
                                        UpdateCrystalRow(currentIndex, node.Value.data, -1, -1, -1, -1);
                                    UpdateCrystalInfo();
                                    break;
                                case "power2ndBase":
                                    crystalBaseline = node.Value.data;
                                    UpdateCrystalInfo();
                                    break;
                                case "powerInt":
                                    if (crystalListView.Items.Count >= currentIndex && currentIndex > 0)
                                        UpdateCrystalRow(currentIndex, -1, (int)Math.Round((double)node.Value.data, 0), -1, -1, -1);
                                    break;
                                case "powerCooling":
                                    // This column is written only when hasSpotTemperature is set,
                                    // unlike the other per-row values.
                                    if (crystalListView.Items.Count >= currentIndex && currentIndex > 0 && hasSpotTemperature)
                                        UpdateCrystalRow(currentIndex, -1, -1, node.Value.data, -1, -1);
                                    break;
                                case "powerLng":
                                    if (crystalListView.Items.Count >= currentIndex && currentIndex > 0)
                                        UpdateCrystalRow(currentIndex, -1, -1, -1, node.Value.data, -1);
                                    break;
                                case "highMinusLowControlTemperature":
                                    if (crystalListView.Items.Count >= currentIndex && currentIndex > 0)
                                        UpdateCrystalRow(currentIndex, -1, -1, -1, -1, node.Value.data);
                                    break;
                                case "user.optCurPct":
                                    spotPowerValue = node.Value.data;
                                    // Ratio of the two cached values as a percentage. For example,
                                    // 12 over 48 shows "Ratio: 25.00%". The ratio is recomputed
                                    // whichever of the two arrives.
                                    copyrightTextLabel.Text = "Ratio: " + (100d * spotPowerValue / baseRateLimit).ToString("F2") + "%";
                                    break;
                                case "user.optodtm":
                                    baseRateLimit = node.Value.data;
                                    copyrightTextLabel.Text = "Ratio: " + (100d * spotPowerValue / baseRateLimit).ToString("F2") + "%";
                                    break;
                                case "tt.o.i":
                                    // No value is stored for this parameter; it only triggers
                                    // CheckThermaTrackOptimization when thermaTrackOptimization
                                    // has status 0.
                                    if ((int)thermaTrackOptimization.status == 0)
                                        CheckThermaTrackOptimization();
                                    break;
                                default:

                                    // Indexed parameters carry their 1-based row number after a
                                    // ':'. For example, "powers.:3" splits to "3" and writes row 3
                                    // if the list has at least three rows.
                                    if (node.Value.param.StartsWith("powers."))
                                    {
                                        int diodeNum;
                                        // A non-numeric or out-of-range row number is ignored. A
                                        // name with no ':' throws IndexOutOfRangeException, which
                                        // ends the batch in the outer catch.
                                        if (int.TryParse(node.Value.param.Split(new char[] { ':' })[1], out diodeNum) && crystalListView.Items.Count >= diodeNum && diodeNum > 0)
                                        {
                                            UpdateCrystalRow(diodeNum, node.Value.data, -1, -1, -1, -1);
                                        }
                                    }
                                    else if (node.Value.param.StartsWith("powerTypes."))
                                    {
                                        int diodeNum;
                                        if (int.TryParse(node.Value.param.Split(new char[] { ':' })[1], out diodeNum) && crystalListView.Items.Count >= diodeNum && diodeNum > 0)
                                        {
                                            // Here the value is truncated toward zero, not rounded
                                            // as in powerInt. For example, 2.6 becomes 2.
                                            UpdateCrystalRow(diodeNum, -1, (int)(node.Value.data), -1, -1, -1);
                                        }
                                    }
                                    else if (node.Value.param.StartsWith("coolingPowers."))
                                    {
                                        int diodeNum;
                                        if (int.TryParse(node.Value.param.Split(new char[] { ':' })[1], out diodeNum) && crystalListView.Items.Count >= diodeNum && diodeNum > 0)
                                        {
                                            UpdateCrystalRow(diodeNum, -1, -1, node.Value.data, -1, -1);
                                        }
                                    }
                                    else if (node.Value.param.StartsWith("lowControlTemperatures."))
                                    {
                                        int diodeNum;
                                        if (int.TryParse(node.Value.param.Split(new char[] { ':' })[1], out diodeNum) && crystalListView.Items.Count >= diodeNum && diodeNum > 0)
                                        {
                                            UpdateCrystalRow(diodeNum, -1, -1, -1, node.Value.data, -1);
                                        }
                                    }
                                    else if (node.Value.param.StartsWith("highMinusLowControlTemperatures."))
                                    {
                                        int diodeNum;
                                        if (int.TryParse(node.Value.param.Split(new char[] { ':' })[1], out diodeNum) && crystalListView.Items.Count >= diodeNum && diodeNum > 0)
                                        {
                                            UpdateCrystalRow(diodeNum, -1, -1, -1, -1, node.Value.data);
                                        }
                                    }
                                    break;
                            }
                        }

                        // Text-valued parameters, handled whether or not dataValid is set.
                        switch (node.Value.param)
                        {
                            case "user.altbarcode":
                                // While the logger is fetching its latest data, the barcode is not
                                // compared, so a bulk refresh cannot trigger a reconnect.
                                if (node.Value.text != null && dataLogger.gettingLatestData == false)
                                {
                                    // The trimmed text is written back into the node, so later
                                    // readers of this LogData see the trimmed form.
                                    node.Value.text = dataLogger.sqlCe.TrimSerialNumber(node.Value.text);
                                    float tempFloat;
                                    // A reconnect is requested only for real text that differs
                                    // from the logger's serial number. It is not requested when
                                    // the numeric value matches the serial number parsed as a
                                    // float, for example text that differs in formatting but whose
                                    // data equals 1024 when the serial number is "1024".
                                    if (node.Value.text != null && node.Value.text != strings.noData && node.Value.text != "" && node.Value.text != strings.dataInvalid && node.Value.text != dataLogger.serialNumber
                                        && !(node.Value.dataValid && (float.TryParse(dataLogger.serialNumber, out tempFloat) &&  tempFloat == node.Value.data)))
                                    {
                                        dataLogger.reconnect = true;
                                    }
                                }
                                break;
                            case "productDescription":
                                if (node.Value.text != null && dataLogger.gettingLatestData == false)
                                {
                                    
                                    if (node.Value.text != null && node.Value.text != strings.noData && node.Value.text != "" && node.Value.text != strings.dataInvalid && node.Value.text != dataLogger.productDescription)
                                    {
                                        // Time since connecting. In the first 5 seconds a
                                        // differing description is ignored.
                                        TimeSpan ts = DateTime.Now - dataLogger.connectTime;
                                        string tempString;
                                        // The device is asked again, and a reconnect is requested
                                        // only if that fresh answer also differs from the logger's
                                        // stored description.
                                        if (ts.TotalSeconds > 5 && dataLogger.iSerial.GetParam("productDescription", out tempString) && tempString != dataLogger.productDescription)
                                        {
                                            dataLogger.reconnect = true;
                                        }
                                    }
                                }
                                break;
                            case "laserActualStateCode":
                            case "laserStateCode":
                                // The reset button is enabled only when a fault is listed and the
                                // form is not in simulation. It is re-evaluated whenever either
                                // state code arrives.
                                shgResetButton.Enabled = faultsText.Text != "No Faults" && !(dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation);
                                break;
                            case "tesi.c":
                                stateCode = (int)node.Value.data;
                                // Start empty so the label still gets a value if every lookup path
                                // fails.
                                string stateName = "";
                                // Names already resolved come from the cache, with no serial round
                                // trip.
                                if (stateNameByIndex.ContainsKey(stateCode))
                                    stateName = stateNameByIndex[stateCode];
                                else if (dataLogger.iSerial.GetParam("getStateCode " + stateCode.ToString(), out stateName)
                                    && stateName != strings.dataInvalid && stateName != strings.noData && !stateName.ToUpper().Contains("ERROR") && !stateName.StartsWith("Excepetion"))
                                {
                                    // Both maps are updated: index to name, and name to index. A
                                    // name reported again under a new code overwrites its old
                                    // code.
                                    stateNameByIndex.Add(stateCode, stateName);
                                    if (stateCodes.ContainsKey(stateName))
                                        stateCodes[stateName] = stateCode;
                                    else
                                        stateCodes.Add(stateName, stateCode);
                                }
                                else if (dataLogger.iSerial.GetParam("getState", out stateName) == false)
                                    stateName = strings.invalidID;
                                fhgValueLabel.Text = "Status: " + stateName;
                                break;
                            case "user.switchLaserProductionTest": 
                                if (node.Value.text != null && dataLogger.gettingLatestData == false)
                                {
                                    // The software version is parsed only outside a bulk refresh,
                                    // and only when text is present.
                                    ParseSoftwareVersion(node.Value.text);
                                }
                                break;
                            case "user.AllCrystalCount":
                            case "user.PassCrystalCount":
                                // The LogData itself is kept, not just its number, and
                                // UpdateMainValueLabel formats from it.
                                currentLogData = node.Value;
                                UpdateMainValueLabel();
                                break;
                            case "user.EquipmentFault":
                            case "user.SE1":
                                // Works the same way for the secondary label through
                                // previousLogData.
                                previousLogData = node.Value;
                                UpdateSecondaryValueLabel();
                                break;
                            case "user.TestCrystalEnabled":
                                // Any text that differs from the shown serial number requests a
                                // reconnect. Unlike the barcode case, this is checked during bulk
                                // refreshes as well.
                                if (node.Value.text != null && node.Value.text != serialNumberText)
                                {
                                    dataLogger.reconnect = true;
                                }
                                break;
                        }

                    }
                    // Every node that survives the removal loop is visited once, whether or not it
                    // was handled.
                    node = node.Next;
                }
                if (baseplateTempChanged)
                    SetBaseplateTempLed();

                StartWorkerThreads();
                // From here on, the removal loop no longer applies its first-load-only test, and
                // stale nodes are no longer handled just because this is the first load.
                isFirstLoad = false;
                if (dataLogger.reconnect)
                    ClearForm();
                if (clearDetails)
                {
                    // The details view and its row cache are cleared together so they stay in step
                    // once entries for missing options have been removed.
                    detailsListView.Items.Clear();
                    detailsListRows.Clear();
                }
                else
                    isFirstLoad = false;
            }
            catch (Exception exception)
            { dataLogger.DebugText(NotificationDetails.Level.Exception, "Aviia application exception in onNewData: " + exception.ToString()); }
            // Reached after normal completion and after a caught exception; early returns above
            // happen before the increment.
            onNewDataRunning--;
        }
    }
}
