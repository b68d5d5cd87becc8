/*
 * Tests drive ZenredorGuiForm against a LaserSimProcess. Each test starts the process with
 * key=value settings and opens the form through Open, which first writes two values under DiagKey.
 * It then checks controls fetched by field name, or values the process holds after clicks.
 * OnDialog arms a UI timer that, once a matching modal form is open, stops itself and acts on it;
 * Answer uses it to click a button by its text. Because a click blocks in ShowDialog until the
 * timer acts, the timer must be armed before the click that opens the dialog. Some tests also
 * write the log database through Describe, or a local-machine registry value that they reset in
 * finally.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using Microsoft.Win32;
using VelmeRix;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// VelmeRix: ZenredorGuiForm, made as Program makes it, connected to the laser stand-in.
	/// </summary>
	public class VelmeRixTests
	{
		/// <summary>
		/// Written by Open before every form is created.
		/// </summary>
		const string DiagKey = @"HKEY_CURRENT_USER\Software\ExampleVendor\Diag VA";

		/// <summary>
		/// Clicks the button with the given text on the next dialog that shows one.
		/// </summary>
		static void Answer(string buttonText)
		{
			// Find runs twice: once to match the dialog and again to get the button it clicks.
			OnDialog(f => Find(f, buttonText) != null, f => Find(f, buttonText).PerformClick());
		}

		/// <summary>
		/// Acts on the first modal dialog that matches, from a UI timer.
		/// </summary>
		static void OnDialog(Func<Form, bool> match, Action<Form> act)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// Only the first matching modal form is taken on each tick.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && match(f));
				if (dialog != null)
				{
					// Stopping before acting means one call handles one dialog; a test that
					// expects two dialogs arms two calls, and each timer stops on its own match.
					timer.Stop();
					act(dialog);
				}
			};
			timer.Start();
		}

		static ZenredorGuiForm Open(LaserSimProcess sim, string fhgResume = "0")
		{
			// FirstSession is always set to 1; FhgDitherForm is the parsed fhgResume, which is 1
			// in the dither-resume tests and 0 otherwise.
			Registry.SetValue(DiagKey, "FirstSession", 1);
			Registry.SetValue(DiagKey, "FhgDitherForm", int.Parse(fhgResume));
			ZenredorGuiForm form = new ZenredorGuiForm();
			form.Show();
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			return form;
		}

		[Fact]
		public void Connect_shows_product_pages_posilock_and_faults()
		{
			// "Faults=3&99" gives two codes; 3 has a name and 99 is expected to show as Unknown
			// Code.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Tripler", "SERIAL=T100", "SOFTWARE_VERSION=7.6", "RV=1", "DB=1", "Faults=3&99"))
			using (ZenredorGuiForm form = Open(sim))
			{
				TabControl tabs = Get<TabControl>(form, "tabControl");
				Assert.Contains(Get<TabPage>(form, "crystalTabPage"), tabs.TabPages.Cast<TabPage>());
				Assert.Contains(Get<TabPage>(form, "softInterlocksTabPage"), tabs.TabPages.Cast<TabPage>());
				Assert.True(Get<Button>(form, "posiLockStartButton").Enabled);
				Label faults = Get<Label>(form, "faultsText");
				Assert.True(WaitFor(() => faults.Text == "3: PX, 99: Unknown Code"));
			}
		}

		[Fact]
		public void Lock_reply_other_than_0_or_1_and_old_firmware_hide_posilock_and_soft_interlocks()
		{
			// Firmware 7.5 and an RV reply of 5, against 7.6 and 1 in the test above, must disable
			// posilock and drop the soft interlocks tab.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Tripler", "SOFTWARE_VERSION=7.5", "RV=5"))
			using (ZenredorGuiForm form = Open(sim))
			{
				Assert.False(Get<Button>(form, "posiLockStartButton").Enabled);
				Assert.DoesNotContain(Get<TabPage>(form, "softInterlocksTabPage"), Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());
			}
		}

		[Fact]
		public void Connect_resumes_the_flagged_fhg_dither_which_sends_its_amplitude()
		{
			// Opened with "1", so the form is expected to resume the FHG dither as soon as it
			// connects.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "DV=1", "LaserAmp=2", "CompTemp=30", "TempSet=30"))
			using (ZenredorGuiForm form = Open(sim, "1"))
			{
				FhgDitherForm dither = Get<FhgDitherForm>(form, "fhgDitherForm");
				// Checked at once after Open, without waiting, so the dither thread is already
				// running when Connect returns, and its window stays hidden.
				Assert.True(dither.threadRunning);
				Assert.False(dither.Visible);
				dither.Stop();
				Assert.True(WaitFor(() => !dither.threadRunning));
				// After Stop, the status box must hold the final dither text.
				Assert.Equal("DitherFinalText", Get<TextBox>(dither, "statusBox").Text);
				dither.Dispose();
			}
		}

		[Fact]
		public void Fhg_dither_measures_when_the_actual_temperature_is_near_its_set_point()
		{
			// ActualTemperature 30.01 against TempSet 30 is the near-set-point case, which is
			// expected to move the dither on to calculating the minimum error.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "DV=1", "LaserAmp=2", "CompTemp=30", "TempSet=30", "ActualTemperature=30.01", "PowAmps=30"))
			using (ZenredorGuiForm form = Open(sim, "1"))
			{
				FhgDitherForm dither = Get<FhgDitherForm>(form, "fhgDitherForm");
				TextBox status = Get<TextBox>(dither, "statusBox");
				Assert.True(WaitFor(() => status.Text == "CalculatingMinimumErrorText"));
				dither.Stop();
				Assert.True(WaitFor(() => !dither.threadRunning));
				dither.Dispose();
			}
		}

		[Fact]
		public void Power_button_switches_ignition_on_and_off()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser"))
			using (ZenredorGuiForm form = Open(sim))
			{
				// Armed before the click, whose confirmation dialog is answered with Proceed.
				Answer("Proceed");
				Click(form, "powerOnButton");
				Assert.Equal("1", Laser(sim, "IgnEnaSw"));
				Assert.Equal("Power Off", Get<Button>(form, "powerOnButton").Text);
				// The second click, with no dialog expected, writes 0 and turns the LED off.
				Click(form, "powerOnButton");
				Assert.Equal("0", Laser(sim, "IgnEnaSw"));
				Assert.Equal(Led.LedState.Off, Get<Led>(form, "powerOnLed").State);
			}
		}

		[Fact]
		public void Graph_terminal_crystal_and_manual_buttons_open_their_windows()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser"))
			using (ZenredorGuiForm form = Open(sim))
			{
				// A snapshot of the open forms, so that the windows the three clicks open can be
				// picked out with Except.
				Form[] before = Application.OpenForms.Cast<Form>().ToArray();
				Click(form, "graph1Button");
				Click(form, "serialPortWriteButton");
				Click(form, "editCrystalButton");
				Form[] opened = Application.OpenForms.Cast<Form>().Except(before).ToArray();
				Assert.Contains(opened, f => f is TimeGraphForm);
				Assert.Contains(opened, f => f is TerminalForm);
				Assert.Contains(opened, f => f is SetupCrystalForm);
				bool errorShown = false, serialShown = false;
				// Armed before the help click, whose error box closes when its OK is clicked.
				OnDialog(f => f.Text == "Locate User Manual Error", f => { errorShown = true; Find(f, "OK").PerformClick(); });
				Click(form, "helpButton");
				OnDialog(f => f is SerialNumberChangeForm, f => { serialShown = true; f.Close(); });
				Click(form, "changeSerialNumberMenu");
				// Both flags are already set here because each click returns only after its dialog
				// has closed.
				Assert.True(errorShown && serialShown);
			}
		}

		[Fact]
		public void Map_records_load_and_the_step_button_moves_the_highlight()
		{
			// The four settings supply the values the two map records are expected to show, the
			// first of them 1.5.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser",
				"HiddenString:l.va:217941=1.5", "HiddenString:l.va:218001=0", "HiddenString:l.va:217942=2.5", "HiddenString:l.va:218002=1"))
			using (ZenredorGuiForm form = Open(sim))
			{
				ListView records = Get<ListView>(form, "mapRecordsListView");
				Assert.True(WaitFor(() => records.Items.Count == 2 && records.Items[1].SubItems[2].Text == "HiddenString:l.va:21779"));
				Assert.Equal("1.5", records.Items[0].SubItems[1].Text);
				Click(form, "nextRecordButton");
				// After one step the first record carries the highlight, and the step button stays
				// enabled.
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, records.Items[0].BackColor);
				Assert.True(Get<Button>(form, "nextRecordButton").Enabled);
			}
		}

		[Fact]
		public void Optimize_runs_until_the_button_stops_every_procedure()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "optimizefrontandrear=", "HiddenString:l.va:18642="))
			using (ZenredorGuiForm form = Open(sim))
			{
				// Start confirms the dialog that the first click opens; while the optimization
				// runs, the button reads Stopping Optimization.
				Answer("Start");
				Click(form, "optimizeFrontAndRearButton");
				Assert.Equal("Stopping Optimization", Get<Button>(form, "optimizeFrontAndRearButton").Text);
				Click(form, "optimizeFrontAndRearButton");
				// The stopping click is expected to write 0 to both optimizefrontandrear and
				// autotrack, and to put the button text back to Start.
				Assert.Equal("0", Laser(sim, "optimizefrontandrear"));
				Assert.Equal("0", Laser(sim, "autotrack"));
				Assert.Equal("Start", Get<Button>(form, "optimizeFrontAndRearButton").Text);
				// The state field is read as object and compared through ToString, so its type is
				// never needed here.
				Assert.True(WaitFor(() => Get<object>(form, "optimizeFrontAndRearState").ToString() == "Stopped"));
				Answer("HiddenString:l.va:22351");
				Click(form, "athOptimizeButton");
				Assert.Equal("HiddenString:l.va:18648", Get<Button>(form, "athOptimizeButton").Text);
			}
		}

		[Fact]
		public void A_refused_procedure_is_reported_and_all_are_stopped()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser"))
			using (ZenredorGuiForm form = Open(sim))
			{
				// Two timers are armed at once: Start for the confirmation and OK for the report
				// of the refusal.
				Answer("Start");
				Answer("OK");
				Click(form, "optimizeButton");
				Assert.Equal("0", Laser(sim, "optimize"));
				Assert.Equal("Start", Get<Button>(form, "optimizeButton").Text);
			}
		}

		[Fact]
		public void Indicate_and_tracking_settings_are_written()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "receivermodule.optimization.indicate=0"))
			using (ZenredorGuiForm form = Open(sim))
			{
				// The indicate value starts at 0, so the "1" after the click is the form's write.
				Click(form, "indicateButton");
				Assert.Equal("1", Laser(sim, "receivermodule.optimization.indicate"));
				Assert.Equal(Led.LedState.On, Get<Led>(form, "indicateLed").State);
				Get<CheckBox>(form, "posiLockAutoStartCheckBox").Checked = true;
				Assert.Equal("1", Laser(sim, "posilockautostart"));
				Get<NumericUpDown>(form, "posiLockRefPowerNumeric").Value = 5;
				// Compared as a float so that the text format of the written 5 does not matter.
				Assert.Equal(5f, float.Parse(Laser(sim, "posiLockRefPowerGetSetString")));
			}
		}

		[Fact]
		public void Vital_signs_list_stops_at_the_first_failed_read_and_edits_a_pump_current()
		{
			// Pump currents 1 to 8 get the values 11 to 18, and the first laser temperature
			// controller gets "AB".
			string[] values = Enumerable.Range(1, 8).Select(n => "pumpCurrentGetSetString" + n + "=" + (10 + n))
				.Concat(new[] { "PRODUCT=Laser", "laserTempControllerGetSetString1=AB" }).ToArray();
			using (LaserSimProcess sim = LaserSimProcess.Start(false, values))
			using (ZenredorGuiForm form = Open(sim))
			{
				Click(form, "refreshButton");
				ListView list = Get<ListView>(form, "vitalSignsListView");
				// Row 0 shows pump current 1 (11), row 9 the controller value AB, and row 18 N/A;
				// 19 rows in all.
				Assert.Equal("11", list.Items[0].SubItems[1].Text);
				Assert.Equal("AB", list.Items[9].SubItems[1].Text);
				Assert.Equal("N/A", list.Items[18].SubItems[1].Text);
				Assert.Equal(19, list.Items.Count);
				// Row 1 is pump current 2 with the value 12; answering the edit with OK is
				// expected to write that 12 to pumpcurrent2set.
				list.Items[1].Selected = true;
				Answer("OK");
				// The private mouse handler is called by reflection with the list as sender and
				// empty args.
				form.GetType().GetMethod("ListViewMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { list, EventArgs.Empty });
				Assert.Equal("12", Laser(sim, "pumpcurrent2set"));
			}
		}

		/// <summary>
		/// Gives a logged parameter of the Laser product a description in the log database.
		/// </summary>
		static void Describe(string param, string description)
		{
			// The database file sits under LocalApplicationData, in a SytaZo folder.
			string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SytaZo", "DataLog.sdf");
			new SqlCeWrapper(file);
			using (System.Data.SqlServerCe.SqlCeConnection connection = new System.Data.SqlServerCe.SqlCeConnection("Data Source=" + file))
			{
				connection.Open();
				// The delete runs before the insert, so a rerun leaves a single description row
				// for the pair.
				foreach (string sql in new[] { "DELETE FROM ParamDescriptions WHERE product = @product AND param = @param",
					"INSERT INTO ParamDescriptions (product, param, description) VALUES (@product, @param, @description)" })
					using (System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sql, connection))
					{
						// Each command has its own parameter collection, so the three parameters
						// are added afresh for each statement; the product is stored as its
						// integer value.
						command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@product", (int)SqlCeWrapper.Products.Laser));
						command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@param", param));
						command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@description", description));
						command.ExecuteNonQuery();
					}
			}
		}

		[Fact]
		public void Power_calibration_sends_the_corrected_power_then_writes_it()
		{
			// Both descriptions are written before the process starts, so the log database has
			// them when the form connects.
			Describe("PGU2", "Power Gain used");
			Describe("RFV3", "Radio Firmware Version");
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "Tx_POWER_DES=11.2", "PGU2=1", "RFV3=1",
				"PWR_CALIBRATED_2=0.5", "PWR_CALIBRATED_3=0.4", "setp PWR_SETTINGS=", "setp PWR_CALIBRATED_3="))
			using (ZenredorGuiForm form = Open(sim))
			{
				// PGU2 and RFV3 stand for parameters the user has described and logged (test data).
				foreach (string name in new[] { "PGU2", "RFV3" })
					form.dataLogger.GetLatestData(name);
				// The first GetLatestData calls come before this wait, which then waits until both
				// parameters return data.
				Assert.True(WaitFor(() => new[] { "PGU2", "RFV3" }.All(name => form.dataLogger.GetLatestData(name) != null)));
				string shown = null;
				// The action waits until the calibrated power box is filled, then enters 12 as the
				// measured power, calibrates, writes and closes.
				OnDialog(f => f is PowerCalibrationForm && Get<TextBox>(f, "textBoxCalibratedPower").Text != "", f =>
				{
					shown = Get<TextBox>(f, "textBoxSelectedOverview").Text;
					Get<TextBox>(f, "textBoxMeasuredOutPower").Text = "12";
					Get<Button>(f, "buttonCalibrate").PerformClick();
					Get<Button>(f, "buttonWriteCalibration").PerformClick();
					f.Close();
				});
				Click(form, "powerCalibrationButton");
				// The 0.5 from PWR_CALIBRATED_2 must be shown with three decimals.
				Assert.Equal("0.500", shown);
				// The writes are expected in exactly these forms: the settings take index 3 and
				// 1.200, the calibrated value takes 1.200, and both begin with a quote.
				Assert.Equal("\"3 1.200", Laser(sim, "setp PWR_SETTINGS"));
				Assert.Equal("\"1.200", Laser(sim, "setp PWR_CALIBRATED_3"));
				// The closed window still listens, and fails: the log goes on past the pass that reached it.
				DateTime closed = DateTime.UtcNow;
				// The timestamp must advance twice after the window closed, so logging goes on
				// past the pass that reached the closed window.
				Assert.True(WaitFor(() => form.dataLogger.paramsList.timeStamp > closed));
				DateTime reached = form.dataLogger.paramsList.timeStamp;
				Assert.True(WaitFor(() => form.dataLogger.paramsList.timeStamp > reached));
			}
		}

		[Fact]
		public void Connect_resumes_the_posilock_dither_set_to_start_automatically()
		{
			// Writes under the local machine key; the finally block sets the value back to 0 even
			// when an assert fails.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", "PosiLockDitherForm_AutoStart", 1);
			try
			{
				using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "DV=0", "TTX_ENABLED=1", "TT_ENABLED=1.5", "CURRENT_TT_SET=1", "COUNTS_MA=100"))
				using (ZenredorGuiForm form = Open(sim))
				{
					PosiLockDitherForm dither = Get<PosiLockDitherForm>(form, "posiLockDitherForm");
					// Auto-start is expected to have started the posilock dither by the time Open
					// returns, with its window hidden.
					Assert.True(dither.threadRunning);
					Assert.False(dither.Visible);
					dither.Stop();
					Assert.True(WaitFor(() => !dither.threadRunning));
					dither.Dispose();
				}
			}
			finally
			{
				Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\SamToolkit\ZENREDOR", "PosiLockDitherForm_AutoStart", 0);
			}
		}

		[Fact]
		public void Posilock_dither_drives_tip_tilt_until_stopped()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "DV=0", "TTX_ENABLED=1", "TT_ENABLED=1.5", "CURRENT_TT_SET=1", "COUNTS_MA=100"))
			using (ZenredorGuiForm form = Open(sim))
			{
				// The posilock dither menu opens the dither form, and its dither button starts the
				// run.
				Click(form, "posiLockDitherMenu");
				PosiLockDitherForm dither = Get<PosiLockDitherForm>(form, "posiLockDitherForm");
				Get<Button>(dither, "ditherButton").PerformClick();
				TextBox status = Get<TextBox>(dither, "statusBox");
				Assert.True(WaitFor(() => status.Text.StartsWith("V-shape mod")));
				dither.Stop();
				Assert.True(WaitFor(() => !dither.threadRunning));
				// After stopping, TT_ENABLED still holds its starting 1.5, and the status is
				// expected to end as Dither complete!.
				Assert.Equal("1.5", Laser(sim, "TT_ENABLED"));
				Assert.True(WaitFor(() => status.Text == "Dither complete!"));
			}
		}

		[Fact]
		public void Posilock_calibration_script_optimises_each_servo_in_turn()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "Temp1Locked=1", "CavityLengthLocked=1", "ActuatorLocked=1"))
			using (ZenredorGuiForm form = Open(sim))
			{
				// The answer confirms the script; each servo's Optimize flag is then awaited at 1
				// and reset to 0, in the order Temp1, CavityLength, Actuator.
				Answer("HiddenString:l.va:22193");
				Click(form, "calibrateButton");
				foreach (string servo in new[] { "Temp1", "CavityLength", "Actuator" })
				{
					Assert.True(WaitFor(() => Laser(sim, servo + "Optimize") == "1"));
					SetLaser(sim, servo + "Optimize", "0");
				}
				ScriptFormOld script = Application.OpenForms.OfType<ScriptFormOld>().Last();
				ListView results = Get<ListView>(script, "resultsListView");
				// The script window must list three results, with the last one Optimized.
				Assert.True(WaitFor(() => results.Items.Count == 3 && results.Items[2].SubItems[1].Text == "Optimized"));
				script.Close();
			}
		}

		[Fact]
		public void Servo_optimisation_stops_when_the_servos_are_disabled()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "SERVOS_ENABLED=0", "POWER_STATE=1", "OUTPUT_STATE=1"))
			using (ZenredorGuiForm form = Open(sim))
			{
				Click(form, "posiLockButton");
				// The posilock button stays disabled while the script form is open and is enabled
				// again after it closes.
				Assert.False(form.posiLockButton.Enabled);
				PosiLockForm script = Application.OpenForms.OfType<PosiLockForm>().Last();
				Get<Button>(script, "startStopButton").PerformClick();
				Label status = Get<Label>(script, "statusLabel");
				Button start = Get<Button>(script, "startStopButton");
				// With servos disabled, the script is expected to stop on its own: the button goes
				// back to START and the status shows the disabled message.
				Assert.True(WaitFor(() => start.Text == "START" && status.Text == "SERVOS_DISABLED_MSG"));
				script.Close();
				Assert.True(form.posiLockButton.Enabled);
			}
		}

		[Fact]
		public void Servo_optimisation_with_the_servos_disabled_leaves_the_laser_off()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "SERVOS_ENABLED=0", "POWER_STATE=0", "OUTPUT_STATE=0"))
			using (ZenredorGuiForm form = Open(sim))
			{
				Click(form, "posiLockButton");
				PosiLockForm script = Application.OpenForms.OfType<PosiLockForm>().Last();
				Button start = Get<Button>(script, "startStopButton");
				start.PerformClick();
				Assert.True(WaitFor(() => start.Text == "START"));
				// Starting from power off, the script must not set POWER_STATE_SET to 1.
				Assert.NotEqual("1", Laser(sim, "POWER_STATE_SET"));
				script.Close();
			}
		}

		[Fact]
		public void Map_record_optimization_and_tracking_controls_lie_inside_their_group_boxes()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser"))
			using (ZenredorGuiForm form = Open(sim))
			{
				foreach (string name in new[] { "previousRecordButton", "gotoRecordButton", "nextRecordButton", "posiLockProcedureButton", "indicateButton", "posiLockRefPowerNumeric", "nodeTrackRefPowerNumeric", "loTrackRefPowerNumeric", "autotrackRefPowerNumeric" })
				{
					// ShowPage returns the control; the loop then walks up through its parents to
					// the nearest GroupBox, and a control with no GroupBox ancestor ends in a
					// NullReferenceException.
					Control control = ShowPage(Get<Control>(form, name)), box = control.Parent;
					// DoEvents lets the shown page finish its layout before bounds are read.
					Application.DoEvents();
					while (!(box is GroupBox))
						box = box.Parent;
					// Both rectangles are converted to screen coordinates, so controls with
					// different parents can be compared.
					Assert.True(box.RectangleToScreen(box.ClientRectangle).Contains(control.RectangleToScreen(control.ClientRectangle)), name);
				}
			}
		}

		[Fact]
		public void Each_tracking_setting_and_setpoint_caption_sits_beside_the_box_it_names()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser"))
			using (ZenredorGuiForm form = Open(sim))
			{
				foreach (string[] named in new[] { new[] { "tempIntervalNumeric", "Temperature interval" }, new[] { "posiLockDelayNumeric", "PosiLock delay" },
					new[] { "startupModeComboBox", "Startup mode" }, new[] { "posiLockRefPowerNumeric", "PosiLock reference power" }, new[] { "nodeTrackRefPowerNumeric", "Node track reference power" },
					new[] { "loTrackRefPowerNumeric", "LO track reference power" }, new[] { "autotrackRefPowerNumeric", "Autotrack reference power" }, new[] { "numericUpDown2", "Setpoint 2:" } })
				{
					Control box = ShowPage(Get<Control>(form, named[0]));
					Application.DoEvents();
					// The caption is the control just before the box in its parent's Controls; a
					// box at index 0 would make the index -1 and throw.
					Control caption = box.Parent.Controls[box.Parent.Controls.IndexOf(box) - 1];
					var b = box.RectangleToScreen(box.ClientRectangle);
					var c = caption.RectangleToScreen(caption.ClientRectangle);
					Assert.Equal(named[1], caption.Text);
					// The caption must end at or left of the box's left edge and overlap the box
					// vertically.
					Assert.True(c.Right <= b.Left && c.Top < b.Bottom && b.Top < c.Bottom, named[1]);
				}
			}
		}

		[Fact]
		public void A_door_state_equal_to_the_item_count_selects_nothing()
		{
			// A door state of 5 is expected to leave both combo boxes at index -1, and a later
			// state of 2 selects index 2.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "zenredorGuiForm5=5", "zenredorGuiForm8=5"))
			using (ZenredorGuiForm form = Open(sim))
			{
				ComboBox doors0 = Get<ComboBox>(form, "doors0StateComboBox"), doors1 = Get<ComboBox>(form, "doors1StateComboBox");
				Assert.True(WaitFor(() => doors0.Enabled && doors1.Enabled));
				Assert.Equal(-1, doors0.SelectedIndex);
				Assert.Equal(-1, doors1.SelectedIndex);
				SetLaser(sim, "zenredorGuiForm5", "2");
				Assert.True(WaitFor(() => doors0.SelectedIndex == 2));
			}
		}
	}
}
