// Stand-in for RenriRel's hidden string table. The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id, "encodedstringtable(<id>)". It is lower case, as
// the code lowers the file names and replies that it compares with one, and has no brackets, so that it can
// also name an Excel worksheet, as the lookup-table export asks of one.
namespace RenriRel
{
    public static class EncodedStringTable
    {
        public static string LookupString(int id)
        {
            return "encodedstringtable(" + id + ")";
        }
    }
}
