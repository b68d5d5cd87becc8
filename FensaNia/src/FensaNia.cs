/*
 * Exposes a laser through a COM-visible facade that picks a transport from the port name:
 * LaserSerialPort for names starting "COM", and IpPort for "USB" (a fixed RNDIS address) or any
 * other host name or address. After opening, it queries ?EP and switches the link to Binary
 * checksums when the reply is 0. Boolean failures from the transport become LaserException.
 * Notifications from either transport are routed by type, 'A' and 'N' into DataSet objects for
 * OnNewData and all others into Event objects for OnEvent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CommsLibrary;
using System.Reflection;

namespace FensaNia
{
	[ComVisible(true)]
	public class LaserException : Exception
	{
		private string text = "";
		public string Text { get { return text; } }
		public LaserException(string text)
		{
			this.text = text;
		}
	}


	[ComVisible(true)]
	public class Laser : IFensaNia
	{
		CommsLibrary.LaserSerialPort serialCom;
		CommsLibrary.ISerial iSerial;
		/// <summary>
		/// Created and subscribed in the constructor, so iSerial points at the IP transport before
		/// Open is ever called.
		/// </summary>
		CommsLibrary.IpPort ipPort = new IpPort();


		public Laser()
		{
			iSerial = ipPort as ISerial;

			ipPort.notificationEvent += new NotificationDelegate(OnNotification);
		}


		public string Version
		{
			get
			{
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				DateTime buildDate = new DateTime(2000, 1, 1).AddDays(version.Build);
				// Minor is padded to two digits, so version 1.5 reads "1.05".
				return version.Major.ToString() + "." + version.Minor.ToString("D2");
			}
		}
		public DateTime BuildDate
		{
			get
			{
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				// Treats the assembly's build number as a count of days after the fixed base date
				// in the code.
				DateTime buildDate = new DateTime(2000, 1, 1).AddDays(version.Build);
				return buildDate;
			}
		}


		public bool IsOpen { get { return iSerial != null && iSerial.IsOpen; } }
		// The TCP port that Open uses for an IP address or host name (23 unless set).
		public int TcpPort { get { return ipPort.port; } set { ipPort.port = value; } }


		public bool Open(string portName)
		{
			return Open(portName, 19200);
		}
		public bool Open(string portName, int baudRate)
		{
			if (!IsOpen)
			{
				// The name match ignores case, so "com3" and "usb" are recognised too.
				if (portName.ToUpper().StartsWith("COM"))
				{
					serialCom = new LaserSerialPort(portName);
					serialCom.notificationEvent += new NotificationDelegate(OnNotification);
					serialCom.BaudRate = baudRate;
					iSerial = serialCom;
				}
				else if (portName.ToUpper() == "USB")
				{
					ipPort.IPAddress = CoherentUsb.DataLoggerRNDIS;
					iSerial = ipPort;
				}
				else
				{
					ipPort.IPAddress = portName;
					iSerial = ipPort;
				}

				iSerial.Open();
				if (iSerial.IsOpen)
				{
					int param;
					// Only a ?EP reply of 0 triggers the switch to Binary; any other value or a
					// failed query leaves the mode as opened.
					if (iSerial.GetParam("?EP", out param))
					{
						if (param == 0)
						{
							if (iSerial == serialCom)
							{
								serialCom.UseChecksums = CheckSum.Binary;
							}
							else if (iSerial == ipPort)
							{
								ipPort.UseChecksums = CheckSum.Binary;
							}
						}
					}
				}
				else
				{
					throw new LaserException("Failed to open a connection to the laser");
				}

				return IsOpen;
			}

			// A second Open on a live connection throws instead of reconnecting.
			throw new LaserException("The connection is already open");
		}
		public void Close()
		{
			iSerial.Close();
		}
		public bool Transaction(string command, out string reply)
		{
			if (iSerial.Transaction(command, out reply))
				return true;

			throw new LaserException("Failed to send command " + command + " to laser");
		}


		public bool SendCommand(string command)
		{
			string reply;
			// Success requires an empty reply; any reply text is put into the exception message.
			if (iSerial.Transaction(command, out reply) && reply == "")
				return true;
			else if (reply == "")
				throw new LaserException("Failed to send command " + command + " to laser");
			else
				throw new LaserException("Failed to send command " + command + " to laser. Reply from laser was: " + reply);
		}


		public bool GetParam(string query, out string param)
		{
			if (iSerial.GetParam(query, out param))
				return true;
			throw new LaserException("Failed to read parameter " + query + " from laser");
		}
		public bool GetParam(string query, out int param)
		{
			if (iSerial.GetParam(query, out param))
				return true;
			throw new LaserException("Failed to read parameter " + query + " from laser");
		}
		public bool GetParam(string query, out float param)
		{
			if (iSerial.GetParam(query, out param))
				return true;
			throw new LaserException("Failed to read parameter " + query + " from laser");
		}


		public bool SetParam(string command, string param)
		{
			string reply;
			if (iSerial.Transaction(command + "=" + param, out reply) && reply == "")
				return true;
			else if (reply == "")
				throw new LaserException("Failed to set parameter " + command + "=" + param + " on laser");
			else
				throw new LaserException("Failed to set parameter " + command + "=" + param + " on laser. Reply from laser was: " + reply);
		}
		public bool SetParam(string command, int param)
		{
			string reply;
			// The number is formatted with ToString() before being sent as "command=value".
			if (iSerial.Transaction(command + "=" + param.ToString(), out reply) && reply == "")
				return true;
			else if (reply == "")
				throw new LaserException("Failed to set parameter " + command + "=" + param.ToString() + " on laser");
			else
				throw new LaserException("Failed to set parameter " + command + "=" + param.ToString() + " on laser. Reply from laser was: " + reply);
		}
		public bool SetParam(string command, float param)
		{
			string reply;
			if (iSerial.Transaction(command + "=" + param.ToString(), out reply) && reply == "")
				return true;
			else if (reply == "")
				throw new LaserException("Failed to set parameter " + command + "=" + param.ToString() + " on laser");
			else
				throw new LaserException("Failed to set parameter " + command + "=" + param.ToString() + " on laser. Reply from laser was: " + reply);
		}


		public event EventDelegate OnEvent;
		public event NewDataDelegate OnNewData;

		private void OnNotification(List<CommsLibrary.NotificationDetails> notificationDetails)
		{
			// 'A' and 'N' carry data; every other type, such as 'O' or 'T', becomes an Event, but
			// only if OnEvent has a handler.
			foreach (NotificationDetails details in notificationDetails)
			{
				// async or notify
				if (details.type == 'A' || details.type == 'N')
				{
					if (OnNewData != null)
						ParseNewData(details);
				}
				else if (OnEvent != null)
				{
					// Notification
					Event coherentEvent = new Event();
					coherentEvent.timeStamp = details.sent;
					coherentEvent.text = details.text;
					OnEvent(coherentEvent);
				}
			}
		}

		private void ParseNewData(CommsLibrary.NotificationDetails notificationDetails)
		{
			DataSet dataSet = new DataSet();
			dataSet.timeStamp = notificationDetails.sent;

			string[] lines = notificationDetails.text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string line in lines)
			{
				// A line is kept only if it has '=' after the first character and does not start
				// with "SEQ=". A line with more than one '=' fails the two-part check and is
				// skipped.
				if (line.IndexOf('=') > 0 && !line.StartsWith("SEQ="))
				{
					string[] paramValue = line.Split('=');
					if (paramValue.GetUpperBound(0) == 1)
					{
						Data data = new Data();
						data.param = paramValue[0];
						data.text = paramValue[1];
						// Binary links first try a hex float; if that fails, the text is parsed as
						// decimal.
						if (notificationDetails.checkSum == CommsLibrary.CheckSum.Binary)
						{
							if (!MyFloat.FromHex(data.text, out data.value))
							{
								data.valueValid = MyFloat.TryParse(data.text, out data.value);
							}
							else
							{
								data.valueValid = true;
							}
						}
						else
						{
							data.valueValid = MyFloat.TryParse(data.text, out data.value);
						}

						// A parameter name repeated within one notification makes Dictionary.Add
						// throw.
						dataSet.Add(data.param, data);
					}
				}
			}

			// OnNewData is raised only when at least one parameter was parsed.
			if (dataSet.Count > 0)
				OnNewData(dataSet);
		}

	}





}
