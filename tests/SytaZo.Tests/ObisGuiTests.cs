/*
 * Tests drive ObisGuiForm against a LaserSimProcess that is started with key=value settings, many
 * of whose keys come from the resource string table through R. Open connects the form over TCP to
 * the process's loopback port. Each test then checks controls fetched by field name, or compares
 * values the process holds before and after the form acts. Message boxes are closed by the timer
 * from Answer, which records their captions so a test can assert exactly which boxes appeared. The
 * process must be running before Open, and the nested using statements dispose the form before the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using ObisGui;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// ObisGui: ObisGuiForm, made as Program makes it, connected to the laser stand-in.
	/// </summary>
	public class ObisGuiTests
	{
		/// <summary>
		/// Shortens ResourceStringTable lookups; the ids serve both as process setting keys and as
		/// expected control texts.
		/// </summary>
		static string R(int id)
		{
			return ResourceStringTable.LookupString(id);
		}

		/// <summary>
		/// Opens the form as Program does and connects it.
		/// </summary>
		static ObisGuiForm Open(LaserSimProcess sim)
		{
			ObisGuiForm form = new ObisGuiForm();
			// The form is shown before connecting, so its controls have window handles by the time
			// Connect runs.
			form.Show();
			// A refused connection fails the test here, before any control is checked.
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			return form;
		}

		/// <summary>
		/// The maintenance page is taken off the tab control on connect, so its buttons are reached
		/// through their handlers.
		/// </summary>
		static void Handler(object form, string name)
		{
			// Finds the private instance handler by name and calls it with a null sender and empty
			// args, as a click would; a misspelled name yields a null MethodInfo and a
			// NullReferenceException instead of an assertion message.
			form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Answers every message box with OK and keeps its caption.
		/// </summary>
		static System.Windows.Forms.Timer Answer(List<string> captions)
		{
			// The timer ticks on the test thread's message loop, which keeps running inside a
			// modal ShowDialog, so a tick can close the box that the test's own click is still
			// waiting on.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// SerialNumberChangeForm is left alone because one test types into it itself;
				// ToList copies the set first, since closing boxes changes OpenForms.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is SerialNumberChangeForm)).ToList())
				{
					captions.Add(box.Text);
					// Setting DialogResult on a modal form ends its ShowDialog, which returns OK
					// to the caller.
					box.DialogResult = DialogResult.OK;
				}
			};
			timer.Start();
			// The caller disposes the timer with using, which stops any further ticks once the
			// clicks inside have returned.
			return timer;
		}

		[Fact]
		public void Connect_shows_product_temperatures_access_and_faults()
		{
			// The key R(17706) + "3" gives fault code 3 its text, which the faults label must show
			// after the R(17704) separator.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=ObisLx", "SERIAL=OB1", "ACCESS_LEVEL=2", "Faults=3",
				R(19521) + "=25.5", R(19524) + "=25.4", R(19548) + "=0.7", R(20395) + "=1.5", R(17706) + "3=Diode too hot"))
			using (ObisGuiForm form = Open(sim))
			{
				Assert.Equal("Cobolt OBIS (LX/LS/LM)", form.Text);
				// At access level 2 the diode current tab stays in the tab control; the
				// customer-level test expects it removed at level 0.
				Assert.Contains(Get<TabPage>(form, "diodeCurrentTab"), Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());
				Assert.True(Get<GuiUpDownControl>(form, "brfSetTempUpDown").Enabled);
				Label brf = Get<Label>(form, "brfText1");
				// The expected text is 25.5 formatted with R(20414) followed by the R(20403)
				// suffix; the label may update only after Connect returns, so the check runs
				// through WaitFor rather than a single assert.
				Assert.True(WaitFor(() => brf.Text == 25.5.ToString(R(20414)) + R(20403)));
				Assert.Equal(Led.LedState.Connected, Get<Led>(form, "brfLed").State);
				Assert.Equal(Led.LedState.Connected, Get<Led>(form, "laserTempLockLed").State);
				Label faults = Get<Label>(form, "faultsText");
				// Expected: "3", then the R(17704) separator, then the text configured for code 3.
				Assert.True(WaitFor(() => faults.Text == "3" + R(17704) + "Diode too hot"));
			}
		}

		[Fact]
		public void Customer_level_hides_the_service_settings()
		{
			// Access level 0 with the LX-87 product; every check below is the reverse of what
			// level 2 gives in the test above.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=ObisLx87", "ACCESS_LEVEL=0"))
			using (ObisGuiForm form = Open(sim))
			{
				Assert.Equal("Cobolt OBIS (LX-87)", form.Text);
				Assert.False(Get<GuiUpDownControl>(form, "brfSetTempUpDown").Enabled);
				Assert.DoesNotContain(Get<TabPage>(form, "diodeCurrentTab"), Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());
				Assert.False(Get<Button>(form, "changeSerialNumberButton").Visible);
			}
		}

		[Fact]
		public void Key_switch_bypass_is_sent_and_read_back_or_refused()
		{
			// The starting values put the key switch label into the lockout text the first wait
			// expects; R(20119) starts at 0 and is raised to 1 before the refused click.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=ObisLx", R(19572) + "=1", R(19533) + "=0",
				R(20119) + "=0", R(19977) + "=0", R(19969) + "=1"))
			using (ObisGuiForm form = Open(sim))
			{
				Label text = Get<Label>(form, "keySwitchText");
				Assert.True(WaitFor(() => text.Text == "Key off but originally true. CDRH lockout."));
				// The label is asserted straight after the click without waiting, so the write and
				// the read-back both happen within the click.
				Click(form, "keySwitchOverrideButton");
				Assert.Equal("Key on but not latched", text.Text);
				Assert.Equal(R(20180), Get<Button>(form, "keySwitchOverrideButton").Text);

				// With the interlock on, a reply other than the value sent is an interface error.
				List<string> captions = new List<string>();
				SetLaser(sim, R(20119), "1");
				// The second click raises an error box; Answer closes it, and the caption list
				// must then hold that one box and no other.
				using (Answer(captions))
					Click(form, "keySwitchOverrideButton");
				Assert.Equal(new[] { "Bypass Line Interlock (Key Switch)" }, captions);
			}
		}

		[Fact]
		public void Standby_and_set_points_are_written()
		{
			// R(20436)=1.2 is the starting set point that the UpButton step below moves to 1.3,
			// and R(20411)=2.5 is the power limit the wait expects.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=ObisLx", "ACCESS_LEVEL=2", R(20417) + "=1", R(20436) + "=1.2", R(20411) + "=2.5"))
			using (ObisGuiForm form = Open(sim))
			{
				CheckBox standby = Get<CheckBox>(form, "standbyCheck");
				GuiUpDownControl setPoint = Get<GuiUpDownControl>(form, "setPowerUpDown");
				Assert.True(WaitFor(() => standby.Checked && setPoint.Enabled && Get<GuiUpDownControl>(form, "powerLimitUpDown").Value == 2.5m));
				// Before the checkbox changes, the process holds "?" for R(19247), so the later
				// "0" can only come from the form writing it.
				Assert.Equal("?", Laser(sim, R(19247)));
				// Setting Checked raises CheckedChanged synchronously, so the next assert can read
				// the written value at once.
				standby.Checked = false;
				Assert.Equal("0", Laser(sim, R(19247)));
				Assert.Equal(R(20265), Get<Label>(form, "setPowerLabel").Text);
				// One step from 1.2 is expected to write 1.3; the value is compared as a float so
				// that the number format of the written text does not matter.
				setPoint.UpButton();
				Assert.Equal(1.3f, float.Parse(Laser(sim, R(20303))));
				GuiUpDownControl brf = Get<GuiUpDownControl>(form, "brfSetTempUpDown");
				// Set to 30 first; after the step the written value is compared with the control's
				// own value, so the check holds whatever the step size is.
				brf.Value = 30;
				brf.UpButton();
				Assert.Equal((float)brf.Value, float.Parse(Laser(sim, R(19806))));
			}
		}

		[Fact]
		public void Maintenance_snapshots_are_read_stepped_and_saved()
		{
			// The settings give two snapshots for the list, the second of them in LowNoise mode.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Obis0408", "ACCESS_LEVEL=2", R(18907) + "=2", R(18851) + "=1",
				R(18808) + "=LowNoise", R(18835) + "=0.5", R(18753) + "=1.25", R(19521) + "=20", R(18949) + "2=",
				R(18585) + "=" + R(18534), R(18546) + "=" + R(18522)))
			using (ObisGuiForm form = Open(sim))
			{
				ListView list = Get<ListView>(form, "maintenanceListView");
				// Once loaded, the first row carries the DarkSeaGreen highlight.
				Assert.True(WaitFor(() => list.Items.Count == 2 && list.Items[0].BackColor == System.Drawing.Color.DarkSeaGreen));
				Assert.Equal("LowNoise", list.Items[1].SubItems[1].Text);
				// Stepping moves the highlight from row 0 to row 1 and resets row 0 to White.
				Handler(form, "nextSnapshotButton_Click");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, list.Items[1].BackColor);
				Assert.Equal(System.Drawing.Color.White, list.Items[0].BackColor);

				List<string> captions = new List<string>();
				using (Answer(captions))
				{
					// Both handlers run while the Answer timer is active; only one caption is
					// expected across the two.
					Handler(form, "maintenanceRestoreDefaultsButton_Click");
					Handler(form, "maintenanceSaveSetPointsButton_Click");
				}
				// Defaults restored without a word; the save got "?" for its expected reply.
				Assert.Equal(new[] { R(18593) }, captions);
			}
		}

		[Fact]
		public void Graph_snapshot_and_upgrade_buttons_open_their_windows()
		{
			// The R(20395) and R(19521) values are what the wait needs before both graph buttons
			// become enabled.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Silla", "ACCESS_LEVEL=2", R(20395) + "=1.5", R(19521) + "=20"))
			using (ObisGuiForm form = Open(sim))
			{
				Assert.True(WaitFor(() => Get<Button>(form, "diode1GraphButton").Enabled && Get<Button>(form, "brfGraphButton").Enabled));
				Click(form, "diode1GraphButton");
				// OpenForms is process-wide and may hold graph windows from other tests, so the
				// newest one, taken by Last, is the one just opened.
				TimeGraphForm graph = Application.OpenForms.OfType<TimeGraphForm>().Last();
				// The diode graph must carry exactly these four series, in this order.
				Assert.Equal(new[] { "diode_tec_actual", "diode_voltage_nowrap", "diode1_current_set", "diode_power_actual" },
					graph.timeGraphControl[0][0].seriesList.Select(x => x.description));
				Click(form, "brfGraphButton");
				Assert.Equal("Graph: brf_actual", Application.OpenForms.OfType<TimeGraphForm>().Last().Text);
				Click(form, "snapshotsButton");
				Assert.Single(Application.OpenForms.OfType<SnapshotForm>());
				Click(form, "softwareUpgradeButton");
				Assert.Single(Application.OpenForms.OfType<ToradexUpgradeForm>());
				// Every GuiChildForm is closed so that none lingers in OpenForms for later tests;
				// ToList is needed because each Close changes the collection.
				foreach (Form window in Application.OpenForms.OfType<GuiChildForm>().ToList())
					window.Close();
			}
		}

		[Fact]
		public void Shared_buttons_cover_none_of_each_other_and_say_what_they_do()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=ObisLx"))
			using (ObisGuiForm form = Open(sim))
			{
				ButtonBase[] row = new[] { "graphButton", "commandPromptButton", "excelExportButton", "lockoutButton", "scriptButton", "tileFormsButton",
					"settingsButton" }.Select(name => Get<ButtonBase>(form, name)).ToArray();
				// Each button is compared with every other; any that intersects another lands in
				// the result, so an empty result means no two overlap.
				Assert.Empty(row.Where(a => row.Any(b => a != b && a.Bounds.IntersectsWith(b.Bounds))));
				// GetToolTip returns an empty string for a control with no tip, so this asserts
				// that every button in the row has one.
				Assert.DoesNotContain("", row.Select(Get<ToolTip>(form, "toolTip").GetToolTip));
				Assert.Equal(new[] { "Blog", "New GUI" }, new[] { Get<Button>(form, "blogButton").Text, Get<Button>(form, "newGuiButton").Text });
			}
		}

		[Fact]
		public void Serial_number_change_needs_factory_access_and_uses_the_obis_commands()
		{
			// The log database outlives the test, so the new serial is one it has not seen.
			string serial = "OB" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// The two settings keyed on the new serial give the process values for the commands
			// the change sends.
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Silla", "SERIAL=OB1", "ACCESS_LEVEL=2",
				R(19414) + serial + "=", "L27_1_SerialNumber=" + serial))
			using (ObisGuiForm form = Open(sim))
			{
				List<string> captions = new List<string>();
				// At access level 2 the click raises only a box captioned Change Serial Number,
				// and no dialog opens.
				using (Answer(captions))
					Click(form, "changeSerialNumberButton");
				Assert.Equal(new[] { "Change Serial Number" }, captions);

				// Access level 4 is the level at which the second click opens the change dialog.
				SetLaser(sim, "ACCESS_LEVEL", "4");
				// The ID is read before the change; the final assert expects the database to map
				// the new serial to this same ID.
				int systemID = form.dataLogger.systemID;
				// Types the new serial into the modal dialog, then clicks OK from the message loop (not from
				// inside the timer) and closes the dialog; the message boxes on the way are answered.
				bool sent = false;
				using (Answer(captions))
				using (System.Windows.Forms.Timer type = new System.Windows.Forms.Timer { Interval = 100 })
				{
					type.Tick += (s, e) =>
					{
						// On early ticks the dialog is not yet open and FirstOrDefault returns
						// null, so the tick does nothing.
						SerialNumberChangeForm dialog = Application.OpenForms.OfType<SerialNumberChangeForm>().FirstOrDefault(f => f.Modal);
						if (sent || dialog == null)
							return;
						// The flag makes only the first tick that finds the dialog act on it.
						sent = true;
						dialog.Controls["newSerialTextBox"].Text = serial;
						// Close after PerformClick ends the dialog's ShowDialog even if the OK
						// handler leaves the dialog open.
						dialog.BeginInvoke(new Action(() => { ((Button)dialog.Controls["okButton"]).PerformClick(); dialog.Close(); }));
					};
					type.Start();
					// The click runs inside both usings, so both timers keep ticking through the
					// modal dialog and any boxes that follow.
					Click(form, "changeSerialNumberButton");
				}
				Assert.Equal(systemID, form.dataLogger.sqlCe.GetSystemID(SqlCeWrapper.Products.Silla, serial));
			}
		}
	}
}
