/*
 * Database-first Entity Framework context for the control-panel data: licences, companies,
 * devices, media, playlists and schedules, users, and several crash, usage and analytics logs. It
 * reads the connection string named MagicMirrorControlPanelv2Entities from configuration and takes
 * its mapping from the metadata that string names.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace TormeTo.Databases
{
    public partial class MagicMirrorControlPanelv2Entities : DbContext
    {
        /// <summary>
        /// Unlike CentralServerControlEntities, this context keeps Entity Framework's defaults.
        /// Proxy creation and automatic change detection stay on, so virtual navigation properties
        /// such as MagicMirrorCompany.Users can be loaded on first access.
        /// </summary>
        public MagicMirrorControlPanelv2Entities()
            : base("name=MagicMirrorControlPanelv2Entities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Entity Framework only reaches this method when building a model by convention, which
            // happens with a plain connection string; throwing stops such a model from being used.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// Each property exposes one table. Set names are used as they stand, for example
        /// C__MigrationHistory, MMCP_MMLog and WF_UsageLog, which are not pluralised like the
        /// others.
        /// </summary>
        public virtual DbSet<C__MigrationHistory> C__MigrationHistory { get; set; }
        public virtual DbSet<Application> Applications { get; set; }
        public virtual DbSet<AppLicenceCompany> AppLicenceCompanies { get; set; }
        public virtual DbSet<AppLicenceList> AppLicenceLists { get; set; }
        public virtual DbSet<MagicMirrorAppLicence> MagicMirrorAppLicences { get; set; }
        public virtual DbSet<MagicMirrorCompany> MagicMirrorCompanies { get; set; }
        public virtual DbSet<CrashData> CrashDatas { get; set; }
        public virtual DbSet<CrashLog> CrashLogs { get; set; }
        public virtual DbSet<MagicMirrorDevice> MagicMirrorDevices { get; set; }
        public virtual DbSet<EmailTemplate> EmailTemplates { get; set; }
        public virtual DbSet<MagicMirrorExceptionLog> MagicMirrorExceptionLogs { get; set; }
        public virtual DbSet<GeneralUsageLog> GeneralUsageLogs { get; set; }
        public virtual DbSet<MagicMirrorHeartBeat> MagicMirrorHeartBeats { get; set; }
        public virtual DbSet<HourlyUsageLog> HourlyUsageLogs { get; set; }
        public virtual DbSet<MagicMirrorMedium> MagicMirrorMediums { get; set; }
        public virtual DbSet<MediaFacebookPage> MediaFacebookPages { get; set; }
        public virtual DbSet<MediaPlayLog> MediaPlayLogs { get; set; }
        public virtual DbSet<MMCP_MMLog> MMCP_MMLog { get; set; }
        public virtual DbSet<PlaylistMedia> PlaylistMedias { get; set; }
        public virtual DbSet<MagicMirrorCPPlaylist> MagicMirrorCPPlaylists { get; set; }
        public virtual DbSet<PlaylistScheduleDevice> PlaylistScheduleDevices { get; set; }
        public virtual DbSet<PlaylistSchedule> PlaylistSchedules { get; set; }
        public virtual DbSet<QRScanHistory> QRScanHistories { get; set; }
        public virtual DbSet<MagicMirrorServerIdentification> MagicMirrorServerIdentifications { get; set; }
        public virtual DbSet<ShortenURL> ShortenURLs { get; set; }
        public virtual DbSet<Update> Updates { get; set; }
        public virtual DbSet<MagicMirrorUsageLogMedia> MagicMirrorUsageLogMedias { get; set; }
        public virtual DbSet<MagicMirrorUsageLog> MagicMirrorUsageLogs { get; set; }
        public virtual DbSet<MagicMirrorCPUser> MagicMirrorCPUsers { get; set; }
        public virtual DbSet<ViewAnalytic> ViewAnalytics { get; set; }
        public virtual DbSet<WF_UsageLog> WF_UsageLog { get; set; }
    }
}
