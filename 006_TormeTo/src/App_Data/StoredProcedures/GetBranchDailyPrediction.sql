-- Branch daily history for 002's forecast: @c days of FFBranchSummaryDailyReports before the
-- prediction start @d (unix seconds); Date is the day's unix timestamp, AverageValue its visitors in.
CREATE PROCEDURE dbo.GetBranchDailyPrediction @c int, @d bigint
AS
SELECT r.BranchId AS BranchID, r.[Date] AS [Date], r.ValueIn AS AverageValue
FROM dbo.FFBranchSummaryDailyReports r
WHERE r.[Date] < @d AND r.[Date] >= @d - CAST(@c AS bigint) * 86400
ORDER BY r.BranchId, r.[Date]
GO
