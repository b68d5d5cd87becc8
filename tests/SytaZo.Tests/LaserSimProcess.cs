using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// The GUI tests share Mono's one WinForms driver, the open-forms list and the dialogs they answer: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SytaZo.Tests
{
	/// <summary>
	/// Starts the laser stand-in (stubs/LaserSim, built with the tests) with mono on a free port,
	/// seeded with NAME=value lines, and with serial on, behind a socat pty pair whose other end is
	/// SerialPath. Dispose stops what it started.
	/// </summary>
	sealed class LaserSimProcess : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "lasersim-" + Guid.NewGuid().ToString("N"));
		Process sim, socat;
		public int Port { get; private set; }
		public string SerialPath { get { return Path.Combine(dir, "port"); } }

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public static LaserSimProcess Start(bool serial, params string[] values)
		{
			LaserSimProcess p = new LaserSimProcess();
			Directory.CreateDirectory(p.dir);
			string valuesFile = Path.Combine(p.dir, "values.txt");
			File.WriteAllLines(valuesFile, values);
			string serialArgs = "";
			if (serial)
			{
				p.socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + p.dir + "/laser pty,raw,echo=0,link=" + p.SerialPath) { UseShellExecute = false });
				for (int i = 0; i < 100 && !(File.Exists(p.dir + "/laser") && File.Exists(p.SerialPath)); i++)
				{
					Thread.Sleep(50);
				}
				serialArgs = " --serial " + p.dir + "/laser";
			}
			string bin = Path.GetDirectoryName(typeof(LaserSimProcess).Assembly.Location);
			string exe = Path.GetFullPath(Path.Combine(bin, "../../../../../stubs/LaserSim/bin", Path.GetFileName(Path.GetDirectoryName(bin)), "net48/LaserSim.exe"));
			p.Port = FreePort();
			p.sim = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + p.Port + " \"" + valuesFile + "\"" + serialArgs) { UseShellExecute = false, RedirectStandardOutput = true });
			string line = p.sim.StandardOutput.ReadLine();
			if (line == null || !line.StartsWith("LaserSim listening"))
			{
				p.Dispose();
				throw new InvalidOperationException("LaserSim did not start: " + exe);
			}
			return p;
		}

		public void Dispose()
		{
			// The windows a test leaves open stop logging, so no thread of theirs outlives the laser.
			foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
			{
				BaseGui.BaseGuiForm gui = form as BaseGui.BaseGuiForm;
				if (gui != null && gui.dataLogger != null)
					gui.dataLogger.Disconnect();
			}
			foreach (Process process in new[] { sim, socat })
			{
				if (process != null && !process.HasExited)
				{
					process.Kill();
					process.WaitForExit();
				}
			}
			Directory.Delete(dir, true);
		}
	}
}
