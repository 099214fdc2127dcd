using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Renci.SshNet;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Quartz;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The import job's SFTP leg against Debian's openssh-server on 127.0.0.1:2222 (user
    /// sftpimport, started by .ci/stubs.sh), its company read through CompanyService on the SQL
    /// Server stand-in; the FTP connection tests of the import and export settings; and the
    /// product sales import's save (ImportController.saveIntoProductDatabase).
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

        /// <summary>An FTP server on a free port that lets anyone in, over implicit TLS when a certificate is given.</summary>
        static int ServeFtp(X509Certificate2 certificate)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    Task.Run(() =>
                    {
                        using (client)
                        {
                            try
                            {
                                client.ReceiveTimeout = 5000;
                                Stream stream = client.GetStream();
                                if (certificate != null) { var ssl = new SslStream(stream); ssl.AuthenticateAsServer(certificate); stream = ssl; }
                                var reader = new StreamReader(stream);
                                Action<string> say = text => { var bytes = Encoding.ASCII.GetBytes(text + "\r\n"); stream.Write(bytes, 0, bytes.Length); stream.Flush(); };
                                say("220 ready");
                                for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
                                    say(line.StartsWith("USER") ? "331 password" : line.StartsWith("PASS") ? "230 in" : line.StartsWith("FEAT") ? "211 end" : "200 ok");
                            }
                            catch (Exception) { }
                        }
                    });
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void Ftp_connection_tests_connect_and_refuse_a_server_whose_certificate_is_not_trusted()
        {
            var certificate = RetailCamControllerTests.SelfSignedCertificate();
            int plain = ServeFtp(null), tls = ServeFtp(certificate);
            var import = new ImportController(null, null, null, null, null, null, null, null, null, null, null, null);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var export = (MvcApplication.container ?? Bootstrapper.Initialise()).GetInstance<FensaTixController>();
            Func<string, int, string> importSetting = (mode, port) => "{\"ImportFTPServer\":\"127.0.0.1\",\"ImportFTPUsername\":\"u\",\"ImportFTPPassword\":\"p\",\"ImportPort\":\"" + port + "\",\"encryptionMode\":\"" + mode + "\"}";
            Func<string, int, string> exportSetting = (mode, port) => "{\"FTPHost\":\"127.0.0.1\",\"FTPUserName\":\"u\",\"FTPPassword\":\"p\",\"FTPPort\":" + port + ",\"encryptionMode\":\"" + mode + "\"}";

            Assert.Equal(0, import.TestImportFTPConnection(importSetting("None", plain)));
            Assert.Equal(1, import.TestImportFTPConnection(importSetting("Implicit", tls)));
            Assert.Equal(0, export.TestExportFTPConnection(exportSetting("None", plain)));
            Assert.Equal(1, export.TestExportFTPConnection(exportSetting("Implicit", tls)));
        }

        [Fact]
        public void Product_sales_import_adds_the_new_product_days_and_updates_the_stored_ones()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var made = ForeignBranchAccessTests.Company("Till St", "Till");
            long branchId = made.Item2;
            long companyId = container.GetInstance<ICompanyService>().GetCompany(made.Item1).ID;
            var context = container.GetInstance<TormeTo.Databases.TormeToContext>();
            Guid tea = Guid.NewGuid(), cake = Guid.NewGuid();
            context.Product.Add(new Product { Id = tea, Name = "Tea", CompanyId = companyId });
            context.Product.Add(new Product { Id = cake, Name = "Cake", CompanyId = companyId });
            DateTime day1 = new DateTime(2024, 3, 11), day2 = day1.AddDays(1);
            context.ProductDailySales.Add(new ProductDailySales { ProductId = tea, BranchId = branchId, Date = day1, TotalQuantity = 1 });
            context.ProductDailySales.Add(new ProductDailySales { ProductId = tea, BranchId = branchId, Date = day2, TotalQuantity = 1 });
            context.SaveChanges();
            Func<Guid, DateTime, int, ProductDailySalesVM> sale = (product, day, quantity) =>
            {
                var row = new ProductDailySalesVM { BranchId = branchId, DateTime = day, Quantity = quantity, Sales = quantity * 2.5 };
                typeof(ProductDailySalesVM).GetProperty("ProductId").SetValue(row, product);
                return row;
            };

            container.GetInstance<ImportController>().saveIntoProductDatabase(new List<ProductDailySalesVM> { sale(tea, day1, 4), sale(cake, day2, 3) });

            var stored = context.ProductDailySales.AsNoTracking().Where(p => p.BranchId == branchId).ToList();
            Assert.Equal(new[] { "Cake 2024-03-12 3", "Tea 2024-03-11 4", "Tea 2024-03-12 1" },
                stored.Select(p => (p.ProductId == tea ? "Tea " : "Cake ") + p.Date.ToString("yyyy-MM-dd") + " " + p.TotalQuantity).OrderBy(p => p));
        }
    }
}
