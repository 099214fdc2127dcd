/*
 * Two data shapes for a support portal access token that carry mostly the same fields. They differ
 * in type: RootObject holds the dates as strings, the IDs as int rather than long and SiteIDs as
 * object, and it adds odooUserId.
 */
using System;

namespace TormeTo.Controllers
{
    public class testSupportPortalAccessToken
    {
        public System.Guid AccessToken1 { get; set; }
        public System.DateTime CreatedDateTime { get; set; }
        public System.DateTime ExpiryDateTime { get; set; }
        public string ServerGUID { get; set; }
        public long CompanyID { get; set; }
        public string SiteIDs { get; set; }
        public string UserName { get; set; }
        public string UserDisplayName { get; set; }
        public string UserEmailAddress { get; set; }
        public string ServerGUIDs { get; set; }
        public bool IsMeta { get; set; }
        public long ClientPortalUserID { get; set; }
        public string CompanyCode { get; set; }
    }

    public class RootObject
    {
        public Guid AccessToken1 { get; set; }
        /// <summary>
        /// These dates stay as raw strings, unlike the DateTime fields of
        /// testSupportPortalAccessToken, so any parsing has to happen wherever they are read.
        /// </summary>
        public string CreatedDateTime { get; set; }
        public string ExpiryDateTime { get; set; }
        public string ServerGUID { get; set; }
        /// <summary>
        /// An int here, against long in testSupportPortalAccessToken, so copying between the two
        /// can overflow for IDs above int.MaxValue.
        /// </summary>
        public int CompanyID { get; set; }
        public object SiteIDs { get; set; }
        public string UserName { get; set; }
        public string UserDisplayName { get; set; }
        public string UserEmailAddress { get; set; }
        public string ServerGUIDs { get; set; }
        public bool IsMeta { get; set; }
        public int ClientPortalUserID { get; set; }
        public string CompanyCode { get; set; }
        public long odooUserId { get; set; }
    }

}
