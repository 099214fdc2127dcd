/*
 * Two actions live here. The first builds the sales conversion summary view from camera statistics
 * chosen by role and region, reads the company's settings for week start and financial year, and
 * puts week numbers in ViewBag. The second takes a firmware upload, rejects a duplicate stage name
 * or an MD5 mismatch, saves the file, and stores a camera version record with its linked firmware
 * stage. For every stage except "Commercial Release" it also picks the cameras that may receive
 * the update and writes them to a JSON file. Both actions use the class's shared service fields
 * and the session values on MyHelper.
 */
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// "-1" in start or end means no date was given. Only start is parsed here, and end is only
        /// handed on to the view.
        /// </summary>
        public ActionResult CompanySalesConversionSummary(string start = "-1", string end = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            FFStatisticViewModel ffStatisticViewModel = new FFStatisticViewModel();

            // A superadmin gets statistics for "ALL" companies with no region filter. Other roles
            // are limited to their own session company, and pdfCompanyCode is passed on only when
            // a region is selected.
            if (MyHelper.Role == "superadmin")
                ffStatisticViewModel = ffCompositeService.GetStatisticCameraNew("ALL", string.Empty, string.Empty);
            else
            {
                if (selectedRegionID != "")
                    ffStatisticViewModel = ffCompositeService.GetStatisticCameraNew(MyHelper.CompanyCode, selectedRegionID, pdfCompanyCode);
                else
                    ffStatisticViewModel = ffCompositeService.GetStatisticCameraNew(MyHelper.CompanyCode, string.Empty, string.Empty);
            }
            Company getCompany = new Company();
            // In PDF mode the company comes from the pdfCompanyCode parameter rather than the
            // session, so settings follow the company the report is printed for.
            if (pdf)
            {
                getCompany = companyService.GetCompany(pdfCompanyCode);
            }
            else
            {
                getCompany = companyService.GetCompany(MyHelper.CompanyCode);
            }
            // Settings are looked up by company ID. When no settings row exists, the defaults set
            // just below are used.
            CompanySetting getCobfig = companySettingService.GetCompanySetting(w => w.CompanyId == getCompany.ID);
            DayOfWeek FirstDayOfWeek = DayOfWeek.Sunday;
            int DowntimeCatMin = 15;
            int DowntimeCatMax = 30;
            string[] FinancialWeekDate = new string[] { "1", "1" };
            if(getCobfig != null)
            {
                // A stored value of 0 counts as unset and falls back to 15 or 30.
                DowntimeCatMin = getCobfig.DwellTimeCategoriesMin != 0 ? getCobfig.DwellTimeCategoriesMin : 15;
                DowntimeCatMax = getCobfig.DwellTimeCategoriesMax != 0 ? getCobfig.DwellTimeCategoriesMax : 30;
                // A stored date replaces the two-element default with a one-element array.
                if(getCobfig.FinancialWeekDate != null)
                    FinancialWeekDate = new string[] { getCobfig.FinancialWeekDate };
                // Only "Sunday" (0), "Saturday" (6) and "Friday" (5) are recognised. Any other
                // text, including null, gives 1 (Monday).
                FirstDayOfWeek = (DayOfWeek)(getCobfig.FirstDayOfWeek == "Sunday" ? 0 : getCobfig.FirstDayOfWeek == "Saturday" ? 6 : getCobfig.FirstDayOfWeek == "Friday" ? 5 : 1);
            }
            else
            {
                // Without settings the week starts on Monday, not on the Sunday set at
                // declaration.
                FirstDayOfWeek = DayOfWeek.Monday;
            }
            DateTime updateStartDate = new DateTime();
            FinancialYearVM financialVM = new FinancialYearVM();
            // Any value other than "-1" must match dd/MM/yyyy exactly, or ParseExact throws a
            // FormatException. For example, "05/03/2024" is 5 March 2024.
            if (start != "-1")
            {
                updateStartDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            else
            {
                updateStartDate = DateTime.Now;
            }
            // The settings may be null here. The month and day of ThisYear.FinancialStartDate from
            // the result set where week numbering starts in all five counts below.
            financialVM = GetFinancialWeekList(updateStartDate, getCobfig);
            // Week number of the selected date within the financial year, using the configured
            // first day of week.
            ViewBag.week = Utility.GetWeekCount(updateStartDate, financialVM.ThisYear.FinancialStartDate.Month, financialVM.ThisYear.FinancialStartDate.Day, FirstDayOfWeek);
            // ThisWeek and the three values after it are taken at 7, 14, 21 and 28 days before
            // now, giving four consecutive earlier weeks.
            ViewBag.ThisWeek = Utility.GetWeekCount(DateTime.Now.AddDays(-7), financialVM.ThisYear.FinancialStartDate.Month, financialVM.ThisYear.FinancialStartDate.Day, FirstDayOfWeek);
            ViewBag.LastWeek = Utility.GetWeekCount(DateTime.Now.AddDays(-14), financialVM.ThisYear.FinancialStartDate.Month, financialVM.ThisYear.FinancialStartDate.Day, FirstDayOfWeek);
            ViewBag.TwoWeeksAgo = Utility.GetWeekCount(DateTime.Now.AddDays(-21), financialVM.ThisYear.FinancialStartDate.Month, financialVM.ThisYear.FinancialStartDate.Day, FirstDayOfWeek);
            ViewBag.ThreeWeeksAgo = Utility.GetWeekCount(DateTime.Now.AddDays(-28), financialVM.ThisYear.FinancialStartDate.Month, financialVM.ThisYear.FinancialStartDate.Day, FirstDayOfWeek);
            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;
            // The region ID is URL-escaped so the view can put it into links or query strings.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            if (pdf)
                ViewBag.companyCode = pdfCompanyCode;
            // The regional tag list always comes from the session company, even in PDF mode.
            ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            return View(ffStatisticViewModel);
        }

        #region Update FensaTix pi
        #region Firmware Apply Stage
        /// <summary>
        /// Status ends as 0 when nothing is stored (null stage model, no or empty file, hash
        /// mismatch), 2 for a duplicate firmware name, and 1 on success. Every path redirects to
        /// Home/Index with that result.
        /// </summary>
        [HttpPost]
        public ActionResult UploadUpdatePi(FFCameraVersionViewModel model, HttpPostedFileBase file, FirmwareStageViewModel firmwareStageViewModel)
        {
            int Status = 0;
            if (firmwareStageViewModel == null)
                return RedirectToAction("Index", "Home", new { result = Status }); ;

            // All stages are loaded and filtered in memory by exact name. Any existing match stops
            // the upload before the file is read.
            FirmwareStage checkFirmwareIsExist = firmwareStageService.GetAllFirmwareStage().Where(x => x.FirmwareName == firmwareStageViewModel.FirmwareName).OrderByDescending(x => x.ID).FirstOrDefault();
            if (checkFirmwareIsExist != null)
            {
                Status = 2;
                return RedirectToAction("Index", "Home", new { result = Status }); ;
            }

            if (file != null)
            {
                if (file.ContentLength > 0)
                {
                    // The hash covers the whole uploaded stream and becomes lowercase hex with no
                    // dashes, so "D4-1D-8C" becomes "d41d8c". Equals is case-sensitive, so
                    // model.MD5 must be sent in lowercase.
                    using (var md5 = MD5.Create())
                    {
                        var result = BitConverter.ToString(md5.ComputeHash(file.InputStream)).Replace("-", String.Empty).ToLower();
                        if (model.MD5.Equals(result))
                        {
                            var fileName = Path.GetFileName(file.FileName);
                            var dir = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi"));
                            var path = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi"), fileName);

                            model.FileName = fileName;
                            // FileLocation is the public URL, ServerURL plus the relative UpdatePi
                            // path, and it is stored on the version record.
                            model.FileLocation = model.ServerURL + @"/Fensatix/UpdatePi/" + fileName;
                            // The directory only has to be ensured when the file is absent,
                            // because an existing file means the folder is already there.
                            if (!System.IO.File.Exists(path))
                                Utility.CreateDirectoryIfNotExists(dir);
                            file.SaveAs(path);

                            FFCameraVersion ffCameraVersion = new FFCameraVersion()
                            {
                                Version = model.Version,
                                FileLocation = model.FileLocation,
                                FileName = model.FileName,
                                MD5 = model.MD5,
                                ReleaseDate = DateTime.Now,
                                Active = model.Active,
                                Downgrade = model.Downgrade,
                                Description = model.Description,
                                Password = model.Password,
                                CameraType = model.CameraType,
                                BaseVersion = model.BaseVersion,
                                BuiltNumber = model.BuiltNumber,
                                isBetaRelease = model.isBetaRelease,
                            };

                            // The version is created first because its returned ID is the
                            // FirmwareID that links the stage record to it.
                            long FFCameraID = FFCameraVersionService.CreateCameraVersion(ffCameraVersion);
                            // Stage "All" stores MaxAPICall as -1 whatever the form sent, which
                            // steers the selection below.
                            FirmwareStage firmwareStage = new FirmwareStage()
                            {
                                FirmwareID = FFCameraID,
                                FirmwareName = firmwareStageViewModel.FirmwareName,
                                Stage = firmwareStageViewModel.Stage,
                                MaxAPICall = firmwareStageViewModel.Stage == "All" ? -1 : firmwareStageViewModel.MaxAPICall,
                                CurrentAPICalled = firmwareStageViewModel.CurrentAPICalled,
                                CreatedDateTime = DateTime.Now,
                                CreatedBy = firmwareStageViewModel.CreatedBy
                            };
                            firmwareStageService.InsertFirmwareStage(firmwareStage);
                            //Firmware Apply Stage Committed
                            Status = 1;
                            // Only non-commercial stages build a rollout list of cameras.
                            if (firmwareStage.Stage != "Commercial Release")
                            {
                                #region Firmware Apply Stage
                                List<FirmwareStageCounter> FirmwareStageCounterPickList = new List<FirmwareStageCounter>();
                                List<FirmwareStageCounter> FirmwareStageCounterList = new List<FirmwareStageCounter>();

                                Random ran = new Random();
                                int FirmwareStageCounterId = 1;
                                string firmwareBaseVersion = model.BaseVersion;
                                string cameraType = model.CameraType;

                                // Candidate cameras come from companies flagged for beta release.
                                // When a base version is given, cameras must run that firmware
                                // version; otherwise they must match the camera type.
                                List<CompanySetting> companySetting = companySettingService.GetMultipleCompanySetting(x => x.betaRelease == true).ToList();
                                List<Company> chtCompany = companyService.GetCompanies().ToList();
                                List<FFCamera> allCammeras = ffCameraService.GetAllCamerasForFirmwareStage().ToList();
                                int allCamerasCount = allCammeras.Count();
                                foreach (var data in companySetting)
                                {
                                    Company comId = chtCompany.Where(x => x.ID == data.CompanyId).FirstOrDefault();

                                    List<FFCamera> allFFCamera = !(string.IsNullOrEmpty(firmwareBaseVersion)) ? allCammeras.Where(x => x.CompanyCode == comId.CompanyCode && x.CameraFirmwareVersion == firmwareBaseVersion).ToList() : allCammeras.Where(x => x.CompanyCode == comId.CompanyCode && x.CounterCameraType == cameraType).ToList();

                                    if (allFFCamera != null)
                                    {
                                        foreach (var camera in allFFCamera)
                                        {
                                            FirmwareStageCounter firmwareStageCounter = new FirmwareStageCounter();
                                            // IDs run from 1 upward across all beta companies, in
                                            // the order the companies and cameras were loaded.
                                            firmwareStageCounter.id = FirmwareStageCounterId;
                                            firmwareStageCounter.companyId = comId.ID;
                                            firmwareStageCounter.companyName = comId.CompanyName;
                                            firmwareStageCounter.companyCode = camera.CompanyCode;
                                            firmwareStageCounter.serial = camera.Serial;
                                            firmwareStageCounter.server = camera.Server;
                                            firmwareStageCounter.betaRelease = data.betaRelease;
                                            firmwareStageCounter.counterCameraType = camera.CounterCameraType;
                                            firmwareStageCounter.counterCall = false;
                                            FirmwareStageCounterPickList.Add(firmwareStageCounter);
                                            FirmwareStageCounterId++;
                                        }
                                    }
                                }
                                // With fewer beta cameras than MaxAPICall, all of them are kept
                                // and the list is topped up at random from other cameras. For
                                // example, MaxAPICall 5 with 3 beta cameras adds up to 2 more.
                                // With MaxAPICall -1, nothing is ever below it, so the else branch
                                // runs.
                                if (FirmwareStageCounterPickList.Count < firmwareStage.MaxAPICall)
                                {
                                    FirmwareStageCounterList.AddRange(FirmwareStageCounterPickList);
                                    //For Extra Testing Camera, it will pick randomly
                                    List<FFCamera> testingCamera = !(string.IsNullOrEmpty(firmwareBaseVersion)) ? allCammeras.Where(x => x.CameraFirmwareVersion == firmwareBaseVersion && !String.IsNullOrEmpty(x.CompanySerial) && !String.IsNullOrEmpty(x.CompanyCode)).Take(100).ToList() : allCammeras.Where(x => x.CounterCameraType == cameraType && !String.IsNullOrEmpty(x.CompanySerial) && !String.IsNullOrEmpty(x.CompanyCode)).Take(100).ToList();

                                    // Each pass removes the drawn candidate whether it was added
                                    // or not, so the loop ends after at most 100 passes. It can
                                    // stop short of MaxAPICall when candidates run out.
                                    while (FirmwareStageCounterList.Count != firmwareStage.MaxAPICall && testingCamera.Count != 0)
                                    {
                                        int index = ran.Next(testingCamera.Count);
                                        // A serial already in the list, usually a beta camera, is
                                        // skipped so no camera appears twice.
                                        FirmwareStageCounter exist = FirmwareStageCounterList.Where(x => x.serial == testingCamera[index].Serial).FirstOrDefault();

                                        if (exist == null)
                                        {
                                            FirmwareStageCounter firmwareStageCounter = new FirmwareStageCounter();
                                            firmwareStageCounter.id = FirmwareStageCounterId;
                                            // companyId -1 marks a filler camera not picked
                                            // through a beta company, and companyName holds its
                                            // company serial instead of a name.
                                            firmwareStageCounter.companyId = -1;
                                            firmwareStageCounter.companyName = testingCamera[index].CompanySerial.ToString();
                                            firmwareStageCounter.companyCode = testingCamera[index].CompanyCode;
                                            firmwareStageCounter.serial = testingCamera[index].Serial;
                                            firmwareStageCounter.server = testingCamera[index].Server;
                                            firmwareStageCounter.betaRelease = false;
                                            firmwareStageCounter.counterCameraType = testingCamera[index].CounterCameraType;
                                            firmwareStageCounter.counterCall = false;
                                            FirmwareStageCounterId++;
                                            FirmwareStageCounterList.Add(firmwareStageCounter);
                                            testingCamera.RemoveAt(index);
                                        }
                                        else
                                            testingCamera.RemoveAt(index);
                                    }
                                }
                                else
                                {
                                    int id = 1;
                                    // Beta cameras are drawn at random without replacement, and
                                    // IDs are renumbered 1, 2, 3 in draw order. For example, 10
                                    // beta cameras with MaxAPICall 3 give 3 random picks. With -1
                                    // the counter goes -2, -3 and so on and never reaches 0, so
                                    // every beta camera is taken in shuffled order.
                                    while (firmwareStage.MaxAPICall != 0 && FirmwareStageCounterPickList.Count != 0)
                                    {
                                        int index = ran.Next(FirmwareStageCounterPickList.Count);
                                        FirmwareStageCounterPickList[index].id = id;
                                        FirmwareStageCounterList.Add(FirmwareStageCounterPickList[index]);
                                        FirmwareStageCounterPickList.RemoveAt(index);
                                        // The count is lowered on the in-memory stage object after
                                        // InsertFirmwareStage has already run.
                                        firmwareStage.MaxAPICall--;
                                        id++;
                                    }
                                }
                                // The selection is written as a JSON array named
                                // FirmwareName_Stage with a json extension in the PatchStages
                                // folder. An empty selection still writes a file holding an empty
                                // array.
                                string path1 = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi/patches/PatchStages/"));
                                string json = JsonConvert.SerializeObject(FirmwareStageCounterList.ToArray());
                                Utility.WriteToFile(firmwareStage.FirmwareName + "_" + firmwareStage.Stage, json, "json", path1);
                                #endregion
                            }
                        }
                    }
                }
            }
            // Status is 1 here only when the stage was inserted; every earlier exit keeps 0.
            return RedirectToAction("Index", "Home", new { result = Status });
        }

        #endregion
        #endregion
    }
}
