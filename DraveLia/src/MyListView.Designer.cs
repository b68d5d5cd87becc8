using System;
using System.Windows.Forms;
using System.Text;

namespace DraveLia {
    public partial class MyListView : ListViewEx {
        /// <summary>
        /// My ListView wrapper. Simpifies and makes thread friendly the list view's operation.
        /// </summary>
        public MyListView() {
            this.InitializeComponent();
            this.DoubleBuffered = true;         //reduces or never allows flicker.
        }

        //make operations threadsafe and add column colors.

        private void InitializeComponent() {
            SuspendLayout();
            KeyPress += this.OnKeyPress;
            ResumeLayout(false);
        }


        public void CopyToClipboard() {
            StringBuilder sb = new StringBuilder();
            for (int y = 0; y < Columns.Count; y++) // add headers
            {
                sb.Append(Columns[y].Text);
                sb.Append('\t');
            }
            sb.Append("\n");
            for (int x = 0; x < Items.Count; x++) {
                for (int y = 0; y < Columns.Count && y < Items[x].SubItems.Count; y++) {
                    sb.Append(Items[x].SubItems[y].Text);
                    sb.Append('\t');
                }
                sb.Append("\n");
            }
            this.CopyToClipboard(sb.ToString());
        }

        public void CopyToClipboard(string text) {
            try {
                Clipboard.Clear();
                Clipboard.SetText(text);
            }
            catch (System.Exception exc) {
                System.Threading.Thread.Sleep(250);
                try {
                    Clipboard.Clear();
                    Clipboard.SetText(text);
                }
                catch (System.Exception e) {
                    MessageBox.Show("Clipboard is busy, try again.", "ListView", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void OnKeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)3) {      // ctrl+c
                this.CopyToClipboard();
                e.Handled = true;
            }
        }
    }
}
