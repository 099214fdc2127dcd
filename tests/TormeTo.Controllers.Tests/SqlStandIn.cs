using System;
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
            // EF keeps the connection strings it first reads; Mono's HttpRuntime, which the
            // controllers touch, swaps the configuration for the web one, so EF reads them first.
            using (var db = new TormeTo.Databases.TormeToContext()) { var unused = db.Database.Connection.ConnectionString; }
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
