// Stand-in for MonacoHxGui's hidden string table (ResourceLookup.GetString). The real texts are not in the sources
// and are not decoded: each id gives a placeholder made from the class and the id.
namespace MonacoHxGui
{
    public static class ResourceLookup
    {
        public static string GetString(int id)
        {
            return "MonacoHxGui.ResourceLookup#" + id;
        }
    }
}
