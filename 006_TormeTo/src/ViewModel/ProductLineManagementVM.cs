/*
 * One feature request record: subject, message, image reference, a reply comment, status and
 * version strings, a creation date kept as a string, and the owning company ID.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ProductLineManagementVM
    {
        public long ID { get; set; }
        public string featureRequestSubject { get; set; }
        public string featureRequestMessage { get; set; }
        public string featureRequestImage { get; set; }
        public string fensaTixComment { get; set; }
        public string requestStatus { get; set; }
        public string featureRequestVersion { get; set; }
        public string createdDate { get; set; }
        public long companyID { get; set; }
    }
}
