/*
 * Renders the current UI culture name, attribute-encoded, into an accept-language meta tag for
 * views, using the culture the language filter set.
 */
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Code52.i18n
{
    public static class LocalizationHelpers
    {
        public static IHtmlString MetaAcceptLanguage<T>(this HtmlHelper<T> html)
        {
            var lang = HttpUtility.HtmlAttributeEncode(Thread.CurrentThread.CurrentUICulture.ToString());
            return new HtmlString(string.Format("<meta name=\"accept-language\" content=\"{0}\">", lang));
        }
    }
}
