using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Configuration;
using TormeTo.Services;
using System.Web.Mvc;
using System.Globalization;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using System.Net.Http;
using AutoMapper;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public ActionResult CounterReplacement(long cameraid)
        {
            FFCamera currentCam = ffCameraService.GetCamera(c => c.ID == cameraid);
            Company currentCompany = companyService.GetCompany(currentCam.CompanyCode);

            var data = ffCameraHourlyValueService.GetAll();

            ViewBag.BranchName = currentCam.BranchName;
            ViewBag.BranchCode = currentCam.BranchCode;
            ViewBag.BranchId = currentCam.BranchId;
            ViewBag.CameraName = currentCam.CameraName;
            ViewBag.CameraId = cameraid;
            ViewBag.CompanyCode = currentCam.CompanyCode;
            ViewBag.CompanyName = currentCompany.CompanyName;
            return View();
        }

        [AllowAnonymous]
        public ContentResult ReplaceCounter(string os = "", string ns = "", string k = "")
        {
            var serializer = new JavaScriptSerializer();

            var data = new ViewModel.CounterReplacementResultVM();
            var result = new { IsSuccess = data };
            var Message = new ContentResult
            {
                Content = serializer.Serialize(result),
                ContentType = "application/json"
            };
            return Message;
        }

        public JsonResult ReplaceCamera(long oldId, string serialNumber, string counterName, string date, string time)
        {
            int result = 1;

            string concatenatedValues = date + " " + time;

            DateTime startDateValues = DateTime.ParseExact(concatenatedValues, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
            var startDateTimestamp = Utility.ConvertToTimestamp(startDateValues);

            var newCam = ffCameraService.GetCamera(c => c.CompanySerial == serialNumber || c.Serial == serialNumber);
            var oldCam = ffCameraService.GetCameraById(oldId);

            if (oldCam == null || newCam == null)
            {
                return new JsonResult() { Data = new { success = 0 }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            var oldCameraSetting = ffCamerasettingservice.GetCameraSetting(c => c.CameraId == oldId);
            var newCameraSetting = ffCamerasettingservice.GetCameraSetting(c => c.CameraId == newCam.ID);

            var oldHourlyValues = ffCameraHourlyValueService.GetMany(w => w.CameraId == oldId && w.ValueDateTime < startDateValues);
            var newHourlyValues = ffCameraHourlyValueService.GetMany(w => w.CameraId == newCam.ID && w.ValueDateTime < startDateValues);
            var oldDailyValues = ffReportSummaryDailyService.GetMany(w => w.CameraId == oldCam.ID && w.Date < startDateTimestamp);
            var newDailyValues = ffReportSummaryDailyService.GetMany(w => w.CameraId == newCam.ID && w.Date < startDateTimestamp);

            foreach (var hv in newHourlyValues)
            {
                hv.CameraId = 20000000 + hv.CameraId;
            }
            foreach (var hv in newDailyValues)
            {
                hv.CameraId = 20000000 + hv.CameraId;
            }
            foreach (var hv in oldHourlyValues)
            {
                hv.CameraId = newCam.ID;
            }
            foreach (var hv in oldDailyValues)
            {
                hv.CameraId = newCam.ID;
            }

            if (oldCam != null && newCam != null)
            {
                newCam.CompanyCode = oldCam.CompanyCode;
                newCam.BranchCode = oldCam.BranchCode;
                newCam.BranchId = oldCam.BranchId;
                newCam.BranchName = oldCam.BranchName;
                newCam.CameraName = counterName;
                newCam.UserId = oldCam.UserId;
                newCam.Username = oldCam.Username;
                newCam.ResellerCompanyCode = oldCam.ResellerCompanyCode;
                ffCameraService.UpdateCamera(newCam);


                oldCam.CompanyCode = "New";
                oldCam.BranchCode = null;
                oldCam.BranchId = 0;
                oldCam.BranchName = null;
                oldCam.CameraName = oldCam.Serial.Substring(8) + "-" + DateTime.Today.ToString("dd/MM/yyyy");
                oldCam.UserId = null;
                oldCam.Username = null;
                oldCam.ResellerCompanyCode = null;
                ffCameraService.UpdateCamera(oldCam);


                var oldCamSettingCamId = oldCameraSetting.CameraId;
                var newCamCamId = newCameraSetting.CameraId;
                newCameraSetting.CameraId = oldCamSettingCamId;
                oldCameraSetting.CameraId = newCamCamId;
            }
            else
            {
                result = 0;
            }
            var data = new { success = result };
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public JsonResult getBranchInfo(long branchId)
        {
            FFBranch branch = ffCompositeService.GetBranch(branchId, MyHelper.CompanyCode);
            string timezone = branch.Timezone;
            string branchCode = branch.BranchCode;

            List<string> dataResult = new List<string>();
            dataResult.Add(branchCode);
            dataResult.Add(timezone);

            return new JsonResult() { Data = dataResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public JsonResult upgradeFromIp(string startIP, string endIP)
        {
            IPAddress startAddress, endAddress;
            if (!IPAddress.TryParse(startIP, out startAddress) || !IPAddress.TryParse(endIP, out endAddress))
            {
                return new JsonResult() { Data = new List<List<string>>(), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            string path = System.Web.HttpRuntime.AppDomainAppPath + "fensatix/ipscanner/";
            string[] applicationPath = path.Split(':');
            string currentDate = DateTime.Now.ToString("yyyyMMddHHmmssfff");

            string fileName = Path.Combine(path, "ipscan.exe");
            string outPutFile = Path.Combine(path, "angryIpScannerResult" + currentDate + ".txt");
            
            // Start the ip scanner process execution and wait until the file output has been generated
            string arguments = "-sq -f:range " + startAddress.ToString() + " " + endAddress.ToString() + " -o " + outPutFile;

            Process p = new Process();
            p.StartInfo.FileName = fileName;
            p.StartInfo.Arguments = arguments;
            p.Start();

            while (!System.IO.File.Exists(outPutFile))
            {
                System.Threading.Thread.Sleep(100);
            }


            List<List<string>> dataResult = new List<List<string>>();

            List<string> dataResultHeader = new List<string>();
            List<string> results = new List<string>();
            using (FileStream fs = new FileStream(outPutFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
                while (!reader.EndOfStream) results.Add(reader.ReadLine());

            foreach (String result in results)
            {
                if (result.Contains("B8:27:EB"))
                {
                    var wordsList = Regex.Split(result, @"\s{2,}");
                    List<string> dataResultLine = new List<string>();
                    foreach (string mywords in wordsList)
                    {
                        dataResultLine.Add(mywords);
                    }

                    HttpClient httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.ExpectContinue = false;
                    var multiForm = new MultipartFormDataContent();
                    try
                    {
                        FileStream fs = new FileStream(@"C:\v2.1.7_repack_mini.zip", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        var stream = new StreamContent(fs);

                        stream.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse("form-data");
                        stream.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("name", "file"));
                        stream.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("filename", "\"" + "v2.1.7_repack_mini.zip" + "\""));

                        multiForm.Add(stream);
                        var result2 = httpClient.PostAsync("http://" + dataResultLine[0] + "/cgi-bin/uploadUpdate.cgi", multiForm).Result;

                        var resultContent = result2.Content.ReadAsStringAsync().Result;
                    }
                    catch (Exception ex)
                    {
                        dataResultLine.Add(ex.Message);
                    }
                    dataResult.Add(dataResultLine);
                }
            }

            Thread.Sleep(2000);

            // Delete the file
            if (System.IO.File.Exists(outPutFile))
            {
                System.IO.File.Delete(outPutFile);
            }
            p.Close();

            return new JsonResult() { Data = dataResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public JsonResult getSerialFromIp(string url)
        {
            WebClient client = new WebClient();
            string dataResult = "Information inaccessible.";
            Uri deviceUri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out deviceUri)
                || (deviceUri.Scheme != Uri.UriSchemeHttp && deviceUri.Scheme != Uri.UriSchemeHttps))
            {
                return new JsonResult() { Data = dataResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            try
            {
                var result = client.DownloadString(deviceUri);
                string[] words = result.Split('|');
                dataResult = words[3];
            }
            catch (Exception) { }
            return new JsonResult() { Data = dataResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public JsonResult RunAngryIpScanner(string startIp, string endIp)
        {
            IPAddress startAddress, endAddress;
            if (!IPAddress.TryParse(startIp, out startAddress) || !IPAddress.TryParse(endIp, out endAddress))
            {
                return new JsonResult() { Data = new List<List<string>>(), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            string path = System.Web.HttpRuntime.AppDomainAppPath + "fensatix/ipscanner/";
            string[] applicationPath = path.Split(':');
            string currentDate = DateTime.Now.ToString("yyyyMMddHHmmssfff");

            string fileName = Path.Combine(path, "ipscan.exe");
            string outPutFile = Path.Combine(path, "angryIpScannerResult" + currentDate + ".txt");

            // Start the ip scanner process execution and wait until the file output has been generated
            string arguments = "-sq -f:range " + startAddress.ToString() + " " + endAddress.ToString() + " -o " + outPutFile;

            Process p = new Process();
            p.StartInfo.FileName = fileName;
            p.StartInfo.Arguments = arguments;
            p.Start();

            while (!System.IO.File.Exists(outPutFile))
            {
                System.Threading.Thread.Sleep(100);
            }

            List<List<string>> dataResult = new List<List<string>>();
            List<string> dataResultHeader = new List<string>();
            List<string> results = new List<string>();
            using (FileStream fs = new FileStream(outPutFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
                while (!reader.EndOfStream) results.Add(reader.ReadLine());

            foreach (String result in results)
            {
                if (result.Contains("B8:27:EB"))
                {
                    var wordsList = Regex.Split(result, @"\s{2,}");
                    List<string> dataResultLine = new List<string>();
                    foreach (string mywords in wordsList)
                    {
                        dataResultLine.Add(mywords);
                    }
                    dataResult.Add(dataResultLine);
                }
            }

            Thread.Sleep(2000);

            // Delete the file
            if (System.IO.File.Exists(outPutFile))
            {
                System.IO.File.Delete(outPutFile);
            }
            p.Close();
            return new JsonResult() { Data = dataResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public ActionResult CompanyLevelStaffHourReport()
        {

            return View();
        }

        [HttpGet]
        public JsonResult OnlineSimLiveStreamData(long id)
        {
            var videoSchedule = ffCompositeService.GetVideoScheduleById(id);
            var webServerPath = Utility.Root() + "Fensatix\\";
            var onlineSimmVM = new OnlineSimVM();
            var availablePort = Utility.GetAvailablePort();

            onlineSimmVM.ServerIP = "192.168.2.113";
            onlineSimmVM.Port = 37015;
            try
            {
                var cameraSimulatorSettingConfig = new FFCameraSimulatorSettingViewModel
                {
                    InvertIn = false,
                    LineIn = 45,
                    LineOut = 55,
                    IgnoreLeft = 0,
                    IgnoreRight = 0,
                    TopLine1Y = 0,
                    BottomLine1Y = 100,

                    Sensitivity = 50,
                    Radius = 40,
                    MinSize = 0,
                    ShoulderWidth = 45,
                    Watershed = false,
                    ConvexHull = false,
                    Morph = "",
                    SecondMorph = "",
                    RoiX = 0.0,
                    RoiY = 0.0,
                    RoiH = 0.0,
                    RoiW = 0.0
                };

                // Create Short config file
                using (var outputFile = new StreamWriter(webServerPath + videoSchedule.FileName + @"_short_config" + ".txt"))
                {

                    foreach (var propertyInfo in cameraSimulatorSettingConfig.GetType().GetProperties())
                    {
                        if (propertyInfo.PropertyType == typeof(bool))
                            outputFile.WriteLine("{0}={1}", propertyInfo.Name, ((bool)propertyInfo.GetValue(cameraSimulatorSettingConfig, null)) ? 1 : 0);
                        else
                            outputFile.WriteLine("{0}={1}", propertyInfo.Name, propertyInfo.GetValue(cameraSimulatorSettingConfig, null));
                    }
                }

                if (!string.IsNullOrEmpty(videoSchedule.FileName))
                {

                    if (videoSchedule.FileName != "")
                    {
                        Utility.LiveStream(
                            webServerPath,
                            videoSchedule.FileName,
                            ".mp4",
                            availablePort
                        );
                    }

                }

                return new JsonResult() { Data = onlineSimmVM, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception)
            {
            }

            return new JsonResult() { Data = null, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public ActionResult OnlineSimLiveStream()
        {
            var camera = ffCompositeService.GetCamera(w => w.BranchName == "Cashel" && w.CameraName == "Cashel");
            var videoSchedule = ffCompositeService.GetVideoScheduleRecordingById(camera.ID, 15);
            var model = new FFCameraSettingSimulatorViewModel();
            if (camera.CameraSimulatorSetting == null)
                camera.CameraSimulatorSetting = Mapper.Map<FFCameraSimulatorSetting>(camera.CameraSetting);

            model.Camera = Mapper.Map<FFCameraViewModel>(camera);
            model.Setting = Mapper.Map<FFCameraSettingViewModel>(camera.CameraSimulatorSetting);
            model.VideoSchedules = Mapper.Map<List<FFVideoScheduleViewModel>>(videoSchedule);

            return View(model);
        }

        [HttpGet]
        public ActionResult WebPivotTrial()
        {
            return View();
        }

        [HttpGet]
        public ActionResult WebPivotTrialData(DateTime start, DateTime end)
        {
            var startDate = Utility.ConvertToTimestamp(start.Date);
            var endDate = Utility.ConvertToTimestamp(end.Date);

            var records = ffReportSummaryDailyService.GetMany(r => r.Date >= startDate && r.Date <= endDate).ToList();
            string filepath = FensaTix + @"csv\" + "temp.csv";

            return File(filepath, "text/plain");
        }
    }
}
