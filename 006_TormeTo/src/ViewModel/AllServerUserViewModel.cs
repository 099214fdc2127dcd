namespace TormeTo.ViewModel
{
    /// <summary>
    /// A row of AllServerUser as the central server lists it (mapped field by field).
    /// </summary>
    public class AllServerUserViewModel
    {
        public long ID { get; set; }
        public string ServerGUID { get; set; }
        public long UserID { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string UserRole { get; set; }
        public long CompanyID { get; set; }
        public string CompanyCode { get; set; }
        public bool IsDeleted { get; set; }
    }
}
