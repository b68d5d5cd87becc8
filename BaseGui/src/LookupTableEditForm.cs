/*
 * Shows a fixed-size modal dialog that asks for a signed amount and one of three options. When OK
 * is clicked, it copies the amount into delta and the option index into radio, sets
 * DialogResult.OK and closes. Cancel or Escape close it through the Cancel button's DialogResult
 * without touching either field.
 */
using DraveLia;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseGui
{
	public class LookupTableEditForm : Form
	{
		public double delta;

		/// <summary>
		/// Index of the checked option, in the order the buttons appear: 0, 1 or 2.
		/// </summary>
		public int radio;

		private IContainer components;

		private RadioButton RadioButton1;

		private RadioButton RadioButton2;

		private RadioButton RadioButton3;

		private MyNumericUpDown AmountUpDown;

		private Label label1;

		private Button OkButton;

		private Button CancelButton;

		public LookupTableEditForm(Font font)
		{
			// The font is set before InitializeComponent, so controls without a font of their own
			// inherit it when they are created.
			base.Font = font;
			InitializeComponent();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// The amount is bounded to -10000..10000 with two decimals by the control's settings.
			delta = (double)AmountUpDown.Value;
			// If no radio button is checked, radio keeps its previous value, 0 on a new form.
			if (RadioButton1.Checked)
			{
				radio = 0;
			}
			else if (RadioButton2.Checked)
			{
				radio = 1;
			}
			else if (RadioButton3.Checked)
			{
				radio = 2;
			}
			// Callers should read delta and radio only after DialogResult.OK; Cancel leaves them
			// unset.
			base.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			RadioButton1 = new RadioButton();
			RadioButton2 = new RadioButton();
			RadioButton3 = new RadioButton();
			AmountUpDown = new MyNumericUpDown();
			label1 = new Label();
			OkButton = new Button();
			CancelButton = new Button();
			((ISupportInitialize)AmountUpDown).BeginInit();
			SuspendLayout();
			RadioButton1.AutoSize = true;
			RadioButton1.Location = new Point(12, 12);
			RadioButton1.Name = "RadioButton1";
			RadioButton1.Size = new Size(89, 17);
			RadioButton1.TabIndex = 0;
			RadioButton1.TabStop = true;
			RadioButton1.Text = "Item Nominal";
			RadioButton1.UseVisualStyleBackColor = true;
			RadioButton2.AutoSize = true;
			RadioButton2.Location = new Point(12, 35);
			RadioButton2.Name = "RadioButton2";
			RadioButton2.Size = new Size(48, 17);
			RadioButton2.TabIndex = 1;
			RadioButton2.TabStop = true;
			RadioButton2.Text = "TLS1";
			RadioButton2.UseVisualStyleBackColor = true;
			RadioButton3.AutoSize = true;
			RadioButton3.Location = new Point(12, 58);
			RadioButton3.Name = "RadioButton3";
			RadioButton3.Size = new Size(48, 17);
			RadioButton3.TabIndex = 2;
			RadioButton3.TabStop = true;
			RadioButton3.Text = "TLS2";
			RadioButton3.UseVisualStyleBackColor = true;
			AmountUpDown.DecimalPlaces = 2;
			AmountUpDown.Location = new Point(93, 80);
			AmountUpDown.Maximum = new decimal(new int[4]
			{
				10000,
				0,
				0,
				0
			});
			AmountUpDown.Minimum = new decimal(new int[4]
			{
				10000,
				0,
				0,
				-2147483648
			});
			AmountUpDown.Name = "AmountUpDown";
			AmountUpDown.Size = new Size(120, 20);
			AmountUpDown.TabIndex = 4;
			label1.AutoSize = true;
			label1.Location = new Point(13, 82);
			label1.Name = "label1";
			label1.Size = new Size(74, 13);
			label1.TabIndex = 3;
			label1.Text = "Change Amount";
			OkButton.Location = new Point(35, 106);
			OkButton.Name = "OkButton";
			OkButton.Size = new Size(75, 23);
			OkButton.TabIndex = 5;
			OkButton.Text = "OK";
			OkButton.UseVisualStyleBackColor = true;
			OkButton.Click += OkButton_Click;
			CancelButton.DialogResult = DialogResult.Cancel;
			CancelButton.Location = new Point(116, 106);
			CancelButton.Name = "CancelButton";
			CancelButton.Size = new Size(75, 23);
			CancelButton.TabIndex = 6;
			CancelButton.Text = "Cancel";
			CancelButton.UseVisualStyleBackColor = true;
			base.AcceptButton = OkButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = CancelButton;
			base.ClientSize = new Size(226, 136);
			base.Controls.Add(CancelButton);
			base.Controls.Add(OkButton);
			base.Controls.Add(label1);
			base.Controls.Add(AmountUpDown);
			base.Controls.Add(RadioButton3);
			base.Controls.Add(RadioButton2);
			base.Controls.Add(RadioButton1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "LookupTableEditForm";
			Text = "Lookup Table Adjust";
			((ISupportInitialize)AmountUpDown).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
