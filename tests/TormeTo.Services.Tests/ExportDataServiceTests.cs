using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// A manual CSV export of a counter's days, through ExportDataService on the SQL Server
    /// stand-in: the counter's daily summaries become one line a day, and a day without a summary
    /// gets an empty line. The export reads only the company, branch, camera and daily-summary
    /// services; the others it takes are not joined here.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class ExportDataServiceTests
    {
        private static readonly DateTime Day1 = new DateTime(2024, 5, 6);

        [Fact]
        public void CounterDaysAreExportedToCsvWithEmptyDaysFilled()
        {
            // As the app's start (Global.asax) sets AutoMapper: the camera lists are mapped on first use.
            AutoMapper.Mapper.Reset();
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);
                var branchRepository = new FFBranchRepository(factory);
                var daily = new FFReportSummaryDailyService(new FFReportSummaryDailyRepository(factory), new FFCameraCustomerValueRepository(factory),
                    new FFCameraRepository(factory), branchRepository, new FFBranchOperatingHourRepository(factory), new CompanyRepository(factory),
                    new CompanySettingRepository(factory), new UserRepository(factory), new FFUserAccessRepository(factory), branchRepository,
                    new FFEPosTransactionDataRepository(factory), new FFCameraSettingService(new FFCameraSettingRepository(factory), unitOfWork), unitOfWork);

                var user = new User { UserName = "export", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Export", Email = "export@localhost", CompanyCode = "EXPCO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "EXPCO", CompanyName = "ExpCo", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long companyId = companies.GetCompany("EXPCO").ID;
                long branchId = branches.CreateNewBranch(new FFBranch { BranchCode = "E1", BranchName = "Quay", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var camera = new FFCamera { CameraName = "Front", Serial = "EXP-0001", BranchId = branchId, BranchName = "Quay", BranchCode = "E1", CompanyCode = "EXPCO", CounterCameraType = "door", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(camera);
                daily.CreateFFReportSummaryDaily(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = companyId, Date = Helper.Utility.ConvertToTimestamp(Day1), ValueIn = 12, ValueOut = 11, OutsideTraffic = 88 });

                var export = new ExportDataService(null, companies, null, cameras, null, null, daily, null, null, null, null, null, null, null, branches, null, null, null, null);
                var info = new ExportInfo { cat = EntranceOrSitePerformance.Entrance, period = 1, id = new[] { camera.ID }.ToList(), exportType = "csv", fromdatetime = Day1, todatetime = Day1.AddDays(1), dateformat = "yyyy-MM-dd", timeformat = "HH:mm", isFileCustomised = "0" };

                var name = export.GenerateExportFile(info, false, "EXPCO");
                Assert.NotEqual("Error", name);

                var lines = File.ReadAllLines(Helper.Utility.Root() + "csv\\0\\" + name.Substring(@"\csv\0\".Length) + ".csv");
                Assert.StartsWith("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut,OutsideTraffic,TurnInRate", lines[0]);
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("ExpCo,Quay,Front," + branchId + ",E1,2024-05-06,12,11,88,", lines[1]);
                Assert.StartsWith("ExpCo,Quay,Front," + branchId + ",E1,2024-05-07,0,0,0,", lines[2]);
            }
        }

        [Fact]
        public void LatestHourExportJustAfterLocalMidnightTakesYesterdaysLastHour()
        {
            AutoMapper.Mapper.Reset();
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            // A branch zone in which it is now between 00:00 and 00:59.
            int utcHour = DateTime.UtcNow.Hour;
            string zone = utcHour <= 12 ? "Etc/GMT+" + utcHour : "Etc/GMT-" + (24 - utcHour);
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);
                var hourly = new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(factory), new FFCameraRepository(factory), unitOfWork, null, null, null, null, null, null, null, null);
                string code = "EXH" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var user = new User { UserName = code.ToLower(), Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Export", Email = "export@localhost", CompanyCode = code, UserRole = "admin" };
                new UserService(new UserRepository(factory), unitOfWork).CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = code, CompanyName = "ExpHour", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                var company = companies.GetCompany(code);
                long branchId = branches.CreateNewBranch(new FFBranch { BranchCode = "H1", BranchName = "Night", CompanyId = company.ID, UserId = user.ID, Timezone = zone, UpdatedDateTime = DateTime.UtcNow });
                var camera = new FFCamera { CameraName = "Door", Serial = code, BranchId = branchId, CompanyCode = code, DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                cameras.CreateCamera(camera);
                var lastHour = TimeZoneInfo.ConvertTime(DateTime.UtcNow, Helper.Utility.OlsonTimeZoneToTimeZoneInfo(zone)).Date.AddHours(-1);
                hourly.CreateCameraHourlyValue(new FFCameraHourlyValue { CameraId = camera.ID, ValueDateTime = lastHour, ValueTimestamp = lastHour, ValueIn = 7 });

                var export = new ExportDataService(null, companies, null, cameras, hourly, null, null, null, null, null, null, null, null, null, branches, null, null, null, null);
                var rows = export.ExportCameraData(new ExportInfo { period = 0, frequency = 2, id = new[] { camera.ID }.ToList(), dateformat = "yyyy-MM-dd", timeformat = "HH:mm" }, company, lastHour, lastHour);

                var row = Assert.Single(rows);
                Assert.Equal(lastHour.ToString("yyyy-MM-dd HH:mm") + " 7", row.DateTime + " " + row.ValueIn);
            }
        }

        [Fact]
        public void DailyGridIsWrittenToExcelWhenSeveralFormatsAreAsked()
        {
            // Excel and CSV in one export of two days as a branch-by-day grid, with the full
            // from/to dates the single-format grid takes.
            string folder = Path.Combine(Path.GetTempPath(), "export-grid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var info = new ExportInfo { period = 1, exportType = "excel,csv", fromdate = "06/05/2024", todate = "07/05/2024", dateformat = "yyyy-MM-dd", timeformat = "HH:mm" };
            var rows = new[] { "2024-05-06", "2024-05-07" }.Select((day, i) => new ExportedData { Company = "ExpCo", Site = "Quay", Counter = "Front", BranchId = 7, branchCode = "E1", DateTime = day, ValueIn = 12 + i }).ToList();
            var export = new ExportDataService(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            export.DefaultWriteIntoFile(Path.Combine(folder, "grid.csv"), info, rows, Path.Combine(folder, "grid.txt"), Path.Combine(folder, "grid.xlsx"), "1");

            using (var excel = new ExcelPackage(new FileInfo(Path.Combine(folder, "grid.xlsx"))))
            {
                var sheet = excel.Workbook.Worksheets["Countings"];
                Assert.Equal("2024-05-06", sheet.Cells[1, 6].Text);
                Assert.Equal("2024-05-07", sheet.Cells[1, 7].Text);
                Assert.Equal("Quay", sheet.Cells[2, 2].Text);
                Assert.Equal("12", sheet.Cells[2, 6].Text);
                Assert.Equal("13", sheet.Cells[2, 7].Text);
            }
        }
    }
}
