using System;
using System.Data.Entity;
using System.Data.SqlClient;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using Xunit;

namespace TormeTo.Tests
{
    /// <summary>
    /// A setting saved and read back the way the app joins its data layer: a DatabaseFactory hands
    /// TormeToContext to a repository, UnitOfWork commits, a fresh factory reads it by key. The
    /// database exists already (its table made here), on the SQL Server stand-in (PostgreSQL must
    /// run: .ci/sqlserver.sh).
    /// </summary>
    public class DataLayerTests
    {
        [Fact]
        public void SettingSavedThroughRepositoryIsReadBackByKey()
        {
            var server = StandInServer.Start(14338);
            try
            {
                Database.SetInitializer<TormeToContext>(null);
                using (var c = new SqlConnection("Data Source=127.0.0.1,14338;Initial Catalog=TormeToCoreData;User ID=sa;Password=x;Pooling=false"))
                {
                    c.Open();
                    try
                    {
                        new SqlCommand("CREATE TABLE [dbo].[Miscellaneous] ([ID] [bigint] NOT NULL IDENTITY, [Key] [nvarchar](max), [Value] [nvarchar](max), CONSTRAINT [PK_dbo.Miscellaneous] PRIMARY KEY ([ID]))", c).ExecuteNonQuery();
                    }
                    catch (SqlException)
                    {
                    }
                }

                var key = "CoreTest" + DateTime.UtcNow.Ticks;
                using (var factory = new DatabaseFactory())
                {
                    new MiscellaneousRepository(factory).Add(new Miscellaneous { Key = key, Value = "7" });
                    new UnitOfWork(factory).Commit();
                }
                using (var factory = new DatabaseFactory())
                {
                    var stored = new MiscellaneousRepository(factory).Get(w => w.Key == key);
                    Assert.Equal("7", stored.Value);
                    Assert.True(stored.ID > 0);
                    var otherKey = key + "x";
                    Assert.Null(new MiscellaneousRepository(factory).Get(w => w.Key == otherKey));
                }
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
