/*
 * Drives HyperNxGuiForm through Windows Forms against a LaserSim process seeded with NAME=value
 * lines, then checks labels, opened windows and the values the laser holds. Each test starts the
 * LaserSim and opens the form with Open. It then acts through Click, through direct property
 * changes, or through Call on private handlers, and reads laser values back through Laser, which
 * opens its own connection for each query. Dialogs that an action raises are answered by a timer
 * from Answer, which has to be started before the action and disposed after it. Windows are found
 * through Application.OpenForms, so a test takes the last or the only window of the type it
 * expects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using HyperNxGui;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// HyperNxGui: HyperNxGuiForm, made as Program makes it, connected to the laser stand-in.
	/// Hidden names follow their placeholders (HyperNxGui.f#id).
	/// </summary>
	public class HyperNxGuiTests
	{
		/// <summary>
		/// Invokes a method by name, public or not, on the form's runtime type, which reaches
		/// handlers such as onMenu_Sequence that no button exposes; if the name is not found,
		/// GetMethod returns null and the Invoke throws NullReferenceException.
		/// </summary>
		static object Call(object form, string method, params object[] args)
		{
			return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
		}

		/// <summary>
		/// Reads one laser parameter over a TCP connection of its own, separate from the form's
		/// DataLogger connection.
		/// </summary>
		static string Laser(LaserSimProcess sim, string name)
		{
			CommsLibrary.IpPort port = new CommsLibrary.IpPort { IPAddress = "127.0.0.1", port = sim.Port };
			string value;
			port.Open();
			// The query is the parameter name with a leading '?', and the reply lands in value.
			port.GetParam("?" + name, out value);
			port.Close();
			return value;
		}

		/// <summary>
		/// Creates and shows the form, then connects its DataLogger to the LaserSim on loopback in
		/// the given mode, Tcp unless a test asks otherwise; a failed connect fails the test here.
		/// </summary>
		static HyperNxGuiForm Open(LaserSimProcess sim, DataLogger.ConnectionModes mode = DataLogger.ConnectionModes.Tcp)
		{
			HyperNxGuiForm form = new HyperNxGuiForm();
			form.Show();
			Assert.True(form.dataLogger.Connect(mode, "127.0.0.1:" + sim.Port));
			// Lets queued window messages run, so that updates posted since the connect reach the
			// controls before the test looks at them.
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Clicks a named button after bringing it into view.
		/// </summary>
		static void Click(object form, string button)
		{
			Button b = Get<Button>(form, button);
			// Walks outward from the button and selects every enclosing tab page, nested ones
			// included, so that the button sits on the shown page when PerformClick runs.
			for (Control c = b.Parent; c != null; c = c.Parent)
				if (c is TabPage)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			b.PerformClick();
			// Runs the messages the click queued, so that windows it opened are listed in
			// Application.OpenForms.
			Application.DoEvents();
		}

		/// <summary>
		/// Clicks, once on each modal dialog, the first of the named buttons that it holds; adds the texts of
		/// the dialogs answered to seen. Disposing the timer stops it.
		/// </summary>
		static System.Windows.Forms.Timer Answer(List<string> seen, params string[] buttons)
		{
			// Holds the dialogs already answered: a dialog stays visible until its posted click is
			// processed, and without this set a later tick would answer it again and record its
			// text twice.
			HashSet<Form> done = new HashSet<Form>();
			// A WinForms timer ticks on the UI thread, which keeps pumping messages while a modal
			// dialog runs, so the handler can reach a dialog opened by the action under test.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !done.Contains(f)).ToList())
				{
					// Button names are tried in the order given, and the first one present wins:
					// with "Send To Modem" and "OK", a dialog holding both gets "Send To Modem".
					Button button = buttons.Select(t => All(dialog).OfType<Button>().FirstOrDefault(b => b.Text == t)).FirstOrDefault(b => b != null);
					if (button != null)
					{
						done.Add(dialog);
						// A dialog type with a private msgbox_text field records that text; any
						// other dialog records its title.
						FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						seen.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
						// The click is posted rather than made inside the tick, so the tick
						// handler finishes before the dialog's modal loop ends.
						dialog.BeginInvoke((Action)button.PerformClick);
					}
				}
			};
			timer.Start();
			// The caller disposes the timer, which stops it; a using block around one action
			// limits the answering to that action.
			return timer;
		}

		static IEnumerable<Control> All(Control parent)
		{
			// Depth first: each control is followed by all of its descendants, so buttons inside
			// panels or group boxes are found too.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		/// <summary>
		/// Faults 12 and 7, with names seeded, are expected as "12-Overheat, 7-Low flow": code,
		/// dash and name, comma-separated, in the seeded order.
		/// </summary>
		[Fact]
		public void Connect_shows_title_and_named_fault_codes()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Faults=12&7", "NIMFaultCode_12=Overheat", "NIMFaultCode_7=Low flow"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Assert.Equal("HyperNxGui.f#47804", form.Text);
				Label faults = Get<Label>(form, "faultsText");
				WaitFor(() => faults.Text == "12-Overheat, 7-Low flow");
				// Asserted again after the wait, so a wait that ends without a match still fails
				// here and shows the text on screen.
				Assert.Equal("12-Overheat, 7-Low flow", faults.Text);
			}
		}

		/// <summary>
		/// The first amplifier's window maps tx5, tx4 and tx3 to offset, gain and fold point 1; the
		/// laser must hold 0.25, 20 and 5.
		/// </summary>
		[Fact]
		public void Amplifier_calibration_set_writes_offset_gain_and_fold_point_of_that_amplifier()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=2"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "ampCurrent1Button");
				// Last takes the most recently opened window of this type.
				AmpCurrentForm amp = Application.OpenForms.OfType<AmpCurrentForm>().Last();
				Get<DraveLia.MyNumericUpDown>(amp, "tx5UpDown").Value = 0.25m;
				Get<DraveLia.MyNumericUpDown>(amp, "tx4UpDown").Value = 20m;
				Get<DraveLia.MyNumericUpDown>(amp, "tx3UpDown").Value = 5m;
				Click(amp, "SetAllCurrentButton");
				Assert.Equal(new[] { "0.25", "20", "5" }, new[] { "currentOffset1", "currentGain1", "currentFoldPoint1" }.Select(p => Laser(sim, p)));
			}
		}

		/// <summary>
		/// The fill level is only shown, the power level is echoed in a label after it is set, and
		/// the attenuation is written to PARAM_IF_SET_ATTENUATION.
		/// </summary>
		[Fact]
		public void Attenuator_window_shows_the_fill_level_and_sets_the_power_level_and_attenuation()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=2", "PARAM_IF_FILL_LEVEL=1234", "PARAM_IF_SET_ATTENUATION=300", "PARAM_IF_MAX_ATTENUATION=5000"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "attenuatorButton");
				AttenuatorForm attenuator = Application.OpenForms.OfType<AttenuatorForm>().Last();
				Assert.Equal("1234", Get<Label>(attenuator, "lbFillLevel").Text);
				Get<DraveLia.MyNumericUpDown>(attenuator, "nbAlcPowerLevel").Value = 50m;
				Click(attenuator, "btnAlcPowerLevel");
				Assert.Equal("50", Get<Label>(attenuator, "lbPowerLevel").Text);
				Get<NumericUpDown>(attenuator, "nbSetAttenuation").Value = 700m;
				Click(attenuator, "btnSetAttenuation");
				Assert.Equal("700", Laser(sim, "PARAM_IF_SET_ATTENUATION"));
			}
		}

		/// <summary>
		/// Built with the MDI container as its constructor argument, the form must open the
		/// sequence window as a child of that container.
		/// </summary>
		[Fact]
		public void Sequence_window_opens_from_a_gui_inside_the_main_window()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4"))
			using (Form main = new Form { IsMdiContainer = true })
			using (HyperNxGuiForm form = new HyperNxGuiForm(main))
			{
				main.Show();
				form.Show();
				Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.nx1KpCic, "127.0.0.1:" + sim.Port));
				// The menu handler is invoked directly, with the form as sender.
				Call(form, "onMenu_Sequence", form, EventArgs.Empty);
				Assert.Same(main, Application.OpenForms.OfType<SequenceForm>().Last().MdiParent);
			}
		}

		/// <summary>
		/// The page's Location, read in the tab control's client coordinates, must land on the same
		/// screen point as the page's own origin, which holds when the tab control is the page's
		/// container.
		/// </summary>
		[Fact]
		public void Status_page_lies_inside_the_tab_control()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Faults=No Faults"))
			using (HyperNxGuiForm form = Open(sim))
			{
				TabControl tabs = Get<TabControl>(form, "tabControl");
				TabPage status = Get<TabPage>(form, "statusTabPage");
				Assert.Equal(tabs.PointToScreen(status.Location), status.PointToScreen(System.Drawing.Point.Empty));
			}
		}

		[Fact]
		public void Flow_reset_rep_rate_and_serial_heartbeat_reach_the_laser()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4", "ping=PONG", "detach="))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "flowResetButton");
				Assert.Equal("1", Laser(sim, "FlowReset"));
				// The index itself, 2, is what RepRateCommand must receive.
				Get<ComboBox>(form, "repRateComboBox1").SelectedIndex = 2;
				Assert.Equal("2", Laser(sim, "RepRateCommand"));
				Label heartbeat = Get<Label>(form, "heartbeatLabel");
				// Connecting the serial line switches the heartbeat label to Serial, and
				// reconnecting it turns the label to OFF.
				Click(form, "connectSerialButton");
				Assert.Equal("Heartbeat (Serial)", heartbeat.Text);
				Click(form, "reconnectSerialButton");
				Assert.Equal("Heartbeat (OFF)", heartbeat.Text);
			}
		}

		[Fact]
		public void Signal_generator_pulse_toggles_and_denomination_mode_is_set()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4", "lsg rfpulse enable=0"))
			using (HyperNxGuiForm form = Open(sim))
			{
				// The change of Checked alone, with no click, must send the enable as 1.
				Get<CheckBox>(form, "rfPulseEnableCheckBox").Checked = true;
				Assert.Equal("1", Laser(sim, "lsg rfpulse enable"));
				// The denomination is chosen before the autorange mode, and the mode's index 3 is
				// expected back as 3.
				Get<ComboBox>(form, "denominationComboBox").SelectedIndex = 1;
				Get<ComboBox>(form, "autorangeModeComboBox").SelectedIndex = 3;
				Assert.Equal("3", Laser(sim, "HyperNxGui.f#435962HyperNxGui.f#43593"));
			}
		}

		[Fact]
		public void Head_command_reply_goes_to_the_seeder_data_window_and_shutter_closes()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4", "HyperNxGui.f#53801HyperNxGui.f#53940=chip 1 approved"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "headCommand1");
				// The seeder data window is read by name from the main form rather than looked up
				// among the open forms.
				SeederDataForm seeder = Get<SeederDataForm>(form, "seederDataForm");
				Assert.Contains("chip 1 approved", Get<TextBox>(seeder, "dataTextBox").Text);
				Click(form, "shutterButton");
				// The shutter click must write 0.
				Assert.Equal("0", Laser(sim, "HyperNxGui.f#56355"));
			}
		}

		[Fact]
		public void Wavelength_fix_mode_selects_beam_sharpener_and_sends_the_target_in_tenths()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4"))
			using (HyperNxGuiForm form = Open(sim))
			{
				// Choosing entry 3 must also check the beam sharpener box.
				Get<ComboBox>(form, "wavelengthFixBs").SelectedIndex = 3;
				Assert.True(Get<CheckBox>(form, "wavelengthFixBeamSharpenerCheckBox").Checked);
				Get<TextBox>(form, "wavelengthFixTargetBs").Text = "532.7";
				Click(form, "wavelengthFixSetWavelengthButton");
				// The target is sent in tenths: 532.7 × 10 = 5327.
				Assert.Equal("5327", Laser(sim, "HyperNxGui.f#571873HyperNxGui.f#55494"));
			}
		}

		/// <summary>
		/// Four windows opened in one session; the lookup table window comes from the View menu
		/// handler, with frequencylookuptable=1 seeded.
		/// </summary>
		[Fact]
		public void Amplifier_attenuator_burst_and_lookup_windows_open()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=2", "frequencylookuptable=1"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "ampCurrent1Button");
				Click(form, "attenuatorButton");
				Click(form, "lowRepMainButton");
				Call(form, "onMenu_View", form, EventArgs.Empty);
				Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is AmpCurrentForm);
				Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is AttenuatorForm);
				Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is LowRepRateBurstForm);
				Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is LookupTableForm);
			}
		}

		[Fact]
		public void Rep_rate_list_runs_from_the_laser_minimum_in_hundreds()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "MinimumRepRate=150 Hz"))
			using (HyperNxGuiForm form = Open(sim))
			{
				// Private fields are set by reflection so that FillRepRateComboBox runs with fixed
				// bounds: ht is 250 and the maximum is 1000.
				typeof(HyperNxGuiForm).GetField("ht", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 250d);
				typeof(HyperNxGuiForm).GetField("maximumRepRate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 1000d);
				form.FillRepRateComboBox();
				// The list starts at the laser minimum of 150, moves to the next hundred, 200, and
				// then rises by 100 up to the maximum of 1000: ten entries.
				Assert.Equal(new[] { "150", "200", "300", "400", "500", "600", "700", "800", "900", "1000" }, Get<ComboBox>(form, "lsgFrequencyComboBox").Items.Cast<string>());
			}
		}

		[Fact]
		public void Cooling_flow_and_fcps_setpoints_go_to_the_chosen_configuration()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4"))
			using (HyperNxGuiForm form = Open(sim))
			{
				// Denomination index 1 sends the setpoints to the parameters ending in _2.
				Get<ComboBox>(form, "denominationComboBox").SelectedIndex = 1;
				Get<GuiUpDownControl>(form, "temperatureSetpointUpDown").Value = 21;
				Get<GuiUpDownControl>(form, "flowReferenceUpDown").Value = 3.5m;
				Get<GuiUpDownControl>(form, "fcpsReferenceUpDown").Value = 2;
				// The Leave handlers are called directly because Leave fires only when focus
				// moves, and setting Value does not move it.
				Call(form, "temperatureSetpoint_NumericUpDown_Leave", form, EventArgs.Empty);
				Call(form, "flow_NumericUpDown_Leave", form, EventArgs.Empty);
				Call(form, "fcpsNumericUpDown_Leave", form, EventArgs.Empty);
				Assert.Equal("21", Laser(sim, "CoolingFlowTemperatureCommand_2"));
				Assert.Equal("3.5", Laser(sim, "cavityFlowReferenceCommand_2"));
				Assert.Equal("2", Laser(sim, "FCPS_ReferenceCommand_2"));
			}
		}

		[Fact]
		public void Dds_configuration_read_over_http_is_sent_back_by_ftp_and_telnet()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4", "SOFTWARE_VERSION=HyperNxGui.f#48007:1.6.1", "REBOOT="))
			using (DeviceServices device = new DeviceServices("service", "<password>", "=>"))
			using (HyperNxGuiForm form = Open(sim, DataLogger.ConnectionModes.nx1KpCic))
			{
				// The module list written here has to reappear in configuration.hnc, which ties
				// the written file to what the form reads from the device.
				File.WriteAllText(Path.Combine(device.Root, "MODULES.AVR"), "<modules><module><name>snmp</name></module></modules>");
				List<string> seen = new List<string>();
				// Answers the send prompt with "Send To Modem" and any later message with "OK",
				// only for the duration of the menu call.
				using (Answer(seen, "Send To Modem", "OK"))
					Call(form, "onMenu_Dds", form, EventArgs.Empty);
				// The texts of the answered dialogs become the failure message, so a failed run
				// shows which prompts came up.
				Assert.True(File.Exists(Path.Combine(device.Root, "configuration.hnc")), string.Join(" / ", seen));
				Assert.Contains("<name>snmp</name>", File.ReadAllText(Path.Combine(device.Root, "configuration.hnc")));
				// The device records the commands it receives, and the exact sequence, in order,
				// is checked.
				Assert.Equal(new[] { "update mtccp", "upload", "1", "configuration.hnc", "2" }, device.Commands());
			}
		}

		[Fact]
		public void Sequence_opened_from_the_device_over_http_is_uploaded_by_ftp_and_telnet()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4"))
			using (DeviceServices device = new DeviceServices(KkStr.Str(15461), KkStr.Str(15471), KkStr.Str(15381)))
			using (HyperNxGuiForm form = Open(sim, DataLogger.ConnectionModes.nx1KpCic))
			{
				string item = "<" + KkStr.Str(2285) + "><" + KkStr.Str(10907) + ">wait</" + KkStr.Str(10907) + "></" + KkStr.Str(2285) + ">";
				Directory.CreateDirectory(Path.Combine(device.Root, KkStr.Str(15505)));
				foreach (string folder in new[] { "RecipeDownloads", "downloaded" })
				{
					Directory.CreateDirectory(Path.Combine(device.Root, folder));
					File.WriteAllText(Path.Combine(device.Root, folder, "recipe.xml"), "<sequence><steps>" + item + "</steps></sequence>");
				}
				List<string> seen = new List<string>();
				// "&Download" matches the button text including its mnemonic ampersand.
				using (Answer(seen, "&Download", "OK"))
				{
					Call(form, "onMenu_Sequence", form, EventArgs.Empty);
					// Single requires the sequence window to be the only one of its type open.
					SequenceForm sequence = Application.OpenForms.OfType<SequenceForm>().Single();
					Click(sequence, "btnOpenDevice");
					Click(sequence, "btnDownloadDevice");
				}
				string uploaded = Path.Combine(device.Root, KkStr.Str(15505), "recipe.xml");
				Assert.True(File.Exists(uploaded), string.Join(" / ", seen));
				// The uploaded file must still hold the step's content.
				Assert.Contains(">wait<", File.ReadAllText(uploaded));
				string xml = "recipe" + KkStr.Str(15466);
				Assert.Equal(new[] { KkStr.Str(15479), KkStr.Str(15386) + xml, KkStr.Str(15319) + "recipe.xml" + KkStr.Str(15329) + xml, KkStr.Str(15351) + "recipe.xml" + KkStr.Str(15375) }, device.Commands());
			}
		}

		[Fact]
		public void Power_regulation_window_opens_when_a_threshold_exceeds_its_up_down_range()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=2", "th_c=250"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "attenuatorButton");
				using (AttenuatorForm attenuator = Application.OpenForms.OfType<AttenuatorForm>().Last())
				{
					// The th_c value seeded as 250 must appear in the power regulation window
					// opened from the attenuator window.
					Click(attenuator, "btnDebugPower");
					using (PowerRegParameterForm power = Application.OpenForms.OfType<PowerRegParameterForm>().Single())
						Assert.Equal("250", Get<Label>(power, "label_th_c_value").Text);
				}
			}
		}

		[Fact]
		public void Burst_entry_set_on_a_comma_decimal_system_edits_the_device_entry()
		{
			// The culture is saved so that the finally block can restore it, and later code then
			// runs under the original culture.
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4", "82=100", "83=300", "87=015.0:2,050.0:3"))
			using (HyperNxGuiForm form = Open(sim))
			{
				Click(form, "lowRepMainButton");
				using (LowRepRateBurstForm burst = Application.OpenForms.OfType<LowRepRateBurstForm>().Last())
				{
					Get<NumericUpDown>(burst, "usPreTriggerNumericUpDown").Value = 50;
					Get<NumericUpDown>(burst, "maxRRNumericUpDown").Value = 4;
					try
					{
						// Only the click runs under German culture, where the comma is the decimal
						// separator.
						Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
						Click(burst, "burstButton");
					}
					finally
					{
						Thread.CurrentThread.CurrentCulture = culture;
					}
					// Checked after the culture is restored: the entries keep their point-decimal
					// text.
					Assert.Equal(new[] { "015.0 2", "050.0 4" }, Get<ListView>(burst, "burstListView").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
				}
			}
		}

		[Fact]
		public void Sequence_send_before_any_sequence_is_loaded_is_not_offered()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "ACCESS_LEVEL=4"))
			using (HyperNxGuiForm form = Open(sim, DataLogger.ConnectionModes.nx1KpCic))
			{
				List<string> seen = new List<string>();
				Call(form, "onMenu_Sequence", form, EventArgs.Empty);
				using (SequenceForm sequence = Application.OpenForms.OfType<SequenceForm>().Last())
				using (Answer(seen, "OK"))
					Click(sequence, "btnDownloadDevice");
				Assert.Empty(seen);
			}
		}
	}
}
