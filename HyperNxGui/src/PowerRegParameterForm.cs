/*
 * A dialog that reads eight device parameters (five floats and three ints), shows them and writes
 * new values back. The constructor builds the controls, stores the parent form and its data
 * logger, then calls getParameters. getParameters reads every value through dataLogger.iSerial,
 * shows the raw value in a label and loads a clamped copy into the matching up-down. Each Send
 * handler writes the up-down value through the parent form's setFloatParam or setIntParam, then
 * reads the parameter back through iSerial to refresh both the field and the label. All eight
 * up-downs share one KeyPress handler that turns ',' into '.'.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraveLia;
using CommsLibrary;
using BaseGui;

namespace HyperNxGui
{
	/// <summary>
	/// Dialog that reads the regulator parameters over the serial link, shows each value read and
	/// sends a new value per parameter. Each parameter has a value label, an up-down and a Send
	/// button.
	/// </summary>
	public class PowerRegParameterForm : GuiChildForm
	{
		/// <summary>
		/// Last values read back from the device. Each send refreshes these from the device, not
		/// from the value typed in.
		/// </summary>
		int pwm_fb, pwm_dc, pwm_max;
		/// <summary>
		/// These are float, so their reads bind to the GetParam overload taking out float; the int
		/// fields above bind to the one taking out int.
		/// </summary>
		float kp, ki, th_c, th_dc, th_fb;
		
		/// <summary>
		/// Writes go through this parent form, while reads go through dataLogger. The constructor
		/// takes both from the same parent.
		/// </summary>
		HyperNxGuiForm hyperNxGuiForm;
		DataLogger dataLogger;
		/// <summary>
		/// Container that owns the tool tip created in InitializeComponent; Dispose releases it
		/// through this field.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_th_c;
		private DraveLia.MyNumericUpDown upDown_th_c;
		private System.Windows.Forms.Button button_th_c;
		private DraveLia.MyNumericUpDown upDown_th_fb;
		private System.Windows.Forms.Button button_th_fb;
		private System.Windows.Forms.Label label_th_fb;
		private DraveLia.MyNumericUpDown upDown_th_dc;
		private System.Windows.Forms.Button button_th_dc;
		private System.Windows.Forms.Label label_th_dc;
		private DraveLia.MyNumericUpDown upDown_pwm_fb;
		private System.Windows.Forms.Button button_pwm_fb;
		private System.Windows.Forms.Label label_pwm_fb;
		private DraveLia.MyNumericUpDown upDown_pwm_max;
		private System.Windows.Forms.Button button_pwm_max;
		private System.Windows.Forms.Label label_pwm_max;
		protected System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label_kp;
		private System.Windows.Forms.Label label_ki;
		private System.Windows.Forms.Label label_th_c_value;
		private System.Windows.Forms.Label label_th_fb_value;
		private System.Windows.Forms.Label label_th_dc_value;
		private System.Windows.Forms.Label label_pwm_fb_value;
		private System.Windows.Forms.Label label_pwm_max_value;
		private System.Windows.Forms.Label label_pwm_dc_value;
		private System.Windows.Forms.Label label33;
		private DraveLia.MyNumericUpDown upDown_pwm_dc;
		private System.Windows.Forms.Button button_pwm_dc;
		private DraveLia.MyNumericUpDown upDown_kp;
		private System.Windows.Forms.Button button_kp;
		private System.Windows.Forms.Label label_kp_value;
		private System.Windows.Forms.Label label_ki_value;
		private DraveLia.MyNumericUpDown upDown_ki;
		private System.Windows.Forms.Button button_ki;
		
		/// <summary>
		/// InitializeComponent must run before getParameters, because getParameters writes to the
		/// labels and up-downs it creates.
		/// </summary>
		public PowerRegParameterForm(HyperNxGuiForm hyperNXGuiForm) : base(hyperNXGuiForm)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// These two must be set before getParameters runs, because it reads through
			// dataLogger.
			hyperNxGuiForm = hyperNXGuiForm;
			dataLogger = hyperNXGuiForm.dataLogger;
			getParameters();
		}
		
		/// <summary>
		/// Runs once from the constructor, so the KeyPress handlers below are attached only once.
		/// </summary>
		void getParameters() {
			// Each call fills its field through an out argument. The constructor does not return
			// until all eight reads have returned.
			dataLogger.iSerial.GetParam("kp", out kp);
			dataLogger.iSerial.GetParam("ki", out ki);
			dataLogger.iSerial.GetParam("th_c", out th_c);
			dataLogger.iSerial.GetParam("th_fb", out th_fb);
			dataLogger.iSerial.GetParam("th_dc", out th_dc);
			
			// pwm_max, pwm_fb and pwm_dc are int, so these calls bind to the out int overload of
			// GetParam, not the float one used above.
			dataLogger.iSerial.GetParam("pwm_max", out pwm_max);
			dataLogger.iSerial.GetParam("pwm_fb", out pwm_fb);
			dataLogger.iSerial.GetParam("pwm_dc", out pwm_dc);
			
			// The labels show the raw device values. The up-downs below may show a clamped value
			// instead.
			label_kp_value.Text = kp.ToString();
			// float.ToString uses the current culture, so under a culture with a comma separator,
			// 0.5 is shown as "0,5".
			label_ki_value.Text = ki.ToString();
		
			label_th_c_value.Text = th_c.ToString();
			label_th_fb_value.Text = th_fb.ToString();
			label_th_dc_value.Text = th_dc.ToString();
				
			label_pwm_max_value.Text = pwm_max.ToString();
			label_pwm_fb_value.Text = pwm_fb.ToString();
			label_pwm_dc_value.Text = pwm_dc.ToString();
			
			// Setting Value outside Minimum and Maximum throws, so a device value is held within
			// them. For example, th_fb read as 0 shows 0.1, because Minimum is {1,0,0,65536},
			// which is 1 with scale 1.
			upDown_th_c.Value = Math.Min(Math.Max((decimal) th_c, upDown_th_c.Minimum), upDown_th_c.Maximum);
			// For these float fields, a NaN or a value beyond the decimal range makes the
			// (decimal) cast throw OverflowException before Math.Max runs, and the rest of
			// getParameters is skipped.
			upDown_th_fb.Value = Math.Min(Math.Max((decimal) th_fb, upDown_th_fb.Minimum), upDown_th_fb.Maximum);
			// Maximum here is 10 with scale 0, so th_dc read as 25.0 shows 10, while its label
			// still shows 25.
			upDown_th_dc.Value = Math.Min(Math.Max((decimal) th_dc, upDown_th_dc.Minimum), upDown_th_dc.Maximum);
			
			// The int values are widened to decimal. The same Minimum rule applies, so pwm_dc read
			// as 0 shows 1.
			upDown_pwm_fb.Value = Math.Min(Math.Max((decimal) pwm_fb, upDown_pwm_fb.Minimum), upDown_pwm_fb.Maximum);
			// Maximum is 1000, so pwm_max read as 1500 shows 1000 in the up-down.
			upDown_pwm_max.Value = Math.Min(Math.Max((decimal) pwm_max, upDown_pwm_max.Minimum), upDown_pwm_max.Maximum);
			// pwm_dc has the tighter Maximum of 60, so a read of 75 shows 60.
			upDown_pwm_dc.Value = Math.Min(Math.Max((decimal) pwm_dc, upDown_pwm_dc.Minimum), upDown_pwm_dc.Maximum);

			// kp is held to 10..200 and ki to 1..50, so kp read as 5.5 shows 10 and ki read as
			// 0.25 shows 1.
			upDown_kp.Value = Math.Min(Math.Max((decimal) kp, upDown_kp.Minimum), upDown_kp.Maximum);
			upDown_ki.Value = Math.Min(Math.Max((decimal) ki, upDown_ki.Minimum), upDown_ki.Maximum);
			
			// Each up-down maps ',' to '.' as it is typed. See validateDecimalSeparator.
			upDown_th_c.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			upDown_th_fb.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			upDown_th_dc.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			
			upDown_pwm_fb.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			upDown_pwm_max.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			upDown_pwm_dc.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			
			upDown_kp.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
			upDown_ki.KeyPress += new KeyPressEventHandler(validateDecimalSeparator);
		}
		
		/// <summary>
		/// Sends the value, then reads it back, so the label shows what the device holds after the
		/// write rather than the requested value.
		/// </summary>
		void button_th_fb_Click(object sender, System.EventArgs e)
		{
			// The decimal is narrowed to float, so 0.1 is sent as the nearest float value. No
			// result of the write is checked here, and the read-back runs next either way.
			hyperNxGuiForm.setFloatParam("th_fb", (float)upDown_th_fb.Value, "th_fb_OK", "th_fb_NOK");
			dataLogger.iSerial.GetParam("th_fb", out th_fb);
			
			label_th_fb_value.Text = th_fb.ToString();
		}
		void button_th_c_Click(object sender, System.EventArgs e)
		{
			// Same send-then-read pattern as th_fb. The field th_c is overwritten by the
			// read-back, so it never holds the typed value once GetParam has returned.
			hyperNxGuiForm.setFloatParam("th_c", (float)upDown_th_c.Value, "th_c_OK", "th_c_NOK");
			dataLogger.iSerial.GetParam("th_c", out th_c);
			
			label_th_c_value.Text = th_c.ToString();
		}
		void button_th_dc_Click(object sender, System.EventArgs e)
		{
			hyperNxGuiForm.setFloatParam("th_dc", (float)upDown_th_dc.Value, "th_dc_OK", "th_dc_NOK");
			dataLogger.iSerial.GetParam("th_dc", out th_dc);
			
			label_th_dc_value.Text = th_dc.ToString();
		}
		void button_pwm_fb_Click(object sender, System.EventArgs e)
		{
			// The PWM up-downs have no decimal places, so the (int) cast drops nothing. Any
			// fraction would be truncated toward zero.
			hyperNxGuiForm.setIntParam("pwm_fb", (int)upDown_pwm_fb.Value, "pwm_fb_OK", "pwm_fb_NOK");
			// The out int overload refills pwm_fb, so the label shows the device's integer, which
			// can differ from the up-down.
			dataLogger.iSerial.GetParam("pwm_fb", out pwm_fb);
			
			label_pwm_fb_value.Text = pwm_fb.ToString();
		}
		void button_pwm_dc_Click(object sender, System.EventArgs e)
		{
			hyperNxGuiForm.setIntParam("pwm_dc", (int)upDown_pwm_dc.Value, "pwm_dc_OK", "pwm_dc_NOK");
			dataLogger.iSerial.GetParam("pwm_dc", out pwm_dc);
			
			label_pwm_dc_value.Text = pwm_dc.ToString();
		}
		void button_pwm_max_Click(object sender, System.EventArgs e)
		{
			// pwm_max accepts 1..1000 in the up-down, so the int cast cannot overflow.
			hyperNxGuiForm.setIntParam("pwm_max", (int)upDown_pwm_max.Value, "pwm_max_OK", "pwm_max_NOK");
			dataLogger.iSerial.GetParam("pwm_max", out pwm_max);
			
			label_pwm_max_value.Text = pwm_max.ToString();
		}
		
		void button_kp_Click(object sender, System.EventArgs e) {
			// The kp and ki handlers follow the same order as the others: write through the parent
			// form, then read back into the field before updating the label.
			hyperNxGuiForm.setFloatParam("kp", (float)upDown_kp.Value, "kp_OK", "kp_NOK");
			dataLogger.iSerial.GetParam("kp", out kp);
			
			label_kp_value.Text = kp.ToString();
		}
		
		void button_ki_Click(object sender, System.EventArgs e) {
			hyperNxGuiForm.setFloatParam("ki", (float)upDown_ki.Value, "ki_OK", "ki_NOK");
			dataLogger.iSerial.GetParam("ki", out ki);
			
			label_ki_value.Text = ki.ToString();
		}
		
		/// <summary>
		/// Rewrites both ',' and '.' to '.', so either key gives the same separator whatever
		/// keyboard layout is in use. Other keys pass through unchanged.
		/// </summary>
		public void validateDecimalSeparator(object sender, KeyPressEventArgs e) {
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(',')) {
				// Setting KeyChar changes the character the up-down receives, so a typed ','
				// arrives as '.'.
				e.KeyChar = '.';
			}
		}
		
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false when the call comes from a finalizer. In that case only the base
			// call runs, and no managed object is touched.
			if( disposing )
			{
				if (components != null) 
				{
					// This disposes the tool tip, because it was created on components.
					components.Dispose();
				}
			}
			// The base call runs in both cases and passes disposing on to the parent form class.
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_th_c = new System.Windows.Forms.Label();
			this.upDown_th_c = new DraveLia.MyNumericUpDown();
			this.button_th_c = new System.Windows.Forms.Button();
			this.upDown_th_fb = new DraveLia.MyNumericUpDown();
			this.button_th_fb = new System.Windows.Forms.Button();
			this.label_th_fb = new System.Windows.Forms.Label();
			this.upDown_th_dc = new DraveLia.MyNumericUpDown();
			this.button_th_dc = new System.Windows.Forms.Button();
			this.label_th_dc = new System.Windows.Forms.Label();
			this.upDown_pwm_fb = new DraveLia.MyNumericUpDown();
			this.button_pwm_fb = new System.Windows.Forms.Button();
			this.label_pwm_fb = new System.Windows.Forms.Label();
			this.upDown_pwm_max = new DraveLia.MyNumericUpDown();
			this.button_pwm_max = new System.Windows.Forms.Button();
			this.label_pwm_max = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.label33 = new System.Windows.Forms.Label();
			this.label_ki = new System.Windows.Forms.Label();
			this.label_kp = new System.Windows.Forms.Label();
			this.label_th_c_value = new System.Windows.Forms.Label();
			this.label_th_fb_value = new System.Windows.Forms.Label();
			this.label_th_dc_value = new System.Windows.Forms.Label();
			this.label_pwm_max_value = new System.Windows.Forms.Label();
			this.label_pwm_fb_value = new System.Windows.Forms.Label();
			this.label_pwm_dc_value = new System.Windows.Forms.Label();
			this.upDown_pwm_dc = new DraveLia.MyNumericUpDown();
			this.button_pwm_dc = new System.Windows.Forms.Button();
			this.label_kp_value = new System.Windows.Forms.Label();
			this.upDown_kp = new DraveLia.MyNumericUpDown();
			this.button_kp = new System.Windows.Forms.Button();
			this.label_ki_value = new System.Windows.Forms.Label();
			this.upDown_ki = new DraveLia.MyNumericUpDown();
			this.button_ki = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.upDown_th_c)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_th_fb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_th_dc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_pwm_fb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_pwm_max)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_pwm_dc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_kp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_ki)).BeginInit();
			this.SuspendLayout();
			// 
			// label_th_c
			// 
			this.label_th_c.AutoSize = true;
			this.label_th_c.Location = new System.Drawing.Point(8, 68);
			this.label_th_c.Name = "label_th_c";
			this.label_th_c.Size = new System.Drawing.Size(90, 13);
			this.label_th_c.TabIndex = 39;
			this.label_th_c.Text = "Threshold c_prot";
			// 
			// upDown_th_c
			// 
			this.upDown_th_c.Location = new System.Drawing.Point(177, 65);
			this.upDown_th_c.Name = "upDown_th_c";
			this.upDown_th_c.Size = new System.Drawing.Size(66, 20);
			this.upDown_th_c.TabIndex = 42;
			this.toolTip.SetToolTip(this.upDown_th_c, "ADC Value of Current Protection Threshold (Temperature)");
			this.upDown_th_c.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// button_th_c
			// 
			this.button_th_c.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_th_c.Location = new System.Drawing.Point(251, 64);
			this.button_th_c.Name = "button_th_c";
			this.button_th_c.Size = new System.Drawing.Size(60, 23);
			this.button_th_c.TabIndex = 41;
			this.button_th_c.Text = "Send";
			this.toolTip.SetToolTip(this.button_th_c, "ADC Value of Current Protection Threshold (Temperature)");
			this.button_th_c.UseVisualStyleBackColor = true;
			this.button_th_c.Click += new System.EventHandler(this.button_th_c_Click);
			// 
			// upDown_th_fb
			// 
			this.upDown_th_fb.DecimalPlaces = 1;
			this.upDown_th_fb.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.upDown_th_fb.Location = new System.Drawing.Point(177, 95);
			this.upDown_th_fb.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			65536});
			this.upDown_th_fb.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.upDown_th_fb.Name = "upDown_th_fb";
			this.upDown_th_fb.Size = new System.Drawing.Size(66, 20);
			this.upDown_th_fb.TabIndex = 46;
			this.toolTip.SetToolTip(this.upDown_th_fb, "ADC Value of Power Feedback (Current Sense)");
			this.upDown_th_fb.Value = new decimal(new int[] {
			10,
			0,
			0,
			65536});
			// 
			// button_th_fb
			// 
			this.button_th_fb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_th_fb.Location = new System.Drawing.Point(251, 94);
			this.button_th_fb.Name = "button_th_fb";
			this.button_th_fb.Size = new System.Drawing.Size(60, 23);
			this.button_th_fb.TabIndex = 45;
			this.button_th_fb.Text = "Send";
			this.toolTip.SetToolTip(this.button_th_fb, "ADC Value of Power Feedback (Current Sense)");
			this.button_th_fb.UseVisualStyleBackColor = true;
			this.button_th_fb.Click += new System.EventHandler(this.button_th_fb_Click);
			// 
			// label_th_fb
			// 
			this.label_th_fb.AutoSize = true;
			this.label_th_fb.Location = new System.Drawing.Point(8, 98);
			this.label_th_fb.Name = "label_th_fb";
			this.label_th_fb.Size = new System.Drawing.Size(100, 13);
			this.label_th_fb.TabIndex = 43;
			this.label_th_fb.Text = "Threshold I_protect";
			// 
			// upDown_th_dc
			// 
			this.upDown_th_dc.DecimalPlaces = 1;
			this.upDown_th_dc.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.upDown_th_dc.Location = new System.Drawing.Point(177, 125);
			this.upDown_th_dc.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.upDown_th_dc.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.upDown_th_dc.Name = "upDown_th_dc";
			this.upDown_th_dc.Size = new System.Drawing.Size(66, 20);
			this.upDown_th_dc.TabIndex = 50;
			this.toolTip.SetToolTip(this.upDown_th_dc, "ADC Value of EXT-Limit Pin (External Thermal Protection)");
			this.upDown_th_dc.Value = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			// 
			// button_th_dc
			// 
			this.button_th_dc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_th_dc.Location = new System.Drawing.Point(251, 124);
			this.button_th_dc.Name = "button_th_dc";
			this.button_th_dc.Size = new System.Drawing.Size(60, 23);
			this.button_th_dc.TabIndex = 49;
			this.button_th_dc.Text = "Send";
			this.toolTip.SetToolTip(this.button_th_dc, "ADC Value of EXT-Limit Pin (External Thermal Protection)");
			this.button_th_dc.UseVisualStyleBackColor = true;
			this.button_th_dc.Click += new System.EventHandler(this.button_th_dc_Click);
			// 
			// label_th_dc
			// 
			this.label_th_dc.AutoSize = true;
			this.label_th_dc.Location = new System.Drawing.Point(8, 128);
			this.label_th_dc.Name = "label_th_dc";
			this.label_th_dc.Size = new System.Drawing.Size(99, 13);
			this.label_th_dc.TabIndex = 47;
			this.label_th_dc.Text = "Threshold t_protect";
			// 
			// upDown_pwm_fb
			// 
			this.upDown_pwm_fb.Location = new System.Drawing.Point(177, 186);
			this.upDown_pwm_fb.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.upDown_pwm_fb.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.upDown_pwm_fb.Name = "upDown_pwm_fb";
			this.upDown_pwm_fb.Size = new System.Drawing.Size(66, 20);
			this.upDown_pwm_fb.TabIndex = 58;
			this.toolTip.SetToolTip(this.upDown_pwm_fb, "Maximum Time for pull-down of Analogue Output");
			this.upDown_pwm_fb.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// button_pwm_fb
			// 
			this.button_pwm_fb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_pwm_fb.Location = new System.Drawing.Point(251, 184);
			this.button_pwm_fb.Name = "button_pwm_fb";
			this.button_pwm_fb.Size = new System.Drawing.Size(60, 23);
			this.button_pwm_fb.TabIndex = 57;
			this.button_pwm_fb.Text = "Send";
			this.toolTip.SetToolTip(this.button_pwm_fb, "Maximum Time for pull-down of Analogue Output");
			this.button_pwm_fb.UseVisualStyleBackColor = true;
			this.button_pwm_fb.Click += new System.EventHandler(this.button_pwm_fb_Click);
			// 
			// label_pwm_fb
			// 
			this.label_pwm_fb.AutoSize = true;
			this.label_pwm_fb.Location = new System.Drawing.Point(8, 188);
			this.label_pwm_fb.Name = "label_pwm_fb";
			this.label_pwm_fb.Size = new System.Drawing.Size(98, 13);
			this.label_pwm_fb.TabIndex = 55;
			this.label_pwm_fb.Text = "PWM-Period [µs]";
			// 
			// upDown_pwm_max
			// 
			this.upDown_pwm_max.Location = new System.Drawing.Point(177, 155);
			this.upDown_pwm_max.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.upDown_pwm_max.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.upDown_pwm_max.Name = "upDown_pwm_max";
			this.upDown_pwm_max.Size = new System.Drawing.Size(66, 20);
			this.upDown_pwm_max.TabIndex = 54;
			this.toolTip.SetToolTip(this.upDown_pwm_max, "Maximum Number of Clock Counts");
			this.upDown_pwm_max.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// button_pwm_max
			// 
			this.button_pwm_max.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_pwm_max.Location = new System.Drawing.Point(251, 154);
			this.button_pwm_max.Name = "button_pwm_max";
			this.button_pwm_max.Size = new System.Drawing.Size(60, 23);
			this.button_pwm_max.TabIndex = 53;
			this.button_pwm_max.Text = "Send";
			this.toolTip.SetToolTip(this.button_pwm_max, "Maximum Number of Clock Counts");
			this.button_pwm_max.UseVisualStyleBackColor = true;
			this.button_pwm_max.Click += new System.EventHandler(this.button_pwm_max_Click);
			// 
			// label_pwm_max
			// 
			this.label_pwm_max.AutoSize = true;
			this.label_pwm_max.Location = new System.Drawing.Point(8, 158);
			this.label_pwm_max.Name = "label_pwm_max";
			this.label_pwm_max.Size = new System.Drawing.Size(61, 13);
			this.label_pwm_max.TabIndex = 51;
			this.label_pwm_max.Text = "counts_max";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(8, 218);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(72, 13);
			this.label33.TabIndex = 64;
			this.label33.Text = "error bypass";
			// 
			// label_ki
			// 
			this.label_ki.AutoSize = true;
			this.label_ki.Location = new System.Drawing.Point(8, 8);
			this.label_ki.Name = "label_ki";
			this.label_ki.Size = new System.Drawing.Size(77, 13);
			this.label_ki.TabIndex = 68;
			this.label_ki.Text = "P Controller";
			// 
			// label_kp
			// 
			this.label_kp.AutoSize = true;
			this.label_kp.Location = new System.Drawing.Point(8, 38);
			this.label_kp.Name = "label_kp";
			this.label_kp.Size = new System.Drawing.Size(122, 13);
			this.label_kp.TabIndex = 72;
			this.label_kp.Text = "Proportional Controller";
			// 
			// label_th_c_value
			// 
			this.label_th_c_value.AutoSize = true;
			this.label_th_c_value.Location = new System.Drawing.Point(138, 68);
			this.label_th_c_value.Name = "label_th_c_value";
			this.label_th_c_value.Size = new System.Drawing.Size(13, 13);
			this.label_th_c_value.TabIndex = 59;
			this.label_th_c_value.Text = "--";
			this.toolTip.SetToolTip(this.label_th_c_value, "ADC Value of Current Protection Threshold (Temperature)");
			// 
			// label_th_fb_value
			// 
			this.label_th_fb_value.AutoSize = true;
			this.label_th_fb_value.Location = new System.Drawing.Point(138, 98);
			this.label_th_fb_value.Name = "label_th_fb_value";
			this.label_th_fb_value.Size = new System.Drawing.Size(13, 13);
			this.label_th_fb_value.TabIndex = 60;
			this.label_th_fb_value.Text = "--";
			this.toolTip.SetToolTip(this.label_th_fb_value, "ADC Value of Power Feedback (Current Sense)");
			// 
			// label_th_dc_value
			// 
			this.label_th_dc_value.AutoSize = true;
			this.label_th_dc_value.Location = new System.Drawing.Point(138, 128);
			this.label_th_dc_value.Name = "label_th_dc_value";
			this.label_th_dc_value.Size = new System.Drawing.Size(13, 13);
			this.label_th_dc_value.TabIndex = 61;
			this.label_th_dc_value.Text = "--";
			this.toolTip.SetToolTip(this.label_th_dc_value, "ADC Value of EXT-Limit Pin (External Thermal Protection)");
			// 
			// label_pwm_max_value
			// 
			this.label_pwm_max_value.AutoSize = true;
			this.label_pwm_max_value.Location = new System.Drawing.Point(138, 159);
			this.label_pwm_max_value.Name = "label_pwm_max_value";
			this.label_pwm_max_value.Size = new System.Drawing.Size(13, 13);
			this.label_pwm_max_value.TabIndex = 62;
			this.label_pwm_max_value.Text = "--";
			this.toolTip.SetToolTip(this.label_pwm_max_value, "Maximum Number of Clock Counts");
			// 
			// label_pwm_fb_value
			// 
			this.label_pwm_fb_value.AutoSize = true;
			this.label_pwm_fb_value.Location = new System.Drawing.Point(138, 188);
			this.label_pwm_fb_value.Name = "label_pwm_fb_value";
			this.label_pwm_fb_value.Size = new System.Drawing.Size(13, 13);
			this.label_pwm_fb_value.TabIndex = 63;
			this.label_pwm_fb_value.Text = "--";
			this.toolTip.SetToolTip(this.label_pwm_fb_value, "Maximum Time for pull-down of Analogue Output");
			// 
			// label_pwm_dc_value
			// 
			this.label_pwm_dc_value.AutoSize = true;
			this.label_pwm_dc_value.Location = new System.Drawing.Point(138, 218);
			this.label_pwm_dc_value.Name = "label_pwm_dc_value";
			this.label_pwm_dc_value.Size = new System.Drawing.Size(13, 13);
			this.label_pwm_dc_value.TabIndex = 65;
			this.label_pwm_dc_value.Text = "--";
			this.toolTip.SetToolTip(this.label_pwm_dc_value, "Pull-down for Error Further Counting of Ohm_Sense < 1mV (Bypass)");
			// 
			// upDown_pwm_dc
			// 
			this.upDown_pwm_dc.Location = new System.Drawing.Point(177, 216);
			this.upDown_pwm_dc.Maximum = new decimal(new int[] {
			60,
			0,
			0,
			0});
			this.upDown_pwm_dc.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.upDown_pwm_dc.Name = "upDown_pwm_dc";
			this.upDown_pwm_dc.Size = new System.Drawing.Size(66, 20);
			this.upDown_pwm_dc.TabIndex = 66;
			this.toolTip.SetToolTip(this.upDown_pwm_dc, "Pull-down for Error Further Counting of Ohm_Sense < 1mV (Bypass)");
			this.upDown_pwm_dc.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// button_pwm_dc
			// 
			this.button_pwm_dc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_pwm_dc.Location = new System.Drawing.Point(251, 213);
			this.button_pwm_dc.Name = "button_pwm_dc";
			this.button_pwm_dc.Size = new System.Drawing.Size(60, 23);
			this.button_pwm_dc.TabIndex = 67;
			this.button_pwm_dc.Text = "Send";
			this.toolTip.SetToolTip(this.button_pwm_dc, "Pull-down for Error Further Counting of Ohm_Sense < 1mV (Bypass)");
			this.button_pwm_dc.UseVisualStyleBackColor = true;
			this.button_pwm_dc.Click += new System.EventHandler(this.button_pwm_dc_Click);
			// 
			// label_kp_value
			// 
			this.label_kp_value.AutoSize = true;
			this.label_kp_value.Location = new System.Drawing.Point(138, 8);
			this.label_kp_value.Name = "label_kp_value";
			this.label_kp_value.Size = new System.Drawing.Size(13, 13);
			this.label_kp_value.TabIndex = 71;
			this.label_kp_value.Text = "--";
			this.toolTip.SetToolTip(this.label_kp_value, "Ohmic Gain [Clk]");
			// 
			// upDown_kp
			// 
			this.upDown_kp.Location = new System.Drawing.Point(177, 5);
			this.upDown_kp.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.upDown_kp.Minimum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.upDown_kp.Name = "upDown_kp";
			this.upDown_kp.Size = new System.Drawing.Size(66, 20);
			this.upDown_kp.TabIndex = 70;
			this.toolTip.SetToolTip(this.upDown_kp, "Ohmic Gain [Clk]");
			this.upDown_kp.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// button_kp
			// 
			this.button_kp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_kp.Location = new System.Drawing.Point(251, 4);
			this.button_kp.Name = "button_kp";
			this.button_kp.Size = new System.Drawing.Size(60, 23);
			this.button_kp.TabIndex = 69;
			this.button_kp.Text = "Send";
			this.toolTip.SetToolTip(this.button_kp, "Ohmic Gain [Clk]");
			this.button_kp.UseVisualStyleBackColor = true;
			this.button_kp.Click += new System.EventHandler(this.button_kp_Click);
			// 
			// label_ki_value
			// 
			this.label_ki_value.AutoSize = true;
			this.label_ki_value.Location = new System.Drawing.Point(138, 38);
			this.label_ki_value.Name = "label_ki_value";
			this.label_ki_value.Size = new System.Drawing.Size(13, 13);
			this.label_ki_value.TabIndex = 75;
			this.label_ki_value.Text = "--";
			this.toolTip.SetToolTip(this.label_ki_value, "Ohm Scale in us = 10^-4 m");
			// 
			// upDown_ki
			// 
			this.upDown_ki.Location = new System.Drawing.Point(177, 35);
			this.upDown_ki.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.upDown_ki.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.upDown_ki.Name = "upDown_ki";
			this.upDown_ki.Size = new System.Drawing.Size(66, 20);
			this.upDown_ki.TabIndex = 74;
			this.toolTip.SetToolTip(this.upDown_ki, "Ohm Scale in us = 10^-4 m");
			this.upDown_ki.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// button_ki
			// 
			this.button_ki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_ki.Location = new System.Drawing.Point(251, 34);
			this.button_ki.Name = "button_ki";
			this.button_ki.Size = new System.Drawing.Size(60, 23);
			this.button_ki.TabIndex = 73;
			this.button_ki.Text = "Send";
			this.toolTip.SetToolTip(this.button_ki, "Ohm Scale in us = 10^-4 m");
			this.button_ki.UseVisualStyleBackColor = true;
			this.button_ki.Click += new System.EventHandler(this.button_ki_Click);
			// 
			// PowerRegParameterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(319, 237);
			this.Controls.Add(this.label_ki_value);
			this.Controls.Add(this.upDown_ki);
			this.Controls.Add(this.button_ki);
			this.Controls.Add(this.label_kp);
			this.Controls.Add(this.label_kp_value);
			this.Controls.Add(this.upDown_kp);
			this.Controls.Add(this.button_kp);
			this.Controls.Add(this.label_ki);
			this.Controls.Add(this.button_pwm_dc);
			this.Controls.Add(this.upDown_pwm_dc);
			this.Controls.Add(this.label_pwm_dc_value);
			this.Controls.Add(this.label33);
			this.Controls.Add(this.label_pwm_fb_value);
			this.Controls.Add(this.label_pwm_max_value);
			this.Controls.Add(this.label_th_dc_value);
			this.Controls.Add(this.label_th_fb_value);
			this.Controls.Add(this.label_th_c_value);
			this.Controls.Add(this.upDown_pwm_fb);
			this.Controls.Add(this.button_pwm_fb);
			this.Controls.Add(this.label_pwm_fb);
			this.Controls.Add(this.upDown_pwm_max);
			this.Controls.Add(this.button_pwm_max);
			this.Controls.Add(this.label_pwm_max);
			this.Controls.Add(this.upDown_th_dc);
			this.Controls.Add(this.button_th_dc);
			this.Controls.Add(this.label_th_dc);
			this.Controls.Add(this.upDown_th_fb);
			this.Controls.Add(this.button_th_fb);
			this.Controls.Add(this.label_th_fb);
			this.Controls.Add(this.upDown_th_c);
			this.Controls.Add(this.button_th_c);
			this.Controls.Add(this.label_th_c);
			this.Name = "PowerRegParameterForm";
			this.Text = "Parameter Criteria";
			((System.ComponentModel.ISupportInitialize)(this.upDown_th_c)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_th_fb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_th_dc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_pwm_fb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_pwm_max)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_pwm_dc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_kp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDown_ki)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
