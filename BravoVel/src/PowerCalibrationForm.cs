/*
 * Shows a dialog for calibrating laser power: the user types a set power for head 1, and the form
 * shows live actual-power readings for two heads. The constructor subscribes to the data logger's
 * new-data event and runs the handler once on the logger's current parameter list, so the
 * read-only boxes are filled before the first update arrives. The handler moves itself onto the UI
 * thread before touching controls. Next validates the number and sends it as a calibrate command
 * through the logger's serial transaction.
 */
namespace BravoVel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BaseGui;

    public class PowerCalibrationForm : Form
    {
        private DataLogger dataLogger;
        private System.ComponentModel.IContainer components = null;
        private TextBox setPowerTextBox;
        private Label setPowerLabel;
        private TextBox actPower1TextBox;
        private Label actPower1Label;
        private TextBox actPower2TextBox;
        private Label actPower2Label;
        private Button nextButton;
        private Button cancelButton;

        public PowerCalibrationForm(BaseGuiForm baseGuiForm)
        {
            this.Font = baseGuiForm.Font;
            InitializeComponent();

            dataLogger = baseGuiForm.dataLogger;
            dataLogger.newDataEvent += dataLogger_newDataEvent;
            // Running the handler directly with the current list fills the boxes at once instead
            // of leaving them blank until the next event.
            dataLogger_newDataEvent(dataLogger.paramsList);
        }

        private void dataLogger_newDataEvent(LogDataList e)
        {
            // Updates can still arrive after the form is closed, and writing to disposed controls
            // would throw, so these updates are dropped.
            if (IsDisposed == false)
            {
                if (e != null)
                {
                    if (InvokeRequired)
                    {
                        DataLogger.NewDataDelegate newDataDelegate = dataLogger_newDataEvent;
                        // Invoke blocks the caller until the UI thread has run this same method
                        // with the same list, so the else branch only ever runs on the UI thread.
                        Invoke(newDataDelegate, new object[] { e });
                    }
                    else
                    {
                        foreach (LogData item in e)
                        {
                            switch (item.param)
                            {
                                // Both parameters write the head 1 box, so if a list holds both,
                                // the one later in the list wins.
                                case "APC8Act":
                                case "APC8Err":
                                    if (item.dataValid)
                                    {
                                        // Valid values are shown with one decimal (12.345 becomes
                                        // "12.3"); invalid ones show the item's text instead.
                                        actPower1TextBox.Text = item.data.ToString("0.0");
                                    }
                                    else
                                    {
                                        actPower1TextBox.Text = item.text;
                                    }
                                    break;
                                case "APC8Act2":
                                    if (item.dataValid)
                                    {
                                        actPower2TextBox.Text = item.data.ToString("0.0");
                                    }
                                    else
                                    {
                                        actPower2TextBox.Text = item.text;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            float f;
            // The parse is only a check: the raw text is sent, so "5.0" goes out as "calibrate
            // 5.0".
            if (float.TryParse(setPowerTextBox.Text, out f))
            {
                string sendString = "calibrate " + setPowerTextBox.Text;
                string retString;
                bool transactionOk = dataLogger.iSerial.Transaction(sendString, out retString);

                // An empty reply means success, which shows no message and leaves the form open
                // for further readings.
                if (transactionOk && retString != "")
                {
                    MessageBox.Show(this, "Calibration failed\n" + retString, "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (!transactionOk)
                {
                    MessageBox.Show(this, "Calibration transaction failed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show(this, "Power not valid", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter to Next and Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.setPowerTextBox = new TextBox();
            this.setPowerLabel = new Label();
            this.actPower1TextBox = new TextBox();
            this.actPower1Label = new Label();
            this.nextButton = new Button();
            this.cancelButton = new Button();
            this.actPower2TextBox = new TextBox();
            this.actPower2Label = new Label();
            this.SuspendLayout();
            // 
            // setPowerTextBox
            // 
            this.setPowerTextBox.Location = new Point(124, 12);
            this.setPowerTextBox.Name = "setPowerTextBox";
            this.setPowerTextBox.Size = new Size(100, 20);
            this.setPowerTextBox.TabIndex = 0;
            // 
            // setPowerLabel
            // 
            this.setPowerLabel.AutoSize = true;
            this.setPowerLabel.Location = new Point(12, 15);
            this.setPowerLabel.Name = "setPowerLabel";
            this.setPowerLabel.Size = new Size(107, 13);
            this.setPowerLabel.TabIndex = 1;
            this.setPowerLabel.Text = "Set Power (Head 1)";
            // 
            // actPower1TextBox
            // 
            this.actPower1TextBox.Location = new Point(124, 38);
            this.actPower1TextBox.Name = "actPower1TextBox";
            this.actPower1TextBox.ReadOnly = true;
            this.actPower1TextBox.Size = new Size(100, 20);
            this.actPower1TextBox.TabIndex = 1;
            // 
            // actPower1Label
            // 
            this.actPower1Label.AutoSize = true;
            this.actPower1Label.Location = new Point(12, 41);
            this.actPower1Label.Name = "actPower1Label";
            this.actPower1Label.Size = new Size(106, 13);
            this.actPower1Label.TabIndex = 1;
            this.actPower1Label.Text = "Actual Power head 1";
            // 
            // actPower2TextBox
            // 
            this.actPower2TextBox.Location = new Point(124, 64);
            this.actPower2TextBox.Name = "actPower2TextBox";
            this.actPower2TextBox.ReadOnly = true;
            this.actPower2TextBox.Size = new Size(100, 20);
            this.actPower2TextBox.TabIndex = 2;
            // 
            // actPower2Label
            // 
            this.actPower2Label.AutoSize = true;
            this.actPower2Label.Location = new Point(12, 67);
            this.actPower2Label.Name = "actPower2Label";
            this.actPower2Label.Size = new Size(97, 13);
            this.actPower2Label.TabIndex = 1;
            this.actPower2Label.Text = "Actual Power head 2";
            // 
            // nextButton
            // 
            this.nextButton.Location = new Point(41, 90);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(75, 23);
            this.nextButton.TabIndex = 3;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(122, 90);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // PowerCalibrationForm
            // 
            this.AcceptButton = this.nextButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(239, 120);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.actPower2Label);
            this.Controls.Add(this.actPower1Label);
            this.Controls.Add(this.setPowerLabel);
            this.Controls.Add(this.actPower2TextBox);
            this.Controls.Add(this.actPower1TextBox);
            this.Controls.Add(this.setPowerTextBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PowerCalibrationForm";
            this.Text = "Power Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
