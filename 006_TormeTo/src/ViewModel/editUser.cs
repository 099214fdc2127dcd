using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The posted edit of a recipient group: its new name and the full list of its addresses.
    /// </summary>
    public class editUser
    {
        public string name { get; set; }
        public List<string> email { get; set; }
    }
}
