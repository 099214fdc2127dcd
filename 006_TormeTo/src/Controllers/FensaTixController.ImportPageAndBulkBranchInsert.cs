/*
 * Serves the import page and inserts a batch of branches with their dependent records in one
 * transaction. Import looks up the current company's auto-import settings and passes flags to the
 * view; CounterFirmwareReleaseConfig renders an empty view model. BulkInsertBranch creates the
 * branches first, then reads them back to learn their generated IDs, which it uses to link
 * operating hours, special hours and site tags. It reports the outcome through a
 * BulkInsertResponse instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using CsvHelper;
using TormeTo.Services.MongoService;
using System.Transactions;
using System.Diagnostics;
using TormeTo.Services;
using TormeTo.App_Start;
using System.Net.Http;
using Newtonsoft.Json;
using Z.EntityFramework.Extensions;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region View Rendering
        public ActionResult Import(string Configuration = "no")
        {
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            List<AutoImportSetting> autoImportSettingList = AutoImportSettingService.GetMultipleAutoImportSetting(w => w.CompanyId == company.ID);
            // With no settings the view gets isExist false and no AutoImportSetting entry at all.
            if(autoImportSettingList.Count == 0)
            {
                ViewBag.isExist = false;
            }
            else
            {
                ViewBag.isExist = true;
                ViewBag.AutoImportSetting = autoImportSettingList;
            }

            // Only the exact lowercase "yes" sets isConfiguration; any other value, including the
            // default "no", leaves it unset rather than false.
            if (Configuration == "yes")
            {
                ViewBag.isConfiguration = true;
            }
            return View();
        }

        public ActionResult CounterFirmwareReleaseConfig()
        {
            CounterFirmwareReleaseConfigViewModel counterFirmwareReleaseConfigViewModel = new CounterFirmwareReleaseConfigViewModel();
            return View(counterFirmwareReleaseConfigViewModel);
        }
        #endregion

        #region Functional Method

        public BulkInsertResponse BulkInsertBranch(BulkInsertBranchVM BranchData, Company company)
        {
            BulkInsertResponse response = new BulkInsertResponse();
            // Required joins an ambient transaction if one exists, so every write below commits
            // together or not at all.
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                       new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    
                    ffBranchService.BulkCreateBranch(BranchData.BranchList);

                    // Branch IDs exist only after the insert, so the new rows are read back by
                    // code within this company.
                    List<string> BranchCodeList = BranchData.BranchList.Select(s => s.BranchCode).ToList();

                    List<FFBranch> NewlyCreatedBranchList = ffBranchService.GetBranches(w => w.CompanyId == company.ID && BranchCodeList.Contains(w.BranchCode)).ToList();

                    // Find returns null when a row's BranchCode matches no created branch, so
                    // reading .ID throws and the catch rolls back the whole batch. If a code
                    // occurs twice, Find takes the first matching branch.
                    List<FFBranchOperatingHour> bohs = BranchData.BranchOperatingHours.Select(s => new FFBranchOperatingHour()
                    {
                        BranchId = NewlyCreatedBranchList.Find(f => f.BranchCode == s.BranchCode && f.CompanyId == company.ID).ID,

                        StartTime = s.StartTime,
                        EndTime = s.EndTime,
                        Day = s.DayOfWeek,
                        isDayOff = s.IsDayOff
                    }).ToList();

                    // Every special hour is stored as a one-off entry with no recurrence.
                    List<FFBranchSpecialOperatingHour> sohs = BranchData.BranchSpecialOperatingHours.Select(s => new FFBranchSpecialOperatingHour()
                    {
                        BranchId = NewlyCreatedBranchList.Find(f => f.BranchCode == s.BranchCode && f.CompanyId == company.ID).ID,
                        Date = s.Date,
                        StartTime = s.StartTime,
                        EndTime = s.EndTime,
                        isDayOff = s.IsDayOff,
                        isRecurrence = false,
                        RecurrenceType = (int)SpecialOperatingHourRecurrenceType.None,
                        Comment = s.Comment
                    }).ToList();

                    List<SiteTag> siteTags = BranchData.SiteTagList.Select(s => new SiteTag()
                    {
                        branchID = NewlyCreatedBranchList.Find(f => f.BranchCode == s.BranchCode && f.CompanyId == company.ID).ID,
                        tagName = s.Tag,
                    }).ToList();

                    // IT settings carry BranchCode and BranchName instead of the new branch ID, so
                    // they need no lookup.
                    List<ITSetting> itSettings = BranchData.SiteITSettingList.Select(s => new ITSetting()
                    {
                        IsStaticIP = s.IsStaticIP,
                        IP = s.IP,
                        Port = s.Port,
                        Subnet = s.Subnet,
                        Gateway = s.Gateway,
                        DNS1 = s.DNS1,
                        DNS2 = s.DNS2,
                        isProxy = s.isProxy,
                        ProxyAddress = s.ProxyAddress,
                        ProxyPort = s.ProxyPort,
                        ProxyUsername = s.ProxyUsername,
                        ProxyPassword = s.ProxyPassword,
                        BranchCode = s.BranchCode,
                        BranchName = s.BranchName,
                        Server = s.Server,
                        KeyCode = s.KeyCode,
                        MTU = s.MTU
                    }).ToList();

                    // Operating hours are saved even when the list is empty, unlike the three
                    // guarded inserts below.
                    ffBranchOperatingHourService.CreateBranchOperatingHourBulk(bohs);

                    if (sohs.Count != 0)
                    {
                        ffBranchSpecialOperatingHourService.CreateBranchSpecialOperatingHourBulk(sohs);
                    }

                    if (siteTags.Count != 0)
                    {
                        siteTagService.CreateSiteTagBulk(siteTags);
                    }

                    if (itSettings.Count != 0)
                    {
                        itSettingService.CreateITSettingList(itSettings);
                    }

                    // Complete must follow every insert; leaving the scope without it discards all
                    // of them.
                    scope.Complete();
                    response.IsSuccess = true;
                }
                catch (Exception e)
                {
                    // Disposing without Complete rolls everything back. The using block disposes
                    // the scope again afterwards. The error detail joins the message and the stack
                    // trace with " | ".
                    scope.Dispose();
                    response.IsSuccess = false;
                    response.ErrorDetail = e.Message + " | " + e.StackTrace;
                }
            }
            // The method always returns a response, so callers must check IsSuccess.
            return response;
        }
        #endregion
    }
}
