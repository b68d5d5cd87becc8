/*
 * Drives a device-status window on top of MonacoBaseGuiForm. The constructor subscribes three
 * DataLogger callbacks, and the closing handler unsubscribes them and clears their delegate
 * fields. Each callback returns at once if the form is disposed, and re-invokes itself on the UI
 * thread before it touches any control. When a live device that is not a file replay connects and
 * reports one of three Monaco product IDs, StartupStuff checks the bootloader string, the seed rep
 * rate and the access level; the same check gates the software-upgrade button. Incoming data
 * batches update the photodiode 3 readout, and access-level changes show or enable the seeder
 * burst-shape tool button.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CommsLibrary;
using DraveLia;
using BaseGui;


namespace MonacoGui
{
	/// <summary>
	/// Summary description for MonacoGuiForm.
	/// </summary>
	public class MonacoGuiForm : MonacoBaseGuiForm
	{
        #region Construction/destruction

        /// <summary>
        /// Runs the parameterless chain first, which builds the form with a null parent GUI form,
        /// then makes it a child of the given MDI form.
        /// </summary>
        public MonacoGuiForm(Form mdiParent): this() // creates child window within an MDI form
        {
            MdiParent = mdiParent;
        }

        /// <summary>
        /// A null argument selects the BaseGuiForm overload, so a standalone window has no parent
        /// GUI form.
        /// </summary>
        public MonacoGuiForm() : this(null)
		{
		}
        /// <summary>
        /// Set again on each qualifying connection and cleared after the next processed batch, so
        /// that one batch bypasses OnNewData's timestamp and assumed-value filter.
        /// </summary>
        private bool firstOnNewData = true;
		/// <summary>
		/// The delegates are kept in fields so the closing handler can remove the same instances;
		/// the access-level event is subscribed on the DataLogger type rather than on the
		/// dataLogger instance.
		/// </summary>
		public MonacoGuiForm(BaseGuiForm parentGuiForm): base(parentGuiForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // MonacoGui start stuff
            showDividedModeCheckBox = false;

			datasheetPath = "ftp://files.example/Common/private/testuser/SystemTesting/Monaco_Specific/SystemTestingSetup_v1p0/Monaco";
            datasheetSuffix = "Datasheet_.xls*";

            connectionDelegate = new DataLogger.ConnectionDelegate(ConnectionCallback);
            dataLogger.connectionEvent += connectionDelegate;
            onNewDataDelegate = new DataLogger.NewDataDelegate(OnNewData);
            dataLogger.newDataEvent += onNewDataDelegate;
            accessLevelChangeDelegate = new DataLogger.AccessLevelChangeDelegate(AccessLevelChangeCallback);
            DataLogger.accessLevelChangeEvent += accessLevelChangeDelegate;
		}
        #region window resizing handling

        /// <summary>
        /// Wired to the Shown event in InitializeComponent, so the control stack layout is captured
        /// once the window is first displayed.
        /// </summary>
        private void MonacoGuiForm_LocationChanged(object sender, EventArgs eventArgs)
        {
            controlStacks.CaptureLayout();
        }
        #endregion

        /// <summary>
        /// The base form calls this to open another window; passing this makes the current form the
        /// new window's parent GUI form.
        /// </summary>
        protected override BaseGuiForm CreateNewGuiWindow()
        {
            return new MonacoGuiForm(this);
        }

        /// <summary>
        /// Unsubscribes only when no handler has cancelled the close. Nulling each field makes
        /// later worker-thread calls to OnNewData and AccessLevelChangeCallback skip marshalling,
        /// and the null checks stop a repeated close from unsubscribing twice.
        /// </summary>
        private void MonacoGuiForm_Closing(object sender, FormClosingEventArgs eventArgs)
        {
            if(!eventArgs.Cancel)
            {
                if (connectionDelegate != null)
                {
                    dataLogger.connectionEvent -= connectionDelegate;
                    connectionDelegate = null;
                }
                if (onNewDataDelegate != null)
                {
                    dataLogger.newDataEvent -= onNewDataDelegate;
                    onNewDataDelegate = null;
                }
                if (accessLevelChangeDelegate != null)
                {
                    DataLogger.accessLevelChangeEvent -= accessLevelChangeDelegate;
                    accessLevelChangeDelegate = null;
                }
            }
        }
        #endregion

        private DataLogger.ConnectionDelegate connectionDelegate;

        /// <summary>
        /// Re-enters itself on the UI thread through Invoke, which blocks the calling thread until
        /// the UI handles it. Three things must hold: the connected flag, a live serial link, and
        /// no device-file replay. Only then does it re-arm firstOnNewData and, for the three Monaco
        /// product IDs, run StartupStuff with dialogs.
        /// </summary>
        private void ConnectionCallback(bool connected, string address, int retVal)
        {
            // we don't know the exact context so protect against window being closed
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                DataLogger.ConnectionDelegate d = new DataLogger.ConnectionDelegate(ConnectionCallback);
                Invoke(d, new Object[] { connected, address, retVal });
            }
            else
            {
                if (connected && dataLogger.iSerial.connected && (dataLogger.connectionMode != DataLogger.ConnectionModes.DEVICE_FILE))
                {
                    firstOnNewData = true;
                    if (dataLogger.productID == SqlCeWrapper.Products.Monaco || dataLogger.productID == SqlCeWrapper.Products.MonacoLFC || dataLogger.productID == SqlCeWrapper.Products.MonacoPlus)
                        StartupStuff(true);
                    //Empty. Nothing else to do here. Monaco doesn't need to
                    //do a major, minor, script check like Rhea or Bali does
                }
            }
        }
        /// <summary>
        /// Returns true only on paths that set jenkinsReleaseNotesSuffix; failures, warning-only
        /// paths and cancelled dialogs all return false. When confirm is false no dialog appears,
        /// so the two Yes/No/Cancel branches then also return false.
        /// </summary>
        private bool StartupStuff(bool confirm = true)
        {
            bool ret = false;
            string val;
            if (!dataLogger.iSerial.GetParam("bootloader", out val))
            {
                if (confirm)
                    MessageBox.Show(this, "Could not read bootloader version", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The bootloader string is upper-cased so the ZERNIKE and MONACOREGEN checks
                // ignore case; an empty string is reported the same way as a failed read.
                string upper = val.ToUpper();
                while (val != upper)
                    val = upper;
                if (val.Length > 0)
                {
                    // A ZERNIKE bootloader succeeds without any seed rep rate or access level
                    // check.
                    if (val.Contains("ZERNIKE"))
                    {
                        jenkinsReleaseNotesSuffix = "DEV.txt";
                        ret = true;
                    }
                    else
                    {
                        // The rate is read from the data logger only when no positive value is
                        // cached. Below SYS access, a rate that is still zero or less ends at the
                        // invalid-switch error.
                        if (lastValidSeedRepRate <= 0)
                            ReadSeedRepRateFromDatalogger(); // reads the seed laser rep rate from MCU to see if we have a valid switch setting
                        if (lastValidSeedRepRate > 0.0 || ((int)dataLogger.accessLevel >= (int)DataLogger.AccessLevels.SYS))
                        {
                            bool seedIs50 = false;
                            bool seedIsOther = false;
                            bool seedIs50ROnly = true;
                            // Classifies the cached rate. A rate of 48 to 52 kHz sets seedIs50 and
                            // seedIs50ROnly, while 55 to 65 sets seedIs50 only. Any other positive
                            // value, such as 53 or 70, sets seedIsOther. Zero or less leaves both
                            // flags false and can reach this point only at SYS access.
                            if (lastValidSeedRepRate >= 48 && lastValidSeedRepRate <= 52)
                            {
                                seedIs50ROnly = true;
                                seedIs50 = true;
                            }
                            else if (lastValidSeedRepRate >= 55 && lastValidSeedRepRate <= 65)
                            {
                                seedIs50ROnly = false;
                                seedIs50 = true;
                            }
                            else if (lastValidSeedRepRate > 0)
                                seedIsOther = true;
                            // A MONACOREGEN bootloader succeeds at once unless the rate is in the
                            // 48 to 52 band. For example, 60 takes this branch, while 50 falls to
                            // the next test, which succeeds only below ADMIN access.
                            if (val.Contains("MONACOREGEN") && (!seedIs50 || !seedIs50ROnly))
                            {
                                jenkinsReleaseNotesSuffix = "DEV.txt";
                                ret = true;
                            }
                            else if (val.Contains("MONACOREGEN") && (int)dataLogger.accessLevel < (int)DataLogger.AccessLevels.ADMIN)
                            {
                                jenkinsReleaseNotesSuffix = "DEV.txt";
                                ret = true;
                            }
                            else if (!seedIs50 && seedIsOther && (int)dataLogger.accessLevel >= (int)DataLogger.AccessLevels.ADMIN && (int)dataLogger.accessLevel < (int)DataLogger.AccessLevels.SYS)
                            {
                                if (confirm)
                                    MessageBox.Show(this, "Seed laser switch is in a mixed position, with " + lastValidSeedRepRate.ToString("0.0") + "kHz set in software and a different value set on the rep rate switch.\nUse at your own risk.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (seedIs50 == false && seedIsOther == false && (int)dataLogger.accessLevel >= (int)DataLogger.AccessLevels.ADMIN && (int)dataLogger.accessLevel < (int)DataLogger.AccessLevels.SYS)
                            {
                                if (confirm)
                                    MessageBox.Show(this, "Not enough valid seed laser rep rate readings received to judge which switch position is in use.\nUse at your own risk.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (seedIs50 && seedIs50ROnly && (int)dataLogger.accessLevel >= (int)DataLogger.AccessLevels.ADMIN)
                            {
                                if (confirm)
                                {
                                    DialogResult dlgResult = MessageBox.Show(this, "Select whether the default 50kHz settings or a higher frequency seed laser rep rate will be used:", "WARNING", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    if (dlgResult == DialogResult.Yes)
                                    {
                                        jenkinsReleaseNotesSuffix = "DEV.txt";
                                        ret = true;
                                    }
                                    else if (dlgResult == DialogResult.No)
                                    {
                                        jenkinsReleaseNotesSuffix = "DEV.txt";
                                        ret = true;
                                    }
                                }
                            }
                            else if ((int)dataLogger.accessLevel >= (int)DataLogger.AccessLevels.SYS)
                            {
                                if (confirm)
                                {
                                    DialogResult dlgResult = MessageBox.Show(this, "Connecting to a non-Monaco product.\nSelect which GUI to use:", "WARNING", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    if (dlgResult == DialogResult.Yes)
                                    {
                                        jenkinsReleaseNotesSuffix = "DEV.txt";
                                        ret = true;
                                    }
                                    else if (dlgResult == DialogResult.No)
                                    {
                                        jenkinsReleaseNotesSuffix = "DEV.txt";
                                        ret = true;
                                    }

                                }
                            }
                            else
                            {
                                if (confirm)
                                    MessageBox.Show(this, "Connecting to a non-Monaco product. Unable to proceed", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ret = false;
                            }
                        }
                        else
                        {
                            if (confirm)
                                MessageBox.Show(this, "Invalid seed laser rep rate switch setting. Unable to proceed", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ret = false;
                        }
                    }
                }
                else if (confirm)
                    MessageBox.Show(this, "Could not read bootloader version", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        private DataLogger.NewDataDelegate onNewDataDelegate;
        /// <summary>
        /// Handles a batch of logged parameters. After the form has closed, a call from another
        /// thread finds the delegate field null and drops the batch instead of invoking.
        /// </summary>
        public void OnNewData(LogDataList paramsList)
        {
            //see if the gui has been closed so we dont get a "object has been disposed" error
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                if (onNewDataDelegate != null)
                {
                    DataLogger.NewDataDelegate d = new DataLogger.NewDataDelegate(OnNewData);
                    Invoke(d, new Object[] { paramsList });
                }
            }
            else if (paramsList != null)
            {
                // onNewDataRunning counts calls in progress. The catch-all lets an exception in
                // one parameter still reach the decrement and the reset of firstOnNewData, but it
                // abandons the rest of the batch.
                onNewDataRunning++;
                try
                {
                    for (LinkedListNode<LogData> node = paramsList.First; node != null; node = node.Next)
                    {
                        LogData param = node.Value;
                        // A parameter is used if it was not assumed and is either at least as new
                        // as the list timestamp or a temp_processor reading. Device-file replay
                        // and the first batch after connecting accept every parameter, and invalid
                        // data is then skipped.
                        if (((param.timeStamp >= paramsList.timeStamp || param.param.StartsWith("temp_processor")) && !param.assumedValue) || dataLogger.connectionMode == DataLogger.ConnectionModes.DEVICE_FILE || firstOnNewData)
                        {
                            if (param.dataValid)
                            {
                                switch(param.param)
                                {
                                    case "pd3v": // photodiode 3 current
                                        pd3v = node.Value.data;
                                        photodiode3VoltageLabel.Text = pd3v.ToString("0.0000") + "V";
                                        diode3ServoPhotodiodeLabel.Text = photodiode3VoltageLabel.Text;
                                        photodiode3Button.Enabled = true;
                                        photodiodeAllButton.Enabled = true;
                                        // Above 0.1 V the LED is green, so 0.0800 V shows red and
                                        // 0.1500 V shows green; both buttons are enabled as soon
                                        // as any valid reading arrives.
                                        if (pd3v > 0.1)
                                            photodiode3Led.State = Led.LedState.GREEN_ON;
                                        else
                                            photodiode3Led.State = Led.LedState.RED_ON;
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    dataLogger.DebugText(NotificationDetails.Level.ERROR, "\tException caught while processing new data: " + e);
                }
                firstOnNewData = false;
                onNewDataRunning--;
            }
        }

        private DataLogger.AccessLevelChangeDelegate accessLevelChangeDelegate;
        /// <summary>
        /// Shows the burst-shape tool only while connected at ADMIN access or above. It is enabled
        /// when the head PCBA version compares at or above V5.00 as a string, e.g. V5.10 but not
        /// V4.90. The stack layout is refreshed afterwards.
        /// </summary>
        private void AccessLevelChangeCallback()
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                if (accessLevelChangeDelegate != null)
                {
                    DataLogger.AccessLevelChangeDelegate d = new DataLogger.AccessLevelChangeDelegate(AccessLevelChangeCallback);
                    Invoke(d);
                }
            }
            else
            {
                seederBurstShapeToolButton.Visible = dataLogger.iSerial.connected && (int)dataLogger.accessLevel >= (int)DataLogger.AccessLevels.ADMIN;

                seederBurstShapeToolButton.Enabled = headPcbaMajor.CompareTo("V5.00") >= 0;
                controlStacks.UpdateLayout();
            }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl.SuspendLayout();
            this.temperatureTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processorLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).BeginInit();
            this.currentTabPage.SuspendLayout();
            this.diode3GroupBox.SuspendLayout();
            this.photodiode3GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode3Led)).BeginInit();
            this.photodiode2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2Led)).BeginInit();
            this.photodiode1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1Led)).BeginInit();
            this.photodiode4GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode4Led)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeSLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateServoLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoLed)).BeginInit();
            this.photodiodesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2GainUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2ThresholdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1GainUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1ThresholdUpDown)).BeginInit();
            this.statusGroupBox.SuspendLayout();
            this.faultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3RatedCurrentSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // MonacoGuiForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 548);
            this.Name = "MonacoGuiForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MonacoGuiForm_Closing);
            this.Shown += new System.EventHandler(this.MonacoGuiForm_LocationChanged);
            this.tabControl.ResumeLayout(false);
            this.temperatureTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.processorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).EndInit();
            this.currentTabPage.ResumeLayout(false);
            this.diode3GroupBox.ResumeLayout(false);
            this.diode3GroupBox.PerformLayout();
            this.photodiode3GroupBox.ResumeLayout(false);
            this.photodiode3GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode3Led)).EndInit();
            this.photodiode2GroupBox.ResumeLayout(false);
            this.photodiode2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2Led)).EndInit();
            this.photodiode1GroupBox.ResumeLayout(false);
            this.photodiode1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1Led)).EndInit();
            this.photodiode4GroupBox.ResumeLayout(false);
            this.photodiode4GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode4Led)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeSLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateServoLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seedServoLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3ServoLed)).EndInit();
            this.photodiodesTabPage.ResumeLayout(false);
            this.photodiodesTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2GainUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode2ThresholdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1GainUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photodiode1ThresholdUpDown)).EndInit();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.faultsGroupBox.ResumeLayout(false);
            this.faultsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diode3RatedCurrentSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode3CurrentLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region generic packet handling

		/// <summary>
		/// Runs the startup check with dialogs again and starts the base upgrade only when that
		/// check returns true.
		/// </summary>
		protected override void softwareUpgradeButton_Click(object sender, System.EventArgs e)
		{
            if (StartupStuff(true))
			    base.softwareUpgradeButton_Click (sender, e);
		}

		/// <summary>
		/// Takes the upgrade form built by the base class and changes only one setting: it turns on
		/// the multiple-FPGA-file check.
		/// </summary>
		protected override ToradexUpgradeForm CreateToradexUpgradeForm()
		{
			ToradexUpgradeForm toradexUpgradeForm = base.CreateToradexUpgradeForm();
            toradexUpgradeForm.checkForMultipleFpgaFiles = true;
			return toradexUpgradeForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components only on explicit disposal, not from a finalizer, before
			// the base class disposes its own resources.
			if( disposing )
			{
		        if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
		#endregion
	}

}
