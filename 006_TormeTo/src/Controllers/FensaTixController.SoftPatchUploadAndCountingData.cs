/*
 * Handles two kinds of admin upload and several people-counting reports for one controller. A soft
 * patch upload is checked against its MD5 and a duplicate patch name, stored on disk and as
 * SoftPatch and PatchStage records, and for staged releases it yields a JSON list of chosen
 * cameras. A commission-tools upload is stored and recorded the same way but without a hash check.
 * The counting actions ask ffCompositeService for quarter-hour or daily records, then regroup them
 * into hourly or daily sums for JSON or a view. The class-level Authorize covers the uploads,
 * while AllowAnonymous lifts it for the three counting endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Security.Cryptography;
using System.IO;
using System.ServiceProcess;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Newtonsoft.Json;
using System.IO.Compression;
using log4net;
using System.Text.RegularExpressions;
using System.Globalization;
namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        [HttpPost]
        public ActionResult UploadUpdateSoftPatch(SoftPatchVersionViewModel model, HttpPostedFileBase file, PatchStageViewModel patchStageViewModel)
        {
            // Status is passed to Home/Index: 0 means nothing was stored (no stage data, no file,
            // empty file or hash mismatch), 1 means stored, 2 means the patch name is already
            // used.
            int status = 0;

            if (patchStageViewModel == null)
            {
                return RedirectToAction("Index", "Home", new { status = status });
            }

            else
            {
                // Loads every patch stage and filters in memory; any stage with the same PatchName
                // rejects the upload before the file is read.
                var checkIfExist = patchStageService.GetAllPatchStage().Where(x => x.PatchName == patchStageViewModel.PatchName).OrderByDescending(w => w.PatchID).FirstOrDefault();

                if (checkIfExist != null)
                {
                    status = 2; //Patch name Duplicated
                    return RedirectToAction("Index", "Home", new { status = status });
                }

                if (file != null)
                {
                    if (file.ContentLength > 0)
                    {
                        using (var md5 = MD5.Create())
                        {                            
                            // The hash is turned into lowercase hex with the dashes removed and
                            // then compared case-sensitively, so model.MD5 must be sent in that
                            // same lowercase form to match.
                            var checkFileSum = BitConverter.ToString((md5.ComputeHash(file.InputStream))).Replace("-", "").ToLower();

                            if (model.MD5.Equals(checkFileSum))
                            {
                                var fileName = Path.GetFileName(file.FileName);
                                var destinationFolder = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi/patches"));
                                var path = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi/patches"), fileName);
                                model.FileName = fileName;
                                model.FileLocation = model.ServerURL + "/Fensatix/UpdatePi/patches/" + fileName;

                                // The patches folder is created only when no file exists at the
                                // target path, so that SaveAs has a folder to write into.
                                if (System.IO.File.Exists(path) == false)
                                {
                                    Utility.CreateDirectoryIfNotExists(destinationFolder);
                                }
                                file.SaveAs(path);

                                var softpatch = new SoftPatch()
                                {
                                    MD5 = model.MD5,
                                    Active = model.Active,
                                    PatchVersion = model.PatchVersion,
                                    Password = model.Password,
                                    BuiltNumber = model.BuiltNumber,
                                    cameraVersionBuiltNumber = model.cameraVersionBuiltNumber,
                                    isReboot = model.isReboot,
                                    Description = model.Description,
                                    FileLocation = model.FileLocation,
                                    ReleaseDate = DateTime.Now,
                                    FileName = model.FileName,
                                };

                                // CreateSoftPatch returns the id that ties the new PatchStage to
                                // this SoftPatch, so the patch must be created before the stage.
                                var softpatchid = SoftPatchService.CreateSoftPatch(softpatch);

                                var newPatchStage = new PatchStage()
                                {
                                    PatchID = softpatchid,
                                    PatchName = patchStageViewModel.PatchName,
                                    Stage = patchStageViewModel.Stage,
                                    MaxAPICall = (patchStageViewModel.Stage == "All")? -1: patchStageViewModel.MaxAPICall,
                                    CurrentAPICalled = patchStageViewModel.CurrentAPICalled,
                                    CreatedDateTime = DateTime.Now,
                                    CreatedBy = patchStageViewModel.CreatedBy
                                };

                                patchStageService.InsertPatchStage(newPatchStage);

                                status = 1;

                                // The camera counter file is built only for staged releases; a
                                // "Commercial Release" stage ends with the records and the file on
                                // disk.
                                if (newPatchStage.Stage != "Commercial Release")
                                {
                                    List<PatchStageCounter> counters = new List<PatchStageCounter>();
                                    List<PatchStageCounter> countersFinal = new List<PatchStageCounter>();
                                    Random rnd = new Random();
                                    int counterId = 1;
                                    // Only the part before the first underscore is compared with
                                    // camera firmware, so a PatchVersion of "1.2_b3" matches
                                    // cameras reporting "1.2".
                                    string[] words = Regex.Split(model.PatchVersion, "_");
                                    //get first value of the array
                                    string patchVersion = words[0].ToString();

                                    // All settings, companies and cameras are fetched once and
                                    // then matched in memory inside the loops below.
                                    var companySetting = companySettingService.GetMultipleCompanySetting(x => x.betaRelease).ToList();
                                    var companies = companyService.GetCompanies().ToList();
                                    var cameras = ffCameraService.GetAllCamerasForPatchStage().ToList();
                                    int totalFF = cameras.Count();

                                    // Each selected company setting adds one counter per camera of
                                    // that company on the matching firmware, numbered from 1
                                    // upward, with counterCall false and the setting's betaRelease
                                    // copied across.
                                    foreach (var row in companySetting) {
                                        var comId = companies.Where(x => x.ID == row.CompanyId).FirstOrDefault();
                                        var ffDetails = cameras.Where(x => x.CompanyCode == comId.CompanyCode && x.CameraFirmwareVersion == patchVersion).ToList();

                                        if (ffDetails != null)
                                        {
                                            foreach (var details in ffDetails)
                                            {
                                                PatchStageCounter counter = new PatchStageCounter();

                                                counter.id = counterId;
                                                counter.companyId = comId.ID;
                                                counter.companyName = comId.CompanyName;
                                                counter.companyCode = details.CompanyCode;
                                                counter.serial = details.Serial;
                                                counter.server = details.Server;
                                                counter.betaRelease = row.betaRelease;
                                                counter.counterCameraType = details.CounterCameraType;
                                                counter.counterCall = false;

                                                counters.Add(counter);
                                                counterId++;
                                            }
                                        }
                                    }

                                    // When the matching cameras number fewer than the limit, all
                                    // of them are kept and the rest is filled at random. For
                                    // example, a limit of 10 with 4 company cameras keeps those 4
                                    // and then draws up to 6 more.
                                    if (counters.Count < newPatchStage.MaxAPICall)
                                    {
                                        //put random
                                        countersFinal.AddRange(counters);

                                        // The random pool is at most the first 100 cameras on the
                                        // same firmware that have both a CompanySerial and a
                                        // CompanyCode, whatever company they belong to.
                                        List<FFCamera> camByVersion = cameras.Where(x => x.CameraFirmwareVersion == patchVersion && !String.IsNullOrEmpty(x.CompanySerial) && !String.IsNullOrEmpty(x.CompanyCode)).Take(100).ToList();

                                        // Every draw removes the chosen camera from the pool, kept
                                        // or not, so the loop ends once the limit is reached or
                                        // the pool is empty, and a limit above the available
                                        // cameras just yields fewer entries.
                                        while (countersFinal.Count != newPatchStage.MaxAPICall && camByVersion.Count != 0)
                                        {
                                            int q = rnd.Next(camByVersion.Count);

                                            // A camera whose serial is already in the list is
                                            // dropped instead of being added twice.
                                            var check = countersFinal.Where(x => x.serial == camByVersion[q].Serial).FirstOrDefault();
                                            if (check == null)
                                            {
                                                PatchStageCounter counter = new PatchStageCounter();

                                                counter.id = counterId;
                                                // Randomly added entries have companyId -1,
                                                // betaRelease false and the camera's CompanySerial
                                                // in companyName, which tells them apart from the
                                                // company-based counters.
                                                counter.companyId = -1;
                                                counter.companyName = camByVersion[q].CompanySerial.ToString();
                                                counter.companyCode = camByVersion[q].CompanyCode;
                                                counter.serial = camByVersion[q].Serial;
                                                counter.server = camByVersion[q].Server;
                                                counter.betaRelease = false;
                                                counter.counterCameraType = camByVersion[q].CounterCameraType;
                                                counter.counterCall = false;

                                                counterId++;
                                                countersFinal.Add(counter);
                                                camByVersion.RemoveAt(q);
                                            }
                                            else
                                            {
                                                camByVersion.RemoveAt(q);
                                            }
                                        }
                                    }

                                    else
                                    {
                                        // When there are at least as many matching cameras as the
                                        // limit, they are drawn in random order and renumbered
                                        // from 1. For example, 8 cameras with a limit of 5 give 5
                                        // random picks with ids 1 to 5.
                                        int t = 1;
                                        while (newPatchStage.MaxAPICall != 0 && counters.Count != 0)
                                        {
                                            int random = rnd.Next(counters.Count);
                                            counters[random].id = t;                                           
                                            countersFinal.Add(counters[random]);
                                            counters.RemoveAt(random);
                                            // The count-down runs on the in-memory stage object
                                            // after it has been inserted. With -1 it never reaches
                                            // 0, so the loop stops only when counters is empty.
                                            newPatchStage.MaxAPICall--;
                                            t++;

                                        }

                                    }

                                    // The selected counters are written as a JSON array into the
                                    // PatchStages folder, named from the patch name and stage
                                    // joined by an underscore.
                                    string filetoWrite = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi/patches/PatchStages/"));
                                    string jsonResult = JsonConvert.SerializeObject(countersFinal.ToArray());
                                    Utility.WriteToFile(newPatchStage.PatchName + "_" + newPatchStage.Stage, jsonResult, "json", filetoWrite);
                                }                                
                            }
                        }
                    }
                }
                return RedirectToAction("Index", "Home", new { status = status });
            }
        }

        [HttpPost]
        public ActionResult UploadUpdateCommissionTools(CommissionVersionModel model, HttpPostedFileBase file)
        {
            int status = 0;
            if (file != null)
            {
                if (file.ContentLength > 0)
                {
                    var fileName = Path.GetFileName(file.FileName);
                    var destinationFolder = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi/Commission-tools"));
                    var path = Path.Combine(Server.MapPath("~/Fensatix/UpdatePi/Commission-tools"), fileName);
                    // The incoming FileLocation is used as the base address, and the folder path
                    // and file name are appended to it.
                    model.FileLocation = model.FileLocation + "/Fensatix/UpdatePi/Commission-tools/" + fileName;
                    model.FileName = fileName;

                    // As with patches, the folder is created only when no file exists at the
                    // target path, before the file is saved there.
                    if (System.IO.File.Exists(path) == false)
                    {
                        Utility.CreateDirectoryIfNotExists(destinationFolder);
                    }

                    file.SaveAs(path);

                    var commissiontools = new CommissionVersion()
                    {
                        Version = model.FileName.Substring(0, 6),
                        FileLocation = model.FileLocation,
                        FileName = model.FileName,
                        ReleaseDate = DateTime.Now,
                        Active = model.Active,
                        Description = model.Description,
                        BuiltNumber = model.BuiltNumber
                    };

                    commissionVersion.CreateCommissionVersion(commissiontools);

                    status = 1;
                }

            }

            return RedirectToAction("Index", "Home", new { status = status });
        }

        [HttpPost]
        [AllowAnonymous]
        [ActionName("GetCountingQuarterHour")]
        public JsonResult GetCountingQuarterHour(QuaterHourViewModel model)
        {
            // The composite service returns the camera together with its quarter-hour counting
            // rows, and they are sent back unchanged as JSON.
            var jo = ffCompositeService.GetCountingQuarterHour(model);

            // Builds a CSV file name from branch, camera and date, with slashes in the date turned
            // into dashes so that the name stays a single path segment.
            string tempPath = Utility.Root() + @"Fensatix\csv\" + jo.Camera.BranchName + "_" + jo.Camera.CameraName + "_" + model.Date.Replace(@"/", @"-") + "15min.csv";

            return new JsonResult()
            {
                Data = jo,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpPost]
        [AllowAnonymous]
        [ActionName("GetCountingHour")]
        public JsonResult GetCountingHour(QuaterHourViewModel model)
        {
            var data = ffCompositeService.GetCountingQuarterHour(model);

            string tempPath = Utility.Root() + @"Fensatix\csv\" + data.Camera.BranchName + "_" + data.Camera.CameraName + "_" + model.Date.Replace(@"/", @"-") + "hour.csv";

            // Quarter-hour rows are grouped by calendar date and hour. For example, rows at 10:00,
            // 10:15, 10:30 and 10:45 with ValueIn 3, 5, 2 and 4 become one hour-10 entry with
            // ValueIn 14.
            var dataGroup = data.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date, Hour = g.ValueDateTime.Hour });

            var model1 = new FFCountingHourViewModel();
            model1.Camera = data.Camera;
            model1.Countings = new List<FFCameraCountingValueHourViewModel>();
            foreach (var hour in dataGroup)
            {
                int valueIn = hour.Sum(g => g.ValueIn);

                int valueOut = hour.Sum(g => g.ValueOut);

                // Day is taken from the first row of each group, and groups keep the order in
                // which their keys first appear in the rows.
                model1.Countings.Add(new FFCameraCountingValueHourViewModel() { Date = hour.Key.Date.ToString("dd/MM/yyyy"), Hour = hour.Key.Hour, ValueIn = valueIn, ValueOut = valueOut, Day = hour.FirstOrDefault().Day });
            }

            var result = new JsonResult()
            {
                Data = model1,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return result;
        }

        [HttpPost]
        [AllowAnonymous]
        [ActionName("GetCountingDay")]
        public JsonResult GetCountingDay(DayViewModel model)
        {
            var data = ffCompositeService.GetCountingDay(model);

            // The file name holds both ends of the date range, with dashes in place of slashes.
            string tempPath = Utility.Root() + @"Fensatix\csv\" + data.Camera.BranchName + "_" + data.Camera.CameraName + "_" + model.dateFrom.Replace(@"/", @"-") + "_" + model.dateTo.Replace(@"/", @"-") + "day.csv";

            // Rows are grouped by calendar date only, so each day's In and Out values are summed
            // into one entry.
            var dataGroup = data.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date });

            var model1 = new FFCountingDayViewModel();
            
            model1.Camera = data.Camera;
            model1.Countings = new List<FFCameraCountingValueDayViewModel>();
            foreach (var day in dataGroup)
            {
                int valueIn = day.Sum(g => g.ValueIn);

                int valueOut = day.Sum(g => g.ValueOut);
                model1.Countings.Add(new FFCameraCountingValueDayViewModel() { Date = day.Key.Date.ToString("dd/MM/yyyy"), ValueIn = valueIn, ValueOut = valueOut, Day = day.FirstOrDefault().Day });
            }

            var result = new JsonResult()
            {
                Data = model1,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return result;
        }

        [HttpGet]
        public ActionResult ReportByHour(string branchName, string cameraName)
        {
            // The report always covers yesterday from hour 8 to hour 18, with the date formatted
            // dd/MM/yyyy in the invariant culture so the service gets the same format whatever the
            // server's culture.
            var dateModel = new QuaterHourViewModel() { BranchName = branchName, CameraName = cameraName, Date = (DateTime.Now.AddDays(-1)).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), hourFrom = 8, hourTo = 18};
            var data = ffCompositeService.GetCountingQuarterHour(dateModel);
            var verificationStudyReport = ffVerificationStudyReportService.GetVerificationStudyReportByCamera(data.Camera.CameraName);
            // hasReport tells the view whether a verification study report exists for this camera.
            if (verificationStudyReport != null)
            {
                ViewBag.hasReport = true;
            }
            else
            {
                ViewBag.hasReport = false;
            }

            // This relative CSV path, built from the branch and the date, is reused both for the
            // full path on disk and, with a leading slash, as the link in the model.
            string date = "Fensatix\\csv\\" + data.Camera.BranchName + "_" + dateModel.Date.Replace(@"/", @"-") + "hour.csv";
            string tempPath = Utility.Root() + date;

            // Hourly sums are built the same way as in GetCountingHour.
            var dataGroup = data.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date, Hour = g.ValueDateTime.Hour });

            var model1 = new FFCountingHourViewModel();
            model1.Camera = data.Camera;
            model1.Countings = new List<FFCameraCountingValueHourViewModel>();
            model1.Link = "/" + date;
            foreach (var hour in dataGroup)
            {
                int valueIn = hour.Sum(g => g.ValueIn);
                int valueOut = hour.Sum(g => g.ValueOut);
                model1.Countings.Add(new FFCameraCountingValueHourViewModel() { Date = hour.Key.Date.ToString("dd/MM/yyyy"), Hour = hour.Key.Hour, ValueIn = valueIn, ValueOut = valueOut, Day = hour.FirstOrDefault().Day });
            }

            // The Out column is shown only for cameras whose CompanyCode equals this one code;
            // every other company gets isShowOut false.
            if (data.Camera.CompanyCode == "SoldeRix")
            {
                ViewBag.isShowOut = true;
            }
            else
            {
                ViewBag.isShowOut = false;
            }

            return View(model1);
        }
    }
}
