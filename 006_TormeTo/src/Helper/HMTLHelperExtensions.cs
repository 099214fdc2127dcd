/*
 * Razor HtmlHelper extensions for marking navigation entries. IsSelected returns a CSS class when
 * a link's target matches the current route and query string, and PageClass returns the current
 * action name.
 */
using TormeTo.Helper;
using TormeTo.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Helper
{
    public static class HMTLHelperExtensions
    {       
        /// <summary>
        /// All four values must match, using case-sensitive string comparison. A missing or empty
        /// reportID or cId query value counts as "-1", the same as the parameter defaults, so a
        /// link given no ids matches only pages without them. For example, on a page with
        /// ?reportID=5, a call with reportId "5" returns "active" and a call with the default
        /// returns an empty string.
        /// </summary>
        public static string IsSelected(this HtmlHelper html,
                                        string controller = null,
                                        string action = null,
                                        string reportId = "-1",
                                        string cId = "-1",
                                        string cssClass = null)
        {
            if (String.IsNullOrEmpty(cssClass)) cssClass = "active";

            string currentAction = (string)html.ViewContext.RouteData.Values["action"];
            string currentController = (string)html.ViewContext.RouteData.Values["controller"];
            string currentReportId = !string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["reportID"]) ? HttpContext.Current.Request.QueryString["reportID"].ToString() : "-1";
            string currentcId = !string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["cId"]) ? HttpContext.Current.Request.QueryString["cId"].ToString() : "-1";

            // An empty controller or action means the current one, so in practice only the
            // remaining values are compared.
            if (String.IsNullOrEmpty(controller)) controller = currentController;
            if (String.IsNullOrEmpty(action)) action = currentAction;
            
            return controller == currentController &&
                   action == currentAction &&
                   reportId == currentReportId &&
                   cId == currentcId ?
                   cssClass :
                   String.Empty;
        }

        public static string PageClass(this HtmlHelper html)
        {
            string currentAction = (string)html.ViewContext.RouteData.Values["action"];

            return currentAction;
        }

    }

}
