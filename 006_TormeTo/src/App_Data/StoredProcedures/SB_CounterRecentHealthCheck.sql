-- The latest health check of every counter, with the counter's own details (001 pushes it to the
-- central server as FFCounterCameraHCViewModel rows).
CREATE PROCEDURE dbo.SB_CounterRecentHealthCheck
AS
SELECT hc.ID, c.CameraName AS Name, c.ExternalIP, c.ExternalPort, c.IP AS InternalIP, hc.CompanyCode, hc.BranchName,
       hc.Serial, c.ResellerCompanyCode, c.CameraFirmwareVersion AS Version, c.UserRemarks,
       hc.LastHeartBeat AS lastHeartBeatTimestamp, hc.LastHeartBeatDateTime AS lastHeartBeatDateTime, hc.CounterDateTime
FROM dbo.CounterHealthChecks hc
JOIN dbo.FFCameras c ON c.Serial = hc.Serial
WHERE hc.ID = (SELECT MAX(h2.ID) FROM dbo.CounterHealthChecks h2 WHERE h2.Serial = hc.Serial)
ORDER BY hc.Serial
GO
