using System;
using System.IO;
using System.Linq;
using System.Text;
using Renci.SshNet;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Quartz;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The import job's SFTP leg against Debian's openssh-server on 127.0.0.1:2222 (user
    /// sftpimport, started by .ci/stubs.sh), its company read through CompanyService on the SQL
    /// Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class ImportJobSftpTests
    {
        [Fact]
        public void Sftp_import_lists_the_csv_files_of_the_folder_and_downloads_them()
        {
            using (var sftp = new SftpClient("127.0.0.1", 2222, "sftpimport", "sftpimport"))
            {
                sftp.Connect();
                if (!sftp.Exists("sales")) sftp.CreateDirectory("sales");
                sftp.UploadFile(new MemoryStream(Encoding.UTF8.GetBytes("Date,Amount\n2026-12-01,10\n")), "sales/day1.csv", true);
                sftp.UploadFile(new MemoryStream(Encoding.UTF8.GetBytes("not data")), "sales/readme.txt", true);
            }

            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new TormeTo.Services.SingularService.UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var user = new User { UserName = "importer", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Importer", Email = "importer@localhost", CompanyCode = "SFTPCO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "SFTPCO", CompanyName = "Sftp Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                long companyId = companies.GetCompany("SFTPCO").ID;

                var job = new ImportJob(null, null, companies, null, null, null, null, null, null);
                var log = new AutoImportLog();

                // The job's own download folder (under the web root, here the working folder), which
                // getFilefromFTPDirectory makes before these calls.
                string folder = System.Web.HttpRuntime.AppDomainAppPath + Path.Combine("AutomateImportCSV", "SFTPCO");
                Directory.CreateDirectory(folder);
                var files = job.getSftpDirectoryInformation("127.0.0.1", 2222, "sftpimport", "sftpimport", "sales", "", "", companyId, log);
                Assert.Equal(new[] { "day1.csv" }, files.Select(f => f.Split('/').Last()));
                Assert.Contains("Connected To Client SFTP server", log.ImportLogs);

                job.downloadSftpCsvFile("127.0.0.1", 2222, "sftpimport", "sftpimport", "sales", "", "", companyId, log, files);
                Assert.Equal("Date,Amount\n2026-12-01,10\n", File.ReadAllText(Path.Combine(folder, "day1.csv")));
            }
        }
    }
}
