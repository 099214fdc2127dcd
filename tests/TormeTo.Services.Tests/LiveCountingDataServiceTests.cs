using System;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.MongoService;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// The live counts of a branch: its counters come from the SQL Server stand-in through
    /// FFCameraService, their live documents from the MongoDB stand-in ("MongoConnection" in
    /// App.config) through LiveCountingDataService, kept to the asked time window.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class LiveCountingDataServiceTests
    {
        private static FFCamera Camera(long branchId, string serial)
        {
            var at = new DateTime(2024, 1, 1);
            return new FFCamera
            {
                BranchId = branchId, Serial = serial, CompanyCode = "LIVECO", DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at,
                FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            };
        }

        [Fact]
        public void BranchLiveCountsInTheWindowAreListed()
        {
            var from = new DateTime(2024, 3, 1, 9, 0, 0, DateTimeKind.Utc);
            long branchId;
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var user = new User { UserName = "liveowner", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = "LIVECO", UserRole = "admin" };
                new UserService(new UserRepository(factory), unitOfWork).CreateUser(user);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                companies.CreateCompany(new Company { CompanyCode = "LIVECO", CompanyName = "Live Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                branchId = new FFBranchService(new FFBranchRepository(factory), unitOfWork).CreateNewBranch(new FFBranch { BranchCode = "B1", BranchName = "High Street", CompanyId = companies.GetCompany("LIVECO").ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);
                cameras.CreateCamera(Camera(branchId, "CNT-1"));
                cameras.CreateCamera(Camera(branchId + 1, "CNT-2"));
            }

            // The counters write their live documents as they count.
            var live = new MongoClient("mongodb://127.0.0.1:14392").GetDatabase("footfallcounter").GetCollection<BsonDocument>("live_counting");
            live.InsertMany(new[]
            {
                new BsonDocument { { "Serial", "CNT-1" }, { "Timestamp", Utility.ConvertToTimestamp(from.AddMinutes(5)) }, { "ValueIn", 3 } },
                new BsonDocument { { "Serial", "CNT-1" }, { "Timestamp", Utility.ConvertToTimestamp(from.AddHours(2)) }, { "ValueIn", 7 } },
                new BsonDocument { { "Serial", "CNT-2" }, { "Timestamp", Utility.ConvertToTimestamp(from.AddMinutes(6)) }, { "ValueIn", 4 } },
            });

            using (var factory = new DatabaseFactory())
            {
                var service = new LiveCountingDataService(new FFCameraService(new FFCameraRepository(factory), new UnitOfWork(factory)));
                var counts = service.GetBranchCountingDataLiveUTCTime(new[] { branchId }, from, from.AddHours(1));
                Assert.Equal(new[] { 3 }, counts.Select(c => c.ValueIn));
                Assert.Equal("CNT-1", counts.Single().Serial);
            }
        }
    }
}
