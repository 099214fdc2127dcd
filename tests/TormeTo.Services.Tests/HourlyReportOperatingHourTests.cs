using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// The hourly report of a day, through FFBranchSummaryHourlyReportService on the SQL Server
    /// stand-in, for a branch that has counts that day but no operating hours stored for it.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class HourlyReportOperatingHourTests
    {
        private static List<BranchSummaryHourlyReportViewModel> OneHour()
        {
            // Tuesday 12 Mar 2024, 10:00, for a branch without operating hours.
            return new List<BranchSummaryHourlyReportViewModel>
            {
                new BranchSummaryHourlyReportViewModel { BranchId = 424242, Day = 2, ValueDateTime = new DateTime(2024, 3, 12, 10, 0, 0), ValueIn = 5, OutsideTraffic = 15 }
            };
        }

        [Fact]
        public void DayOfABranchWithoutOperatingHoursIsReported()
        {
            using (var factory = new DatabaseFactory())
            {
                var service = new FFBranchSummaryHourlyReportService(new FFBranchSummaryHourlyReportRepository(factory), new UnitOfWork(factory), new FFBranchOperatingHourRepository(factory));

                Assert.Empty(service.GetDataWithinOperatingHour(OneHour(), true));

                var companyWide = service.GetDataInOperatingHour(OneHour(), true);
                Assert.Equal(5, Assert.Single(companyWide).ValueIn);

                var branch = service.GetDataInOperatingHour(OneHour());
                Assert.Equal(25.0, Assert.Single(branch).TurnInRate);
            }
        }
    }

    /// <summary>
    /// The hourly rows of a counter's data patch (DataManipulationService.InitCameraPatchData) on
    /// the SQL Server stand-in, for hours with no stored row.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class HourlyPatchRowsTests
    {
        [Fact]
        public void HoursWithoutARowAreFilledForTheCounter()
        {
            using (var factory = new DatabaseFactory())
            {
                var hourly = new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(factory), null, new UnitOfWork(factory), null, null, null, null, null, null, null, null);
                var service = new DataManipulationService(null, null, hourly, null, null, null, null, null, null);

                var rows = service.InitCameraPatchData(new FFCameraPatchVM { CameraId = 515151, BranchId = 6161, DataLevel = "counter-level", MetricsLevel = "hourly",
                    StartDate = new DateTime(2024, 3, 12, 9, 0, 0), EndDate = new DateTime(2024, 3, 12, 11, 0, 0) });

                Assert.Equal(3, rows.Count);
                Assert.All(rows, r => Assert.Equal(515151, r.CameraId));
                Assert.All(rows, r => Assert.Equal(6161, r.BranchId));
            }
        }

        [Fact]
        public void HourlyReportReadsTheRequestedCompany()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var user = new User { UserName = "hourly", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Hourly", Email = "hourly@localhost", CompanyCode = "HOURCO", UserRole = "admin" };
                new UserService(new UserRepository(factory), unitOfWork).CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "HOURCO", CompanyName = "Hour Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long branchId = new FFBranchService(new FFBranchRepository(factory), unitOfWork).CreateNewBranch(new FFBranch { BranchCode = "H1", BranchName = "Hour St", CompanyId = companies.GetCompany("HOURCO").ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var camera = new FFCamera { CameraName = "Door", Serial = "HOUR-0001", BranchId = branchId, CompanyCode = "HOURCO", CounterCameraType = "door", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                new FFCameraService(new FFCameraRepository(factory), unitOfWork).CreateCamera(camera);
                var hourly = new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(factory), null, unitOfWork, null, null, null, null, null, null, null, null);
                hourly.CreateCameraHourlyValue(new FFCameraHourlyValue { CameraId = camera.ID, ValueDateTime = new DateTime(2024, 3, 12, 10, 0, 0), ValueIn = 7, OutsideTraffic = 70, Day = 2 });

                // No user is signed in, so the company comes from the argument alone.
                var rows = hourly.GetHourlyReportRawData("HOURCO", new DateTime(2024, 3, 12), new DateTime(2024, 3, 12));
                Assert.Equal(7, rows.Single(r => r.ValueDateTime.Hour == 10).ValueIn);
            }
        }

        [Fact]
        public void DailyFigureOfADayWithoutOperatingHoursSplitsIntoClosedHours()
        {
            using (var factory = new DatabaseFactory())
            {
                var hours = new FFBranchOperatingHourService(new FFBranchOperatingHourRepository(factory), null, new UnitOfWork(factory));
                var service = new DataManipulationService(null, null, null, null, null, null, hours, null, null);

                var rows = service.SplitDailyDataIntoHourly(new FFCameraPatch { BranchId = 424242, DataList = new List<FFCameraPatchData>
                    { new FFCameraPatchData { CameraId = 515151, BranchId = 424242, ValueDateTime = new DateTime(2024, 3, 12), ValueIn = 30 } } });

                Assert.Equal(24, rows.Count);
                Assert.All(rows, r => Assert.Equal(0, r.ValueIn));
            }
        }
    }
}
