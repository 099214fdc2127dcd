using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Quartz;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    public class AutoFWUpgradeJobTests
    {
        [Fact]
        public void checkCameraVersion_flags_only_cameras_older_than_the_latest_firmware()
        {
            var job = new AutoFWUpgradeJob(null, null, null, null, null);
            var cameras = new[] { "1.3.20", "1.4.9", "1.4.12b", "1.4.12c", "1.4.13", "1.5.0" }
                .Select((v, i) => new FFCamera { ID = i, CameraFirmwareVersion = v }).ToList();

            // The build number compares as a number (9 < 12), then the whole segment as text (12b < 12c).
            var outdated = job.checkCameraVersion(cameras, "1.4.12c").Select(c => c.CameraFirmwareVersion);

            Assert.Equal(new[] { "1.3.20", "1.4.9", "1.4.12b" }, outdated);
        }

        [Fact]
        public void checkCameraVersion_goes_on_past_a_camera_with_a_short_firmware_version()
        {
            var job = new AutoFWUpgradeJob(null, null, null, null, null);
            var cameras = new[] { "1.3.20", "1.4", "1.4.9" }
                .Select((v, i) => new FFCamera { ID = i, CameraFirmwareVersion = v }).ToList();

            var outdated = job.checkCameraVersion(cameras, "1.4.12c").Select(c => c.CameraFirmwareVersion);

            Assert.Equal(new[] { "1.3.20", "1.4.9" }, outdated);
        }
    }
}
