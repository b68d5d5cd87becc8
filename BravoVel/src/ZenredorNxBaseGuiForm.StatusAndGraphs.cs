/*
 * Shows device status on the main form by turning readings held in form fields into LED states,
 * label texts and a highlighted row in the crystal list, and opens time-graph windows with preset
 * parameter sets. StartWorkerThreads starts two background reads over the serial interface, a
 * state-code scan and a crystal table read. Each is guarded by flags that are set before its
 * thread starts and cleared by that thread when it finishes, so a repeat call while one runs does
 * nothing. The crystal thread sends highlight changes back to the GUI thread through
 * SelectCrystal. ParseFaultCodes turns an '&'-separated code list into text and caches each code's
 * message.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using BaseGui;
using DraveLia;

namespace BravoVel
{
	public partial class ZenredorNxBaseGuiForm : BaseGuiForm
	{

		/// <summary>
		/// Maps the temperature to three bands. Outside [btMin, btMax] the LED is OFF, within 2.0
		/// of either edge it is YELLOW, and otherwise it is GREEN. With btMin 20 and btMax 30: 19
		/// gives OFF, 20 and 21 give YELLOW, 25 gives GREEN, 29 gives YELLOW.
		/// </summary>
		protected virtual void SetBaseplateTempLed()
		{

			if (baseplateTemp < btMin || baseplateTemp > btMax)
				baseplateTempLed.State = Led.LedState.OFF;
			else if (baseplateTemp < btMin + 2.0 || baseplateTemp > btMax - 2.0)
				baseplateTempLed.State = Led.LedState.YELLOW;
			else
				baseplateTempLed.State = Led.LedState.GREEN;

		}


		private void UpdateCrystalInfo()
		{
			// With no crystal selected (index 0 or below) the label keeps its old text.
			if (currentIndex <= 0)
				return;

			// The negated comparison also rejects a NaN crystalValue, because NaN >= 0.0 is false.
			if (!(crystalValue >= 0.0) || Double.IsNaN(crystalBaseline))
				return;

			double baseline = crystalBaseline;
			// A negative baseline is shown as 0 and is not written back to crystalBaseline.
			if (baseline < 0.0)
				baseline = 0.0;

			crystalInfoLabel.Text = StringTable.GetString(31163) + currentIndex.ToString() + StringTable.GetString(31117) + crystalValue.ToString(StringTable.GetString(31124)) + StringTable.GetString(31123) + baseline.ToString(StringTable.GetString(31124)) + StringTable.GetString(31214);
		}

		private void ShowSerialError()
		{
			string errors = "";
			// The dialog appears only when the text read from the device differs from the fixed
			// string compared below.
			dataLogger.iSerial.GetParam(StringTable.GetString(31209), out errors);
			if (errors != StringTable.GetString(31218))
			{
				MessageBox.Show(this, StringTable.GetString(31227)
					+ errors + StringTable.GetString(31025),
					StringTable.GetString(31039), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void StartWorkerThreads()
		{
			// Starts the state-code scan only when there is no reconnect and neither flag is set.
			// The flags are set before Start so a second call sees them at once. ScanStateCodes
			// always clears isPowerMeterConnected when it ends, and clears isSettingsLoading only
			// on failure.
			if ((dataLogger.reconnect == false)
				&& (isSettingsLoading == false)
				&& (isPowerMeterConnected == false))
			{
				// ScanStateCodes checks this flag on every pass, so clearing it from another
				// thread ends the scan early.
				this.isStateResetPending = true;

				this.isPowerMeterConnected = true;
				this.isSettingsLoading = true;

				Thread t = new Thread(new ThreadStart(ScanStateCodes));
				t.Name = StringTable.GetString(30979);
				t.Start();
			}

			// This check is independent of the first block, so both threads can start from one
			// call.
			if (dataLogger.reconnect == false && crystalMapUpToDate == false && isPollingActive == false)
			{

				if (thgInstalled || axInstalled)
				{
					// ReadCrystalTable checks isOptimizing on every entry and before selecting a
					// crystal. crystalMapUpToDate is set here in advance, and the thread sets it
					// back to false on a failed read so the next call reads the table again.
					this.isOptimizing = true;

					this.isPollingActive = true;
					this.crystalMapUpToDate = true;
					// The list is cleared on the GUI thread before the worker refills the rows
					// through UpdateCrystalRow.
					crystalListView.Items.Clear();

					Thread t = new Thread(new ThreadStart(ReadCrystalTable));
					t.Name = StringTable.GetString(31003);
					t.Start();
				}
			}
		}


		/// <summary>
		/// The order of the checks decides which text wins: no data, then a connection status other
		/// than the expected text, then a nonzero pulseMode, then formatted valid data, and finally
		/// the raw text. The layout is redone afterwards because the new text can change the
		/// label's width.
		/// </summary>
		private void UpdateMainValueLabel()
		{
			LogData data;
			data = currentLogData;
			if (data == null)
			{
				mainValueLabel.Text = StringTable.GetString(31093);
			}
			else if (connectionStatusLabel.Text != StringTable.GetString(31089))
			{
				mainValueLabel.Text = StringTable.GetString(31100);
			}
			else if (pulseMode != 0)
			{
				mainValueLabel.Text = StringTable.GetString(31093);
			}
			else if (currentLogData.dataValid)
			{
				mainValueLabel.Text = currentLogData.data.ToString(StringTable.GetString(31055)) + StringTable.GetString(31050);

			}
			else
			{
				mainValueLabel.Text = currentLogData.text;
			}
			LayoutMainValueLabel();

		}


		/// <summary>
		/// When the auto-sized label runs into pulseEnergyLabel, it switches to a fixed size that
		/// ends at the neighbour's left edge and is twice the header height. It is raised by half a
		/// header height so it stays centred on the header row. For a header with Top 10 and Height
		/// 20, the fixed label gets Top 0 and Height 40.
		/// </summary>
		private void LayoutMainValueLabel()
		{
			if (mainValueLabel.AutoSize == true &&
				mainValueLabel.Right > pulseEnergyLabel.Left)
			{
				mainValueLabel.AutoSize = false;
				mainValueLabel.Height = 2 * headerLabel.Height;
				mainValueLabel.Width = pulseEnergyLabel.Left - mainValueLabel.Left;
				mainValueLabel.Top = headerLabel.Top - headerLabel.Height / 2;
				// Returning here keeps the second branch from undoing the wrap just applied.
				return;
			}

			// A label that is already fixed is first restored to single height with AutoSize on,
			// so it can measure its natural width. If it still overlaps, it is wrapped again.
			if (mainValueLabel.AutoSize == false)
			{
				mainValueLabel.Height = headerLabel.Height;
				mainValueLabel.Top = headerLabel.Top;
				mainValueLabel.AutoSize = true;
				if (mainValueLabel.Right > pulseEnergyLabel.Left)
				{
					mainValueLabel.AutoSize = false;
					mainValueLabel.Height = 2 * headerLabel.Height;
					mainValueLabel.Width = pulseEnergyLabel.Left - mainValueLabel.Left;
					mainValueLabel.Top = headerLabel.Top - headerLabel.Height / 2;
				}
			}
		}

		private void OnOpenBasicGraphClick(object sender, EventArgs e)
		{
			// Each graph handler opens a form, sets its first parameter in red with SelectParam,
			// and adds any further curves with AddParam.
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32761), System.Drawing.Color.Red);
			form.AddParam(StringTable.GetString(32709), System.Drawing.Color.Green, TimeGraphControl.Axis.Left);
			form.AddParam(StringTable.GetString(32718), System.Drawing.Color.Blue, TimeGraphControl.Axis.Left);
		}

		private void OnOpenSecondaryGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32715), System.Drawing.Color.Red);
			form.AddParam(StringTable.GetString(32727), System.Drawing.Color.Green, TimeGraphControl.Axis.Left);
			form.AddParam(StringTable.GetString(32720), System.Drawing.Color.Blue, TimeGraphControl.Axis.Left);
		}

		private void OnOpenDatabaseGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form;
			// With false the form is placed by AddForm here. Its height grows by one graph's
			// height before AddGraph adds a second graph, and the first AddParam argument picks
			// graph 0 or graph 1.
			form = CreateTimeGraphForm(false);
			form.Text = StringTable.GetString(32733) + dataLogger.serialNumber;
			form.Height = form.Height + form.timeGraphControl[0][0].Height;
			AddForm(form, FormLocation.Right);
			form.AddGraph();

			form.AddParam(0, StringTable.GetString(32563), Color.Red, TimeGraphControl.Axis.Left);
			form.AddParam(0, StringTable.GetString(32575), Color.Green, TimeGraphControl.Axis.Left);
			form.AddParam(0, StringTable.GetString(32568), Color.Blue, TimeGraphControl.Axis.Left);

			form.AddParam(1, StringTable.GetString(32517), Color.Red, TimeGraphControl.Axis.Left);
			form.AddParam(1, StringTable.GetString(32513), Color.Green, TimeGraphControl.Axis.Left);
			form.AddParam(1, StringTable.GetString(32522), Color.Blue, TimeGraphControl.Axis.Left);

			form.ReadFromDatabase();
		}

		private void OnOpenLinearGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32535), System.Drawing.Color.Red);
			form.AddParam(StringTable.GetString(32531), System.Drawing.Color.Green, TimeGraphControl.Axis.Left);

		}

		private void OnOpenShowGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32540), System.Drawing.Color.Red);
			form.AddParam(StringTable.GetString(32538), System.Drawing.Color.Blue, TimeGraphControl.Axis.Left);
			// Only this handler calls Show on the form itself.
			form.Show();
		}

		private void OnOpenSingleParamGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32537), System.Drawing.Color.Red);
		}

		private void OnOpenLatestDataGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			// The second parameter is used only when the first has no latest data and the second
			// has some. Otherwise the first is kept.
			string param = StringTable.GetString(32612);
			if (dataLogger.GetLatestData(StringTable.GetString(32612)) == null)
			{
				if (dataLogger.GetLatestData(StringTable.GetString(32609)) != null)
					param = StringTable.GetString(32609);
			}
			form.SelectParam(param, System.Drawing.Color.Red);
			// interlockLabel5 becomes visible in UpdateSecondaryReadout once
			// diode1CurrentPercentValue is nonzero.
			if (interlockLabel5.Visible == true)
				form.AddParam(StringTable.GetString(32621), System.Drawing.Color.Blue, TimeGraphControl.Axis.Left);
		}

		private void OnOpenPressureGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32630), System.Drawing.Color.Red);
		}

		private void OnOpenCombinedGraphClick(object sender, EventArgs e)
		{
			TimeGraphForm form = CreateTimeGraphForm();
			form.SelectParam(StringTable.GetString(32627), System.Drawing.Color.Red);
			form.AddParam(StringTable.GetString(32636), System.Drawing.Color.Green, TimeGraphControl.Axis.Left);
			form.AddParam(StringTable.GetString(32582), System.Drawing.Color.Blue, TimeGraphControl.Axis.Right);
		}



		protected virtual void thgFhgGraphButton_Click(object sender, EventArgs e)
		{

			TimeGraphForm form = CreateTimeGraphForm();

			// One product ID gets its own set of three parameters, and the third curve goes on the
			// right axis.
			if (dataLogger.productID == SqlCeWrapper.Products.CryLas_FTSS360_Q_FH20)
			{

				form.SelectParam(StringTable.GetString(32579), System.Drawing.Color.Red);
				form.AddParam(StringTable.GetString(32588), System.Drawing.Color.Green, TimeGraphControl.Axis.Left);
				form.AddParam(StringTable.GetString(32598), System.Drawing.Color.Blue, TimeGraphControl.Axis.Right);
			}
			else
			{
				form.SelectParam(StringTable.GetString(32595), System.Drawing.Color.Red);
				form.AddParam(StringTable.GetString(32604), System.Drawing.Color.Green, TimeGraphControl.Axis.Left);
				form.AddParam(StringTable.GetString(32422), System.Drawing.Color.Blue, TimeGraphControl.Axis.Right);
			}
		}


		/// <summary>
		/// Reads the count num, then reads state names for indices from -1 to num-1. With num 3 it
		/// queries -1, 0, 1 and 2. Each accepted name is stored under its index and its index under
		/// its name. The first failed read or rejected name ends the loop and marks the scan as
		/// failed.
		/// </summary>
		private void ScanStateCodes()
		{
			int j = -1;

			bool ok = true;
			int num;

			ok &= dataLogger.iSerial.GetParam(StringTable.GetString(30824), out num);

			while (ok && j < num && isStateResetPending)
			{
				string state;
				if (dataLogger.iSerial.GetParam(StringTable.GetString(30834) + j.ToString(), out state)
					&& state != StringTable.GetString(30842) && state != StringTable.GetString(30796)
					&& state != StringTable.GetString(30812) && state != ""
					&& !state.ToUpper().Contains(StringTable.GetString(32687))
					&& !state.StartsWith(StringTable.GetString(32681)))
				{
					// Remember state names
					if (!stateNameByIndex.ContainsKey(j))
						stateNameByIndex.Add(j, state);
					else if (stateNameByIndex[j] != state)
						stateNameByIndex[j] = state;

					// Remember state codes
					if (!stateCodes.ContainsKey(state))
						stateCodes.Add(state, j);
					else if (stateCodes[state] != j)
						stateCodes[state] = j;
					j++;
				}
				else
				{
					ok = false;
				}
			}

			// isUpdatingUi records whether the whole list was read. On failure isSettingsLoading
			// is cleared so that StartWorkerThreads can start the scan again.
			this.isUpdatingUi = ok;
			if (!this.isUpdatingUi)
				this.isSettingsLoading = false;
			this.isPowerMeterConnected = false;
		}

		// The crystal listing thread calls this to show the new highlighted crystal
		private void SelectCrystal(int crystal)
		{
			// The disposed check comes before Invoke, so a closing form is not asked to run the
			// call.
			if (IsDisposed)
				return;

			if (this.InvokeRequired)
			{
				// Invoke this method again but from the GUI thread
				CrystalSelectDelegate delg = new CrystalSelectDelegate(SelectCrystal);
				Invoke(delg, new object[] { crystal });
				return;
			}

			int previousIndex = currentIndex;

			// A negative argument means the current index is read from the device.
			if (crystal < 0)
				dataLogger.iSerial.GetParam(StringTable.GetString(32692), out crystal);

			// No highlighting if crystal<=0
			if (crystal <= 0)
				return;

			currentIndex = crystal;
			// Crystal numbers start at 1 and list rows at 0, and the count check keeps the row
			// lookup in range.
			if (crystalListView.Items.Count >= currentIndex)
			{
				crystalListView.Items[currentIndex - 1].BackColor = Color.DarkSeaGreen;
				crystalListView.Items[currentIndex - 1].ForeColor = Color.White;
			}

			// The old highlight is removed only after the new one is set, and only when it is a
			// real row, so previousIndex of 0 is ignored.
			if (previousIndex != currentIndex
				&& crystalListView.Items.Count >= previousIndex && previousIndex > 0)
			{
				crystalListView.Items[previousIndex - 1].BackColor = Color.White;
				crystalListView.Items[previousIndex - 1].ForeColor = Color.Black;
			}

			// All shift buttons are disabled in replay mode. Down also needs an index above 1, and
			// up needs an index below the row count.
			shiftDownButton.Enabled = currentIndex > 1 && dataLogger.connectionMode != DataLogger.ConnectionModes.Replay;
			shiftSpecificButton.Enabled = dataLogger.connectionMode != DataLogger.ConnectionModes.Replay;
			shiftUpButton.Enabled = currentIndex < crystalListView.Items.Count &&
										 dataLogger.connectionMode != DataLogger.ConnectionModes.Replay;

			crystalListView.Update();

			// Compares with the value of crystal after the device lookup, not with the original
			// argument.
			if (crystal != previousIndex)
				crystalIndexChanged = true;
		}


		private void OnDetailsGraphClick(object sender, EventArgs e)
		{
			// On other tabs an empty graph form opens. On the status tab the first column of the
			// selected row is graphed, and with no selection an information box is shown.
			bool isStatusTab = tabControl.SelectedTab.Text == StringTable.GetString(32688);

			if (isStatusTab == false)
				CreateTimeGraphForm();
			else
			{
				if (detailsListView.SelectedItems.Count > 0)
				{
					TimeGraphForm form = CreateTimeGraphForm();
					form.SelectParam(detailsListView.SelectedItems[0].SubItems[0].Text);
				}
				else
				{
					MessageBox.Show(this,
						StringTable.GetString(32696), StringTable.GetString(32754),
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}


		private void OnAboutTabLayout(object sender, EventArgs e)
		{
			// A lastTabWidth of -1 means no width has been saved, so positions stay as they are.
			if (lastTabWidth != -1)
			{
				// Half the width gain keeps the block centred. For example, widthChangeWhenOpening
				// 0, tab width 800 and lastTabWidth 600 give a spacing of 100, and each control
				// moves 100 right of its saved left.
				int spacing = (widthChangeWhenOpening + tabControl.Width - lastTabWidth) / 2;

				aboutTabTitleLabel.Left = savedAboutLeft + spacing;

				versionLabel.Left = savedVersionLeft + spacing;
				copyrightLabel.Left = copyrightLeftBase + spacing;
				webPageButton.Left = savedWebPageLeft + spacing;
				calibrationButton.Left = licenseLeftBase + spacing;
				laserManualButton.Left = webPageButton.Left;

				laserDatasheetButton.Left = calibrationButton.Left;
				emailAuthorButton.Left = calibrationButton.Left;
			}
			LayoutMainValueLabel();
		}

		private void UpdateSecondaryValueLabel()
		{
			LogData data;

			// This follows the same order of checks as UpdateMainValueLabel but uses
			// previousLogData, has no pulseMode check and does not redo the layout.
			data = previousLogData;

			if (data == null)
			{
				pulseWidthLabel.Text = StringTable.GetString(31049);
				return;
			}

			if (connectionStatusLabel.Text != StringTable.GetString(30884))
			{
				pulseWidthLabel.Text = StringTable.GetString(30883);
				return;
			}

			if (previousLogData.dataValid)
			{
				pulseWidthLabel.Text = StringTable.GetString(30853) + previousLogData.data.ToString(StringTable.GetString(30869)) + StringTable.GetString(30864);
			}
			else
			{
				pulseWidthLabel.Text = StringTable.GetString(30853) + previousLogData.text;
			}
		}


		private void UpdateBaseplateStatus()
		{
			// The optimizing flag or status 4 takes precedence, and only status 1 lights GREEN. A
			// status outside 0 to 5 leaves both the LED and the label unchanged.
			if (baseplateOptimizing == 1 || baseplateStatus == 4)
			{
				baseplateStatusLed.State = Led.LedState.OFF;
				baseplateStatusLabel.Text = StringTable.GetString(30877);
				return;
			}
			else if (baseplateStatus == 0)
			{
				baseplateStatusLed.State = Led.LedState.OFF;
				baseplateStatusLabel.Text = StringTable.GetString(30944);
				return;
			}
			else if (baseplateStatus == 1)
			{
				baseplateStatusLed.State = Led.LedState.GREEN;
				baseplateStatusLabel.Text = StringTable.GetString(30957);
				return;
			}
			else if (baseplateStatus == 2)
			{
				baseplateStatusLed.State = Led.LedState.OFF;
				baseplateStatusLabel.Text = StringTable.GetString(30964);
				return;
			}
			else if (baseplateStatus == 3)
			{
				baseplateStatusLed.State = Led.LedState.OFF;
				baseplateStatusLabel.Text = StringTable.GetString(30972);
				return;
			}
			else if (baseplateStatus == 5)
			{
				baseplateStatusLed.State = Led.LedState.OFF;
				baseplateStatusLabel.Text = StringTable.GetString(30919);
				return;
			}
		}

		private void UpdateThgFhgStatus()
		{
			// Same pattern as the baseplate status: heartbeatLimit 1 and 8 give GREEN, and values
			// not listed, such as 6 or 7, leave both controls unchanged.
			if (thgFhgOptimizing == 1 || heartbeatLimit == 4)
			{
				thgFhgLed.State = Led.LedState.OFF;
				thgFhgText3.Text = StringTable.GetString(30915);
				return;
			}
			else if (heartbeatLimit == 0)
			{
				thgFhgLed.State = Led.LedState.OFF;
				thgFhgText3.Text = StringTable.GetString(30934);
				return;
			}
			else if (heartbeatLimit == 1 || heartbeatLimit == 8)
			{
				thgFhgLed.State = Led.LedState.GREEN;
				thgFhgText3.Text = StringTable.GetString(30931);
				return;
			}
			else if (heartbeatLimit == 2)
			{
				thgFhgLed.State = Led.LedState.OFF;
				thgFhgText3.Text = StringTable.GetString(30938);
				return;
			}
			else if (heartbeatLimit == 3)
			{
				thgFhgLed.State = Led.LedState.OFF;
				thgFhgText3.Text = StringTable.GetString(30754);
				return;
			}
			else if (heartbeatLimit == 5)
			{
				thgFhgLed.State = Led.LedState.OFF;
				thgFhgText3.Text = StringTable.GetString(30765);
				return;
			}
		}

		private void UpdateSecondaryReadout()
		{
			interlockLabel3.Text = diode1CurrentValue.ToString(StringTable.GetString(30761)) + StringTable.GetString(30772);
			interlockResetButton.Enabled = true;

			// The two labels are shown once the value is nonzero and are not hidden again by this
			// method.
			if (diode1CurrentPercentValue != 0.0)
			{
				interlockLabel5.Text = diode1CurrentPercentValue.ToString(StringTable.GetString(30761)) + StringTable.GetString(30772);
				interlockLabel5.Visible = true;
				interlockLabel4.Visible = true;
			}

			// GREEN requires diode1CurrentValue to lie in [diode2CurrentPercentValue, primaryMax]
			// and diode1CurrentPercentValue to lie in [diode2CurrentValue, secondaryMax], bounds
			// included.
			if (diode1CurrentValue >= diode2CurrentPercentValue && diode1CurrentValue <= primaryMax
				&& diode1CurrentPercentValue >= diode2CurrentValue && diode1CurrentPercentValue <= secondaryMax)
				interlockLed.State = Led.LedState.GREEN;
			else
				interlockLed.State = Led.LedState.OFF;
		}


		protected override string ParseFaultCodes(string faultString)
		{
			string lines = "";

			// Two special strings both return the first one, and null returns an empty string.
			if (faultString == StringTable.GetString(30769))
				return StringTable.GetString(30769);

			if (faultString == StringTable.GetString(30727))
				return StringTable.GetString(30769);

			if (faultString == null)
				return lines;
			// For "12&7" the result is "12", a separator and the message for 12, then a line
			// separator, then "7", a separator and the message for 7. A token that is not a number
			// gets the separator but no message.
			string[] codes = faultString.Split('&');

			int code;

			for (int i = 0; i < codes.Length; ++i)
			{
				if (lines != "")
					lines += StringTable.GetString(30725);
				lines += codes[i] + StringTable.GetString(30720);
				if (Int32.TryParse(codes[i], out code))
				{
					// A message is read from the device when it is not cached yet or when its code
					// is marked persistent, so persistent codes are read again on every call.
					if (!errorMessages.ContainsKey(code) ||
						!faultPersistentByCode.ContainsKey(code) ||
						faultPersistentByCode[code])
					{
						string res;
						if (GetParam(StringTable.GetString(30734) + code.ToString(), out res))
						{
							res = res.Trim(digitSeparators);
							bool f = false;
							// When the message carries the suffix, its last 10 characters are
							// removed and the code is marked persistent. The flag is stored only
							// the first time a code is seen.
							if (res.EndsWith(StringTable.GetString(30742)))
							{
								f = true;
								res = res.Remove(res.Length - 10);
							}
							if (!errorMessages.ContainsKey(code))
								errorMessages.Add(code, res);
							else if (faultPersistentByCode[code])
								errorMessages[code] = res;
							if (!faultPersistentByCode.ContainsKey(code))
								faultPersistentByCode.Add(code, f);
						}
					}
					// A code whose read failed and that has no cached message gets the fallback
					// text.
					if (errorMessages.ContainsKey(code))
						lines += errorMessages[code];
					else
						lines += StringTable.GetString(30749);

				}
			}
			return lines;
		}


		private void ReadCrystalTable()
		{
			bool ok = true;

			int num_spots;
			// The per-spot size starts at 9, and the result of ReadSpYAct replaces it.
			int size_spots = 9;
			ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32419), out num_spots);
			ok &= ReadSpYAct(ref size_spots);

			// Entries are numbered from 1 to spots times size. For example, 4 spots of 9 entries
			// give 36 reads.
			int num_values = num_spots * size_spots;

			// Reading stops at the first failed entry, or when the logging thread stops, or when
			// isOptimizing is cleared.
			for (int h = 1; ok && dataLogger.runLogThread && isOptimizing
					&& h <= num_values; h++)
				ok &= ReadCrystalEntry(h);

			if (isOptimizing)
			{
				int n_values;
				ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32427), out n_values);

				// SelectCrystal moves the highlight onto the GUI thread through Invoke.
				SelectCrystal(n_values);
			}


			// A failed read marks the map as stale, so the next StartWorkerThreads call reads it
			// again. isPollingActive is cleared last so a new read cannot start earlier.
			if (ok == false)
				crystalMapUpToDate = false;

			crystalListView.AutoResizeColumns();
			isPollingActive = false;

		}

		private bool ReadCrystalEntry(int j)
		{

			// Five values are read in a fixed order, and each read is skipped once one has failed.
			// Without spot temperature the value passed on stays 0. The row is updated only when
			// every read succeeded.
			bool ok = true;

			float value = 0;

			int actual = 0;

			float temp_spot_value = 0;

			float tgt = 0;
			float tgt_fhg = 0;


			if (ok)
				ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32439) + j.ToString(), out value);

			if (ok)
				ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32433) + j.ToString(), out actual);

			if (ok && hasSpotTemperature)
				ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32443) + j.ToString(), out temp_spot_value);

			if (ok)
				ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32389) + j.ToString(), out tgt);

			if (ok)
				ok &= dataLogger.iSerial.GetParam(StringTable.GetString(32396) + j.ToString(), out tgt_fhg);

			if (ok == true)
				UpdateCrystalRow(j, value, actual, temp_spot_value, tgt, tgt_fhg);
			return ok;

		}

		/// <summary>
		/// This method is virtual, so a derived form can supply the per-spot size another way. It
		/// returns whether the read succeeded, and the caller multiplies y by the spot count.
		/// </summary>
		protected virtual bool ReadSpYAct(ref int y) {

			return dataLogger.iSerial.GetParam(StringTable.GetString(32406), out y);

		}

	}

}
