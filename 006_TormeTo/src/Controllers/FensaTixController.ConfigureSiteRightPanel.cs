/*
 * Builds the data for the site configuration right panel and puts it in ViewBag. Access is checked
 * at company level first, and again at site level when a branch is given; a failed check redirects
 * to counter management. With no branch, only the company's tags (and, for fast allocation, the
 * FensaTix companies) are loaded and the default full view is returned. With a branch, that site's
 * hours, special dates, tags, counter flags, date format and IT settings are loaded and the right
 * panel partial is returned. Any exception is logged to a text file and still ends in the partial
 * view.
 */
using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Helper;
using System.Drawing.Imaging;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using MongoDB.Driver;
using MongoDB.Bson;
using System.Dynamic;
using System.Web;
using Ionic.Zip;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Security.Principal;
using CsvHelper;
using System.Transactions;
using System.Security.Policy;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Interop;
using RestSharp;

using System.Net.Http;
using TormeTo.Services;
using Microsoft.Web.Administration;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The attribute skips the framework's login check for this action. Access is decided
        /// inside the method by the IsUserAuthorized calls.
        /// </summary>
        [AllowAnonymous]
        public ActionResult ConfigureSite_RightPanel(long companyID = 0, long branchID = 0, bool fastAllocate = false)
        {
            try
            {
                // This company-level result is used only when branchID is 0. A non-zero branchID
                // replaces it with the site-level check further down.
                var authorize = ffCompositeService.IsUserAuthorized("company", 0, 0, companyID);
                FFBranch site = new FFBranch();
                List<FFBranchOperatingHourViewModel> siteOperatingHours = new List<FFBranchOperatingHourViewModel>();
                List<FFBranchSpecialOperatingHourViewModel> siteSpecOpeningHours = new List<FFBranchSpecialOperatingHourViewModel>();
                List<SiteTag> siteTags = new List<SiteTag>(), companySiteTags = new List<SiteTag>();
                // The company comes from MyHelper.CompanyCode, not from the companyID argument.
                // Its ID limits the branch list and picks the company setting used for date
                // formats.
                var thisCompany = companyService.GetCompany(MyHelper.CompanyCode);
                List<FFBranch> siteList = new List<FFBranch>();
                List<Company> companyList = new List<Models.Company>();
                List<ITSetting> itSettingList = new List<ITSetting>();
                // When fastAllocate is true, siteList stays empty, so the tag loops below collect
                // no company-wide tags and only the list of FensaTix companies is filled.
                if (!fastAllocate)
                {
                    siteList = ffBranchService.GetBranches(w => w.CompanyId == thisCompany.ID).ToList();
                }
                else
                {
                    // Only companies flagged FensaTix are listed, sorted by name, for the
                    // fast-allocate view.
                    companyList = companyService.GetMany(w => w.FensaTix == true).OrderBy(o => o.CompanyName).ToList();
                }
                if (branchID != 0)
                {
                    // check if user is authorized for accessing this specific site
                    authorize = ffCompositeService.IsUserAuthorized("site", 0, branchID, 0);

                    if (authorize == true)
                    {

                        site = ffBranchService.GetBranch(w => w.ID == branchID);
                        // Times are sent as 24-hour strings, so a start of 2:05 PM becomes
                        // "14:05".
                        siteOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchID)
                            .Select(s => new FFBranchOperatingHourViewModel
                            {
                                StringStartTime = s.StartTime.ToString("HH:mm"),
                                StringEndTime = s.EndTime.ToString("HH:mm"),
                                Day = s.Day,
                                isDayOff = s.isDayOff,
                            }).ToList();

                        // Special dates are sorted by their DateTime value, not by the
                        // formatted date string (e.g. "dd/MM/yyyy"), so 02/01/2024 comes after 31/12/2023.
                        var specDateSetting = companySettingService.GetCompanySetting(w => w.CompanyId == thisCompany.ID);
                        // A missing setting or "dateFirst" gives "dd/MM/yyyy". Any other stored
                        // value gives "MM/dd/yyyy", so 5 March 2024 shows as 05/03/2024 or
                        // 03/05/2024.
                        var specDateFormat = (specDateSetting == null || specDateSetting.DateFormat == "dateFirst") ? "dd/MM/yyyy" : "MM/dd/yyyy";
                        siteSpecOpeningHours = ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHour(branchID)
                            .Select(s => new FFBranchSpecialOperatingHourViewModel
                            {
                                ID = s.ID,
                                Date = s.Date,
                                BranchId = s.BranchId,
                                isDayOff = s.isDayOff,
                                StartTime = s.StartTime,
                                EndTime = s.EndTime,
                                StringDate = s.Date.ToString(specDateFormat),
                                StringStartTime = s.StartTime.ToString("HH:mm"),
                                StringEndTime = s.EndTime.ToString("HH:mm"),
                                Comment = s.Comment
                            })
                            .OrderBy(o => o.Date)
                            .ToList();

                        // Tags are gathered from every branch of the company, one query per
                        // branch. Tags with the same name on different branches are all kept.
                        foreach (var s in siteList)
                        {
                            var thisCompanySiteTags = new List<SiteTag>();
                            thisCompanySiteTags = siteTagService.GetSiteTags(w => w.branchID == s.ID).ToList();
                            siteTags.AddRange(thisCompanySiteTags);
                        }
                        siteTags = siteTags.OrderBy(o => o.tagName).ToList();

                        var branchSiteTags = new List<SiteTag>();
                        // Despite the variable names, the branch's own tags go into
                        // companySiteTags and the company-wide tags stay in siteTags. The ViewBag
                        // assignments below swap them back.
                        branchSiteTags = siteTagService.GetSiteTags(w => w.branchID == branchID).OrderBy(o => o.tagName).ToList();
                        companySiteTags.AddRange(branchSiteTags);
                    }
                    else
                    {
                        // A site the user may not access gets a redirect instead of the panel.
                        return RedirectToAction("CounterManagement", "FensaTix");
                    }

                    var thisSiteCompany = companyService.GetCompany(site.CompanyId);
                    ViewBag.siteCompanyCode = thisSiteCompany != null ? thisSiteCompany.CompanyCode : "";
                    var camList = ffCameraService.GetCameras(w => w.BranchId == branchID).ToList();

                    // haveCounter and haveVerifiedCounter are set only when the site has at least
                    // one camera. With no cameras, neither key is written to ViewBag.
                    if (camList.Count != 0)
                    {
                        var camIdList = camList.Select(s => s.ID).ToList();
                        // One verification report for any of the site's cameras is enough to mark
                        // the site as having a verified counter.
                        var cameraVerificationReport = ffVerificationStudyReportService.GetVerificationReportListByCameraIDList(camIdList);

                        if (cameraVerificationReport.Count != 0)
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
                    if (authorize == true)
                    {
                        // No site is chosen on this path, so the key code is blank and the IT
                        // setting list is empty.
                        ViewBag.keyCode = "";
                        foreach (var s in siteList)
                        {
                            List<SiteTag> thisCompanySiteTags = new List<SiteTag>();
                            thisCompanySiteTags = siteTagService.GetSiteTags(w => w.branchID == s.ID).ToList();
                            siteTags.AddRange(thisCompanySiteTags);
                        }

                        siteTags = siteTags.OrderBy(o => o.tagName).ToList();
                        ViewBag.companySiteTags = siteTags;

                        if (fastAllocate)
                        {
                            ViewBag.companyList = companyList;
                        }

                        ViewBag.itSettingList = itSettingList;
                        ViewBag.hasITSetting = false;
                        // This path returns the default view for the action, not the right panel
                        // partial returned at the end.
                        return View();
                    }
                    else
                    {
                        return RedirectToAction("CounterManagement", "FensaTix");
                    }
                }

                // The raw DateFormat value is passed to the view, not a format pattern.
                // "dateFirst" is the default when the company has no setting.
                string dateFormatToShow = "dateFirst";
                var thisCompany1 = companyService.GetCompany(MyHelper.CompanyCode);
                var thisCompanySetting = companySettingService.GetCompanySetting(w => w.CompanyId == thisCompany1.ID);
                if (thisCompanySetting == null)
                    dateFormatToShow = "dateFirst";
                else
                    dateFormatToShow = thisCompanySetting.DateFormat;

                ViewBag.siteDetails = site;
                ViewBag.siteOperatingHours = siteOperatingHours;
                ViewBag.siteSpecialOperatingHours = siteSpecOpeningHours;
                ViewBag.siteTags = companySiteTags;
                ViewBag.companySiteTags = siteTags;
                ViewBag.companyDateFormat = dateFormatToShow;
                // A null key code becomes an empty string for the view.
                ViewBag.keyCode = site.KeyCode != null ? site.KeyCode : "";
                ViewBag.MinDwellTime = site.MinDwellThreshold;
                ViewBag.MaxDwellTime = site.MaxDwellThreshold;
                var hasITSetting = false;
                // IT settings are matched on the site's key code only. A site without a key code
                // keeps the empty list, so hasITSetting stays false.
                if (site.KeyCode != null)
                {
                    itSettingList = itSettingService.GetITSettings(w => w.KeyCode == site.KeyCode).ToList();
                }
                if (itSettingList.Count != 0)
                {
                    hasITSetting = true;
                }
                ViewBag.itSettingList = itSettingList;
                ViewBag.hasITSetting = hasITSetting;
            }
            catch (Exception exc)
            {
                // The log file is named from the arguments; companyID 5 and branchID 12 give
                // "ConfigureSite-5-12" in the CPLog folder under Utility.Root().
                Utility.WriteToFile("ConfigureSite-" + companyID + "-" + branchID, Utility.ProcessExceptionDetails(exc), "txt", Utility.Root() + "RccpBackup\\Tools\\CPLog\\");
            }

            // Reached after the branch path finishes or after a caught exception. In the exception
            // case, ViewBag holds only the keys set before the failure.
            return PartialView("~/Views/RightPanel/ConfigureSite.cshtml");
        }
    }
}
