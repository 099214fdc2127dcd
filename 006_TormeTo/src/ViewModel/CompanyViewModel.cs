/*
 * Carries a company's identity, reseller code, export and display settings, site, zone and area
 * totals and its branches, with an offline threshold that the constructor sets to 60.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class CompanyViewModel
    {
        public long ID { get; set; }
        public string IDString { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// resellerCompanyCode and ResellerCompanyCode are two separate properties that differ only
        /// in case, so setting one leaves the other unchanged.
        /// </summary>
        public string resellerCompanyCode { get; set; }
        public DateTime UpdatedDateTime { get; set; }

        public long? UserID { get; set; }
        public string ExportCount { get; set; }
        public bool ShowOutValue { get; set; }
        public string ResellerCompanyCode { get; set; }

        /// <summary>
        /// Only code in the same assembly can set these totals.
        /// </summary>
        public int TotalSites { get; internal set; }

        public int TotalZones { get; internal set; }

        public int TotalAreas { get; internal set; }

        // Dashboard alert threshold
        public long counterOfflineThresholdMin { get; set; }

        public List<FFBranchViewModel> Branches { get; set; }

        public CompanyViewModel()
        {
            counterOfflineThresholdMin = 60;
        }
    }
}
