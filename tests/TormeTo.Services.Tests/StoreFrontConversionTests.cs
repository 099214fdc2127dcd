using System;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// The quarter-hour store-front conversion of a wifi counter over a date range, read on the SQL
    /// Server stand-in: the intervals of the days from start to end date, both included, and none of
    /// the day after.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class StoreFrontConversionTests
    {
        private static readonly DateTime Day1 = new DateTime(2024, 3, 1);

        [Fact]
        public void TheIntervalsOfTheRequestedDaysAreReturned()
        {
            long cameraId;
            using (var factory = new DatabaseFactory())
            {
                var cameras = new FFCameraService(new FFCameraRepository(factory), new UnitOfWork(factory));
                var camera = new FFCamera { CameraName = "Window", Serial = "SFC-0001", CompanyCode = "SFCCO", CounterCameraType = "wifi", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(camera);
                cameraId = camera.ID;
            }
            using (var db = new TormeToContext())
            {
                // One 10:00 interval on each of 1 to 4 March.
                for (int day = 0; day < 4; day++)
                {
                    var at = Day1.AddDays(day).AddHours(10);
                    db.ffCameraWifiValue.Add(new FFCameraWifiValue { CameraId = cameraId, ValueDateTime = at, ValueTimestamp = at, Value = 40 });
                    db.ffCameraCountingValue.Add(new FFCameraCountingValue { CameraId = cameraId, ValueDateTime = at, ValueTimestamp = at, ValueIn = 10 + day, ValueOut = 9 });
                }
                db.SaveChanges();
            }

            using (var factory = new DatabaseFactory())
            {
                var rows = new FFCameraWifiValueRepository(factory).GetStoreFrontConversionData(cameraId, Day1, Day1.AddDays(2));

                Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.DateTime.Day));
                Assert.Equal(new[] { 10, 11, 12 }, rows.Select(r => r.ValueIn));
                Assert.Equal(25.0, rows[0].TurnInRate);
            }
        }
    }
}
