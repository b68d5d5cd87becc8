/*
 * Runs a line-based command protocol over a TCP connection, on port 23 by default. Open connects,
 * reads the greeting up to a '>' prompt and sends a fixed set of setup commands. Transaction then
 * sends one command and collects its reply while holding a shared Mutex. It takes one of two
 * paths: plain mode matches the echoed command, and once UseChecksums picks a mode, each command
 * carries a rolling sequence character and a checksum and the reply's trailer is verified.
 * Unsolicited messages met during those reads are queued in pendingNotifications and passed to
 * notificationEvent subscribers only after the mutex is released. Close sends a sign-off line,
 * closes the socket and drops back to no checksums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CommsLibrary
{
	public class IpPort : ISerial
	{
		/// <summary>
		/// When not empty, Open connects by this name instead of IPAddress, except for the
		/// DataLoggerRNDIS address, which always goes through the adapter search.
		/// </summary>
		public string hostname = "";
		/// <summary>
		/// Throws away whether the line ended in CR LF; the two-argument overload decides where
		/// reading stops in each checksum mode.
		/// </summary>
		public string ReadLine()
		{
			bool lineEnded;
			return ReadLine(out lineEnded);
		}
		/// <summary>
		/// Set by Open from the trimmed reply to the blank lines sent after the greeting, and
		/// exposed through promptText.
		/// </summary>
		string prompt = "";
		string ipAddress = "";
		public bool connected { get { return isConnected; } }
		public string promptText { get { return prompt; } }
		public string IPAddress { get { return ipAddress; } set { ipAddress = value; } }
		/// <summary>
		/// Write sends nothing, ReadByte returns 0, ReadLine returns empty and Transaction returns
		/// false while this is false, so Open sets it before its first write and every failure path
		/// clears it.
		/// </summary>
		bool isConnected;
		public string bannerText = "";
		/// <summary>
		/// Serialises socket use between threads; the owning thread may take it again, and
		/// mutexDepth counts those nested holds.
		/// </summary>
		Mutex portMutex = new Mutex();
		TcpClient client;
		/// <summary>
		/// Set by ReadResponse when a numbered data message arrives out of order; cleared when
		/// ChecksumTransaction or CheckNotifications re-sends CH=3 or CH=4.
		/// </summary>
		bool sequenceGap;
		/// <summary>
		/// Incremented by each successful GetMutex and decremented by ReleaseMutex; queued
		/// notifications are handed out only when this reads zero.
		/// </summary>
		int mutexDepth = new int();
		/// <summary>
		/// Milliseconds ReadByte polls before throwing TimeoutException; Open also uses it as the
		/// stream's write timeout.
		/// </summary>
		int readTimeout = 5000;
		public int ReadTimeout { get { return readTimeout; } set { readTimeout = value; } }
		public int port = 23;
		public System.Net.Sockets.NetworkStream stream;
		/// <summary>
		/// Checks connected first, so stream is not touched before Open has created it.
		/// </summary>
		public bool DataAvailable { get { return connected && stream.DataAvailable; } }
		/// <summary>
		/// On a real change, the setter resets the data sequence counter, creates the CRC8 on first
		/// use, and asks the device for the new mode with CH=n. That request runs in the old mode,
		/// because checksumMode is only updated after success. A reply containing '?' counts as a
		/// refusal and leaves the mode unchanged. Switching to None sends CH=0 unconditionally,
		/// clears any gap, and tries ECHO=1 if ECHO=0 fails. When called from Close after
		/// isConnected is cleared, these sends do nothing and only the mode is reset.
		/// </summary>
		public CheckSum UseChecksums
		{
			get
			{
				return checksumMode;
			}
			set
			{
				if (value != checksumMode)
				{
					expectedNewDataSequence = 1;
					if (crc == null)
					{
						crc = new CRC8();
					}
					if (value == CheckSum.DigitSequence)
					{
						string reply;
						if (Transaction("CH=1", out reply) && reply.IndexOf('?') < 0)
						{
							checksumMode = value;
							SendCommand("CH=2");
						}
					}
					else
					{
						if (value == CheckSum.DigitOrLetterSequence)
						{
							string reply;
							if (Transaction("CH=2", out reply) && reply.IndexOf('?') < 0)
							{
								checksumMode = value;
								SendCommand("CH=2");
							}
						}
						else
						{
							if (value == CheckSum.Binary)
							{
								string reply;
								if (Transaction("CH=3", out reply) && reply.IndexOf('?') < 0)
								{
									checksumMode = value;
									SendCommand("CH=2");
								}
							}
							else
							{
								if (value == CheckSum.Compressed)
								{
									string reply;
									if (Transaction("CH=4", out reply) && reply.IndexOf('?') < 0)
									{
										checksumMode = value;
										SendCommand("CH=2");
									}
								}
								else
								{
									SendCommand("CH=0");
									checksumMode = CheckSum.None;
									sequenceGap = false;
									if (SendCommand("ECHO=0") == false)
									{
										SendCommand("ECHO=1");
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// When false, PlainTransaction accepts the first line read as the whole reply, with no
		/// echo check and no collection of further lines.
		/// </summary>
		public bool expectEcho = true;
		/// <summary>
		/// Add and remove retry with Interlocked.CompareExchange until no other thread has swapped
		/// the handler between the read and the write, so concurrent subscriptions are not lost.
		/// </summary>
		public event NotificationDelegate notificationEvent
		{
			add
			{
				NotificationDelegate originalHandler;
				NotificationDelegate assumedHandler = notificationHandler;
				do
				{
					originalHandler = assumedHandler;
					NotificationDelegate newHandler = (NotificationDelegate)System.Delegate.Combine(originalHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref notificationHandler, newHandler, originalHandler);
				} while (assumedHandler != originalHandler);
			}
			remove
			{
				NotificationDelegate originalHandler;
				NotificationDelegate assumedHandler = notificationHandler;
				do
				{
					originalHandler = assumedHandler;
					NotificationDelegate newHandler = (NotificationDelegate)System.Delegate.Remove(originalHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref notificationHandler, newHandler, originalHandler);
				} while (assumedHandler != originalHandler);
			}
		}
		CheckSum checksumMode = new CheckSum();
		CRC8 crc;
		char sequenceChar = '0';
		/// <summary>
		/// The SN= value ReadResponse expects in the next numbered data message; reset to 1 by Open
		/// and by every checksum mode change.
		/// </summary>
		public uint expectedNewDataSequence = 1;
		/// <summary>
		/// Filled by ReadResponse under a Monitor lock on the list itself, and emptied under the
		/// same lock by the dispatch code in ChecksumTransaction and CheckNotifications.
		/// </summary>
		List<NotificationDetails> pendingNotifications = new List<NotificationDetails>();
		int mutexTimeout = 5000;
		public int MutexTimeout { get { return mutexTimeout; } set { mutexTimeout = value; } }
		int defaultMutexTimeout = 5000;
		public int DefaultMutexTimeout { get { return defaultMutexTimeout; } }
		/// <summary>
		/// Set by WriteLine on every write; lastReplyTime is set by reads that end on a non-NUL
		/// char and by accepted replies.
		/// </summary>
		System.DateTime lastQueryTime = System.DateTime.Now;
		System.DateTime lastReplyTime = System.DateTime.Now;
		/// <summary>
		/// Waits up to MutexTimeout, then re-reads the property: if another thread raised it during
		/// the wait, it waits once more with the new value. An abandoned mutex closes the port and
		/// returns false. Every true result must be paired with one ReleaseMutex on the same
		/// thread.
		/// </summary>
		public bool GetMutex()
		{
			bool gotLock = false;
			try
			{
				int timeout = MutexTimeout;
				gotLock = portMutex.WaitOne(MutexTimeout);
				if (!gotLock && MutexTimeout > timeout)
				{
					gotLock = portMutex.WaitOne(MutexTimeout);
				}
				if (gotLock == true)
				{
					mutexDepth++;
				}
			}
			catch (AbandonedMutexException)
			{
				Close();
			}
			return gotLock;
		}
		/// <summary>
		/// Must run on the thread that holds the mutex; Mutex.ReleaseMutex throws otherwise.
		/// </summary>
		public void ReleaseMutex()
		{
			mutexDepth--;
			portMutex.ReleaseMutex();
		}
		/// <summary>
		/// Nonzero for the length of each ChecksumTransaction; CheckNotifications skips polling
		/// while it is set, so a poll does not consume a reply the transaction is waiting for.
		/// </summary>
		int transactionDepth = new int();
		NotificationDelegate notificationHandler;
		/// <summary>
		/// Nonzero while a handler call is running; a second dispatcher that finds it set leaves
		/// the queue for a later call.
		/// </summary>
		int dispatchingNotifications = 0;
		/// <summary>
		/// Does nothing if already connected or the mutex can't be had. Any exception during
		/// connect or handshake leaves the port closed, and the mutex is released either way.
		/// </summary>
		public virtual void Open()
		{
			if (connected == false)
			{
				if (GetMutex() == true)
				{
					try
					{
						expectedNewDataSequence = 1;
						bannerText = "";
						// For the DataLoggerRNDIS address, the client is bound to the first IPv4
						// address of an up Ethernet adapter whose description contains Virtual
						// Ethernet Adapter, so the connection leaves through that adapter. Without
						// a match it falls back to an unbound client.
						if (IPAddress == CoherentUsb.DataLoggerRNDIS)
						{
							client = null;
							foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
							{
								if (adapter.OperationalStatus == OperationalStatus.Up && adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet && adapter.Description.Contains("Virtual Ethernet Adapter"))
								{
									foreach (UnicastIPAddressInformation ipi in adapter.GetIPProperties().UnicastAddresses)
									{
										if (ipi.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && client == null)
										{
											System.Net.IPEndPoint ipe = new System.Net.IPEndPoint(ipi.Address, 0);
											client = new System.Net.Sockets.TcpClient(ipe);
											client.Connect(IPAddress, port);
										}
									}
								}
							}
							if (client == null)
							{
								client = new TcpClient(IPAddress, port);
							}
						}
						else
						{
							if (hostname != "")
							{
								client = new System.Net.Sockets.TcpClient(hostname, port);
							}
							else
							{
								client = new System.Net.Sockets.TcpClient(IPAddress, port);
							}
						}
						// 128 KiB receive buffer, so bursts of device output can queue while no
						// read is in progress.
						client.ReceiveBufferSize = 131072;
						stream = client.GetStream();
						stream.WriteTimeout = readTimeout;
						isConnected = true;
						// A blank line prompts the greeting; the first byte is read with the full
						// ReadByte timeout.
						WriteLine("");
						char c = (char)ReadByte();
						bannerText += c;
						int watchdog = new int();
						int extraBlankLinesSent = 0;
						int loopsSinceLastRead = 0;
						// Reads the banner until '>' arrives or 5000 loop passes run out. After
						// every 20 idle passes of 10 ms, another blank line is sent and counted.
						while (watchdog++ < 5000 && c != '>')
						{
							if (DataAvailable)
							{
								c = (char)ReadByte();
								bannerText += c;
							}
							else
							{
								if (loopsSinceLastRead >= 20)
								{
									WriteLine("");
									extraBlankLinesSent++;
									loopsSinceLastRead = 0;
								}
								else
								{
									loopsSinceLastRead++;
								}
								Thread.Sleep(10);
							}
						}
						// Consumes the rest of the prompt line plus one reply line for each extra
						// blank line sent, so later commands read their own replies.
						string reply = ReadLine();
						for (int i = 0; i < extraBlankLinesSent; i++)
						{
							reply = ReadLine();
						}
						WriteLine("UTC=1");
						reply = ReadLine();
						WriteLine("");
						reply = ReadLine();
						WriteLine("");
						reply = ReadLine();
						// If the second blank line's reply starts with D=M~, one more blank line
						// is sent, and that reply becomes the prompt instead.
						if (reply.StartsWith("D=M~") == true)
						{
							WriteLine("");
							reply = ReadLine();
						}
						prompt = reply.Trim();
						WriteLine("UTC=1");
						reply = ReadLine();
						// UTC=1 is sent again if the first reply mentions an unknown collector.
						if (reply.ToLower().Contains("unknown collector"))
						{
							WriteLine("UTC=1");
							reply = ReadLine();
						}
						WriteLine("SUBID=0");
						reply = ReadLine();
						WriteLine("@@");
						reply = ReadLine();
					}
					catch
					{
						isConnected = false;
					}
					ReleaseMutex();
				}
			}
		}
		/// <summary>
		/// Each char becomes one byte by keeping its low 8 bits, so chars above U+00FF are altered.
		/// An IOException closes the port instead of propagating.
		/// </summary>
		void Write(string text)
		{
			if (connected)
			{
				try
				{
					byte[] buffer = new byte[text.Length];
					for (int i = 0; i < text.Length; i++)
					{
						buffer[i] = (byte)text[i];
					}
					stream.Write(buffer, 0, text.Length);
				}
				catch (IOException)
				{
					Close();
				}
			}
		}
		public void WriteLine(string text)
		{
			lastQueryTime = System.DateTime.Now;
			Write(text + "\r" + "\n");
		}
		public void WriteByte(char ch)
		{
			Write(ch.ToString() ?? "");
		}
		/// <summary>
		/// Reads whole lines while bytes are already waiting, joining them with CR LF. It returns
		/// empty if the mutex can't be had or nothing is waiting.
		/// </summary>
		string DrainInput()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			if (GetMutex() == true)
			{
				while (IsOpen && DataAvailable)
				{
					string line = ReadLine();
					text.Append(line).Append("\r" + "\n");
				}
				ReleaseMutex();
			}
			return text.ToString();
		}
		/// <summary>
		/// In plain mode, reading stops at CR LF or at a ';' not preceded by 'p'; CR, LF and the
		/// stopping ';' are dropped. In checksum modes, reading stops only at CR LF, and a lone CR
		/// or LF is kept. Either mode also stops on a NUL char, which ReadByte returns after a
		/// disconnect.
		/// </summary>
		string ReadLine(out bool lineEnded)
		{
			System.Text.StringBuilder reply = new System.Text.StringBuilder();
			char ch = (char)0, oldch;
			lineEnded = false;
			if (connected)
			{
				if (UseChecksums == CheckSum.None)
				{
					do
					{
						oldch = ch;
						ch = (char)ReadByte();
						// Example: input ap;b; gives ap;b, because the first ';' follows 'p' and
						// is kept, while the second ends the line.
						if (oldch == 'p' || ch != ';')
						{
							if (ch != '\r' && ch != '\n')
							{
								reply.Append(ch);
							}
						}
						lineEnded = oldch == '\r' && ch == '\n';
					} while (lineEnded == false && (oldch != 'p' && ch == ';') == false && ch != (char)0 && connected);
				}
				else
				{
					do
					{
						oldch = ch;
						ch = (char)ReadByte();
						// A CR not followed by LF, or an LF not preceded by CR, is appended one
						// char late, once the next char shows it did not end the line.
						if (oldch == '\r' && ch != '\n')
						{
							reply.Append(oldch);
						}
						if (oldch == '\n')
						{
							reply.Append(oldch);
						}
						if (ch != '\r' && ch != '\n')
						{
							reply.Append(ch);
						}
						lineEnded = oldch == '\r' && ch == '\n';
					} while (lineEnded == false && ch != (char)0 && connected);
				}
			}
			if (ch != (char)0)
			{
				lastReplyTime = System.DateTime.Now;
			}
			return reply.ToString();
		}
		/// <summary>
		/// Polls DataAvailable every 10 ms, counting readTimeout in 10 ms steps, so 5000 means up
		/// to 500 sleeps. If still connected with nothing waiting, it throws TimeoutException; if
		/// disconnected, it returns 0.
		/// </summary>
		public int ReadByte()
		{
			int ch = new int();
			for (int readval = 0; connected && !stream.DataAvailable && readval < readTimeout; readval += 10)
			{
				int sleeptime = 10;
				Thread.Sleep(sleeptime);
			}
			if (connected == true)
			{
				if (stream.DataAvailable)
				{
					ch = stream.ReadByte();
				}
				else
				{
					throw new TimeoutException("Read Operation Timed Out - IP Port");
				}
			}
			return ch;
		}
		public int Read(byte[] buffer, int offset, int size)
		{
			return stream.Read(buffer, offset, size);
		}
		public int BaudRate { get { return 0; } set { } }
		public bool IsOpen { get { return isConnected; } }
		public string PortName { get { if (client != null) return client.ToString(); else return ""; } set { } }
		/// <summary>
		/// The sign-off line is sent only while the socket is still connected: a backslash and @ in
		/// plain mode, or @@ in checksum modes.
		/// </summary>
		public virtual void Close()
		{
			bool gotlock = GetMutex();
			if (gotlock == true)
			{
				if (connected && client.Connected == true)
				{
					if (UseChecksums == CheckSum.None)
					{
						WriteLine("\\@");
					}
					else
					{
						WriteLine("@@");
					}
				}
				isConnected = false;
				if (client != null)
				{
					stream.Close();
					stream.Dispose();
					client.Close();
				}
				// Resetting the mode after isConnected is cleared makes the setter's device
				// commands no-ops; only the local mode changes.
				UseChecksums = CheckSum.None;
				ReleaseMutex();
			}
		}
		public System.DateTime lastQuery { get { return lastQueryTime; } set { lastQueryTime = value; } }
		public System.DateTime lastReply { get { return lastReplyTime; } set { lastReplyTime = value; } }
		public bool SendCommand(string command)
		{
			string reply;
			return Transaction(command, out reply);
		}
		/// <summary>
		/// Returns false for an empty reply, a failed transaction or a failed parse; param is then
		/// 0 unless the parse itself wrote it.
		/// </summary>
		public bool GetParam(string query, out float param)
		{
			param = 0;
			string reply;
			bool ok = Transaction(query, out reply);
			if (ok)
			{
				try
				{
					if (reply != "")
					{
						ok = MyFloat.TryParse(reply, out param);
					}
					else
					{
						ok = false;
					}
				}
				catch (OverflowException)
				{
					ok = false;
				}
				catch (ArgumentNullException)
				{
					ok = false;
				}
			}
			return ok;
		}
		public bool SetParam(string cmd, float param, string format)
		{
			string reply;
			return SetParam(cmd, param, format, out reply);
		}
		/// <summary>
		/// Sends cmd=value and succeeds on an empty reply or exactly ok!.
		/// </summary>
		public bool SetParam(string cmd, float param, string format, out string reply)
		{
			StringBuilder text = (new StringBuilder()
				.Append(cmd));
			text.Append('=');
			// Uses hex in Binary or higher modes unless format is "0" and the value is whole. Note
			// that Math.Round(1.5) is 2, so 1.5 takes the hex path even with format "0".
			if (UseChecksums >= CheckSum.Binary && (format != "0" || Math.Round(param, 0) != param))
			{
				// The float's bytes are written in lowercase hex after an x, dropping zero bytes
				// from the start of the array but always keeping the last. On a little-endian
				// machine, 1.5f has bytes 00 00 c0 3f, so it is sent as xc03f.
				byte[] buffer = BitConverter.GetBytes(param);
				text.Append('x');
				if (buffer[0] != 0)
				{
					text.Append(buffer[0].ToString("x2"));
				}
				if (buffer[1] != 0 || buffer[0] != 0)
				{
					text.Append(buffer[1].ToString("x2"));
				}
				if (buffer[2] != 0 || buffer[1] != 0 || buffer[0] != 0)
				{
					text.Append(buffer[2].ToString("x2"));
				}
				text.Append(buffer[3].ToString("x2"));
			}
			else
			{
				text.Append(param.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo));
			}
			if (Transaction(text.ToString(), out reply))
			{
				if (reply != "")
				{
					return reply == "ok!";
				}
				else
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Needs at least two comma-separated fields in the reply; any further fields are ignored.
		/// Parsing uses the invariant culture.
		/// </summary>
		public bool GetParam(string query, out float param1, out float param2)
		{
			param1 = 0;
			param2 = 0;
			string reply;
			bool ok = Transaction(query, out reply);
			if (ok)
			{
				try
				{
					if (reply != "")
					{
						string[] strings = reply.Split(',');
						if (strings.GetUpperBound(0) >= 1)
						{
							param1 = float.Parse(strings[0], System.Globalization.CultureInfo.InvariantCulture);
							param2 = float.Parse(strings[1], System.Globalization.CultureInfo.InvariantCulture);
						}
						else
						{
							ok = false;
						}
					}
					else
					{
						ok = false;
					}
				}
				catch (FormatException)
				{
					ok = false;
				}
				catch (OverflowException)
				{
					ok = false;
				}
				catch (ArgumentNullException)
				{
					ok = false;
				}
			}
			return ok;
		}
		public bool GetParam(string query, out int param)
		{
			param = 0;
			string reply;
			bool ok = Transaction(query, out reply);
			if (ok)
			{
				try
				{
					// A bare ? counts as success with value 0.
					if (reply == "?")
					{
						param = 0;
						ok = true;
					}
					else
					{
						if (reply != "")
						{
							// Any fractional part is cut off rather than rounded: 12.7 gives 12
							// and -3.9 gives -3.
							int dotIndex = reply.IndexOf('.');
							if (dotIndex >= 0)
							{
								reply = reply.Substring(0, dotIndex);
							}
							ok = int.TryParse(reply, out param);
						}
						else
						{
							ok = false;
						}
					}
				}
				catch (FormatException)
				{
					ok = false;
				}
				catch (OverflowException)
				{
					ok = false;
				}
				catch (ArgumentNullException)
				{
					ok = false;
				}
			}
			return ok;
		}
		public bool GetParam(string query, out string param)
		{
			if (Transaction(query, out param))
			{
				return true;
			}
			return false;
		}
		public bool Transaction(string command, System.IO.Stream stream, out string reply)
		{
			return Transaction(command, out reply);
		}
		/// <summary>
		/// Takes the mutex here, but the chosen helper releases it. If the mutex can't be had, the
		/// port is marked closed and the reply explains why.
		/// </summary>
		public virtual bool Transaction(string command, out string reply)
		{
			bool success = false;
			reply = "";
			if (IsOpen == true)
			{
				if (GetMutex() == true)
				{
					if (checksumMode == CheckSum.None)
					{
						success = PlainTransaction(command, stream, out reply);
					}
					else
					{
						success = ChecksumTransaction(command, out reply);
					}
				}
				else
				{
					reply = "couldn't get port mutex";
					isConnected = false;
					stream.Close();
				}
			}
			return success;
		}
		/// <summary>
		/// Stops after the first success, 3 timeouts or parse errors, 10 replies that don't start
		/// with the echo, or any port error. Releases the mutex taken by Transaction.
		/// </summary>
		bool PlainTransaction(string command, System.IO.Stream dataStream, out string reply)
		{
			int commandAttempts = 0;
			int badResponses = 0;
			int portErrors = 0;
			bool success = false;
			reply = "";
			while (!success && IsOpen && commandAttempts < 3 && badResponses < 10 && portErrors == 0)
			{
				try
				{
					// Stale input is drained first, so the next line read belongs to this command.
					DrainInput();
					WriteLine(command);
					reply = ReadLine();
					if (expectEcho == true)
					{
						string cx;
						// For SAMPINT commands longer than 7 chars, if the reply has a '*' at
						// index 7 or later, every char after the first 7 is masked. For example,
						// SAMPINT=10 is matched as SAMPINT***.
						if (command.Length > 7 && reply.IndexOf('*') >= 7 && command.ToUpper().StartsWith("SAMPINT"))
						{
							cx = command.Substring(0, 7);
							for (int i = 7; i < command.Length; i++)
							{
								cx += "*";
							}
						}
						else
						{
							cx = command;
						}
						if (reply.StartsWith(cx))
						{
							reply = reply.Remove(0, cx.Length);
							reply = reply.Trim(new char[] { ' ' });
							lastReplyTime = System.DateTime.Now;
							success = true;
							string txt = "";
							bool first = true;
							// After a matching echo, further lines are collected until a drain
							// returns nothing, with 100 ms pauses between drains. One CR LF
							// separates the echo line from the extra text.
							do
							{
								if (!first)
								{
									Thread.Sleep(100);
								}
								txt = DrainInput();
								if (txt != "")
								{
									if (first)
									{
										reply += "\r" + "\n";
										first = false;
									}
									reply += txt;
								}
							} while (txt != "");
						}
						else
						{
							badResponses++;
						}
					}
					else
					{
						success = true;
						lastReplyTime = System.DateTime.Now;
					}
				}
				catch (TimeoutException)
				{
					commandAttempts++;
				}
				catch (OverflowException)
				{
					commandAttempts++;
				}
				catch (ArgumentOutOfRangeException)
				{
					commandAttempts++;
				}
				catch (UnauthorizedAccessException)
				{
					portErrors++;
				}
				catch (IOException)
				{
					portErrors++;
				}
			}
			ReleaseMutex();
			return success;
		}
		/// <summary>
		/// Each attempt, up to 3, frames the command as command#seq with a checksum from
		/// crc.AddChecksum, using a new sequence char each time. A port or access error ends the
		/// attempts at once.
		/// </summary>
		bool ChecksumTransaction(string command, out string reply)
		{
			int commandAttempts = new int();
			bool success = false;
			string x;
			reply = "";
			transactionDepth++;
			for (; !success && commandAttempts < 3; commandAttempts++)
			{
				NextSequence(ref sequenceChar);
				x = command + "#";
				x += sequenceChar.ToString();
				x = crc.AddChecksum(x);
				if (IsOpen)
				{
					try
					{
						WriteLine(x);
						success = ReadResponse(x, out reply, sequenceChar, ref pendingNotifications);
					}
					catch (TimeoutException)
					{
					}
					catch (OverflowException)
					{
					}
					catch (ArgumentOutOfRangeException)
					{
					}
					catch (InvalidOperationException)
					{
					}
					catch (UnauthorizedAccessException)
					{
						// Setting the counter to 3 ends the loop after the loop's own increment.
						commandAttempts = 3;
					}
					catch (IOException)
					{
						commandAttempts = 3;
					}
				}
			}
			// After all attempts fail, fixed sign-off lines are sent both plain and framed, then
			// the CH command for the current mode. ChecksumTransaction leaves checksumMode
			// unchanged.
			if (!success)
			{
				Thread.Sleep(100);
				WriteLine("\\@");
				Thread.Sleep(100);
				WriteLine("@@");
				Thread.Sleep(100);
				x = "\\@";
				x += "#";
				x += sequenceChar.ToString();
				x = crc.AddChecksum(x);
				WriteLine(x);
				Thread.Sleep(100);
				x = "@@";
				x += "#";
				x += sequenceChar.ToString();
				x = crc.AddChecksum(x);
				WriteLine(x);
				Thread.Sleep(100);
				if (checksumMode == CheckSum.DigitOrLetterSequence)
				{
					WriteLine("CH=2");
				}
				else
				{
					if (checksumMode == CheckSum.Binary)
					{
						WriteLine("CH=3");
					}
					else
					{
						if (checksumMode == CheckSum.Compressed)
						{
							WriteLine("CH=4");
						}
						else
						{
							WriteLine("CH=1");
						}
					}
				}
			}
			// The mutex is released before dispatch, and the handler runs outside the Monitor
			// lock, so a handler can call back into this port.
			ReleaseMutex();
			// Under the list lock, the queue is copied and cleared only if no dispatch is already
			// running. Messages that arrive meanwhile wait for the next dispatch.
			if (mutexDepth == 0 && pendingNotifications.Count > 0 && notificationHandler != null)
			{
				List<NotificationDetails> notices = null;
				System.Threading.Monitor.Enter(pendingNotifications);
				try
				{
					if (dispatchingNotifications == 0)
					{
						dispatchingNotifications++;
						notices = new List<NotificationDetails>();
						foreach (NotificationDetails nd in pendingNotifications)
						{
							notices.Add(nd);
						}
						pendingNotifications.Clear();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(pendingNotifications);
				}
				if (notices != null)
				{
					notificationHandler(notices);
					dispatchingNotifications--;
				}
			}
			// After a successful command in Binary or higher modes, a recorded gap is cleared and
			// the mode's CH command is re-sent, except when the command was ECHO,8.
			if (success && sequenceGap && checksumMode >= CheckSum.Binary)
			{
				sequenceGap = false;
				if (command != "ECHO,8")
				{
					if (checksumMode == CheckSum.Compressed)
					{
						SendCommand("CH=4");
					}
					else
					{
						SendCommand("CH=3");
					}
				}
			}
			transactionDepth--;
			return success;
		}
		/// <summary>
		/// Advances the char through 0-9, then A-Z and a-z, before wrapping to 0. Modes below
		/// DigitOrLetterSequence wrap straight from 9 back to 0, giving 10 values instead of 62.
		/// </summary>
		void NextSequence(ref char sequence)
		{
			sequence = (char)(sequence + 1);
			switch (sequence)
			{
				case ':':
				{
					if (checksumMode >= CheckSum.DigitOrLetterSequence)
					{
						sequence = 'A';
					}
					else
					{
						sequence = '0';
					}
					return;
				}
				case '[':
				{
					sequence = 'a';
					return;
				}
				case '{':
				{
					sequence = '0';
					return;
				}
			}
		}
		/// <summary>
		/// Reads lines until one ends in a checksum trailer, or 10000 lines pass. It then strips
		/// the echoed command and a leading ':' and, if the trailer verifies, acts on the reply's
		/// suffix. A failed or missing trailer is answered with # plus the expected sequence char
		/// before reading again. The loop ends on success, on disconnect, after 1000 rounds, or
		/// during a poll once input runs out.
		/// </summary>
		bool ReadResponse(string command, out string reply, char sequence, ref System.Collections.Generic.List<NotificationDetails> notifications)
		{
			bool success = false;
			int watchdog = 0;
			for (; ; )
			{
				char checksumNumber;
				StringBuilder responses = new System.Text.StringBuilder();
				int lines = 0;
				bool afterLineEnd = false;
				bool lineEnded;
				// Lines are joined with CR LF only after lines that really ended in CR LF.
				do
				{
					reply = ReadLine(out lineEnded);
					if (afterLineEnd)
					{
						responses.Append("\r" + "\n");
					}
					afterLineEnd = lineEnded;
					responses.Append(reply);
					lines++;
				} while (!HasChecksumTrailer(reply) && lines < 10000 && connected);
				if (lines > 1)
				{
					reply = responses.ToString();
				}
				lastReplyTime = System.DateTime.Now;
				if (reply.StartsWith(command) == true)
				{
					reply = reply.Remove(0, command.Length);
					reply = reply.Trim(new char[] { ' ' });
				}
				if (reply.StartsWith(":") == true)
				{
					reply = reply.Substring(1);
				}
				if (HasChecksumTrailer(reply))
				{
					// The char three from the end is the trailer's sequence char, compared below
					// with the one sent.
					checksumNumber = reply[reply.Length - 3];
					if (crc.VerifyChecksum(reply))
					{
						reply = reply.Substring(0, reply.Length - 4);
						// A verified reply ending in r$ is acknowledged with # plus its own
						// sequence char, even when no handler is attached.
						if (reply.EndsWith("r$"))
						{
							string response2 = ("#");
							response2 += checksumNumber;
							response2 = crc.AddChecksum(response2);
							WriteLine(response2);
							char notificationType = (char)(0);
							notificationType = reply[reply.Length - 3];
							reply = reply.Substring(0, reply.Length - 3);
							if (checksumMode == CheckSum.Compressed)
							{
								reply = LZO.Decompress(reply);
							}
							if (notificationHandler != null)
							{
								NotificationDetails nd = new NotificationDetails(notificationType, reply, checksumMode);
								if (checksumMode >= CheckSum.Binary)
								{
									string[] ssplit;
									ssplit = nd.text.Split(new string[] { "," }, StringSplitOptions.None);
									long ticks;
									if (ssplit.GetUpperBound(0) > 0 && long.TryParse(ssplit[0], System.Globalization.NumberStyles.HexNumber, null, out ticks))
									{
										if (UseChecksums >= CheckSum.Binary)
										{
											// The first field is hex milliseconds counted from
											// DateTime's zero point, at 10000 ticks per
											// millisecond. For example, 1A2B, hello gives 0x1A2B =
											// 6699 ms, and the text becomes hello after skipping
											// the field, its comma and one more char.
											nd.sent = new System.DateTime(ticks * 10000L, System.DateTimeKind.Utc);
										}
										else
										{
											nd.sent = new System.DateTime(ticks * 10000000L, System.DateTimeKind.Utc);
										}
										nd.text = nd.text.Substring(ssplit[0].Length + 2);
									}
									int sip = reply.IndexOf("SN=");
									if (sip != -1)
									{
										int eip = reply.IndexOf(',', sip);
										uint seq;
										// Takes the text from four chars past the start of SN= up
										// to the next comma. With no comma, or text that isn't a
										// number, the counter is left alone.
										if (eip != -1 && uint.TryParse(reply.Substring(sip + 4, eip - sip - 4), out seq))
										{
											// The expected number advances the counter; a 1
											// restarts counting at 2; any other number sets
											// sequenceGap.
											if (seq == this.expectedNewDataSequence)
											{
												this.expectedNewDataSequence++;
											}
											else
												if (seq == 1)
											{
												this.expectedNewDataSequence = seq + 1;
											}
											else
												if (seq != this.expectedNewDataSequence)
											{
												sequenceGap = true;
											}
										}
									}
								}
								System.Threading.Monitor.Enter(notifications);
								try
								{
									notifications.Add(nd);
								}
								finally
								{
									System.Threading.Monitor.Exit(notifications);
								}
							}
						}
						else
							if (reply.EndsWith("t#"))
						{
							// A t# reply is acknowledged the same way and can carry several lines.
							string response2 = ("#");
							response2 += checksumNumber;
							response2 = crc.AddChecksum(response2);
							WriteLine(response2);
							reply = reply.Substring(0, reply.Length - 3);
							if (checksumMode == CheckSum.Compressed)
							{
								reply = LZO.Decompress(reply);
							}
							if (notificationHandler != null)
							{
								// Each line of the batch is one note; its fields are then split on
								// commas to read the time and level.
								string[] notes = reply.Split(new string[] { "\r" + "\n" }, StringSplitOptions.None);
								foreach (string note in notes)
								{
									NotificationDetails nd = new NotificationDetails('T', note, checksumMode);
									string[] ssplit;
									ssplit = nd.text.Split(',');
									long ticks;
									int l;
									// Each line needs at least three fields: a hex time, an int
									// level and the text. For example, 1F4,2,Low battery in Binary
									// or higher modes gives 500 ms, level 2 and the text Low
									// battery. The level is cast without a range check.
									if (ssplit.GetUpperBound(0) > 1 && long.TryParse(ssplit[0], System.Globalization.NumberStyles.HexNumber, null, out ticks) && int.TryParse(ssplit[1], out l))
									{
										if (UseChecksums >= CheckSum.Binary)
										{
											nd.sent = new System.DateTime(ticks * 10000L, System.DateTimeKind.Utc);
										}
										else
											if (UseChecksums > CheckSum.DigitOrLetterSequence)
										{
											nd.sent = new System.DateTime(ticks * 10000000L, System.DateTimeKind.Utc);
										}
										nd.level = (NotificationDetails.Level)l;
										nd.text = nd.text.Substring(ssplit[0].Length + ssplit[1].Length + 2);
									}
									System.Threading.Monitor.Enter(notifications);
									try
									{
										notifications.Add(nd);
									}
									finally
									{
										System.Threading.Monitor.Exit(notifications);
									}
								}
							}
						}
						else
							if (checksumNumber == sequence)
						{
							if (reply == "busy!")
							{
								WriteLine(command);
							}
							else
								if (reply.EndsWith("ok#"))
							{
								reply = reply.Substring(0, reply.Length - 3);
								if (checksumMode == CheckSum.Compressed)
								{
									reply = LZO.Decompress(reply);
								}
								success = true;
							}
							else
								if (reply.EndsWith("ko#"))
							{
								// ko# also ends the exchange with success true, so callers can
								// tell it apart only by the reply text.
								reply = reply.Substring(0, reply.Length - 2);
								success = true;
							}
						}
						else
						{
							success = false;
						}
					}
					else
					{
						string response2 = ("#");
						response2 += sequence;
						response2 = crc.AddChecksum(response2);
						WriteLine(response2);
					}
				}
				else
				{
					string response2 = ("#");
					response2 += sequence;
					response2 = crc.AddChecksum(response2);
					WriteLine(response2);
				}
				watchdog++;
				if (success || !connected)
				{
					break;
				}
				if (watchdog >= 1000)
				{
					break;
				}
				// An empty command means a poll from CheckNotifications, with sequence '\0'. No
				// trailer's letter-or-digit char can match that, so the loop ends once no input is
				// waiting.
				if (command == "")
				{
					if (!DataAvailable)
					{
						break;
					}
				}
			}
			return success;
		}
		/// <summary>
		/// Needs more than 5 chars: a '!' six from the end, a ':' four from the end, a letter or
		/// digit three from the end, then two chars from 0-9 or A-F. For example, abc!x:5A3 passes
		/// and abc!x:5a3 fails.
		/// </summary>
		bool HasChecksumTrailer(string response)
		{
			int rl = response.Length;
			if (rl <= 5)
			{
				return false;
			}
			if (response[rl - 6] != '!')
			{
				return false;
			}
			if (response[rl - 4] != ':' || Char.IsLetterOrDigit(response[rl - 3]) == false)
			{
				return false;
			}
			if (Char.IsDigit(response[rl - 2]) == false && (response[rl - 2] < 'A' || response[rl - 2] > 'F'))
			{
				return false;
			}
			if (Char.IsDigit(response[rl - 1]) == false)
			{
				if (response[rl - 1] < 'A')
				{
					return false;
				}
				return response[rl - 1] <= 'F';
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// Only in checksum modes, and only while no ChecksumTransaction is running, it reads any
		/// waiting input as a poll. It then dispatches queued messages as ChecksumTransaction does,
		/// and answers a recorded gap by re-sending the mode's CH command.
		/// </summary>
		public void CheckNotifications()
		{
			if (checksumMode != CheckSum.None)
			{
				if (transactionDepth == 0)
				{
					if (GetMutex() == true)
					{
						if (DataAvailable)
						{
							try
							{
								string reply;
								// A timeout while reading a partial message is ignored; the next
								// poll reads on from there.
								ReadResponse("", out reply, '\0', ref pendingNotifications);
							}
							catch (TimeoutException)
							{
							}
						}
						ReleaseMutex();
					}
					if (mutexDepth == 0 && pendingNotifications.Count > 0 && notificationHandler != null)
					{
						List<NotificationDetails> notices = null;
						System.Threading.Monitor.Enter(pendingNotifications);
						try
						{
							if (dispatchingNotifications == 0)
							{
								dispatchingNotifications++;
								notices = new List<NotificationDetails>();
								foreach (NotificationDetails nd in pendingNotifications)
								{
									notices.Add(nd);
								}
								pendingNotifications.Clear();
							}
						}
						finally
						{
							System.Threading.Monitor.Exit(pendingNotifications);
						}
						if (notices != null)
						{
							notificationHandler(notices);
							dispatchingNotifications--;
						}
					}
					if (sequenceGap && checksumMode >= CheckSum.Binary)
					{
						sequenceGap = false;
						if (checksumMode == CheckSum.Compressed)
						{
							SendCommand("CH=4");
						}
						else
						{
							SendCommand("CH=3");
						}
					}
				}
			}
		}
	}
}
