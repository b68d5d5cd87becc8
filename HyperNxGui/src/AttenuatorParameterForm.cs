/*
 * Reads five attenuator chamber parameters from the instrument, shows each raw reading in a label
 * and loads a clamped copy into an up-down for editing. A Set button sends its up-down value
 * through the main form's setIntParam or setFloatParam. It then reads the same parameter back
 * through the data logger's serial link and refreshes the label, so the label reflects the
 * instrument rather than the entry. Three parameters are whole-number times and two are float
 * resistances. Every up-down passes its key presses through a filter that turns a comma into a
 * period.
 */
using System;
using System.Windows.Forms;

using DraveLia;
using BaseGui;
using CommsLibrary;

namespace HyperNxGui
{
	//! Form for viewing and setting the attenuator chamber parameters.
	public class AttenuatorParameterForm
		: BaseGui.GuiChildForm
	{
		/// <summary>
		/// Each time field holds the last integer reading from the instrument. GetParam's out
		/// argument overwrites it in ReadSettings and again in the matching Set handler.
		/// </summary>
		private int ventTime;
		private int gasTime;
		private int overTime;
		/// <summary>
		/// The resistance readings are floats and are cast to decimal before being clamped into
		/// their up-downs.
		/// </summary>
		private float measureResistance;
		private float clearResistance;
		/// <summary>
		/// Both the write path and the read path come from the main form: writes go through
		/// mainForm and read-backs through dataLogger.iSerial.
		/// </summary>
		private HyperNxGuiForm mainForm;
		private BaseGui.DataLogger dataLogger;
		/// <summary>
		/// Owns the tool tip created in InitializeComponent and is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label ventTimeLabel;
		private DraveLia.MyNumericUpDown ventTimeUpDown;
		private System.Windows.Forms.Button ventTimeSetButton;
		private DraveLia.MyNumericUpDown gasTimeUpDown;
		private System.Windows.Forms.Button gasTimeSetButton;
		private System.Windows.Forms.Label gasTimeLabel;
		private DraveLia.MyNumericUpDown overTimeUpDown;
		private System.Windows.Forms.Button overTimeSetButton;
		private System.Windows.Forms.Label overTimeLabel;
		private DraveLia.MyNumericUpDown clearResistanceUpDown;
		private System.Windows.Forms.Button clearResistanceSetButton;
		private System.Windows.Forms.Label clearResistanceLabel;
		private DraveLia.MyNumericUpDown measureResistanceUpDown;
		private System.Windows.Forms.Button measureResistanceSetButton;
		private System.Windows.Forms.Label measureResistanceLabel;
		protected System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// The value labels start as "xx" from the designer until ReadSettings fills them. After
		/// that they change only when a Set handler reads the value back.
		/// </summary>
		private System.Windows.Forms.Label ventTimeValueLabel;
		private System.Windows.Forms.Label gasTimeValueLabel;
		private System.Windows.Forms.Label overTimeValueLabel;
		private System.Windows.Forms.Label measureResistanceValueLabel;
		private System.Windows.Forms.Label clearResistanceValueLabel;

		//! Standard constructor.
		public AttenuatorParameterForm(HyperNxGuiForm hyperNXGuiForm)
			: base(hyperNXGuiForm)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Both fields must be set before ReadSettings, which uses dataLogger.
			this.mainForm = hyperNXGuiForm;
			// The logger reference is copied once here, so the form keeps using this object even
			// if the main form's field is later replaced.
			this.dataLogger = hyperNXGuiForm.dataLogger;

			// This runs after InitializeComponent because it writes to the labels and up-downs
			// created there.
			this.ReadSettings();
		}

