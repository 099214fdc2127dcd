using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// CounterHealthCheckService.RemoveDuplicatedCounterHealthCheckRow and GetVerificationTrackerList
    /// on the SQL Server stand-in.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class CounterHealthCheckDuplicateTests
    {
        private static CounterHealthCheckService Service(DatabaseFactory factory)
        {
            return new CounterHealthCheckService(new CounterHealthCheckRepository(factory), null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, new UnitOfWork(factory));
        }

        [Fact]
        public void TheDuplicateRowOfOneSerialIsRemoved()
        {
            using (var factory = new DatabaseFactory())
            {
                var service = Service(factory);
                service.CreateCounterHealthCheck(new CounterHealthCheck { Serial = "DUP-0001" });
                service.CreateCounterHealthCheck(new CounterHealthCheck { Serial = "DUP-0001" });
            }

            using (var factory = new DatabaseFactory())
            {
                Service(factory).RemoveDuplicatedCounterHealthCheckRow(new List<string> { "DUP-0001" });
            }

            using (var db = new TormeTo.Databases.TormeToContext())
            {
                Assert.Equal(1, db.CounterHealthCheck.Count(c => c.Serial == "DUP-0001"));
            }
        }

        [Fact]
        public void VerificationTrackerListsACounterWithoutFilterParameters()
        {
            // The portal the list asks for resellers and repair tickets (SupportPortalURL in App.config).
            var portal = new HttpListener();
            portal.Prefixes.Add("http://127.0.0.1:14397/");
            portal.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = portal.GetContext();
                        var body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.Contains("RMACase") ? "{\"Data\":[]}" : "[]");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true }.Start();
            try
            {
                using (var factory = new DatabaseFactory())
                {
                    var unitOfWork = new UnitOfWork(factory);
                    var service = new CounterHealthCheckService(new CounterHealthCheckRepository(factory), null, new FFCommissionService(new FFCommissionRepository(factory), unitOfWork), null,
                        new FFCameraService(new FFCameraRepository(factory), unitOfWork), new AllServerBranchService(new AllServerBranchRepository(factory), null, null, null, null, null, null, null, unitOfWork),
                        null, null, null, null, null, null, null, new AllServerCompanyService(new AllServerCompanyRepository(factory), null, null, null, unitOfWork), null, unitOfWork);
                    service.CreateCounterHealthCheck(new CounterHealthCheck { Serial = "VT-0001", ServerGUID = "vt-server", CompanyID = 7, BranchID = 8 });

                    int total = 0, pages = 0;
                    var list = service.GetVerificationTrackerList(ref total, ref pages);

                    Assert.True(list.IsSuccessful, list.ErrorMessage);
                    Assert.Contains(list.CounterList, c => c.Serial == "VT-0001");
                }
            }
            finally
            {
                portal.Stop();
            }
        }
    }
}
