// Stand-in for MonacoHeGui's hidden string table (ResourceStrings.GetString). The real texts are not in the sources
// and are not decoded: each id gives a placeholder made from the class and the id.
namespace MonacoHeGui
{
    public static class ResourceStrings
    {
        public static string GetString(int id)
        {
            return "MonacoHeGui.ResourceStrings#" + id;
        }
    }
}
