/*
 * Applies a batch of logged readings to the form's controls, first moving the call onto the GUI
 * thread when it comes from the port thread. Each entry in the linked list is filtered by time
 * stamp, name prefix and the assumed-value flag, then matched by parameter name in one long
 * else-if chain. Some readings set controls at once, busy flags drive small per-command state
 * machines that call updateGuiState, and unit readings are only stored in fields. After the loop,
 * those fields become label texts, LED states and good, bad, ignored, heat and busy counts for a
 * summary LED and label, and the pass ends by enabling controls and clearing the form if a
 * reconnect was flagged.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DraveLia ;
using BaseGui ;
using CommsLibrary;

namespace VelmeRix
{
    /// <summary>
    /// Summary description for ZenredorGuiForm.
    /// </summary>
    public partial class ZenredorGuiForm : BaseGuiForm
    {
        /// <summary>
        /// New data has been sent from the port thread for display
        /// </summary>

        public void OnNewData(LogDataList paramsList)
        {
            // Skipping a disposed form stops a late reading from the port thread from touching
            // controls whose handles are gone.
            if (IsDisposed)
                return;

            // this thread doesn't own any screen handles,
            // so if this is being called from the port thread,
            // rearrange the call so that it is called from the GUI thread

            if (InvokeRequired)
            {
                // When no handler is registered, the reading is dropped instead of being
                // marshalled. This keeps the port thread from blocking on a form that is no longer
                // taking data.
                if (newDataHandler == null)
                    return;

                // Invoke is synchronous, so the port thread waits here until the GUI thread has
                // finished this same method with the same list.
                DataLogger.NewDataDelegate del = new DataLogger.NewDataDelegate(OnNewData);
                // Re-entry happens on the GUI thread, where InvokeRequired is false, so the second
                // call goes straight to the processing below.
                Invoke(del, new object[] { paramsList });
                // Without this return, the port thread would go on and process the same list a
                // second time on its own thread, after the GUI thread had already finished with
                // it.
                return;
            }
            // A null list does nothing. The counters, labels and controls keep their state, and
            // neither enableControls nor the reconnect check runs.
            if (paramsList != null)
            {
                // This counter is raised for the whole pass and lowered at the end, so other code
                // can tell that controls are being set from data and not by the user. An exception
                // before the end leaves it raised.
                onNewDataRunning++;
                // Nodes are visited in list order, from First until a node whose Next is null. An
                // empty list, where First is null, skips the loop but still rebuilds every unit
                // label below from the stored fields.
                LinkedListNode<LogData> current ;

                // paramsList.timeStamp is the reference the filter below compares each entry's own
                // time stamp with, so only entries at least that new are applied during live data.
                current = paramsList.First ;
                // The summary counts start from zero on every pass, so they only reflect the units
                // evaluated below in this call.
                goodCount = 0 ;
                badCount = 0 ;
                busyCount = 0 ;
                // Each pass adds to these counts from zero. Because of that, a unit that was
                // ignored or heating on an earlier pass cannot keep the summary LED off once it
                // reports good.
                ignoreCount = 0 ;
                heatCount = 0 ;

                // The loop only stores values and updates individual controls. The per-unit labels
                // and counts are built after it, from the latest values seen, so the last matching
                // entry in the list wins.
                for ( ; current != null ; current = current.Next)
                {
                    // A reading is applied only when it is at least as new as the list's own time
                    // stamp, or its name starts with the prefix held in zenredorGuiForm76, and it is
                    // not an assumed value. When replaying a log file, or connected in log-file
                    // mode, every entry is applied whatever its time stamp. The && binds tighter
                    // than ||, so the assumed-value test does not apply in log-file mode.
                    if ( ( current.Value.timeStamp >= paramsList.timeStamp || current.Value.param.StartsWith(TI18N.zenredorGuiForm76) ) && !current.Value.assumedValue
                         || dataLogger.connectionMode == DataLogger.ConnectionModes.logFile || logFileReplay )
                    {
                        // The branches form one else-if chain, so each entry is handled by at most
                        // one branch, tested in the order written. An entry whose name matches no
                        // branch is skipped. The null test here keeps TrimSerialNumber from being
                        // handed a missing text.
                        if ( current.Value.param == TI18N.zenredorGuiForm38 && current.Value.text != null) //"SerialNumber"
                        {
                            // The serial number is trimmed before the comparison, so differences
                            // in padding do not count as a new device.
                            current.Value.text = dataLogger.sqlCe.TrimSerialNumber(current.Value.text);
                            // A serial number other than "Unknown" that differs from the connected
                            // one marks the logger for reconnect. The form is then cleared at the
                            // end of this pass.
                            if ( current.Value.text != null && current.Value.text != TI18N.zenredorGuiForm37 && current.Value.text != dataLogger.serialNumber ) //"Unknown"
                                dataLogger.reconnect = true;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm69 && current.Value.dataValid ) //"ReceivedUnusualFailure"
                        {
                            // Updates to this LED are ignored for 5 seconds after
                            // doorReceivedUnusualFailureTime is set. For example, if the stamp was
                            // set 3 s ago, the reading is dropped; at 6 s it is shown.
                            if ( ( DateTime.Now - doorReceivedUnusualFailureTime ).TotalSeconds > 5 )
                            {
                                // Only 0 and 1 change the display. Any other value leaves the LED,
                                // label and button as they were.
                                if ( current.Value.data == 1 )
                                {
                                    // A value of 1 lights the LED and switches the label and
                                    // button to the failure texts. The button is enabled in this
                                    // branch and in the 0 branch, so it becomes usable once any 0
                                    // or 1 reading has been shown.
                                    doorReceivedUnusualFailureLed.State = Led.LedState.ON ;
                                    doorReceivedUnusualFailureLabel.Text = TI18N.zenredorGuiForm62 ; //"Received Unusual Failure"
                                    doorReceivedUnusualFailureClear.Text = TI18N.zenredorGuiForm63 ; //"Receiving Errors"
                                    doorReceivedUnusualFailureClear.Enabled = true ;
                                }
                                else if ( current.Value.data == 0 )
                                {
                                    // A value of 0 sets the LED to PASS and puts back the plain
                                    // label with the no-errors button text. The state is not
                                    // returned to OFF, so the LED keeps showing the last reported
                                    // result.
                                    doorReceivedUnusualFailureLed.State = Led.LedState.PASS ;
                                    doorReceivedUnusualFailureLabel.Text = TI18N.zenredorGuiForm68 ; //"ReceivedUnusualFailure"
                                    doorReceivedUnusualFailureClear.Text = TI18N.zenredorGuiForm66 ; //"No Errors"
                                    doorReceivedUnusualFailureClear.Enabled = true ;
                                }
                            }
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm61 && current.Value.dataValid ) //"OtherFailure"
                        {
                            // Only 0 and 1 change the display. Any other value leaves the LED,
                            // label and button as they were.
                            if ( current.Value.data == 1 )
                            {
                                // These readings have no hold-off time, unlike the
                                // ReceivedUnusualFailure branch above, so every valid 0 or 1 is
                                // shown as soon as it arrives.
                                doorOtherFailureLed.State = Led.LedState.ON ;
                                doorOtherFailureLabel.Text = TI18N.zenredorGuiForm57 ; //"Other Failure"
                                doorOtherFailureClear.Text = TI18N.zenredorGuiForm63 ; //"Receiving Errors"
                                doorOtherFailureClear.Enabled = true ;
                            }
                            else if ( current.Value.data == 0 )
                            {
                                // As in the branch above, 0 gives the PASS state and the no-errors
                                // texts and keeps the button enabled.
                                doorOtherFailureLed.State = Led.LedState.PASS ;
                                doorOtherFailureLabel.Text = TI18N.zenredorGuiForm60 ; //"OtherFailure"
                                doorOtherFailureClear.Text = TI18N.zenredorGuiForm66 ; //"No Errors"
                                doorOtherFailureClear.Enabled = true ;
                            }
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm17 && current.Value.dataValid && current.Value.data >=0
                              && !connectToLogServerActive
                              && current.Value.data >= (float) valveAuxHeatHoldTimeNumeric.Minimum
                              && current.Value.data <= (float) valveAuxHeatHoldTimeNumeric.Maximum
                              ) //"ValveAuxHeatHoldTime"
                        {
                            // The range check against Minimum and Maximum comes before this
                            // assignment, because NumericUpDown.Value throws
                            // ArgumentOutOfRangeException for values outside that range. The cast
                            // to int drops the fraction, so 12.9 shows as 12.
                            valveAuxHeatHoldTimeNumeric.Value = (int) current.Value.data ;
                            // The box is enabled only once a value has been accepted, so it keeps
                            // its previous enabled state until the first in-range reading. A
                            // reading that fails the validity, sign, range or
                            // connectToLogServerActive test is not stopped here and goes on
                            // through the rest of the chain.
                            valveAuxHeatHoldTimeNumeric.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm20 && current.Value.dataValid && current.Value.data >=0
                              && !connectToBusActive
                              && current.Value.data >= (float) valveAuxHeatTempNumeric.Minimum
                              && current.Value.data <= (float) valveAuxHeatTempNumeric.Maximum
                              ) //"ValveAuxHeatTemp"
                        {
                            // The value is kept as decimal with its fraction, unlike the hold time
                            // above, which is cut to an int.
                            valveAuxHeatTempNumeric.Value = (decimal) current.Value.data ;
                            // While connectToBusActive is set, this box is not updated. Given a
                            // Maximum of 100, a reading of 21.5 would show as 21.5 and a reading
                            // of 150 would leave the previous value showing. The box is enabled
                            // only after an accepted value.
                            valveAuxHeatTempNumeric.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm23 && current.Value.dataValid ) //"ValveAuxHeatDuration"
                        {
                            // The duration is formatted with N0 in the current culture, so it is
                            // rounded to a whole number with group separators. In a culture that
                            // uses commas, 1234.6 shows as 1,235. The label's enabled state is not
                            // changed here.
                            valveAuxHeatDurationLabel.Text = TI18N.zenredorGuiForm24 + current.Value.data.ToString("N0") + TI18N.zenredorGuiForm27 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm5 && current.Value.dataValid ) //"Doors0State"
                        {
                            // A value past the end of the list selects nothing (-1) instead of an
                            // item.
                            if ( current.Value.data < doors0StateComboBox.Items.Count )
                                doors0StateComboBox.SelectedIndex = (int) current.Value.data ;
                            else
                                doors0StateComboBox.SelectedIndex = -1 ;
                            // The combo box is enabled once any valid reading arrives, even when
                            // nothing is selected.
                            doors0StateComboBox.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm8 && current.Value.dataValid) //"Doors1State"
                        {
                            // Doors1State uses the same zero-based mapping as Doors0State. With
                            // three items, a reading of 2 selects the third item and a reading of
                            // 3 selects nothing.
                            if ( current.Value.data < doors1StateComboBox.Items.Count )
                                doors1StateComboBox.SelectedIndex = (int) current.Value.data ;
                            else
                                doors1StateComboBox.SelectedIndex = -1 ;
                            // As with doors 0, any valid reading enables this box, whether or not
                            // an item ended up selected.
                            doors1StateComboBox.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm11 && current.Value.dataValid ) //"Doors2State"
                        {
                            // This combo box is indexed one lower than the other two: a reading of
                            // 1 selects the first item.
                            if ( current.Value.data <= doors2StateComboBox.Items.Count )
                                doors2StateComboBox.SelectedIndex = (int) current.Value.data - 1 ;
                            else
                                doors2StateComboBox.SelectedIndex = -1 ;
                            // For example, with 3 items, readings 1, 2 and 3 select items 0, 1 and
                            // 2. A reading of 0 gives index -1, which selects nothing, and a
                            // reading of 4 takes the else branch.
                            doors2StateComboBox.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm14 && current.Value.dataValid && !connectToRailActive
                              && current.Value.data >= (float) doorHeatDurationNumeric.Minimum
                              && current.Value.data <= (float) doorHeatDurationNumeric.Maximum
                              ) //"DoorsHeatDuration"
                        {
                            // The update is skipped while connectToRailActive is set, so a value
                            // being edited is not overwritten by an incoming one. The fraction is
                            // dropped by the int cast.
                            doorHeatDurationNumeric.Value = (int) current.Value.data ;
                            // Unlike the hold time and temperature boxes above, there is no
                            // separate data >= 0 test here. Only the Minimum and Maximum checks
                            // guard the assignment.
                            doorHeatDurationNumeric.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm40 && current.Value.dataValid) //"HeatersAreOn0"
                        {
                            // Any value other than exactly 1 unticks the box.
                            heater0CheckBox.Checked = ( current.Value.data == 1 ) ;
                            // The box is enabled on the first valid reading. An invalid reading
                            // does not match this branch, so both the tick and the enabled state
                            // are left alone.
                            heater0CheckBox.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm29)
                        {
                            // An invalid or out-of-range reading resets the box to 0. If 0 is
                            // below Minimum, this assignment throws.
                            if ( current.Value.dataValid && current.Value.data >= (float) doorHeat0Numeric.Minimum && current.Value.data <= (float) doorHeat0Numeric.Maximum ) //"DoorsHeat0"
                                doorHeat0Numeric.Value = (decimal) current.Value.data ;
                            else
                                doorHeat0Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm35)
                        {
                            // DoorsHeat1 follows the DoorsHeat0 rule: a valid in-range value is
                            // kept with its fraction, and anything else shows 0. The name test
                            // does not include dataValid, so an invalid entry for this name stops
                            // here and is not tried against later branches. The box is never
                            // enabled from here.
                            if ( current.Value.dataValid && current.Value.data >= (float) doorHeat1Numeric.Minimum && current.Value.data <= (float) doorHeat1Numeric.Maximum ) //"DoorsHeat1"
                                doorHeat1Numeric.Value = (decimal) current.Value.data ;
                            else
                                doorHeat1Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm41)
                        {
                            // DoorsHeat2 uses the same rule. A valid reading of 12.5 inside the
                            // range shows as 12.5, and an invalid one resets the box to 0.
                            if ( current.Value.dataValid && current.Value.data >= (float) doorHeat2Numeric.Minimum && current.Value.data <= (float) doorHeat2Numeric.Maximum ) //"DoorsHeat2"
                                doorHeat2Numeric.Value = (decimal) current.Value.data ;
                            else
                                doorHeat2Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm59)
                        {
                            // An invalid or out-of-range reading resets the box to 0, the same as
                            // the door heat settings.
                            if ( current.Value.dataValid && current.Value.data >= (float) topHatchHeat0Numeric.Minimum && current.Value.data <= (float) topHatchHeat0Numeric.Maximum ) //"TopHatchHeat0"
                                topHatchHeat0Numeric.Value = (decimal) current.Value.data ;
                            else
                                topHatchHeat0Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm51)
                        {
                            // TopHatchHeat1 has the same validity and range rule as TopHatchHeat0,
                            // with 0 shown for anything that fails it.
                            if ( current.Value.dataValid && current.Value.data >= (float) topHatchHeat1Numeric.Minimum && current.Value.data <= (float) topHatchHeat1Numeric.Maximum ) //"TopHatchHeat1"
                                topHatchHeat1Numeric.Value = (decimal) current.Value.data ;
                            else
                                topHatchHeat1Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm79)
                        {
                            // TopHatchHeat2 follows the same rule. None of the hatch heat branches
                            // changes the Enabled state of its box.
                            if ( current.Value.dataValid && current.Value.data >= (float) topHatchHeat2Numeric.Minimum && current.Value.data <= (float) topHatchHeat2Numeric.Maximum ) //"TopHatchHeat2"
                                topHatchHeat2Numeric.Value = (decimal) current.Value.data ;
                            else
                                topHatchHeat2Numeric.Value = 0 ;
                        }
                        else
                        if (current.Value.param == TI18N.zenredorGuiForm470 )
                        {
                            // An invalid or out-of-range reading resets the box to 0, the same as
                            // the other heat settings.
                            if ( current.Value.dataValid && current.Value.data >= (float) bottomHatchHeat0Numeric.Minimum && current.Value.data <= (float) bottomHatchHeat0Numeric.Maximum ) //"BottomHatchHeat0"
                                bottomHatchHeat0Numeric.Value = (decimal) current.Value.data ;
                            else
                                bottomHatchHeat0Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm474)
                        {
                            // BottomHatchHeat1 uses the same validity and range test as
                            // BottomHatchHeat0 and falls back to 0.
                            if ( current.Value.dataValid && current.Value.data >= (float) bottomHatchHeat1Numeric.Minimum && current.Value.data <= (float) bottomHatchHeat1Numeric.Maximum )
                                bottomHatchHeat1Numeric.Value = (decimal) current.Value.data ;
                            else
                                bottomHatchHeat1Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm479)
                        {
                            // BottomHatchHeat2 is the last of the nine heat settings handled the
                            // same way. Each one matches on its name alone, so every entry with
                            // that name ends the chain here.
                            if ( current.Value.dataValid && current.Value.data >= (float) bottomHatchHeat2Numeric.Minimum && current.Value.data <= (float) bottomHatchHeat2Numeric.Maximum )
                                bottomHatchHeat2Numeric.Value = (decimal) current.Value.data ;
                            else
                                bottomHatchHeat2Numeric.Value = 0 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm33 && current.Value.dataValid ) //"InitialOpenDoor"
                        {
                            // Only exactly 1 ticks the box. A reading of 0, 2 or a fraction such
                            // as 0.5 leaves it unticked.
                            if ( current.Value.data == 1 )
                                doorInitialOpenCheckBox.Checked = true ;
                            else
                                doorInitialOpenCheckBox.Checked = false ;
                            // The box is enabled on any valid reading. An invalid one fails the
                            // branch test, so the box keeps its state.
                            doorInitialOpenCheckBox.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm4 && !connectToDoorsSpecialActive)
                        {
                             // "DoorFinalClosedSoftstopOffsetPercent"
                            if ( current.Value.dataValid && current.Value.data >= (float) softstopFinalCloseNumeric.Minimum && current.Value.data <= (float) softstopFinalCloseNumeric.Maximum )
                                softstopFinalCloseNumeric.Value = (decimal)current.Value.data ;
                            else
                                softstopFinalCloseNumeric.Value = 100 ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm481 && current.Value.dataValid ) //"DoorCommand0Busy"
                        {
                            // Busy dropping to 0 ends a running command. The label is reset and
                            // updateGuiState runs before the checks below, so a 0 reading that
                            // arrives while the state is BUSY ends in IDLE.
                            if ( current.Value.data == 0 && doors0State == DState.BUSY )
                            {
                                // This command writes its Idle and triggering texts to
                                // doorsStateLabel. The other busy commands below each write to
                                // their own state label.
                                doorsStateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                doors0State = DState.IDLE ;
                                // updateGuiState runs inside the loop, while onNewDataRunning is
                                // still raised, so it sees the new IDLE state before the later
                                // entries in this list are handled.
                                updateGuiState();
                            }
                            // A 1 while in COMMAND confirms a command sent from this form and does
                            // not change the label. A 1 while IDLE means the device started the
                            // command itself, so the label reports that.
                            if ( current.Value.data == 1 && doors0State == DState.COMMAND )
                                doors0State = DState.BUSY ;
                            else if ( current.Value.data == 1 && doors0State == DState.IDLE )
                            {
                                // A command the device started by itself shows the triggering text
                                // on doorsStateLabel.
                                doorsStateLabel.Text = TI18N.zenredorGuiForm73 ; //"Triggering Doors Special"
                                // Moving to BUSY here means a later 0 reading will return the
                                // state to IDLE and call updateGuiState through the first test
                                // above.
                                doors0State = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && doors0State == DState.ERROR )
                                doors0State = DState.IDLE ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm64 && current.Value.dataValid ) //"DoorCommand1Busy"
                        {
                            // This follows the same busy handshake as DoorCommand0Busy: BUSY goes
                            // to IDLE on 0, COMMAND or IDLE goes to BUSY on 1, and ERROR goes to
                            // IDLE on 0.
                            if ( current.Value.data == 0 && doors1State == DState.BUSY )
                            {
                                // doors1StateLabel gets the Idle text only on a BUSY to IDLE
                                // change. A 0 reading in COMMAND, IDLE or RUNNING leaves both the
                                // text and the state as they were.
                                doors1StateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                doors1State = DState.IDLE ;
                                updateGuiState();
                            }
                            // The first test is a separate if, not part of this else chain. After
                            // a 0 reading moves the state to IDLE, none of these tests can match,
                            // because each needs a 1 reading or the ERROR state.
                            if ( current.Value.data == 1 && doors1State == DState.COMMAND )
                                doors1State = DState.BUSY ;
                            else if ( current.Value.data == 1 && doors1State == DState.IDLE )
                            {
                                doors1StateLabel.Text = TI18N.zenredorGuiForm73 ; //"Triggering Doors Special"
                                // A 1 reading while already BUSY, or while RUNNING or ERROR,
                                // matches none of these tests, so the state and label stay as they
                                // are.
                                doors1State = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && doors1State == DState.ERROR )
                                doors1State = DState.IDLE ;
                            // This label is enabled on every valid busy reading, even when no
                            // state change happened. For DoorCommand0Busy, doorsStateLabel is
                            // instead enabled after the loop when doorCommandEnabled is set.
                            doors1StateLabel.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm482 && current.Value.dataValid ) //"DoorCommand2Busy"
                        {
                            // This follows the same busy handshake as DoorCommand0Busy.
                            if ( current.Value.data == 0 && doors2State == DState.BUSY )
                            {
                                doors2StateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                doors2State = DState.IDLE ;
                                // As in the other busy branches, updateGuiState is called only on
                                // the BUSY to IDLE step. Going to BUSY, or from ERROR to IDLE,
                                // does not call it.
                                updateGuiState();
                            }
                            // Worked sequence for doors2State: COMMAND then 1 gives BUSY, 1 again
                            // leaves BUSY unchanged, and 0 then gives IDLE with the Idle text and
                            // a call to updateGuiState.
                            if ( current.Value.data == 1 && doors2State == DState.COMMAND )
                                doors2State = DState.BUSY ;
                            else if ( current.Value.data == 1 && doors2State == DState.IDLE )
                            {
                                doors2StateLabel.Text = TI18N.zenredorGuiForm73 ; //"Triggering Doors Special"
                                doors2State = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && doors2State == DState.ERROR )
                                doors2State = DState.IDLE ;
                            // The label is enabled whatever the outcome of the tests above.
                            doors2StateLabel.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm45 && current.Value.dataValid ) //"ValveAuxHeatBusy"
                        {
                            // This follows the same busy handshake as DoorCommand0Busy.
                            if ( current.Value.data == 0 && valveAuxHeatState == DState.BUSY )
                            {
                                valveAuxHeatStateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                valveAuxHeatState = DState.IDLE ;
                                // valveAuxHeatState also decides, after the loop, which suffix the
                                // cabin unit gets in mode 1. It is compared there with RUNNING, a
                                // state this handshake never sets.
                                updateGuiState();
                            }
                            if ( current.Value.data == 1 && valveAuxHeatState == DState.COMMAND )
                                valveAuxHeatState = DState.BUSY ;
                            else if ( current.Value.data == 1 && valveAuxHeatState == DState.IDLE )
                            {
                                valveAuxHeatStateLabel.Text = TI18N.zenredorGuiForm73 ;
                                // The triggering text uses the same string as the door commands,
                                // so every busy label shows the same wording when the device
                                // starts a command itself.
                                valveAuxHeatState = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && valveAuxHeatState == DState.ERROR )
                                valveAuxHeatState = DState.IDLE ;
                            // valveAuxHeatStateLabel is enabled on every valid busy reading,
                            // whatever the state tests did.
                            valveAuxHeatStateLabel.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm54 && current.Value.dataValid ) //"DoorsSpecialCommandBusy"
                        {
                            // This follows the same busy handshake as DoorCommand0Busy.
                            if ( current.Value.data == 0 && doorsSpecialState == DState.BUSY )
                            {
                                doorsSpecialStateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                doorsSpecialState = DState.IDLE ;
                                // doorsSpecialState is read after the loop for the cargo unit's
                                // mode 1 suffix, so a change here shows up in this same pass.
                                updateGuiState();
                            }
                            if ( current.Value.data == 1 && doorsSpecialState == DState.COMMAND )
                                doorsSpecialState = DState.BUSY ;
                            else if ( current.Value.data == 1 && doorsSpecialState == DState.IDLE )
                            {
                                doorsSpecialStateLabel.Text = TI18N.zenredorGuiForm73 ;
                                doorsSpecialState = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && doorsSpecialState == DState.ERROR )
                                doorsSpecialState = DState.IDLE ;
                            // The label is enabled for every valid reading of this name.
                            doorsSpecialStateLabel.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm82 && current.Value.dataValid ) //"VentilationVestibuleBusy"
                        {
                            // This follows the same busy handshake as DoorCommand0Busy.
                            if ( current.Value.data == 0 && ventilationVestibuleState == DState.BUSY )
                            {
                                ventilationVestibuleStateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                ventilationVestibuleState = DState.IDLE ;
                                // ventilationVestibuleState is read after the loop for the cooling
                                // unit's mode 1 suffix.
                                updateGuiState();
                            }
                            if ( current.Value.data == 1 && ventilationVestibuleState == DState.COMMAND )
                                ventilationVestibuleState = DState.BUSY ;
                            else if ( current.Value.data == 1 && ventilationVestibuleState == DState.IDLE )
                            {
                                ventilationVestibuleStateLabel.Text = TI18N.zenredorGuiForm73 ;
                                ventilationVestibuleState = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && ventilationVestibuleState == DState.ERROR )
                                ventilationVestibuleState = DState.IDLE ;
                            // As with the other busy labels, this one is enabled on every valid
                            // reading.
                            ventilationVestibuleStateLabel.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm47 && current.Value.dataValid ) //"VentilationAreaBusy"
                        {
                            // This follows the same busy handshake as DoorCommand0Busy.
                            if ( current.Value.data == 0 && ventilationAreaState == DState.BUSY )
                            {
                                ventilationAreaStateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                ventilationAreaState = DState.IDLE ;
                                // ventilationAreaState is read after the loop in the thg branch of
                                // the coolant display, for modes 1 and 8.
                                updateGuiState();
                            }
                            if ( current.Value.data == 1 && ventilationAreaState == DState.COMMAND )
                                ventilationAreaState = DState.BUSY ;
                            else if ( current.Value.data == 1 && ventilationAreaState == DState.IDLE )
                            {
                                ventilationAreaStateLabel.Text = TI18N.zenredorGuiForm73 ;
                                ventilationAreaState = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && ventilationAreaState == DState.ERROR )
                                ventilationAreaState = DState.IDLE ;
                            // The label is enabled whether or not the state changed.
                            ventilationAreaStateLabel.Enabled = true ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm19 && current.Value.dataValid ) //"Diode2Busy"
                        {
                            // This follows the same busy handshake, driven by diode2State.
                            if ( current.Value.data == 0 && diode2State == DState.BUSY )
                            {
                                // The texts for diode2State are written to
                                // ventilationAreaStateLabel, the label VentilationAreaBusy also
                                // writes. When both entries change state in one list, the one that
                                // comes later in the list sets the text.
                                ventilationAreaStateLabel.Text = TI18N.zenredorGuiForm72 ; //"Idle"
                                diode2State = DState.IDLE ;
                                updateGuiState();
                            }
                            // diode2State is read after the loop when the coolant unit is in mode
                            // 1, to choose between the two suffixes.
                            if ( current.Value.data == 1 && diode2State == DState.COMMAND )
                                diode2State = DState.BUSY ;
                            else if ( current.Value.data == 1 && diode2State == DState.IDLE )
                            {
                                ventilationAreaStateLabel.Text = TI18N.zenredorGuiForm73 ;
                                diode2State = DState.BUSY ;
                            }
                            else if ( current.Value.data == 0 && diode2State == DState.ERROR )
                                diode2State = DState.IDLE ;
                            // This enables the same ventilationAreaStateLabel that the
                            // VentilationAreaBusy branch enables.
                            ventilationAreaStateLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm483 )
                        {
                            // When the reading is invalid, a fixed text replaces the number
                            // instead of keeping the old one.
                            if ( current.Value.dataValid )
                                externalPowerText.Text = TI18N.zenredorGuiForm484 + current.Value.data.ToString("N0") + TI18N.zenredorGuiForm485 ;
                            else
                                externalPowerText.Text = TI18N.zenredorGuiForm486 ;
                        }
                        else
                        if ( ( current.Value.param == TI18N.zenredorGuiForm195 || current.Value.param == TI18N.zenredorGuiForm205 ) && current.Value.dataValid ) //"Diode0Current", "Diode0"
                        {
                            // Either of the two parameter names feeds the same parser, so a device
                            // that reports under either name is handled the same way.
                            parseOut1( current.Value.data ) ;
                        }
                        else if ( ( current.Value.param == TI18N.zenredorGuiForm230|| current.Value.param == TI18N.zenredorGuiForm182) && current.Value.dataValid )
                        {
                            // The second pair of names feeds parseOut2 in the same way. Invalid
                            // readings for either name fail the test and go on through the rest of
                            // the chain.
                            parseOut2( current.Value.data ) ;
                        }
                        else if (current.Value.param == TI18N.zenredorGuiForm185 )  // HeaterTemp
                        {
                            // An invalid reading leaves the previous temperature text on screen.
                            if ( current.Value.dataValid )
                                heaterTemperatureLabel.Text = TI18N.zenredorGuiForm186 + current.Value.data.ToString(TI18N.zenredorGuiForm487) ;
                        }
                        else if ( ( current.Value.param == TI18N.zenredorGuiForm174 || current.Value.param == TI18N.zenredorGuiForm178 ) && current.Value.dataValid )
                        {
                            // Only the field is stored here. The label text is built after the
                            // loop from the last value seen.
                            intakeFanRpm = current.Value.data ;
                            // Only the fan reading enables the unit's label. The degrees, state
                            // and mode for the same unit come from the next three branches and are
                            // all combined into text after the loop.
                            intakeTempLabel.Enabled = true ;
                        }
                        else if ( ( current.Value.param == TI18N.zenredorGuiForm488 || current.Value.param == TI18N.zenredorGuiForm489 ) && current.Value.dataValid )
                        {
                            // This value is printed with N0 in coolingInletTempLabel after the
                            // loop, so 44.6 shows as 45.
                            intakeValveDegrees = current.Value.data ;
                        }
                        else if ( ( current.Value.param == TI18N.zenredorGuiForm490 || current.Value.param == TI18N.zenredorGuiForm491 ) && current.Value.dataValid )
                        {
                            // The cast to int drops any fraction, and the value is shown as a
                            // whole number in the label below.
                            coolingInletTempState = (int) current.Value.data ;
                        }
                        else if ( ( current.Value.param == TI18N.zenredorGuiForm492 || current.Value.param == TI18N.zenredorGuiForm493 ) && current.Value.dataValid )
                        {
                            // The mode selects the LED, the text suffix and which summary count is
                            // raised after the loop. Values not handled there leave the LED
                            // unchanged.
                            intakeValveMode = (int) current.Value.data ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm494 && current.Value.dataValid )
                        {
                            // The exhaust fields are stored even when diode0Installed is false.
                            // They are only shown once that flag is set.
                            exhaustFanRpm = current.Value.data ;
                            // The label is enabled from the fan reading alone, as with the intake
                            // unit.
                            exhaustTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm495 && current.Value.dataValid )
                            exhaustValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm496 && current.Value.dataValid )
                            coolingExhaustTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm497 && current.Value.dataValid )
                            exhaustValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm498 && current.Value.dataValid )
                        {
                            // The cooling unit has no installed flag after the loop, so these
                            // values are always shown.
                            coolingFanRpm = current.Value.data ;
                            coolingTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm499 && current.Value.dataValid )
                            coolingValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm500 && current.Value.dataValid )
                            coolingCoolingTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm501 && current.Value.dataValid )
                            coolingValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm502 && current.Value.dataValid )
                        {
                            // thgFanRpm enables coolantTempLabel, the same label the coolant
                            // readings below enable. After the loop, the thg and coolant units
                            // share one display, chosen by diode1Installed and then thgInstalled.
                            thgFanRpm = current.Value.data ;
                            coolantTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm503 && current.Value.dataValid )
                            thgValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm504 && current.Value.dataValid )
                            thgTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm505 && current.Value.dataValid )
                            thgValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm506 && current.Value.dataValid )
                        {
                            // Coolant and thg readings are both stored every pass. Only one set is
                            // shown, with diode1Installed taking priority.
                            coolantFanRpm = current.Value.data ;
                            coolantTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm507 && current.Value.dataValid )
                            coolantValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm508 && current.Value.dataValid )
                            coolantTemperatureState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm509 && current.Value.dataValid )
                            coolantValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm510 && current.Value.dataValid )
                        {
                            // The refrigeration unit has no installed flag after the loop and is
                            // always shown and counted.
                            refrigerationFanRpm = current.Value.data ;
                            refrigerationTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm511 && current.Value.dataValid )
                            refrigerationValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm512 && current.Value.dataValid )
                            refrigerationTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm513 && current.Value.dataValid )
                            refrigerationValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm514 && current.Value.dataValid )
                        {
                            // The ambient fields are shown only when diode2Installed is set.
                            ambientTempFanRpm = current.Value.data ;
                            ambientTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm515 && current.Value.dataValid )
                            ambientTempValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm516 && current.Value.dataValid )
                            ambientTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm517 && current.Value.dataValid )
                            ambientTempValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm518 && current.Value.dataValid )
                        {
                            // The cabin fields are shown only when diode3Installed is set.
                            cabinFanRpm = current.Value.data ;
                            cabinTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm519 && current.Value.dataValid )
                            cabinValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm520 && current.Value.dataValid )
                            cabinTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm521 && current.Value.dataValid )
                            cabinValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm522 && current.Value.dataValid )
                        {
                            // The cargo fields are shown only when diode4Installed is set.
                            cargoFanRpm = current.Value.data ;
                            cargoTempLabel.Enabled = true ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm523 && current.Value.dataValid )
                            cargoValveDegrees = current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm524 && current.Value.dataValid )
                            cargoTempState = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm525 && current.Value.dataValid )
                            cargoValveMode = (int) current.Value.data ;
                        else if ( current.Value.param == TI18N.zenredorGuiForm526 && current.Value.dataValid )
                            auxHeatFanRpm = current.Value.data ;
                        else if ( ( current.Value.param == TI18N.zenredorGuiForm527 || current.Value.param == TI18N.zenredorGuiForm528 || current.Value.param == TI18N.zenredorGuiForm529 ) && current.Value.dataValid )
                        {
                            // Three names feed auxHeatValvePosition. When several of them appear
                            // in one list, the last one read wins.
                            auxHeatValvePosition = current.Value.data ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm530 || current.Value.param == TI18N.zenredorGuiForm531 || current.Value.param == TI18N.zenredorGuiForm532 )
                        {
                            // Unlike the other mode fields, these three names match without
                            // dataValid. An invalid entry stops the chain here and leaves the
                            // previous mode in place.
                            if ( current.Value.dataValid )
                                auxHeatValveMode = (int) current.Value.data ;
                        }
                        else
                        if ( current.Value.param == TI18N.zenredorGuiForm533 && current.Value.dataValid )
                        {
                            // The motor setting is not parsed while connectToMotorActive is set,
                            // so an edit in progress is not overwritten.
                            if ( !connectToMotorActive )
                            {
                                // The cast to int drops the fraction before parseMotorSet sees the
                                // value, so 3.7 is passed as 3 and -3.7 as -3.
                                parseMotorSet((int) current.Value.data);
                            }
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm21 && current.Value.dataValid )
                            //"HeaterValveOpen"
                        {
                            // heaterValveLedRow counts from 1. The Count check keeps the Items[row
                            // - 1] access inside the list.
                            if ( valveAuxHeatList.Items.Count >= heaterValveLedRow )
                                valveAuxHeatList.Items[heaterValveLedRow - 1].SubItems[1].Text = current.Value.data.ToString() ;
                        }
                        else if ( current.Value.param == TI18N.zenredorGuiForm46 && current.Value.dataValid && (valveAuxHeatList.Items.Count >= heaterValveLedRow ) )
                        {
                            // 0 and 2 have their own texts. Every other value, including
                            // fractions, shows the third text.
                            if ( current.Value.data == 0 ) //"Off"
                                valveAuxHeatList.Items[heaterValveLedRow - 1].SubItems[2].Text = TI18N.zenredorGuiForm30 ; //"Heater Valve Off"
                            else if ( current.Value.data == 2 )
                                valveAuxHeatList.Items[heaterValveLedRow - 1].SubItems[2].Text = TI18N.zenredorGuiForm534 ;
                            else
                                valveAuxHeatList.Items[heaterValveLedRow - 1].SubItems[2].Text = TI18N.zenredorGuiForm535 ;
                        }
                    }
                }

                // The labels are rebuilt in full from the stored fields on every pass, so units
                // with no reading in this list still show their last values.
                intakeMethodLabel.Text = TI18N.zenredorGuiForm103 + intakeFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                // The degrees are formatted with N0, while the int state is printed plainly. For
                // example, 45.6 degrees with state 2 shows as 46, then the separator text, then 2.
                coolingInletTempLabel.Text = TI18N.zenredorGuiForm137 + intakeValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + coolingInletTempState.ToString() ;
                // Mode 0 counts as bad, 1 as good, 2 as ignored and 3 as heat. Other values add no
                // suffix and leave the LED as it was.
                switch ( intakeValveMode )
                {
                // Each case appends its suffix to the text built just above. If a case were
                // missing, the label would show only the fan part for that mode.
                case 0:
                    intakeValveStateLed.State = Led.LedState.OFF ;
                    intakeMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                    badCount++ ;
                    break ;
                // Mode 1 is the only intake mode that lights the LED, and the only one counted as
                // good.
                case 1:
                    intakeValveStateLed.State = Led.LedState.ON ;
                    intakeMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                    goodCount++ ;
                    break ;
                // Mode 2 turns the LED off and adds to ignoreCount, which keeps the summary LED
                // off for this pass.
                case 2:
                    intakeValveStateLed.State = Led.LedState.OFF ;
                    intakeMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                    ignoreCount++ ;
                    break ;
                // Mode 3 also turns the LED off. heatCount keeps the summary LED off too, just as
                // bad and ignored units do.
                case 3:
                    intakeValveStateLed.State = Led.LedState.OFF ;
                    intakeMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                    heatCount++ ;
                    break ;
                }
                // A unit that is not installed only gets a fixed text and adds nothing to any
                // count.
                if ( diode0Installed )
                {
                    // These labels are rebuilt only when diode0Installed is set. Otherwise only
                    // exhaustMethodLabel gets the fixed text, and coolingExhaustTempLabel keeps
                    // whatever it showed before.
                    exhaustMethodLabel.Text = TI18N.zenredorGuiForm103 + exhaustFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                    coolingExhaustTempLabel.Text = TI18N.zenredorGuiForm137 + exhaustValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + coolingExhaustTempState.ToString() ;
                    // The exhaust unit uses the intake mapping: 0 bad, 1 good with the LED on, 2
                    // ignored and 3 heat. There is no busy mode here.
                    switch ( exhaustValveMode )
                    {
                    case 0:
                        exhaustValveStateLed.State = Led.LedState.OFF ;
                        exhaustMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                        break ;
                    case 1:
                        exhaustValveStateLed.State = Led.LedState.ON ;
                        exhaustMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                        goodCount++ ;
                        break ;
                    case 2:
                        exhaustValveStateLed.State = Led.LedState.OFF ;
                        exhaustMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                        ignoreCount++ ;
                        break ;
                    case 3:
                        exhaustValveStateLed.State = Led.LedState.OFF ;
                        exhaustMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                        heatCount++ ;
                        break ;
                    }
                }
                else exhaustMethodLabel.Text = TI18N.zenredorGuiForm538 ;

                // The cooling unit has no installed test, so it is always shown and always counted
                // when its mode is 0 to 4.
                coolingMethodLabel.Text = TI18N.zenredorGuiForm103 + coolingFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                coolingCoolingTempLabel.Text = TI18N.zenredorGuiForm137 + coolingValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + coolingCoolingTempState.ToString() ;
                // This unit also has mode 4, which counts as busy. In mode 1 the suffix depends on
                // whether ventilationVestibuleState is RUNNING.
                switch ( coolingValveMode )
                {
                case 0:
                    coolingValveStateLed.State = Led.LedState.OFF ;
                    coolingMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                    badCount++ ;
                    break ;
                case 1:
                    coolingValveStateLed.State = Led.LedState.ON ;
                    if ( ventilationVestibuleState == DState.RUNNING )
                        coolingMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                    else
                        coolingMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                    goodCount++ ;
                    break ;
                case 2:
                    coolingValveStateLed.State = Led.LedState.OFF ;
                    coolingMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                    ignoreCount++ ;
                    break ;
                case 3:
                    coolingValveStateLed.State = Led.LedState.OFF ;
                    coolingMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                    heatCount++ ;
                    break ;
                // Mode 4 adds to busyCount. The summary LED ignores busy units, so this unit does
                // not turn it off.
                case 4:
                    coolingValveStateLed.State = Led.LedState.OFF ;
                    coolingMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                    busyCount++ ;
                    break ;
                }

                // The coolant area shows one of two units. diode1Installed takes priority, and
                // thgInstalled is used only when it is not set. With neither flag, only the fixed
                // text is shown, and coolantMethodTempLabel and coolantHeaderLabel keep their old
                // texts.
                if ( diode1Installed )
                {
                    coolantMethodLabel.Text = TI18N.zenredorGuiForm103 + coolantFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                    coolantMethodTempLabel.Text = TI18N.zenredorGuiForm137 + coolantValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + coolantTemperatureState.ToString() ;
                    // The order of these tests matters. Modes 0, 3 and 4 are checked before the
                    // worker, so a running coolantWorker only overrides modes 1, 2 and 5 to 8.
                    if ( coolantValveMode == 0 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                    }
                    else if ( coolantValveMode == 3 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                        heatCount++ ;
                    }
                    else if ( coolantValveMode == 4 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                        busyCount++ ;
                    }
                    else if ( coolantWorker != null && coolantWorker.threadRunning )
                    {
                        // A running coolantWorker shows the worker text and counts as good,
                        // whatever the mode, unless the mode is 0, 3 or 4. For example, mode 2
                        // with the worker running counts as good, not ignored.
                        coolingCoolantValveStateLed.State = Led.LedState.ON ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm539 ;
                        goodCount++ ;
                    }
                    else if ( coolantValveMode == 1 )
                    {
                        // Mode 1 picks its suffix from diode2State, the same way the cooling unit
                        // uses ventilationVestibuleState.
                        coolingCoolantValveStateLed.State = Led.LedState.ON ;
                        if ( diode2State == DState.RUNNING )
                            coolantMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                        else
                            coolantMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                        goodCount++ ;
                    }
                    else if ( coolantValveMode == 2 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                        ignoreCount++ ;
                    }
                    else if ( coolantValveMode == 5 || coolantValveMode == 6 || coolantValveMode == 7 || coolantValveMode == 8 )
                    {
                        // Modes 5 to 8 light the LED but are counted as busy, not good, so they do
                        // not change the summary LED.
                        coolingCoolantValveStateLed.State = Led.LedState.ON ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm540 ;
                        busyCount++ ;
                    }
                    // The header text is set after the mode tests, so it is written even when no
                    // mode branch matched, for example with mode 9.
                    coolantHeaderLabel.Text = TI18N.zenredorGuiForm541 ;
                }
                else if ( thgInstalled )
                {
                    // The thg unit uses the same two labels and the same LED as the coolant unit.
                    // Only the header text differs.
                    coolantMethodLabel.Text = TI18N.zenredorGuiForm103 + thgFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                    coolantMethodTempLabel.Text = TI18N.zenredorGuiForm137 + thgValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + thgTempState.ToString() ;
                    if ( thgValveMode == 0 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                    }
                    else if ( thgValveMode == 3 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                        heatCount++ ;
                    }
                    else if ( thgValveMode == 4 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                        busyCount++ ;
                    }
                    else if ( coolantWorker != null && coolantWorker.threadRunning )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.ON ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm539 ;
                        goodCount++ ;
                    }
                    else if ( thgValveMode == 1 || thgValveMode == 8 )
                    {
                        // In this branch, mode 8 is grouped with mode 1 and counted as good. Mode
                        // 1 checks ventilationAreaState here, not diode2State.
                        coolingCoolantValveStateLed.State = Led.LedState.ON ;
                        if ( ventilationAreaState == DState.RUNNING )
                            coolantMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                        else
                            coolantMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                        goodCount++ ;
                    }
                    else if ( thgValveMode == 2 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.OFF ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                        ignoreCount++ ;
                    }
                    else if ( thgValveMode == 5 || thgValveMode == 6 || thgValveMode == 7 || thgValveMode == 8 )
                    {
                        coolingCoolantValveStateLed.State = Led.LedState.ON ;
                        coolantMethodLabel.Text += TI18N.zenredorGuiForm540 ;
                        busyCount++ ;
                    }
                    // The header text is written whichever mode branch ran, so it marks which unit
                    // the shared labels belong to.
                    coolantHeaderLabel.Text = TI18N.zenredorGuiForm542 ;
                }
                else  coolantMethodLabel.Text = TI18N.zenredorGuiForm538 ;

                // The refrigeration labels are always rebuilt, because this unit has no installed
                // flag.
                refrigerationMethodLabel.Text = TI18N.zenredorGuiForm103 + refrigerationFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                refrigerationMethodTempLabel.Text = TI18N.zenredorGuiForm137 + refrigerationValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + refrigerationTempState.ToString() ;
                // This has the same mapping as the cooling unit. In mode 1 the suffix depends on
                // doors1State being RUNNING.
                switch ( refrigerationValveMode )
                {
                case 0:
                    refrigerationValveStateLed.State = Led.LedState.OFF ;
                    refrigerationMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                    badCount++ ;
                    break ;
                case 1:
                    refrigerationValveStateLed.State = Led.LedState.ON ;
                    // doors1State is the state whose RUNNING value selects the alternative mode 1
                    // suffix for this unit.
                    if ( doors1State == DState.RUNNING )
                        refrigerationMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                    else
                        refrigerationMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                    goodCount++ ;
                    break ;
                case 2:
                    refrigerationValveStateLed.State = Led.LedState.OFF ;
                    refrigerationMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                    ignoreCount++ ;
                    break ;
                case 3:
                    refrigerationValveStateLed.State = Led.LedState.OFF ;
                    refrigerationMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                    heatCount++ ;
                    break ;
                case 4:
                    refrigerationValveStateLed.State = Led.LedState.OFF ;
                    refrigerationMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                    busyCount++ ;
                    break ;
                }

                // The ambient unit is shown and counted only when diode2Installed is set.
                // Otherwise its method label gets the fixed text and the temperature label is left
                // as it was.
                if ( diode2Installed )
                {
                    ambientTempMethodLabel.Text = TI18N.zenredorGuiForm103 + ambientTempFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                    ambientTempMethodTempLabel.Text = TI18N.zenredorGuiForm137 + ambientTempValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + ambientTempState.ToString() ;
                    switch ( ambientTempValveMode )
                    {
                    case 0:
                        ambientTempValveStateLed.State = Led.LedState.OFF ;
                        ambientTempMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                        break ;
                    case 1:
                        ambientTempValveStateLed.State = Led.LedState.ON ;
                        // In mode 1, doors2State decides the suffix for this unit.
                        if ( doors2State == DState.RUNNING )
                            ambientTempMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                        else
                            ambientTempMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                        goodCount++ ;
                        break ;
                    case 2:
                        ambientTempValveStateLed.State = Led.LedState.OFF ;
                        ambientTempMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                        ignoreCount++ ;
                        break ;
                    case 3:
                        ambientTempValveStateLed.State = Led.LedState.OFF ;
                        ambientTempMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                        heatCount++ ;
                        break ;
                    case 4:
                        ambientTempValveStateLed.State = Led.LedState.OFF ;
                        ambientTempMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                        busyCount++ ;
                        break ;
                    }
                }
                else  ambientTempMethodLabel.Text = TI18N.zenredorGuiForm538 ;

                // The cabin unit is shown and counted only when diode3Installed is set.
                if ( diode3Installed )
                {
                    cabinMethodLabel.Text = TI18N.zenredorGuiForm103 + cabinFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                    cabinMethodTempLabel.Text = TI18N.zenredorGuiForm137 + cabinValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + cabinTempState.ToString() ;
                    switch ( cabinValveMode )
                    {
                    case 0:
                        cabinValveStateLed.State = Led.LedState.OFF ;
                        cabinMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                        break ;
                    // In mode 1 the suffix depends on valveAuxHeatState being RUNNING.
                    case 1:
                        cabinValveStateLed.State = Led.LedState.ON ;
                        if ( valveAuxHeatState == DState.RUNNING )
                            cabinMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                        else
                            cabinMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                        goodCount++ ;
                        break ;
                    case 2:
                        cabinValveStateLed.State = Led.LedState.OFF ;
                        cabinMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                        ignoreCount++ ;
                        break ;
                    // For this unit, heat mode 3 lights the LED, unlike the other units.
                    case 3:
                        // Mode 3 still adds to heatCount, so the summary LED goes off even though
                        // this unit's own LED is lit.
                        cabinValveStateLed.State = Led.LedState.ON ;
                        cabinMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                        heatCount++ ;
                        break ;
                    case 4:
                        cabinValveStateLed.State = Led.LedState.OFF ;
                        cabinMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                        busyCount++ ;
                        break ;
                    }
                }
                else  cabinMethodLabel.Text = TI18N.zenredorGuiForm538 ;

                // The cargo unit is shown and counted only when diode4Installed is set.
                if ( diode4Installed )
                {
                    cargoMethodLabel.Text = TI18N.zenredorGuiForm103 + cargoFanRpm.ToString("N0") + TI18N.zenredorGuiForm136 ;
                    cargoMethodTempLabel.Text = TI18N.zenredorGuiForm137 + cargoValveDegrees.ToString("N0") + TI18N.zenredorGuiForm104 + cargoTempState.ToString() ;
                    switch ( cargoValveMode )
                    {
                    case 0:
                        cargoValveStateLed.State = Led.LedState.OFF ;
                        cargoMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                        break ;
                    case 1:
                        cargoValveStateLed.State = Led.LedState.ON ;
                        // In mode 1, doorsSpecialState decides the suffix for this unit.
                        if ( doorsSpecialState == DState.RUNNING )
                            cargoMethodLabel.Text += TI18N.zenredorGuiForm99 ;
                        else
                            cargoMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                        goodCount++ ;
                        break ;
                    case 2:
                        cargoValveStateLed.State = Led.LedState.OFF ;
                        cargoMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                        ignoreCount++ ;
                        break ;
                    case 3:
                        cargoValveStateLed.State = Led.LedState.OFF ;
                        cargoMethodLabel.Text += TI18N.zenredorGuiForm138 ;
                        heatCount++ ;
                        break ;
                    case 4:
                        cargoValveStateLed.State = Led.LedState.OFF ;
                        cargoMethodLabel.Text += TI18N.zenredorGuiForm129 ;
                        busyCount++ ;
                        break ;
                    }
                }
                else  cargoMethodLabel.Text = TI18N.zenredorGuiForm538 ;

                if ( auxHeatInstalled )
                {
                    // Both values are formatted with the format string held in zenredorGuiForm544,
                    // not with N0 as the other units use.
                    auxHeatMethodLabel.Text = TI18N.zenredorGuiForm543 + auxHeatFanRpm.ToString(TI18N.zenredorGuiForm544) ;
                    auxHeatMethodTempLabel.Text = TI18N.zenredorGuiForm137 + auxHeatValvePosition.ToString(TI18N.zenredorGuiForm544) ;
                    // This unit has no mode switch beyond 0. A nonzero mode is good while the
                    // worker runs, good when the fan reading is within 0.05 of zero, and ignored
                    // otherwise.
                    if ( auxHeatValveMode == 0 )
                    {
                        auxHeatValveStateLed.State = Led.LedState.OFF ;
                        auxHeatMethodLabel.Text += TI18N.zenredorGuiForm536 ;
                        badCount++ ;
                    }
                    else
                        if ( auxHeatWorker != null && auxHeatWorker.threadRunning )
                        {
                            // A running auxHeatWorker turns any nonzero mode into good, whatever
                            // the fan reading.
                            auxHeatValveStateLed.State = Led.LedState.ON ;
                            auxHeatMethodLabel.Text += TI18N.zenredorGuiForm539 ;
                            goodCount++ ;
                        }
                        else
                            if ( System.Math.Abs(auxHeatFanRpm) <= 0.05 )
                            {
                                // The test uses a tolerance of 0.05 rather than an exact zero. A
                                // fan reading of 0.03 counts as good, while 0.2 counts as ignored
                                // and turns the summary LED off.
                                auxHeatValveStateLed.State = Led.LedState.ON ;
                                auxHeatMethodLabel.Text += TI18N.zenredorGuiForm537 ;
                                goodCount++ ;
                            }
                            else
                            {
                                auxHeatValveStateLed.State = Led.LedState.OFF ;
                                auxHeatMethodLabel.Text += TI18N.zenredorGuiForm128 ;
                                ignoreCount++ ;
                            }
                }
                else auxHeatMethodLabel.Text = TI18N.zenredorGuiForm538 ;
                // The summary LED is on only when nothing is bad, ignored or heating. The busy
                // count does not turn it off.
                if ( badCount == 0 && ignoreCount == 0 && heatCount == 0 )
                    diodeSummaryStateLed.State = Led.LedState.ON ;
                else diodeSummaryStateLed.State = Led.LedState.OFF ;
                // Each non-zero count is appended with the same separator. For example, 5 good, 1
                // bad and 2 busy give the good text, then the bad part, then the busy part. Zero
                // counts are left out.
                string temp = goodCount.ToString() + TI18N.zenredorGuiForm545 ;
                // The parts are appended in a fixed order, bad, ignored, heat, then busy. Each one
                // is the separator, then the number, then its own text, whatever the size of the
                // counts.
                if ( badCount != 0 )
                    temp = temp + TI18N.zenredorGuiForm90 + badCount.ToString() + TI18N.zenredorGuiForm93 ;
                if ( ignoreCount != 0 )
                    temp = temp + TI18N.zenredorGuiForm90 + ignoreCount.ToString() + TI18N.zenredorGuiForm67 ;
                if ( heatCount != 0 )
                    temp = temp + TI18N.zenredorGuiForm90 + heatCount.ToString() + TI18N.zenredorGuiForm546 ;
                if ( busyCount != 0 )
                    temp = temp + TI18N.zenredorGuiForm90 + busyCount.ToString() + TI18N.zenredorGuiForm53 ;
                // The good count always leads the text, even when it is zero, so a pass with only
                // bad units still starts with 0 and the good text.
                diodeCountLabel.Text = temp ;
                // doorsStateLabel is only enabled here and is not disabled anywhere in this
                // method. Once doorCommandEnabled is true on any pass, the label stays enabled.
                if ( doorCommandEnabled )
                    doorsStateLabel.Enabled = true ;
                // Controls are enabled only after every field for this pass has been set.
                enableControls() ;
                // The replay flag lasts for one pass only, so later live data goes back to the
                // time stamp filter.
                logFileReplay = false ;
                // Clearing is done after the whole list has been processed, so a serial number
                // change seen partway through does not leave the display half-updated.
                if ( dataLogger.reconnect)
                    ClearForm();
                // This decrement runs after ClearForm, so any code reached from ClearForm still
                // sees the counter raised. A null list skips both the increment and this
                // decrement, so they stay paired.
                onNewDataRunning-- ;
            }
        }
    }
}
