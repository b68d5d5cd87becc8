using System;

namespace BaseGui
{
	/// <summary>
	/// One reading of a laser parameter. text is the laser's reply as sent; data is that reply as a
	/// number, and dataValid says whether it was one. timeStamp is in UTC. assumedValue marks a
	/// value kept from an earlier reading because the last query failed.
	/// </summary>
	public class LogData
	{
		public string param;
		public string description;
		public string text;
		public float data;
		public bool dataValid;
		public bool assumedValue;
		public DateTime timeStamp;
	}
}
