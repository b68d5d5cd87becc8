using System.Security.Principal;

namespace VelmeRix
{
    /// <summary>
    /// Tells whether the signed-in user belongs to the directory group of an access level. The
    /// group carries the level's name; a user outside it, or an unknown user, is refused.
    /// </summary>
    public class LdapAccess
    {
        public enum Level { Engineering }

        public bool Authorized(Level level)
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(level.ToString());
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
