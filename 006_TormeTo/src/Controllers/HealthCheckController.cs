/*
 * Serves two MVC POST actions that answer in JSON. One pages the issue-tracker list for the
 * current company code, or builds an export of it when ipp is -1, and serializes the result by
 * hand. The other queues a remote report-generation request for a client server. Before storing
 * the request, it checks the server's heartbeat and version numbers and deletes stale or already
 * generated requests for the same report and branch. Both catch exceptions and return IsSuccessful
 * false with the processed error text.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    public class HealthCheckController : Controller
    {
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IRemoteReportGenerationService remoteReportGenerationService;
        private readonly IFFServerService ffServerService;

        public HealthCheckController(ICounterHealthCheckService counterHealthCheckService,
            IRemoteReportGenerationService remoteReportGenerationService,
            IFFServerService ffServerService)
        {
            this.counterHealthCheckService = counterHealthCheckService;
            this.remoteReportGenerationService = remoteReportGenerationService;
            this.ffServerService = ffServerService;
        }

        [Authorize]
        [HttpPost]
        public ContentResult GetIssueTrackerList(string st = "", string filter = "", double tmz = 0, int p = 1, int ipp = -1, int sort = 0, GetCounterHealthCheckListParamObject IssueTrackerParam = null, string ExportCompanyName = null)
        {
            ContentResult result = new ContentResult();
            result.ContentType = "application/json";
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The limit is raised to the largest int so a long list or export is not rejected by
            // the serializer's default length limit.
            serializer.MaxJsonLength = Int32.MaxValue;
            try
            {
                // Pages are 1-based: p=3 with ipp=20 gives a start of 40, and the default p=1 with
                // ipp=-1 gives 0.
                int startIndex = ipp * (p - 1);
                int count = 0;
                int totalPages = 0;

                // count and totalPages are passed by ref so the service can fill them in.
                IssueTrackerViewModel IssueTrackerList = counterHealthCheckService.GetIssueTrackerList(ref count, ref totalPages, filter, startIndex, ipp, sort, IssueTrackerParam, MyHelper.CompanyCode, st, tmz);
                ExportViewModel exportViewModel = new ExportViewModel();
                // An ipp of -1 means export mode. The export is built only when the lookup
                // succeeded and returned at least one counter. Otherwise the client receives the
                // default ExportViewModel, because the list and its ErrorMessage are not sent in
                // this mode.
                if (ipp == -1)
                {
                    if (IssueTrackerList.IsSuccessful)
                    {
                        if (IssueTrackerList.CounterList.Count > 0)
                        {
                            exportViewModel = counterHealthCheckService.ExportIssueTrackerList(IssueTrackerList.CounterList, tmz, ExportCompanyName);
                        }
                        else
                        {
                            IssueTrackerList.ErrorMessage += "\nCounter list empty, no data to be exported";
                        }
                    }
                }

                // Exactly one of the two properties is filled: ipp=20 sends the page in data with
                // export null, while ipp=-1 sends export with data null.
                dynamic response = new
                {
                    data = (ipp == -1 ? null : IssueTrackerList),
                    export = (ipp == -1 ? exportViewModel : null)
                };

                result.Content = serializer.Serialize(response);
            }
            catch (Exception e)
            {
                // The exception is logged and then turned into a JSON failure object, so the
                // caller still gets application/json content.
                Utility.WriteExceptionLog(e);
                dynamic response = new
                {
                    IsSuccessful = false,
                    ErrorMessage = Utility.ProcessExceptionDetails(e)
                };
                result.Content = serializer.Serialize(response);
            }

            return result;
        }

        [HttpPost]
		[ActionName("CreateRemoteGenerateReportRequest")]
        public async System.Threading.Tasks.Task<JsonResult> CreateRemoteGenerateReportRequest(RemoteReportGeneration param)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            try
            {
                FFServer requestedServer = ffServerService.GetFFServer(w => w.ServerGUID == param.ServerGUID);

                //make sure the version is at least this, also request from client server must be within 1hr ago
                bool hasRemoteGenerateReportFeature = !(String.IsNullOrEmpty(requestedServer.Version) || Convert.ToInt64(requestedServer.Version) <= 650
                    || String.IsNullOrEmpty(requestedServer.SBVersion) || Convert.ToInt64(requestedServer.SBVersion) <= 716);
               
                

                // The heartbeat check runs first, so an offline server gets the connection message
                // even when its version is also too old. For example, a heartbeat at 10:00 UTC is
                // rejected from 11:00:01 UTC onward.
                if (Utility.ConvertToDateTime(requestedServer.LastHeartBeat).AddHours(1) < DateTime.UtcNow)
                {
                    ErrorMessage += "Client server is not connected to central server, request failed";
                }
                else if(!hasRemoteGenerateReportFeature)
                {
                    ErrorMessage += "Client server control panel is not supporting remote generate report feature. Please access the report in client server.";
                }
                else
                {
                    // Requests created before this point, three days ago, count as stale.
                    DateTime ToDeleteEntryThreshold = DateTime.UtcNow.AddDays(-3);
                    // Matches rows for the same report, server and branch that are either
                    // generated, at any age, or new or pending and older than three days. New or
                    // pending rows younger than three days are kept.
                    var TmpThisBranchRequestList = await remoteReportGenerationService.GetManyAsync(w => w.ReportName == param.ReportName
                                && w.ServerGUID == param.ServerGUID
                                && w.BranchID == param.BranchID
                                && ((((w.GenerationStatus == "new"
                                        || w.GenerationStatus == "pending")
                                    && w.RowCreatedDateTime < ToDeleteEntryThreshold))
                                    || w.GenerationStatus == "generated"));
                    remoteReportGenerationService.DeleteRemoteReportGenerationList(TmpThisBranchRequestList.ToList());

                    
                    //remove data integrity report pdf from folder as well
                    string thisBranchDataIntegrityReportPDFPath = Utility.Root() + @"RemoteReportGeneration\DataIntegrityReport\" + param.ServerGUID + "-" + param.BranchID + ".pdf";
                    // The file name is built only from ServerGUID and BranchID, so it is deleted
                    // whatever ReportName the request carries.
                    Utility.DeleteFileIfExists(thisBranchDataIntegrityReportPDFPath);


                    // The new request is stored after the cleanup, so the delete above cannot
                    // remove it. IsSuccessful turns true only after this awaited call completes.
                    await remoteReportGenerationService.CreateRemoteReportGenerationAsync(param);
                    IsSuccessful = true;
                }
            }
            catch (Exception e)
            {
                // The processed exception text replaces any message gathered so far, and
                // IsSuccessful stays false.
                ErrorMessage = Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful,
                ErrorMessage
            };
            return new JsonResult { Data = response, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

       
        
    }
}
