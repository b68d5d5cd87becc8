// Stand-in for the program's hidden string table (StringDecoder). The real texts are not in the sources and are
// not decoded: each id gives a placeholder, a current-user registry path, so that the registry calls that take one run.
public static class StringDecoder
{
    public static string bw(int id)
    {
        return @"HKEY_CURRENT_USER\Software\SytaZo\" + id;
    }
}
