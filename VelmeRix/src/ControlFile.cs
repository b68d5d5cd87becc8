/*
 * Collects the string names the FHG dither helper uses, as public static fields that any code can
 * read or reassign. Most values simply repeat the field name. The exceptions are the registry
 * path, the auto-start value name and the two "0" format strings, which are real data rather than
 * names.
 */
using System;

namespace VelmeRix
{
    /// <summary>
    /// Names used by the FHG dither helper: device parameter names, status texts and its registry
    /// settings. Each name stands for itself, the two time formats are numeric formats, and the registry
    /// root and auto-start value are the key and value ZenredorGuiForm reads at connect to resume it.
    /// </summary>
    public static class ControlFile
    {
        /// <summary>
        /// This is a full registry path whose first part names the HKEY_CURRENT_USER hive, so
        /// anything stored under it is kept per Windows user. The doubled backslashes are C#
        /// escapes and give single separators in the actual string.
        /// </summary>
        public static string RegistryRoot = "HKEY_CURRENT_USER\\Software\\ExampleVendor\\Diag VA";
        /// <summary>
        /// This is a value name to be read under RegistryRoot. It differs from its field name,
        /// unlike most entries in this class.
        /// </summary>
        public static string RegistryAutoStartKey = "FhgDitherForm";
        public static string ActualTemperature = "ActualTemperature";
        public static string CalculatingMaximumErrorText = "CalculatingMaximumErrorText";
        public static string CalculatingMinimumErrorText = "CalculatingMinimumErrorText";
        public static string CaseTemperatureHasChangedText = "CaseTemperatureHasChangedText";
        public static string ChangeDitherAmp = "ChangeDitherAmp";
        public static string CompTemp = "CompTemp";
        public static string DitherFinalText = "DitherFinalText";
        public static string DitherInitialText = "DitherInitialText";
        public static string DitherNotConnectedText = "DitherNotConnectedText";
        /// <summary>
        /// The seven adjusting names differ only in their digit, which runs from 1 to 7, not from
        /// 0.
        /// </summary>
        public static string Laser1isAdjusting = "Laser1isAdjusting";
        public static string Laser2isAdjusting = "Laser2isAdjusting";
        public static string Laser3isAdjusting = "Laser3isAdjusting";
        public static string Laser4isAdjusting = "Laser4isAdjusting";
        public static string Laser5isAdjusting = "Laser5isAdjusting";
        public static string Laser6isAdjusting = "Laser6isAdjusting";
        public static string Laser7isAdjusting = "Laser7isAdjusting";
        public static string LaserAmp = "LaserAmp";
        public static string NegativeDitherText = "NegativeDitherText";
        public static string PositiveDitherText = "PositiveDitherText";
        public static string PowAmps = "PowAmps";
        public static string PowAmpsMinimum = "PowAmpsMinimum";
        /// <summary>
        /// Unlike RegistryAutoStartKey, these three registry fields hold their own field names as
        /// their values.
        /// </summary>
        public static string RegistryExternalPowerMeterKey = "RegistryExternalPowerMeterKey";
        public static string RegistryGainKey = "RegistryGainKey";
        public static string RegistryToleranceKey = "RegistryToleranceKey";
        public static string StartupMode = "StartupMode";
        /// <summary>
        /// This is a .NET custom numeric format. A number formatted with "0" is rounded to a whole
        /// number with no decimals, so 12.6 gives "13" and 0.4 gives "0".
        /// </summary>
        public static string TemperatureSettleTimeFormat = "0";
        public static string TemperatureSettleTimeUnits = "TemperatureSettleTimeUnits";
        public static string TempSet = "TempSet";
        public static string WaitForScanErrorLasersNotStableText = "WaitForScanErrorLasersNotStableText";
        public static string WaitForScanErrorLowText = "WaitForScanErrorLowText";
        public static string WaitForScanErrorTemperatureText = "WaitForScanErrorTemperatureText";
        public static string WaitForScanPausingAfterUpdateText = "WaitForScanPausingAfterUpdateText";
        public static string WaitForScanWaitingText = "WaitForScanWaitingText";
        public static string WaitingForTemperatureToSettle = "WaitingForTemperatureToSettle";
        public static string WaitingToSettleText = "WaitingToSettleText";
        /// <summary>
        /// This uses the same "0" format, so a settle time of 59.7 shows as "60".
        /// </summary>
        public static string WaitingToSettleTimeFormat = "0";
    }
}
