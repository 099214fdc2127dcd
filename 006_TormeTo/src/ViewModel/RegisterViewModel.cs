/*
 * Holds the data for a user registration screen: roles, companies, all branches and a selected
 * set, an account model, and four page lists for access, added pages and default admin and user
 * pages. Also defines small types for a role string, a role with a display name, and default
 * notification setup by category IDs, company and user groups.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Security;
using System.Net.Http;
using System.Web.Http;
using TormeTo.Models;
using TormeTo.Enums;
using Pages = TormeTo.Models.Pages;

namespace TormeTo.ViewModel
{
    public class RegisterViewModel
    {
        public List<UserRole> UserRoles { get; set; }
        public List<CompanyViewModel> Companies { get; set; }
        public List<FFBranchViewModel> BranchList { get; set; }
        /// <summary>
        /// Same element type as BranchList; nothing here requires the selection to be a subset of
        /// it.
        /// </summary>
        public List<FFBranchViewModel> SelectedBranches { get; set; }
        public AccountModels accountModel { get; set; }
        public List<Pages> pageAccess { get; set; }
        public List<Pages> pagesAdded { get; set; }
        public List<Pages> DefaultPagesAdmin { get; set; }
        public List<Pages> DefaultPagesUser { get; set; }
    }

    public class RegisterVM
    { 
        public string UserRole { get; set; }
    }

    public class UserRoleVM
    {
        public string Role { get; set; }
        public string Name { get; set; }
    }

    public class RegisterDefaultNotification
    {
        public List<long> notificationCat { get; set; }
        public long companyID { get; set; }
        public List<TormeTo.Models.UserGroups> UserGroups { get; set; }
    }
}
