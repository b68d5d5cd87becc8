/*
 * Reacts to device connection changes, runs the shutdown sequence and drives the heartbeat display
 * on the one-second timer. ConnectionChanged moves itself onto the UI thread, enables controls,
 * parses the software version string and reads device parameters to decide which options are
 * shown. FormClosing may prompt the user or send LOGOFF, then detaches event handlers. While
 * heartbeatThreadRunning is set it cancels the close and sets closing; oneSecondTimer_Tick then
 * calls Close once that flag clears. The closing, heartbeatKeepRunning and heartbeatThreadRunning
 * fields carry the close between these two methods.
 */
using System;
using System.Windows.Forms;
namespace HyperNxGui
{
    public partial class HyperNxGuiForm : BaseGui.BaseGuiForm
    {
        /// <summary>
        /// When raised off the UI thread, the method re-invokes itself through Invoke with the same
        /// arguments so that it runs on the thread that owns the form.
        /// </summary>
        private void PowerMeterConnectionChanged(bool connected, bool available)
        {
            // A disposed form returns early so Invoke is not attempted on a control whose handle
            // is gone.
            if (IsDisposed)
            {
                return;
            }
            else if (InvokeRequired)
            {
                BaseGui.DataLogger.PowerMeterConnectionDelegate d = new BaseGui.DataLogger.PowerMeterConnectionDelegate(PowerMeterConnectionChanged);
                Invoke(d, new object[] { connected, available });
            }
        }

        protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.Warning, "Entering HyperNx FormClosing");
            // Setting closing here makes a child form skip the whole ACCESS_LEVEL, ACTIVE_CUSTOMER
            // and logoff block below.
            if (parentGuiForm != null) //Skip if this is window is a child form.
            {
                closing = true;
            }
            // closing is also already true on the second pass after a deferred close, so Close
            // called from the timer does not prompt the user again.
            if (!closing)
            {
                int param;
                // In SNMPDirect mode nothing is queried and no logoff is sent; the close goes
                // straight on to handler cleanup.
                if (dataLogger.connectionMode != BaseGui.DataLogger.ConnectionModes.SNMPDirect)
                {
                    if (dataLogger.iSerial.GetParam("ACCESS_LEVEL", out param))
                    {
                        dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.Warning, "ACCESS_LEVEL = " + param.ToString());
                        // A failed read of either ACCESS_LEVEL or ACTIVE_CUSTOMER falls through
                        // without a prompt or LOGOFF, and the close continues.
                        if (param > 0)
                        {
                            int param2;

                            if (dataLogger.iSerial.GetParam("ACTIVE_CUSTOMER", out param2))
                            {
                                dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.Warning, "ACTIVE_CUSTOMER = " + param2.ToString());
                                //We are either the factory or active customer
                                if (param2 == 1)
                                {
                                    // Choosing Cancel sets e.Cancel, which skips both the handler
                                    // cleanup and the base closing handler below; choosing OK
                                    // leaves the close to proceed.
                                    if (MessageBox.Show(this, "Click OK/Exit to close this program and log off the currently logged in user.\nClick Cancel to remain connected.", "Confirm Shutdown", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                                    {
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    //We are a non-active customer. We should automatically log off without asking as we are not blocking another customer.
                                    //We will log off the user silently here before closing.
                                    dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.Warning, "Logging of User that was non-active customer");
                                    dataLogger.iSerial.SendCommand("LOGOFF");
                                }
                            }
                        }
                    }
                }                
            }
            // Each handler is removed once and its field nulled, so a later pass after a deferred
            // close finds nothing left to remove.
            if (!e.Cancel)
            {
                if (subscribedConnectionDelegate != null)
                {
                    dataLogger.connectionEvent -= subscribedConnectionDelegate;
                    subscribedConnectionDelegate = null;
                }
                if (subscribedNewDataDelegate != null)
                {
                    dataLogger.newDataEvent -= subscribedNewDataDelegate;
                    subscribedNewDataDelegate = null;
                }
                if (subscribedAccessLevelChangeDelegate != null)
                {
                    // The event is reached through the type rather than the dataLogger instance,
                    // so a handler left attached would keep this form referenced after it closes.
                    BaseGui.DataLogger.accessLevelChangeEvent -= subscribedAccessLevelChangeDelegate;
                    subscribedAccessLevelChangeDelegate = null;
                }
                 
                // While heartbeatThreadRunning is set the close is deferred: closing is flagged and the one-second
                // timer calls Close again once heartbeatThreadRunning clears.
                if (heartbeatThreadRunning)
                {
                    
                    heartbeatKeepRunning = false;
                    // Cancelling here keeps the form open; the timer tick sees closing and calls
                    // Close again after heartbeatThreadRunning is cleared.
                    e.Cancel = true;
                    closing = true;
                }                
            }
            // The base handler runs only when neither the user prompt nor the heartbeat wait
            // cancelled the close.
            if (!e.Cancel)
            {
                base.SytaZoForm_FormClosing(sender, e);

            }
            dataLogger.DebugText(CommsLibrary.NotificationDetails.Level.Warning, "Exitting HyperNx FormClosing");
        }

        protected override void oneSecondTimer_Tick(object sender, EventArgs e)
        {
            // The base tick runs on every tick, including the ticks spent waiting to close.
            base.oneSecondTimer_Tick(sender, e);
            // Once closing is set, each tick either waits for heartbeatThreadRunning to clear or closes the form, and
            // nothing else on the tick runs.
            if (closing)
            {
                if (heartbeatThreadRunning)
                {
                    heartbeatKeepRunning = false;
                    return;
                }
                Close();
                return;
            }
            if (heartbeatLabel.Text == f.anh(47757))
            {
                heartbeatTimeLabel.Visible = true;
                // TimeSpan.Minutes and Seconds are components rather than totals, so an elapsed 1
                // h 2 min 5 s shows minutes as 2 and seconds as 5.
                TimeSpan elapsed = DateTime.Now - serialHeartbeatStartTime;
                int minutes = elapsed.Minutes;
                int seconds = elapsed.Seconds;
                heartbeatTimeLabel.Text = string.Concat(minutes.ToString(f.anh(47764)), f.anh(47761), seconds.ToString(f.anh(47775)), f.anh(47772));
                // The LED follows the parity of the seconds: 7 s gives Red and 8 s gives Off, so
                // it alternates on each tick.
                if (seconds % 2 == 1)
                {
                    heartbeatLed.State = DraveLia.Led.LedState.Red;
                }
                else
                {
                    heartbeatLed.State = DraveLia.Led.LedState.Off;
                }
            }
            else
            {
                heartbeatTimeLabel.Visible = false;
            }
        }

        private void ConnectionChanged(bool connected, string message, int code)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BaseGui.DataLogger.ConnectionDelegate d = new BaseGui.DataLogger.ConnectionDelegate(ConnectionChanged);
                Invoke(d, new object[] { connected, message, code });
                // Returning after Invoke makes the body below run only once, on the UI thread.
                return;
            }
            // This control needs a connection and, in addition, Tcp or Telnet mode; the controls
            // below need only a connection.
            ky.Enabled = connected && (dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.Tcp || dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.Telnet);
            tp.Enabled = connected;
            to.Enabled = connected;
            tn.Enabled = connected;
            ts.Enabled = connected;
            tz.Enabled = connected;
            tr.Enabled = connected;
            ty.Enabled = connected;
            tq.Enabled = connected;
            tx.Enabled = connected;
            tv.Enabled = connected;
            tw.Enabled = connected;
            uc.Enabled = connected;
            ub.Enabled = connected;
            if (connected)
            {
                hh = true;
                ParseSoftwareVersion(dataLogger.softwareVersionString);
                // Minor is scaled by 0.1 before comparing, so 1.5 gives 1.5 and takes the first
                // branch, while 1.6 gives 1.6 and takes the second.
                if (headMajor + headMinor * 0.1 < 1.6)
                {
                    si.Text = f.anh(47783);
                    sj.Visible = false;
                    sk.Visible = true;
                }
                else
                {
                    si.Text = f.anh(47788);
                    sj.Visible = true;
                    sk.Visible = false;
                }
                this.Text = f.anh(47804);
                float floatValue;
                // Only the success of the read is kept in ij; the value read is discarded. The
                // visibility below needs access level 2 or more as well as that success.
                ij = dataLogger.iSerial.GetParam(f.anh(47690), out floatValue);
                lt.Visible = (int)dataLogger.accessLevel >= 2 && ij;
                io = dataLogger.iSerial.GetParam(f.anh(47700), out floatValue);
                ud.Visible = (int)dataLogger.accessLevel >= 2 && io;
                int intValue;
                // Visibility depends only on whether the parameter could be read; intValue is not
                // used.
                ys.Visible = dataLogger.iSerial.GetParam(f.anh(47710), out intValue);
                string text;
                dataLogger.iSerial.GetParam(f.anh(47713), out text);
                // Only the text before the first '.' is compared, so for example "3.2.1" is
                // matched as "3".
                if (text.Split(new char[] { '.' })[0] == f.anh(47725))
                {
                    iy = true;
                    int enabled;
                    // ix is set true only when the read succeeds and the value equals 1; both flags
                    // must be set before ShowVbLaserModeOption is passed true.
                    ix = false;
                    if (dataLogger.iSerial.GetParam(f.anh(47722), out enabled) && 1 == enabled)
                    {
                        ix = true;
                    }
                }
                else
                {
                    iy = false;
                }
                // Both flags must be true. When iy is false, any earlier value of ix does not
                // matter.
                ShowVbLaserModeOption(iy & ix);
                // A failed transaction leaves uy.Text unchanged; either of the two fixed replies
                // blanks it.
                if (dataLogger.iSerial.Transaction(f.anh(47743), out text))
                {
                    if (text == f.anh(47622) || text == f.anh(47635))
                    {
                        uy.Text = "";
                    }
                    else
                    {
                        uy.Text = text;
                    }
                }
                // loadingControls is held true only while the photodiode controls are initialised and is
                // cleared straight after.
                loadingControls = true;
                InitPhotodiodesControls();
                loadingControls = false;
                // The flag is reset and then set if any of channels 1 to 6 reports presence; the
                // loop does not stop early, so every channel is queried.
                photodiodePresent = false;
                for (int channel = 1; channel <= 6; channel++)
                {
                    if (IsPhotodiodePresent(channel))
                    {
                        photodiodePresent = true;
                    }
                }
                vv.Enabled = true;
                sz.Enabled = true;
                vu.Enabled = true;
            }
            else
            {
                this.Text = f.anh(47804);
                ClearForm();
            }
            // The access-level event is set on both connect and disconnect.
            BaseGui.DataLogger.SetAccessLevelChangeEvent();
            if (!connected)
            {
                ClearForm();
            }
        }

        /// <summary>
        /// Returns true when the channel query succeeds and its reply is neither fixed reply; a
        /// true result also enables mi, which this method does not disable.
        /// </summary>
        private bool CheckChannel(int channel)
        {
            bool result = false;
            string command = f.anh(47651) + channel.ToString() + f.anh(47663);
            string reply = "";
            if (dataLogger.iSerial.Transaction(command, out reply) && reply != f.anh(47661) && reply != f.anh(47674))
            {
                result = true;
            }
            if (result)
            {
                mi.Enabled = true;
            }
            return result;
        }

        /// <summary>
        /// SNMPDirect reads a float parameter and treats -60000 or -1 as absent; other modes send a
        /// command and treat a failed transaction or either fixed reply as absent.
        /// </summary>
        private bool IsPhotodiodePresent(int channel)
        {
            bool result = false;
            if (dataLogger.connectionMode == BaseGui.DataLogger.ConnectionModes.SNMPDirect)
            {
                string paramName = f.anh(48122) + channel.ToString() + f.anh(48086);
                float value = -60000f;
                dataLogger.iSerial.GetParam(paramName, out value);
                if (value != -60000f && value != -1f)
                {
                    result = true;
                }
            }
            else
            {
                string command = f.anh(48074) + channel.ToString() + f.anh(48086);
                string reply = "";
                if (dataLogger.iSerial.Transaction(command, out reply) && reply != f.anh(48093) && reply != f.anh(48106))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Splitting on ',' and ':' turns the string into alternating parts, each part i being
        /// tested as a key with part i+1 as its value. For example "A: 1.6.3b" becomes "A" and
        /// "1.6.3b", and the value yields fields 1, 6 and 3.
        /// </summary>
        private void ParseSoftwareVersion(string versionString)
        {
            char[] separators = new char[] { ',', ':' };
            char[] trimChars = new char[] { '-', ' ' };
            string[] parts = versionString.Split(separators);
            int upperBound = parts.GetUpperBound(0);
            headVersion = "";
            headMajor = 0;
            headMinor = 0;
            headRevision = 0;
            headBuild = 0;
            // The loop stops before the last part, which is only read as a value; value parts are
            // tried as keys too, but act only if they match.
            for (int i = 0; i < upperBound; i++)
            {
                parts[i] = parts[i].Trim(trimChars);
                string[] fields = parts[i + 1].Trim(trimChars).Split(new char[] { '.' });
                int lastIndex;
                // With two or three fields, trailing non-digits are stripped from the last field,
                // so "3b" becomes "3"; with four fields nothing is stripped here.
                if (fields.GetUpperBound(0) == 2)
                {
                    lastIndex = 2;
                }
                else if (fields.GetUpperBound(0) == 1)
                {
                    lastIndex = 1;
                }
                else
                {
                    lastIndex = -1;
                }
                if (lastIndex > 0)
                {
                    while (fields[lastIndex].Length > 0 && !char.IsDigit(fields[lastIndex][fields[lastIndex].Length - 1]))
                    {
                        fields[lastIndex] = fields[lastIndex].Substring(0, fields[lastIndex].Length - 1);
                    }
                }
                string key = parts[i];
                if (key == f.anh(48007))
                {
                    if (fields.GetUpperBound(0) >= 2)
                    {
                        // headVersion is built before fields 0 and 1 lose a trailing non-digit; a
                        // failed TryParse leaves that part at 0.
                        headVersion = fields[0] + f.anh(48001) + fields[1] + f.anh(48001) + fields[2];
                        if (fields[0].Length > 0 && !char.IsDigit(fields[0][fields[0].Length - 1]))
                        {
                            fields[0] = fields[0].Substring(0, fields[0].Length - 1);
                        }
                        if (fields[1].Length > 0 && !char.IsDigit(fields[1][fields[1].Length - 1]))
                        {
                            fields[1] = fields[1].Substring(0, fields[1].Length - 1);
                        }
                        int.TryParse(fields[0], out headMajor);
                        int.TryParse(fields[1], out headMinor);
                        int.TryParse(fields[2], out headRevision);
                        // The build defaults to the revision, and a fourth field, when present,
                        // replaces it.
                        headBuild = headRevision;
                    }
                    if (fields.GetUpperBound(0) >= 3)
                    {
                        int.TryParse(fields[3], out headBuild);
                    }
                }
                else if (key == f.anh(48004))
                {
                    // Three fields set the beta value, and two fields set beta to 0; any other
                    // count leaves the osImage values as they were, since they are not reset at
                    // the start.
                    fields = parts[i + 1].Trim(trimChars).Split(new string[] { f.anh(48001), f.anh(48015) }, StringSplitOptions.None);
                    if (fields.GetUpperBound(0) == 2)
                    {
                        int.TryParse(fields[0], out osImageMajor);
                        int.TryParse(fields[1], out osImageMinor);
                        int.TryParse(fields[2], out osImageBeta);
                    }
                    else if (fields.GetUpperBound(0) == 1)
                    {
                        int.TryParse(fields[0], out osImageMajor);
                        int.TryParse(fields[1], out osImageMinor);
                        osImageBeta = 0;
                    }
                }
            }
        }
    }
}
