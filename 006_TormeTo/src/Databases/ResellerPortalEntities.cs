/*
 * An Entity Framework context exposing support plans, reseller companies and reseller users as
 * queryable, saveable sets.
 */
namespace TormeTo.Databases
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class ResellerPortalEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework read the named connection string from
        /// configuration and throw if it is absent.
        /// </summary>
        public ResellerPortalEntities()
            : base("name=ResellerPortalEntities")
        {
        }
    
        /// <summary>
        /// Throwing here blocks Code First model building, so the model must come from that
        /// connection string's metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<SupportPlan> SupportPlans { get; set; }
        public virtual DbSet<ResellerUserCompany> ResellerUserCompanies { get; set; }
        public virtual DbSet<ResellerUser> ResellerUsers { get; set; }
    }
}
