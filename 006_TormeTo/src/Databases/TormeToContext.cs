/*
 * Defines the Entity Framework 6 context for the application: a DbContext subclass whose public
 * DbSet properties expose the persisted entity types, from cameras and counting data to branches,
 * users, reports, logs and notification settings. Callers query and change entities through these
 * sets, then call Commit or BulkCommit to write all tracked changes to the database in one
 * SaveChanges. When EF first builds the model, OnModelCreating adds fluent relationship rules on
 * top of the conventions: which navigations pair up, which foreign keys they use, and whether
 * deleting a parent also deletes its children. Changing those rules changes the schema EF expects,
 * so they must keep matching the database.
 */
using TormeTo.Models;
using TormeTo.Models.ConfigurationModel;
using System.Web;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Databases
{
  /// <summary>
  /// Each instance tracks the entities it loads or adds until SaveChanges runs. A DbContext
  /// instance is not thread-safe, so one instance should not be shared across concurrent callers.
  /// </summary>
  public class TormeToContext : DbContext
  {
		/// <summary>
		/// In the verification study sets, a study report owns its report-video rows and they are
		/// deleted with it. A video schedule is also a required parent of those rows, but deleting
		/// it does not delete them; see OnModelCreating.
		/// </summary>
		public DbSet<FFVideoSchedule> ffVideoSchedule { get; set; }
		public DbSet<FFVerificationStudyReport> ffVerificationStudyReport { get; set; }
		public DbSet<FFVerificationStudyReportVideo> ffVerificationStudyReportVideo { get; set; }
		public DbSet<FFVideoScheduleLogRemark> ffVideoScheduleLogRemark { get; set; }
        /// <summary>
        /// FFCamera is the principal for the optional one-to-one setting, simulator setting and
        /// setting-backup rows configured below, so each of those rows uses its camera's key as its
        /// own primary key.
        /// </summary>
        public DbSet<FFCamera> ffCamera { get; set; }
        public DbSet<FFCameraSetting> ffCameraSetting { get; set; }
        public DbSet<FFCameraSimulatorSetting> ffCameraSimlatorSetting { get; set; }
        /// <summary>
        /// FFCameraCountingValue rows are required children of FFCamera with cascade off, so a
        /// camera that has counting values cannot be deleted until those values are removed.
        /// </summary>
        public DbSet<FFCameraCountingRecord> ffCameraCountingRecord { get; set; }
        public DbSet<FFCameraCountingValue> ffCameraCountingValue { get; set; }
        public DbSet<FFCameraVersion> ffCameraVersion { get; set; }
        public DbSet<FFCameraCheckLog> ffCameraCheckLog { get; set; }
        public DbSet<FFCameraInstallation> ffCameraInstallation { get; set; }
        public DbSet<CounterHealthCheck> CounterHealthCheck { get; set; }
        public DbSet<FFCounterCameraHC> ffCounterCameraHC { get; set; }
        public DbSet<Jetson> Jetson { get; set; }
        public DbSet<JetsonHealthCheck> JetsonHealthCheck { get; set; }
        public DbSet<JetsonQueueCounting> JetsonQueueCounting { get; set; }
        public DbSet<JetsonCCTV> JetsonCCTV { get; set; }
        public DbSet<JetsonCountingHourly> JetsonCountingHourly { get; set; }


        /// <summary>
        /// CompanySetting is an optional one-to-one child of Company, keyed by its company, and is
        /// deleted together with it.
        /// </summary>
        public DbSet<Company> company { get; set; }
        public DbSet<CompanySetting> CompanySetting { get; set; }
        public DbSet<User> user { get; set; }
        public DbSet<FFUserAccess> ffUserAccess { get; set; }
        public DbSet<VCountCredential> vCountCredential { get; set; }
        public DbSet<FFCameraWifiValue> ffCameraWifiValue { get; set; }

        public DbSet<FFCameraWifiThresValue> ffCameraWifiThresValue { get; set; }
        public DbSet<FFCameraCustomerValue> ffCameraCustomerValue { get; set; }



        /// <summary>
        /// These sets spell out System.Data.Entity.DbSet and TormeTo.Models in full. They resolve
        /// to the same types as the short DbSet&lt;...&gt; form used elsewhere in this class,
        /// through the using directives.
        /// </summary>
        public System.Data.Entity.DbSet<TormeTo.Models.FFBranch> ffBranch { get; set; }

        /// <summary>
        /// Regular and special operating hours are required children of FFBranch and are deleted
        /// with it. The archive set has no relationship configured in OnModelCreating, so only
        /// conventions shape it.
        /// </summary>
        public System.Data.Entity.DbSet<TormeTo.Models.FFBranchOperatingHour> ffBranchOperatingHour { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.FFBranchOperatingHourArchive> ffBranchOperatingHourArchive { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.FFBranchSpecialOperatingHour> ffBranchSpecialOperatingHour { get; set; }

        // Chat functions

        public System.Data.Entity.DbSet<TormeTo.Models.FFChatUser> ffChatUser { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.FFChatMessage> ffChatMessage { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.FFChatRoom> ffChatRoom { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.FFChatRoomMember> ffChatRoomMember { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.Pages> Pages { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.FFPageAccess> PageAccess { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.FFPageAccessCompany> PageAccessCompany { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.FFServer> FFServer { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.ServerIdentification> ServerIdentification { get; set; }



        // Configurations

        public System.Data.Entity.DbSet<CounterUsageConfiguration> counterUsageConfigurations { get; set; }
        public System.Data.Entity.DbSet<MetricThresholdConfiguration> metricThresholdConfigurations { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.FirmwareStage> FirmwareStage { get; set; }

        //Commission
        public System.Data.Entity.DbSet<TormeTo.Models.FFCommissionImage> FFCommissionImage { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.FFCommission> FFCommission { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.AllServerCompany> AllServerCompany { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.AllServerUser> AllServerUser { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.AllServerBranch> AllServerBranch { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.queueCounting> queueCounting { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.QueueUsageSetting> QueueUsageSetting { get; set; }

        public System.Data.Entity.DbSet<TormeTo.Models.UserGroups> UserGroups { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.userGroupsEmail> userGroupsEmail { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.ScheduledEmail> ScheduledEmail { get; set; }
        public System.Data.Entity.DbSet<TormeTo.Models.scheduledSingleMails> scheduledSingleMails { get; set; }
        /// <summary>
        /// WorkspacePeriod belongs to a Company and owns BranchWorkspaceDetail rows, and neither
        /// link cascades. Deletes must therefore go in this order: detail rows, then periods, then
        /// the company.
        /// </summary>
        public DbSet<WorkspacePeriod> WorkspacePeriod { get; set; }
        public DbSet<BranchWorkspaceDetail> BranchWorkspaceDetail { get; set; }

        public DbSet<FFShopperHourlyValue> ShopperHourlyValue { get; set; }
        public DbSet<FFBranchSummaryShopperValues> FFBranchSummaryShopperValues { get; set; }
        public DbSet<FFBranchSummaryShopperValueRecords> FFBranchSummaryShopperValueRecords { get; set; }
        /// <summary>
        /// Each FFZoneSankeyDaily row points at two zones, through ZoneIdA and ZoneIdB; both links
        /// are configured explicitly and without cascade in OnModelCreating.
        /// </summary>
        public DbSet<FFZone> FFZone { get; set; }
        public DbSet<FFZoneSankeyDaily> FFZoneSankeyDaily { get; set; }


        /// <summary>
        /// A Product optionally belongs to a ProductCategory, and an EslTag optionally links to one
        /// product and one branch. All three links are nullable and non-cascading.
        /// </summary>
        public DbSet<Product> Product { get; set; }
        public DbSet<ProductCategory> ProductCategory { get; set; }
        public DbSet<ProductDailySales> ProductDailySales { get; set; }
        public DbSet<EslTag> EslTag { get; set; }
        public DbSet<ESLTemplate> ESLTemplates { get; set; }
        public DbSet<ESLCounterDbm> ESLCounterDbm { get; set; }
        public DbSet<ESLActionLog> ESLActionLog { get; set; }
        public DbSet<UserDefinedImportFileHeaderMapping> UserDefinedImportFileHeaderMapping { get; set; }


        /// <summary>
        /// FFBranchCrossShop links two branches through its FromBranch and ToBranch key columns, as
        /// configured in OnModelCreating.
        /// </summary>
        public DbSet<FFBranchCrossShop> FFBranchCrossShop { get; set; }

        public DbSet<FFArea> FFArea { get; set; }
        public DbSet<FFAreaProfile> FFAreaProfile { get; set; }


        public DbSet<FFAreaDaily> FFAreaDaily { get; set; }
        public DbSet<FFAreaHourly> FFAreaHourly { get; set; }
        /// <summary>
        /// Each FFAreaSankey row links a source area and a target area through FromAreaId and
        /// ToAreaId. Neither area can be deleted while a row still references it.
        /// </summary>
        public DbSet<FFAreaSankey> FFAreaSankey { get; set; }
        public DbSet<AreaCameraLink> AreaCameraLinks { get; set; }


        public DbSet<FFCameraHourlyValue> ffCameraHourlyValue { get; set; }

        public DbSet<FFReportSummaryDaily> ffReportSummaryDaily { get; set; }


        //Branch Summary Report
        public DbSet<FFBranchSummaryDailyReport> FFBranchSummaryDailyReport { get; set; }
        public DbSet<FFBranchSummaryHourlyReport> FFBranchSummaryHourlyReport { get; set; }

        public DbSet<FFCameraMinuteValue> ffCameraMinuteValue { get; set; }

        //Smartbin
        public DbSet<SmartbinData> SmartbinData { get; set; }

        //Logs
        public DbSet<DatabaseJobLog> dbJobLog { get; set; }
        public DbSet<ExceptionLog> ExceptionLog { get; set; }
        public DbSet<AllServerExceptionLog> AllServerExceptionLog { get; set; }
        public DbSet<DataPatchLog> DataPatchLog { get; set; }
        public DbSet<AutoImportLog> AutoImportLog { get; set; }
        public DbSet<AutoExportLog> AutoExportLog { get; set; }
        public DbSet<CounterExceptionLog> CounterExceptionLog { get; set; }

        public DbSet<TempDBActivityLog> TempDBActivityLog { get; set; }

        public DbSet<SchedulerJob> SchedulerJob { get; set; }

        public DbSet<FFBranchDailyTarget> FFBranchTargetDaily { get; set; }
        public DbSet<VisitorCapacity> VisitorCapacity { get; set; }
        public DbSet<SystemSettings> SystemSettings { get; set; }

        public DbSet<MessageQueue> MessageQueues { get; set; }
        public DbSet<EmailQueue> EmailQueues { get; set; }
        public DbSet<NCDVRHC> ncDVRHC { get; set; }
        public DbSet<ApiAction> ApiAction { get; set; }

        public DbSet<MMLog> mmLog { get; set; }
        public DbSet<MMHealthCheck> mmHealthCheck { get; set; }
        public DbSet<MMPhotoGalleryDeletedImage> mmPhotoGalleryDeletedImage { get; set; }

        public DbSet<MMBranch> mmBranch { get; set; }
        public DbSet<MMWebPhotoGallery> mmWebPhotoGallery { get; set; }
        public DbSet<MMModule> mmModule { get; set; }
        public DbSet<MMFacebookPhotoGallery> mmFacebookPhotoGallery { get; set; }

        public DbSet<MMCustomizationSetting> mmCustomizationSetting { get; set; }

        public DbSet<MMCameraSettingAEMode> mmCameraSettingAEMode { get; set; }
        public DbSet<MMCameraSettingAV> mmCameraSettingAV { get; set; }
        public DbSet<MMCameraSettingTV> mmCameraSettingTV { get; set; }
        public DbSet<MMCameraSettingISO> mmCameraSettingISO { get; set; }
        public DbSet<MMCameraSetting> mmCameraSetting { get; set; }

        public DbSet<MMModuleType> mmModuleType { get; set; }
        public DbSet<MMModuleCompany> mmModuleCompany { get; set; }
        public DbSet<MMUploadTask> mmUploadTask { get; set; }

        public DbSet<MMVersion> mmVersion { get; set; }

        public DbSet<ProductBrand> ProductBrand { get; set; }
        public DbSet<ProductCustomizableField> ProductCustomizableField { get; set; }

        public DbSet<FFEPosTransactionData> ffEPosTransactionData { get; set; }
        public DbSet<FFEPosStaffHour> ffEPosStaffHour { get; set; }
        public DbSet<MagicMirrorCompanyLink> MagicMirrorCompanyLink { get; set; }

        public DbSet<FFReport> ffReport { get; set; }
        public DbSet<FFEmailReport> ffEmailReport { get; set; }

        public DbSet<FFCrossShopper> ffCrossShopper { get; set; }

        public DbSet<FFDashboard> ffDashboard { get; set; }
        public DbSet<FFDashboardDetail> ffDashboardDetail { get; set; }

        public DbSet<FFRecentView> ffRecentView { get; set; }

        public DbSet<Country> Country { get; set; }
        public DbSet<Reseller> Reseller { get; set; }
        public DbSet<StaffHours> StaffHours { get; set; }
        public DbSet<FFRegion> Region { get; set; }

        public DbSet<FFBranchFloor> BranchFloor { get; set; }
        public DbSet<FFCameraZone> CameraZone { get; set; }

        public DbSet<FFZoneDaily> ZoneDaily { get; set; }
        public DbSet<DatabaseUsage> DatabaseUsage { get; set; }

        public DbSet<FFBranchDailyPrediction> FFBranchDailyPrediction { get; set; }
        public DbSet<FFDailyPrediction> FFDailyPrediction { get; set; }
        public DbSet<FFCameraCustomerValueArchive> FFCameraCustomerValueArchive { get; set; }
        public DbSet<CountryPrice> CountryPrice { get; set; }
        public DbSet<FFZoneHourly> ZoneHourly { get; set; }
        public DbSet<SiteTag> SiteTag { get; set; }
        public DbSet<ProductLineManagement> ProductLineManagement { get; set; }

        public DbSet<SalesLead> SalesLead { get; set; }
        public DbSet<ReturnMerchandiseAuthorisation> ReturnMerchandiseAuthorisation { get; set; }
        public DbSet<ProjectTracker> ProjectTracker { get; set; }
        public DbSet<FFCameraValue> FFCameraValue { get; set; }
        public DbSet<FFZoneRelation> FFZoneRelation { get; set; }
        public DbSet<FFCameraHeatValue> FFCameraHeatValue { get; set; }
        public DbSet<SerialCounter> SerialCounter { get; set; }
        public DbSet<FFCameraVerificationStatus> FFCameraVerificationStatus { get; set; }
        public DbSet<FFCameraSettingBackUp> FFCameraSettingBackUp { get; set; }
        public DbSet<FFRemoteAccess> FFRemoteAccess { get; set; }
        public DbSet<VideoConversion> VideoConversion { get; set; }
        public DbSet<VerificationReport> VerificationReport { get; set; }
        public DbSet<FFRecovery> FFRecovery { get; set; }
        public DbSet<UpdateControl> UpdateControl { get; set; }

        public DbSet<VerificationReviewer> VerificationReviewer { get; set; }
        public DbSet<VerificationTuner> VerificationTuner { get; set; }

        public DbSet<OfflineSimSetting> OfflineSimSetting { get; set; }

        public DbSet<CompanyCounterSetting> CompanyCounterSetting { get; set; }

        public DbSet<AutoImportSetting> AutoImportSetting { get; set; }
        public DbSet<AutoExportSettings> AutoExportSettings { get; set; }
        public DbSet<AutoExportFileCustomisation> AutoExportFileCustomisation { get; set; }

        public DbSet<ITSetting> ITSetting { get; set; }

        public DbSet<FFCCPUpdateZIPDetail> FFCCPUpdateZIPDetail { get; set; }
        public DbSet<MethodExecutionDetail> MethodExecutionDetail { get; set; }
        public DbSet<Media> Media { get; set; }

        public DbSet<ScheduledNotifications> scheduledNotifications { get; set; }

        public DbSet<FFAppRecovery> FFAppRecovery { get; set; }
        public DbSet<MarketingTrackerReport> marketingTrackerReports { get; set; }
        public DbSet<SoftPatch> SoftPatch { get; set; }
        public DbSet<CommissionVersion> CommissionVersion { get; set; }
        public DbSet<IncidentLog> IncidentLog { get; set; }
        public DbSet<NotificationGateway> NotificationGateway { get; set; }
        public DbSet<NotificationGatewayThreshold> NotificationGatewayThreshold { get; set; }
        public DbSet<NotificationGatewayHistory> NotificationGatewayHistory { get; set; }
        public DbSet<NotificationType> NotificationTypes { get; set; }
        public DbSet<NotificationTriggers> NotificationTriggers { get; set; }
        public DbSet<BandwidthMonitoring> BandwidthMonitoring { get; set; }
        public DbSet<PatchStage> PatchStage { get; set; }
        public DbSet<CounterFirmwarePatchLog> CounterFirmwarePatchLog { get; set; }

        public DbSet<MacExclusion> MaxExclusion { get; set; }

        public DbSet<UserCPI> UserCPI { get; set; }

        public DbSet<RemoteReportGeneration> RemoteReportGeneration { get; set; }
        public DbSet<AllCounterAllocationHistory> AllCounterAllocationHistories { get; set; }
        public DbSet<CounterAllocationHistory> CounterAllocationHistories { get; set; }
        public DbSet<Miscellaneous> Miscellaneous { get; set; }
        public DbSet<CounterParamArchive> CounterParamArchive { get; set; }
        public DbSet<HotspotSetting> HotspotSetting { get; set; }
        public DbSet<HotspotEmail> HotspotEmail { get; set; }
        public DbSet<CustomDashboardWidget> CustomDashboardWidget { get; set; }
        public DbSet<CustomReport> CustomReport { get; set; }

        public DbSet<FFDataSetting> FFDataSettings { get; set; }
        public DbSet<DataSettingType> DataSettingTypes { get; set; }

        public DbSet<CompanyCreationRequest> CompanyCreationRequest { get; set; }

        public DbSet<ReportFolder> ReportFolder { get; set; }
        public DbSet<FolderSubscriber> FolderSubscriber { get; set; }
        public DbSet<ReportSubscriber> ReportSubscriber { get; set; }
        public DbSet<WidgetMetricSet> WidgetMetricSet { get; set; }

        //Jetson Commission
        public DbSet<JetsonCommission> JetsonCommission { get; set; }
        public DbSet<FFDVRHC> ffDVRHC { get; set; }
        public DbSet<FFCameraPhoto> ffCameraPhoto { get; set; }
        public DbSet<Customer> CustomerList { get; set; }
        public DbSet<CompanyGroup> CompanyGroupList { get; set; }
        public DbSet<Customer_Camera> Customer_CameraList { get; set; }
        public DbSet<CompanyLevelReport> CompanyLevelReportList { get; set; }
        public DbSet<ImpactWeatherReport> ImpactWeatherReportList { get; set; }
        public DbSet<ImpactOtherReport> ImpactOtherReportList { get; set; }

        /// <summary>
        /// Passes the name DefaultConnection to DbContext. EF6 first looks it up as a connection
        /// string entry in the application's configuration file; if no entry has that name, EF uses
        /// it as a database name with its default connection factory.
        /// </summary>
        public TormeToContext() : base("DefaultConnection")
        {
        } 
        
        /// <summary>
        /// Writes every pending insert, update and delete tracked by this context in a single
        /// SaveChanges, which EF runs inside one database transaction. The returned row count is
        /// discarded. Validation or update failures are thrown as exceptions, and the transaction
        /// is rolled back. The method is virtual so a derived context can replace it.
        /// </summary>
        public virtual void Commit()
        {
            base.SaveChanges();
        }

        /// <summary>
        /// Does exactly what Commit does: one SaveChanges call over all tracked changes, with no
        /// separate batching.
        /// </summary>
        public virtual void BulkCommit()
        {
            base.SaveChanges();
        }

        /// <summary>
        /// EF runs this once, when it first builds the model for this context type, and caches the
        /// result for later instances, so edits here take effect only after a fresh application
        /// start. Fluent settings here take precedence over data annotations and conventions for
        /// the same relationships. Entity types configured here, such as FFCorridor and
        /// notificationModules, become part of the model even though no DbSet above exposes them.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Deleting a study report also deletes its report-video rows, because those rows
            // cannot exist without their report.
            modelBuilder.Entity<FFVerificationStudyReport>()
                .HasMany(u => u.FFVerificationStudyReportVideo)
                .WithRequired(t => t.FFVerificationStudyReport).WillCascadeOnDelete(true);
			
			// Every report video must also have a video schedule, but this link does not cascade.
			// The database rejects deleting a schedule that still has report videos.
			modelBuilder.Entity<FFVideoSchedule>()
                .HasMany(u => u.FFVerificationStudyReportVideo)
                .WithRequired(t => t.FFVideoSchedule).WillCascadeOnDelete(false);

            // One-to-zero-or-one: a camera may have a CameraSetting, and a setting must have its
            // camera. EF6 maps this by making the setting's primary key also its foreign key to
            // FFCamera. A setting row therefore carries its camera's key value and is deleted with
            // the camera.
            modelBuilder.Entity<FFCamera>()
                .HasOptional(u => u.CameraSetting)
                .WithRequired(t => t.Camera).WillCascadeOnDelete(true);
            // The backup copy of a camera's settings follows the same shared-key, cascading
            // pattern.
            modelBuilder.Entity<FFCamera>()
                .HasOptional(u => u.CameraSettingBackUp)
                .WithRequired(t => t.Camera).WillCascadeOnDelete(true);
            // The simulator setting also shares its camera's key and is deleted with the camera.
            modelBuilder.Entity<FFCamera>()
                .HasOptional(u => u.CameraSimulatorSetting)
                .WithRequired(t => t.Camera).WillCascadeOnDelete(true);
            modelBuilder.Entity<FFCamera>()
                .HasOptional(u => u.CameraSettingBackUp)
                .WithRequired(t => t.Camera).WillCascadeOnDelete(true);


            // Operating hours and special operating hours each need a non-null branch key and are
            // deleted with their branch.
            modelBuilder.Entity<FFBranch>()
                .HasMany(u => u.OperatingHours)
                .WithRequired(t => t.Branch).WillCascadeOnDelete(true);

            modelBuilder.Entity<FFBranch>()
                .HasMany(u => u.SpecialOperatingHours)
                .WithRequired(t => t.Branch).WillCascadeOnDelete(true);

            // A user's FFBranchAccess rows require that user but are not deleted with it. Deleting
            // a user who still has such rows fails with a foreign-key error.
            modelBuilder.Entity<User>()
                .HasMany(u => u.FFBranchAccess)
                .WithRequired(u => u.User).WillCascadeOnDelete(false);

            // The same non-cascading rule applies from the branch side: a branch's UserAccess rows
            // must be removed before the branch can be deleted.
            modelBuilder.Entity<FFBranch>()
                .HasMany(u => u.UserAccess)
                .WithRequired(u => u.Branch).WillCascadeOnDelete(false);

            // CompanySetting is an optional one-to-one child keyed by its company. Company Cards,
            // configured next, are required children. Both are deleted when their company is
            // deleted.
            modelBuilder.Entity<Company>()
                .HasOptional(u => u.Setting)
                .WithRequired(u => u.Company).WillCascadeOnDelete(true);

            modelBuilder.Entity<Company>()
            .HasMany(u => u.Cards)
            .WithRequired(u => u.Company).WillCascadeOnDelete(true);

            // Counting values keep a required link to their camera with cascade off, so deleting a
            // camera is blocked until its values are removed.
            modelBuilder.Entity<FFCamera>()
                .HasMany(u => u.CameraCountingValues)
                .WithRequired(t => t.Camera).WillCascadeOnDelete(false);

            // Each FFZoneSankeyDaily row has two required links to FFZone: ZoneIdA with inverse
            // SankeyDailyA, and ZoneIdB with inverse SankeyDailyB. Naming the keys and inverses
            // stops EF from guessing how the two navigations pair up. Cascade must stay off,
            // because two cascading keys from FFZone into the same table form multiple cascade
            // paths, which SQL Server refuses when creating the constraints.
            modelBuilder.Entity<FFZoneSankeyDaily>()
        .HasRequired(m => m.FFZoneA)
        .WithMany(w => w.SankeyDailyA)
        .HasForeignKey(k => k.ZoneIdA).WillCascadeOnDelete(false);

            modelBuilder.Entity<FFZoneSankeyDaily>()
                .HasRequired(m => m.FFZoneB)
                .WithMany(w => w.SankeyDailyB)
                .HasForeignKey(k => k.ZoneIdB).WillCascadeOnDelete(false);

            // A flow from area X to area Y stores X in FromAreaId, listed in X's FromAreaSankeys,
            // and Y in ToAreaId, listed in Y's ToAreaSankeys. Both links point at FFArea, so
            // cascade stays off for the same reason as the zone pair.
            modelBuilder.Entity<FFAreaSankey>()
                .HasRequired(m => m.FromArea)
                .WithMany(w => w.FromAreaSankeys)
                .HasForeignKey(k => k.FromAreaId).WillCascadeOnDelete(false);
            modelBuilder.Entity<FFAreaSankey>()
                .HasRequired(m => m.ToArea)
                .WithMany(w => w.ToAreaSankeys)
                .HasForeignKey(k => k.ToAreaId).WillCascadeOnDelete(false);

            // FirstBranch is the branch whose key is stored in ToBranch, and the row appears in
            // that branch's BranchDailyCrossTo collection. SecondBranch, mapped next, is the
            // branch in FromBranch, with inverse BranchDailyCrossFrom. Both links are required and
            // non-cascading, since both lead back to FFBranch.
            modelBuilder.Entity<FFBranchCrossShop>()
            .HasRequired(m => m.FirstBranch)
            .WithMany(w => w.BranchDailyCrossTo)
            .HasForeignKey(k => k.ToBranch).WillCascadeOnDelete(false);
            modelBuilder.Entity<FFBranchCrossShop>()
            .HasRequired(m => m.SecondBranch)
            .WithMany(w => w.BranchDailyCrossFrom)
            .HasForeignKey(k => k.FromBranch).WillCascadeOnDelete(false);

            // Workspace
            modelBuilder.Entity<Company>()
                .HasMany(u => u.WorkspacePeriods)
                .WithRequired(u => u.Company).WillCascadeOnDelete(false);

            // Branch workspace details require their period and are not deleted with it. Together
            // with the non-cascading Company link above, this means a company can be deleted only
            // after its periods and their details are gone.
            modelBuilder.Entity<WorkspacePeriod>()
                .HasMany(u => u.BranchWorkspaceDetails)
                .WithRequired(u => u.WorkspacePeriod).WillCascadeOnDelete(false);

            // Scheduled notifications are deleted with their company. Their second required
            // parent, notificationModules, does not cascade, so a module that still has
            // notifications cannot be deleted, while deleting the company clears them.
            modelBuilder.Entity<Company>()
               .HasMany(u => u.ScheduledNotifications)
               .WithRequired(u => u.Company).WillCascadeOnDelete(true);

            modelBuilder.Entity<notificationModules>()
                .HasMany(u=>u.scheduledNotifications)
                .WithRequired(u=>u.NotificationModules).WillCascadeOnDelete(false);

            // The single mails under a scheduled email are deleted together with it.
            modelBuilder.Entity<ScheduledEmail>()
                .HasMany(m => m.scheduledSingleMails)
                .WithRequired(r => r.ScheduledEmail).WillCascadeOnDelete(true);

            // FFCorridor becomes part of the model through this call. Every corridor needs a
            // branch through BranchId, and a branch that has corridors cannot be deleted.
            modelBuilder.Entity<FFCorridor>()
                .HasRequired(o => o.Branch)
                .WithMany(w => w.Corridors)
                .HasForeignKey(k => k.BranchId).WillCascadeOnDelete(false);

            // HasOptional makes BranchId nullable, so a tag can exist without a branch. With
            // cascade off, deleting a branch sets BranchId to null only on tags this context has
            // loaded. Tags that are not loaded still reference the branch, so the database rejects
            // the delete.
            modelBuilder.Entity<EslTag>()
               .HasOptional(o => o.Branch)
               .WithMany(w => w.EslTags)
               .HasForeignKey(k => k.BranchId).WillCascadeOnDelete(false);


            // A tag links to a product through ProductId in the same optional, non-cascading way.
            modelBuilder.Entity<EslTag>()
              .HasOptional(o => o.Product)
              .WithMany(w => w.EslTags)
              .HasForeignKey(k => k.ProductId).WillCascadeOnDelete(false);

            // ProductCategoryId is nullable, so a product may have no category. Deleting a
            // category never deletes its products.
            modelBuilder.Entity<Product>()
               .HasOptional(o => o.ProductCategory)
               .WithMany(w => w.Products)
               .HasForeignKey(k => k.ProductCategoryId).WillCascadeOnDelete(false);

            // ProductDailySales rows require their branch, and deleting that branch does not
            // remove them.
            modelBuilder.Entity<FFBranch>()
                .HasMany(o => o.ProductDailySales)
                .WithRequired(u => u.Branch).WillCascadeOnDelete(false);

            // Notification triggers and cameras form a many-to-many relationship stored in the
            // join table named below, which has no entity class or DbSet of its own. Adding a
            // camera to a trigger's FFCameras collection, or a trigger to a camera's
            // NotificationTriggers, and then saving inserts a row in that table.
            modelBuilder.Entity<NotificationTriggers>()
            .HasMany(o => o.FFCameras).WithMany(w => w.NotificationTriggers).Map(m =>
            {
                m.ToTable("NotificationTriggersFFCameras");
                // The left key is the column pointing at the entity configured first,
                // NotificationTriggers. The right key points at FFCamera. Swapping them would map
                // each column to the other table's key.
                m.MapLeftKey("NotificationTrigger_Id");
                m.MapRightKey("FFCamera_ID");
            });
        }
    }
}
