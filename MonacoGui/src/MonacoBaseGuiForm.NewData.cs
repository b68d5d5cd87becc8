/*
 * Applies each batch of logged parameters to the form's controls, LEDs and cached fields, matching
 * every parameter by its exact name. OnNewData can be called from the data logger on any thread,
 * and it moves itself onto the UI thread before it reads or writes any state. Each node first
 * passes a freshness filter. A numeric switch then updates fields and controls when the reading is
 * valid, and a text switch handles parameters whose payload is text. Many cases only raise local
 * flags, and after the walk those flags trigger the combo box rebuilds, the limit and servo LED
 * checks, the gain recalculation and the control refresh, each once. Form fields such as
 * laserState, lowPower and the rated-current spin boxes carry values between cases and between
 * batches, so the order of parameters within and across batches can change the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.IO;
using MonacoGui.Properties;
using BaseGui;
using CommsLibrary;
using Microsoft.Office.Interop.Excel;
using App = Microsoft.Office.Interop.Excel.Application;
using DraveLia;

namespace MonacoGui
{
    public partial class MonacoBaseGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Applies one batch of logged parameters to the operator display. It can be called from
        /// any thread, but it always does its work on the UI thread. The whole batch is walked
        /// once, in list order. Steps that depend on several parameters are only flagged during the
        /// walk and are run once after it, so their outcome does not depend on where in the batch
        /// each parameter arrived.
        /// </summary>
        public void OnNewData(LogDataList paramsList)
        {
            // A form that is already disposed ignores the batch entirely. Calling Invoke or
            // touching controls after disposal would throw.
            if (!IsDisposed)
            {
                // Calls from a non-UI thread re-enter this same method through Invoke. Invoke is
                // synchronous, so the caller's thread blocks until the UI thread has finished
                // applying the batch.
                if (InvokeRequired)
                {
                    // The marshalled call is only made while newDataDelegate is set. With it
                    // cleared, a batch arriving on a worker thread is dropped rather than applied.
                    if (newDataDelegate != null)
                    {
                        // The argument is copied into a local and wrapped in an object array
                        // because Invoke takes its arguments as object[]. The delegate is built
                        // over this same method, so the call lands in the else branch below once
                        // it runs on the UI thread.
                        LogDataList argParamsList = paramsList;
                        // The same list reference is passed across, so the UI-thread call sees the
                        // nodes that the caller holds.
                        this.Invoke(new DataLogger.NewDataDelegate(OnNewData), new object[] { argParamsList });
                    }
                }
                else
                {
                    // A null batch is ignored. It does not touch onNewDataRunning and does not
                    // clear readFirstData.
                    if (paramsList != null)
                    {
                        // Counts how many passes of this handler are in progress, so other code
                        // can tell an update is running. It is decremented at the end only after
                        // the try block and the Str1 step have finished.
                        onNewDataRunning++;
                        // Everything from the walk to the row clearing sits in this try. An
                        // exception from one node therefore never reaches the thread blocked in
                        // Invoke, and the Str1 step and the counter decrement below still run.
                        try
                        {
                            // Walk by LinkedListNode rather than foreach. This lets nodes be
                            // unlinked during the walk without invalidating the enumeration.
                            LinkedListNode<LogData> node = paramsList.First;
                            // These flags collect follow-up work for the whole batch. The matching
                            // actions run after the loop, so each one runs at most once per batch,
                            // however many related parameters arrive.
                            bool deactivateDisabledRows = false;
                            // Raised by 0x22, 0x44 and RepRateDividerDefault. After the walk it
                            // selects FillOutputRepRateComboBox, and SetOutputRepRateComboBox is
                            // then skipped even if IncRepRateCombo is also set.
                            bool MinRepRateCombo = false;
                            // Raised by any of the six gain parameters, including
                            // Info.UVPhotodiodeGain. The recalculation after the walk then runs
                            // once with a null argument, however many of them arrived in the
                            // batch.
                            bool updatePhotodiodeGain = false;
                            // Raised by the two baseplate readings and the four laser and seed
                            // limit registers. SetTempLimitOk runs once after the walk, so it sees
                            // every reading and limit from this batch whatever order they came in.
                            bool updateTempLimitOk = false;
                            // Raised by 0x42, 0x43 and RepRateDividerDefault, and by 0x24 only
                            // once laserState is 13 or more. UpdateOutputRepRateDisplay then runs
                            // once after the walk, after any combo box rebuild.
                            bool UpdateOutputRepRate = false;
                            // Raised by RepRateSelect, 0x27 and 0x43. It only has an effect when
                            // MinRepRateCombo stays false for the whole batch.
                            bool IncRepRateCombo = false;
                            // The loop ends when node becomes null, either by stepping past the
                            // last node at the bottom or through the break after a removal at the
                            // end of the list.
                            while (node != null)
                            {
                                // Only on the first batch, and only when this form is neither the
                                // master form nor on master communication, are parameters
                                // containing "UA:" dropped. "Statistics3.Info" is the one
                                // exception.
                                if ((readFirstData) && (!masterForm) && (!masterCommunication))
                                {
                                    // The test uses IndexOf, so "UA:" can appear anywhere in the
                                    // name, not just at the start.
                                    if ((node.Value.param.IndexOf("UA:") >= 0) && (node.Value.param != "Statistics3.Info"))
                                    {
                                        // Capture the successor before unlinking; once the node is
                                        // removed, its Next is no longer usable.
                                        LinkedListNode<LogData> deleteNode = node.Next;
                                        // The node is unlinked from dataLogger.paramsList, not
                                        // from the paramsList argument. After this, the walk
                                        // continues from the captured successor.
                                        dataLogger.paramsList.Remove(node);
                                        // LinkedList.Remove(node) needs the node to belong to
                                        // dataLogger.paramsList, so the batch passed in is
                                        // expected to be that same list. Otherwise Remove throws,
                                        // and the catch below ends the batch at this node.
                                        node = deleteNode;
                                        // Records that rows were dropped, so the details list view
                                        // is cleared after the batch, outside file mode.
                                        deactivateDisabledRows = true;
                                        // When the dropped node was the last one, the loop ends
                                        // here, because the code below would dereference a null
                                        // node.
                                        if (node == null)
                                        {
                                            break;
                                        }
                                        // Continue skips the freshness test and both switches. It
                                        // also skips node = node.Next at the bottom, which is
                                        // needed because node already holds the successor;
                                        // advancing again would pass over one entry.
                                        continue;
                                    }
                                }
                                // Because && binds tighter than ||, this reads as ((fresh
                                // timestamp or an "Info" name) and not assumed) or file mode or
                                // first batch. In file mode, and on the first batch, stale and
                                // assumed values are applied too.
                                if ((node.Value.timeStamp >= paramsList.timeStamp || node.Value.param.StartsWith("Info"))
                                    && node.Value.assumedValue == false || dataLogger.connectionMode == DataLogger.ConnectionModes.File || readFirstData)
                                {
                                    // Invalid or NaN readings skip only the numeric switch below.
                                    // The text switch after it still runs for the same node.
                                    if (node.Value.dataValid && !double.IsNaN(node.Value.data))
                                    {
                                        // Parameter names are matched exactly and
                                        // case-sensitively. A name that matches no case falls to
                                        // the default branch, which only handles listener rows.
                                        switch (node.Value.param)
                                        {
                                            // Only the selected index is stored here. The combo
                                            // box is not touched until the step after the loop, so
                                            // several RepRateSelect entries in one batch leave
                                            // only the last value.
                                            case "HrCapCap.RepRateSelect":
                                                // The cast truncates toward zero, for example 2.9
                                                // becomes 2.
                                                repRateSelect = (int)node.Value.data;
                                                // The rep-rate selection is refreshed after the
                                                // loop, unless a minimum change in the same batch
                                                // forces a full refill.
                                                IncRepRateCombo = true;
                                                break;
                                            // The tests compare the raw double with no cast,
                                            // unlike most cases here. A value of 1.5 therefore
                                            // matches neither branch.
                                            case "HrCapCap.KeyswitchOn":
                                                // Values 1, 2 and 3 all count as on and 0 as off.
                                                // Any other value leaves the LED and text unchanged.
                                                if (node.Value.data == 1 || node.Value.data == 2 || node.Value.data == 3)
                                                {
                                                    keySwitchLed.State = Led.LedState.On;
                                                    keySwitchText.Text = "Keyswitch On";
                                                }
                                                else if (node.Value.data == 0)
                                                {
                                                    keySwitchLed.State = Led.LedState.Grey;
                                                    keySwitchText.Text = "Keyswitch Off";
                                                }
                                                break;
                                            // The double is truncated to an int before it is
                                            // stored. A fractional state such as 12.7 becomes 12,
                                            // and it then fails the laserState >= 13 test in the
                                            // 0x24 case.
                                            case "HrCapCap.LaserState":
                                                laserState = (int)node.Value.data;
                                                // The button states are recomputed straight away, so
                                                // later cases in the same batch see the new
                                                // laserState. The 0x24 case below reads it.
                                                UpdateStButtonStates();
                                                break;
                                            case "HrCapCap.PulsingOn":
                                                // Only exact 1 and 0 change the LED and the texts.
                                                // The button label always shows the action opposite
                                                // to the current state.
                                                if (node.Value.data == 1)
                                                {
                                                    pulsingLed.State = Led.LedState.On;
                                                    pulsingText.Text = "On";
                                                    pulsingButton.Text = "Off";
                                                }
                                                else if (node.Value.data == 0)
                                                {
                                                    pulsingLed.State = Led.LedState.Grey;
                                                    pulsingText.Text = "Off";
                                                    pulsingButton.Text = "On";
                                                }
                                                // The pulsing button stays as it was in file mode,
                                                // because replayed data cannot be driven.
                                                if (dataLogger.connectionMode != DataLogger.ConnectionModes.File)
                                                {
                                                    // Outside file mode the button is enabled on any
                                                    // receipt, even when the value was neither 1 nor 0
                                                    // and the labels were left as they were.
                                                    pulsingButton.Enabled = true;
                                                }
                                                break;
                                            case "HrCapCap.LowPowerMode":
                                                // Any value other than exactly 1 counts as full
                                                // power.
                                                lowPower = (node.Value.data == 1);
                                                // The checkbox is enabled on every receipt, in file
                                                // mode as well, unlike the pulsing button above.
                                                lowPowerCheckBox.Enabled = true;
                                                // WinForms raises CheckedChanged when Checked is
                                                // changed from code and the value actually differs.
                                                // Any handler attached to that event also runs
                                                // during this update.
                                                lowPowerCheckBox.Checked = lowPower;
                                                // The label follows the stored flag, so it always
                                                // agrees with the checkbox state set just above.
                                                if (lowPower)
                                                {
                                                    lowPowerLabel.Text = "Low Power";
                                                }
                                                else
                                                {
                                                    lowPowerLabel.Text = "Full Power";
                                                }
                                                break;
                                            case "SpaCAN.Registers.0x21":
                                                // 0x21 sets the row only for heads older than 0.274,
                                                // and only for the three listed products. Otherwise
                                                // the register is ignored, and 0x22 is the source
                                                // for setRow.
                                                if ((headMajor == 0 && headMinor < 274) && ((dataLogger.productID == SqlCeWrapper.Products.Marketing)
                                                    || (dataLogger.productID == SqlCeWrapper.Products.Monaco)
                                                    || (dataLogger.productID == SqlCeWrapper.Products.Explorer)))
                                                {
                                                    // As with 0x22, the row is truncated from the double
                                                    // and parametersChanged is raised. MinRepRateCombo
                                                    // is not raised, so this register never triggers the
                                                    // after-loop rebuild of the output rep-rate list.
                                                    setRow = (int)node.Value.data;
                                                    parametersChanged = true;
                                                }
                                                break;
                                            // This register sets setRow whatever the head version
                                            // or product. When 0x21 also qualifies in the same
                                            // batch, the one later in list order decides the final
                                            // row.
                                            case "SpaCAN.Registers.0x22":
                                                setRow = (int)node.Value.data;
                                                parametersChanged = true;
                                                // The output rep-rate list is rebuilt after the
                                                // loop. That rebuild takes precedence over the plain
                                                // selection refresh.
                                                MinRepRateCombo = true;
                                                break;
                                            case "SpaCAN.Registers.0x23":
                                            // Both registers feed the same amplitude field. If
                                            // both are in one batch, the later one in list order
                                            // wins.
                                            case "SpaCAN.Registers.0x3D":
                                                diode3Amplitude = (int)node.Value.data;
                                                parametersChanged = true;
                                                break;
                                            // The default is stored before FillRepRateComboBox
                                            // runs, so the immediate refill already uses the new
                                            // value. The rebuild after the loop sees it again,
                                            // together with any other divider values from this
                                            // batch.
                                            case "SpaCAN.Registers.RepRateDividerDefault":
                                                repRateDividerDefault = (int)node.Value.data;
                                                parametersChanged = true;
                                                // The combo box is refilled at once. It is also
                                                // rebuilt again after the loop through the
                                                // MinRepRateCombo flag.
                                                FillRepRateComboBox();
                                                MinRepRateCombo = true;
                                                // The display refresh after the loop runs after the
                                                // combo box rebuild step, so it reflects the rebuilt
                                                // list.
                                                UpdateOutputRepRate = true;
                                                break;
                                            case "SpaCAN.Registers.PumpSource":
                                                // Only stored. No control changes in this case.
                                                pumpSourceSetting = (int)node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0x24":
                                                // Raw value is scaled by one million, for example
                                                // 50000000 becomes 50.0.
                                                linearOpt2Power = node.Value.data / 1000000.0;
                                                // The value is kept as the last valid seed rep rate
                                                // only once laserState is 13 or more. It relies on a
                                                // LaserState in the same batch having been placed
                                                // before this entry.
                                                if (laserState >= 13)
                                                {
                                                    lastValidSeedRepRate = linearOpt2Power;
                                                    // The display refresh is requested only on this
                                                    // branch. A reading taken while laserState is below
                                                    // 13 updates linearOpt2Power but does not refresh
                                                    // the output rep-rate display.
                                                    UpdateOutputRepRate = true;
                                                }
                                                else
                                                {
                                                    // -1 means no valid seed rep rate has been seen yet.
                                                    // Until one arrives, the alternative register is
                                                    // selected.
                                                    if (lastValidSeedRepRate == -1)
                                                    {
                                                        // This flag is only ever set in this method and
                                                        // never cleared. Once a valid seed rate has been
                                                        // recorded, the -1 test fails and the flag keeps
                                                        // whatever value it already had.
                                                        useAlternativeSeedRepRateRegister = true;
                                                    }
                                                }
                                                break;
                                            // The divisor is an int literal but data is a double,
                                            // so the division is done in floating point and keeps
                                            // the fraction.
                                            case "SpaCAN.Registers.0x25":
                                                // Scaled by 1000, for example 2500 becomes 2.5.
                                                diodeLinearOptPower = node.Value.data / 1000;
                                                break;
                                            case "SpaCAN.Registers.0x26":
                                                // Same scaling by 1000 as 0x25. For example, 1500
                                                // becomes 1.5.
                                                slaveLinearOptPower = node.Value.data / 1000;
                                                break;
                                            case "SpaCAN.Registers.0x27":
                                                // Receiving this register also enables the
                                                // slave-linear control panel and the low-power box,
                                                // so those controls stay disabled until it has been
                                                // read once.
                                                pulseMode = (int)node.Value.data;
                                                pnlSlaveLinearOptCtrl.Enabled = true;
                                                lowPowerCheckBox.Enabled = true;
                                                UpdatePumpSourceText();
                                                IncRepRateCombo = true;
                                                UpdateSlaveLinearOptLabel();
                                                break;
                                            case "SpaCAN.Registers.0x2F":
                                                burstLength = (int)node.Value.data;
                                                // Assigning Value throws if it is outside the
                                                // control's Minimum/Maximum. The exception is caught
                                                // at the bottom and ends the rest of the batch.
                                                nupBurstLength.Value = burstLength;
                                                // This line is reached only after the Value
                                                // assignment succeeded. A value outside the
                                                // control's range leaves the box disabled, as it
                                                // was.
                                                nupBurstLength.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0x31":
                                                // The double-to-decimal cast throws
                                                // OverflowException for values beyond decimal's
                                                // range. NaN never gets here because of the check
                                                // above.
                                                decimal brstLenEnvlpPctVal = (decimal)node.Value.data;
                                                nupBrstLenEnvPct.Value = brstLenEnvlpPctVal;
                                                // As with the burst length, the box is enabled only
                                                // after the decimal cast and the Value assignment
                                                // have both succeeded.
                                                nupBrstLenEnvPct.Enabled = true;
                                                // The group box is shown on first receipt only, and
                                                // the layout is recomputed once at that point.
                                                if (!pulseWidthAdjustmentGroupBox.Visible)
                                                {
                                                    // Once shown, the group box is never hidden again
                                                    // anywhere in this method.
                                                    pulseWidthAdjustmentGroupBox.Visible = true;
                                                    controlStacks.UpdateLayout();
                                                }
                                                break;
                                            case "SpaCAN.Registers.0x42":
                                                // The master divider reaches the screen only through
                                                // the display refresh after the loop. No combo box
                                                // step is raised for it.
                                                masterRepRateDivider = (int)node.Value.data;
                                                UpdateOutputRepRate = true;
                                                break;
                                            case "SpaCAN.Registers.0x43":
                                                // The divider raises two flags. One reselects the
                                                // combo entry, and the other refreshes the output
                                                // rate display after the loop.
                                                repRateDivider = (int)node.Value.data;
                                                IncRepRateCombo = true;
                                                UpdateOutputRepRate = true;
                                                break;
                                            case "SpaCAN.Registers.0x44":
                                                // A new minimum raises MinRepRateCombo, the full
                                                // rebuild, rather than IncRepRateCombo, the plain
                                                // reselection.
                                                repRateDividerMin = (int)node.Value.data;
                                                MinRepRateCombo = true;
                                                break;
                                            // 0x47 and 0x48 both carry the maximum harmonic power.
                                            // Which one applies depends on visionProduct, and the
                                            // other is ignored.
                                            case "SpaCAN.Registers.0x47":
                                                if (!visionProduct)
                                                {
                                                    // The raw double is kept in maxHarmPower, while the
                                                    // spin box gets a decimal copy. If that assignment
                                                    // throws for an out-of-range value, the batch ends
                                                    // before Enabled is set.
                                                    maxHarmPower = node.Value.data;
                                                    seHarmPower.Value = (decimal)maxHarmPower;
                                                    // The spin box is only editable at full power. It
                                                    // relies on LowPowerMode having arrived earlier, in
                                                    // this batch or a previous one.
                                                    seHarmPower.Enabled = !(lowPower);
                                                }
                                                break;
                                            case "SpaCAN.Registers.0x48":
                                                // Same handling as 0x47 with the product test
                                                // reversed, so exactly one of the two registers
                                                // feeds maxHarmPower on any form.
                                                if (visionProduct)
                                                {
                                                    maxHarmPower = node.Value.data;
                                                    seHarmPower.Value = (decimal)maxHarmPower;
                                                    seHarmPower.Enabled = !(lowPower);
                                                }
                                                break;
                                            case "SpaCAN.Registers.HarmonicPowerSetting":
                                                harmonicPowerSetting = node.Value.data;
                                                // Like every numeric control here, this throws if
                                                // the value lies outside the control's range, and
                                                // that ends the batch.
                                                nupHarmonicPower.Value = (decimal)harmonicPowerSetting;
                                                nupHarmonicPower.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0x4D":
                                                repRateDividerInc = (int)node.Value.data;
                                                // A change to the step size rebuilds the list at
                                                // once. The after-loop rebuild is not triggered by
                                                // this register.
                                                FillRepRateComboBox();
                                                break;
                                            case "SpaCAN.Registers.0x57":
                                                lmPower = node.Value.data;
                                                // Each receipt raises the write count by one, so the
                                                // count depends on how often 0x57 is logged.
                                                burstLengthWriteCount++;
                                                break;
                                            case "SpaCAN.Registers.0x73":
                                                // Stored raw, and parametersChanged is raised, as
                                                // for the row, amplitude and fault code parameters.
                                                setPower = node.Value.data;
                                                parametersChanged = true;
                                                break;
                                            case "SpaCAN.Registers.0x97":
                                                // The new maximum is stored before
                                                // FillRepRateComboBox runs, so the refill uses it at
                                                // once. Unlike the minimum, no after-loop flag is
                                                // raised.
                                                repRateDividerMax = (int)node.Value.data;
                                                FillRepRateComboBox();
                                                break;
                                            case "SpaCAN.Registers.0x9E":
                                                // Stored only. It is read after the loop by both
                                                // burst-length write checks.
                                                burstModeSetting = (int)node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xA3":
                                                // SpectraFind units take this visibility from
                                                // SpectraAnalogRegisters instead, so 0xA3 is ignored
                                                // for them.
                                                if (!spectraFind)
                                                {
                                                    // The double is truncated before the test. For
                                                    // example, 1.7 counts as 1 and shows the group box,
                                                    // while 0.9 counts as 0 and hides it.
                                                    if ((int)node.Value.data == 1)
                                                    {
                                                        analogRegistersGroupBox.Visible = true;
                                                        // Versions are compared as text, not numerically.
                                                        // For example "1.9" sorts after "1.12" here.
                                                        if (headPcbaMajor.CompareTo("1.12") <= 0)
                                                        {
                                                            showAnalogRegistersToolStripMenuItem.Visible = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any value other than 1 after truncation hides the
                                                        // box, including 0, 2 and negative values.
                                                        analogRegistersGroupBox.Visible = false;
                                                        if (headPcbaMajor.CompareTo("1.12") <= 0)
                                                        {
                                                            showAnalogRegistersToolStripMenuItem.Visible = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xA4":
                                                // For head PCBA "1.16" and later, the menu item
                                                // follows 0xA4. For "1.12" and earlier it follows
                                                // 0xA3. Versions between the two get it from neither
                                                // register.
                                                if ((!spectraFind) && (headPcbaMajor.CompareTo("1.16") >= 0))
                                                {
                                                    // Truncation applies here too. For example, 1.9
                                                    // counts as 1 and shows the menu item.
                                                    if ((int)node.Value.data == 1)
                                                    {
                                                        showAnalogRegistersToolStripMenuItem.Visible = true;
                                                    }
                                                    else
                                                    {
                                                        showAnalogRegistersToolStripMenuItem.Visible = false;
                                                    }
                                                }
                                                break;
                                            case "SpaCAN.Registers.SpectraAnalogRegisters":
                                                // Only SpectraFind units use this register. On other
                                                // units it is ignored, and 0xA3 or 0xA4 drive the
                                                // menu item instead.
                                                if (spectraFind)
                                                {
                                                    if ((int)node.Value.data == 1)
                                                    {
                                                        showAnalogRegistersToolStripMenuItem.Visible = true;
                                                    }
                                                    else
                                                    {
                                                        showAnalogRegistersToolStripMenuItem.Visible = false;
                                                    }
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xB0":
                                                // Only exactly 1.0 counts as on. Any other value,
                                                // including 2, greys the LED.
                                                diodeSeedOn = (node.Value.data == 1);
                                                if (diodeSeedOn)
                                                {
                                                    seedLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    seedLed.State = Led.LedState.Grey;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xB1":
                                                seedCurrent = node.Value.data;
                                                // -1 and below mean no reading, and the status text
                                                // replaces the number.
                                                if (seedCurrent > -1)
                                                {
                                                    // Seed current is formatted with STR_FormatDecimal6,
                                                    // while the diode currents use STR_FormatDecimal4.
                                                    lblSeedCurrent.Text = seedCurrent.ToString(STR_FormatDecimal6) + STR_Amp;
                                                }
                                                else
                                                {
                                                    lblSeedCurrent.Text = STR_NoStatus;
                                                }
                                                // The servo panel mirrors the same text, so both
                                                // always show the same formatting.
                                                seedServoCurrentLabel.Text = lblSeedCurrent.Text;
                                                // Both graph buttons are enabled on any receipt,
                                                // even when the label shows STR_NoStatus.
                                                seedCurrentGraphButton.Enabled = true;
                                                diodeAllCurrentGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xB2":
                                                seedCurrentSetting = node.Value.data;
                                                decimal seedCurrentSettingValue = (decimal)seedCurrentSetting;
                                                // The value is rounded to 4 places before use, so
                                                // the spin box and the rated-current comparison use
                                                // the same precision.
                                                seedCurrentSettingValue = Math.Round(seedCurrentSettingValue, 4);
                                                // Value is set before the maximum is adjusted. If
                                                // the rounded setting exceeds the control's current
                                                // Maximum, this assignment throws, so the clamp
                                                // below never runs and the batch ends.
                                                seedCurrentSetUpDown.Value = seedCurrentSettingValue;
                                                // The maximum is pulled down to the rated current
                                                // only when the new setting already fits under it.
                                                // For example, a setting of 1.2 with a rated current
                                                // of 1.5 and a current maximum of 2.0 lowers the
                                                // maximum to 1.5. A setting of 1.8 leaves it at 2.0.
                                                if ((seedCurrentSettingValue <= seedRatedCurrentSetUpDown.Value) && (seedCurrentSetUpDown.Maximum > seedRatedCurrentSetUpDown.Value))
                                                {
                                                    seedCurrentSetUpDown.Maximum = seedRatedCurrentSetUpDown.Value;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xB3":
                                                seedRatedCurrent = node.Value.data;
                                                // Rounding to 4 places happens before both the
                                                // display and the comparison below. For example,
                                                // 1.50004 becomes 1.5000 and then compares equal to
                                                // a setting of 1.5.
                                                decimal seedCurrentMaxValue = (decimal)seedRatedCurrent;
                                                seedCurrentMaxValue = Math.Round(seedCurrentMaxValue, 4);
                                                // The rated value is shown before the limit is
                                                // applied, so a later setting in the same batch
                                                // compares against it.
                                                seedRatedCurrentSetUpDown.Value = seedCurrentMaxValue;
                                                // The maximum is raised or lowered to the rated
                                                // current only when the present setting does not
                                                // exceed it. The setting is never left above the
                                                // control's maximum.
                                                if (seedCurrentSetUpDown.Value <= seedCurrentMaxValue)
                                                {
                                                    // When the present setting is above the new rated
                                                    // value, the maximum is left unchanged. For example,
                                                    // with a setting of 1.8 and a rated value of 1.5,
                                                    // Maximum keeps its old value.
                                                    seedCurrentSetUpDown.Maximum = seedCurrentMaxValue;
                                                }
                                                break;
                                            case "SpaCAN.Registers.SeedCurrentDrive":
                                                // Stored only. No control shows the drive value in
                                                // this method.
                                                seedCurrentDrive = node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xB4":
                                                // As with the seed, only exact 1 lights the diode 1
                                                // LED.
                                                diode1On = (node.Value.data == 1);
                                                if (diode1On)
                                                {
                                                    diode1Led.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    diode1Led.State = Led.LedState.Grey;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xB5":
                                                // The check treats any value above -1 as a reading.
                                                // For example, -0.5 is shown as a number, while -1
                                                // shows STR_NoStatus.
                                                diode1Current = node.Value.data;
                                                if (diode1Current > -1)
                                                {
                                                    diode1CurrentText1.Text = diode1Current.ToString(STR_FormatDecimal4) + STR_Amp;
                                                }
                                                else
                                                {
                                                    diode1CurrentText1.Text = STR_NoStatus;
                                                }
                                                diode1CurrentGraphButton.Enabled = true;
                                                diodeAllCurrentGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xB6":
                                                // Same sequence as the seed setting: store the raw
                                                // value, round to 4 places, assign Value, then apply
                                                // the clamp. A Value assignment outside the
                                                // control's range ends the batch before the clamp.
                                                diode1CurrentSetting = node.Value.data;
                                                decimal diodeCurrentSettingValue = (decimal)diode1CurrentSetting;
                                                diodeCurrentSettingValue = Math.Round(diodeCurrentSettingValue, 4);
                                                diode1CurrentSetUpDown.Value = diodeCurrentSettingValue;
                                                // Same clamp as the seed current, but for diode 1.
                                                if ((diodeCurrentSettingValue <= diode1RatedCurrentSetUpDown.Value) && (diode1CurrentSetUpDown.Maximum > diode1RatedCurrentSetUpDown.Value))
                                                {
                                                    diode1CurrentSetUpDown.Maximum = diode1RatedCurrentSetUpDown.Value;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xB7":
                                                diode1RatedCurrent = node.Value.data;
                                                decimal diodeMaxValue = (decimal)diode1RatedCurrent;
                                                diodeMaxValue = Math.Round(diodeMaxValue, 4);
                                                diode1RatedCurrentSetUpDown.Value = diodeMaxValue;
                                                // Same rule as the seed rated current.
                                                if (diode1CurrentSetUpDown.Value <= diodeMaxValue)
                                                {
                                                    diode1CurrentSetUpDown.Maximum = diodeMaxValue;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xB8":
                                                diode1CurrentDrive = node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.Diode2On":
                                                // As with diode 1, only exact 1 turns the LED on.
                                                diode2On = (node.Value.data == 1);
                                                if (diode2On)
                                                {
                                                    diode2Led.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    diode2Led.State = Led.LedState.Grey;
                                                }
                                                break;
                                            case "SpaCAN.Registers.Diode2Current":
                                                diode2Current = node.Value.data;
                                                // Unlike seed and diode 1, no -1 check is made here,
                                                // so a no-reading value is shown as a number.
                                                diode2CurrentText1.Text = diode2Current.ToString(STR_FormatDecimal4) + STR_Amp;
                                                diode2CurrentGraphButton.Enabled = true;
                                                diodeAllCurrentGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.Diode2CurrentSetting":
                                                diode2CurrentSetting = node.Value.data;
                                                decimal diode2CurrentSettingValue = (decimal)diode2CurrentSetting;
                                                diode2CurrentSettingValue = Math.Round(diode2CurrentSettingValue, 4);
                                                diode2CurrentSetUpDown.Value = diode2CurrentSettingValue;
                                                // Same clamp rule, for diode 2.
                                                if ((diode2CurrentSettingValue <= diode2RatedCurrentSetUpDown.Value) && (diode2CurrentSetUpDown.Maximum > diode2RatedCurrentSetUpDown.Value))
                                                {
                                                    diode2CurrentSetUpDown.Maximum = diode2RatedCurrentSetUpDown.Value;
                                                }
                                                break;
                                            case "SpaCAN.Registers.Diode2RatedCurrent":
                                                diode2RatedCurrent = node.Value.data;
                                                decimal diode2MaxValue = (decimal)diode2RatedCurrent;
                                                diode2MaxValue = Math.Round(diode2MaxValue, 4);
                                                diode2RatedCurrentSetUpDown.Value = diode2MaxValue;
                                                // Same rated-current rule, for diode 2.
                                                if (diode2CurrentSetUpDown.Value <= diode2MaxValue)
                                                {
                                                    diode2CurrentSetUpDown.Maximum = diode2MaxValue;
                                                }
                                                break;
                                            case "SpaCAN.Registers.Diode2CurrentDrive":
                                                diode2CurrentDrive = node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.Diode3On":
                                                // The on/off state is applied only while the third
                                                // diode is named "Diode 3". Under any other name
                                                // this register is ignored.
                                                if (diode3Name == "Diode 3")
                                                {
                                                    // Because of the name test, diode3On keeps its last
                                                    // value while the diode has any other name.
                                                    diode3On = (node.Value.data == 1);
                                                    if (diode3On)
                                                    {
                                                        diode3CurrentLed.State = Led.LedState.On;
                                                    }
                                                    else
                                                    {
                                                        diode3CurrentLed.State = Led.LedState.Grey;
                                                    }
                                                }
                                                break;
                                            case "SpaCAN.Registers.Diode3Current":
                                                diode3Current = node.Value.data;
                                                // As with diode 2, any value is formatted as a
                                                // number, including -1.
                                                diode3CurrentText1.Text = diode3Current.ToString(STR_FormatDecimal4) + STR_Amp;
                                                // The servo panel label copies the formatted text,
                                                // so it follows the same format.
                                                diode3ServoCurrentLabel.Text = diode3CurrentText1.Text;
                                                diode3CurrentGraphButton.Enabled = true;
                                                diodeAllCurrentGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.Diode3CurrentSetting":
                                                diode3SetCurrent = node.Value.data;
                                                decimal diode3CurrentSettingValue = (decimal)diode3SetCurrent;
                                                diode3CurrentSettingValue = Math.Round(diode3CurrentSettingValue, 4);
                                                diode3CurrentSetUpDown.Value = diode3CurrentSettingValue;
                                                // Same clamp rule, for diode 3.
                                                if ((diode3CurrentSettingValue <= diode3RatedCurrentSetUpDown.Value) && (diode3CurrentSetUpDown.Maximum > diode3RatedCurrentSetUpDown.Value))
                                                {
                                                    diode3CurrentSetUpDown.Maximum = diode3RatedCurrentSetUpDown.Value;
                                                }
                                                break;
                                            case "SpaCAN.Registers.Diode3RatedCurrent":
                                                diode3RatedCurrent = node.Value.data;
                                                decimal diode3MaxValue = (decimal)diode3RatedCurrent;
                                                diode3MaxValue = Math.Round(diode3MaxValue, 4);
                                                diode3RatedCurrentSetUpDown.Value = diode3MaxValue;
                                                // Same rated-current rule, for diode 3.
                                                if (diode3CurrentSetUpDown.Value <= diode3MaxValue)
                                                {
                                                    diode3CurrentSetUpDown.Maximum = diode3MaxValue;
                                                }
                                                break;
                                            case "SpaCAN.Registers.Diode3CurrentDrive":
                                                diode3CurrentDrive = node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xB9":
                                                // baseplateTemp1 is also read after the loop by the
                                                // baseplate servo LED check, against
                                                // baseplateTempSetting.
                                                baseplateTemp1 = node.Value.data;
                                                baseplateTemp1Text.Text = baseplateTemp1.ToString(STR_FormatDecimal4) + STR_C;
                                                baseplateServoBtLabel.Text = baseplateTemp1Text.Text;
                                                baseplateTempGraphButton.Enabled = true;
                                                // Temperature-limit status is re-evaluated once
                                                // after the loop, from all readings and limits known
                                                // by then.
                                                updateTempLimitOk = true;
                                                break;
                                            case "SpaCAN.Registers.0xBA":
                                                // This second baseplate reading is not used by the
                                                // servo LED check after the loop. Besides its own
                                                // label and graph button, it only raises the
                                                // temperature-limit flag.
                                                baseplateTemp2 = node.Value.data;
                                                baseplateTemp2Text.Text = baseplateTemp2.ToString(STR_FormatDecimal4) + STR_C;
                                                baseplateTemp2GraphButton.Enabled = true;
                                                updateTempLimitOk = true;
                                                break;
                                            case "SpaCAN.Registers.0xBB":
                                                // Exact 1 means active. The servo LED after the loop
                                                // reads this checkbox.
                                                chkboxPeltierActive.Checked = (node.Value.data == 1);
                                                chkboxPeltierActive.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xBC":
                                                // The limits are formatted with STR_FormatDecimal5,
                                                // while the readings use STR_FormatDecimal4.
                                                laserTempMin = node.Value.data;
                                                laserTempMinText.Text = laserTempMin.ToString(STR_FormatDecimal5) + STR_C;
                                                updateTempLimitOk = true;
                                                break;
                                            case "SpaCAN.Registers.0xBD":
                                                laserTempMax = node.Value.data;
                                                laserTempMaxText.Text = laserTempMax.ToString(STR_FormatDecimal5) + STR_C;
                                                updateTempLimitOk = true;
                                                break;
                                            case "SpaCAN.Registers.0xBE":
                                                seedTempMin = node.Value.data;
                                                seedTempMinText.Text = seedTempMin.ToString(STR_FormatDecimal5) + STR_C;
                                                updateTempLimitOk = true;
                                                break;
                                            case "SpaCAN.Registers.0xBF":
                                                seedTempMax = node.Value.data;
                                                seedTempMaxText.Text = seedTempMax.ToString(STR_FormatDecimal5) + STR_C;
                                                updateTempLimitOk = true;
                                                break;
                                            case "SpaCAN.Registers.0xC0":
                                                btIntTemp = node.Value.data;
                                                btIntTempText.Text = btIntTemp.ToString(STR_FormatDecimal4) + STR_C;
                                                // The LED is on only when the reading lies within
                                                // the inclusive min..max range. The same test is
                                                // repeated when either limit changes, so the order
                                                // in which they arrive does not matter.
                                                if ((btIntTemp >= btIntTempMin) && (btIntTemp <= btIntTempMax))
                                                {
                                                    // For example, with a minimum of 10 and a maximum of
                                                    // 40, a reading of 40 lights the LED and a reading
                                                    // of 40.1 turns it off.
                                                    ledBtIntTemp.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledBtIntTemp.State = Led.LedState.Off;
                                                }
                                                // The graph button is enabled only by the reading,
                                                // never by the two limit registers.
                                                btIntTempGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xC4":
                                                // If a limit arrives before any reading, the test
                                                // uses whatever btIntTemp already holds, so the LED
                                                // can change before a reading has been shown.
                                                btIntTempMin = node.Value.data;
                                                btIntTempMinText.Text = btIntTempMin.ToString(STR_FormatDecimal5) + STR_C;
                                                // Re-tested against the latest reading, so the LED
                                                // reflects the new minimum at once.
                                                if ((btIntTemp >= btIntTempMin) && (btIntTemp <= btIntTempMax))
                                                {
                                                    ledBtIntTemp.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledBtIntTemp.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xC5":
                                                btIntTempMax = node.Value.data;
                                                btIntTempMaxText.Text = btIntTempMax.ToString(STR_FormatDecimal5) + STR_C;
                                                // Re-tested against the latest reading, so the LED
                                                // reflects the new maximum at once.
                                                if ((btIntTemp >= btIntTempMin) && (btIntTemp <= btIntTempMax))
                                                {
                                                    ledBtIntTemp.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledBtIntTemp.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xC6":
                                                // Same structure as the internal temperature, using
                                                // its own reading, limits and LED.
                                                btExtTemp = node.Value.data;
                                                btExtTempText.Text = btExtTemp.ToString(STR_FormatDecimal4) + STR_C;
                                                // Same inclusive range test, for the external
                                                // temperature.
                                                if ((btExtTemp >= btExtTempMin) && (btExtTemp <= btExtTempMax))
                                                {
                                                    ledBtExtTemp.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledBtExtTemp.State = Led.LedState.Off;
                                                }
                                                btExtTempGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xC7":
                                                btExtTempMin = node.Value.data;
                                                btExtTempMinText.Text = btExtTempMin.ToString(STR_FormatDecimal5) + STR_C;
                                                // Re-tested so the LED reflects the new external
                                                // minimum.
                                                if ((btExtTemp >= btExtTempMin) && (btExtTemp <= btExtTempMax))
                                                {
                                                    ledBtExtTemp.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledBtExtTemp.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xC8":
                                                btExtTempMax = node.Value.data;
                                                btExtTempMaxText.Text = btExtTempMax.ToString(STR_FormatDecimal5) + STR_C;
                                                // Re-tested so the LED reflects the new external
                                                // maximum.
                                                if ((btExtTemp >= btExtTempMin) && (btExtTemp <= btExtTempMax))
                                                {
                                                    ledBtExtTemp.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledBtExtTemp.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xCA":
                                                // Only exact 1 checks the box. The servo LED check
                                                // after the loop reads Checked, so this decides
                                                // whether that LED is tested or shown as disabled.
                                                seedServoCheckBox.Checked = node.Value.data == 1;
                                                seedServoCheckBox.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.Diode3ServoActive":
                                                // Same rule for the diode 3 servo. The check after
                                                // the loop reads this checkbox to choose between
                                                // testing and disabling the diode 3 servo LED.
                                                chkboxDiode3Servo.Checked = node.Value.data == 1;
                                                chkboxDiode3Servo.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xCB":
                                                humidity = node.Value.data;
                                                // Humidity and its difference both use
                                                // STR_FormatDecimal with a literal percent sign.
                                                pwrUpHumidityText.Text = humidity.ToString(STR_FormatDecimal) + "%";
                                                // The LED warns once humidity reaches the shutdown
                                                // level. It uses whatever level was last received,
                                                // so 0xCC arriving later in the same batch only
                                                // takes effect on the next reading.
                                                if (humidity < humidShutdownLevel)
                                                {
                                                    pwrUpHumidityLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    // Reaching the level gives Warning, not Off, so
                                                    // equal values warn. For example, a humidity of 60
                                                    // against a level of 60 warns, and 59.9 stays on.
                                                    pwrUpHumidityLed.State = Led.LedState.Warning;
                                                }
                                                humidityGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xCC":
                                                // Unlike the temperature limits, no LED is re-tested
                                                // here, so the humidity LED keeps its previous state
                                                // until the next reading arrives.
                                                humidShutdownLevel = node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xCD":
                                                humidityDif = node.Value.data;
                                                humidityHardDifText.Text = humidityDif.ToString(STR_FormatDecimal) + "%";
                                                // Same rule as humidity, using the difference level
                                                // last received from 0xCE.
                                                if (humidityDif < humidDifLevel)
                                                {
                                                    humidityDifLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    humidityDifLed.State = Led.LedState.Warning;
                                                }
                                                humidityDifGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xCE":
                                                // As with 0xCC, the stored level is applied only
                                                // when the next 0xCD reading is compared.
                                                humidDifLevel = node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xCF":
                                                chillerBaseplateTemp = node.Value.data;
                                                chillerBaseplateTempText.Text = chillerBaseplateTemp.ToString(STR_FormatDecimal4) + STR_C;
                                                // The baseplate text is mirrored on the servo panel,
                                                // while the coolant value from 0xD0 fills a
                                                // different servo label.
                                                baseplateServoChtLabel.Text = chillerBaseplateTempText.Text;
                                                // On needs a non-zero baseplate reading, no fans
                                                // off, and a difference under 0.5. For example, 20.3
                                                // against 20.0 differs by 0.3 and is on, while 20.6
                                                // against 20.0 is off. The same test runs for the
                                                // coolant and fan registers, so the LED is right
                                                // whichever arrives last.
                                                if ((chillerBaseplateTemp != 0) && (fansSwitchedOff == 0) && (Math.Abs(chillerBaseplateTemp - chillerCoolantTemp) < 0.5))
                                                {
                                                    chillerTempStatusLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    // A baseplate reading of exactly 0 always lands here
                                                    // and turns the LED off, whatever the coolant value.
                                                    chillerTempStatusLed.State = Led.LedState.Off;
                                                }
                                                chillerTempGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD0":
                                                chillerCoolantTemp = node.Value.data;
                                                // The coolant value is shown only on this
                                                // servo-panel label and the track bar. No separate
                                                // coolant text box is updated.
                                                baseplateServoChstLabel.Text = chillerCoolantTemp.ToString(STR_FormatDecimal4) + STR_C;
                                                // The track bar throws if the coolant value lies
                                                // outside its range, and that ends the batch.
                                                trkbarChillerTemp.Value = (decimal)chillerCoolantTemp;
                                                // Same chiller test as for 0xCF, re-run with the new
                                                // coolant value.
                                                if ((chillerBaseplateTemp != 0) && (fansSwitchedOff == 0) && (Math.Abs(chillerBaseplateTemp - chillerCoolantTemp) < 0.5))
                                                {
                                                    chillerTempStatusLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    chillerTempStatusLed.State = Led.LedState.Off;
                                                }
                                                chillerTempGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD1":
                                                // The warning is shown on any receipt of this
                                                // register, whatever its value. Nothing here hides
                                                // it again.
                                                lblFanSpeedWarning.Visible = true;
                                                break;
                                            case "SpaCAN.Registers.0xD2":
                                                // The stored setting is read after the loop by the
                                                // baseplate servo LED, using the 0.2 tolerance.
                                                baseplateTempSetting = node.Value.data;
                                                baseplateTempSetUpDown.Value = (decimal)baseplateTempSetting;
                                                baseplateTempSetUpDown.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD3":
                                                // seedServoSetting is the divisor in the relative 5%
                                                // test after the loop.
                                                seedServoSetting = node.Value.data;
                                                seedServoSetUpDown.Value = (decimal)seedServoSetting;
                                                seedServoSetUpDown.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD4":
                                                // The attenuator, threshold and fan level registers
                                                // below go straight into their spin boxes with no
                                                // backing field. Each box is enabled only after its
                                                // Value assignment has succeeded.
                                                numSeedChainInitialLockedAttenuatorSetting.Value = (decimal)node.Value.data;
                                                numSeedChainInitialLockedAttenuatorSetting.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD5":
                                                numAbsoluteChangeinLowOutputTreshholdForReLocking.Value = (decimal)node.Value.data;
                                                numAbsoluteChangeinLowOutputTreshholdForReLocking.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD6":
                                                numHighOutputPhotodiodeTreshHold.Value = (decimal)node.Value.data;
                                                numHighOutputPhotodiodeTreshHold.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD7":
                                                numNumberOfRetriesForLockingBeforeMaxPowerAtFullOffset.Value = (decimal)node.Value.data;
                                                numNumberOfRetriesForLockingBeforeMaxPowerAtFullOffset.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD8":
                                                numMinimumAttenuatorSetting.Value = (decimal)node.Value.data;
                                                numMinimumAttenuatorSetting.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xD9":
                                                // diode3ServoSetting is the divisor in the diode 3
                                                // servo test after the loop.
                                                diode3ServoSetting = node.Value.data;
                                                diode3ServoSetUpDown.Value = (decimal)diode3ServoSetting;
                                                diode3ServoSetUpDown.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xDA":
                                                numLowOutputPhotodiodeTrushHoldForStartLocking.Value = (decimal)node.Value.data;
                                                numLowOutputPhotodiodeTrushHoldForStartLocking.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xDB":
                                                numLowOutputPhotodiodeTreshHoldForInitialLocked.Value = (decimal)node.Value.data;
                                                numLowOutputPhotodiodeTreshHoldForInitialLocked.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xDC":
                                                // The reset hour is written as the raw value, with
                                                // no rounding or truncation.
                                                resetHourUpDown.Value = (decimal)node.Value.data;
                                                resetHourUpDown.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xDD":
                                                numFanLowWarningLevel.Value = (decimal)node.Value.data;
                                                numFanLowWarningLevel.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.FanHighWarningLevel":
                                                numFanHighWarningLevel.Value = (decimal)node.Value.data;
                                                numFanHighWarningLevel.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.SeedChainManualLevel":
                                                numSeedChainManualLevel.Value = (decimal)node.Value.data;
                                                numSeedChainManualLevel.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.InitialAttenuatorSetting":
                                                seInitialAttenuatorSettingValue.Value = (decimal)node.Value.data;
                                                seInitialAttenuatorSettingValue.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.ChillerOn":
                                                // The cast truncates, so only exact 1 and 0 give
                                                // text. Any other value clears it.
                                                chillerState = (int)node.Value.data;
                                                // Because of truncation, 0.9 becomes 0 and shows
                                                // Chiller Off, and 1.9 becomes 1 and shows Chiller
                                                // On.
                                                if (chillerState == 1)
                                                {
                                                    chillerStateText.Text = "Chiller On";
                                                }
                                                else if (chillerState == 0)
                                                {
                                                    chillerStateText.Text = "Chiller Off";
                                                }
                                                else
                                                {
                                                    chillerStateText.Text = "";
                                                }
                                                // The chiller graph button is enabled by the state
                                                // register, the fan count and both chiller
                                                // temperatures.
                                                chillerTempGraphButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.FansSwitchedOff":
                                                // The count is truncated to int. Any non-zero count,
                                                // positive or negative, fails the test below and
                                                // turns the chiller LED off.
                                                fansSwitchedOff = (int)node.Value.data;
                                                fansSwitchedOffText.Text = "Fans off: " + fansSwitchedOff.ToString();
                                                chillerTempGraphButton.Enabled = true;
                                                // Same chiller test, re-run with the new fan count.
                                                if ((chillerBaseplateTemp != 0) && (fansSwitchedOff == 0) && (Math.Abs(chillerBaseplateTemp - chillerCoolantTemp) < 0.5))
                                                {
                                                    chillerTempStatusLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    chillerTempStatusLed.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "Tec1.Temperature":
                                                tec1Temp = node.Value.data;
                                                tec1TempText.Text = tec1Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                tec1GraphButton.Enabled = true;
                                                break;
                                            case "Tec1.SetPoint":
                                                tec1SetPoint = node.Value.data;
                                                // Unlike most spin boxes in this method, the Tec and
                                                // Str set-point boxes are never enabled here.
                                                tec1SetPointUpDown.Value = (decimal)tec1SetPoint;
                                                break;
                                            case "Tec1.Count":
                                                // The count is truncated to int before it is shown.
                                                // For example, 7.9 is shown as 7.
                                                tec1Count = (int)node.Value.data;
                                                tec1CountText.Text = "Count: " + tec1Count.ToString();
                                                break;
                                            case "Tec1.State":
                                                tec1State = (int)node.Value.data;
                                                // States 0 to 5 map to fixed texts, and only 1
                                                // (Stable) lights the LED. Other values leave the
                                                // previous LED and text in place. The same mapping
                                                // is used for every Tec and Str loop below.
                                                switch (tec1State)
                                                {
                                                    case 0:
                                                        tec1StateLed.State = Led.LedState.Off;
                                                        tec1StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        tec1StateLed.State = Led.LedState.On;
                                                        tec1StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        tec1StateLed.State = Led.LedState.Off;
                                                        tec1StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        tec1StateLed.State = Led.LedState.Off;
                                                        tec1StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        tec1StateLed.State = Led.LedState.Off;
                                                        tec1StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        tec1StateLed.State = Led.LedState.Off;
                                                        tec1StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Tec1.Mode":
                                                // A value such as 1.6 truncates to 1 and shows Auto,
                                                // while 0.9 truncates to 0 and shows Manual.
                                                tec1Mode = (int)node.Value.data;
                                                // Only 1 means Auto. Every other value shows Manual.
                                                tec1ModeText.Text = (tec1Mode == 1) ? "Auto" : "Manual";
                                                break;
                                            // Tec2 and Tec3 follow the same five cases as Tec1:
                                            // reading with graph button, set point, count, state
                                            // and mode.
                                            case "Tec2.Temperature":
                                                tec2Temp = node.Value.data;
                                                tec2TempText.Text = tec2Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                tec2GraphButton.Enabled = true;
                                                break;
                                            case "Tec2.SetPoint":
                                                tec2SetPoint = node.Value.data;
                                                tec2SetPointUpDown.Value = (decimal)tec2SetPoint;
                                                break;
                                            case "Tec2.Count":
                                                tec2Count = (int)node.Value.data;
                                                tec2CountText.Text = "Count: " + tec2Count.ToString();
                                                break;
                                            case "Tec2.State":
                                                tec2State = (int)node.Value.data;
                                                switch (tec2State)
                                                {
                                                    case 0:
                                                        tec2StateLed.State = Led.LedState.Off;
                                                        tec2StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        tec2StateLed.State = Led.LedState.On;
                                                        tec2StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        tec2StateLed.State = Led.LedState.Off;
                                                        tec2StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        tec2StateLed.State = Led.LedState.Off;
                                                        tec2StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        tec2StateLed.State = Led.LedState.Off;
                                                        tec2StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        tec2StateLed.State = Led.LedState.Off;
                                                        tec2StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Tec2.Mode":
                                                tec2Mode = (int)node.Value.data;
                                                tec2ModeText.Text = (tec2Mode == 1) ? "Auto" : "Manual";
                                                break;
                                            case "Tec3.Temperature":
                                                tec3Temp = node.Value.data;
                                                tec3TempText.Text = tec3Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                tec3GraphButton.Enabled = true;
                                                break;
                                            case "Tec3.SetPoint":
                                                tec3SetPoint = node.Value.data;
                                                tec3SetPointUpDown.Value = (decimal)tec3SetPoint;
                                                break;
                                            case "Tec3.Count":
                                                tec3Count = (int)node.Value.data;
                                                tec3CountText.Text = "Count: " + tec3Count.ToString();
                                                break;
                                            case "Tec3.State":
                                                tec3State = (int)node.Value.data;
                                                switch (tec3State)
                                                {
                                                    case 0:
                                                        tec3StateLed.State = Led.LedState.Off;
                                                        tec3StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        tec3StateLed.State = Led.LedState.On;
                                                        tec3StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        tec3StateLed.State = Led.LedState.Off;
                                                        tec3StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        tec3StateLed.State = Led.LedState.Off;
                                                        tec3StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        tec3StateLed.State = Led.LedState.Off;
                                                        tec3StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        tec3StateLed.State = Led.LedState.Off;
                                                        tec3StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Tec3.Mode":
                                                tec3Mode = (int)node.Value.data;
                                                tec3ModeText.Text = (tec3Mode == 1) ? "Auto" : "Manual";
                                                break;
                                            // Tec4 to Tec6 have no Mode case. A Mode parameter for
                                            // them falls to the default branch, which ignores it.
                                            case "Tec4.Temperature":
                                                tec4Temp = node.Value.data;
                                                tec4TempText.Text = tec4Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                tec4GraphButton.Enabled = true;
                                                break;
                                            case "Tec4.SetPoint":
                                            // The legacy name feeds the same setpoint. If both are
                                            // in one batch, the later one wins.
                                            case "Tec4.SetPointLegacy":
                                                tec4SetPoint = node.Value.data;
                                                tec4SetPointUpDown.Value = (decimal)tec4SetPoint;
                                                break;
                                            case "Tec4.Count":
                                                tec4Count = (int)node.Value.data;
                                                tec4CountText.Text = "Count: " + tec4Count.ToString();
                                                break;
                                            case "Tec4.State":
                                                tec4State = (int)node.Value.data;
                                                switch (tec4State)
                                                {
                                                    case 0:
                                                        tec4StateLed.State = Led.LedState.Off;
                                                        tec4StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        tec4StateLed.State = Led.LedState.On;
                                                        tec4StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        tec4StateLed.State = Led.LedState.Off;
                                                        tec4StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        tec4StateLed.State = Led.LedState.Off;
                                                        tec4StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        tec4StateLed.State = Led.LedState.Off;
                                                        tec4StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        tec4StateLed.State = Led.LedState.Off;
                                                        tec4StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Tec5.Temperature":
                                                tec5Temp = node.Value.data;
                                                tec5GraphButton.Enabled = true;
                                                tec5TempText.Text = tec5Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                break;
                                            case "Tec5.SetPoint":
                                            // As with Tec4, the legacy and current names share one
                                            // handler, and the later one in the batch wins.
                                            case "Tec5.SetPointLegacy":
                                                tec5SetPoint = node.Value.data;
                                                tec5SetPointUpDown.Value = (decimal)tec5SetPoint;
                                                break;
                                            case "Tec5.Count":
                                                tec5Count = (int)node.Value.data;
                                                tec5CountText.Text = "Count: " + tec5Count.ToString();
                                                break;
                                            case "Tec5.State":
                                                tec5State = (int)node.Value.data;
                                                switch (tec5State)
                                                {
                                                    case 0:
                                                        tec5StateLed.State = Led.LedState.Off;
                                                        tec5StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        tec5StateLed.State = Led.LedState.On;
                                                        tec5StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        tec5StateLed.State = Led.LedState.Off;
                                                        tec5StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        tec5StateLed.State = Led.LedState.Off;
                                                        tec5StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        tec5StateLed.State = Led.LedState.Off;
                                                        tec5StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        tec5StateLed.State = Led.LedState.Off;
                                                        tec5StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Tec6.Temperature":
                                                tec6Temp = node.Value.data;
                                                tec6TempText.Text = tec6Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                tec6GraphButton.Enabled = true;
                                                break;
                                            case "Tec6.SetPoint":
                                            case "Tec6.SetPointLegacy":
                                                tec6SetPoint = node.Value.data;
                                                tec6SetPointUpDown.Value = (decimal)tec6SetPoint;
                                                break;
                                            case "Tec6.Count":
                                                tec6Count = (int)node.Value.data;
                                                tec6CountText.Text = "Count: " + tec6Count.ToString();
                                                break;
                                            case "Tec6.State":
                                                tec6State = (int)node.Value.data;
                                                switch (tec6State)
                                                {
                                                    case 0:
                                                        tec6StateLed.State = Led.LedState.Off;
                                                        tec6StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        tec6StateLed.State = Led.LedState.On;
                                                        tec6StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        tec6StateLed.State = Led.LedState.Off;
                                                        tec6StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        tec6StateLed.State = Led.LedState.Off;
                                                        tec6StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        tec6StateLed.State = Led.LedState.Off;
                                                        tec6StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        tec6StateLed.State = Led.LedState.Off;
                                                        tec6StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Str1.Temperature":
                                                // Only the non-legacy names mark Str1 as present.
                                                // The legacy names update the display but never set
                                                // str1Present.
                                                str1Present = true;
                                                str1Temp = node.Value.data;
                                                str1TempText.Text = str1Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                str1GraphButton.Enabled = true;
                                                break;
                                            // The legacy reading updates the same field, label and
                                            // graph button as Str1.Temperature.
                                            case "Str1.TemperatureLegacy":
                                                str1Temp = node.Value.data;
                                                str1TempText.Text = str1Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                str1GraphButton.Enabled = true;
                                                break;
                                            // Both the raw and the plain set-point names mark Str1
                                            // as present and feed the same field and spin box.
                                            case "Str1.SetPointRaw":
                                            case "Str1.SetPoint":
                                                str1Present = true;
                                                str1SetPoint = node.Value.data;
                                                str1SetPointUpDown.Value = (decimal)str1SetPoint;
                                                break;
                                            case "Str1.SetPointLegacy":
                                                str1SetPoint = node.Value.data;
                                                str1SetPointUpDown.Value = (decimal)str1SetPoint;
                                                break;
                                            case "Str2.Present":
                                                // Str2 counts as present on value 1, except on the
                                                // master form with head PCBA "1.20" or earlier. The
                                                // version check is textual.
                                                str2Present = node.Value.data == 1 && (headPcbaMajor.CompareTo("1.20") > 0 || !masterForm);
                                                // The group box is shown only above access level 1,
                                                // even when Str2 is present.
                                                str2TempGroupBox.Visible = str2Present && (int)dataLogger.accessLevel > 1;
                                                // The layout is recomputed on every Str2.Present
                                                // receipt, whether or not the group box visibility
                                                // changed.
                                                controlStacks.UpdateLayout();
                                                break;
                                            case "Str2.Temperature":
                                                // Str2 values are applied even while str2Present is
                                                // false. Only the group box visibility depends on
                                                // that flag.
                                                str2Temp = node.Value.data;
                                                str2TempText.Text = str2Temp.ToString(STR_FormatDecimal4) + STR_C;
                                                str2GraphButton.Enabled = true;
                                                break;
                                            case "Str2.SetPoint":
                                                str2SetPoint = node.Value.data;
                                                str2SetPointUpDown.Value = (decimal)str2SetPoint;
                                                break;
                                            // Str1.Count sits after the Str2 cases. Case order in
                                            // a switch has no effect on which case a name matches.
                                            case "Str1.Count":
                                                str1Present = true;
                                                str1Count = (int)node.Value.data;
                                                str1CountText.Text = "Count: " + str1Count.ToString();
                                                break;
                                            case "Str1.CountLegacy":
                                                str1Count = (int)node.Value.data;
                                                str1CountText.Text = "Count: " + str1Count.ToString();
                                                break;
                                            case "Str2.Count":
                                                str2Count = (int)node.Value.data;
                                                str2CountText.Text = "Count: " + str2Count.ToString();
                                                break;
                                            case "Str1.State":
                                            case "Str1.StateLegacy":
                                                // Both names share one handler, and only the
                                                // non-legacy name marks Str1 as present.
                                                if (node.Value.param == "Str1.State")
                                                {
                                                    str1Present = true;
                                                }
                                                str1State = (int)node.Value.data;
                                                switch (str1State)
                                                {
                                                    case 0:
                                                        str1StateLed.State = Led.LedState.Off;
                                                        str1StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        str1StateLed.State = Led.LedState.On;
                                                        str1StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        str1StateLed.State = Led.LedState.Off;
                                                        str1StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        str1StateLed.State = Led.LedState.Off;
                                                        str1StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        str1StateLed.State = Led.LedState.Off;
                                                        str1StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        str1StateLed.State = Led.LedState.Off;
                                                        str1StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "Str2.State":
                                                str2State = (int)node.Value.data;
                                                switch (str2State)
                                                {
                                                    case 0:
                                                        str2StateLed.State = Led.LedState.Off;
                                                        str2StateText.Text = "Idle";
                                                        break;
                                                    case 1:
                                                        str2StateLed.State = Led.LedState.On;
                                                        str2StateText.Text = "Stable";
                                                        break;
                                                    case 2:
                                                        str2StateLed.State = Led.LedState.Off;
                                                        str2StateText.Text = "Ramping";
                                                        break;
                                                    case 3:
                                                        str2StateLed.State = Led.LedState.Off;
                                                        str2StateText.Text = "Out Of Range";
                                                        break;
                                                    case 4:
                                                        str2StateLed.State = Led.LedState.Off;
                                                        str2StateText.Text = "Fault";
                                                        break;
                                                    case 5:
                                                        str2StateLed.State = Led.LedState.Off;
                                                        str2StateText.Text = "Off";
                                                        break;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xDE":
                                                // The seed photodiode voltage is also read after the
                                                // loop by the seed servo LED check.
                                                photodiodeSVoltage = node.Value.data;
                                                photodiodeSVoltageLabel.Text = photodiodeSVoltage.ToString(STR_FormatDecimal2) + STR_Volt;
                                                seedServoPhotodiodeLabel.Text = photodiodeSVoltageLabel.Text;
                                                photodiodeSButton.Enabled = true;
                                                photodiodeAllButton.Enabled = true;
                                                // The seed photodiode LED lights above 0.18 V. For
                                                // example, 0.20 is on and 0.18 is off.
                                                if (photodiodeSVoltage > 0.18f)
                                                {
                                                    photodiodeSLed.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    photodiodeSLed.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xDF":
                                                // photodiode1Voltage is stored, but unlike the seed
                                                // photodiode this case sets no LED.
                                                photodiode1Voltage = node.Value.data;
                                                photodiode1VoltageLabel.Text = photodiode1Voltage.ToString(STR_FormatDecimal2) + STR_Volt;
                                                photodiode1Button.Enabled = true;
                                                photodiodeAllButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xE0":
                                                // No field keeps the photodiode 2 voltage. The value
                                                // goes straight into the label.
                                                photodiode2VoltageLabel.Text = node.Value.data.ToString(STR_FormatDecimal2) + STR_Volt;
                                                photodiode2Button.Enabled = true;
                                                photodiodeAllButton.Enabled = true;
                                                break;
                                            case "SpaCAN.Registers.0xE4":
                                                photodiode4VoltageLabel.Text = node.Value.data.ToString(STR_FormatDecimal2) + STR_Volt;
                                                photodiode4Button.Enabled = true;
                                                photodiodeAllButton.Enabled = true;
                                                // Photodiode 4 lights above 0.1 V and is otherwise
                                                // grey, not off.
                                                if (node.Value.data > 0.1)
                                                {
                                                    photodiode4Led.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    photodiode4Led.State = Led.LedState.Grey;
                                                }
                                                break;

                                            case "SpaCAN.Registers.0xE5":
                                                // The threshold and gain spin boxes are set without
                                                // a backing field and are not enabled here.
                                                photodiode1ThresholdUpDown.Value = (decimal)node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xE6":
                                                photodiode2ThresholdUpDown.Value = (decimal)node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xE7":
                                                photodiode1GainUpDown.Value = (decimal)node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xE8":
                                                photodiode2GainUpDown.Value = (decimal)node.Value.data;
                                                break;

                                            case "SpaCAN.Registers.0xE9":
                                                // The double is truncated to int before masking. For
                                                // example, a value with only the pd1Interlock bit
                                                // set lights ledInterlock3 and turns ledInterlock2
                                                // off.
                                                int intlkValue1 = (int)node.Value.data;
                                                // Each interlock is a bit mask tested against the
                                                // live value. A set bit lights the matching LED.
                                                if ((intlkValue1 & pd1Interlock) != 0)
                                                {
                                                    ledInterlock3.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledInterlock3.State = Led.LedState.Off;
                                                }
                                                if ((intlkValue1 & pd2Interlock) != 0)
                                                {
                                                    ledInterlock2.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledInterlock2.State = Led.LedState.Off;
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xEA":
                                                int intlkValue = (int)node.Value.data;
                                                // 0xEA is the latched form of the same two bits.
                                                if ((intlkValue & pd1Interlock) != 0)
                                                {
                                                    ledInterlockLatch3.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledInterlockLatch3.State = Led.LedState.Off;
                                                }
                                                if ((intlkValue & pd2Interlock) != 0)
                                                {
                                                    ledInterlockLatch2.State = Led.LedState.On;
                                                }
                                                else
                                                {
                                                    ledInterlockLatch2.State = Led.LedState.Off;
                                                }
                                                // The photodiode LEDs copy the latch LEDs, so this
                                                // must come after both latch LEDs are set.
                                                this.photodiode1Led.State = ledInterlockLatch3.State;
                                                this.photodiode2Led.State = ledInterlockLatch2.State;
                                                break;
                                            case "SpaCAN.Registers.0xEC":
                                                int latchCode = (int)node.Value.data;
                                                UpdateInterlockLatchLeds(latchCode);
                                                break;
                                            case "SpaCAN.Registers.0xED":
                                                // The code is truncated to int before
                                                // UpdateMainChassisModeCheckBoxes receives it, so a
                                                // fractional code loses its fraction.
                                                int manCntrlCode = (int)node.Value.data;
                                                UpdateMainChassisModeCheckBoxes(manCntrlCode);
                                                break;
                                            case "SpaCAN.Registers.0xEE":
                                                // Rows are 1-based. selectedListenerRow 0 or below,
                                                // or past the end, skips the text update.
                                                // UpdateListViewRow is still called with the same
                                                // row.
                                                if ((listenersListView.Items.Count >= selectedListenerRow) && (selectedListenerRow > 0))
                                                {
                                                    // SubItems[1] gets the value with three decimals,
                                                    // for example 2.5 becomes 2.500. UpdateListViewRow
                                                    // below receives the unformatted value.
                                                    listenersListView.Items[selectedListenerRow - 1].SubItems[1].Text = node.Value.data.ToString("0.000");
                                                }
                                                UpdateListViewRow(selectedListenerRow, node.Value.data, -1, -1);
                                                break;
                                            case "SpaCAN.Registers.0xEF":
                                            case "SpaCAN.Registers.0xF0":
                                                // Same bounds rule, with the value passed as the
                                                // level column.
                                                if ((listenersListView.Items.Count >= selectedListenerRow) && (selectedListenerRow > 0))
                                                {
                                                    // Only the level slot carries a value here. The
                                                    // other two slots receive -1.
                                                    UpdateListViewRow(selectedListenerRow, -1, (int)node.Value.data, -1);
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xF1":
                                                if ((listenersListView.Items.Count >= selectedListenerRow) && (selectedListenerRow > 0))
                                                {
                                                    UpdateListViewRow(selectedListenerRow, -1, -1, (int)node.Value.data);
                                                }
                                                break;
                                            case "SpaCAN.Registers.0xF2":
                                                // Receipt of this register ends a pending listener
                                                // update, whatever its value.
                                                listenerUpdatePending = false;
                                                break;
                                            case "SpaCAN.Registers.0xF3":
                                                // Stored only. It is read after the loop by the
                                                // burst-length write check.
                                                burstEnvelopeSetting = (int)node.Value.data;
                                                break;
                                            case "SpaCAN.Registers.0xF4":
                                                // Each gain parameter is only stored here. The
                                                // recalculation runs once after the loop through
                                                // updatePhotodiodeGain.
                                                gainParameter1 = node.Value.data;
                                                updatePhotodiodeGain = true;
                                                break;
                                            case "SpaCAN.Registers.0xF5":
                                                gainParameter2 = node.Value.data;
                                                updatePhotodiodeGain = true;
                                                break;
                                            case "SpaCAN.Registers.GainParameter3":
                                                gainParameter3 = node.Value.data;
                                                updatePhotodiodeGain = true;
                                                break;
                                            case "SpaCAN.Registers.GainParameter4":
                                                gainParameter4 = node.Value.data;
                                                updatePhotodiodeGain = true;
                                                break;
                                            case "SpaCAN.Registers.GainParameter5":
                                                gainParameter5 = node.Value.data;
                                                // gainParameter5Received is only ever set to true in
                                                // this method. It records that this parameter has
                                                // arrived at least once.
                                                gainParameter5Received = true;
                                                updatePhotodiodeGain = true;
                                                break;
                                            case "SpaCAN.Registers.GainParameter6":
                                            case "Info.UVPhotodiodeGain":
                                                gainParameter6 = node.Value.data;
                                                updatePhotodiodeGain = true;
                                                break;
                                            case "SpaCAN.Registers.HarmonicPowerMinimum":
                                                harmonicPowerMinimum = (decimal)node.Value.data;
                                                // The value is raised to the new minimum before the
                                                // Minimum is set. Setting Minimum above the current
                                                // Value would otherwise be silently corrected by the
                                                // control, or be inconsistent.
                                                if (nupHarmonicPower.Value < harmonicPowerMinimum)
                                                {
                                                    // For example, with a Value of 0.5 and a new minimum
                                                    // of 1.0, Value becomes 1.0 first, and Minimum is
                                                    // then set to 1.0.
                                                    nupHarmonicPower.Value = harmonicPowerMinimum;
                                                }
                                                nupHarmonicPower.Minimum = harmonicPowerMinimum;
                                                break;

                                            default:
                                                // Names that no case above matches arrive here,
                                                // including Tec or Str names with no case of their
                                                // own. Only three groups of listener prefixes are
                                                // handled, and every other name is ignored.
                                                if ((node.Value.param.StartsWith("ListenerParameters.")))
                                                {
                                                    int rowNumber;
                                                    // The row number follows the first ':' in the name.
                                                    // TryParse rejects a non-numeric suffix, and rows
                                                    // outside 1..Count are ignored.
                                                    if (int.TryParse(node.Value.param.Split(':')[1], out rowNumber) && (listenersListView.Items.Count >= rowNumber) && (rowNumber > 0))
                                                    {
                                                        // Only the text between the first and second ':' is
                                                        // parsed. For example, a name ending in ":3" picks
                                                        // row 3, and ":3:x" still picks row 3. A name with
                                                        // no ':' makes the [1] index throw, and the catch
                                                        // below then ends the batch.
                                                        UpdateListViewRow(rowNumber, node.Value.data, -1, -1);
                                                    }
                                                }
                                                else if ((node.Value.param.StartsWith("ListenerState.")))
                                                {
                                                    int rowNumber;
                                                    // Same parsing and bounds rule, for the state
                                                    // column.
                                                    if (int.TryParse(node.Value.param.Split(':')[1], out rowNumber) && (listenersListView.Items.Count >= rowNumber) && (rowNumber > 0))
                                                    {
                                                        UpdateListViewRow(rowNumber, -1, -1, (int)node.Value.data);
                                                    }
                                                }
                                                else if ((node.Value.param.StartsWith("ListenerLevel.")) || (node.Value.param.StartsWith("ListenerText.")))
                                                {
                                                    int rowNumber;
                                                    // Level and text names both feed the level column.
                                                    if (int.TryParse(node.Value.param.Split(':')[1], out rowNumber) && (listenersListView.Items.Count >= rowNumber) && (rowNumber > 0))
                                                    {
                                                        // The value is truncated to int before it is
                                                        // written. For example, 2.8 is written to the level
                                                        // column as 2.
                                                        UpdateListViewRow(rowNumber, -1, (int)node.Value.data, -1);
                                                    }
                                                }
                                                break;
                                        }
                                    }

                                    //Needs to be duplicated as the text is in a separate parameter
                                    switch (node.Value.param)
                                    {
                                        // This label is lowercase and matching is case-sensitive,
                                        // so only a parameter named exactly this way reaches it.
                                        case "hrcapcap.kioskserialnumber":
                                            // The text is read only when it is non-null. A null
                                            // text skips the serial check entirely, whatever the
                                            // numeric value.
                                            if (node.Value.text != null)
                                            {
                                                // Serial checks are skipped while the logger is
                                                // fetching its latest data.
                                                if ((!dataLogger.gettingLatestData))
                                                {
                                                    // The trimmed text is written back into the node's
                                                    // LogData, so any later reader of this entry sees
                                                    // the trimmed serial.
                                                    node.Value.text = dataLogger.sqlCe.TrimSerialNumber(node.Value.text);
                                                    // Empty, "N/A"-style and matching serials never
                                                    // trigger a reconnect. The default serial is also
                                                    // ignored, except for the Marketing product.
                                                    if (node.Value.text != null && node.Value.text != GuiConstants.STR_NAString && node.Value.text != "" && node.Value.text != GuiConstants.STR_Empty &&
                                                        node.Value.text != dataLogger.serialNumber
                                                        && (dataLogger.productID == SqlCeWrapper.Products.Marketing || node.Value.text != GuiConstants.STR_DefaultSerialNumber))
                                                    {
                                                        // float.TryParse uses the current culture. For
                                                        // example, a logger serial of "1234" parses to 1234,
                                                        // and a valid node value of 1234 then suppresses the
                                                        // reconnect even when the trimmed texts differ.
                                                        float temp;
                                                        // Even with a differing text, no reconnect happens
                                                        // when the numeric value is valid and equals the
                                                        // logger's serial parsed as a float.
                                                        if (!((node.Value.dataValid) && (float.TryParse(dataLogger.serialNumber, out temp)) && (temp == node.Value.data)))
                                                        {
                                                            // This is the only place in this method that sets
                                                            // reconnect, and nothing here clears it.
                                                            dataLogger.reconnect = true;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "Info.FaultsString":
                                        case "Info.FaultsStringLegacy":
                                            // The details button depends on faultsText, not on
                                            // this node's value. It stays disabled in file mode.
                                            btnFaultsDet.Enabled = faultsText.Text != STR_NoFaults && (dataLogger.connectionMode != DataLogger.ConnectionModes.File);
                                            break;
                                        case "Info.ModulesFromExeVersions":
                                            if (node.Value.text != null && !dataLogger.gettingLatestData)
                                            {
                                                // Module versions are parsed from the text only
                                                // outside a latest-data fetch, the same condition as
                                                // the serial check above.
                                                ModuleStrToVersionDic(node.Value.text);
                                            }
                                            break;
                                        case "Info.SysLockout_W0_S0":
                                        case "Info.SysLockout_W0_S1":
                                        case "Info.SysLockout_W1_S0":
                                            // All three lockout names share one handler, which
                                            // receives the whole LogData.
                                            SetSysLockout_W0_S0(node.Value);
                                            break;
                                        case "Info.UVPhotodiodeGain":
                                        case "Info.LeftPhotodiodeGain":
                                        case "Info.RightPhotodiodeGain":
                                        case "Info.PhotodiodeGain":
                                            // Info.UVPhotodiodeGain is also handled in the numeric
                                            // switch, so it updates both gainParameter6 and this
                                            // per-node gain.
                                            UpdatePhotodiodeGain(node.Value);
                                            // The UV photodiode button is enabled by any of the
                                            // four gain names, not only the UV one.
                                            uvPhotodiodeButton.Enabled = true;
                                            break;
                                        case "SpaCAN.Registers.0xFB":
                                            // The hex fault code comes from the text field, and is
                                            // taken even when the numeric value is invalid.
                                            faultCodeHex = node.Value.text;
                                            parametersChanged = true;
                                            break;
                                    }
                                }
                                // The walk advances here, after both switches. Neither switch
                                // removes nodes; only the first-batch filter does, and that path
                                // has already advanced node itself.
                                node = node.Next;
                            }
                            // A minimum change rebuilds the whole list, which takes precedence.
                            // The plain selection refresh runs only when no rebuild was needed.
                            if (MinRepRateCombo == true)
                            {
                                FillOutputRepRateComboBox();
                            }
                            else if (IncRepRateCombo == true)
                            {
                                SetOutputRepRateComboBox();
                            }
                            // With burst envelope and burst mode both 1 and no rep rate selected,
                            // every batch adds one more burst-length write.
                            if ((burstEnvelopeSetting == 1) &&
                                (amplifierRepRateComboBox.SelectedIndex == -1) &&
                                (burstModeSetting == 1))
                            {
                                // For example, three consecutive batches that meet these
                                // conditions raise the count by three.
                                burstLengthWriteCount++;
                                parametersChanged = true;
                            }

                            // A one-shot request: it adds a single write, then clears itself.
                            if ((alwaysWriteBurstMode == true) && (burstModeSetting == 1))
                            {
                                burstLengthWriteCount++;
                                // The request fires only when burst mode is 1. Otherwise it stays
                                // pending for a later batch.
                                alwaysWriteBurstMode = false;
                            }
                            if (updateTempLimitOk)
                            {
                                SetTempLimitOk();
                            }
                            // The baseplate servo counts as on within 0.2 of the setting. For
                            // example, setting 25.0 with reading 25.15 is on. When the Peltier is
                            // inactive the LED is disabled.
                            if (chkboxPeltierActive.Checked)
                            {
                                // With the Peltier active, a difference of 0.2 or more turns the
                                // LED off. For example, a setting of 25.0 against a reading of
                                // 25.3 is off.
                                if (Math.Abs(baseplateTempSetting - baseplateTemp1) < 0.2)
                                {
                                    baseplateServoLed.State = Led.LedState.On;
                                }
                                else
                                {
                                    baseplateServoLed.State = Led.LedState.Off;
                                }
                            }
                            else
                            {
                                // Disabled, rather than Off, keeps an inactive Peltier distinct
                                // from a servo that is out of tolerance.
                                baseplateServoLed.State = Led.LedState.Disabled;
                            }
                            if (seedServoCheckBox.Checked)
                            {
                                // The seed servo compares against the seed photodiode voltage last
                                // stored by 0xDE, in this batch or an earlier one.
                                double photodiode2 = this.photodiodeSVoltage;
                                // The tolerance is relative: within 5% of the setting. For
                                // example, setting 2.0 with reading 1.95 gives 0.025, which is on.
                                if (Math.Abs(seedServoSetting - photodiode2) / seedServoSetting < 0.05)
                                {
                                    // With a seedServoSetting of 0 the division gives infinity or
                                    // NaN, so the comparison is false and the LED is set off.
                                    seedServoLed.State = Led.LedState.On;
                                }
                                else
                                {
                                    seedServoLed.State = Led.LedState.Off;
                                }
                            }
                            else
                            {
                                seedServoLed.State = Led.LedState.Disabled;
                            }
                            if (chkboxDiode3Servo.Checked)
                            {
                                // Same 5% relative rule, using pd3v against the diode 3 servo
                                // setting.
                                if (Math.Abs(diode3ServoSetting - pd3v) / diode3ServoSetting < 0.05)
                                {
                                    // pd3v is never assigned in this method, so the test uses
                                    // whatever value was last stored there.
                                    diode3ServoLed.State = Led.LedState.On;
                                }
                                else
                                {
                                    diode3ServoLed.State = Led.LedState.Off;
                                }
                            }
                            else
                            {
                                diode3ServoLed.State = Led.LedState.Disabled;
                            }
                            if (UpdateOutputRepRate)
                            {
                                UpdateOutputRepRateDisplay();
                            }
                            if (updatePhotodiodeGain)
                            {
                                // Null asks for a recalculation from the stored gain parameters,
                                // rather than from one node.
                                UpdatePhotodiodeGain(null);
                            }
                            // Control states are refreshed after all values and LEDs, so they see
                            // the final state of the batch.
                            RefreshControlStates();
                            // Only the first batch gets the "UA:" removal and forced acceptance.
                            // Because this line is inside the try, an exception in the first batch
                            // leaves the flag set.
                            readFirstData = false;
                            // A reconnect raised by the serial check clears the form in this same
                            // pass.
                            if (dataLogger.reconnect)
                            {
                                ClearForm();
                            }
                            // Rows are cleared only when "UA:" parameters were dropped, and never
                            // in file mode.
                            if (deactivateDisabledRows && dataLogger.connectionMode != DataLogger.ConnectionModes.File)
                            {
                                // Both the view items and detailsListRows are cleared together, so
                                // the list view and its row list stay in step.
                                detailsListView.Items.Clear();
                                detailsListRows.Clear();
                            }
                        }
                        catch (System.Exception exc)
                        {
                            // Any exception ends the batch at that node. Earlier nodes stay
                            // applied, and the after-loop steps are skipped.
                            dataLogger.DebugText(NotificationDetails.Level.Error, "Exception: " + exc.ToString());
                        }
                        // Runs outside the try, so Str1 is configured even after an exception once
                        // it has been seen.
                        if (str1Present)
                        {
                            // Configure is called with the same names on every batch once
                            // str1Present is true, because nothing in this method resets that
                            // flag.
                            str1SetPointUpDown.Configure("Str1", "Str1.Temperature", "Str1.SetPoint", this);
                        }
                        // The catch above absorbs exceptions from the walk, so this decrement
                        // still pairs with the increment made before the try.
                        onNewDataRunning--;
                    }
                }
            }
        }
    }
}
