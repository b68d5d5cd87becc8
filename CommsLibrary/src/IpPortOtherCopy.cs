/*
 * Runs a line-based ASCII command protocol over TCP, with an optional checksummed mode. Open
 * connects, reads the banner up to '>', records the prompt and turns echo on. Transaction then
 * takes the mutex and hands it to one of two private paths, and that path releases it when it
 * finishes. The plain path matches and strips the echoed command; the checksummed path appends
 * ':', a rolling sequence character and a CRC8, retries, acknowledges each framed reply and
 * collects notifications for notificationEvent. UseChecksums switches between the modes through EP
 * commands, and CheckNotifications lets a caller drain pending notifications between transactions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;



namespace CommsLibrary 
{
	//
	// Wrapper class for accessing ASCII command ports on lasers
	//
	public class IpPort : ISerial 
	{
		/// <summary>
		/// Set by Open once the stream exists. Cleared by Close, by a failed Open, and by
		/// Transaction when the mutex cannot be taken. Once it is false, ReadByte returns 0, which
		/// ends the ReadLine loops.
		/// </summary>
		private bool _connected;
		private TcpClient tcpClient;
		/// <summary>
		/// Raised by ReadReply when a notification's SEQ value jumps ahead. In Binary mode, the
		/// next successful checksummed transaction or CheckNotifications call clears it and sends
		/// EP=3 again.
		/// </summary>
		private bool resendEpCommand;
		public NetworkStream stream;
		private CheckSum _useChecksums;
		private CRC8 crc8;
		/// <summary>
		/// Counts the TransactionWithChecksums calls in progress; CheckNotifications does nothing
		/// while it is above zero.
		/// </summary>
		private int inTransactionWithChecksums;

		public int ReadTimeout
		{
			get
			{
				return readTimeout;
			}
			set
			{
				readTimeout = value;
			}

		}
		public string promptText { get { return _promptText; } }
		public bool connected { get { return _connected; } }
		public string IPAddress { get { return _IPAddress; } set { _IPAddress = value; } }
		/// <summary>
		/// Stays false while disconnected, so stream is never touched then.
		/// </summary>
		public bool DataAvailable { get { return connected && stream.DataAvailable; } }
		public CheckSum UseChecksums
		{
			get
			{
				return _useChecksums;
			}
			set 
			{
				// Only a change of mode does anything. Each EP command goes through Transaction
				// while _useChecksums still holds the old mode, so it is sent in the old framing.
				// The new mode takes effect only if the reply has no "Error", and E=0 is then sent
				// already in the new framing. If the EP command fails, the mode stays as it was.
				if (_useChecksums != value)
				{
					expectedNewDataSequence = 1;
					if (value == CheckSum.DigitSequence)
					{
						string reply;
						if (Transaction("EP=1", out reply))
						{
							if (reply.IndexOf("Error") < 0)
							{
								if (crc8 == null)
									crc8 = new CRC8();
								_useChecksums = value;
								SendCommand("E=0");
							}
						}
					}
					else if (value == CheckSum.DigitOrLetterSequence)
					{
						string reply;
						if (Transaction("EP=2", out reply))
						{
							if (reply.IndexOf("Error") < 0)
							{
								if (crc8 == null)
									crc8 = new CRC8();
								_useChecksums = value;
								SendCommand("E=0");
							}
						}
					}
					else if (value == CheckSum.Binary)
					{
						string reply;
						if (Transaction("EP=3", out reply))
						{
							if (reply.IndexOf("Error") < 0)
							{
								if (crc8 == null)
									crc8 = new CRC8();
								_useChecksums = value;
								SendCommand("E=0");
							}
						}
					}
					else
					{
						// Turning checksums off does not check the reply. It sends EP=0 in the
						// current framing, sets the mode, and sends E=1 unframed.
						SendCommand("EP=0");
						_useChecksums = value;
						resendEpCommand = false;
						SendCommand("E=1");
					}
				}
			}
		}
		public event NotificationDelegate notificationEvent;
		
		
		public int MutexTimeout
		{
			get
			{
				return _mutexTimeout;
			}
			set
			{
				_mutexTimeout = value;
			}
		}
		/// <summary>
		/// Waits up to _mutexTimeout ms. An abandoned mutex closes the connection and the method
		/// reports false.
		/// </summary>
		public bool GetMutex()
		{
			bool ret = false;
			try
			{
				ret = mutex.WaitOne(_mutexTimeout);
			}
			catch (AbandonedMutexException)
			{
				Close();
			}

			return ret;
		}
		public void ReleaseMutex()
		{
			mutex.ReleaseMutex();
		}


		public virtual void Open()
		{
			// Does nothing if already connected or if the mutex cannot be had. A non-empty
			// hostname takes priority over IPAddress. Any exception during the handshake leaves
			// the port disconnected and is not rethrown.
			if (connected == false && GetMutex())
			{
				try
				{
					expectedNewDataSequence = 1;
					bannerText = "";
					if (hostname!="")
						tcpClient = new TcpClient(hostname, port);
					else
						tcpClient = new TcpClient(IPAddress, port);
					stream = tcpClient.GetStream();
					// Only the write side uses the socket's own timeout; reads are timed by the
					// polling in ReadByte.
					stream.WriteTimeout = readTimeout;
					_connected = true;

					// Flush lines
					WriteLine("");

					// read the banner
					char ch = (char)ReadByte();
					bannerText += ch.ToString();

					// The banner is read byte by byte until '>' arrives, with at most 5000 further
					// bytes. A silent device makes ReadByte throw, and the catch turns that into a
					// failed Open.
					int i = 0;
					while (i++ < 5000 && ch != '>')
					{
						ch = (char)ReadByte();
						bannerText += ch.ToString();
					}

					// PROMPT=1 makes the device print its prompt. The blank lines and reads step
					// past the echoes so the prompt line can be kept, and one more line is read if
					// the current one still starts with "PROMPT>".
					WriteLine("PROMPT=1");
					string text = ReadLine();
					WriteLine("");
					text = ReadLine();
					WriteLine("");

					// the prompt - discard?
					text = ReadLine();
					if (text.StartsWith("PROMPT>"))
					{
						WriteLine("");
						text = ReadLine();
					}
					_promptText = text.Trim();

					// Echo is turned on because TransactionWithoutChecksums, while expectEcho is
					// set, matches each reply against the echoed command. The prompt is then
					// switched off again.
					WriteLine("E=1");
					WriteLine("PROMPT=0");
				}
				catch
				{
					_connected = false;
				}

				ReleaseMutex();
			}
		}

		private void Write(string text)
		{
			// An IOException closes the whole connection instead of reaching the caller.
			if (connected)
			{
				try
				{
					Encoding ascii = new UTF8Encoding();
					Byte[] bytes = ascii.GetBytes(text);
					stream.Write(bytes, 0, text.Length);
				}
				catch (IOException)
				{
					Close();
				}
			}
		}


		public void WriteLine(string text)
		{
			// Records when the last line was sent; lastReply is its counterpart on the read side.
			lastQuery = DateTime.Now;
			Write(text + "\r\n");
		}

		public void WriteByte(char ch)
		{
			string text = ch.ToString() ?? "";
			Write(text);
		}


		/// <summary>
		/// Reads whole lines while bytes are waiting and joins them with CRLF. It returns an empty
		/// string if nothing is pending or the mutex cannot be had. Callers that already hold the
		/// mutex rely on Mutex being re-entrant for the owning thread.
		/// </summary>
		private string ReadExisting()
		{
			StringBuilder sb = new StringBuilder();

			if (GetMutex())
			{
				try
				{
					while (IsOpen && DataAvailable)
					{
						string text = ReadLine();
						sb.Append(text);
						sb.Append("\r\n");
					}
				}
				finally
				{
					ReleaseMutex();
				}
			}

			return sb.ToString();
		}


		//
		// Read a line, checksums are handled in the function Transaction
		//
		public string ReadLine()
		{
			StringBuilder sb = new StringBuilder();
			char ch = '\0', lastCh = '\0';

			if (connected == true)
			{
				// Without checksums, a line ends at CR LF, at NUL, or at a ';' that does not
				// follow 'p'. Terminators are not kept, so "E=1;" returns "E=1", while in "p;" the
				// ';' stays and reading goes on.
				if (UseChecksums == CheckSum.None)
				{
					do
					{
						lastCh = ch;
						ch = (char)ReadByte();

						if (ch != '\r' && ch != '\n' && (lastCh == 'p' || ch != ';'))
							sb.Append(ch);

						// Found end of line character(s)
						if (lastCh == '\r' && ch == '\n' || (lastCh != 'p' && ch == ';') || ch == 0)
							break;

					} while (connected == true);
				}
				else
				{
					// With checksums, only CR LF ends a line, so a ';' inside a framed reply stays
					// in the text. A NUL byte, which ReadByte returns once disconnected, also
					// stops the loop.
					do
					{
						lastCh = ch;
						ch = (char)ReadByte();

						if (ch != '\r' && ch != '\n')
							sb.Append(ch);


						// Found end of line character(s)
						if (lastCh == '\r' && ch == '\n')
							break;

					} while (ch != 0 && connected == true);
				}

				// lastReply moves only when the line ended on a real character rather than a
				// disconnect.
				if (ch != 0)
				{
					lastReply = DateTime.Now;
				}
			}

			return sb.ToString();
		}


		/// <summary>
		/// Polls every 10 ms until a byte is waiting or readTimeout ms have passed, then throws
		/// TimeoutException; the transaction methods count that as a retry. Returns 0 without
		/// reading when not connected.
		/// </summary>
		public int ReadByte()
		{
			DateTime startTime = DateTime.Now;
			TimeSpan readTime = DateTime.Now - startTime;

			int ret = 0;

			if (connected == true)
			{
				while (connected && stream.DataAvailable == false && readTime.TotalMilliseconds < readTimeout)
				{
					Thread.Sleep(10);
					readTime = DateTime.Now - startTime;
				}

				if (connected == true)
				{
					if (stream.DataAvailable)
					{
						ret = stream.ReadByte();
					}
					else
					{
						throw new TimeoutException("Timeout in IpPort.ReadByte()");
					}
				}

			}

			return ret;
		}


		//
		// Read the buffer
		//
		public int Read(Byte[] buffer, int offset, int size)
		{
			// Reads the stream directly, with none of the connected or timeout checks that
			// ReadByte applies.
			return stream.Read(buffer, offset, size);
		}


		public int BaudRate { get { return 0;} set { } }

		public bool IsOpen { get { return _connected; } }

		public string PortName
		{
			get
			{
				if (tcpClient != null)
					return tcpClient.ToString();
				return "";
			}
			set
			{ }
		}


		public virtual void Close()
		{
			// EXIT is sent, in framed form when checksums are on, only while the socket still
			// reports connected. The stream and client are then torn down.
			if (GetMutex())
			{
				if (connected && tcpClient.Connected)
				{
					if (UseChecksums == CheckSum.None)
					{
						WriteLine("EXIT");
					}
					else
					{
						WriteLine("EXIT:026");
					}
				}
				_connected = false;

				if (tcpClient != null)
				{
					stream.Close();
					stream.Dispose();
					tcpClient.Close();
				}

				// This runs after _connected is cleared, so the EP=0 and E=1 sent by the setter
				// reach Transaction, which returns false because IsOpen is false. The mode still
				// falls back to None, and resendEpCommand is cleared.
				UseChecksums = CheckSum.None;

				ReleaseMutex();
			}
		}


		public DateTime lastQuery
		{
			get { return _lastQuery; } 
			set { _lastQuery = value; }
		}
		public DateTime lastReply
		{
			get { return _lastReply; } 
			set { _lastReply = value; }
		}

		//
		// Send a command
		// 
		public bool SendCommand(string command)
		{
			// The reply is discarded, so a device error text still counts as success if the
			// transaction completed.
			string reply;
			return Transaction(command, out reply);
		}


		//
		// Overridden GetParam functions for reading parameters from the laser
		//
		public bool GetParam(string query, out float param)
		{
			param = 0;
			string text;
			bool ret = Transaction(query, out text);
			if (ret == true)
			{
				try
				{ 
					// An empty reply counts as failure; anything else is parsed by
					// MyFloat.TryParse.
					if (text != "")
					{
						ret = MyFloat.TryParse(text, out param);
					}
					else
					{
						ret = false;
					}
				}
				catch (OverflowException)
				{
					ret = false;
				}
				catch (ArgumentNullException)
				{
					ret = false;
				}
			}
			return ret;
		}


		//
		// Overridden SetParam functions for setting parameters on the laser
		//
		public bool SetParam(string cmd, float param, string format)
		{
			string textReply;
			return SetParam(cmd, param, format, out textReply);
		}


		public bool SetParam(string cmd, float param, string format, out string reply)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(cmd);
			sb.Append('=');

			// In Binary mode the float is sent as 'x' plus its BitConverter bytes in hex, with
			// leading zero bytes dropped from byte 0 upward; byte 3 is always written. On a
			// little-endian machine 1.0f gives the bytes 00 00 80 3F, so the text becomes
			// "CMD=x803F". In other modes the value is formatted with format.
			if (_useChecksums >= CheckSum.Binary)
			{
				byte[] bytes = BitConverter.GetBytes(param);
				sb.Append('x');
				if (bytes[0] != 0)
					sb.Append(bytes[0].ToString("X2"));
				if (bytes[1] != 0 || bytes[0] != 0)
					sb.Append(bytes[1].ToString("X2"));
				if (bytes[2] != 0 || bytes[1] != 0 || bytes[0] != 0)
					sb.Append(bytes[2].ToString("X2"));
				sb.Append(bytes[3].ToString("X2"));
			}
			else
			{
				sb.Append(param.ToString(format));
			}
			// Success needs both a completed transaction and an empty reply.
			return Transaction(sb.ToString(), out reply) && (reply == "");
		}


		//
		// Overridden GetParam functions for reading param pairs from the laser
		//
		public bool GetParam(string query, out float param1, out float param2)
		{
			param1 = 0;
			param2 = 0;
			string text;
			bool ret = Transaction(query, out text);
			if (ret == true)
			{
				try
				{
					if (text != "")
					{
						string[] parts = text.Split(',');
						// At least two comma-separated fields are required; any fields after the
						// second are ignored.
						if (parts.GetUpperBound(0) >= 1)
						{
							// Uses the invariant culture, so a dot is always the decimal separator.
							param1 = float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
							param2 = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
						}
						else
						{
							ret = false;
						}
					}
					else
					{
						ret = false;
					}
				}
				catch (FormatException)
				{
					ret = false;
				}
				catch (OverflowException)
				{
					ret = false;
				}
				catch (ArgumentNullException)
				{
					ret = false;
				}
			}
			return ret;
		}


		public bool GetParam(string query, out int param)
		{
			param = 0;
			string text;
			bool ret = Transaction(query, out text);
			if (ret == true)
			{
				try
				{
					if (text == "0")
					{
						param = 0;
						ret = true;
					}
					else if (text != "")
					{
						// Any fraction is cut off before parsing, so "12.7" yields 12.
						int dp = text.IndexOf('.');
						if (dp >= 0)
							text = text.Substring(0, dp);
						ret = int.TryParse(text, out param);
					}
					else
					{
						ret = false;
					}
				}
				catch (FormatException)
				{
					ret = false;
				}
				catch (OverflowException)
				{
					ret = false;
				}
				catch (ArgumentNullException)
				{
					ret = false;
				}
			}
			return ret;
		}


		//
		// Overridden GetParam functions for reading parameters from the laser
		//
		public bool GetParam(string query, out string param)
		{
			bool ret = (Transaction(query, out param) == true);
			return ret;
		}


		public bool Transaction(string command, Stream stream, out string reply)
		{
			// The stream argument is not used.
			return Transaction(command, out reply);
		}

		//
		// Function to send a command and read the reply verifying checksums
		//
		public virtual bool Transaction(string command, out string reply)
		{
			// The mutex taken here is released by TransactionWithoutChecksums or
			// TransactionWithChecksums, not by this method. If it cannot be taken, the connection
			// is marked down, the stream is closed and the reply explains why. Returns false at
			// once when the port is not open.
			bool ret = false;
			reply = "";

			if (IsOpen)
			{
				if (GetMutex())
				{
					if (UseChecksums == CheckSum.None)
					{
						ret = TransactionWithoutChecksums(command, stream, out reply);
					}
					else
					{
						ret = TransactionWithChecksums(command, out reply);
					}
				}
				else
				{
					reply = "Could not get mutex";
					_connected = false;
					stream.Close();
				}
			}
			return ret;
		}



		//
		// Private functions
		//
		private bool TransactionWithoutChecksums(string command, Stream stream, out string reply)
		{
			// Retries up to 3 times on timeouts and parse exceptions and up to 10 times on echo
			// mismatches. The first IOException or UnauthorizedAccessException stops it.
			int retries = 0;
			int echoFail = 0;
			int mangledEchoFail = 0;
			bool done = false;
			reply = "";

			while (!done && IsOpen && retries < 3 && echoFail < 10 && mangledEchoFail == 0)
			{
				try
				{
					// Draining stale input first makes the next line read the echo of this
					// command.
					ReadExisting();

					WriteLine(command);
					reply = ReadLine();

					if (expectEcho)
					{
						string replyEcho;
						// For an ACCESS command longer than seven characters whose reply has '*'
						// at index 7 or later, the expected echo keeps the first seven characters
						// and masks the rest, so "ACCESS=abc" is matched as "ACCESS=***".
						if (command.Length > 7 && reply.IndexOf('*') >= 7 && command.ToUpper().StartsWith("ACCESS"))
						{
							replyEcho = command.Substring(0, 7);
							for (int i = 7; i < command.Length; i++)
								replyEcho += "*";
						}
						else
						{
							replyEcho = command;
						}

						if (reply.StartsWith(replyEcho))
						{
							reply = reply.Remove(0, replyEcho.Length);
							reply = reply.Trim(' ');
							lastReply = DateTime.Now;
							done = true;

							// After the echo line, any further lines are collected. The first
							// drain happens at once and later ones after 100 ms pauses, a CRLF
							// separates the first line from the extra text, and collection stops
							// at the first empty drain.
							string newReply = "";
							bool breakNotFound = true;
							do
							{
								if (breakNotFound == false)
								{
									Thread.Sleep(100);
								}
								newReply = ReadExisting();
								if (newReply != "")
								{
									if (breakNotFound)
									{
										reply += "\r\n";
										breakNotFound = false;

									}
									reply += newReply;
								}

							} while (newReply != "");
						}
						else
						{
							echoFail++;
						}
					}
					else
					{
						// Without echo checking, the first line read is taken as the reply.
						done = true;
						lastReply = DateTime.Now;
					}
				}
				catch (TimeoutException)
				{
					retries++;
				}
				catch (OverflowException)
				{
					retries++;
				}
				catch (ArgumentOutOfRangeException)
				{
					retries++;
				}
				catch (UnauthorizedAccessException)
				{
					mangledEchoFail++;
				}
				catch (IOException)
				{
					mangledEchoFail++;
				}
			}

			ReleaseMutex();
			return done;
		}


		private bool TransactionWithChecksums(string command, out string reply)
		{
			// Each attempt takes a fresh sequence character and frames the command as command,
			// ':', the sequence character and the CRC8 of that text in two hex digits; "?EP" with
			// sequence '4' becomes "?EP:4" plus its checksum. There are up to 3 attempts.
			int retries = 0;
			bool done = false;
			reply = "";
			string commandWithChecksum;
			List<NotificationDetails> notificationList = null;

			inTransactionWithChecksums++;

			while (done == false && retries < 3)
			{
				IncrementSequenceNumber(ref sequenceNumber);
				commandWithChecksum = command + ":";
				commandWithChecksum += sequenceNumber;

				commandWithChecksum = crc8.AddChecksum(commandWithChecksum);

				if (IsOpen)
				{
					try
					{
						WriteLine(commandWithChecksum);
						done = ReadReply(commandWithChecksum, out reply, sequenceNumber, ref notificationList);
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
						// Setting retries to 3, with the increment below, ends the loop after this
						// attempt.
						retries = 3;
					}
					catch (IOException)
					{
						retries = 3;
					}
				}

				retries++;
			}


			if (done == false)
			{
				// When every attempt fails, E=0 and PROMPT=0 are sent both plain and framed with
				// the last sequence character, and the current EP mode is sent again. This covers
				// whichever framing the device is using at that moment.
				Thread.Sleep(100);
				WriteLine("E=0");
				Thread.Sleep(100);
				WriteLine("PROMPT=0");
				Thread.Sleep(100);
				commandWithChecksum = "E=0";
				commandWithChecksum += ":";
				commandWithChecksum += sequenceNumber;
				commandWithChecksum = crc8.AddChecksum(commandWithChecksum);
				WriteLine(commandWithChecksum);
				Thread.Sleep(100);
				commandWithChecksum = "PROMPT=0";
				commandWithChecksum += ":";
				commandWithChecksum += sequenceNumber;
				commandWithChecksum = crc8.AddChecksum(commandWithChecksum);
				WriteLine(commandWithChecksum);
				Thread.Sleep(100);
				if (_useChecksums == CheckSum.DigitOrLetterSequence)
					WriteLine("EP=2");
				else if (_useChecksums == CheckSum.Binary)
					WriteLine("EP=3");
				else
					WriteLine("EP=1");
			}

			// Notifications gathered during the transaction are raised only after the mutex has
			// been released.
			ReleaseMutex();

			if (notificationList != null && notificationList.Count > 0 && notificationEvent != null)
			{
				// async or notify returned with transaction, call the callback function
				notificationEvent.Invoke(notificationList);
			}
			if (done && resendEpCommand && _useChecksums==CheckSum.Binary)
			{
				resendEpCommand = false;
				SendCommand("EP=3");
			}
			inTransactionWithChecksums--;
			return done;
		}


		/// <summary>
		/// Digits run '0' to '9'. After '9' comes 'A' in modes at or above DigitOrLetterSequence,
		/// otherwise '0'. Letters run 'A' to 'Z', then 'a' to 'z', then back to '0'. With the field
		/// starting at '0', the first character used is '1'.
		/// </summary>
		private void IncrementSequenceNumber(ref char sequenceNumber)
		{
			sequenceNumber++;
			if (sequenceNumber == ':')
			{
				if (_useChecksums >= CheckSum.DigitOrLetterSequence)
					sequenceNumber = 'A';
				else
					sequenceNumber = '0';
			}
			else if (sequenceNumber == '[')
			{
				sequenceNumber = 'a';
			}
			else if (sequenceNumber == '{')
				sequenceNumber = '0';
		}

		//
		// Read a reply, handling notifications
		// commandWithChecksum is only used for error reporting
		//
		private bool ReadReply(string commandWithChecksum, out string reply, char sequenceNumber, ref List<NotificationDetails> notificationList)
		{
			bool done = false;

			// loop to handle additional lines and back to back returned notifications
			// and to re-read if checksum fails
			int i = 0;

			do
			{
				char replyChecksum;

				StringBuilder fullReply = new StringBuilder();
				int j = 0;
				do
				{
					// may throw an exception
					reply = ReadLine();
					if (j > 0)
						fullReply.Append("\r\n");
					fullReply.Append(reply);

					j++;
				}
				while (!HasEpLineEnding(reply) && j < 10000 && connected);

				if (j>1)
				{
					reply = fullReply.ToString();
				}
				lastReply = DateTime.Now;

				if (reply.StartsWith(commandWithChecksum))
				{
					reply = reply.Remove(0, commandWithChecksum.Length);
					reply = reply.Trim(' ');
				}

				// fix for reply like " !K"
				if (reply.StartsWith(" !K"))
					reply = reply.Substring(1);

				if (HasEpLineEnding(reply))
				{
					// The character after ':' is the sequence character, and it must be read
					// before the checksum is stripped. VerifyChecksum compares the last two hex
					// digits with the CRC of everything before them.
					replyChecksum = reply[reply.Length - 3];

					if (crc8.VerifyChecksum(reply))
					{
						// Removes ':', the sequence character and both checksum digits, leaving
						// text that ends in the '!' marker.
						reply = reply.Substring(0, reply.Length - 4);

						if (reply.EndsWith("!A") || reply.EndsWith("!N") || reply.EndsWith("!O"))
						{
							string acknowledge = "!K:";
							acknowledge += replyChecksum;
							acknowledge = crc8.AddChecksum(acknowledge);
							WriteLine(acknowledge);
							

							// The marker letter becomes the notification type. Three characters
							// are then removed: the marker and the character before it.
							char type = reply[reply.Length - 1];
							reply = reply.Substring(0, reply.Length - 3);

							// non-blocking reply, call delegate
							if (notificationEvent != null)
							{
								if (notificationList == null)
									notificationList = new List<NotificationDetails>();

								NotificationDetails notificationDetails = new NotificationDetails(type, reply, _useChecksums);

								if (_useChecksums >= CheckSum.Binary)
								{
									// In Binary mode, when the text has more than one line and the
									// first line is hex, that line is read as milliseconds from
									// DateTime.MinValue in UTC; "3E8" is 1000 ms, or 10,000,000
									// ticks. That line and its CRLF are then removed from the
									// text.
									string[] lns = notificationDetails.text.Split(new string[] { "\r\n" }, StringSplitOptions.None);

									long ticks;
									if (lns.GetUpperBound(0) > 0)
									{
										if (long.TryParse(lns[0], System.Globalization.NumberStyles.HexNumber, null, out ticks))
										{
											if (UseChecksums >= CheckSum.Binary)
											{
												notificationDetails.sent = new DateTime(ticks * TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
											}
											else
											{
												notificationDetails.sent = new DateTime(ticks * TimeSpan.TicksPerSecond, DateTimeKind.Utc);
											}
											notificationDetails.text = notificationDetails.text.Substring(lns[0].Length + 2);
										}
									}

									// The SEQ value is tracked against expectedNewDataSequence. If
									// 5 is expected, SEQ=5 moves the expected value to 6, SEQ=1
									// resets it to 2, and SEQ=7 raises resendEpCommand.
									int pos = reply.IndexOf("SEQ=");
									if (pos != -1)
									{
										int pos2 = reply.IndexOf("\r\n", pos);
										if (pos2 != -1)
										{
											uint seq;
											if (uint.TryParse(reply.Substring(pos+4, pos2-pos-4), out seq))
											{
												if (seq == expectedNewDataSequence)
												{
													expectedNewDataSequence++;
												}
												else if (seq == 1)
												{
													expectedNewDataSequence = seq + 1;
												}
												else if (seq != expectedNewDataSequence)
												{
													resendEpCommand = true;
												}
											}
										}
									}
								}

								notificationList.Add(notificationDetails);

							}
						}
						else if (reply.EndsWith("!T"))
						{
							// oldest block of events held in the controller's buffer $
							// are being returned to the client issuing the :EP? command
							string acknowledge = "!K:";
							acknowledge += replyChecksum;
							acknowledge = crc8.AddChecksum(acknowledge);
							WriteLine(acknowledge);

							reply = reply.Substring(0, reply.Length - 3);
							if (notificationEvent != null)
							{
								if (notificationList == null)
									notificationList = new List<NotificationDetails>();

								{
									// Each line of a !T block becomes a 'T' notification. A line
									// with at least three comma fields, a hex first field and an
									// integer second field gets a level and keeps only the text
									// after the second comma, so "3E8,2,msg" gives level 2 and the
									// text "msg". It gets a timestamp only in Binary mode or a
									// mode above DigitOrLetterSequence. Other lines pass through
									// unchanged.
									string[] lines = reply.Split(new string[] { "\r\n" }, StringSplitOptions.None);
									
									foreach (string line in lines)
									{
										NotificationDetails notificationDetails = new NotificationDetails('T', line, _useChecksums);
										string[] parts = notificationDetails.text.Split(new char[] { ',' });

										long ticks;
										int level;

										if (parts.GetUpperBound(0) > 1)
										{
											if (long.TryParse(parts[0], System.Globalization.NumberStyles.HexNumber, null, out ticks))
											{
												if (int.TryParse(parts[1], out level))
												{

													if (UseChecksums >= CheckSum.Binary)
													{
														notificationDetails.sent = new DateTime(ticks * TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
													}
													else if (UseChecksums > CheckSum.DigitOrLetterSequence)
													{
														notificationDetails.sent = new DateTime(ticks * TimeSpan.TicksPerSecond, DateTimeKind.Utc);
													}
													notificationDetails.level = (NotificationDetails.Level)level;
													notificationDetails.text = notificationDetails.text.Substring(parts[0].Length + parts[1].Length + 2);

												}
											}
										}

										notificationList.Add(notificationDetails);

									}
								}

							}
						}
						else
						{
							// Check it's our command, not a late reply to a previous command - can happen if Transaction times out
							if (replyChecksum == sequenceNumber)
							{
								if (reply == "!I")
								{
									// Sequence error - connecting back-to-back ?
									// Resend!
									WriteLine(commandWithChecksum);
								}
								else if (reply.EndsWith(":!K"))
								{
									reply = reply.Substring(0, reply.Length - 3);
									done = true;
								}
								else if (reply.EndsWith("!K"))
								{
									reply = reply.Substring(0, reply.Length - 2);
									done = true;
								}
							}
							else
							{
								done = false;
							}
						}
					}
					else
					{
						// A frame that fails its CRC is answered with !R and this attempt's
						// sequence character, and another pass follows; text with no frame ending
						// gets the same answer below.
						string acknowledge = "!R:";
						acknowledge += sequenceNumber;
						acknowledge = crc8.AddChecksum(acknowledge);
						WriteLine(acknowledge);
					}
				}
				else
				{
					string acknowledge = "!R:";
					acknowledge += sequenceNumber;
					acknowledge = crc8.AddChecksum(acknowledge);
					WriteLine(acknowledge);
				}
				i++;
			}
			while (!done && connected && i < 1000 && (commandWithChecksum != "" || DataAvailable));

			return done;
		}


		private bool HasEpLineEnding(string text)
		{
			// Checks for "!", a letter, ':', a sequence letter or digit and two uppercase hex
			// digits at the end, as in "...!K:3A7"; anything of five characters or fewer fails.
			int length = text.Length;

			if (length > 5 
				&& text[length - 6] == '!' 
				&& text[length - 4] == ':' 
				&& char.IsLetterOrDigit(text[length - 3])
				&& (char.IsDigit(text[length - 2]) || (text[length - 2] >= 'A' && text[length - 2] <= 'F'))
				&& (char.IsDigit(text[length - 1]) || (text[length - 1] >= 'A' && text[length - 1] <= 'F')))
			{
				return true;
			}
			return false;
		}



		//
		// User can on their UI thread call CheckNotifications periodically.
		// Causes this object to read from the stream. If notifications are
		// enabled they should be evented as normal, else they'll just be read
		// and thrown away.
		//
		public void CheckNotifications()
		{
			// Acts only in checksum mode and outside a transaction. ReadReply is given an empty
			// command and a NUL sequence character, so no frame can complete it and it reads only
			// while data is waiting. A timeout is swallowed. Handlers run after the mutex is
			// released, and any pending EP=3 resend follows.
			if (UseChecksums != CheckSum.None && inTransactionWithChecksums == 0)
			{
				List<NotificationDetails> notificationList = null;

				if (GetMutex())
				{
					if (DataAvailable)
					{
						string reply;
						try
						{
							ReadReply("", out reply, '\0', ref notificationList);
						}
						catch (TimeoutException)
						{ }
					}
					ReleaseMutex();
				}

				if (notificationList != null && notificationList.Count > 0 && notificationEvent != null)
				{
					// notification returned, call the callback function
					notificationEvent.Invoke(notificationList);
				}

				if (resendEpCommand && _useChecksums == CheckSum.Binary)
				{
					resendEpCommand = false;
					SendCommand("EP=3");
				}
			}
		}

		

		
		//
		// Variables
		//
		public string hostname = "";		// leave blank to connect using _IPAddress
		public string bannerText = "";
		/// <summary>
		/// Next SEQ value expected in Binary notifications. Open and every change of UseChecksums
		/// reset it to 1.
		/// </summary>
		public uint expectedNewDataSequence = 1;

		private string _promptText = "";
		private string _IPAddress = ""; 
		 
		private DateTime lastEchoTime = DateTime.Now;
		/// <summary>
		/// Serialises Open, Close and transactions. Its timeout is _mutexTimeout, in ms.
		/// </summary>
		private Mutex mutex = new Mutex();

		/// <summary>
		/// Milliseconds ReadByte waits for a byte. Open also uses it as the stream's write timeout.
		/// </summary>
		private int readTimeout = 5000;
		public int port = 23;
		/// <summary>
		/// When false, the plain path takes the first line read as the reply without matching an
		/// echo.
		/// </summary>
		public bool expectEcho = true;
		private char sequenceNumber = '0';

		private int _mutexTimeout = 5000;
		private DateTime _lastQuery = DateTime.Now;
		private DateTime _lastReply = DateTime.Now;
	}
}