		//! Reads the current settings.
		private void ReadSettings()
		{
			// The read commands differ from the set commands used in the click handlers, so each
			// field is paired with its own read and set code.
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iCHUT, out this.ventTime);
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iCHUG, out this.gasTime);
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iCOVS, out this.overTime);
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iRMON, out this.measureResistance);
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iROVS, out this.clearResistance);

			// The labels show the raw instrument values, so they can differ from the clamped
			// up-down values set below.
			this.ventTimeValueLabel.Text = this.ventTime.ToString();
			this.gasTimeValueLabel.Text = this.gasTime.ToString();
			this.overTimeValueLabel.Text = this.overTime.ToString();
			this.measureResistanceValueLabel.Text = this.measureResistance.ToString();
			this.clearResistanceValueLabel.Text = this.clearResistance.ToString();

			// Setting a NumericUpDown Value outside Minimum..Maximum throws, so readings below the
			// control's minimum are raised to it (a vent time of 0 shows as 100). Readings above
			// Maximum, such as a vent time over 100000, are lowered to it.
			this.ventTimeUpDown.Value = Math.Min(Math.Max(this.ventTime, this.ventTimeUpDown.Minimum), this.ventTimeUpDown.Maximum);
			this.gasTimeUpDown.Value = Math.Min(Math.Max(this.gasTime, this.gasTimeUpDown.Minimum), this.gasTimeUpDown.Maximum);
			this.overTimeUpDown.Value = Math.Min(Math.Max(this.overTime, this.overTimeUpDown.Minimum), this.overTimeUpDown.Maximum);
			// The float reading is converted to decimal before comparing. This up-down accepts
			// 0.001 to 1.0 in steps of 0.00001, and the conversion throws for NaN or values beyond
			// the decimal range.
			this.measureResistanceUpDown.Value = Math.Min(Math.Max((decimal)this.measureResistance, this.measureResistanceUpDown.Minimum), this.measureResistanceUpDown.Maximum);
			// This up-down accepts 0.1 to 90.0 in steps of 0.1.
			this.clearResistanceUpDown.Value = Math.Min(Math.Max((decimal)this.clearResistance, this.clearResistanceUpDown.Minimum), this.clearResistanceUpDown.Maximum);

			// These handlers are attached on every call. ReadSettings runs only from the
			// constructor, so each control gets one handler.
			this.ventTimeUpDown.KeyPress += new KeyPressEventHandler(this.validateDecimalSeparator);
			this.gasTimeUpDown.KeyPress += new KeyPressEventHandler(this.validateDecimalSeparator);
			this.overTimeUpDown.KeyPress += new KeyPressEventHandler(this.validateDecimalSeparator);
			this.clearResistanceUpDown.KeyPress += new KeyPressEventHandler(this.validateDecimalSeparator);
			this.measureResistanceUpDown.KeyPress += new KeyPressEventHandler(this.validateDecimalSeparator);
		}

		/// <summary>
		/// Each of the five Set handlers follows the same two steps: send with a set command, then
		/// read with the read command ReadSettings uses for that field. For example, entering 250
		/// and clicking Set sends 250 with iSCHU and then reads iCHUT into ventTime and its label.
		/// </summary>
		private void ventTimeSetButton_Click(System.Object sender, System.EventArgs e)	//! Set the time required for the attenuator to vent.
		{
			// The time up-downs have no decimal places, so the (int) cast drops no fraction.
			this.mainForm.setIntParam(SerialCommPorts.Commands.iSCHU,
				(int)this.ventTimeUpDown.Value, "Chamber vent time", "");

			// The only thing which is guaranteed to return the value set above is requesting it back.
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iCHUT, out this.ventTime);
			// The up-down is not updated from the read-back value, so a value the instrument
			// adjusted is shown only in the label.
			this.ventTimeValueLabel.Text = this.ventTime.ToString();
		}

		/// <summary>
		/// Same send-then-read sequence as the vent time handler, using iSCHG to write and iCHUG to
		/// read.
		/// </summary>
		private void gasTimeSetButton_Click(System.Object sender, System.EventArgs e)	//! Set the time to wait for the attenuator to pressurise.
		{
			this.mainForm.setIntParam(SerialCommPorts.Commands.iSCHG,
				(int)this.gasTimeUpDown.Value, "Chamber vent time", "");

			// The only thing which is guaranteed to return the value set above is requesting it back.
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iCHUG, out this.gasTime);
			this.gasTimeValueLabel.Text = this.gasTime.ToString();
		}

		/// <summary>
		/// Same send-then-read sequence, using iSCOV to write and iCOVS to read. The up-down keeps
		/// this value between 400 and 5000.
		/// </summary>
		private void overTimeSetButton_Click(System.Object sender, System.EventArgs e)	//! Set the time to check the chamber pressure has reached the top of its range.
		{
			this.mainForm.setIntParam(SerialCommPorts.Commands.iSCOV,
				(int)this.overTimeUpDown.Value, "Chamber vent time", "");

			// The only thing which is guaranteed to return the value set above is requesting it back.
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iCOVS, out this.overTime);
			this.overTimeValueLabel.Text = this.overTime.ToString();
		}

		/// <summary>
		/// The resistance handlers go through setFloatParam with "Ohms" as the unit instead of
		/// setIntParam.
		/// </summary>
		private void measureResistanceSetButton_Click(System.Object sender, System.EventArgs e)	//! Set the resistance required for measurement.
		{
			// The decimal-to-float cast can round the entered value, which is one reason the value
			// is read back rather than echoed.
			this.mainForm.setFloatParam(SerialCommPorts.Commands.iSRMO,
				(float)this.measureResistanceUpDown.Value, "Required resistance for measurement", "Ohms");

			// The only thing which is guaranteed to return the value set above is requesting it back.
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iRMON, out this.measureResistance);
			// float.ToString uses the current culture, so this label may show a comma separator
			// even though entry in the up-downs is normalised to '.'.
			this.measureResistanceValueLabel.Text = this.measureResistance.ToString();
		}

		/// <summary>
		/// Same send-then-read sequence as the measurement handler, using iSROV to write and iROVS
		/// to read.
		/// </summary>
		private void clearResistanceSetButton_Click(System.Object sender, System.EventArgs e)	//! Set the resistance required for the chamber to be clear.
		{
			this.mainForm.setFloatParam(SerialCommPorts.Commands.iSROV,
				(float)this.clearResistanceUpDown.Value, "Required resistance for clear", "Ohms");

			// The only thing which is guaranteed to return the value set above is requesting it back.
			this.dataLogger.iSerial.GetParam(SerialCommPorts.Commands.iROVS, out this.clearResistance);
			this.clearResistanceValueLabel.Text = this.clearResistance.ToString();
		}

		/// <summary>
		/// Either separator key is entered as '.', so both keyboard layouts produce the same
		/// character. Every other key passes through unchanged.
		/// </summary>
		public void validateDecimalSeparator(Object sender, KeyPressEventArgs e)
		{
			// Get the character pressed. 
			char keyChar = e.KeyChar;
			// Typing "0,5" reaches the up-down as "0.5", because the comma key is rewritten before
			// the control sees it. Digits and control keys such as backspace fall through
			// unchanged.
			if (keyChar.Equals('.') || keyChar.Equals(','))
			{
				e.KeyChar = '.';
			}
			return;
		}

		//Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only when called from Dispose rather than
			// from a finaliser.
			if (disposing)
			{
				// components is created at the start of InitializeComponent, so this check matters
				// only if disposal happens before that runs.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base form is disposed whether or not disposing is true, so it can release its
			// own resources in both paths.
			base.Dispose(disposing);
		}

