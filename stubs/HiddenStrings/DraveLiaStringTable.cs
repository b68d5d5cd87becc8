// Stand-in for DraveLia's hidden string table. The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id.
namespace DraveLia
{
    public static class StringTable
    {
        public static string Get(int id)
        {
            return "StringTable[" + id + "]";
        }
    }
}
