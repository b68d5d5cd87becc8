using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using ObisGui;
using Xunit;

namespace SytaZo.Tests
{
	/// <summary>
	/// 013_ObisGui: ObisGuiForm, made as Program makes it, connected to the laser stand-in.
	/// </summary>
	public class ObisGuiTests
	{
		static string R(int id)
		{
			return ResourceStringTable.LookupString(id);
		}

		static bool WaitFor(Func<bool> done)
		{
			for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(20))
				Application.DoEvents();
			return done();
		}

		static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
		}

		static string Laser(LaserSimProcess sim, string name)
		{
			CommsLibrary.IpPort port = new CommsLibrary.IpPort { IPAddress = "127.0.0.1", port = sim.Port };
			string value;
			port.Open();
			port.GetParam(name, out value);
			port.Close();
			return value;
		}

		/// <summary>
		/// Opens the form as Program does, connects it and has the logger read the given parameters.
		/// </summary>
		static ObisGuiForm Open(LaserSimProcess sim, params int[] logged)
		{
			ObisGuiForm form = new ObisGuiForm();
			form.Show();
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			foreach (int id in logged)
				form.dataLogger.GetLatestData(R(id));
			return form;
		}

		static void Handler(object form, string name)
		{
			form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void Connect_shows_product_temperatures_access_and_faults()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=ObisLx", "SERIAL=OB1", "ACCESS_LEVEL=2", "Faults=3",
				R(19521) + "=25.5", R(19524) + "=25.4", R(19548) + "=0.7", R(20395) + "=1.5", R(17706) + "3=Diode too hot"))
			using (ObisGuiForm form = Open(sim, 19521, 19524, 19548, 20395))
			{
				form.dataLogger.GetLatestData("Faults");
				Assert.Equal("Cobolt OBIS (LX/LS/LM)", form.Text);
				Assert.Contains(Get<TabPage>(form, "diodeCurrentTab"), Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());
				Assert.True(Get<GuiUpDownControl>(form, "brfSetTempUpDown").Enabled);
				Label brf = Get<Label>(form, "brfText1");
				Assert.True(WaitFor(() => brf.Text == 25.5.ToString(R(20414)) + R(20403)));
				Assert.Equal(Led.LedState.Connected, Get<Led>(form, "brfLed").State);
				Assert.Equal(Led.LedState.Connected, Get<Led>(form, "laserTempLockLed").State);
				Label faults = Get<Label>(form, "faultsText");
				Assert.True(WaitFor(() => faults.Text == "3" + R(17704) + "Diode too hot"));
			}
		}
	}
}
