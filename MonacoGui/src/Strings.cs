/*
 * Keeps the GUI's message, title and tool-tip names as public static strings, one per text, and
 * each value equals its field name.
 */
namespace MonacoGui
{
	/// <summary>
	/// Texts of the Monaco GUI's messages, titles and tool tips.
	/// </summary>
	public static class Strings
	{
		/// <summary>
		/// The values are literals, not nameof expressions, so renaming a field leaves its text
		/// unchanged and the two no longer match. The fields are not readonly, so any code can
		/// reassign them.
		/// </summary>
		public static string allowedIn2ndLevelS = "allowedIn2ndLevelS";
		public static string allowedIn3rdLevelS = "allowedIn3rdLevelS";
		public static string autoRunFinished = "autoRunFinished";
		public static string closingGui = "closingGui";
		public static string commandFailedWarning = "commandFailedWarning";
		public static string connectionChangeConfirmationTitle = "connectionChangeConfirmationTitle";
		public static string crystalMapToolButtonText = "crystalMapToolButtonText";
		public static string crystalMapToolTextText = "crystalMapToolTextText";
		public static string crystalMapToolTipText = "crystalMapToolTipText";
		public static string crystalMapWindowTitle = "crystalMapWindowTitle";
		public static string harmonicsMajor3 = "harmonicsMajor3";
		public static string laserShutdownWarning = "laserShutdownWarning";
		public static string laserShutdownWarningTitle = "laserShutdownWarningTitle";
		public static string monacoGUiWindowTitle = "monacoGUiWindowTitle";
		public static string optionChangeWarning = "optionChangeWarning";
		public static string powerMeterDisconnectedMessage = "powerMeterDisconnectedMessage";
		public static string shgTsTextPost = "shgTsTextPost";
		public static string unknownStateWarning = "unknownStateWarning";
	}
}
