/*
 * Holds reseller lookups: the details returned for each reseller, and requests keyed by company
 * (server GUID and company ID), by counter (serial and company serial), or by both lists together.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class ResellerDetailsViewModel
    {
        public long CompanyId { get; set; }
        /// <summary>
        /// These four strings start empty rather than null, while CompanySerial and Serial have no
        /// initializer and start as null.
        /// </summary>
        public string ServerGuid { get; set; } = "";
        public string ResellerName { get; set; } = "";
        public string ResellerEmail { get; set; } = "";
        public string SageReferenceId { get; set; } = "";

        public string CompanySerial { get; set; }
        public string Serial { get; set; }
        public long OdooPartnerId { get; set; }
        public long ResellerId { get; set; }

    }

    public class ByCompany
    {
        public string ServerGuid { get; set; }
        public long CompanyId { get; set; }
    }

    public class ByCounter
    {
        public string Serial { get; set; }
        public string CompanySerial { get; set; }
    }

    public class GetByCounterRequest
    {
        public List<ByCounter> counterList { get; set; }
    }
        public class GetResellerListRequest 
    {
        public List<ByCompany> companyList { get; set; }
        public List<ByCounter> counterList { get; set; }
    }

}
