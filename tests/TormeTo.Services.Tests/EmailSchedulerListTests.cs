using System;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// A company's e-mail report schedules, read back through FFEmailReportService on the SQL
    /// Server stand-in, while another company whose code is part of this one's has schedules too.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class EmailSchedulerListTests
    {
        [Fact]
        public void ScheduleListHoldsOnlyTheCompanysOwnSchedules()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var reports = new FFReportRepository(factory);
                var service = new FFEmailReportService(new FFEmailReportRepository(factory), reports, unitOfWork);

                var report = new FFReport { ReportName = "Daily Summary", Description = "Daily", Link = "/report/daily", RoleAccess = "admin", Frequency = "daily", Status = true };
                reports.Add(report);
                unitOfWork.Commit();

                service.CreateEmailScheduler(new FFEmailReport { ReportId = report.ID, CreatedDateTime = DateTime.UtcNow, CompanyCode = "MALL", BranchId = 1, BranchName = "Mall", UserId = 1, Email = "mall@localhost", SendTime = new DateTime(2024, 1, 1, 8, 0, 0) });
                service.CreateEmailScheduler(new FFEmailReport { ReportId = report.ID, CreatedDateTime = DateTime.UtcNow, CompanyCode = "CITYMALL", BranchId = 2, BranchName = "City Mall", UserId = 2, Email = "city@localhost", SendTime = new DateTime(2024, 1, 1, 8, 0, 0) });
                service.SaveFFEmailReport();
            }

            using (var factory = new DatabaseFactory())
            {
                var service = new FFEmailReportService(new FFEmailReportRepository(factory), new FFReportRepository(factory), new UnitOfWork(factory));
                var list = service.GetEmailSchedulerList("CITYMALL");
                Assert.Equal(new[] { "city@localhost" }, list.Select(s => s.Email).ToArray());
            }
        }
    }
}
