/*
 * Shows one motor's minimum, maximum and position readings and lets the user drive it. Start
 * builds the motor's parameter names from its number and binds the up-down boxes to them through
 * caponeGuiForm. The data callbacks rely on dataLogger and those names, so Start must run before
 * them. OnConnection, OnAccessLevelChange and OnNewData hop onto the UI thread with Invoke. They
 * then enable the group, set edit rights by access level, or copy fresh readings into the boxes
 * and the track bar. trkRange_Scroll sends a command only while newDataCount shows that OnNewData
 * is not running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BaseGui;
using static DraveLia.TimeGraphControl;

namespace CaponeGui
{
    public partial class MotorControl : UserControl
    {
        private CaponeGuiForm caponeGuiForm;
        private DataLogger dataLogger;
        /// <summary>
        /// Stays -1 until Start assigns the motor number.
        /// </summary>
        private int motorNumber = -1;
        /// <summary>
        /// Last accepted readings. They persist between OnNewData calls, so a batch carrying only
        /// one parameter still positions the track bar using the other two older values.
        /// </summary>
        private double posReading = 0;
        private double minReading = 0;
        private double maxReading = 0;
        /// <summary>
        /// Set in Start by appending the motor number, e.g. motor 3 gives ip_rPosition3. OnNewData
        /// matches incoming entries against these by exact string equality.
        /// </summary>
        string posParam;
        string minParam;
        string maxParam;
        string mcOnParam;
        string pc_iSpeedParam;

        public MotorControl()
        {
            InitializeComponent();
        }

        public void Start(string displayName, int motorNumber, CaponeGuiForm caponeGuiForm)
        {
            gruMove.Text = displayName + " (" + motorNumber.ToString() + ")";
            this.motorNumber = motorNumber;
            this.caponeGuiForm = caponeGuiForm;
            this.dataLogger = caponeGuiForm.dataLogger;

            minParam = string.Format("ip_rMinimum{0}", motorNumber);
            maxParam = string.Format("ip_rMaximum{0}", motorNumber);
            posParam = string.Format("ip_rPosition{0}", motorNumber);
            mcOnParam = string.Format("pc_bOn{0}", motorNumber);
            pc_iSpeedParam = string.Format("pc_iSpeed{0}", motorNumber);

            // Overrides the designer's two decimal places, so rdoRes_CheckedChanged takes its
            // whole-number branch.
            numMin.DecimalPlaces = 0;
            numMax.DecimalPlaces = 0;
            numGoTo.DecimalPlaces = 0;

            numMin.Maximum = 100000;
            numMax.Maximum = 100000;
            numGoTo.Maximum = 100000;
            numGoTo.Increment = 1;


            numMin.Configure(minParam, minParam, caponeGuiForm);
            numMax.Configure(maxParam, maxParam, caponeGuiForm);
            numGoTo.Configure(posParam, pc_iSpeedParam, posParam, caponeGuiForm);
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Shared by all three radio buttons. With zero decimals the step is 1, 10 or 100 for
        /// rdoRes100, rdoRes10 and rdoRes1; otherwise it is 0.1, 0.5 or 1. The button being
        /// unchecked also fires this, but the current Checked states give the same result.
        /// </summary>
        private void rdoRes_CheckedChanged(object sender, EventArgs e)
        {
            if (numGoTo.DecimalPlaces == 0)
            {
                if (rdoRes100.Checked)
                {
                    numGoTo.Increment = 1;
                }
                else if (rdoRes10.Checked)
                {
                    numGoTo.Increment = 10;
                }
                else if (rdoRes1.Checked)
                {
                    numGoTo.Increment = 100;
                }
            }
            else
            {
                if (rdoRes100.Checked)
                {
                    numGoTo.Increment = 0.1m;
                }
                else if (rdoRes10.Checked)
                {
                    numGoTo.Increment = 0.5m;
                }
                else if (rdoRes1.Checked)
                {
                    numGoTo.Increment = 1;
                }
            }
        }

        /// <summary>
        /// Called on every connection change, so the group stays disabled until the on-parameter is
        /// read again.
        /// </summary>
        public void Clear()
        {
            posReading = 0;
            minReading = 0;
            maxReading = 0;
            gruMove.Enabled = false;
        }

        public void OnConnection(bool connected, string portName, int baudRate)
        {
            if (IsDisposed)
                return;

            // Re-enters itself on the UI thread with the same arguments, since the controls may
            // only be touched there.
            if (InvokeRequired)
            {
                DataLogger.ConnectionDelegate d = OnConnection;
                Invoke(d, connected, portName, baudRate);
                return;
            }

            Clear();

            if (!connected)
                return;

            // The group is enabled only if the on-parameter is read successfully and equals 1. A
            // failed read or a null name leaves it disabled.
            if (mcOnParam != null)
            {
                int on;
                if (dataLogger.iSerial.GetParam(mcOnParam, out on))
                {
                    gruMove.Enabled = (on == 1);
                    return;
                }
            }

            gruMove.Enabled = false;
        }

        public void OnAccessLevelChange()
        {
            if (IsDisposed)
                return;

            if (dataLogger != null)
            {
                if (InvokeRequired)
                {
                    DataLogger.AccessLevelChangeDelegate d = OnAccessLevelChange;
                    Invoke(d);
                    return;
                }

                // The go-to box and resolution buttons need Programmer or higher, and min and max
                // need Administrator or higher. This relies on the enum ordering of the access
                // levels.
                numGoTo.ReadOnly = (dataLogger.accessLevel < SerialPortCommon.AccessLevels.Programmer);
                numMin.ReadOnly = (dataLogger.accessLevel < SerialPortCommon.AccessLevels.Administrator);
                numMax.ReadOnly = (dataLogger.accessLevel < SerialPortCommon.AccessLevels.Administrator);
                rdoRes100.Enabled = (dataLogger.accessLevel >= SerialPortCommon.AccessLevels.Programmer);
                rdoRes10.Enabled = (dataLogger.accessLevel >= SerialPortCommon.AccessLevels.Programmer);
                rdoRes1.Enabled = (dataLogger.accessLevel >= SerialPortCommon.AccessLevels.Programmer);

            }
        }

        public void OnNewData(LogDataList paramsList)
        {
            if (IsDisposed)
                return;

            // Returns before Start has set dataLogger.
            if (dataLogger == null)
                return;

            if (InvokeRequired)
            {
                DataLogger.NewDataDelegate d = OnNewData;
                Invoke(d, paramsList);
                return;
            }

            if (paramsList == null)
                return;

            // Marks an update in progress for trkRange_Scroll.
            newDataCount++;

            try
            {
                bool newPos = false;
                bool newMin = false;
                bool newMax = false;

                LinkedListNode<LogData> node = paramsList.First;
                while (node != null)
                {
                    // An entry counts when it is at least as new as the list's time stamp and not
                    // an assumed value, or in every case while analyzing. It must also be valid
                    // and not NaN.
                    if ((node.Value.timeStamp >= paramsList.timeStamp && !node.Value.assumedValue) ||
                            dataLogger.connectionMode == DataLogger.ConnectionModes.Analyzing)
                    {
                        if (node.Value.dataValid && !double.IsNaN(node.Value.data))
                        {
                            if (node.Value.param == posParam)
                            {
                                posReading = node.Value.data;
                                newPos = true;
                            }
                            else if (node.Value.param == minParam)
                            {
                                minReading = node.Value.data;
                                newMin = true;
                            }
                            else if (node.Value.param == maxParam)
                            {
                                maxReading = node.Value.data;
                                newMax = true;
                            }
                        }
                    }

                    node = node.Next;
                }


                decimal pos = (decimal) posReading;
                decimal min = (decimal)minReading;
                decimal max = (decimal) maxReading;

                // A reading outside a box's current range is dropped, not clamped.
                if (newMax)
                {
                    if ((max >= numMax.Minimum) && (max <= numMax.Maximum))
                        numMax.Value = max;
                }

                if (newMin)
                {
                    if ((min >= numMin.Minimum) && (min <= numMin.Maximum))
                        numMin.Value = min;
                }

                // Widens numGoTo's range first, so the later assignment of pos falls inside it.
                if (pos > numGoTo.Maximum)
                    numGoTo.Maximum = pos;

                if (pos < numGoTo.Minimum)
                    numGoTo.Minimum = pos;

                // The position bounds the limit boxes: max cannot be set below it and min cannot
                // be set above it.
                numMax.Minimum = pos;
                numMin.Maximum = pos;

                if (newPos)
                    numGoTo.Value = pos;

                // With valid limits, the go-to range is narrowed to them after pos has already
                // been written.
                if (max > min)
                {
                    numGoTo.Minimum = min;
                    numGoTo.Maximum = max;
                }

                if (newPos || newMin || newMax)
                {
                    // Position as a percent of the min-max span, e.g. min 0, max 2000, pos 500
                    // gives 25. Results outside 0..100 are skipped, including when pos lies beyond
                    // the limits.
                    int value = (int) Math.Round(100.0 * (posReading - minReading) / (maxReading - minReading), 0);

                    if ((value >= 0) && (value <= 100))
                        trkRange.Value = value;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so newDataCount is still decremented
                // below.
                dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.ERROR, "MotorControl.AddData: " + e.ToString());
            }

            newDataCount--;
        }

        private void btnGraph_Click(object sender, EventArgs e)
        {
            // Plots the pc_iSpeed parameter in red and the position in green on the left axis.
            TimeGraphForm timeGraphForm = caponeGuiForm.GetTimeGraphForm();
            timeGraphForm.SelectParam(pc_iSpeedParam, Color.Red);
            timeGraphForm.AddParam(posParam, Color.Green, Axis.Left);
        }

        private int newDataCount = 0;
        /// <summary>
        /// Maps the slider percent back into the min-max span, e.g. min 0, max 2000 and slider 25
        /// send 500.0 to the pc_iSpeed parameter.
        /// </summary>
        private void trkRange_Scroll(object sender, EventArgs e)
        {
            if (newDataCount != 0)
                return;

            double newValue = (double) numMin.Value + ((((double) trkRange.Value) / 100.0) * ((double)numMax.Value - (double)numMin.Value));
            dataLogger.iSerial.SendCommand(pc_iSpeedParam + "=" + newValue.ToString("0.0"));
        }
    }
}
