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

namespace SytaZo.Tests
{
	/// <summary>
	/// 008_BravoVel: BravoVelForm, made as Program makes it, connected to the laser stand-in. Hidden names
	/// are the BravoVel.StringTable placeholders, S(id).
	/// </summary>
	public class BravoVelTests
	{
		static readonly string[] Laser = { "PRODUCT=Genis5b", "SERIAL=G100", "SOFTWARE_VERSION=1.2", "ACCESS_LEVEL=5" };

		static string S(int id)
		{
			return BravoVel.StringTable.GetString(id);
		}

		static bool WaitFor(Func<bool> done)
		{
			for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(20))
				Application.DoEvents();
			return done();
		}

		static T Get<T>(object form, string name)
		{
			for (Type t = form.GetType(); ; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return (T)field.GetValue(form);
			}
		}

		static object Call(object form, string method, params object[] args)
		{
			for (Type t = form.GetType(); ; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				if (m != null)
					return m.Invoke(form, args);
			}
		}

		static LaserSimProcess Sim(params string[] values)
		{
			return LaserSimProcess.Start(false, Laser.Concat(values).ToArray());
		}

		static BravoVelForm Open(LaserSimProcess sim, params string[] logged)
		{
			BravoVelForm form = new BravoVelForm();
			form.Show();
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Direct, "127.0.0.1:" + sim.Port));
			foreach (string param in logged)
				form.dataLogger.GetLatestData(param);
			return form;
		}

		static string Query(BravoVelForm form, string name)
		{
			string value;
			form.dataLogger.iSerial.GetParam(name, out value);
			return value;
		}

		/// <summary>
		/// Clicks, on each modal dialog that shows one, the first button whose text is listed.
		/// </summary>
		static System.Windows.Forms.Timer Answer(params string[] texts)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					Button button = texts.Select(t => Find(dialog, t)).FirstOrDefault(b => b != null);
					if (button != null)
						button.PerformClick();
				}
			};
			timer.Start();
			return timer;
		}

		static Button Find(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				Button inner = c is Button && c.Text == text ? (Button)c : Find(c, text);
				if (inner != null)
					return inner;
			}
			return null;
		}

		/// <summary>
		/// Shows the page that holds the control, then clicks it.
		/// </summary>
		static void Click(object form, string button)
		{
			Button b = Get<Button>(form, button);
			for (Control c = b.Parent; c != null; c = c.Parent)
				if (c is TabPage)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			b.PerformClick();
		}

		[Fact]
		public void LiveStatusShowsStatesFaultsAndTheCrystalTable()
		{
			using (LaserSimProcess sim = Sim(S(30285) + "=G100", "temperatureControl=1", "deviceEnabled=0", "pulsingOn=1", "tesi.c=3",
				"getStateCode 3=Ready", "Faults=7", S(30734) + "7=Diode overtemperature", S(32419) + "=2", S(32406) + "=1", S(32427) + "=2",
				S(32439) + "1=0.5", S(32433) + "1=0", S(32389) + "1=1", S(32396) + "1=2", S(32439) + "2=0.7", S(32433) + "2=2", S(32389) + "2=1", S(32396) + "2=2"))
			using (BravoVelForm form = Open(sim, "temperatureControl", "deviceEnabled", "pulsingOn", "tesi.c", "Faults"))
			{
				Assert.True(WaitFor(() => Get<Label>(form, "fhgValueLabel").Text == "Status: Ready"));
				Assert.Equal("Key switch is turned on. Temperature control is on.", Get<Label>(form, "keySwitchText").Text);
				Assert.Equal("On", Get<Button>(form, "diodesButton").Text);
				Assert.Equal("Off", Get<Button>(form, "pulsingButton").Text);
				Assert.Equal("7" + S(30720) + "Diode overtemperature", Get<Label>(form, "faultsText").Text);
				Assert.Equal("G100", Registry.GetValue(S(30115), S(30099), null));
				MyListView crystals = Get<MyListView>(form, "crystalListView");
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
				Assert.False(form.IsDisposed);
				// The laser refuses to end the test configuration (no reply to S(30493)), so the connection stays.
				using (Answer("OK"))
					Click(form, "connectionButton");
				Assert.True(form.dataLogger.iSerial.connected);
				Query(form, S(30493) + "=");
				using (Answer("OK"))
					Click(form, "connectionButton");
				Assert.False(form.dataLogger.iSerial.connected);
			}
		}

		[Fact]
		public void DiodesPulsingResetAndTemperatureControl()
		{
			using (LaserSimProcess sim = Sim("deviceEnabled=0", "pulsingOn=0", "DIODES_ON=", "DIODES_OFF=", "DIODES_STATUS=1", "PULSING_ON=", "PULSING_STATUS=1", S(24889) + "="))
			using (BravoVelForm form = Open(sim, "deviceEnabled", "pulsingOn"))
			using (Answer("OK_BUTTON", "OK"))
			{
				Assert.True(WaitFor(() => Get<Button>(form, "diodesButton").Enabled && Get<Button>(form, "pulsingButton").Enabled));
				Click(form, "diodesButton");
				Assert.Equal("On", Get<Label>(form, "diodesLabel").Text);
				Assert.Equal(Led.LedState.Green, Get<Led>(form, "diodesLed").State);
				Click(form, "pulsingButton");
				Assert.Equal("Off", Get<Button>(form, "pulsingButton").Text);
				// Off is refused while the laser still reports the diodes on.
				Click(form, "diodesButton");
				Assert.Equal("On", Get<Label>(form, "diodesLabel").Text);
				Query(form, "DIODES_STATUS=0");
				Click(form, "diodesButton");
				Assert.Equal("Off", Get<Label>(form, "diodesLabel").Text);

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
			using (LaserSimProcess sim = Sim(S(32419) + "=3", S(32406) + "=1", S(32427) + "=2", S(32347) + "=", S(32309) + "=",
				S(32439) + "1=1", S(32433) + "1=0", S(32389) + "1=1", S(32396) + "1=1", S(32439) + "2=1", S(32433) + "2=0", S(32389) + "2=1", S(32396) + "2=1",
				S(32439) + "3=1", S(32433) + "3=0", S(32389) + "3=1", S(32396) + "3=1", "SpxAct=3", "SpyAct=1"))
			using (BravoVelForm form = Open(sim, "Faults"))
			using (Answer("OK"))
			{
				MyListView crystals = Get<MyListView>(form, "crystalListView");
				Assert.True(WaitFor(() => crystals.Items.Count == 3 && Get<Button>(form, "shiftUpButton").Enabled));
				Click(form, "shiftUpButton");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, crystals.Items[2].BackColor);
				Click(form, "shiftDownButton");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, crystals.Items[1].BackColor);
				// Moving to a picked spot that the laser does not take leaves the highlight.
				crystals.Items[0].Selected = true;
				Click(form, "shiftSpecificButton");
				Assert.Equal(System.Drawing.Color.DarkSeaGreen, crystals.Items[1].BackColor);

				Click(form, "crystalMapButton");
				CrystalMapForm2 map = Application.OpenForms.OfType<CrystalMapForm2>().Single();
				Assert.Equal(S(25121), map.spotHourCommand);
				Assert.False(Get<Button>(form, "crystalMapButton").Enabled);
				map.Close();
				Assert.True(Get<Button>(form, "crystalMapButton").Enabled);
			}
		}
	}
}
