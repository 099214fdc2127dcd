namespace TormeTo.ViewModel
{
    /// <summary>
    /// A row of AllServerCompany as the central server lists it (mapped field by field).
    /// </summary>
    public class AllServerCompanyViewModel
    {
        public long ID { get; set; }
        public string ServerGUID { get; set; }
        public string ServerGuidCompanyId { get; set; }
        public long CompanyID { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public bool IsTrialCustomer { get; set; }
        public long ResellerId { get; set; }
        public string SageReferenceId { get; set; }
        public string SuggestedReseller { get; set; }
    }
}
