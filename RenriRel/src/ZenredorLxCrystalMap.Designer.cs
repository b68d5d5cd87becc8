namespace RenriRel
{
    partial class ZenredorLxCrystalMap
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ySpacingUpDown.BeginInit();
            this.xSpacingUpDown.BeginInit();
            this.yMaxUpDown.BeginInit();
            this.xMaxUpDown.BeginInit();
            this.yMinUpDown.BeginInit();
            this.xMinUpDown.BeginInit();
            this.rowsMaxUpDown.BeginInit();
            this.rowsUpDown.BeginInit();
            this.columnsUpDown.BeginInit();
            this.columnsMaxUpDown.BeginInit();
            this.groupBox3.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ySpacingUpDown
            // 
            this.ySpacingUpDown.Location = new System.Drawing.Point(363, 103);
            this.ySpacingUpDown.Size = new System.Drawing.Size(10, 20);
            this.ySpacingUpDown.Value = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.ySpacingUpDown.Visible = false;
            // 
            // xSpacingUpDown
            // 
            this.xSpacingUpDown.Location = new System.Drawing.Point(82, 89);
            this.xSpacingUpDown.Size = new System.Drawing.Size(70, 20);
            this.xSpacingUpDown.Value = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            // 
            // yMaxUpDown
            // 
            this.yMaxUpDown.Location = new System.Drawing.Point(397, 103);
            this.yMaxUpDown.Size = new System.Drawing.Size(10, 20);
            this.yMaxUpDown.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.yMaxUpDown.Visible = false;
            // 
            // xMaxUpDown
            // 
            this.xMaxUpDown.Location = new System.Drawing.Point(240, 89);
            this.xMaxUpDown.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.xMaxUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.xMaxUpDown.Size = new System.Drawing.Size(70, 20);
            this.xMaxUpDown.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(64, 599);
            // 
            // yMinUpDown
            // 
            this.yMinUpDown.Location = new System.Drawing.Point(380, 103);
            this.yMinUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.yMinUpDown.Size = new System.Drawing.Size(10, 20);
            this.yMinUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.yMinUpDown.Visible = false;
            // 
            // xMinUpDown
            // 
            this.xMinUpDown.Location = new System.Drawing.Point(158, 89);
            this.xMinUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.xMinUpDown.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            -2147483648});
            this.xMinUpDown.Size = new System.Drawing.Size(70, 20);
            this.xMinUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lockButton
            // 
            this.lockButton.Location = new System.Drawing.Point(12, 592);
            // 
            // yOriginTextBox
            // 
            this.yOriginTextBox.Location = new System.Drawing.Point(338, 103);
            this.yOriginTextBox.Size = new System.Drawing.Size(19, 20);
            this.yOriginTextBox.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(318, 105);
            this.label4.Visible = false;
            // 
            // rowsMaxUpDown
            // 
            this.rowsMaxUpDown.Location = new System.Drawing.Point(432, 54);
            this.rowsMaxUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.rowsMaxUpDown.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(393, 55);
            this.label8.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(392, 26);
            this.label1.Visible = false;
            // 
            // rowsUpDown
            // 
            this.rowsUpDown.Location = new System.Drawing.Point(432, 28);
            this.rowsUpDown.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.rowsUpDown.Visible = false;
            // 
            // homeY
            // 
            this.homeYbutton.Location = new System.Drawing.Point(98, 46);
            this.homeYbutton.Size = new System.Drawing.Size(70, 23);
            this.homeYbutton.Visible = false;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(307, 18);
            this.label11.Size = new System.Drawing.Size(23, 13);
            this.label11.Text = "Y:";
            this.label11.Visible = false;
            // 
            // motorYTextBox
            // 
            this.motorYTextBox.Location = new System.Drawing.Point(310, 45);
            this.motorYTextBox.Size = new System.Drawing.Size(20, 20);
            this.motorYTextBox.Visible = false;
            // 
            // columnsUpDown
            // 
            this.columnsUpDown.Location = new System.Drawing.Point(82, 20);
            this.columnsUpDown.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.columnsUpDown.Size = new System.Drawing.Size(70, 20);
            // 
            // columnsMaxUpDown
            // 
            this.columnsMaxUpDown.Location = new System.Drawing.Point(82, 46);
            this.columnsMaxUpDown.Maximum = new decimal(new int[] {
            144,
            0,
            0,
            0});
            this.columnsMaxUpDown.Size = new System.Drawing.Size(70, 20);
            this.columnsMaxUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(23, 46);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(23, 24);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Location = new System.Drawing.Point(399, 139);
            this.groupBox3.Size = new System.Drawing.Size(320, 349);
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Location = new System.Drawing.Point(12, 13);
            this.statusGroupBox.Size = new System.Drawing.Size(381, 475);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(31, 73);
            // 
            // xOriginTextBox
            // 
            this.xOriginTextBox.Location = new System.Drawing.Point(26, 88);
            this.xOriginTextBox.Size = new System.Drawing.Size(50, 20);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(24, 459);
            // 
            // mapGroupBox
            // 
            this.mapGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapGroupBox.Location = new System.Drawing.Point(12, 494);
            this.mapGroupBox.Size = new System.Drawing.Size(707, 92);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(237, 73);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(155, 73);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(82, 73);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 91);
            // 
            // motorXTextBox
            // 
            this.motorXTextBox.Location = new System.Drawing.Point(82, 46);
            this.motorXTextBox.Size = new System.Drawing.Size(70, 20);
            // 
            // currentPositionLabel
            // 
            this.currentPositionLabel.Location = new System.Drawing.Point(6, 48);
            // 
            // spotStatusListView
            // 
            this.spotStatusListView.Size = new System.Drawing.Size(364, 437);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(399, 13);
            this.groupBox1.Size = new System.Drawing.Size(320, 120);
            // 
            // scanButton
            // 
            this.scanButton.Location = new System.Drawing.Point(226, 599);
            this.setSizeButton.Location = new System.Drawing.Point(145, 599);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(644, 599);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(563, 599);
            // 
            // homeXbutton
            // 
            this.homeXbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.homeXbutton.Location = new System.Drawing.Point(158, 17);
            this.homeXbutton.Size = new System.Drawing.Size(70, 23);
            // 
            // spotNumberTextBox
            // 
            this.spotNumberTextBox.Location = new System.Drawing.Point(82, 19);
            this.spotNumberTextBox.Size = new System.Drawing.Size(70, 20);
            // 
            // ZenredorLxCrystalMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(732, 633);
            this.MinimumSize = new System.Drawing.Size(748, 492);
            this.Name = "ZenredorLxCrystalMap";
            this.Controls.SetChildIndex(this.applyButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.mapGroupBox, 0);
            this.Controls.SetChildIndex(this.statusGroupBox, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.editButton, 0);
            this.Controls.SetChildIndex(this.setSizeButton, 0);
            this.Controls.SetChildIndex(this.scanButton, 0);
            this.Controls.SetChildIndex(this.lockButton, 0);
            this.ySpacingUpDown.EndInit();
            this.xSpacingUpDown.EndInit();
            this.yMaxUpDown.EndInit();
            this.xMaxUpDown.EndInit();
            this.yMinUpDown.EndInit();
            this.xMinUpDown.EndInit();
            this.rowsMaxUpDown.EndInit();
            this.rowsUpDown.EndInit();
            this.columnsUpDown.EndInit();
            this.columnsMaxUpDown.EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
