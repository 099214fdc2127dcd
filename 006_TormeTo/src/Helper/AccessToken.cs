/*
 * Plain property bag for one session's details: company, branch, camera, user, role and language
 * strings, plus an int extReport.
 */
namespace TormeTo.Helper
{
    public class AccessToken
    {
        public string CompanyCode { get; set; }
        public string BranchCode { get; set; }
        public string CameraName { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public string Role { get; set; }
        public string Language { get; set; }
        public int extReport { get; set; }
    }
}
