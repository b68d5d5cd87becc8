using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using CommsLibrary;
using DraveLia;
using Microsoft.Win32;

namespace BaseGui
{
	/// <summary>
	/// The link to the laser: opens the port the connection mode asks for, reads who the laser is,
	/// then runs the log thread, which reads the laser's parameters over and over, logs them into
	/// the database (sqlCe) and hands each pass to newDataEvent.
	/// </summary>
	public class DataLogger
	{
		public delegate void ConnectionDelegate(bool connected, string message, int code);
		public delegate void NewDataDelegate(LogDataList paramsList);
		public delegate void PowerMeterConnectionDelegate(bool connected, bool powerMeterConnected);
		public delegate void AccessLevelChangeDelegate();

		/// <summary>
		/// How the laser is reached. Serial modes open a serial port by name, the Xml modes an
		/// XmlPort, the USB modes a VcomPort, the offline, file and simulation modes nothing, and
		/// every other mode TCP (IpPort).
		/// </summary>
		public enum ConnectionModes
		{
			Tcp, Active, AlignmentMode, AlignmentModeNoCommit, Analyzing, BasicSerialPort, ClassicEthernet, ClassicUsb,
			Demo, DEMO, DEVICE_FILE, Direct, DIRECT, DISCONNECTED, Emulation, eSimulating, Factory, FactoryDirect,
			FactoryMode, File, HyperNx, JenkinsEthernet, JenkinsUsb, Lan, LocalFile, logFile, nx10_cic, nx1KpCic,
			OFFLINE, Offline, Pic24Spot, Playback, ProductionTest, REMOTE_TERMINAL, Replay, SERIAL, Serial,
			SerialDirect, SerialPort, Service, ServiceSim, Simulate, Simulation, SNMPDirect, StandardPolling,
			Telnet, XmlSerial, XmlTcp,
		}

		/// <summary>
		/// The names the Monaco peak power optimizer gives the access levels.
		/// </summary>
		public static class AccessLevel
		{
			public const BaseGui.AccessLevel Unlocked = BaseGui.AccessLevel.Operator;
		}

		/// <summary>
		/// The names most product GUIs give the access levels.
		/// </summary>
		public static class AccessLevels
		{
			public const BaseGui.AccessLevel Customer = BaseGui.AccessLevel.User;
			public const BaseGui.AccessLevel PublicPlus = BaseGui.AccessLevel.Operator;
			public const BaseGui.AccessLevel Employee = BaseGui.AccessLevel.Operator;
			public const BaseGui.AccessLevel Service = BaseGui.AccessLevel.Service;
			public const BaseGui.AccessLevel SERVICE = BaseGui.AccessLevel.Service;
			public const BaseGui.AccessLevel Support = BaseGui.AccessLevel.Service;
			public const BaseGui.AccessLevel Inview = BaseGui.AccessLevel.Service;
			public const BaseGui.AccessLevel Drs = BaseGui.AccessLevel.ENGINEERING;
			public const BaseGui.AccessLevel Factory = BaseGui.AccessLevel.Factory;
			public const BaseGui.AccessLevel Manufacturing = BaseGui.AccessLevel.Factory;
			public const BaseGui.AccessLevel ADMIN = BaseGui.AccessLevel.Admin;
			public const BaseGui.AccessLevel SYS = BaseGui.AccessLevel.Admin + 1;
		}

		// Laser commands of the BravoVel GUIs.
		public const string cBeginExtGetSet = "cBeginExtGetSet";
		public const string cCanShgOptimization = "cCanShgOptimization";
		public const string cCanThgFhgOpt = "cCanThgFhgOpt";
		public const string cCanTnResOpt = "cCanTnResOpt";
		public const string cCanTtKitOpt = "cCanTtKitOpt";
		public const string cDoTtKitOpt = "cDoTtKitOpt";
		public const string cLdCurrent = "cLdCurrent";
		public const string cLdPowerEmmissionON = "cLdPowerEmmissionON";
		public const string cReadFrequency = "cReadFrequency";
		public const string cSetTtKitCtl = "cSetTtKitCtl";
		public const string cSetTtKitEna = "cSetTtKitEna";
		public const string cShgOptimization = "cShgOptimization";
		public const string cTecPowerEmmissionON = "cTecPowerEmmissionON";
		public const string cTecTemperature = "cTecTemperature";
		public const string CTecTempTrackOptHelp = "CTecTempTrackOptHelp";
		public const string cTempTrackErr = "cTempTrackErr";
		public const string cThgFhgOpt = "cThgFhgOpt";
		public const string cTnResOpt = "cTnResOpt";
		public const string cTtKitOptReq = "cTtKitOptReq";
		public const string cTurnOffRF = "cTurnOffRF";
		public const string cTurnOnRF = "cTurnOnRF";

