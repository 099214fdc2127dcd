/*
 * Builds the navigation page list for the current user. GetPages returns the page-access list kept
 * in session under "PageAccess", loading it through PageControlService when the session has none,
 * and sorts it by group order and then page order. GetPagesInGroup narrows that list to the role's
 * default pages, hides the Product group when the user's company has no ESL tags on any branch,
 * and groups the rest by Group.
 */
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Helper
{
    public class PageAccessHelper
    {
        public static List<IGrouping<string, Pages>> GetPagesInGroup
        {
            get
            {
                IEnumerable<Pages> temp = GetPages;
                var grouped = new List<IGrouping<string, Pages>>();
                var param_role = MyHelper.Role.ToLower();

                // The role is lower-cased before matching. Admin and demo share the admin
                // defaults, and any role not listed, such as superadmin, keeps every page.
                switch (param_role)
                {
                    case "admin":
                    case "demo":
                        {
                            temp = temp.Where(w => w.AdminDefault);
                            break;
                        }
                    case "user":
                        {
                            temp = temp.Where(w => w.UserDefault);
                            break;
                        }
                    case "reseller":
                        {
                            temp = temp.Where(w => w.ResellerDefault);
                            break;
                        }
                }

                var companyService = DependencyResolver.Current.GetService<CompanyService>();
                var ffbranchService = DependencyResolver.Current.GetService<FFBranchService>();
                var eslTagService = DependencyResolver.Current.GetService<EslTagService>();

                var thisCompany = companyService.GetCompanyWhere(w => w.CompanyCode == MyHelper.CompanyCode);
                var thisCompBrchIdLst = ffbranchService.GetBranchesByCompanyId(thisCompany.ID).Select(s => s.ID).ToList();

                // Tags are looked up for every branch of the user's company. For example, a
                // company with branches 3 and 7 and no tags on either loses the Product group.
                var tags = eslTagService.GetTagListWhere(w => thisCompBrchIdLst.Contains(w.BranchId.Value));

                if(tags == null || tags.Count == 0)
                {
                    temp = temp.Where(w => w.Group != "Product");
                }

                // GroupBy keeps groups in order of first appearance and keeps pages in their
                // existing order, so the GroupSort and sortOrder sorting from GetPages carries
                // through.
                grouped = temp.GroupBy(g => g.Group).ToList();

                return grouped;
            }
        }

        public static List<Pages> GetPages
        {
            get
            {
                var sessionValue = HttpContext.Current != null && HttpContext.Current.Session != null && HttpContext.Current.Session["PageAccess"] != null ? HttpContext.Current.Session["PageAccess"] : null;

                // With no session value and no user name from MyHelper, the result is null.
                if (sessionValue == null || sessionValue.ToString().IsNullOrEmpty())
                {
                    if (MyHelper.UserName.IsNotNullOrEmpty())
                    {
                        var userService = DependencyResolver.Current.GetService<UserService>();
                        User user = userService.GetUser(MyHelper.UserName);
                        var pageControlService = DependencyResolver.Current.GetService<PageControlService>();
                        sessionValue = pageControlService.GetAndSetPageAccess(user);
                    }
                }
                // The session value must be a List<Pages>; a value of any other type makes this
                // cast throw InvalidCastException.
                var pages = (List<Pages>)sessionValue;
                pages = pages.IsNull() ? null : pages.OrderBy(o => o.GroupSort).ThenBy(b => b.sortOrder).ToList();
                return pages;
            }
        }
    }
}
