/*
 * Builds the crystal and button handling of the main NX form: it fills the crystal list from
 * status reports, sends serial commands to change or select the active crystal, and toggles diodes
 * and pulsing. It also opens the crystal map and graph windows and starts or cancels
 * optimizations. Device commands go through dataLogger or its iSerial port, and a command counts
 * as successful only when the call returns true and the returned text is empty. The diode and
 * pulsing toggles then read a status parameter back before they change any label. Button captions
 * double as state: the text on the diodes, pulsing and optimize buttons decides what the next
 * click does, and the optimize handlers mark Optimization objects Pending before
 * StartNextOptimization runs them.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using DraveLia;
using BaseGui;
using CommsLibrary;
using VelmeRix;

using Excel = Microsoft.Office.Interop.Excel;

namespace BravoVel
{
	/// <summary>
	/// Base Class for all Zenredor NX-Series GUI's
	/// </summary>
	public partial class ZenredorNxBaseGuiForm : BaseGuiForm
	{
		#region PIC Timer controls

		/// <summary>
		/// Writes one spot's values into crystalListView, where spot is 1-based, so spot 1 is row
		/// index 0. A negative signal, signalP, background or backgroundP leaves that cell's
		/// existing text untouched, and spotState -1 leaves the status cell untouched. Callers on
		/// other threads are redirected to the UI thread.
		/// </summary>
		private void UpdateCrystalRow(int spot, double signal, int spotState, double signalP, double background, double backgroundP)
		{
			// Returns early once the form is disposed, so a late report does not reach controls of
			// a closed window.
			if (this.IsDisposed)	// make sure we're not already closed
				return;

			if (this.InvokeRequired)
			{
				CrystalRowUpdateDelegate d = new CrystalRowUpdateDelegate(UpdateCrystalRow);
				// Invoke runs this same method on the UI thread with identical arguments and
				// blocks the calling thread until the row has been written.
				Invoke(d, new object[] { spot, signal, spotState, signalP, background, backgroundP });
			}
			else
			{
				// add items if we're doing a rescan
				while (crystalListView.Items.Count < spot)
				{		
					// Rows are added until the count reaches spot, each numbered by its 1-based
					// position; for example, with 2 rows and spot 4, rows "3" and "4" are
					// appended. Each new row gets four empty subitems, or five when
					// hasSpotTemperature is set, so every column index looked up below exists.
					crystalListView.Items.Add((crystalListView.Items.Count + 1).ToString());
					crystalListView.Items[crystalListView.Items.Count - 1].SubItems.Add("");
					crystalListView.Items[crystalListView.Items.Count - 1].SubItems.Add("");
					if (hasSpotTemperature)
						crystalListView.Items[crystalListView.Items.Count - 1].SubItems.Add("");
					crystalListView.Items[crystalListView.Items.Count - 1].SubItems.Add("");
					crystalListView.Items[crystalListView.Items.Count - 1].SubItems.Add("");
				}
				
				// Columns are found by key rather than fixed position because the optional
				// temperature subitem shifts the later columns.
				int colNum = crystalListView.Columns.IndexOfKey("status");
				// States 0 to 3 map to fixed labels, -1 keeps the current status text, and any
				// other value shows "??".
				if (spotState == 0)
				{
					crystalListView.Items[spot - 1].SubItems[colNum].Text = "OK";
				}
				else if (spotState == 1)
				{
					crystalListView.Items[spot - 1].SubItems[colNum].Text =  "Too Small";
				}
				else if (spotState == 2)
				{
					crystalListView.Items[spot - 1].SubItems[colNum].Text =  "No Power";
				}
				else if (spotState == 3)
				{
					crystalListView.Items[spot - 1].SubItems[colNum].Text =  "Max Slope";
				}
				else if (spotState != -1)
				{
					crystalListView.Items[spot - 1].SubItems[colNum].Text =  "??";
				}


				string signalText, signalPText, backgroundText, backgroundPText;
				// Values are formatted with format strings from the string table, one for the two
				// signal values and another for the two background values. For a spot in state 1
				// with an access level below Factory, all four cells get the same fixed table
				// string instead of numbers.
				if (spotState != 1 || dataLogger.accessLevel >= BaseGui.AccessLevel.Factory)
				{
					signalText = signal.ToString(StringTable.GetString(32504));
					signalPText = signalP.ToString(StringTable.GetString(32504));
					backgroundText = background.ToString(StringTable.GetString(32455));
					backgroundPText = backgroundP.ToString(StringTable.GetString(32455));
				}
				else
				{
					signalText = StringTable.GetString(32450);
					signalPText = StringTable.GetString(32450);
					backgroundText = StringTable.GetString(32450);
					backgroundPText = StringTable.GetString(32450);
				}

				// The sign of the raw value, not the chosen text, decides whether a cell is
				// written, so a negative reading never replaces an earlier one.
				if (signal >= 0)
				{
					colNum = crystalListView.Columns.IndexOfKey("signal");
					crystalListView.Items[spot - 1].SubItems[colNum].Text = signalText;
				}

				// signalP is written only when hasSpotTemperature is set.
				if (hasSpotTemperature && signalP >= 0)
				{
					colNum = crystalListView.Columns.IndexOfKey("signalP");
					crystalListView.Items[spot - 1].SubItems[colNum].Text = signalPText;
				}

				if (background >= 0)
				{
					colNum = crystalListView.Columns.IndexOfKey("background");
					crystalListView.Items[spot - 1].SubItems[colNum].Text = backgroundText;
				}

				if (backgroundP >= 0)
				{
					colNum = crystalListView.Columns.IndexOfKey("backgroundP");
					crystalListView.Items[spot - 1].SubItems[colNum].Text = backgroundPText;
				}
			}
		}	// UpdateCrystalRow
		#endregion

		#region Crystal Temperature adjustment
		
		/// <summary>
		/// Sends the table command for the previous crystal. If the call returns true and the error
		/// text is empty, it waits one second and selects currentIndex - 1. A false return shows a
		/// communication error, and a non-empty error text is appended to a second message. The
		/// wait cursor is set before the command and cleared after every branch.
		/// </summary>
		private void DecreaseIndex_Click(object sender, System.EventArgs e)
		{
			base.UseWaitCursor = true;

			bool success;
			string error;
			success = dataLogger.iSerial.Transaction(StringTable.GetString(32309), out error);
			if (success)
			{
				if (error == "")
				{
					// The sleep runs on the UI thread, so the form is unresponsive for that
					// second.
					Thread.Sleep(1000);		// give it a second to start
					SelectCrystal(currentIndex - 1);
				}
				else
				{
					MessageBox.Show(this,
						StringTable.GetString(32318) + error,
						StringTable.GetString(32373),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(this,
					StringTable.GetString(32327),
					StringTable.GetString(32373),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			base.UseWaitCursor = false;
		}	// DecreaseIndex | click

		/// <summary>
		/// Same sequence as DecreaseIndex_Click with a different command and message strings,
		/// selecting currentIndex + 1 on success.
		/// </summary>
		private void IncreaseIndex_Click(object sender, System.EventArgs e)
		{
			base.UseWaitCursor = true;

			bool success;
			string error;
			success = dataLogger.iSerial.Transaction(StringTable.GetString(32347), out error);
			if (success)
			{
				if (error == "")
				{
					Thread.Sleep(1000);		// give it a second to start
					SelectCrystal(currentIndex + 1);
				}
				else
				{
					MessageBox.Show(this,
						StringTable.GetString(32164) + error,
						StringTable.GetString(32155),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(this,
					StringTable.GetString(32237),
					StringTable.GetString(32155),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			base.UseWaitCursor = false;
		}	// IncreaseIndex | click

		/// <summary>
		/// Selects the crystal in the first selected row by sending a table command followed by
		/// that row's 1-based number; for example, the third row sends the command plus "3". It
		/// acts only when a row is selected and the connection mode is not Pic24Spot. In every
		/// other case, including a selection while in Pic24Spot mode, it falls through to the
		/// informational "nothing selected" message.
		/// </summary>
		private void SelectCrystal(object sender, System.EventArgs e)
		{
			int selection = crystalListView.SelectedIndices.Count;
			if (selection > 0)
			{
				DataLogger.ConnectionModes t = dataLogger.connectionMode;
				if (t != DataLogger.ConnectionModes.Pic24Spot)
				{
					// this function is called on a doubleclick so we should have a spot selected by now
					int mapSpot = crystalListView.SelectedIndices[0] + 1;
					base.UseWaitCursor = true;
				
					bool success;
					string error;
					// On a true return with empty error text, the overload taking the spot number
					// is called after a one-second wait, matching the index buttons.
					success = dataLogger.iSerial.Transaction(StringTable.GetString(32193) + mapSpot.ToString(), out error);
					if (success)
					{
						if (error == "")
						{
							Thread.Sleep(1000);		// give it a second to start
							SelectCrystal(mapSpot);
						}
						else
						{
							MessageBox.Show(this,
								StringTable.GetString(32205) + error,
								StringTable.GetString(32000),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
					else
					{
						MessageBox.Show(this,
							StringTable.GetString(32018),
							StringTable.GetString(32000),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					base.UseWaitCursor = false;
					// Returns here so the "nothing selected" message below is shown only when no
					// command was attempted.
					return;
				}
			}

			// didn't find anything selected
			MessageBox.Show(this,
				StringTable.GetString(32118),
				StringTable.GetString(32000),
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}	// SelectCrystal | click

		/// <summary>
		/// Routes mouse presses on the list to the selection handler, passing null event args,
		/// which that handler never reads.
		/// </summary>
		private void CrystalListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SelectCrystal(sender, null);
		}	// crystalListView | mouseDown

		/// <summary>
		/// The diodes button caption decides the direction: DIODES_ON_LABEL turns the diodes on,
		/// any other caption turns them off. Turning on asks for confirmation first, while turning
		/// off does not. In both directions the UI and heartbeat change only after DIODES_STATUS is
		/// read back with the expected value, 1 for on and 0 for off.
		/// </summary>
		private void DiodesButton_Click(object sender, System.EventArgs e)
		{
			bool diodesOn = (diodesButton.Text == DIODES_ON_LABEL);
			string strResult;
			if (diodesOn)
			{
				MessageBoxCheck c = new MessageBoxCheck(this.Font);
				// Substring(18) drops the first 18 characters of the table string and throws
				// ArgumentOutOfRangeException if that string is shorter.
				DialogResult r = c.Show(StringTable.GetString(32088).Substring(18),
					TURNING_ON_DIODES,
					OK_BUTTON,
					CANCEL_BUTTON,
					this);
                // Any result other than OK abandons the click before any command is sent.
                if (r != DialogResult.OK) 
					return;

				// Called after confirmation and before the command, so the warning appears only
				// when the diodes are actually being switched on.
				ShowCrystalHoursWarning(true);
				
				if (dataLogger.Transaction(DIODES_ON, out strResult))
				{
					if (strResult.Trim() == "")
					{
						int tmp;
						// The command's empty reply alone is not trusted; the status parameter
						// must also read 1 before the LED turns green, the captions swap and the
						// heartbeat starts.
						if (dataLogger.iSerial.GetParam(DIODES_STATUS, out tmp) && tmp == 1)
						{
							diodesLed.State = Led.LedState.Green;
							diodesLabel.Text = DIODES_ON_LABEL;
							diodesButton.Text = DIODES_OFF_LABEL;
							EnableHeartbeat();
						}
						else
						{
							MessageBox.Show(this,
								DIODE_ON_FAILED,
								DIODE_CONTROL,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
					else
					{
						MessageBox.Show(this,
							GET_DIODE_STATUS + strResult,
							DIODE_CONTROL,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(this,
						DIODE_ON_FAILED,
						DIODE_CONTROL,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
			{
				// Turning off mirrors the on path, expecting status 0 and then stopping the
				// heartbeat.
				if (dataLogger.Transaction(DIODES_OFF, out strResult))
				{
					if (strResult.Trim() == "")
					{
						int tmp;
						// Only a successful read of 0 resets the LED and swaps the captions back;
						// a failed read or any other value shows DIODE_OFF_FAILED.
						if (dataLogger.iSerial.GetParam(DIODES_STATUS, out tmp) && tmp == 0)
						{
							diodesLed.State = Led.LedState.Uninitialized;
							diodesLabel.Text = DIODES_OFF_LABEL;
							diodesButton.Text = DIODES_ON_LABEL;
							DisableHeartbeat();
						}
						else
						{
							MessageBox.Show(this,
								DIODE_OFF_FAILED,
								DIODE_CONTROL,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
					else
					{
						MessageBox.Show(this,
							GET_DIODE_STATUS + strResult,
							DIODE_CONTROL,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(this,
						DIODE_OFF_FAILED,
						DIODE_CONTROL,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
		}	// diodesButton | click

		/// <summary>
		/// Toggles pulsing with the same caption-driven pattern as the diodes button. Here the
		/// confirmation text comes from another table entry, again without its first 18 characters.
		/// Success updates crystalLed and connectionStatusLabel and does not touch the heartbeat.
		/// </summary>
		private void PulsingButton_Click(object sender, System.EventArgs e)
		{
			bool pulsingOn = (pulsingButton.Text == PULSING_ON_LABEL);
			string strResult;
			if (pulsingOn)
			{
				MessageBoxCheck c = new MessageBoxCheck(this.Font);
				DialogResult r = c.Show(StringTable.GetString(25572).Substring(18),
					TURNING_ON_PULSING,
					OK_BUTTON,
					CANCEL_BUTTON,
					this);
                if (r != DialogResult.OK) 
					return;

				ShowCrystalHoursWarning(true);
				
				if (dataLogger.Transaction(PULSING_ON, out strResult))
				{
					if (strResult.Trim() == "")
					{
						int tmp;
						// Pulsing counts as on only when PULSING_STATUS can be read and equals 1;
						// otherwise the captions stay as they were.
						if (dataLogger.iSerial.GetParam(PULSING_STATUS, out tmp) && tmp == 1)
						{
							crystalLed.State = Led.LedState.Green;
							connectionStatusLabel.Text = PULSING_ON_LABEL;
							pulsingButton.Text = PULSING_OFF_LABEL;
						}
						else
						{
							MessageBox.Show(this,
								PULSING_ON_FAILED,
								BaseGui.BaseGuiForm.PULSING_CONTROL,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}	
					}
					else
					{
						MessageBox.Show(this,
							GET_PULSING_STATUS + strResult,
							PULSING_CONTROL,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(this,
						PULSING_ON_FAILED,
						PULSING_CONTROL,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
			{
				if (dataLogger.Transaction(PULSING_OFF, out strResult))
				{
					if (strResult.Trim() == "")
					{
						int tmp;
						if (dataLogger.iSerial.GetParam(PULSING_STATUS, out tmp) && tmp == 0)
						{
							crystalLed.State = Led.LedState.Uninitialized;
							connectionStatusLabel.Text = PULSING_OFF_LABEL;
							pulsingButton.Text = PULSING_ON_LABEL;
						}
						else
						{
							MessageBox.Show(this,
								PULSING_OFF_FAILED,
								PULSING_CONTROL,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
					else
					{
						MessageBox.Show(this,
							GET_PULSING_STATUS + strResult,
							PULSING_CONTROL,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(this,
						PULSING_OFF_FAILED,
						PULSING_CONTROL,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
		}	// pulsingButton | click
		#endregion
		
		/// <summary>
		/// The first time a tab registered in controlStacks is shown, the stacked layout is
		/// recalculated once and the tab's firstUpdate flag is cleared, so later visits skip it.
		/// Tabs not in controlStacks are ignored.
		/// </summary>
		private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (controlStacks.ContainsKey(tabControl.SelectedTab))
			{
				if (controlStacks[tabControl.SelectedTab].firstUpdate)
				{
					controlStacks.UpdateLayout();
					controlStacks[tabControl.SelectedTab].firstUpdate = false;
				}
			}
		}	// tabControl | selectedIndexChanged

		#region map functions
		/// <summary>
		/// Opens a crystal map window and wires its close and map-changed events back to this form.
		/// The map button stays disabled until that window closes, so this button opens at most one
		/// map at a time.
		/// </summary>
		protected virtual void crystalMapButton_Click(object sender, System.EventArgs e)
		{
			// create the form
			CrystalMapForm2 crystalMapForm = new CrystalMapForm2(this);
			crystalMapForm.Icon = this.Icon;
			crystalMapForm.FormClosed += new FormClosedEventHandler(crystalMapForm_FormClosed);
			crystalMapForm.mapChangedEvent += new CrystalMapForm2.MapChangedDelegate(crystalMapForm_mapChangedEvent);

			// tell it all our limits
			crystalMapForm.xMaxUpDown.Maximum = new decimal(10000);
			crystalMapForm.yMaxUpDown.Maximum = new decimal(10000);
			crystalMapForm.xMaxUpDown.Increment = new decimal(0.1);
			crystalMapForm.yMaxUpDown.Increment = new decimal(0.1);
			crystalMapForm.xMaxUpDown.DecimalPlaces = 1;
			crystalMapForm.yMaxUpDown.DecimalPlaces = 1;

			crystalMapForm.xMinUpDown.Maximum = new decimal(10000);
			crystalMapForm.yMinUpDown.Maximum = new decimal(10000);
			crystalMapForm.xMinUpDown.Increment = new decimal(0.1);
			crystalMapForm.yMinUpDown.Increment = new decimal(0.1);
			crystalMapForm.xMinUpDown.DecimalPlaces = 1;
			crystalMapForm.yMinUpDown.DecimalPlaces = 1;

			crystalMapForm.xSpacingUpDown.Maximum = new decimal(5000);
			crystalMapForm.ySpacingUpDown.Maximum = new decimal(5000);
			crystalMapForm.xSpacingUpDown.Increment = new decimal(0.1);
			crystalMapForm.ySpacingUpDown.Increment = new decimal(0.1);
			crystalMapForm.xSpacingUpDown.DecimalPlaces = 1;
			crystalMapForm.ySpacingUpDown.DecimalPlaces = 1;

			crystalMapForm.spotHourCommand = StringTable.GetString(25121);
			// Column ordering is on when headMajor is above 0 or headMinor is at least 392; for
			// example, 0.391 gives false and 0.392 or 1.0 gives true.
			crystalMapForm.orderByColumn = headMajor > 0
				|| headMinor >= 392;		//new NXs are 392 or greater
			crystalMapForm.micronsPerStep = 1f;
			crystalMapForm.readSpotPulseCount = true;

			crystalMapForm.Show();
			// The form is shown first and then registered with AddForm, which places it
			// right-justified.
			AddForm(crystalMapForm, FormLocation.RightJustified);
			crystalMapButton.Enabled = false;
		}	// crystalMapButton | Click
		
		/// <summary>
		/// Only clears crystalMapUpToDate; whatever reads that flag decides when the map is
		/// refreshed.
		/// </summary>
		protected void crystalMapForm_mapChangedEvent()
		{
			crystalMapUpToDate = false;
		}

		protected void crystalMapForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			crystalMapButton.Enabled = true;
		}	// crystalMapForm | formClosed
		#endregion map functions

		private void OpenDeviceWebPage(object sender, System.EventArgs e)
		{
			// The XML port takes priority over the IP port; with neither connected, nothing
			// happens. Without a browser (no xdg-open under Mono) the failure is shown.
			try {
			if (dataLogger.xmlPort.connected)
			{
				// Process.Start with a URL hands it to the system's default handler. Only
				// Win32Exception is caught here, so any other exception from Process.Start
				// propagates to the caller.
				System.Diagnostics.Process.Start("http://" + dataLogger.xmlPort.IPAddress);
			}
			else if (dataLogger.ipPort.connected)
			{
				System.Diagnostics.Process.Start("http://" + dataLogger.ipPort.IPAddress);
			}
			} catch (System.ComponentModel.Win32Exception ex) { MessageBox.Show(this, ex.Message, "http://" + dataLogger.iSerial.IPAddress); }
		}	// OpenDeviceWebPage | click

		/// <summary>
		/// Does nothing for access levels at or below User. A failure is shown when SetParam
		/// returns false or replies with non-empty text. When there is a reply, Factory-level users
		/// also see the parameter name and value, and every user sees the reply itself.
		/// CheckAccessLevel may then rewrite the message before it is displayed.
		/// </summary>
		private void SetParamWithAccessCheck(object sender, System.EventArgs e)
		{
			AccessLevel accessLevel = dataLogger.accessLevel;
			if (accessLevel <= AccessLevel.User)
				return;

			int value = 0;
			// value is 1 only when baseplateStatus is 0 or 5, and 0 otherwise.
			if (baseplateStatus == 0 || baseplateStatus == 5)
				value = 1;

			string response = "";
			String param = StringTable.GetString(25141);
			if (!(dataLogger.SetParam(param, value, out response) && response == ""))
			{
				String text = StringTable.GetString(25151);
				if (response != "")
				{
					if (dataLogger.accessLevel >= AccessLevel.Factory)
						text = text + StringTable.GetString(25113) + param + StringTable.GetString(25166) + value.ToString();

					text = text + StringTable.GetString(25164) + response;
				}
				CheckAccessLevel(response, ref text);
				MessageBox.Show(this, text, StringTable.GetString(25006), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}	// SetParamWithAccessCheck | click

		#region Turn on EOL THG/FHG pulsing
		/// <summary>
		/// Sends 1 when heartbeatLimit is 0 or 5 and 0 otherwise, using the same access check and
		/// error reporting as SetParamWithAccessCheck. The NXHCG product uses a different parameter
		/// name from the table.
		/// </summary>
		protected virtual void thgFhgLed_Click(object sender, System.EventArgs e)
		{
			AccessLevel accessLevel = dataLogger.accessLevel;
			if (accessLevel <= AccessLevel.User)
				return;

			int value = 0;
			if (heartbeatLimit == 0 || heartbeatLimit == 5)
				value = 1;

			string response = "";
			String param = StringTable.GetString(25012);
			if (dataLogger.productID == BaseGui.SqlCeWrapper.Products.NXHCG)
				param = StringTable.GetString(25022);
			if (!(dataLogger.SetParam(param, value, out response) && response == ""))
			{
				String text = StringTable.GetString(25016);
				if (response != "")
				{
					if (dataLogger.accessLevel >= AccessLevel.Factory)
						text = text + StringTable.GetString(25070) + param + StringTable.GetString(25047) + value.ToString();

					text = text + StringTable.GetString(25045) + response;
				}
				CheckAccessLevel(response, ref text);
				MessageBox.Show(this,
					text,
					StringTable.GetString(24887),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}	// failure to execute
		}	// thgFhgLed | Click

		#endregion

		/// <summary>
		/// Sends the reset command and reports either a failed call or a non-empty reply.
		/// </summary>
		private void SendResetCommand(object sender, System.EventArgs e)
		{
			string strResult;
			if (dataLogger.iSerial.Transaction(StringTable.GetString(24889), out strResult))
			{
				if (strResult != "")
				{
					MessageBox.Show(this,
						StringTable.GetString(24832) + strResult,
						StringTable.GetString(24956),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}	// error in execution
			}
			else
			{
				MessageBox.Show(this,
					StringTable.GetString(24903),
					StringTable.GetString(24956),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}	// failed to execute

			// This second transaction runs after every outcome of the reset, including failures,
			// and its reply is not examined.
			dataLogger.Transaction(StringTable.GetString(24926), out strResult);
		}	// SendResetCommand | Click

		#region Optimization

		/// <summary>
		/// When SHG optimization is idle, a dialog placed 20 pixels right and below the form's
		/// corner asks for options. The level-2 box is offered only when the Laser_Type query
		/// returns true with a minor value of at least 2.0. OK sets the level to 1 or 2, marks SHG
		/// Pending and captions the button "Stop". It also marks ThermaTrack Pending at level 1 if
		/// that box is checked and ThermaTrack is idle. When SHG is not idle, the click cancels
		/// optimizations instead.
		/// </summary>
		protected virtual void shgOptimizeButton_Click(object sender, System.EventArgs e)
		{
			if (shgOptimization.status == Optimization.Status.NotRunning)
			{
				StartOptimizationForm dialog = new StartOptimizationForm(this.Font);
				float major, minor;
				string hash;
				bool isLocker = dataLogger.GetHelp("Laser_Type", out major, out minor, out hash);
				if (isLocker)
				{
					if (minor >= 2.0f)
						dialog.ShowLevel2CheckBox();
				}
				dialog.label1.Text = "SHG Optimization";
				
				dialog.StartPosition = FormStartPosition.Manual;
				dialog.Location = new Point(
					this.Left + 20,
					this.Top + 20);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					if (dialog.level2CheckBox.Checked)
						shgOptimization.level = 2;
					else
						shgOptimization.level = 1;

					shgOptimization.status = Optimization.Status.Pending;
					shgOptimizeButton.Text = "Stop";

					if (dialog.thermaTrackCheckBox.Checked)
					{
						if (thermaTrackOptimization.status == Optimization.Status.NotRunning)
						{
							thermaTrackOptimization.level = 1;
							thermaTrackOptimization.status = Optimization.Status.Pending;
						}
					}

					// Runs only after OK, once every requested optimization is Pending, so the
					// scheduler sees the full set; cancelling the dialog starts nothing.
					StartNextOptimization();
				}	// dialog was OK
			}	// optimization was not running
			else
			{
				CancelOptimizations();
			}	// optimization was running
		}	// shgOptimizeButton | click

		/// <summary>
		/// Chooses crystalOptimization when axInstalled is set and thgOptimization otherwise, with
		/// the same dialog, level and ThermaTrack handling as the SHG button. Cancelling the dialog
		/// or stopping a running optimization returns early, so only an OK reaches
		/// StartNextOptimization at the end.
		/// </summary>
		protected virtual void thgFhgOptimizeButton_Click(object sender, System.EventArgs e)
		{
			if (axInstalled)
			{
				if (crystalOptimization.status == Optimization.Status.NotRunning)
				{
					StartOptimizationForm dialog = new StartOptimizationForm(this.Font);
					float major, minor;
					string hash;
					bool isLocker = dataLogger.GetHelp("Laser_Type", out major, out minor, out hash);
					if (isLocker)
					{
						if (minor >= 2.0f)
							dialog.ShowLevel2CheckBox();
					}
					dialog.label1.Text = "THG/FHG Optimization";
			
					dialog.StartPosition = FormStartPosition.Manual;
					dialog.Location = new Point(
						this.Left + 20,
						this.Top + 20);
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						if (dialog.level2CheckBox.Checked)
							crystalOptimization.level = 2;
						else
							crystalOptimization.level = 1;
					
						crystalOptimization.status = Optimization.Status.Pending;
						thgFhgOptimizeButton.Text = "Stop";
						
						if (dialog.thermaTrackCheckBox.Checked)
						{
							if (thermaTrackOptimization.status == Optimization.Status.NotRunning)
							{
								thermaTrackOptimization.level = 1;
								thermaTrackOptimization.status = Optimization.Status.Pending;
							}
						}
					}
					else
					{
						return;
					}
				}	// optimization was not running
				else
				{
					CancelOptimizations();
					return;
				}	// optimization was running
			}
			else
			{
				if (thgOptimization.status == Optimization.Status.NotRunning)
				{
					StartOptimizationForm thgDialog = new StartOptimizationForm(this.Font);
					float thgMajor, thgMinor;
					string thgHash;
					bool thgIsLocker = dataLogger.GetHelp("Laser_Type", out thgMajor, out thgMinor, out thgHash);
					if (thgIsLocker)
					{
						if (thgMinor >= 2.0f)
							thgDialog.ShowLevel2CheckBox();
					}
					thgDialog.label1.Text = "FHG Optimization";
			
					thgDialog.StartPosition = FormStartPosition.Manual;
					thgDialog.Location = new Point(
						this.Left + 20,
						this.Top + 20);
					if (thgDialog.ShowDialog(this) == DialogResult.OK)
					{
						if (thgDialog.level2CheckBox.Checked)
							thgOptimization.level = 2;
						else
							thgOptimization.level = 1;
					
						thgOptimization.status = Optimization.Status.Pending;
						thgFhgOptimizeButton.Text = "Stop";

						if (thgDialog.thermaTrackCheckBox.Checked)
						{
							if (thermaTrackOptimization.status == Optimization.Status.NotRunning)
							{
								// In this branch ThermaTrack is marked Pending without setting its
								// level, so it runs at whatever level it last had.
								thermaTrackOptimization.status = Optimization.Status.Pending;
							}
						}
					}	// dialog is OK
					else
					{
						return;
					}
				}	// optimization is not running
				else
				{
					CancelOptimizations();
					return;
				}	// optimization is running
			}

			StartNextOptimization();
		}	// thgFhgOptimizeButton | Click

		#endregion

		#region start various graphs
		/// <summary>
		/// Opens a new time graph and plots one parameter in red, chosen from the string table by
		/// whether thgInstalled is set.
		/// </summary>
		private void ShowTimeGraph_Click(object sender, System.EventArgs e)
		{
			TimeGraphForm fhgGraph = this.CreateTimeGraphForm();
			if (thgInstalled)
				fhgGraph.SelectParam(StringTable.GetString(24603), Color.Red);
			else
				fhgGraph.SelectParam(StringTable.GetString(24678), Color.Red);
		}	// ShowTimeGraph | Click

		/// <summary>
		/// Opens a new time graph with a single fixed parameter plotted in red.
		/// </summary>
		private void ShowTimeGraphParam_Click(object sender, System.EventArgs e)
		{
			TimeGraphForm fhgGraph = this.CreateTimeGraphForm();
			fhgGraph.SelectParam(StringTable.GetString(24677), Color.Red);
		}	// ShowTimeGraphParam | Click
		#endregion

	}	// class ZenredorNxBaseGuiForm : BaseGuiForm
}
