/*
 * Pairs a camera id with a flag; the flag is false until set.
 */
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class HasVerificationViewModel
    {
        public long FFCameraId { get; set; }
        public bool hasVerification { get; set; }
    }
}
