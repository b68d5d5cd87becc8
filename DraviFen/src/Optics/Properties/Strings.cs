/*
 * Holds the fixed English texts of the optimization buttons, confirmation prompts and start or set
 * failures as public static fields that other code reads directly.
 */
namespace DraviFen.Optics.Properties
{
	/// <summary>
	/// Texts of the optimization buttons and messages of the Zenredor NX GUIs; each text is written from its name.
	/// </summary>
	public static class Strings
	{
		/// <summary>
		/// These fields are static but neither const nor readonly, so any code can replace a text
		/// at run time and every later reader sees the new one.
		/// </summary>
		public static string CancelThermTrackOptButtonText = "Cancel ThermTrack Opt.";
		/// <summary>
		/// The \r\n splits the prompt into a heading line and a question line.
		/// </summary>
		public static string ConfirmThermTrackOptimizationMessage = "ThermTrack Opt.:\r\nStart the ThermTrack optimization?";
		public static string ConfirmThermTrackOptimizationTitle = "Confirm ThermTrack Optimization";
		public static string EnableContinousThermTrackMessage = "Enable continuous ThermTrack";
		/// <summary>
		/// Ends with ": " so a reason can be appended; FailedSetRFMessage2 is the complete text for
		/// a missing reply.
		/// </summary>
		public static string FailedSetRFMessage1 = "Failed to set RF: ";
		public static string FailedSetRFMessage2 = "Failed to set RF: no reply";
		public static string InsufficientAccessLevelMessage = "Insufficient access level";
		public static string MessageBoxTitle = "Message";
		public static string NoDevicePoweredMessage = "No device powered";
		public static string SHGOptButtonText = "SHG Opt.";
		/// <summary>
		/// Complete text for a missing reply, while SHGOptStartMessage3 ends with ": " to take an
		/// appended reason.
		/// </summary>
		public static string SHGOptStartMessage1 = "SHG optimization did not start: no reply";
		public static string SHGOptStartMessage3 = "SHG optimization did not start: ";
		public static string SHGOptStartTitle = "SHG Optimization Start";
		public static string TempModeNotMatchMessage = "The temperature mode does not match";
		public static string TempModeNotMatchTitle = "Temperature Mode";
		public static string TerminateSHGOptButtonText = "Terminate SHG Opt.";
		public static string TerminateThermTrackOptButtonText = "Terminate ThermTrack Opt.";
		public static string ThermTrackOptButtonText = "ThermTrack Opt.";
		/// <summary>
		/// Same pairing as the SHG texts: this one stands alone, ThermTrackOptStartMessage3 takes
		/// an appended reason.
		/// </summary>
		public static string ThermTrackOptStartMessage1 = "ThermTrack optimization did not start: no reply";
		public static string ThermTrackOptStartMessage3 = "ThermTrack optimization did not start: ";
		public static string ThermTrackOptStartTitle = "ThermTrack Optimization Start";
	}
}
