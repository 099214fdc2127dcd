/*
 * Carries a single username string and nothing else.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class RemoveUserVM
    {
        public string username { get; set; }
    }
}
