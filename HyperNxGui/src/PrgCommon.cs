using BaseGui;

namespace HyperNxGui
{
    public static class PrgCommon
    {
        public static class User
        {
            /// <summary>
            /// Access levels by number, as the sequence editor names them. Level 4 is the same
            /// numeric level that the main form's "access level 4 or higher" checks use.
            /// </summary>
            public static class SecurityLevels
            {
                public const AccessLevel Level4 = (AccessLevel)4;
            }
        }
    }
}