		// What the laser is asked on connect.
		const string cProduct = "PRODUCT";
		const string cSerialNumber = "SERIAL";
		const string cSoftwareVersion = "SOFTWARE_VERSION";
		const string cAccessLevel = "ACCESS_LEVEL";
		const string cHelpPrefix = "HELP_";
		const string cHeartbeat = "HBEAT";

		/// <summary>
		/// Where the connection settings are kept: Address (host, or host:port) for the TCP modes,
		/// PowerMeter (a PowerMeter.types name) and PowerMeterPort.
		/// </summary>
		public const string SettingsKey = @"HKEY_CURRENT_USER\Software\SytaZo\DataLogger";

		public static bool connectedToIntranet;
		static AccessLevelChangeDelegate accessLevelChangeHandler;

		public static event AccessLevelChangeDelegate accessLevelChangeEvent
		{
			add { accessLevelChangeHandler += value; }
			remove { accessLevelChangeHandler -= value; }
		}

		public event ConnectionDelegate connectionEvent;
		public event NewDataDelegate newDataEvent;
		public event PowerMeterConnectionDelegate powerMeterConnectionEvent;

		public IpPort ipPort = new IpPort();
		public ISerial iSerial;
		public SerialCom serialPort;
		public XmlPort xmlPort = new XmlPort();
		public PowerMeter powerMeter;
		public SqlCeWrapper sqlCe;

		public ConnectionModes connectionMode;
		public BaseGui.AccessLevel accessLevel;
		public SqlCeWrapper.Products productID;
		public string productDescription = "";
		public string serialNumber = "";
		public int systemID;
		public double softwareVersion;
		public string softwareVersionString = "";
		public DateTime connectTime;

		/// <summary>
		/// Set to have the log thread close the port, open it again and read who the laser is;
		/// it stays set while the laser cannot be reached.
		/// </summary>
		public bool reconnect;
		public bool runLogThread;
		/// <summary>
		/// Set while a pass of the log thread is filling paramsList.
		/// </summary>
		public bool gettingLatestData;
		/// <summary>
		/// Set to have the next pass of the log thread read every parameter again; it is cleared
		/// after that pass.
		/// </summary>
		public bool forceReadEprom;
		public bool UseHelpQuery;
		public LogDataList paramsList;

		/// <summary>
		/// Time between the end of a pass of the log thread and the start of the next: a window that waits
		/// for a pass to end (gettingLatestData) has this long, however many parameters a pass reads.
		/// </summary>
		int logInterval = 1000;
		string portName = "";
		Thread logThread;
		/// <summary>
		/// The names that each window class reads from the logged data, from LoggedParams.txt.
		/// </summary>
		static Dictionary<string, List<string>> loggedParams;
		/// <summary>
		/// The listening classes whose names are in the log database for the connected product.
		/// </summary>
		HashSet<Type> listenerParamsAdded = new HashSet<Type>();

		public DataLogger()
		{
			iSerial = ipPort;
			try
			{
				sqlCe = new SqlCeWrapper();
			}
			catch (Exception e)
			{
				DebugText(NotificationDetails.Level.ERROR, "Log database: " + e.Message);
			}
		}

		/// <summary>
		/// Opens the port of the mode and reads who the laser is, raises connectionEvent either
		/// way, and on success starts the log thread. portName is the serial port's name in the
		/// serial modes, and host or host:port in the TCP modes, where an empty one is read from
		/// the Address setting.
		/// </summary>
		public bool Connect(ConnectionModes mode, string portName)
		{
			Disconnect();
			connectionMode = mode;
			this.portName = portName;
			bool ok = Open(true);
			// A connectionEvent handler may already have disconnected (a window closed on connect).
			if (ok && iSerial.connected)
			{
				runLogThread = true;
				logThread = new Thread(LogThread);
				logThread.IsBackground = true;
				logThread.Start();
			}
			return ok;
		}

