/*
 * Sets up a control-panel form on top of ZenredorNxBaseGuiForm. Every constructor ends up in the
 * one that takes a BaseGuiForm parent. That constructor builds the designer layout, names the help
 * file, hides the datasheet button and moves the email button into its place. The form subscribes
 * to DataLogger's access-level change event, so the control stacks are laid out again whenever
 * access changes, and it unsubscribes when a close goes ahead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DraveLia;
using VelmeRix;
using BaseGui;
using BravoVel;

namespace BravoVel
{
	/// <summary>
	/// BravoVelForm displays a control panel for use with the ZenredorNX Controller. It includes controls for 
	/// monitoring and changing parameters as well as a status display.
	/// </summary>

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]	// Prevents AddIn from exposing internal functions and properties to COM client.
	public class BravoVelForm : ZenredorNxBaseGuiForm
	{
		/// <summary>
		/// Kept so that the same delegate instance can be removed from the event on close. It is
		/// set to null at that point, which also stops UpdateControlStacksLayout from marshalling
		/// any later calls.
		/// </summary>
		private DataLogger.AccessLevelChangeDelegate accessLevelChangeDelegate;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/////////////////////////////////////////////////////////////////////////////////////
		// Constructor and Destructor
		/////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// BravoVelForm constructor.
		/// </summary>
        /// <param name="mdiParent">The form used as the multiple-document-interface window (if one is). This allows the GUI to be opened as a separate window of the MDI form.</param>
		public BravoVelForm(System.Windows.Forms.Form mdiParent) :	// for use with MDI
			this((BaseGuiForm)null)	
		{
			// Assigned after the chained constructor has built the whole form, so the window opens
			// inside the given MDI parent.
			this.MdiParent = mdiParent;
		}
		public BravoVelForm() :		// Default constructor
			this((BaseGuiForm)null)
		{
		}
		public BravoVelForm(BaseGuiForm parentGuiForm) :
			base(parentGuiForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Specify name of help file to display
			manifestID = "BravoVel.chm";

			// Hide 'Laser Datasheet' link
			laserDatasheetButton.Visible = false;
			emailAuthorButton.Top = laserDatasheetButton.Top;

			accessLevelChangeDelegate = new DataLogger.AccessLevelChangeDelegate(UpdateControlStacksLayout);
			DataLogger.accessLevelChangeEvent += accessLevelChangeDelegate;
		}
		/// <summary>
		/// Gives the base class a new window of this same type, with this form passed in as its
		/// parent.
		/// </summary>
		protected override BaseGuiForm CreateNewGuiWindow()
		{
			return new BravoVelForm(this);
		}

        private void CaptureLayout(object sender, EventArgs e)
		{
			controlStacks.CaptureLayout();
		}

		/// <summary>
		/// Updates the control stack layout when access level changes.
		/// </summary>
		private void UpdateControlStacksLayout()
		{
			// The loop runs at most once, because every branch ends in break. A disposed form
			// skips the update entirely. A call from a thread other than the one that owns the
			// form is sent again through Invoke, which blocks until the UI thread has run the
			// update.
			while(!this.IsDisposed)
			{
				if(this.InvokeRequired)
				{
					// Once Close_Event has cleared the delegate, calls from other threads are
					// dropped instead of being invoked.
					if(accessLevelChangeDelegate != null)
					{
						DataLogger.AccessLevelChangeDelegate invoke = new DataLogger.AccessLevelChangeDelegate(UpdateControlStacksLayout);
						this.Invoke(invoke);
					}
					break;
				}

				controlStacks.UpdateLayout();
				break;
			}
		}

		/// <summary>
		/// Unregister all delegate events that reference this form and clean up variables.
		/// </summary>
		private void Close_Event(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(!e.Cancel)
			{
                // The event is reached through the DataLogger type, so it is static. If the
                // handler stayed attached, it would keep this form alive and still receiving
                // notifications after it closed.
                if(accessLevelChangeDelegate != null)
				{
                    DataLogger.accessLevelChangeEvent -= accessLevelChangeDelegate;
				}
                accessLevelChangeDelegate = null;
			}
		}

		/// <summary>
		/// Overrides Form's Dispose method to dispose the form's unmanaged resources.
		/// </summary>
		/// <param name="disposing">a value indicating whether dispose is due to garbage collection or Dispose() direct call.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TabControl localTabControl = tabControl;
			localTabControl.SuspendLayout();
			System.Windows.Forms.TabPage localTempTabPage = temperatureTabPage;
			localTempTabPage.SuspendLayout();
			System.Windows.Forms.TabPage localTrigTabPage = triggeringTabPage;
			localTrigTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.currentPercentUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.processorLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diode1CurrentPercentUpDown)).BeginInit();
			this.triggerServiceGroupBox.SuspendLayout();
			this.groupBox29.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tepioffmaxUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tepirdmaxUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tepirdUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bpUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.systemFaultsGroup.SuspendLayout();
			this.laserOutputGroup.SuspendLayout();
			this.triggerCustomerGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tepioffUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thtUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rfatUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pepUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtoUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thmtUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rtoUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rsUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tomaxUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tominUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rlUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pddtUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pditUpDown)).BeginInit();
			this.baseplateTemperatureGroupBox.SuspendLayout();
			this.thgFhgGroupBox.SuspendLayout();
			this.shgTempGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.thgFhgSetUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thgFhgLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.baseplateTempLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repRateUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faultsLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// connectionText1
			// 
			this.connectionText1.Size = new System.Drawing.Size(206, 13);
            this.connectionText1.Text = "Hit <Ctrl>+<s> to choose a serial port.";
			// 
			// BravoVelForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(398, 513);
			this.MinimumSize = new System.Drawing.Size(414, 552);
			this.Name = "BravoVelForm";
			this.Text = "ZenredorNxController.exe";
			localTabControl.ResumeLayout(false);
			localTempTabPage.ResumeLayout(false);
			localTrigTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.currentPercentUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.processorLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diode1CurrentPercentUpDown)).EndInit();
			this.triggerServiceGroupBox.ResumeLayout(false);
			this.triggerServiceGroupBox.PerformLayout();
			this.groupBox29.ResumeLayout(false);
			this.groupBox29.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tepioffmaxUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tepirdmaxUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tepirdUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bpUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.systemFaultsGroup.ResumeLayout(false);
			this.systemFaultsGroup.PerformLayout();
			this.laserOutputGroup.ResumeLayout(false);
			this.laserOutputGroup.PerformLayout();
			this.triggerCustomerGroupBox.ResumeLayout(false);
			this.triggerCustomerGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tepioffUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thtUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rfatUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pepUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtoUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thmtUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rtoUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rsUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tomaxUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tominUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rlUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pddtUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pditUpDown)).EndInit();
			this.baseplateTemperatureGroupBox.ResumeLayout(false);
			this.baseplateTemperatureGroupBox.PerformLayout();
			this.thgFhgGroupBox.ResumeLayout(false);
			this.thgFhgGroupBox.PerformLayout();
			this.shgTempGroupBox.ResumeLayout(false);
			this.shgTempGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.thgFhgSetUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thgFhgLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.baseplateTempLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repRateUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faultsLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
