/*
 * Shows a fixed warning dialog about crystal hours. The constructor lays out the designer labels,
 * then rewrites two of them with the spot number, its hours and the chirp width. Nothing is
 * returned to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BravoVel
{
	public class CrystalHoursWarningForm : Form
	{
		private IContainer components;

		private Button OKButton;

		private Label MessageLabel1;

		private Label MessageLabel2;

		private Label MessageLabel3;

		private Label MessageLabel4;

		public CrystalHoursWarningForm(int spotNumber, float spotHours, float chirpWidth)
		{
			InitializeComponent();
			// Overwrites the designer placeholder text; hours always show two decimals, e.g.
			// 1234.5f becomes "1234.50".
			MessageLabel2.Text = "Spot frequency " + spotNumber + " has reached " + spotHours.ToString("0.00") + " hours.";
			// Format "#.0" drops the leading zero, so 0.5 shows ".5" and 0 shows ".0"; the
			// designer's swap-crystals wording is replaced.
			MessageLabel3.Text = "Chirp width is now " + chirpWidth.ToString("#.0") + ".";
		}

		/// <summary>
		/// Enter and Escape both reach this handler, because AcceptButton and CancelButton are each
		/// set to OKButton.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			base.Close();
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
			OKButton = new Button();
			MessageLabel1 = new Label();
			MessageLabel2 = new Label();
			MessageLabel3 = new Label();
			MessageLabel4 = new Label();
			SuspendLayout();
			OKButton.Location = new Point(413, 161);
			OKButton.Name = "OKButton";
			OKButton.Size = new Size(75, 23);
			OKButton.TabIndex = 0;
			OKButton.Text = "OK";
			OKButton.UseVisualStyleBackColor = true;
			OKButton.Click += OKButton_Click;
			MessageLabel1.AutoSize = true;
			MessageLabel1.Font = new Font("Microsoft Sans Serif", 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			MessageLabel1.ForeColor = Color.Red;
			MessageLabel1.Location = new Point(13, 13);
			MessageLabel1.Name = "MessageLabel1";
			MessageLabel1.Size = new Size(392, 25);
			MessageLabel1.TabIndex = 1;
			MessageLabel1.Text = "Crystals have reached their hours limit";
			MessageLabel2.AutoSize = true;
			MessageLabel2.Location = new Point(15, 104);
			MessageLabel2.Name = "MessageLabel2";
			MessageLabel2.Size = new Size(194, 13);
			MessageLabel2.TabIndex = 2;
			MessageLabel2.Text = "Spot frequency XX has reached XX hours.";
			MessageLabel3.AutoSize = true;
			MessageLabel3.Location = new Point(15, 123);
			MessageLabel3.Name = "MessageLabel3";
			MessageLabel3.Size = new Size(222, 13);
			MessageLabel3.TabIndex = 2;
			MessageLabel3.Text = "Chirp width is now XX.X. Please swap crystals.";
			MessageLabel4.AutoSize = true;
			MessageLabel4.Font = new Font("Microsoft Sans Serif", 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			MessageLabel4.ForeColor = Color.Red;
			MessageLabel4.Location = new Point(13, 43);
			MessageLabel4.Name = "MessageLabel4";
			MessageLabel4.Size = new Size(448, 25);
			MessageLabel4.TabIndex = 1;
			MessageLabel4.Text = "Change spot frequency crystal.  Please power cycle ZenredorNx.";
			base.AcceptButton = OKButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = OKButton;
			base.ClientSize = new Size(500, 196);
			base.Controls.Add(MessageLabel3);
			base.Controls.Add(MessageLabel2);
			base.Controls.Add(MessageLabel4);
			base.Controls.Add(MessageLabel1);
			base.Controls.Add(OKButton);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CrystalHoursWarningForm";
			Text = "Crystal Warning";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
