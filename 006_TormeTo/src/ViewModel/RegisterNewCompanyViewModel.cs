/*
 * Collects the fields for registering a company and its first user, and defines
 * RecaptchaViewModel, which reads back a single success flag. Password and ConfirmPassword are
 * separate plain strings, so any check that they match runs where the model is used.
 */
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class RegisterNewCompanyViewModel
    {
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public long UserID { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string Language { get; set; }
        public long resellerID { get; set; }
        public string FinancialWeekDate { get; set; }
        public string DateFormat { get; set; }
        public string FirstDayOfWeek { get; set; }
        public string token { get; set; }
        public string UserRole { get; set; }
        public long OdooPartnerId { get; set; }
        public string UserDisplayName { get; set; }
        public string companySettingToUpdate { get; set; }
        /// <summary>
        /// Defaults to false when the incoming data omits it.
        /// </summary>
        public bool useNewVerify { get; set; }
    }

    public class RecaptchaViewModel
    {
        public bool success { get; set; } // true|false
    }
}