#region Windows Form Designer generated code
		//! Required method for Designer support - do not modify
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ventTimeLabel = new System.Windows.Forms.Label();
			this.ventTimeUpDown = new DraveLia.MyNumericUpDown();
			this.ventTimeSetButton = new System.Windows.Forms.Button();
			this.gasTimeUpDown = new DraveLia.MyNumericUpDown();
			this.gasTimeSetButton = new System.Windows.Forms.Button();
			this.gasTimeLabel = new System.Windows.Forms.Label();
			this.overTimeUpDown = new DraveLia.MyNumericUpDown();
			this.overTimeSetButton = new System.Windows.Forms.Button();
			this.overTimeLabel = new System.Windows.Forms.Label();
			this.clearResistanceUpDown = new DraveLia.MyNumericUpDown();
			this.clearResistanceSetButton = new System.Windows.Forms.Button();
			this.clearResistanceLabel = new System.Windows.Forms.Label();
			this.measureResistanceUpDown = new DraveLia.MyNumericUpDown();
			this.measureResistanceSetButton = new System.Windows.Forms.Button();
			this.measureResistanceLabel = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ventTimeValueLabel = new System.Windows.Forms.Label();
			this.gasTimeValueLabel = new System.Windows.Forms.Label();
			this.overTimeValueLabel = new System.Windows.Forms.Label();
			this.measureResistanceValueLabel = new System.Windows.Forms.Label();
			this.clearResistanceValueLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)this.ventTimeUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gasTimeUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.overTimeUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearResistanceUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.measureResistanceUpDown).BeginInit();
			this.SuspendLayout();
			// 
			// ventTimeLabel
			// 
			this.ventTimeLabel.AutoSize = true;
			this.ventTimeLabel.Location = new System.Drawing.Point(8, 18);
			this.ventTimeLabel.Name = "fe";
			this.ventTimeLabel.Size = new System.Drawing.Size(54, 13);
			this.ventTimeLabel.TabIndex = 39;
			this.ventTimeLabel.Text = "Ch.Vent_T";
			// 
			// ventTimeUpDown
			// 
			this.ventTimeUpDown.Location = new System.Drawing.Point(177, 15);
			this.ventTimeUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.ventTimeUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.ventTimeUpDown.Name = "ff";
			this.ventTimeUpDown.Size = new System.Drawing.Size(66, 20);
			this.ventTimeUpDown.TabIndex = 42;
			this.toolTip.SetToolTip(this.ventTimeUpDown, "Time in milliseconds to vent surface under test.");
			this.ventTimeUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// ventTimeSetButton
			// 
			this.ventTimeSetButton.Location = new System.Drawing.Point(251, 14);
			this.ventTimeSetButton.Name = "fg";
			this.ventTimeSetButton.Size = new System.Drawing.Size(60, 23);
			this.ventTimeSetButton.TabIndex = 41;
			this.ventTimeSetButton.Text = "Set";
			this.toolTip.SetToolTip(this.ventTimeSetButton, "Time in milliseconds to vent surface under test.");
			this.ventTimeSetButton.UseVisualStyleBackColor = true;
			this.ventTimeSetButton.Click += new System.EventHandler(this.ventTimeSetButton_Click);
			// 
			// gasTimeUpDown
			// 
			this.gasTimeUpDown.Location = new System.Drawing.Point(177, 45);
			this.gasTimeUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.gasTimeUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.gasTimeUpDown.Name = "fh";
			this.gasTimeUpDown.Size = new System.Drawing.Size(66, 20);
			this.gasTimeUpDown.TabIndex = 46;
			this.toolTip.SetToolTip(this.gasTimeUpDown, "Time in milliseconds to wait for attenuator to pressurise\r\nafter valve open.");
			this.gasTimeUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// gasTimeSetButton
			// 
			this.gasTimeSetButton.Location = new System.Drawing.Point(251, 44);
			this.gasTimeSetButton.Name = "fi";
			this.gasTimeSetButton.Size = new System.Drawing.Size(60, 23);
			this.gasTimeSetButton.TabIndex = 45;
			this.gasTimeSetButton.Text = "Set";
			this.toolTip.SetToolTip(this.gasTimeSetButton, "Time in milliseconds to wait for attenuator to pressurise\r\nafter valve open.");
			this.gasTimeSetButton.UseVisualStyleBackColor = true;
			this.gasTimeSetButton.Click += new System.EventHandler(this.gasTimeSetButton_Click);
			// 
			// gasTimeLabel
			// 
			this.gasTimeLabel.AutoSize = true;
			this.gasTimeLabel.Location = new System.Drawing.Point(8, 48);
			this.gasTimeLabel.Name = "fj";
			this.gasTimeLabel.Size = new System.Drawing.Size(61, 13);
			this.gasTimeLabel.TabIndex = 43;
			this.gasTimeLabel.Text = "Ch.Gas_T";
			// 
			// overTimeUpDown
			// 
			this.overTimeUpDown.Location = new System.Drawing.Point(177, 85);
			this.overTimeUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.overTimeUpDown.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.overTimeUpDown.Name = "fk";
			this.overTimeUpDown.Size = new System.Drawing.Size(66, 20);
			this.overTimeUpDown.TabIndex = 50;
			this.toolTip.SetToolTip(this.overTimeUpDown, "Time in milliseconds to check chamber pressure has reached\r\ntop of dynamic range.");
			this.overTimeUpDown.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
			// 
			// overTimeSetButton
			// 
			this.overTimeSetButton.Location = new System.Drawing.Point(251, 84);
			this.overTimeSetButton.Name = "fl";
			this.overTimeSetButton.Size = new System.Drawing.Size(60, 23);
			this.overTimeSetButton.TabIndex = 49;
			this.overTimeSetButton.Text = "Set";
			this.toolTip.SetToolTip(this.overTimeSetButton, "Time in milliseconds to check chamber pressure has reached\r\ntop of dynamic range.");
			this.overTimeSetButton.UseVisualStyleBackColor = true;
			this.overTimeSetButton.Click += new System.EventHandler(this.overTimeSetButton_Click);
			// 
			// overTimeLabel
			// 
			this.overTimeLabel.AutoSize = true;
			this.overTimeLabel.Location = new System.Drawing.Point(8, 88);
			this.overTimeLabel.Name = "fm";
			this.overTimeLabel.Size = new System.Drawing.Size(56, 13);
			this.overTimeLabel.TabIndex = 47;
			this.overTimeLabel.Text = "Ch.Over_T";
			// 
			// clearResistanceUpDown
			// 
			this.clearResistanceUpDown.DecimalPlaces = 1;
			this.clearResistanceUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.clearResistanceUpDown.Location = new System.Drawing.Point(177, 155);
			this.clearResistanceUpDown.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            65536});
			this.clearResistanceUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.clearResistanceUpDown.Name = "fn";
			this.clearResistanceUpDown.Size = new System.Drawing.Size(66, 20);
			this.clearResistanceUpDown.TabIndex = 58;
			this.toolTip.SetToolTip(this.clearResistanceUpDown, "Below this resistance it is concidered that the\r\nchamber is not yet clear of air.");
			this.clearResistanceUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			// 
			// clearResistanceSetButton
			// 
			this.clearResistanceSetButton.Location = new System.Drawing.Point(251, 154);
			this.clearResistanceSetButton.Name = "fo";
			this.clearResistanceSetButton.Size = new System.Drawing.Size(60, 23);
			this.clearResistanceSetButton.TabIndex = 57;
			this.clearResistanceSetButton.Text = "Set";
			this.toolTip.SetToolTip(this.clearResistanceSetButton, "Below this resistance it is concidered that the\r\nchamber is not yet clear of air.");
			this.clearResistanceSetButton.UseVisualStyleBackColor = true;
			this.clearResistanceSetButton.Click += new System.EventHandler(this.clearResistanceSetButton_Click);
			// 
			// clearResistanceLabel
			// 
			this.clearResistanceLabel.AutoSize = true;
			this.clearResistanceLabel.Location = new System.Drawing.Point(8, 158);
			this.clearResistanceLabel.Name = "fp";
			this.clearResistanceLabel.Size = new System.Drawing.Size(61, 13);
			this.clearResistanceLabel.TabIndex = 55;
			this.clearResistanceLabel.Text = "Ch.Clear_R";
			// 
			// measureResistanceUpDown
			// 
			this.measureResistanceUpDown.DecimalPlaces = 5;
			this.measureResistanceUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
			this.measureResistanceUpDown.Location = new System.Drawing.Point(177, 125);
			this.measureResistanceUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
			this.measureResistanceUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.measureResistanceUpDown.Name = "fq";
			this.measureResistanceUpDown.Size = new System.Drawing.Size(66, 20);
			this.measureResistanceUpDown.TabIndex = 54;
			this.toolTip.SetToolTip(this.measureResistanceUpDown, "Above this resistance it is considered that the unit under\r\ntest is sufficiently \'"
					+ "down\' to measure its resistance accurately.");
			this.measureResistanceUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			// 
			// measureResistanceSetButton
			// 
			this.measureResistanceSetButton.Location = new System.Drawing.Point(251, 124);
			this.measureResistanceSetButton.Name = "fr";
			this.measureResistanceSetButton.Size = new System.Drawing.Size(60, 23);
			this.measureResistanceSetButton.TabIndex = 53;
			this.measureResistanceSetButton.Text = "Set";
			this.toolTip.SetToolTip(this.measureResistanceSetButton, "Above this resistance it is considered that the unit under\r\ntest is sufficiently \'"
					+ "down\' to measure its resistance accurately.");
			this.measureResistanceSetButton.UseVisualStyleBackColor = true;
			this.measureResistanceSetButton.Click += new System.EventHandler(this.measureResistanceSetButton_Click);
			// 
			// measureResistanceLabel
			// 
			this.measureResistanceLabel.AutoSize = true;
			this.measureResistanceLabel.Location = new System.Drawing.Point(8, 128);
			this.measureResistanceLabel.Name = "fs";
			this.measureResistanceLabel.Size = new System.Drawing.Size(62, 13);
			this.measureResistanceLabel.TabIndex = 51;
			this.measureResistanceLabel.Text = "Ch.Meas_R";
			// 
			// ventTimeValueLabel
			// 
			this.ventTimeValueLabel.AutoSize = true;
			this.ventTimeValueLabel.Location = new System.Drawing.Point(130, 18);
			this.ventTimeValueLabel.Name = "ft";
			this.ventTimeValueLabel.Size = new System.Drawing.Size(13, 13);
			this.ventTimeValueLabel.TabIndex = 59;
			this.ventTimeValueLabel.Text = "xx";
			this.toolTip.SetToolTip(this.ventTimeValueLabel, "Time in milliseconds to vent surface under test.");
			// 
			// gasTimeValueLabel
			// 
			this.gasTimeValueLabel.AutoSize = true;
			this.gasTimeValueLabel.Location = new System.Drawing.Point(130, 48);
			this.gasTimeValueLabel.Name = "fu";
			this.gasTimeValueLabel.Size = new System.Drawing.Size(13, 13);
			this.gasTimeValueLabel.TabIndex = 60;
			this.gasTimeValueLabel.Text = "xx";
			this.toolTip.SetToolTip(this.gasTimeValueLabel, "Time in milliseconds to wait for attenuator to pressurise\r\nafter valve open.");
			// 
			// overTimeValueLabel
			// 
			this.overTimeValueLabel.AutoSize = true;
			this.overTimeValueLabel.Location = new System.Drawing.Point(130, 88);
			this.overTimeValueLabel.Name = "fv";
			this.overTimeValueLabel.Size = new System.Drawing.Size(13, 13);
			this.overTimeValueLabel.TabIndex = 61;
			this.overTimeValueLabel.Text = "xx";
			this.toolTip.SetToolTip(this.overTimeValueLabel, "Time in milliseconds to check chamber pressure has reached\r\ntop of dynamic range.");
			// 
			// measureResistanceValueLabel
			// 
			this.measureResistanceValueLabel.AutoSize = true;
			this.measureResistanceValueLabel.Location = new System.Drawing.Point(130, 128);
			this.measureResistanceValueLabel.Name = "fw";
			this.measureResistanceValueLabel.Size = new System.Drawing.Size(13, 13);
			this.measureResistanceValueLabel.TabIndex = 62;
			this.measureResistanceValueLabel.Text = "xx";
			this.toolTip.SetToolTip(this.measureResistanceValueLabel, "Above this resistance it is considered that the unit under\r\ntest is sufficiently \'"
					+ "down\' to measure its resistance accurately.");
			// 
			// clearResistanceValueLabel
			// 
			this.clearResistanceValueLabel.AutoSize = true;
			this.clearResistanceValueLabel.Location = new System.Drawing.Point(130, 158);
			this.clearResistanceValueLabel.Name = "fx";
			this.clearResistanceValueLabel.Size = new System.Drawing.Size(13, 13);
			this.clearResistanceValueLabel.TabIndex = 63;
			this.clearResistanceValueLabel.Text = "xx";
			this.toolTip.SetToolTip(this.clearResistanceValueLabel, "Below this resistance it is concidered that the\r\nchamber is not yet clear of air.");
			// 
			// AttenuatorParameterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(319, 180);
			this.Controls.Add(this.clearResistanceValueLabel);
			this.Controls.Add(this.measureResistanceValueLabel);
			this.Controls.Add(this.overTimeValueLabel);
			this.Controls.Add(this.gasTimeValueLabel);
			this.Controls.Add(this.ventTimeValueLabel);
			this.Controls.Add(this.clearResistanceUpDown);
			this.Controls.Add(this.clearResistanceSetButton);
			this.Controls.Add(this.clearResistanceLabel);
			this.Controls.Add(this.measureResistanceUpDown);
			this.Controls.Add(this.measureResistanceSetButton);
			this.Controls.Add(this.measureResistanceLabel);
			this.Controls.Add(this.overTimeUpDown);
			this.Controls.Add(this.overTimeSetButton);
			this.Controls.Add(this.overTimeLabel);
			this.Controls.Add(this.gasTimeUpDown);
			this.Controls.Add(this.gasTimeSetButton);
			this.Controls.Add(this.gasTimeLabel);
			this.Controls.Add(this.ventTimeUpDown);
			this.Controls.Add(this.ventTimeSetButton);
			this.Controls.Add(this.ventTimeLabel);
			this.Name = "ParameterForm";
			this.Text = "Attenuator Parameters";
			((System.ComponentModel.ISupportInitialize)(this.ventTimeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasTimeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overTimeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clearResistanceUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.measureResistanceUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
	}
}
