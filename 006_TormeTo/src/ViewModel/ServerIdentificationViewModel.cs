/*
 * Identifies a server by name, GUID and company codes, with version strings and a ShouldUpdate
 * flag.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ServerIdentificationViewModel
    {
        public string ServerName { get; set; }
        public string GUID { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        public bool ShouldUpdate { get; set; }
        public string Version { get; set; }
        public string SBVersion { get; set; }
    }
}
