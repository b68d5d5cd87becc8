// Stand-in for BravoVel's hidden string table. The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id, shaped as a current-user registry path
// (HKEY_CURRENT_USER\Software\SytaZo\BravoVel.StringTable\<id>), so that the registry calls that take one run.
namespace BravoVel
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return @"HKEY_CURRENT_USER\Software\SytaZo\BravoVel.StringTable\" + id;
        }
    }
}
