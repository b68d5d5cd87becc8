// Stand-in for ObisGui's hidden string table. The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id.
namespace ObisGui
{
    public static class ResourceStringTable
    {
        public static string LookupString(int id)
        {
            return "ResourceStringTable[" + id + "]";
        }
    }
}
