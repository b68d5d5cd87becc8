/*
 * Adapts the main form to the connected device and the user's access level. Connection,
 * access-level and power-meter callbacks can arrive off the UI thread, so each handler first
 * marshals itself onto the form with Invoke. On connect, the handler reads the serial number and
 * version strings and derives which optional hardware is fitted from the product ID. Those flags
 * then drive which group boxes, tabs, combo items and tool buttons are shown. Closing can be
 * postponed: FormClosing cancels itself while a power meter or polling is active, and the
 * one-second timer completes the close once both clear.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using BaseGui;
using CommsLibrary;

namespace BravoVel
{
    public partial class ZenredorNxBaseGuiForm : BaseGuiForm
    {
	    /// <summary>
	    /// Sets read-only, visible and tab-page state from dataLogger.accessLevel and
	    /// connectionMode; the invoked branch returns straight away, so the code after the if/else
	    /// runs only on the UI thread.
	    /// </summary>
	    private void UpdateAccessControls()
		{
			if (this.IsDisposed) return;
			if (this.DesignMode) return;
			if (InvokeRequired)
			{
				// connectionDelegate is set to null when the form closes, so a background call
				// that arrives after that point is dropped instead of invoked on a closing form.
				if (connectionDelegate == null) return;
				DataLogger.AccessLevelChangeDelegate Adc = new DataLogger.AccessLevelChangeDelegate(UpdateAccessControls);
				Invoke(Adc);
				return;
			}
			else
			{
				// The crystal-offset fields are editable only above Employee and outside
				// Simulation; the THG/FHG field follows the same rule.
				crystalOffsetUpDown.ReadOnly = (dataLogger.accessLevel <= DataLogger.AccessLevels.Employee) || (dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation);
				thgFhgSetUpDown.ReadOnly = crystalOffsetUpDown.ReadOnly;
				rodTempGroupBox.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.Employee;

				// The LED tooltips are cleared whenever the offset fields are read-only, so the
				// hint only appears when editing is possible.
				if (crystalOffsetUpDown.ReadOnly)
				{
					SetToolTip(baseplateStatusLed, "");
					SetToolTip(thgFhgLed, "");
				}
				else
				{
					SetToolTip(baseplateStatusLed, StringTable.GetString(28781));
					SetToolTip(thgFhgLed, StringTable.GetString(28781));
				}

                // The second crystal tab is removed below Support and put back at index 2 at
                // Support or higher; the Contains check keeps it from being inserted twice.
                if (dataLogger.accessLevel < DataLogger.AccessLevels.Support)
                    tabControl.TabPages.Remove(crystalTabPage2);
                else if (!tabControl.TabPages.Contains(crystalTabPage2))
                    tabControl.TabPages.Insert(2, crystalTabPage2);

				// The photodiode and crystal controls use a stricter threshold than the offset
				// fields: Support or higher, and not in Simulation.
				photodiodeUpDown.ReadOnly = ((dataLogger.accessLevel < DataLogger.AccessLevels.Support) ||
															(dataLogger.connectionMode == DataLogger.ConnectionModes.Simulation));
				shgPercentUpDown.ReadOnly = photodiodeUpDown.ReadOnly;
				crystalUpDown.ReadOnly = photodiodeUpDown.ReadOnly;
				photodiodeCurrentUpDown.ReadOnly = photodiodeUpDown.ReadOnly;
				photodiodeOffsetUpDown.ReadOnly = photodiodeUpDown.ReadOnly;
			}
			EnableToolButtons();
            triggerServiceGroupBox.Visible = dataLogger.accessLevel >= DataLogger.AccessLevels.Support;
			// Any access change marks the crystal map as out of date.
			crystalMapUpToDate = false;
		}

		/// <summary>
		/// Recomputes the visibility and enabled state of the tool buttons from the connection
		/// flag, the mode and the access level. Most buttons require both a live serial connection
		/// and a non-Simulation mode.
		/// </summary>
		protected virtual void EnableToolButtons()
		{
			bool isConnected = dataLogger.iSerial.connected;
			bool isNotSimulation = dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation;
			bool isInviewOrHigher = dataLogger.accessLevel >= DataLogger.AccessLevels.Inview;
			bool isSupportOrHigher = dataLogger.accessLevel >= DataLogger.AccessLevels.Support;
			bool isFactoryOrHigher = dataLogger.accessLevel >= DataLogger.AccessLevels.Factory;
			bool isNotPlayback = dataLogger.connectionMode != DataLogger.ConnectionModes.Playback;
			// Service and ServiceSim both count as service mode, and calibration is enabled only
			// in one of these modes.
			bool isServiceMode = (DataLogger.ConnectionModes.Service == dataLogger.connectionMode) ||
								 (DataLogger.ConnectionModes.ServiceSim == dataLogger.connectionMode);
		
			softwareUpgradeButton.Visible = isConnected && isNotSimulation && isInviewOrHigher && isNotPlayback;
			calibrationButton.Enabled = isConnected && isNotSimulation && isServiceMode && isNotPlayback;
			// The crystal map button also depends on thgInstalled or axInstalled, which
			// OnConnectionChanged sets from the product ID.
			crystalMapButton.Visible = isConnected && isNotSimulation && isSupportOrHigher && 
									   isNotPlayback && (thgInstalled || axInstalled);
			changeSerialNumberButton.Visible = isConnected && isNotSimulation && isFactoryOrHigher &&
											   isNotPlayback;

			thermaTrackToolButton.Visible = isConnected && isNotSimulation && isSupportOrHigher;
			eventLogButton.Visible = isConnected && isNotSimulation && isSupportOrHigher;

			lookupTableButton.Visible = isConnected && isNotSimulation && isSupportOrHigher;
			configurationToolButton.Visible = isConnected && isNotSimulation && isSupportOrHigher;

			timezoneToolButton.Enabled = isConnected && isNotSimulation;
            powerCalibrationToolButton.Enabled = isConnected && isNotSimulation;
			snapshotsButton.Enabled = isConnected && isNotSimulation && isNotPlayback;
           
			// This button does not depend on the connection; it is shown by access level alone and
			// enabled by the static intranet flag.
			wrikeButton.Visible = isSupportOrHigher;
            wrikeButton.Enabled = DataLogger.connectedToIntranet;

		}

        /// <summary>
        /// After the base update, grows the form when the heartbeat picture extends past the faults
        /// group. For example, if Bottom is 120 and ClientSize.Height is 110, grow is 12.
        /// </summary>
        protected override void UpdateHeartBeatDisplay()
        {
            base.UpdateHeartBeatDisplay();
            // Nothing is adjusted while the form is shorter than its minimum size.
            if (Height >= MinimumSize.Height)
            {
                if (heartBeatPictureBox.Bottom + 2 > systemFaultsGroup.ClientSize.Height && heartBeatPictureBox.Visible)
                {
                    int grow = heartBeatPictureBox.Bottom - systemFaultsGroup.ClientSize.Height + 2;
                    Height += grow;
                    // Raises the minimum height by the same amount so the heartbeat picture cannot
                    // be clipped later.
                    MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + grow);
                }
            }
        }
        /// <summary>
        /// Marshals to the UI thread. Only a disconnect changes the display, resetting the external
        /// power text; a connect leaves it unchanged.
        /// </summary>
        private void UpdatePowerMeterConnection(bool Connected, bool PowerMeterConnected)
		{
			if (this.IsDisposed) return;
			if (InvokeRequired)
			{
				DataLogger.PowerMeterConnectionDelegate pmcd = new DataLogger.PowerMeterConnectionDelegate(UpdatePowerMeterConnection);
				Invoke(pmcd, new object[] {Connected, PowerMeterConnected});
			}
			else
			{
				if (!Connected)
				{
					externalPowerText.Text = StringTable.GetString(28750);
				}
            }
        }
        /// <summary>
        /// Decides whether the connection form may open, first asking the device for two
        /// configuration parameters.
        /// </summary>
        protected override bool CanShowConnectionForm()
        {
            int ConfigTest = 0;
            int ConfigRun = 0;
            // In Simulation and Demo modes neither GetParam runs, so both values stay 0 and the
            // method returns true below. In any other mode, failing to read either value returns
            // false; if the first read fails, the second is not attempted.
            if ((dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation &&
                 dataLogger.connectionMode != DataLogger.ConnectionModes.Demo &&
                 !dataLogger.iSerial.GetParam(StringTable.GetString(28763), out ConfigTest)) ||
                (dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation &&
                 dataLogger.connectionMode != DataLogger.ConnectionModes.Demo &&
                 !dataLogger.iSerial.GetParam(StringTable.GetString(30631), out ConfigRun)))
            {
                return false;
            }

            // A test value of zero or less needs no confirmation.
            if (ConfigTest <= 0)
                return true;

            // With a positive test value the user must confirm; Cancel leaves the connection form
            // closed.
            if (MessageBox.Show(this, StringTable.GetString(30627),
                    StringTable.GetString(30464), MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) != DialogResult.OK)
            {
                return false;
            }

            string response;
            // When the run value is nonzero, a transaction is sent first. It must succeed and
            // return an empty response, or an error is shown.
            if (ConfigRun != 0 &&
                (!dataLogger.iSerial.Transaction(StringTable.GetString(30480), out response) || response != ""))
            {
                MessageBox.Show(this, StringTable.GetString(30533),
                    StringTable.GetString(30464), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            // The final transaction succeeds only with an empty response; anything else shows an
            // error and returns false.
            if (dataLogger.iSerial.Transaction(StringTable.GetString(30493), out response) && response == "")
                return true;

            MessageBox.Show(this, StringTable.GetString(30566),
                StringTable.GetString(30464), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false; 
        }

		/// <summary>
		/// May cancel the close. The device test-state check runs only for a top-level form (no
		/// parentGuiForm) that is not already closing.
		/// </summary>
		protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			dataLogger.DebugText(NotificationDetails.Level.Debug, StringTable.GetString(30373));
			if (parentGuiForm == null && !closing)
			{
				if (dataLogger.connectionMode != DataLogger.ConnectionModes.Simulation &&
				    dataLogger.iSerial.GetParam(StringTable.GetString(30345), out int isTest))
				{
					dataLogger.DebugText(NotificationDetails.Level.Debug, StringTable.GetString(30357) + isTest.ToString());
					// With the test flag set and a state of 1, the user is asked to confirm. OK
					// sends a transaction and disables the heartbeat only on an empty response;
					// Cancel aborts the close. Any other state just disables the heartbeat.
					if (isTest > 0 && dataLogger.iSerial.GetParam(StringTable.GetString(30432), out int testState))
					{
						dataLogger.DebugText(NotificationDetails.Level.Debug, StringTable.GetString(30444) + testState.ToString());
						if (testState == 1)
						{
							if (MessageBox.Show(this, StringTable.GetString(30459),
									StringTable.GetString(30221), MessageBoxButtons.OKCancel,
									MessageBoxIcon.Question) ==
							    DialogResult.OK)
							{
								if (dataLogger.iSerial.Transaction(StringTable.GetString(30227), out string response))
								{
									if (response == "")
										DisableHeartbeat();
								}
							}
							else
							{
								e.Cancel = true;
							}
						}
						else
						{
							DisableHeartbeat();
						}
					}
				}
			}

			// Unsubscribing sets each delegate to null. That null is what UpdateAccessControls
			// checks to ignore late background calls.
			if (!e.Cancel)
			{
				if (connectionDelegate != null)
				{
					dataLogger.connectionEvent -= connectionDelegate;
					connectionDelegate = null;
				}
				if (newDataDelegate != null)
				{
					dataLogger.newDataEvent -= newDataDelegate;
					newDataDelegate = null;
				}
				if (accessLevelDelegate != null)
				{
					DataLogger.accessLevelChangeEvent -= accessLevelDelegate;
					accessLevelDelegate = null;
				}

				// While a power meter or polling is active, the close is cancelled and closing is
				// set to true. oneSecondTimer_Tick keeps clearing the two flags and calls Close
				// once both flags are false; that second pass skips the test-state check.
				if (isPowerMeterConnected || isPollingActive)
				{
					isStateResetPending = false;
					isOptimizing = false;
					e.Cancel = true;
					closing = true;
				}
			}

			// The base handler runs only when nothing above cancelled the close.
			if (!e.Cancel)
				base.SytaZoForm_FormClosing(sender, e);
			dataLogger.DebugText(NotificationDetails.Level.Debug, StringTable.GetString(30236));
		}

		/// <summary>
		/// Handles connect and disconnect on the UI thread. The call to SetAccessLevelChangeEvent
		/// sits outside the if/else, so a marshalled call reaches it twice: once inside the invoked
		/// call and once after Invoke returns.
		/// </summary>
		private void OnConnectionChanged(bool connected, string idString, int heartBeat)
		{
			if (this.IsDisposed) return;
			if (this.InvokeRequired)
			{
				DataLogger.ConnectionDelegate Cd = new DataLogger.ConnectionDelegate(OnConnectionChanged);
				this.Invoke(Cd, new object[] {connected, idString, heartBeat});
			}
			else
			{
				ZenredorNxBaseGuiForm form = this;
                form.EnableToolButtons();
				if (connected)
				{
					this.isFirstLoad = true;
					// A failed read, or a value equal to the table string, leaves serialNumberText
					// empty, which UpdateAboutTab treats as the generic case. The result is saved
					// to the registry so the disconnected title can reuse it.
					if (dataLogger.iSerial.GetParam(StringTable.GetString(30285), out this.serialNumberText) == false ||
					    this.serialNumberText == StringTable.GetString(30292)) this.serialNumberText = "";
					Registry.SetValue(
						StringTable.GetString(30115),
						StringTable.GetString(30099), this.serialNumberText);
					UpdateAboutTab();
					ParseSoftwareVersion(dataLogger.softwareVersionString);
					if (dataLogger.iSerial.GetParam(StringTable.GetString(30109), out this.hardwareVersionString))
						ParseHardwareVersion(this.hardwareVersionString);

					// Defaults assume SHG, THG and two diodes, without AX. The switch only narrows
					// these per product. For example, Helix5tsb gives THG false, AX true and one
					// diode, so the THG/FHG box still shows with the AX caption.
					shgInstalled = true;
					thgInstalled = true;
					axInstalled = false;
					twoDiodesInstalled = true;
					switch (dataLogger.productID)
					{
						case SqlCeWrapper.Products.Genis5b:
						case SqlCeWrapper.Products.W128i5b:
							twoDiodesInstalled = true;
							break;
						case SqlCeWrapper.Products.Helix5hb:
						case SqlCeWrapper.Products.Aerix5hb:
						case SqlCeWrapper.Products.Helix:
							twoDiodesInstalled = false;
							break;
						case SqlCeWrapper.Products.Helix5thb:
						case SqlCeWrapper.Products.Aerix5thb:
							thgInstalled = false;
							break;
						case SqlCeWrapper.Products.Helix5thsb:
						case SqlCeWrapper.Products.Aerix5thsb:
							thgInstalled = false;
							twoDiodesInstalled = false;
							break;
						case SqlCeWrapper.Products.Helix5tsb:
							thgInstalled = false;
							axInstalled = true;
							twoDiodesInstalled = false;
							break;
						case SqlCeWrapper.Products.Helix5sb:
							shgInstalled = false;
							thgInstalled = false;
							break;
						case SqlCeWrapper.Products.Helix5ssb:
							shgInstalled = false;
							thgInstalled = false;
							twoDiodesInstalled = false;
							break;
						case SqlCeWrapper.Products.Genis5bLf:
							twoDiodesInstalled = false;
							break;
						case SqlCeWrapper.Products.Helix5hsb:
							twoDiodesInstalled = false;
							shgInstalled = true;
							thgInstalled = false;
							break;
						default:
							break;
					}
				
					if (twoDiodesInstalled)
					{
						diodesGroupBox.Text = StringTable.GetString(30105);
					}
					else
					{
						diodesGroupBox.Text = StringTable.GetString(30176);
					}

					if (axInstalled)
					{
						thgFhgGroupBox.Text = StringTable.GetString(30186);
					}
					else
					{
						thgFhgGroupBox.Text = StringTable.GetString(30148);
					}

					thgFhgGroupBox.Visible = thgInstalled || axInstalled;
					shgTempGroupBox.Visible = shgInstalled;

					diode2GroupBox.Visible = twoDiodesInstalled;
					diode12CurrentGraphButton.Visible = twoDiodesInstalled;
					diode12CurrentGraphLabel.Visible = twoDiodesInstalled;

					// The crystal tab is inserted at index 5 when THG or AX is fitted and removed
					// otherwise; the Contains checks keep either action from repeating.
					if (thgInstalled || axInstalled)
					{
						if (!tabControl.TabPages.Contains(crystalTabPage))
							tabControl.TabPages.Insert(5, crystalTabPage);
					}
					else
					{
						if (tabControl.TabPages.Contains(crystalTabPage))
							tabControl.TabPages.Remove(crystalTabPage);
					}

					// The power-meter list is rebuilt on each connect. The third item is added
					// only when SHG is the sole harmonic fitted.
					pmComboBox.Items.Clear();
					pmComboBox.Items.Add(StringTable.GetString(30174));
					pmComboBox.Items.Add(StringTable.GetString(29989));
					if (shgInstalled && !thgInstalled && !axInstalled)
					{
						pmComboBox.Items.Add(StringTable.GetString(29999));
					}
					pmComboBox.Items.Add(StringTable.GetString(29994));

					// Depends on headMajor and headMinor, so it must run after
					// ParseSoftwareVersion above.
					AdjustTriggerCustomerGroupBox();
                }
                else
                {
                    // While disconnected, the title comes from the model stored in the registry on
                    // the last connect, or a fixed string if nothing is stored.
                    string storedModel = Registry.GetValue(StringTable.GetString(30115),
                        StringTable.GetString(30099), "") as string;
                    if (string.IsNullOrEmpty(storedModel))
                        this.Text = StringTable.GetString(30015);
                    else
                        this.Text = storedModel + StringTable.GetString(29971);
                    ClearForm();
                }
				if (ParentForm != null) ParentForm.Text = this.Text;
            }
            DataLogger.SetAccessLevelChangeEvent();
		}

		/// <summary>
		/// Shows the extra trigger controls for head firmware 1.173 or later on two-diode units.
		/// For example, 1.172 hides them, while 1.173 and 2.0 show them.
		/// </summary>
		protected void AdjustTriggerCustomerGroupBox()
		{
			if (((headMajor > 1) || ((headMajor == 1) && (headMinor >= 173))) && twoDiodesInstalled)
			{
				// The pdComboBox item marks whether the controls are currently shown. Checking it
				// keeps the group-box height and position adjustments from being applied twice in
				// the same direction.
				if (!pdComboBox.Items.Contains(StringTable.GetString(30060)))
				{
					pdComboBox.Items.Add(StringTable.GetString(30060));
					tepenCheckBox.Visible = true;
					tepioffUpDown.Visible = true;
					tepirdUpDown.Visible = true;
					tepioffmaxUpDown.Visible = true;
					tepirdmaxUpDown.Visible = true;
					tepenLabel.Visible = true;
					tepioffLabel.Visible = true;
					tepirdLabel.Visible = true;
					tepioffDescLabel.Visible = true;
					tepirdDescLabel.Visible = true;
					tepioffmaxLabel.Visible = true;
					tepirdmaxLabel.Visible = true;
					tepioffmaxDescLabel.Visible = true;
					tepirdmaxDescLabel.Visible = true;
					tepioffmaxUpDown.Visible = true;
					tepirdmaxUpDown.Visible = true;
					
					// The customer box grows by the height of the added rows, and the service box
					// moves down by the same amount and grows by its own extra rows. The removal
					// branch subtracts exactly these amounts.
					triggerCustomerGroupBox.Height += tepirdUpDown.Bottom - bpUpDown.Bottom;
					triggerServiceGroupBox.Top += tepirdUpDown.Bottom - bpUpDown.Bottom;
					triggerServiceGroupBox.Height += tepirdmaxUpDown.Bottom - thmtUpDown.Bottom;
				}
			}
			else
			{
				if (pdComboBox.Items.Contains(StringTable.GetString(30060)))
				{
					pdComboBox.Items.Remove(
						StringTable.GetString(30060));
					tepenCheckBox.Visible = false;
					tepioffUpDown.Visible = false;
					tepirdUpDown.Visible = false;
					tepioffmaxUpDown.Visible = false;
					tepirdmaxUpDown.Visible = false;
					tepenLabel.Visible = false;
					tepioffLabel.Visible = false;
					tepioffDescLabel.Visible = false;
					tepirdDescLabel.Visible = false;
					tepirdLabel.Visible = false;
					tepioffmaxLabel.Visible = false;
					tepirdmaxLabel.Visible = false;
					tepioffmaxDescLabel.Visible = false;
					tepirdmaxDescLabel.Visible = false;
					tepioffmaxUpDown.Visible = false;
					tepirdmaxUpDown.Visible = false;
					
					triggerCustomerGroupBox.Height -= tepirdUpDown.Bottom - bpUpDown.Bottom;
					triggerServiceGroupBox.Top -= tepirdUpDown.Bottom - bpUpDown.Bottom;
					triggerServiceGroupBox.Height -= tepirdmaxUpDown.Bottom - thmtUpDown.Bottom;
				}
			}
		}

		/// <summary>
		/// An empty serialNumberText selects the generic title and shows the About-tab elements. A
		/// non-empty one prefixes the title with it and hides those elements.
		/// </summary>
		private void UpdateAboutTab()
		{
			if (this.serialNumberText == "")
			{
				if (dataLogger.iSerial.connected)
				{
					this.Text = StringTable.GetString(30064) + dataLogger.serialNumber;
				}
				else
				{
					this.Text = StringTable.GetString(30028);
				}

				aboutTabPictureBox.Visible = true;
				copyrightLabel.Visible = true;
				webPageButton.Visible = true;
				laserManualButton.Visible = true;
				calibrationButton.Visible = true;
				emailAuthorButton.Visible = true;
				aboutTabTitleLabel.Text = StringTable.GetString(30028);
			}
			else
			{
				if (dataLogger.iSerial.connected)
				{
					this.Text = this.serialNumberText + StringTable.GetString(30032) + dataLogger.serialNumber;
				}
				else
				{
					this.Text = this.serialNumberText + StringTable.GetString(29861);
				}

				aboutTabPictureBox.Visible = false;
				copyrightLabel.Visible = false;
				webPageButton.Visible = false;
				laserManualButton.Visible = false;
				calibrationButton.Visible = false;
				emailAuthorButton.Visible = false;
				aboutTabTitleLabel.Text = this.serialNumberText + StringTable.GetString(29861);
			}
		}

		protected override void settingsButton_Click(object sender, System.EventArgs e)
		{
			SettingsForm settingsForm = new SettingsForm(this);

			// With a known serial number, the settings dialog title is prefixed with it and the
			// log-folder setting is hidden.
			if (this.serialNumberText != "")
			{
				settingsForm.Text = this.serialNumberText + StringTable.GetString(29870);
				settingsForm.HideLogFileFolder();
			}
			ShowSettingsForm(settingsForm);
		}

		/// <summary>
		/// Resets every head, FPGA and OS-image field, then walks adjacent pairs of the
		/// comma/colon-split string as key and value. GetUpperBound gives the last index, so i+1
		/// always stays in range.
		/// </summary>
		private void ParseSoftwareVersion(string inString)
		{
			char[] commas = new char[] {',', ':'};
			char[] charArray = new char[] {'-', ' '};
			string[] stringArray = inString.Split(commas);

			int length = stringArray.GetUpperBound(0);
			this.headVersion = "";
			this.headMajor = 0;
			this.headMinor = 0;
			this.headBuild = 0;
			this.fpgaMajor = 0;
			this.fpgaMinor = 0;
			this.osImageMajor = 0;
			this.osImageMinor = 0;
			this.osImageBeta = 0;
			for (int i = 0; i < length; i++)
			{
				stringArray[i] = stringArray[i].Trim(charArray);
				string[] separator = stringArray[i + 1].Trim(charArray).Split('.');

				int limit;
				// Trailing non-digits are trimmed only from the last part of a two- or three-part
				// value. For example, "1.2.3b" becomes 1, 2 and 3.
				if (separator.Length == 3)
				{
					limit = 2;
				}
				else if (separator.Length == 2)
				{
					limit = 1;
				}
				else
				{
					limit = -1;
				}

				if (limit > 0)
				{
					while ((separator[limit].Length > 0) &&
					       !char.IsDigit(separator[limit][separator[limit].Length - 1]))
					{
						separator[limit] = separator[limit].Substring(0, separator[limit].Length - 1);
					}
				}

				string key = stringArray[i];
				if (key == null)
					continue;

				if (key == StringTable.GetString(29872))
				{
					// For the head key, every part is trimmed of trailing non-digits. Three parts
					// are read as major.minor.build with iteration 0; four parts are read as
					// major.minor.iteration.build.
					for (int j = 0; j < separator.Length; j++)
					{
						while ((separator[j].Length > 0) &&
						       !char.IsDigit(separator[j][separator[j].Length - 1]))
						{
							separator[j] = separator[j].Substring(0, separator[j].Length - 1);
						}
					}

					if (separator.Length == 3)
					{
						this.headVersion = separator[0] + StringTable.GetString(29881) + separator[1] +
						                   StringTable.GetString(29881) + separator[2];
						// When TryParse fails, it stores 0 in the field.
						int.TryParse(separator[0], out this.headMajor);
						int.TryParse(separator[1], out this.headMinor);
						int.TryParse(separator[2], out this.headBuild);
                        this.headIteration = 0; 
					}
					else if (separator.Length == 4)
					{
						this.headVersion = separator[0] + StringTable.GetString(29881) + separator[1] +
						                   StringTable.GetString(29881) + separator[2] + StringTable.GetString(29881) +
						                   separator[3];
						int.TryParse(separator[0], out this.headMajor);
						int.TryParse(separator[1], out this.headMinor);
                        int.TryParse(separator[2], out this.headIteration);
                        int.TryParse(separator[3], out this.headBuild);
					}
				}
				else if (key == StringTable.GetString(29887))
				{
					if (separator.Length == 2)
					{
						int.TryParse(separator[0], out this.fpgaMajor);
						int.TryParse(separator[1], out this.fpgaMinor);
					}
				}
				else if (key == StringTable.GetString(29882))
				{
					// The OS-image value is split again on two table strings rather than '.'.
					// Three parts give major, minor and beta; two parts give beta 0.
					separator = stringArray[i + 1].Trim(charArray).Split(
						new string[] {StringTable.GetString(29881), StringTable.GetString(29831)},
						StringSplitOptions.None);
					if (separator.GetUpperBound(0) == 2)
					{
						int.TryParse(separator[0], out this.osImageMajor);
						int.TryParse(separator[1], out this.osImageMinor);

						int.TryParse(separator[2], out this.osImageBeta);
					}
					else if (separator.GetUpperBound(0) == 1)
					{
						int.TryParse(separator[0], out this.osImageMajor);
						int.TryParse(separator[1], out this.osImageMinor);

						this.osImageBeta = 0;
					}
				}
			}
		}

		/// <summary>
		/// Resets the FPGA fields, then uses the same key/value pair walk as ParseSoftwareVersion.
		/// Only a two-part value under the matching key sets them, and that overrides any values
		/// parsed from the software string.
		/// </summary>
		private void ParseHardwareVersion(string inString)
		{
			char[] commas = new char[] {',', ':'};
			char[] charArray = new char[] {'-', ' '};
			string[] stringArray = inString.Split(commas);

			int length = stringArray.GetUpperBound(0);
			this.fpgaMajor = 0;
			this.fpgaMinor = 0;
			for (int i = 0; i < length; i++)
			{
				stringArray[i] = stringArray[i].Trim(charArray);
				string[] separator = stringArray[i + 1].Trim(charArray).Split('.');

				int limit;
				if (separator.Length == 3)
				{
					limit = 2;
				}
				else if (separator.Length == 2)
				{
					limit = 1;
				}
				else
				{
					limit = -1;
				}

				if (limit > 0)
				{
					while ((separator[limit].Length > 0) &&
					       !char.IsDigit(separator[limit][separator[limit].Length - 1]))
					{
						separator[limit] = separator[limit].Substring(0, separator[limit].Length - 1);
					}
				}

				string key = stringArray[i];
				if (key != null && key == StringTable.GetString(29829) && separator.Length == 2)
				{
					int.TryParse(separator[0], out this.fpgaMajor);
					int.TryParse(separator[1], out this.fpgaMinor);
				}
			}

		}

		protected override void oneSecondTimer_Tick(object sender, System.EventArgs e)
		{
			base.oneSecondTimer_Tick(sender, e);

			// Periodic work runs only when not closing, and only when the serial mutex timeout is
			// not above its default.
			if (!this.closing)
			{
				if (dataLogger.iSerial.MutexTimeout <= dataLogger.iSerial.DefaultMutexTimeout)
				{
					if (dataLogger.runLogThread)
						ShowCrystalHoursWarning(false);

					// A pending crystal index change is cleared only after its entry is read
					// successfully, so a failed read is retried on the next tick.
					if (this.crystalIndexChanged && (this.currentIndex >= 0) && ReadCrystalEntry(this.currentIndex))
					{
						this.crystalIndexChanged = false;
					}
				}
			}
			else if (this.isPowerMeterConnected || this.isPollingActive)
			{
				this.isStateResetPending = false;
				this.isOptimizing = false;
			}
			else
			{
				this.Close();
			}

			// At most one optimization is checked per tick, in the order ThermaTrack, SHG, THG,
			// crystal.
			if (this.thermaTrackOptimization.status != Optimization.Status.Idle)
			{
				CheckThermaTrackOptimization();
			}
			else if (this.shgOptimization.status != Optimization.Status.Idle)
			{
				CheckShgOptimization();
			}
			else if (this.thgOptimization.status != Optimization.Status.Idle)
			{
				CheckThgOptimization();
			}
			else if (this.crystalOptimization.status != Optimization.Status.Idle)
			{
				CheckFhgOptimization();
			}
		}

		/// <summary>
		/// When no matching warning is active, or a dialog is already open, the method resets the
		/// timestamp to 1900. The next qualifying call then shows at once, because far more than 30
		/// minutes have passed.
		/// </summary>
		private void ShowCrystalHoursWarning(bool force)
		{
			if (isClosing || !warningString.Contains(StringTable.GetString(29838)))
			{
				lastOptimizationTime = new DateTime(1900, 1, 1);
				return;
			}

			// Without force, the warning repeats at most every 30 minutes. For example, after
			// showing it at 10:00, a call at 10:20 returns and one at 10:31 proceeds.
			if (!force && (DateTime.Now - lastOptimizationTime).TotalMinutes < 30)
                return;

            if (dataLogger.iSerial.GetParam(StringTable.GetString(29834), out int crystalRemaining) &&
                dataLogger.iSerial.GetParam(StringTable.GetString(29846), out float crystalUsedE3) &&
                dataLogger.iSerial.GetParam(StringTable.GetString(29843), out float crystalEstimated))
            {
                // isClosing guards the modal dialog, so timer ticks during ShowDialog return early
                // instead of opening a second warning.
                isClosing = true;
                CrystalHoursWarningForm crystalHoursWarningForm = new CrystalHoursWarningForm(crystalRemaining,
                    crystalUsedE3, crystalEstimated)
                {
                    Icon = this.Icon, Font = this.Font,
					StartPosition = FormStartPosition.CenterParent
				};
				crystalHoursWarningForm.ShowDialog(this);
				isClosing = false;
				lastOptimizationTime = DateTime.Now;
			}
        }
    }
}
