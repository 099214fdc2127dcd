/*
 * Reports whether an issue tracker export succeeded and the exported path.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ExportIssueTrackerResponse
    {
        public bool IsSuccessful { get; set; }
        public string ExportedPath { get; set; }
    };
}
