using System;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Models;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>006's TormeToContext on the stand-in: EF makes the whole schema, then an entity with bits, datetimes and decimals goes in and out.</summary>
    public class TormeToContextTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture f;
        public TormeToContextTests(ServerFixture f) { this.f = f; }

        TormeToContext Open()
        {
            var db = new TormeToContext();
            db.Database.Connection.ConnectionString = f.ConnectionString("TormeTo");
            return db;
        }

        [Fact]
        public void HealthChecksSavedAndPagedBack()
        {
            using (var db = Open())
            {
                for (int i = 0; i < 4; i++)
                {
                    var hc = new CounterHealthCheck();
                    foreach (var p in typeof(CounterHealthCheck).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                        p.SetValue(hc, new DateTime(2024, 5, 1, 8, 0, 0));
                    hc.Serial = "S" + i; hc.IsSiteVerified = i != 1; hc.OverallAccuracyIn = 97.25m + i;
                    hc.LastHeartBeatDateTime = new DateTime(2024, 5, 1 + i, 9, 30, 15);
                    db.CounterHealthCheck.Add(hc);
                }
                db.SaveChanges();
            }
            using (var db = Open())
            {
                var since = new DateTime(2024, 5, 2);
                var page = db.CounterHealthCheck.Where(h => h.IsSiteVerified && h.LastHeartBeatDateTime >= since)
                    .OrderByDescending(h => h.OverallAccuracyIn).Skip(1).Take(1).ToList();
                Assert.Equal("S2", page.Single().Serial);
                Assert.Equal(99.25m, page[0].OverallAccuracyIn);
                Assert.Equal(new DateTime(2024, 5, 3, 9, 30, 15), page[0].LastHeartBeatDateTime);
                Assert.Equal(3, db.CounterHealthCheck.Count(h => h.IsSiteVerified));
            }
        }
    
        [Fact]
        public void EntityKeyedIdBesideIDTablesGetsItsNewKeyBack()
        {
            long id;
            using (var db = Open())
            {
                var company = new Company { CompanyCode = "C1", CompanyName = "C1" };
                foreach (var p in typeof(Company).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                    p.SetValue(company, new DateTime(2024, 5, 1));
                var brand = new ProductBrand { BrandName = "B1", CreatedDateTime = new DateTime(2024, 5, 1), Company = company };
                db.ProductBrand.Add(brand);
                db.SaveChanges();
                id = brand.Id;
            }
            using (var db = Open())
                Assert.Equal("B1", db.ProductBrand.Find(id).BrandName);
        }
}
}
