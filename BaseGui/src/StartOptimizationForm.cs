/*
 * Builds a fixed, auto-sized confirmation dialog in code, with a top-down panel stacking the
 * caption, two check boxes and a Start/Cancel row. Its controls are public, so the caller can set
 * label1's text before showing the dialog and read both check boxes after it closes. Start and
 * Cancel close the dialog through their DialogResult, and Enter and Esc map to them. Because the
 * form and panel size themselves to their content, the hidden level 2 box takes no room until
 * ShowLevel2CheckBox is called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Asks before an optimisation starts: label1 names it, and the user chooses whether ThermaTrack runs
    /// after it and, where the laser offers it, level 2.
    /// </summary>
    public class StartOptimizationForm : Form
    {
        public Label label1;
        public CheckBox thermaTrackCheckBox;
        public CheckBox level2CheckBox;

        public StartOptimizationForm(Font font)
        {
            // A null font keeps the form's default font.
            if (font != null)
                Font = font;
            Text = "Start Optimization";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // GrowAndShrink lets the dialog both grow and shrink to fit the panel, so it has no
            // fixed size to maintain.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(10);
            label1 = new Label();
            label1.AutoSize = true;
            label1.Text = "Optimization";
            thermaTrackCheckBox = new CheckBox();
            thermaTrackCheckBox.AutoSize = true;
            thermaTrackCheckBox.Text = "Start ThermaTrack when done";
            level2CheckBox = new CheckBox();
            level2CheckBox.AutoSize = true;
            level2CheckBox.Text = "Level 2";
            // Shown only by ShowLevel2CheckBox, for lasers that offer level 2.
            level2CheckBox.Visible = false;

            Button okButton = new Button();
            okButton.Text = "Start";
            // Setting a DialogResult on the buttons makes a click close a modal dialog with that
            // result without any click handler.
            okButton.DialogResult = DialogResult.OK;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);

            // The order added here is the top-to-bottom order shown.
            panel.Controls.AddRange(new Control[] { label1, thermaTrackCheckBox, level2CheckBox, buttons });
            Controls.Add(panel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public void ShowLevel2CheckBox()
        {
            level2CheckBox.Visible = true;
        }
    }
}
