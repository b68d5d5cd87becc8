using System;
using System.Collections.Generic;

namespace BaseGui
{
	/// <summary>
	/// The readings of one pass of the log thread; timeStamp (UTC) is when the pass started, so a
	/// reading older than it was not renewed in that pass.
	/// </summary>
	public class LogDataList : LinkedList<LogData>
	{
		public DateTime timeStamp;
	}
}
