using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Security;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Marks the device endpoints of ActionController: a call to one never leaves a signed-in
    /// session behind. A forms sign-in cookie that came with the request is expired and the
    /// session ended before the action runs.
    /// </summary>
    public class ForceLogoutAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var httpContext = HttpContext.Current;
            if (httpContext != null && httpContext.Request.Cookies[FormsAuthentication.FormsCookieName] != null)
            {
                FormsAuthentication.SignOut();
                httpContext.Session?.Abandon();
            }
            base.OnActionExecuting(actionContext);
        }
    }
}
