using System.Windows.Forms;
using BaseGui;

namespace CaponeGui
{
    partial class MotorControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorControl));
            this.gruMove = new System.Windows.Forms.GroupBox();
            this.rdoRes1 = new System.Windows.Forms.RadioButton();
            this.rdoRes10 = new System.Windows.Forms.RadioButton();
            this.rdoRes100 = new System.Windows.Forms.RadioButton();
            this.btnGraph = new System.Windows.Forms.Button();
            this.numGoTo = new BaseGui.GuiUpDownControl();
            this.numMax = new BaseGui.GuiUpDownControl();
            this.label2 = new System.Windows.Forms.Label();
            this.numMin = new BaseGui.GuiUpDownControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.trkRange = new System.Windows.Forms.TrackBar();
            this.gruMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGoTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRange)).BeginInit();
            this.SuspendLayout();
            // 
            // gruMove
            // 
            this.gruMove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gruMove.BackColor = System.Drawing.SystemColors.Window;
            this.gruMove.Controls.Add(this.rdoRes1);
            this.gruMove.Controls.Add(this.rdoRes10);
            this.gruMove.Controls.Add(this.rdoRes100);
            this.gruMove.Controls.Add(this.btnGraph);
            this.gruMove.Controls.Add(this.numGoTo);
            this.gruMove.Controls.Add(this.numMax);
            this.gruMove.Controls.Add(this.label2);
            this.gruMove.Controls.Add(this.numMin);
            this.gruMove.Controls.Add(this.label1);
            this.gruMove.Controls.Add(this.label5);
            this.gruMove.Controls.Add(this.trkRange);
            this.gruMove.Location = new System.Drawing.Point(0, 0);
            this.gruMove.Name = "gruMove";
            this.gruMove.Size = new System.Drawing.Size(341, 99);
            this.gruMove.TabIndex = 2;
            this.gruMove.TabStop = false;
            this.gruMove.Text = "Move Motor";
            // 
            // rdoRes1
            // 
            this.rdoRes1.AutoSize = true;
            this.rdoRes1.Location = new System.Drawing.Point(277, 69);
            this.rdoRes1.Name = "rdoRes1";
            this.rdoRes1.Size = new System.Drawing.Size(58, 17);
            this.rdoRes1.TabIndex = 4;
            this.rdoRes1.Text = "1/10 um";
            this.rdoRes1.UseVisualStyleBackColor = true;
            this.rdoRes1.CheckedChanged += new System.EventHandler(this.rdoRes_CheckedChanged);
            // 
            // rdoRes10
            // 
            this.rdoRes10.AutoSize = true;
            this.rdoRes10.Location = new System.Drawing.Point(212, 69);
            this.rdoRes10.Name = "rdoRes10";
            this.rdoRes10.Size = new System.Drawing.Size(62, 17);
            this.rdoRes10.TabIndex = 4;
            this.rdoRes10.Text = "1/20 um";
            this.rdoRes10.UseVisualStyleBackColor = true;
            this.rdoRes10.CheckedChanged += new System.EventHandler(this.rdoRes_CheckedChanged);
            // 
            // rdoRes100
            // 
            this.rdoRes100.AutoSize = true;
            this.rdoRes100.Checked = true;
            this.rdoRes100.Location = new System.Drawing.Point(165, 69);
            this.rdoRes100.Name = "rdoRes100";
            this.rdoRes100.Size = new System.Drawing.Size(45, 17);
            this.rdoRes100.TabIndex = 4;
            this.rdoRes100.TabStop = true;
            this.rdoRes100.Text = "1 um";
            this.rdoRes100.UseVisualStyleBackColor = true;
            this.rdoRes100.CheckedChanged += new System.EventHandler(this.rdoRes_CheckedChanged);
            // 
            // btnGraph
            // 
            this.btnGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGraph.Image = ((System.Drawing.Image)(resources.GetObject("btnGraph.Image")));
            this.btnGraph.Location = new System.Drawing.Point(289, 19);
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(46, 36);
            this.btnGraph.TabIndex = 3;
            this.btnGraph.UseVisualStyleBackColor = true;
            this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);
            // 
            // numGoTo
            // 
            this.numGoTo.DecimalPlaces = 2;
            this.numGoTo.Location = new System.Drawing.Point(99, 69);
            this.numGoTo.Name = "numGoTo";
            this.numGoTo.Size = new System.Drawing.Size(60, 20);
            this.numGoTo.TabIndex = 2;
            this.numGoTo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numMax
            // 
            this.numMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numMax.DecimalPlaces = 2;
            this.numMax.Location = new System.Drawing.Point(223, 32);
            this.numMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numMax.Name = "numMax";
            this.numMax.Size = new System.Drawing.Size(60, 20);
            this.numMax.TabIndex = 2;
            this.numMax.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(69, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Go:";
            // 
            // numMin
            // 
            this.numMin.DecimalPlaces = 2;
            this.numMin.Location = new System.Drawing.Point(6, 32);
            this.numMin.Name = "numMin";
            this.numMin.Size = new System.Drawing.Size(60, 20);
            this.numMin.TabIndex = 2;
            this.numMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(223, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Max:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Min:";
            // 
            // trkRange
            // 
            this.trkRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trkRange.BackColor = System.Drawing.SystemColors.Window;
            this.trkRange.Location = new System.Drawing.Point(72, 19);
            this.trkRange.Maximum = 100;
            this.trkRange.Name = "trkRange";
            this.trkRange.Size = new System.Drawing.Size(145, 45);
            this.trkRange.TabIndex = 0;
            this.trkRange.Scroll += new System.EventHandler(this.trkRange_Scroll);
            // 
            // MotorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gruMove);
            this.Name = "MotorControl";
            this.Size = new System.Drawing.Size(341, 99);
            this.gruMove.ResumeLayout(false);
            this.gruMove.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGoTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRange)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.GroupBox gruMove;
        private Button btnGraph;
        private GuiUpDownControl numGoTo;
        private GuiUpDownControl numMax;
        private Label label2;
        private GuiUpDownControl numMin;
        private Label label1;
        private Label label5;
        private TrackBar trkRange;
        private RadioButton rdoRes1;
        private RadioButton rdoRes10;
        private RadioButton rdoRes100;
    }
}
