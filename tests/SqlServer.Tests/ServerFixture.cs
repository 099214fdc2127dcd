using System;
using System.Data.SqlClient;
using System.IO;
using SqlServerStandIn;

namespace SqlServer.Tests
{
    /// <summary>Starts the SQL Server stand-in in-process on a free port of 127.0.0.1 (PostgreSQL must run: .ci/sqlserver.sh).</summary>
    public class ServerFixture : IDisposable
    {
        public Server Server { get; }
        public string Prefix { get; } = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public ServerFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "FootfallCounter.sln"))) root = Path.GetDirectoryName(root);
            Server = new Server(0, new Backend(SqlServerStandIn.Program.DefaultPostgres, Path.Combine(root, "006_TormeTo/src/App_Data/StoredProcedures")));
            Server.Start();
        }

        public string ConnectionString(string db) => "Data Source=127.0.0.1," + Server.Port + ";Initial Catalog=" + Prefix + db + ";User ID=sa;Password=x;Pooling=false;MultipleActiveResultSets=True";

        public void Dispose()
        {
            Server.Stop();
            using (var c = new Npgsql.NpgsqlConnection(Server.Backend.ConnectionString("postgres")))
            {
                c.Open();
                var names = new System.Collections.Generic.List<string>();
                using (var r = new Npgsql.NpgsqlCommand("SELECT datname FROM pg_database WHERE datname LIKE '" + Prefix + "%'", c).ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
                foreach (var n in names) Server.Backend.Drop(n);
            }
        }
    }
}
