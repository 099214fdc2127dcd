/*
 * Sends the signed-in user to the support portal, passing a session access token and a return URL
 * unless the user is flagged as meta.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Configuration;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public class SupportPortalController : Controller
    {
        #region FIELD(s) & CONSTRUCTOR(s)

        private readonly ICompanyService companyService;
        private readonly IUserService userService;
        private readonly IFFCompositeService ffCompositeService;

        private string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];

        public SupportPortalController(ICompanyService companyService, IUserService userService, IFFCompositeService ffCompositeService)
        {
            this.companyService = companyService;
            this.userService = userService;
            this.ffCompositeService = ffCompositeService;
        }

        #endregion

        #region ACTION METHOD(s)

        public ActionResult Login(string ti = null, string rti = null)
        {
            Company company = companyService.GetCompanyWhere(w => w.CompanyCode == MyHelper.CompanyCode);
            User user = userService.GetUser(w => w.UserName == MyHelper.UserName);

            // The token is looked up for the company and user matched by the current session's
            // company code and user name.
            SupportPortalAccessTokenViewModel supportPortalAccessTokenViewModel = ffCompositeService.GetCurrentSessionSupportPortalToken(company, user);

            string url = Utility.GetProjectURL(0);
            string parameter = "t=" + Server.UrlEncode(supportPortalAccessTokenViewModel.AccessToken.ToString()) + "&r=" + Server.UrlEncode(url);
            // Only one of ti and rti is forwarded: when both are given, ti is used and rti is
            // dropped.
            parameter += !ti.IsNullOrEmpty() ? "&ti=" + Server.UrlEncode(ti) : !rti.IsNullOrEmpty() ? "&rti=" + Server.UrlEncode(rti) : "";
            string supportportalurl = Utility.GetProjectURL(2);
            // Meta users are sent to the portal root with i=true and no token or return URL.
            if (!MyHelper.IsMeta)
            {
                supportportalurl += "/Authorize?";
                supportportalurl += parameter;
            }
            else
            {
                supportportalurl += "?i=true";
            }
            // The redirect is written straight to the response, so the action returns no
            // ActionResult of its own.
            Response.Redirect(supportportalurl);
            return null;
        }

        #endregion

    }
}
