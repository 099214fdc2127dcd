using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using SimpleInjector;
using SimpleInjector.Integration.Web.Mvc;
using SqlServerStandIn;
using TormeTo.Databases;
using Xunit;

namespace TormeTo.Reports.Tests
{
    /// <summary>
    /// The "CounterDaily" report job as FensaTixController renders it: CounterDailyReport through
    /// the report processor with the caller's parameters, its services resolved from the app's
    /// container (MvcApplication.container), its rows read from the SQL Server stand-in
    /// (PostgreSQL must run: .ci/sqlserver.sh).
    /// </summary>
    public class CounterDailyReportTests : IDisposable, IDbConnectionFactory
    {
        readonly Server server;
        readonly string database = "r" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public CounterDailyReportTests()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "FootfallCounter.sln"))) root = Path.GetDirectoryName(root);
            server = new Server(0, new Backend(SqlServerStandIn.Program.DefaultPostgres, Path.Combine(root, "006_TormeTo/src/App_Data/StoredProcedures")));
            server.Start();
#pragma warning disable 618
            Database.DefaultConnectionFactory = this;
#pragma warning restore 618
            Database.SetInitializer<TormeToContext>(null);
        }

        public DbConnection CreateConnection(string nameOrConnectionString) =>
            new SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Pooling=false");

        public void Dispose()
        {
            server.Stop();
            try { server.Backend.Drop(database); } catch (Npgsql.PostgresException) { }
        }

        /// <summary>
        /// One request's container: each service the report asks for, and each interface its
        /// services ask for, is the one class of the web app that implements it, one instance for
        /// the request (as Bootstrapper's per-request DatabaseFactory and UnitOfWork). A constructor
        /// parameter the container can't make (no class in the build yet) is left null: this job
        /// calls none of them.
        /// </summary>
        static Container RequestContainer()
        {
            var container = new Container();
            var classes = typeof(MvcApplication).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract).ToList();
            Func<Type, object> tryGet = type =>
            {
                try { return container.GetInstance(type); } catch (ActivationException) { return null; }
            };
            container.ResolveUnregisteredType += (s, e) =>
            {
                var impl = classes.Where(t => e.UnregisteredServiceType.IsAssignableFrom(t)).ToList();
                if (impl.Count != 1 || !impl[0].Namespace.StartsWith("TormeTo.")) return;
                var ctor = impl[0].GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
                e.Register(Lifestyle.Singleton.CreateRegistration(e.UnregisteredServiceType,
                    () => ctor.Invoke(ctor.GetParameters().Select(p => tryGet(p.ParameterType)).ToArray()), container));
            };
            return container;
        }

        /// <summary>A row with the given columns; the table's other NOT NULL columns get 0, '' or a date.</summary>
        static void Insert(TormeToContext db, string script, string table, string columns, string values, params object[] args)
        {
            var create = Regex.Match(script, @"create table \[dbo\]\.\[" + table + @"\] \((.*?)\);", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value;
            var given = columns.Split(',').Select(c => c.Trim()).ToList();
            foreach (Match c in Regex.Matches(create, @"\[(\w+)\] \[?(\w+)\]?[^,]*?not null(?! identity)", RegexOptions.IgnoreCase))
            {
                if (c.Value.IndexOf("identity", StringComparison.OrdinalIgnoreCase) >= 0 || given.Contains(c.Groups[1].Value)) continue;
                columns += ", " + c.Groups[1].Value;
                var type = c.Groups[2].Value.ToLowerInvariant();
                values += type.Contains("char") ? ", ''" : type.Contains("date") ? ", '2000-01-01'" : ", 0";
            }
            db.Database.ExecuteSqlCommand("INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")", args);
        }

        [Fact]
        public void TheDaysHourlyCountsOfTheBranchsCountersWithinItsOperatingHoursAreInThePdf()
        {
            using (var db = new TormeToContext())
            {
                var script = ((IObjectContextAdapter)db).ObjectContext.CreateDatabaseScript();
                foreach (var t in new[] { "FFCameras", "FFCameraHourlyValues", "FFBranchOperatingHours" })
                    db.Database.ExecuteSqlCommand(Regex.Match(script, @"create table \[dbo\]\.\[" + t + @"\] \(.*?\);", RegexOptions.Singleline | RegexOptions.IgnoreCase).Value);
                Insert(db, script, "FFCameras", "BranchId, CameraName, CompanySerial, CompanyCode", "7, 'Front Door', 'CS-1', 'SHOPCO'");
                Insert(db, script, "FFCameras", "BranchId, CameraName, CompanySerial, CompanyCode", "8, 'Other Shop', 'CS-2', 'SHOPCO'");
                Action<long, DateTime, int> hourly = (camera, at, valueIn) =>
                    Insert(db, script, "FFCameraHourlyValues", "CameraId, ValueDateTime, ValueTimestamp, ValueIn", "@p0, @p1, @p1, @p2", camera, at, valueIn);
                // Monday 4 March 2024; the branch opens 10:00 to 12:00 on Mondays.
                hourly(1L, new DateTime(2024, 3, 4, 9, 0, 0), 901);
                hourly(1L, new DateTime(2024, 3, 4, 10, 0, 0), 1234);
                hourly(1L, new DateTime(2024, 3, 4, 11, 0, 0), 57);
                hourly(1L, new DateTime(2024, 3, 4, 12, 0, 0), 902);
                hourly(1L, new DateTime(2024, 3, 5, 10, 0, 0), 903);
                hourly(2L, new DateTime(2024, 3, 4, 10, 0, 0), 904);
                Insert(db, script, "FFBranchOperatingHours", "BranchId, Day, StartTime, EndTime", "7, 1, @p0, @p1",
                    new DateTime(2024, 1, 1, 10, 0, 0), new DateTime(2024, 1, 1, 12, 0, 0));
            }
            DependencyResolver.SetResolver(new SimpleInjectorDependencyResolver(RequestContainer()));

            var reportSource = new Telerik.Reporting.TypeReportSource { TypeName = typeof(CounterDailyReport).AssemblyQualifiedName };
            reportSource.Parameters.Add("CompanyCode", "SHOPCO");
            reportSource.Parameters.Add("CompanyName", "Shop Co");
            reportSource.Parameters.Add("Region", "");
            reportSource.Parameters.Add("Language", "en-GB");
            reportSource.Parameters.Add("dateFormat", "dateFirst");
            reportSource.Parameters.Add("BranchID", 7L);
            reportSource.Parameters.Add("Stores", "High Street");
            reportSource.Parameters.Add("Date", "04/03/2024");
            reportSource.Parameters.Add("endDate", "04/03/2024");
            var result = new Telerik.Reporting.Processing.ReportProcessor().RenderReport("PDF", reportSource, new System.Collections.Hashtable());

            var pdf = Encoding.GetEncoding(1252).GetString(result.DocumentBytes);
            Assert.False(result.HasErrors, pdf);
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("SHOP CO HIGH STREET", pdf);
            Assert.Contains("(Front Door | 1,234", pdf);
            Assert.Contains("(Front Door | 57", pdf);
            // Hours outside the opening hours, other days and other branches are left out.
            foreach (var other in new[] { "901", "902", "903", "904", "Other Shop" })
                Assert.DoesNotContain(other, pdf);
        }

        [Fact]
        public void WithAllCountersTheDayEndsWhenTheLastBranchCloses()
        {
            using (var db = new TormeToContext())
            {
                var script = ((IObjectContextAdapter)db).ObjectContext.CreateDatabaseScript();
                foreach (var t in new[] { "Companies", "FFBranches", "FFCameras", "FFCameraHourlyValues", "FFBranchOperatingHours" })
                    db.Database.ExecuteSqlCommand(Regex.Match(script, @"create table \[dbo\]\.\[" + t + @"\] \(.*?\);", RegexOptions.Singleline | RegexOptions.IgnoreCase).Value);
                Insert(db, script, "Companies", "CompanyCode, CompanyName", "'SHOPCO', 'Shop Co'");
                Insert(db, script, "FFBranches", "CompanyId, BranchName", "1, 'High Street'");
                Insert(db, script, "FFBranches", "CompanyId, BranchName", "1, 'Station'");
                Insert(db, script, "FFCameras", "BranchId, CameraName, CompanySerial, CompanyCode", "1, 'Front Door', 'CS-1', 'SHOPCO'");
                Action<DateTime, int> hourly = (at, valueIn) =>
                    Insert(db, script, "FFCameraHourlyValues", "CameraId, ValueDateTime, ValueTimestamp, ValueIn", "1, @p0, @p0, @p1", at, valueIn);
                // Monday 4 March 2024; one branch closes at 21:00, the other at 20:45.
                hourly(new DateTime(2024, 3, 4, 20, 0, 0), 1234);
                hourly(new DateTime(2024, 3, 4, 21, 0, 0), 9051);
                Insert(db, script, "FFBranchOperatingHours", "BranchId, Day, StartTime, EndTime", "1, 1, @p0, @p1",
                    new DateTime(2024, 1, 1, 10, 0, 0), new DateTime(2024, 1, 1, 21, 0, 0));
                Insert(db, script, "FFBranchOperatingHours", "BranchId, Day, StartTime, EndTime", "2, 1, @p0, @p1",
                    new DateTime(2024, 1, 1, 10, 0, 0), new DateTime(2024, 1, 1, 20, 45, 0));
            }
            DependencyResolver.SetResolver(new SimpleInjectorDependencyResolver(RequestContainer()));

            var reportSource = new Telerik.Reporting.TypeReportSource { TypeName = typeof(CounterDailyReport).AssemblyQualifiedName };
            reportSource.Parameters.Add("CompanyCode", "SHOPCO");
            reportSource.Parameters.Add("CompanyName", "Shop Co");
            reportSource.Parameters.Add("Region", "");
            reportSource.Parameters.Add("Language", "en-GB");
            reportSource.Parameters.Add("dateFormat", "dateFirst");
            reportSource.Parameters.Add("BranchID", 0L);
            reportSource.Parameters.Add("Stores", "");
            reportSource.Parameters.Add("Date", "04/03/2024");
            reportSource.Parameters.Add("endDate", "04/03/2024");
            var result = new Telerik.Reporting.Processing.ReportProcessor().RenderReport("PDF", reportSource, new System.Collections.Hashtable());

            var pdf = Encoding.GetEncoding(1252).GetString(result.DocumentBytes);
            Assert.False(result.HasErrors, pdf);
            Assert.Contains("(Front Door | 1,234", pdf);
            // The 21:00 hour is after every branch has closed.
            Assert.DoesNotContain("9,051", pdf);
        }
    }
}