		/// <summary>
		/// Stops the log thread and closes the port.
		/// </summary>
		public void Disconnect()
		{
			runLogThread = false;
			if (logThread != null && logThread != Thread.CurrentThread)
			{
				logThread.Join(10000);
			}
			logThread = null;
			bool wasConnected = iSerial.connected;
			ClosePort();
			if (wasConnected && connectionEvent != null)
			{
				connectionEvent(false, serialNumber, (int)productID);
			}
		}

		/// <summary>
		/// Opens a new port of the connection mode in place of the old one (the offline, file and
		/// simulation modes keep the old one, closed). connectionEvent reports a success, and a
		/// failure when report is set.
		/// </summary>
		bool Open(bool report)
		{
			string message = "";
			reconnect = false;
			ClosePort();
			paramsList = null;
			ISerial port;
			switch (connectionMode)
			{
				case ConnectionModes.SERIAL:
				case ConnectionModes.Serial:
				case ConnectionModes.SerialDirect:
				case ConnectionModes.SerialPort:
				case ConnectionModes.BasicSerialPort:
				case ConnectionModes.XmlSerial:
					port = new LaserSerialPort(portName);
					break;
				case ConnectionModes.XmlTcp:
					port = new XmlPort();
					break;
				case ConnectionModes.ClassicUsb:
				case ConnectionModes.JenkinsUsb:
					port = new VcomPort();
					break;
				case ConnectionModes.Offline:
				case ConnectionModes.OFFLINE:
				case ConnectionModes.DISCONNECTED:
				case ConnectionModes.File:
				case ConnectionModes.LocalFile:
				case ConnectionModes.logFile:
				case ConnectionModes.DEVICE_FILE:
				case ConnectionModes.Playback:
				case ConnectionModes.Replay:
				case ConnectionModes.Demo:
				case ConnectionModes.DEMO:
				case ConnectionModes.Emulation:
				case ConnectionModes.eSimulating:
				case ConnectionModes.Simulate:
				case ConnectionModes.Simulation:
				case ConnectionModes.ServiceSim:
					port = null;
					message = connectionMode.ToString();
					break;
				default:
					port = new IpPort();
					break;
			}
			if (port != null)
			{
				// The port of the other kind is an unconnected one, so that "connected" can be asked of each.
				ipPort = port as IpPort ?? new IpPort();
				xmlPort = port as XmlPort ?? new XmlPort();
				serialPort = port as SerialCom;
				if (serialPort == null)
				{
					string address = portName;
					if (string.IsNullOrEmpty(address))
					{
						address = Registry.GetValue(SettingsKey, "Address", null) as string ?? CoherentUsb.DataLoggerRNDIS;
					}
					int colon = address.LastIndexOf(':');
					int number = 23;
					if (colon > 0 && int.TryParse(address.Substring(colon + 1), out number))
					{
						address = address.Substring(0, colon);
					}
					port.IPAddress = address;
					if (ipPort != null)
					{
						ipPort.port = number;
					}
					if (xmlPort != null)
					{
						xmlPort.port = number;
					}
				}
				iSerial = port;
				try
				{
					iSerial.Open();
				}
				catch (Exception e)
				{
					message = e.Message;
				}
			}
			bool ok = port != null && iSerial.connected;
			bool levelRead = false;
			if (ok)
			{
				levelRead = ReadLaserInfo();
				message = serialNumber;
			}
			else if (message == "")
			{
				message = "No connection to " + (serialPort != null ? portName : iSerial.IPAddress);
			}
			if ((ok || report) && connectionEvent != null)
			{
				connectionEvent(ok, message, (int)productID);
			}
			// Raised on every connect, after the connection, so that a new window learns the level even when it is unchanged.
			if (levelRead)
			{
				SetAccessLevelChangeEvent();
			}
			if (ok || report)
			{
				ConnectPowerMeter(ok);
			}
			reconnect |= !ok;
			return ok;
		}

