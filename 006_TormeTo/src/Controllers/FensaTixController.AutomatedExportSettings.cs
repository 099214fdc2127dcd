/*
 * Serves the current company's automated-export settings pages and a few counter and company
 * maintenance actions, and every action finds the company from MyHelper.CompanyCode through
 * companyService and filters its lookups by that company. saveAutomateExportSettings parses the
 * page's JSON and, when FTP is switched on, first tests the connection. It then creates or updates
 * an AutoExportSettings row and the AutoExportFileCustomisation row linked to it, while the load
 * actions return those rows and recent logs as JSON. Other actions report the active firmware
 * version per counter type and write one health-check field of a counter. The last action
 * soft-deletes a company that has no cameras and removes its scheduled emails and export and
 * import settings.
 */
using NReco.VideoInfo;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using System.Net;
using Newtonsoft.Json;
using System.Linq.Expressions;
using log4net;
using TormeTo.ViewModel;
using System.IO.Compression;
using FluentFTP;
using QRCoder;
using CounterStatus = TormeTo.ViewModel.CounterStatus;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Fills ViewBag with the current company's branches, cameras and user groups and a
        /// one-element company list, and passes loadSettings, loadID and frequency through
        /// unchanged for the view to read.
        /// </summary>
        public ActionResult ConfigureAutomateExportSettings(int loadSettings, long loadID = 0, int frequency = 0)
        {
            var comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
            List<FFBranch> branches = ffBranchService.GetBranches(w => w.CompanyId == comID).ToList();
            ViewBag.branches = branches;
            List<FFCameraViewModel> cameras = ffCameraService.GetAllCameras(w => w.CompanyCode == MyHelper.CompanyCode).ToList();
            ViewBag.cameras = cameras;
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            List<Company> companies = new List<Company>();
            companies.Add(company);
            IEnumerable<UserGroups> userGroup = userGroupsService.GetMany(w => w.CompanyID == company.ID);
            ViewBag.companies = companies;
            ViewBag.loadSettings = loadSettings;
            ViewBag.loadID = loadID;
            ViewBag.Usergroups = userGroup;
            ViewBag.frequency = frequency;
            return View();
        }

        /// <summary>
        /// Returns BadRequest only when FTP is switched on and the connection test reports failure.
        /// The default id of -1 creates a new setting, and any other id updates the setting with
        /// that id if the current company owns it. An id the company does not own changes nothing,
        /// yet the method still returns OK.
        /// </summary>
        public HttpStatusCode saveAutomateExportSettings(string data, int id = -1)
        {

            // get from ajax about the data from automate page
            AutoExportSettingsVM info = JsonConvert.DeserializeObject<AutoExportSettingsVM>(data);
            // check stays 0 when FTP is off, so the BadRequest branch below is skipped; the test
            // is handed the raw JSON string, not the parsed object.
            int check = 0;
            //testing connection for FTP
            if (info.toggleFtp != false)
            {
                check = TestExportFTPConnection(data); //return 0 = connected; return 1 = not connected
            }
            if (check == 1)
            {
                return HttpStatusCode.BadRequest;
            }
            if (id == -1) //create new auto Export Setting
            {
                var company = companyService.GetCompany(MyHelper.CompanyCode);
                List<AutoExportSettings> templist = AutoExportSettingService.GetMultipleAutoExportSetting(w => w.CompanyId == company.ID && w.Frequency == info.Frequency);
                // LastExportStatus and LastExport get their starting values only here; the update
                // path below leaves both unchanged.
                AutoExportSettings temp = new AutoExportSettings
                {
                    CompanyId = company.ID,
                    FTPUserName = info.FTPUserName,
                    FTPPassword = info.FTPPassword,
                    FTPHost = info.FTPHost,
                    FTPPort = info.FTPPort,
                    FTPDirectory = info.FTPDirectory,
                    DataLevel = info.DataLevel,
                    LevelID = info.LevelID,
                    Period = info.Period,
                    DataType = info.DataType,
                    DateFormat = info.DateFormat,
                    TimeFormat = info.TimeFormat,
                    Frequency = info.Frequency,
                    LastExportStatus = 2,
                    LastExport = new DateTime(1970, 01, 01, 00, 00, 00),
                    ExportType = info.ExportType,
                    userGroupID = info.userGroupID,
                    SendTime = info.SendTime,
                    exportDay = info.exportDay,
                    exportFormatType = info.exportFormatType,
                    Email = info.Email,
                    encryptionMode = info.encryptionMode,
                    dataConnectionType = info.dataConnectionType,
                };
                this.AutoExportSettingService.CreateAutoExportSetting(temp);
                // The customisation object is always built but saved only when isCustomise is
                // true, so a new setting without customisation gets no row here; the update path
                // creates one on its first save.
                AutoExportFileCustomisation tempFileFormatCusto = new AutoExportFileCustomisation
                {
                    CompanyId = company.ID,
                    isCustomise = info.isCustomise,
                    isCustomiseFileName = info.isFileNameCustomise,
                    customiseFileName = info.customisedFileName,
                    isCustomiseFileColumn = info.isFileColumnCustomise,
                    customiseFileColumn = info.customisedFileColumn,
                    delimeter = info.delimeter
                };
                if (info.isCustomise)//if got need to update the fileFormatCustomise table
                {
                    this.AutoExportFileCustomisationService.CreateAutoExportFileCustomisation(tempFileFormatCusto);
                    //this is the ID needed to link the setting with its file customisation

                    long lastID = this.AutoExportSettingService.GetAllAutoExportSettings().Where(w => w.CompanyId == temp.CompanyId).LastOrDefault().ID;

                    // Both new rows are found again as the last entry of the company's lists, so
                    // the link depends on the just-created setting and customisation coming last
                    // in those results.
                    AutoExportFileCustomisation tempView = this.AutoExportFileCustomisationService.GetMultipleAutoExportFileCustomisation(w => w.CompanyId == temp.CompanyId).LastOrDefault();
                    tempView.AutoExportSettingID = lastID;
                    this.AutoExportFileCustomisationService.UpdateAutoExportFileCustomisation(tempView);
                }
            }
            else //update Auto Export Setting
            {
                var ownerCompanyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // Matching on both ID and CompanyId makes the update apply only to a setting owned
                // by the current company; otherwise the whole branch is skipped.
                var oldSettings = AutoExportSettingService.GetAutoExportSetting(w => w.ID == id && w.CompanyId == ownerCompanyId);
                if (oldSettings != null)
                {
                    var company = companyService.GetCompany(MyHelper.CompanyCode);
                    List<AutoExportSettings> templist = AutoExportSettingService.GetMultipleAutoExportSetting(w => w.CompanyId == company.ID && w.Frequency == info.Frequency);
                    oldSettings.CompanyId = company.ID;
                    oldSettings.FTPUserName = info.FTPUserName;
                    oldSettings.FTPPassword = info.FTPPassword;
                    oldSettings.FTPHost = info.FTPHost;
                    oldSettings.FTPPort = info.FTPPort;
                    oldSettings.FTPDirectory = info.FTPDirectory;
                    oldSettings.DataLevel = info.DataLevel;
                    oldSettings.LevelID = info.LevelID;
                    oldSettings.Period = info.Period;
                    oldSettings.DataType = info.DataType;
                    oldSettings.DateFormat = info.DateFormat;
                    oldSettings.TimeFormat = info.TimeFormat;
                    oldSettings.Frequency = info.Frequency;
                    oldSettings.ExportType = info.ExportType;
                    oldSettings.userGroupID = info.userGroupID;
                    oldSettings.SendTime = info.SendTime;
                    oldSettings.exportDay = info.exportDay;
                    oldSettings.exportFormatType = info.exportFormatType;
                    oldSettings.Email = info.Email;
                    oldSettings.encryptionMode = info.encryptionMode;
                    oldSettings.dataConnectionType = info.dataConnectionType;
                    // Only the update path stamps UpdatedDateTime, in UTC; the create path does
                    // not set it.
                    oldSettings.UpdatedDateTime = DateTime.UtcNow;
                    AutoExportSettingService.UpdateAutoExportSetting(oldSettings);
                    // The lookup goes by setting ID first, then falls back as described below, and
                    // creates a row only if both fail. Unlike creation, every update therefore
                    // ends with a customisation row linked to this setting, even when isCustomise
                    // is false.
                    AutoExportFileCustomisation getSettingsCustomise = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(i => i.AutoExportSettingID == oldSettings.ID);

                    if (getSettingsCustomise == null)
                    {
                        // When no customisation is linked to this setting, this falls back to a
                        // customisation row of the same company that is not linked to any setting.
                        getSettingsCustomise = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(i => i.CompanyId == oldSettings.CompanyId && !(i.AutoExportSettingID > 0));
                    }
                    if (getSettingsCustomise == null)
                    {
                        // A row created here is linked to this setting, so the lookup by setting
                        // ID above finds it on the next save.
                        AutoExportFileCustomisation tempFileFormatCusto = new AutoExportFileCustomisation
                        {
                            CompanyId = company.ID,
                            AutoExportSettingID = oldSettings.ID,
                            isCustomise = info.isCustomise,
                            isCustomiseFileName = info.isFileNameCustomise,
                            customiseFileName = info.customisedFileName,
                            isCustomiseFileColumn = info.isFileColumnCustomise,
                            customiseFileColumn = info.customisedFileColumn,
                            delimeter = info.delimeter
                        };
                        AutoExportFileCustomisationService.CreateAutoExportFileCustomisation(tempFileFormatCusto);
                    }
                    else
                    {
                        // Setting the link here claims a fallback row that was unlinked before, so
                        // the next save finds it by setting ID instead of by the fallback.
                        getSettingsCustomise.AutoExportSettingID = oldSettings.ID;
                        getSettingsCustomise.isCustomise = info.isCustomise;
                        getSettingsCustomise.isCustomiseFileName = info.isFileNameCustomise;
                        getSettingsCustomise.customiseFileName = info.customisedFileName;
                        getSettingsCustomise.isCustomiseFileColumn = info.isFileColumnCustomise;
                        getSettingsCustomise.customiseFileColumn = info.customisedFileColumn;
                        getSettingsCustomise.delimeter = info.delimeter;
                        AutoExportFileCustomisationService.UpdateAutoExportFileCustomisation(getSettingsCustomise);
                    }

                }
            }
            return HttpStatusCode.OK;
        }

        /// <summary>
        /// Returns every export setting of the current company as JSON, with no paging or ordering
        /// applied here.
        /// </summary>
        public JsonResult getAutoExportSettings()
        {
            var company = companyService.GetCompany(MyHelper.CompanyCode).ID;
            List<AutoExportSettings> getEmail = AutoExportSettingService.GetMultipleAutoExportSetting(w => w.CompanyId == company);
            return getEmail.ToJsonResult();
        }

        /// <summary>
        /// Data is null when id is not one of the current company's settings; AllowGet lets the
        /// page fetch the result with a GET request.
        /// </summary>
        public JsonResult loadExportSettings(int id)
        {
            var comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
            AutoExportSettings emailListUpdate = AutoExportSettingService.GetAutoExportSetting(w => w.ID == id && w.CompanyId == comID);
            return new JsonResult { Data = emailListUpdate, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// companyId only counts when it equals the current company's ID, and any other value
        /// returns no row. The match is by company alone, not by setting.
        /// </summary>
        public JsonResult loadFileExportFormat(long companyId)
        {
            var comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
            AutoExportFileCustomisation emailListUpdate = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(w => w.CompanyId == companyId && w.CompanyId == comID);
            return new JsonResult { Data = emailListUpdate, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Logs are reached through their parent setting, so an id the current company does not own
        /// yields an empty list instead of that setting's logs.
        /// </summary>
        public JsonResult loadExportLogs(int autoexportid)
        {
            var comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
            AutoExportSettings ownerSetting = AutoExportSettingService.GetAutoExportSetting(w => w.ID == autoexportid && w.CompanyId == comID);
            List<AutoExportLog> lst = ownerSetting == null
                ? new List<AutoExportLog>()
                : AutoExportLogService.GetMultipleAutoExportLog(w => w.AutoExportId == autoexportid);
            // Keeps the 20 newest logs by descending ID; for example, with log IDs 1 to 25 it
            // returns 25 down to 6.
            var six= lst.OrderByDescending(o=>o.ID).Take(20);

            return six.ToJsonResult();
        }

        /// <summary>
        /// Builds exactly two entries: "2D" from active "Pi" versions and "3D" from active "3DPi"
        /// versions. Each takes the first active match in the order the service returns, or "-"
        /// when there is none. Any exception makes the whole result null rather than a partial
        /// list.
        /// </summary>
        public List<CounterLatestFirmwareVersionViewModel> GetCounterLatestFirmwareVersion()
        {
            try
            {
                var result = new List<CounterLatestFirmwareVersionViewModel>();

                var alldata = FFCameraVersionService.GetAllCameraVersion().ToList();
                var pidata = new List<FFCameraVersion>();
                var pi3ddata = new List<FFCameraVersion>();

                // get pi version
                pidata = alldata.Where(w => w.CameraType == "Pi" && w.Active).ToList();
                var pi = new CounterLatestFirmwareVersionViewModel();
                pi.CounterType = "2D";
                pi.Version = pidata.Count > 0 ? pidata.First().Version : "-";
                result.Add(pi);

                // get 3d version
                pi3ddata = alldata.Where(w => w.CameraType == "3DPi" && w.Active).ToList();
                var pi3d = new CounterLatestFirmwareVersionViewModel();
                pi3d.CounterType = "3D";
                pi3d.Version = pi3ddata.Count > 0 ? pi3ddata.First().Version : "-";
                result.Add(pi3d);

                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }       

        public HttpStatusCode saveCounterStatus(string info)
        {
            // The client sends "||", "(" and ")" in place of "&", "<" and ">", and these are
            // turned back before JSON parsing, so a literal "(" in the input also becomes "<".
            info = info.Replace("||", "&").Replace("(", "<").Replace(")", ">");
            CounterStatus resultInfo = JsonConvert.DeserializeObject<CounterStatus>(info);


            // Returns NotFound unless the camera belongs to the current company; the health-check
            // row is then matched by the camera's serial, not by its ID.
            if (!ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).Any(c => c.ID == resultInfo.thisID))
                return HttpStatusCode.NotFound;

            FFCamera tempCam = ffCameraService.GetCameraById(resultInfo.thisID);
            CounterHealthCheck counterHealth = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == tempCam.Serial);

            if (counterHealth == null)
                return HttpStatusCode.NotFound;

            // saveinfo picks the one field to write: 0 the LED, 1 the user remark, 2 the action;
            // any other value still saves the row unchanged and returns OK.
            if (resultInfo.saveinfo == 0)
            {
                counterHealth.CounterLED = resultInfo.thisLED;
            }
            else if (resultInfo.saveinfo == 1)
            {
                counterHealth.HCuserRemark = resultInfo.comment;
            }
            else if (resultInfo.saveinfo == 2)
            {
                counterHealth.HCAction = resultInfo.HCAction;
            }

            counterHealthCheckService.UpdateCounterHealthCheck(counterHealth);

            return HttpStatusCode.OK;
        }

        /// <summary>
        /// Returns InternalServerError and changes nothing while the company still has any camera,
        /// so the deletion steps run only for a company without cameras.
        /// </summary>
        [ActionName("deleteCompanyOld")]
        public HttpStatusCode deleteCompanyOld()
        {
            Company company = companyService.GetCompany(MyHelper.CompanyCode);

            List<FFBranch> branches = ffBranchService.GetAllBranches(company.ID).ToList();
            List<FFCamera> cameraList = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode);
            if (cameraList.Count() > 0)
            {
                return HttpStatusCode.InternalServerError;
            }
            else
            {
                // Company, branches and users are only flagged IsDeleted and kept, and their
                // updates are saved in the order users, branches, then company.
                company.IsDeleted = true;
                branches.ForEach(e => e.IsDeleted = true);

                foreach (var cam in cameraList)
                {
                    ResetCamera(cam.ID);
                }

                List<User> users = userService.GetMany(w => w.CompanyCode == MyHelper.CompanyCode).ToList();
                users.ForEach(e => e.IsDeleted = true);


                userService.UpdateUser(users);
                ffBranchService.UpdateBranchList(branches);
                companyService.UpdateCompany(company);

                //delete all schedul email list
                var scheduledEmail = scheduledEmailService.GetMany(x => x.CompanyCode.Equals(MyHelper.CompanyCode)).ToList();
                // Scheduled emails are removed outright, unlike the records above that are only
                // flagged.
                scheduledEmailService.DeleteBulkScheduledEmail(scheduledEmail);


                //delete all autoExport
                List<AutoExportSettings> getAllAutoExportSetting = AutoExportSettingService.GetMultipleAutoExportSetting(w => w.CompanyId == company.ID);
                // Export and import settings are also removed outright, one service call per
                // setting ID.
                foreach (var item in getAllAutoExportSetting)
                {
                    AutoExportSettingService.DeleteAutoExportSettingById(item.ID);
                }

                //deleteAll autoImport
                List<AutoImportSetting> getAllAutoImportSetting = AutoImportSettingService.GetMultipleAutoImportSetting(w => w.CompanyId == company.ID);
                foreach (var item in getAllAutoImportSetting)
                {
                    AutoImportSettingService.DeleteAutoImportSettingById(item.ID);
                }

                return HttpStatusCode.OK;
            }
        }
    }
}
