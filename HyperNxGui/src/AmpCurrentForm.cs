/*
 * Shows one amplifier channel's current calibration and current-limit settings, reading them from
 * the device through dataLogger.iSerial.GetParam when the window is built and writing edits back
 * through the main form. The constructor loads the per-channel and shared parameters, sets control
 * ranges before values, and attaches separator and tooltip handling. Edited offset, gain and fold
 * point are copied back into the fields before any calculation, graph or write. Two pieces of
 * state suppress device writes: the onNewDataRunning counter while the code itself changes
 * controls, and inMaximumCurrentMouseDown while the spin button of tx7UpDown is held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraveLia;
using BaseGui;

namespace HyperNxGui
{
	/// <summary>
	/// Settings window for one amplifier channel. Every device write goes through hyperNxGuiForm,
	/// and the channel is picked by the amplifier number 1 to 3.
	/// </summary>
	public class AmpCurrentForm : GuiChildForm
	{
		private HyperNxGuiForm hyperNxGuiForm;
		private DataLogger dataLogger;

		/// <summary>
		/// Selects the parameter-name suffix; any value other than 1, 2 or 3 matches no case, so no
		/// per-channel parameter is read or written and those fields stay zero.
		/// </summary>
		private byte amplifier;

		private float currentOffset;
		private float currentGain;
		private float currentFoldPoint;
		/// <summary>
		/// Filled from the channel's "kneeVoltage" parameter and returned by GetAmpRsValue when
		/// offset, gain and fold point are all zero.
		/// </summary>
		private float defaultCurrent;
		/// <summary>
		/// Read from the channel's "voltageControlRset" parameter; it becomes tx7UpDown.Maximum and
		/// is the bound that SetAllCurrentButton_Click tests.
		/// </summary>
		private float maximumCurrentLimit;
		/// <summary>
		/// Mirrors tx7UpDown; tx7UpDown_ValueChanged compares against it to skip repeat writes, and
		/// GetAmpRsValue uses it as the cap.
		/// </summary>
		private float maximumCurrentSetting;
		/// <summary>
		/// These three shared values bound and scale tx9UpDown.
		/// </summary>
		private float minimumVoltage;
		private float maximumVoltage;
		private float voltageStep;

		/// <summary>
		/// 1 when the power-down box is checked, 0 otherwise; first loaded from the channel's
		/// "currentLimitEnable" parameter.
		/// </summary>
		private int powerDownState;
		/// <summary>
		/// Read from "currentLimitPowerDown" and multiplied by voltageStep to give tx9UpDown's
		/// starting voltage.
		/// </summary>
		private int voltageStepCount;
		/// <summary>
		/// Nonzero while the code itself is changing controls. PowerDownCheckBox_CheckedChanged
		/// then skips its device write, so a value loaded from the device is never sent back to it.
		/// </summary>
		protected int onNewDataRunning;

		/// <summary>
		/// True from MouseDown until MouseUp on tx7UpDown.
		/// </summary>
		private bool inMaximumCurrentMouseDown;

		/// <summary>
		/// Owns the tool tip, and Dispose releases it.
		/// </summary>
		private IContainer components;

		private Label label1;
		private Label label2;
		private Label label3;
		private GroupBox groupBox1;
		private Label label6;
		private Label label5;
		private Label label4;
		private Button SetAllCurrentButton;
		private GroupBox groupBox2;
		private Label label7;
		private Button calculateButton;
		protected Button ampCurrentChartButton;
		private TextBox AmpRsValueTextBox;
		private Label label8;
		private MyNumericUpDown tx5UpDown;
		private MyNumericUpDown tx3UpDown;
		private MyNumericUpDown tx4UpDown;
		private MyNumericUpDown tx9UpDown;
		private Label label9;
		private MyNumericUpDown tx7UpDown;
		private CheckBox powerDownCheckBox;

		protected ToolTip toolTip;


		public AmpCurrentForm(HyperNxGuiForm hyperNXGuiForm, byte amplifier) : base(hyperNXGuiForm)
		{
			// Must run first, because the reads below copy values into controls that only exist
			// after this call.
			InitializeComponent();
			this.hyperNxGuiForm = hyperNXGuiForm;
			this.dataLogger = hyperNXGuiForm.dataLogger;
			this.amplifier = amplifier;

			// Raised for the whole constructor so that setting powerDownCheckBox.Checked below
			// does not write the power-down state back to the device.
			onNewDataRunning++;
			// The three cases differ only in the digit appended to each parameter name.
			switch (this.amplifier)
			{
				case 1:
				{
					dataLogger.iSerial.GetParam("currentOffset1", out currentOffset);
					dataLogger.iSerial.GetParam("currentGain1", out currentGain);
					dataLogger.iSerial.GetParam("currentFoldPoint1", out currentFoldPoint);
					dataLogger.iSerial.GetParam("currentLimitEnable1", out powerDownState);
					dataLogger.iSerial.GetParam("currentLimitMaximumCurrentLimit1", out maximumCurrentSetting);
					dataLogger.iSerial.GetParam("kneeVoltage1", out defaultCurrent);
					dataLogger.iSerial.GetParam("voltageControlRset1", out maximumCurrentLimit);

					break;
				}

				case 2:
				{
					dataLogger.iSerial.GetParam("currentOffset2", out currentOffset);
					dataLogger.iSerial.GetParam("currentGain2", out currentGain);
					dataLogger.iSerial.GetParam("currentFoldPoint2", out currentFoldPoint);
					dataLogger.iSerial.GetParam("currentLimitEnable2", out powerDownState);
					dataLogger.iSerial.GetParam("currentLimitMaximumCurrentLimit2", out maximumCurrentSetting);
					dataLogger.iSerial.GetParam("kneeVoltage2", out defaultCurrent);
					dataLogger.iSerial.GetParam("voltageControlRset2", out maximumCurrentLimit);

					break;
				}
				case 3:
				{
					dataLogger.iSerial.GetParam("currentOffset3", out currentOffset);
					dataLogger.iSerial.GetParam("currentGain3", out currentGain);
					dataLogger.iSerial.GetParam("currentFoldPoint3", out currentFoldPoint);
					dataLogger.iSerial.GetParam("currentLimitEnable3", out powerDownState);
					dataLogger.iSerial.GetParam("currentLimitMaximumCurrentLimit3", out maximumCurrentSetting);
					dataLogger.iSerial.GetParam("kneeVoltage3", out defaultCurrent);
					dataLogger.iSerial.GetParam("voltageControlRset3", out maximumCurrentLimit);

					break;
				}

				default:
				{
					break;
				}
			}
			// These four parameters have no channel suffix, so every amplifier window shows the
			// same voltage range.
			dataLogger.iSerial.GetParam("currentLimitVoltageMinimum", out minimumVoltage);
			dataLogger.iSerial.GetParam("currentLimitVoltageMaximum", out maximumVoltage);
			dataLogger.iSerial.GetParam("currentLimitVoltageStep", out voltageStep);
			dataLogger.iSerial.GetParam("currentLimitPowerDown", out voltageStepCount);

			// A zero read leaves the control at its designer value, so a zero calibration is shown
			// as zero either way.
			if (currentOffset != 0f)
			{
				tx5UpDown.Value = (decimal)currentOffset;
			}
			if (currentGain != 0f)
			{
				tx4UpDown.Value = (decimal)currentGain;
			}
			if (currentFoldPoint != 0f)
			{
				tx3UpDown.Value = (decimal)currentFoldPoint;
			}

			// The setting is capped at the limit before Value is assigned, because a NumericUpDown
			// throws ArgumentOutOfRangeException for a Value above Maximum.
			maximumCurrentSetting = Math.Min(maximumCurrentSetting, maximumCurrentLimit);

			// Minimum and Maximum are set before Value, so the assignment is checked against the
			// device limit and not the designer range.
			tx7UpDown.Minimum = 0m;
			tx7UpDown.Maximum = (decimal)maximumCurrentLimit;
			// maximumCurrentSetting already equals this value, so tx7UpDown_ValueChanged returns
			// on its equality check and sends nothing during construction.
			tx7UpDown.Value = (decimal)maximumCurrentSetting;

			powerDownCheckBox.Checked = powerDownState == 1;

			// Bounds are replaced before Value so the starting voltage is checked against the
			// device range instead of the designer range of 200 to 40000.
			tx9UpDown.Minimum = (decimal)minimumVoltage;
			tx9UpDown.Maximum = (decimal)maximumVoltage;
			// The stored step count times the step size gives the voltage, raised to the minimum.
			// For example, step 0.5 and count 400 give 200.
			tx9UpDown.Value = (decimal)Math.Max(voltageStep * voltageStepCount, minimumVoltage);

			// Every numeric field accepts either '.' or ',' as the decimal key.
			tx7UpDown.KeyPress += validateDecimalSeparator;
			tx9UpDown.KeyPress += validateDecimalSeparator;
			tx5UpDown.KeyPress += validateDecimalSeparator;
			tx4UpDown.KeyPress += validateDecimalSeparator;
			tx3UpDown.KeyPress += validateDecimalSeparator;

			// For amplifier 2 the first tip reads "Piezo 2: the maximum current setting for piezo
			// 2."
			string piezoNumber = this.amplifier.ToString();
			string text = "Piezo " + piezoNumber + ": the maximum current setting for piezo " + piezoNumber + ".";
			string text2 = "Piezo " + piezoNumber + ": when piezo " + piezoNumber + " hits the current limiter, the drive is powered down.";
			string text3 = "Piezo " + piezoNumber + ": the offset of current feedback board for piezo " + piezoNumber + ".";
			string text4 = "Piezo " + piezoNumber + ": the gain of current feedback board for piezo " + piezoNumber + ".";
			string text5 = "Piezo " + piezoNumber + ": the fold point of current feedback board for piezo " + piezoNumber + ".";
			toolTip.SetToolTip(tx7UpDown, text);
			toolTip.SetToolTip(powerDownCheckBox, text2);
			toolTip.SetToolTip(tx5UpDown, text3);
			toolTip.SetToolTip(tx4UpDown, text4);
			toolTip.SetToolTip(tx3UpDown, text5);
			// The counter drops back to zero here, so later clicks on the power-down box reach the
			// device.
			onNewDataRunning--;
		}

		/// <summary>
		/// Returns offset + gain / (foldPoint + ampSetting), capped at the maximum current setting.
		/// For example, offset 0.1, gain 50, fold 0 and setting 100 give 0.6. If fold + setting is
		/// 0, the float division gives infinity and the cap returns the maximum setting. When all
		/// three coefficients are zero, defaultCurrent is returned uncapped.
		/// </summary>
		private float GetAmpRsValue(float ampSetting)
		{
			// The values are read from the controls first, so the result reflects unsaved edits
			// rather than the values loaded from the device.
			GetAllSetValuesFromGUI();
			// The current tx7UpDown value becomes both the cap and the stored setting that
			// tx7UpDown_ValueChanged compares against.
			maximumCurrentSetting = (float)tx7UpDown.Value;

			// Any one nonzero coefficient selects the formula.
			if (currentOffset != 0f || currentGain != 0f || currentFoldPoint != 0f)
			{
				// If gain is also zero and fold + setting is 0, the division is 0/0, which is NaN,
				// and Math.Min then returns NaN.
				return Math.Min(currentOffset + currentGain / (currentFoldPoint + ampSetting), maximumCurrentSetting);
			}

			return defaultCurrent;
		}

		/// <summary>
		/// Overwrites the device-loaded calibration fields with whatever the three controls show,
		/// so callers compute or send the edited values.
		/// </summary>
		private void GetAllSetValuesFromGUI()
		{
			currentOffset = (float)tx5UpDown.Value;
			currentGain = (float)tx4UpDown.Value;
			currentFoldPoint = (float)tx3UpDown.Value;
		}

		/// <summary>
		/// Checks the expected current at the chosen voltage against the limit before any
		/// calibration value is written. If the check fails, nothing is sent.
		/// </summary>
		private void SetAllCurrentButton_Click(object sender, EventArgs e)
		{
			// The tx9UpDown voltage is the ampSetting fed into the formula.
			float value = (float)tx9UpDown.Value;
			float ampRsValue = GetAmpRsValue(value);

			// The formula result is already capped at tx7UpDown.Value, which cannot exceed
			// maximumCurrentLimit, so this test can only fail on the uncapped defaultCurrent path.
			if (ampRsValue > maximumCurrentLimit)
			{
				// The format "0.##" prints at most two decimals, so 12.345 shows as 12.35.
				string message = "The selected value (" + ampRsValue.ToString("0.##") + ") is larger than the Maximum Current Setting of the Amplifier Element (" + maximumCurrentLimit.ToString("0.##") + ").";
				string caption = "Value out of range of piezo " + amplifier + " Current Control";
				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				return;
			}

			MyNumericUpDown tx = tx5UpDown;
			MyNumericUpDown tx2 = tx4UpDown;
			MyNumericUpDown tx3 = tx3UpDown;
			GetAllSetValuesFromGUI();
			// Offset, gain and fold point are written in that order under the channel's suffixed
			// names; an amplifier outside 1 to 3 writes nothing.
			switch (amplifier)
			{
				case 1:
				{
					hyperNxGuiForm.SetAmpCurrentParam("currentOffset1", "1", tx, "Rad/V");
					hyperNxGuiForm.SetAmpCurrentParam("currentGain1", "1", tx2, "Rad/V");
					hyperNxGuiForm.SetAmpCurrentParam("currentFoldPoint1", "1", tx3, "Rad/V");

					break;
				}

				case 2:
				{
					hyperNxGuiForm.SetAmpCurrentParam("currentOffset2", "1", tx, "Rad/V");
					hyperNxGuiForm.SetAmpCurrentParam("currentGain2", "1", tx2, "Rad/V");
					hyperNxGuiForm.SetAmpCurrentParam("currentFoldPoint2", "1", tx3, "Rad/V");

					break;
				}
				case 3:
				{
					hyperNxGuiForm.SetAmpCurrentParam("currentOffset3", "1", tx, "Rad/V");
					hyperNxGuiForm.SetAmpCurrentParam("currentGain3", "1", tx2, "Rad/V");
					hyperNxGuiForm.SetAmpCurrentParam("currentFoldPoint3", "1", tx3, "Rad/V");

					break;
				}
			}
		}

		/// <summary>
		/// Only displays the result; nothing is sent to the device.
		/// </summary>
		private void CalculateButton_Click(object sender, EventArgs e)
		{
			float ampRsValue = GetAmpRsValue((float)tx9UpDown.Value);
			AmpRsValueTextBox.Text = ampRsValue.ToString("0.##");
		}

		/// <summary>
		/// The graph gets the values currently in the controls, including unsaved edits. The graph
		/// form is registered with the main form after it is shown.
		/// </summary>
		private void AmpCurrentChartButton_Click(object sender, EventArgs e)
		{
			GetAllSetValuesFromGUI();
			maximumCurrentSetting = (float)tx7UpDown.Value;
			// The values are passed as constructor arguments, and each click creates a new graph
			// form.
			AmpCurrentGraphForm ampCurrentGraphForm = new AmpCurrentGraphForm(hyperNxGuiForm, amplifier, currentOffset, currentGain, currentFoldPoint, maximumCurrentSetting);
			ampCurrentGraphForm.Icon = Icon;
			ampCurrentGraphForm.Show();
			ampCurrentGraphForm.Text = "Amplifier " + amplifier + " Current Graph";
			hyperNxGuiForm.addAmpCurrentGraphForm(ampCurrentGraphForm);
		}

		/// <summary>
		/// Sends the new maximum current to the device once per real change. The equality check
		/// stops a second write when MouseUp replays this handler after ValueChanged has already
		/// sent the value.
		/// </summary>
		private void tx7UpDown_ValueChanged(object sender, EventArgs e)
		{
			// While the spin button is held down, each intermediate value is ignored. The final
			// value is sent from tx7UpDown_MouseUp.
			if (inMaximumCurrentMouseDown)
			{
				return;
			}

			// The float field is compared with the control's decimal cast to float, so an
			// unchanged value returns here and sends nothing.
			if (maximumCurrentSetting == (float)tx7UpDown.Value)
			{
				return;
			}

			// Stored before the write, so the next call sees this value as already sent.
			maximumCurrentSetting = (float)tx7UpDown.Value;
			switch (amplifier)
			{
				case 1:
				{
					hyperNxGuiForm.SetAmpCurrentParam("currentLimitMaximumCurrentLimit1", "1", tx7UpDown, "Piezo 1 Maximum Current Limit");

					break;
				}

				case 2:
				{
					hyperNxGuiForm.SetAmpCurrentParam("currentLimitMaximumCurrentLimit2", "1", tx7UpDown, "Piezo 1 Maximum Current Limit");

					break;
				}
				case 3:
				{
					hyperNxGuiForm.SetAmpCurrentParam("currentLimitMaximumCurrentLimit3", "1", tx7UpDown, "Piezo 1 Maximum Current Limit");

					break;
				}
			}
		}

		/// <summary>
		/// Sends the power-down flag (1 or 0) for this channel. If the write fails, the box is
		/// flipped back so that it keeps showing the device state.
		/// </summary>
		private void PowerDownCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (onNewDataRunning != 0)
			{
				return;
			}

			// A checked box stores 1 and an unchecked box stores 0.
			if (powerDownCheckBox.Checked)
			{
				powerDownState = 1;
			}
			else
			{
				powerDownState = 0;
			}

			switch (amplifier)
			{
				case 1:
				{
					// A true result keeps the new box state; a false result reverts it below.
					if (hyperNxGuiForm.SetAmpCurrentEnable("currentLimitPowerDown1", "1", powerDownState))
					{
						break;
					}

					// The guard stops the revert from re-entering this handler and writing again.
					onNewDataRunning++;
					powerDownCheckBox.Checked = !powerDownCheckBox.Checked;
					onNewDataRunning--;

					break;
				}

				case 2:
				{
					if (hyperNxGuiForm.SetAmpCurrentEnable("currentLimitPowerDown2", "1", powerDownState))
					{
						break;
					}

					onNewDataRunning++;
					powerDownCheckBox.Checked = !powerDownCheckBox.Checked;
					onNewDataRunning--;

					break;
				}
				case 3:
				{
					if (hyperNxGuiForm.SetAmpCurrentEnable("currentLimitPowerDown3", "1", powerDownState))
					{
						break;
					}

					onNewDataRunning++;
					powerDownCheckBox.Checked = !powerDownCheckBox.Checked;
					onNewDataRunning--;

					break;
				}
			}
		}

		/// <summary>
		/// Any press on the control starts suppressing writes from tx7UpDown_ValueChanged until the
		/// button is released.
		/// </summary>
		private void tx7UpDown_MouseDown(object sender, MouseEventArgs e)
		{
			inMaximumCurrentMouseDown = true;
		}

		/// <summary>
		/// Releasing the mouse ends the suppression and sends whatever value the spin left behind.
		/// </summary>
		private void tx7UpDown_MouseUp(object sender, MouseEventArgs e)
		{
			// The flag must be cleared before the replay, or the handler would return at its first
			// check.
			inMaximumCurrentMouseDown = false;
			tx7UpDown_ValueChanged(sender, e);
		}

		/// <summary>
		/// Rewrites ',' to '.' so both keys type the same separator, whatever keyboard layout is in
		/// use.
		/// </summary>
		public void validateDecimalSeparator(object sender, KeyPressEventArgs e)
		{
			// All other keys pass through unchanged.
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
			{
				e.KeyChar = '.';
			}
		}

		/// <summary>
		/// Releasing components also releases the tool tip created on it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires all handlers before the constructor loads any device data.
		/// This is why the guard counter and the equality check are needed during construction. The
		/// constructor replaces the designer ranges of tx7UpDown and tx9UpDown, so ranges set here
		/// for those two controls do not last.
		/// </summary>
		private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AmpCurrentForm));
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.tx3UpDown = new MyNumericUpDown();
            this.tx4UpDown = new MyNumericUpDown();
            this.tx5UpDown = new MyNumericUpDown();
            this.SetAllCurrentButton = new Button();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.groupBox2 = new GroupBox();
            this.tx9UpDown = new MyNumericUpDown();
            this.label7 = new Label();
            this.AmpRsValueTextBox = new TextBox();
            this.ampCurrentChartButton = new Button();
            this.calculateButton = new Button();
            this.label8 = new Label();
            this.label9 = new Label();
            this.tx7UpDown = new MyNumericUpDown();
            this.powerDownCheckBox = new CheckBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.tx3UpDown).BeginInit();
            ((ISupportInitialize)this.tx4UpDown).BeginInit();
            ((ISupportInitialize)this.tx5UpDown).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.tx9UpDown).BeginInit();
            ((ISupportInitialize)this.tx7UpDown).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(252, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current (A)        Voltage (V)";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(62, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Calibration";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(186, 50);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "AmpRs Value";
            this.groupBox1.Controls.Add(this.tx3UpDown);
            this.groupBox1.Controls.Add(this.tx4UpDown);
            this.groupBox1.Controls.Add(this.tx5UpDown);
            this.groupBox1.Controls.Add(this.SetAllCurrentButton);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(8, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(260, 120);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calibration";
            this.tx3UpDown.DecimalPlaces = 5;
            this.tx3UpDown.Increment = new decimal(new int[4] { 1, 0, 0, 327680 });
            this.tx3UpDown.Location = new Point(40, 88);
            this.tx3UpDown.Maximum = new decimal(new int[4] { -1486618625, 232830643, 0, 0 });
            this.tx3UpDown.Minimum = new decimal(new int[4] { -1486618625, 232830643, 0, int.MinValue });
            this.tx3UpDown.Name = "tx3UpDown";
            this.tx3UpDown.Size = new Size(120, 20);
            this.tx3UpDown.TabIndex = 9;
            this.tx4UpDown.DecimalPlaces = 5;
            this.tx4UpDown.Increment = new decimal(new int[4] { 1, 0, 0, 327680 });
            this.tx4UpDown.Location = new Point(40, 56);
            this.tx4UpDown.Maximum = new decimal(new int[4] { -1486618625, 232830643, 0, 0 });
            this.tx4UpDown.Minimum = new decimal(new int[4] { -1486618625, 232830643, 0, int.MinValue });
            this.tx4UpDown.Name = "tx4UpDown";
            this.tx4UpDown.Size = new Size(120, 20);
            this.tx4UpDown.TabIndex = 8;
            this.tx5UpDown.DecimalPlaces = 5;
            this.tx5UpDown.Increment = new decimal(new int[4] { 1, 0, 0, 327680 });
            this.tx5UpDown.Location = new Point(40, 24);
            this.tx5UpDown.Maximum = new decimal(new int[4] { -1486618625, 232830643, 0, 0 });
            this.tx5UpDown.Minimum = new decimal(new int[4] { -1486618625, 232830643, 0, int.MinValue });
            this.tx5UpDown.Name = "tx5UpDown";
            this.tx5UpDown.Size = new Size(120, 20);
            this.tx5UpDown.TabIndex = 7;
            this.SetAllCurrentButton.Location = new Point(176, 86);
            this.SetAllCurrentButton.Name = "SetAllCurrentButton";
            this.SetAllCurrentButton.Size = new Size(75, 23);
            this.SetAllCurrentButton.TabIndex = 6;
            this.SetAllCurrentButton.Text = "Set";
            this.SetAllCurrentButton.UseVisualStyleBackColor = true;
            this.SetAllCurrentButton.Click += new System.EventHandler(this.SetAllCurrentButton_Click);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(16, 90);
            this.label6.Name = "label6";
            this.label6.Size = new Size(14, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "F";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(16, 58);
            this.label5.Name = "label5";
            this.label5.Size = new Size(14, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "G";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(16, 26);
            this.label4.Name = "label4";
            this.label4.Size = new Size(14, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "O";
            this.groupBox2.Controls.Add(this.tx9UpDown);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.AmpRsValueTextBox);
            this.groupBox2.Controls.Add(this.ampCurrentChartButton);
            this.groupBox2.Controls.Add(this.calculateButton);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new Point(8, 309);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(260, 132);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Current Limiter";
            this.tx9UpDown.DecimalPlaces = 2;
            this.tx9UpDown.Increment = new decimal(new int[4] { 1, 0, 0, 131072 });
            this.tx9UpDown.Location = new Point(176, 22);
            this.tx9UpDown.Maximum = new decimal(new int[4] { 40000, 0, 0, 0 });
            this.tx9UpDown.Minimum = new decimal(new int[4] { 200, 0, 0, 0 });
            this.tx9UpDown.Name = "tx9UpDown";
            this.tx9UpDown.Size = new Size(75, 20);
            this.tx9UpDown.TabIndex = 10;
            this.tx9UpDown.Value = new decimal(new int[4] { 200, 0, 0, 0 });
            this.label7.AutoSize = true;
            this.label7.Location = new Point(16, 58);
            this.label7.Name = "label7";
            this.label7.Size = new Size(62, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Calibration";
            this.AmpRsValueTextBox.BackColor = SystemColors.HighlightText;
            this.AmpRsValueTextBox.Location = new Point(176, 54);
            this.AmpRsValueTextBox.Name = "AmpRsValueTextBox";
            this.AmpRsValueTextBox.ReadOnly = true;
            this.AmpRsValueTextBox.Size = new Size(75, 20);
            this.AmpRsValueTextBox.TabIndex = 7;
            this.ampCurrentChartButton.Image = (Image)resources.GetObject("AmpCurrentChartBtn.Image");
            this.ampCurrentChartButton.Location = new Point(205, 90);
            this.ampCurrentChartButton.Name = "ampCurrentChartButton";
            this.ampCurrentChartButton.Size = new Size(46, 36);
            this.ampCurrentChartButton.TabIndex = 8;
            this.ampCurrentChartButton.UseVisualStyleBackColor = true;
            this.ampCurrentChartButton.Click += new System.EventHandler(this.AmpCurrentChartButton_Click);
            this.calculateButton.Location = new Point(16, 90);
            this.calculateButton.Name = "calculateButton";
            this.calculateButton.Size = new Size(75, 23);
            this.calculateButton.TabIndex = 7;
            this.calculateButton.Text = "Set";
            this.calculateButton.UseVisualStyleBackColor = true;
            this.calculateButton.Click += new System.EventHandler(this.CalculateButton_Click);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(16, 26);
            this.label8.Name = "label8";
            this.label8.Size = new Size(128, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Maximum Current Setting";
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label9.Location = new Point(14, 77);
            this.label9.Name = "AmpRsValueLabel";
            this.label9.Size = new Size(148, 20);
            this.label9.TabIndex = 5;
            this.label9.Text = "Current Calibration";
            this.tx7UpDown.DecimalPlaces = 2;
            this.tx7UpDown.Increment = new decimal(new int[4] { 1, 0, 0, 131072 });
            this.tx7UpDown.Location = new Point(184, 78);
            this.tx7UpDown.Maximum = new decimal(new int[4]);
            this.tx7UpDown.Name = "tx7UpDown";
            this.tx7UpDown.Size = new Size(75, 20);
            this.tx7UpDown.TabIndex = 11;
            this.tx7UpDown.ValueChanged += new System.EventHandler(this.tx7UpDown_ValueChanged);
            this.tx7UpDown.MouseDown += new MouseEventHandler(this.tx7UpDown_MouseDown);
            this.tx7UpDown.MouseUp += new MouseEventHandler(this.tx7UpDown_MouseUp);
            this.powerDownCheckBox.AutoSize = true;
            this.powerDownCheckBox.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.powerDownCheckBox.Location = new Point(19, 116);
            this.powerDownCheckBox.Name = "powerDownCheckBox";
            this.powerDownCheckBox.Size = new Size(94, 24);
            this.powerDownCheckBox.TabIndex = 12;
            this.powerDownCheckBox.Text = "Power Down";
            this.powerDownCheckBox.UseVisualStyleBackColor = true;
            this.powerDownCheckBox.CheckedChanged += new System.EventHandler(this.PowerDownCheckBox_CheckedChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(280, 451);
            base.Controls.Add(this.powerDownCheckBox);
            base.Controls.Add(this.tx7UpDown);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "AmpCurrentForm";
            this.Text = "Hyper NX Amp Current";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.tx3UpDown).EndInit();
            ((ISupportInitialize)this.tx4UpDown).EndInit();
            ((ISupportInitialize)this.tx5UpDown).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.tx9UpDown).EndInit();
            ((ISupportInitialize)this.tx7UpDown).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
	}
}
