/*
 * Static accessors that read the current user's details from the forms identity name, a single
 * string whose fields are separated by '|'. Index 0 is the user name, 1 the name, 2 the company
 * code, 3 the email, 4 the role, 5 the company name, 6 to 9 booleans, 10 the language, and 11 to
 * 13 optional extra fields. UserName and CompanyCode first check a "Pass" query-string token
 * decrypted with Utility.DecryptAccessToken, so a request without a login can still carry
 * identity. Each accessor returns an empty string or false when there is no HttpContext or the
 * request is unauthenticated.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace TormeTo.Helper
{
    public class MyHelper
    {
        public static string UserName
        {
            get
            {
                string username = "";
                if (HttpContext.Current != null && !string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["Pass"]))
                {
                    // A '+' in a query-string value is decoded as a space, so spaces are turned
                    // back into '+' before decryption. A token that does not decrypt to an object
                    // yields an empty user name, with no fallback to the login.
                    AccessToken accToken = Utility.DecryptAccessToken(HttpContext.Current.Request.QueryString["Pass"].Replace(" ", "+"));
                    username = accToken.IsNull() ? "" : accToken.UserName;
                }
                else if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    // The token takes priority: when Pass is present the login identity is not
                    // consulted, even for an authenticated user.
                    username = HttpContext.Current.User.Identity.Name.Split('|')[0];
                }
                return username;
            }
        }

        public static string Name
        {
            get
            {
                string name = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    name = HttpContext.Current.User.Identity.Name.Split('|')[1];
                }
                return name;
            }
        }

        public static string CompanyCode
        {
            get
            {
                string compcode = "";
                string token = HttpContext.Current != null ? HttpContext.Current.Request.QueryString["Pass"] : null;
                // Unlike UserName, a token that does not decrypt falls through to the
                // authenticated identity. The token is decrypted a second time on the next line to
                // read its company code.
                if (HttpContext.Current != null && !string.IsNullOrEmpty(token) && Utility.DecryptAccessToken(token.Replace(" ", "+")) != null) //public access
                {
                        compcode = Utility.DecryptAccessToken(HttpContext.Current.Request.QueryString["Pass"].Replace(" ", "+")).CompanyCode;
                }
                else if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    // Fields 0 to 10 are read without a length check, so the identity name must
                    // contain at least that many fields for these getters to succeed.
                    compcode = HttpContext.Current.User.Identity.Name.Split('|')[2];
                }
                return compcode;
            }
        }

        public static string Email
        {
            get
            {
                string email = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    email = HttpContext.Current.User.Identity.Name.Split('|')[3];
                }
                return email;
            }
        }

        public static string Role
        {
            get
            {
                string role = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    role = HttpContext.Current.User.Identity.Name.Split('|')[4];
                }
                return role;
            }
        }

        public static string CompanyName
        {
            get
            {
                string _cname = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    _cname = HttpContext.Current.User.Identity.Name.Split('|')[5];
                }
                return _cname;
            }
        }

        public static bool NurseryCam
        {
            get
            {
                bool _cname = false;
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    // Convert.ToBoolean accepts only "True" or "False", in any case; any other
                    // text throws FormatException.
                    _cname = Convert.ToBoolean(HttpContext.Current.User.Identity.Name.Split('|')[6]);
                }
                return _cname;
            }
        }

        public static bool RetailCam
        {
            get
            {
                bool _cname = false;
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    _cname = Convert.ToBoolean(HttpContext.Current.User.Identity.Name.Split('|')[7]);
                }
                return _cname;
            }
        }

        public static bool MagicMirror
        {
            get
            {
                bool _cname = false;
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    _cname = Convert.ToBoolean(HttpContext.Current.User.Identity.Name.Split('|')[8]);
                }
                return _cname;
            }
        }
        public static bool FensaTix
        {
            get
            {
                bool _cname = false;
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    _cname = Convert.ToBoolean(HttpContext.Current.User.Identity.Name.Split('|')[9]);
                }
                return _cname;
            }
        }
        public static string Language
        {
            get
            {
                string _cname = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    _cname = Convert.ToString(HttpContext.Current.User.Identity.Name.Split('|')[10]);
                }
                return _cname;
            }
        }
        public static string AccType
        {
            get
            {
                string _cname = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    // Fields 11 to 13 are optional. The length test returns an empty string for
                    // identities written with fewer fields.
                    if (HttpContext.Current.User.Identity.Name.Split('|').Length > 11) { 
                        _cname = Convert.ToString(HttpContext.Current.User.Identity.Name.Split('|')[11]);
                    }
                }
                return _cname;
            }
        }
        public static string defaultPage
        {
            get
            {
                string _cname = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    if (HttpContext.Current.User.Identity.Name.Split('|').Length > 12) { 
                        _cname = Convert.ToString(HttpContext.Current.User.Identity.Name.Split('|')[12]);
                    }
                }
                return _cname;
            }
        }

        public static string extReport
        {
            get
            {
                string _cname = "";
                if (HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated)
                {
                    if (HttpContext.Current.User.Identity.Name.Split('|').Length > 13)
                    {
                        _cname = Convert.ToString(HttpContext.Current.User.Identity.Name.Split('|')[13]);
                    }
                }
                return _cname;
            }
        }
        public static bool IsMeta
        {
            // True only for that exact user name together with the exact role "superadmin". Both
            // comparisons are case-sensitive, and the user name may come from a Pass token.
            get { return UserName == "meta" && Role == "superadmin"; }
        }
        /// <summary>
        /// For example, a server whose local zone is UTC+5:30 gives 330 and one at UTC−5 gives
        /// −300. Daylight saving is applied for the current instant.
        /// </summary>
        public static int OffSetMinute => (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes; // the viewer's UTC offset: no user zone is kept, so the server's
    }
}
