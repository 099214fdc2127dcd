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
    /// Sales totals of FFEPosTransactionDataService: daily totals within opening hours read on the
    /// SQL Server stand-in, and the daily and monthly trends of rows already loaded.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class EPosTransactionTrendTests
    {
        private static readonly DateTime Monday = new DateTime(2024, 3, 4);

        private static FFEPosTransactionDataService Service(DatabaseFactory factory)
        {
            return new FFEPosTransactionDataService(new FFEPosTransactionDataRepository(factory), new CompanyRepository(factory), new CompanySettingRepository(factory),
                new FFCameraRepository(factory), new FFBranchRepository(factory), new UserRepository(factory), new FFUserAccessRepository(factory),
                new FFReportSummaryDailyRepository(factory), new FFBranchOperatingHourRepository(factory), new UnitOfWork(factory));
        }

        private static FFEPosTransactionDataViewModel Sale(DateTime at)
        {
            return new FFEPosTransactionDataViewModel { Timestamp = Helper.Utility.ConvertToTimestamp(at), ValueDateTime = at, TransactionCount = 1, SalesAmount = 10, AverageAmount = 10 };
        }

        [Fact]
        public void DailyTotalsSkipADayWithoutOpeningHours()
        {
            long branchId;
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var user = new User { UserName = "epos", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Epos", Email = "epos@localhost", CompanyCode = "EPOSCO", UserRole = "admin" };
                new UserService(new UserRepository(factory), unitOfWork).CreateUser(user);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                companies.CreateCompany(new Company { CompanyCode = "EPOSCO", CompanyName = "Epos Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                branchId = new FFBranchService(new FFBranchRepository(factory), unitOfWork).CreateNewBranch(new FFBranch { BranchCode = "E1", BranchName = "High Street", CompanyId = companies.GetCompany("EPOSCO").ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
            }
            using (var db = new TormeTo.Databases.TormeToContext())
            {
                // Opening hours are set for Monday only; a sale is also recorded on Sunday.
                db.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 1, StartTime = Monday.AddHours(9), EndTime = Monday.AddHours(18) });
                db.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = branchId, BranchCode = "E1", Timestamp = Helper.Utility.ConvertToTimestamp(Monday.AddDays(-1).AddHours(11)), TransactionCount = 4, SalesAmount = 40, AverageAmount = 10 });
                db.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = branchId, BranchCode = "E1", Timestamp = Helper.Utility.ConvertToTimestamp(Monday.AddHours(10)), TransactionCount = 3, SalesAmount = 30, AverageAmount = 10 });
                db.SaveChanges();
            }

            using (var factory = new DatabaseFactory())
            {
                var days = Service(factory).GetEPosTransactionData(branchId, Monday.AddDays(-1), Monday);

                var day = Assert.Single(days);
                Assert.Equal(Monday, day.ValueDateTime.Date);
                Assert.Equal(3, day.TransactionCount);
            }
        }

        [Fact]
        public void DailyTrendKeepsEachDateOfTwoMonthsApart()
        {
            // Two sales a day, at 10:00 and 14:00, from 23 February to 4 April.
            var endDate = new DateTime(2024, 3, 15);
            var data = new List<FFEPosTransactionDataViewModel>();
            for (var day = endDate.AddDays(-21); day < endDate.AddDays(21); day = day.AddDays(1))
            {
                data.Add(Sale(day.AddHours(10)));
                data.Add(Sale(day.AddHours(14)));
            }

            var trend = new FFEPosTransactionDataService(null, null, null, null, null, null, null, null, null, null).CalculateDailyTrend(data, endDate);

            Assert.Equal(42, trend.ThisYear.Count);
            Assert.All(trend.ThisYear, d => Assert.Equal(2, d.TransactionCount));
            Assert.All(trend.ThisYear, d => Assert.Equal(10.0, d.AverageAmount));
        }

        [Fact]
        public void MonthlyTrendCountsTheSalesOf31December()
        {
            var data = new List<FFEPosTransactionDataViewModel> { Sale(new DateTime(2023, 12, 15, 10, 0, 0)), Sale(new DateTime(2023, 12, 31, 15, 0, 0)) };
            var fse = new FinancialYearVM
            {
                ThisYear = new FinancialStartEnd { FinancialStartDate = new DateTime(2023, 1, 1), FinancialEndDate = new DateTime(2023, 12, 31) },
                LastYear = new FinancialStartEnd { FinancialStartDate = new DateTime(2022, 1, 1), FinancialEndDate = new DateTime(2022, 12, 31) }
            };

            var trend = new FFEPosTransactionDataService(null, null, null, null, null, null, null, null, null, null)
                .CalculateMonthlyTrend(data, new DateTime(2023, 6, 1), DayOfWeek.Monday, fse, new CompanySetting());

            var december = Assert.Single(trend.ThisYear);
            Assert.Equal(2, december.TransactionCount);
        }
    }
}
