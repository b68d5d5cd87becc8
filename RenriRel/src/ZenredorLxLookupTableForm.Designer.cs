namespace RenriRel
{
    partial class ZenredorLxLookupTableForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent ()
        {
            this.exportButton = new System.Windows.Forms.Button ();
            this.refreshButton = new System.Windows.Forms.Button ();
            this.cancelButton = new System.Windows.Forms.Button();
            this.myListView = new DraveLia.MyListView ();
            this.RF = new System.Windows.Forms.ColumnHeader ();
            this.cal = new System.Windows.Forms.ColumnHeader ();
            this.TOcol = new System.Windows.Forms.ColumnHeader ();
            this.TCXOcompCol = new System.Windows.Forms.ColumnHeader ();
            this.wineLevel = new System.Windows.Forms.CheckBox ();
            this.gpsLevel = new System.Windows.Forms.CheckBox ();
            this.importButton = new System.Windows.Forms.Button ();
            this.subtractButton = new System.Windows.Forms.Button ();
            this.altitudeEditBox = new System.Windows.Forms.TextBox ();
            this.applyButton = new System.Windows.Forms.Button();
            this.setButton = new System.Windows.Forms.Button ();
            this.addButton = new System.Windows.Forms.Button ();
            this.doubleSpeedOutput = new System.Windows.Forms.CheckBox ();
            this.RFcalBits = new DraveLia.MyNumericUpDown ();
            this.calLabel = new System.Windows.Forms.Label ();
            this.TOcalBits = new DraveLia.MyNumericUpDown ();
            this.toLabel = new System.Windows.Forms.Label ();
            ((System.ComponentModel.ISupportInitialize)(this.RFcalBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOcalBits)).BeginInit();
            this.SuspendLayout();
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportButton.Location = new System.Drawing.Point (12, 221);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size (75, 23);
            this.exportButton.TabIndex = 11;
            this.exportButton.Text = EncodedStringTable.LookupString (40318);
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler (this.ExportButtonClicked);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Location = new System.Drawing.Point (498, 221);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size (75, 23);
            this.refreshButton.TabIndex = 13;
            this.refreshButton.Text = EncodedStringTable.LookupString (40085);
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler (this.RefreshButtonClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point (579, 221);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size (75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Exit";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler (this.CancelButtonClicked);
            // 
            // myListView
            // 
            this.myListView.AllowColumnReorder = true;
            this.myListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myListView.Columns.AddRange (new System.Windows.Forms.ColumnHeader [] {
            this.RF,
            this.cal,
            this.TOcol,
            this.TCXOcompCol});
            this.myListView.DoubleClickActivation = false;
            this.myListView.FullRowSelect = true;
            this.myListView.GridLines = true;
            this.myListView.HideSelection = false;
            this.myListView.Location = new System.Drawing.Point(12, 39);
            this.myListView.Name = "myListView";
            this.myListView.Size = new System.Drawing.Size(642, 176);
            this.myListView.TabIndex = 5;
            this.myListView.UseCompatibleStateImageBehavior = false;
            this.myListView.View = System.Windows.Forms.View.Details;
            this.myListView.SubItemClicked += new DraveLia.SubItemEventHandler (this.MyListView_SubItemClicked);
            this.myListView.SubItemEndEditing += new DraveLia.SubItemEndEditingEventHandler (this.MyListView_SubItemEndEditing);
            // 
            // RF
            // 
            this.RF.Text = "RF";
            // 
            // cal
            // 
            this.cal.Text = "CAL";
            // 
            // TOcol
            // 
            this.TOcol.Text = "TO";
            // 
            // TCXOcompCol
            // 
            this.TCXOcompCol.Text = "TCXO Comp.";
            // 
            // wineLevel
            // 
            this.wineLevel.AutoSize = true;
            this.wineLevel.Location = new System.Drawing.Point(362, 14);
            this.wineLevel.Name = "wineLevel";
            this.wineLevel.Size = new System.Drawing.Size (85, 17);
            this.wineLevel.TabIndex = 3;
            this.wineLevel.Text = "WinE-Link Ext.";
            this.wineLevel.UseVisualStyleBackColor = true;
            this.wineLevel.CheckedChanged += new System.EventHandler (this.WineLevelAlwaysOnChanged);
            // 
            // gpsLevel
            // 
            this.gpsLevel.AutoSize = true;
            this.gpsLevel.Location = new System.Drawing.Point(270, 14);
            this.gpsLevel.Name = "gpsLevel";
            this.gpsLevel.Size = new System.Drawing.Size (86, 17);
            this.gpsLevel.TabIndex = 2;
            this.gpsLevel.Text = "GPS leveling";
            this.gpsLevel.UseVisualStyleBackColor = true;
            this.gpsLevel.CheckedChanged += new System.EventHandler (this.GrafLevelAlwaysOnChanged);
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.importButton.Location = new System.Drawing.Point(93, 221);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size (75, 23);
            this.importButton.TabIndex = 12;
            this.importButton.Text = "Import...";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler (this.ImportButtonClicked);
            // 
            // subtractButton
            // 
            this.subtractButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.subtractButton.Location = new System.Drawing.Point(174, 221);
            this.subtractButton.Name = "subtractButton";
            this.subtractButton.Size = new System.Drawing.Size (75, 23);
            this.subtractButton.TabIndex = 12;
            this.subtractButton.Text = "Delete...";
            this.subtractButton.UseVisualStyleBackColor = true;
            this.subtractButton.Click += new System.EventHandler (this.SubtractButtonClicked);
            // 
            // altitudeEditBox
            // 
            this.altitudeEditBox.Location = new System.Drawing.Point(219, 85);
            this.altitudeEditBox.Name = "altitudeEditBox";
            this.altitudeEditBox.Size = new System.Drawing.Size (100, 20);
            this.altitudeEditBox.TabIndex = 15;
            this.altitudeEditBox.Visible = false;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(417, 221);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size (75, 23);
            this.applyButton.TabIndex = 16;
            this.applyButton.Text = "Save Changes";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler (this.ApplyButtonClicked);
            // 
            // setButton
            // 
            this.setButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.setButton.Location = new System.Drawing.Point(255, 221);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size (75, 23);
            this.setButton.TabIndex = 12;
            this.setButton.Text = "Offset...";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler (this.SetButtonClicked);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addButton.Location = new System.Drawing.Point(336, 221);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size (75, 23);
            this.addButton.TabIndex = 17;
            this.addButton.Text = "Add...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler (this.AddButtonClicked);
            // 
            // doubleSpeedOutput
            // 
            this.doubleSpeedOutput.AutoSize = true;
            this.doubleSpeedOutput.Location = new System.Drawing.Point(453, 14);
            this.doubleSpeedOutput.Name = "doubleSpeedOutput";
            this.doubleSpeedOutput.Size = new System.Drawing.Size (78, 17);
            this.doubleSpeedOutput.TabIndex = 4;
            this.doubleSpeedOutput.Text = "20 Hz Condensed Data";
            this.doubleSpeedOutput.UseVisualStyleBackColor = true;
            this.doubleSpeedOutput.CheckedChanged += new System.EventHandler (this.DoubleSpeedOutputChanged);
            // 
            // RFcalBits
            // 
            this.RFcalBits.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RFcalBits.Location = new System.Drawing.Point(61, 13);
            this.RFcalBits.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.RFcalBits.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.RFcalBits.Name = "RFcalBits";
            this.RFcalBits.Size = new System.Drawing.Size(60, 20);
            this.RFcalBits.TabIndex = 0;
            this.RFcalBits.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.RFcalBits.ValueChanged += new System.EventHandler (this.RFcalBitsChanged);
            // 
            // calLabel
            // 
            this.calLabel.AutoSize = true;
            this.calLabel.Location = new System.Drawing.Point(12, 15);
            this.calLabel.Name = "calLabel";
            this.calLabel.Size = new System.Drawing.Size (43, 13);
            this.calLabel.TabIndex = 20;
            this.calLabel.Text = "RF calibration";
            // 
            // TOcalBits
            // 
            this.TOcalBits.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.TOcalBits.Location = new System.Drawing.Point(176, 13);
            this.TOcalBits.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.TOcalBits.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.TOcalBits.Name = "TOcalBits";
            this.TOcalBits.Size = new System.Drawing.Size (60, 20);
            this.TOcalBits.TabIndex = 1;
            this.TOcalBits.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.TOcalBits.ValueChanged += new System.EventHandler (this.TOcalBitsChanged);
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new System.Drawing.Point(127, 15);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size (46, 13);
            this.toLabel.TabIndex = 20;
            this.toLabel.Text = "TO calibration";
            // 
            // ZenredorLxLookupTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 253);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.calLabel);
            this.Controls.Add(this.TOcalBits);
            this.Controls.Add(this.RFcalBits);
            this.Controls.Add(this.doubleSpeedOutput);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.altitudeEditBox);
            this.Controls.Add(this.gpsLevel);
            this.Controls.Add(this.wineLevel);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.subtractButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.myListView);
            this.MinimumSize = new System.Drawing.Size(685, 291);
            this.Name = "ZenredorLxLookupTableForm";
            this.Text = "LX-Link Navigator RF and TO lookup tables";
            ((System.ComponentModel.ISupportInitialize)(this.RFcalBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOcalBits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button cancelButton;
        private DraveLia.MyListView myListView;
        private System.Windows.Forms.ColumnHeader RF;
        private System.Windows.Forms.ColumnHeader TOcol;
        private System.Windows.Forms.CheckBox wineLevel;
        private System.Windows.Forms.CheckBox gpsLevel;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.ColumnHeader cal;
        private System.Windows.Forms.Button subtractButton;
        private System.Windows.Forms.TextBox altitudeEditBox;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.ColumnHeader TCXOcompCol;
        private System.Windows.Forms.CheckBox doubleSpeedOutput;
        private DraveLia.MyNumericUpDown RFcalBits;
        private System.Windows.Forms.Label calLabel;
        private DraveLia.MyNumericUpDown TOcalBits;
        private System.Windows.Forms.Label toLabel;
    }
}
