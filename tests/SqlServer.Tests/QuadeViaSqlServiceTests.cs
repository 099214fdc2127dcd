using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuadeVia.Service;
using QuadeVia.ViewModel;
using Xunit;

namespace SqlServer.Tests
{
    public class CameraRow
    {
        public long ID { get; set; }
        public string Serial { get; set; }
        public bool IsStaticIP { get; set; }
    }

    /// <summary>001's SQLService helpers against the stand-in.</summary>
    public class QuadeViaSqlServiceTests : IClassFixture<ServerFixture>
    {
        public QuadeViaSqlServiceTests(ServerFixture f)
        {
            typeof(SQLService).GetField("connectionString", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, f.ConnectionString("QuadeVia"));
        }

        [Fact]
        public void HelpersOnATableAndAProcedure()
        {
            SQLService.ExecuteRCCPNonQuery("IF OBJECT_ID('FFCameras') IS NULL CREATE TABLE [dbo].[FFCameras] ([ID] [bigint] NOT NULL IDENTITY, [Serial] [nvarchar](max), [IsStaticIP] [bit] NOT NULL, CONSTRAINT [PK_dbo.FFCameras] PRIMARY KEY ([ID]))");
            for (int i = 0; i < 3; i++)
                Assert.Equal(1, SQLService.ExecuteRCCPNonQuery("INSERT INTO FFCameras (Serial, IsStaticIP) VALUES (@serial, @static)",
                    new Dictionary<string, object> { ["@serial"] = "S" + i, ["@static"] = i == 1 }));
            var rows = SQLService.GetListFromRCCPQuery<CameraRow>("SELECT * FROM FFCameras WHERE IsStaticIP = 0 ORDER BY ID", null);
            Assert.Equal(new[] { "S0", "S2" }, rows.ConvertAll(r => r.Serial));
            // a WHILE loop on @@ROWCOUNT, deleting one row a turn
            Assert.Equal(2, SQLService.ExecuteClearUpByBatch("DELETE TOP (1) FROM FFCameras WHERE Serial <> 'S1'"));
            Assert.Equal("S1", SQLService.GetListOfObjectFromRCCPQuery<string>("SELECT Serial FROM FFCameras", "Serial").Single());
            // the columns 001's PushServerUsageDetails reads from CheckDBUsage
            var usage = SQLService.GetItemFromRCCPQueryByFunction<DBServerUsage>("EXEC CheckDBUsage", rdr => rdr.Read() ? new DBServerUsage { TotalTableUsage = rdr.GetString(1), TotalUsageMB = rdr.GetDouble(2).ToString() } : null);
            Assert.Contains("FFCameras:", usage.TotalTableUsage);
        }
    }
}
