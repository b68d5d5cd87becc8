namespace HyperNxGui
{
    /// <summary>
    /// Names of the power-regulation (ALC) parameters. Each value is the parameter's own name.
    /// </summary>
    public static class HypergolixMessageConstants
    {
        public static string PARAM_IF_POWER_FREQ_REFERENCE = "PARAM_IF_POWER_FREQ_REFERENCE";
        public static string PARAM_IF_POWER_MODULATION = "PARAM_IF_POWER_MODULATION";
        public static string PARAM_IF_POWER_REFERENCE = "PARAM_IF_POWER_REFERENCE";
        public static string PARAM_IF_POWER_REFERENCE_LEVEL = "PARAM_IF_POWER_REFERENCE_LEVEL";
    }
}
