using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Serves i18n/Code52.i18n.language.js (the route App_Start/Code52_i18n maps): the strings of
    /// Language.Resources.Language in the culture LanguageFilterAttribute set for the request, as a
    /// script object for the pages' scripts.
    /// </summary>
    public class LanguageController : Controller
    {
        public ActionResult Language()
        {
            var strings = new SortedDictionary<string, string>();
            var culture = Thread.CurrentThread.CurrentUICulture;
            // Neutral culture first, then the request's culture over it.
            foreach (var c in new[] { CultureInfo.InvariantCulture, culture })
            {
                var set = global::Language.Resources.Language.ResourceManager.GetResourceSet(c, true, true);
                if (set == null) continue;
                foreach (DictionaryEntry entry in set)
                    if (entry.Value is string value)
                        strings[(string)entry.Key] = value;
            }
            return JavaScript("window.i18n = " + JsonConvert.SerializeObject(strings) + ";");
        }
    }
}
