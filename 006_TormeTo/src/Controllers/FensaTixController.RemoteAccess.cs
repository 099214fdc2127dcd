using System;
using System.Security.Cryptography;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Stand-in for opening a remote-access (VPN) account on the remote-access server, which is
        /// not part of this product: it records a new account for the signed-in company, a user
        /// name from the company code and a random password, valid for 7 days. The company's
        /// remote access is then the grant expiring last (GetRemoteAccessbyCompanyCode). Returns
        /// 0 when the account is recorded.
        /// </summary>
        public int CreateSEAccount()
        {
            var bytes = new byte[9];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            var now = DateTime.Now;
            ffRemoteAccessService.CreateRemoteAccess(new FFRemoteAccess
            {
                UserName = (MyHelper.CompanyCode ?? "").ToLower() + "-remote",
                Password = Convert.ToBase64String(bytes),
                dateCreated = now,
                dateExpired = now.AddDays(7),
                companyCode = MyHelper.CompanyCode
            });
            return 0;
        }
    }
}
