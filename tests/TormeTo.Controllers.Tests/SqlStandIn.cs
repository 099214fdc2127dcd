using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using SqlServerStandIn;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The SQL Server stand-in on 14393, where App.config's DefaultConnection points (PostgreSQL must
    /// run: .ci/sqlserver.sh); started once, before the tests of this collection.
    /// </summary>
    public sealed class SqlStandIn : IDisposable
    {
        private readonly Server sql;

        public SqlStandIn()
        {
            sql = new Server(14393, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
            try { sql.Backend.Drop("TormeToControllersTests"); } catch (Npgsql.PostgresException) { } // left by an earlier run
            sql.Start();
            // Once System.Web starts, Mono swaps in the web configuration, which reads a hosted web
            // root's Web.config; the test host is none, so it keeps its own App.config.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            var appConfig = configSystem.GetValue(null);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            configSystem.SetValue(null, appConfig);
        }

        public void Dispose()
        {
            sql.Stop();
            sql.Backend.Drop("TormeToControllersTests");
        }
    }

    [CollectionDefinition("sql stand-in")]
    public class SqlStandInCollection : ICollectionFixture<SqlStandIn> { }
}
