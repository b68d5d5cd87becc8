using System.Windows.Forms;

namespace VelmeRix
{
    partial class PowerCalibrationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBoxCalibratedPower;
        private System.Windows.Forms.Label labelCalibratedPower;
        private System.Windows.Forms.TextBox textBoxCalibratedVswr;
        private System.Windows.Forms.Label labelCalibratedVswr;
        private System.Windows.Forms.TextBox textBoxMeasuredOutPower;
        private System.Windows.Forms.Label labelMeasuredOutput;
        private System.Windows.Forms.Button buttonCalibrate;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxSelectedOverview;
        private System.Windows.Forms.Label labelSelectedOverview;
        private System.Windows.Forms.TextBox textBoxEepromOutputPower;
        private System.Windows.Forms.Label labelEepromOutputPower;
        private System.Windows.Forms.TextBox textBoxEepromOutputVswr;
        private System.Windows.Forms.Label labelEepromOutputVswr;
        private System.Windows.Forms.TextBox textBoxNewOutputVswr;
        private System.Windows.Forms.Label labelNewOutputVswr;
        private System.Windows.Forms.Button buttonWriteCalibration;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent2()
        {
            this.textBoxCalibratedPower = new System.Windows.Forms.TextBox();
            this.labelCalibratedPower = new System.Windows.Forms.Label();
            this.textBoxCalibratedVswr = new System.Windows.Forms.TextBox();
            this.labelCalibratedVswr = new System.Windows.Forms.Label();
            this.textBoxMeasuredOutPower = new System.Windows.Forms.TextBox();
            this.labelMeasuredOutput = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.textBoxSelectedOverview = new System.Windows.Forms.TextBox();
            this.labelSelectedOverview = new System.Windows.Forms.Label();
            this.textBoxNewOutputVswr = new System.Windows.Forms.TextBox();
            this.labelNewOutputVswr = new System.Windows.Forms.Label();
            this.textBoxEepromOutputPower = new System.Windows.Forms.TextBox();
            this.textBoxEepromOutputVswr = new System.Windows.Forms.TextBox();
            this.labelEepromOutputPower = new System.Windows.Forms.Label();
            this.labelEepromOutputVswr = new System.Windows.Forms.Label();
            this.buttonWriteCalibration = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxCalibratedPower
            // 
            this.textBoxCalibratedPower.Location = new System.Drawing.Point(115, 12);
            this.textBoxCalibratedPower.Name = "textBoxCalibratedPower";
            this.textBoxCalibratedPower.ReadOnly = true;
            this.textBoxCalibratedPower.Size = new System.Drawing.Size(80, 20);
            this.textBoxCalibratedPower.TabIndex = 0;
            // 
            // labelCalibratedPower
            // 
            this.labelCalibratedPower.AutoSize = true;
            this.labelCalibratedPower.Location = new System.Drawing.Point(12, 15);
            this.labelCalibratedPower.Name = "labelCalibratedPower";
            this.labelCalibratedPower.Size = new System.Drawing.Size(94, 13);
            this.labelCalibratedPower.TabIndex = 1;
            this.labelCalibratedPower.Text = "Calibrated power:";
            // 
            // textBoxCalibratedVswr
            // 
            this.textBoxCalibratedVswr.Location = new System.Drawing.Point(115, 38);
            this.textBoxCalibratedVswr.Name = "textBoxCalibratedVswr";
            this.textBoxCalibratedVswr.ReadOnly = true;
            this.textBoxCalibratedVswr.Size = new System.Drawing.Size(80, 20);
            this.textBoxCalibratedVswr.TabIndex = 0;
            // 
            // labelCalibratedVswr
            // 
            this.labelCalibratedVswr.AutoSize = true;
            this.labelCalibratedVswr.Location = new System.Drawing.Point(12, 41);
            this.labelCalibratedVswr.Name = "labelCalibratedVswr";
            this.labelCalibratedVswr.Size = new System.Drawing.Size(97, 13);
            this.labelCalibratedVswr.TabIndex = 1;
            this.labelCalibratedVswr.Text = "Calibrated VSWR:";
            // 
            // textBoxMeasuredOutPower
            // 
            this.textBoxMeasuredOutPower.Location = new System.Drawing.Point(115, 64);
            this.textBoxMeasuredOutPower.Name = "textBoxMeasuredOutPower";
            this.textBoxMeasuredOutPower.Size = new System.Drawing.Size(80, 20);
            this.textBoxMeasuredOutPower.TabIndex = 0;
            // 
            // labelMeasuredOutput
            // 
            this.labelMeasuredOutput.AutoSize = true;
            this.labelMeasuredOutput.Location = new System.Drawing.Point(12, 67);
            this.labelMeasuredOutput.Name = "labelMeasuredOutput";
            this.labelMeasuredOutput.Size = new System.Drawing.Size(81, 13);
            this.labelMeasuredOutput.TabIndex = 1;
            this.labelMeasuredOutput.Text = "Measured out:";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(140, 208);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(60, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Enabled = false;
            this.buttonCalibrate.Location = new System.Drawing.Point(8, 208);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(60, 23);
            this.buttonCalibrate.TabIndex = 2;
            this.buttonCalibrate.Text = "Calibrate";
            this.buttonCalibrate.UseVisualStyleBackColor = true;
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // textBoxSelectedOverview
            // 
            this.textBoxSelectedOverview.Location = new System.Drawing.Point(115, 90);
            this.textBoxSelectedOverview.Name = "textBoxSelectedOverview";
            this.textBoxSelectedOverview.ReadOnly = true;
            this.textBoxSelectedOverview.Size = new System.Drawing.Size(80, 20);
            this.textBoxSelectedOverview.TabIndex = 0;
            // 
            // labelSelectedOverview
            // 
            this.labelSelectedOverview.AutoSize = true;
            this.labelSelectedOverview.Location = new System.Drawing.Point(12, 93);
            this.labelSelectedOverview.Name = "labelSelectedOverview";
            this.labelSelectedOverview.Size = new System.Drawing.Size(51, 13);
            this.labelSelectedOverview.TabIndex = 1;
            this.labelSelectedOverview.Text = "Selected:";
            // 
            // textBoxEepromOutputPower
            // 
            this.textBoxEepromOutputPower.Location = new System.Drawing.Point(115, 142);
            this.textBoxEepromOutputPower.Name = "textBoxEepromOutputPower";
            this.textBoxEepromOutputPower.ReadOnly = true;
            this.textBoxEepromOutputPower.Size = new System.Drawing.Size(80, 20);
            this.textBoxEepromOutputPower.TabIndex = 0;
            // 
            // labelEepromOutputPower
            // 
            this.labelEepromOutputPower.AutoSize = true;
            this.labelEepromOutputPower.Location = new System.Drawing.Point(12, 145);
            this.labelEepromOutputPower.Name = "labelEepromOutputPower";
            this.labelEepromOutputPower.Size = new System.Drawing.Size(57, 13);
            this.labelEepromOutputPower.TabIndex = 1;
            this.labelEepromOutputPower.Text = "EEProm";
            // 
            // textBoxEepromOutputVswr
            // 
            this.textBoxEepromOutputVswr.Location = new System.Drawing.Point(115, 168);
            this.textBoxEepromOutputVswr.Name = "textBoxEepromOutputVswr";
            this.textBoxEepromOutputVswr.ReadOnly = true;
            this.textBoxEepromOutputVswr.Size = new System.Drawing.Size(80, 20);
            this.textBoxEepromOutputVswr.TabIndex = 0;
            // 
            // labelEepromOutputVswr
            // 
            this.labelEepromOutputVswr.AutoSize = true;
            this.labelEepromOutputVswr.Location = new System.Drawing.Point(12, 171);
            this.labelEepromOutputVswr.Name = "labelEepromOutputVswr";
            this.labelEepromOutputVswr.Size = new System.Drawing.Size(58, 13);
            this.labelEepromOutputVswr.TabIndex = 1;
            this.labelEepromOutputVswr.Text = "EEProm";
            // 
            // textBoxNewOutputVswr
            // 
            this.textBoxNewOutputVswr.Location = new System.Drawing.Point(115, 116);
            this.textBoxNewOutputVswr.Name = "textBoxNewOutputVswr";
            this.textBoxNewOutputVswr.ReadOnly = true;
            this.textBoxNewOutputVswr.Size = new System.Drawing.Size(80, 20);
            this.textBoxNewOutputVswr.TabIndex = 0;
            // 
            // labelNewOutputVswr
            // 
            this.labelNewOutputVswr.AutoSize = true;
            this.labelNewOutputVswr.Location = new System.Drawing.Point(12, 119);
            this.labelNewOutputVswr.Name = "labelNewOutputVswr";
            this.labelNewOutputVswr.Size = new System.Drawing.Size(52, 13);
            this.labelNewOutputVswr.TabIndex = 1;
            this.labelNewOutputVswr.Text = "New VSWR:";
            // 
            // buttonWriteCalibration
            // 
            this.buttonWriteCalibration.Enabled = false;
            this.buttonWriteCalibration.Location = new System.Drawing.Point(74, 208);
            this.buttonWriteCalibration.Name = "buttonWriteCalibration";
            this.buttonWriteCalibration.Size = new System.Drawing.Size(60, 23);
            this.buttonWriteCalibration.TabIndex = 2;
            this.buttonWriteCalibration.Text = "Write";
            this.buttonWriteCalibration.UseVisualStyleBackColor = true;
            this.buttonWriteCalibration.Click += new System.EventHandler(this.buttonWriteCalibration_Click);
            // 
            // PowerCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(208, 243);
            this.Controls.Add(this.buttonWriteCalibration);
            this.Controls.Add(this.buttonCalibrate);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelEepromOutputVswr);
            this.Controls.Add(this.labelNewOutputVswr);
            this.Controls.Add(this.labelEepromOutputPower);
            this.Controls.Add(this.labelSelectedOverview);
            this.Controls.Add(this.labelMeasuredOutput);
            this.Controls.Add(this.labelCalibratedVswr);
            this.Controls.Add(this.labelCalibratedPower);
            this.Controls.Add(this.textBoxEepromOutputVswr);
            this.Controls.Add(this.textBoxNewOutputVswr);
            this.Controls.Add(this.textBoxEepromOutputPower);
            this.Controls.Add(this.textBoxSelectedOverview);
            this.Controls.Add(this.textBoxMeasuredOutPower);
            this.Controls.Add(this.textBoxCalibratedVswr);
            this.Controls.Add(this.textBoxCalibratedPower);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PowerCalibrationForm";
            this.Text = "Power calibration";
            this.Load += new System.EventHandler(this.PowerCalibrationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
