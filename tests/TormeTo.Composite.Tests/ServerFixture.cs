using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TormeTo.Databases;
using SqlServerStandIn;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in in-process on a free port of 127.0.0.1 (PostgreSQL must run:
    /// .ci/sqlserver.sh) and points the web app's context (base("DefaultConnection"), which the test
    /// config does not name) at a database of its own there, unenlisted as the app's DefaultConnection is.
    /// </summary>
    [Xunit.CollectionDefinition("SqlServer")]
    public class SqlServerCollection : Xunit.ICollectionFixture<ServerFixture> { }

    public class ServerFixture : IDisposable, IDbConnectionFactory
    {
        public Server Server { get; }
        public string Prefix { get; } = "c" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public ServerFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "FootfallCounter.sln"))) root = Path.GetDirectoryName(root);
            Server = new Server(0, new Backend(SqlServerStandIn.Program.DefaultPostgres, Path.Combine(root, "006_TormeTo/src/App_Data/StoredProcedures")));
            Server.Start();
#pragma warning disable 618
            Database.DefaultConnectionFactory = this;
#pragma warning restore 618
            // Only the tables a test names are made, from EF's own script for the whole model.
            Database.SetInitializer<TormeToContext>(null);
            // Once FFCompositeService reads HttpRuntime.AppDomainAppPath, Mono's System.Web answers the app settings
            // here with none, so the report layer reads its MongoDB setting now, before this collection's tests,
            // for FullReportTests run after them.
            new TormeTo.Services.CrudService();
        }

        readonly System.Collections.Generic.HashSet<string> made = new System.Collections.Generic.HashSet<string>();

        public void CreateTables(params string[] tables)
        {
            using (var db = new TormeToContext())
            {
                var script = ((IObjectContextAdapter)db).ObjectContext.CreateDatabaseScript();
                foreach (var t in tables)
                    if (made.Add(t))
                        db.Database.ExecuteSqlCommand(Regex.Match(script, @"create table \[dbo\]\.\[" + t + @"\] \(.*?\);", RegexOptions.Singleline | RegexOptions.IgnoreCase).Value);
            }
        }

        /// <summary>FFCompositeService with the services and repositories given by their parameter type, null for the rest.</summary>
        public static TormeTo.Services.CompositeService.FFCompositeService Composite(System.Collections.Generic.IDictionary<Type, object> given)
        {
            var ctor = typeof(TormeTo.Services.CompositeService.FFCompositeService).GetConstructors().Single();
            return (TormeTo.Services.CompositeService.FFCompositeService)ctor.Invoke(ctor.GetParameters().Select(p => given.TryGetValue(p.ParameterType, out var s) ? s : null).ToArray());
        }

        public DbConnection CreateConnection(string nameOrConnectionString) =>
            new SqlConnection("Data Source=127.0.0.1," + Server.Port + ";Initial Catalog=" + Prefix + nameOrConnectionString + ";User ID=sa;Password=x;Pooling=false;Enlist=false");

        public void Dispose()
        {
            Server.Stop();
            using (var c = new Npgsql.NpgsqlConnection(Server.Backend.ConnectionString("postgres")))
            {
                c.Open();
                var names = new System.Collections.Generic.List<string>();
                using (var r = new Npgsql.NpgsqlCommand("SELECT datname FROM pg_database WHERE datname LIKE '" + Prefix.ToLowerInvariant() + "%'", c).ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
                foreach (var n in names) Server.Backend.Drop(n);
            }
        }
    }
}
