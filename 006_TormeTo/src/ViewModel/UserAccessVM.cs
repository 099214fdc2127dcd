/*
 * Holds a list of branch IDs and a list of branch codes; both lists start null.
 */
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class UserAccessVM
    {
        public List<Int64> branchIds { get; set; }
        public List<String> branchCodes { get; set; }
    }
}
