/*
 * Groups a camera with its health data in several shapes. Two types pair a camera with one
 * heartbeat or one log entry. A status summary stands on its own, and a full view bundles camera,
 * latest check, logs, status, settings and company. A last type carries a remarks update request.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class CameraCheckHeartBeatViewModel
    {
        public FFCamera Camera { get; set; }
        public FFCounterCameraHC HeartBeat { get; set; }
    }
    public class CameraCheckLogViewModel
    {
        public FFCamera Camera { get; set; }
        public FFCameraCheckLog Log { get; set; }
    }

    public class CameraHealthCheckStatus
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public int StatusCode { get; set; }
        public string Version { get; set; }

        /// <summary>
        /// A new status reads OK with code 0 and dashes for message and version, so it reports
        /// healthy until a caller changes it.
        /// </summary>
        public CameraHealthCheckStatus()
        {
            Message = "-";
            Status = "OK";
            StatusCode = 0;
            Version = "-";
        }
    }

    public class CameraHealthCheckVM
    {
        public FFCamera Camera { get; set; }
        public FFCounterCameraHC HealthCheckFull { get; set; }
        public List<FFCameraCheckLog> CheckLogs { get; set; }
        public CameraHealthCheckStatus HealthCheckStatus { get; set; }
        public FFCameraSetting CameraSettings { get; set; }
        public Company Companies { get; set; }
        public string VerificationStatus { get; set; }
    }

    public class UpdateCameraHCRemarksVM
    {
        public long ID { get; set; }
        /// <summary>
        /// This uses the enum type rather than the string Status of CameraHealthCheckStatus.
        /// </summary>
        public Enums.HealthCheckStatus HealthCheckStatus { get; set; }
        public string Remarks { get; set; }
        public string CompanySerial { get; set; }
    }
}
