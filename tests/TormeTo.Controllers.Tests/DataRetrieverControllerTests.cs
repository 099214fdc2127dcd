using System;
using System.Collections.Generic;
using TormeTo.Controllers;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    [Collection("sql stand-in")] // System.Web started after the fixture, which keeps the test host's App.config
    public class DataRetrieverControllerTests
    {
        /// <summary>One visitor count per metric asked for.</summary>
        private class OneValueDataManager : IDataManagerService
        {
            public IEnumerable<DataRetrieverDataObject> GetDataObject(DataRetrieverTypeVM dataToObtain)
            {
                return new[] { new DataRetrieverDataObject { ID = "1", Name = "Harbour St", ValueDateTime = new DateTime(2024, 6, 3), Value = 12 } };
            }
            public ReturnDataVM GetData(DataRetrieverTypeVM dataToObtain) { throw new NotImplementedException(); }
            public List<T> GetRawData<T>(DataRetrieverTypeVM dataToObtain) { throw new NotImplementedException(); }
            public List<Dictionary<string, object>> GetRawData(DataRetrieverTypeVM dataToObtain) { throw new NotImplementedException(); }
            public MethodResponse pythonProcessingForOccupancy(long occupancyValue, long currentEpochTime, long branchId) { throw new NotImplementedException(); }
        }

        [Fact]
        public void Table_header_shows_a_metric_name_with_markup_as_text()
        {
            var controller = new DataRetrieverController(new OneValueDataManager());

            var result = (Dictionary<string, object>)controller.TableFunction(new List<DataRetrieverTypeVM>
            {
                new DataRetrieverTypeVM { MetricCode = "FA01", MetricName = "Visitors <b>In</b> & Out", StartDateTime = new DateTime(2024, 6, 3), EndDateTime = new DateTime(2024, 6, 3) }
            }).Data;

            var header = (List<List<string>>)result["TableHeaderList"];
            Assert.Equal("<th rowspan='2'>Visitors &lt;b&gt;In&lt;/b&gt; &amp; Out</th>", header[0][2]);
        }
    }
}
