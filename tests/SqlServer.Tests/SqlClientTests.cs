using System;
using System.Data.SqlClient;
using Xunit;

namespace SqlServer.Tests
{
    public class SqlClientTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture f;
        public SqlClientTests(ServerFixture f) { this.f = f; }

        [Fact]
        public void BatchRoundTripAndErrors()
        {
            using (var c = new SqlConnection(f.ConnectionString("Batch")))
            {
                c.Open();
                new SqlCommand("CREATE TABLE [dbo].[Things] ([Id] [int] NOT NULL IDENTITY, [Name] [nvarchar](50), [On] [bit] NOT NULL, [At] [datetime], [Price] [decimal](18, 2), CONSTRAINT [PK_dbo.Things] PRIMARY KEY ([Id]))", c).ExecuteNonQuery();
                Assert.Equal(2, new SqlCommand("INSERT INTO Things (Name, [On], At, Price) VALUES (N'a', 1, GETDATE(), 1.5); INSERT Things (Name, dbo.Things.[On], At, Price) VALUES ('b' + 'c', 0, '2020-01-02', 2.25)", c).ExecuteNonQuery());
                using (var r = new SqlCommand("SELECT TOP 1 [Id], [Name], [On], [At], [Price] FROM [dbo].[Things] WHERE [On] = 0 ORDER BY Id", c).ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("bc", r.GetString(1));
                    Assert.False(r.GetBoolean(2));
                    Assert.Equal(new DateTime(2020, 1, 2), r.GetDateTime(3));
                    Assert.Equal(2.25m, r.GetDecimal(4));
                    Assert.False(r.Read());
                }
                var e = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM NoSuchTable", c).ExecuteNonQuery());
                Assert.Contains("nosuchtable", e.Message);
                Assert.Equal(2, (int)new SqlCommand("SELECT COUNT(*) FROM Things", c).ExecuteScalar());
                Assert.Equal(3, (int)new SqlCommand("SELECT SUM(Id) FROM Things", c).ExecuteScalar());
            }
        }
    }
}
