using System.Configuration;

namespace TormeTo.Helper
{
    /// <summary>
    /// Written from its caller (ActionController.GetEnvironmentName): settings read from Web.config.
    /// </summary>
    public static class ConfigBO
    {
        public static string DemoEnvironmentName => ConfigurationManager.AppSettings["DemoEnvironmentName"];
    }
}
