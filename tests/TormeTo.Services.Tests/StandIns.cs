using System;
using MongoDbStandIn;
using SqlServerStandIn;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// The SQL Server stand-in on 14391 (DefaultConnection, PostgreSQL must run: .ci/sqlserver.sh)
    /// and the MongoDB stand-in on 14392 (MongoConnection), as App.config names them; started once
    /// for the tests of this collection.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        private readonly Server sql;
        private readonly WireServer mongo;

        public StandIns()
        {
            sql = new Server(14391, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
            try { sql.Backend.Drop("TormeToServicesTests"); } catch (Npgsql.PostgresException) { } // left by an earlier run
            sql.Start();
            mongo = new WireServer(14392, new Store());
            mongo.Start();
        }

        public void Dispose()
        {
            mongo.Stop();
            sql.Stop();
            sql.Backend.Drop("TormeToServicesTests");
        }
    }

    [CollectionDefinition("stand-ins on fixed ports")]
    public class StandInsCollection : ICollectionFixture<StandIns> { }
}
