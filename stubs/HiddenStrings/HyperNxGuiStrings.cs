// Stand-ins for HyperNxGui's hidden string tables (f.anh, KkStr.Str, StringTable.Get). The real texts are not in
// the sources and are not decoded: each id gives a placeholder made from the class and the id. KkStr's are lower case
// and hold no '#': SequenceForm compares them with lower-cased telnet replies and uses them as XML element, file and
// FTP folder names.
namespace HyperNxGui
{
    public static class f
    {
        public static string anh(int id)
        {
            return "HyperNxGui.f#" + id;
        }
    }

    public static class KkStr
    {
        public static string Str(int id)
        {
            return "hypernxgui.kkstr." + id;
        }
    }

    public static class StringTable
    {
        public static string Get(int id)
        {
            return "HyperNxGui.StringTable#" + id;
        }
    }
}
