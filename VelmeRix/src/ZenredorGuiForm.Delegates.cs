/*
 * Declares delegates that marshal progress updates, one also carrying power and buffer index, and
 * the states a progress bar can be in.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using BaseGui;
using CommsLibrary;

namespace VelmeRix
{
    public partial class ZenredorGuiForm : BaseGuiForm
    {
        private delegate void ProgressUpdater(int position);
        private delegate void CalProgressUpdater(int position, double power, int iBuffer);

        private enum ProgressBarState
        {
            STATE_HIDDEN,
            STATE_MOD_PREF, STATE_AMP_PREF, STATE_CAL_SIGGEN, STATE_CAL_SPECTRUM_ANALYSER
        }
    }
}
