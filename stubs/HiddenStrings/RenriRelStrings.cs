// Stand-in for RenriRel's hidden string table. The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id.
namespace RenriRel
{
    public static class EncodedStringTable
    {
        public static string LookupString(int id)
        {
            return "EncodedStringTable[" + id + "]";
        }
    }
}
