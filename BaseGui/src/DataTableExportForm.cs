/*
 * Modal dialog that asks where a data table is exported, sized to its content and centred on its
 * parent. The three radio buttons share one panel, so checking one clears the others and exactly
 * one stays chosen, Excel by default; the graphs box is independent of them. OK and Cancel close
 * the dialog through their DialogResult values, and Enter and Esc press them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Asks where a data table goes: to Excel, to the clipboard or to a file, and whether its graphs go too.
    /// The caller reads the choice after DialogResult.OK.
    /// </summary>
    public class DataTableExportForm : Form
    {
        public RadioButton excelRadioButton;
        public RadioButton copyDataRadioButton;
        public RadioButton saveDataRadioButton;
        public CheckBox graphsCheckBox;

        public DataTableExportForm(Font font)
        {
            // A null font keeps the form's default; a given font is inherited by every child
            // control.
            if (font != null)
                Font = font;
            Text = "Export Data";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            // With GrowAndShrink the form fits its panel, and the user cannot resize it.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(10);
            excelRadioButton = new RadioButton();
            excelRadioButton.AutoSize = true;
            excelRadioButton.Text = "Export to Excel";
            excelRadioButton.Checked = true;
            copyDataRadioButton = new RadioButton();
            copyDataRadioButton.AutoSize = true;
            copyDataRadioButton.Text = "Copy data to the clipboard";
            saveDataRadioButton = new RadioButton();
            saveDataRadioButton.AutoSize = true;
            saveDataRadioButton.Text = "Save data to a file";
            graphsCheckBox = new CheckBox();
            graphsCheckBox.AutoSize = true;
            graphsCheckBox.Text = "Include graphs";
            graphsCheckBox.Checked = true;

            Button okButton = new Button();
            okButton.Text = "OK";
            // A button's DialogResult closes a dialog shown with ShowDialog and returns that
            // result, so no click handlers are needed.
            okButton.DialogResult = DialogResult.OK;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);

            panel.Controls.AddRange(new Control[] { excelRadioButton, copyDataRadioButton, saveDataRadioButton, graphsCheckBox, buttons });
            Controls.Add(panel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
