namespace DraveLia
{
    /// <summary>
    /// DraveLia's own texts.
    /// </summary>
    public static class DraveLiaStrings
    {
        public static string Error = "Error";
    }
}
