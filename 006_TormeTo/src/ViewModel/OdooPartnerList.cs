/*
 * Pairs a company serial with a partner record holding a name and an email.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class OdooPartnerList
    {
        public string companySerial { get; set; }
        public odooPartner partner { get; set; }
    }
    public class odooPartner {
        public string name { get; set; }
        public string email { get; set; }
    }
}
