/*
 * One reseller's profile and login account: country, company and contact details, pricing and
 * priority kept as strings, user and display names, password fields, and activation and
 * file-permission flags.
 */
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class ResellerViewModel
    {
        public long ID { get; set; }
        public string CountryId { get; set; }
        public string CountryName { get; set; }

        public string UrlDisplay { get; set; }
        public string ResellerCompanyName { get; set; }
        public string ContactPerson { get; set; }
        public string Address { get; set; }
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public string Description { get; set; }
        public string MSRP { get; set; }
        public string Url { get; set; }
        public string ResellerPrice { get; set; }
        public string Priority { get; set; }
        public string LogoURL { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        /// <summary>
        /// Password, HashedPassword and Salt are three independent strings; this type derives none
        /// of them from another.
        /// </summary>
        public string Password { get; set; }
        public string HashedPassword { get; set; }
        public string Salt { get; set; }
        /// <summary>
        /// An int here, while other view models carry the role as a string.
        /// </summary>
        public int UserRole { get; set; }
        public bool IsActivated { get; set; }
        public bool IsAuthorizedToFile { get; set; }

        public long OdooPartnerID { get; set; }
    }
}
