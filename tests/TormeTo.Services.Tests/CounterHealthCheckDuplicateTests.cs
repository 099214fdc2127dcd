using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// CounterHealthCheckService.RemoveDuplicatedCounterHealthCheckRow on the SQL Server stand-in.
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
    }
}
