/*
 * Calibrates transmit output power against a reading the user measured with external equipment,
 * talking to the device through the shared DataLogger's serial link. OnNewData copies the latest
 * logged parameters into fields and text boxes on the UI thread, once at load and again on every
 * newDataEvent. Load then reads two stored values and enables Calibrate only when both can be
 * read. Calibrate computes a corrected value, sends it as PWR_SETTINGS and enables Write, which
 * sends the same value as PWR_CALIBRATED_<powerCalibrationNo>.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using BaseGui;

namespace VelmeRix
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class PowerCalibrationForm : Form
    {
        /// <summary>
        /// Taken from the owning BaseGuiForm; it supplies the parameter list, the new-data event
        /// and the serial interface used for every command.
        /// </summary>
        private DataLogger dataLogger;
        /// <summary>
        /// -1 means not yet received; the Load handler treats any value of 0 or less as
        /// unavailable.
        /// </summary>
        private int currentMode = -1;
        private int powerCalibrationNo = -1;
        private int boardId = -1;
        private int txPowerGain = -1;
        private float calibratedOutPower = -1;
        private float eepromOutPower = -1;
        private float previousOutPower = -1;
        private float newOutPower = -1;
        private float calibratedOutVswr = -1;
        private float measOutPower = -1;

        public PowerCalibrationForm(BaseGuiForm baseGuiForm)
        {
            this.Font = baseGuiForm.Font;

            InitializeComponent2();

            dataLogger = baseGuiForm.dataLogger;
        }

        private void PowerCalibrationForm_Load(object sender, EventArgs e)
        {
            // The current list is processed before subscribing so that currentMode and
            // powerCalibrationNo are already set when the checks below run.
            LogDataList paramsList = dataLogger.paramsList;
            OnNewData(paramsList);
            dataLogger.newDataEvent += OnNewData;

            // Each early return leaves Calibrate disabled, as the designer created it.
            if (currentMode <= 0)
                return;

            if (!dataLogger.iSerial.GetParam("PWR_CALIBRATED_" + currentMode.ToString(), out calibratedOutPower))
                return;

            textBoxSelectedOverview.Text = calibratedOutPower.ToString("0.000");

            if (powerCalibrationNo <= 0)
                return;

            if (!dataLogger.iSerial.GetParam("PWR_CALIBRATED_" + powerCalibrationNo.ToString(), out eepromOutPower))
                return;

            textBoxNewOutputVswr.Text = eepromOutPower.ToString("0.000");
            // Calibrate is enabled only after both stored values were read, so eepromOutPower is
            // valid when the formula uses it.
            buttonCalibrate.Enabled = true;
        }

        /// <summary>
        /// Updates fields from each valid entry in the list; an entry with dataValid false leaves
        /// the previous value in place.
        /// </summary>
        public void OnNewData(LinkedList<LogData> paramsList)
        {
            if (IsDisposed)
                return;

            // Invoke marshals the call to the UI thread and waits for it to finish.
            if (this.InvokeRequired)
            {
                DataLogger.NewDataDelegate d = OnNewData;
                this.Invoke(d, new object[] {paramsList});
            }
            else
            {
                if (paramsList == null)
                    return;

                LinkedListNode<LogData> node = paramsList.First;
                while (node != null)
                {
                    if (node.Value.param == "Tx_POWER_DES" &&
                        node.Value.dataValid)
                    {
                        measOutPower = node.Value.data;
                        textBoxCalibratedPower.Text = measOutPower.ToString("0.00");
                        // The measured-output box is filled only while empty, so later updates
                        // never overwrite what the user typed.
                        if (textBoxMeasuredOutPower.Text == "")
                            textBoxMeasuredOutPower.Text = node.Value.text;
                    }
                    else if (node.Value.param == "Tx_VSWR_DES" &&
                             node.Value.dataValid)
                        textBoxCalibratedVswr.Text = node.Value.text;
                    else if (node.Value.param == "PowerCalibNo" &&
                             node.Value.dataValid)
                        boardId = (int) node.Value.data;
                    else if (node.Value.param == "TxPowerGs" &&
                             node.Value.dataValid)
                        txPowerGain = (int) node.Value.data;
                    else if (node.Value.param == "Tx_EXT_MEAS_DES" &&
                             node.Value.dataValid)
                        calibratedOutVswr = node.Value.data;
                    else if (node.Value.description == "Power Gain used" &&
                        node.Value.dataValid)
                        currentMode = Int32.Parse(node.Value.param.Substring(3));
                    else if (node.Value.description == "Radio Firmware Version")
                    {
                        // Substring(3) drops the first three characters of the parameter name and
                        // parses the rest as the number, as it does for currentMode above.
                        if (node.Value.dataValid)
                            powerCalibrationNo = Int32.Parse(node.Value.param.Substring(3));
                    }
                    node = node.Next;
                }
            }
        }

        private void buttonCalibrate_Click(object sender, EventArgs e)
        {
            float deltaPowerDb;
            if (!float.TryParse(textBoxMeasuredOutPower.Text, out deltaPowerDb))
            {
                MessageBox.Show(this, "Unable to calibrate!\n\n" +
                "The output power entered is not a valid number.\n\n",
                "Calibration",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
                return;
            }

            // The range is inclusive, so 9 and 16 are accepted, and a NaN input fails both
            // comparisons and is rejected.
            if (!(deltaPowerDb >= 9 && deltaPowerDb <= 16))
            {
                MessageBox.Show(this, "Unable to calibrate!\n\n" +
                "The output power must be between 9 and 16.\n\n",
                "Calibration",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
                return;
            }

            // measOutPower stays -1 until a valid Tx_POWER_DES entry arrives, so this branch needs
            // at least one device reading.
            if (measOutPower > 0)
            {
                dataLogger.forceReadEprom = true;
                // Polls once a second on the UI thread and stops early once forceReadEprom is
                // false, otherwise after ten seconds.
                for (int loop = 0; dataLogger.forceReadEprom && loop < 10; loop++)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                previousOutPower = calibratedOutPower;
                // Adds the gap between entered and device-reported power to the stored value; for
                // example entered 12.5, reported 12.0 and stored 3.000 give 3.500.
                newOutPower = (deltaPowerDb - measOutPower) + eepromOutPower;
                textBoxEepromOutputPower.Text = previousOutPower.ToString("0.000");
                textBoxEepromOutputVswr.Text =  newOutPower.ToString("0.000");

                // InvariantCulture always writes a dot as the decimal separator, whatever the PC's
                // regional settings.
                string cmd = "setp PWR_SETTINGS=\"" + powerCalibrationNo.ToString() + " " + newOutPower.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);

                dataLogger.iSerial.SendCommand(cmd);
                dataLogger.forceReadEprom = true;
                // Write stays disabled until this branch has computed newOutPower.
                buttonWriteCalibration.Enabled = true;
            }
            else
            {
                MessageBox.Show(this, "Unable to calibration!\n\n" +
                "Mode selling measurements can't be trusted at the moment.\n\n",
                "Calibration",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
            }
        }

        private void buttonWriteCalibration_Click(object sender, EventArgs e)
        {
            string cmd;
            // This sends newOutPower, the correction computed by the last calibration.
            cmd = "setp PWR_CALIBRATED_" + powerCalibrationNo.ToString() + "=\"" +
                    newOutPower.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);

            dataLogger.iSerial.SendCommand(cmd);
            // Disabling Write again means each write needs a fresh calibration first.
            buttonWriteCalibration.Enabled = false;
            textBoxEepromOutputVswr.Text = "";

            textBoxEepromOutputPower.Text = "";
            dataLogger.forceReadEprom = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Releases the designer's component container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
