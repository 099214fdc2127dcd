using System;
using System.Data.Entity;
using System.Linq;
using Xunit;

namespace SqlServer.Tests
{
    public class Visit
    {
        public int Id { get; set; }
        public string Branch { get; set; }
        public bool Counted { get; set; }
        public DateTime At { get; set; }
        public decimal Amount { get; set; }
        public int? Zone { get; set; }
        public int? AreaId { get; set; }
        public virtual Area Area { get; set; }
    }

    public class Area
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class Tag
    {
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class VisitContext : DbContext
    {
        public VisitContext(string cs) : base(cs) { }
        public DbSet<Visit> Visits { get; set; }
        public DbSet<Tag> Tags { get; set; }
        public DbSet<Area> Areas { get; set; }
    }

    /// <summary>EF6 code-first through System.Data.SqlClient: the schema is made by EF, then saved and queried.</summary>
    public class EntityFrameworkTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture f;
        public EntityFrameworkTests(ServerFixture f) { this.f = f; }

        [Fact]
        public void CodeFirstSaveAndQuery()
        {
            using (var db = new VisitContext(f.ConnectionString("Ef")))
            {
                var hall = new Area { Name = "Hall" };
                for (int i = 0; i < 5; i++)
                    db.Visits.Add(new Visit { Area = i < 2 ? hall : null, Branch = "B" + i, Counted = i % 2 == 0, At = new DateTime(2024, 1, 1, 10, i, 0), Amount = 1.25m * i, Zone = i > 2 ? (int?)i : null });
                var tag = db.Tags.Add(new Tag { Name = "entrance" });
                db.SaveChanges();
                Assert.True(db.Visits.First().Id > 0);
                Assert.NotEqual(Guid.Empty, tag.Id);
                Assert.Equal("entrance", db.Tags.Single(t => t.Id == tag.Id).Name);
            }
            using (var db = new VisitContext(f.ConnectionString("Ef")))
            {
                var since = new DateTime(2024, 1, 1, 10, 1, 0);
                var page = db.Visits.Where(v => v.Counted && v.At >= since).OrderBy(v => v.Id).Skip(0).Take(1).ToList();
                Assert.Equal("B2", page.Single().Branch);
                Assert.Equal(2.5m, page[0].Amount);
                Assert.Equal(new DateTime(2024, 1, 1, 10, 2, 0), page[0].At);
                string name = "B4"; int? zone = null;
                Assert.Equal(4, db.Visits.Single(v => v.Branch == name).Zone);
                Assert.Equal(3, db.Visits.Count(v => v.Zone == zone));
                var v4 = db.Visits.Single(v => v.Branch == name);
                v4.Counted = false;
                db.SaveChanges();
                Assert.Equal(2, db.Visits.Count(v => v.Counted));
                Assert.Equal(12.5m, db.Visits.Sum(v => v.Amount));
                var byArea = db.Visits.Where(v => v.Area.Name.StartsWith("Ha")).GroupBy(v => v.Area.Name).Select(g => new { g.Key, Count = g.Count() }).Single();
                Assert.Equal(2, byArea.Count);
                var names = new[] { "B0", "B3" };
                Assert.Equal(new[] { "Hall", null }, db.Visits.Include(v => v.Area).Where(v => names.Contains(v.Branch)).OrderBy(v => v.Branch).ToList().Select(v => v.Area?.Name));
                Assert.Equal(5, db.Database.SqlQuery<int>("SELECT COUNT(*) FROM dbo.Visits").Single());
            }
        }
    }
}
