using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SqlServerStandIn;
using TormeTo.Databases;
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
    public class BulkTests
    {
        [Fact]
        public void BulkInsertedRowsGetTheirIdsAndBulkMergeUpdatesMatchesAndInsertsTheRest()
        {
            var server = new Server(14339, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
            server.Start();
            try
            {
                Database.SetInitializer<TormeToContext>(null);
                using (var c = new SqlConnection("Data Source=127.0.0.1,14339;Initial Catalog=TormeToStubs;User ID=sa;Password=x;Pooling=false"))
                {
                    c.Open();
                    try
                    {
                        new SqlCommand("CREATE TABLE [dbo].[FFBranchSummaryDailyReports] ([ID] [bigint] NOT NULL IDENTITY, [Date] [bigint] NOT NULL, [BranchId] [bigint] NOT NULL, [ValueIn] [int] NOT NULL, [ValueOut] [int] NOT NULL, [OutsideTraffic] [int] NOT NULL, [TurnInRate] [float] NOT NULL, [FifteenMinWifiCount] [int] NOT NULL, [ThirteenMinWifiCount] [int] NOT NULL, [OverWifiCount] [int] NOT NULL, [NewCustomer] [int] NOT NULL, [WeeklyCustomer] [int] NOT NULL, [MonthlyCustomer] [int] NOT NULL, [CrossOneCustomer] [int] NOT NULL, [CrossTwoCustomer] [int] NOT NULL, [CrossThreeCustomer] [int] NOT NULL, [CrossMoreCustomer] [int] NOT NULL, [AverageDwellTime] [float] NOT NULL, [TransactionCount] [int] NOT NULL, [SalesAmount] [float] NOT NULL, [AverageAmount] [float] NOT NULL, [SalesConversion] [float] NOT NULL, [PatchStatus] [nvarchar](max), [IsAggregated] [int] NOT NULL, [SalesTarget] [int] NOT NULL, [AggregationStatus] [int] NOT NULL, CONSTRAINT [PK_dbo.FFBranchSummaryDailyReports] PRIMARY KEY ([ID]))", c).ExecuteNonQuery();
                    }
                    catch (SqlException)
                    {
                    }
                }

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
            finally
            {
                server.Stop();
            }
        }
    }
}