		void ClosePort()
		{
			if (iSerial.connected)
			{
				try
				{
					iSerial.Close();
				}
				catch (Exception e)
				{
					DebugText(NotificationDetails.Level.WARN, "Closing the port: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Reads the laser's product, serial number, software version and access level, and finds
		/// its system in the log database; whether the access level was read.
		/// </summary>
		bool ReadLaserInfo()
		{
			string reply;
			connectTime = DateTime.Now;
			listenerParamsAdded.Clear();
			productID = SqlCeWrapper.Products.Unknown;
			if (Query(cProduct, out reply))
			{
				productID = ProductFromReply(reply);
			}
			serialNumber = "";
			if (Query(cSerialNumber, out reply))
			{
				serialNumber = sqlCe != null ? sqlCe.TrimSerialNumber(reply) : reply.Trim();
			}
			softwareVersionString = "";
			softwareVersion = 0;
			if (Query(cSoftwareVersion, out reply))
			{
				softwareVersionString = reply;
				int end = 0;
				while (end < reply.Length && (char.IsDigit(reply[end]) || reply[end] == '.'))
				{
					end++;
				}
				double.TryParse(reply.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out softwareVersion);
			}
			productDescription = sqlCe != null ? sqlCe.GetProductDescription(productID) : productID.ToString();
			if (sqlCe != null)
			{
				systemID = sqlCe.GetSystemID(productID, serialNumber);
			}
			UseHelpQuery = true;
			BaseGui.AccessLevel level;
			if (!ReadLaserAccess(out level))
			{
				return false;
			}
			accessLevel = level;
			return true;
		}

		/// <summary>
		/// The product the laser names, by its name or its number; Unknown for any other reply.
		/// </summary>
		static SqlCeWrapper.Products ProductFromReply(string reply)
		{
			reply = reply.Trim();
			foreach (SqlCeWrapper.Products product in Enum.GetValues(typeof(SqlCeWrapper.Products)))
			{
				if (product.ToString() == reply || ((int)product).ToString() == reply)
				{
					return product;
				}
			}
			return SqlCeWrapper.Products.Unknown;
		}

		/// <summary>
		/// A query that the laser answered with a value, not with an error.
		/// </summary>
		bool Query(string param, out string reply)
		{
			reply = "";
			if (!iSerial.connected || !iSerial.GetParam(param, out reply) || reply == null)
			{
				return false;
			}
			reply = reply.Trim();
			return reply != "" && !reply.StartsWith("?") && !reply.StartsWith("ERROR", StringComparison.OrdinalIgnoreCase);
		}

		void ConnectPowerMeter(bool connected)
		{
			powerMeter = null;
			string type = Registry.GetValue(SettingsKey, "PowerMeter", null) as string;
			PowerMeter.types meterType;
			if (connected && type != null && Enum.TryParse(type, out meterType))
			{
				powerMeter = new PowerMeter(Registry.GetValue(SettingsKey, "PowerMeterPort", "") as string ?? "");
				powerMeter.type = meterType;
				try
				{
					powerMeter.Open();
				}
				catch (Exception e)
				{
					DebugText(NotificationDetails.Level.WARN, "Power meter: " + e.Message);
				}
			}
			if (powerMeterConnectionEvent != null)
			{
				powerMeterConnectionEvent(connected, powerMeter != null && powerMeter.connected);
			}
		}

		/// <summary>
		/// Each pass reads every logged parameter of the product into a new paramsList, writes the
		/// readings into the log database and raises newDataEvent. A parameter the laser did not
		/// answer keeps its last reading, marked assumed. A lost connection is reported and
		/// retried, as is a reconnect asked for by a GUI.
		/// </summary>
		void LogThread()
		{
			Dictionary<string, LogData> last = new Dictionary<string, LogData>();
			bool lost = false;
			while (runLogThread)
			{
				DateTime passStart = DateTime.UtcNow;
				if (reconnect)
				{
					last.Clear();
					Open(false);
				}
				if (!iSerial.connected)
				{
					if (!lost && connectionEvent != null)
					{
						connectionEvent(false, "Connection lost", (int)productID);
					}
					lost = true;
					reconnect = true;
				}
				else
				{
					lost = false;
					gettingLatestData = true;
					LogDataList list = new LogDataList();
					list.timeStamp = passStart;
					AddListenerParams();
					List<string> names = sqlCe != null ? sqlCe.GetParams(productID) : new List<string>();
					Dictionary<string, string> descriptions = sqlCe != null ? sqlCe.GetParamDescriptions(productID) : new Dictionary<string, string>();
					foreach (string name in names)
					{
						if (!runLogThread || !iSerial.connected)
						{
							break;
						}
						LogData logData;
						string reply;
						if (Query(name, out reply))
						{
							logData = new LogData();
							logData.param = name;
							if (!descriptions.TryGetValue(name, out logData.description))
							{
								logData.description = name;
							}
							logData.text = reply;
							logData.dataValid = float.TryParse(reply, NumberStyles.Float, CultureInfo.InvariantCulture, out logData.data);
							logData.timeStamp = DateTime.UtcNow;
							last[name] = logData;
							WriteData(name, logData);
						}
						else if (last.TryGetValue(name, out logData))
						{
							logData.assumedValue = true;
						}
						else
						{
							continue;
						}
						list.AddLast(logData);
					}
					paramsList = list;
					gettingLatestData = false;
					forceReadEprom = false;
					NewDataDelegate listeners = newDataEvent;
					if (runLogThread && listeners != null)
					{
						// A listener that fails, such as one of a window closed without unsubscribing, stops neither the others nor the log.
						foreach (NewDataDelegate listener in listeners.GetInvocationList())
						{
							try
							{
								listener(list);
							}
							catch (Exception e)
							{
								DebugText(NotificationDetails.Level.ERROR, "newDataEvent: " + e.Message);
							}
						}
					}
				}
				int wait = logInterval;
				for (; runLogThread && wait > 0; wait -= 50)
				{
					Thread.Sleep(50);
				}
			}
			gettingLatestData = false;
		}

		/// <summary>
		/// The names that each listener of newDataEvent (its class and base classes) reads from the
		/// logged data join the connected product's parameters in the log database.
		/// </summary>
		void AddListenerParams()
		{
			NewDataDelegate listeners = newDataEvent;
			if (sqlCe == null || listeners == null)
			{
				return;
			}
			try
			{
				if (loggedParams == null)
				{
					loggedParams = ReadLoggedParams();
				}
				foreach (Delegate listener in listeners.GetInvocationList())
				{
					for (Type type = listener.Target != null ? listener.Target.GetType() : null; type != null; type = type.BaseType)
					{
						List<string> names;
						if (listenerParamsAdded.Add(type) && loggedParams.TryGetValue(type.FullName, out names))
						{
							foreach (string name in names)
							{
								sqlCe.GetParamID(productID, name);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				DebugText(NotificationDetails.Level.ERROR, "Log database: " + e.Message);
			}
		}

		/// <summary>
		/// LoggedParams.txt: a line a name, the window's class (with its namespace), a tab and the name.
		/// </summary>
		static Dictionary<string, List<string>> ReadLoggedParams()
		{
			Dictionary<string, List<string>> names = new Dictionary<string, List<string>>();
			using (StreamReader reader = new StreamReader(typeof(DataLogger).Assembly.GetManifestResourceStream("BaseGui.LoggedParams.txt")))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] fields = line.Split('\t');
					if (fields.Length == 2 && !line.StartsWith("#"))
					{
						if (!names.ContainsKey(fields[0]))
						{
							names[fields[0]] = new List<string>();
						}
						names[fields[0]].Add(fields[1]);
					}
				}
			}
			return names;
		}

		void WriteData(string name, LogData logData)
		{
			try
			{
				sqlCe.WriteData(systemID, sqlCe.GetParamID(productID, name), logData);
			}
			catch (Exception e)
			{
				DebugText(NotificationDetails.Level.ERROR, "Log database: " + e.Message);
			}
		}

		/// <summary>
		/// The last reading of a parameter; null if it has none yet, in which case the parameter
		/// joins the ones the log thread reads.
		/// </summary>
		public LogData GetLatestData(string param)
		{
			LogDataList list = paramsList;
			if (list != null)
			{
				foreach (LogData logData in list)
				{
					if (logData.param == param)
					{
						return logData;
					}
				}
			}
			if (sqlCe != null)
			{
				sqlCe.GetParamID(productID, param);
			}
			return null;
		}

		/// <summary>
		/// Raises accessLevelChangeEvent, so that every window shows what the current level allows.
		/// </summary>
		public static void SetAccessLevelChangeEvent()
		{
			AccessLevelChangeDelegate handler = accessLevelChangeHandler;
			if (handler != null)
			{
				handler();
			}
		}

		/// <summary>
		/// The access level the laser reports.
		/// </summary>
		public bool ReadLaserAccess(out BaseGui.AccessLevel level)
		{
			level = accessLevel;
			string reply;
			int value;
			if (!Query(cAccessLevel, out reply) || !int.TryParse(reply, out value))
			{
				return false;
			}
			level = (BaseGui.AccessLevel)value;
			return true;
		}

		/// <summary>
		/// Whether the port talks the framed (checksum) protocol.
		/// </summary>
		public bool UsingEP()
		{
			if (iSerial == ipPort)
			{
				return ipPort.UseChecksums != CheckSum.None;
			}
			if (serialPort != null)
			{
				return serialPort.UseChecksums != CheckSum.None;
			}
			return false;
		}

		public bool Transaction(string command, out string reply)
		{
			reply = "";
			return iSerial.connected && iSerial.Transaction(command, out reply);
		}

		/// <summary>
		/// Sends param=value; the laser takes it when it answers with nothing or with "ok".
		/// </summary>
		public bool SetParam(string param, string type, float value, string units)
		{
			string reply;
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, float value, string units, out string reply)
		{
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, float value, string units)
		{
			string reply;
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, decimal value, string units)
		{
			string reply;
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, float value, out string reply)
		{
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, float value)
		{
			string reply;
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, int value, out string reply)
		{
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, int value)
		{
			string reply;
			return Set(param, value.ToString(CultureInfo.InvariantCulture), out reply);
		}

		public bool SetParam(string param, bool value)
		{
			string reply;
			return Set(param, value ? "1" : "0", out reply);
		}

		bool Set(string param, string value, out string reply)
		{
			if (!Transaction(param + "=" + value, out reply))
			{
				return false;
			}
			return reply == "" || reply.Trim().ToLower().StartsWith("ok");
		}

		/// <summary>
		/// Reads the laser's help record of a parameter (query HELP_param), three fields split by
		/// blanks or commas: the lowest and highest value and the units.
		/// </summary>
		public bool GetHelp(string param, out float min, out float max, out string units)
		{
			min = 0;
			max = 0;
			units = "";
			string[] fields;
			if (!ReadHelp(param, out fields))
			{
				return false;
			}
			units = fields.Length > 2 ? fields[2] : "";
			return float.TryParse(fields[0], NumberStyles.Float, CultureInfo.InvariantCulture, out min)
				&& fields.Length > 1 && float.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out max);
		}

		/// <summary>
		/// The same help record read as a time, a yes/no answer and a text.
		/// </summary>
		public bool GetHelp(string param, out DateTime time, out bool b, out string text)
		{
			time = DateTime.MinValue;
			b = false;
			text = "";
			string[] fields;
			if (!ReadHelp(param, out fields) || fields.Length < 2)
			{
				return false;
			}
			text = fields.Length > 2 ? fields[2] : "";
			b = fields[1] == "1" || fields[1].ToLower() == "true" || fields[1].ToLower() == "yes";
			return DateTime.TryParse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out time);
		}

		bool ReadHelp(string param, out string[] fields)
		{
			fields = null;
			string reply;
			if (!UseHelpQuery || !Query(cHelpPrefix + param, out reply))
			{
				return false;
			}
			fields = reply.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			return fields.Length > 0;
		}

		/// <summary>
		/// Writes a line to the debug output, e.g. for a trace listener to log.
		/// </summary>
		public void DebugText(NotificationDetails.Level level, string text)
		{
			Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + ": " + text);
		}

		/// <summary>
		/// For a long job, such as a firmware upload: the port waits newMutexTimeout ms for its
		/// lock, and the laser is told to allow that long between heartbeats. The old values are
		/// handed back for RestoreMutexTimeout.
		/// </summary>
		public void ExtendMutexTimout(int newMutexTimeout, out int oldMutexTimeout, out int oldHeartbeat)
		{
			oldHeartbeat = 0;
			oldMutexTimeout = iSerial.MutexTimeout;
			string reply;
			if (Query(cHeartbeat, out reply))
			{
				int.TryParse(reply, out oldHeartbeat);
			}
			iSerial.MutexTimeout = newMutexTimeout;
			SetParam(cHeartbeat, newMutexTimeout / 1000);
		}

		public void RestoreMutexTimeout(int oldMutexTimeout, int oldHeartbeat)
		{
			SetParam(cHeartbeat, oldHeartbeat);
			iSerial.MutexTimeout = oldMutexTimeout > 0 ? oldMutexTimeout : iSerial.DefaultMutexTimeout;
		}
	}
}
