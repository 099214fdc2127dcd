using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its callers (ActionController.IncidentScannerAndCounterRequests, the counters' device endpoints): the counter
    /// data layer they open with <c>using (new CounterService())</c>, handed on to this product's
    /// FF* services taken from the application's container. A "camera" and a "counter" of those
    /// endpoints are both an FFCamera; a camera health check is an FFCounterCameraHC row.
    /// </summary>
    public class CounterService : IDisposable
    {
        private readonly IFFCameraService ffCameraService = MvcApplication.container.GetInstance<IFFCameraService>();
        private readonly IFFCcHealthChecksService healthChecksService = MvcApplication.container.GetInstance<IFFCcHealthChecksService>();
        private readonly ICounterHealthCheckService counterHealthCheckService = MvcApplication.container.GetInstance<ICounterHealthCheckService>();
        private readonly IFFCameraVersionService cameraVersionService = MvcApplication.container.GetInstance<IFFCameraVersionService>();

        public FFCamera GetCameraBySerial(string serial)
        {
            return ffCameraService.GetCamera(c => c.Serial == serial);
        }

        public IEnumerable<FFCamera> GetAllCounterByList(List<string> serials)
        {
            return ffCameraService.GetCameras(c => serials.Contains(c.Serial));
        }

        public IEnumerable<CounterHealthCheck> GetCheckHealthCheck(List<string> serials)
        {
            return counterHealthCheckService.GetCounterHealthChecks(serials);
        }

        /// <summary>The newest active firmware, or null when none is released.</summary>
        public FFCameraVersion GetCounterVersion()
        {
            return cameraVersionService.GetCameraVersionMany(v => v.Active).OrderByDescending(v => v.ReleaseDate).FirstOrDefault();
        }

        /// <summary>Registers a counter by its serial: 1 when added, 0 (with the reason in msg) when the serial is missing or already known.</summary>
        public int AddNewCounter(FFCamera counter, string username, HttpRequestMessage request, string ipAddress, out string msg)
        {
            if (counter == null || string.IsNullOrEmpty(counter.Serial))
            {
                msg = "No counter serial";
                return 0;
            }
            if (GetCameraBySerial(counter.Serial) != null)
            {
                msg = "Counter " + counter.Serial + " already exists";
                return 0;
            }
            counter.DateUpdated = counter.UpdatedDateTime = DateTime.UtcNow;
            ffCameraService.CreateCamera(counter);
            ProgramLog.Log("Counter " + counter.Serial + " added from " + ipAddress + " by " + username, request);
            msg = "Counter " + counter.Serial + " added";
            return 1;
        }

        /// <summary>The older registration: the posted counter is kept as an FFCamera under its serial.</summary>
        public int AddCounter(Counter counter, string username, HttpRequestMessage request, string ipAddress, out string msg)
        {
            var camera = new FFCamera { Serial = counter.SerialNo, CompanySerial = counter.CompanySerialNo, IP = counter.LowerLevelIp, BranchName = counter.Branch, CameraStatus = counter.IsActivated == "1" ? 1 : 0 };
            return AddNewCounter(camera, username, request, ipAddress, out msg);
        }

        /// <summary>The newest health check of a counter, or null.</summary>
        public FFCounterCameraHC GetCounterHealthCheckByLogID(string serial)
        {
            return healthChecksService.GetHealthChecks(h => h.Serial == serial).OrderByDescending(h => h.ID).FirstOrDefault();
        }

        /// <summary>
        /// Stores a health check of the counter (its heartbeat count one past the previous check's)
        /// and stamps the counter's last heartbeat. The caller passes false for the last argument;
        /// no caller says what true asks for.
        /// </summary>
        public bool AddHealthCheckV2(FFCounterCameraHC log, DateTime counterDateTime, string serial, long counterId, DateTime localDateTime, DateTime utcDateTime, FFCounterCameraHC previous, bool flag)
        {
            try
            {
                log.Serial = serial;
                log.CounterDateTime = counterDateTime;
                log.CounterLocalDateTime = localDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                log.lastHeartBeatTimestamp = Utility.ConvertToTimestamp(utcDateTime);
                log.heartBeatCount = (previous?.heartBeatCount ?? 0) + 1;
                healthChecksService.CreateHealthCheck(log);

                FFCamera counter = ffCameraService.GetCameraById(counterId);
                counter.LastHeartBeat = log.lastHeartBeatTimestamp;
                ffCameraService.UpdateCamera(counter);
                return true;
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(serial);
                return false;
            }
        }

        public List<FFCounterCameraHC> GetCameraHCListBySerialList(List<string> serials)
        {
            return healthChecksService.GetHealthChecks(h => serials.Contains(h.Serial)).ToList();
        }

        /// <summary>The newest health check of each counter, as view models.</summary>
        public List<FFCounterCameraHCViewModel> GetCameraHCViewModelListBySerialList(List<string> serials)
        {
            var newest = GetCameraHCListBySerialList(serials).GroupBy(h => h.Serial).Select(g => g.OrderByDescending(h => h.ID).First()).ToList();
            return Mapper.Map<List<FFCounterCameraHCViewModel>>(newest);
        }

        public void Dispose()
        {
        }
    }
}
