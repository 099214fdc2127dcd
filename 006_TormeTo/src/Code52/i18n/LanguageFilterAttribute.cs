/*
 * Before every action, this picks the request's culture and applies it to the thread, so
 * formatting and resource lookup follow the user's language, then it may write a diagnostic log.
 */
using TormeTo.Helper;
using System.Globalization;
using System.Threading;
using System.Web.Mvc;
using TormeTo.Models;

namespace TormeTo.Code52.i18n
{
    public class LanguageFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var request = filterContext.HttpContext.Request;
            var cookie = request.Cookies["_culture"];
            // The order of preference is MyHelper.Language, then the _culture cookie, then the
            // browser's first preferred language; if none of these is present, the value is null.
            var language = MyHelper.Language.IsNotNullOrEmpty() ?
                    MyHelper.Language :
                    cookie != null ? cookie.Value : request.UserLanguages != null ? request.UserLanguages[0] : null;


            // An empty name resolves to en-GB, and a name such as "fr" with no exact match maps to
            // the first installed culture that begins with "fr".
            language = CultureHelper.GetImplementedCulture(language.EmptyStringIfNull().Trim());
            Thread.CurrentThread.CurrentCulture = new CultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;


            try
            {
                if (Utility.GetConfig("Server") == "http://counter-server.example/")
                {
                    string actionname = filterContext?.ActionDescriptor?.ActionName;
                    Utility.WriteTestExceptionLog("CheckAllOnActionExecuting", MyHelper.UserName, Thread.CurrentThread.CurrentCulture, language, cookie, request.UserLanguages, actionname);
                }

            }
            catch (System.Exception)
            {
                Utility.WriteTestExceptionLog("Check On Action Executing Failed. ");

            }

            base.OnActionExecuting(filterContext);
        }
    }
}
