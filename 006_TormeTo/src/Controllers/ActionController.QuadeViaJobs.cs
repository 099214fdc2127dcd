using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// The Action API endpoints the Windows service (001) calls on this server (or on the central
    /// server, an instance of it) whose work 006 holds only as a service method, each handing on to
    /// that method.
    /// </summary>
    public partial class ActionController : ApiController
    {
        /// <summary>The verification report the central server set for a counter (001's GetVerificationReports).</summary>
        [HttpPost]
        public async Task<Status> SaveReportSB()
        {
            var data = JsonConvert.DeserializeObject<VerificationReport>(await Request.Content.ReadAsStringAsync());
            return ffCompositeService.CreateVerificationSummaryReportSB(data);
        }

        /// <summary>001's remote report job: the data-integrity PDF of each branch the central server asked for.</summary>
        [HttpPost]
        public async Task<GenerateDataIntegrityReportResponse> GenerateDataIntegrityReportList()
        {
            var branchIds = JArray.Parse(await Request.Content.ReadAsStringAsync()).Select(j => (long)j["BranchID"]).Distinct();
            var branches = branchIds.Select(id => ffBranchService.GetBranch(id)).Where(b => b != null).ToList();
            var server = serverIdentificationService.GetServerIdentification(w => !string.IsNullOrEmpty(w.GUID));
            return await apiActionService.ProcessDataIntegrityReportGeneration(branches, server);
        }

        /// <summary>001's recording clean-up: drops the verification videos no schedule names.</summary>
        [HttpGet]
        public FensaTixVerificationVideoList CleanRecording()
        {
            return ffCompositeService.DeleteNotInFFVideoScheduleTableVideos();
        }

        /// <summary>001's availability watch asks this once a round: 0 toggles its maintenance mode with false, any other answer with true.</summary>
        [HttpGet]
        public int IsAvailable()
        {
            return 1;
        }

        /// <summary>On the central server: the FAQ page ZIPs a customer server's FAQ sync downloads.</summary>
        [HttpGet]
        public Task<GetFAQHTMLListResponse> GetFAQHTMLList()
        {
            return ffCompositeService.GetFAQHTMLList();
        }

        /// <summary>On the central server: drops a language backup the customer server has taken back.</summary>
        [HttpGet]
        public Task<bool> DeleteLanguageBackupFile(string backupFileName)
        {
            return apiActionService.DeleteLanguageBackupFile(backupFileName);
        }
    }
}
