/*
 * Starts three python3 services on loopback: an HTTP file server and an FTP server over one temp
 * folder, and a telnet script that writes each command to a transcript file. The HyperNx tests use
 * them as a device. Each Start refuses a busy port, launches the process and polls until the port
 * listens. If any start fails, the constructor disposes what is already running and rethrows.
 * Commands reads the transcript, and Dispose kills the processes and deletes the folder and the
 * transcript.
 */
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
		/// <summary>
		/// A fresh folder name per instance. The transcript sits beside the folder as Root +
		/// ".telnet", outside the served tree.
		/// </summary>
		public readonly string Root = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
		public string Transcript { get { return Root + ".telnet"; } }
		readonly List<Process> processes = new List<Process>();

		public DeviceServices(string user, string password, string prompt)
		{
			Directory.CreateDirectory(Root);
			// The script path is resolved five folder levels above the test assembly's folder.
			string telnet = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(DeviceServices).Assembly.Location), "../../../../../stubs/DeviceTelnet/telnet.py"));
			try
			{
				Start(80, "-m http.server 80 --bind 127.0.0.1 --directory \"" + Root + "\"");
				Start(21, "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d \"" + Root + "\" -u \"" + user + "\" -P \"" + password + "\"");
				Start(24, "\"" + telnet + "\" 24 \"" + user + "\" \"" + password + "\" \"" + prompt + "\" \"" + Transcript + "\"");
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		static bool Listening(int port)
		{
			try
			{
				// A successful connect means something is listening; a refused connect throws
				// SocketException.
				new TcpClient("127.0.0.1", port).Close();
				return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		void Start(int port, string arguments)
		{
			if (Listening(port))
				throw new InvalidOperationException("Port " + port + " is in use");
			Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			// Both outputs are read asynchronously, so the child process never stalls on a full
			// pipe.
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			processes.Add(p);
			// Polls every 100 ms for up to 10 s. An exited process or the deadline ends the wait
			// with an error.
			for (DateTime end = DateTime.Now.AddSeconds(10); !Listening(port); Thread.Sleep(100))
				if (p.HasExited || DateTime.Now > end)
					throw new InvalidOperationException("python3 " + arguments + " did not start (port " + port + " needs root)");
		}

		public string[] Commands()
		{
			// Before the first telnet command there is no transcript, which reads as an empty
			// list.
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
			// Root always exists here, because the constructor creates it before starting any
			// service.
			Directory.Delete(Root, true);
			File.Delete(Transcript);
		}
	}
}
