/*
 * Supplies the portal login texts as static get-only properties, each returning one property of
 * Language.Resources.Language on every read with nothing cached. The keys come from the
 * ReportName_, Others_ and Message_ groups, and none of them is named after this class.
 */
namespace TormeTo.Helper
{
    public static class PortalLogin
    {
        public static string PortalLogin_PortalLogin
        {
            // PortalLogin_PortalLogin reads ReportName_PortalLogin, and the username, password and
            // login getters below read Others_ keys. Those entries are therefore shared with any
            // other reader of the same keys.
            get { return Language.Resources.Language.ReportName_PortalLogin; }
        }

        public static string PortalLogin_Username
        {
            get { return Language.Resources.Language.Others_Username; }
        }

        public static string PortalLogin_Password
        {
            get { return Language.Resources.Language.Others_Password; }
        }

        public static string PortalLogin_Login
        {
            get { return Language.Resources.Language.Others_Login; }
        }

        public static string PortalLogin_RegisterNewCompany
        {
            get { return Language.Resources.Language.Message_RegisterNewCompany; }
        }

        public static string PortalLogin_ForgotPassword
        {
            get { return Language.Resources.Language.Message_ForgotPassword; }
        }

        public static string PortalLogin_Donothavenaccount
        {
            get { return Language.Resources.Language.Message_Donothavenaccount; }
        }
    }
}
