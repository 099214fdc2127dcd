-- Re-aggregates one branch's WiFi counts (FFCameraWifiValues, Counter 1/2/3 = short, middle and
-- long stays) into its daily summaries (Date = the day's unix timestamp) from @pStartdate to @pEndDate.
CREATE PROCEDURE dbo.wifi_manual_aggregation_branch @pStartdate datetime, @pEndDate datetime, @pSourceId bigint
AS
UPDATE dbo.FFBranchSummaryDailyReports
SET FifteenMinWifiCount = s.ShortStay, ThirteenMinWifiCount = s.MiddleStay, OverWifiCount = s.LongStay
FROM (SELECT c.BranchId, DATEDIFF(second, '1970-01-01', CAST(w.ValueDateTime AS date)) AS DayTimestamp,
             SUM(CASE WHEN w.Counter = 1 THEN w.Value ELSE 0 END) AS ShortStay,
             SUM(CASE WHEN w.Counter = 2 THEN w.Value ELSE 0 END) AS MiddleStay,
             SUM(CASE WHEN w.Counter = 3 THEN w.Value ELSE 0 END) AS LongStay
      FROM dbo.FFCameraWifiValues w JOIN dbo.FFCameras c ON c.ID = w.CameraId
      WHERE c.BranchId = @pSourceId AND w.ValueDateTime >= @pStartdate AND w.ValueDateTime < DATEADD(day, 1, @pEndDate)
      GROUP BY c.BranchId, CAST(w.ValueDateTime AS date)) s
WHERE FFBranchSummaryDailyReports.BranchId = s.BranchId AND FFBranchSummaryDailyReports.[Date] = s.DayTimestamp
GO
