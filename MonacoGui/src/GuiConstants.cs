namespace MonacoGui
{
	/// <summary>
	/// Texts a reported serial number is compared with: empty, not available, and the default
	/// serial number.
	/// </summary>
	public static class GuiConstants
	{
		public static string STR_DefaultSerialNumber = "STR_DefaultSerialNumber";
		public static string STR_Empty = "";
		public static string STR_NAString = "N/A";
	}
}
