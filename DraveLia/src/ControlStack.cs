/*
 * Pairs a WinForms control with an option flag and a snapshot of the control's Top and Height,
 * taken when the object is built.
 */
using System.Windows.Forms;

namespace DraveLia
{
    public class ControlStack
    {
        #region Data Members

        public enum Options { None, TrackPreviousControl }

        public Options options;
        public Control control;
        /// <summary>
        /// The constructor always replaces these -1 defaults with the control's values, and nothing
        /// shown updates them if the control later moves or resizes.
        /// </summary>
        public int originalTop = -1;
        public int originalHeight = -1;

        #endregion  // Data Members

        #region Constructors

        public ControlStack(Control control, Options options = Options.None)
        {
            originalTop = control.Top;
            originalHeight = control.Height;
            this.control = control;
            this.options = options;
        }

        #endregion  // Constructors
    }
}
