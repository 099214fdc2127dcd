using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// A client server sends its IT settings to the central server, which syncs them with its rows
    /// (ITSettingService.ProcessITSettingList), on the SQL Server stand-in.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class ITSettingSyncTests
    {
        [Fact]
        public void SettingsSentWithoutServerGuidUpdateTheCentralRowAndKeepIt()
        {
            using (var factory = new DatabaseFactory())
            {
                var service = new ITSettingService(new ITSettingRepository(factory), new UnitOfWork(factory));
                service.CreateITSetting(new ITSetting { BranchCode = "SYNC1", KeyCode = "KEY1", BranchName = "High Street", IP = "10.0.0.1" });
            }

            using (var factory = new DatabaseFactory())
            {
                var service = new ITSettingService(new ITSettingRepository(factory), new UnitOfWork(factory));
                var sent = new List<ITSetting> { new ITSetting { BranchCode = "SYNC1", KeyCode = "KEY1", BranchName = "High Street", IP = "10.0.0.2" } };
                Assert.Equal(0, service.ProcessITSettingList(sent).Result);
            }

            using (var factory = new DatabaseFactory())
            {
                var service = new ITSettingService(new ITSettingRepository(factory), new UnitOfWork(factory));
                Assert.Equal(new[] { "10.0.0.2" }, service.GetITSettings(w => w.BranchCode == "SYNC1").Select(s => s.IP).ToArray());
            }
        }

        [Fact]
        public void EachIpRowOfAKeyKeepsItsOwnAddress()
        {
            var sent = new List<ITSetting> { new ITSetting { BranchCode = "SYNC2", KeyCode = "KEY2", IP = "10.0.1.1", Port = 80 }, new ITSetting { BranchCode = "SYNC2", KeyCode = "KEY2", IP = "10.0.1.2", Port = 81 } };
            for (int pass = 0; pass < 2; pass++)
                using (var factory = new DatabaseFactory())
                    Assert.Equal(0, new ITSettingService(new ITSettingRepository(factory), new UnitOfWork(factory)).ProcessITSettingList(sent.Select(s => new ITSetting { BranchCode = s.BranchCode, KeyCode = s.KeyCode, IP = s.IP, Port = s.Port }).ToList()).Result);

            using (var factory = new DatabaseFactory())
            {
                var service = new ITSettingService(new ITSettingRepository(factory), new UnitOfWork(factory));
                Assert.Equal(new[] { "10.0.1.1:80", "10.0.1.2:81" }, service.GetITSettings(w => w.BranchCode == "SYNC2").OrderBy(s => s.ID).Select(s => s.IP + ":" + s.Port).ToArray());
            }
        }
    }
}
