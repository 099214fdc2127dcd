/*
 * Two plain holders: a triple of column-name, option and value strings, and a server GUID with
 * company and branch ID lists.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class DynamicQueryObject
    {
        public string columnName { get; set; }
        public string option { get; set; }
        public string value { get; set; }
    }

    public class SpecificCompanyOrSiteCounterList
    {
        public string ServerGuid { get; set; }
        public List<long> CompanyIdList { get; set; }
        public List<long> BranchIdList { get; set; }
    }

    
}
