/*
 * Shows and sets the IF attenuator and power-reference values of the connected device. Values are
 * read through the data logger's serial interface, and new values are written through the main
 * form's setIntParam and setFloatParam. The constructor runs refresh once and then starts a
 * one-second timer that runs it again, so the cached fields and labels follow the device. refresh
 * also checks the access level and closes the window for any level it does not allow. The step and
 * read buttons work from the cached fields, so their base values can be up to one tick old.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DraveLia;


namespace HyperNxGui
{
    /// <summary>
    /// Summary description for AttenuatorForm.
    /// </summary>
    public class AttenuatorForm : BaseGui.GuiChildForm
    {
		/// <summary>
		/// Cached device values. refresh rewrites them on every tick, and the click handlers read
		/// them to work out new set-points.
		/// </summary>
		private int maxAttenuation;
		private int minAttenuation;
		private int currentAttenuation;
		private int setAttenuation;
		private int alcMode;
		private float fillLevel;
		private float alcPowerLevel;

		/// <summary>
		/// Kept as the concrete main-form type because setIntParam, setFloatParam and the
		/// add...Form registration calls are made on it. The base constructor receives the same
		/// object cast to BaseGuiForm.
		/// </summary>
		private HyperNxGuiForm hyperNxGui;
		private BaseGui.DataLogger log;
		private System.Windows.Forms.Timer tmrRefresh;
		private System.ComponentModel.IContainer components;
        protected ToolTip toolTip;

		private System.Windows.Forms.GroupBox gbAttenuator;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnAttend;
		private System.Windows.Forms.Button btnPlus1;
		private DraveLia.MyNumericUpDown nbIncrement;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnDecrement;
		private System.Windows.Forms.Button btnIncrement;
		private System.Windows.Forms.Button btnMinus1;
		private System.Windows.Forms.Button btnDebugPower;
		private System.Windows.Forms.Button btnAttenuatorBiasing;
		private System.Windows.Forms.Label lbCurrentAttenuation;
		private System.Windows.Forms.Label lbFillLevel;
		private System.Windows.Forms.Button btnGetAttenuation;
		private DraveLia.MyNumericUpDown nbSetAttenuation;
		private System.Windows.Forms.Button btnSetAttenuation;
		private System.Windows.Forms.GroupBox gbAlc;
		private System.Windows.Forms.CheckBox cbALC;
		private System.Windows.Forms.Label lbPowerLevel;
		private DraveLia.MyNumericUpDown nbAlcPowerLevel;
		private System.Windows.Forms.Button btnAlcPowerLevel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnReadAlc;

		public AttenuatorForm(HyperNxGuiForm hyperNXGuiForm) : base((BaseGui.BaseGuiForm)hyperNXGuiForm)
		{
			InitializeComponent();
			hyperNxGui = hyperNXGuiForm;
			log = hyperNXGuiForm.dataLogger;
			refresh();

			// The timer starts after the first refresh, so the controls already hold device values
			// before the first tick.
			tmrRefresh = new System.Windows.Forms.Timer();
			tmrRefresh.Interval = 1000;
			tmrRefresh.Tick += new EventHandler(OnRefreshTimer);
			// refresh may already have called Close for an access level it does not allow. When
			// the form is disposed by that point, the timer is not started.
			if(!this.IsDisposed)
				tmrRefresh.Start();
	    }

		protected virtual void OnRefreshTimer(object source, EventArgs e)
		{
			// The logger is fetched again on every tick, so a dataLogger replaced on the main form
			// is picked up.
			log = hyperNxGui.dataLogger;
			refresh();
		}
	

		private void refresh()
		{
			// Only these three access levels keep the form open. Any other level closes it, either
			// at construction or on the next one-second tick.
			switch(log.accessLevel)
			{
				case BaseGui.AccessLevel.Maintainer:
				case BaseGui.AccessLevel.Admin:
				case BaseGui.AccessLevel.Operator:
					toolTip.SetToolTip(this.btnSetAttenuation, "Set IF Attenuation on HRPF amplifier. Select between 0 and 5000 with 100 resolution.");
					toolTip.SetToolTip(this.btnAttend, "Type value and press Enter");
					toolTip.SetToolTip(this.nbSetAttenuation, "Type value and press Enter");
					toolTip.SetToolTip(this.lbCurrentAttenuation, "The Attenuation level is read when Attenuator Form is open during data scan.");
					toolTip.SetToolTip(this.lbFillLevel, "Reads the 19dB attenuators Fill Level. 0 is empty, 4095 full.");
					toolTip.SetToolTip(this.btnIncrement, "Attenuates IF attenuator to the next preset point.");
					toolTip.SetToolTip(this.btnGetAttenuation, "Read IF Attenuation from HPRF amplifier with no change command.");
					toolTip.SetToolTip(this.btnPlus1, "Increments the attenuation level by the value on the right.");
					toolTip.SetToolTip(this.btnMinus1, "Attenuates the attenuation to next predefined setting.");
					toolTip.SetToolTip(this.btnReadAlc, "Read if ALC is ON.");
					break;

				default:
					this.Close();
					return;

			}

			// The seven reads fill the cached fields that the labels, the input limits and the
			// step buttons below depend on. alcMode is read as an int and shown as checked only
			// when it equals 1.
			log.iSerial.GetParam(HPRFMessages.PARAM_IF_ATTENUATION,out currentAttenuation);
			log.iSerial.GetParam(HPRFMessages.PARAM_IF_SET_ATTENUATION,out setAttenuation);
			log.iSerial.GetParam(HPRFMessages.PARAM_IF_MAX_ATTENUATION,out maxAttenuation);
			log.iSerial.GetParam(HPRFMessages.PARAM_IF_MIN_ATTENUATION,out minAttenuation);
			log.iSerial.GetParam(HPRFMessages.PARAM_IF_FILL_LEVEL,out fillLevel);
			log.iSerial.GetParam(HypergolixMessageConstants.PARAM_IF_POWER_FREQ_REFERENCE,out alcPowerLevel);
			log.iSerial.GetParam(HypergolixMessageConstants.PARAM_IF_POWER_MODULATION,out alcMode);

			this.lbCurrentAttenuation.Text = currentAttenuation.ToString();
			this.lbFillLevel.Text = fillLevel.ToString();
			this.lbPowerLevel.Text = alcPowerLevel.ToString("G4");
			// Setting Checked from code does not raise Click, so this display update does not
			// trigger cbALC_Click or write back to the device.
			this.cbALC.Checked = alcMode == 1;

			// Both inputs take their upper limit from the device maximum on each refresh.
			this.nbIncrement.Maximum = maxAttenuation;
			// When the new Maximum is below an input's current Value, NumericUpDown lowers that
			// Value to the Maximum.
			this.nbSetAttenuation.Maximum = maxAttenuation;
			// Each handler is removed before it is added, so exactly one stays attached even
			// though refresh runs every second. Without the removal, every tick would stack
			// another handler.
			this.nbSetAttenuation.KeyPress -=new KeyPressEventHandler(validateDecimalSeparator);
			this.nbIncrement.KeyPress -=new KeyPressEventHandler(validateDecimalSeparator);
			this.nbAlcPowerLevel.KeyPress -=new KeyPressEventHandler(validateDecimalSeparator);
			this.nbSetAttenuation.KeyPress +=new KeyPressEventHandler(validateDecimalSeparator);
			this.nbIncrement.KeyPress +=new KeyPressEventHandler(validateDecimalSeparator);
			this.nbAlcPowerLevel.KeyPress +=new KeyPressEventHandler(validateDecimalSeparator);
		}


		/// <summary>
		/// Sends the typed set value cast to int. The decimal-to-int cast truncates toward zero, so
		/// 250.7 becomes 250.
		/// </summary>
		private void attend(object source, System.EventArgs e)
		{
			int temp = (int)this.nbSetAttenuation.Value;
			attenuate(temp);
		}

		/// <summary>
		/// Handler for the Attenuate button. It sends the same value and makes the same write as
		/// attend.
		/// </summary>
		private void m_IncrementClick(object sender, System.EventArgs e)
		{
			attenuate((int)this.nbSetAttenuation.Value);
		}

		private void AttenuatorForm_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The timer is stopped and disposed on closing, so no tick refreshes a form that is
			// going away.
			tmrRefresh.Stop();
			tmrRefresh.Dispose();
		}


		/// <summary>
		/// Steps down from the last read set attenuation by the nbIncrement amount, with a floor of
		/// 0. Example: set 300 and step 500 gives 0. The base value can be up to one refresh
		/// interval old.
		/// </summary>
		private void btnMinus1_Click(object sender, System.EventArgs e)
		{
			// The step amount is truncated to int in the same way as the set value.
			int tempValue = (int)nbIncrement.Value;
			int attValue;

			attValue = tempValue;

			attenuate(Math.Max(0,this.setAttenuation-attValue));

		}

		/// <summary>
		/// Steps up by the nbIncrement amount, capped at the device maximum. Example: max 5000, set
		/// 4900 and step 200 gives 5000.
		/// </summary>
		private void btnPlus1_Click(object sender, System.EventArgs e)
		{
			int tempValue = (int)nbIncrement.Value;
			int attValue;

			attValue = tempValue;

			attenuate(Math.Min(this.maxAttenuation,this.setAttenuation + attValue));
		}

		private void attenuate(int setValue)
		{
			// Every attenuation button ends up here. The value goes to PARAM_IF_SET_ATTENUATION
			// with HOST_GUI and the set-attenuation status message, and the result of setIntParam
			// is not used.
			this.hyperNxGui.setIntParam(HPRFMessages.PARAM_IF_SET_ATTENUATION,setValue,Messages.HOST_GUI,Messages.MSG_STATUS_SET_ATTENUATION);
		}

		private void btnGetAttenuation_Click(object sender, System.EventArgs e)
		{
			// Reads the set attenuation fresh from the device rather than from the cache, and
			// stores it in setAttenuation for the +/- buttons. That value is then written to
			// PARAM_IF_ATTENUATION.
			log.iSerial.GetParam(HPRFMessages.PARAM_IF_SET_ATTENUATION,out this.setAttenuation);
			this.hyperNxGui.setIntParam(HPRFMessages.PARAM_IF_ATTENUATION,this.setAttenuation,Messages.HOST_GUI, Messages.MSG_STATUS_GET_ATTENUATION);

		}

		private void btnIncrement_Click(object sender, System.EventArgs e)
		{
			// Sends the last read actual attenuation as the new set value, with no step added.
			// Example: with a current value of 1200 from the last tick, the set value becomes
			// 1200.
			attenuate(this.currentAttenuation);
		}

		private void btnAlcBiasing_Click(object sender, System.EventArgs e)
		{
			// The new window is registered with the main form after it is shown.
			AttenuatorParameterForm attenuatorParameterForm = new AttenuatorParameterForm(hyperNxGui);
			attenuatorParameterForm.Icon = this.Icon;
			attenuatorParameterForm.Show();
			hyperNxGui.addAttenuatorParameterForm(attenuatorParameterForm);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// The new window is registered with the main form after it is shown, like the biasing
			// window.
			PowerRegParameterForm powerRegParameterForm = new PowerRegParameterForm(hyperNxGui);
			powerRegParameterForm.Icon = this.Icon;
			powerRegParameterForm.Show();
			hyperNxGui.addPowerRegParameterForm(powerRegParameterForm);
		}

		private void btnAlcPowerLevel_Click(object sender, System.EventArgs e)
		{
			// Writes the input as a float, then reads the stored value back so the label shows
			// what the device holds. "G4" keeps four significant digits, so 123.456 shows as
			// 123.5.
			hyperNxGui.setFloatParam(HypergolixMessageConstants.PARAM_IF_POWER_FREQ_REFERENCE,(float)(this.nbAlcPowerLevel.Value),
				Messages.HOST_GUI, Messages.MSG_REF_PWR_SERVO_REF_LEVEL);

			log.iSerial.GetParam(HypergolixMessageConstants.PARAM_IF_POWER_FREQ_REFERENCE,out alcPowerLevel);

			this.lbPowerLevel.Text = alcPowerLevel.ToString("G4");
		}

		private void cbALC_Click(object sender, System.EventArgs e)
		{
			// Both branches use the same message and differ only in the value written: 1 when
			// checked, 0 when unchecked.
			if(cbALC.Checked)
				hyperNxGui.setIntParam(HypergolixMessageConstants.PARAM_IF_POWER_MODULATION,1,Messages.HOST_GUI,HPRFMessages.MSG_REF_PWR_SERVO_ENABLE);
			else
				hyperNxGui.setIntParam(HypergolixMessageConstants.PARAM_IF_POWER_MODULATION,0,Messages.HOST_GUI,HPRFMessages.MSG_REF_PWR_SERVO_ENABLE);
		}

		/// <summary>
		/// Turns a comma into a dot, so either separator key enters a dot in the numeric inputs.
		/// </summary>
		public void validateDecimalSeparator(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only the separator keys are changed. All other keys, digits or not, pass through
			// unchanged.
			switch(e.KeyChar)
			{
				case '.':
				case ',':
					e.KeyChar = '.';
					break;
				default:
					break;
			}
			
		}



		private void btnReadAlc_Click(object sender, System.EventArgs e)
		{
			// Treats the fill level as a percentage of the stored level. Example: fill 50 and
			// level 200 give 100.
			float powerLevel = fillLevel * alcPowerLevel / 100f;

			// The read-back and the set-point update run only when the reference write reports
			// success.
			if(hyperNxGui.setFloatParam(HypergolixMessageConstants.PARAM_IF_POWER_FREQ_REFERENCE,powerLevel,Messages.HOST_GUI,Messages.MSG_REF_PWR_SERVO_REF_LEVEL))
			{
				// Reads the reference back after the write so the label and the cached
				// alcPowerLevel match the device.
				log.iSerial.GetParam(HypergolixMessageConstants.PARAM_IF_POWER_FREQ_REFERENCE,out this.alcPowerLevel);
				this.lbPowerLevel.Text = alcPowerLevel.ToString("G4");

				float powerReference = 0f;
				// Copies the device's current power reference into the reference-level parameter
				// as the servo set point. The result of this second write is not checked.
				log.iSerial.GetParam(HypergolixMessageConstants.PARAM_IF_POWER_REFERENCE,out powerReference);
				hyperNxGui.setFloatParam(HypergolixMessageConstants.PARAM_IF_POWER_REFERENCE_LEVEL,powerReference,Messages.HOST_GUI,Messages.MSG_REF_PWR_SERVO_SET_POINT);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the tooltip, which was created with this container. tmrRefresh was
			// created without a container and is disposed in the closing handler instead.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbAttenuator = new System.Windows.Forms.GroupBox();
			this.btnSetAttenuation = new System.Windows.Forms.Button();
			this.btnAttend = new System.Windows.Forms.Button();
			this.nbSetAttenuation = new DraveLia.MyNumericUpDown();
			this.lbCurrentAttenuation = new System.Windows.Forms.Label();
			this.lbFillLevel = new System.Windows.Forms.Label();
			this.btnIncrement = new System.Windows.Forms.Button();
			this.btnDecrement = new System.Windows.Forms.Button();
			this.btnGetAttenuation = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPlus1 = new System.Windows.Forms.Button();
			this.btnMinus1 = new System.Windows.Forms.Button();
			this.nbIncrement = new DraveLia.MyNumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.btnDebugPower = new System.Windows.Forms.Button();
			this.btnAttenuatorBiasing = new System.Windows.Forms.Button();
			this.gbAlc = new System.Windows.Forms.GroupBox();
			this.btnReadAlc = new System.Windows.Forms.Button();
			this.cbALC = new System.Windows.Forms.CheckBox();
			this.lbPowerLevel = new System.Windows.Forms.Label();
			this.nbAlcPowerLevel = new DraveLia.MyNumericUpDown();
			this.btnAlcPowerLevel = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.gbAttenuator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbSetAttenuation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbIncrement)).BeginInit();
			this.gbAlc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbAlcPowerLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// gbAttenuator
			// 
			this.gbAttenuator.Controls.Add(this.btnSetAttenuation);
			this.gbAttenuator.Controls.Add(this.btnAttend);
			this.gbAttenuator.Controls.Add(this.nbSetAttenuation);
			this.gbAttenuator.Controls.Add(this.lbCurrentAttenuation);
			this.gbAttenuator.Controls.Add(this.lbFillLevel);
			this.gbAttenuator.Controls.Add(this.btnIncrement);
			this.gbAttenuator.Controls.Add(this.btnDecrement);
			this.gbAttenuator.Controls.Add(this.btnGetAttenuation);
			this.gbAttenuator.Controls.Add(this.label3);
			this.gbAttenuator.Controls.Add(this.label4);
			this.gbAttenuator.Controls.Add(this.btnPlus1);
			this.gbAttenuator.Controls.Add(this.btnMinus1);
			this.gbAttenuator.Controls.Add(this.nbIncrement);
			this.gbAttenuator.Controls.Add(this.label6);
			this.gbAttenuator.Controls.Add(this.label7);
			this.gbAttenuator.Location = new System.Drawing.Point(8, 8);
			this.gbAttenuator.Name = "gbAttenuator";
			this.gbAttenuator.Size = new System.Drawing.Size(262, 274);
			this.gbAttenuator.TabIndex = 2;
			this.gbAttenuator.TabStop = false;
			this.gbAttenuator.Text = "Attenuator Control";
			// 
			// btnSetAttenuation
			// 
			this.btnSetAttenuation.Location = new System.Drawing.Point(100, 80);
			this.btnSetAttenuation.Name = "btnSetAttenuation";
			this.btnSetAttenuation.Size = new System.Drawing.Size(148, 23);
			this.btnSetAttenuation.TabIndex = 54;
			this.btnSetAttenuation.Text = "Attenuate";
			this.btnSetAttenuation.UseVisualStyleBackColor = true;
			this.btnSetAttenuation.Click += new System.EventHandler(this.m_IncrementClick);
			// 
			// btnAttend
			// 
			this.btnAttend.Location = new System.Drawing.Point(188, 50);
			this.btnAttend.Name = "btnAttend";
			this.btnAttend.Size = new System.Drawing.Size(60, 23);
			this.btnAttend.TabIndex = 44;
			this.btnAttend.Text = "Set";
			this.btnAttend.UseVisualStyleBackColor = true;
			this.btnAttend.Click += new System.EventHandler(this.attend);
			// 
			// nbSetAttenuation
			// 
			this.nbSetAttenuation.Location = new System.Drawing.Point(100, 50);
			this.nbSetAttenuation.Maximum = new System.Decimal(new int[] {
																		5000,
																		0,
																		0,
																		0});
			this.nbSetAttenuation.Name = "nbSetAttenuation";
			this.nbSetAttenuation.Size = new System.Drawing.Size(83, 20);
			this.nbSetAttenuation.TabIndex = 44;
			// 
			// lbCurrentAttenuation
			// 
			this.lbCurrentAttenuation.AutoSize = true;
			this.lbCurrentAttenuation.Location = new System.Drawing.Point(100, 158);
			this.lbCurrentAttenuation.Name = "lbCurrentAttenuation";
			this.lbCurrentAttenuation.Size = new System.Drawing.Size(13, 13);
			this.lbCurrentAttenuation.TabIndex = 53;
			this.lbCurrentAttenuation.Text = "0";
			// 
			// lbFillLevel
			// 
			this.lbFillLevel.AutoSize = true;
			this.lbFillLevel.Location = new System.Drawing.Point(100, 26);
			this.lbFillLevel.Name = "lbFillLevel";
			this.lbFillLevel.Size = new System.Drawing.Size(13, 13);
			this.lbFillLevel.TabIndex = 44;
			this.lbFillLevel.Text = "0";
			// 
			// btnIncrement
			// 
			this.btnIncrement.Location = new System.Drawing.Point(100, 212);
			this.btnIncrement.Name = "btnIncrement";
			this.btnIncrement.Size = new System.Drawing.Size(148, 23);
			this.btnIncrement.TabIndex = 51;
			this.btnIncrement.Text = "Attenuate Up";
			this.btnIncrement.UseVisualStyleBackColor = true;
			this.btnIncrement.Click += new System.EventHandler(this.btnIncrement_Click);
			// 
			// btnDecrement
			// 
			this.btnDecrement.Enabled = false;
			this.btnDecrement.Location = new System.Drawing.Point(134, 246);
			this.btnDecrement.Name = "btnDecrement";
			this.btnDecrement.Size = new System.Drawing.Size(114, 23);
			this.btnDecrement.TabIndex = 50;
			this.btnDecrement.Text = "Attenuate Down";
			this.btnDecrement.UseVisualStyleBackColor = true;
			this.btnDecrement.Visible = false;
			// 
			// btnGetAttenuation
			// 
			this.btnGetAttenuation.Location = new System.Drawing.Point(100, 182);
			this.btnGetAttenuation.Name = "btnGetAttenuation";
			this.btnGetAttenuation.Size = new System.Drawing.Size(148, 23);
			this.btnGetAttenuation.TabIndex = 49;
			this.btnGetAttenuation.Text = "Read";
			this.btnGetAttenuation.UseVisualStyleBackColor = true;
			this.btnGetAttenuation.Click += new System.EventHandler(this.btnGetAttenuation_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 158);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(93, 13);
			this.label3.TabIndex = 46;
			this.label3.Text = "Current Attenuation:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(188, 158);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 13);
			this.label4.TabIndex = 47;
			this.label4.Text = "(0-4095)";
			// 
			// btnPlus1
			// 
			this.btnPlus1.Location = new System.Drawing.Point(168, 110);
			this.btnPlus1.Name = "btnPlus1";
			this.btnPlus1.Size = new System.Drawing.Size(80, 23);
			this.btnPlus1.TabIndex = 45;
			this.btnPlus1.Text = "+1";
			this.btnPlus1.UseVisualStyleBackColor = true;
			this.btnPlus1.Click += new System.EventHandler(this.btnPlus1_Click);
			// 
			// btnMinus1
			// 
			this.btnMinus1.Location = new System.Drawing.Point(10, 110);
			this.btnMinus1.Name = "btnMinus1";
			this.btnMinus1.Size = new System.Drawing.Size(80, 23);
			this.btnMinus1.TabIndex = 42;
			this.btnMinus1.Text = "-1";
			this.btnMinus1.UseVisualStyleBackColor = true;
			this.btnMinus1.Click += new System.EventHandler(this.btnMinus1_Click);
			// 
			// nbIncrement
			// 
			this.nbIncrement.Location = new System.Drawing.Point(100, 112);
			this.nbIncrement.Name = "nbIncrement";
			this.nbIncrement.Size = new System.Drawing.Size(58, 20);
			this.nbIncrement.TabIndex = 42;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(77, 13);
			this.label6.TabIndex = 42;
			this.label6.Text = "19dB Fill Level:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(188, 26);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 13);
			this.label7.TabIndex = 43;
			this.label7.Text = "(0-4095)";
			// 
			// btnDebugPower
			// 
			this.btnDebugPower.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnDebugPower.Location = new System.Drawing.Point(8, 393);
			this.btnDebugPower.Name = "btnDebugPower";
			this.btnDebugPower.Size = new System.Drawing.Size(128, 23);
			this.btnDebugPower.TabIndex = 53;
			this.btnDebugPower.Text = "Debug Power Levels";
			this.btnDebugPower.UseVisualStyleBackColor = true;
			this.btnDebugPower.Click += new System.EventHandler(this.button2_Click);
			// 
			// btnAttenuatorBiasing
			// 
			this.btnAttenuatorBiasing.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnAttenuatorBiasing.Location = new System.Drawing.Point(142, 393);
			this.btnAttenuatorBiasing.Name = "btnAttenuatorBiasing";
			this.btnAttenuatorBiasing.Size = new System.Drawing.Size(128, 23);
			this.btnAttenuatorBiasing.TabIndex = 54;
			this.btnAttenuatorBiasing.Text = "IF Attenuator Biasing";
			this.btnAttenuatorBiasing.UseVisualStyleBackColor = true;
			this.btnAttenuatorBiasing.Click += new System.EventHandler(this.btnAlcBiasing_Click);
			// 
			// gbAlc
			// 
			this.gbAlc.Controls.Add(this.btnReadAlc);
			this.gbAlc.Controls.Add(this.cbALC);
			this.gbAlc.Controls.Add(this.lbPowerLevel);
			this.gbAlc.Controls.Add(this.nbAlcPowerLevel);
			this.gbAlc.Controls.Add(this.btnAlcPowerLevel);
			this.gbAlc.Controls.Add(this.label10);
			this.gbAlc.Location = new System.Drawing.Point(8, 299);
			this.gbAlc.Name = "gbAlc";
			this.gbAlc.Size = new System.Drawing.Size(262, 83);
			this.gbAlc.TabIndex = 55;
			this.gbAlc.TabStop = false;
			this.gbAlc.Text = "Power Reference";
			// 
			// btnReadAlc
			// 
			this.btnReadAlc.Location = new System.Drawing.Point(37, 53);
			this.btnReadAlc.Name = "btnReadAlc";
			this.btnReadAlc.Size = new System.Drawing.Size(211, 23);
			this.btnReadAlc.TabIndex = 55;
			this.btnReadAlc.Text = "Read";
			this.btnReadAlc.UseVisualStyleBackColor = true;
			this.btnReadAlc.Click += new System.EventHandler(this.btnReadAlc_Click);
			// 
			// cbALC
			// 
			this.cbALC.AutoSize = true;
			this.cbALC.Location = new System.Drawing.Point(10, 53);
			this.cbALC.Name = "cbALC";
			this.cbALC.Size = new System.Drawing.Size(59, 17);
			this.cbALC.TabIndex = 90;
			this.cbALC.Text = "ALC On";
			this.cbALC.UseVisualStyleBackColor = true;
			this.cbALC.Visible = false;
			this.cbALC.Click += new System.EventHandler(this.cbALC_Click);
			// 
			// lbPowerLevel
			// 
			this.lbPowerLevel.AutoSize = true;
			this.lbPowerLevel.Location = new System.Drawing.Point(100, 26);
			this.lbPowerLevel.Name = "lbPowerLevel";
			this.lbPowerLevel.Size = new System.Drawing.Size(13, 13);
			this.lbPowerLevel.TabIndex = 89;
			this.lbPowerLevel.Text = "0";
			this.toolTip.SetToolTip(this.lbPowerLevel, "Reads the 19dB attenuators Current Power Level. 0 is empty, 4095 full.");
			// 
			// nbAlcPowerLevel
			// 
			this.nbAlcPowerLevel.Location = new System.Drawing.Point(134, 23);
			this.nbAlcPowerLevel.Minimum = new System.Decimal(new int[] {
																			10,
																			0,
																			0,
																			0});
			this.nbAlcPowerLevel.Name = "nbAlcPowerLevel";
			this.nbAlcPowerLevel.Size = new System.Drawing.Size(46, 20);
			this.nbAlcPowerLevel.TabIndex = 88;
			this.toolTip.SetToolTip(this.nbAlcPowerLevel, "Place the attenuation value and hit enable Power Level. This will create 3 points" +
				" for characterization of the power range needed to attenuate.");
			this.nbAlcPowerLevel.Value = new System.Decimal(new int[] {
																		  100,
																		  0,
																		  0,
																		  0});
			// 
			// btnAlcPowerLevel
			// 
			this.btnAlcPowerLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAlcPowerLevel.Location = new System.Drawing.Point(188, 22);
			this.btnAlcPowerLevel.Name = "btnAlcPowerLevel";
			this.btnAlcPowerLevel.Size = new System.Drawing.Size(60, 23);
			this.btnAlcPowerLevel.TabIndex = 87;
			this.btnAlcPowerLevel.Text = "Set";
			this.toolTip.SetToolTip(this.btnAlcPowerLevel, "Place the attenuation value and hit enable Power Level. This will create 3 points" +
				" for characterization of the power range needed to attenuate.");
			this.btnAlcPowerLevel.UseVisualStyleBackColor = true;
			this.btnAlcPowerLevel.Click += new System.EventHandler(this.btnAlcPowerLevel_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(10, 26);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(84, 13);
			this.label10.TabIndex = 86;
			this.label10.Text = "Power Setpoints:";
			// 
			// AttenuatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(280, 424);
			this.Controls.Add(this.gbAlc);
			this.Controls.Add(this.btnAttenuatorBiasing);
			this.Controls.Add(this.btnDebugPower);
			this.Controls.Add(this.gbAttenuator);
			this.Name = "AttenuatorForm";
			this.Text = "Attenuators";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttenuatorForm_Closing);
			this.gbAttenuator.ResumeLayout(false);
			this.gbAttenuator.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbSetAttenuation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbIncrement)).EndInit();
			this.gbAlc.ResumeLayout(false);
			this.gbAlc.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbAlcPowerLevel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
