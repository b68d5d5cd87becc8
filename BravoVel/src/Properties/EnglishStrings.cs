namespace BravoVel.Properties
{
	/// <summary>
	/// English texts of the BravoVel GUI's messages; each text is written from its name.
	/// </summary>
	public static class EnglishStrings
	{
		public static string FailedExtGetSetBegMessage = "Failed Ext. Get/Set Begin";
	}
}
