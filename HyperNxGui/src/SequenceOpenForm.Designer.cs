using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HyperNxGui.Properties;

namespace HyperNxGui
{
	public partial class SequenceOpenForm : Form
	{
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listBox = new ListBox();
			this.download = new Button();
			this.cancel = new Button();
			base.SuspendLayout();

			this.listBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.listBox.FormattingEnabled = true;
			this.listBox.Location = new Point(12, 12);
			this.listBox.Name = "listBox";
			this.listBox.Size = new Size(207, 95);
			this.listBox.TabIndex = 0;
			this.listBox.MouseDoubleClick += new MouseEventHandler(this.listBox_MouseDoubleClick);

			this.download.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.download.Location = new Point(36, 113);
			this.download.Name = "download";
			this.download.Size = new Size(75, 23);
			this.download.TabIndex = 1;
			this.download.Text = "&Download";
			this.download.UseVisualStyleBackColor = true;
			this.download.Click += new EventHandler(this.download_Click);

			this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cancel.Location = new Point(117, 113);
			this.cancel.Name = "cancel";
			this.cancel.Size = new Size(75, 23);
			this.cancel.TabIndex = 1;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;

			this.AcceptButton = this.download;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancel;
			this.ClientSize = new Size(233, 147);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.download);
			this.Controls.Add(this.listBox);
			this.MinimizeBox = false;
			this.Name = "SequenceOpenForm";
			this.Text = "Open Sequence";
			this.Shown += new EventHandler(this.SequenceOpenForm_Shown);
			base.ResumeLayout(false);
		}

		private IContainer components = null;

		private ListBox listBox;

		private Button download;

		private Button cancel;
	}
}
