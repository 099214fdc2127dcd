/*
 * Describes the records behind scheduled and manual report emails. It has two near-identical
 * email-report rows, schedule listing rows, an empty type, the inputs gathered for rendering a
 * report, and a request whose unset fields are left out of its JSON. Only ManualSendEmailGenericVM
 * carries attributes that change behaviour; the other classes are plain property bags.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

namespace TormeTo.ViewModel
{
    public class FFEmailReportViewModel
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string CompanyCode { get; set; }
        public long BranchId { get; set; }
        public int UserId { get; set; }
        public string Email { get; set; }
        public string BranchName { get; set; }
        public DateTime SendTime { get; set; }
    }
    /// <summary>
    /// Has the same fields as FFEmailReportViewModel plus ReportName, but SendTime is a string.
    /// Copying between the two needs SendTime converted.
    /// </summary>
    public class FFEmailReportViewModel2
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string CompanyCode { get; set; }
        public long BranchId { get; set; }
        public int UserId { get; set; }
        public string Email { get; set; }
        public string BranchName { get; set; }
        public string ReportName { get; set; }
        public string SendTime { get; set; }
    }
    /// <summary>
    /// The types are mixed: ReportID is int where the email rows use long, Download is long, Edit
    /// is int and Delete is a string.
    /// </summary>
    public class EmailSchedules
    {
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        public string EmailSchedule { get; set; }
        public string ReportFormat { get; set; }
        public string Recipient { get; set; }
        public long Download { get; set; }
        public int Edit { get; set; }
        public string Delete { get; set; }
        public string Group { get; set; }
        public int branchReport { get; set; }
    }

    /// <summary>
    /// Has no members, so it can be used as a type but carries no data.
    /// </summary>
    public class telerikReportVM
    {
        
    }

    /// <summary>
    /// Collects one report job's inputs in one object: the scheduled email entity, the page, a
    /// prebuilt parameter string, report path, token, company, branch and user details, and a list
    /// of processRunning entries.
    /// </summary>
    public class phantomJSReportVM
    {
        public ScheduledEmail se { get; set; }
        public Pages p { get; set; }
        public string paramString { get; set; }
        public string reportPath { get; set; }
        public string token { get; set; }
        public string companyName { get; set; }
        public string branchName { get; set; }
        public string username { get; set; }
        public string userRole { get; set; }
        public List<processRunning> processes { get; set; }
    }

    public class ManualSendEmailGenericVM
    {
        /// <summary>
        /// When serializing, Json.NET omits a property whose value equals its DefaultValue. For
        /// example, pageId 0 or startDate "" is left out of the JSON. The attribute does not assign
        /// the value, so a new instance, or one read from JSON that lacks a field, still holds null
        /// for its strings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue(0)]
        public int pageId { get; set; }
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue("")]
        public string startDate { get; set; }
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue("")]
        public string endDate { get; set; }
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue("")]
        public string startDate2 { get; set; }
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue("")]
        public string endDate2 { get; set; }
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue("")]
        public string branchName { get; set; }
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue(0)]
        public int branchId { get; set; }
        /// <summary>
        /// regionId is a string while branchId is an int; an empty regionId is omitted the same
        /// way.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        [System.ComponentModel.DefaultValue("")]
        public string regionId { get; set; }
    }
}
