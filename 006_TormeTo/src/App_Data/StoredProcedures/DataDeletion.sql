-- Deletes the counting data of one branch (@pBranchId), or of every branch of a company when
-- @pBranchId is 0, from @pStartdate to the end of @pEndDate.
CREATE PROCEDURE dbo.DataDeletion @pStartdate datetime, @pEndDate datetime, @pCompanyId bigint, @pBranchId bigint
AS
BEGIN
    DECLARE @endDate datetime = DATEADD(day, 1, @pEndDate);
    DECLARE @startTimestamp bigint = DATEDIFF(second, '1970-01-01', @pStartdate);
    DECLARE @endTimestamp bigint = DATEDIFF(second, '1970-01-01', @endDate);
    DELETE FROM dbo.FFCameraHourlyValues WHERE ValueDateTime >= @pStartdate AND ValueDateTime < @endDate
        AND CameraId IN (SELECT c.ID FROM dbo.FFCameras c JOIN dbo.FFBranches b ON b.ID = c.BranchId WHERE c.BranchId = @pBranchId OR (@pBranchId = 0 AND b.CompanyId = @pCompanyId));
    DELETE FROM dbo.FFCameraValues WHERE ValueDateTime >= @pStartdate AND ValueDateTime < @endDate
        AND CameraId IN (SELECT c.ID FROM dbo.FFCameras c JOIN dbo.FFBranches b ON b.ID = c.BranchId WHERE c.BranchId = @pBranchId OR (@pBranchId = 0 AND b.CompanyId = @pCompanyId));
    DELETE FROM dbo.FFCameraWifiValues WHERE ValueDateTime >= @pStartdate AND ValueDateTime < @endDate
        AND CameraId IN (SELECT c.ID FROM dbo.FFCameras c JOIN dbo.FFBranches b ON b.ID = c.BranchId WHERE c.BranchId = @pBranchId OR (@pBranchId = 0 AND b.CompanyId = @pCompanyId));
    DELETE FROM dbo.FFBranchSummaryHourlyReports WHERE ValueDateTime >= @pStartdate AND ValueDateTime < @endDate
        AND BranchId IN (SELECT b.ID FROM dbo.FFBranches b WHERE b.ID = @pBranchId OR (@pBranchId = 0 AND b.CompanyId = @pCompanyId));
    DELETE FROM dbo.FFBranchSummaryDailyReports WHERE [Date] >= @startTimestamp AND [Date] < @endTimestamp
        AND BranchId IN (SELECT b.ID FROM dbo.FFBranches b WHERE b.ID = @pBranchId OR (@pBranchId = 0 AND b.CompanyId = @pCompanyId));
END
GO
