using System.Net;
using System.Net.Http;
using System.Web.Http.Filters;
using TormeTo.Helper;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Web API exception filter of ActionController: an action that throws is logged (with its
    /// arguments) and answered with 500 and the failed ResponseVM carrying the message.
    /// </summary>
    public class ExceptionFilterAttribute : System.Web.Http.Filters.ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext context)
        {
            var response = context.Exception.WriteExceptionLog(context.ActionContext.ActionDescriptor.ActionName, context.ActionContext.ActionArguments);
            context.Response = context.Request.CreateResponse(HttpStatusCode.InternalServerError, response);
        }
    }
}
