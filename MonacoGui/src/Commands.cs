/*
 * Lists the parameter names the Monaco GUI queries; each string equals its own field name.
 */
namespace MonacoGui
{
	/// <summary>
	/// Names of the laser parameters the Monaco GUI queries.
	/// </summary>
	public static class Commands
	{
		/// <summary>
		/// The fields are static but not readonly, so any code can reassign a name at run time.
		/// </summary>
		public static string ALIGNMENT_MODE_PARAM = "ALIGNMENT_MODE_PARAM";
		public static string ANY_OPTION_PARAM = "ANY_OPTION_PARAM";
		public static string BASE_TE_I_MIN_PARAM = "BASE_TE_I_MIN_PARAM";
		public static string BEAT_HEATER_CTLLOAD_PARAM = "BEAT_HEATER_CTLLOAD_PARAM";
		public static string BEAT_TE_I_MIN_PARAM = "BEAT_TE_I_MIN_PARAM";
		/// <summary>
		/// The form reads this as an int; a value above 0 enables the harmonic power controls.
		/// </summary>
		public static string CONVERSION_METHOD_PARAM = "CONVERSION_METHOD_PARAM";
		/// <summary>
		/// Read as an int; 1 counts as factory calibrated, and any other value is shown in the
		/// status line.
		/// </summary>
		public static string FACTORY_STATUS_PARAM = "FACTORY_STATUS_PARAM";
		public static string LASOPT2_PARAM = "LASOPT2_PARAM";
		public static string LASOPT_PARAM = "LASOPT_PARAM";
		public static string LOOKUP_VERSION_PARAM = "LOOKUP_VERSION_PARAM";
		public static string SEED_DIODE_LOCK_PARAM = "SEED_DIODE_LOCK_PARAM";
		public static string SHG_TS_PRESENT_PARAM = "SHG_TS_PRESENT_PARAM";
		public static string SPARECHANNEL_OPTION_PARAM = "SPARECHANNEL_OPTION_PARAM";
		public static string STATE_PARAM = "STATE_PARAM";
	}
}
