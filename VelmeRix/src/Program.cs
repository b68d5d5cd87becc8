namespace VelmeRix
{
    /// <summary>
    /// Names of the device parameters and the status texts that PosiLockForm's servo script uses,
    /// looked up by key. Each key stands for itself.
    /// </summary>
    public static class Program
    {
        public static string Get(string key)
        {
            return key;
        }
    }
}
