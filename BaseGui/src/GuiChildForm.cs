using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// A window that belongs to a product gui and works through that gui's DataLogger.
    /// </summary>
    [ComVisible(false)]
    public class GuiChildForm : Form
    {
        protected BaseGuiForm baseGuiForm;

        protected GuiChildForm(BaseGuiForm baseGuiForm)
        {
            this.baseGuiForm = baseGuiForm;
            if (baseGuiForm != null)
                Font = baseGuiForm.Font;
        }

        protected void CopyToClipboard(string text)
        {
            if (string.IsNullOrEmpty(text))
                Clipboard.Clear();
            else
                Clipboard.SetText(text);
        }
    }
}
