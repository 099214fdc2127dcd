/*
 * Issues, revokes and purges support-portal access tokens. GenerateSupportPortalAccessToken builds
 * a scoped request from the signed-in company and user, posts it as JSON to the central server
 * action endpoint and copies back the token on success. ClearSupportPortalToken reads the token
 * from the request cookie and asks the central endpoint to revoke it. The two database methods
 * delete rows from the support-portal accesstoken table, either every expired row or one matching
 * token value. Methods that return a response put the exception text in ErrorMessage, while the
 * void methods swallow any exception.
 */
using System;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Policy;
using TormeTo.ViewModel;
using System.Net;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using Microsoft.Web.Administration;
using RestSharp.Extensions;
using PushSharp.Core;
using System.Net.Http;
using CsvHelper.Configuration;
using CsvHelper;
using CsvHelper.TypeConversion;
using System.Net.NetworkInformation;
using MongoDB.Driver;
using RabbitMQ.Client;
using static TormeTo.Services.CompositeService.FFCompositeService;
using Telerik.Reporting;


namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region SupportPortal

        /// <summary>
        /// The response starts with IsSuccessful unset and only becomes successful when the central
        /// call reports success; a null company or user returns early with only an error message.
        /// </summary>
        public CreateSupportPortalTokenResponse GenerateSupportPortalAccessToken(Company c, User u, bool fromPartnerPortal = false, string serverGUIDList = null, Int64 odooUserId = 0)
        {
            CreateSupportPortalTokenResponse rsp = new CreateSupportPortalTokenResponse();

            try
            {
                if (c == null)
                {
                    rsp.ErrorMessage = "Empty company object, user isn't login";
                    return rsp;
                }

                if (u == null)
                {
                    rsp.ErrorMessage = "Empty user object, user isn't login";
                    return rsp;
                }

                ///push request to Central Server Action
                SupportPortalAccessTokenViewModel req = new SupportPortalAccessTokenViewModel();
                ServerIdentification si = serverIdentificationService.ThisServer();
                // Only accounts whose role is "user" load their granted branch list; every other
                // role gets an empty list, so no site restriction is sent for them.
                List<FFUserAccess> ffUserAccessList = u.UserRole == "user" ? ffUserAccessService.GetAllUserGrantedList(u.ID) : new List<FFUserAccess>();

                // The superadmin named "meta" is flagged IsMeta with every scope field blank or
                // zero. A partner-portal call sends only serverGUIDList. Any other call sends this
                // server's GUID, the company ID and code, and for role "user" the granted branch
                // IDs joined with "|", so branches 3 and 7 give "3|7".
                req = new SupportPortalAccessTokenViewModel {
                    IsMeta = u.UserRole == "superadmin" && u.UserName == "meta" ? true : false,
                    ServerGUIDs = u.UserRole == "superadmin" && u.UserName == "meta" ? "" : fromPartnerPortal ? serverGUIDList : "",
                    ServerGUID = u.UserRole == "superadmin" && u.UserName == "meta" ? "" : !fromPartnerPortal ? si.GUID : "",
                    CompanyID = u.UserRole == "superadmin" && u.UserName == "meta" ? 0 : fromPartnerPortal ? 0 : c.ID,
                    CompanyCode = u.UserRole == "superadmin" && u.UserName == "meta" ? "" : fromPartnerPortal ? "" : c.CompanyCode,
                    SiteIDs = u.UserRole == "superadmin" && u.UserName == "meta" ? "" : fromPartnerPortal ? "" : u.UserRole == "user" && ffUserAccessList.Count > 0 ? string.Join("|", ffUserAccessList.Select(s => s.BranchId).ToList()) : "",
                    UserName = u.UserName,
                    UserDisplayName = u.Name,
                    UserEmailAddress = u.Email,
                    ClientPortalUserID = u.ID,
                    odooUserId = odooUserId,
                    ProductType = 1
                };

                using (WebClient client = new WebClient())
                {
                    string url = CentralServerActionController + "GenerateSupportPortalToken_CSA";
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Encoding = System.Text.Encoding.UTF8;
                    // UploadString throws on a network failure or an error HTTP status, which
                    // lands in the catch below.
                    string responseString = client.UploadString(url, "POST", req.Serialize());

                    CreateSupportPortalTokenResponse rspCSA = responseString.Deserialize<CreateSupportPortalTokenResponse>();

                    // Only the token and the success flag are copied, so a failed central reply
                    // leaves ErrorMessage empty and IsSuccessful unset.
                    if (VariableExtension.IsNull(rspCSA) == false && rspCSA.IsSuccessful == true)
                    {
                        rsp.SupportPortalAccessToken = rspCSA.SupportPortalAccessToken;
                        rsp.IsSuccessful = rspCSA.IsSuccessful;
                    }
                }
            }
            catch (Exception ex)
            {
                rsp.ErrorMessage = Utility.ConvertModelToString(ex);
            }

            return rsp;
        }



        public void ClearSupportPortalToken()
        {
            try
            {
                System.Web.HttpCookie cookieSPAT = System.Web.HttpContext.Current.Request.Cookies["SupportPortalAccessToken"];
                // Constructing a Guid throws if the value is not a valid GUID, so a malformed
                // value stops the method before any request is sent; the round trip also puts the
                // token in the standard hyphenated form.
                string t = new Guid(cookieSPAT.Values["SupportPortalAccessToken"]).ToString();

                using (WebClient client = new WebClient())
                {
                    // The token travels in the query string of a GET request built with
                    // DownloadString.
                    string url = CentralServerActionController + "ClearSupportPortalToken_CSA?t=" + t;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Encoding = System.Text.Encoding.UTF8;
                    string responseString = client.DownloadString(url);

                    ClearSupportPortalTokenResponse rspCSA = responseString.Deserialize<ClearSupportPortalTokenResponse>();

                    if (VariableExtension.IsNull(rspCSA) == false && rspCSA.IsSuccessful == true)
                    {

                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        public void ClearAllExpiredSupportPortalToken()
        {
            try
            {
                SqlConnection conn = miscellaneousService.GetSupportPortalDBConnection();
                // The cutoff is UTC now, so ExpiryDateTime must be stored in UTC; a row expiring
                // exactly at the cutoff is kept because the comparison is strict.
                SqlCommand command = new SqlCommand("delete from accesstoken where ExpiryDateTime < @expiredDateTime;", conn);
                command.Parameters.AddWithValue("@expiredDateTime", DateTime.UtcNow);
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {

            }
        }

        public ClearSupportPortalTokenResponse ClearSupportPortalToken_CSA(string t)
        {
            ClearSupportPortalTokenResponse rsp = new ClearSupportPortalTokenResponse();

            try
            {
                SqlConnection conn = miscellaneousService.GetSupportPortalDBConnection();
                // The value is passed as a parameter rather than spliced into the SQL, and the
                // delete may match zero or more rows.
                SqlCommand command = new SqlCommand("delete from accesstoken where accesstoken=@accessTokenValue;", conn);
                command.Parameters.AddWithValue("@accessTokenValue", t);
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
                // Success is reported even when no row matched the token.
                rsp.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                rsp.ErrorMessage = Utility.ConvertModelToString(ex);
            }

            return rsp;
        }

        #endregion
    }
}
