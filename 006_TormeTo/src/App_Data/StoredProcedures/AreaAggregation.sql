-- Rebuilds the hourly visitors of one branch's areas from the counters linked to each area
-- (AreaCameraLinks), and sets the areas' daily totals from them.
CREATE PROCEDURE dbo.AreaAggregation @BranchId bigint, @StartDate datetime, @EndDate datetime
AS
BEGIN
    DECLARE @endDate datetime = DATEADD(day, 1, @EndDate);
    DELETE FROM dbo.FFAreaHourlies WHERE ValueDateTime >= @StartDate AND ValueDateTime < @endDate
        AND AreaId IN (SELECT a.Id FROM dbo.FFAreas a WHERE a.BranchId = @BranchId);
    INSERT INTO dbo.FFAreaHourlies (AreaId, ValueDateTime, ValueTimestamp, ValueIn, ValueOut)
    SELECT l.AreaId, h.ValueDateTime, GETDATE(), SUM(h.ValueIn), SUM(h.ValueOut)
    FROM dbo.FFCameraHourlyValues h
    JOIN dbo.AreaCameraLinks l ON l.CameraId = h.CameraId
    JOIN dbo.FFAreas a ON a.Id = l.AreaId
    WHERE a.BranchId = @BranchId AND h.ValueDateTime >= @StartDate AND h.ValueDateTime < @endDate
    GROUP BY l.AreaId, h.ValueDateTime;
    -- The days that have no area row yet get one (the area's thresholds and target copied), which the sums below fill.
    INSERT INTO dbo.FFAreaDailies (AreaId, [Date], ValueIn, ValueOut, NewCustomer, ReturningCustomer, LessIntervalWifiCount, BetweenIntervalWifiCount, OverIntervalMinWifiCount, AverageDwellTime, MinDwellThreshold, MaxDwellThreshold, TargetVisitorCount)
    SELECT s.AreaId, s.[Day], 0, 0, 0, 0, 0, 0, 0, 0, a.MinDwellThreshold, a.MaxDwellThreshold, a.TargetVisitorCount
    FROM (SELECT DISTINCT ah.AreaId, CAST(CAST(ah.ValueDateTime AS date) AS datetime) AS [Day] FROM dbo.FFAreaHourlies ah JOIN dbo.FFAreas a ON a.Id = ah.AreaId
          WHERE a.BranchId = @BranchId AND ah.ValueDateTime >= @StartDate AND ah.ValueDateTime < @endDate) s
    JOIN dbo.FFAreas a ON a.Id = s.AreaId
    WHERE NOT EXISTS (SELECT 1 FROM dbo.FFAreaDailies d WHERE d.AreaId = s.AreaId AND CAST(d.[Date] AS date) = CAST(s.[Day] AS date));
    UPDATE dbo.FFAreaDailies SET ValueIn = s.TotalIn, ValueOut = s.TotalOut
    FROM (SELECT ah.AreaId, CAST(ah.ValueDateTime AS date) AS [Day], SUM(ah.ValueIn) AS TotalIn, SUM(ah.ValueOut) AS TotalOut
          FROM dbo.FFAreaHourlies ah JOIN dbo.FFAreas a ON a.Id = ah.AreaId
          WHERE a.BranchId = @BranchId AND ah.ValueDateTime >= @StartDate AND ah.ValueDateTime < @endDate
          GROUP BY ah.AreaId, CAST(ah.ValueDateTime AS date)) s
    WHERE FFAreaDailies.AreaId = s.AreaId AND CAST(FFAreaDailies.[Date] AS date) = s.[Day];
END
GO
