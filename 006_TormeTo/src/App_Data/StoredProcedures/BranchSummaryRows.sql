-- Makes the hourly and daily summary rows of one branch that its counters' hours call for and that
-- have none yet, for CountingHourlyAggregation and OutsideTrafficAggregation to sum into.
CREATE PROCEDURE dbo.BranchSummaryRows @BranchId bigint, @StartDate datetime, @EndDate datetime
AS
BEGIN
    INSERT INTO dbo.FFBranchSummaryHourlyReports (ValueDateTime, BranchId, OutsideTraffic, ValueIn, ValueOut, TurnInRate, [Day], [Timestamp], ZoneCouting, HeatMapStay, HeatMapPassBy, HeatMapAvgDwell, ValueIn2, ValueOut2, TransactionCount, SalesAmount, AverageAmount, SalesConversion, IsAggregated, AggregationStatus)
    SELECT s.ValueDateTime, @BranchId, 0, 0, 0, 0, DATEPART(weekday, s.ValueDateTime) - 1, DATEDIFF(second, '1970-01-01', s.ValueDateTime), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
    FROM (SELECT DISTINCT h.ValueDateTime FROM dbo.FFCameraHourlyValues h JOIN dbo.FFCameras c ON c.ID = h.CameraId
          WHERE c.BranchId = @BranchId AND h.ValueDateTime >= @StartDate AND h.ValueDateTime < DATEADD(day, 1, @EndDate)) s
    WHERE NOT EXISTS (SELECT 1 FROM dbo.FFBranchSummaryHourlyReports r WHERE r.BranchId = @BranchId AND r.ValueDateTime = s.ValueDateTime);
    INSERT INTO dbo.FFBranchSummaryDailyReports ([Date], BranchId, ValueIn, ValueOut, OutsideTraffic, TurnInRate, FifteenMinWifiCount, ThirteenMinWifiCount, OverWifiCount, NewCustomer, WeeklyCustomer, MonthlyCustomer, CrossOneCustomer, CrossTwoCustomer, CrossThreeCustomer, CrossMoreCustomer, AverageDwellTime, TransactionCount, SalesAmount, AverageAmount, SalesConversion, IsAggregated, SalesTarget, AggregationStatus)
    SELECT s.DayTimestamp, @BranchId, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
    FROM (SELECT DISTINCT DATEDIFF(second, '1970-01-01', CAST(h.ValueDateTime AS date)) AS DayTimestamp FROM dbo.FFCameraHourlyValues h JOIN dbo.FFCameras c ON c.ID = h.CameraId
          WHERE c.BranchId = @BranchId AND h.ValueDateTime >= @StartDate AND h.ValueDateTime < DATEADD(day, 1, @EndDate)) s
    WHERE NOT EXISTS (SELECT 1 FROM dbo.FFBranchSummaryDailyReports r WHERE r.BranchId = @BranchId AND r.[Date] = s.DayTimestamp);
END
GO
