/*
 * Builds the configuration page for either an existing site (a branch) or a new one, passing
 * everything to the view through ViewBag. The caller's access is checked first against the company
 * and then, when a branchID is given, against that site. An unauthorised caller is redirected to
 * CounterManagement. With branchID 0, only the company's site tags and, for fast allocation, the
 * company list are loaded before returning early. With a branch, it loads the branch record,
 * weekly and special operating hours, tags, counter and verification flags, the date format, dwell
 * thresholds and IT settings. Any exception is logged to a file and the view is still returned,
 * holding whatever ViewBag values were set before the failure.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using System.Data.Entity;
using TormeTo.ViewModel;
using AutoMapper;
using Itenso.TimePeriod;
using CsvHelper;
using System.Net.Http;
using System.Net.Http.Headers;
using RabbitMQ.Client;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// AllowAnonymous bypasses the MVC authorization filter, so access depends entirely on the
        /// IsUserAuthorized checks made inside the action.
        /// </summary>
        [AllowAnonymous]
        public ActionResult ConfigureSite(long companyID = 0, long branchID = 0, bool fastAllocate = false)
        {
            try
            {
                // This company-level result decides the new-site path; for a branch request it is
                // replaced by the site-level check below.
                var authorised = ffCompositeService.IsUserAuthorized("company", 0, 0, companyID);
                var siteDetail = new FFBranch();

                var siteOperatingHours = new List<FFBranchOperatingHourViewModel>();
                var siteSpecialOperatingHours = new List<FFBranchSpecialOperatingHourViewModel>();
                var companySiteTags = new List<SiteTag>();
                var siteTags = new List<SiteTag>();
                // The logged-in company drives both the branch list used for tag suggestions and
                // the date format of the special hours.
                var thisCompany = companyService.GetCompany(MyHelper.CompanyCode);  //Get Company Information
                var companyList = new List<FFBranch>();
                var companyListAlloc = new List<Company>();
                var itSettingList = new List<ITSetting>();
                // Exactly one of the two lists is filled: own company branches for tag
                // suggestions, or every FensaTix company for fast allocation. The unused one stays
                // empty, so with fastAllocate the company tag list ends up empty.
                if (!fastAllocate)
                {
                    companyList = ffBranchService.GetBranches(w => w.CompanyId == thisCompany.ID).ToList();
                }
                else
                {
                    companyListAlloc = companyService.GetMany(w => w.FensaTix == true).OrderBy(o => o.CompanyName).ToList();
                }

                if (branchID != 0)
                {
                    // A site request is authorised by branch alone, whatever companyID was passed.
                    authorised = ffCompositeService.IsUserAuthorized("site", 0, branchID, 0);
                    var companyListHost = new List<Company>();
                    var companyListUser = new List<Company>();
                    if (authorised)
                    {
                        siteDetail = ffBranchService.GetBranch(w => w.ID == branchID);                        
                        // Sorting by Day and then StartTime keeps several slots on the same day in
                        // time order; times are shown in 24-hour form, so a 2:30 pm start becomes
                        // 14:30.
                        siteOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchID)
                            .Select(s => new FFBranchOperatingHourViewModel()
                            {
                                StartTime = s.StartTime,
                                EndTime = s.EndTime,
                                StringStartTime = s.StartTime.ToString("HH:mm"),
                                StringEndTime = s.EndTime.ToString("HH:mm"),
                                Day = s.Day,
                                isDayOff = s.isDayOff
                            }
                            )
                            .OrderBy(o => o.Day)
                            .ThenBy(t=>t.StartTime)
                            .ToList();

                        siteSpecialOperatingHours = ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHour(branchID).Select(s => new FFBranchSpecialOperatingHourViewModel()
                        {
                            ID = s.ID,
                            Date = s.Date,
                            BranchId = s.BranchId,
                            isDayOff = s.isDayOff,
                            StartTime = s.StartTime,
                            EndTime = s.EndTime,
                            StringDate = s.Date.ToString(thisCompany.Setting == null || thisCompany.Setting.DateFormat == "dateFirst" ? "dd/MM/yyyy" : "MM/dd/yyyy"),
                            StringStartTime = s.StartTime.ToString("HH:mm"),
                            StringEndTime = s.EndTime.ToString("HH:mm"),
                            Comment = s.Comment,
                        }).OrderBy(o => o.Date).ToList();

                        // With fastAllocate this list is empty, so no company tags are collected.
                        foreach (var site in companyList)
                        {
                            var tags = new List<SiteTag>();
                            tags = siteTagService.GetSiteTags(w => w.branchID == site.ID).ToList();
                            companySiteTags.AddRange(tags);
                        }

                        // Tags from all branches are merged and sorted by name; the same tag name
                        // from different branches is kept once per branch.
                        companySiteTags = companySiteTags.OrderBy(o => o.tagName).ToList();

                        var siteTagList = new List<SiteTag>();
                        // Only this branch's own tags, sorted by name, become the selected tags.
                        siteTagList = siteTagService.GetSiteTags(w => w.branchID == branchID).AsEnumerable().OrderBy(o => o.tagName).ToList();
                        siteTags.AddRange(siteTagList);
                    }
                    else
                    {
                        return RedirectToAction("CounterManagement", "FensaTix");
                    }
                    var thisSite = companyService.GetCompany(siteDetail.CompanyId);
                    // The code of the company that owns the site, which can differ from the
                    // logged-in company.
                    ViewBag.siteCompanyCode = thisSite != null ? thisSite.CompanyCode : string.Empty;   //Company Code For Common Controller
                    var counters = ffCameraService.GetCameras(w => w.BranchId == branchID).ToList();
                    // Both counter flags are set only when the site has counters; otherwise they
                    // stay unset and read as null in the view.
                    if (counters.Count != 0)
                    {
                        var counterIdList = counters.Select(s => s.ID).ToList();
                        // A single lookup covers every counter on the site; any report at all
                        // marks the site as having a verified counter.
                        var verifiedReport = ffVerificationStudyReportService.GetVerificationReportListByCameraIDList(counterIdList); 
                        if (verifiedReport.Count != 0)
                        {
                            ViewBag.haveVerifiedCounter = true;
                        }
                        else
                        {
                            ViewBag.haveVerifiedCounter = false;
                        }
                        ViewBag.haveCounter = true;
                    }
                }
                else
                {
                    if (authorised)
                    {
                        // A new site has no key code yet.
                        ViewBag.keyCode = "";

                        foreach (var site in companyList)
                        {
                            var tags = new List<SiteTag>();
                            tags = siteTagService.GetSiteTags(w => w.branchID == site.ID).ToList();
                            companySiteTags.AddRange(tags);
                        }

                        companySiteTags = companySiteTags.OrderBy(o => o.tagName).ToList();

                        ViewBag.companySiteTags = companySiteTags;  //Pass Site List
                        if (fastAllocate)
                        {
                            ViewBag.companyList = companyListAlloc; //Pass Company List
                        }
                        // Still the empty list created above, because IT settings are looked up
                        // only by an existing site's key code.
                        ViewBag.itSettingList = itSettingList;  //Load IT Setting List
                        ViewBag.hasITSetting = false;
                        return View();
                    }
                    else
                    {
                        return RedirectToAction("CounterManagement", "FensaTix");
                    }
                }


                // This format comes from the separate company-setting record, not from
                // thisCompany.Setting. A missing record falls back to "dateFirst".
                var dateFormat = "dateFirst";
                var enterprise = companyService.GetCompany(MyHelper.CompanyCode);                             //Find Login Company Record

                var selectCompanySetting = companySettingService.GetCompanySetting(w => w.CompanyId == enterprise.ID);  //Find Company Setting Record

                if (selectCompanySetting == null)
                    dateFormat = "dateFirst";
                else
                    dateFormat = selectCompanySetting.DateFormat;

                ViewBag.siteDetails = siteDetail;
                ViewBag.siteOperatingHours = siteOperatingHours;
                ViewBag.siteSpecialOperatingHours = siteSpecialOperatingHours;

                ViewBag.siteTags = siteTags;

                ViewBag.companySiteTags = companySiteTags;
                ViewBag.companyDateFormat = dateFormat;
                // A null key code reaches the view as an empty string.
                ViewBag.keyCode = siteDetail.KeyCode != null ? siteDetail.KeyCode : "";
                //Min Dwell Time Default and Max Dwell Time Default
                ViewBag.MinDwellTime = siteDetail.MinDwellThreshold;
                ViewBag.MaxDwellTime = siteDetail.MaxDwellThreshold;
                var hasITSetting = false;
                // IT settings are matched by key code, so a site without one gets an empty list
                // and hasITSetting stays false.
                if (siteDetail.KeyCode != null)
                {
                    itSettingList = itSettingService.GetITSettings(w => w.KeyCode == siteDetail.KeyCode).ToList();
                }

                if (itSettingList.Count != 0)
                {
                    hasITSetting = true;
                }
                ViewBag.itSettingList = itSettingList;
                ViewBag.hasITSetting = hasITSetting;
            }
            catch (Exception ex)
            {
                // The log file name embeds both ids, for example ConfigureSite-12-34. The
                // exception is swallowed, and control falls through to return the view.
                Utility.WriteToFile("ConfigureSite-" + companyID + "-" + branchID, Utility.ProcessExceptionDetails(ex), "txt", Utility.Root() + "RccpBackup\\Tools\\CPLog\\");
            }
            // Reached after a full site load or after a logged exception.
            return View();
        }
    }
}
