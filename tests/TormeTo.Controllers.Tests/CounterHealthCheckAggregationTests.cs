using System;
using System.IO;
using System.Linq;
using System.Web;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The counter health-check aggregation 001 starts through FensaTix/AjaxCall, run as the
    /// container's FensaTixController over a counter with its branch and heartbeat logs.
    /// </summary>
    [Collection("sql stand-in")]
    public class CounterHealthCheckAggregationTests
    {
        [Fact]
        public void Aggregation_runs_through_a_counter_with_its_branch_and_heartbeats()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var context = container.GetInstance<TormeToContext>();
            string code = "HC" + Guid.NewGuid().ToString("N").Substring(0, 6), serial = "SN" + code + "0001";
            var at = DateTime.UtcNow;
            var user = new User { UserName = "hc-" + code, Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = code, CompanyName = "Health Co", UpdatedDateTime = at, UserId = user.ID };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "B1", BranchName = "Door St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at, Offset = "tmz+0" });
            context.ffCameraVersion.Add(new FFCameraVersion { CameraType = "Pi", Version = "9.9." + code, Active = true, ReleaseDate = at });
            context.ffCamera.Add(new FFCamera { Serial = serial, CompanyCode = code, BranchId = branchId, BranchCode = "B1", CameraName = "Door", CameraFirmwareVersion = "9.9." + code, CounterCameraType = "Pi", LastHeartBeat = Utility.ConvertToTimestamp(at.AddMinutes(-10)), UpdatedDateTime = at, DateUpdated = at });
            if (!context.ServerIdentification.Any()) context.ServerIdentification.Add(new ServerIdentification { GUID = Guid.NewGuid().ToString() });
            long latest = Utility.ConvertToTimestamp(at.AddHours(-1));
            foreach (long t in new[] { latest - 7200, latest, latest - 3600 })
                context.ffCounterCameraHC.Add(new FFCounterCameraHC { Serial = serial, Code = "B1", CompanyCode = code, Message = "Lite", Timestamp = t, DateTime = "-" });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var answer = container.GetInstance<FensaTixController>().GetCounterHealthCheckAnalytic(server: "http://127.0.0.1/", isAPI: true);

            // The whole aggregation ran (an error answers the step it reached
            // instead) and handed its rows to the push, whose outcome the answer carries.
            Assert.StartsWith("{\"IsAPI\":true,\"PushResult\":{", answer.Content);
            Assert.EndsWith(",\"Server\":\"127.0.0.1\"}", answer.Content);
            Assert.Equal(1, new TormeToContext().CounterHealthCheck.Count(c => c.Serial == serial));
        }
    }
}
