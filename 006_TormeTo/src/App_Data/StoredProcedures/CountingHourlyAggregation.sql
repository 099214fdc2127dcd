-- Sums the counters' visitors in and out of one branch into its hourly and daily summaries.
CREATE PROCEDURE dbo.CountingHourlyAggregation @BranchId bigint, @StartDate datetime, @EndDate datetime
AS
BEGIN
    -- The hours and days that have no summary yet get one, which the sums below fill.
    EXEC dbo.BranchSummaryRows @BranchId, @StartDate, @EndDate;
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
