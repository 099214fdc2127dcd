/*
 * Serves JSON and text endpoints for the control panel and branch ePos screens: company settings,
 * an on-demand SQL Server backup, hourly sales conversion built by joining camera head counts with
 * ePos transaction counts, and a branch's counters with line settings or queue health checks. Each
 * action reads through service fields declared elsewhere in the partial class, maps the results to
 * view models or plain objects, and wraps them in a JsonResult that allows GET. GetSiteCounters
 * can also write default line settings before it returns, so that read can create rows.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Control Panel Setting
        [HttpGet]
        public JsonResult GetControlPanelSettingData(string companyCode, string currentPage)
        {
            // The company comes from MyHelper.CompanyCode, not from the companyCode argument, and
            // its ID scopes the settings query.
            var companyCurrent = companyService.GetCompany(MyHelper.CompanyCode);
            var currentComId = companyCurrent.ID;
            var currentComName = companyCurrent.CompanyName;

            // Each setting entity is copied field by field, with ImportautoScheduler mapped to
            // ImportAutoScheduler. Only the fields listed here reach the client, so a new setting
            // column must also be added here before it is returned.
            var data = companySettingService.GetCompanySettingData(currentComId).Select(s => new CompanySettingViewModel()
            {
                CompanyId = s.CompanyId,
                FTPServer = s.FTPServer,
                FTPDirectory = s.FTPDirectory,
                FTPUsername = s.FTPUsername,
                ExportVisitor = s.ExportVisitor,
                ExportOutsideTraffic = s.ExportOutsideTraffic,
                ExportTurnInRate = s.ExportTurnInRate,
                ExportDwellTime = s.ExportDwellTime,
                ExportReturningCustomer = s.ExportReturningCustomer,
                ExportCrossShopping = s.ExportCrossShopping,
                DwellTimeCategoriesMax = s.DwellTimeCategoriesMax,
                DwellTimeCategoriesMin = s.DwellTimeCategoriesMin,
                ExportVisitorOut = s.ExportVisitorOut,
                WeeklyorDaily = s.WeeklyorDaily,
                ImportFTPDirectory = s.ImportFTPDirectory,
                ImportFTPUsername = s.ImportFTPUsername,
                ImportFTPServer = s.ImportFTPServer,
                ImportWeeklyorDaily = s.ImportWeeklyorDaily,
                ImportAutoScheduler = s.ImportautoScheduler,
                SectionSalesConversion = s.SectionSalesConversion,
                SectionStaffPlanning = s.SectionStaffPlanning,
                SectionZoneAnalytic = s.SectionZoneAnalytic,
                DateFormat = s.DateFormat,
                FinancialWeekDate = s.FinancialWeekDate,
                FirstDayOfWeek = s.FirstDayOfWeek,
                AutoScheduler = s.AutoScheduler,
                SMTPPort = s.SMTPPort,
                SMTPServer = s.SMTPServer,
                SMTPRequiredAuthentication = s.SMTPRequiredAuthentication,
                SMTPUsername = s.SMTPUsername,
                SMTPFrom = s.SMTPFrom,
                SMTPUse = s.SMTPUse,
                SMTPUseSSL = s.SMTPUseSSL
            }).ToList();

            // AllowGet is required because MVC's JsonResult otherwise rejects GET requests with an
            // error.
            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpGet]
        [AllowAnonymous]
        public string backupDatabase()
        {
            try
            {
                // If the DefaultConnection entry is absent, the indexer yields null and reading
                // ConnectionString throws, which the catch below turns into "False".
                var connectionString = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
                var backupPath = ConfigurationManager.AppSettings["BackupFolder"];
                var connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                // The folder is joined to the name without a separator, so BackupFolder must end
                // with one; for example "D:\Backups\" and catalog Shop give
                // D:\Backups\Shop-yyyy-MM-dd.bak in server local time. Calls on the same day
                // target the same file.
                var backupFilePath = string.Format("{0}{1}-{2}.bak", backupPath, connectionStringBuilder.InitialCatalog, DateTime.Now.ToString("yyyy-MM-dd"));
                using (var cnn = new SqlConnection(connectionStringBuilder.ConnectionString))
                {
                    // The database name and file path are passed as parameters because T-SQL
                    // BACKUP accepts variables for both.
                    var cmdText = "BACKUP DATABASE @databaseName TO DISK = @backupFilePath";
                    using (var cmd = new SqlCommand(cmdText, cnn))
                    {
                        cmd.Parameters.AddWithValue("@databaseName", connectionStringBuilder.InitialCatalog);
                        cmd.Parameters.AddWithValue("@backupFilePath", backupFilePath);
                        cnn.Open();
                        // A timeout of 0 waits without limit, so a long backup is not cut off at
                        // the default 30 seconds.
                        cmd.CommandTimeout = 0;
                        cmd.ExecuteNonQuery();
                    }
                }
                return "OK";
            }
            catch (Exception)
            {
                // Any exception, from configuration, connection or the backup itself, collapses
                // into the string "False" and its message is dropped.
                return "False";
            }
        }
        #endregion

        #region Branch ePos Data
        [HttpGet]
        [AllowAnonymous]
        public JsonResult EPosTransactionData(long branchId, string selectedDate)
        {
            // The date must match dd/MM/yyyy exactly, or ParseExact throws a FormatException that
            // this action does not catch. The parsed value is midnight of that day.
            var date = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            CacheRecentView("Sales Conversion", branchId, date);

            // Hourly values are taken from just after midnight up to and including the next
            // midnight, so with date at 00:00 a value stamped 00:00 that day is excluded and one
            // stamped 00:00 the next day is included.
            var endDate = date.AddDays(1);
            var branch = new FFBranch();
            var cameraSerialIds = new List<long>();
            var branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);
            var result = new List<FFEPosTransactionDataViewModel>();
            var transactions = new List<FFEPosTransactionDataViewModel>();
            // A branchId of -1 means every branch of the company: cameras and transactions are
            // gathered branch by branch into single lists.
            if (branchId == -1)
            {
                var cameras = new List<FFCamera>();
                foreach (var eachbranch in branches)
                {
                    var branchCameras = ffCompositeService.GetAllCamerasByBranchId(eachbranch.ID);
                    foreach (var cam in branchCameras)
                    {
                        cameras.Add(cam);
                    }
                    // Start and end are both the selected date, matching the call in the
                    // single-branch path.
                    transactions = ffEPosTransactionDataService.GetEPosTransactionData(eachbranch.ID, date, date);
                    foreach (var item in transactions)
                    {
                        result.Add(item);
                    }
                }
                foreach (var item in cameras)
                {
                    cameraSerialIds.Add(item.ID);
                }
            }
            else
            {
                branch = ffBranchService.GetBranch(branchId);
                cameraSerialIds = ffCameraService.GetCameras(c => c.BranchId == branchId).Select(c => c.ID).ToList();
                result = ffEPosTransactionDataService.GetEPosTransactionData(branchId, date, date);
            }
            // Grouping by Timestamp puts all cameras' readings for the same hour into one group,
            // whose ValueIn values are summed below.
            var hourlyValues = ffCameraHourlyValueService.GetCameraHourlyValues(c => cameraSerialIds.Contains(c.CameraId) && c.ValueDateTime > date && c.ValueDateTime <= endDate).GroupBy(g => g.Timestamp);

            List<EPosTransactionData> data = new List<EPosTransactionData>();

            // This is an inner join, so an hour with head counts but no transaction row, or a
            // transaction row with no head counts, is dropped. In all-branches mode several
            // transaction rows can share a timestamp, and each produces its own row with the same
            // summed head count. FirstOrDefault never returns null here because a group always has
            // at least one item.
            foreach (var d in hourlyValues.Join(result, d => d.FirstOrDefault().Timestamp, t => t.Timestamp, (d, t) => new { headCounts = d, posValues = t }))
            {
                var row = new EPosTransactionData();
                row.DateTime = d.posValues.Timestamp;
                row.ValueIn = d.headCounts.Sum(s => s.ValueIn);
                // Conversion is transactions divided by visitors times 100, capped at 100 and set
                // to 0 when nobody came in: 12 transactions over 48 visitors gives 25, while 60
                // over 48 gives 100.
                row.SalesConversion = row.ValueIn == 0 ? 0 : d.posValues.TransactionCount > row.ValueIn ? 100 : (double)d.posValues.TransactionCount / row.ValueIn * 100;
                // SalesAmount is filled with the transaction count, not a money total.
                row.SalesAmount = d.posValues.TransactionCount;
                data.Add(row);
            }

            // Sorting is needed because join output follows the order of the hourly groups, not
            // time.
            data = data.OrderBy(d => d.DateTime).ToList();
            var transactionData = new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return (transactionData);
        }

        [HttpGet]
        public JsonResult GetSiteCounters(int branchID = 0, bool isAreaConfig = false, bool isQueueFilter = false)
        {
            JsonResult result;
            // branchID defaults to 0 when omitted, and that case returns a result with null Data.
            if (branchID != 0)
            {
                // Line settings are loaded per camera, one service call each, only when
                // isAreaConfig is set; otherwise CameraLineSettings stays null.
                var cameras = ffCameraService.GetCameras(w => w.BranchId == branchID).Select(s => new FFCamera()
                {
                    ID = s.ID,
                    CameraName = s.CameraName,
                    CompanySerial = s.CompanySerial,
                    Serial = s.Serial,
                    CameraFirmwareVersion = s.CameraFirmwareVersion,
                    CameraLineSettings = isAreaConfig ? ffCompositeService.GetCameraLineSetting(s.ID).Select(x => new CameraLineSetting()
                    {
                        ID = x.ID,
                        Name = x.Name,
                        LineNumber = x.LineNumber
                    }).ToList() : default(List<CameraLineSetting>)
                }).OrderBy(o => o.CameraName).ToList();

                // The queue filter takes precedence over isAreaConfig and returns health-check
                // records instead of cameras: those whose Serial belongs to the branch's cameras
                // and whose UsageType contains "queue", a case-sensitive match.
                if (isQueueFilter && cameras != null)
                {
                    var counterSerials = cameras.Select(s => s.Serial).ToList();
                    var camerasList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerials.Contains(w.Serial) && w.UsageType.Contains("queue")).OrderBy(o => o.CameraName).ToList();
                    result = new JsonResult()
                    {
                        Data = camerasList,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
                else
                {
                    if (isAreaConfig)
                    {
                        var cameraLineSettingList = new List<CameraLineSetting>();
                        foreach (var item in cameras)
                        {
                            if (item.CameraLineSettings.Count == 0)
                            {
                                cameraLineSettingList.Add(new CameraLineSetting() { Name = "Line 1", LineNumber = 1, CameraId = item.ID, IsDeleted = false });
                                cameraLineSettingList.Add(new CameraLineSetting() { Name = "Line 2", LineNumber = 2, CameraId = item.ID, IsDeleted = false });
                            }
                        }

                        if (cameraLineSettingList.Count > 0)
                        {
                            // The defaults are saved in one batch, then reloaded only for the
                            // cameras that had none, so the returned entries carry the values as
                            // stored, including ID.
                            ffCompositeService.CreateCameraLineSetting(cameraLineSettingList);
                            foreach (var item in cameras)
                            {
                                if (item.CameraLineSettings.Count == 0)
                                {
                                    item.CameraLineSettings = ffCompositeService.GetCameraLineSetting(item.ID).Select(x => new CameraLineSetting()
                                    {
                                        ID = x.ID,
                                        Name = x.Name,
                                        LineNumber = x.LineNumber
                                    }).ToList();
                                }
                            }
                        }
                    }

                    var siteCounters = new JsonResult()
                    {
                        Data = cameras,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                    result = siteCounters;
                }
            }
            else
            {
                // An AllowGet result with null Data is returned rather than an error.
                result = new JsonResult { Data = null, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            return result;
        }
        #endregion
    }
}
