using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// A counter's daily summaries are saved through FFReportSummaryDailyService, read back for its
    /// branch and compared week against week, with the services joined as Bootstrapper joins them
    /// on the SQL Server stand-in.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class DailySummaryTrendTests
    {
        private static readonly DateTime LastWeek = new DateTime(2024, 3, 4);
        private static readonly DateTime ThisWeek = new DateTime(2024, 3, 11);

        private static FFReportSummaryDailyService DailyService(DatabaseFactory factory, UnitOfWork unitOfWork)
        {
            var branches = new FFBranchRepository(factory);
            return new FFReportSummaryDailyService(new FFReportSummaryDailyRepository(factory), new FFCameraCustomerValueRepository(factory),
                new FFCameraRepository(factory), branches, new FFBranchOperatingHourRepository(factory), new CompanyRepository(factory),
                new CompanySettingRepository(factory), new UserRepository(factory), new FFUserAccessRepository(factory), branches,
                new FFEPosTransactionDataRepository(factory), new FFCameraSettingService(new FFCameraSettingRepository(factory), unitOfWork), unitOfWork);
        }

        [Fact]
        public void DailySummariesAreSavedAndComparedWeekOnWeek()
        {
            long branchId;
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);
                var daily = DailyService(factory, unitOfWork);

                var user = new User { UserName = "trend", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Trend", Email = "trend@localhost", CompanyCode = "TRENDCO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "TRENDCO", CompanyName = "Trend Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long companyId = companies.GetCompany("TRENDCO").ID;
                branchId = branches.CreateNewBranch(new FFBranch { BranchCode = "T1", BranchName = "Station Road", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var camera = new FFCamera { CameraName = "Door", Serial = "TREND-0001", BranchId = branchId, CompanyCode = "TRENDCO", CounterCameraType = "door", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(camera);

                // Last week 10 in and 90 passing each day, this week 30 in and 70 passing.
                for (int day = 0; day < 7; day++)
                {
                    daily.CreateFFReportSummaryDaily(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = companyId, Date = Helper.Utility.ConvertToTimestamp(LastWeek.AddDays(day)), ValueIn = 10, ValueOut = 10, OutsideTraffic = 90 });
                    daily.CreateFFReportSummaryDaily(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = companyId, Date = Helper.Utility.ConvertToTimestamp(ThisWeek.AddDays(day)), ValueIn = 30, ValueOut = 30, OutsideTraffic = 70 });
                }
            }

            using (var factory = new DatabaseFactory())
            {
                var daily = DailyService(factory, new UnitOfWork(factory));
                var rows = daily.GetStoreSummaryDaily(branchId, LastWeek, ThisWeek.AddDays(6));
                Assert.Equal(14, rows.Count);

                var weeks = daily.CompareLastWeekAndThisWeekTrend(rows, LastWeek, ThisWeek);
                Assert.Equal(7, weeks.LastWeek.Count);
                Assert.Equal(7, weeks.ThisWeek.Count);
                Assert.All(weeks.LastWeek, d => Assert.Equal(10.0, d.TurnInRate));
                Assert.All(weeks.ThisWeek, d => Assert.Equal(30.0, d.TurnInRate));
                Assert.Equal(ThisWeek.ToString("dd MMM"), weeks.ThisWeek.First().Date);

                var byBranch = daily.CalculateByCameraId(rows, LastWeek, ThisWeek);
                Assert.Equal(70, byBranch.LastYear.Single(b => b.BranchId == branchId).ValueIn);
                Assert.Equal(210, byBranch.ThisYear.Single(b => b.BranchId == branchId).ValueIn);
            }
        }

        [Fact]
        public void CompanyBranchListZeroesEntriesOfTheWifiCounterBranchOnly()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);
                var daily = DailyService(factory, unitOfWork);

                var user = new User { UserName = "mixed", Password = "N/A", Salt = "N/A", PasswordHashed = "N/A", Name = "Mixed", Email = "mixed@localhost", CompanyCode = "MIXEDCO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "MIXEDCO", CompanyName = "Mixed Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long companyId = companies.GetCompany("MIXEDCO").ID;
                long doorBranchId = branches.CreateNewBranch(new FFBranch { BranchCode = "M1", BranchName = "Market Square", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                long wifiBranchId = branches.CreateNewBranch(new FFBranch { BranchCode = "M2", BranchName = "Harbour", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var door = new FFCamera { CameraName = "Door", Serial = "MIXED-0001", BranchId = doorBranchId, CompanyCode = "MIXEDCO", CounterCameraType = "door", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(door);
                var wifi = new FFCamera { CameraName = "Wifi", Serial = "MIXED-0002", BranchId = wifiBranchId, CompanyCode = "MIXEDCO", CounterCameraType = "wifi", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(wifi);

                var rows = new List<SummaryDailyVM>
                {
                    new SummaryDailyVM { CameraId = door.ID, BranchId = doorBranchId, BranchName = "Market Square", Date = Helper.Utility.ConvertToTimestamp(ThisWeek), ValueIn = 30, OutsideTraffic = 70 },
                    new SummaryDailyVM { CameraId = wifi.ID, BranchId = wifiBranchId, BranchName = "Harbour", Date = Helper.Utility.ConvertToTimestamp(ThisWeek), ValueIn = 40, OutsideTraffic = 60 }
                };

                var result = daily.companyAllBranches(rows, ThisWeek, ThisWeek.AddDays(7));
                Assert.Equal(30, result.ThisWeekByBranch.Single(b => b.BranchId == doorBranchId).ValueIn);
                Assert.Equal(0, result.ThisWeekByBranch.Single(b => b.BranchId == wifiBranchId).ValueIn);
                Assert.Equal(0, result.ThisWeekByBranchOrderByFootFallCount.Single(b => b.BranchId == wifiBranchId).ValueIn);
            }
        }

        [Fact]
        public void WifiCounterDayWithoutSummaryIsLookedUpAsMissing()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);
                var daily = DailyService(factory, unitOfWork);

                var user = new User { UserName = "wifitrend", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Wifi", Email = "wifi@localhost", CompanyCode = "WIFICO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "WIFICO", CompanyName = "Wifi Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long companyId = companies.GetCompany("WIFICO").ID;
                long branchId = branches.CreateNewBranch(new FFBranch { BranchCode = "W1", BranchName = "High Street", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var camera = new FFCamera { CameraName = "Wifi", Serial = "WIFI-0001", BranchId = branchId, CompanyCode = "WIFICO", CounterCameraType = "wifi", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(camera);
                daily.CreateFFReportSummaryDaily(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = companyId, Date = Helper.Utility.ConvertToTimestamp(LastWeek), ValueIn = 10, ValueOut = 10, OutsideTraffic = 90 });

                Assert.Equal(0, daily.getIdbyCameraIdandDate(camera.ID, Helper.Utility.ConvertToTimestamp(LastWeek)).ValueIn);
                Assert.Null(daily.getIdbyCameraIdandDate(camera.ID, Helper.Utility.ConvertToTimestamp(ThisWeek)));
            }
        }
    }
}
