using System.Collections.ObjectModel;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Lets an action also be reached by an OPTIONS (pre-flight) request, which is answered
    /// 200 with the allowed methods and never runs the action.
    /// </summary>
    public class AllowOptionsAttribute : ActionFilterAttribute, IActionHttpMethodProvider
    {
        public Collection<HttpMethod> HttpMethods { get; } = new Collection<HttpMethod> { HttpMethod.Options };

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            if (actionContext.Request.Method == HttpMethod.Options)
            {
                var response = actionContext.Request.CreateResponse(HttpStatusCode.OK);
                response.Headers.Add("Allow", string.Join(", ", actionContext.ActionDescriptor.SupportedHttpMethods));
                actionContext.Response = response;
                return;
            }
            base.OnActionExecuting(actionContext);
        }
    }
}
