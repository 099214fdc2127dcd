using System.Data.Entity;
using TormeTo.Models;

namespace DravoVia
{
    /// <summary>
    /// Entity Framework context over the web app's (006) existing database, opened from a
    /// connection string. The tables belong to the web app, so this context never creates or
    /// checks the schema.
    /// </summary>
    public class DBEntity : DbContext
    {
        static DBEntity()
        {
            Database.SetInitializer<DBEntity>(null);
        }

        public DBEntity(string connectionString) : base(connectionString)
        {
        }

        public DbSet<User> Users { get; set; }
        public DbSet<Pages> Pages { get; set; }

        /// <summary>The installer reads only the Users columns; the web app's context maps the
        /// branch-access graph behind User.FFBranchAccess with rules of its own.</summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>().Ignore(u => u.FFBranchAccess);
        }
    }
}
