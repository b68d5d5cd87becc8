using BaseGui;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraveLia;
namespace BaseGui
{
    public partial class LookupTableForm
    {
        /// <summary>  
        /// Required designer variable.  
        /// </summary>  
        private IContainer components = null;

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

        ComboBox obsComboBox;
        ComboBox coefComboBox;
        CheckBox obsCheckBox;
        CheckBox coefCheckBox;
        Button exportButton;
        Button okButton;
        Button cancelButton;
        MyListView listView;
        ColumnHeader polyHeader;
        ColumnHeader obsHeader;
        ColumnHeader engHeader;
        ColumnHeader countHeader;
        ColumnHeader c1Header;
        ColumnHeader c2Header;
        ColumnHeader dateHeader;
        CheckBox amb1CheckBox;
        CheckBox amb2CheckBox;
        CheckBox amb3CheckBox;
        CheckBox amb4CheckBox;
        Button destroyButton;
        private ColumnHeader c3Header;
        private ComboBox engComboBox;
        private CheckBox engCheckBox;
        private Button offsetButton;
        private TextBox textBox1;
        private Button ApplyBu;

        private void InitializeComponent()
        {
            this.obsComboBox = new System.Windows.Forms.ComboBox();
            this.coefComboBox = new System.Windows.Forms.ComboBox();
            this.obsCheckBox = new System.Windows.Forms.CheckBox();
            this.coefCheckBox = new System.Windows.Forms.CheckBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.listView = new DraveLia.MyListView();
            this.polyHeader = new System.Windows.Forms.ColumnHeader();
            this.obsHeader = new System.Windows.Forms.ColumnHeader();
            this.engHeader = new System.Windows.Forms.ColumnHeader();
            this.countHeader = new System.Windows.Forms.ColumnHeader();
            this.c1Header = new System.Windows.Forms.ColumnHeader();
            this.c2Header = new System.Windows.Forms.ColumnHeader();
            this.c3Header = new System.Windows.Forms.ColumnHeader();
            this.dateHeader = new System.Windows.Forms.ColumnHeader();
            this.amb1CheckBox = new System.Windows.Forms.CheckBox();
            this.amb2CheckBox = new System.Windows.Forms.CheckBox();
            this.amb3CheckBox = new System.Windows.Forms.CheckBox();
            this.amb4CheckBox = new System.Windows.Forms.CheckBox();
            this.importButton = new System.Windows.Forms.Button();
            this.engComboBox = new System.Windows.Forms.ComboBox();
            this.engCheckBox = new System.Windows.Forms.CheckBox();
            this.destroyButton = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ApplyBu = new System.Windows.Forms.Button();
            this.offsetButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // obsComboBox
            // 
            this.obsComboBox.FormattingEnabled = true;
            this.obsComboBox.Location = new System.Drawing.Point(155, 37);
            this.obsComboBox.Name = "obsComboBox";
            this.obsComboBox.Size = new System.Drawing.Size(101, 21);
            this.obsComboBox.TabIndex = 3;
            this.obsComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterChanged);
            // 
            // coefComboBox
            // 
            this.coefComboBox.FormattingEnabled = true;
            this.coefComboBox.Location = new System.Drawing.Point(155, 10);
            this.coefComboBox.Name = "coefComboBox";
            this.coefComboBox.Size = new System.Drawing.Size(101, 21);
            this.coefComboBox.TabIndex = 1;
            this.coefComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterChanged);
            // 
            // obsCheckBox
            // 
            this.obsCheckBox.AutoSize = true;
            this.obsCheckBox.Location = new System.Drawing.Point(12, 39);
            this.obsCheckBox.Name = "obsCheckBox";
            this.obsCheckBox.Size = new System.Drawing.Size(120, 17);
            this.obsCheckBox.TabIndex = 2;
            this.obsCheckBox.Text = "Obs Temperature:";
            this.obsCheckBox.UseVisualStyleBackColor = true;
            this.obsCheckBox.CheckedChanged += new System.EventHandler(this.FilterChanged);
            // 
            // coefCheckBox
            // 
            this.coefCheckBox.AutoSize = true;
            this.coefCheckBox.Location = new System.Drawing.Point(12, 12);
            this.coefCheckBox.Name = "coefCheckBox";
            this.coefCheckBox.Size = new System.Drawing.Size(117, 17);
            this.coefCheckBox.TabIndex = 0;
            this.coefCheckBox.Text = "% Offset (Coef .0):";
            this.coefCheckBox.UseVisualStyleBackColor = true;
            this.coefCheckBox.CheckedChanged += new System.EventHandler(this.FilterChanged);
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportButton.Location = new System.Drawing.Point(13, 268);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 11;
            this.exportButton.Text = "Export Data";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.ExportDataBtn_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(419, 268);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 13;
            this.okButton.Text = "Write && Close";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.RefreshBtn_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(500, 268);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // listView
            // 
            this.listView.AllowColumnReorder = true;
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.polyHeader,
            this.obsHeader,
            this.engHeader,
            this.countHeader,
            this.c1Header,
            this.c2Header,
            this.c3Header,
            this.dateHeader});
            this.listView.DoubleClickActivation = false;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(13, 91);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(562, 171);
            this.listView.TabIndex = 10;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SubItemClicked += new DraveLia.SubItemEventHandler(this.EditButton_Click);
            this.listView.SubItemEndEditing += new DraveLia.SubItemEndEditingEventHandler(this.ListView_SubItemEndEditing);
            // 
            // polyHeader
            // 
            this.polyHeader.Text = "Poly";
            // 
            // obsHeader
            // 
            this.obsHeader.Text = "Observed Temp";
            // 
            // engHeader
            // 
            this.engHeader.Text = "Engine";
            // 
            // countHeader
            // 
            this.countHeader.Text = "Count";
            // 
            // c1Header
            // 
            this.c1Header.Text = "Offset C1";
            // 
            // c2Header
            // 
            this.c2Header.Text = "Offset C2";
            // 
            // c3Header
            // 
            this.c3Header.Text = "Offset C3";
            // 
            // dateHeader
            // 
            this.dateHeader.Text = "Date";
            // 
            // amb1CheckBox
            // 
            this.amb1CheckBox.AutoSize = true;
            this.amb1CheckBox.Location = new System.Drawing.Point(262, 12);
            this.amb1CheckBox.Name = "amb1CheckBox";
            this.amb1CheckBox.Size = new System.Drawing.Size(65, 17);
            this.amb1CheckBox.TabIndex = 6;
            this.amb1CheckBox.Text = "Amb Eng 1";
            this.amb1CheckBox.UseVisualStyleBackColor = true;
            this.amb1CheckBox.CheckedChanged += new System.EventHandler(this.amb1CheckBox_CheckedChanged);
            // 
            // amb2CheckBox
            // 
            this.amb2CheckBox.AutoSize = true;
            this.amb2CheckBox.Location = new System.Drawing.Point(262, 39);
            this.amb2CheckBox.Name = "amb2CheckBox";
            this.amb2CheckBox.Size = new System.Drawing.Size(81, 17);
            this.amb2CheckBox.TabIndex = 8;
            this.amb2CheckBox.Text = "Amb Eng 2";
            this.amb2CheckBox.UseVisualStyleBackColor = true;
            this.amb2CheckBox.CheckedChanged += new System.EventHandler(this.amb2CheckBox_CheckedChanged);
            // 
            // amb3CheckBox
            // 
            this.amb3CheckBox.AutoSize = true;
            this.amb3CheckBox.Location = new System.Drawing.Point(346, 12);
            this.amb3CheckBox.Name = "amb3CheckBox";
            this.amb3CheckBox.Size = new System.Drawing.Size(74, 17);
            this.amb3CheckBox.TabIndex = 7;
            this.amb3CheckBox.Text = "Amb Eng 3";
            this.amb3CheckBox.UseVisualStyleBackColor = true;
            this.amb3CheckBox.CheckedChanged += new System.EventHandler(this.amb3CheckBox_CheckedChanged);
            // 
            // amb4CheckBox
            // 
            this.amb4CheckBox.AutoSize = true;
            this.amb4CheckBox.Location = new System.Drawing.Point(346, 39);
            this.amb4CheckBox.Name = "amb4CheckBox";
            this.amb4CheckBox.Size = new System.Drawing.Size(74, 17);
            this.amb4CheckBox.TabIndex = 9;
            this.amb4CheckBox.Text = "Amb Eng 4";
            this.amb4CheckBox.UseVisualStyleBackColor = true;
            this.amb4CheckBox.CheckedChanged += new System.EventHandler(this.amb4CheckBox_CheckedChanged);
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.importButton.Location = new System.Drawing.Point(94, 268);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.TabIndex = 12;
            this.importButton.Text = "Import Data";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.ImportDataBtn_Click);
            // 
            // engComboBox
            // 
            this.engComboBox.FormattingEnabled = true;
            this.engComboBox.Location = new System.Drawing.Point(155, 64);
            this.engComboBox.Name = "engComboBox";
            this.engComboBox.Size = new System.Drawing.Size(101, 21);
            this.engComboBox.TabIndex = 5;
            this.engComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterChanged);
            // 
            // engCheckBox
            // 
            this.engCheckBox.AutoSize = true;
            this.engCheckBox.Location = new System.Drawing.Point(12, 66);
            this.engCheckBox.Name = "engCheckBox";
            this.engCheckBox.Size = new System.Drawing.Size(104, 17);
            this.engCheckBox.TabIndex = 4;
            this.engCheckBox.Text = "Engine Type:";
            this.engCheckBox.UseVisualStyleBackColor = true;
            this.engCheckBox.CheckedChanged += new System.EventHandler(this.FilterChanged);
            // 
            // destroyButton
            // 
            this.destroyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.destroyButton.Location = new System.Drawing.Point(175, 268);
            this.destroyButton.Name = "destroyButton";
            this.destroyButton.Size = new System.Drawing.Size(75, 23);
            this.destroyButton.TabIndex = 12;
            this.destroyButton.Text = "Destroy In NXi";
            this.destroyButton.UseVisualStyleBackColor = true;
            this.destroyButton.Click += new System.EventHandler(this.DestroyBtn_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(220, 139);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 15;
            this.textBox1.Visible = false;
            // 
            // ApplyBu
            // 
            this.ApplyBu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApplyBu.Enabled = false;
            this.ApplyBu.Location = new System.Drawing.Point(338, 268);
            this.ApplyBu.Name = "ApplyBu";
            this.ApplyBu.Size = new System.Drawing.Size(75, 23);
            this.ApplyBu.TabIndex = 16;
            this.ApplyBu.Text = "Write To NXi";
            this.ApplyBu.UseVisualStyleBackColor = true;
            this.ApplyBu.Click += new System.EventHandler(this.WriteCloseBtn_Click);
            // 
            // offsetButton
            // 
            this.offsetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.offsetButton.Location = new System.Drawing.Point(256, 268);
            this.offsetButton.Name = "offsetButton";
            this.offsetButton.Size = new System.Drawing.Size(75, 23);
            this.offsetButton.TabIndex = 12;
            this.offsetButton.Text = "Edit Offset";
            this.offsetButton.UseVisualStyleBackColor = true;
            this.offsetButton.Click += new System.EventHandler(this.OffsetButton_Click);
            // 
            // LookupTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 299);
            this.Controls.Add(this.ApplyBu);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.engComboBox);
            this.Controls.Add(this.obsComboBox);
            this.Controls.Add(this.coefComboBox);
            this.Controls.Add(this.amb2CheckBox);
            this.Controls.Add(this.amb4CheckBox);
            this.Controls.Add(this.amb3CheckBox);
            this.Controls.Add(this.amb1CheckBox);
            this.Controls.Add(this.engCheckBox);
            this.Controls.Add(this.obsCheckBox);
            this.Controls.Add(this.coefCheckBox);
            this.Controls.Add(this.offsetButton);
            this.Controls.Add(this.destroyButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.listView);
            this.MinimumSize = new System.Drawing.Size(605, 337);
            this.Name = "LookupTableForm";
            this.Text = "Autostop Entry & Values";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LookupTableForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button importButton;
    }
}
