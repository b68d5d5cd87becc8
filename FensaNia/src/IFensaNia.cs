/*
 * Declares the COM-visible contract for a port connection: open by port name, exchange text
 * commands and typed parameters, and receive events and data sets through the two delegates
 * declared below.
 */
using System;
using System.Runtime.InteropServices;

namespace FensaNia
{
	/// <summary>
	/// The automation interface that Laser offers its COM clients.
	/// </summary>
	[ComVisible(true)]
	public interface IFensaNia
	{
		string Version { get; }
		DateTime BuildDate { get; }
		bool IsOpen { get; }
		bool Open(string portName);
		bool Open(string portName, int baudRate);
		void Close();
		/// <summary>
		/// The bool reports whether the exchange succeeded; the reply arrives in the out string.
		/// </summary>
		bool Transaction(string command, out string reply);
		bool SendCommand(string command);
		bool GetParam(string query, out string param);
		bool GetParam(string query, out int param);
		bool GetParam(string query, out float param);
		bool SetParam(string command, string param);
		bool SetParam(string command, int param);
		bool SetParam(string command, float param);
		event EventDelegate OnEvent;
		event NewDataDelegate OnNewData;
	}

	public delegate void EventDelegate(Event e);
	public delegate void NewDataDelegate(DataSet dataSet);
}
