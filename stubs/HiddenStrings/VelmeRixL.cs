// Stand-in for VelmeRix.l, the hidden string table of VelmeRix (ZenredorGuiForm.StatusAndButtons.cs). Its texts
// are not in the sources and are not decoded: each id gives a placeholder made from the class name
// and the id alone, "HiddenString:l.va:<id>" (the 18-character prefix is what callers that cut a
// leading part with Substring(18) drop, leaving the id).
namespace VelmeRix
{
    public static class l
    {
        public static string va(int id)
        {
            return "HiddenString:l.va:" + id;
        }
    }
}
