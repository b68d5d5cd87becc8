/*
 * Shows and sets a grating rotation through the data logger's serial interface. On load it reads
 * the limits and the current rotation with GetParam, seeds three up-down controls, binds them to
 * parameter names and subscribes to the logger's new-data event, which closing removes again.
 * Incoming log data is moved onto the UI thread and updates the setpoint, the actual reading, the
 * limits and the data-collection lock. The stop button sends "stop", or a vLog rotation command
 * while the rotation control is read-only.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BaseGui;
using DraveLia;
#endregion

namespace MonacoGui
{
	public class GratingRotationForm : GuiChildForm
	{
		private MonacoBaseGuiForm	mbgForm;
		private DataLogger			dataLoggerHwnd;
		/// <summary>
		/// Raised while controls are set from code and lowered afterwards; it is not read in this
		/// class.
		/// </summary>
		private int					updateCount = 0;
		/// <summary>
		/// While true, incoming "grat_rotation" values do not overwrite the rotation control.
		/// </summary>
		private bool				settingValues = false;
		/// <summary>
		/// True means the min and max controls are locked; it starts true to match their read-only
		/// designer state.
		/// </summary>
		private bool				readonState = true;
		/// <summary>
		/// Kept so the same instance can be removed on close; it is also set to null there, which
		/// tells late callbacks to stop.
		/// </summary>
		private DataLogger.NewDataDelegate  newDataDelegate;
		private System.ComponentModel.IContainer components;
		private GuiUpDownControl rgaRotationUpDown;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox rgaRotationText;
		private System.Windows.Forms.Label label4;
		private GuiUpDownControl rgaMinUpDown;
		private System.Windows.Forms.Label label5;
		private GuiUpDownControl rgaMaxUpDown;
		private System.Windows.Forms.Label label6;
		protected System.Windows.Forms.Button lockButton;
		private System.Windows.Forms.RadioButton oneDegreeButton;
		private System.Windows.Forms.RadioButton hundreadthButton;
		private System.Windows.Forms.RadioButton thousandthButton;
		private System.Windows.Forms.Button stopButton;

		#region Constructor
		// this function is only called to open the form
		public GratingRotationForm(MonacoBaseGuiForm monacoGuiForm) : base(monacoGuiForm)
		{
			// Wires the Load, FormClosing and click handlers before the data logger fields are
			// assigned.
			InitializeComponent();

			mbgForm = monacoGuiForm;
			dataLoggerHwnd = monacoGuiForm.dataLogger;
		}
		#endregion

		#region Data, OnLoad, Close Event, NewData, Util Functions

		//============================================================
		private void OnLoad(object sender, System.EventArgs e)
		{
			updateCount++;

			float min = 0;
			float max = 360;
			float val;

			// Each out parameter is replaced by the value the call returns, so the 0 and 360
			// initial values are not what ends up in min and max.
			dataLoggerHwnd.iSerial.GetParam("GRA_MIN", out min);
			dataLoggerHwnd.iSerial.GetParam("GRA_MAX", out max);

			rgaRotationUpDown.Minimum = (decimal)min;
			rgaRotationUpDown.Maximum = (decimal)max;

			val = (min + max) / 2;
			dataLoggerHwnd.iSerial.GetParam("grat_rotation", out val);

			// A current rotation outside the limits is treated as a failed read. For example, min
			// 10, max 200 and val 250 show the error and close the form.
			if ((val >= min) && (val <= max)) {
				// initialize
				rgaRotationUpDown.Value = (decimal)val; // must be first
				rgaMinUpDown.Value = (decimal)min;
				rgaMaxUpDown.Value = (decimal)max;

				// Applies the step size chosen by the radio buttons and focuses the rotation
				// control.
				rgaRotationUpDownValueChanged(null, null);

				rgaRotationUpDown.Configure("grat_rotation", "DEG", "Grating rotation", mbgForm);	
				rgaMinUpDown.Configure("GRA_MIN", "DEG", "GRA_MIN", mbgForm);	
				rgaMaxUpDown.Configure("GRA_MAX", "DEG", "GRA_MAX", mbgForm);	

				if (dataLoggerHwnd.iSerial.GetParam("grat_rot_deg", out val)) {
					rgaRotationText.Text = val.ToString("0.##");
				}

				// can't modify parameters directly, so add a
				// delegate for viewing new data.
				newDataDelegate = new DataLogger.NewDataDelegate(DataLoggerReceive);
				// The handler added here is removed by OnClosing.
				dataLoggerHwnd.newDataEvent += newDataDelegate;

				int iDataCollectionInProgress;
				// The control is locked only when the read succeeds and the value is exactly 1. An
				// Increment of 0 makes the arrows do nothing.
				if (dataLoggerHwnd.iSerial.GetParam("CYL_DATA_COLLECTION_IN_PROGRESS", out iDataCollectionInProgress) &&
					(iDataCollectionInProgress == 1)) {
					// there seems to be lockup that can happen with the
					// stop button if a dc is interrupted.  Try to prevent that.
					stopButton.Text = "Reset DC";
					rgaRotationUpDown.ReadOnly = true;
					rgaRotationUpDown.Increment = 0;
					if (MessageBox.Show(mbgForm, "Data collection is on.  Turn off data collection?", "Data Collection on", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						// The null sender makes stopButtonClick use the base form as the owner of
						// any error box.
						stopButtonClick(null, null);
					}
				}
			}
			else {
				MessageBox.Show(this, "Can't read grating limits.","Grating Limits Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
			updateCount--;
			SetFocusedControlState(true);
		}
		//============================================================
		private void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			dataLoggerHwnd.newDataEvent -= newDataDelegate;		// remove delegate
			newDataDelegate = null;								// for safety, invalidate object
		}
		//============================================================
		private void DataLoggerReceive(LogDataList logDataList)
		{
			// Callbacks can still arrive from the logger after the form is disposed.
			if (IsDisposed) return;		// in case data comes in during/after close

			// When the call is on another thread, it is passed to the UI thread only while the
			// delegate is still set. After OnClosing clears it, late data is dropped.
			if (InvokeRequired) {
				if (newDataDelegate != null) {
					DataLogger.NewDataDelegate del = new DataLogger.NewDataDelegate(DataLoggerReceive);
					Invoke(del, new object[] {logDataList});
				}
				return;
			}
            // returning when newDataDelegate == null protects against objects
            // still running at the time of closing.

			if (logDataList == null) return;

			updateCount++;

			foreach (LogData ld in logDataList) {

				// Skips entries older than the list's own time stamp, and entries that are
				// invalid, assumed or NaN.
				if (ld.timeStamp < logDataList.timeStamp) continue;
				if (ld.dataValid == false) continue;
				if (ld.assumedValue) continue;
				if (double.IsNaN(ld.data)) continue;

				switch (ld.param) {
					case "grat_rotation":
						if (!settingValues) {
							// Out-of-range values are ignored rather than assigned to the control.
							if (((decimal)ld.data >= rgaRotationUpDown.Minimum) && ((decimal)ld.data <= rgaRotationUpDown.Maximum)) {
								rgaRotationUpDown.Value = (decimal)ld.data;
							}
						}
						break;
					case "grat_rot_deg":
						rgaRotationText.Text = ld.data.ToString("0.##");
						break;
					case "GRA_MIN":
						rgaMinUpDown.Value = (decimal)ld.data;
						break;
					case "GRA_MAX":
						rgaMaxUpDown.Value = (decimal)ld.data;
						break;
					case "CYL_DATA_COLLECTION_IN_PROGRESS":
						// The cast truncates, so 1.7 also counts as collection on.
						if ((int)ld.data == 1) {
							// there seems to be lockup that can happen with the
							// stop button if a dc is interrupted.  Try to prevent that.
							stopButton.Text = "Reset DC";
							rgaRotationUpDown.ReadOnly = true;
							rgaRotationUpDown.Increment = 0;
						}
						else {
							stopButton.Text = "Stop";
							rgaRotationUpDown.ReadOnly = false;
							// Restores a nonzero step after the Increment of 0 set while
							// collection was on.
							rgaRotationUpDownValueChanged(null, null);
						}
						break;
				} // event switch
			} // log data event loop
			updateCount--;
		}
		//============================================================
		private void rgaRotationUpDownValueChanged(object sender, System.EventArgs e)
		{
			// While read-only, the Increment is left as it is, for example 0 during data
			// collection.
			if (rgaRotationUpDown.ReadOnly == false) {
				// Each step button gives the step its text names: the thousandth button 0.05, the
				// hundreadth button 0.5, and any other choice 1 degree.
				if (thousandthButton.Checked == true) {
					rgaRotationUpDown.Increment = (decimal) 0.05;
				}
				else if (hundreadthButton.Checked == true) {
					rgaRotationUpDown.Increment = (decimal) 0.5;
				}
				else {
					rgaRotationUpDown.Increment = (decimal) 1;
				}
				rgaRotationUpDown.Focus();
			}
		}
		//============================================================
		private void OnClick(object sender, System.EventArgs e)
		{
			SetFocusedControlState(!readonState);
		}
		/// <summary>
		/// The parameter hides the field, so this.readonState is the stored state. When locked, the
		/// limit controls step by 0; when unlocked, they step by 1.
		/// </summary>
		private void SetFocusedControlState(bool readonState)
		{
			if (readonState) {
				lockButton.Image	= mbgForm.lockedImage;
				this.readonState	= true;
				rgaMaxUpDown.Increment	= 0;
				rgaMinUpDown.Increment	= 0;
			}
			else {
				lockButton.Image	= mbgForm.unlockedImage;
				this.readonState	= false;
				rgaMaxUpDown.Increment	= 1;
				rgaMinUpDown.Increment	= 1;
			}
			rgaMinUpDown.ReadOnly = this.readonState;
			rgaMaxUpDown.ReadOnly = this.readonState;
		}
		//============================================================
		private void stopButtonClick(object sender, System.EventArgs e)
		{
			string cmd;

			if (rgaRotationUpDown.ReadOnly) {
				decimal setpoint;

				// The setpoint is the rotation if it is above zero, otherwise the minimum if that
				// is above zero, otherwise 1. With rotation 0 and min 0 the command is "vLog
				// GRAT_ROT_DEG 1"; a value of 12.346 is formatted as "12.35".
				if (rgaRotationUpDown.Value > 0) {
					setpoint = rgaRotationUpDown.Value;
				}
				else if (rgaMinUpDown.Value > 0) {
					setpoint = rgaMinUpDown.Value;
				}
				else {
					setpoint = (decimal) 1.0;
				}

				cmd = "vLog GRAT_ROT_DEG " + setpoint.ToString("0.##");
			}
			else {
				cmd = "stop";
			}

			Form outForm = this;
			// A null sender means a call from code rather than a click, so the base form owns the
			// message box.
			if (sender == null) {
				outForm = baseGuiForm;
			}

			string errorMessage;
			// A failure is reported both when Transaction returns false and when it succeeds but
			// returns a non-empty error message.
			if (dataLoggerHwnd.iSerial.Transaction(cmd, out errorMessage) == false) {
				MessageBox.Show(outForm, "Failed to execute command '" + cmd, "Grating Rotation", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (errorMessage != "") {
				MessageBox.Show(outForm, "Failed to execute command '" + cmd + "' : " + errorMessage, "Grating Rotation", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		//============================================================
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//============================================================
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GratingRotationForm));
			this.rgaRotationUpDown = new BaseGui.GuiUpDownControl();
			this.label3 = new System.Windows.Forms.Label();
			this.rgaRotationText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.rgaMinUpDown = new BaseGui.GuiUpDownControl();
			this.label5 = new System.Windows.Forms.Label();
			this.rgaMaxUpDown = new BaseGui.GuiUpDownControl();
			this.label6 = new System.Windows.Forms.Label();
			this.lockButton = new System.Windows.Forms.Button();
			this.oneDegreeButton = new System.Windows.Forms.RadioButton();
			this.hundreadthButton = new System.Windows.Forms.RadioButton();
			this.thousandthButton = new System.Windows.Forms.RadioButton();
			this.stopButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.rgaRotationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgaMaxUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgaMinUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// rgaRotationUpDown
			// 
			this.rgaRotationUpDown.DecimalPlaces = 3;
			this.rgaRotationUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rgaRotationUpDown.Increment = new System.Decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.rgaRotationUpDown.Location = new System.Drawing.Point(68, 12);
			this.rgaRotationUpDown.Name = "rgaRotationUpDown";
			this.rgaRotationUpDown.Size = new System.Drawing.Size(120, 38);
			this.rgaRotationUpDown.TabIndex = 0;
			this.rgaRotationUpDown.Value = new System.Decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "Deg";
			// 
			// rgaRotationText
			// 
			this.rgaRotationText.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rgaRotationText.Location = new System.Drawing.Point(68, 57);
			this.rgaRotationText.Name = "rgaRotationText";
			this.rgaRotationText.ReadOnly = true;
			this.rgaRotationText.Size = new System.Drawing.Size(120, 38);
			this.rgaRotationText.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(12, 70);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(54, 20);
			this.label4.TabIndex = 1;
			this.label4.Text = "Actual";
			// 
			// rgaMinUpDown
			// 
			this.rgaMinUpDown.DecimalPlaces = 3;
			this.rgaMinUpDown.Increment = new System.Decimal(new int[] {
            0,
            0,
            0,
            0});
			this.rgaMinUpDown.Location = new System.Drawing.Point(68, 130);
			this.rgaMinUpDown.Maximum = new System.Decimal(new int[] {
            360,
            0,
            0,
            0});
			this.rgaMinUpDown.Name = "rgaMinUpDown";
			this.rgaMinUpDown.ReadOnly = true;
			this.rgaMinUpDown.Size = new System.Drawing.Size(120, 20);
			this.rgaMinUpDown.TabIndex = 4;
			this.rgaMinUpDown.Value = new System.Decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 132);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "Min :";
			// 
			// rgaMaxUpDown
			// 
			this.rgaMaxUpDown.DecimalPlaces = 3;
			this.rgaMaxUpDown.Increment = new System.Decimal(new int[] {
            0,
            0,
            0,
            0});
			this.rgaMaxUpDown.Location = new System.Drawing.Point(68, 156);
			this.rgaMaxUpDown.Maximum = new System.Decimal(new int[] {
            360,
            0,
            0,
            0});
			this.rgaMaxUpDown.Name = "rgaMaxUpDown";
			this.rgaMaxUpDown.ReadOnly = true;
			this.rgaMaxUpDown.Size = new System.Drawing.Size(120, 20);
			this.rgaMaxUpDown.TabIndex = 4;
			this.rgaMaxUpDown.Value = new System.Decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 158);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Max";
			// 
			// lockButton
			// 
			this.lockButton.Image = ((System.Drawing.Image)(resources.GetObject("lockButton.Image")));
			this.lockButton.Location = new System.Drawing.Point(194, 135);
			this.lockButton.Name = "lockButton";
			this.lockButton.Size = new System.Drawing.Size(46, 36);
			this.lockButton.TabIndex = 21;
			this.lockButton.UseVisualStyleBackColor = true;
			this.lockButton.Click += new System.EventHandler(this.OnClick);
			// 
			// oneDegreeButton
			// 
			this.oneDegreeButton.AutoSize = true;
			this.oneDegreeButton.Checked = true;
			this.oneDegreeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oneDegreeButton.Location = new System.Drawing.Point(194, 12);
			this.oneDegreeButton.Name = "oneDegreeButton";
			this.oneDegreeButton.Size = new System.Drawing.Size(78, 24);
			this.oneDegreeButton.TabIndex = 22;
			this.oneDegreeButton.TabStop = true;
			this.oneDegreeButton.Text = "1 Degree";
			this.oneDegreeButton.UseVisualStyleBackColor = true;
			this.oneDegreeButton.CheckedChanged += new System.EventHandler(this.rgaRotationUpDownValueChanged);
			// 
			// hundreadthButton
			// 
			this.hundreadthButton.AutoSize = true;
			this.hundreadthButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hundreadthButton.Location = new System.Drawing.Point(194, 42);
			this.hundreadthButton.Name = "hundreadthButton";
			this.hundreadthButton.Size = new System.Drawing.Size(77, 24);
			this.hundreadthButton.TabIndex = 22;
			this.hundreadthButton.Text = "0.5 Deg";
			this.hundreadthButton.UseVisualStyleBackColor = true;
			this.hundreadthButton.CheckedChanged += new System.EventHandler(this.rgaRotationUpDownValueChanged);
			// 
			// thousandthButton
			// 
			this.thousandthButton.AutoSize = true;
			this.thousandthButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.thousandthButton.Location = new System.Drawing.Point(194, 72);
			this.thousandthButton.Name = "thousandthButton";
			this.thousandthButton.Size = new System.Drawing.Size(58, 24);
			this.thousandthButton.TabIndex = 22;
			this.thousandthButton.Text = "0.05";
			this.thousandthButton.UseVisualStyleBackColor = true;
			this.thousandthButton.CheckedChanged += new System.EventHandler(this.rgaRotationUpDownValueChanged);
			// 
			// stopButton
			// 
			this.stopButton.Location = new System.Drawing.Point(80, 101);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(97, 23);
			this.stopButton.TabIndex = 23;
			this.stopButton.Text = "Stop";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButtonClick);
			// 
			// GratingRotationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(275, 185);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.thousandthButton);
			this.Controls.Add(this.hundreadthButton);
			this.Controls.Add(this.oneDegreeButton);
			this.Controls.Add(this.lockButton);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.rgaMinUpDown);
			this.Controls.Add(this.rgaMaxUpDown);
			this.Controls.Add(this.rgaRotationText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.rgaRotationUpDown);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(291, 223);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(291, 223);
			this.Name = "GratingRotationForm";
			this.Text = "Grating Rotation";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.rgaRotationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgaMaxUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgaMinUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
