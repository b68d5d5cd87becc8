using System;
using System.Linq;
using System.Windows.Forms;

namespace SytaZo.Tests
{
    /// <summary>
    /// Answers the next modal file dialog (Mono draws it as a form of its own) with a file name, from a UI timer.
    /// </summary>
    static class DialogDriver
    {
        public static void AnswerFileDialog(string fileName)
        {
            // Mono's file dialog opens in its last folder, the desktop at first, and stops to complain when it is missing.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    Control box = Find(form, c => c is ComboBox && c.Enabled && c.Visible && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList);
                    Button ok = Find(form, c => c is Button && (c.Text.Replace("&", "") == "Save" || c.Text.Replace("&", "") == "Open")) as Button;
                    if (box == null || ok == null)
                        continue;
                    timer.Stop();
                    box.Text = fileName;
                    ok.PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                if (match(c))
                    return c;
                Control inner = Find(c, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }
    }
}
