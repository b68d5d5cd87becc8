/*
 * Declares delegate types for ZenredorNxBaseGuiForm and a small holder class for optimization
 * state.
 */
using System;
using VelmeRix;
using BaseGui;
using DraveLia;
using System.Windows.Forms;
namespace BravoVel
{
    public partial class ZenredorNxBaseGuiForm : BaseGuiForm
    {
        // Delegate declarations
        private delegate void VoidCallback();
        private delegate void CrystalSelectDelegate(int crystal);
        private delegate void CrystalRowUpdateDelegate(int spot, double signal, int spotState, double signalP, double background, double backgroundP);

        protected class Optimization
        {
            /// <summary>
            /// NotRunning is an alias for Idle, so both have the value 0 and compare equal. A new
            /// Optimization starts at Idle, with level 1 and no start attempts.
            /// </summary>
            public enum Status	{Idle=0, NotRunning=Idle, Starting, Running, Pending, Cancelling};
            public Status status = Status.Idle;
            public int startAttempts = 0;
            public int level = 1;
        }
    }
}
