/*
 * Handles an authorized GET request by building a fixed data-retrieval request and returning the
 * result of passing it to the injected data manager service.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace TormeTo.Controllers
{
    public class TestActionController : ApiController
    {
        private readonly IDataManagerService testService;
        public TestActionController(IDataManagerService testService)
        {
            this.testService = testService;
        }

        [HttpGet]
        [Authorize]
        public object TestMethod()
        {
            // The request values are hard-coded: one branch ID, the live interval and a range from
            // 1 to 29 February 2020.
            DataRetrieverTypeVM data = new DataRetrieverTypeVM()
            {
                MetricCode = MetricCode.PE02H.GetEnumName(),
                DataLevel = DataRetrievalLevel.Branch,
                IDs = new List<string>() { "18513" },
                DataInterval = DataRetrievalInterval.Live,
                StartDateTime = new DateTime(2020, 02, 01),
                EndDateTime = new DateTime(2020, 02, 29)
            };

            // The result is returned as a plain object, so the response body takes its shape from
            // the result's runtime type.
            var output = testService.GetData(data);
            return output;
        }
    }
}
