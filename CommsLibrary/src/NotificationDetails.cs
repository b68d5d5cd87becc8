/*
 * Holds one notification: its type character, text, checksum mode and level, with sent and
 * received both set to the UTC time of construction.
 */
using System;

namespace CommsLibrary
{
	public class NotificationDetails
	{
		public char type;
		public Level level;
		public string text;
		public CheckSum checkSum;
		public DateTime sent = DateTime.UtcNow;
		public DateTime received = DateTime.UtcNow;

		public NotificationDetails(char type, string text, CheckSum checkSum)
		{
			this.type = type;
			this.text = text;
			this.checkSum = checkSum;
		}

		/// <summary>
		/// The mixed-case names are aliases for the upper-case values; a level that is never set
		/// stays OFF.
		/// </summary>
		public enum Level { OFF, FATAL, ERROR, WARN, INFO, DEBUG, TRACE,
			Error = ERROR, Warning = WARN, Info = INFO, TestInfo = INFO, Debug = DEBUG, Exception = FATAL, ExtraVerbose = TRACE }
	}
}
