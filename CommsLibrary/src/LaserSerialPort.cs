/*
 * Connects to a laser device over a serial port by probing it with text commands, works out which
 * kind of device answered, and restores its baud settings on disconnect. Open and Close run only
 * after GetMutex succeeds and end with ReleaseMutex. Each pass of Open sends wake-up lines and
 * queries, turns the replies into a prompt string, adjusts the SerialCom line settings to match,
 * and confirms the device with GetParam. Values Open records (password state, baud flags, prefix
 * kind, connected rate) decide what Close writes back before it closes the port.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Threading;
using System.IO;

namespace CommsLibrary
{
    [ComVisible(false)]
	public class LaserSerialPort : SerialCom, ISerial
	{
        /// <summary>
        /// Device kind chosen by Open, such as "Micro-Scan20", "BC-600", "DualLas", "USERLAS" or "?
        /// command"; Open's final confirmation step branches on it.
        /// </summary>
        string prompt = "";

        public string promptText
        {
            get { return prompt; }
        }

		bool isConnected;
		public bool connected { get { return isConnected; } }

		/// <summary>
		/// Time of the last recovery sequence sent by Transaction, so that sequence goes out at
		/// most once every 10 seconds.
		/// </summary>
		DateTime doubleTime = DateTime.Now;

		public string IPAddress
		{
			get { return ""; }
			set { }
		}

		/// <summary>
		/// Open sets this true before probing; clearing it while Open runs stops further passes and
		/// skips the final state update.
		/// </summary>
		public bool attemptConnection = true;
		/// <summary>
		/// The loop test post-increments the counter, so 16 allows 16 passes, which covers the
		/// eight-rate cycle twice.
		/// </summary>
		public int maxConnectionAttempts = 16;

		/// <summary>
		/// Close sends this as SETBAUD= without the password; with the password, 1 selects LOAD
		/// BAUDRB=R and 0 selects LOAD BAUDRB=I.
		/// </summary>
		int baudRateOriginal = 1;
		/// <summary>
		/// Close sends this as LOAD BAUD=; Open sets it to 0 when the CLRBAUD reply lacks "Saved".
		/// </summary>
		int baudRateCurrent = 1;
		/// <summary>
		/// Rate at which Open succeeded; Close switches back to it if BaudRate has changed since.
		/// </summary>
		int connectedBaudRate;

		/// <summary>
		/// True when the device answered the baud prefix prompt with "abcd|"; it puts Open and
		/// Close on their password-specific command sequences.
		/// </summary>
		bool gotPassword = false;
		/// <summary>
		/// -1 when neither USERLAS nor DEALERLAS was seen, 0 for USERLAS, 1 for DEALERLAS; Close
		/// sends its extra abcd| sequence only for 0.
		/// </summary>
		int baudPrefixOriginal = -1;

		public LaserSerialPort(string portName)
			: base(portName)
		{
		}

		public void Open()
		{
            if (!GetMutex())
                return;

			// Starting rate; each pass reapplies it, and a failed pass advances it to the next
			// rate in the cycle.
			int orgBaudRate = BaudRate;
			bool connected = false;
			isConnected = false;
			connectedBaudRate = 0;

			attemptConnection = true;
			UseChecksums = CheckSum.None;

			for (int attempted = 0; !connected && attemptConnection && attempted++ < maxConnectionAttempts; )
			{
				BaudRate = orgBaudRate;
				base.Close();
				base.Open();
				if (IsOpen)
				{
					try
					{
						// Discards anything already buffered, so later reads see only replies to
						// this pass's writes.
						ReadExisting();
						delayBetweenBytes = 50;
						WriteLine("");
						Thread.Sleep(200);
						String initialText = ReadExisting();
						// Once set here, later steps read a second line or drain extra input
						// wherever readTwoNewlines is checked.
						if (initialText.StartsWith("ENTER PASSWORD:"))
						{
							readTwoNewlines = true;
						}

						gotPassword = false;
						baudPrefixOriginal = -1;
						// Sends control character 5 and checks the reply line (the second line
						// when readTwoNewlines is set) for USERLAS or DEALERLAS.
						WriteLine(((char)5).ToString());
						string s = ReadLine();

						if (readTwoNewlines)
						{
							s = ReadLine();
						}
						if (s.Contains("USERLAS") || s.Contains("DEALERLAS"))
						{
							if (s.Contains("USERLAS"))
							{
								baudPrefixOriginal = 0;
							}
							else
							{
								baudPrefixOriginal = 1;
							}
							WriteLine("");
							Thread.Sleep(100);
							s = ReadExisting();
							// If nothing arrived during the 100 ms pause, blocks on ReadLine
							// instead.
							if (s == "")
							{
								s = ReadLine();
							}
							if (s.Contains("Baud rate prefix"))
							{
								WriteLine("");
								Thread.Sleep(100);
								s = ReadExisting();
								if (s.Contains("abcd|"))
								{
									gotPassword = true;
								}
							}
							if (!gotPassword && baudPrefixOriginal == 0)
							{
								WriteLine("abcd|p");
								s = ReadLine();
							}
						}

						WriteLine("READ ALL");

						// IndexOf > 0 needs "? command" after the first character; at 9600 this
						// sends R7 twice and drains the reply after each.
						if (BaudRate == 9600 && s.IndexOf("? command") > 0)
						{
							Write ("R7");
							Thread.Sleep(100);
							s = ReadExisting();
							Write ("R7");

							Thread.Sleep(100);
							s = ReadExisting();
						}

						// Second identification path, taken only at 9600 with ERROR in the reply.
						// NewLine becomes "ERROR", so each ReadLine reads up to that text. Field 4
						// of the '|'-separated MODELCONFIG reply picks the device: RotoFocus gives
						// "MicroScan", and BC600 or DualLas gives "? command".
						if (BaudRate == 9600 && s.IndexOf("ERROR") >= 0)
						{
							ReadTimeout = 10000;
							NewLine = "ERROR";
							WriteLine("");
							s = ReadLine();
							WriteLine("");
							s = ReadLine();
							WriteLine("READ MODELCONFIG");
							s = ReadLine();
							string[] theSubStrings = s.Split('|');
							// GetUpperBound(0) >= 4 means at least five fields, so index 4 exists;
							// a shorter reply is drained and the general path below runs.
							if (theSubStrings.GetUpperBound (0) >= 4)
							{
								if (theSubStrings[4].StartsWith ("RotoFocus"))
								{
									prompt = "MicroScan";
									connected = true;
								}
								else if (theSubStrings[4].StartsWith ("BC600") || theSubStrings[4].StartsWith ("DualLas"))
								{
									prompt = "? command";
									connected = true;
								}

								if (connected)
								{
									readTwoNewlines = true;
									ReadTimeout = 10000;
									minTimeBetweenQueries = 50;
									delayBetweenBytes = 0;
									expectEcho = false;
								}
							}
							else
							{
								s = ReadExisting ();
							}
						}
						else 
						{
							WriteLine("");
							Thread.Sleep(200);
							s = ReadExisting ();
						}

						// General path, run whenever the ERROR path did not identify the device;
						// it first resets the line terminator to "\r".
						if (!connected)
						{
							delayBetweenBytes = 0;

							NewLine = "\r";
							WriteLine("");
							Thread.Sleep(100);
							s = ReadExisting();
							if (s.StartsWith("SYSTEM>") || s.StartsWith("ENTER PASSWORD:"))
							{
								readTwoNewlines = true;
							}
							else
							{
								readTwoNewlines = false;
							}
							sendTwoNewlines = false;

							Thread.Sleep(100);
							ReadExisting();

							WriteLine("");
							Thread.Sleep(100);
							ReadExisting();
							WriteLine("");
							s = ReadLine();
							// Without the password, the CLRBAUD reply sets the flags Close
							// restores. If the reply doesn't echo CLRBAUD, baudRateOriginal
							// becomes 0; if it lacks "Saved", baudRateCurrent becomes 0. A reply
							// containing both leaves both at 1.
							if (!gotPassword)
							{
								baudRateOriginal = 1;
								baudRateCurrent = 1;

								WriteLine("CLRBAUD");
								Thread.Sleep(100);
								s = ReadExisting();
								if (!s.Contains("CLRBAUD"))
								{
									baudRateOriginal = 0;
								}
								if (!s.Contains("Saved"))
								{
									baudRateCurrent = 0;
								}
							}
							else
							{
								WriteLine("");
								Thread.Sleep(100);
								WriteLine("READ NOCRLF BAUDRB");
								Thread.Sleep(100);
								s = ReadExisting();
								// With the password, the BAUDRB reply sets baudRateOriginal to 1
								// if it contains DEALERLAS and to 0 otherwise; the BAUD reply is
								// read and discarded.
								if (s.Contains("DEALERLAS"))
								{
									baudRateOriginal = 1;
								}
								else
								{
									baudRateOriginal = 0;
								}

								WriteLine("READ NOCRLF BAUD");
								Thread.Sleep(100);
								s = ReadExisting();
							}

							WriteLine("READ NOCRLF STATUS");
							Thread.Sleep(100);
							s = ReadLine();
							ReadExisting();
							// When a reply contains "PLANE", extra output is drained; s ends up
							// holding the plane 6119 reply, which the next block checks.
							WriteLine("READ PLANE 6120");
							s = ReadLine();
							if (s.Contains("PLANE"))
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}
							WriteLine("READ PLANE 6119");
							s = ReadLine();
							if (s.Contains("PLANE"))
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}

							float theFloat;

							if (UseChecksums == CheckSum.None)
							{
								// When the 6119 reply contains this sequence, Open sends back
								// eight characters starting at "104,". This needs "104," after the
								// first character with eight characters available; otherwise a
								// fixed string is sent. Status and plane 6120 are then re-read,
								// and control character 3 is written last.
								if (s.IndexOf("208603,10203040,") >= 0)
								{
									int index = s.IndexOf("104,");
									if (index > 0 && s.Length >= index + 8)
									{
										WriteLine(s.Substring(index, 8));
									}
									else
									{
										WriteLine("1250177");
									}
									s = ReadLine();
									s = ReadExisting();
									WriteLine("READ NOCRLF STATUS");
									s = ReadLine();
									WriteLine ("READ PLANE 6120");
									s = ReadLine();
									WriteByte((char)3);
								}
							}

							if (readTwoNewlines)
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}

							WriteLine("READ MODELCONFIG");
							Thread.Sleep(100);
							s = ReadLine();
							if (s.StartsWith("MODELCONFIG>"))
							{
								s = ReadLine();
							}

							if (readTwoNewlines)
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}

							WriteLine("");
							Thread.Sleep(100);
							// The line that answers an empty line becomes the candidate prompt; an
							// echoed MODELCONFIG> line before it is skipped.
							prompt = ReadLine();
							if (readTwoNewlines)
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}
							Thread.Sleep(100);

							if (prompt.StartsWith("MODELCONFIG>"))
							{
								prompt = ReadLine();
							}

							// TrimEnd with a null array removes trailing white space, including a
							// carriage return.
							prompt = prompt.TrimEnd((char[])null);

							// An empty prompt without the password triggers a retry with CLRBAUD
							// and "?"; everything then buffered, trimmed at both ends, becomes the
							// prompt.
							if (prompt == "" && !gotPassword)
							{
								SendCommand("CLRBAUD");
								SendCommand("?");
								WriteLine("");
								Thread.Sleep(100);

								prompt = ReadExisting();

								prompt = prompt.Trim();

								SendCommand("READ PLANE 6120");
								SendCommand("READ PLANE 6119");
							}

							// Off by default; only the device branches below turn it back on, and
							// each does so only when the password was not given.
							expectHandshake = false;

							// These prompts, or the password, lead to READ PROGRAM, whose reply
							// names the device family and sets the echo and handshake
							// expectations.
							if (prompt.Contains("OSCAN") || prompt == "abcd|" || prompt == "Mic-Scan" 
								|| gotPassword)
							{
								WriteLine("READ PROGRAM");
								s = ReadLine();
								if (readTwoNewlines)
								{
									s = ReadLine();
								}
								if (s.Contains("UCSCAN"))
								{
									// The speed text is tested in the order 15, 20, 25 KHZ. For
									// example, a reply with "UCSCAN" and "20 KHZ" gives
									// "Micro-Scan20", and a reply with none of them gives
									// "Micro-Scan".
									if (s.Contains("15 KHZ"))
									{
										prompt = "Micro-Scan15";
									}
									else if (s.Contains("20 KHZ"))
									{
										prompt = "Micro-Scan20";
									}
									else if (s.Contains("25 KHZ"))
									{
										prompt = "Micro-Scan25";
									}
									else
									{
										prompt = "Micro-Scan";
									}

									expectEcho = false;
									SendCommand("STATUS");
								}
								else if (s.Contains("BC-600"))
								{
									expectEcho = true;
									if (!gotPassword)
									{
										expectHandshake = true;
										Thread.Sleep(10);
										s = ReadExisting();
										string s2;
										// Echo stays expected only if PPSTS.m_nBaudRateO can be
										// read and its text doesn't contain "5 Baud".
										if (!GetParam("PPSTS.m_nBaudRateO", out s2) || s2.Contains ("5 Baud"))
										{
											expectEcho = false;
										}
										WriteLine("STATUS");
										Thread.Sleep(10);
										s = ReadExisting();
									}
									prompt = "BC-600";
								}
								else if (s.Contains("DualLas"))
								{
									if (!gotPassword)
									{
										expectHandshake = true;
										expectEcho = false;
										SendCommand("STATUS");
									}
									prompt = "DualLas";
								}
								else if (s.Contains("USERLAS"))
								{
									expectEcho = false;
									if (!gotPassword)
									{
										expectHandshake = true;
										SendCommand("STATUS");
									}
									prompt = "USERLAS";
								}
								else 
								{
									s = ReadLine();
									if (readTwoNewlines)
									{
										s = ReadLine();
									}
									WriteLine("READ MODELCONFIG");
									s = ReadLine();
									if (readTwoNewlines)
									{
										s = ReadLine();
									}
									if (s.Contains ("2|LC3-100"))
									{
										if (!gotPassword)
										{
											expectHandshake = true;
											expectEcho = false;
											SendCommand("STATUS");
										}
										prompt = "USERLAS";
									}
								}
							}
							WriteLine("READ PROGRAM");
							Thread.Sleep(100);
							s = ReadLine();
							if (readTwoNewlines)
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}
							WriteLine("");
							Thread.Sleep(100);
							s = ReadLine();
							if (readTwoNewlines)
							{
								Thread.Sleep(100);
								s = ReadExisting();
							}
							// Confirmation: each prompt kind must answer a GetParam read, and that
							// result becomes connected.
							if (prompt == "USERLAS")
							{
								string unused;
								connected = GetParam("BAUD_RATE", out unused);
							}
							else if (prompt == "BC-600")
							{
								WriteLine("");
								Thread.Sleep(100);
								s = ReadExisting();
								// Any reply other than a bare carriage return or "ON LINE....\r\n"
								// re-sends CLRBAUD and the plane reads before the baud parameter
								// is read.
								if (s != "\r" && s != "ON LINE....\r\n")
								{
									SendCommand("CLRBAUD");
									SendCommand("READ PLANE 6120");
									SendCommand("READ PLANE 6119");
								}
								connected = GetParam("PPSTS.m_lCurrentBaud", out theFloat);
							}
							else if (prompt == "DualLas")
							{
								string s3;
								connected = GetParam("@LAST_MESSAGE00", out s3);
							}
                            else if (prompt == "? command")
							{
								string s3;
								connected = GetParam ("READ MODELCONFIG", out s3);
							}
							else if (prompt.StartsWith ("UCSCAN") || prompt == "BC-600" || prompt == "DualLas" || prompt == "USERLAS")
							{
								float lastMessage;
								connected = GetParam("@LAST_MESSAGE00", out lastMessage);
								float scanRate;
								connected &= GetParam("P2_SCAN_RATE", out scanRate);
							}
							else
							{
								string s3;
								connected = GetParam("@LAST_MESSAGE00", out s3);
								if (!connected)
								{
									connected = GetParam ("LASLPS", out theFloat);
								}
							}
							// Final fallback for every prompt: retry LASLPS with sendTwoNewlines
							// set.
							if (!connected)
							{
								sendTwoNewlines = true;
								connected = GetParam("LASLPS", out theFloat);
							}
						}
					}
					catch (Exception)
					{
					}
				}
				// Exceptions in the probe are swallowed, so a pass fails unless connected was
				// already set. A failed pass closes the port, ignoring IOException, and advances
				// orgBaudRate through the cycle. Starting at 9600, the passes try 9600, 19200,
				// 38400, 57600, 115200, 1200, 2400, 4800, and then repeat. A rate outside the
				// cycle stays the same on every pass.
				if (!connected)
				{
					try
					{
						base.Close();
					}
					catch (System.IO.IOException)
					{
					}
					switch (orgBaudRate)
					{
						case 1200:
							orgBaudRate = 2400;
							break;
						case 2400:
							orgBaudRate = 4800;
							break;
						case 4800:
							orgBaudRate = 9600;
							break;
						case 9600:
							orgBaudRate = 19200;
							break;
						case 19200:
							orgBaudRate = 38400;
							break;
						case 38400:
							orgBaudRate = 57600;
							break;
						case 57600:
							orgBaudRate = 115200;
							break;
						case 115200:
							orgBaudRate = 1200;
							break;
						default:
							break;
					}
				}
			}

			// If attemptConnection was cleared during the probe, the port state and isConnected are
			// left as they were.
			if (attemptConnection)
			{
				// Success keeps BaudRate for Close to return to; failure closes the port.
				if (connected)
				{
 					isConnected = true;
					connectedBaudRate = BaudRate;
				}
				else
				{
					isConnected = false;
					base.Close();
				}
			}
			ReleaseMutex();
		}

		/// <summary>
		/// Закрывает соединение.
		/// </summary>
		public void Close()
		{
			if (!GetMutex())
				return;

            // Here connected is the property, so the restore commands run only after a successful
            // Open.
            if (connected)
            {
                // Restore is skipped when NewLine is control character 3, but the port is still
                // closed below.
                if (NewLine != "\x0003")
                {
                    try
                    {
                        UseChecksums = CheckSum.None;
                        String s = ReadExisting();
                        WriteLine("READ NOCRLF STATUS");
                        s = ReadLine();
                        if (s.Contains("PLANE") || s.Contains("OSCAN"))
                        {
                            WriteLine("READ ALL");
                            s = ReadLine();
                        }

                        if (!gotPassword)
                        {
                            WriteLine("SETBAUD=" + baudRateOriginal);
                            ReadLine();
                            WriteLine("LOAD BAUD=" + baudRateCurrent);
                        }
                        else
                        {
                            if (baudRateOriginal == 1)
                            {
                                WriteLine("");
                                Thread.Sleep(100);
                                s = ReadExisting();
                                WriteLine("LOAD BAUDRB=R");
                                s = ReadLine();
                                if (readTwoNewlines)
                                {
                                    s = ReadLine();
                                }
                            }
                            else
                            {
                                WriteLine("LOAD BAUDRB=I");
                            }
                        }
                        // If the rate changed while connected, the SPEED command is sent at the
                        // current rate before the port switches back to connectedBaudRate.
                        if (connectedBaudRate != BaudRate)
                        {
                            WriteLine("READ NOCRLF SPEED=" + connectedBaudRate);
                            BaudRate = connectedBaudRate;
                        }
                        if (baudPrefixOriginal == 0)
                        {
                            WriteLine("");
                            Thread.Sleep(100);
                            s = ReadExisting();
                            WriteLine("abcd|R7R0");
                            s = ReadLine();
                            if (readTwoNewlines)
                            {
                                s = ReadLine();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Runs even when the restore threw, since those exceptions are swallowed.
            isConnected = false;
			base.Close();
			ReleaseMutex();
		}

		public override bool Transaction(string command, Stream stream, out string reply)
		{
			bool result = base.Transaction(command, stream, out reply);

			if (!result)
			{
				if (IsOpen && (DateTime.Now - doubleTime).TotalSeconds > 10)
				{
					try
					{
						doubleTime = DateTime.Now;
						WriteLine(((char)1).ToString());
						Thread.Sleep(100);
						WriteLine(((char)2).ToString());
						Thread.Sleep(100);
					}
					catch (Exception)
					{
					}
				}
			}

			return result;
		}

		public override bool Transaction(string command, out string reply)
		{
			return Transaction(command, null, out reply);
		}

        /// <summary>
        /// Writes one character without a line terminator, unlike WriteLine.
        /// </summary>
        public void WriteByte(char ch)
        {
            char[] buf = new char[1];
            buf[0] = ch;
            this.Write(buf, 0, 1);
        }


        #region ISerial Members

        /// <summary>
        /// These explicit ISerial members forward to the inherited members of the same name.
        /// </summary>
        bool ISerial.IsOpen
        {
            get { return IsOpen; }
        }

        string ISerial.PortName
        {
            get { return PortName; }
            set { PortName = value; }
        }

        int ISerial.ReadTimeout
        {
            get { return ReadTimeout; }
            set { ReadTimeout = value; }
        }

        void ISerial.WriteLine(string text)
        {
           WriteLine(text);
        }

        string ISerial.ReadLine()
        {
            return ReadLine();
        }

        int ISerial.ReadByte()
        {
            return ReadByte();
        }

        int ISerial.Read(byte[] buffer, int offset, int size)
        {
            return Read(buffer, offset, size);
        }
        #endregion
    }
}
