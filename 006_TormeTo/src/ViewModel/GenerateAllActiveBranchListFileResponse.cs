/*
 * A MethodResponse that also returns the path of the generated branch-list file.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class GenerateAllActiveBranchListFileResponse : MethodResponse
    {
        public string BranchListFilePath { get; set; }
    }
}
