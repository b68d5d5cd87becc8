using DraveLia;

namespace HyperNxGui
{
    partial class LowRepRateBurstForm
    {
        #region Fields

        System.ComponentModel.IContainer components;

        // number of pulses for the burst setting
        // the maximum is set by the controller
        MyNumericUpDown maxRRNumericUpDown;

        // label for the microseconds value
        System.Windows.Forms.Label usPreTriggerLabel;

        // label for the number of pulses
        System.Windows.Forms.Label maxRRLabel;

        // microseconds value for the burst setting
        MyNumericUpDown usPreTriggerNumericUpDown;

        // button to enter the burst setting
        System.Windows.Forms.Button burstButton;

        // button to remove the burst setting
        System.Windows.Forms.Button removeButton;

        // button to upload the burst settings to the device
        System.Windows.Forms.Button usPerBurstButton;

        // listview to hold the burst settings
        MyListView burstListView;

        // microseconds column
        System.Windows.Forms.ColumnHeader timeColumnHeader;

        // pulses column
        System.Windows.Forms.ColumnHeader maxRRColumnHeader;

        #endregion
        #region Methods

        void InitializeComponent()
        {
            this.maxRRNumericUpDown = new MyNumericUpDown();
            this.maxRRLabel = new System.Windows.Forms.Label();
            this.usPreTriggerLabel = new System.Windows.Forms.Label();
            this.usPreTriggerNumericUpDown = new MyNumericUpDown();
            this.burstButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.usPerBurstButton = new System.Windows.Forms.Button();
            this.burstListView = new MyListView();
            this.timeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.maxRRColumnHeader = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.maxRRNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usPreTriggerNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // maxRRNumericUpDown
            // 
            this.maxRRNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxRRNumericUpDown.Location = new System.Drawing.Point(222, 63);
            this.maxRRNumericUpDown.Maximum = new decimal(new int[] {
            20,
            1,
            0,
            0});
            this.maxRRNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.maxRRNumericUpDown.Name = "maxRRNumericUpDown";
            this.maxRRNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.maxRRNumericUpDown.TabIndex = 1;
            this.maxRRNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // maxRRLabel
            // 
            this.maxRRLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxRRLabel.AutoSize = true;
            this.maxRRLabel.Location = new System.Drawing.Point(138, 66);
            this.maxRRLabel.Name = "maxRRLabel";
            this.maxRRLabel.Size = new System.Drawing.Size(31, 13);
            this.maxRRLabel.TabIndex = 7;
            this.maxRRLabel.Text = "Pulses";
            // 
            // usPreTriggerLabel
            // 
            this.usPreTriggerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.usPreTriggerLabel.AutoSize = true;
            this.usPreTriggerLabel.Location = new System.Drawing.Point(138, 40);
            this.usPreTriggerLabel.Name = "usPreTriggerLabel";
            this.usPreTriggerLabel.Size = new System.Drawing.Size(78, 13);
            this.usPreTriggerLabel.TabIndex = 8;
            this.usPreTriggerLabel.Text = "MicroSeconds";
            // 
            // usPreTriggerNumericUpDown
            // 
            this.usPreTriggerNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.usPreTriggerNumericUpDown.DecimalPlaces = 1;
            this.usPreTriggerNumericUpDown.Location = new System.Drawing.Point(222, 37);
            this.usPreTriggerNumericUpDown.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.usPreTriggerNumericUpDown.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.usPreTriggerNumericUpDown.Name = "usPreTriggerNumericUpDown";
            this.usPreTriggerNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.usPreTriggerNumericUpDown.TabIndex = 0;
            this.usPreTriggerNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // burstButton
            // 
            this.burstButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.burstButton.Location = new System.Drawing.Point(141, 103);
            this.burstButton.Name = "burstButton";
            this.burstButton.Size = new System.Drawing.Size(131, 23);
            this.burstButton.TabIndex = 2;
            this.burstButton.Text = "Add / Change";
            this.burstButton.UseVisualStyleBackColor = true;
            this.burstButton.Click += new System.EventHandler(this.OnUsPerBurstChanged);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(141, 132);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(131, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.OnRemoveButton);
            // 
            // usPerBurstButton
            // 
            this.usPerBurstButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.usPerBurstButton.Location = new System.Drawing.Point(141, 187);
            this.usPerBurstButton.Name = "usPerBurstButton";
            this.usPerBurstButton.Size = new System.Drawing.Size(131, 23);
            this.usPerBurstButton.TabIndex = 4;
            this.usPerBurstButton.Text = "Upload";
            this.usPerBurstButton.UseVisualStyleBackColor = true;
            this.usPerBurstButton.Click += new System.EventHandler(this.OnUploadButton);
            // 
            // burstListView
            // 
            this.burstListView.AllowColumnReorder = true;
            this.burstListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.burstListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeColumnHeader,
            this.maxRRColumnHeader});
            this.burstListView.DoubleClickActivation = false;
            this.burstListView.FullRowSelect = true;
            this.burstListView.GridLines = true;
            this.burstListView.Location = new System.Drawing.Point(12, 9);
            this.burstListView.Name = "burstListView";
            this.burstListView.Size = new System.Drawing.Size(123, 201);
            this.burstListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.burstListView.TabIndex = 1;
            this.burstListView.UseCompatibleStateImageBehavior = false;
            this.burstListView.View = System.Windows.Forms.View.Details;
            this.burstListView.SelectedIndexChanged += new System.EventHandler(this.OnListItemSelectChanged);
            // 
            // timeColumnHeader
            // 
            this.timeColumnHeader.Text = "MicroSeconds";
            this.timeColumnHeader.Width = 78;
            // 
            // maxRRColumnHeader
            // 
            this.maxRRColumnHeader.Text = "Pulses";
            this.maxRRColumnHeader.Width = 38;
            // 
            // LowRepRateBurstForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 222);
            this.Controls.Add(this.usPerBurstButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.burstButton);
            this.Controls.Add(this.usPreTriggerNumericUpDown);
            this.Controls.Add(this.usPreTriggerLabel);
            this.Controls.Add(this.maxRRLabel);
            this.Controls.Add(this.maxRRNumericUpDown);
            this.Controls.Add(this.burstListView);
            this.Name = "LowRepRateBurstForm";
            this.Text = "Low rep rate burst settings";
            ((System.ComponentModel.ISupportInitialize)(this.maxRRNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usPreTriggerNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
