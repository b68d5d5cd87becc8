/*
 * Tests CaponeGuiForm against a laser simulator process. Each test starts the simulator with
 * name=value settings, opens the form, connects its data logger over TCP to the simulator's port,
 * then pumps the UI with WaitFor until private fields and controls, read by reflection, show the
 * simulated values. Modal dialogs are answered by Answer, which arms a UI timer before the call
 * that shows the dialog, one timer per expected dialog. Laser and SetLaser read or change
 * simulator values over their own connections, while the form stays connected.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using CaponeGui;
using DraveLia;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// CaponeGui: CaponeGuiForm, made as Program makes it, connected to the laser stand-in.
	/// </summary>
	public class CaponeGuiTests
	{
		/// <summary>
		/// Clicks the button with the given text on the next modal dialog; the result gives the
		/// message the dialog showed.
		/// </summary>
		static Func<string> Answer(string buttonText)
		{
			// Stays null until a dialog is answered, so the returned function is only meaningful
			// after the call that showed the dialog has returned.
			string message = null;
			// A Forms timer ticks on the UI thread, so it still fires inside the modal dialog's
			// message loop while the test's Close or PerformClick call is blocked.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// ToList copies the open forms because clicking closes a dialog, which would
				// change the collection during enumeration.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
				{
					// Non-modal forms, such as the main form, are skipped even if they hold a
					// button with the same text.
					Button button = dialog.Modal ? Find(dialog, buttonText) : null;
					if (button != null)
					{
						// Stopped before clicking, so each Answer handles exactly one dialog.
						timer.Stop();
						FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						// When the dialog type has a private msgbox_text field, its value is taken
						// as the message; otherwise the dialog's title text is used.
						message = text != null ? (string)text.GetValue(dialog) : dialog.Text;
						button.PerformClick();
						return;
					}
				}
			};
			timer.Start();
			// The closure reads message when called, not when returned.
			return () => message;
		}

		static int Count(Type window)
		{
			// IsInstanceOfType also counts subclasses of the given window type.
			return Application.OpenForms.Cast<Form>().Count(window.IsInstanceOfType);
		}

		static CaponeGuiForm Open(LaserSimProcess sim)
		{
			CaponeGuiForm form = new CaponeGuiForm();
			form.Show();
			// A failed connection fails the test here rather than in a later 15-second wait.
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			return form;
		}

		[Fact]
		public void Connect_shows_versions_state_name_key_switch_and_fault_names()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "SERIAL=C7", "SOFTWARE_VERSION=Head: 1.2.3a, OS Image: 4.5b6",
				"PCBA Versions=Head PCBA: 3.1", "Laser Status=2", "State Count=3", "State Name 0=Off", "State Name 1=Warming Up", "State Name 2=Ready",
				"Key Switch=1", "Faults=4&9", "Fault Name 4=4 - Head Temp (Latched)", "Fault Name 9=#9 Interlock"))
			using (CaponeGuiForm form = Open(sim))
			{
				Assert.Equal("Capone GUI - C7", form.Text);
				// Parsed from the settings: "1.2.3a" gives head 1, 2, 3; "4.5b6" gives OS beta 6;
				// "Head PCBA: 3.1" gives "3" and "1".
				Assert.Equal(new object[] { 1, 2, 3, 6, "3", "1" }, new object[] { form.headMajor, form.headMinor, Get<int>(form, "headBuild"),
					Get<int>(form, "osImageBeta"), form.headPcbaMajor, Get<string>(form, "headPcbaMinor") });
				// Laser Status=2 selects State Name 2, "Ready".
				Assert.True(WaitFor(() => Get<Label>(form, "laserStateText").Text == "Ready"));
				Assert.Equal(Led.LedState.Green, Get<Led>(form, "laserStateLed").State);
				// Faults "4&9" gives two codes; each named line drops the leading "4 - " or "#9 "
				// and the "(Latched)" suffix. The lines are joined with CRLF.
				Assert.True(WaitFor(() => Get<Label>(form, "faultsText").Text == "4: Head Temp\r\n9: Interlock"));
				Assert.True(WaitFor(() => Get<Label>(form, "keySwitchText").Text == "On"));
			}
		}

		[Fact]
		public void Closing_past_emission_permitted_asks_first()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "FIRMWARE VERSION=3", "Laser Status=2", "State Count=3",
				"State Name 0=Off", "State Name 1=EMISSION PERMITTED", "State Name 2=Laser On"))
			using (CaponeGuiForm form = Open(sim))
			{
				// Also waits for the state names to finish loading, so the form knows the current
				// state comes after EMISSION PERMITTED before closing.
				Assert.True(WaitFor(() => Get<Label>(form, "laserStateText").Text == "Laser On" && !Get<bool>(form, "readingStateNames")));
				Func<string> asked = Answer("Cancel");
				form.Close();
				Assert.StartsWith("Closing the GUI will turn off the laser.", asked());
				// Cancel keeps the form open.
				Assert.False(form.IsDisposed);
				Answer("OK");
				form.Close();
				// Disposal follows the confirmed close, so the test waits rather than checking at
				// once.
				Assert.True(WaitFor(() => form.IsDisposed));
			}
		}

		[Fact]
		public void Leaving_a_laser_with_an_unprogrammed_head_asks_and_resets_the_head_status()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "Laser Configuration Status=1", "NVM Head Status=5", "04="))
			using (CaponeGuiForm form = Open(sim))
			{
				// Two dialogs follow the click: a question, then the error whose text is checked.
				Answer("OK");
				Func<string> error = Answer("OK");
				Click(form, "connectionButton");
				Assert.Equal("Unable to reset Head Status.  Please try again later.", error());
				// A failed head reset keeps the connection.
				Assert.True(form.dataLogger.iSerial.connected);
				// With the simulator's "03" parameter set empty, the reset is expected to succeed,
				// so only the question dialog needs an answer.
				SetLaser(sim, "03", "");
				Answer("OK");
				Click(form, "connectionButton");
				Assert.False(form.dataLogger.iSerial.connected);
			}
		}

		[Fact]
		public void Power_percent_is_bounded_by_the_power_limits_and_sent()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "Configuration Version=1", "Power Limits=10-90", "Power Setting=95"))
			using (CaponeGuiForm form = Open(sim))
			{
				NumericUpDown power = Get<NumericUpDown>(form, "powerSetPercentNumericUpDown");
				// The setting of 95 is above the upper limit, so the box shows its maximum of 90.
				Assert.True(WaitFor(() => power.Enabled && power.Value == 90));
				Assert.Equal(new[] { 10m, 90m }, new[] { power.Minimum, power.Maximum });
				power.Value = 40;
				// Read back with no wait, so the form sends the value before the Value setter
				// returns.
				Assert.Equal("40", Laser(sim, "Power Setting"));
			}
		}

		[Fact]
		public void Info_button_shows_the_firmware_version_info()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "Faults=3", "Fault Name 3=Diode", "50=Head 2.1 OS 5.0"))
			using (CaponeGuiForm form = Open(sim))
			{
				Button info = Get<Button>(form, "faultsReadButton");
				Assert.True(WaitFor(() => info.Enabled));
				Func<string> shown = Answer("OK");
				Click(form, "faultsReadButton");
				// The text comes from the simulator's "50" parameter.
				Assert.Equal("Firmware Version Info: Head 2.1 OS 5.0", shown());
			}
		}

		[Fact]
		public void Lookup_tables_open_and_with_configuration_0_open_once_the_monitoring_stopped()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "ACCESS_LEVEL=4", "lookupTableColumns=Key 1,Power", "lookupTableRows=1", "lookupTableRow0=2,50", "52=busy"))
			using (CaponeGuiForm form = Open(sim))
			{
				int before = Count(typeof(LookupTableForm));
				Click(form, "lookupTablesButton");
				Assert.Equal(before + 1, Count(typeof(LookupTableForm)));
				LookupTableForm table = Application.OpenForms.OfType<LookupTableForm>().Last();
				Assert.True(WaitFor(() => Get<ListView>(table, "lookupTableListView").Items.Count == 1));
				table.Close();
				SetLaser(sim, "Configuration Version", "0");
				// Configuration 0 takes the path where the lookup tables first ask to stop
				// monitoring.
				Assert.True(WaitFor(() => Get<int>(form, "configurationVersionNumber") == 0));
				// First dialog is the question; the second, whose text is checked, reports the
				// "52" value as the failure code.
				Answer("OK");
				Func<string> refused = Answer("OK");
				Click(form, "lookupTablesButton");
				Assert.EndsWith("Failure Code: busy", refused());
				// A refused stop opens no table.
				Assert.Equal(before, Count(typeof(LookupTableForm)));
				SetLaser(sim, "52", "success");
				// With "52" at success, only the question appears and the table opens.
				Answer("OK");
				Click(form, "lookupTablesButton");
				Assert.Equal(before + 1, Count(typeof(LookupTableForm)));
			}
		}

		[Fact]
		public void Motor_shows_its_position_in_the_limits_and_the_slider_sends_the_speed()
		{
			// Simulator index 1 drives the form's motor0, so motor1 stays off.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "pc_bOn1=1", "ip_rMinimum1=0", "ip_rMaximum1=1000", "ip_rPosition1=250"))
			using (CaponeGuiForm form = Open(sim))
			{
				MotorControl motor = Get<MotorControl>(form, "motor0");
				Assert.True(Get<GroupBox>(motor, "gruMove").Enabled);
				Assert.False(Get<GroupBox>(Get<MotorControl>(form, "motor1"), "gruMove").Enabled);
				TrackBar slider = Get<TrackBar>(motor, "trkRange");
				// Position 250 in limits 0 to 1000 is 25 percent of the slider.
				Assert.True(WaitFor(() => slider.Value == 25));
				Assert.Equal(250m, Get<NumericUpDown>(motor, "numGoTo").Value);
				Assert.True(Get<NumericUpDown>(motor, "numGoTo").ReadOnly);
				slider.Value = 50;
				// Setting Value does not raise Scroll, so the handler is invoked by reflection.
				// Slider 50 is expected to send 50 percent of 1000, "500.0".
				typeof(MotorControl).GetMethod("trkRange_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(motor, new object[] { slider, EventArgs.Empty });
				Assert.Equal("500.0", Laser(sim, "pc_iSpeed1"));
				Click(motor, "btnGraph");
				TimeGraphForm graph = Application.OpenForms.OfType<TimeGraphForm>().Last();
				Assert.Equal(new[] { "pc_iSpeed1", "ip_rPosition1" }, graph.timeGraphControl[0][0].seriesList.Select(s => s.description));
				graph.Close();
			}
		}

		[Fact]
		public void Motor_go_to_keeps_the_position_while_the_limits_are_unread()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "pc_bOn1=1", "ip_rPosition1=250"))
			using (CaponeGuiForm form = Open(sim))
			{
				MotorControl motor = Get<MotorControl>(form, "motor0");
				// The Max box's floor follows the position once the motor has taken the data.
				Assert.True(WaitFor(() => Get<NumericUpDown>(motor, "numMax").Minimum == 250m));
				// With no limits read, Go To still shows the logged position.
				Assert.Equal(250m, Get<NumericUpDown>(motor, "numGoTo").Value);
			}
		}

		/// <summary>
		/// Types text at the end of motor 1's Min box, as a user does in its edit box.
		/// </summary>
		static GuiUpDownControl TypeInMotorMin(CaponeGuiForm form, string text)
		{
			// ShowPage selects the tab so the box can take focus.
			GuiUpDownControl min = ShowPage(Get<GuiUpDownControl>(Get<MotorControl>(form, "motor0"), "numMin"));
			// Max at 1000 shows a logged pass has reached the motor.
			Assert.True(WaitFor(() => !min.ReadOnly && Get<GuiUpDownControl>(Get<MotorControl>(form, "motor0"), "numMax").Value == 1000));
			form.Activate();
			min.Focus();
			Assert.True(WaitFor(() => min.ContainsFocus));
			foreach (char c in text)
				min.Controls.OfType<TextBox>().Single().AppendText(c.ToString());
			return min;
		}

		[Fact]
		public void A_set_point_box_being_typed_in_is_left_alone_by_the_logged_values_until_a_step_sends_it()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "ACCESS_LEVEL=5", "pc_bOn1=1", "ip_rMinimum1=0", "ip_rMaximum1=1000", "ip_rPosition1=250"))
			using (CaponeGuiForm form = Open(sim))
			{
				// Typing "55" after the shown 0 gives "055".
				GuiUpDownControl min = TypeInMotorMin(form, "55");
				SetLaser(sim, "ip_rMinimum1", "3");
				SetLaser(sim, "ip_rMaximum1", "900");
				Assert.True(WaitFor(() => Get<GuiUpDownControl>(Get<MotorControl>(form, "motor0"), "numMax").Value == 900));
				// Max at 900 proves a later pass ran, yet the typed box kept its text, and the
				// laser still holds 3, so nothing was sent.
				Assert.Equal(new[] { "055", "3" }, new[] { min.Text, Laser(sim, "ip_rMinimum1") });
				min.UpButton();
				// A step parses the typed 55, moves to 56 and sends it.
				Assert.Equal(new[] { "56", "56" }, new[] { min.Text, Laser(sim, "ip_rMinimum1") });
				SetLaser(sim, "ip_rMinimum1", "7");
				// After the send, logged values update the box again while it keeps focus.
				Assert.True(WaitFor(() => min.Value == 7 && min.ContainsFocus));
				// Steps faster than the log passes: a pass read before a step does not take the box back.
				for (int step = 0; step < 8; step++)
				{
					min.UpButton();
					DateTime next = DateTime.Now.AddSeconds(0.4);
					// WaitFor's result is ignored; it only pumps the UI for 0.4 seconds between
					// steps.
					WaitFor(() => DateTime.Now > next);
				}
				// Eight steps from 7 give 15, so no log pass read before a step pulled the box
				// back.
				Assert.Equal(new[] { "15", "15" }, new[] { min.Text, Laser(sim, "ip_rMinimum1") });
			}
		}

		[Fact]
		public void A_value_typed_in_a_set_point_box_is_sent_on_leaving_it()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "ACCESS_LEVEL=5", "pc_bOn1=1", "ip_rMinimum1=0", "ip_rMaximum1=1000", "ip_rPosition1=250"))
			using (CaponeGuiForm form = Open(sim))
			{
				GuiUpDownControl min = TypeInMotorMin(form, "55"), max = Get<GuiUpDownControl>(Get<MotorControl>(form, "motor0"), "numMax");
				// Focus leaving the Min box sends its typed 55.
				max.Focus();
				Assert.True(WaitFor(() => Laser(sim, "ip_rMinimum1") == "55"));
				// Typed over as the box reads, while the laser moves on: sent, and so is the typing after it.
				foreach (string typed in new[] { "55", "56" })
				{
					min.Focus();
					Assert.True(WaitFor(() => min.ContainsFocus));
					TextBox edit = min.Controls.OfType<TextBox>().Single();
					edit.SelectAll();
					edit.SelectedText = typed;
					SetLaser(sim, "ip_rMinimum1", "3");
					// For example, "55" makes max 550; waiting for that proves a logged pass has
					// run during the typing.
					SetLaser(sim, "ip_rMaximum1", typed + "0");
					Assert.True(WaitFor(() => max.Value == decimal.Parse(typed + "0")));
					// The pass did not overwrite the typed text.
					Assert.Equal(typed, min.Text);
					max.Focus();
					Assert.True(WaitFor(() => Laser(sim, "ip_rMinimum1") == typed));
				}
			}
		}

		[Fact]
		public void Graph_button_plots_the_selected_detail()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "Power Setting=12.5"))
			using (CaponeGuiForm form = Open(sim))
			{
				ListView details = Get<ListView>(form, "detailsListView");
				// One detail row, from Power Setting.
				Assert.True(WaitFor(() => details.Items.Count == 1));
				Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "detailsTab");
				Func<string> asked = Answer("OK");
				Get<Button>(form, "graphButton").PerformClick();
				// With no row selected, the button shows a message instead of a graph.
				Assert.Equal("Select a parameter first.", asked());
				details.Items[0].Selected = true;
				Get<Button>(form, "graphButton").PerformClick();
				TimeGraphForm graph = Application.OpenForms.OfType<TimeGraphForm>().Last();
				Assert.Equal("Power Setting", graph.timeGraphControl[0][0].seriesList.Single().description);
				graph.Close();
			}
		}

		[Fact]
		public void Option_buttons_open_events_snapshot_time_zone_and_upgrade_windows()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Laser", "ACCESS_LEVEL=4", "EventCount=1", "Event0=Started"))
			using (CaponeGuiForm form = Open(sim))
			{
				Type[] windows = { typeof(EventViewerForm), typeof(SnapshotForm), typeof(ToradexUpgradeForm) };
				int[] before = windows.Select(Count).ToArray();
				Click(form, "eventViewerButton");
				Click(form, "snapshotButton");
				Click(form, "softwareUpgradeButton");
				// Each of the three buttons opens exactly one more window of its type.
				Assert.Equal(before.Select(n => n + 1), windows.Select(Count));
				bool zoneShown = false;
				// The time zone window is modal, so Click blocks until this UI timer finds it and
				// closes it.
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
				timer.Tick += (s, e) =>
				{
					TimeZoneForm zone = Application.OpenForms.OfType<TimeZoneForm>().FirstOrDefault();
					if (zone != null) { zoneShown = true; timer.Stop(); zone.Close(); }
				};
				timer.Start();
				Click(form, "timeZoneButton");
				// The flag is set inside the modal loop, before Click returns.
				Assert.True(zoneShown);
			}
		}
	}
}
