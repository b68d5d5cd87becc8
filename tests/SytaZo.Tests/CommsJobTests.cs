/*
 * Checks the port classes against LaserSimProcess, which keeps named values and answers reads and
 * writes over TCP. When started with true, it also answers over a pseudo-terminal at SerialPath.
 * Each test seeds values, then reads, writes or fails through the port under test. The two-port
 * tests show that both paths share one set of values.
 */
using CommsLibrary;
using FensaNia;
using Xunit;

namespace SytaZo.Tests
{
	/// <summary>The laser ports against the stand-in, stubs/LaserSim.</summary>
	public class CommsJobTests
	{
		[Fact]
		public void IpPort_opens_reads_sets_and_closes()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "RATE=12.5", "PROD=405-355"))
			{
				IpPort port = new IpPort { IPAddress = "127.0.0.1", port = sim.Port };
				port.Open();
				Assert.True(port.connected);
				float f;
				int n;
				string s;
				Assert.True(port.GetParam("RATE", out f) && f == 12.5f);
				// Names match in any case and with a leading or trailing "?". The int read of the
				// seeded 12.5 must give 12.
				Assert.True(port.GetParam("?rate", out n) && n == 12);
				Assert.True(port.GetParam("PROD?", out s) && s == "405-355");
				// A name that was never set reads as false.
				Assert.False(port.GetParam("NEVER_SET", out f));
				// The format "0.00" shapes the text sent, and reading it back gives 1.25.
				Assert.True(port.SetParam("POWER", 1.25f, "0.00"));
				Assert.True(port.GetParam("power", out f) && f == 1.25f);
				// A raw "name value" transaction sets MODE and gets an empty reply.
				Assert.True(port.Transaction("MODE ready", out s) && s == "");
				Assert.True(port.GetParam("MODE", out s) && s == "ready");
				port.Close();
				Assert.False(port.IsOpen);
			}
		}

		[Fact]
		public void Laser_opens_sets_reads_and_closes()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false))
			{
				Laser laser = new Laser { TcpPort = sim.Port };
				Assert.True(laser.Open("127.0.0.1"));
				Assert.True(laser.SetParam("CURRENT", 2.5f));
				float f;
				Assert.True(laser.GetParam("CURRENT", out f) && f == 2.5f);
				laser.Close();
				Assert.False(laser.IsOpen);
			}
		}

		[Fact]
		public void Laser_open_where_nothing_listens_throws()
		{
			// FreePort returns a port with no listener, and Open must throw LaserException there
			// instead of returning false.
			Laser laser = new Laser { TcpPort = LaserSimProcess.FreePort() };
			Assert.Throws<LaserException>(() => laser.Open("127.0.0.1"));
		}

		[Fact]
		public void LaserSerialPort_over_a_pty_reads_back_what_IpPort_set()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(true))
			{
				IpPort ip = new IpPort { IPAddress = "127.0.0.1", port = sim.Port };
				ip.Open();
				Assert.True(ip.SetParam("SHARED", 42, "0"));
				// The serial port opened at the pty path reads what was set over TCP, and TCP
				// reads what the serial port set.
				LaserSerialPort serial = new LaserSerialPort(sim.SerialPath);
				serial.Open();
				Assert.True(serial.connected);
				int n;
				float f;
				Assert.True(serial.GetParam("shared", out n) && n == 42);
				Assert.True(serial.SetParam("BACK", 3.5f, "0.0"));
				Assert.True(ip.GetParam("BACK", out f) && f == 3.5f);
				serial.Close();
				ip.Close();
			}
		}

		[Fact]
		public void A_value_pair_with_dot_decimals_reads_right_under_a_comma_culture()
		{
			// Culture is set per thread, so it is restored in finally; otherwise later tests on
			// this thread would parse with commas.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// de-DE uses a comma as its decimal separator, the same character that separates the
			// pair "1.5,2.25", so both ports must read dot decimals whatever the culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				using (LaserSimProcess sim = LaserSimProcess.Start(true, "PAIR=1.5,2.25"))
				{
					IpPort ip = new IpPort { IPAddress = "127.0.0.1", port = sim.Port };
					ip.Open();
					float a, b;
					Assert.True(ip.GetParam("PAIR", out a, out b) && a == 1.5f && b == 2.25f);
					LaserSerialPort serial = new LaserSerialPort(sim.SerialPath);
					serial.Open();
					Assert.True(serial.GetParam("PAIR", out a, out b) && a == 1.5f && b == 2.25f);
					serial.Close();
					ip.Close();
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
