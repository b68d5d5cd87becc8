using System;
using System.Windows.Forms;
using System.Drawing;

namespace DraveLia
{
    public class SpinnerControl : PictureBox
    {
        private System.ComponentModel.IContainer components = null;

        public SpinnerControl()
        {
            InitializeComponent();
        }

        delegate void SetVisibilityCallback(Boolean p);

        public void SetVisibility(Boolean visible)
        {
            if (this.IsDisposed)
            {
            }
            else if (this.InvokeRequired)
            {
                SetVisibilityCallback c = new SetVisibilityCallback(SetVisibility);
                this.Invoke(c, new object[] { visible });
            }
            else
            {
                this.Visible = visible;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpinnerControl));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SpinnerControl
            // 
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Size = new System.Drawing.Size(32, 32);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
