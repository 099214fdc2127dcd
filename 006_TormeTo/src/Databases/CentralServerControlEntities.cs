/*
 * Database-first Entity Framework context over four tables, using the connection string named
 * CentralServerControlEntities in the application configuration.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace TormeTo.Databases
{
    public partial class CentralServerControlEntities : DbContext
    {
        public CentralServerControlEntities()
            : base("name=CentralServerControlEntities")
        {
            // Without proxies, virtual navigation properties are not lazy-loaded, and queries
            // return plain entity instances.
            this.Configuration.ProxyCreationEnabled = false;
            // SaveChanges will not notice edits to tracked entities unless DetectChanges runs or
            // an entry's state is set explicitly.
            this.Configuration.AutoDetectChangesEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building a model by convention, so the
            // mapping must come from metadata named in the connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<AllServerModuleList> AllServerModuleLists { get; set; }
        public virtual DbSet<ModuleVersion> ModuleVersions { get; set; }
        public virtual DbSet<RetailCamModule> RetailCamModules { get; set; }
        public virtual DbSet<Miscellaneou> Miscellaneous { get; set; }
    }
}
