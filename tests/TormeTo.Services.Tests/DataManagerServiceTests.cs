using System;
using System.Collections.Generic;
using System.IO;
using TormeTo.Enums;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Models.ConfigurationModel;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// A data-retriever call for a space-occupancy threshold through DataManagerService on the SQL
    /// Server stand-in: the built-in default, then the configured metric threshold, then the live
    /// capacity setting, each saved through its service, wins. The call reads only those two
    /// services; the others the data manager takes are not joined here.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class DataManagerServiceTests
    {
        [Fact]
        public void OccupancyThresholdComesFromCapacityThenConfigurationThenDefault()
        {
            // The web root's Content\MetricCodeJSON.json as shipped.
            Directory.CreateDirectory(Helper.Utility.Root() + "Content");
            File.WriteAllText(Helper.Utility.Root() + "Content\\MetricCodeJSON.json", "[]");
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var thresholds = new MetricThresholdConfigurationService(new MetricThresholdConfigurationRepository(factory), unitOfWork);
                var capacities = new VisitorCapacityService(new VisitorCapacityRepository(factory), unitOfWork);
                var dataManager = new DataManagerService(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                    thresholds, null, null, null, null, capacities, null, null);
                Func<ReturnDataVM> threshold1 = () => dataManager.GetData(new DataRetrieverTypeVM
                {
                    MetricCode = MetricCode.SO01_T1.ToString(),
                    DataLevel = DataRetrievalLevel.Company,
                    DataInterval = DataRetrievalInterval.Daily,
                    IDs = new List<string> { "9001" },
                    StartDateTime = new DateTime(2024, 6, 3),
                    EndDateTime = new DateTime(2024, 6, 3)
                });

                var answer = threshold1();
                Assert.Null(answer.Message);
                Assert.Equal(50, answer.Data);

                thresholds.CreateMetricThresholdConfiguration(new MetricThresholdConfiguration { MetricCode = MetricCode.SO01_T1, Type = DataRetrievalLevel.Company, TypeID = 9001, ThresholdValue = 40 });
                Assert.Equal(40, threshold1().Data);

                capacities.InsertVisitorCapacity(new VisitorCapacity { Type = DataRetrievalLevel.Company, TypeID = 9001, Capacity = 60, LiveThreshold1 = 30, LiveThreshold2 = 55 });
                Assert.Equal(30, threshold1().Data);
            }
        }

        [Fact]
        public void BranchWithoutOperatingHoursStillGetsItsThreshold()
        {
            Directory.CreateDirectory(Helper.Utility.Root() + "Content");
            File.WriteAllText(Helper.Utility.Root() + "Content\\MetricCodeJSON.json", "[]");
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var operatingHours = new CompositeOperatingHourService(null, branches,
                    new FFBranchOperatingHourArchiveService(new FFBranchOperatingHourArchiveRepository(factory), unitOfWork),
                    new FFBranchSpecialOperatingHourService(new FFBranchSpecialOperatingHourRepository(factory), unitOfWork));
                var thresholds = new MetricThresholdConfigurationService(new MetricThresholdConfigurationRepository(factory), unitOfWork);
                var capacities = new VisitorCapacityService(new VisitorCapacityRepository(factory), unitOfWork);

                // A new branch, before any operating hours are saved for it.
                var user = new User { UserName = "hours", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Hours", Email = "hours@localhost", CompanyCode = "HRSCO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "HRSCO", CompanyName = "HrsCo", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long branchId = branches.CreateNewBranch(new FFBranch { BranchCode = "H1", BranchName = "Dock", CompanyId = companies.GetCompany("HRSCO").ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });

                var dataManager = new DataManagerService(null, null, null, null, null, null, null, null, null, null, null, null, branches, null, operatingHours, null, null, null, null, null, null,
                    thresholds, null, null, null, null, capacities, null, null);
                var answer = dataManager.GetData(new DataRetrieverTypeVM
                {
                    MetricCode = MetricCode.SO01_T1.ToString(),
                    DataLevel = DataRetrievalLevel.Branch,
                    ObtainLevel = DataRetrievalLevel.Branch,
                    DataInterval = DataRetrievalInterval.Daily,
                    IDs = new List<string> { branchId.ToString() },
                    StartDateTime = new DateTime(2024, 6, 3),
                    EndDateTime = new DateTime(2024, 6, 3)
                });

                Assert.Null(answer.Message);
                Assert.Equal(50, answer.Data);
            }
        }

        [Fact]
        public void ConversionRateRowsThatFailComeBackAsMessage()
        {
            Directory.CreateDirectory(Helper.Utility.Root() + "Content");
            File.WriteAllText(Helper.Utility.Root() + "Content\\MetricCodeJSON.json", "[]");
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var operatingHours = new CompositeOperatingHourService(null, branches,
                    new FFBranchOperatingHourArchiveService(new FFBranchOperatingHourArchiveRepository(factory), unitOfWork),
                    new FFBranchSpecialOperatingHourService(new FFBranchSpecialOperatingHourRepository(factory), unitOfWork));
                var dailies = new FFBranchSummaryDailyReportService(new FFBranchSummaryDailyReportRepository(factory), unitOfWork, new FFBranchRepository(factory));
                var user = new User { UserName = "rates", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Rates", Email = "rates@localhost", CompanyCode = "RTSCO", UserRole = "admin" };
                new UserService(new UserRepository(factory), unitOfWork).CreateUser(user);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                companies.CreateCompany(new Company { CompanyCode = "RTSCO", CompanyName = "RtsCo", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long branchId = branches.CreateNewBranch(new FFBranch { BranchCode = "R1", BranchName = "Rate", CompanyId = companies.GetCompany("RTSCO").ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                factory.Get().FFBranchSummaryDailyReport.Add(new FFBranchSummaryDailyReport { BranchId = branchId, Date = Helper.Utility.ConvertToTimestamp(new DateTime(2024, 6, 3)), ValueIn = 30, OutsideTraffic = 90 });
                factory.Get().SaveChanges();

                var dataManager = new DataManagerService(null, null, null, null, null, null, null, dailies, null, null, null, null, branches, null, operatingHours, null, null, null, null, null, null,
                    null, null, null, null, null, null, null, null);
                // No IDName, as the data retriever page sends it: the row cannot be turned into a data object.
                var answer = dataManager.GetData(new DataRetrieverTypeVM
                {
                    MetricCode = MetricCode.FA03A.ToString(),
                    DataLevel = DataRetrievalLevel.Branch,
                    ObtainLevel = DataRetrievalLevel.Branch,
                    DataInterval = DataRetrievalInterval.Daily,
                    IDs = new List<string> { branchId.ToString() },
                    StartDateTime = new DateTime(2024, 6, 3),
                    EndDateTime = new DateTime(2024, 6, 3)
                });

                Assert.NotNull(answer.Message);
                Assert.Null(answer.Data);
            }
        }
    }
}
