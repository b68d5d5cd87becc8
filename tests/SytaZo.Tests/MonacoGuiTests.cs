/*
 * Drives MonacoGuiForm and the MonacoHe and MonacoHx forms against a LaserSim process seeded with
 * the Laser0 lines plus each test's own. It checks what the windows show and which values the
 * laser ends up with. Open<T> first disposes the windows left on this thread and forces
 * finalization, then shows and connects the new form and waits for its parameter list. Click
 * brings a control's tab page forward and clicks the control in the way its type needs. While a
 * Dialogs object is alive, it answers modal dialogs and records their texts in seen, which tests
 * check for the messages that appeared.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using MonacoGui;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// MonacoGui: MonacoGuiForm, made as Program makes it, connected to the laser stand-in.
	/// </summary>
	public class MonacoGuiTests
	{
		/// <summary>
		/// Base parameters for every test: product, serial 1234 used in the titles, access level 5,
		/// state names with the current state 2 ("Lasing high"), lookup table rows, amplifier rep
		/// rates and grating. Start appends a test's own lines after these.
		/// </summary>
		static readonly string[] Laser0 = { "PRODUCT=Monaco", "SERIAL=1234", "ACCESS_LEVEL=5", "bootloader=ZERNIKE",
			"SOFTWARE_VERSION=Head version: 0.600.1, OS Image: 1.2.3", "STATE_PARAM=2", "StateCount=2", "StateName-1=Off",
			"StateName0=Idle", "StateName1=LASING", "StateName2=Lasing high", "HrCapCap.LaserState=2", "HrCapCap.KeyswitchOn=1",
			"lookupTableRows=2", "AmplifierRepRates=1000:1:<Grating A>:40,2000:2:<Grating B>:40", "amprow=1000",
			"amplifierPulsePicker=0", "actualgrat=1", "actualgratdesc=Grating A", "gratingpulsepicker=0", "ampmodepw=40",
			"rrd=2", "SpaCAN.Registers.0x42=1", "SpaCAN.Registers.0x43=2", "SpaCAN.Registers.0x44=1" };

		/// <summary>
		/// While it lives, answers each modal dialog with the first of the buttons it has and keeps
		/// the dialog's title and texts.
		/// </summary>
		sealed class Dialogs : IDisposable
		{
			/// <summary>
			/// One entry per answered dialog: the title and ": ", then the message-box text if
			/// there is one, then the non-empty texts of its controls, all joined by "|".
			/// </summary>
			public readonly System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

			public Dialogs(params string[] buttons)
			{
				timer.Tick += (s, e) =>
				{
					// Only visible modal forms of this thread are considered, and a dialog is
					// answered again on each tick for as long as it remains visible.
					foreach (Form dialog in Windows().Where(f => f.Modal && f.Visible).ToList())
					{
						Button button = buttons.Select(t => All(dialog).OfType<Button>().FirstOrDefault(b => b.Text == t)).FirstOrDefault(b => b != null);
						if (button != null)
						{
							FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
							seen.Add(dialog.Text + ": " + (message != null ? message.GetValue(dialog) + "|" : "") + string.Join("|", All(dialog).Select(c => c.Text).Where(t => t != "")));
							// The click is made inside the tick, and the handler returns right
							// after it, so each tick answers at most one dialog.
							button.PerformClick();
							return;
						}
					}
				};
				timer.Start();
			}

			public void Dispose()
			{
				// Stops answering; dialogs shown after this stay open.
				timer.Stop();
			}
		}

		/// <summary>
		/// The open windows of this test's thread (test classes run side by side).
		/// </summary>
		static Form[] Windows()
		{
			// InvokeRequired is false only for forms whose handles belong to the calling thread,
			// so forms created on other threads are left out.
			return Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray();
		}

		/// <summary>
		/// Lazy depth-first walk: each control, then its descendants.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control inner in All(c))
					yield return inner;
			}
		}

		/// <summary>
		/// Shows the page that holds the control, then clicks it (a check box toggles).
		/// </summary>
		static void Click(object form, string name)
		{
			Control control = Get<Control>(form, name);
			for (Control c = control.Parent; c != null; c = c.Parent)
				if (c is TabPage)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			// A check box is toggled through Checked, which raises CheckedChanged; a button uses
			// PerformClick; any other control has its protected OnClick called by reflection.
			if (control is CheckBox)
				((CheckBox)control).Checked = !((CheckBox)control).Checked;
			else if (control is Button)
				((Button)control).PerformClick();
			else
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
			Application.DoEvents();
		}

		static MonacoGuiForm Open(LaserSimProcess sim)
		{
			MonacoGuiForm form = Open<MonacoGuiForm>(sim);
			// The title carries serial 1234 once the connection has filled it in.
			Assert.True(WaitFor(() => form.Text == "Monaco GUI for 1234"));
			return form;
		}

		/// <summary>
		/// A new window, made once the windows of earlier tests are gone: their images are finalized first, as
		/// Mono's GDI+ may crash when it loads a new window's images while it frees old ones.
		/// </summary>
		static T Open<T>(LaserSimProcess sim) where T : MonacoBaseGuiForm, new()
		{
			// Each leftover window has its logger disconnected if it is a GUI window, and is then
			// disposed.
			foreach (Form left in Windows())
			{
				if (left is BaseGuiForm)
					((BaseGuiForm)left).dataLogger.Disconnect();
				left.Dispose();
			}
			// Collecting and waiting for finalizers frees the old windows' images before the new
			// window loads its own.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			T form = new T();
			form.Show();
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			// Waits until the DataLogger holds its parameter list before the test uses the form.
			Assert.True(WaitFor(() => form.dataLogger.paramsList != null));
			return form;
		}

		static LaserSimProcess Start(params string[] values)
		{
			return LaserSimProcess.Start(false, Laser0.Concat(values).ToArray());
		}

		/// <summary>
		/// From the seeded values: fault 7's description loses " (refresh)"; spot 1 shows start
		/// time 1.5 as "1.50", count 7 and status 2 as "Finished"; the current spot 2 is light
		/// green; the amplifier rate reads "1k x 1 = 40Hz x Grating A".
		/// </summary>
		[Fact]
		public void Connect_shows_status_state_spots_faults_and_rep_rates()
		{
			using (LaserSimProcess sim = Start("SpotCount=2", "SpotStartTime1=1.5", "SpotStatus1=2", "StartSpotLocalStateCountDeci1=7",
				"SpotStartTime2=3", "SpotStatus2=1", "StartSpotLocalStateCountDeci2=9", "CurrentSpot=2",
				"Faults=3&7", "FaultDescription3=Overheat", "FaultDescription7=Interlock open (refresh)"))
			using (MonacoGuiForm form = Open(sim))
			{
				Assert.True(WaitFor(() => Get<Label>(form, "keySwitchText").Text == "Keyswitch On"));
				Assert.True(WaitFor(() => Get<TextBox>(form, "laserStateTextBox").Text == "Lasing high"));
				Assert.True(WaitFor(() => Get<Label>(form, "faultsText").Text == "3: Overheat, 7: Interlock open"));
				ListView spots = Get<ListView>(form, "spotsListView");
				Assert.True(WaitFor(() => spots.Items.Count == 2 && spots.Items[1].BackColor == System.Drawing.Color.LightGreen));
				Assert.Equal(new[] { "1", "1.50", "7", "Finished" }, spots.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
				Assert.Equal("1k x 1 = 40Hz x Grating A", Get<ComboBox>(form, "amplifierRepRateComboBox").Text);
				Assert.True(WaitFor(() => Get<ComboBox>(form, "outputRepRateComboBox").Text == "500 kHz"));
			}
		}

		/// <summary>
		/// A state named Spare is passed over, and the current state must still show.
		/// </summary>
		[Fact]
		public void A_spare_state_name_is_skipped_and_the_laser_state_still_shows()
		{
			using (LaserSimProcess sim = Start("StateName1=Spare"))
			using (MonacoGuiForm form = Open(sim))
				Assert.True(WaitFor(() => Get<TextBox>(form, "laserStateTextBox").Text == "Lasing high"));
		}

		/// <summary>
		/// With HVOpen typed as the target, starting must not raise the "Initialize Laser Head"
		/// dialog.
		/// </summary>
		[Fact]
		public void System_start_resets_to_the_target_state_typed_in()
		{
			using (LaserSimProcess sim = Start("StateName0=HVOpen", "reset0="))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK"))
			{
				Assert.True(WaitFor(() => Get<TextBox>(form, "laserStateTextBox").Text == "Lasing high"));
				Get<ComboBox>(form, "targetStateComboBox").Text = "HVOpen";
				Click(form, "systemStartButton");
				Assert.DoesNotContain(dialogs.seen, d => d.StartsWith("Initialize Laser Head"));
			}
		}

		[Fact]
		public void A_Monaco_bootloader_lets_the_software_upgrade_start()
		{
			// Here Dialogs is created before Open, so dialogs raised while the form connects are
			// answered too.
			using (LaserSimProcess sim = Start("bootloader=MonacoRegen 2.1", "SeedRepRateCache=80000000", "LimitSeedRepRateCacheEnabled=1"))
			using (Dialogs dialogs = new Dialogs("OK"))
			using (MonacoGuiForm form = Open(sim))
			{
				Click(form, "softwareUpgradeButton");
				Assert.Contains(Windows(), f => f is ToradexUpgradeForm);
			}
		}

		[Fact]
		public void Rep_rate_choices_reach_the_laser_and_a_refused_divider_is_put_back()
		{
			using (LaserSimProcess sim = Start("rrd4="))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK"))
			{
				ComboBox output = Get<ComboBox>(form, "outputRepRateComboBox");
				// The output list holds 101 entries once filled.
				Assert.True(WaitFor(() => output.Items.Count == 101));
				Get<ComboBox>(form, "amplifierRepRateComboBox").SelectedIndex = 1;
				// Amplifier entry 1 is the 2000 entry, and rep_rate2000 must hold "v2".
				Assert.Equal("v2", Laser(sim, "rep_rate2000"));
				output.SelectedIndex = 3;
				Assert.Equal("250 kHz", output.Text);
				// Index 4 is refused: the error dialog carries the "?" reply, and the box shows
				// 500 kHz again.
				output.SelectedIndex = 4;
				Assert.True(WaitFor(() => dialogs.seen.Count == 1));
				Assert.Contains("Error setting output rep rate: ?", dialogs.seen[0]);
				Assert.Equal("500 kHz", output.Text);
			}
		}

		[Fact]
		public void System_start_heartbeat_registers_modes_and_interlock_latch_reach_the_laser()
		{
			using (LaserSimProcess sim = Start("reset1=", "enableHeartbeat=", "interlocklatch=0", "accessLevel=5", "interlockClearMask=0"))
			using (MonacoGuiForm form = Open(sim))
			{
				Click(form, "systemStartButton");
				Assert.True(Get<Button>(form, "xl").Enabled);
				Click(form, "enableHeartbeatButton");
				Assert.Equal("Press Try Heartbeat button", Get<Label>(form, "heartbeatLabel").Text);
				Click(form, "registersButton");
				// Each action is checked against the value it must leave on the laser: reg0 1,
				// setOutputMode 6, laseronoff 0 with maintmode 1, interlockcontrol 32.
				Assert.Equal("1", Laser(sim, "reg0"));
				Click(form, "uiBurstMode");
				Assert.Equal("6", Laser(sim, "setOutputMode"));
				Click(form, "uiMaintMode");
				Assert.Equal("0", Laser(sim, "laseronoff"));
				Assert.Equal("1", Laser(sim, "maintmode"));
				Click(form, "pd1EnableLed");
				Assert.Equal("32", Laser(sim, "interlockcontrol"));
			}
		}

		[Fact]
		public void Manual_pulsing_power_supply_apd_and_explore_os_commands()
		{
			using (LaserSimProcess sim = Start("HrCapCap.PulsingOn=1", "DisableManualPulsing=", "EnableManualPulsing=", "PowerSupplyOutputState=0",
				"SettingPowerSupply1OutputState=", "SettingActiveAPD1A1Maximum=", "ReadExploreOsSoftwareCompletionIterationState="))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("Yes", "OK"))
			{
				Button pulsing = Get<Button>(form, "pulsingButton");
				Assert.True(WaitFor(() => pulsing.Enabled && pulsing.Text == "Off"));
				Click(form, "pulsingButton");
				Assert.Equal("Manual Pulsing ON", pulsing.Text);
				// Pulsing off: the status offers On, and a click switches manual pulsing on.
				SetLaser(sim, "HrCapCap.PulsingOn", "0");
				SetLaser(sim, "PowerSupplyOutputState", "1");
				Assert.True(WaitFor(() => pulsing.Text == "On"));
				Click(form, "pulsingButton");
				Assert.Equal(Led.LedState.Green, Get<Led>(form, "manualPulsingLed").State);
				Click(form, "setResetApdA1Button");
				Assert.Equal("1", Laser(sim, "SettingApdA1AMinimumCrossingAttempt"));
				Click(form, "pulseOsButton");
				Assert.Equal("Power Supply ON", Get<Label>(form, "powerSupplyStateLabel").Text);
				Click(form, "apdA1Button");
				Assert.Equal("Done", Get<Button>(form, "apdA1Button").Text);
				Click(form, "oriTransactionButton");
				// By now two dialogs have come up, and the second holds the completion iteration
				// message.
				Assert.True(WaitFor(() => dialogs.seen.Count == 2));
				Assert.Contains("Completion Iteration Successfully Read.", dialogs.seen[1]);
			}
		}

		[Fact]
		public void Tool_buttons_open_their_windows()
		{
			using (LaserSimProcess sim = Start("lookupTableVersion=new", "LASOPT_PARAM=345"))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK", "Close"))
			{
				// Thirteen buttons are clicked in turn, and "OK" or "Close" answers the dialogs
				// they raise, the system time prompt among them.
				foreach (string button in new[] { "timeGraphButton", "graphPreset1Button", "crystalMapButton", "snapshotToolButton", "animeventsButton",
					"lookupTableToolButton", "pulseShapingToolButton", "peakPowerOptimizerToolButton", "modelockWindowToolButton",
					"uiGratingRotationButton", "buttonPulseWidthCalibration", "softwareUpgradeButton", "timeZoneToolButton" })
					Click(form, button);
				Type[] open = Windows().Select(f => f.GetType()).ToArray();
				// Eleven window types must be open afterwards.
				foreach (Type window in new[] { typeof(TimeGraphForm), typeof(CrystalMapForm2), typeof(SnapshotForm), typeof(EventViewerForm),
					typeof(MonacoLookupTableForm), typeof(BurstShapeForm), typeof(PeakPowerOptimizerForm), typeof(ModelockWindowForm),
					typeof(GratingRotationForm), typeof(PulseWidthCalibrationForm), typeof(ToradexUpgradeForm) })
					Assert.Contains(window, open);
				Assert.Contains(dialogs.seen, d => d.StartsWith("Set System Time"));
			}
		}

		[Fact]
		public void Grating_rotation_steps_by_the_chosen_step_and_shows_each_limit_beside_its_label()
		{
			using (LaserSimProcess sim = Start("GRA_MIN=10", "GRA_MAX=50", "grat_rotation=20"))
			using (MonacoGuiForm form = Open(sim))
			{
				Click(form, "uiGratingRotationButton");
				GratingRotationForm grating = Windows().OfType<GratingRotationForm>().Single();
				GuiUpDownControl target = Get<GuiUpDownControl>(grating, "rgaRotationUpDown");
				Assert.Equal(1m, target.Increment);
				Get<RadioButton>(grating, "hundreadthButton").Checked = true;
				// Choosing hundreadthButton sets the increment to 0.5.
				Assert.Equal(0.5m, target.Increment);
				Assert.Equal("Min :", Get<Label>(grating, "label5").Text);
				// Each limit control must sit within 5 pixels vertically of its label.
				Assert.InRange(Get<Control>(grating, "rgaMinUpDown").Top - Get<Label>(grating, "label5").Top, -5, 5);
				Assert.InRange(Get<Control>(grating, "rgaMaxUpDown").Top - Get<Label>(grating, "label6").Top, -5, 5);
			}
		}

		[Fact]
		public void Burst_shape_channels_are_sent_with_a_separator_between_them_only()
		{
			// The form is built without running its constructor, so no window or connection is
			// made; SuppressFinalize keeps the finalizer from running on the half-made object.
			object shape = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BurstShapeForm));
			GC.SuppressFinalize(shape);
			string dac = (string)typeof(BurstShapeForm).GetMethod("targetDacSettingsString", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(shape, new object[] { new float[BurstShapeForm.Channels + 1] });
			// The zeros in the array carry no minus sign, so every '-' is a separator; for
			// Channels = 4, three are expected even though the array has five elements.
			Assert.Equal(BurstShapeForm.Channels - 1, dac.Count(c => c == '-'));
		}

		[Fact]
		public void An_empty_lookup_table_is_initialised_only_on_an_OK_reply_and_old_tables_open_the_old_form()
		{
			using (LaserSimProcess sim = Start("lookupTableRows=0", "lookupTableInit=FAIL", "lookupTableVersion=old", "INDICES=0"))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK"))
			{
				Click(form, "lookupTableToolButton");
				// First comes the row-count warning, then the failed initialisation.
				Assert.True(WaitFor(() => dialogs.seen.Count == 2));
				Assert.Contains("holds 0 entries", dialogs.seen[0]);
				Assert.Contains("Error from laser: FAIL", dialogs.seen[1]);
				// Sets the row count to 3 on the laser, then reconnects so that the form reads it
				// again.
				form.dataLogger.iSerial.SendCommand("lookupTableRows=3");
				Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
				Application.DoEvents();
				Click(form, "lookupTableToolButton");
				// With lookupTableVersion=old, the old table window opens.
				Assert.Contains(Windows(), f => f is MonacoLookupTableFormOld);
			}
		}

		[Fact]
		public void Calibration_steps_channel_enables_and_set_points_reach_the_laser()
		{
			using (LaserSimProcess sim = Start("SET_CALIBRATION_MODE:PH=", "SET_ENERGY_CALIBRATION=", "photodiode1GainPercent=0.5"))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK"))
			{
				Click(form, "buttonSwitchModeToPH");
				Click(form, "buttonAcceptEnergyCalibration");
				// Neither calibration step may raise a dialog.
				Assert.Empty(dialogs.seen);
				Assert.True(Get<Button>(form, "yi").Enabled);
				Click(form, "checkBoxChannel1Enabled");
				Assert.Equal("1", Laser(sim, "SET_OUTPUTCHANNEL1_ENABLED"));
				GuiUpDownControl gain = Get<GuiUpDownControl>(form, "photodiode1GainUpDown");
				Assert.Equal(0.5m, gain.Value);
				// One step up from 0.5 must reach the laser as 0.501.
				gain.UpButton();
				Assert.Equal("0.501", Laser(sim, "photodiode1GainPercent"));
			}
		}

		[Fact]
		public void Closing_while_lasing_with_harmonics_asks_first()
		{
			using (LaserSimProcess sim = Start("CONVERSION_METHOD_PARAM=1"))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("Cancel"))
			{
				Assert.True(WaitFor(() => Get<TextBox>(form, "laserStateTextBox").Text == "Lasing high"));
				// The shutdown warning is answered with Cancel, so the close is cancelled and the
				// form stays visible.
				form.Close();
				Assert.True(WaitFor(() => dialogs.seen.Count == 1));
				Assert.Contains("laserShutdownWarning", dialogs.seen[0]);
				Assert.True(form.Visible);
			}
		}

		[Fact]
		public void He_start_asks_for_the_safety_state_then_resets_and_the_diode3_controls_reach_the_laser()
		{
			using (LaserSimProcess sim = Start("MON-SSHG-PRESENT=1", "MonacoHeGui.ResourceStrings#28706=0", "MonacoHeGui.ResourceStrings#28799=", "reset1=",
				"DIODES:D3-SERVO-CURRENT-SET-POINT=2"))
			using (MonacoHeGui.MonacoHeGuiForm form = Open<MonacoHeGui.MonacoHeGuiForm>(sim))
			using (Dialogs dialogs = new Dialogs("Yes"))
			{
				Assert.True(WaitFor(() => form.Text == "Device Control:  1234"));
				Click(form, "systemStartButton");
				Assert.True(WaitFor(() => Get<Button>(form, "xl").Enabled));
				// Each entry is cut at its first ':', leaving the title, and the safety unlock
				// prompt must be the only one.
				Assert.Equal(new[] { "Enter Safety Unlock Code" }, dialogs.seen.Select(d => d.Substring(0, d.IndexOf(':'))));
				Click(form, "diode3TempLed");
				Assert.Equal("1", Laser(sim, "MonacoHeGui.ResourceStrings#30238"));
				Get<GuiUpDownControl>(form, "diode3ServoCurrentSetUpDown").UpButton();
				// One step up from the seeded 2 gives 2.01.
				Assert.Equal("2.01", Laser(sim, "DIODES:D3-SERVO-CURRENT-SET-POINT"));
			}
		}

		[Fact]
		public void He_live_diode3_temperature_graph_settings_and_upgrade()
		{
			using (LaserSimProcess sim = Start("ALIGNMENT_MODE_PARAM=0", "MON-SSHG-PRESENT=1", "MonacoHeGui.ResourceStrings#29537=25.5"))
			using (MonacoHeGui.MonacoHeGuiForm form = Open<MonacoHeGui.MonacoHeGuiForm>(sim))
			using (Dialogs dialogs = new Dialogs("Cancel"))
			{
				// Waits for the seeded 25.5 to show with three decimals and for the graph button
				// to be enabled.
				Assert.True(WaitFor(() => Get<Label>(form, "diode3TempLabel").Text.StartsWith("25.500") && Get<Button>(form, "diode3TempGraphButton").Enabled));
				foreach (string button in new[] { "diode3TempGraphButton", "settingsButton", "softwareUpgradeButton" })
					Click(form, button);
				Assert.Contains(Windows(), f => f is TimeGraphForm);
				Assert.Contains(Windows(), f => f is ToradexUpgradeForm);
				// Cancel closes the Settings dialog.
				Assert.Contains(dialogs.seen, d => d.StartsWith("Settings"));
			}
		}

		[Fact]
		public void Hx_pd3_latch_reset_set_points_tools_and_the_upgrade_gate()
		{
			using (LaserSimProcess sim = Start("interlocklatch=0", "accessLevel=5", "interlockClearMask=0", "MonacoHxGui.ResourceLookup#13154=1",
				"MonacoHxGui.ResourceLookup#12875=no"))
			using (MonacoHxGui.MonacoHxGuiForm form = Open<MonacoHxGui.MonacoHxGuiForm>(sim))
			{
				Assert.True(WaitFor(() => form.Text.EndsWith("1234")));
				Click(form, "pd3EnableLed");
				// Clicking pd3 must leave 128 on interlockcontrol.
				Assert.Equal("128", Laser(sim, "interlockcontrol"));
				Get<GuiUpDownControl>(form, "diodeASetpointUpDown").UpButton();
				Assert.Equal("1.01", Laser(sim, "MonacoHxGui.ResourceLookup#13154"));
				Click(form, "modelockWindowToolButton");
				Click(form, "peakPowerOptimizerToolButton");
				Assert.Equal("MonacoHxGui.ResourceLookup#12659", Windows().OfType<ModelockWindowForm>().Single().photodiodeName);
				Assert.Equal("MonacoHxGui.ResourceLookup#12663", Windows().OfType<PeakPowerOptimizerForm>().Single().photodiodeName);
				Click(form, "softwareUpgradeButton");
				// With the gating value seeded as "no", the upgrade window stays closed; once the
				// value is changed over the connection, it opens.
				Assert.DoesNotContain(Windows(), f => f is ToradexUpgradeForm);
				form.dataLogger.iSerial.SendCommand("MonacoHxGui.ResourceLookup#12875=MonacoHxGui.ResourceLookup#12877");
				Click(form, "softwareUpgradeButton");
				Assert.Contains(Windows(), f => f is ToradexUpgradeForm);
			}
		}

		[Fact]
		public void Peak_power_optimizer_failing_before_it_reads_the_settings_leaves_them_as_they_were()
		{
			using (LaserSimProcess sim = Start("laser1-state=1", "lockin-amp=5", "source3-pump2-drv=120.000"))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK"))
			{
				Click(form, "peakPowerOptimizerToolButton");
				PeakPowerOptimizerForm optimizer = Windows().OfType<PeakPowerOptimizerForm>().Single();
				Click(optimizer, "startStopButton");
				// measurementNumber back at 0 together with one dialog marks the run as ended.
				Assert.True(WaitFor(() => Get<int>(optimizer, "measurementNumber") == 0 && dialogs.seen.Count == 1));
				Assert.Contains("Optimization failed: could not turn off power.", dialogs.seen[0]);
				// The lock-in amplitude and the pump drive keep their seeded values.
				Assert.Equal("5", Laser(sim, "lockin-amp"));
				Assert.Equal("120.000", Laser(sim, "source3-pump2-drv"));
			}
		}

		[Fact]
		public void Burst_shape_of_a_row_without_a_pulse_number_shows_an_error()
		{
			// Row 1 has key 1000 and an empty pulse number and target.
			using (LaserSimProcess sim = Start("lookupTableVersion=new", "lookupTableRows=1", "lookupTableColumns=Key 1,Pulse Number,Burst Shape Target",
				"lookupTableRow1=1000,,", "lookupTableActiveRow=1"))
			using (MonacoGuiForm form = Open(sim))
			using (Dialogs dialogs = new Dialogs("OK"))
			{
				Click(form, "lookupTableToolButton");
				MonacoLookupTableForm table = Windows().OfType<MonacoLookupTableForm>().Single();
				Assert.True(Get<Button>(table, "burstShapeButton").Visible);
				Click(table, "burstShapeButton");
				Assert.True(WaitFor(() => dialogs.seen.Count == 1));
				Assert.Contains("The selected row has no valid pulse number.", dialogs.seen[0]);
				Assert.DoesNotContain(Windows(), f => f is BurstShapeForm);
			}
		}
	}
}
