using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// The Action API endpoints that the Windows service (001) and the prediction tool (002) call on
    /// this server, each handing on to the service method that does the work.
    /// </summary>
    public partial class ActionController : ApiController
    {
        [HttpGet]
        public Task<GenerateAllActiveBranchListFileResponse> GenerateAllActiveBranchListFile()
        {
            return allServerBranchService.GenerateAllActiveBranchListFile();
        }

        [HttpGet]
        public Task<GenerateAllActiveCompanyListFileResponse> GenerateAllActiveCompanyListFile()
        {
            return allServerCompanyService.GenerateAllActiveCompanyListFile();
        }

        [HttpGet]
        public Task<GenerateAllActiveUserListFileResponse> GenerateAllActiveUserListFile()
        {
            return allServerUserService.GenerateAllActiveUserListFile();
        }

        [HttpGet]
        public Task<GenerateCounterAllocationHistoryResponse> GenerateCounterAllocationHistoryFile()
        {
            return counterAllocationHistoryService.GenerateCounterAllocationHistoryFile();
        }

        [HttpGet]
        public ModuleUpdaterConfigVM GetModuleUpdaterConfig()
        {
            return MiscService.GetModuleUpdaterConfig();
        }

        [HttpGet]
        public long CreateExceptionLog(string MethodName, string Message)
        {
            return exceptionLogService.CreateExceptionLog(new ExceptionLog { Method = MethodName, ExceptionDetails = Message });
        }

        [HttpGet]
        public Task<SyncBranchCounterIssueTrackerResponse> SyncBranchCounterIssueTrackerDetails()
        {
            return counterHealthCheckService.SyncBranchCounterIssueTrackerDetails();
        }

        [HttpGet]
        public object GetVerificationStatuses()
        {
            return new { result = ffCompositeService.GetVerificationStatuses() };
        }

        [HttpGet]
        public Status GeneratePDFSB(long id, string path)
        {
            return ffCompositeService.GeneratePDFSB(id, path);
        }

        /// <summary>
        /// Stores what the prediction tool posts: each branch's and counter's prediction settings and
        /// status, and the predicted hourly average on the counter's hourly rows (the ones the
        /// dashboards read; an hour not counted yet gets its row, which the count imports keep the
        /// prediction of). The daily branch averages have no column of their own and are not kept.
        /// </summary>
        [HttpPost]
        public async Task<int> UpdateBranchAndCounterPrediction()
        {
            var data = JsonConvert.DeserializeObject<AggregatedPredictedViewModel>(await Request.Content.ReadAsStringAsync());
            foreach (var b in data.BranchList ?? new List<BranchViewModel>())
            {
                var branch = _tormeToContext.ffBranch.Find(b.ID);
                if (branch == null) continue;
                branch.WindowSize = b.WindowSize;
                branch.SMAPEThreshold = b.SMAPEThreshold;
                branch.RMSEThreshold = b.RMSEThreshold;
                branch.DataPredictionStatus = b.DataPredictionStatus;
                branch.LastPredictionDateTime = b.LastPredictionDateTime;
            }
            foreach (var c in data.CounterList ?? new List<CounterViewModel>())
            {
                var camera = _tormeToContext.ffCamera.Find(c.CameraID);
                if (camera == null) continue;
                camera.WindowSize = c.WindowSize;
                camera.SMAPEThreshold = c.SMAPEThreshold;
                camera.RMSEThreshold = c.RMSEThreshold;
                camera.DataPredictionStatus = c.DataPredictionStatus;
                camera.LastPredictionDateTime = c.LastPredictionDateTime;
            }
            foreach (var p in data.AggregatedCounterHourlyPredictions ?? new List<CounterHourlyAverageViewModel>())
            {
                var row = _tormeToContext.ffCameraHourlyValue.FirstOrDefault(v => v.CameraId == p.CameraID && v.ValueDateTime == p.ValueDateTime);
                if (row == null) row = _tormeToContext.ffCameraHourlyValue.Add(new FFCameraHourlyValue { CameraId = p.CameraID, ValueDateTime = p.ValueDateTime, ValueTimestamp = p.ValueDateTime, Day = (int)p.ValueDateTime.DayOfWeek });
                row.PredictedAverage = (int)p.AverageValue;
            }
            return _tormeToContext.SaveChanges();
        }

        /// <summary>
        /// 001's CompanyCreationRequest: makes each requested company and its admin user through the
        /// register-company job (the password is mailed to the user) and hands the requests back
        /// marked created, with the job's message, for the central server.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public List<CompanyCreationRequest> superBugMassRegisterNewCompany([FromBody] List<CompanyCreationRequest> CompanyCreationList)
        {
            CompanyCreationList.ForEach(c =>
            {
                var result = accountService.RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
                {
                    CompanyName = c.CompanyName, UserName = c.UserName, UserDisplayName = c.UserDisplayName, EmailAddress = c.UserEmailAddress,
                    OdooPartnerId = c.OdooPartnerId, resellerID = c.ResellerId
                });
                c.IsCreated = result.IsCreated;
                c.Message = result.Message;
            });
            return CompanyCreationList;
        }
    }
}
