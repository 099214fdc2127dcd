/*
 * Gives the top navigation bar its tooltip, change-log titles, alert title and dialog button text
 * as static properties. Each property forwards to one Language.Resources.Language key on every
 * read and keeps no state.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    public static class TopNavbar
    {
        public static string TopNavbar_ControlPanel { get { return Language.Resources.Language.Tooltips_ControlPanel; } }
        public static string TopNavbar_Changelog { get { return Language.Resources.Language.Others_Changelog; } } //Changelog
        public static string TopNavbar_ControlPanelChangeLog { get { return Language.Resources.Language.Title_ControlPanelChangeLog; } }//Control Panel Change Log
        public static string TopNavbar_Close { get { return Language.Resources.Language.Others_Close; } }
        public static string TopNavbar_Alert { get { return Language.Resources.Language.Others_Alert; } }
        /// <summary>
        /// Uses Message_OK rather than the Others_OK key that DashboardLayout_OK reads, so the two
        /// OK buttons can show different text.
        /// </summary>
        public static string TopNavbar_OK { get { return Language.Resources.Language.Message_OK; } }
        public static string TopNavbar_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string TopNavbar_ReleaseDate { get { return Language.Resources.Language.Others_ReleaseDate; } }
        /// <summary>
        /// TopNavbar_ChangeLog and TopNavbar_Changelog differ only in letter case and read separate
        /// keys, Others_Change_Log and Others_Changelog.
        /// </summary>
        public static string TopNavbar_ChangeLog { get { return Language.Resources.Language.Others_Change_Log; } }

    }
}
