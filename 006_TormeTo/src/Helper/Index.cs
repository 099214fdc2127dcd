using System;
using System.Web;
using System.Web.UI;

namespace TormeTo.Helper
{
    /// <summary>
    /// Occupancy labels. These are static fields rather than getters, so each is read once when the
    /// class is first used and keeps that text for later requests.
    /// </summary>
    public static class Index
    {
        public static string Occupancy_Option = Language.Resources.Language.Others_Options;
        public static string Occupancy_Branch = Language.Resources.Language.Others_Branch;
        public static string Occupancy_Apply = Language.Resources.Language.Others_Apply;
    }
}
