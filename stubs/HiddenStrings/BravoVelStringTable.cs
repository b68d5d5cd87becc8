// Stand-in for BravoVel's hidden string table. The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id.
namespace BravoVel
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return "BravoVel.StringTable#" + id;
        }
    }
}
