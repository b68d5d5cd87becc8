/*
 * Tests DataLogger's connection events, product lookup, logging and writes against LaserSimProcess
 * over TCP. Logger gives each logger its own SQL CE file in the temp folder and records every
 * connectionEvent flag in a list. WaitFor polls a condition, because data and reconnects arrive
 * after the calls that start them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using BaseGui;
using Xunit;

namespace SytaZo.Tests
{
	public class DataLoggerTests
	{
		static DataLogger Logger(List<bool> connections)
		{
			DataLogger dataLogger = new DataLogger();
			// A new Guid in "N" format gives each test a fresh database file, so tests never share
			// logged rows.
			dataLogger.sqlCe = new SqlCeWrapper(Path.Combine(Path.GetTempPath(), "datalog-" + Guid.NewGuid().ToString("N") + ".sdf"));
			// The list is locked because events may be raised off the test thread while the test
			// reads the list.
			dataLogger.connectionEvent += (connected, message, code) => { lock (connections) connections.Add(connected); };
			return dataLogger;
		}

		static bool WaitFor(Func<bool> condition)
		{
			// Up to 200 checks 50 ms apart, about 10 s, then one last check decides the result.
			for (int i = 0; i < 200 && !condition(); i++)
			{
				Thread.Sleep(50);
			}
			return condition();
		}

		[Fact]
		public void ConnectReportsTrueAndARefusedConnectionFalse()
		{
			List<bool> connections = new List<bool>();
			DataLogger dataLogger = Logger(connections);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "SERIAL=SN1234"))
			{
				Assert.True(dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
				Assert.Equal("SN1234", dataLogger.serialNumber);
				dataLogger.Disconnect();
			}
			Assert.False(dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + LaserSimProcess.FreePort()));
			// Three events are expected: true on connect, false from Disconnect, and false from
			// the refused connect.
			Assert.Equal(new List<bool> { true, false, false }, connections);
		}

		[Fact]
		public void ProductReadOnConnectMapsToProducts()
		{
			List<bool> connections = new List<bool>();
			DataLogger dataLogger = Logger(connections);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Monaco_HE"))
			{
				dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port);
				Assert.Equal(SqlCeWrapper.Products.Monaco_HE, dataLogger.productID);
				string reply;
				// Changes PRODUCT in the simulator to a name that matches no product.
				Assert.True(dataLogger.Transaction("PRODUCT=NoSuchLaser", out reply));
				// reconnect makes the logger connect again and read PRODUCT afresh, which raises a
				// second connection event.
				dataLogger.reconnect = true;
				Assert.True(WaitFor(() => connections.Count == 2));
				Assert.Equal(SqlCeWrapper.Products.Unknown, dataLogger.productID);
				dataLogger.Disconnect();
			}
		}

		[Fact]
		public void LogThreadDeliversAndLogsASeededParameter()
		{
			DataLogger dataLogger = Logger(new List<bool>());
			LogData delivered = null;
			dataLogger.newDataEvent += list => { foreach (LogData d in list) if (d.param == "Power") delivered = d; };
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Power=2.5"))
			{
				dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port);
				// Nothing is held right after the connect, before the first log pass.
				Assert.Null(dataLogger.GetLatestData("Power"));
				Assert.True(WaitFor(() => delivered != null));
				Assert.Equal(2.5f, delivered.data);
				Assert.Equal(2.5f, dataLogger.GetLatestData("Power").data);
				dataLogger.Disconnect();
			}
			// "@min" limits the stored Power rows to values above 2, and column 1 of the row found
			// is read as the value.
			List<SqlCeParameter> parameters = new List<SqlCeParameter> { new SqlCeParameter("@min", 2f) };
			using (SqlCeResultSet rs = dataLogger.sqlCe.ReadData(dataLogger.systemID, dataLogger.sqlCe.GetParamID(dataLogger.productID, "Power"), "value > @min", parameters))
			{
				Assert.True(rs.Read());
				Assert.Equal(2.5f, rs.GetFloat(1));
			}
		}

		[Fact]
		public void SetParamReachesTheLaser()
		{
			DataLogger dataLogger = Logger(new List<bool>());
			using (LaserSimProcess sim = LaserSimProcess.Start(false))
			{
				dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port);
				Assert.True(dataLogger.SetParam("Current", 3.5f));
				float current;
				// Reading straight from the port shows that the write reached the laser and not
				// only the logger.
				Assert.True(dataLogger.iSerial.GetParam("Current", out current));
				Assert.Equal(3.5f, current);
				dataLogger.Disconnect();
			}
		}
	}
}
