using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The hourly analytic report (FensaTix hourly charts and exports of a branch's counters):
    /// FFCompositeService.AnalyticReportDataByHour over the camera, operating-hour and hourly value
    /// services, on the SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class AnalyticHourlyTests
    {
        readonly ServerFixture f;
        public AnalyticHourlyTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFCameras", "FFBranchOperatingHours", "FFCameraHourlyValues");
        }

        static T Dated<T>(T row)
        {
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                if ((DateTime)p.GetValue(row) == default(DateTime))
                    p.SetValue(row, new DateTime(2000, 1, 1));
            return row;
        }

        [Fact]
        public void TwoCountersOfABranchCountOnlyItsOpeningHoursOnce()
        {
            var monday = new DateTime(2024, 3, 4);
            var ids = new List<long>();
            using (var db = new TormeToContext())
            {
                var a = Dated(new FFCamera { Serial = "0000000000007001", CameraName = "Door A", BranchId = 7 });
                var b = Dated(new FFCamera { Serial = "0000000000007002", CameraName = "Door B", BranchId = 7 });
                db.ffCamera.Add(a);
                db.ffCamera.Add(b);
                db.SaveChanges();
                ids.Add(a.ID); ids.Add(b.ID);
                // open Monday 9:00 to 17:00
                db.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = 7, Day = 1, StartTime = monday.AddHours(9), EndTime = monday.AddHours(17) });
                db.ffCameraHourlyValue.Add(Dated(new FFCameraHourlyValue { CameraId = a.ID, ValueDateTime = monday.AddHours(8), Day = 1, ValueIn = 4 }));
                db.ffCameraHourlyValue.Add(Dated(new FFCameraHourlyValue { CameraId = a.ID, ValueDateTime = monday.AddHours(10), Day = 1, ValueIn = 5 }));
                db.ffCameraHourlyValue.Add(Dated(new FFCameraHourlyValue { CameraId = b.ID, ValueDateTime = monday.AddHours(10), Day = 1, ValueIn = 3 }));
                db.SaveChanges();
            }

            // As the app's start (Global.asax) sets AutoMapper.
            AutoMapper.Mapper.Reset();
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            using (var db = new DatabaseFactory())
            {
                var uow = new UnitOfWork(db);
                var cameras = new FFCameraRepository(db);
                var given = new Dictionary<Type, object>
                {
                    { typeof(IFFCameraService), new FFCameraService(cameras, uow) },
                    { typeof(IFFBranchOperatingHourService), new FFBranchOperatingHourService(new FFBranchOperatingHourRepository(db), null, uow) },
                    { typeof(IFFCameraHourlyValueService), new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(db), cameras, uow, null, null, null, null, null, null, null, null) },
                };
                var ctor = typeof(FFCompositeService).GetConstructors().Single();
                var service = (FFCompositeService)ctor.Invoke(ctor.GetParameters().Select(p => given.TryGetValue(p.ParameterType, out var s) ? s : null).ToArray());

                var hours = service.AnalyticReportDataByHour(ids, monday, monday.AddDays(1));

                Assert.Equal(24, hours.Count);
                Assert.Equal(0, hours.Single(h => h.ValueDateTime == monday.AddHours(8)).ValueIn);
                Assert.Equal(5 + 3, hours.Single(h => h.ValueDateTime == monday.AddHours(10)).ValueIn);
            }
        }
    }
}
