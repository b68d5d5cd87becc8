namespace HyperNxGui
{
    /// <summary>
    /// Parameter names and message texts shared by the child windows. Each value is its own name.
    /// </summary>
    public static class Messages
    {
        public static string HOST_GUI = "HOST_GUI";
        public static string MSG_REF_PWR_SERVO_REF_LEVEL = "MSG_REF_PWR_SERVO_REF_LEVEL";
        public static string MSG_REF_PWR_SERVO_SET_POINT = "MSG_REF_PWR_SERVO_SET_POINT";
        public static string MSG_STATUS_GET_ATTENUATION = "MSG_STATUS_GET_ATTENUATION";
        public static string MSG_STATUS_SET_ATTENUATION = "MSG_STATUS_SET_ATTENUATION";
        public static string PARAM_SCAN_END = "PARAM_SCAN_END";
        public static string PARAM_SCAN_START = "PARAM_SCAN_START";
    }
}
