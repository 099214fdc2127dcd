using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using Xunit;

namespace Stubs.Tests
{
    /// <summary>
    /// Daily branch summaries written the way the aggregation writes them: a repository's BulkInsert
    /// (RepositoryBase), then its BulkMerge matching on BranchId, Date and ID, through the
    /// Z.EntityFramework.Extensions stand-in on the SQL Server stand-in (PostgreSQL must run:
    /// .ci/sqlserver.sh).
    /// </summary>
    [Collection("sql")]
    public class BulkTests
    {
        private readonly SqlStandIn sql;

        public BulkTests(SqlStandIn sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void BulkInsertedRowsGetTheirIdsAndBulkMergeUpdatesMatchesAndInsertsTheRest()
        {
            sql.CreateTables("FFBranchSummaryDailyReports");

            var branch = DateTime.UtcNow.Ticks;
            var first = new List<FFBranchSummaryDailyReport>
            {
                new FFBranchSummaryDailyReport { BranchId = branch, Date = 20260101, ValueIn = 5, PatchStatus = "new" },
                new FFBranchSummaryDailyReport { BranchId = branch, Date = 20260102, ValueIn = 6, TurnInRate = 0.5 }
            };
            using (var factory = new DatabaseFactory())
                new FFBranchSummaryDailyReportRepository(factory).BulkInsert(first);
            Assert.All(first, r => Assert.True(r.ID > 0));
            Assert.NotEqual(first[0].ID, first[1].ID);

            first[1].ValueIn = 60;
            var merge = new List<FFBranchSummaryDailyReport>
            {
                first[1],
                new FFBranchSummaryDailyReport { BranchId = branch, Date = 20260103, ValueIn = 7 }
            };
            using (var factory = new DatabaseFactory())
                new FFBranchSummaryDailyReportRepository(factory).BulkMerge(merge);

            using (var factory = new DatabaseFactory())
            {
                var rows = new FFBranchSummaryDailyReportRepository(factory).GetMany(w => w.BranchId == branch).OrderBy(r => r.Date).ToList();
                Assert.Equal(new long[] { 20260101, 20260102, 20260103 }, rows.Select(r => r.Date));
                Assert.Equal(new[] { 5, 60, 7 }, rows.Select(r => r.ValueIn));
                Assert.Equal("new", rows[0].PatchStatus);
                Assert.Equal(0.5, rows[1].TurnInRate);
                Assert.Equal(first[1].ID, rows[1].ID);
            }
        }
    }
}
