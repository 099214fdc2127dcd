using System;
using System.Data.SqlClient;
using System.Linq;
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
                    var schema = r.GetSchemaTable();
                    Assert.Equal(new[] { "int", "nvarchar", "bit", "datetime", "decimal" }, schema.Rows.Cast<System.Data.DataRow>().Select(x => (string)x["DataTypeName"]));
                    Assert.Equal((short)18, schema.Rows[4]["NumericPrecision"]);
                    Assert.False(r.Read());
                }
                var e = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM NoSuchTable", c).ExecuteNonQuery());
                Assert.Contains("nosuchtable", e.Message);
                Assert.Equal(2, (int)new SqlCommand("SELECT COUNT(*) FROM Things", c).ExecuteScalar());
                Assert.Equal(1, (int)new SqlCommand("SELECT COUNT(*) FROM Things WHERE Name = 'BC' AND Name LIKE N'B%'", c).ExecuteScalar());   // case-insensitive as SQL Server's default collation
                Assert.Equal(3, (int)new SqlCommand("SELECT SUM(Id) FROM Things", c).ExecuteScalar());
                Assert.Equal("bc", new SqlCommand("SELECT t.Name FROM Things t JOIN (SELECT CAST(N'2' AS nvarchar(10)) AS Ref) r ON t.Id = r.Ref", c).ExecuteScalar());   // int = string
                using (var r = new SqlCommand(@"SELECT ISNULL(NULL, N'x') AS a, LEN('abc  ') AS b, CHARINDEX('c', 'abcabc', 4) AS c,
  DATEADD(month, 1, CAST('2024-01-31' AS datetime2)) AS d, DATEPART(weekday, '2024-01-07') AS e, DATEDIFF(day, '2024-01-01', '2024-03-01') AS f,
  CONVERT(varchar(10), CAST('2024-02-03' AS date), 112) AS g, CONVERT(int, '42') AS h, IIF(1 > 2, 'y', 'n') AS i, NEWID() AS j,
  CAST(GETDATE() AS date) AS k, DATEDIFF(minute, GETUTCDATE(), SYSDATETIME()) AS l", c).ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("x", r["a"]); Assert.Equal(3, r["b"]); Assert.Equal(6, r["c"]);
                    Assert.Equal(new DateTime(2024, 2, 29), r["d"]); Assert.Equal(1, r["e"]); Assert.Equal(60, r["f"]);
                    Assert.Equal("20240203", r["g"]); Assert.Equal(42, r["h"]); Assert.Equal("n", r["i"]); Assert.IsType<Guid>(r["j"]);
                    Assert.Equal(DateTime.Today, r["k"]); Assert.Equal((int)Math.Round((DateTime.Now - DateTime.UtcNow).TotalMinutes), r["l"]);
                }
            }
        }

        [Fact]
        public void QueryAsPredictiveAnalyticsSendsIt()
        {
            using (var c = new SqlConnection(f.ConnectionString("Shapes")))
            {
                c.Open();
                new SqlCommand(@"CREATE TABLE [dbo].[FFCameras] ([ID] [bigint] NOT NULL IDENTITY, [BranchID] [bigint] NOT NULL, [Serial] [nvarchar](max), [CompanyCode] [nvarchar](max), [CounterCameraType] [nvarchar](max), [Action] [nvarchar](max), CONSTRAINT [PK_dbo.FFCameras] PRIMARY KEY ([ID]))
CREATE TABLE [dbo].[CounterHealthChecks] ([ID] [bigint] NOT NULL IDENTITY, [Serial] [nvarchar](max), [IsSiteVerified] [bit] NOT NULL)
CREATE TABLE [dbo].[FFBranchOperatingHours] ([ID] [bigint] NOT NULL IDENTITY, [BranchId] [bigint] NOT NULL, [Day] [int] NOT NULL)
INSERT INTO FFCameras (BranchID, Serial, CompanyCode, CounterCameraType, Action) VALUES (7, 'A', 'c1', 'Pi', NULL), (8, 'B', 'c1', 'Pi', 'ignore')
INSERT INTO CounterHealthChecks (Serial, IsSiteVerified) VALUES ('A', 1), ('B', 1)
INSERT INTO FFBranchOperatingHours (BranchId, Day) VALUES (7, 2), (7, 1), (8, 1)", c).ExecuteNonQuery();
                var days = new System.Collections.Generic.List<int>();
                using (var r = new SqlCommand("select * from ffbranchoperatinghours where branchid in (select distinct(c.BranchID) from ffcameras c left join counterhealthchecks hc on c.serial collate DATABASE_DEFAULT = hc.serial collate DATABASE_DEFAULT where c.branchid != 0 and c.companycode != 'new' and (c.CounterCameraType = '3DPi' or c.CounterCameraType = 'Pi') and (c.action != 'ignore' or c.action is null) and hc.issiteverified = 1) order by branchid, day", c).ExecuteReader())
                    while (r.Read()) days.Add((int)r["Day"]);
                Assert.Equal(new[] { 1, 2 }, days);
            }
        }
    }
}
