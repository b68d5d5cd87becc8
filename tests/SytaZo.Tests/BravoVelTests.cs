/*
 * Runs BravoVelForm and its tool windows end to end against a LaserSim process: each test seeds
 * the simulator with NAME=value lines, opens the form through Open, drives buttons and fields, and
 * checks the form's controls and the values LaserSim then holds. Query reads a value back through
 * the form's own serial link, and a NAME=value argument changes the simulator's value mid-test,
 * because LaserSim stores any line holding '='. Dialogs that a click opens are answered by timers
 * (Answer, When) that tick on the UI thread while the dialog's message loop runs. Answered and
 * Application.OpenForms are shared by all tests.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using BravoVel;
using DraveLia;
using Microsoft.Win32;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// BravoVel: BravoVelForm, made as Program makes it, connected to the laser stand-in. Hidden names
	/// are the BravoVel.StringTable placeholders, S(id).
	/// </summary>
	public class BravoVelTests
	{
		/// <summary>
		/// Every Sim call starts from these lines and appends its own after them.
		/// </summary>
		static readonly string[] Laser = { "PRODUCT=Genis5b", "SERIAL=G100", "SOFTWARE_VERSION=1.2", "ACCESS_LEVEL=5" };

		/// <summary>
		/// Texts come from the BravoVel.StringTable placeholders, so a test builds seed names and
		/// expected texts from the same ids the form uses.
		/// </summary>
		internal static string S(int id)
		{
			return BravoVel.StringTable.GetString(id);
		}

		/// <summary>
		/// Searches the runtime type, then each base type, for a method declared at that level that
		/// matches on name and argument count only. This reaches private handlers such as button
		/// click methods. The most derived match wins, and with overloads of equal count the first
		/// one GetMethods returns wins.
		/// </summary>
		internal static object Call(object form, string method, params object[] args)
		{
			for (Type t = form.GetType(); ; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				if (m != null)
					return m.Invoke(form, args);
			}
		}

		/// <summary>
		/// Seeds the simulator with the base Laser lines followed by the test's own lines.
		/// </summary>
		static LaserSimProcess Sim(params string[] values)
		{
			return LaserSimProcess.Start(false, Laser.Concat(values).ToArray());
		}

		static BravoVelForm Open(LaserSimProcess sim)
		{
			return Open<BravoVelForm>(sim);
		}

		/// <summary>
		/// A new gui made as Program makes it (windows left by earlier tests disconnected and closed first), connected over a direct
		/// link.
		/// </summary>
		internal static T Open<T>(LaserSimProcess sim) where T : BaseGuiForm, new()
		{
			// Each open window is disposed, and a BaseGuiForm's dataLogger is disconnected before
			// its window goes.
			foreach (Form left in Application.OpenForms.Cast<Form>().ToList())
			{
				if (left is BaseGuiForm)
					((BaseGuiForm)left).dataLogger.Disconnect();
				left.Dispose();
			}
			T form = new T();
			form.Show();
			// A failed connect fails the test here, before any control is read.
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Direct, "127.0.0.1:" + sim.Port));
			return form;
		}

		/// <summary>
		/// The bool that GetParam returns is dropped. With "NAME=value" the line sets the
		/// simulator's value, and LaserSim echoes the command back.
		/// </summary>
		internal static string Query(BaseGuiForm form, string name)
		{
			string value;
			form.dataLogger.iSerial.GetParam(name, out value);
			return value;
		}

		/// <summary>
		/// Clicks, on each modal dialog that shows one, the first button whose text is listed.
		/// </summary>
		internal static System.Windows.Forms.Timer Answer(params string[] texts)
		{
			// A WinForms timer ticks on the UI thread, so it fires while a modal dialog's
			// ShowDialog loop pumps messages. It never stops itself and answers every dialog until
			// the caller disposes it, which is why tests wrap it in using.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					// Texts are tried in the order given, so the first listed text found on the
					// dialog decides which button is clicked.
					Button button = texts.Select(t => Find(dialog, t)).FirstOrDefault(b => b != null);
					if (button != null)
					{
						// The caption is recorded before the click, while the dialog still holds
						// it.
						Answered.Add(dialog.Text);
						button.PerformClick();
					}
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// Captions of the dialogs Answer clicked.
		/// </summary>
		internal static readonly System.Collections.Generic.List<string> Answered = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Runs act once on the first shown window of type T, e.g. a modal dialog that a click opens.
		/// </summary>
		internal static System.Windows.Forms.Timer When<T>(Action<T> act) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form != null)
				{
					// The timer is stopped before act runs, so an act that shows a window or pumps
					// messages cannot be started a second time by a later tick.
					timer.Stop();
					act(form);
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void LiveStatusShowsStatesFaultsAndTheCrystalTable()
		{
			// LaserSim splits each seed line at its first '=', so a name such as "getStateCode 3"
			// keeps its blank and is answered as a query with an argument. Names such as
			// S(32439)+"1" give one value for each crystal index.
			using (LaserSimProcess sim = Sim(S(30285) + "=G100", "temperatureControl=1", "deviceEnabled=0", "pulsingOn=1", "tesi.c=3",
				"getStateCode 3=Ready", "Faults=7", S(30734) + "7=Diode overtemperature", S(32419) + "=2", S(32406) + "=1", S(32427) + "=2",
				S(32439) + "1=0.5", S(32433) + "1=0", S(32389) + "1=1", S(32396) + "1=2", S(32439) + "2=0.7", S(32433) + "2=2", S(32389) + "2=1", S(32396) + "2=2"))
			using (BravoVelForm form = Open(sim))
			{
				Assert.True(WaitFor(() => Get<Label>(form, "fhgValueLabel").Text == "Status: Ready"));
				Assert.Equal("Key switch is turned on. Temperature control is on.", Get<Label>(form, "keySwitchText").Text);
				Assert.Equal("On", Get<Button>(form, "diodesButton").Text);
				Assert.Equal("Off", Get<Button>(form, "pulsingButton").Text);
				Assert.Equal("7" + S(30720) + "Diode overtemperature", Get<Label>(form, "faultsText").Text);
				// The BravoVel placeholder is a current-user registry path, so Registry.GetValue
				// can read what the form wrote under it.
				Assert.Equal("G100", Registry.GetValue(S(30115), S(30099), null));
				MyListView crystals = Get<MyListView>(form, "crystalListView");
				// The list fills from background polling, so the test waits for both rows and for
				// the highlight on the second row before reading the status column.
				Assert.True(WaitFor(() => crystals.Items.Count == 2 && crystals.Items[1].BackColor == System.Drawing.Color.DarkSeaGreen));
				Assert.Equal(new[] { "OK", "No Power" }, crystals.Items.Cast<ListViewItem>().Select(i => i.SubItems[crystals.Columns.IndexOfKey("status")].Text));
			}
		}
	
		[Fact]
		public void ConnectionChangeAndCloseEndTheTestConfigurationFirst()
		{
			using (LaserSimProcess sim = Sim(S(28763) + "=1", S(30631) + "=1", S(30480) + "=", S(30345) + "=1", S(30432) + "=1", S(30227) + "="))
			using (BravoVelForm form = Open(sim))
			{
				using (Answer("Cancel"))
					form.Close();
				// Answering Cancel to the close dialog keeps the form open and undisposed.
				Assert.False(form.IsDisposed);
				// The laser refuses to end the test configuration (no reply to S(30493)), so the connection stays.
				using (Answer("OK"))
					Click(form, "connectionButton");
				// S(30493) is not seeded, so LaserSim answers it with "?" and the link stays
				// connected.
				Assert.True(form.dataLogger.iSerial.connected);
				// Seeding an empty value makes LaserSim answer the command instead of sending "?",
				// so the next click can finish and disconnect.
				Query(form, S(30493) + "=");
				using (Answer("OK"))
					Click(form, "connectionButton");
				Assert.False(form.dataLogger.iSerial.connected);
			}
		}

		[Fact]
		public void DiodesPulsingResetAndTemperatureControl()
		{
			// Command names seeded with empty values are known to LaserSim, so sending them gets
			// an echo instead of "?".
			using (LaserSimProcess sim = Sim("deviceEnabled=0", "pulsingOn=0", "DIODES_ON=", "DIODES_OFF=", "DIODES_STATUS=1", "PULSING_ON=", "PULSING_STATUS=1", S(24889) + "="))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK_BUTTON", "OK"))
			{
				// Both buttons start disabled until the form has read the laser's state, so a
				// click before this wait would do nothing.
				Assert.True(WaitFor(() => Get<Button>(form, "diodesButton").Enabled && Get<Button>(form, "pulsingButton").Enabled));
				Click(form, "diodesButton");
				Assert.Equal("On", Get<Label>(form, "diodesLabel").Text);
				Assert.Equal(Led.LedState.Green, Get<Led>(form, "diodesLed").State);
				Click(form, "pulsingButton");
				Assert.Equal("Off", Get<Button>(form, "pulsingButton").Text);
				// Off is refused while the laser still reports the diodes on.
				Click(form, "diodesButton");
				Assert.Equal("On", Get<Label>(form, "diodesLabel").Text);
				// With the simulator now reporting the diodes off, the second Off click is
				// accepted.
				Query(form, "DIODES_STATUS=0");
				Click(form, "diodesButton");
				Assert.Equal("Off", Get<Label>(form, "diodesLabel").Text);

				// The handlers are invoked as click events with a null sender.
				Call(form, "SendResetCommand", null, EventArgs.Empty);
				Call(form, "SetParamWithAccessCheck", null, EventArgs.Empty);
				Call(form, "thgFhgLed_Click", null, EventArgs.Empty);
				Assert.Equal("1", Query(form, S(25141)));
				Assert.Equal("1", Query(form, S(25012)));
			}
		}

		[Fact]
		public void CrystalSpotShiftsAndTheCrystalMapOpens()
		{
			// Three crystals are seeded with the same values, so any of them can take the spot.
			using (LaserSimProcess sim = Sim(S(32419) + "=3", S(32406) + "=1", S(32427) + "=2", S(32347) + "=", S(32309) + "=",
				S(32439) + "1=1", S(32433) + "1=0", S(32389) + "1=1", S(32396) + "1=1", S(32439) + "2=1", S(32433) + "2=0", S(32389) + "2=1", S(32396) + "2=1",
				S(32439) + "3=1", S(32433) + "3=0", S(32389) + "3=1", S(32396) + "3=1", "SpxAct=3", "SpyAct=1"))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK"))
			{
				MyListView crystals = Get<MyListView>(form, "crystalListView");
				// Shift buttons are enabled only once the list has been read.
				Assert.True(WaitFor(() => crystals.Items.Count == 3 && Get<Button>(form, "shiftUpButton").Enabled));
				Click(form, "shiftUpButton");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, crystals.Items[2].BackColor);
				Click(form, "shiftDownButton");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, crystals.Items[1].BackColor);
				// Moving to a picked spot that the laser does not take leaves the highlight.
				crystals.Items[0].Selected = true;
				// The laser does not take the picked spot, so the highlight stays on row 1, where
				// shiftDown left it.
				Click(form, "shiftSpecificButton");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, crystals.Items[1].BackColor);

				Click(form, "crystalMapButton");
				CrystalMapForm2 map = Application.OpenForms.OfType<CrystalMapForm2>().Single();
				Assert.Equal(S(25121), map.spotHourCommand);
				// The map button stays disabled while the map window is open and is enabled again
				// when the map closes.
				Assert.False(Get<Button>(form, "crystalMapButton").Enabled);
				map.Close();
				Assert.True(Get<Button>(form, "crystalMapButton").Enabled);
			}
		}

		[Fact]
		public void ShgOptimisationStartsRunsAndIsCancelled()
		{
			using (LaserSimProcess sim = Sim("cShgOptimization=0", "cTtKitOptReq=0", "cThgFhgOpt=0", "shg.o.i=0"))
			using (BravoVelForm form = Open(sim))
			using (Answer("Start"))
			{
				Button button = ShowPage(Get<Button>(form, "shgOptimizeButton"));
				Assert.True(WaitFor(() => button.Visible && button.Enabled));
				Click(form, "shgOptimizeButton");
				Assert.Equal("0", Query(form, "cSetTtKitCtl"));
				Assert.Equal("1", Query(form, "dtK"));
				Assert.Equal(DraviFen.Optics.Properties.Strings.TerminateSHGOptButtonText, button.Text);
				object shg = Get<object>(form, "shgOptimization");
				// Setting the simulator's flag to 1 is what the polling then reports as Running.
				Query(form, "cShgOptimization=1");
				Assert.True(WaitFor(() => Get<object>(shg, "status").ToString() == "Running"));
				Click(form, "shgOptimizeButton");
				Assert.Equal("0", Query(form, "cCanShgOptimization"));
				Assert.Equal("Cancelling...", button.Text);
				Query(form, "cShgOptimization=0");
				// The status returns to Idle only after the simulator's flag is cleared again.
				Assert.True(WaitFor(() => Get<object>(shg, "status").ToString() == "Idle"));
			}
		}

		[Fact]
		public void PulseAndTriggerModesReachTheLaserAndRefusalsAreUndone()
		{
			using (LaserSimProcess sim = Sim("pulseMode=0", "triggerMode=0", "pulseDeleteMode=2", "cReadFrequency=0", "user.enablePulseDelay=0"))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK"))
			{
				ComboBox pm = Get<ComboBox>(form, "pmComboBox"), tm = Get<ComboBox>(form, "tmComboBox"), pd = Get<ComboBox>(form, "pdComboBox");
				CheckBox rf = Get<CheckBox>(form, "rfCheckBox");
				Assert.True(WaitFor(() => pm.Enabled && tm.Enabled && pd.Enabled && rf.Enabled));
				// Setting SelectedIndex raises the change handlers, and each handler sends its
				// value straight to the laser.
				pm.SelectedIndex = 2;
				pd.SelectedIndex = 1;
				tm.SelectedIndex = 2;
				// The asserted values are what the form sends for each choice, which need not
				// equal the index picked.
				Assert.Equal("2", Query(form, "pulseModulation"));
				Assert.Equal("3", Query(form, "pulseDeleteMode"));
				Assert.Equal("2", Query(form, "cBeginExtGetSet"));
				// The laser does not answer the RF command: the box goes back to its frequency state.
				rf.Checked = true;
				Assert.False(rf.Checked);
				// Answered holds dialog captions, so this checks that the failure dialog's caption
				// is that message.
				Assert.Contains(BravoVel.Properties.EnglishStrings.FailedExtGetSetBegMessage, Answered);
			}
		}

		[Fact]
		public void GraphsEventLogSnapshotsTimeAndSettingsOpen()
		{
			using (LaserSimProcess sim = Sim(S(32563) + "=5", S(30285) + "=G100", "EventCount=1", "Event1=Diodes on", "diode1TempsActual=20"))
			using (BravoVelForm form = Open(sim))
			{
				Assert.True(WaitFor(() => Get<Button>(form, "diode12CurrentGraphButton").Enabled));
				Click(form, "diode12CurrentGraphButton");
				TimeGraphForm graph = Application.OpenForms.OfType<TimeGraphForm>().Single();
				Assert.Equal(S(32733) + "G100", graph.Text);
				// The current graph button opens a window with two graph controls, and the first
				// series fills from the seeded temperature.
				Assert.Equal(2, graph.timeGraphControl.Length);
				Assert.True(WaitFor(() => graph.timeGraphControl[0][0].seriesList[0].data.Count > 0));

				Click(form, "eventLogButton");
				ListView events = Application.OpenForms.OfType<EventViewerForm>().Single().Controls.OfType<ListView>().Single();
				Assert.Equal("Diodes on", events.Items[0].SubItems[1].Text);
				Click(form, "snapshotsButton");
				Assert.Single(Application.OpenForms.OfType<SnapshotForm>());
				string settings = null;
				// Without the When timer the modal window would block the click until closed by
				// hand.
				using (When<TimeZoneForm>(f => f.Close()))
					Click(form, "timezoneToolButton");
				using (When<SettingsForm>(f => { settings = f.Text; f.Close(); }))
					Click(form, "settingsButton");
				// The settings window's caption is the seeded serial followed by a placeholder
				// text.
				Assert.Equal("G100" + S(29870), settings);
			}
		}

		[Fact]
		public void DebugButtonOpensTheDeviceWebPageInServiceMode()
		{
			using (LaserSimProcess sim = Sim(S(30285) + "=" + S(30292)))
			using (BravoVelForm form = new BravoVelForm())
			using (Answer("OK"))
			{
				form.Show();
				// Service mode is used here in place of Open's Direct link, so Open's cleanup of
				// earlier windows does not run for this form.
				Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Service, "127.0.0.1:" + sim.Port));
				Assert.True(WaitFor(() => Get<Button>(form, "calibrationButton").Enabled));
				Answered.Clear();
				Click(form, "calibrationButton");
				// Without a browser (xdg-open) the failure to open the laser's page is shown under its address.
				Assert.Equal(System.IO.File.Exists("/usr/bin/xdg-open") ? new string[0] : new[] { "http://127.0.0.1" }, Answered);
			}
		}

		[Fact]
		public void SerialNumberAndProductTypeChangeNeedsTheAccessLevel()
		{
			// The Guid gives eight hex digits, for example G3f2a9c1b, with G3f2a9c1bX as the
			// changed serial.
			string serial = "G" + Guid.NewGuid().ToString("N").Substring(0, 8), changed = serial + "X";
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Genis5b", "SERIAL=" + serial, "ACCESS_LEVEL=5", "PROD=405-349-50-1000", "PULSF=50", "PULSE=1000", "WAVEL=349"))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK"))
			{
				int systemID = form.dataLogger.systemID;
				// The laser is asked again: a level below DraviFen there refuses.
				Query(form, "ACCESS_LEVEL=2");
				Answered.Clear();
				Click(form, "changeSerialNumberButton");
				Assert.Equal(new[] { DraviFen.Optics.Properties.Strings.MessageBoxTitle }, Answered);
				Query(form, "ACCESS_LEVEL=5");
				using (When<SerialNumberChangeForm>(f =>
				{
					Get<TextBox>(f, "newSerialTextBox").Text = changed;
					Get<ComboBox>(f, "newWavelengthComboBox").Text = "343";
					Get<ComboBox>(f, "newPowerComboBox").Text = "70";
					Get<TextBox>(f, "newPulserFreqTextBox").Text = "1000";
					Get<Button>(f, "okButton").PerformClick();
				}))
					Click(form, "changeSerialNumberButton");
				Assert.Equal(changed, Query(form, "SERIAL"));
				Assert.Equal("343", Query(form, "WAVEL"));
				Assert.Equal("70", Query(form, "PULSF"));
				// The system id stored under the new product and the changed serial equals the id
				// the form had before, so the change keeps the same system id.
				Assert.Equal(systemID, form.dataLogger.sqlCe.GetSystemID(SqlCeWrapper.Products.Nx343_50, changed));
			}
		}

		[Fact]
		public void SerialNumberChangeLeavesTheProductTypeTheLaserReports()
		{
			string serial = "G" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Genis5b", "SERIAL=" + serial, "ACCESS_LEVEL=5", "PROD=405-349-50-1000", "PULSF=50", "PULSE=1000", "WAVEL=349"))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK"))
			{
				// Only the serial is filled in, so the product fields keep their seeded values, as
				// the asserts after the click check.
				using (When<SerialNumberChangeForm>(f =>
				{
					Get<TextBox>(f, "newSerialTextBox").Text = serial + "X";
					Get<Button>(f, "okButton").PerformClick();
					f.Close();
				}))
					Click(form, "changeSerialNumberButton");
				Assert.Equal(serial + "X", Query(form, "SERIAL"));
				Assert.Equal("50", Query(form, "PULSF"));
				Assert.Equal("1000", Query(form, "PULSE"));
				Assert.Equal("349", Query(form, "WAVEL"));
			}
		}

		[Fact]
		public void LookupTableReadsOffsetsKeepsAnUnknownSlotThroughABinaryFileAndDestroysAPolynomial()
		{
			// One support polynomial is seeded, and the form reads it back by a name with a blank.
			using (LaserSimProcess sim = Sim(S(16394) + "=1", "SupportPolynomialCount=1", "GetSupportPolynomial 1-1=3E8,7,25000,3,0x1,0x2,0x3"))
			using (BravoVelForm form = Open(sim))
			{
				Click(form, "lookupTableButton");
				LookupTableForm table = Application.OpenForms.OfType<LookupTableForm>().Single();
				Assert.True(((CheckBox)table.Controls.Find("amb1CheckBox", true)[0]).Checked);
				ListView list = (ListView)table.Controls.Find("listView", true)[0];
				Assert.Equal(new[] { "7", "25", "<unknown>", "3", "1", "2", "3" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(7).Select(c => c.Text));
				string bin = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".bin");
				// The round trip through a binary file must keep every cell, including the
				// "<unknown>" one.
				Call(table, "SaveBinFile", bin);
				Call(table, "LoadCoefBinFile", bin);
				System.IO.File.Delete(bin);
				Assert.Equal(new[] { "7", "25", "<unknown>", "3", "1", "2", "3" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(7).Select(c => c.Text));
				list.Items[0].Selected = true;
				using (When<LookupTableEditForm>(f =>
				{
					((NumericUpDown)f.Controls.Find("AmountUpDown", true)[0]).Value = 0.5m;
					((RadioButton)f.Controls.Find("RadioButton2", true)[0]).Checked = true;
					((Button)f.Controls.Find("OkButton", true)[0]).PerformClick();
				}))
					((Button)table.Controls.Find("offsetButton", true)[0]).PerformClick();
				Assert.Equal(System.Drawing.Color.Red, list.Items[0].SubItems[4].BackColor);
				// Cell 4 held 1, and the offset of 0.5 takes it to 1.5, formatted with the
				// placeholder S(19410) as the format string and marked red.
				Assert.Equal(1.5.ToString(S(19410)), list.Items[0].SubItems[4].Text);
				using (Answer("OK"))
					((Button)table.Controls.Find("destroyButton", true)[0]).PerformClick();
				// Destroying the polynomial sends its first two fields followed by -1 and zeros.
				Assert.Equal("7 25 -1 0 0 0 0 0 0 0", Query(form, "ScSupportPolyn"));
			}
		}

		[Fact]
		public void ConfigurationToolListsTheSettingsAndStopsAtARefusedOne()
		{
			// The seeded name joins two placeholders, matching one of the settings that the tool
			// lists.
			using (LaserSimProcess sim = Sim(S(23808) + S(24043) + "=" + S(24050)))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK"))
			{
				Click(form, "configurationToolButton");
				ConfigurationToolForm tool = Application.OpenForms.OfType<ConfigurationToolForm>().Single();
				ListView list = Get<ListView>(tool, "configToolListView");
				Assert.Equal(7, list.Items.Count);
				Assert.Equal(new[] { S(24043), S(24050), S(24050), S(23822) }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
				Assert.Equal(S(23821), list.Items[2].SubItems[3].Text);
				Answered.Clear();
				Get<Button>(tool, "runButton").PerformClick();
				// The run ends after two dialogs with this caption, and the run button is enabled
				// again.
				Assert.True(WaitFor(() => Answered.Count(c => c == S(23639)) == 2));
				Assert.True(Get<Button>(tool, "runButton").Enabled);
			}
		}

		[Fact]
		public void ThermaTrackStartsAndSetsThePower()
		{
			using (LaserSimProcess sim = Sim("ELECTRIC POWER IN=2550", "TEMPERATURE=30", "MAX POWER CONTROLLED=10000", "TRACKING ACTIVE E1000=0"))
			using (BravoVelForm form = Open(sim))
			{
				Click(form, "thermaTrackToolButton");
				ThermaTrackForm tt = Application.OpenForms.OfType<ThermaTrackForm>().Single();
				// 2550 is 25.5 percent of the seeded 10000, and the box shows 25.
				Assert.Equal(25m, Get<MyNumericUpDown>(tt, "powerPercentUpDown").Value);
				Button start = Get<Button>(tt, "startButton");
				start.PerformClick();
				Assert.Equal("Stop", start.Text);
				Get<TrackBar>(tt, "powerTrackBar").Value = 40;
				Call(tt, "powerTrackBar_Scroll", null, EventArgs.Empty);
				// 40 percent of the seeded 10000 is 4000.
				Assert.Equal("4000", Query(form, "E1000PWR"));
				start.PerformClick();
				// The second click stops tracking.
				Assert.Equal("0", Query(form, "TRSTART"));
			}
		}

		[Fact]
		public void ThermaTrackStartStartsTheTracking()
		{
			using (LaserSimProcess sim = Sim("ELECTRIC POWER IN=2550", "TEMPERATURE=30", "MAX POWER CONTROLLED=10000", "TRACKING ACTIVE E1000=0"))
			using (BravoVelForm form = Open(sim))
			{
				Click(form, "thermaTrackToolButton");
				ThermaTrackForm tt = Application.OpenForms.OfType<ThermaTrackForm>().Single();
				Get<Button>(tt, "startButton").PerformClick();
				Assert.Equal("1", Query(form, "TRSTART"));
			}
		}

		[Fact]
		public void PowerCalibrationSendsTheSetPowerAndRefusesText()
		{
			using (LaserSimProcess sim = Sim("APC8Act=12.3"))
			using (BravoVelForm form = Open(sim))
			using (Answer("OK"))
			{
				string shown = null;
				using (When<PowerCalibrationForm>(f =>
				{
					// Waiting inside act blocks the timer's tick until the form has shown the
					// seeded power.
					WaitFor(() => Get<TextBox>(f, "actPower1TextBox").Text != "");
					shown = Get<TextBox>(f, "actPower1TextBox").Text;
					Get<TextBox>(f, "setPowerTextBox").Text = "abc";
					// The text "abc" is refused with a dialog captioned BravoVel, and nothing is
					// sent.
					Get<Button>(f, "nextButton").PerformClick();
					Get<TextBox>(f, "setPowerTextBox").Text = "12.5";
					Get<Button>(f, "nextButton").PerformClick();
					f.Close();
				}))
				{
					Answered.Clear();
					Click(form, "powerCalibrationToolButton");
				}
				Assert.Equal("12.3", shown);
				Assert.Equal(new[] { "BravoVel" }, Answered);
				Assert.Equal("12.5", Query(form, "calibrate"));
			}
		}

		[Fact]
		public void CrystalHoursWarningShowsWhenTheLaserWarns()
		{
			using (LaserSimProcess sim = Sim("Warnings=" + S(29838), S(29834) + "=3", S(29846) + "=1234.5", S(29843) + "=0.5"))
			using (BravoVelForm form = Open(sim))
			{
				string text = null;
				using (When<CrystalHoursWarningForm>(f => { text = f.Controls["MessageLabel2"].Text; f.Close(); }))
					Assert.True(WaitFor(() => text != null));
				// The seeded 1234.5 hours is shown with two decimals, as 1234.50, for spot
				// frequency 3.
				Assert.Equal("Spot frequency 3 has reached 1234.50 hours.", text);
			}
		}
	}
}
