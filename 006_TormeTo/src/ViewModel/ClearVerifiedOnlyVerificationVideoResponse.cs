/*
 * Adds a list of file name strings to a MethodResponse result.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ClearVerifiedOnlyVerificationVideoResponse : MethodResponse
    {
        public List<string> FileList { get; set; }
    }
}
