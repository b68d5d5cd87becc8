/*
 * Lets the user set a recording sample rate either as a rate or as an integer divider, and sends
 * the divider over the logger's serial link. Editing either input box records in textLiveUpdate
 * which box drives the result, then calls LiveUpdate. LiveUpdate parses that box, sets rrd to a
 * clamped divider or to -1, and refreshes the two read-only boxes. The unit radio buttons scale
 * rates up or down by 1000, and their handler rewrites the rate box so the same rate is kept.
 * Assigning box text fires these handlers, so the constructor stores every field before it writes
 * any text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MonacoGui
{
    /// <summary>
    /// Dialog that converts between a sample rate and an integer divider using rate = setRow *
    /// rrdOffset / rrd, and sends the clamped divider to the logger on OK.
    /// </summary>
    public class DividerForm : Form
    {
        /// <summary>
        /// setRow and rrdOffset are only used as the product setRow * rrdOffset, the numerator of
        /// every conversion between rate and divider here.
        /// </summary>
        private int setRow;
        /// <summary>
        /// Lower and upper bounds that every parsed or computed divider is clamped to.
        /// </summary>
        private int rrdMin;
        private int rrdMax = 65535;
        private int rrdOffset;

        /// <summary>
        /// -1 marks "no valid divider"; OK refuses to send while it holds this value.
        /// </summary>
        private int rrd = -1;

        /// <summary>
        /// True when the rate box was edited last, so LiveUpdate derives rrd from the rate; false
        /// derives it from the divider box.
        /// </summary>
        private bool textLiveUpdate = false;
        /// <summary>
        /// Its iSerial link carries the divider command when OK is pressed.
        /// </summary>
        private BaseGui.DataLogger dataLogger;

        // Modified in LiveUpdate
        private double Hertz;

        public DividerForm(int setRow, int rrd, int rrdMin, int rrdMax, int rrdOffset, BaseGui.DataLogger dataLogger)
        {
            // Creates the controls and hooks their handlers, so it must come before any Text
            // assignment below.
            InitializeComponent();
            textHertz.Focus();
            this.setRow = setRow;
            this.rrd = rrd;
            this.rrdMin = rrdMin;
            this.rrdMax = rrdMax;
            this.rrdOffset = rrdOffset;
            this.dataLogger = dataLogger;
            // Set initial values
            textRrdDivider.Text = rrd.ToString();
            // Example: setRow 100, rrdOffset 1000, rrd 50 gives 2000. setRow * rrdOffset is int
            // arithmetic and is multiplied before the cast to double.
            Hertz = (double)(setRow * rrdOffset) / (double)rrd;
            if (Hertz > 0.001)
                textHertz.Text = Hertz.ToString("F");
            else
            {
                // Setting Checked here raises radios_CheckedChanged while textLiveUpdate is still
                // false, so only LiveUpdate runs.
                radioKiloHertz.Checked = true;
                // LiveUpdate divides by 1000 when radioKiloHertz is checked, so a rate of 0.0005
                // is shown as 0.50 and parsed back to 0.0005.
                textHertz.Text = (Hertz * 1000).ToString("F");
            }
            // The text writes above ran LiveUpdate from the rate box, whose "F" format keeps only
            // two decimals. Resetting the flag and updating again makes rrd and the read-only
            // boxes come from the divider argument itself.
            textLiveUpdate = false;
            LiveUpdate();
        }

        /// <summary>
        /// Marks the rate box as the source before recomputing.
        /// </summary>
        private void textHertz_TextChanged(object sender, EventArgs e)
        {
            textLiveUpdate = true;
            LiveUpdate();
        }

        /// <summary>
        /// Marks the divider box as the source; the constructor's first Text assignment also fires
        /// it.
        /// </summary>
        private void textRrdDivider_TextChanged(object sender, EventArgs e)
        {
            textLiveUpdate = false;
            LiveUpdate();
        }

        private void radios_CheckedChanged(object sender, EventArgs e)
        {
            // Rescales the stored value for the newly selected unit only when the rate box drives
            // the result; skipped at zero.
            if (textLiveUpdate && Hertz != 0)
            {
                if (radioHertz.Checked)
                    Hertz /= 1000;
                else if (radioKiloHertz.Checked)
                    Hertz *= 1000;
                // Writing the text fires textHertz_TextChanged, which parses it and applies the
                // inverse scaling, so the stored rate and rrd stay the same. For example, a stored
                // 2 is written as 0.0020000 under radioHertz and parsed back to 2.
                textHertz.Text = Hertz.ToString("F7");
            }
            LiveUpdate();
        }

        /// <summary>
        /// Derives rrd from whichever box textLiveUpdate names, then redraws the read-only boxes.
        /// After construction it is the only code that changes rrd, so OK sends its latest result.
        /// </summary>
        private void LiveUpdate()
        {
            if (textLiveUpdate)
            {
                // TryParse writes Hertz even on failure, so an invalid entry also overwrites the
                // stored rate.
                if (double.TryParse(textHertz.Text, out Hertz) && Hertz >= 0)
                {
                    // Converts the entered rate to the unscaled unit: radioHertz multiplies by
                    // 1000, radioKiloHertz divides by 1000, and radioKilohertz leaves it as is.
                    // With setRow 100 and rrdOffset 1000, an unscaled 3000 gives 100000 / 3000 =
                    // 33.3, which rounds to 33.
                    if (radioHertz.Checked)
                        Hertz *= 1000;
                    else if (radioKiloHertz.Checked)
                        Hertz /= 1000;
                    // A rate of zero divides to infinity; casting that to int does not give a
                    // usable divider, so the clamp below decides the result.
                    rrd = (int)Math.Round((double)(setRow * rrdOffset) / (double)Hertz, 0);
                    // Keeps rrd within [rrdMin, rrdMax]; rrdMax defaults to 65535 only if the
                    // constructor is not used.
                    if (rrd > rrdMax)
                        rrd = rrdMax;
                    else if (rrd < rrdMin)
                        rrd = rrdMin;
                }
                else
                {
                    // Reached for unparsable or negative rates. The -1 skips the refresh below, so
                    // both read-only boxes keep "Invalid", and it makes OK show the settings
                    // error.
                    textKilohertz.Text = textkHertz.Text = "Invalid";
                    rrd = -1;
                }
            }
            else
            {
                // Zero and negative dividers are rejected before clamping, since rrd is a divisor.
                if (int.TryParse(textRrdDivider.Text, out rrd) && rrd > 0)
                {
                    if (rrd > rrdMax)
                        rrd = rrdMax;
                    else if (rrd < rrdMin)
                        rrd = rrdMin;
                }
                else
                {
                    textKilohertz.Text = textkHertz.Text = "Invalid";
                    rrd = -1;
                }
            }

            // Refreshes the read-only boxes from the clamped rrd, so they show what OK would send.
            if (rrd != -1)
            {
                textKilohertz.Text = (rrd).ToString();
                double hertz = (double)(setRow * rrdOffset) / (double)rrd;
                // Scales back into the selected unit, the inverse of the input scaling. The class
                // example's 2000 shows as 2 under radioHertz and as 2000000 under radioKiloHertz.
                if (radioHertz.Checked)
                    hertz /= 1000;
                else if (radioKiloHertz.Checked)
                    hertz *= 1000;
                string format = "F7";
                if (hertz < 0.00001)
                    format = "F12";
                else if (hertz < 0.00001)
                    format = "F9";
                else if (hertz < 0.00001)
                    format = "F6";
                else if (hertz < 0.0001)
                    format = "F3";
                else if (hertz < 0.001)
                    format = "F0";
                textkHertz.Text = hertz.ToString(format);
            }
        }

        /// <summary>
        /// Sends the current rrd and closes only on an empty reply; every failure keeps the dialog
        /// open for another attempt.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (rrd != -1)
            {
                string result;
                // The divider is appended to the command text; an empty reply counts as success
                // and closes the dialog, any other reply is shown as an error code.
                if (dataLogger.iSerial.Transaction("ARR?" + rrd.ToString(), out result))
                {
                    if (result == "")
                        Close();
                    else
                        MessageBox.Show(this, "Recording Failed\nError Code: " + result, "D08 Servo Tune Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    MessageBox.Show(this, "Recording Failed\nPlease check your connection.", "D08 Servo Tune Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Prevents the settings error below from also appearing after a send attempt.
                return;
            }
            // Only reached when rrd is -1, meaning the last edited box did not parse, or held a
            // negative rate or a divider below 1.
            MessageBox.Show(this, "Recording Failed\nPlease check your settings", "D08 Servo Tune Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// base.Dispose also disposes the controls that InitializeComponent added to the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls. Both input boxes feed their TextChanged
        /// handlers, all three radio buttons share radios_CheckedChanged, and radioKilohertz starts
        /// checked. Enter triggers OK through AcceptButton, while Cancel has no click handler and
        /// never sends anything.
        /// </summary>
        private void InitializeComponent()
        {
            this.textHertz = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textRrdDivider = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioHertz = new System.Windows.Forms.RadioButton();
            this.radioKilohertz = new System.Windows.Forms.RadioButton();
            this.radioKiloHertz = new System.Windows.Forms.RadioButton();
            this.textkHertz = new System.Windows.Forms.TextBox();
            this.textKilohertz = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textHertz
            // 
            this.textHertz.Location = new System.Drawing.Point(116, 12);
            this.textHertz.Name = "textHertz";
            this.textHertz.Size = new System.Drawing.Size(100, 20);
            this.textHertz.TabIndex = 0;
            this.textHertz.TextChanged += new System.EventHandler(this.textHertz_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sample Rate Hertz";
            // 
            // textRrdDivider
            // 
            this.textRrdDivider.Location = new System.Drawing.Point(116, 38);
            this.textRrdDivider.Name = "textRrdDivider";
            this.textRrdDivider.Size = new System.Drawing.Size(100, 20);
            this.textRrdDivider.TabIndex = 1;
            this.textRrdDivider.TextChanged += new System.EventHandler(this.textRrdDivider_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Sample Rate Divide";
            // 
            // radioHertz
            // 
            this.radioHertz.AutoSize = true;
            this.radioHertz.Location = new System.Drawing.Point(15, 68);
            this.radioHertz.Name = "radioHertz";
            this.radioHertz.Size = new System.Drawing.Size(47, 17);
            this.radioHertz.TabIndex = 3;
            this.radioHertz.Text = "Hert";
            this.radioHertz.UseVisualStyleBackColor = true;
            this.radioHertz.CheckedChanged += new System.EventHandler(this.radios_CheckedChanged);
            // 
            // radioKilohertz
            // 
            this.radioKilohertz.AutoSize = true;
            this.radioKilohertz.Checked = true;
            this.radioKilohertz.Location = new System.Drawing.Point(68, 68);
            this.radioKilohertz.Name = "radioKilohertz";
            this.radioKilohertz.Size = new System.Drawing.Size(44, 17);
            this.radioKilohertz.TabIndex = 3;
            this.radioKilohertz.TabStop = true;
            this.radioKilohertz.Text = "kHz";
            this.radioKilohertz.UseVisualStyleBackColor = true;
            this.radioKilohertz.CheckedChanged += new System.EventHandler(this.radios_CheckedChanged);
            // 
            // radioKiloHertz
            // 
            this.radioKiloHertz.AutoSize = true;
            this.radioKiloHertz.Location = new System.Drawing.Point(118, 68);
            this.radioKiloHertz.Name = "radioKiloHertz";
            this.radioKiloHertz.Size = new System.Drawing.Size(38, 17);
            this.radioKiloHertz.TabIndex = 3;
            this.radioKiloHertz.Text = "Hz";
            this.radioKiloHertz.UseVisualStyleBackColor = true;
            this.radioKiloHertz.CheckedChanged += new System.EventHandler(this.radios_CheckedChanged);
            // 
            // textkHertz
            // 
            this.textkHertz.Location = new System.Drawing.Point(321, 12);
            this.textkHertz.Name = "textkHertz";
            this.textkHertz.ReadOnly = true;
            this.textkHertz.Size = new System.Drawing.Size(100, 20);
            this.textkHertz.TabIndex = 4;
            // 
            // textKilohertz
            // 
            this.textKilohertz.Location = new System.Drawing.Point(321, 38);
            this.textKilohertz.Name = "textKilohertz";
            this.textKilohertz.ReadOnly = true;
            this.textKilohertz.Size = new System.Drawing.Size(100, 20);
            this.textKilohertz.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(237, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Current Hertz";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(237, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Current Divide";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(265, 65);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(346, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DividerForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(434, 101);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.radioKiloHertz);
            this.Controls.Add(this.radioKilohertz);
            this.Controls.Add(this.radioHertz);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textKilohertz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textkHertz);
            this.Controls.Add(this.textRrdDivider);
            this.Controls.Add(this.textHertz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DividerForm";
            this.Text = "Set Sample Rate...";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textHertz;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textRrdDivider;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioHertz;
        /// <summary>
        /// The three radio buttons sit in the same container, so checking one unchecks the others;
        /// radioKilohertz is the unscaled unit.
        /// </summary>
        private System.Windows.Forms.RadioButton radioKilohertz;
        private System.Windows.Forms.RadioButton radioKiloHertz;
        /// <summary>
        /// Read-only outputs: textkHertz shows the rate in the selected unit and textKilohertz
        /// shows the divider.
        /// </summary>
        private System.Windows.Forms.TextBox textkHertz;
        private System.Windows.Forms.TextBox textKilohertz;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
