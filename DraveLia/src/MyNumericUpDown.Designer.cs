using System;
using System.Windows.Forms;

namespace DraveLia {
    public class MyNumericUpDown : NumericUpDown {
        /// <summary>
        /// A Numericupdown control with mouse wheel support.
        /// </summary>
        public MyNumericUpDown() {
            InitializeComponent();
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            HandledMouseEventArgs h = e as HandledMouseEventArgs;
            if (h != null) h.Handled = true;
            if (!ReadOnly) {
                if (e.Delta > 0) {
                    if (Value + Increment > Maximum) {
                        Value = Maximum;
                        return;
                    }
                    Value = Value + Increment;
                }
                else if (e.Delta < 0) {
                    if (Value - Increment < Minimum) {
                        Value = Minimum;
                        return;
                    }
                    Value = Value - Increment;
                }

            }
        }


#pragma warning disable 108,114

        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.ValueChanged += new System.EventHandler(this.OnValueChanged);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
#pragma warning restore 108,114


        private void OnValueChanged(Object sender, EventArgs e) {
            while (DecimalPlaces > 0) {
                bool cnd = (
                    System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," &&
                    this.Text.Contains(".") &&
                    !this.Text.Contains(",")
                );
                if (cnd) {
                    this.Text = this.Text.Replace('.', ',');
                    break;
                }
                if (
                    System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." &&
                    this.Text.Contains(",") &&
                    !this.Text.Contains(".")
                ) this.Text = this.Text.Replace(',', '.');
                break;
            }
        }


    }
}
