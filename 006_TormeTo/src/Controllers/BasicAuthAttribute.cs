using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// HTTP Basic authentication: the request must carry "Authorization: Basic base64(user:password)"
    /// of a user of this server (checked by the account service, as the sign-in page does);
    /// otherwise it is answered 401 with a Basic challenge. OPTIONS requests pass unchecked.
    /// </summary>
    public class BasicAuthAttribute : AuthorizationFilterAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (actionContext.Request.Method == HttpMethod.Options)
                return;
            var header = actionContext.Request.Headers.Authorization;
            string user = null, password = null;
            if (header != null && string.Equals(header.Scheme, "Basic", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(header.Parameter))
            {
                try
                {
                    var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter));
                    int colon = pair.IndexOf(':');
                    if (colon > 0)
                    {
                        user = pair.Substring(0, colon);
                        password = pair.Substring(colon + 1);
                    }
                }
                catch (FormatException) { }
            }
            var accountService = (IAccountService)actionContext.Request.GetDependencyScope().GetService(typeof(IAccountService));
            if (user == null || accountService == null || accountService.Login(new LoginViewModel { UserName = user, Password = password }) != null)
            {
                var response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
                response.Headers.WwwAuthenticate.Add(new AuthenticationHeaderValue("Basic"));
                actionContext.Response = response;
            }
        }
    }
}
