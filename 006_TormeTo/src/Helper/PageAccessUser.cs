/*
 * Labels for page access categories; each static property reads its Others_ resource member on
 * every access, with nothing cached.
 */
using Language.Resources;
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static; all four members read from the Others_ group.
    /// </summary>
    public static class PageAccessUser
    {
        public static string PageAccessUser_VPNInstallation { get { return Language.Resources.Language.Others_VPNInstallation; } }
        public static string PageAccessUser_User { get { return Language.Resources.Language.Others_User; } }
        public static string PageAccessUser_Company { get { return Language.Resources.Language.Others_Company; } }
        public static string PageAccessUser_Reseller { get { return Language.Resources.Language.Others_Reseller; } }
    }
}
