using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using SqlServerStandIn;
using TormeTo.Databases;
using Xunit;

namespace Stubs.Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer) on the port App.config names, for the tests of the
    /// "sql" collection (PostgreSQL must run: .ci/sqlserver.sh).
    /// </summary>
    public sealed class SqlStandIn : IDisposable
    {
        public const string Connection = "Data Source=127.0.0.1,14339;Initial Catalog=TormeToStubs;User ID=sa;Password=x;Pooling=false";
        private Server server;

        public SqlStandIn()
        {
            // Another run of these tests (another worktree) may hold the port for a while.
            for (var tries = 0; ; tries++)
            {
                server = new Server(14339, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
                try
                {
                    server.Start();
                    break;
                }
                catch (SocketException) when (tries < 120)
                {
                    Thread.Sleep(1000);
                }
            }
            Database.SetInitializer<TormeToContext>(null);
        }

        /// <summary>Makes the named tables with the DDL EF writes for the app's model, unless they exist.</summary>
        public void CreateTables(params string[] names)
        {
            string script;
            using (var context = new TormeToContext())
                script = ((IObjectContextAdapter)context).ObjectContext.CreateDatabaseScript();
            using (var c = new SqlConnection(Connection))
            {
                c.Open();
                foreach (var name in names)
                {
                    try
                    {
                        new SqlCommand(Regex.Match(script, @"create table \[dbo\]\.\[" + name + @"\] \(.*?\n\);", RegexOptions.Singleline).Value, c).ExecuteNonQuery();
                    }
                    catch (SqlException)
                    {
                    }
                }
            }
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlStandIn>
    {
    }
}
