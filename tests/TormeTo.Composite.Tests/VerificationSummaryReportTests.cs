using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Enums;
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
    /// The verification summary job (FensaTix SaveReport3, the firmware upgrade job) through
    /// FFCompositeService over the camera, video schedule and study report services, all on one
    /// database factory as Bootstrapper joins them per request; services the job does not reach
    /// are left out.
    /// </summary>
    [Collection("SqlServer")]
    public class VerificationSummaryReportTests
    {
        readonly ServerFixture f;
        public VerificationSummaryReportTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFCameras", "FFVideoSchedules", "FFVerificationStudyReports", "FFVerificationStudyReportVideos");
        }

        static FFCompositeService Service(IDatabaseFactory db)
        {
            var uow = new UnitOfWork(db);
            var given = new Dictionary<Type, object>
            {
                { typeof(IFFCameraService), new FFCameraService(new FFCameraRepository(db), uow) },
                { typeof(IFFVideoScheduleService), new FFVideoScheduleService(new FFVideoScheduleRepository(db), uow) },
                { typeof(IFFVerificationStudyReportService), new FFVerificationStudyReportService(new FFVerificationStudyReportRepository(db), uow) },
                { typeof(IFFVerificationStudyReportVideoService), new FFVerificationStudyReportVideoService(new FFVerificationStudyReportVideoRepository(db), uow) },
            };
            return ServerFixture.Composite(given);
        }

        /// <summary>Dates left at year 1 are out of SQL Server's datetime range.</summary>
        static T Dated<T>(T row)
        {
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                if ((DateTime)p.GetValue(row) == default(DateTime))
                    p.SetValue(row, new DateTime(2000, 1, 1));
            return row;
        }

        [Fact]
        public void AReportOfTheChosenVideosIsSavedWithTheirOverallAccuracy()
        {
            long cameraId, otherId;
            var videoIds = new List<long>();
            using (var db = new TormeToContext())
            {
                var camera = new FFCamera { Serial = "0000000012345678", CompanySerial = "15F010A1", CameraName = "Entrance", CompanyCode = "C001" };
                var other = new FFCamera { Serial = "0000000087654321", CameraName = "Back", CompanyCode = "C001" };
                db.ffCamera.Add(Dated(camera));
                db.ffCamera.Add(Dated(other));
                db.SaveChanges();
                cameraId = camera.ID; otherId = other.ID;

                var at = new DateTime(2024, 3, 4, 11, 0, 0);
                // (system in, manual in, system out, manual out) per video
                int[][] counts = { new[] { 95, 100, 48, 50 }, new[] { 105, 100, 50, 50 } };
                foreach (var c in counts)
                {
                    var v = new FFVideoSchedule { FFCameraId = cameraId, ScheduleDateTime = at, Duration = 30, CompanyCode = "C001",
                        SystemCountIn = c[0], ManualCountIn = c[1], SystemCountOut = c[2], ManualCountOut = c[3], Status = (int)VideoUploadStatusEnum.Verified };
                    db.ffVideoSchedule.Add(Dated(v));
                    db.SaveChanges();
                    videoIds.Add(v.ID);
                    at = at.AddHours(3);
                }
                db.ffVideoSchedule.Add(Dated(new FFVideoSchedule { FFCameraId = otherId, ScheduleDateTime = at, SystemCountIn = 1, ManualCountIn = 50 }));
                db.SaveChanges();
            }

            long reportId;
            using (var db = new DatabaseFactory())
            {
                var status = Service(db).CreateVerificationSummaryReport(new VerificationReportViewModel
                {
                    VideoIds = videoIds.ToArray(), ReportType = "old", DataCriteria = "in", VerifyBy = "tester"
                }, out reportId);
                Assert.Same(Status.OK, status);

                // No videos: nothing to report on, and nothing is saved.
                Assert.Same(Status.INVALID_INPUT, Service(db).CreateVerificationSummaryReport(new VerificationReportViewModel { VideoIds = new long[0] }, out long none));
                Assert.Equal(0, none);
            }

            using (var db = new TormeToContext())
            {
                var report = db.ffVerificationStudyReport.Single();
                Assert.Equal(reportId, report.ID);
                Assert.Equal(cameraId, report.FFCameraId);
                // In: |95-100| + |105-100| = 10 off 200 counted; out: 2 off 100.
                Assert.Equal(95m, report.OverallAccuracyIn);
                Assert.Equal(98m, report.OverallAccuracyOut);
                Assert.Equal(new[] { 200, 100 }, new[] { report.OverallSampleSizeIn, report.OverallSampleSizeOut });
                Assert.Equal(2, report.NoOfLog);
                Assert.Equal(new[] { 1, 1 }, new[] { report.ReportType, report.ReportDataType });
                Assert.Equal("tester", report.VerifiedBy);
                Assert.Equal(videoIds, db.ffVerificationStudyReportVideo.Where(w => w.FFVerificationStudyReportId == reportId)
                    .Select(s => s.FFVideoScheduleId).OrderBy(o => o).ToList());
            }
        }

        [Fact]
        public void AScheduleForACameraNotInTheBranchFailsToTheCaller()
        {
            using (var db = new DatabaseFactory())
            {
                var model = new FFVideoScheduleViewModel
                {
                    BranchId = 5, CameraId = 987654, Duration = 30, ScheduleDateTimeInDateTime = new DateTime(2024, 3, 4, 10, 0, 0),
                    VerifyBy = "tester", ffVideoSchedule = new FFVideoSchedule { CompanyCode = "VS73" }
                };

                // Nothing can be saved for a camera that is not there: the caller hears of it.
                Assert.ThrowsAny<Exception>(() => Service(db).CreateVideoSchedule(model));
            }
        }
    }
}
