namespace MonacoGui.Properties
{
	/// <summary>
	/// The Monaco GUI's resource texts.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Texts of the output rep-rate list; _4 names a divider ({0}) on a grating-defined rate.
		/// </summary>
		internal static class ARCHITECTURE
		{
			internal static string _4 = "ARCHITECTURE._4 {0}";
		}
	}
}
