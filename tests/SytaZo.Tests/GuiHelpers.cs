using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SytaZo.Tests
{
	/// <summary>
	/// What the GUI test classes share: waiting with the UI running, reading a form's field, finding a
	/// button by its text, clicking one on its page and reading or setting a value of the laser stand-in.
	/// </summary>
	static class GuiHelpers
	{
		public static bool WaitFor(Func<bool> done)
		{
			for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(20))
				Application.DoEvents();
			return done();
		}

		/// <summary>
		/// A field of the form or of one of its base classes.
		/// </summary>
		public static T Get<T>(object form, string name)
		{
			for (Type t = form.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return (T)field.GetValue(form);
			}
			throw new ArgumentException(name);
		}

		public static Button Find(Control parent, string text)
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
		/// Shows the page that holds the button, then clicks it.
		/// </summary>
		public static void Click(object form, string button)
		{
			ShowPage(Get<Button>(form, button)).PerformClick();
		}

		public static T ShowPage<T>(T control) where T : Control
		{
			for (Control c = control.Parent; c != null; c = c.Parent)
				if (c is TabPage)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			return control;
		}

		public static string Laser(LaserSimProcess sim, string name)
		{
			CommsLibrary.IpPort port = new CommsLibrary.IpPort { IPAddress = "127.0.0.1", port = sim.Port };
			string value;
			port.Open();
			port.GetParam(name, out value);
			port.Close();
			return value;
		}
	

		public static void SetLaser(LaserSimProcess sim, string name, string value)
		{
			CommsLibrary.IpPort port = new CommsLibrary.IpPort { IPAddress = "127.0.0.1", port = sim.Port };
			port.Open();
			port.SendCommand(name + "=" + value);
			port.Close();
		}
	}
}
