/*
 * At startup, maps the language script URL to the Language controller's Language action and
 * registers the culture-selecting language filter for every action.
 */
using TormeTo.Code52.i18n;
using System.Web.Mvc;
using System.Web.Routing;

namespace TormeTo.App_Start
{
    public class Code52_i18n
    {
        public static void Start()
        {
            RouteTable.Routes.MapRoute("Language", "i18n/Code52.i18n.language.js", new { action = "Language", controller = "Language" });
            GlobalFilters.Filters.Add(new LanguageFilterAttribute());
        }
    }
}
