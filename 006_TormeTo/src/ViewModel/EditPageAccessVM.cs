/*
 * Holds one page's access settings for a company: admin, user and reseller flags and a list of
 * UserRole values.
 */
using TormeTo.Enums;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class EditPageAccessVM
    {
        public long CompanyId { get; set; }
        public long PageId { get; set; }
        public bool Admin { get; set; }
        public bool User { get; set; }
        public bool Reseller { get; set; }
        public List<UserRole> UserRole { get; set; }       
    }
}
