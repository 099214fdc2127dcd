/*
 * Static registry of page descriptors, searched by numeric ID or by action and controller names.
 * Dashboard and UserList are built once when the type initializes and collected in PageList, which
 * both lookups search.
 */
using System.Collections.Generic;

namespace TormeTo.Enums
{
    public class Pages
    {

        public int ID { get; set; }
        public string ActionName { get; set; }
        public string ControllerName { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public string Group { get; set; }
        public bool UserDefault { get; set; }
        public bool AdminDefault { get; set; }
        public bool ResellerDefault { get; set; }
        public bool CompanyDefault { get; set; }
        public string paramString { get; set; }

        public static Pages GetPageByID(int id)
        {
            // Returns null when no page has the ID, for example GetPageByID(1234), since only 1001
            // and 1701 exist.
            return PageList.Find(x => x.ID == id);
        }

        public static Pages GetPageByName(string actionName, string controllerName = null)
        {
            // With a controller given, both names must match. Without one, the first page with
            // that action in list order is returned, whichever controller owns it.
            if (controllerName != null)
                return PageList.Find(w => w.ControllerName == controllerName && w.ActionName == actionName);
            return PageList.Find(w => w.ActionName == actionName);
        }

        /// <summary>
        /// Descriptions are read from the language resources once, during type initialization, and
        /// then kept. CompanyDefault and paramString are left unset here, so they stay false and
        /// null.
        /// </summary>
        public static Pages
            Dashboard = new Pages() { ID = 1001, ActionName = "CompanyOverview", ControllerName = "FensaTix", Description = Language.Resources.Language.SideBar_Dashboard, Logo = "fa-th-large", Group = "Dashboard", AdminDefault = true, UserDefault = true, ResellerDefault = false },
            UserList = new Pages() { ID = 1701, ActionName = "UserList", ControllerName = "Account", Description = Language.Resources.Language.SideBar_AccountManagement, Group = "Setting", AdminDefault = true, UserDefault = false, ResellerDefault = false };

        /// <summary>
        /// This initializer must stay below Dashboard and UserList: static fields initialize in
        /// textual order, and if it were moved above them the list would hold two nulls.
        /// </summary>
        public static List<Pages> PageList = new List<Pages>
        {
            Dashboard,
            UserList
        };
    }
}
