/*
 * Holds the command and setting names of pulse-power calibration and the three output channels,
 * each a public string equal to its own field name.
 */
namespace MonacoGui
{
	/// <summary>
	/// Commands and parameters of the pulse-power calibration steps and the output channels.
	/// </summary>
	public static class PPT_Constants
	{
		/// <summary>
		/// These fields are static but not readonly, so any code can reassign one and every later
		/// reader sees the new text.
		/// </summary>
		public static string GET_LAST_STEP = "GET_LAST_STEP";
		public static string OUTPUTCHANNEL1_ENABLED = "OUTPUTCHANNEL1_ENABLED";
		public static string OUTPUTCHANNEL2_ENABLED = "OUTPUTCHANNEL2_ENABLED";
		public static string OUTPUTCHANNEL3_ENABLED = "OUTPUTCHANNEL3_ENABLED";
		public static string SET_CALIBRATION_MODE = "SET_CALIBRATION_MODE";
		public static string SET_ENERGY_CALIBRATION = "SET_ENERGY_CALIBRATION";
		public static string SET_OUTPUTCHANNEL1_ENABLED = "SET_OUTPUTCHANNEL1_ENABLED";
		public static string SET_OUTPUTCHANNEL2_ENABLED = "SET_OUTPUTCHANNEL2_ENABLED";
		public static string SET_OUTPUTCHANNEL3_ENABLED = "SET_OUTPUTCHANNEL3_ENABLED";
	}
}
