/*
 * Implements the Advanced tab handlers of the Monaco form. Button and combo-box events check
 * access level and form state, build a text command, and send it to the module through dataLogger,
 * either with SetParam or with iSerial.Transaction. A failed send, or an error string the module
 * returns, is shown in a message box, and where needed the combo box is put back to its previous
 * value. The onNewDataRunning counter is shared between handlers: the combo-box handlers act only
 * while it is zero, so it is raised around code that changes those selections from inside the
 * program. The remaining buttons open graph, event and divider windows, start or reset the laser
 * head, and manage the heartbeat.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using CommsLibrary;
using DraveLia;
using BaseGui;

namespace MonacoGui
{
	#region class MonacoBaseGuiForm
	
	public partial class MonacoBaseGuiForm : BaseGuiForm
	{
		#region event callbacks
		
		#region registers
		
		/// <summary>
		/// Sends 1 when reg0State is 0 or 5 and 0 for any other state, so each press asks for the
		/// opposite of the current register state. Only Tech access or higher reaches the command.
		/// </summary>
		private void registersButton_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				int data = 0;
				if((reg0State == 0) || (reg0State == 5))
				{
					data = 1;
				}

				string cmd = "reg0";
				string error = "";
				bool success = dataLogger.SetParam(cmd, data, out error);

				// A true return can still carry a module error string, so either condition counts
				// as a failure. The raw command and data are added to the message only for Admin
				// users, and CheckAccessLevel can then change the text through the ref parameter.
				if(!success || (error != ""))
				{
					string message = "Error setting register.";

					if(error != "")
					{
						if (dataLogger.accessLevel >= AccessLevel.Admin)
						{
							message += "\n" + "Command = " + cmd + ", data = " + data.ToString();
						}

						message += "\n" + "The error message from the module was:" + "\n" + error;
					}

					CheckAccessLevel(error, ref message);

					MessageBox.Show(this, message, "Register Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Same toggle as registersButton_Click, applied to reg00State and the reg00 command.
		/// </summary>
		private void registers00Button_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				int data = 0;
				if((reg00State == 0) || (reg00State == 5))
				{
					data = 1;
				}

				string cmd = "reg00";
				string error = "";
				bool success = dataLogger.SetParam(cmd, data, out error);

				if(!success || (error != ""))
				{
					string message = "Error setting register 0.";

					if(error != "")
					{
						if (dataLogger.accessLevel >= AccessLevel.Admin)
						{
							message += "\n" + "Command = " + cmd + ", data = " + data.ToString();
						}

						message += "\n" + "The error message from the module was:" + "\n" + error;
					}

					CheckAccessLevel(error, ref message);

					MessageBox.Show(this, message, "Register 0 Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Same toggle as registersButton_Click, applied to reg10State and the reg10 command.
		/// </summary>
		private void registers10Button_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				int data = 0;
				if((reg10State == 0) || (reg10State == 5))
				{
					data = 1;
				}

				string cmd = "reg10";
				string error = "";
				bool success = dataLogger.SetParam(cmd, data, out error);

				if(!success || (error != ""))
				{
					string message = "Error setting register 1.";

					if(error != "")
					{
						if (dataLogger.accessLevel >= AccessLevel.Admin)
						{
							message += "\n" + "Command = " + cmd + ", data = " + data.ToString();
						}

						message += "\n" + "The error message from the module was:" + "\n" + error;
					}

					CheckAccessLevel(error, ref message);

					MessageBox.Show(this, message, "Register 1 Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Same toggle as the other register buttons, except the command is reg20win when nz is set
		/// and reg20 otherwise.
		/// </summary>
		private void registers20Button_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				int data = 0;
				if((reg20State == 0) || (reg20State == 5))
				{
					data = 1;
				}

				string cmd = "";
				if(nz)
				{
					cmd = "reg20win";
				}
				else
				{
					cmd = "reg20";
				}
				string error = "";
				bool success = dataLogger.SetParam(cmd, data, out error);

				if(!success || (error != ""))
				{
					string message = "Error setting register 2.";

					if(error != "")
					{
						if (dataLogger.accessLevel >= AccessLevel.Admin)
						{
							message += "\n" + "Command = " + cmd + ", data = " + data.ToString();
						}

						message += "\n" + "The error message from the module was:" + "\n" + error;
					}

					CheckAccessLevel(error, ref message);

					MessageBox.Show(this, message, "Register 2 Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Same toggle as the other register buttons, applied to reg30State and the reg30 command.
		/// </summary>
		private void registers30Button_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				int data = 0;
				if((reg30State == 0) || (reg30State == 5))
				{
					data = 1;
				}

				string cmd = "reg30";
				string error = "";
				bool success = dataLogger.SetParam(cmd, data, out error);

				if(!success || (error != ""))
				{
					string message = "Error setting register 3.";

					if(error != "")
					{
						if (dataLogger.accessLevel >= AccessLevel.Admin)
						{
							message += "\n" + "Command = " + cmd + ", data = " + data.ToString();
						}

						message += "\n" + "The error message from the module was:" + "\n" + error;
					}

					CheckAccessLevel(error, ref message);

					MessageBox.Show(this, message, "Register 3 Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		#endregion
		
		/// <summary>
		/// Builds a rep_rate command from the selected item and sends it. There are three cases: a
		/// custom number typed into a dialog, type-1 entries sent as their text followed by "2",
		/// and all other entries parsed as rate, pulses and voltage. Whenever the change is refused
		/// or fails, onRepRateChange runs with onNewDataRunning raised, so any selection change it
		/// makes does not re-enter this handler.
		/// </summary>
		private void amplifierRepRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(onNewDataRunning == 0)
			{
				if(amplifierRepRateComboBox.Text != "")
				{
					BurstShapeForm burstShapeForm = (BurstShapeForm)FindForm(typeof(BurstShapeForm));
					
					// If the burst shape window has unsaved changes and the user cancels its save
					// prompt, nothing is sent.
					if(null != burstShapeForm && burstShapeForm.Unsaved && (burstShapeForm.Save() == DialogResult.Cancel))
					{
						onNewDataRunning++;

						onRepRateChange();

						onNewDataRunning--;
					}
					else
					{
						string cmd = "";

						if(amplifierRepRateComboBox.Text == "Custom...")
						{
							TextForm textForm = new TextForm(Font);
							textForm.Icon = Icon;
							textForm.StartPosition = FormStartPosition.CenterParent;
							textForm.requireNumber = true;
							textForm.Text = "Amplifier Rep Rate";
							textForm.textBoxLabel.Text = "Specify a new rep rate:";
							// If the dialog is cancelled, cmd stays empty, so the send step below
							// is skipped.
							if (textForm.ShowDialog() == DialogResult.OK)
							{
								Int32 rr = textForm.number;
								cmd = "rep_rate" + rr.ToString();
							}
							else
							{
								onNewDataRunning++;

								onRepRateChange();
								
								onNewDataRunning--;
							}
						}
						else if(amplifierRepRateTypes[amplifierRepRateComboBox.SelectedIndex] == 1)
						{
							cmd = "rep_rate" + amplifierRepRateComboBox.Text + "2";
						}
						else
						{
							// The kHz flag comes from the first space-separated word ending in
							// 'k'. Example: "2.5k Hz x 3" gives true; once "Hz" is removed and the
							// text is split on spaces and 'x', the words are "2.5k" and "3". The
							// rate becomes 2500 and, when pulses are listed in the combo box, the
							// command is "rep_rate2500 p3".
							bool kHz = amplifierRepRateComboBox.Text.Split(' ')[0].EndsWith("k");

							string rr = amplifierRepRateComboBox.Text.Replace("2 V", "");
							rr = rr.Replace("1 V", "");
							rr = rr.Replace("Hz", "");

							string[] words = rr.Split(new char[] {' ', 'x'}, StringSplitOptions.RemoveEmptyEntries);
							// The second word is the pulse count only when
							// pulsesInAmplifierRepRateComboBox is set; otherwise one pulse is
							// sent.
							double rate = double.Parse(words[0].TrimEnd('k'));

							int pulses;
							if(pulsesInAmplifierRepRateComboBox)
							{
								pulses = int.Parse(words[1]);
							}
							else
							{
								pulses = 1;
							}
								
							string voltage;
							// A null voltage leaves the " v" part off the command; an empty string
							// still adds " v2" when setGratingDescription is set.
							if(setGratingDescription == null)
							{
								voltage = null;
							}
							else
							{
								voltage = "";
							}

							int vindex = rr.IndexOf("VDC");
							if(vindex < 0)
							{
								vindex = rr.IndexOf("VAC");
							}

							// Text after "VDC" or "VAC" becomes the voltage, but only when
							// something follows those three letters. For example, a trailing
							// "VDC5" gives voltage "5" and appends " v52".
							if(vindex > 0 && vindex < rr.Length-3)
							{
								voltage = rr.Substring(vindex+3);
							}

							if(kHz == true)
							{
								rate *= 1000;
							}
							
							string format;
							// Whole rates are written with no decimals, and any other rate with
							// one decimal place. For example, 1500.5 is sent as "1500.5".
							if(Math.Round(rate, 0) == rate)
							{
								format = "0";
							}
							else
							{
								format = "0.0";
							}

							cmd = "rep_rate" + rate.ToString(format) + " p" + pulses.ToString();

							if(voltage != null)
							{
								cmd += " v" + voltage + "2";
							}
						}

						if(cmd != "")
						{
							// Outside the case of a Monaco_v40 product with head version 0.x below
							// 396, a two-pulse voltage command drops its pulse part. For example,
							// "rep_rate1000 p2 v52" becomes "rep_rate1000 v52".
							if((headMajor > 0) || (headMinor >= 396) || (dataLogger.productID != SqlCeWrapper.Products.Monaco_v40))
							{
								cmd = cmd.Replace(" p2 v", " v");
							}

							string error;

							if(dataLogger.iSerial.Transaction(cmd, out error))
							{
								// On success, the output rep rate combo box can be disabled while
								// the module reconfigures, if
								// disableOutputRepRateComboWhileConfiguring is set.
								if(error == "")
								{
									if (disableOutputRepRateComboWhileConfiguring)
									{
										outputRepRateComboBox.Enabled = false;
									}
								}
								else
								{
									onNewDataRunning++;

									onRepRateChange();
									
									onNewDataRunning--;
									
									MessageBox.Show(this, "Error setting head rep rate: " + error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
							else
							{
								onNewDataRunning++;

								onRepRateChange();
								
								onNewDataRunning--;
								
								MessageBox.Show(this, "Error writing to serial port", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}

					// A pending amplifierRepRateInserted flag is counted into amplifierUpdateBlockCount once, then cleared whatever the
					// outcome.
					if(amplifierRepRateInserted)
					{
						amplifierUpdateBlockCount++;
					}
					
					amplifierRepRateInserted = false;
				}
				else
				{
					MessageBox.Show(this, "Rep rate field is being updated", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Choosing "50 Hz" opens the divider dialog. "639Hz" sends nothing. Every other entry
		/// sends "rrd" followed by the divider mapped to that index, but only when the box is
		/// enabled and the divider differs from repRateDivider.
		/// </summary>
		private void outputRepRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(onNewDataRunning == 0)
			{
				if(outputRepRateComboBox.Text == "50 Hz")
				{
					int maxDivider;
					// On FPGA major version 7 below pd3Interlock, the dialog limits the divider to
					// 65535; otherwise it allows up to int.MaxValue.
					if((fpgaMajor == 7) && (fpgaMinor < pd3Interlock))
					{
						maxDivider = 65535;
					}
					else
					{
						maxDivider = int.MaxValue;
					}

					DividerForm dividerForm = new DividerForm(setRow, repRateDivider, repRateDividerMin, maxDivider, rrdOffset, dataLogger);
					dividerForm.Icon = Icon;
					dividerForm.StartPosition = FormStartPosition.Manual;
					dividerForm.Location = new Point(Left + 20, Top + 20);
					dividerForm.ShowDialog();
				}
				else if(outputRepRateComboBox.Text != "639Hz")
				{
					int divider = dividerByOutputIndex[outputRepRateComboBox.SelectedIndex];

					if(outputRepRateComboBox.Enabled && (divider != repRateDivider))
					{
						string error;

						if(dataLogger.iSerial.Transaction("rrd" + divider.ToString(), out error))
						{
							// On failure, the selection is moved back to the index of the current
							// divider. The counter is raised around that change so this same
							// handler returns at once and sends nothing.
							if(error != "")
							{
								onNewDataRunning++;

								outputRepRateComboBox.SelectedIndex = outputIndexByDivider[repRateDivider];

								onNewDataRunning--;

								MessageBox.Show(this, "Error setting output rep rate: " + error, "Output Rep Rate Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							onNewDataRunning++;

							outputRepRateComboBox.SelectedIndex = outputIndexByDivider[repRateDivider];

							onNewDataRunning--;

							MessageBox.Show(this, "Error writing to serial port", "Output Rep Rate Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// On the first entry into the selected tab, the control stack layout is updated once, and
		/// firstUpdate is then cleared so later entries skip the update.
		/// </summary>
		private void advancedTab_Enter(object sender, EventArgs e)
		{
			if(controlStacks.ContainsKey(tabControl.SelectedTab) && (controlStacks[tabControl.SelectedTab].firstUpdate))
			{
				controlStacks.UpdateLayout();

				controlStacks[tabControl.SelectedTab].firstUpdate = false;
			}

			// A child form with an empty calibrationStepsListView list copies the parent's entries once, item by item,
			// because a ListViewItem cannot belong to two lists.
			if((parentGuiForm != null) && (calibrationStepsListView.Items.Count == 0))
			{
				MonacoBaseGuiForm pForm = (MonacoBaseGuiForm)parentGuiForm;

				// The copy happens only when the parent has ok clear, ol set, and at least one
				// calibration step.
				if(!pForm.ok && pForm.ol && (pForm.calibrationStepsListView.Items.Count > 0))
				{
					foreach(ListViewItem item in pForm.calibrationStepsListView.Items)
					{
						ListViewItem newitem = new ListViewItem(item.Text);

						// The first sub-item is the item's own text, which the constructor already holds.
						foreach(ListViewItem.ListViewSubItem subitem in item.SubItems)
						{
							if(subitem != item.SubItems[0])
								newitem.SubItems.Add(subitem.Text);
						}

						calibrationStepsListView.Items.Add(newitem);
					}

					int lastHead;
					// After copying, CheckAeShifts runs with the module's LastHead value, but only
					// if that value could be read.
					if(dataLogger.iSerial.GetParam("LastHead", out lastHead))
					{
						CheckAeShifts(lastHead);
					}
				}
			}
		}
		
		/// <summary>
		/// Opens an http URL for the module's IP address through Process.Start. The XML port is
		/// preferred over the IP port, and nothing happens if neither is connected.
		/// </summary>
		private void ethernetPingButton_Click(object sender, EventArgs e)
		{
			if (dataLogger.xmlPort.connected)
			{
				Process.Start("http://" + dataLogger.xmlPort.IPAddress);
			}
			else if (dataLogger.ipPort.connected)
			{
				Process.Start("http://" + dataLogger.ipPort.IPAddress);
			}
		}
		
		/// <summary>
		/// Sends "reset" followed by the target state number. Target state 1 first asks for
		/// confirmation on the listed v40 and v24 products. Starting is refused without a rep rate
		/// when sr is 1 and setAmplifierPulsePicker is 0.
		/// </summary>
		protected virtual void systemStartButton_Click(object sender, EventArgs e)
		{
			int targetState;
			bool validStateFound = GetTargetState(out targetState);

			DialogResult result = DialogResult.OK;

			if(targetState == 1)
			{
				if((dataLogger.productID == SqlCeWrapper.Products.prodMidIR_v40) ||
				(dataLogger.productID == SqlCeWrapper.Products.prodUVLD2_v40) ||
				(dataLogger.productID == SqlCeWrapper.Products.prodUVLD1_v40) ||
				(dataLogger.productID == SqlCeWrapper.Products.Monaco_IR1000_v40))
				{
					result = MessageBox.Show(this, "Continuing with this command will temporarily shut down CO2 gas flow while the laser head goes through its initialization cycle.", "Initialize Laser Head", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
				else if((dataLogger.productID == SqlCeWrapper.Products.prodMidIR_v24) ||
				(dataLogger.productID == SqlCeWrapper.Products.prodUVLD2_v24) ||
				(dataLogger.productID == SqlCeWrapper.Products.prodUVLD1_v24) ||
				(dataLogger.productID == SqlCeWrapper.Products.Monaco_IR1000_v24))
				{
					result = MessageBox.Show(this, "In order to verify the availability of HV, turn it on!", "Initialize Laser Head", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
			}

			// Starting is blocked when no amplifier rep rate is selected while sr is 1 and setAmplifierPulsePicker is
			// 0.
			if((sr == 1) && (setAmplifierPulsePicker == 0) && (amplifierRepRateComboBox.SelectedIndex == -1))
			{
				MessageBox.Show(this, "Please specify a valid rep rate.", "Initialize Laser Head", MessageBoxButtons.OK, MessageBoxIcon.Error);

				result = DialogResult.Cancel;
			}

			if(result == DialogResult.OK)
			{
				if(validStateFound)
				{
					string error = "";

					// The serial mutex is held for the whole exchange. The read timeout is raised
					// to 10000 for the reset reply and restored before the mutex is released, so
					// later callers get the old timeout. If the mutex is not obtained, error stays
					// empty, so no command is sent and no message appears.
					if(dataLogger.iSerial.GetMutex())
					{
						int RT = dataLogger.iSerial.ReadTimeout;
						dataLogger.iSerial.ReadTimeout = 10000;

						if(dataLogger.iSerial.Transaction("reset" + targetState.ToString(), out error))
						{
							if(error == "")
							{
								// A reset with no error enables xl, sets nu and starts the
								// heartbeat.
								xl.Enabled = true;
								nu = true;

								EnableHeartbeat();
							}
							else
							{
								error = "The module returned: " + error + "\n\nThis may indicate a syntax error in the Target State Name Recipe or a hardware problem.";
							}
						}
						else
						{
							error = "Unable to write to serial port.";
						}

						dataLogger.iSerial.ReadTimeout = RT;
						dataLogger.iSerial.ReleaseMutex();
					}

					if(error != "")
					{
						MessageBox.Show(this, error, "Initialize Laser Head", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					// When the state could not be resolved, the state names are read again before
					// the error is shown.
					ReadStateNames();

					MessageBox.Show(this, "Unable to determine target state name and number.", "Initialize Laser Head", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Returns state 1 and true unless an Admin has chosen a state other than "Current State".
		/// Each of the three named states is then looked up in stateNumbers under a lock on states.
		/// If a name is missing, the result is false and targetState stays 1. Any other text keeps
		/// 1 and true.
		/// </summary>
		protected virtual bool GetTargetState(out int targetState)
		{
			bool found = true;

			targetState = 1;

			if((dataLogger.accessLevel >= AccessLevel.Admin) && (targetStateComboBox.Text != "Current State"))
			{
				lock(states)
				{
					string _state = targetStateComboBox.Text;
					switch (_state)
					{
						case "RecipeOnOpenOrNoOpen":
							if (stateNumbers.ContainsKey("RecipeOnOpenOrNoOpen"))
							{
								targetState = stateNumbers["RecipeOnOpenOrNoOpen"];
							}
							else
							{
								found = false;
							}
							break;
						case "HVOpen":
							if (stateNumbers.ContainsKey("HVOpen"))
							{
								targetState = stateNumbers["HVOpen"];
							}
							else
							{
								found = false;
							}
							break;
						case "Initialize":
							if (stateNumbers.ContainsKey("Initialize"))
							{
								targetState = stateNumbers["Initialize"];
							}
							else
							{
								found = false;
							}
							break;
					}
				}
			}

			return found;
		}
		
		/// <summary>
		/// After the module accepts the command, the label asks for the Try Heartbeat button, nu is
		/// cleared, of is set, and DisableHeartbeat runs.
		/// </summary>
		private void enableHeartbeatButton_Click(object sender, EventArgs e)
		{
			string error;
			bool success = dataLogger.iSerial.Transaction("enableHeartbeat", out error);

			if(success)
			{
				if(error == "")
				{
					heartbeatLabel.Text = "Press Try Heartbeat button";

					nu = false;

					of = true;

					DisableHeartbeat();
				}
				else
				{
					MessageBox.Show(this, "Error re-enabling heartbeat.\n\n" + "The error message from the module was:\n" + error, "Heartbeat Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(this, "Error re-enabling heartbeat.", "Heartbeat Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void clearHeartbeatFaultButton_Click(object sender, EventArgs e)
		{
			string error;
			bool success = dataLogger.iSerial.Transaction("clearHeartbeatFault", out error);

			if(!success)
			{
				MessageBox.Show(this, "Error attempting to clear heartbeat fault.", "Heartbeat Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if(error != "")
			{
				MessageBox.Show(this, "Error attempting to clear heartbeat fault.\n" + "The error message from the module was:\n" + error, "Heartbeat Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// clearFaults is sent whatever the result of the command above, and its error output
			// is not shown.
			dataLogger.Transaction("clearFaults", out error);
		}
		
		/// <summary>
		/// Picks the parameter to graph. Without qz it is energy. With qz and sm not -1 it is
		/// averagingPower if data exists for it, else photodiodeAutoMask. With qz and sm equal to
		/// -1, no graph opens.
		/// </summary>
		private void meterAutoButton_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				string data = "";

				if(qz)
				{
					if(sm != -1)
					{
						if(dataLogger.GetLatestData("averagingPower") != null)
						{
							data = "averagingPower";
						}
						else
						{
							data = "photodiodeAutoMask";
						}
					}
				}
				else
				{
					data = "energy";
				}

				if(data != "")
				{
					CreateTimeGraphForm().SelectParam(data, Color.Red);
				}
			}
		}
		
		private void energyButton_Click(object sender, EventArgs e)
		{
			if(dataLogger.accessLevel >= AccessLevel.Tech)
			{
				CreateTimeGraphForm().SelectParam("energyAuto", Color.Red);
			}
		}
		
		private void animeventsButton_Click(object sender, EventArgs e)
		{
			EventViewerForm form = new EventViewerForm(this);
			
			form.MdiParent = MdiParent;
			form.Icon = Icon;
			form.Show();
			
			AddForm(form, FormLocation.Cascade);
		}
		
		/// <summary>
		/// The form is made taller by three graph heights before it is placed. Four graphs are then
		/// added to the first one, giving indices 0 to 4 for the parameters below; qz adds a sixth
		/// graph at index 5 for temperature. The history is read from the database only after all
		/// parameters are set.
		/// </summary>
		protected virtual void photodiodeAllButton_Click(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm(false);
			
			form.Text = "Graph: " + "Summary " + dataLogger.serialNumber;
			form.Height = form.Height + form.timeGraphControl[0][0].Height * 3;

			AddForm(form, FormLocation.Cascade);

			form.AddGraph();
			form.AddGraph();
			form.AddGraph();
			form.AddGraph();
			
			form.AddParam(0, "photodiodeEnergy", Color.Red, TimeGraphControl.Axis.left);
			form.AddParam(1, "photodiodePeak", Color.Red, TimeGraphControl.Axis.left);
			form.AddParam(1, "photodiode1", Color.Green, TimeGraphControl.Axis.left);
			form.AddParam(1, "photodiode2", Color.Blue, TimeGraphControl.Axis.right);
			form.AddParam(2, "photodiode3", Color.Red, TimeGraphControl.Axis.left);
			form.AddParam(2, "photodiode4", Color.Green, TimeGraphControl.Axis.left);
			form.AddParam(2, "photodiode5", Color.Blue, TimeGraphControl.Axis.right);
			form.AddParam(3, "optionalAmp", Color.Red, TimeGraphControl.Axis.left);
			form.AddParam(4, "vac", Color.Red, TimeGraphControl.Axis.left);

			if(qz)
			{
				form.AddGraph();

				// Average temperature is used when data exists for it, and ambient temperature
				// otherwise.
				if(dataLogger.GetLatestData("averageTemperature") != null)
				{
					form.AddParam(5, "averageTemperature", Color.Red, TimeGraphControl.Axis.left);
				}
				else
				{
					form.AddParam(5, "ambientTemperature", Color.Red, TimeGraphControl.Axis.left);
				}
			}
			
			form.ReadFromDatabase();
		}
		
		private void rawVSBurstCountButton_Click(object sender, EventArgs e)
		{
			CreateTimeGraphForm().SelectParam("vmon", Color.Red);
		}
		
		/// <summary>
		/// Head and ambient temperature share the left axis, and humidity uses the right axis.
		/// </summary>
		private void temperatureButton_Click(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			
			form.SelectParam("headTemperature", Color.Red);
			form.AddParam("ambientTemperature", Color.Blue, TimeGraphControl.Axis.left);
			form.AddParam("ambientHumidity", Color.Green, TimeGraphControl.Axis.right);
		}

		#endregion
	}
	
	#endregion
}
