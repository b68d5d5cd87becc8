/*
 * A form that hosts one TerminalControl filling its client area and connects it to the given
 * serial interface. When the owning form is not an MDI child, the terminal follows that form's
 * minimize and restore; a maximized owner leaves it unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommsLibrary;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace DraveLia
{
    [ComVisible(false)]
    public partial class TerminalForm : System.Windows.Forms.Form
    {
        private Form parent;

        public TerminalForm(Form parent, ISerial iSerial)
        {
            this.Font = parent.Font; // so you can set control fonts
            InitializeComponent();
            this.parent = parent;
            // Runs after InitializeComponent because textBox is created there.
            Connect(iSerial);
            if (parent.MdiParent == null)
            {
                // only need this if parent form is not MDIParent
                parent.SizeChanged += new EventHandler(parent_SizeChanged);
            }
        }

        public void Connect(ISerial iSerial)
        {
            textBox.Connect(iSerial);
        }

        private void parent_SizeChanged(object sender, EventArgs e)
        {
            FormWindowState formWindowState = parent.WindowState;
            switch (formWindowState)
            {
                case FormWindowState.Minimized:
                    WindowState = FormWindowState.Minimized;
                    break;
                case FormWindowState.Normal:
                    WindowState = FormWindowState.Normal;
                    break;
            }
        }
	}
}
