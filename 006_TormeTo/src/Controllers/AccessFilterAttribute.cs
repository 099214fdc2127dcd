/*
 * Decides, before each MVC action runs, whether the current user may open the requested page.
 * Superadmins always pass, and every other role is checked against the page IDs that
 * accountService returns for MyHelper.UserName, matched to the page found by action and controller
 * name. An empty list falls back to that page's built-in default for the "user" or "admin" role. A
 * denied request gets a 403 if it came through Ajax and a redirect to Account/Error otherwise, and
 * the page list is handed to views through ViewBag.PageAccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    public class AccessFilterAttribute : ActionFilterAttribute
    {
        public bool DefaultAccess { set; get; }
        /// <summary>
        /// Must be assigned before any non-superadmin request reaches the filter, because it is
        /// called here without a null check.
        /// </summary>
        public IAccountService accountService { get; set; }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            bool isAjax = filterContext.HttpContext.Request.IsAjaxRequest();
            {
                bool access = false;
                List<int> pageAccesses = new List<int>();

                // Only this test ignores case; the "user" and "admin" checks below match exactly,
                // so a role such as "Admin" gets no default access.
                if (!string.Equals(MyHelper.Role, "superadmin", StringComparison.OrdinalIgnoreCase))
                {
                    //Get Action and Controller Name
                    var routeData = filterContext.RouteData;
                    var actionName = (string)routeData.Values["action"];
                    var controllerName = (string)routeData.Values["controller"];

                    // Any controller's GetDashboardList action skips the whole check and returns
                    // early, so ViewBag.PageAccess is not set for it.
                    if (actionName == "GetDashboardList")
                    {
                        base.OnActionExecuting(filterContext);
                        return;
                    }

                    pageAccesses = accountService.GetPageAccesses(MyHelper.UserName);

                    //If pageAccess is empty, use PagesEnum Default Access, if pageAccess contains Default Access, allow else redirect to error page
                    Enums.Pages retrievedPage = Enums.Pages.GetPageByName(actionName, controllerName);

                    bool contain = pageAccesses.Contains(retrievedPage.ID);

                    // A user with no stored page IDs gets the role default; any role other than
                    // "user" or "admin" keeps access false and is denied.
                    if (pageAccesses.Count() == 0)
                    {
                        //Staff
                        if (MyHelper.Role == "user")
                        {
                            access = retrievedPage.UserDefault;
                        }
                        //Admin
                        else if (MyHelper.Role == "admin")
                        {
                            access = retrievedPage.AdminDefault;
                        }
                    }
                    else
                    {
                        // Once a user has any stored page IDs, only those count and the role
                        // defaults are ignored.
                        if (pageAccesses.Contains(retrievedPage.ID)) access = true;
                        else access = false;
                    }
                }
                else
                {
                    access = true;
                }

                // Setting filterContext.Result cancels the action, and MVC returns this result in
                // its place.
                if (!access)
                {
                    if (isAjax)
                        filterContext.Result = new HttpStatusCodeResult(403);
                    else
                        filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary { { "controller", "Account" }, { "action", "Error" } });
                }
                // This runs on denial too, and a superadmin gets an empty list here because the
                // lookup is skipped.
                filterContext.Controller.ViewBag.PageAccess = pageAccesses;
            }

            base.OnActionExecuting(filterContext);
        }
    }
}
