using System;
using System.Web;
using System.Web.UI;

namespace TormeTo.Helper
{
    /// <summary>
    /// Occupancy labels, read on each use so they follow the culture of the current request.
    /// </summary>
    public static class Index
    {
        public static string Occupancy_Option => Language.Resources.Language.Others_Options;
        public static string Occupancy_Branch => Language.Resources.Language.Others_Branch;
        public static string Occupancy_Apply => Language.Resources.Language.Others_Apply;
    }
}
