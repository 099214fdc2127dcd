using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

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
    }

    /// <summary>
    /// A row of the web app's Users table, with the columns the installer reads and rewrites
    /// (the full model is 006's TormeTo.Models.User).
    /// </summary>
    public class User
    {
        [Key]
        public long ID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string PasswordHashed { get; set; }
        public string Salt { get; set; }
        public string UserRole { get; set; }
    }

    /// <summary>
    /// A row of the web app's Pages table, with the columns the installer copies into the setup
    /// script (the full model is 006's TormeTo.Models.Pages).
    /// </summary>
    public class Pages
    {
        [Key]
        public int ID { get; set; }
        public int pageID { get; set; }
        public string ActionName { get; set; }
        public string ControllerName { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public string Group { get; set; }
        public bool UserDefault { get; set; }
        public bool AdminDefault { get; set; }
        public bool ResellerDefault { get; set; }
        public bool CompanyDefault { get; set; }
        public string paramString { get; set; }
    }

    /// <summary>
    /// A company as the installer lists it from the Companies table (006's TormeTo.Models.Company).
    /// </summary>
    public class Company
    {
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
    }
}
