/*
 * Pairs a camera id and name with its list of health-check records, which is null until assigned.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class BranchCameraHealthCheckViewModel
    {
        public long CameraId { get; set; }
        public string CameraName { get; set; }
        public List<FFCounterCameraHC> HealthCheck { get; set; }
    }
}
