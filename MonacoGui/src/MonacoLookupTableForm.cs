/*
 * Extends the base lookup-table form with a burst-shape editor for the selected row. ReadFromLaser
 * shows the editor button only when a "Burst Shape Target" column exists and the logger's access
 * level is at least 5. burstShapeButton_Click reads dash-separated hex strings from the row,
 * converts them to 0–100 values for a BurstShapeForm dialog, and writes any changed results back
 * as red cells. The overridden apply reads those red cells back, can send a serial command and set
 * changedRowKey, and then hands off to the base apply. All methods work through the inherited
 * columns.byName map, lookupTableListView, activeRow, redItems and changedRowKey.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BaseGui;
using System.Globalization;

namespace MonacoGui
{
	public class MonacoLookupTableForm : LookupTableForm
	{
	    /// <summary>
	    /// Kept for the logger's access level, the serial port and the burst dialog; ReadFromLaser
	    /// and the burst dialog dereference it, so it must be non-null before either runs.
	    /// </summary>
	    private MonacoBaseGuiForm monacoBaseGuiForm;
	    /// <summary>
	    /// Created in InitializeComponent; hidden or shown on every ReadFromLaser.
	    /// </summary>
	    private Button burstShapeButton;

	    /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

	    /// <summary>
	    /// Builds the designer controls, then stores the form that the base constructor also
	    /// received along with key1scale.
	    /// </summary>
	    public MonacoLookupTableForm(MonacoBaseGuiForm monacoBaseGuiForm, int key1scale = 1)
	        : base(monacoBaseGuiForm, key1scale)
	    {
	        InitializeComponent();

	        this.monacoBaseGuiForm = monacoBaseGuiForm;
	    }

		/// <summary>
		/// Chains to the main constructor with a null form and key1scale 1.
		/// </summary>
		public MonacoLookupTableForm() : this(null) { }

	    protected override void ReadFromLaser()
	    {
	        base.ReadFromLaser();

            // Recomputed after each base read, so the button follows the columns and access level
            // of the latest read.
            burstShapeButton.Visible = columns.byName.ContainsKey("Burst Shape Target") && (int)monacoBaseGuiForm.dataLogger.accessLevel >= 5;
	    }

	    /// <summary>
	    /// Checks each row before the base apply runs; an invalid row stops the whole apply.
	    /// </summary>
	    protected override void applyButton_Click(object sender, EventArgs e)
	    {
	        // check to make sure that if control is red, write all variables associated with the control
	        while (true)
	        {
	            // The loop body runs at most once; every path ends in a break.
	            bool validData = true;
	            bool burstShapeTargetColumnExists = columns.byName.ContainsKey("Burst Shape Target");
	            bool pulseNumberColumnExists = columns.byName.ContainsKey("Pulse Number");
	            // Without both columns no row is checked and the base apply runs at once.
	            if (pulseNumberColumnExists && burstShapeTargetColumnExists)
	            {
	                int rowNum = 0;
	                foreach (ListViewItem item in lookupTableListView.Items)
	                {
	                    // A row whose Pulse Number reads 77 and whose Burst Shape Target is empty
	                    // fails the check. The message is shown, and the break leaves only the
	                    // foreach; the validData test below then skips the base apply.
	                    if (item.SubItems[columns.byName["Pulse Number"].index].Text == "77" &&
	                        item.SubItems[columns.byName["Burst Shape Target"].index].Text == "")
	                    {
	                        MessageBox.Show(this, "You can not trigger a burst shape with nothing to burst",
	                            "Burst Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
	                        validData = false;
	                        break;
	                    }
	                    // When both cells are red, the target is empty and the pulse cell holds
	                    // this exact text, a command is sent for that row before the base apply.
	                    if (item.SubItems[columns.byName["Burst Shape Target"].index].Text == "" &&
	                        item.SubItems[columns.byName["Burst Shape Target"].index].BackColor == Color.Red &&
	                        columns.byName.ContainsKey("Pulse Number") &&
	                        item.SubItems[columns.byName["Pulse Number"].index].BackColor == Color.Red &&
	                        item.SubItems[columns.byName["Pulse Number"].index].Text == "PULSE_NUMBER_PLACEHOLDER")
	                    {
	                        // rowNum counts list view items in order, so rowCacheByIndex must be
	                        // indexed in the same order as lookupTableListView.Items.
	                        Row row = rowCacheByIndex[rowNum];
	                        string cmd = "Mb1s0 x" + CommandPrefix(row) + "80y";
	                        monacoBaseGuiForm.dataLogger.iSerial.SendCommand(cmd);
	                    }
	                    // Any red cell in these five columns sets changedRowKey; this method never
	                    // sets it back to false.
	                    if (columns.byName.ContainsKey("4K CONVERTER") &&
	                        item.SubItems[columns.byName["4K CONVERTER"].index].BackColor == Color.Red)
	                    {
	                        this.changedRowKey = true;
	                    }
	                    if (columns.byName.ContainsKey("#ZIP master") &&
	                        item.SubItems[columns.byName["#ZIP master"].index].BackColor == Color.Red)
	                    {
	                        this.changedRowKey = true;
	                    }
	                    if (columns.byName.ContainsKey("Burst Shape Target") &&
	                        item.SubItems[columns.byName["Burst Shape Target"].index].BackColor == Color.Red)
	                    {
	                        this.changedRowKey = true;
	                    }
	                    if (columns.byName.ContainsKey("Pulse Number") &&
	                        item.SubItems[columns.byName["Pulse Number"].index].BackColor == Color.Red)
	                    {
	                        this.changedRowKey = true;
	                    }
	                    if (columns.byName.ContainsKey("Key 1") &&
	                        item.SubItems[columns.byName["Key 1"].index].BackColor == Color.Red)
	                    {
	                        this.changedRowKey = true;
	                    }
	                    rowNum++;
	                }
	            }

	            if (!validData)
	                break;

	            // Reached only when every checked row passed, or when the check was skipped.
	            base.applyButton_Click(sender, e);
	            break;
	        }
	    }

	    /// <summary>
	    /// Opens the burst editor on the selected row, or on activeRow if nothing is selected.
	    /// </summary>
	    private void burstShapeButton_Click(object sender, EventArgs e)
	    {
	        // Sized 13 so that slots 1 to 12 line up with the 12 hex fields; slot 0 is never used.
	        float[] targetDacSettings = new float[13];
	        float[] minDacSettings = new float[13];
	        float[] maxDacSettings = new float[13];

	        // Defaults used for any field that is missing or does not parse: target 100, min 0,
	        // max 100.
	        for (int index = 1; index <= 12; index++)
	        {
	            targetDacSettings[index] = 100;
	            maxDacSettings[index] = 100;
	            minDacSettings[index] = 0;
	        }

	        int selectedRowIndex = -1;
	        if (lookupTableListView.SelectedIndices.Count > 0)
	            selectedRowIndex = lookupTableListView.SelectedIndices[0];
	        else
	            selectedRowIndex = activeRow;

	        // A negative index means no selection and no active row, which leads to the error in
	        // the else branch.
	        if (selectedRowIndex >= 0)
	        {
	            ListViewItem item = lookupTableListView.Items[selectedRowIndex];
	            string targetValuesStr = item.SubItems[columns.byName["Burst Shape Target"].index].Text;
	            string[] targetValues = targetValuesStr.Split('-');
	            // Only a cell that splits into exactly 12 parts is read. For example, FFFF is
	            // 65535, and 65535 / 655.35 gives 100. A part that fails to parse keeps its
	            // default.
	            if (targetValues.Length == 12)
	            {
	                for (int index = 1; index <= 12; index++)
	                {
	                    int value;
	                    if (int.TryParse(targetValues[index - 1], NumberStyles.HexNumber, null, out value))
	                        targetDacSettings[index] = value / 655.35f;
	                }
	            }

	            string minValuesStr = "";
	            // The min and max columns are optional; if one is absent, its string stays empty
	            // and its defaults are kept.
	            if (columns.byName.ContainsKey("Burst Shape Min"))
	            {
	                minValuesStr = item.SubItems[columns.byName["Burst Shape Min"].index].Text;
	                targetValues = minValuesStr.Split('-');
	                if (targetValues.Length == 12)
	                {
	                    for (int index = 1; index <= 12; index++)
	                    {
	                        int value;
	                        if (int.TryParse(targetValues[index - 1], NumberStyles.HexNumber, null, out value))
	                            minDacSettings[index] = value / 655.35f;
	                    }
	                }
	            }

	            string maxValuesStr = "";
	            if (columns.byName.ContainsKey("Burst Shape Max"))
	            {
	                maxValuesStr = item.SubItems[columns.byName["Burst Shape Max"].index].Text;
	                targetValues = maxValuesStr.Split('-');
	                if (targetValues.Length == 12)
	                {
	                    for (int index = 1; index <= 12; index++)
	                    {
	                        int value;
	                        if (int.TryParse(targetValues[index - 1], NumberStyles.HexNumber, null, out value))
	                            maxDacSettings[index] = value / 655.35f;
	                    }
	                }
	            }

	            BurstShapeForm burstShapeForm = new BurstShapeForm(this.monacoBaseGuiForm);
	            burstShapeForm.Icon = this.Icon;
	            // The dialog reads from the laser only for the active row, and only if its target
	            // cell is not red with an unapplied edit.
	            burstShapeForm.readFromLaser = selectedRowIndex == activeRow &&
	                item.SubItems[columns.byName["Burst Shape Target"].index].BackColor != Color.Red;
	            burstShapeForm.writeToLaser = selectedRowIndex == activeRow;
	            // The Pulse Number cell must hold a plain integer, otherwise an error is shown.
	            int pulses;
	            // Requires an integer Pulse Number. On failure the unused dialog is disposed
	            // before the error is shown and the method returns.
	            if (!columns.byName.ContainsKey("Pulse Number") ||
	                !int.TryParse(item.SubItems[columns.byName["Pulse Number"].index].Text, out pulses))
	            {
	                burstShapeForm.Dispose();
	                MessageBox.Show(this, "The selected row has no valid pulse number.",
	                    "Burst Shape Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	                return;
	            }
	            burstShapeForm.pulses = pulses;
	            // Slots 1 to 11 are copied into the dialog's arrays.
	            for (int index = 1; index <= 11; index++)
	            {
	                burstShapeForm.targetDacSettings[index] = targetDacSettings[index];
	                burstShapeForm.minDacSettings[index] = minDacSettings[index];
	                burstShapeForm.maxDacSettings[index] = maxDacSettings[index];
	            }
	            // The title also reads the Key 1 column, so that column must exist or the lookup
	            // throws.
	            burstShapeForm.titleLabel.Text = item.Text + " - " +
	                item.SubItems[columns.byName["Pulse Number"].index].Text +
	                " pulses - " + item.SubItems[columns.byName["Key 1"].index].Text;
	            // The row is changed only when the dialog closes with OK.
	            if (burstShapeForm.ShowDialog(this) == DialogResult.OK)
	            {
	                StringBuilder targetStr = new StringBuilder();
	                StringBuilder minStr = new StringBuilder();
	                StringBuilder maxStr = new StringBuilder();
	                for (int index = 1; index <= 11; index++)
	                {
	                    // Reverses the read scaling, so 100 becomes 65535 and then "FFFF" under
	                    // X4. X4 gives uppercase hex with at least four digits.
	                    int val = (int)Math.Round(burstShapeForm.targetDacSettings[index] * 655.35f, 0);
	                    int valMin = (int)Math.Round(burstShapeForm.minDacSettings[index] * 655.35f, 0);
	                    int valMax = (int)Math.Round(burstShapeForm.maxDacSettings[index] * 655.35f, 0);
                        // Each of the 11 values is followed by a dash, and the lowercase "ffff"
                        // added below is the twelfth field.
                        targetStr.Append(val.ToString("X4"));
                        minStr.Append(valMin.ToString("X4"));
                        maxStr.Append(valMax.ToString("X4"));
	                    if (index != 12)
	                    {
	                        targetStr.Append('-');
	                        minStr.Append('-');
	                        maxStr.Append('-');
	                    }
	                }

	                targetStr.Append("ffff");
	                minStr.Append("ffff");
	                maxStr.Append("ffff");
	                string newTargetValStr = targetStr.ToString();
	                string newMinValStr = minStr.ToString();
	                string newMaxValStr = maxStr.ToString();

	                // Plain string comparison: a cell is marked only if its text actually changed.
	                if (targetValuesStr != newTargetValStr)
	                {
	                    item.SubItems[columns.byName["Burst Shape Target"].index].Text = newTargetValStr;
	                    // Turned off so that each sub-item's own colours are drawn.
	                    item.UseItemStyleForSubItems = false;
	                    item.SubItems[columns.byName["Burst Shape Target"].index].ForeColor = Color.White;
	                    // redItems is counted only when a cell first turns red, so editing the
	                    // same cell again does not count twice.
	                    if (item.SubItems[columns.byName["Burst Shape Target"].index].BackColor != Color.Red)
	                    {
	                        item.SubItems[columns.byName["Burst Shape Target"].index].BackColor = Color.Red;
	                        this.redItems++;
	                    }
	                    // Enabling apply lets the red cells be sent through applyButton_Click.
	                    this.applyButton.Enabled = true;
	                }

	                // Skipped when the column is absent, even though newMinValStr was built.
	                if (columns.byName.ContainsKey("Burst Shape Min") && minValuesStr != newMinValStr)
	                {
	                    item.SubItems[columns.byName["Burst Shape Min"].index].Text = newMinValStr;
	                    item.UseItemStyleForSubItems = false;
	                    item.SubItems[columns.byName["Burst Shape Min"].index].ForeColor = Color.White;
	                    if (item.SubItems[columns.byName["Burst Shape Min"].index].BackColor != Color.Red)
	                    {
	                        item.SubItems[columns.byName["Burst Shape Min"].index].BackColor = Color.Red;
	                        this.redItems++;
	                    }
	                    this.applyButton.Enabled = true;
	                }

                    if (columns.byName.ContainsKey("Burst Shape Max") && maxValuesStr != newMaxValStr)
	                {
	                    item.SubItems[columns.byName["Burst Shape Max"].index].Text = newMaxValStr;
	                    item.UseItemStyleForSubItems = false;
	                    item.SubItems[columns.byName["Burst Shape Max"].index].ForeColor = Color.White;
	                    if (item.SubItems[columns.byName["Burst Shape Max"].index].BackColor != Color.Red)
	                    {
	                        item.SubItems[columns.byName["Burst Shape Max"].index].BackColor = Color.Red;
	                        this.redItems++;
	                    }
	                    this.applyButton.Enabled = true;
	                }
	            }
	        }
	        else
	        {
	            // Shown when there is neither a selection nor an active row.
	            MessageBox.Show(this, "No active row to edit burst shape.",
	                "Burst Shape Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
	    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose, not from a
			// finaliser.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form then releases its own resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
	        this.burstShapeButton = new System.Windows.Forms.Button();
	        this.SuspendLayout();
	        // 
	        // lookupTableListView
	        // 
            this.lookupTableListView.Size = new System.Drawing.Size(643, 172);
	        // 
	        // applyButton
	        // 
	        this.applyButton.Location = new System.Drawing.Point(419, 191);
	        // 
	        // refreshButton
	        // 
	        this.refreshButton.Location = new System.Drawing.Point(500, 191);
	        // 
	        // closeButton
	        // 
	        this.closeButton.Location = new System.Drawing.Point(581, 191);
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(338, 191);
	        // 
	        // burstShapeButton
	        // 
	        this.burstShapeButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	        this.burstShapeButton.Location = new System.Drawing.Point(257, 191);
	        this.burstShapeButton.Name = "burstShapeButton";
	        this.burstShapeButton.Size = new System.Drawing.Size(75, 23);
	        this.burstShapeButton.TabIndex = 19;
	        this.burstShapeButton.Text = "Burst Shape...";
	        this.burstShapeButton.UseVisualStyleBackColor = true;
	        this.burstShapeButton.Click += new System.EventHandler(this.burstShapeButton_Click);
	        // 
	        // LookupTableForm
	        // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(670, 222);
            this.Controls.Add(this.burstShapeButton);
	        this.MinimumSize = new System.Drawing.Size(686, 260);
	        this.Name = "LookupTableForm";
	        this.Controls.SetChildIndex(this.lookupTableListView, 0);
	        this.Controls.SetChildIndex(this.closeButton, 0);
	        this.Controls.SetChildIndex(this.refreshButton, 0);
	        this.Controls.SetChildIndex(this.setButton, 0);
	        this.Controls.SetChildIndex(this.applyButton, 0);
	        this.Controls.SetChildIndex(this.burstShapeButton, 0);
	        this.ResumeLayout(false);
	        this.PerformLayout();

		}
		#endregion
	}
}
