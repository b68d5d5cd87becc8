using System;
using System.Collections.Generic;
using System.IO;

namespace CommsLibrary
{
	/// <summary>
	/// What every laser port (IpPort, LaserSerialPort, VcomPort, XmlPort) offers its callers.
	/// </summary>
	public interface ISerial
	{
		bool connected { get; }
		string promptText { get; }
		string IPAddress { get; set; }
		string PortName { get; set; }
		bool IsOpen { get; }
		int BaudRate { get; set; }
		int ReadTimeout { get; set; }
		int MutexTimeout { get; set; }
		int DefaultMutexTimeout { get; }
		DateTime lastQuery { get; set; }
		DateTime lastReply { get; set; }

		void Open();
		void Close();
		bool GetMutex();
		void ReleaseMutex();
		void WriteLine(string text);
		void WriteByte(char c);
		string ReadLine();
		int ReadByte();
		int Read(byte[] buffer, int offset, int size);
		bool SendCommand(string command);
		bool GetParam(string query, out float param);
		bool GetParam(string query, out float param1, out float param2);
		bool GetParam(string query, out int param);
		bool GetParam(string query, out string param);
		bool SetParam(string command, float value, string format);
		bool SetParam(string command, float value, string format, out string reply);
		bool Transaction(string command, out string reply);
		bool Transaction(string command, Stream stream, out string reply);
	}

	/// <summary>
	/// Framing of the commands: none, a sequence digit or letter with a CRC8, binary values, LZO-compressed replies.
	/// The order matters: the ports compare with >= Binary.
	/// </summary>
	public enum CheckSum { None = 0, DigitSequence, DigitOrLetterSequence, Binary, Compressed }

	public delegate void NotificationDelegate(List<NotificationDetails> notificationDetails);
}
