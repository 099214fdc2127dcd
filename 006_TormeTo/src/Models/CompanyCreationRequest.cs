/*
 * Plain class with no attributes that tracks one company-creation request, from the requesting
 * user's name and email through boolean progress flags: created, partner ID updated, details
 * confirmed, account created and resend activation. Both nullable timestamps stay null until
 * something sets them. Message holds free text, CustomerDetails holds a string payload, and the
 * reseller and account-manager links are numeric IDs.
 */
using System;

namespace TormeTo.Models
{
    public class CompanyCreationRequest
    {
        public long Id { get; set; }
        public string ServerGuid { get; set; }
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        public string UserDisplayName { get; set; }
        public string UserEmailAddress { get; set; }
        public bool IsCreated { get; set; }
        public DateTime? CreateDateTime { get; set; }
        public long OdooPartnerId { get; set; }
        public long ResellerId { get; set; }
        public bool IsOdooPartnerIdUpdated { get; set; }
        public bool IsDetailsConfirmed { get; set; }
        public string Message { get; set; }
        public bool IsSageAccountCreated { get; set; }
        public string CustomerDetails { get; set; }
        public bool ShouldResendActivationEmail { get; set; }
        public bool IsResellerAccount { get; set; }
        public long AccountManagerId { get; set; }
        public string SalesOrderId { get; set; }
        public string SageReferenceId { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }
    }
}
