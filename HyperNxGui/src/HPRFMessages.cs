namespace HyperNxGui
{
    /// <summary>
    /// Names of the HPRF parameters the attenuator window reads and sets. Each value is the
    /// parameter's own name.
    /// </summary>
    public static class HPRFMessages
    {
        public static string MSG_REF_PWR_SERVO_ENABLE = "MSG_REF_PWR_SERVO_ENABLE";
        public static string PARAM_IF_ATTENUATION = "PARAM_IF_ATTENUATION";
        public static string PARAM_IF_FILL_LEVEL = "PARAM_IF_FILL_LEVEL";
        public static string PARAM_IF_MAX_ATTENUATION = "PARAM_IF_MAX_ATTENUATION";
        public static string PARAM_IF_MIN_ATTENUATION = "PARAM_IF_MIN_ATTENUATION";
        public static string PARAM_IF_SET_ATTENUATION = "PARAM_IF_SET_ATTENUATION";
    }
}
