namespace BravoVel
{
	/// <summary>
	/// The texts the laser gives in place of a value it has not got or cannot read.
	/// </summary>
	public static class strings
	{
		public static string dataInvalid = "dataInvalid";
		public static string invalidID = "invalidID";
		public static string noData = "noData";
	}
}
