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
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// FFCompositeService.MergeVerificationReportResult: a counter's latest verification study report
    /// (VerificationReport.GetVerificationReportAuto, on the SQL Server stand-in) gets the visitors
    /// its branch counted since the verification day.
    /// </summary>
    [Collection("SqlServer")]
    public class VerificationReportMergeTests
    {
        readonly ServerFixture f;
        public VerificationReportMergeTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("Companies", "CompanySettings", "FFCameras", "FFVerificationStudyReports");
        }

        [Fact]
        public void TheReportGetsTheBranchDaysCountedSinceItsVerification()
        {
            var now = DateTime.UtcNow;
            long companyId, cameraId;
            using (var db = new TormeToContext())
            {
                var company = new Company { CompanyCode = "M001", CompanyName = "Merge", UpdatedDateTime = now };
                db.company.Add(company);
                db.SaveChanges();
                companyId = company.ID;
                db.CompanySetting.Add(new CompanySetting { CompanyId = companyId, FirstDayOfWeek = "Monday" });
                var camera = new FFCamera { Serial = "00000000MERGE001", CompanyCode = "M001", BranchId = 7 };
                foreach (var p in typeof(FFCamera).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                    p.SetValue(camera, new DateTime(2000, 1, 1));
                db.ffCamera.Add(camera);
                db.SaveChanges();
                cameraId = camera.ID;
                foreach (var daysAgo in new[] { 3, 10 })
                    db.ffVerificationStudyReport.Add(new FFVerificationStudyReport { FFCameraId = cameraId, CompanyCode = "M001", CreatedBy = "tester", Timestamp = Utility.ConvertToTimestamp(now.AddDays(-daysAgo)) });
                db.SaveChanges();
            }

            var today = now.AddHours(8).Date;
            Func<int, int, SummaryDailyVM> day = (daysAgo, valueIn) => new SummaryDailyVM
            {
                CameraId = cameraId, BranchId = 7, ValueDateTime = today.AddDays(-daysAgo),
                Date = Utility.ConvertToTimestamp(today.AddDays(-daysAgo)), ValueIn = valueIn, ValueOut = valueIn - 1
            };
            var counter = new FFCameraViewModel { ID = cameraId, CompanyCode = "M001", BranchId = 7 };
            var result = new List<FFCameraViewModel>();
            var updated = new List<FFCameraViewModel>();
            var service = (FFCompositeService)typeof(FFCompositeService).GetConstructors().Single().Invoke(
                typeof(FFCompositeService).GetConstructors().Single().GetParameters().Select(p => (object)null).ToArray());

            // Day 5 is before the verification (3 days ago): only days 2 and 1 count.
            service.MergeVerificationReportResult(companyId, new[] { counter }, 7, true, result,
                new List<SummaryDailyVM> { day(5, 40), day(2, 100), day(1, 20) }, updated);

            Assert.Same(counter, Assert.Single(updated));
            Assert.Same(counter, Assert.Single(result));
            var report = Assert.Single(counter.VerificationStudyReportVM);
            Assert.Equal(Utility.ConvertToTimestamp(now.AddDays(-3)), report.Timestamp);
            Assert.Equal(new[] { 120, 118, 2 }, new[] { report.SampleSizeIn, report.SampleSizeOut, report.RunInDays });
        }

        [Fact]
        public void EachCounterOfABranchGetsItsOwnDaysCounted()
        {
            var now = DateTime.UtcNow;
            long companyId;
            var cameraIds = new List<long>();
            using (var db = new TormeToContext())
            {
                var company = new Company { CompanyCode = "M002", CompanyName = "Merge Two", UpdatedDateTime = now };
                db.company.Add(company);
                db.SaveChanges();
                companyId = company.ID;
                db.CompanySetting.Add(new CompanySetting { CompanyId = companyId, FirstDayOfWeek = "Monday" });
                foreach (var serial in new[] { "00000000MERGE201", "00000000MERGE202" })
                {
                    var camera = new FFCamera { Serial = serial, CompanyCode = "M002", BranchId = 9 };
                    foreach (var p in typeof(FFCamera).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                        p.SetValue(camera, new DateTime(2000, 1, 1));
                    db.ffCamera.Add(camera);
                    db.SaveChanges();
                    cameraIds.Add(camera.ID);
                    db.ffVerificationStudyReport.Add(new FFVerificationStudyReport { FFCameraId = camera.ID, CompanyCode = "M002", CreatedBy = "tester", Timestamp = Utility.ConvertToTimestamp(now.AddDays(-3)) });
                }
                db.SaveChanges();
            }

            var today = now.AddHours(8).Date;
            Func<long, int, int, SummaryDailyVM> day = (cameraId, daysAgo, valueIn) => new SummaryDailyVM
            {
                CameraId = cameraId, BranchId = 9, ValueDateTime = today.AddDays(-daysAgo),
                Date = Utility.ConvertToTimestamp(today.AddDays(-daysAgo)), ValueIn = valueIn, ValueOut = valueIn - 1
            };
            var counters = cameraIds.Select(id => new FFCameraViewModel { ID = id, CompanyCode = "M002", BranchId = 9 }).ToList();
            var result = new List<FFCameraViewModel>();
            var updated = new List<FFCameraViewModel>();
            var service = (FFCompositeService)typeof(FFCompositeService).GetConstructors().Single().Invoke(
                typeof(FFCompositeService).GetConstructors().Single().GetParameters().Select(p => (object)null).ToArray());

            service.MergeVerificationReportResult(companyId, counters, 9, true, result,
                new List<SummaryDailyVM> { day(cameraIds[0], 2, 100), day(cameraIds[1], 2, 30), day(cameraIds[0], 1, 20), day(cameraIds[1], 1, 5) }, updated);

            Assert.Equal(counters, updated);
            // Each counter holds its own report alone.
            var reports = counters.Select(c => Assert.Single(c.VerificationStudyReportVM)).ToList();
            Assert.Equal(cameraIds, reports.Select(r => r.FFCameraId));
            Assert.Equal(new[] { 120, 2, 35, 2 }, new[] { reports[0].SampleSizeIn, reports[0].RunInDays, reports[1].SampleSizeIn, reports[1].RunInDays });
        }

        static FFCompositeService CameraSettingService(IDatabaseFactory db)
        {
            var given = new Dictionary<Type, object> { { typeof(IFFCameraService), new FFCameraService(new FFCameraRepository(db), new UnitOfWork(db)) } };
            return ServerFixture.Composite(given);
        }

        [Fact]
        public void ASettingsUploadOfAnUnknownCounterReturnsMinusOne()
        {
            using (var db = new DatabaseFactory())
            {
                // No counter has this name, so nothing is saved.
                Assert.Equal(-1, CameraSettingService(db).PostCameraSettingPi("M074", "No such door", new FFCameraSettingPiViewModel { Enable = "1", LineIn = "120", LineOut = "140" }));
            }
        }

        [Fact]
        public void ASettingsUploadByAnUnknownSerialReturnsMinusOne()
        {
            using (var db = new DatabaseFactory())
            {
                // No counter has this serial, so nothing is saved.
                Assert.Equal(-1, CameraSettingService(db).PostCameraSettingPiBySerial("00000000NOSUCH75", "M075", "No such door", new FFCameraSettingPiViewModel { Enable = "1", LineIn = "120", LineOut = "140" }));
            }
        }

        [Fact]
        public void AVerifiedCounterOfAListedCompanyGetsItsWeeklyData()
        {
            long companyId;
            using (var db = new TormeToContext())
            {
                var company = new Company { CompanyCode = "M003", CompanyName = "Merge Three", UpdatedDateTime = DateTime.UtcNow };
                db.company.Add(company);
                db.SaveChanges();
                companyId = company.ID;
                db.CompanySetting.Add(new CompanySetting { CompanyId = companyId, FirstDayOfWeek = "Monday", FinancialWeekDate = "01/01/2024", DateFormat = "dateFirst" });
                db.SaveChanges();
            }
            f.CreateTables("FFReportSummaryDailies");

            using (var db = new DatabaseFactory())
            {
                var uow = new UnitOfWork(db);
                var settings = new CompanySettingService(new CompanySettingRepository(db), uow);
                var daily = new FFReportSummaryDailyService(new FFReportSummaryDailyRepository(db), null, new FFCameraRepository(db),
                    null, null, null, null, null, null, null, null, null, uow);
                var service = ServerFixture.Composite(new Dictionary<Type, object> { { typeof(ICompanySettingService), settings }, { typeof(IFFReportSummaryDailyService), daily } });

                var weekly = service.GetVerifiedCounterWeeklyData(
                    new List<FFVerificationStudyReportVM> { new FFVerificationStudyReportVM { FFCameraId = 4242, Serial = "00000000WEEK0001", CompanyId = companyId, CompanyReferenceCode = "M003", ReportDateTime = new DateTime(2024, 3, 4) } },
                    new DateTime(2024, 6, 3),
                    new List<CompanyViewModel> { new CompanyViewModel { ID = companyId, CompanyCode = "M003" } },
                    new List<FFCameraViewModel> { new FFCameraViewModel { ID = 4242 } });

                Assert.Equal(4242, Assert.Single(weekly).counterID);
            }
        }
    }
}
