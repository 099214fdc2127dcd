-- Sums the counters' visitors in and out of one branch into its hourly and daily summaries.
CREATE PROCEDURE dbo.CountingHourlyAggregation @BranchId bigint, @StartDate datetime, @EndDate datetime
AS
BEGIN
    -- The hours and days that have no summary yet get one, which the sums below fill.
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
    UPDATE dbo.FFBranchSummaryHourlyReports SET ValueIn = s.TotalIn, ValueOut = s.TotalOut
    FROM (SELECT h.ValueDateTime, SUM(h.ValueIn) AS TotalIn, SUM(h.ValueOut) AS TotalOut
          FROM dbo.FFCameraHourlyValues h JOIN dbo.FFCameras c ON c.ID = h.CameraId
          WHERE c.BranchId = @BranchId AND h.ValueDateTime >= @StartDate AND h.ValueDateTime < DATEADD(day, 1, @EndDate)
          GROUP BY h.ValueDateTime) s
    WHERE FFBranchSummaryHourlyReports.BranchId = @BranchId AND FFBranchSummaryHourlyReports.ValueDateTime = s.ValueDateTime;
    UPDATE dbo.FFBranchSummaryDailyReports SET ValueIn = s.TotalIn, ValueOut = s.TotalOut
    FROM (SELECT DATEDIFF(second, '1970-01-01', CAST(h.ValueDateTime AS date)) AS DayTimestamp, SUM(h.ValueIn) AS TotalIn, SUM(h.ValueOut) AS TotalOut
          FROM dbo.FFCameraHourlyValues h JOIN dbo.FFCameras c ON c.ID = h.CameraId
          WHERE c.BranchId = @BranchId AND h.ValueDateTime >= @StartDate AND h.ValueDateTime < DATEADD(day, 1, @EndDate)
          GROUP BY CAST(h.ValueDateTime AS date)) s
    WHERE FFBranchSummaryDailyReports.BranchId = @BranchId AND FFBranchSummaryDailyReports.[Date] = s.DayTimestamp;
END
GO
