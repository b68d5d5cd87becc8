using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace SytaZo.Tests
{
	/// <summary>
	/// The HyperNx head's own services on 127.0.0.1, at the ports the code fixes (so run as root): HTTP 80
	/// (python3's http.server over Root), FTP 21 (pyftpdlib, one writable user over Root) and telnet 24
	/// (stubs/DeviceTelnet, whose transcript is Transcript). Dispose stops them.
	/// </summary>
	sealed class DeviceServices : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
		public string Transcript { get { return Root + ".telnet"; } }
		readonly List<Process> processes = new List<Process>();

		public DeviceServices(string user, string password, string prompt)
		{
			Directory.CreateDirectory(Root);
			string telnet = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/DeviceTelnet/telnet.py"));
			Start(80, "-m http.server 80 --bind 127.0.0.1 --directory \"" + Root + "\"");
			Start(21, "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d \"" + Root + "\" -u \"" + user + "\" -P \"" + password + "\"");
			Start(24, "\"" + telnet + "\" 24 \"" + user + "\" \"" + password + "\" \"" + prompt + "\" \"" + Transcript + "\"");
		}

		void Start(int port, string arguments)
		{
			Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			processes.Add(p);
			for (DateTime end = DateTime.Now.AddSeconds(10); ; Thread.Sleep(100))
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return;
				}
				catch (SocketException) when (DateTime.Now < end && !p.HasExited)
				{
				}
			}
		}

		public string[] Commands()
		{
			return File.Exists(Transcript) ? File.ReadAllLines(Transcript) : new string[0];
		}

		public void Dispose()
		{
			foreach (Process p in processes)
			{
				if (!p.HasExited)
				{
					p.Kill();
					p.WaitForExit();
				}
			}
			Directory.Delete(Root, true);
			File.Delete(Transcript);
		}
	}
}
