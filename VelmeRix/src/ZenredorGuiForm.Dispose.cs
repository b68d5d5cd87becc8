/*
 * Extends the form's disposal so one extra field is released before the base cleanup runs.
 */
using BaseGui;
using System.Windows.Forms;

namespace VelmeRix
{
    public partial class ZenredorGuiForm : BaseGuiForm
    {
        #region IDispose

        protected override void Dispose(bool disposing)
        {
            // Managed fields are released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (dk != null)
                {
                    dk.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
