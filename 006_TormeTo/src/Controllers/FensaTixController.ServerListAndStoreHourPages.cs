/*
 * Serves JSON and page actions for a server dashboard and for store-hour reports, choosing data by
 * the signed-in user's role and company code read from MyHelper. The server actions map stored
 * server records to FFServerViewModel and derive a readable last-online time and an Online/Offline
 * status from the heartbeat timestamp. The report actions gather the user's cameras, collapse them
 * into a list of stores for ViewBag, and log a UserCPI page visit unless rendering for PDF. In PDF
 * mode they also parse the selected date and fill extra ViewBag values such as the financial week
 * or the weekday name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Configuration;
using FluentFTP;
using Ionic.Zip;
using Microsoft.Web.Administration;
using MongoDB.Driver;
using Quartz;
using Quartz.Impl;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using RestSharp;
using Telerik.Reporting.Drawing;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns the server list as JSON with GET allowed. The superadmin named meta gets the
        /// composite list filtered by tz and type. Other users get only servers tied to their
        /// company code, and tz and type are ignored for them.
        /// </summary>
        [HttpGet]
        public JsonResult GetServerList(int tz = 0, int type = 0)
        {
            if (MyHelper.Role == "superadmin" && MyHelper.UserName == "meta")
            {
                List<FFServerViewModel> ffServers = ffCompositeService.GetFFServerList(tz, type);
                return new JsonResult {Data = ffServers, JsonRequestBehavior = JsonRequestBehavior.AllowGet};                
            }
            else if(MyHelper.Role == "reseller")
            {
                // Resellers see servers matched on their company code as reseller. Status is
                // Offline when the current timestamp minus LastHeartBeat is 60 or more, so a
                // difference of 59 reads Online and 60 reads Offline. LastOnlineTime uses a
                // 12-hour clock with an AM/PM marker.
                List<FFServerViewModel> ffServers = ffServerService
                    .GetAllResellerServers(MyHelper.CompanyCode)
                    .Select(s => new FFServerViewModel()
                    {
                        ServerName = s.ServerName,
                        LastHeartBeat = s.LastHeartBeat,
                        ServerGUID = s.ServerGUID,
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        CompanyCode = s.CompanyCode,
                        LastOnlineTime = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("dd/MM/yyyy hh:mm:ss tt"),
                        Status = Utility.ConvertToTimestamp(DateTime.Now) - s.LastHeartBeat >= 60 ? "Offline" : "Online"
                    }).ToList();
                return new JsonResult {Data = ffServers, JsonRequestBehavior = JsonRequestBehavior.AllowGet};                
            }
            else
            {
                // Every other role gets the servers of its own company, mapped the same way as in
                // the reseller branch.
                List<FFServerViewModel> ffServers = ffServerService
                    .GetFFServerList(MyHelper.CompanyCode)
                    .Select(s => new FFServerViewModel()
                    {
                        ServerName = s.ServerName, 
                        LastHeartBeat = s.LastHeartBeat,
                        ServerGUID = s.ServerGUID,
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        CompanyCode = s.CompanyCode,
                        LastOnlineTime = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("dd/MM/yyyy hh:mm:ss tt"),
                        Status = Utility.ConvertToTimestamp(DateTime.Now) - s.LastHeartBeat >= 60 ? "Offline" : "Online"
                    }).ToList();
                return new JsonResult {Data = ffServers, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
            }
            
        }

        /// <summary>
        /// Returns server health data as JSON, or the plain strings "no passcode" or "wrong
        /// passcode". Any exception is caught, and its details are returned as the JSON data
        /// instead of an error status.
        /// </summary>
        [HttpGet]
        public JsonResult getServerHealthCheck(int tz = 0, string pc = "", string shc = "")
        {
            try
            {
                // The request passes this check when any passcode is supplied or shc is exactly
                // "1". An empty pc with any other shc falls through to the "no passcode" reply.
                if (pc != "" || shc == "1")
                {
                    // The expected passcode is the full text of a file under RCCPPATH, read on
                    // every call. A missing file throws, and the catch block reports it.
                    var path = RCCPPATH + @"FensaTix\s";
                    var serviceName = System.IO.File.ReadAllText(path);
                    var passCodes = new List<string>();
                    if (pc == serviceName || shc == "1")
                    {
                        // Only the superadmin named meta gets version comparison flags. Everyone
                        // else gets the plain company list below, even when shc skipped the
                        // passcode comparison.
                        if (MyHelper.Role == "superadmin" && MyHelper.UserName == "meta")
                        {
                            var ffServers = ffCompositeService.GetFFServerList(tz, 0);
                            // The server named FensaTix is the reference whose Version and
                            // SBVersion every listed server is compared against.
                            var meta = ffServers.Find(f => f.ServerName == "FensaTix");
                            foreach (var server in ffServers)
                            {
                                // Versions are compared as integers, so a reference Version of
                                // "12" and a server Version of "10" make CanFFCCPUpdate true. A
                                // server with an empty Version is never flagged. The reference
                                // server compares against itself and so is not flagged.
                                server.CanFFCCPUpdate = !string.IsNullOrEmpty(server.Version) && Convert.ToInt32(meta.Version) > Convert.ToInt32(server.Version);
                                server.CanSBUpdate = !string.IsNullOrEmpty(server.SBVersion) && Convert.ToInt32(meta.SBVersion) > Convert.ToInt32(server.SBVersion);
                            }
                            return new JsonResult {Data = ffServers, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
                        }
                        var serversHealthCheck = ffServerService
                            .GetFFServerList(MyHelper.CompanyCode)
                            .Select(s => new FFServerViewModel
                            {
                                ServerName = s.ServerName,
                                LastHeartBeat = s.LastHeartBeat,
                                ServerGUID = s.ServerGUID,
                                ResellerCompanyCode = s.ResellerCompanyCode,
                                CompanyCode = s.CompanyCode,
                                LastOnlineTime = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("dd/MM/yyyy hh:mm:ss tt"),
                                Status = Utility.ConvertToTimestamp(DateTime.Now) - s.LastHeartBeat >= 60 ? "Offline" : "Online"
                            }).ToList();
                        return new JsonResult {Data = serversHealthCheck, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
                    }
                    var wrongPassCodeMsg = "wrong passcode";
                    return new JsonResult{Data = wrongPassCodeMsg, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
                }
                var noPassCodeMsg = "no passcode";
                return new JsonResult{Data = noPassCodeMsg, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
            }
            catch (Exception e)
            {
                // Turns the exception into a message string so the caller still receives a JSON
                // reply.
                var msg = Utility.ProcessExceptionDetails(e);
                return new JsonResult{Data = msg, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
            }
        }

        /// <summary>
        /// Renders the page with no model or ViewBag values set in this action.
        /// </summary>
        public ActionResult OccupancyWeeklyReport()
        {
            return View();
        }

        /// <summary>
        /// Builds the store-hour report page. With pdf set and a branch chosen, it restricts
        /// cameras to that branch and computes the financial week of the start date.
        /// </summary>
        public ActionResult StoreHourReport(int branchId = -1, string start = "-1", string end = "-1", bool pdf = false)
        {
            List<FFCamera> cams;
            if(!pdf)
            {
                var userCpi = new UserCPI();
                userCpi.PageName = "StoreHourReport";
                userCPIService.Create(userCpi);
            }   
            if (branchId != -1)
            {
                if (pdf)
                {
                    // For PDF output, a non-superadmin may only request a branch of their own
                    // company; any other branch gets a 404.
                    if (MyHelper.Role != "superadmin" && !ffCompositeService.GetAllBranches(MyHelper.CompanyCode).Any(b => b.ID == branchId))
                        return HttpNotFound();
                    cams = ffCameraService.GetCameras(c=>c.BranchId == branchId).ToList();
                }
                else
                    cams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }                
            else
            {
                // With no branch chosen, a superadmin sees every camera and other roles see only
                // their company's cameras.
                if(MyHelper.Role == "superadmin")
                    cams = ffCompositeService.GetAllCameras().ToList();
                else
                {
                    cams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
            }                

            var storesList = new List<object>();

            var storesEntrance = new List<string>();

            string storeName = "";

            if (cams.Count != 0)
            {
                for (var i = 0; i < cams.Count; i++)
                {
                    var entrance = "";
                    var storeId = 0;
                    entrance = cams[i].BranchName;

                    // A store entry is added whenever a camera's branch name differs from the
                    // previous camera's, so only adjacent repeats collapse. Branch names A, A, B,
                    // A give three entries: A, B, A.
                    if (storeName != entrance)
                    {
                        storeName = cams[i].BranchName;
                        storesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = cams[i].BranchId.ToString(),
                            Name = storeName
                        });                        
                    }
                }
            }
            ViewBag.Stores = storesList;
            ViewBag.SelectedBranch = branchId;

            if(pdf)
            {
                // PDF mode needs branchId to resolve a branch and its company setting. start must
                // be in dd/MM/yyyy form, or ParseExact below throws.
                var tmpBranch = ffBranchService.GetBranch(branchId);
                var companySetting = companySettingService.GetCompanySetting(w=>w.CompanyId==tmpBranch.CompanyId);
                // company setting params default
                System.DayOfWeek startDay = DayOfWeek.Sunday;
                // company setting params default
                string[] finWeekType = new string[] { "1", "1" };
                if (companySetting != null)
                {
                    if (companySetting.FinancialWeekDate != null)
                        finWeekType = new string[] { companySetting.FinancialWeekDate};

                    // FirstDayOfWeek "Sunday" maps to 0, "Saturday" maps to 6, and any other
                    // value, including null, maps to Monday. Without a company setting the start
                    // day is also Monday, replacing the Sunday default above.
                    startDay = (DayOfWeek)(companySetting.FirstDayOfWeek == "Sunday" ? 0 :
                        companySetting.FirstDayOfWeek == "Saturday" ? 6 : 1);
                }
                else
                {
                    startDay = DayOfWeek.Monday;
                }
                DateTime selectedDate = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // The week number counts from the financial year start month and day that
                // GetFinancialWeekList finds for the selected date, using the chosen first
                // weekday.
                FinancialYearVM financialYear = GetFinancialWeekList( selectedDate, companySetting);
                ViewBag.week = Utility.GetWeekCount(selectedDate, financialYear.ThisYear.FinancialStartDate.Month, financialYear.ThisYear.FinancialStartDate.Day, startDay);
            }
            // The raw start and end strings go to the view unchanged, including the "-1" defaults.
            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;
            return View();
        }

        /// <summary>
        /// Builds the company-wide store-hour page for the selected date, with stores taken from
        /// the user's cameras and the regional tags of a company.
        /// </summary>
        public ActionResult CompanyStoreHourReport(string selectedDate = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            IEnumerable<FFCamera> cams  = null;
            List<FFCamera> tmpCams = null;
            if(!pdf)
            {
                var userCpi = new UserCPI();
                userCpi.PageName = "CompanyStoreHourReport";
                userCPIService.Create(userCpi);
            }              
            
            // Camera scope depends on role: superadmin sees all cameras, demo sees a fixed set of
            // camera IDs, and every other role sees its own company's cameras.
            if (MyHelper.Role == "superadmin")
                tmpCams = ffCompositeService.GetAllCameras().ToList();
            else if(MyHelper.Role=="demo")
            {
                List<long> ids = new List<long>();
                ids.Add(2);
                ids.Add(11);
                ids.Add(12);
                ids.Add(16);
                ids.Add(18);
                ids.Add(23);
                ids.Add(26);
                ids.Add(27);
                ids.Add(30);
                tmpCams = ffCameraService.GetCameras(c=>ids.Contains(c.ID)).ToList();
                
            }
            else
            {
                tmpCams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }              

            var storesList = new List<object>();

            var storesEntrance = new List<string>();
            string storeName = "";

            for (var i = 0; i < tmpCams.Count; i++)
            {
                var entrance = "";
                var storeId = 0;
                entrance = tmpCams[i].BranchName;

                // Uses the same adjacent-name grouping as StoreHourReport, so the store list
                // depends on the order in which the cameras come back.
                if (storeName != entrance)
                {
                    storeName = tmpCams[i].BranchName;
                    storesList.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = tmpCams[i].BranchId.ToString(),
                        Name = storeName
                    });                    
                }
            }
            ViewBag.Stores = storesList;

            DateTime today = DateTime.Now;            
            ViewBag.selectedDate = selectedDate;
            // Only PDF mode parses selectedDate, as dd/MM/yyyy with the current culture, to get
            // the weekday name. The "-1" default would throw here.
            if(pdf)
                ViewBag.day = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", null).ToString("dddd");
            ViewBag.pdf = pdf;
            
            // The region ID is percent-encoded for the view, so "a b&c" becomes "a%20b%26c".
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            if(pdf)
            {
                // In PDF mode a superadmin reads the tags of pdfCompanyCode, so the report can
                // show another company's regions. Other roles always use their own company code.
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.Role == "superadmin" ? pdfCompanyCode : MyHelper.CompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }
            
            return View();
        }

        /// <summary>
        /// Renders the page with no model or ViewBag values set in this action.
        /// </summary>
        public ActionResult CrossShopWeeklyReport()
        {
            return View();
        }

    }
}
