using System;
using System.Net.Sockets;

namespace CommsLibrary 
{
	/// <summary>
	/// USB identifiers; only the RNDIS address is used in this library.
	/// </summary>
	public static class CoherentUsb
	{
		public static int VID = 0xD4D;		//3405
		public static int DataLoggerPID = 0x192;
		public static int ZenredorNxPID = 0x193;
		public static int MonacoPID = 0x194;
		public static int MonacoHxPID = 0x195;
		public static int HighlightPID = 0x1F4;
		public static int ZenredorLxPID = 0x2BC;
		public static int HyperNxPID = 0x320;
		public static int QaitbayPID = 0x384;
		public static string DataLoggerRNDIS = "169.254.21.151";
	}


	public class CRC8
	{
		private byte[] table;
		private int polynomial = 0x4D;

		public CRC8()
		{
			table = GenerateTable(polynomial);
		}

		//
		// Function to compile the checksum of a piece of text
		//
		public byte Checksum(string text)
		{
			char[] chars = text.ToCharArray();
			int length = text.Length;
			byte[] bytes = new byte[length];

			for (int i = 0; i < length; i++)
			{
				bytes[i] = (byte)chars[i];
			}

			return Checksum(bytes);
		}


		//
		// Function to compile the checksum of a piece of text
		//
		public string CalculateChecksum(string text)
		{
			return Checksum(text).ToString("X2");
		}


		//
		// Function to compile the checksum of an array
		//
		public byte Checksum(params byte[] val)
		{
			byte sum = 0;

			foreach (byte b in val)
			{
				sum = table[sum ^ b];
			}
			return sum;
		}


		//
		// Function to a checksum to a piece of text
		//
		public string AddChecksum(string text)
		{
			byte checkSum = Checksum(text);
			return text + checkSum.ToString("X2");
		}


		//
		// Function to compare checksum's
		//
		public bool VerifyChecksum(string text)
		{
			bool ret = false;
			if (text.Length > 2)
			{
				string checkSumText = text.Substring(text.Length - 2);
				string data = text.Substring(0, text.Length - 2);

				try
				{
					byte checkSum1 = byte.Parse(checkSumText, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
					byte checkSum2 = Checksum(data);

					if (checkSum1 == checkSum2)
						ret = true;
				}
				catch (Exception)
				{ }
			}
			return ret;
		}


		//
		// Function to generate the lookup table
		//
		private byte[] GenerateTable(int polynomial)
		{
			byte[] csTable = new byte[256];

			for (int i = 0; i < 256; ++i)
			{
				int curr = i;
				for (int j = 0; j < 8; ++j)
				{
					if ((curr & 0x80) != 0)
					{
						// curr is an int, so bits above 8 collect here and are removed by the byte
						// cast below.
						curr = ((curr << 1) ^ polynomial);
					}
					else
					{
						curr <<= 1;
					}
				}
				csTable[i] = (byte)curr;
			}

			return csTable;
		}


	} // Class CRC8

}	// namespace
