/*
 * Works out which pages a user may open and assigns new pages their IDs and sort positions.
 * GetAndSetPageAccess calls GetUserPageAccess, which calls GetCompanyPageAccess, so the result is
 * built in layers. The layers are: a base page list, localized names and a default access type,
 * optional custom report pages, then company overrides, then per-user overrides. The Pages objects
 * are changed in place as they pass through each layer. The final list is kept in the HTTP
 * session.
 */
using TormeTo.Enums;
using Pages = TormeTo.Models.Pages;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SpecificService
{
    public class PageControlService : IPageControlService
    {
        /// <summary>
        /// Each service is injected through the constructor and only read afterwards; the lookups
        /// below all go through these fields.
        /// </summary>
        private readonly IPagesService pagesService;
        private readonly IFFPageAccessService pageAccessService;
        private readonly ICompanyService companyService;
        private readonly ICompanySettingService companySettingService;
        private readonly IFFPageAccessCompanyService pageAccessCompanyService;
        private readonly IServerIdentificationService serverIdentificationService;

        private readonly ICustomReportService customReportService;

        public PageControlService(IPagesService pagesService, ICompanyService companyService, ICompanySettingService companySettingService, IFFPageAccessService pageAccessService , IFFPageAccessCompanyService pageAccessCompanyService, ICustomReportService customReportService, IServerIdentificationService serverIdentificationService)
        {
            this.pagesService = pagesService;
            this.customReportService = customReportService;
            this.companyService = companyService;
            this.companySettingService = companySettingService;
            this.pageAccessService = pageAccessService;
            this.pageAccessCompanyService = pageAccessCompanyService;
            this.serverIdentificationService = serverIdentificationService;
        }
        /// <summary>
        /// Builds a page ID whose first two digits are a group prefix and whose remaining digits
        /// number the page within that group. Example: group pages 1203 and 1207 give prefix "12";
        /// if the highest number under that prefix is 7, the result is "12" + "08" = 1208. The
        /// combined value goes through Convert.ToInt16, so it must fit in a 16-bit integer.
        /// </summary>
        public int GetAvailablePageID(Pages pageToAssign)
        {
            string GroupID = "";
            string ID = "";
            List<Pages> allPages = pagesService.GetAllPages(true).ToList();

            // Hyphens in the requested group name are matched as spaces against stored group
            // names.
            List<Pages> allPageGroup = allPages.FindAll(f => f.Group == pageToAssign.Group.Replace("-", " "));
            if (allPageGroup.Count > 0)
            {
                // If the group's pages use several prefixes, the one used most often wins.
                GroupID = allPageGroup.GroupBy(g => g.pageID.ToString().Substring(0, 2)).OrderByDescending(o => o.Count()).FirstOrDefault().Key;

                // Numbers are collected from every page with that prefix, not just pages in this
                // group, so a number already taken under the prefix is not reused.
                IEnumerable<int> IDs = allPages.Where(x => x.pageID.ToString().Substring(0, 2) == GroupID).Select(s => s.pageID.ToString().Substring(2)).Select(s => Convert.ToInt32(s));
                int IDValue = IDs.Max() + 1;
                ID = IDValue.ToString();

                // Past 99 the smallest free number from 1 to 99 is used instead; if all 99 are
                // taken, the three-digit value is kept.
                if (IDValue > 99)//2 digit
                {
                    IEnumerable<int> list = Enumerable.Range(1, 99);
                    var v = list.Except(IDs);
                    if (v.Count() > 0)
                        ID = v.Min().ToString();
                }
                // Pads single digits so that 5 becomes "05" and the prefix keeps its two-digit
                // position.
                if (ID.Length < 2)
                    ID = "0" + ID;
            }
            else
            {
                // For a new group the prefix is the highest existing prefix plus one, and
                // numbering starts at 01; for example, highest "34" gives 3501.
                IEnumerable<string> IDs = allPages.Select(s => s.pageID.ToString().Substring(0, 2));
                GroupID = (Convert.ToInt16(IDs.Max()) + 1).ToString();
                ID = "01";
            }
            return Convert.ToInt16(GroupID + ID);
        }

        /// <summary>
        /// Matches the group name exactly, with no hyphen replacement. A page joining an existing
        /// group takes that group's GroupSort and goes after its last sortOrder. A page starting a
        /// new group gets the next GroupSort and keeps its sortOrder.
        /// </summary>
        public void SetPageAccessSorting(ref Pages page)
        {
            string groupName = page.Group;
            List<Pages> allPages = pagesService.GetAllPages(true).ToList();
            List<Pages> allPagesInGroup = allPages.Where(x => x.Group == groupName).ToList();

            if (allPagesInGroup != null && allPagesInGroup.Count() > 0)
            {
                page.GroupSort = allPagesInGroup.First().GroupSort;
                page.sortOrder = allPagesInGroup.Max(x => x.sortOrder) + 1;
            }
            else
            {
                page.GroupSort = allPages.Max(x => x.GroupSort) + 1; 
            }
        }

        public List<Pages> GetCompanyPageAccess(User user, bool WithCustomPage = false)
        {
            //first get page access setting if any apply to this server
            var pageAccess = serverIdentificationService.ThisServer();

            //Get company
            var company = companyService.GetCompany(user.CompanyCode);

            //Get page list
            List<Pages> DBPages = new List<Pages>();


            // The server record may carry its own serialized page list; if it has none, the
            // null-conditional leaves DBPages null.
            DBPages = pageAccess.PageAccess?.Deserialize<List<Pages>>();

            if (DBPages == null || DBPages.Count() == 0)
            {
                // Falls back to the stored pages, with the empty AccType values set to Retail. The
                // deleted and MetaOnly filter below is applied only to the server's list.
                DBPages = pagesService.GetAllPages(false).ToList();

                if (DBPages.Count() > 0)
                {
                    DBPages = DBPages.Select(e =>
                    {
                        e.AccType = string.IsNullOrEmpty(e.AccType) ? Enum.GetName(typeof(accType), accType.Retail) : e.AccType == "Retail" ? "Retail" : e.AccType;
                        return e;
                    }).ToList();
                }
                else
                {
                    // If the database has no pages either, the built-in default set is used.
                    DBPages = Pages.GetDefaultPages();
                }

            }
            else
            {
                DBPages = DBPages.Where(x => !x.IsDeleted && (user.IsMeta() || !x.MetaOnly)).ToList();

            }

            // Replaces page names with the user's language version for the whole list at once.
            Utility.GetLanguagePageNameBulk(ref DBPages, user.Language);

            DBPages.ForEach(e =>
            {
                // Any AccType still empty becomes Retail for a superadmin (compared
                // case-insensitively) and Custom for everyone else.
                if (e.AccType.IsNullOrEmpty())
                {
                    if (user.UserRole.ToLower() == "superadmin")
                        e.AccType = accType.Retail.GetEnumName();
                    else
                        e.AccType = accType.Custom.GetEnumName();
                }
            });
            if (WithCustomPage)
            {
                ResellerDetailsViewModel Reseller = null;
                // Any exception from the remote reseller call is swallowed, leaving Reseller null.
                try
                {
                    Reseller = Utility.GetModelFromAPICall<ResellerDetailsViewModel>(Utility.RCCPURL() + "/FensaTix/ThisCompanyReseller?serverGuid=" + pageAccess.GUID + "&companyId=" + company.ID, true);
                }
                catch
                {

                }

                // add custom pages to pagelist
                var customReports = customReportService.GetCustomReports(w => w.CompanyId == company.ID).ToList();
                if (customReports.Count > 0)
                {
                    // With exactly one report, an extra Custom Report page with an empty action
                    // and description is added ahead of the report's own page.
                    if (customReports.Count == 1)
                    {
                        DBPages.Add(new Pages { ActionName = "", ControllerName = (company.ID == 17223 && serverIdentificationService.ThisServer().GUID.Equals("36E75A14-4908-439B-ACE0-1658BE480864")) ? "FensaTix" : "Report", Group = "Custom Report", UserDefault = false, AdminDefault = true, Description = "" });
                    }
                    customReports.ForEach(customReport =>
                    {
                        // One page per report, with the report ID carried in paramString so the
                        // controller knows which report to open. One company on one server sends
                        // report IDs up to 20 to FensaTix instead.
                        DBPages.Add(new Pages { ControllerName = (customReport.ID <= 20 && company.ID == 17223  && serverIdentificationService.ThisServer().GUID.Equals("36E75A14-4908-439B-ACE0-1658BE480864")) ? "FensaTix" : "Report", ActionName = (customReport.ID <= 20 && company.ID == 17223 && serverIdentificationService.ThisServer().GUID.Equals("36E75A14-4908-439B-ACE0-1658BE480864")) ? "CustomReport" : "Custom", Group = "Custom Report", UserDefault = false, AdminDefault = true, Description = customReport.ReportName, paramString = customReport.ID.ToString() });
                    });


                }
            }

            var comSettin = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            // Company overrides apply only when the company has a settings row.
            if (comSettin != null)
            {
                var PAC = pageAccessCompanyService.GetMany(w => w.CompanyId == company.ID);
                DBPages.ForEach(page =>
                {
                    // An explicit company row for the page sets both access defaults and skips the
                    // access-type check.
                    var pageAPC = PAC.FirstOrDefault(x => page.pageID == x.Page);
                    if (pageAPC != null)
                    {
                        page.AdminDefault = pageAPC.DefaultAdminAccess;
                        page.UserDefault = pageAPC.DefaultUserAccess;
                    }
                    else
                    {
                        //unless company setting is 2 (customized), hide pages whose access type doesn't include the company's
                        if (comSettin.accType != 2)
                        {
                            // AccType is a comma-separated list of type names. For example,
                            // "Retail,Custom" stays visible to a Retail company but is turned off
                            // for others. Pages with no AccType are left as they are.
                            if (!page.AccType.IsNullOrEmpty() && !page.AccType.Split(',').Contains(((accType)comSettin.accType).ToString()))
                            {
                                page.AdminDefault = false;
                                page.UserDefault = false;
                            }
                        }
                    }
                });
            }

            return DBPages;
        }

        /// <summary>
        /// Starts from the company result and applies the user's own rows on top.
        /// </summary>
        public List<Pages> GetUserPageAccess(User user, bool WithCustomPage = false)
        {
            var userPages = GetCompanyPageAccess(user, WithCustomPage);

            var userAccess = pageAccessService.GetMany(w => w.UserId == user.ID).ToList();
            // With no user rows the company result comes back unchanged.
            if (userAccess.Count != 0)
            {
                userPages.ForEach(page =>
                {
                    var allowed = userAccess.FirstOrDefault(x => x.Page == page.pageID);
                    if (allowed != null)
                    {
                        // Both flags take the row's DefaultUserAccess value.
                        page.AdminDefault = allowed.DefaultUserAccess;
                        page.UserDefault = allowed.DefaultUserAccess;
                    }
                });
            }
            return userPages;
        }

        /// <summary>
        /// Always includes custom report pages and needs a current HttpContext with a session; the
        /// list is stored under "PageAccess".
        /// </summary>
        public List<Pages> GetAndSetPageAccess(User user)
        {
            List<Pages> newPages = GetUserPageAccess(user,true);

            HttpContext.Current.Session["PageAccess"] = newPages;

            return newPages;
        }

    }
}
