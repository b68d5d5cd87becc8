// Stand-in for MonacoGui's hidden string table (s.aqd). The real texts are not in the sources and are not decoded:
// each id gives a placeholder made from the class and the id.
namespace MonacoGui
{
    public static class s
    {
        public static string aqd(int id)
        {
            return "MonacoGui.s#" + id;
        }
    }
}
