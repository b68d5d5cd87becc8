using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DraveLia;

namespace BaseGui
{
    /// <summary>
    /// Sets the time span and the primary y scale (or auto scale) of a time graph; without a
    /// graph, of every time graph window open.
    /// </summary>
    [ComVisible(false)]
    public class ScaleForm : Form
    {
        private TimeGraphForm graph;
        private NumericUpDown minutesUpDown, yMinUpDown, yMaxUpDown;
        private CheckBox autoCheckBox;

        public ScaleForm(TimeGraphForm graph, BaseGuiForm form)
        {
            this.graph = graph;
            Font = form.Font;
            Text = "Scale";
            ClientSize = new Size(240, 150);
            minutesUpDown = AddUpDown("Minutes shown:", 8, 1, 100000, 60);
            autoCheckBox = new CheckBox() { Text = "Auto scale y", Location = new Point(8, 36), AutoSize = true, Checked = true };
            Controls.Add(autoCheckBox);
            yMinUpDown = AddUpDown("Y minimum:", 62, -1000000, 1000000, 0);
            yMaxUpDown = AddUpDown("Y maximum:", 90, -1000000, 1000000, 10);
            Button apply = new Button() { Text = "Apply", Location = new Point(150, 120) };
            apply.Click += (s, e) => Apply();
            Controls.Add(apply);
        }

        private NumericUpDown AddUpDown(string label, int top, decimal min, decimal max, decimal value)
        {
            Controls.Add(new Label() { Text = label, Location = new Point(8, top + 4), AutoSize = true });
            NumericUpDown upDown = new NumericUpDown() { Location = new Point(120, top), Width = 110, Minimum = min, Maximum = max, Value = value, DecimalPlaces = 2 };
            Controls.Add(upDown);
            return upDown;
        }

        private void Apply()
        {
            List<TimeGraphForm> graphs = new List<TimeGraphForm>();
            if (graph != null)
                graphs.Add(graph);
            else
                foreach (Form f in Application.OpenForms)
                    if (f is TimeGraphForm)
                        graphs.Add((TimeGraphForm)f);
            DateTime now = DateTime.Now;
            DateTime from = now.AddMinutes(-(double)minutesUpDown.Value);
            foreach (TimeGraphForm g in graphs)
                foreach (TimeGraphControl[] row in g.timeGraphControl)
                    foreach (TimeGraphControl control in row)
                    {
                        control.yPrimaryAutoScale = autoCheckBox.Checked;
                        if (autoCheckBox.Checked)
                            control.SetArea(from, now);
                        else
                            control.SetArea(from, now, (float)yMinUpDown.Value, (float)yMaxUpDown.Value);
                        control.Invalidate();
                    }
        }
    }
}
