/*
 * Plain data holders for analytics charts. AnalyticsQueryString carries the request's filter
 * values, AnalyticsMet holds one measured point, and AnalyticsData holds a whole chart series.
 * AnalyticsData and AnalyticsMet both link to DrillDown records, which are declared with the
 * heatmap view models. None of the classes contain logic.
 */
using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class AnalyticsData
    {
        public string BranchName { get; set; }
        public string GraphName { get; set; }
        public List<DrillDown> DrillDowns { get; set; }
        public bool OutValue { get; set; }
        public string Xaxis { get; set; }
        public string Yaxis { get; set; }
        /// <summary>
        /// Nothing here ties the length of Date to the lengths of the Data through Data5 arrays, so
        /// index alignment between them is kept only by the code that fills them.
        /// </summary>
        public string[] Date { get; set; }
        public Double[] Data { get; set; }
        public Double[] Data1 { get; set; }
        public Double[] Data2 { get; set; }
        public Double[] Data3 { get; set; }
        public Double[] Data4 { get; set; }
        public Double[] Data5 { get; set; }
        public string graphType { get; set; }
        /// <summary>
        /// compare1 has the same type as its owner, so a comparison series can itself nest another
        /// comparison; it stays null unless set.
        /// </summary>
        public AnalyticsData compare1 { get; set; }
        public string date { get; set; }
        public bool isCashConverter { get; set; }
        public bool showOut { get; set; }
        public Boolean IsVerified { get; set; }

        public int param { get; set; }
    }

    public class AnalyticsQueryString
    {
        public string start { get; set; }
        public string end { get; set; }
        public string range { get; set; }
        public string parameter { get; set; }
        public string type { get; set; }        
        public string cameraId { get; set; }
        public string branchId { get; set; }
        public string selectedRegionID { get; set; }
        public string compare { get; set; }
        public string Dashboard { get; set; }
        /// <summary>
        /// Unlike its neighbours this is an int rather than a string, so a new instance starts at 0
        /// while the string members start as null.
        /// </summary>
        public int showOutValue { get; set; }
        public string corridor { get; set; }
        public string zone { get; set; }
        public string companyid { get; set; }

        public string selectedMode { get; set; }

        public string area { get; set; }

    }

    public class AnalyticsMet
    {
        public DateTime ValueDateTimeDT { get; set; }
        public string ValueDateTime { get; set; }
        public Double ValueIn { get; set; }
        public Double ValueOut { get; set; }
        public double rate { get; set; }
        public double third { get; set; }
        public string date { get; set; }
        public DrillDown DrillDown { get; set; }
        public double TotalCrossShopperPercentage { get; set; }
        public double NonCrossShopperPercentage { get; set; }

    }
}
