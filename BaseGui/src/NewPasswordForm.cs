using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// Asks for the saved password before the gui opens (Mode.Login). OK closes the form with
    /// DialogResult.OK only when the password typed is the saved one; a wrong one ends the form
    /// with DialogResult.Abort.
    /// </summary>
    [ComVisible(false)]
    public class NewPasswordForm : Form
    {
        public enum Mode { Login };

        private Mode mode;
        private string password;
        private TextBox passwordTextBox;

        public NewPasswordForm(Mode mode, string password, object owner)
        {
            this.mode = mode;
            this.password = password ?? "";
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(280, 100);
            Controls.Add(new Label() { Text = "Password:", Location = new Point(8, 12), AutoSize = true });
            passwordTextBox = new TextBox() { Name = "passwordTextBox", Location = new Point(80, 8), Width = 190, UseSystemPasswordChar = true };
            Button ok = new Button() { Name = "okButton", Text = "OK", Location = new Point(114, 66) };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 66) };
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { passwordTextBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (mode == Mode.Login && passwordTextBox.Text != password)
            {
                // A wrong password ends the login, so Program quits before any gui opens.
                DialogResult = DialogResult.Abort;
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
