using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// ChildCompanyList holds the companies under this one when it is a parent.
    /// </summary>
    public class ParentCompanyViewModel
    {
        //value = those with no parent company
        public bool IsParentCompany { get; set; }
        public List<Company> ChildCompanyList { get; set; }
    }
}
