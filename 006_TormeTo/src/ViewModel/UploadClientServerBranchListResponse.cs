/*
 * Adds no members, so it carries only what MethodResponse defines, under its own type name.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class UploadClientServerBranchListResponse : MethodResponse
    {

    }
}
