// Stand-in for the laser device. It speaks the plain line protocol that CommsLibrary.IpPort
// accepts over TCP and, given a serial device path (one end of a socat pty pair), the dialect that
// LaserSerialPort.Open probes for. It holds no canned replies: a query is answered with the value
// last set or seeded from the values file, and a name never set gets "?", the ports' "unsupported".
//
//   mono LaserSim.exe [port] [values-file] [--serial PATH]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LaserSim
{
	static class Program
	{
		const string Prompt = "LASER>";
		static readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		static int Main(string[] args)
		{
			int port = 23;
			string valuesFile = null;
			string serialPath = null;
			List<string> positional = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--serial" && i + 1 < args.Length)
				{
					serialPath = args[++i];
				}
				else
				{
					positional.Add(args[i]);
				}
			}
			if (positional.Count > 0 && !int.TryParse(positional[0], out port))
			{
				Console.Error.WriteLine("usage: mono LaserSim.exe [port] [values-file] [--serial PATH]");
				return 2;
			}
			if (positional.Count > 1)
			{
				valuesFile = positional[1];
				// One NAME=value a line; lines without '=' are skipped.
				foreach (string line in File.ReadAllLines(valuesFile))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
					{
						values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
					}
				}
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			if (serialPath != null)
			{
				Thread serial = new Thread(() => ServeSerial(serialPath));
				serial.IsBackground = true;
				serial.Start();
			}
			Console.WriteLine("LaserSim listening on 127.0.0.1:" + port + (serialPath != null ? " and " + serialPath : ""));
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread thread = new Thread(() => ServeTcp(client));
				thread.IsBackground = true;
				thread.Start();
			}
		}

		static void ServeTcp(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					// The greeting holds no '>', so IpPort.Open reads past it to the prompt that
					// answers its first blank line.
					Send(stream, "LaserSim, a stand-in laser", "\r\n");
					Serve(stream, "\r\n", false);
				}
				catch (IOException)
				{
				}
			}
		}

		/// <summary>
		/// The serial end is opened as a plain file: socat's pty pair needs no line settings, and
		/// this side never goes through Mono's SerialPort.
		/// </summary>
		static void ServeSerial(string path)
		{
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
				{
					Serve(stream, "\r", true);
				}
			}
			catch (IOException e)
			{
				Console.Error.WriteLine("LaserSim: serial " + path + ": " + e.Message);
			}
		}

		/// <summary>
		/// Reads lines ended by CR, LF or CRLF and answers each with exactly one line: the prompt
		/// for a blank line, else the echo of the command followed by any reply. The close command
		/// "\@" ends the session.
		/// </summary>
		static void Serve(Stream stream, string newline, bool serial)
		{
			StringBuilder line = new StringBuilder();
			int b, last = 0;
			while ((b = stream.ReadByte()) >= 0)
			{
				bool skip = b == '\n' && last == '\r';
				last = b;
				if (skip)
				{
					continue;
				}
				if (b != '\r' && b != '\n')
				{
					line.Append((char)b);
					continue;
				}
				string command = line.ToString();
				line.Clear();
				if (command == "\\@")
				{
					return;
				}
				Send(stream, Answer(command, serial), newline);
			}
		}

		static void Send(Stream stream, string text, string newline)
		{
			text += newline;
			byte[] buffer = new byte[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				buffer[i] = (byte)text[i];
			}
			stream.Write(buffer, 0, buffer.Length);
			stream.Flush();
		}

		static string Answer(string command, bool serial)
		{
			string text = command.Trim();
			if (text == "")
			{
				return Prompt;
			}
			// "CH=n" asks for framed replies: answering "?" keeps the port in plain mode.
			if (Regex.IsMatch(text, @"^CH\s*=\s*\d+$", RegexOptions.IgnoreCase))
			{
				return command + " ?";
			}
			// The serial dialect reads with "READ [NOCRLF] NAME" and sets with "LOAD NAME=value".
			if (serial)
			{
				Match read = Regex.Match(text, @"^READ\s+(NOCRLF\s+)?(.+)$", RegexOptions.IgnoreCase);
				if (read.Success)
				{
					return Reply(command, read.Groups[2].Value);
				}
				if (text.StartsWith("LOAD ", StringComparison.OrdinalIgnoreCase))
				{
					text = text.Substring(5).Trim();
				}
			}
			// A seeded name that holds a blank ("getStateCode 3") is a query with an argument.
			lock (values)
			{
				if (values.ContainsKey(text))
				{
					return Reply(command, text);
				}
			}
			int eq = text.IndexOf('=');
			int space = text.IndexOf(' ');
			if (eq > 0)
			{
				Set(text.Substring(0, eq), text.Substring(eq + 1));
				return command;
			}
			if (text.StartsWith("?"))
			{
				return Reply(command, text.Substring(1));
			}
			if (text.EndsWith("?"))
			{
				return Reply(command, text.Substring(0, text.Length - 1));
			}
			if (space > 0)
			{
				Set(text.Substring(0, space), text.Substring(space + 1));
				return command;
			}
			return Reply(command, text);
		}

		static void Set(string name, string value)
		{
			lock (values)
			{
				values[name.Trim()] = value.Trim();
			}
		}

		static string Reply(string command, string name)
		{
			string value;
			lock (values)
			{
				if (!values.TryGetValue(name.Trim(), out value))
				{
					value = "?";
				}
			}
			return command + " " + value;
		}
	}
}
