/*
 * Carries a counter-management list filter that extends TableFilterViewModel with parallel
 * search-term and filter lists, branch and company names, the fields offered for filtering and a
 * loosely typed search object.
 */
using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterManagementListFilter : TableFilterViewModel
    {
        public List<String> SearchTerm { get; set; }
        public List<String> FilterField { get; set; }
        public List<String> FilterList { get; set; }
        public String BranchName { get; set; }
        /// <summary>
        /// Starts as false, so a filter built without setting it is marked as not coming through an
        /// API.
        /// </summary>
        public bool isApi { get; set; } = false;
        public String CompanyName { get; set; }
        public List<PropertyViewModel> FilterableFieldList { get; set; }
        public Object SearchObj { get; set; }
    }
}
