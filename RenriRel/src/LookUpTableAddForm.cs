/*
 * Shows a fixed four-row dialog of numeric boxes and, on OK, copies their values into four public
 * fields for the caller to read. The constructor seeds the two calibration boxes with the reported
 * centres and sets their arrow steps. OkButton_Click is the only place the fields are written, so
 * after Cancel they keep whatever they held, which is 0 for a new dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraveLia;

namespace RenriRel
{
    /// <summary>
    /// Dialog that asks for one new lookup-table entry: the reference (RF) rate, its RF and TO
    /// calibration values and the timing offset. The calibration values start at the centres the
    /// unit reports and step by the form's RF / TO calibration settings (in thousandths); -1 in a
    /// value means "leave it" for an existing entry.
    /// </summary>
    public class LookUpTableAddForm : Form
    {
        /// <summary>
        /// Read these after ShowDialog returns OK. Each one is the matching box's decimal value
        /// converted to double.
        /// </summary>
        public double ReferenceRate;
        public double RfMin;
        public double ToMin;
        public double Percent;

        private MyNumericUpDown rateUpDown;
        private MyNumericUpDown rfUpDown;
        private MyNumericUpDown toUpDown;
        private MyNumericUpDown percentUpDown;
        private Button okButton;
        private Button cancelButton;

        public LookUpTableAddForm (Font font, double calCenter, double toCenter, int rfCalBits, int toCalBits)
        {
            // The labels, boxes and buttons set no font of their own, so they inherit this one
            // from the form.
            this.Font = font;
            this.InitializeComponent ();
            // The value must lie within the -1..100000 range set in InitializeComponent, or the
            // assignment throws ArgumentOutOfRangeException.
            this.rfUpDown.Value = (decimal) calCenter;
            // The step is given in thousandths. rfCalBits 5 gives an arrow step of 0.005, which
            // the three decimal places can show, and 0 makes the arrows leave the value unchanged.
            this.rfUpDown.Increment = rfCalBits / 1000m;
            this.toUpDown.Value = (decimal) toCenter;
            this.toUpDown.Increment = toCalBits / 1000m;
        }

        private void OkButton_Click (object sender, EventArgs e)
        {
            this.ReferenceRate = (double) this.rateUpDown.Value;
            this.RfMin = (double) this.rfUpDown.Value;
            this.ToMin = (double) this.toUpDown.Value;
            this.Percent = (double) this.percentUpDown.Value;
            this.DialogResult = DialogResult.OK;
            this.Close ();
        }

        private MyNumericUpDown AddRow (string name, string text, int row, decimal minimum, decimal maximum)
        {
            // Rows are 26 pixels apart, so row 2 puts its label at y 66 and its box at y 64.
            // TabIndex = row makes Tab follow the rows from top to bottom.
            var label = new Label { Name = name + "Label", Text = text, AutoSize = true, Location = new Point (12, 14 + row * 26) };
            var upDown = new MyNumericUpDown { Name = name + "UpDown", DecimalPlaces = 3, Minimum = minimum, Maximum = maximum, Location = new Point (120, 12 + row * 26), Size = new Size (100, 20), TabIndex = row };
            this.Controls.Add (label);
            this.Controls.Add (upDown);
            return upDown;
        }

        private void InitializeComponent ()
        {
            this.SuspendLayout ();
            this.rateUpDown = this.AddRow ("rate", "Reference rate", 0, 0m, 100000m);
            // Minimum -1 lets the user enter -1 in the calibration and offset rows. The rate row
            // starts at 0 and cannot go negative.
            this.rfUpDown = this.AddRow ("rf", "RF calibration", 1, -1m, 100000m);
            this.toUpDown = this.AddRow ("to", "TO calibration", 2, -1m, 100000m);
            this.percentUpDown = this.AddRow ("percent", "Offset", 3, -1m, 100000m);
            this.okButton = new Button { Name = "okButton", Text = "OK", Location = new Point (40, 120), Size = new Size (75, 23), TabIndex = 4 };
            this.okButton.Click += new EventHandler (this.OkButton_Click);
            this.cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point (125, 120), Size = new Size (75, 23), TabIndex = 5 };
            this.Controls.Add (this.okButton);
            this.Controls.Add (this.cancelButton);
            // Enter triggers OK through AcceptButton. Esc triggers Cancel, which closes the dialog
            // through the button's DialogResult.
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size (240, 155);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LookUpTableAddForm";
            this.Text = "Add Lookup Table Entry";
            this.ResumeLayout (false);
            this.PerformLayout ();
        }
    }
}
