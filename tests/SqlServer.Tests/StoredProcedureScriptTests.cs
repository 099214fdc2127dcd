using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>The project's stored procedures (006_TormeTo/src/App_Data/StoredProcedures), called the way their callers call them.</summary>
    public class StoredProcedureScriptTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture f;
        public StoredProcedureScriptTests(ServerFixture f) { this.f = f; }

        const string Schema = @"
CREATE TABLE [dbo].[FFBranches] ([ID] [bigint] NOT NULL IDENTITY, [CompanyId] [bigint] NOT NULL, CONSTRAINT [PK_dbo.FFBranches] PRIMARY KEY ([ID]));
CREATE TABLE [dbo].[FFCameras] ([ID] [bigint] NOT NULL IDENTITY, [BranchId] [bigint] NOT NULL, [Serial] [nvarchar](max), CONSTRAINT [PK_dbo.FFCameras] PRIMARY KEY ([ID]));
CREATE TABLE [dbo].[FFCameraHourlyValues] ([CameraId] [bigint] NOT NULL, [ValueDateTime] [datetime] NOT NULL, [ValueIn] [int] NOT NULL, [ValueOut] [int] NOT NULL, [OutsideTraffic] [int] NOT NULL);
CREATE TABLE [dbo].[FFBranchSummaryDailyReports] ([ID] [bigint] NOT NULL IDENTITY, [Date] [bigint] NOT NULL, [BranchId] [bigint] NOT NULL, [ValueIn] [int] NOT NULL, [ValueOut] [int] NOT NULL, [OutsideTraffic] [int] NOT NULL, [TurnInRate] [float] NOT NULL, [FifteenMinWifiCount] [int] NOT NULL, [ThirteenMinWifiCount] [int] NOT NULL, [OverWifiCount] [int] NOT NULL, [NewCustomer] [int] NOT NULL, [WeeklyCustomer] [int] NOT NULL, [MonthlyCustomer] [int] NOT NULL, [CrossOneCustomer] [int] NOT NULL, [CrossTwoCustomer] [int] NOT NULL, [CrossThreeCustomer] [int] NOT NULL, [CrossMoreCustomer] [int] NOT NULL, [AverageDwellTime] [float] NOT NULL, [TransactionCount] [int] NOT NULL, [SalesAmount] [float] NOT NULL, [AverageAmount] [float] NOT NULL, [SalesConversion] [float] NOT NULL, [PatchStatus] [nvarchar](max), [IsAggregated] [int] NOT NULL, [SalesTarget] [int] NOT NULL, [AggregationStatus] [int] NOT NULL);
CREATE TABLE [dbo].[FFBranchSummaryHourlyReports] ([ID] [bigint] NOT NULL IDENTITY, [ValueDateTime] [datetime] NOT NULL, [BranchId] [bigint] NOT NULL, [ValueIn] [int] NOT NULL, [ValueOut] [int] NOT NULL, [OutsideTraffic] [int] NOT NULL, [TurnInRate] [real] NOT NULL, [Day] [int] NOT NULL, [Timestamp] [bigint] NOT NULL, [ZoneCouting] [int] NOT NULL, [HeatMapStay] [int] NOT NULL, [HeatMapPassBy] [int] NOT NULL, [HeatMapAvgDwell] [real] NOT NULL, [ValueIn2] [int] NOT NULL, [ValueOut2] [int] NOT NULL, [TransactionCount] [int] NOT NULL, [SalesAmount] [float] NOT NULL, [AverageAmount] [float] NOT NULL, [SalesConversion] [float] NOT NULL, [IsAggregated] [int] NOT NULL, [AggregationStatus] [int] NOT NULL);
CREATE TABLE [dbo].[FFCameraValues] ([CameraId] [bigint] NOT NULL, [ValueDateTime] [datetime] NOT NULL);
CREATE TABLE [dbo].[FFCameraWifiValues] ([CameraId] [bigint] NOT NULL, [ValueDateTime] [datetime] NOT NULL, [Counter] [int] NOT NULL, [Value] [int] NOT NULL);
INSERT INTO FFBranches (CompanyId) VALUES (1), (2);
INSERT INTO FFCameras (BranchId, Serial) VALUES (1, 'S1'), (2, 'S2');
INSERT INTO FFCameraHourlyValues VALUES (1, '2024-01-01 10:00', 5, 4, 50), (1, '2024-01-01 11:00', 6, 6, 60), (1, '2024-01-02 10:00', 7, 7, 70), (2, '2024-01-01 10:00', 9, 9, 90);
INSERT INTO FFBranchSummaryDailyReports ([Date], BranchId, ValueIn, ValueOut, OutsideTraffic, TurnInRate, FifteenMinWifiCount, ThirteenMinWifiCount, OverWifiCount, NewCustomer, WeeklyCustomer, MonthlyCustomer, CrossOneCustomer, CrossTwoCustomer, CrossThreeCustomer, CrossMoreCustomer, AverageDwellTime, TransactionCount, SalesAmount, AverageAmount, SalesConversion, IsAggregated, SalesTarget, AggregationStatus)
    VALUES (1704067200, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0), (1704067200, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);";

        [Fact]
        public void PredictionAggregationAndDeletionProcedures()
        {
            using (var c = new SqlConnection(f.ConnectionString("Procs")))
            {
                c.Open();
                new SqlCommand(Schema, c).ExecuteNonQuery();
                // 006 DataManipulationService: literal arguments; branch 1's summaries of 2 January and of each hour are made
                new SqlCommand("exec CountingHourlyAggregation 1, '2024-01-01 00:00:00', '2024-01-02 00:00:00'", c).ExecuteNonQuery();
                Assert.Equal(18, Convert.ToInt32(new SqlCommand("SELECT SUM(ValueIn) FROM FFBranchSummaryHourlyReports WHERE BranchId = 1", c).ExecuteScalar()));
                // 002: named arguments from parameters
                var cmd = new SqlCommand("exec GetBranchDailyPrediction @c=@c, @d=@d", c);
                cmd.Parameters.AddWithValue("@c", 90); cmd.Parameters.AddWithValue("@d", 1704240000L);
                var rows = new List<string>();
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) rows.Add(r["BranchID"] + "/" + r["Date"] + "/" + r["AverageValue"]);
                Assert.Equal(new[] { "1/1704067200/11", "1/1704153600/7", "2/1704067200/0" }, rows);
                cmd = new SqlCommand("exec GetCounterHourlyPrediction @c=@c, @d=@d", c);
                cmd.Parameters.AddWithValue("@c", 24); cmd.Parameters.AddWithValue("@d", 1704153600L);
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(new DateTime(2024, 1, 1, 10, 0, 0), r.GetDateTime(2));
                    Assert.Equal(5, Convert.ToInt32(r["AverageValue"]));
                }
            }
            // 006 DataAggregationController: through EF's ExecuteSqlCommand
            using (var db = new DbContext(f.ConnectionString("Procs")))
            {
                int deleted = db.Database.ExecuteSqlCommand("DataDeletion @pStartdate,@pEndDate, @pCompanyId,@pBranchId",
                    new SqlParameter("@pStartdate", new DateTime(2024, 1, 1)), new SqlParameter("@pEndDate", new DateTime(2024, 1, 1)),
                    new SqlParameter("@pCompanyId", 0L), new SqlParameter("@pBranchId", 1L));
                Assert.Equal(5, deleted);
                Assert.Equal(2, db.Database.SqlQuery<int>("SELECT COUNT(*) FROM FFCameraHourlyValues").Single());
            }
        }

        [Fact]
        public void BackupScriptingProcedures()
        {
            using (var c = new SqlConnection(f.ConnectionString("Scripts")))
            {
                c.Open();
                new SqlCommand(Schema, c).ExecuteNonQuery();
                var tables = new List<string>();
                using (var r = new SqlCommand("exec AllTableOrdinanceGetter", c).ExecuteReader()) while (r.Read()) tables.Add((string)r["TableName"]);
                Assert.Equal(new[] { "FFBranchSummaryDailyReports", "FFBranchSummaryHourlyReports", "FFBranches", "FFCameraHourlyValues", "FFCameraValues", "FFCameraWifiValues", "FFCameras" }, tables.OrderBy(t => t, StringComparer.Ordinal));
                var scripts = new List<string>();
                using (var r = new SqlCommand("exec GetAllTablesScriptor", c).ExecuteReader()) while (r.Read()) scripts.Add((string)r["tableList"]);
                Assert.Equal(7, scripts.Count);
                Assert.All(scripts, s => Assert.StartsWith("CREATE TABLE [dbo].[", (string)new SqlCommand(s, c).ExecuteScalar()));
                // 003 reads the procedures back this way to package them
                var procs = new List<string>();
                using (var r = new SqlCommand("select specific_name from " + f.Prefix + "Scripts.information_schema.routines where routine_type = 'PROCEDURE' and Left(Routine_Name, 3) NOT IN ('sp_', 'xp_', 'ms_')", c).ExecuteReader())
                    while (r.Read()) procs.Add(r["specific_name"].ToString());
                Assert.Contains("getalltablesscriptor", procs);
                var help = new SqlCommand("exec sp_helptext @objname", c);
                help.Parameters.AddWithValue("@objname", "[GetAllTablesScriptor]");
                using (var r = help.ExecuteReader()) { Assert.True(r.Read()); Assert.StartsWith("CREATE PROCEDURE", r["text"].ToString()); }
                using (var r = new SqlCommand("EXEC CheckDBUsage", c).ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Contains("FFCameras:", r.GetString(1));
                    Assert.True(r.GetDouble(2) > 0);
                }
            }
        }
    }
}
