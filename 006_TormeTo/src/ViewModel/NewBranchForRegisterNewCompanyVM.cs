/*
 * Bundles a new branch and its operating hours with a list of special hours, plus the user name,
 * company code and company serial used when registering a new company.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class NewBranchForRegisterNewCompanyVM
    {
        public BranchCameraOperatingHourVM newBranchForNewCompany { get; set; }
        public List<SpecialOperatingHourVM> specialHoursForNewCompany { get; set; }
        public string userName { get; set; }
        public string companyCode { get; set; }
        public string companySerial { get; set; }
    }
}
