using System;
using System.Configuration;

namespace TormeTo.Helper
{
    /// <summary>The port the site servers listen on (app setting "SiteListeningPort").</summary>
    public static class SiteConnectivity
    {
        public static int ListeningPort => Convert.ToInt32(ConfigurationManager.AppSettings["SiteListeningPort"] ?? "8000");
    }
}
