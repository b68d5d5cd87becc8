/*
 * Plain data holders: Event pairs a time with text, and DataSet maps parameter names to Data
 * values under one timestamp.
 */
using System;
using System.Collections.Generic;


namespace FensaNia
{
	public class Event
	{
		public DateTime timeStamp;
		public string text;
		public Event()
		{ }
	}

	public class DataSet : Dictionary<string, Data>
	{
		public DateTime timeStamp;
		public DataSet()
			: base()
		{ }
	}

	public class Data
	{
		public string param;
		public string text;
		public float value;
		public bool valueValid;
		public Data()
		{
		}
	}
}
