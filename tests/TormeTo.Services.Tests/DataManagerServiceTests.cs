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
    }
}
