using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The analytic reports of a branch's counters (FensaTix hourly charts and daily exports):
    /// FFCompositeService.AnalyticReportDataByHour over the camera, operating-hour and hourly value
    /// services, and AnalyticReportDataByDayinExport over the daily summaries, on the SQL Server
    /// stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class AnalyticHourlyTests
    {
        readonly ServerFixture f;
        public AnalyticHourlyTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFCameras", "FFBranchOperatingHours", "FFCameraHourlyValues", "FFReportSummaryDailies");
        }

        internal static T Dated<T>(T row)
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
                var service = ServerFixture.Composite(given);

                var hours = service.AnalyticReportDataByHour(ids, monday, monday.AddDays(1));

                Assert.Equal(24, hours.Count);
                Assert.Equal(0, hours.Single(h => h.ValueDateTime == monday.AddHours(8)).ValueIn);
                Assert.Equal(5 + 3, hours.Single(h => h.ValueDateTime == monday.AddHours(10)).ValueIn);
            }
        }

        [Fact]
        public void ADaysNewAndReturningVisitorsShareItsVisitors()
        {
            var monday = new DateTime(2024, 3, 4);
            var day = Utility.ConvertToTimestamp(monday);
            using (var db = new TormeToContext())
            {
                // two counters of branch 3 on one day: 100 visitors, 4 new and 4 returning customers
                db.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = 31, BranchId = 3, Date = day, ValueIn = 60, NewCustomer = 3, WeeklyCustomer = 1 });
                db.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = 32, BranchId = 3, Date = day, ValueIn = 40, NewCustomer = 1, MonthlyCustomer = 3 });
                db.SaveChanges();
            }

            AutoMapper.Mapper.Reset();
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            using (var db = new DatabaseFactory())
            {
                var ctor = typeof(FFCompositeService).GetConstructors().Single();
                var service = (FFCompositeService)ctor.Invoke(ctor.GetParameters()
                    .Select(p => p.ParameterType == typeof(IFFReportSummaryDailyRepository) ? new FFReportSummaryDailyRepository(db) : null).ToArray());

                var days = service.AnalyticReportDataByDayinExport(new List<long> { 31, 32 }, monday, monday.AddDays(1));

                var row = days.Single();
                Assert.Equal(100, row.ValueIn);
                Assert.Equal(50, row.RealNewCustomer);
                Assert.Equal(50, row.RealReturningCustomer);
            }
        }

        [Fact]
        public void AnHourlyUploadWhoseStoredRowsCannotBeReadReturnsMinusOne()
        {
            f.CreateTables("FFBranches", "FFBranchOperatingHourArchives", "FFBranchSpecialOperatingHours", "FFCameraMinuteValues");
            FFCamera camera;
            using (var db = new TormeToContext())
            {
                camera = Dated(new FFCamera { Serial = "0000000000007201", CameraName = "Door 72", BranchId = 72 });
                db.ffCamera.Add(camera);
                db.SaveChanges();
            }

            var previous = System.Web.Mvc.DependencyResolver.Current;
            using (var db = new DatabaseFactory())
            {
                var uow = new UnitOfWork(db);
                var cameras = new FFCameraService(new FFCameraRepository(db), uow);
                // The stored hourly rows are read over a database connection that has gone.
                var gone = new DatabaseFactory();
                gone.Get();
                gone.Dispose();
                var given = new Dictionary<Type, object>
                {
                    { typeof(ICompositeOperatingHourService), new CompositeOperatingHourService(cameras, new FFBranchService(new FFBranchRepository(db), uow),
                        new FFBranchOperatingHourArchiveService(new FFBranchOperatingHourArchiveRepository(db), uow), new FFBranchSpecialOperatingHourService(new FFBranchSpecialOperatingHourRepository(db), uow)) },
                    { typeof(IFFCameraMinuteValueService), new FFCameraMinuteValueService(new FFCameraMinuteValueRepository(db), uow) },
                    { typeof(IFFCameraHourlyValueService), new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(gone), new FFCameraRepository(gone), uow, null, null, null, null, null, null, null, null) },
                };
                var service = ServerFixture.Composite(given);
                System.Web.Mvc.DependencyResolver.SetResolver(t => t == typeof(IFFCameraService) ? cameras : null, t => new object[0]);
                try
                {
                    var hour = new DateTime(2024, 3, 4, 10, 0, 0);
                    var upload = new FFCountingHourlyValueViewModel
                    {
                        cameraData = new CameraData { Serial = camera.Serial },
                        data = new List<CountingHourlyValue>
                        {
                            new CountingHourlyValue { timestamp = Utility.ConvertToTimestamp(hour), LocalTime = hour, invalue = 5, outvalue = 4 },
                            new CountingHourlyValue { timestamp = Utility.ConvertToTimestamp(hour.AddHours(1)), LocalTime = hour.AddHours(1), invalue = 7, outvalue = 6 },
                        }
                    };

                    Assert.Equal(-1, service.InsertCountingHourlyPi(camera, upload));
                }
                finally
                {
                    System.Web.Mvc.DependencyResolver.SetResolver(previous);
                }
            }
        }

        [Fact]
        public void AnOpeningHourBatchOfQuarterHourCountsIsStoredWithItsCounts()
        {
            f.CreateTables("FFBranches", "FFCameraCountingValues");
            var monday = new DateTime(2024, 3, 4);
            long cameraId;
            using (var db = new TormeToContext())
            {
                var camera = Dated(new FFCamera { Serial = "0000000000007101", CameraName = "Door Q", BranchId = 71 });
                db.ffCamera.Add(camera);
                db.SaveChanges();
                cameraId = camera.ID;
            }

            using (var db = new DatabaseFactory())
            {
                var uow = new UnitOfWork(db);
                var cameras = new FFCameraRepository(db);
                var given = new Dictionary<Type, object>
                {
                    { typeof(IFFCameraService), new FFCameraService(cameras, uow) },
                    { typeof(IFFBranchService), new FFBranchService(new FFBranchRepository(db), uow) },
                    { typeof(IFFCameraCountingValueService), new FFCameraCountingValueService(new FFCameraCountingValueRepository(db), uow) },
                    { typeof(IFFCameraHourlyValueService), new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(db), cameras, uow, null, null, null, null, null, null, null, null) },
                };
                var service = ServerFixture.Composite(given);

                // the quarter hours 10:15 to 11:00, whose sums close the 10:00 hour
                var batch = new FFCountingValueViewModel
                {
                    cameraData = new CameraData(),
                    data = new[] { 15, 30, 45, 60 }.Select((m, i) => new CountingValue { timestamp = Utility.ConvertToTimestamp(monday.AddHours(10).AddMinutes(m)), inCount = 5 + i, outCount = 4 + i }).ToList()
                };

                // Mono's SqlClient throws on leaving the TransactionScope once the commit is sent.
                try { Assert.Equal(0, service.InsertCountingPi(batch, "0000000000007101")); }
                catch (Exception e) when (e.InnerException is ObjectDisposedException) { }
            }

            using (var db = new TormeToContext())
            {
                Assert.Equal(5 + 6 + 7 + 8, db.ffCameraCountingValue.Where(w => w.CameraId == cameraId).Sum(w => w.ValueIn));
                var hour = db.ffCameraHourlyValue.Single(w => w.CameraId == cameraId);
                Assert.Equal(new[] { 26, 22 }, new[] { hour.ValueIn, hour.ValueOut });
            }
        }
    }
}
