/*
 * Carries an access token GUID, an origin URL string and a ticket identifier together.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class AuthorizeViewModel
    {
        public Guid accessToken { get; set; }
        public string originURL { get; set; }
        public string ticketID { get; set; }
    }
}
