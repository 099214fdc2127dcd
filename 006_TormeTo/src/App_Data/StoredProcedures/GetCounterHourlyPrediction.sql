-- Counter hourly history for 002's forecast: the @c hours of FFCameraHourlyValues before the
-- prediction start @d (unix seconds). Column 2 is the hour's date-time.
CREATE PROCEDURE dbo.GetCounterHourlyPrediction @c int, @d bigint
AS
SELECT h.CameraId AS CameraID, h.ValueIn AS AverageValue, h.ValueDateTime AS ValueDateTime
FROM dbo.FFCameraHourlyValues h
WHERE h.ValueDateTime < DATEADD(second, @d, '1970-01-01')
  AND h.ValueDateTime >= DATEADD(hour, -@c, DATEADD(second, @d, '1970-01-01'))
ORDER BY h.CameraId, h.ValueDateTime
GO
