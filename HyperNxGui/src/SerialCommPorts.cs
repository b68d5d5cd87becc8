namespace HyperNxGui
{
    public static class SerialCommPorts
    {
        /// <summary>
        /// Attenuator biasing commands: the query names (iCHUT, iCHUG, iCOVS, iRMON, iROVS) and the
        /// matching set names (iSCHU, iSCHG, iSCOV, iSRMO, iSROV). Each value is its own name.
        /// </summary>
        public static class Commands
        {
            public static string iCHUG = "iCHUG";
            public static string iCHUT = "iCHUT";
            public static string iCOVS = "iCOVS";
            public static string iRMON = "iRMON";
            public static string iROVS = "iROVS";
            public static string iSCHG = "iSCHG";
            public static string iSCHU = "iSCHU";
            public static string iSCOV = "iSCOV";
            public static string iSRMO = "iSRMO";
            public static string iSROV = "iSROV";
        }
    }
}
