
/*
 * Identifies a server by GUID and name, along with company codes, a contact email and release
 * status strings. Through IDatabaseModelInterface it maps to the fixed table name
 * "ServerIdentifications".
 */
namespace QuadeVia.ViewModel
{
    public class ServerIdentification : IDatabaseModelInterface
    {
        public string GUID { get; set; }
        public string ServerName { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        public string AggregationStatus { get; set; }
        public string EmailAddress { get; set; }
        public string FirmwareReleaseStatus { get; set; }
        public string CounterSoftPatchReleaseStatus { get; set; }
        public string TableName { get { return "ServerIdentifications"; } }
    }
}
