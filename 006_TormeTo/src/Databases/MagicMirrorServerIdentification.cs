/*
 * Holds one row of server identity and settings: name, address, a GUID kept as a string, company
 * codes and several status or configuration strings, keyed by a long ID.
 */
namespace TormeTo.Databases
{
    public partial class MagicMirrorServerIdentification
    {
        public long ID { get; set; }
        public string ServerName { get; set; }
        public string GUID { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        public bool ShouldUpdate { get; set; }
        public string ServerAddress { get; set; }
        public string AggregationStatus { get; set; }
        public string EmailAddress { get; set; }
        public string FirmwareReleaseStatus { get; set; }
        public string PageAccess { get; set; }
        /// <summary>
        /// GUID above is a string rather than System.Guid, so code must parse it or compare it as
        /// text.
        /// </summary>
        public string counterFirmwareReleaseConfig { get; set; }
        public string counterBetaFirmwareReleaseConfig { get; set; }
        public string CounterSoftPatchReleaseStatus { get; set; }
    }
}
